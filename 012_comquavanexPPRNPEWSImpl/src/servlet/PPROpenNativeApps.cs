using System;

using com.quavanex.catjdialog;
using com.quavanex.catjsystem.catjsyenv;
using com.quavanex.PPRNBbase.exception;
using com.quavanex.PPRNBbase.uid;
using com.quavanex.PPRNBbase.utils;
using com.quavanex.PPRNBJdialog.component;
using com.quavanex.PPRNBregistry.services.register;

namespace com.quavanex.PPRNPEWSImpl.servlet
{
  /// <summary>
  /// Opens a document given as "URL=..." or "PortalUID=...". It either submits the URL directly, or
  /// checks the UID's adapter before sending the download request.
  /// </summary>
  public class PPROpenNativeApps
  {
    public CATSubmitURL submit;

    public PPROpenNativeApps()
    {
    }

    public virtual void onCreate(CATDialog iSource, CATNotification iNotification, object iData)
    {
      var document = CATDocumentManager.getDocument(iSource);
      Console.WriteLine("PPROpenNativeApps document=" + document);
      var session = iSource.getSession();
      var rootUri = "/";
      if (session != null)
      {
        CATEnvironment env = session.getEnv();
        rootUri = env.getValue("CATServletRootURI", "/");
      }
      if (document != null)
      {
        global::System.String param = null;
        // The whole document is decoded here, and the value after the prefix is decoded a second
        // time. "URL=" is 4 characters and "PortalUID=" is 10.
        var decoded = EncodeDecodeString.decode(document);
        if (decoded.StartsWith("URL="))
        {
          param = decoded.Substring(4);
          param = EncodeDecodeString.decode(param);
          Console.WriteLine(">>param[1.1]<<=" + param);
          // A URL value that is in UID format does not return here; it goes on to the adapter
          // check like a PortalUID.
          if (!PortalUID.isUIDFormat(param))
          {
            submit.setURL(param);
            return;
          }
        }
        else if (decoded.StartsWith("PortalUID="))
        {
          param = decoded.Substring(10);
          param = EncodeDecodeString.decode(param);
          Console.WriteLine(">>param[1.2]<<=" + param);
        }

        Console.WriteLine(">>param[2]<<=" + param);
        PortalUID uid = PortalUID.getPortalUID(param);
        try
        {
          // If the adapter is not started, the encoded UID is stacked for PPRLaunchStarter.
          // Otherwise the download servlet is asked directly.
          if (!WSRegisterManager.getRegisterManager(session).isAdapterStarted(uid.getAdapter()))
          {
            CATDocumentManager documentManager = CATDocumentManager.getDocumentManager(iSource);
            documentManager.stack("PPRLaunchStarter", EncodeDecodeString.encode(uid.ToString()));
          }
          else
          {
            // The query keeps its prefix, so the servlet gets a URL or PortalUID parameter. With
            // the default root this gives "/pprwsdownload/start?PortalUID=...".
            var url = rootUri + "pprwsdownload/start?" + decoded;
            submit.setURL(url);
          }
        }
        catch (CATPPRCtrlError error)
        {
          error.printStackTrace();
        }
      }
    }
  }
}
