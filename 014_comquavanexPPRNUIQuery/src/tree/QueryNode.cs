/*
 * Models nodes of a query tree. A node is the root exactly when it holds no PPRSettingQuery;
 * otherwise it is a query node under that root. The root loads its children lazily on the first
 * getChildren call, from the session's "QuerySettings" query group and from the session's
 * persistency query list. A reload also carries over earlier children whose setting query type is
 * 3. addSettingQuery appends to the list only once it is loaded. Type, label and icon are computed
 * differently for the root and for query nodes.
 */
using System;
using System.Collections;
using com.ms.vjsharp.lang;
using com.ms.com;
using com.ms.vjsharp.cor;
using com.quavanex.PPRNBbase.interfaces;
using com.quavanex.PPRNBbase.uid;
using com.quavanex.PPRNBJdialog;
using com.quavanex.catjsystem;
using com.quavanex.catjsystem.catjsymonitor;
using com.quavanex.catjsystem.exceptions;
using com.quavanex.catjdialog;
using com.quavanex.PPRNBbase.communication;
using com.quavanex.PPRNBbase.exception;
using com.quavanex.PPRNBbase.util;
using com.quavanex.PPRNBregistry.services.query;
using com.quavanex.PPRNBregistry.services.persistency.query;
namespace com.quavanex.PPRNUIQuery.tree
{
	[JavaInterfaces("1;com/quavanex/PPRNBbase/interfaces/PPRTreeNodeIF;")]
	public class QueryNode : com.quavanex.PPRNBbase.interfaces.PPRTreeNodeIF
	{
		private const System.String COMPONENT_NAME = "PPRNUIQuery";
		private static CATIMonitor _trace = com.quavanex.catjsystem.catjsymonitor.CATMonitorServices.createTrace("PPRNUIQuery/QueryNode");
		/// <summary>
		/// Set only by the root constructor; query nodes keep null, so only the root can load
		/// children.
		/// </summary>
		private CATSession _session;
		private com.quavanex.PPRNBbase.interfaces.PPRTreeWalkerIF _walker;
		private PortalUID _portalUid;
		private com.quavanex.PPRNBbase.interfaces.PPRTreeNodeIF _parent;
		/// <summary>
		/// Null for the root node; isQueryRoot depends on this.
		/// </summary>
		private PPRSettingQuery _query;
		/// <summary>
		/// Null means "not loaded yet", which is distinct from a loaded empty list.
		/// </summary>
		private java.util.Vector _children;
		private System.String _icon;

		public QueryNode(CATSession session, com.quavanex.PPRNBbase.interfaces.PPRTreeWalkerIF walker, com.quavanex.PPRNBbase.interfaces.PPRTreeNodeIF father, PortalUID portalUid)
		{
			_session = null;
			_walker = null;
			_portalUid = null;
			_parent = null;
			_query = null;
			_children = null;
			_icon = null;
			this._parent = father;
			this._walker = walker;
			this._session = session;
			this._portalUid = portalUid;
			// The icon comes from the "IconList" property, keyed by the uid's adapter.
			this._icon = getUIProperties(this._session).getPropValue("IconList", portalUid.getAdapter());
		}

		[JavaFlags(25)]
		public static UIProperties getUIProperties(CATSession session)
		{
			// Builds a fresh UIProperties for "BaseTree" on every call.
			return new UIProperties(session, "BaseTree");
		}

		public QueryNode(com.quavanex.PPRNBbase.interfaces.PPRTreeWalkerIF walker, com.quavanex.PPRNBbase.interfaces.PPRTreeNodeIF father, PPRSettingQuery query)
		{
			_session = null;
			_walker = null;
			_portalUid = null;
			_parent = null;
			_query = null;
			_children = null;
			_icon = null;
			this._parent = father;
			this._walker = walker;
			this._query = query;
			// The node's id is the query's portal uid. The icon is not set here, so callers follow
			// up with setIcon.
			this._portalUid = query.getPortalUid();
		}

		private  bool isQueryRoot()
		{
			return (_query != null)?(false):true;
		}

		public virtual com.quavanex.PPRNBbase.interfaces.PPRTreeWalkerIF getTreeWalker()
		{
			return _walker;
		}

		public virtual com.quavanex.PPRNBbase.interfaces.PPRTreeNodeIF getParent()
		{
			return _parent;
		}

		public virtual java.util.Enumeration getChildren()
		{
			QueryNode thisNode = this;
			// Loads at most once, and only for the root; a load error is traced and the list stays
			// null.
			if (((java.util.Vector) _children) == null && thisNode.isQueryRoot())
			{
				try
				{
					loadChildren();
				}
				catch (CATPPRAccessError error)
				{
					_trace.traceException("QueryNode.loadChildren", error);
				}
			}
			// Returns an empty enumeration instead of null when nothing is loaded.
			return ((java.util.Vector) _children) != null?_children.elements():new java.util.Vector().elements();
		}

