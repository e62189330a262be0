using com.quavanex.catjsystem;

namespace com.quavanex.PPRNBbase.interfaces
{
/**
 *
 * Interface to be implemented by a plugin. That interface will allow NLS management.<BR> 
 * @version V5R7
 *
 */
public interface PPRNLSStringIF 
{    
 
    /** 
     * Retourne le nom interne d'un attribut.
     * 
     * @return String
     **/
    string getInternalName(); 

    /** 
     * Retourne le nom traduit associé au nom interne.
     * 
     * @param iSession.
     * @return String.
     **/
   string getNLSName(CATSession iSession); 

}
}
