using com.quavanex.catjsystem;

namespace com.quavanex.PPRNBbase.utils {
	public partial class PPRResourceManager {

		// getStringValue
		// The value of iKey in the message catalog iFile of the session, or iDfltValue when
		// there is no session, catalog or key.
		public static string getStringValue(CATSession iSession, string iFile, string iKey, string iDfltValue)
		{
			string value = null;
			CATMessageCatalog catalog = (iSession != null) ? iSession.getMessageCatalog() : null;
			if (catalog != null)
				value = catalog.get(iFile, iKey);
			return (value != null) ? value : iDfltValue;
		}
	}
}
