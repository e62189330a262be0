using com.quavanex.catjsystem;
using com.quavanex.PPRNBbase.query;

namespace com.quavanex.PPRNBbase.interfaces
{
/**
 *
 * Interface to be implemented by a plugin. It will allow PPRAdapter or Xerox to access more information.<BR> 
 * @version V5R7
 *
 */ 
public interface PPRQueryResultModelIF 
{
    /// <summary>
    /// Mask values passed as iMask to getAttributesDefinition. They select which attribute set is
    /// returned: READ is the minimum, and FOCAL_DATA and LIST are other defined sets.
    /// </summary>
    public const string FOCAL_DATA_ATTRIBUTE_MASK = "FOCAL_DATA";
    public const string READ_ATTRIBUTE_MASK = "READ";
    public const string LIST_ATTRIBUTE_MASK = "LIST";


    /** 
     * Retourne le type d'attribut donnée et le mask donné.
     * 
     * @param iSession CATSession          : the Session of the caller of this method
     * @param iEnvironment				   : the environment of the query
     * @param iType						   : The query type
     * @param iMask                        : addtional details expected, maybe
     * @return PPRAttributesDefinitionIF returns additional results delivered.
     * @exception CATPPRAccessError.
     **/   
    PPRAttributesDefinitionIF getAttributesDefinition(CATSession iSession, string iEnvironment, string iType, string iMask);
    /** 
     * Returns the number of objects found. 
     *
     * @param iSession CATSession          : the Session of the caller of this method
	 * @param criteria						: the criteria to be passed 
     * @return the number of objects corresponding to the criteria, 0 if no objects.
     *
     * @exception CATPPRAccessError.
     **/   
    int getQueryObjectsCount(CATSession iSession, PPRCriteria criteria);

    /** 
     * Returns the result pointer of the query thanks to the criteria.
     *
     * @param iSession CATSession          : the Session of the caller of this method
	 * @param criteria						: the criteria to be passed 
     * @param startRange int               : first index nunber to be returned.
     * @param endRange int                 : last object index number of the results to be returned
     * @return PPRQueryObjectsIF PPRQueryObjecs returns the values of the result.
     * @exception CATPPRAccessError.
     **/   
    PPRQueryObjectsIF getQueryObjects(CATSession iSession, PPRCriteria criteria, int startRange, int endRange);

    /** 
     * Returns the object with the specified UID.
     *
     * @param iSession CATSession          : the Session of the caller of this method
     * @param iPortalUID                   : UID of the search object(s).
     * @return PPRObjectModelIF			   : null if the UID doesn't matches any query result
     * @exception CATPPRAccessError.
     **/   
    PPRObjectModelIF getObject(CATSession iSession, string iPortalUID);
}
}
