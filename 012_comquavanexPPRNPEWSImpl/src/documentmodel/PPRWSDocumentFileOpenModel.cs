/*
 * Document-open model for documents served through the web-service engine. It records an adapter
 * name, never opens by URL directly, and asks the engine for the document URL.
 */
using com.quavanex.PPRNBbase.interfaces.implementation;
using com.quavanex.PPRNBbase.uid;
using com.quavanex.catjsystem;

namespace com.quavanex.PPRNPEWSImpl.documentmodel
{

public class PPRWSDocumentFileOpenModel : PPRDocumentFileOpen {
   private string _adapter;

	public PPRWSDocumentFileOpenModel() : base() {
		// Stays null until setAdapter is called.
		_adapter = null;
	}

	public virtual string getAdapter() {
		return _adapter;
	}

	public virtual void setAdapter(string iAdapter) {

    		// The new adapter value is traced at level 1 before it is stored.
    		if (_trace.isTracing(1))
	    		_trace.traceText("PPRWSDocumentFileOpenModel.setAdapter(" + iAdapter + ")");

		_adapter = iAdapter;
	}

    
	public override bool useURL( CATSession iSession, PortalUID iUid)
	{
		return false ;
	}

	/// <summary>
	/// The document's URL, as the adapter's web service gives it (through the web-service engine).
	/// </summary>
	public override string getDocumentURL(CATSession iSession, PortalUID iUid)
	{
		return com.quavanex.PPRNBregistry.controler.PPREngineControler.getPPRWSEngine().getDocumentURL(iSession, iUid);
	}
} // EOJ:PPRWSDocumentFileOpenModel

}
