// Stand-in for the registry's PPRActionContext: where an action is asked for (the portal and the widget holding the
// objects).
using com.quavanex.PPRNBregistry.dialog.interfaces;

namespace com.quavanex.PPRNBregistry.action.interfaces
{
    public class PPRActionContext
    {
        private readonly string _portalID;
        private readonly PPRWidgetDialogContextIF _container;

        public PPRActionContext(string portalID, PPRWidgetDialogContextIF container) { _portalID = portalID; _container = container; }

        public virtual string getPortalID() { return _portalID; }
        public virtual PPRWidgetDialogContextIF getContainerContext() { return _container; }
    }
}
