// Stand-in for the dialog toolkit's CATUserDialog: the base of a dialog written by an application.
namespace com.quavanex.catjdialog
{
    public class CATUserDialog : CATFrame
    {
        public CATUserDialog() { }
        public CATUserDialog(CATDialog parent, string name, string cmdName) : base(parent, name) { }
    }
}
