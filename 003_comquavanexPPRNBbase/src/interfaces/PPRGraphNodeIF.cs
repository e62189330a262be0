using com.quavanex.PPRNBbase.uid;

namespace com.quavanex.PPRNBbase.interfaces
{
/**
 *
 * FACULTATIF, but must be used if we want to use it with other PCS workbenches. 
 * The interface of pension's node.<BR> 
 * @version V5R7
 *
 */
public interface PPRGraphNodeIF
{
    /// <summary>
    /// getUID identifies the node itself. getFatherLinkUID identifies the link that led to it.
    /// </summary>
    PortalUID getUID();

    /** 
     * Get the UID of the Father link that leaded to this object.
     * CAUTION: Method used only for PDM navigation
     * **/
    PortalUID getFatherLinkUID();

    /// <summary>
    /// Label and icon are display data only. Identity comes from getUID.
    /// </summary>
    string       getIcon();
    
    string       getLabel();

    /// <summary>
    /// Lets a tree show an expander without loading the children.
    /// </summary>
    bool      hasChildren();
    
}
}
