// Stand-in for the dialog toolkit's CATDialogBox: a dialog with OK / Apply / Cancel buttons that can be enabled.
namespace com.quavanex.catjdialog
{
    public class CATDialogBox : CATUserDialog
    {
        private bool _ok = true, _apply = true;

        public CATDialogBox() { }
        public CATDialogBox(CATDialog parent, string name, string resource) : base(parent, name, resource) { }
        public CATDialogBox(CATDialog parent, string name) : base(parent, name, null) { }

        /// <summary>The notifications sent when the user pushes OK, Apply or Cancel.</summary>
        public virtual CATNotification getOKNotification() { return _okPushed; }
        public virtual CATNotification getApplyNotification() { return _applyPushed; }
        public virtual CATNotification getCancelNotification() { return _cancelPushed; }
        private readonly CATNotification _okPushed = new CATNotification(), _applyPushed = new CATNotification(), _cancelPushed = new CATNotification();

        /// <summary>The user pushes OK, Apply (each only when enabled) or Cancel.</summary>
        public virtual void pushOK() { if (_ok) sendNotification(_okPushed); }
        public virtual void pushApply() { if (_apply) sendNotification(_applyPushed); }
        public virtual void pushCancel() { sendNotification(_cancelPushed); }

        public virtual void setOKEnable(bool enable) { _ok = enable; }
        public virtual bool getOKEnable() { return _ok; }
        public virtual void setAPPLYEnable(bool enable) { _apply = enable; }
        public virtual bool getAPPLYEnable() { return _apply; }
    }
}
