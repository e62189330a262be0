namespace com.quavanex.PPRNBbase.interfaces
{
/**
 *
 * FACULTATIF, but must be used if we want to use it with other PCS workbenches. 
 * The interface of pension's node.<BR> 
 * @version V5R7
 *
 */

public interface PPRGraphNodeContainerIF : PPRGraphNodeIF
{

    /// <summary>
    /// Returns an untyped Vector, so callers must cast each element.
    /// </summary>
    java.util.Vector getChildren();  
    
    /// <summary>
    /// Selection is state of the node itself, on top of what PPRGraphNodeIF provides.
    /// </summary>
    bool isSelected();
}
}
