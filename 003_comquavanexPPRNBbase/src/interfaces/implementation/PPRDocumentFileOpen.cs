using com.quavanex.catjsystem;
using com.quavanex.catjsystem.catjsymonitor;
using com.quavanex.PPRNBbase.exception;
using com.quavanex.PPRNBbase.interfaces;
using com.quavanex.PPRNBbase.uid;

namespace com.quavanex.PPRNBbase.interfaces.implementation
{
	/// <summary>
	/// Base of the adapters' document-open models: documents are streamed unless a model opens
	/// them by URL. This base reaches no document itself, so an adapter's model supplies the URL
	/// or the stream; asked here, both refuse with an access error.
	/// </summary>
	public class PPRDocumentFileOpen : PPRDocumentFileOpenIF
	{
		protected static CATIMonitor _trace = CATMonitorServices.createTrace("PPR/PPRDocumentFileOpen");

		public PPRDocumentFileOpen()
		{
		}

		public virtual bool useURL(CATSession iSession, PortalUID iUid)
		{
			return false;
		}

		public virtual string getDocumentURL(CATSession iSession, PortalUID iUid)
		{
			throw new CATPPRAccessError(new java.lang.Exception("No document URL for " + iUid), "PPRNBbase", "document_url_error");
		}

		public virtual sbyte[] getDocumentStream(CATSession iSession, PortalUID iUid, string iMimeType)
		{
			throw new CATPPRAccessError(new java.lang.Exception("No document stream for " + iUid), "PPRNBbase", "document_stream_error");
		}
	}
}
