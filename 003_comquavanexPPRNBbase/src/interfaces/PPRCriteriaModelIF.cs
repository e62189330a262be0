using com.quavanex.catjsystem;

namespace com.quavanex.PPRNBbase.interfaces
{
/**
 * Interface to be implemented by a plugin. It will give the
 * {@link PPRNLSStringArrayIF list of available environments} and specific
 * <{@link PPRNLSStringArrayIF list of types of objects within a given environment
 * and query attributes that can be passed through criteria.
 * <BR> 
 * @version V5R7
 *
 */

public interface PPRCriteriaModelIF
{
    /// <summary>
    /// Mask values that are passed as iMask to getAttributesDefinition. Callers match on the exact
    /// text, so renaming a value breaks existing plug-ins.
    /// </summary>
    public const string EZQUERY_ATTRIBUTE_MASK = "EZQUERY";
    /// <summary>
    /// QUERY and EZQUERY select different attribute sets for the same environment and type. Other
    /// masks can also be passed.
    /// </summary>
    public const string QUERY_ATTRIBUTE_MASK = "QUERY";


	/**
	 * Returns the list of available environments.<BR>
	 * @param   iSession 	CATSession          : the Session of the caller of this method
	 * @return  {@PPRNLSStringArrayIF}
	 * @exception CATPPRAccessError
	 */
	PPRNLSStringArrayIF getEnvironmentList(CATSession iSession); 
	
	/**
	 * Returns the list of available types.<BR<
	 * @param iSession 			: the Session of the caller of this method
	 * @param selectedEnvironment: If non null, only return the available types for get environment
	 * @return  {@PPRNLSStringArrayIF}
	 * @exception CATPPRAccessError
	 */
	 PPRNLSStringArrayIF getTypeList(CATSession iSession, string selectedEnvironment);
	
	/**
	 * Returns the query attributes for searchs given the environment and the type of
	 * object queried and the mask.<BR>
	 * @param 		iSession 	: the Session of the caller of this method
	 * @param selectedEnvironment	: Not null, environment of the object to be queried
	 * @param selectedType			: Not null, file type of the object to queried
	 * @param iMask				: Not null, file mask for the search. Can be of values :
	 *							QUERY, EZQUERY, BIGMAC etc.
	 * @return  {@PPRAttributesDefinitionIF the attributes definition corresponding to the parameters.}
	 * @exception CATPPRAccessError
	 */
	 PPRAttributesDefinitionIF getAttributesDefinition(CATSession iSession, string selectedEnvironment, string selectedType, string iMask);

    /** 
     * Retourne la liste des jeux d'attributs ayant le type quicksearch.
     *
	 * @exception CATPPRAccessError
	 */
	 PPRNLSStringArrayIF getQuickSearchTypeList(CATSession iSession);

    /** 
     * Récupère un triplet d'environnements et de type de recherche pour le nom donné.
     * Il y a à priori une relation 1 à 1 entre le nom retourné par getQuickSearchTypeList
     * et le triplet.
     * 
     * @exception CATPPRAccessError
     */
     string[] getQuickSearchEnvironmentAndType(CATSession iSession, string iQuickSearchType);
}
}
