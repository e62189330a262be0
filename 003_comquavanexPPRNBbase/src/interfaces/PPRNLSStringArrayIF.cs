using com.quavanex.catjsystem;

namespace com.quavanex.PPRNBbase.interfaces
{
/**
 *
 * Interface to be implemented by a plugin. That interface will allow NLS management.<BR> 
 * @version V5R7
 *
 */
public interface PPRNLSStringArrayIF 
{    
    /**
     * Methods  getNameCount return  	: Number of names.
     */    
    int getNameCount();
    
    /** 
     * Retourne le nom interne de l'index donnée.
     * 
     * @param iIndex.
     * @return String.
     **/
    string getInternalName(int iIndex); 

    /** 
     * Retourne le nom traduit de l'index donnée.
     * 
     * @param iSession,iIndex.
     * @return String.
     **/
    string getNLSName(CATSession iSession, int iIndex); 

    /** 
     * Retourne le nom traduit associé au nom interne.
     * 
     * @param iSession,iInternalName 
     * @return String.
     **/
   string getNLSName(CATSession iSession, string iInternalName); 

    /** 
     * Retourne l'ensemble des noms internes dans un tableau.
     * @return String[].
     **/
   string[] getInternalNames(); 
}
}
