using com.quavanex.catjsystem;
using com.quavanex.PPRNBbase.uid;

namespace com.quavanex.PPRNBbase.convertor
{
/**
 *
 * Interface to be implemented by a plugin. It will allow plug-in developer to return their own .
 * symbolic file name to manage new type.<BR>
 * @version V5R09
 */
public interface ConvertorIF
{
	/**
	 * Converts a UID into a type (used for icons definition).
	 * @param   _session    CATSession :  the Session of the caller of this method
	 *						   We need it this time to retrieve the credentials of the UP user
	 * @param   _uids       PortalUID [] :  the UID to convert
	 *		  .
	 * @return  a string list of symbolic names.
	 *
	 */
	string[] convertTo(CATSession _session, PortalUID[] _uids);
}
}
