// Stand-in for the dialog toolkit's CATLabel: a text or an image.
namespace com.quavanex.catjdialog
{
    public class CATLabel : CATDialog
    {
        private string _title, _tooltip, _image;

        public CATLabel() { }
        public CATLabel(CATDialog parent, string name) : base(parent, name) { }

        public virtual void setTitle(string title) { _title = title; }
        public virtual string getTitle() { return _title; }
        public virtual void setTooltip(string tooltip) { _tooltip = tooltip; }
        public virtual string getTooltip() { return _tooltip; }
        public virtual void setImage(string image) { _image = image; }
        public virtual string getImage() { return _image; }
        public virtual void requestAsyncRefresh() { }
    }
}
