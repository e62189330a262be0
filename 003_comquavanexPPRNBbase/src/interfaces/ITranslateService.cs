using com.quavanex.PPRNBbase.uid;

namespace com.quavanex.PPRNBbase.interfaces
{
/**
 * NOT USED YET.
 * Interface to be implemented by a plugin. It will allow service provider to translate uid.<BR> 
 * @version V5R7
 *
 */

public interface ITranslateService
{ 
	/**
	 * Return name of the WS's plugin.
	 * 
	 * @return the name.
     */
	string getName();

	/**
	 * Return version of the WS's plugin.
	 * 
	 * @return the version.
     */
	int getVersion();

    /**
	 * Translate the given uid by the service provider getName
	 * 
	 * @return the translated uid.
	 * @exception TranslateServiceException
     */
	string translate(PortalUID uid);
}
}
