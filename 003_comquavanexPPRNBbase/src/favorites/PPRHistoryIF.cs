using com.quavanex.PPRNBbase.uid;
using com.quavanex.catjsystem;

namespace com.quavanex.PPRNBbase.favorites
{
/**
 *
 * Added in V5R6: added a session param, so the method can find 
 * the right user files.
 * Interface to be implemented by a plugin. It will allow to historize commands.<BR>
 * @version V5R9
 *
 */

public interface PPRHistoryIF
{
    /**
     * putInHistory : 
   	 * @param session			La session CATIA appelante.
     * @param cmdName 			command name.
     * @param puid 				PortalUID of the object(s) impacted by the command.
     */
  	void putInHistory(string cmdName, PortalUID[] puid, CATSession session);
}
}
