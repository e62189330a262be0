/*
 * Builds a browsable tree over objects fetched from the PPR web-service engine. getRoot wraps a
 * root UID in a TreeWSNode that carries this walker. The context-taking expand asks the engine for
 * one level under a node and turns each returned row into a child TreeWSNode labelled by its
 * Nickname. It then stores those children on the expanded node and registers them in _nodeList.
 * Since expand finds the node to attach children to through _nodeList, the root must come from the
 * Enumeration-returning getRoot, and each later expand must target a node an earlier call
 * registered; the array-returning expand builds standalone nodes and records nothing.
 */
using com.quavanex.catjsystem;
using com.quavanex.PPRNBbase.exception;
using com.quavanex.PPRNBbase.interfaces;
using com.quavanex.PPRNBbase.uid;
using com.quavanex.PPRNBregistry.controler;
using com.quavanex.PPRNBregistry.controler.interfaces.type;
using java.util;

namespace com.quavanex.PPRNUIBaseTree
{
public class PPRWSTreeWalker : PPRTreeWalkerIF, GraphWalkerIF
{
	public static CATTrace _trace = new CATTrace("PPRNUIBaseTree", "PPRWSTreeWalker");

	/// <summary>
	/// Maps a UID string without its parameters to the TreeWSNode built for it, so a Nickname or
	/// other parameter never changes which node a lookup in expand finds.
	/// </summary>
	public Hashtable _nodeList;
	public PPRRootContextIF _context;
	public GraphNodeIF _root;
	public PortalUID _rootID;

	public PPRWSTreeWalker()
	{
		_nodeList	= new Hashtable();
		_context	= null;
		_root		= null;
		_rootID		= null;
	}

	public virtual void setContext(PPRRootContextIF context)		  {_context = context;}
	public virtual PPRRootContextIF getContext()					  {return _context;	 }

	//-------------------------------------------------------------
	//-------- 				GET ROOT				   ---------
	//-------------------------------------------------------------
	public virtual Enumeration getRoot(CATSession session, PortalUID rootUID, PortalUID parent)
	{
		
		// Registering the root under its parameter-free key lets a later expand of the same UID
		// find this node even if the caller's UID carries different parameters.
		_rootID = rootUID;

		// Get Nickname
		Hashtable rootParameters = _rootID.extractParameters();
		string nickName = (rootParameters == null) ? null : (string)rootParameters.get("Nickname");

		if (nickName == null)
			nickName = rootUID.getID();

		// The root gets this walker as its own, so every descendant's getTreeWalker climbs its
		// parents until it reaches it.
		_root = new TreeWSNode(session, rootUID, null, this);
		_nodeList.put(rootUID.toStringWithoutParameters(), _root);
		Vector nodeVect = new Vector();
		nodeVect.addElement(_root);

		// Returns a one-element enumeration holding only the root.
		return nodeVect.elements();
	}

	/// <summary>
	/// Sets the root without registering it in _nodeList, so a later context-taking expand of this
	/// UID finds no node to store the children on.
	/// </summary>
	public virtual GraphNodeIF getRoot(CATSession session, PortalUID rootUID)
	{
		_rootID = rootUID;
		_root = new TreeWSNode(session, rootUID, null, this);
		return _root;
	}

	//-------------------------------------------------------------
	//-------- 				EXPAND COUNT			   ---------
	//-------------------------------------------------------------
	public virtual int expandCount(CATSession session, PPRRootContextIF context, PortalUID startNodeId, int numberOflevels)
	{
		// Reports zero whatever the arguments.
		return 0;
	}


    public virtual int expandCount(CATSession session,PortalUID startNodeId, int numberOflevels)
    {
	return 0;
    }



