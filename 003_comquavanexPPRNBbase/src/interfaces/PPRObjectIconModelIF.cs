using com.quavanex.catjsystem;
using com.quavanex.PPRNBbase.uid;

namespace com.quavanex.PPRNBbase.interfaces
{
/**
 *
 * Interface to be implemented by a plugin. It will return the icon name corresponding
 * to the given portalUID.<BR>
 * @version V5R10
 */
public interface PPRObjectIconModelIF 
{
    /// <summary>
    /// Values for the iSize argument of the icon methods. Any other integer has no meaning defined
    /// here.
    /// </summary>
    public const int NORMAL_SIZE = 0;
	public const int SMALL_SIZE = 1;
	public const int FULL_SIZE = 2;

    /**
	 * Sets icon prefix for icon search.
	 * @param iPrefix a String 
	 *
	 */
    void setObjectIconPrefix(string iPrefix) ;

	/**
	 * Returns the name of icon file corresponding to a portalUID.
	 * @param iPortalUID  PortalUID : file identifier
	 * @return 
	 *
	 */
	string getIconName(CATSession iSession, PortalUID iPortalUID, int iSize);

	/**
	 * Returns the name of icon file corresponding to a portalUID.
	 * @param iPortalUID  PortalUID : file identifier
	 * @return 
	 *
	 */
	string getObjectStateBasedIconName(CATSession iSession, PortalUID iPortalUID, int iSize);

	/**
	 * Returns the name of icon file corresponding to a portalUID for list purpose.
	 * @param iPortalUID  PortalUID : file identifier
	 * @return 
	 *
	 */
	string getListIconName(CATSession iSession, PortalUID iPortalUID);
}
}
