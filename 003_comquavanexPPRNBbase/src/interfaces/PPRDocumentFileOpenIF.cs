using com.quavanex.catjsystem;
using com.quavanex.PPRNBbase.uid;

namespace com.quavanex.PPRNBbase.interfaces
{
/**
 * Interface to be implemented by a plugin. It gives control over the way
 * an adapter's object can be opened within a CATIA session.<BR> 
 * @version V5R13
 *
 */

public interface PPRDocumentFileOpenIF
{
	/**
	 * Returns whether the object should be downloaded as a stream
	 * or called via a "file://" url
	 * @param iSession			The calling CATIA session
	 * @param iUid				PortalUID of the object to be opened
	 * @return true				force the opening of the document by an url
	 *			 false			force the opening of the document thanks to a stream
	 */
	bool  useURL(CATSession iSession, PortalUID iUid);
	
	/**
	 * Returns the url to open in the stream
	 * @param iSession			The calling CATIA session
	 * @param iUid				PortalUID of the object to be opened
	 * @return			the url,			if url given
	 *			 null			otherwise
	 * @exception CATPPRAccessError
	 */
	 string getDocumentURL(CATSession iSession, PortalUID iUid);

	/**
	 * Returns the document downloaded before being opened in the stream.<BR>
	 * @param iSession			The calling CATIA session
	 * @param iUid				PortalUID of the object to be opened
	 * @param iMimeType         Expected mimeType of the document. If different from the object's mimeType, it could
	 * 							try to open the document with the mimeType given.
	 * @return					the document content
	 * @exception CATPPRAccessError
	 */
	sbyte[] getDocumentStream(CATSession iSession, PortalUID iUid, string iMimeType);
}
}
