/*
 * Converts a portal UID into a viewer message for 3D documents. translate reads the target OS from
 * the "DeclarativeFile" setting adapter and names the document from its Nickname parameter. It
 * then asks the viewer services for the format type of the UID's type. buildTranslateMessage turns
 * that format type into one of three outcomes: a Builder call, a Utility call with the file path,
 * or an error message. buildUrl is a static helper that the other translate services also call to
 * form the download servlet URL.
 */
using System;
using System.IO;
using java.util;
using com.quavanex.catjsystem;
using com.quavanex.catjsystem.catjsyenv;
using com.quavanex.PPRNBregistry.services.viewer;
using com.quavanex.PPRNBbase.interfaces;
using com.quavanex.PPRNBbase.utils;
using com.quavanex.PPRNBbase.uid;
using com.quavanex.PPRNBbase.exception;
using com.ms.vjsharp.cor;

namespace com.quavanex.PPRNPEWSImpl.driver.convertor{
    // Stateless service to convert a portal UID to a 3d build message
    // It covers structured and declarative documents, i.e. CatProducts and CGRs
    public class DeclarativeFileTranslate3DService : ITranslateService
    {
    private static CATTrace _trace = new CATTrace("PPRNPEWSImpl", "DeclarativeFileTranslate3DService");

    public virtual String getName()
    {// Human readable name
        return "DeclarativeFileTranslateService";
    }
    public virtual int getVersion()
            { // always 0 
        return 0;
    }

    /// <summary>
    /// Builds the viewer message of the document from its viewer format (see buildTranslateMessage).
    /// </summary>
    [JavaThrownExceptions("1;com/quavanex/PPRNBbase/exception/TranslateServiceException;")]
    public virtual String translate(PortalUID uid)
    {
        // Stays "NONE" when the adapter lookup throws CATPPRAccessError or reports no OS; a
        // reported OS is upper-cased.
        String os="NONE";
        try
            {
                com.quavanex.PPRNBregistry.services.adapter.PPRSettingAdapter specificAdapter=com.quavanex.PPRNBregistry.services.adapter.PPRSettingAdapter.loadSettingAdapter("DeclarativeFile");
                if(specificAdapter.getOS()!=null)
                    os=specificAdapter.getOS().ToUpper();
            }
        catch(CATPPRAccessError e)
           {
               // The access error is only printed, so translation carries on with the default OS.
               e.printStackTrace();
           }
        Hashtable parameters=uid.extractParameters();
        String name= "NoName";
        if(parameters!=null && parameters.get("Nickname")!=null)
            name = (String)parameters.get("Nickname");
        UIDTranslateUtils01 tsu=new UIDTranslateUtils01(name, uid.ToString(), uid.getType());
        CATSession iSession= CATSession.getCurrentSession();
        // The viewer type is looked up through RemoteFileTranslate2DService for this UID's type,
        // then mapped to the format type whose bits buildTranslateMessage tests.
        int docType = PPRViewerServices.getViewerFormatType(iSession, RemoteFileTranslate2DService.getViewerType(iSession, uid.getType()));
        String translateMessage= buildTranslateMessage(tsu, os, docType, uid).getXMLStream();
        _trace.println("TranslateMessage="+translateMessage);
        return translateMessage;
    }

    // Build the stream for the translate service 
    private UIDTranslateUtils01 buildTranslateMessage(UIDTranslateUtils01 tsu,String os,
     int docType,
                      PortalUID uid)
    {
      java.lang.System.@out.println("buildTranslateMessage docType *"+docType+"*");
      // Bit 4 is tested first, so a value such as 5 (5 & 4 = 4) takes the Builder path even if
      // that value would also pass the 3D check.
      if((docType&4)== 4)
      {
          java.lang.System.@out.println("buildTranslateMessage docType 4");
          Hashtable parameters= new Hashtable(3);
          // The UID is rebuilt under the "File" adapter with the same environment, ID and type;
          // the original adapter travels separately as "source" and the environment as "origin".
          PortalUID uidReconverted = PortalUID.getPortalUID("File"
                                            ,uid.getEnvironment()
                                            ,uid.getID()
                                            ,uid.getType());
          parameters.put("source",uid.getAdapter());
          parameters.put("origin",uid.getEnvironment());
          parameters.put("UId",uidReconverted.ToString());
        tsu.initWithDefTypeDMU(os,"Builder",parameters);
      }else if(PPRViewerServices.isViewerFormatType3D(docType))
      {// 3d documents
        // Important: remove environment display 
        String envName = uid.getEnvironment();
        String path = uid.getID();
	// Strips a leading "environment:" prefix: environment "E1" and ID "E1:/d/a.cgr" give
	// "/d/a.cgr". An ID without that exact, case-sensitive prefix is used unchanged.
	if(path.StartsWith(envName+":",StringComparison.Ordinal))
	  {
	    int prefLen=envName.Length;
	    path = path.Substring(prefLen+1);
	  }
        Hashtable parameters= new Hashtable(1);
        // The path is wrapped in double quotes before it is passed as the "f" parameter.
        parameters.put("f","\""+path+"\"");
                  tsu.initWithDefTypeDMU(os,"Utility",parameters);
      }else
        tsu.errorMessage("ErrorRemoteFile_03","Document type is not a 3D document");
      return tsu;
    }
    
    /// <summary>
    /// Joins the session's HTTP.Server property, its CATServletRootURI (default "/"),
    /// "pprwsdownload/start?PortalUID=" and the encoded UID. With a null session the result is the
    /// relative "/pprwsdownload/start?PortalUID=...". A null HTTP.Server value is concatenated as
    /// empty text.
    /// </summary>
    [JavaThrownExceptions("1;com/quavanex/PPRNBbase/exception/TranslateServiceException;")]
    [JavaFlags(25)]
    public static String buildUrl(CATSession iSession,
                       PortalUID iUid)
    {
        String rootURI = "/";
        String protocolServerPort="";
        
            if(iSession!=null)
              {
                    CATEnvironment env = iSession.getEnv();
                rootURI = env.getValue("CATServletRootURI", "/");
                    protocolServerPort = ((String)iSession.getProperty("HTTP.Server"));
              }

              // the call uses httpServer, rootUri and pprwsdownload/start?PortalUID=  

        return protocolServerPort+rootURI+"pprwsdownload/start?PortalUID="+EncodeDecodeString.encode(iUid.ToString());            
    }

    }
}
