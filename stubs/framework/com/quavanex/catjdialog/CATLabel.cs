// Stand-in for the dialog toolkit's CATLabel: a text shown in a dialog.
namespace com.quavanex.catjdialog
{
    public class CATLabel : CATDialog
    {
        public CATLabel() { }
        public CATLabel(CATDialog parent, string name) : base(parent, name) { }
    }
}
