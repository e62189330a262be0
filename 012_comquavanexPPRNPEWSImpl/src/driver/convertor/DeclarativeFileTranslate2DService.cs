/*
 * Builds the viewer message for a declarative file as a plain URL reference. The document is named
 * from the UID's "Nickname" parameter. It points at the download servlet URL that
 * DeclarativeFileTranslate3DService.buildUrl forms from the current session. The resulting XML
 * stream is traced and returned.
 */
using System;
using com.quavanex.catjsystem;
using com.quavanex.PPRNBbase.exception;
using com.quavanex.PPRNBbase.import_plug.exception;
using com.quavanex.PPRNBbase.interfaces;
using com.quavanex.PPRNBbase.uid;
using com.quavanex.PPRNBbase.utils;
using com.quavanex.PPRNBregistry.services.adapter;
using com.quavanex.PPRNBregistry.services.registry;
using com.quavanex.PPRNBregistry.services.viewer;

namespace com.quavanex.PPRNPEWSImpl.driver.convertor{
    
    public class DeclarativeFileTranslate2DService : ITranslateService
    {
    private static CATTrace _trace = new CATTrace("PPRNPEWSImpl", "DeclarativeFileTranslate2DService");

    public virtual String getName()
    {
        return "DeclarativeFileTranslateService";
    }
    public virtual int getVersion()
    {
        return 0;
    }

    /// <summary>
    /// Builds a viewer message that opens the document from the download servlet.
    /// </summary>
    public virtual String translate(PortalUID uid)
    {
        java.util.Hashtable parameters=uid.extractParameters();
        // Fallback name used when the UID has no parameters or no Nickname entry.
        String name= "NoName";
        if(parameters!=null && parameters.get("Nickname")!=null)
            name = (String)parameters.get("Nickname");
        UIDTranslateUtils01 tsu=new UIDTranslateUtils01(name, uid.ToString(), uid.getType());
        // Sharing the 3D service helper keeps this URL identical to the one the other declarative
        // translate services emit for the same UID.
        tsu.initWithDefTypeUrl(DeclarativeFileTranslate3DService.buildUrl(CATSession.getCurrentSession(), uid));
        String translateMessage= tsu.getXMLStream();
        _trace.println("TranslateMessage="+translateMessage);
        return translateMessage;
    }
  }
}
