// Stand-in for the registry's ActionDescription: an action a widget offers (named in signatures only here).
namespace com.quavanex.PPRNBregistry.action.interfaces
{
    public class ActionDescription
    {
    }
}
