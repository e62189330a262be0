// Stand-in for the registry's ActionCtrlIF: what the registry runs for an action (a dialog, a notification, ...).
namespace com.quavanex.PPRNBregistry.action.interfaces
{
    public interface ActionCtrlIF
    {
    }
}
