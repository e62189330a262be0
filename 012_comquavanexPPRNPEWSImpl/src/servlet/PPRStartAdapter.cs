using System;

using com.quavanex.catjdialog;
using GC = com.quavanex.catjdialog.GC;
using com.quavanex.catjsystem.catjsyenv;
using com.quavanex.PPRNBbase.exception;
using com.quavanex.PPRNBbase.interfaces;
using com.quavanex.PPRNBbase.uid;
using com.quavanex.PPRNBbase.utils;
using com.quavanex.PPRNBJdialog.component;
using com.quavanex.PPRNBregistry.adapter;
using com.quavanex.PPRNBregistry.action.interfaces;
using com.quavanex.PPRNBregistry.dialog;

namespace com.quavanex.PPRNPEWSImpl.servlet
{
  /// <summary>
  /// Dialog stacked with an encoded UID. It starts that UID's adapter, then either submits the
  /// download URL or unstacks itself.
  /// </summary>
  public class PPRStartAdapter : PPRWidgetDialog, PPRActivateIF
  {
    public CATFrame myContainer;

    public PPRStartAdapter(CATDialog iParent, global::System.String iName)
      : base(iParent, iName, "PPRStartAdapter")
    {
    }

    public PPRStartAdapter()
    {
    }

    public override global::System.String getCtrlName()
    {
      return "PPRWPPRStartAdapter";
    }

    public override ActionDescription[] getSupportedActions()
    {
      return null;
    }

    /// <summary>
    /// This name and KOActivateAdapter are passed as strings to checkAndInitAdapters, so renaming
    /// them breaks the callback.
    /// </summary>
    public virtual void OKActivateAdapter(PortalUID[] uids)
    {
      close(uids[0], true);
    }

    public virtual void KOActivateAdapter(PortalUID[] uids, CATPPRCtrlError e)
    {
      close(null, false);
    }

    /// <summary>
    /// A null or empty document does nothing, and the dialog stays as it is.
    /// </summary>
    public override void activate()
    {
      var document = CATDocumentManager.getDocument(this);
      if (document != null && document.Length > 0)
        StartPerformed(document);
    }

    public override void activateAgain()
    {
    }

    /// <summary>
    /// On success, a CATSubmitURL is added to myContainer pointing at the download servlet. On
    /// failure, this dialog is unstacked.
    /// </summary>
    private void close(PortalUID uid, bool validateURL)
    {
      if (validateURL)
      {
        var rootUri = "/";
        if (getSession() != null)
        {
          CATEnvironment env = getSession().getEnv();
          rootUri = env.getValue("CATServletRootURI", "/");
        }
        // The UID is encoded so it survives as one query value; the download servlet decodes the
        // PortalUID parameter.
        var url = rootUri + "pprwsdownload/start?PortalUID=" + EncodeDecodeString.encode(uid.ToString());
        var submitURL = new CATSubmitURL(myContainer, "MyURL");
        myContainer.setConstraints(submitURL, new GC(0, 0, 1, 1, 5, 3));
        submitURL.setURL(url);
      }
      else
        CATDocumentManager.getDocumentManager(this).unstack();
    }

    public virtual void StartPerformed(global::System.String _doc)
    {
      // The prefix is optional. With or without it, the value is decoded twice, matching the
      // encoding done by the caller.
      global::System.String decoded = EncodeDecodeString.decode(_doc);
      if (decoded.StartsWith("URL="))
        decoded = decoded.Substring(4);
      else if (decoded.StartsWith("PortalUID="))
        decoded = decoded.Substring(10);

      decoded = EncodeDecodeString.decode(decoded);
      Console.WriteLine("noEncodedDocument=" + decoded);
      var adapterServices = new AdapterServices();
      PortalUID[] uids = new PortalUID[1];
      uids[0] = PortalUID.getPortalUID(decoded);
      // A null UID means the text was not in UID format, so the dialog unstacks without starting
      // anything.
      if (uids[0] != null)
      {
        adapterServices.checkAndInitAdapters(this, uids, "OKActivateAdapter", "KOActivateAdapter");
        return;
      }
      Console.WriteLine("UID Bad Format");
      close(null, false);
    }
  }
}
