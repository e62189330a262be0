namespace com.quavanex.PPRNBbase.interfaces
{
/**
 *
 * Interface to be implemented by a plugin. It will allow PPRAdapter or Xerox or smartview to access more information.<BR> 
 * @version V5R7
 *
 */

public interface PPRAttributesDefinitionFilterIF 
{
    /** 
     * Indique si un certain attribue est filtrable ou pas c'est à dire 
     * qu'utilisateur peut utiliser cet attribue pour faire F&R.
     * 
     * @param numAttribute numéro de l'attribut.
     * @return boolean retourne si l'attribut est filtrable ou pas. 
     **/   
    bool isAttributeValueFilterable(int numAttribute);

    /** 
     * Pour l'attribut donné, si l'utilisateur cherche à avoir plus de paramètre 
     * lors de la requete(Advanced Query), on donne le nom du dialogue ihm pour qu'il 
     * l'appelle. 
     * 
     * @param numAttribute numéro de l'attribut.
     * @return String retourne le nom du fichier XML décrivant la boite de dialogue. 
     **/   
    string getAdvancedAttributeValueFilterEditor(int numAttribute);
}
}
