// Stand-in for the dialog toolkit's CATDialogBox: a dialog with OK / Apply / Cancel buttons that can be enabled.
namespace com.quavanex.catjdialog
{
    public class CATDialogBox : CATUserDialog
    {
        private bool _ok = true, _apply = true;

        public CATDialogBox() { }
        public CATDialogBox(CATDialog parent, string name, string resource) : base(parent, name, resource) { }

        public virtual void setOKEnable(bool enable) { _ok = enable; }
        public virtual bool getOKEnable() { return _ok; }
        public virtual void setAPPLYEnable(bool enable) { _apply = enable; }
        public virtual bool getAPPLYEnable() { return _apply; }
    }
}
