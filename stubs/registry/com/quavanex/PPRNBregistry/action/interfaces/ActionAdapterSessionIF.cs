// Stand-in for the registry's ActionAdapterSessionIF: gives the actions offered on objects in a session.
using com.quavanex.catjsystem;
using com.quavanex.PPRNBbase.uid;
using com.quavanex.PPRNBregistry.action.defaultkit;

namespace com.quavanex.PPRNBregistry.action.interfaces
{
    public interface ActionAdapterSessionIF
    {
        ActionRepSet getActionsOn(CATSession iSession, PortalUID[] uids);
    }
}
