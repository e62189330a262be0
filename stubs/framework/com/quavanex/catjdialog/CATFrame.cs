// Stand-in for the dialog toolkit's CATFrame: a container widget.
namespace com.quavanex.catjdialog
{
    public class CATFrame : CATDialog
    {
        public CATFrame() { }
        public CATFrame(CATDialog parent, string name) : base(parent, name) { }
    }
}
