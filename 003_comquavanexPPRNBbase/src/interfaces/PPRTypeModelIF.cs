namespace com.quavanex.PPRNBbase.interfaces
{
/**
 *
 * Interface to be implemented by a plugin. It will allow plug-in developer to return their own .
 * symbolic type's name to manage new type.<BR>
 * @version V5R8
 */
public interface PPRTypeModelIF
{
	/**
	 * Returns the parent type of a given adapter and type.
	 * @param iAdapter    String :  the adapter
	 * @param iType		    String :  the type
	 * @return  a string of symbolic type's name and null otherwise
	 */
	string getParentType(string iAdapter, string iType);
}
}
