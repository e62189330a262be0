using com.quavanex.catjsystem;
using com.quavanex.PPRNBbase.uid;

namespace com.quavanex.PPRNBbase.interfaces
{
/**
 * Facultative Interface to be implemented by a plugin if you want to use your treeview
 * with navigator.<BR> 
 * @version V5R17
 *
 */
public interface PPRTreeWalkerIF
{
    /**
     * Set the value for the context.
     */
    void setContext(PPRRootContextIF context);

    /**
     * Returns the context.
     */
    PPRRootContextIF getContext();

    /**
     * Returns an enumeration of root nodes.
     */
    java.util.Enumeration getRoot(CATSession session, PortalUID rootUID, PortalUID parent);

    /**
     * Returns the number of child nodes.
     */
    int expandCount(CATSession session, PPRRootContextIF context, PortalUID startNodeId, int numberOflevels);

    /**
     * Returns an enumeration of child nodes.
     */
    java.util.Enumeration expand(CATSession session, PPRRootContextIF context, PortalUID startNodeId, int numberOflevels);
}
}
