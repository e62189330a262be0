// Stand-in for the registry's ActionControllerSessionIF: gives what to run for an action on objects in a session.
using com.quavanex.catjsystem;
using com.quavanex.PPRNBbase.uid;

namespace com.quavanex.PPRNBregistry.action.interfaces
{
    public interface ActionControllerSessionIF
    {
        ActionCtrlIF getActionController(CATSession iSession, string iSourceID, string iActionID, PortalUID[] uids);
    }
}
