using com.quavanex.catjsystem;
using com.quavanex.PPRNBbase.uid;

namespace com.quavanex.PPRNBbase.interfaces
{
/**
 *
 * Interface to be implemented by a plugin. It will return the name
 * corresponding to the given portalUID.<BR>
 * @version V5R10
 */
public interface PPRObjectNameModelIF
{   
   /**
	* Returns the name of the object.
	* @param iSession  CATSession : the session of the caller of this method
	*
	*/
	string getObjectName(CATSession iSession, PortalUID iPortalUID);

	/// <summary>
	/// Resolves the type's name from the UID. It complements getObjectName for the same object.
	/// </summary>
	string getTypeName(CATSession iSession, PortalUID iPortalUID);
}
}
