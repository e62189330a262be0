// Stand-in for the registry's ActionRep: one action offered on objects (id, label, icon), in menus and toolbars.
namespace com.quavanex.PPRNBregistry.action.defaultkit
{
    public class ActionRep
    {
        private readonly string _id, _label, _helpText, _icon;
        private readonly bool _enabled;
        private bool _inCtxMenu = true, _inToolBar = true;

        public ActionRep(string id, string label, string helpText, string icon, bool enabled)
        {
            _id = id; _label = label; _helpText = helpText; _icon = icon; _enabled = enabled;
        }

        public virtual string getId() { return _id; }
        public virtual string getLabel() { return _label; }
        public virtual string getIcon() { return _icon; }
        public virtual bool isEnabled() { return _enabled; }
        public virtual void setInCtxMenu(bool b) { _inCtxMenu = b; }
        public virtual bool isInCtxMenu() { return _inCtxMenu; }
        public virtual void setInToolBar(bool b) { _inToolBar = b; }
        public virtual bool isInToolBar() { return _inToolBar; }
    }
}
