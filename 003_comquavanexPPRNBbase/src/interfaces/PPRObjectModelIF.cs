using com.quavanex.catjsystem;
using com.quavanex.PPRNBbase.uid;

namespace com.quavanex.PPRNBbase.interfaces
{
/** 
 *
 * Interface to be implemented by a plugin. It will allow PPRAdapter or Xerox to access PPRObject properties.<BR>
 * It contains the data model for PPRObject specification
 * @version V5R7
 *
 */
public interface PPRObjectModelIF 
{
   /** 
    * Return the presence of the object returned by the database IP.
    * Must return always true except for specific UIDs like URLUID.
    * @return boolean is the object exist ?
    **/   
    bool isObjectValid();
   
    /** 
    * Access to the object identifier returned by the database IP.
    * @return String identifier of the object.
    **/   
    string getObjectID() ;

   /** 
    * Access to the object id as receive by method getPortalUID() if available.
    * @return PortalUID id of the object.
    **/   
    PortalUID getPortalUID() ;
   
    /** 
    * Get the PPRAttributesDefinitionIF of the query result design on the database. 
    * This methods access to the database Object Description.
    * 
    * The result depends on the type and environment set in the PortalUID and on the 
    * specified mask.
    * @param iSession CATSession          : the Session of the caller of this method
    * @param iMask file mask for the access.Can be of values :
    *			    READ (the minimum ), FOCAL_DATA, LIST, BIGMAC etc ...
    * @return PPRAttributesDefinitionIF additional results are delivered.
    * @see PPRAttributesDefinitionIF
    * @exception CATPPRAccessError.
    **/   
    PPRAttributesDefinitionIF getAttributesDefinition(CATSession iSession, string iMask);

    /** 
    * Returns the attribute value corresponding to the attribute name. 
    * The result type depends on the attribute
    * type describes by calling getAttributeType of the associated definitions.
    *
    * This method can only be called after calling isObjectValid() that returns true.
    * No other methods than getObjectId() and getPortalUID() can be called before calling isObjectValid().
    *
    * @param attributeName  String    : The internal name of the attribute
    * @return Object an IP typed attribute resullt.
    * @see PPRTypeIF
    **/   
    object getObjectAttributeInternalValue(string attributeName);
    /// <summary>
    /// Shares the validity rule stated above: call only after isObjectValid() has returned true.
    /// The internal-value method returns the raw form, and this one the displayed form.
    /// </summary>
    object getObjectAttributeValue(string attributeName);


    /** 
    * Returns the rendering creator to put new tab into properties dialog.
    * @param iSession	a {@link CATSession} for the system access.
    * @return PPRTabRenderingIF - a new PPRTabRendering or null.
    */   
    PPRTabRenderingIF getTabRendering(CATSession iSession);

}
}
