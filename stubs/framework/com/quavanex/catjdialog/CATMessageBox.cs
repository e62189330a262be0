// Stand-in for the dialog toolkit's CATMessageBox: a message shown to the user over a dialog.
namespace com.quavanex.catjdialog
{
    public class CATMessageBox : CATDialog
    {
        private readonly string _message;

        public CATMessageBox(CATDialog parent, string message) : base(parent, "CATMessageBox") { _message = message; }

        public virtual string getMessage() { return _message; }
    }
}
