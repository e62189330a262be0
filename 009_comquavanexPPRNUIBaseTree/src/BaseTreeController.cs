/*
 * Widget dialog hosting the remote file tree. onCreate builds an AdapterTreeModel for the
 * RemoteFile adapter and gives it a context menu model. It then installs the model on _tree,
 * expands the root key and subscribes onHookup to BaseTreeNotification on the session hookup. When
 * a type 1 notification arrives, as BaseTreeAddNewRoot sends, onHookup bookmarks the notified URI
 * under the workspace folder and refreshes the root node.
 */
using System;
using System.Runtime;

namespace com.quavanex.PPRNUIBaseTree
{
	public class BaseTreeController : com.quavanex.PPRNBregistry.dialog.PPRWidgetDialog
	{
		private const String COMPONENT_NAME = "PPRNUIBaseTree";
		private static com.quavanex.catjsystem.catjsymonitor.CATIMonitor _trace = com.quavanex.catjsystem.catjsymonitor.CATPplSymbolMonManager.createTrace(COMPONENT_NAME, "BaseTreeController");
		public com.quavanex.catjdialog.CATTree _tree;
		// ajout croisement roottreewalker et onCreate pour passage de l'uri comme baseEntityID
		// sans changer la signature de tous les new AdapterTreeModel() 
		[com.ms.vjsharp.cor.JavaFlags(0x0)]
		public com.quavanex.PPRNBbase.uid.PortalUID current_uid = null;
		public BaseTreeController(com.quavanex.catjdialog.CATDialog iParent, String iName) : base(iParent, iName, "PPRBaseTree")
		{
		}
		public BaseTreeController()
		{
		}
		public override String getCtrlName()
		{
			return "BaseTreeWD";
		}
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public virtual String getInputAdapter()
		{
			return "RemoteFile";
		}
		/// <summary>
		/// AdapterTreeModel reads the Nickname parameter of this URI as the name of the default
		/// tree when it bookmarks it.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public virtual com.quavanex.PPRNBbase.uid.PortalUID getInputRootAdapter()
		{
			// On retourne en entree, l'URI du root RemoteFile, pour ajouter ensuite le workspace rootID en sortie
			return com.quavanex.PPRNBbase.uid.PortalUID.getPortalUID("UID/RemoteFile/default/root.DEFAULTTREEROOT?Nickname=Remote File Tree");
		}
		public virtual void onCreate(com.quavanex.catjdialog.CATDialog iDialog, com.quavanex.catjdialog.CATNotification iNotification, Object iData)
		{
			// Building the model looks up or creates the workspace folder and creates the
			// adapter's walker, so it needs the session here.
			com.quavanex.PPRNUIBaseTree.AdapterTreeModel model = new com.quavanex.PPRNUIBaseTree.AdapterTreeModel(iDialog.getSession(), getInputAdapter(), getInputRootAdapter(), iDialog);
			model.setContextualMenuModel(new com.quavanex.PPRNBregistry.action.model.ActionMenuModel(_tree, this));
			// The model is set before expandKey, which asks it for the children of the root key.
			_tree.setKeyModel(model);
			_tree.expandKey(model.getRootKey());
			//Souscrire a la notification pour aout dynamique d'URI : Notification=new *
			com.quavanex.catjdialog.CATHookup hookup = com.quavanex.catjdialog.CATHookup.getHookup(iDialog.getSession());
			((com.quavanex.catjdialog.CATCallbackSource)hookup).addCallback(new com.quavanex.PPRNUIBaseTree.notification.BaseTreeNotification(), this, "onHookup", null);
		}
		public virtual void onHookup(com.quavanex.catjdialog.CATDialog iDialog, com.quavanex.catjdialog.CATNotification iNotification, Object iData)
		{
			com.quavanex.PPRNUIBaseTree.notification.BaseTreeNotification notification = ((com.quavanex.PPRNUIBaseTree.notification.BaseTreeNotification)iNotification); 
			
			int notificationType = notification.getNotificationType();
			// Any other notification type is ignored.
			if (notificationType != 1)
				return;

			com.quavanex.PPRNUIBaseTree.AdapterTreeModel model = ((com.quavanex.PPRNUIBaseTree.AdapterTreeModel)_tree.getKeyModel()); 
			// A notification can arrive without a dialog, and the current session is used then.
			if (iDialog == null)
				model.addRootURI(com.quavanex.catjsystem.CATSession.getCurrentSession(), notification.getRootURI());
			else
				model.addRootURI(iDialog.getSession(), notification.getRootURI());

			// The root key's node is refreshed so that the newly bookmarked root can appear under
			// it.
			model.refreshNode(model.getRootKey());
		}
	}
}
