using com.quavanex.PPRNBbase.uid;

namespace com.quavanex.PPRNBbase.interfaces
{
/**
 *
 * FACULTATIF, but must be used if we want to use it with other PCS workbenches. 
 * Node of the struct graph.
 * @version V5R7
 *
 */

public interface GraphNodeIF 
{
    /// <summary>
    /// The id is a PortalUID, so node identity follows PortalUID.Equals, which ignores parameters.
    /// </summary>
    PortalUID getId();
    GraphNodeIF[] getChildren();
    string       getIcon();
    string       getLabel();    
}
}
