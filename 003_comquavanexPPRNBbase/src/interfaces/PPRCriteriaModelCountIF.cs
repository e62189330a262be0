using com.quavanex.catjsystem;

namespace com.quavanex.PPRNBbase.interfaces
{
/**
 * Implemented by a plugin that implements PPRCriteriaModelIF interface. It will allow
 * an adapter to determine if the count of found objects is supported by specific type and mask
 * <BR> 
 * @version V5R7
 */
public interface PPRCriteriaModelCountIF
{
	/// <summary>
	/// Answers per environment, type and mask. A false result means no object count should be
	/// requested for that search.
	/// </summary>
	bool supportsCount(CATSession iSession, string iEnvironment, string iType, string iMask);
}
}
