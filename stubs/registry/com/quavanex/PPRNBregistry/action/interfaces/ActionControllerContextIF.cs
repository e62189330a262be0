// Stand-in for the registry's ActionControllerContextIF: gives what to run for an action on objects in a context.
using com.quavanex.PPRNBbase.uid;

namespace com.quavanex.PPRNBregistry.action.interfaces
{
    public interface ActionControllerContextIF
    {
        ActionCtrlIF getActionController(PPRActionContext iContext, string iActionID, PortalUID[] iUri);
    }
}
