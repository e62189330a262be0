/*
 * Main remote-file translate service. It first reads the RemoteFile adapter setting (OS,
 * DirectAccessDatas, Mode, HTTPRemoteFile), keeping defaults when loading fails. It then turns
 * direct access off when the setting's OS does not match the server's os.name. Without direct
 * access, a native-format document gets a download-servlet URL. With direct access, a CATProduct
 * gets a Builder message, HTTPRemoteFile=YES gets the engine's document URL, and anything else
 * gets a local path with the environment prefix removed. A null UID returns null.
 */
using java.util;

using com.quavanex.PPRNBbase.interfaces;
using com.quavanex.PPRNBbase.uid;
using com.quavanex.PPRNBbase.utils;
using com.quavanex.catjsystem;
using com.quavanex.catjsystem.catjsyenv;

using com.quavanex.PPRNBregistry.controler;
using com.quavanex.PPRNBregistry.services.viewer;
using com.quavanex.PPRNBregistry.services.adapter;
using com.quavanex.PPRNBbase.exception;

namespace com.quavanex.PPRNPEWSImpl.driver.convertor
{

public class RemoteFileTranslateService : ITranslateService
{


 	public virtual string getName()
      {
	return "RemoteFileTranslateService";
      }

 	public virtual int getVersion()
      {
	return 0;
      }



	public virtual string translate( PortalUID uid )
       {
			string pluginOS = "NONE";
			string pluginDirectAccessDatas = "YES";
			string pluginMode = "binary";
			string pluginHTTPRemoteFile = "NO";

			try
			{
				PPRSettingAdapter plugin = PPRSettingAdapter.loadSettingAdapter("RemoteFile");

				if( plugin.getOS() != null )
					pluginOS = plugin.getOS().ToUpper();

				// A missing DirectAccessDatas means YES; a present value is uppercased so "no" and
				// "No" match the "NO" test below.
				pluginDirectAccessDatas = plugin.getParameterValue("DirectAccessDatas");

				if( pluginDirectAccessDatas == null)
						pluginDirectAccessDatas = "YES";
				else
						pluginDirectAccessDatas = pluginDirectAccessDatas.ToUpper();

				pluginMode = plugin.getParameterValue("Mode");

				if (pluginMode == null)
						pluginMode = "binary";


				pluginHTTPRemoteFile = plugin.getParameterValue("HTTPRemoteFile");

				if( pluginHTTPRemoteFile == null)
						pluginHTTPRemoteFile = "NO";
				else
						pluginHTTPRemoteFile = pluginHTTPRemoteFile.ToUpper();



			}
  			catch(CATPPRAccessError pluginException)
  			{
			 	   pluginException.printStackTrace();
  			}

			string  osName = java.lang.System.getProperty("os.name");

			java.lang.System.@out.println("os.name="+osName);

			// Example: setting OS "unix" becomes "UNIX", and on a server whose os.name is "Windows
			// Server" the uppercased name contains WINDOWS, so direct access is switched off. With
			// setting OS "WINDOW" the reverse holds: a non-Windows server switches it off. Any
			// other OS value leaves the setting as read.
			if( pluginOS != null && osName != null)
			{
					osName = osName.ToUpper();

					if( pluginOS.Equals( "UNIX") && osName.IndexOf("WINDOWS") != -1)
						pluginDirectAccessDatas = "NO" ;
					else
					if( pluginOS.Equals( "WINDOW") && osName.IndexOf("WINDOWS") == -1)
						pluginDirectAccessDatas = "NO" ;

			}

			java.lang.System.@out.println("****DirectAccessDatas="+pluginDirectAccessDatas);

			java.lang.System.@out.println("uid="+uid);


			if( uid != null )
			{
				Hashtable paramPortalUid = uid.extractParameters();

				string nickname = null ;

           			if( paramPortalUid != null)
					nickname = (string) paramPortalUid.get("Nickname");
           			else
					nickname = uid.toStringWithoutParameters();


				string portalUid = uid.ToString() ;

				UIDTranslateUtils01 tsu = new UIDTranslateUtils01( nickname, portalUid, uid.getType() );
		       	PortalUID newUid = null;
				string path = null;
	
				// When the type is not a native viewer format, no init call is made and the XML
				// comes from the message as constructed.
				if( pluginDirectAccessDatas.Equals("NO"))
				{
					CATSession	session = CATSession.getCurrentSession();

					 string type = uid.getType();
					 
					 if( PPRViewerServices.isViewerFormatNative( session, type) )
					{	
							
						string rootURI = "/" ;
		
						// Defaults to "/" when there is no session or setting. With no session,
						// no HTTP server prefix is added.
						if( session != null )
						{
							CATEnvironment env = session.getEnv();
							rootURI = env.getValue("CATServletRootURI","/");
						}

        		        		string httpServer  = session != null ? (string) session.getProperty("HTTP.Server") : null ;

        		        		// The UID is encoded before it goes into the query string of the
        		        		// pprwsdownload servlet URL.
        		        		string urlCGI = httpServer + rootURI + "pprwsdownload/start?PortalUID=" + EncodeDecodeString.encode( uid.ToString() ) ;
 
     	 					tsu.initWithDefTypeUrl( urlCGI ) ;

					}
				}
				else // DirectAccess
				{
					string typeLower = uid.getType().ToLower();

					// The type is compared lowercased, so "CATProduct" and "catproduct" both take
					// the Builder branch.
					if( typeLower.Equals("catproduct"))
					{

				 		Hashtable t1 = new Hashtable( 3 ) ;

				        	newUid = PortalUID.getPortalUID( "File", uid.getEnvironment() , uid.getID(), uid.getType() );


				        	t1.put( "source", uid.getAdapter() );
				        	t1.put( "origin",uid.getEnvironment() );
				        	t1.put( "UId",newUid.ToString() );

				        	tsu.initWithDefTypeDMU( pluginOS, "Builder", t1 );
				}
				else
				if( pluginHTTPRemoteFile.Equals( "YES"))
				{

					// If the engine throws, the error is printed and tsu gets no URL, so the
					// returned XML is the message as constructed.
					try
					{

						CATSession session = CATSession.getCurrentSession();


						var pprEngine = PPREngineControler.getPPRWSEngine();

						string url_Path = pprEngine.getDocumentURL(session, uid);



			             		tsu.initWithDefTypeUrl( url_Path );

				             	java.lang.System.@out.println( "URL Message="+tsu.getXMLStream() );

						

			           		}
					catch(CATPPRCtrlError engineException)
					{
				 	   engineException.printStackTrace();
			           		}

				}
				else
				{

					path = uid.getID() ;

			  		      	string env = uid.getEnvironment() ;
				                              // Same prefix strip as the 3D service: environment
				                              // "E1" with ID "E1:/d/a.x" gives path "/d/a.x".
				                              if( path.StartsWith( env + ":" ))
				                              {
						              int encviLength = env.Length ;
						              path = path.Substring(encviLength+1) ;
				                              }


					tsu.initWithDefTypePath( pluginOS, path ) ;
				}
			}

				string s = tsu.getXMLStream() ;

				return s ;
			}
			else
				return null ;
       }


} // EOJ RemoteFileTranslateService

}
