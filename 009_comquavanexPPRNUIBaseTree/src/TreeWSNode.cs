/*
 * Represents one object of the web-service tree: its UID, a label taken from the UID's Nickname
 * parameter and an icon name looked up by the UID's type. A node finds its walker by climbing its
 * parents to the nearest node built with one, such as the root made by PPRWSTreeWalker.getRoot.
 * Children reach a node in two ways. The walker's expand stores them with setChildren, while
 * getPPRNodeChildren queries the engine on each call and builds fresh child nodes without storing
 * them. hasChildren decides by UID type, except that a node holding its own walker reports none
 * until children have been stored.
 */
using System.Runtime.CompilerServices;
using com.quavanex.PPRNBbase.exception;
using com.quavanex.catjsystem;
using com.quavanex.PPRNBbase.interfaces;
using com.quavanex.PPRNBbase.uid;
using com.quavanex.PPRNBregistry.controler;
using com.quavanex.PPRNBregistry.controler.interfaces.type;
using com.quavanex.PPRNBJdialog;
using java.util;

namespace com.quavanex.PPRNUIBaseTree
{
public class TreeWSNode : GraphNodeIF, PPRTreeNodeIF
{
	 public PortalUID			_uid;
	 public string 			_name;
	 public Vector 			children;
 	 public PPRTreeNodeIF 		_parent;
 	 public string 			_icon;
	 public PPRTreeWalkerIF 	_baseTW;
    private static UIProperties _icons = new UIProperties(java.lang.Class.FromType(typeof(com.quavanex.PPRNBbase.icon.IconsServices)), "icons/Iconsdef.PL" );

	public TreeWSNode(CATSession session, PortalUID uid)
		: this(session,uid,null)
	{
	}

	/// <summary>
	/// A node with its parent and its own walker.
	/// </summary>
	public TreeWSNode(CATSession session,PortalUID uid,PPRTreeNodeIF parent,PPRTreeWalkerIF baseTW)
		: this(session,uid,parent)
	{
		_baseTW = baseTW;
	}

	/// <summary>
	/// The label falls back to "No Nickname" when the UID has no parameters or no Nickname
	/// parameter, and the icon depends only on the UID type.
	/// </summary>
	public TreeWSNode(CATSession session, PortalUID uid, PPRTreeNodeIF parent)
	{
		_uid = null;
		_name = null;
		children = null;
		_parent = null;
		_icon = null;
		_baseTW = null;

		_uid  = uid;

		_icon = com.quavanex.PPRNBbase.icon.IconsServices.getIconName(session, _uid.getType()); 
		Hashtable parameters = uid.extractParameters();
		_name 	  = (parameters == null) ? null : (string)parameters.get("Nickname"); 
		if (_name == null)
		    	_name 	  = "No Nickname"; 
			
		_parent   = parent;
	}

    /// <summary>
    /// Recurses up the parent chain, so some ancestor of every node asked must have been built with
    /// a walker.
    /// </summary>
    public virtual PPRTreeWalkerIF getTreeWalker()
    {
		if (_baseTW != null)
			return _baseTW;
			
		return _parent.getTreeWalker();
    }

    public virtual PPRTreeNodeIF getParent()
    {
	return _parent;
    }
    
    public virtual PPRTreeNodeIF[] getPPRNodeChildren ()
    {
    		try
		{
		   // Each call queries the engine afresh with the current session; the new children take
		   // this node as parent, so they inherit its walker.
		   WSDatasResultSet	resultSetMD = PPREngineControler.getPPRWSEngine( ).expandObject( CATSession.getCurrentSession( ), _uid, "ALL", null, 1, 1 ) ;

		   WSResultSet		resultSet			= resultSetMD.getResultSet( ) ;
		   WSMetaData		md					= resultSetMD.getMetaData( ) ;
		   int				indexID				= md.getColumnIndex( "UID" ) ;
		   int				indexName			= md.getColumnIndex( "Name" ) ;
		   // The array is sized from the row count and filled row by row with child nodes of this one.
		   int				cpt					= resultSet.getRowCount();
		   
		   PPRTreeNodeIF[] nodeIDStr	= new PPRTreeNodeIF[cpt];
		   int ii = 0;

		   if ( indexID != -1 )
	   	   {
				while ( resultSet.next( ) )
	   			{
					string		uriSTR	= resultSet.getStringValue( indexID ) ;
					PortalUID	uri		= PortalUIDServices.convertToUID( uriSTR ) ;
					string		nickName	= null;
					Hashtable		parameters	= uri.extractParameters();
					// A missing Nickname is filled the same way the walker's expand fills it.
					if((parameters == null) || (parameters.get("Nickname") == null)) { 
						if ( indexName != -1 )
							nickName		= resultSet.getStringValue( indexName ) ;
						else
							nickName		= "None";
							
						uri.addParameter("Nickname",nickName);
					}
					else
						nickName = (string)parameters.get("Nickname");
					nodeIDStr[ii] = new TreeWSNode(CATSession.getCurrentSession(), uri, this);
					ii++;
				}
			}
			return nodeIDStr;
		}
		catch ( CATPPRCtrlError )
		{
		}
		// Returns null when the engine raises CATPPRCtrlError.
		return null;
	}

	/// <summary>
	/// Keeps the caller's vector itself, so later changes to it show through getChildren.
	/// </summary>
	public virtual void setChildren(Vector extchildren)
	{
		children = extchildren;
	}

	/// <summary>
	/// Returns null, under a lock on this instance.
	/// </summary>
	[MethodImpl(MethodImplOptions.Synchronized)]
	public virtual GraphNodeIF[] getChildren()
	{
		return null;
	}

	/// <summary>
	/// The children its walker stored when it expanded the node; none before.
	/// </summary>
	Enumeration PPRTreeNodeIF.getChildren()
	{
		return children != null ? children.elements() : new Vector().elements();
	}

	public virtual bool hasChildren()
	{
		// A node with its own walker answers false until expand has stored a list, even an empty
		// one; after that, and for every other node, the type decides.
		if (_baseTW != null)
		{
			if (children == null)
				return false;
		}

		string type = _uid.getType();

		// Equals is case-sensitive: a PROJECT node gives true, while "directory" in lower case or
		// any other type gives false.
		return type.Equals("DIRECTORY")||
			   type.Equals("PROJECT")||
			   type.Equals("TREEROOT")||
			   type.Equals("DEFAULTTREEROOT");
	}

	public virtual PortalUID getId()
	{
		return _uid;
	}

	public virtual string getType()
	{
		return _uid.getType();
	}

	public virtual string getIcon()
	{
		return _icon;
	}

	public virtual string getLabel()
	{
		return _name;
	}
}
}
