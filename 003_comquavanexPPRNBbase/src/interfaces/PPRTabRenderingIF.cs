using com.quavanex.catjdialog;

namespace com.quavanex.PPRNBbase.interfaces
{
/**
 *
 * Interface to be implemented by a plugin. It will allow plug-in developer to put
 * a new tab into properties dialog.<BR>
 * @version V5R10
 */
public interface PPRTabRenderingIF
{
	/**
	 * Returns the name of the {@link PPRNLSStringIF} object corresponding
	 * to the new tab.
	 * @param iTabIndex	the index of the tab.
	 */
	 PPRNLSStringIF getPropertyTabName(int iTabIndex);
	
	/**
	 * Returns the number of tab to ask rendering in Property Dialog.
	*/

	int getPropertyTabCount();

	/**
	 * Creates the tab corresponding to the {@link PPRNLSStringIF} object returned by
	 * getPropertyTabName
	 * @param iTabName	    the name of the tab.
	 * @param iFrame	    a {@link CATFrame} the calling frame.
	 */
     void renderPropertyTab(string iTabName, CATFrame iFrame);
}
}