	//-------------------------------------------------------------
	//-------------- 		EXPAND        -----------------
	//-------------------------------------------------------------
	public virtual Enumeration expand(CATSession session, PPRRootContextIF context, PortalUID startNodeId, int numberOflevels)
	{
		_trace.println("PPRWS TREE WALKER EXPAND on " + startNodeId.ToString());
		try	
		{
		   // The engine call uses the current session, not the session argument, which only goes
		   // to the node constructors; the UID and Name columns are then located by index.
		   WSDatasResultSet	resultSetMD = PPREngineControler.getPPRWSEngine( ).expandObject( CATSession.getCurrentSession( ), startNodeId, "ALL", null, 1, 1 ) ;

		   WSResultSet		resultSet			= resultSetMD.getResultSet( ) ;
		   WSMetaData		md					= resultSetMD.getMetaData( ) ;
		   int				indexID				= md.getColumnIndex( "UID" ) ;
		   int				indexName			= md.getColumnIndex( "Name" ) ;

		   java.lang.System.@out.println(">>>>>>>>TreeWSNode Federation UID="+indexID);
		   Hashtable hResult = new Hashtable();
		   // the node expanded: a node this walker gave (its root or a child), kept by key
		   TreeWSNode parent = (TreeWSNode)_nodeList.get(startNodeId.toStringWithoutParameters());

		   // getColumnIndex gives -1 for a missing column; with no UID column no child is built,
		   // the expanded node's stored list becomes empty and an empty enumeration is returned.
		   if ( indexID != -1 )
	   	   {
				while ( resultSet.next( ) )
	   			{
					string		uriSTR	= resultSet.getStringValue( indexID ) ;
					PortalUID	uri		= PortalUIDServices.convertToUID( uriSTR ) ;
					string		nickName	= null;
					Hashtable		parameters	= uri.extractParameters();
					// A UID with no Nickname parameter gets one from the Name column, or "None"
					// when there is none, so the TreeWSNode constructor uses it as the label; a
					// row whose Name is Specs yields a node labelled Specs.
					if((parameters == null) || (parameters.get("Nickname") == null)) { 
						if ( indexName != -1 )
							nickName		= resultSet.getStringValue( indexName ) ;
						else
							nickName		= "None";
							
						uri.addParameter("Nickname",nickName);
					}
					// Keyed by the UID without parameters, so two rows with the same base UID
					// leave only the later node.
					hResult.put(uri.toStringWithoutParameters(),new TreeWSNode(session,uri,parent));

				}
			}
			// The children are stored on the expanded node and kept by key, to be expanded in turn.
			Vector children = new Vector();
			// java.util.Hashtable enumerates in no set order, so the stored children and the
			// returned enumeration need not follow the engine's row order.
			for (Enumeration e = hResult.elements(); e.hasMoreElements(); )
			{
				TreeWSNode child = (TreeWSNode)e.nextElement();
				children.addElement(child);
				_nodeList.put(child.getId().toStringWithoutParameters(), child);
			}
			// If startNodeId was never registered, the children are still registered and returned
			// but have a null parent and are attached to no node.
			if (parent != null)
				parent.setChildren(children);
			return hResult.elements();
		}
		catch ( CATPPRCtrlError )
		{
		}
		// A CATPPRCtrlError from the engine yields null instead of an enumeration, so callers must
		// check for it.
		return null;
	}
	//---------------------------------------------
	//--------------- UC5 -------------------------
	//---------------------------------------------
	public virtual GraphNodeIF[] expand(CATSession session,PortalUID startNodeId, int numberOflevels)
    	{		
    		_trace.println("PPRWS TREE WALKER EXPAND on " + startNodeId.ToString());
		try	
		{
    		GraphNodeIF[] nodeIDStr	 = null;
			// Unlike the other expand, the nodes built here get no parent and no walker and are
			// neither registered nor stored on any node.
			WSDatasResultSet resultSetMD = PPREngineControler.getPPRWSEngine().expandObject(CATSession.getCurrentSession(),startNodeId,"ALL",null,1,1);

			WSResultSet resultSet		= resultSetMD.getResultSet();
			WSMetaData	md				= resultSetMD.getMetaData();
			int indexID					= md.getColumnIndex("UID");
			int indexName				= md.getColumnIndex("Name");

			java.lang.System.@out.println(">>>>>>>>TreeWSNode Federation UID="+indexID);
			Vector nodeVect = new Vector();

			if (indexID != -1)
			{
				while (resultSet.next())
				{
					string uriSTR     = resultSet.getStringValue(indexID);
					PortalUID uri     = PortalUIDServices.convertToUID(uriSTR);
					// Nickname 
					string nickName = null ; 
					Hashtable parameters = uri.extractParameters();
					if((parameters == null) || (parameters.get("Nickname") == null)){
						if (indexName != -1)
							nickName = resultSet.getStringValue(indexName);
						else
							nickName = "None";
						
						uri.addParameter("Nickname",nickName);
					}

					nodeVect.addElement(new TreeWSNode(session,uri,null));
				}
			}
			
			// The array is sized to exactly the rows read, and copyInto fills it in row order.
			int cpt = nodeVect.size();
			nodeIDStr = new GraphNodeIF[cpt];
			nodeVect.copyInto(nodeIDStr);
			return nodeIDStr;
		}
		catch (CATPPRCtrlError)
		{
		}
		// Returns null when the engine raises CATPPRCtrlError.
		return null;
	}

}
}
