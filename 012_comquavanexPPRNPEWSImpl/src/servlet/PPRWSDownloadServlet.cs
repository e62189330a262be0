using System;

using com.quavanex.catjdialog.catjdghtml;
using com.quavanex.catjsystem;
using com.quavanex.catjsystem.catjsymonitor;
using com.quavanex.PPRNBbase.interfaces;
using com.quavanex.PPRNBbase.uid;
using com.quavanex.PPRNBbase.utils;
using com.quavanex.PPRNBregistry.services.document;

namespace com.quavanex.PPRNPEWSImpl.servlet
{
  public class PPRWSDownloadServlet : CATServlet
  {
    private static CATIMonitor _trace = com.quavanex.catjsystem.catjsymonitor.CATMonitorServices.createTrace("PPRNPEWSImpl/PPRWSDownloadServlet");

    /// <summary>
    /// PortalUID takes precedence. URL is read only when PortalUID is absent, and a request with
    /// neither gets no output.
    /// </summary>
    public override void request(global::System.String iPathInfo, CATSession iSession, CATServletRequest iRequest)
    {
      var portalUID = iRequest.getParameter("PortalUID");
      if (_trace.isTracing(1))
        _trace.traceText("PPRWSDownloadServlet s_portalUID=" + portalUID);
      if (portalUID == null)
      {
        var url = iRequest.getParameter("URL");
        if (url != null)
        {
          url = EncodeDecodeString.decode(url);
          if (_trace.isTracing(1))
            _trace.traceText(">>>>>>>>>>><<<<<<<<<, PPRWSDownloadServlet s_url=" + url);
          // A UID passed as URL is served like a PortalUID. Any other URL is redirected only when
          // isLocalURL accepts it, and otherwise gets no output.
          if (PortalUID.isUIDFormat(url))
            extractFromPortalUID(iSession, PortalUID.getPortalUID(url), iRequest);
          else if (isLocalURL(url))
            iRequest.sendRedirect(url);
        }
      }
      else
        extractFromPortalUID(iSession, PortalUID.getPortalUID(EncodeDecodeString.decode(portalUID)), iRequest);
    }

    private static bool isLocalURL(string url)
    {
      var u = url.Trim().Replace("\t", "").Replace("\r", "").Replace("\n", "").Replace('\\', '/');
      if (u.StartsWith("//"))
        return false;
      var colon = u.IndexOf(':');
      var delim = u.IndexOfAny(new[] { '/', '?', '#' });
      return colon < 0 || (delim >= 0 && delim < colon);
    }

    private void extractFromPortalUID(CATSession iSession, PortalUID current_uid, CATServletRequest iRequest)
    {
      // A null UID is only traced, and no response body is written.
      if (current_uid == null)
      {
        _trace.traceText("PPRWSDownloadServlet error uid is null");
      }
      else
      {
        try
        {
          var adapter = current_uid.getAdapter();
          PPRDocumentFileOpenIF docModel = PPRDocumentServices.getDocumentFileOpenModel(iSession, adapter);
          if (_trace.isTracing(1))
            _trace.traceText("PPRWSDownloadServlet docModel=" + docModel);
          if (docModel != null)
          {
            // The ENOVIA adapter is always served by redirect, whatever useURL returns.
            if (docModel.useURL(iSession, current_uid) || "ENOVIA".Equals(adapter))
            {
              var url = docModel.getDocumentURL(iSession, current_uid);
              if (_trace.isTracing(1))
                _trace.traceText("PPRWSDownloadServlet by URL=" + url);
              if (url != null)
              {
                // Behind a proxy, convertURL gets the URL wrapped in angle brackets, and the first
                // and last characters of its result are dropped.
                if (iSession.getProperty("CATJDialogProxy.URL") != null)
                {
                  url = CATHTMLUtilities.convertURL("<" + url + ">");
                  url = url.Substring(1, url.Length - 2);
                }
                iRequest.sendFullRedirect(url);
              }
            }
            else
            {
              var datas = docModel.getDocumentStream(iSession, current_uid, null);
              if (datas != null)
              {
                if (_trace.isTracing(1))
                  _trace.traceText("PPRWSDownloadServlet size=" + datas.Length);
                // The length is set from the byte array before the body is written.
                iRequest.setContentLength(datas.Length);
                var extension = current_uid.getExtension();
                if (extension != null)
                {
                  // Matching ignores case and is exact, except that "xml" and "txt" match by
                  // prefix. An unlisted or missing extension leaves the content type unset.
                  extension = extension.ToLower();
                  if (extension == "xls")
                    iRequest.setContentType("application/vnd.ms-excel");
                  else if (extension == "ppt")
                    iRequest.setContentType("application/vnd.ms-powerpoint");
                  else if (extension == "doc")
                    iRequest.setContentType("application/msword");
                  else if (extension == "gif")
                    iRequest.setContentType("image/gif");
                  else if (extension == "pdf")
                    iRequest.setContentType("application/pdf");
                  else if (extension == "html")
                    iRequest.setContentType("text/html");
                  else if (extension == "htm")
                    iRequest.setContentType("text/html");
                  else if (extension == "mht")
                    iRequest.setContentType("message/rfc822");
                  else if (extension == "tiff")
                    iRequest.setContentType("image/tiff");
                  else if (extension == "tif")
                    iRequest.setContentType("image/tiff");
                  else if (extension == "bmp")
                    iRequest.setContentType("image/bmp");
                  else if (extension == "jpg")
                    iRequest.setContentType("image/jpeg");
                  else if (extension.StartsWith("xml"))
                    iRequest.setContentType("text/xml");
                  else if (extension.StartsWith("txt"))
                    iRequest.setContentType("text/plain");
                }
                iRequest.getOutput().write(datas);
              }
              else
                _trace.traceText("PPRWSDownloadServlet error datas is null for " + current_uid);
            }
          }
        }
        catch (CATError error)
        {
          // Errors are returned as plain text with one line per message. The chain follows father
          // errors until it reaches null or a non-CATError.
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
          _trace.traceException("PPRWSDownloadServlet.extractFromPortalUID(" + current_uid + ")", error);
        }
      }
    }
  }
}
