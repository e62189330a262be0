/*
 * Converts a portal UID into a viewer message for any declarative document. translate loads the OS
 * from the "DeclarativeFile" setting adapter, then lets the viewer services decide whether the
 * type opens in a native application. Native types get a URL message that points at the download
 * servlet. Non-native CATProduct files get a Builder call on a File-adapter UID. Every other type
 * gets a path message with the environment prefix removed. The message is returned as an XML
 * stream and traced.
 */
using System;
using System.IO;
using java.util;
using com.quavanex.catjsystem;
using com.quavanex.PPRNBregistry.services.adapter;
using com.quavanex.PPRNBregistry.services.viewer;
using com.quavanex.PPRNBbase.interfaces;
using com.quavanex.PPRNBbase.utils;
using com.quavanex.PPRNBbase.uid;
using com.quavanex.PPRNBbase.exception;
using com.quavanex.PPRNBbase.import_plug.exception;
using com.ms.vjsharp.cor;

namespace com.quavanex.PPRNPEWSImpl.driver.convertor{
    
    // Stateless service to convert a portal UID to a build message
    // It covers all type of documents, i.e. 2 and 3d,
    // structure and declarative files
    public class DeclarativeFileTranslateService : ITranslateService
    {
    private static CATTrace _trace = new CATTrace("PPRNPEWSImpl", "DeclarativeFileTranslateService");

    public virtual String getName()
    {
        return "DeclarativeFileTranslateService";
    }
    public virtual int getVersion()
    {
        return 0;
    }

   [JavaThrownExceptions("1;com/quavanex/PPRNBbase/exception/TranslateServiceException;")]
   public virtual String translate(PortalUID uid)
    {
        // Default OS when the adapter lookup throws CATPPRAccessError or reports none; a reported
        // OS is upper-cased.
        String os="NONE";
        String mode = "url";
        try
            {              
                PPRSettingAdapter specificAdapter=PPRSettingAdapter.loadSettingAdapter("DeclarativeFile");
                if(specificAdapter.getOS()!=null)
                    os=specificAdapter.getOS().ToUpper();
                mode = specificAdapter.getParameterValue("Mode");
                if(mode==null)
                    mode="url";
            }
        catch(CATPPRAccessError e)
           {
               // The error is only printed; translation continues with the defaults.
               e.printStackTrace();
           }
        
        // Find the name of this UID
        Hashtable parameters=uid.extractParameters();
           
           String name= "NoName";

        if(parameters!=null && parameters.get("Nickname")!=null)
            name = (String)parameters.get("Nickname");

        String portaluid = uid.ToString();
        UIDTranslateUtils01 tsu=new UIDTranslateUtils01(name, portaluid, uid.getType());
           
        _trace.println(getName()+" called");

        CATSession iSession= CATSession.getCurrentSession();  
        String type = uid.getType();

        // Based on the viewer type service, select viewer
        bool useNativeApp = PPRViewerServices.isViewerFormatNative(iSession,type);
        _trace.println("nativeData="+useNativeApp);
        
        if(useNativeApp==true)
        {          
          // Uses the 3D service helper, so this URL matches the one the other declarative services
          // build for the same UID and session.
          String downloadURI=DeclarativeFileTranslate3DService.buildUrl(iSession,uid);
          tsu.initWithDefTypeUrl(downloadURI);
        }else
        {
           // Lower-casing makes the CATProduct test case-insensitive, e.g. "CATProduct" matches.
           type = type.ToLower();
           _trace.println("type="+type);
           if(type.Equals("catproduct"))
           {// initiate Builder call
             Hashtable parameter= new Hashtable(3);
             // Same reconversion as in DeclarativeFileTranslate3DService. The new UID uses the
             // File adapter with the original environment, ID and type. The original adapter is
             // passed as "source" and the environment as "origin".
             PortalUID uidReconverted = PortalUID.getPortalUID("File"
                                            ,uid.getEnvironment()
                                            ,uid.getID()
                                            ,uid.getType());
             parameter.put("source",uid.getAdapter());
             parameter.put("origin",uid.getEnvironment());
             parameter.put("UId",uidReconverted.ToString());
             tsu.initWithDefTypeDMU(os,"Builder",parameter);
           }
           else
           {// default UID is used
             String pathId = uid.getID();
             String envName = uid.getEnvironment();
	     // Drops a leading "environment:" prefix: environment "E1" and ID "E1:C:/x.cgr" give
	     // "C:/x.cgr". Unlike the 3D service, the path is not wrapped in quotes.
	     if(pathId.StartsWith(envName+":",StringComparison.Ordinal))
	     {
	       int prefLen=envName.Length;
	       pathId = pathId.Substring(prefLen+1);
	     }
             tsu.initWithDefTypePath(os,pathId);
           }
        }

        String translateMessage= tsu.getXMLStream();
            
        _trace.println("TranslateMessage="+translateMessage);
 
        return translateMessage;
    }
  }
}
