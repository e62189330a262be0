// Stand-in for the dialog toolkit's CATOptionPanel: a settings panel and the settings it edits (else those of its
// session's environment), with the settings window's OK, Apply and Cancel: OK and Apply call the panel's callbacks,
// then save the repositories changed in its settings.
namespace com.quavanex.catjdialog
{
    public class CATOptionPanel : CATFrame
    {
        private com.quavanex.catjsystem.CATSetting _setting;
        private readonly CATNotification _ok = new CATNotification(), _apply = new CATNotification(), _cancel = new CATNotification();

        public CATOptionPanel() { }
        public CATOptionPanel(CATDialog parent, string name) : base(parent, name) { }
        public CATOptionPanel(CATDialog parent, string name, com.quavanex.catjsystem.CATSetting setting) : base(parent, name) { _setting = setting; }

        public virtual com.quavanex.catjsystem.CATSetting getSetting() { return _setting ?? (_setting = new com.quavanex.catjsystem.CATSetting(getSession().getEnv(), true)); }

        public virtual CATNotification getOKNotification() { return _ok; }
        public virtual CATNotification getApplyNotification() { return _apply; }
        public virtual CATNotification getCancelNotification() { return _cancel; }

        /// <summary>The user pushes OK, Apply or Cancel of the settings window.</summary>
        public virtual void pushOK() { sendNotification(_ok); getSetting().saveChangedRepos(); }
        public virtual void pushApply() { sendNotification(_apply); getSetting().saveChangedRepos(); }
        public virtual void pushCancel() { sendNotification(_cancel); }
    }
}
