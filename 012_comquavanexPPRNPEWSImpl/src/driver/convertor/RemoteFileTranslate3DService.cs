/*
 * Translate service that builds a 3D viewer message for a remote file. It reads the OS from the
 * RemoteFile adapter setting, uppercased, keeping "NONE" if the setting cannot be loaded or has no
 * OS. It derives the viewer format of the UID's type through the 2D service's fallback, and passes
 * both values to buildTranslateMessage, whose message is returned as XML.
 */
using java.util;

using com.quavanex.PPRNBbase.interfaces;
using com.quavanex.PPRNBbase.uid;
using com.quavanex.PPRNBbase.utils;
using com.quavanex.PPRNBregistry.services.viewer;

namespace com.quavanex.PPRNPEWSImpl.driver.convertor
{

public class RemoteFileTranslate3DService : ITranslateService
{


 	public virtual string getName()
      {
	return "RemoteFileTranslate3DService";
      }

 	public virtual int getVersion()
      {
	return 0;
      }

	/// <summary>
	/// Builds the viewer message of the document from its viewer format: a Builder message for an
	/// assembly, a Utility message with its path for a 3D document, an error message otherwise.
	/// </summary>
	public virtual string translate( PortalUID uid )
	{
		string os = "NONE";
		try
		{
			com.quavanex.PPRNBregistry.services.adapter.PPRSettingAdapter plugin = com.quavanex.PPRNBregistry.services.adapter.PPRSettingAdapter.loadSettingAdapter("RemoteFile");
			if( plugin.getOS() != null )
				os = plugin.getOS().ToUpper();
		}
		catch(com.quavanex.PPRNBbase.exception.CATPPRAccessError pluginException)
		{
			pluginException.printStackTrace();
		}
		Hashtable paramPortalUid = uid.extractParameters();
		string nickname = paramPortalUid != null ? (string) paramPortalUid.get("Nickname") : uid.toStringWithoutParameters();
		UIDTranslateUtils01 tsu = new UIDTranslateUtils01( nickname, uid.ToString(), uid.getType() );
		com.quavanex.catjsystem.CATSession session = com.quavanex.catjsystem.CATSession.getCurrentSession();
		// getViewerType may shorten the type to the part before its first dot when only that part
		// has a viewer format.
		int docType = PPRViewerServices.getViewerFormatType( session, RemoteFileTranslate2DService.getViewerType( session, uid.getType() ) );
		return buildTranslateMessage( tsu, os, docType, uid ).getXMLStream();
	}


	private UIDTranslateUtils01 buildTranslateMessage( UIDTranslateUtils01 tsu, string os, int docType, PortalUID uid)
	{
   java.lang.System.@out.println( "buildTranslateMessage docType *" + docType + "*") ;

	// Bit 4 is tested before the 3D check, so a format type such as 5 (5 & 4 = 4) takes the
	// Builder branch even if it also counts as 3D.
	if( ( docType & 4) == 4 )
	 {
 
   java.lang.System.@out.println( "buildTranslateMessage docType 4") ;


		 	Hashtable t1 = new Hashtable( 3 ) ;

			// The Builder parameters carry a copy of the UID re-addressed to the "File" adapter,
			// plus the original adapter as source and the environment as origin.
			PortalUID newUid = PortalUID.getPortalUID( "File", uid.getEnvironment() , uid.getID(), uid.getType() );


				       t1.put( "source", uid.getAdapter() );
				       t1.put( "origin",uid.getEnvironment() );
				       t1.put( "UId",newUid.ToString() );


				tsu.initWithDefTypeDMU( os, "Builder", t1 );

	}
	else if( PPRViewerServices.isViewerFormatType3D( docType ) )
	{
		




   			string path = uid.getID() ;
	  		      string aEnv = uid.getEnvironment() ;
	                              // Strips an "environment:" prefix from the ID. With environment
	                              // "E1" and ID "E1:/d/a.x", the path becomes "/d/a.x"; an ID
	                              // without that prefix is used as is.
	                              if( path.StartsWith( aEnv + ":" ))
	                              {
			              int encviLength = aEnv.Length ;
			              path = path.Substring(encviLength+1) ;
	                              }




				       Hashtable t1 = new Hashtable( 1 ) ;

					t1.put( "f", '"'+path+'"' );
				
				tsu.initWithDefTypeDMU( os, "Utility", t1 );



	}
	else
		tsu.errorMessage("ErrorRemoteFile_03", "Document type is not a 3D document" ) ;


		return tsu ;
	}

} // EOJ RemoteFileTranslate3DService

}
