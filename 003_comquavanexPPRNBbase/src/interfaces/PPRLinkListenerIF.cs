namespace com.quavanex.PPRNBbase.interfaces
{
/**
 *
 * Interface to be implemented by a plugin. It will allow plug-in developer to set his own callback when data are loaded into the component,
 * else we will execute the callback CmdSearchComputeResultA.<BR> 
 * @version V5R7
 *
 */

public interface PPRLinkListenerIF
{
	/** 
	* Methods  getCallbackListener  
	*/
	object getCallbackListener();

	/** 
	* Methods  getCallbackMethodName  
	*/
	string getCallbackMethodName();
}
}
