namespace com.quavanex.PPRNBbase.interfaces
{
/**
 *
 * Interface to be implemented by a plugin. It will allow PPRAdapter or Xerox to access more information.<BR> 
 * @version V5R7
 *
 */ 
public interface PPRQueryObjectsIF 
{
	/**
	 * Returns the identifier for IP Database for a given element.
	 * @param numObject : The result number of the object
	 * @return String : the result object identifier for IP Database
	 * 
	 */
	 string getObjectID(int numObject);

	/**
	 * Returns the attribute value corresponding to the attribute name. 
	 * The result type depends on the attribute
	 * type describes by calling getAttributeType of the associated definitions.
	 *
	 * @param objectId : The id of the object to get values
	 * @param attributeName : The internal name of the attribute we want values
	 * @return Object : an IP typed attribute result
	 * 
	 */
	object getObjectAttributeValue(string objectId, string attributeName);

	/**
	* Returns the number of object found. 
	* @return the number of rows in the query result.
	*/
	int getObjectsCount();
}
}
