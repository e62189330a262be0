using com.quavanex.catjsystem;

namespace com.quavanex.PPRNBbase.interfaces
{
/**
 *
 * Interface to be implemented by a plugin. It will allow plug-in developer to logout in current adapter.<BR>
 * @version V5R9
 */
public interface PPRAdapterLogoutIF 
{
	/**
	 * Logout from current adapter.
	 * @param   iSession    CATSession          : the Session of the caller of this method
	 * @param   iAdapter    String              : the adapter identifier
	 *
	 */
	void logout(CATSession iSession, string iAdapter);
}
}
