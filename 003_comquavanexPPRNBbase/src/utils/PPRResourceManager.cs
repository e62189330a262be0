using com.quavanex.catjdialog;
using com.quavanex.catjsystem;

namespace com.quavanex.PPRNBbase.utils {
    //This class is a set of static methods to retrieve  string specified
	//in a resourceFile.  It is convenient for internationalization.<br><br>
	//@version $Revision: 1.3 $
	public partial class PPRResourceManager {

		// getStringValue
		// It returns the value that corresponds to the given key in the specified 
		// resource file.  If the key is not found, it returns the default value.
		//@param iDialog               Component on which the user interface is built
        public static string getStringValue(CATDialog iDialog, string iFile, string iKey, string iDfltValue)
        {
			// iDialog must not be null; the lookup goes through the session of the dialog.
			return getStringValue(iDialog.getSession(), iFile, iKey, iDfltValue);
		}
	}
}
