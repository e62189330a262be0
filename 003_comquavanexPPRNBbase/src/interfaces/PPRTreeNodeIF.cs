using com.quavanex.PPRNBbase.uid;

namespace com.quavanex.PPRNBbase.interfaces
{
/**
 * Facultative Interface to be implemented by a plugin if you want to use your treeview
 * with navigator.<BR> 
 * @version V5R7
 *
 */

public interface PPRTreeNodeIF
{

	/**
	 * Returns the tree walker for a given tree node.
	 */
	PPRTreeWalkerIF getTreeWalker();


	/**
	 * Returns the parent node.
	 */
	PPRTreeNodeIF getParent();


	/**
	 * Returns all children of node.
	 */
	java.util.Enumeration getChildren();


	/**
	 * Returns whether tree node has children.
	 */
	bool hasChildren();


	/**
	 * Returns the uid.
	 */
	PortalUID getId();


	/**
	 * Returns the type.
	 */
	string getType();


	/**
	 * Returns icon resource.
	 */
	string getIcon();


	/**
	 * Returns label.
	 */
	string getLabel();

}
}
