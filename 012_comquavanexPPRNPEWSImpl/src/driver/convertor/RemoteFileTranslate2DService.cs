/*
 * Translate service that turns a document UID into a viewer message pointing at a download URL,
 * plus a helper that picks a viewer type for a file type. The nickname is the UID's Nickname
 * parameter when it has parameters, otherwise the UID without parameters.
 */
using com.quavanex.PPRNBbase.interfaces;
using com.quavanex.catjsystem;
using com.quavanex.PPRNBregistry.services.viewer;

namespace com.quavanex.PPRNPEWSImpl.driver.convertor
{

public class RemoteFileTranslate2DService : ITranslateService
{


 	public virtual string getName()
      {
	return "RemoteFileTranslate2DService";
      }

 	public virtual int getVersion()
      {
	return 0;
      }

	/// <summary>
	/// Builds a viewer message that opens the document from the download servlet.
	/// </summary>
	public virtual string translate( com.quavanex.PPRNBbase.uid.PortalUID uid )
	{
		java.util.Hashtable paramPortalUid = uid.extractParameters();
		string nickname = paramPortalUid != null ? (string) paramPortalUid.get("Nickname") : uid.toStringWithoutParameters();
		com.quavanex.PPRNBbase.utils.UIDTranslateUtils01 tsu = new com.quavanex.PPRNBbase.utils.UIDTranslateUtils01( nickname, uid.ToString(), uid.getType() );
		tsu.initWithDefTypeUrl( DeclarativeFileTranslate3DService.buildUrl( CATSession.getCurrentSession(), uid ) );
		return tsu.getXMLStream();
	}


	/// <summary>
	/// Returns iType unchanged unless its viewer format type is 0 and the part before the first dot
	/// has a non-zero type. For example, with no format for "abc.def" but one for "abc", the result
	/// is "abc". Null input returns null.
	/// </summary>
	public static string getViewerType( CATSession iSession, string iType)
	{
		string viewerType = iType ;

		if( iType != null)
		{
			int typeAux =  PPRViewerServices.getViewerFormatType( iSession, iType) ;

			if( typeAux == 0)
			{

				int indicePoint = iType.IndexOf(".");
				if( indicePoint != -1)
				{
					string iTypeAux = iType.Substring( 0, indicePoint ) ;
					typeAux = PPRViewerServices.getViewerFormatType( iSession, iTypeAux) ;
					if ( typeAux != 0)
						viewerType = iTypeAux ;
				}
			}
		}

		return viewerType ;
	}

} // EOJ RemoteFileTranslate2DService

}
