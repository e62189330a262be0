using com.quavanex.catjsystem;

namespace com.quavanex.PPRNBbase.interfaces
{
/**
 * Implemented by a plugin that implements PPRCriteriaModelIF interface. It will allow
 * an adapter to determine if given type and mask are case sensitive or not.<BR>
 * @version V5R7
 */
public interface PPRCriteriaModelCaseSensitiveIF
{
	/// <summary>
	/// Takes the same environment, type and mask arguments as attribute lookup. The second method
	/// says whether the setting can be changed at all.
	/// </summary>
	bool isCaseSensitive(CATSession iSession, string iEnvironment, string iType, string iMask);
	bool supportsCaseSensitivitySetting(CATSession iSession, string iEnvironment, string iType,string iMask);
}
}
