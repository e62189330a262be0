using com.quavanex.catjsystem;
using com.quavanex.PPRNBbase.query;

namespace com.quavanex.PPRNBbase.interfaces
{
/**
 * Implemented by a plugin that implements PPRCriteriaModelIF interface. It will allow
 * an adpater to determine if the PPRCriteria is suitable for a specific widget.
 * <BR> 
 * @version V5R9
 */
public interface PPRCriteriaModelWidgetIF
{
    /**
     * Gets the mask of the preferred widget.<BR>
     * @param iSession : session of widget to be tested
     * @param iCriteria : criteria to use
     * @return {@link String} 	preferred widget's command xml file without the ".xml" extension,
     *							null if not found
     */
	string getPreferredWidgetFor(CATSession iSession, PPRCriteria iCriteria);

    /**
     * Gets the advanced criteria corresponding to the criteria
     *
     * @param iSession : session of widget to be tested
     * @param iCriteria : criteria to use
     */
	PPRCriteria getAdvancedCriteriaFrom(CATSession iSession, PPRCriteria iCriteria);
}
}