		[JavaThrownExceptions("1;com/quavanex/PPRNBbase/exception/CATPPRAccessError;")]
		public virtual void loadChildren()
		{
			java.util.Vector newChildren = new java.util.Vector();
			UIProperties properties = getUIProperties(_session);
			// Keeps a shallow copy of the previous list so that type-3 entries can be rebuilt
			// after the new list replaces it.
			java.util.Vector oldChidren = ((java.util.Vector) _children) != null?(java.util.Vector) _children.MemberwiseClone():null;
			PPRSettingQuery query = null;
			QueryNode node = null;
			// A null group contributes no children.
			PPRSettingQueryGroup group = PPRSettingQueryGroup.loadQueryGroup(_session, "QuerySettings");
			if (group != null)
			{
				java.util.Enumeration queries = group.getQueries().elements();
				while (queries.hasMoreElements())
				{
					query = (PPRSettingQuery) queries.nextElement();
					node = new QueryNode(_walker, this, query);
					node.setIcon(properties.getPropValue("IconList", node.getType()));
					newChildren.addElement(node);
				}
			}
			// Persistency queries are converted to setting queries and appended after the group's
			// queries.
			java.util.Vector persistencyQuery = PPRSettingQuery.getPersistencyQueryManager(_session).getPersistencyQueryListFor(_session);
			java.util.Enumeration list = persistencyQuery.elements();
			while (list.hasMoreElements())
			{
				PPRPersistencyQuery tmpQuery = (PPRPersistencyQuery) list.nextElement();
				query = PPRSettingQuery.buildPPRSettingQuery(tmpQuery);
				node = new QueryNode(_walker, this, query);
				node.setIcon(properties.getPropValue("IconList", node.getType()));
				newChildren.addElement(node);
			}
			if (oldChidren != null)
			{
				// For example, if the old list held five nodes of which two have type 3, those two
				// are recreated as new nodes at the end.
				for (int i = 0; i < oldChidren.size(); i++)
				{
					query = ((QueryNode) oldChidren.elementAt(i)).getQuery();
					if (query.getSettingQueryType() == 3)
					{
						node = new QueryNode(_walker, this, query);
						node.setIcon(properties.getPropValue("IconList", node.getType()));
						newChildren.addElement(node);
					}
				}
			}
			// Assigned only at the end, so an exception thrown above leaves the previous list in
			// place.
			_children = newChildren;
		}

		public virtual void setIcon(System.String icon)
		{
			_icon = icon;
		}

		public virtual bool hasChildren()
		{
			QueryNode thisNode = this;
			// True for the root once loaded, even when the loaded list is empty.
			return (thisNode.isQueryRoot() && ((java.util.Vector) _children) != null)?(true):false;
		}

		public virtual PortalUID getId()
		{
			return _portalUid;
		}

		public virtual System.String getType()
		{
			QueryNode thisNode = this;
			// The root reports the fixed type "QUERYXMLDlg". A query node reports its uid type,
			// which also keys its icon.
			return thisNode.isQueryRoot()?"QUERYXMLDlg":_portalUid.getType();
		}

		public virtual System.String getIcon()
		{
			return _icon;
		}

		public virtual System.String getLabel()
		{
			QueryNode thisNode = this;
			System.String label = "";
			if (thisNode.isQueryRoot())
			{
				// The root label is the uid's "Nickname" parameter, falling back to the uid's ID.
				java.util.Hashtable param = _portalUid.extractParameters();
				label = (System.String) (param != null?((System.Object) param.@get("Nickname")):null);
				if (label == null)
					label = _portalUid.getID();
			}
			else
				label = _query.getTag();
			return label;
		}

		public virtual PPRSettingQuery getQuery()
		{
			return _query;
		}

		public virtual void addSettingQuery(CATSession session, PPRSettingQuery settingQuery)
		{
			UIProperties properties = getUIProperties(session);
			QueryNode node = new QueryNode(_walker, this, settingQuery);
			node.setIcon(properties.getPropValue("IconList", node.getType()));
			// If the children are not loaded yet, the new node is not kept.
			if (((java.util.Vector) _children) != null)
				_children.addElement(node);
		}

		[JavaFlags(4227077)]
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public virtual System.Object MemberwiseClone()
		{
			// Runs the ObjectImpl clone step before the base shallow copy.
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		[JavaFlags(4227073)]
		public override System.String ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}
