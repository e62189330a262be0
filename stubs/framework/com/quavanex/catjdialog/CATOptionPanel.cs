// Stand-in for the dialog toolkit's CATOptionPanel: a settings panel and the settings it edits.
namespace com.quavanex.catjdialog
{
    public class CATOptionPanel : CATFrame
    {
        private readonly com.quavanex.catjsystem.CATSetting _setting;

        public CATOptionPanel() { }
        public CATOptionPanel(CATDialog parent, string name) : base(parent, name) { }
        public CATOptionPanel(CATDialog parent, string name, com.quavanex.catjsystem.CATSetting setting) : base(parent, name) { _setting = setting; }

        public virtual com.quavanex.catjsystem.CATSetting getSetting() { return _setting; }
    }
}
