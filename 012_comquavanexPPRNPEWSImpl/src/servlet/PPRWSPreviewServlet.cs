using System;
using com.quavanex.catjsystem;
using com.quavanex.catjsystem.catjsymonitor;
using com.quavanex.catjwsinfra;
using com.quavanex.PPRNBbase.uid;
using com.quavanex.PPRNBbase.utils;
using com.quavanex.PPRNBregistry.services.adapter;
using com.quavanex.PPRNBregistry.services.register;

namespace com.quavanex.PPRNPEWSImpl.servlet
{
  public class PPRWSPreviewServlet : CATServlet
  {
    private const global::System.String COMPONENT_NAME = "PPRWSPreviewServlet";
    private static CATIMonitor _trace = com.quavanex.catjsystem.catjsymonitor.CATMonitorServices.createTrace("PPRNPEWSImpl/PPRWSPreviewServlet");

    public override void request(String iPathInfo, CATSession iSession, CATServletRequest iRequest)
    {
      var portalUID = iRequest.getParameter("PortalUID");
      _trace.traceText("PPRWSPreviewServlet s_portalUID=" + portalUID);
      extractFromPortalUID(iSession, PortalUID.getPortalUID(EncodeDecodeString.decode(portalUID)), iRequest);
    }

    private void extractFromPortalUID(CATSession iSession, PortalUID current_uid, CATServletRequest iRequest)
    {
      if (current_uid == null)
      {
        Console.WriteLine("PPRWSPreviewServlet error uid is null");
      }
      else
      {
        try
        {
          var adapter = current_uid.getAdapter();
          // Only RemoteFile and DeclarativeFile adapters can preview; any other adapter falls
          // through to the plain-text reply below.
          if ("RemoteFile".Equals(adapter) || "DeclarativeFile".Equals(adapter))
          {
            PPRSettingAdapter settings = PPRSettingAdapter.loadSettingAdapter(current_uid.getAdapter());
            var server = settings.getValue("Server");
            var port = settings.getValue("Port");
            SessionToken sessionToken = WSRegisterManager.getRegisterManager(iSession).getSessionToken(current_uid.getAdapter());
            var url = "http://" + server + ":" + port + "/GetPreview?SessionID=" + sessionToken.getSessionId() + "&Path=" + java.net.URLEncoder.encode(current_uid.getID());
            if (url != null)
            {
              // The session id is masked in the trace.
              _trace.traceText("PPRWSPreviewServlet by URL=" + "http://" + server + ":" + port + "/GetPreview?SessionID=***&Path=" + current_uid.getID());
              var target = new java.net.URL(url);
              var connection = (java.net.HttpURLConnection) target.openConnection();
              Console.WriteLine("connection.getDefaultUseCaches()=" + connection.getDefaultUseCaches());
              connection.setDefaultUseCaches(false);
              connection.setRequestMethod("GET");
              connection.connect();
              Console.WriteLine("connection.getResponseCode()=" + connection.getResponseCode());
              // The length and type are copied from the remote reply before any body bytes are
              // written.
              iRequest.setContentLength(connection.getContentLength());
              iRequest.setContentType(connection.getContentType());
              var input = connection.getInputStream();
              var output = iRequest.getOutput();
              // The body is relayed in 16384-byte chunks. The loop ends when read returns 0 or -1.
              var buffer = new sbyte[16384];
              int read;
              while ((read = input.read(buffer)) > 0)
              {
                output.write(buffer, 0, read);
              }
              input.close();
              output.close();
              return;
            }
          }
          iRequest.setContentType("text/plain");
          iRequest.getOutput().write(com.ms.vjsharp.lang.StringImpl.getBytes("Preview does not supported"));
        }
        catch (CATError error)
        {
          // Same message chain as the download servlet, but nothing is traced here.
          iRequest.setContentType("text/plain");
          java.lang.Throwable current = error;
          var message = "";
          while (current != null)
          {
            message = message + current.getMessage() + "\n";
            if (current is CATError)
              current = ((CATError) current).getFatherError();
            else
              current = null;
          }
          iRequest.getOutput().write(com.ms.vjsharp.lang.StringImpl.getBytes(message));
        }
      }
    }
  }
}
