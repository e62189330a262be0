using com.quavanex.catjsystem;
using com.quavanex.PPRNBbase.query;

namespace com.quavanex.PPRNBbase.interfaces
{
/**
 *
 * Interface to be implemented by a plugin. It will return which widget to use to display
 * the query results described by the given criteria
 * <BR>
 * @version V5R8
 */
public interface PPRSearchResultsUIControllerIF 
{
    /**
	 * Returns the top widget command to display the query results
	 * @param iSession                 : the Session of the caller of this method
	 * @param iCriteria PPRCriteria    : the criteria that describes the query
	 *
	 */
    string getTopWidgetCommand(CATSession iSession, PPRCriteria iCriteria);
}
}
