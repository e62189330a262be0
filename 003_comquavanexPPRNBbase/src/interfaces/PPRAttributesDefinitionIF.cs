namespace com.quavanex.PPRNBbase.interfaces
{
/**
 *
 * Interface to be implemented by a plugin. It will allow PPRAdapter or Xerox to access more information.<BR> 
 * @version V5R7
 *
 */

public interface PPRAttributesDefinitionIF 
{
    /** 
     * Retourne le nombre d'attributs dans ce type d'environnement.
     * @return integer Number of Attributes for the Environment/Type asked.
     **/   
    int getAttributesCount();
    
    /** 
     * Retourne le nom du i-ème attribut.
     * @param numAttribute numero de l'attribut dont on demande le nom.
     * @return PPRNLSStringIF 
     **/   
    PPRNLSStringIF getAttributeName(int numAttribute);
        
    /** 
     * Retourne le nom interne du i-ème attribut.
     * @param numAttribute numero de l'attribut dont on demande le nom interne.
     * @return String 
     **/   
    string getAttributeInternalName(int numAttribute);

    /** 
     * Retourne le type du i-ème attribut soit une des constantes d'une liste
     * de constantes presente dans XerCxxConst.java. 
     * 
     * @param numAttribute numero de l'attribut dont on demande le type.
     **/   
    int getAttributeType(int numAttribute);

    /** 
     * Retourne les operateurs accessibles pour une requete sur le i-ème attribut.
     * 
     * @param numAttribute numero de l'attribut dont on demande les operateurs.
     * @return PPRNLSStringArrayIF retourne pour l'attribut, soit la liste des
     * operateurs, soit son type (par exemple si le systeme d'ou vient la requete permet
     * de connaitre le type de l'attribut. 
     **/   
    PPRNLSStringArrayIF getAttributeOperators(int numAttribute);

    /** 
     * Indique si un certain attribue est traduisible dans la couche 
     * mais pas dans smartFrame. 
     * 
     * @param numAttribute numérp de l'attribut.
     * @return boolean retourne si l'attribut doit être traduit dans la couche. 
     **/   
    bool isAttributeValueTranslatable(int numAttribute);

    /** 
     * Pour l'attribut donné, retourne la liste des valeurs sélectionnée par l'utilisateur
     * après que la couche à demandé la liste des valeurs acceptées par l'attribut chez
     * ENOVIA LCA Workflows par exemple. 
     * 
     * @param numAttribute numérp de l'attribut.
     * @return PPRNLSStringArrayIF 
     **/ 
    PPRNLSStringArrayIF getAttributeAuthorizedValues(int numAttribute);

    /** 
     * Pour l'attribut donné, retourne la liste des valeurs descriptives d'aide.
     * 
     * @param numAttribute numérp de l'attribut.
     * @return PPRNLSStringArrayIF 
     **/ 
    PPRNLSStringArrayIF getAttributeHelpValues(int numAttribute);

    /**
     * Returns default operator for this attribute.<BR>
     * @param  numAttribute 
     * @return PPRNLSStringIF default operator (one of values of getAttributeOperators).
	 **/    
    PPRNLSStringIF getAttributeDefaultOperator(int numAttribute);
}
}
