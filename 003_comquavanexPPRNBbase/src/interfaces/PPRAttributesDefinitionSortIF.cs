namespace com.quavanex.PPRNBbase.interfaces
{
/**
 *
 * Interface to be implemented by a plugin. It will allow PPRAdapter or Xerox or smartview to access more information.<BR> 
 * @version V5R17
 *
 */

public interface PPRAttributesDefinitionSortIF 
{
    /** 
     * Indique si un certain attribue est sortable ou pas c'est à dire 
     * que utilisateur peut utiliser cet attribue le classer les valeurs.
     * 
     * @param numAttribute numéro de l'attribut.
     * @return boolean retourne si l'attribut est sortable ou pas. 
     **/   
    bool isAttributeValueSortable(int numAttribute);
}
}
