using com.quavanex.catjsystem;

namespace com.quavanex.PPRNBbase.interfaces
{
/**
 *
 * Interface to be implemented by a plugin. It will allow plug-in developer to return their own
 * type based help URI.
 * @version V5R9
 */
public interface PPRTypeBasedHelpURIModelIF 
{
	/**
	 * Returns the typeBased help URI of a given adapter, env and type.
	 * @param iSession    CATSession :  the Session of the caller of this method
	 *						   We need it this time to retrieve the credentials of the UP user
	 * @param iAdapter    String :  the adapter identifier
	 * @param iEnv    String :  the environment identifier
	 * @param iType    String :  the type identifier
	 * @return  a string of the help URI
	 */
    string getTypeBasedHelpURI(string iAdapter, string iEnv, string iType, CATSession iSession);
}
}
