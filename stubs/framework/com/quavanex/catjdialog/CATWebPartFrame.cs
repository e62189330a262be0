// Stand-in for the dialog toolkit's CATWebPartFrame: a frame with a title.
namespace com.quavanex.catjdialog
{
    public class CATWebPartFrame : CATFrame
    {
        private string _title;

        public CATWebPartFrame(CATDialog parent, string name) : base(parent, name) { }

        public virtual void setTitle(string title) { _title = title; }
        public virtual string getTitle() { return _title; }
    }
}
