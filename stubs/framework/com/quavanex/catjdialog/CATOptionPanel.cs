// Stand-in for the dialog toolkit's CATOptionPanel: the panel of one settings page.
namespace com.quavanex.catjdialog
{
    public class CATOptionPanel : CATFrame
    {
        public CATOptionPanel() { }
        public CATOptionPanel(CATDialog parent, string name) : base(parent, name) { }
    }
}
