using com.quavanex.catjdialog;

namespace com.quavanex.PPRNBbase.interfaces
{
/**
 *
 * Interface to be implemented by a plugin. It will allow plug-in developer to initialize,
 * if necessary, their interface components before the rendering process.<BR> 
 * @version V5R7
 *
 */

public interface PPRFrameComponentIF
{
	/**
	 * Actually, it's only for PCS and PLM plugin to get master frame if it uses CATFramelidIrepres-
	 * entation. When another plugin implements Frame but needs to load their own resource bundle,
	 * they have to do it in this method.
	 * @param _master 			Frame of master of the component
	 */
     void initView(CATFrame _master);    
}
}
