using com.quavanex.catjsystem;

namespace com.quavanex.PPRNBbase.interfaces
{
/**
 *
 * Interface to be implemented by a plugin. It will allow plug-in developer to return their own
 * command to use according to widget, adapter, environment and type. WIPSpatial will call this interface
 * to call the command returned
 * <BR>
 * @version V5R12
 */
public interface PPRFactoryCommandIF 
{
	/**
	 * Returns the true or false if the widget id is supported by rhe factory.
	 * @param iSession          CATSession : the Session of the caller of this method
	 * @param iWidgetId         String : the id of the caller
	 * @param iAdapter          String : the adapter
	 * @param iEnvironment      String : the environment
	 * @param iType             String : the type of command wanted
	 *
	 */
	bool isWidgetSupported(CATSession iSession, string iWidgetId, string iAdapter, string iEnvironment, string iType);
	        
	 
    /**
	 * Returns a command name which can be called.
	 * @param iSession          CATSession : the Session of the caller of this method
	 * @param iWidgetId         String : the id of the caller
	 * @param iAdapter           String : the adapter
	 * @param iEnvironment      String : the environment
	 * @param iType             String : the type of command wanted
	 *
	 */
    string getCommand(CATSession iSession,
                                      string iWidgetId,
                                      string iAdapter,
                                      string iEnvironment, 
                                      string iType);
}
}
