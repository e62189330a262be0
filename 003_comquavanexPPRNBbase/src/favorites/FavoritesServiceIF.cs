using com.quavanex.PPRNBbase.uid;
using com.quavanex.catjsystem;

namespace com.quavanex.PPRNBbase.favorites
{
/**
 *
 * Interface to be implemented by a plugin. It will allow to bookmark an element.<BR>
 * @version V5R9
 *
 */

public interface FavoritesServiceIF
{

    /// <summary>
    /// The element and the folder are both passed as PortalUIDs. The bookmark name and metadata are
    /// free text.
    /// </summary>
    bool bookmarkElement(CATSession iSession, PortalUID iCurrentFolder, string iBookmarkName, PortalUID iElementID, string[] iMetadata);


	/**
	  * Check if the iDocumentURI is in bookmark format.
	  * @param iURI	the URI to check
	  * @return  {@link boolean} true if the URI is in bookmark format.
	  */
	bool isBookmarkUID(PortalUID iURI);
	
	/**
	  * Returns the original UID according the the given bookmark UID.
	  * @param iBookmarkURI	a  {@link PortalUID} that have to be in bookmark format.
	  * @return  {@link PortalUID} uid of the bookmarked object
	  * @exception CATPPRIllegalArgumentException the portalUID given is not in bookmark format
	  */
	PortalUID getBookmarkOriginalUid(PortalUID iBookmarkURI);
	
	/**
	  * Returns the docs who have root iFatherURI as father in hierarchy.
	  * @param iSession	a  {@link CATSession} for the IP access.
	  * @param iFatherURI	a  {@link PortalUID} of the father object.
	  * @param iCreatorID	a  {@link String} account name of the creator.
	  * @return  {@link PortalUID[]} list of docs.
	  * @exception CATPPRAccessError
	  * @exception CATPPRObjectDoesntExistException
	  */
	PortalUID[] getDocsFromFatherID(CATSession iSession, 
	                                                PortalUID iFatherURI,
	                                                string iCreatorID);

	/**
	  * Returns the information about the document corresponding to the PortalUID.
	  * @param iSession	a  {@link CATSession} for the IP access.
	  * @param iDocURI	a  {@link PortalUID} of the doc.
	  * @return  {@link Hashtable} information about the doc. The HashTable will have :
	  *				"thumbnail"		: path to image file of the thumbnail
	  *				"created"string		: formatted creation date on next line (localized and dependant of the format defined in memory by MMT under "date")
	  *				"modified"6string		: formatted modified date on next line (localized) (localized and dependant of the format defined in memory by MMT under "date")
	  *				"created"		: map of the localized created metadatas (use function getLocalizedMaps())
	  *				"modified"		:  map of the localized modified metadatas (use function getLocalizedMaps())
	  *				"summary"		:  map of the localized summary metadatas (use function getLocalizedMaps())
	  * @exception CATPPRAccessError
	  * @exception CATPPRObjectDoesntExistException
	  */
	java.util.Hashtable getDocumentInformation(CATSession iSession, PortalUID iDocURI);


	/**
	  * Returns the root information for the given id.
	  * @param iSession	a  {@link CATSession} for the IP access.
	  * @param iFolderIndex	a  {@link integer}.
	  * @return  {@link Hashtable} information about the root folder. The HashTable will have :
	  *				"thumbnail"	:  the localized icon file path according to the locale given in the session
	  *				"summaryString"	:  the root label folder
	  *				"sumnmaryMap"	:  a map of metadata given in the optional parameter "records" (key:metadata value ; value:value)
	  * @exception CATPPRAccessError
	  * @exception CATPPRObjectDoesntExistException
	  */
	java.util.Hashtable getFolderRootInformation(CATSession iSession, 
	                                                   int iFolderIndex);

	/**
	  * Create a folder.
	  * @param iSession	a  {@link CATSession} for the system access.
	  * @param iFolderName	a  {@link String} the name of the folder to create.
	  * @param iUserID	a  {@link String} the id of the creator.
	  * @param iFolderType	a  {@link String} the type of the folder to create.
	  * @return  {@link PortalUID} the created folder UID.
	  * @exception CATPPRAccessError
	  * @exception CATPPRObjectDoesntExistException
	  * @exception CATPPRIllegalArgumentException
	  */
	PortalUID createFolder(CATSession iSession,
	                                       string iFolderName,
	                                       string iUserID,
	                                       string iFolderType,
	                                       int iFolderIndex);
	
	/// <summary>
	/// Overload that places the folder under a parent UID instead of a root folder index.
	/// </summary>
	PortalUID createFolder(CATSession iSession,
	                                       string iFolderName,
	                                       string iUserID,
	                                       string iFolderType,
	                                       PortalUID iParentUID);
}
}
