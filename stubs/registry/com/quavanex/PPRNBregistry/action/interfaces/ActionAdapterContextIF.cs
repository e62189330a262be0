// Stand-in for the registry's ActionAdapterContextIF: gives the actions offered on objects in a context.
using com.quavanex.PPRNBbase.uid;
using com.quavanex.PPRNBregistry.action.defaultkit;

namespace com.quavanex.PPRNBregistry.action.interfaces
{
    public interface ActionAdapterContextIF
    {
        ActionRepSet getActionsOn(PPRActionContext iContext, PortalUID[] iUri);
    }
}
