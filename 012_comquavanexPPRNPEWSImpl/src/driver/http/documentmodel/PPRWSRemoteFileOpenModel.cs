/*
 * Open model for the "RemoteFile" adapter. The constructor binds it to that adapter, and useURL
 * answers true for every UID, tracing the call when level-1 tracing is on.
 */
using com.quavanex.catjsystem;
using com.quavanex.catjwsinfra;
using com.quavanex.PPRNBbase.uid;
using com.quavanex.PPRNPEWSImpl.documentmodel;

namespace com.quavanex.PPRNPEWSImpl.driver.http.documentmodel{
  public class PPRWSRemoteFileOpenModel : PPRWSDocumentFileOpenModel
  {
      public PPRWSRemoteFileOpenModel()
      {
          setAdapter("RemoteFile");
      }

      public override bool useURL(CATSession iSession,PortalUID iUid)
      {
          if(_trace.isTracing(1))
              _trace.traceText("PPRWSRemoteFileOpenModel.useUrl("+iUid+")");

          return true;
      }
  }
}
