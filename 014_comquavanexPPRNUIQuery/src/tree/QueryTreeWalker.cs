/*
 * Walks a query tree that has a single root QueryNode and keeps it in step with hookup
 * notifications. getRoot must run first: it registers two callbacks on the session's hookup and
 * creates the root that expand, onHookup and onPersistencySave all use. A hookup notification
 * carrying a query uid adds that query under the root. A persistency save reloads the root's
 * children. Both handlers then send a tree notification for the root id.
 */
using System;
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
using com.quavanex.PPRNUIQuery.model.table;
using com.quavanex.PPRNBbase.exception;
using com.quavanex.PPRNBregistry.services.query;
using com.quavanex.PPRNUIQuery.persistency;
namespace com.quavanex.PPRNUIQuery.tree
{
	[JavaInterfaces("1;com/quavanex/PPRNBbase/interfaces/PPRTreeWalkerIF;")]
	public class QueryTreeWalker : com.quavanex.PPRNBbase.interfaces.PPRTreeWalkerIF
	{
		private const System.String COMPONENT_NAME = "PPRNUIQuery";
		private static CATIMonitor _trace = com.quavanex.catjsystem.catjsymonitor.CATMonitorServices.createTrace("PPRNUIQuery/QueryTreeWalker");
		[JavaFlags(4)]
		public com.quavanex.PPRNBbase.interfaces.PPRRootContextIF _context;
		private QueryNode _rootNode;

		public QueryTreeWalker()
		{
			_context = null;
			_rootNode = null;
		}

		public virtual void setContext(com.quavanex.PPRNBbase.interfaces.PPRRootContextIF context)
		{
			_context = context;
		}

		public virtual com.quavanex.PPRNBbase.interfaces.PPRRootContextIF getContext()
		{
			return _context;
		}

		public virtual java.util.Enumeration getRoot(CATSession session, PortalUID rootUID, PortalUID parent)
		{
			// Each callback gets the session as its data, which is why the handlers cast iData
			// back to CATSession.
			CATHookup hookup = CATHookup.getHookup(session);
			((CATCallbackSource) hookup).addCallback(new PPRQueryHookupNotification(null, "findInQuery"), this, "onHookup", session);
			((CATCallbackSource) hookup).addCallback(PPRPersistencyQueryController.getSaveNotification(), this, "onPersistencySave", session);
			// The root has no parent, and its session lets it load children.
			_rootNode = new QueryNode(session, this, null, rootUID);
			java.util.Vector rootNodes = new java.util.Vector();
			rootNodes.addElement(_rootNode);
			return rootNodes.elements();
		}

		public virtual int expandCount(CATSession session, com.quavanex.PPRNBbase.interfaces.PPRRootContextIF context, PortalUID startNodeId, int numberOflevels)
		{
			// Always reports zero.
			return 0;
		}

		public virtual java.util.Enumeration expand(CATSession session, com.quavanex.PPRNBbase.interfaces.PPRRootContextIF context, PortalUID startNodeId, int numberOflevels)
		{
			QueryTreeWalker thisWalker = this;
			// Only the root id triggers a reload; any other id does nothing.
			if (startNodeId.Equals(_rootNode.getId()))
				thisWalker.reloadQueries(session);
			// Returns null; the reloaded children are read through the root's getChildren.
			return null;
		}

		private  void reloadQueries(CATSession session)
		{
			try
			{
				// On error the trace records it and the root keeps its previous children.
				_rootNode.loadChildren();
			}
			catch (CATPPRAccessError error)
			{
				_trace.traceException("QueryTreeWalker.reloadQueries", error);
			}
		}

		public virtual void onHookup(CATDialog iDialog, CATNotification iNotification, System.Object iData)
		{
			QueryTreeWalker thisWalker = this;
			// The notification's object is cast to a PortalUID identifying the query.
			PortalUID queryUID = (PortalUID) ((com.quavanex.PPRNUIQuery.model.table.PPRQueryHookupNotification) iNotification).getObject();
			PPRSettingQuery settingQuery = null;
			try
			{
				settingQuery = PPRSettingQuery.getSettingQuery(queryUID);
			}
			catch (CATPPRAccessError error1)
			{
				CATPPRWidgetError error = new CATPPRWidgetError(error1, COMPONENT_NAME, "open_query_error");
				error.setParameter(1, queryUID.ToString());
			}
			// If lookup failed, settingQuery is still null and nothing is added or notified.
			if (settingQuery != null)
				thisWalker.addSettingQuery((CATSession) iData, settingQuery);
		}

		private  void addSettingQuery(CATSession session, PPRSettingQuery settingQuery)
		{
			// Adds the child first, then notifies listeners so the view can refresh the root.
			_rootNode.addSettingQuery(session, settingQuery);
			((CATCallbackSource) CATHookup.getHookup(session)).sendNotification(new PPRTreeNotification(_rootNode.getId(), 1));
		}

		public virtual void onPersistencySave(CATDialog iDialog, CATNotification iNotification, System.Object iData)
		{
			QueryTreeWalker thisWalker = this;
			// Reloads before notifying, so listeners see the new children.
			thisWalker.reloadQueries((CATSession) iData);
			((CATCallbackSource) CATHookup.getHookup((CATSession) iData)).sendNotification(new PPRTreeNotification(_rootNode.getId(), 1));
		}

		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[JavaFlags(4227077)]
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
