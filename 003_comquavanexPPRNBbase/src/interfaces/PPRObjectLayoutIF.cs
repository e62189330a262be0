using com.quavanex.catjsystem;
using com.quavanex.catjdialog;

namespace com.quavanex.PPRNBbase.interfaces
{
/** 
 *
 * Interface to be implemented by a plugin. It will allow PPRAdapter or Xerox display the properties.<BR> 
 * @version V5R17
 *
 */
public interface PPRObjectLayoutIF
{
    /** 
     * Show the properties of the object in the given frame.
     * 
     * @param iSession Cat session.
     * @param iObjModel PPRObjectModelIF.
     * @param iAttrModel PPRAttributesDefinitionIF.
     * @param iFrame frame.
     **/   
    void renderAttrsInFrame(
        CATSession iSession,
        PPRObjectModelIF iObjModel,
		PPRAttributesDefinitionIF iAttrModel,
        CATFrame iFrame
    );
}
}
