using System;
using com.quavanex.catjsystem;

namespace com.quavanex.PPRNBbase.utils {
	// PPRPortalServices
	// Provide services to set/get value in iSession about current portal
	public class PPRPortalServices {
		// Properties
        private const String portalPty = "CurrentPortal";
        
        //setCurrentPortal
		//@param iSession CATSession
		//@param currentPortal the value
		public static void setCurrentPortal(CATSession iSession, String currentPortal) {

			// iSession must not be null. The value is kept under the "CurrentPortal" session
			// property.
			iSession.setProperty(portalPty, currentPortal);
		}


		// getCurrentPortal
		//@param iSession CATSession
		//@return in iSession the value
		public static String getCurrentPortal(CATSession iSession) {
			// Returns null when no portal has been set, and throws if the stored value is not a
			// string.
			return (String)iSession.getProperty(portalPty);
		}
	} 
}
