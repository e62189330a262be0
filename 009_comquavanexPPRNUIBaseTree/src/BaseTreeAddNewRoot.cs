/*
 * Dialog for adding a remote file root to the tree. The check button asks the engine to expand the
 * typed path one level and reports on a label whether that worked. The add button builds a root
 * URI from the path and name fields, broadcasts it on the session hookup as a type 1
 * BaseTreeNotification, then closes the dialog. BaseTreeController.onHookup receives that
 * notification and bookmarks the root.
 */
using System;
using System.Runtime;

namespace com.quavanex.PPRNUIBaseTree
{
	public class BaseTreeAddNewRoot : com.quavanex.catjdialog.CATUserDialog
	{
		public com.quavanex.catjdialog.CATLabel _checkLabel;
		public com.quavanex.catjdialog.CATTextField _pathvalue;
		public com.quavanex.catjdialog.CATTextField _namevalue;
		public BaseTreeAddNewRoot(com.quavanex.catjdialog.CATDialog iParent, String iName) : base(iParent, iName, "BaseTreeAddNewRootCmd")
		{
		}
		public BaseTreeAddNewRoot()
		{
		}
		public virtual void onCheckPathButton(com.quavanex.catjdialog.CATDialog iDialog, com.quavanex.catjdialog.CATNotification iNotification, Object iData)
		{
			// The path is an object of the adapter when the adapter expands it, as the tree will.
			com.quavanex.PPRNBbase.uid.PortalUID rootURI = com.quavanex.PPRNBbase.uid.PortalUID.getPortalUID("RemoteFile", "default", _pathvalue.getText(), "DEFAULTTREEROOT");
			try
			{
				// Only CATPPRCtrlError counts as "not found". Any other exception leaves the label
				// unchanged and propagates.
				com.quavanex.PPRNBregistry.controler.PPREngineControler.getPPRWSEngine().expandObject(iDialog.getSession(), rootURI, "ALL", null, 1, 1);
				_checkLabel.setTitle("Path found: " + _pathvalue.getText());
			}
			catch (com.quavanex.PPRNBbase.exception.CATPPRCtrlError)
			{
				_checkLabel.setTitle("Path not found: " + _pathvalue.getText());
			}
		}
		public virtual void onAddButton(com.quavanex.catjdialog.CATDialog iDialog, com.quavanex.catjdialog.CATNotification iNotification, Object iData)
		{
			com.quavanex.catjdialog.CATHookup hookup = com.quavanex.catjdialog.CATHookup.getHookup(iDialog.getSession());
			com.quavanex.PPRNUIBaseTree.notification.BaseTreeNotification notification = new com.quavanex.PPRNUIBaseTree.notification.BaseTreeNotification();
			com.quavanex.PPRNBbase.uid.PortalUID rootURI = com.quavanex.PPRNBbase.uid.PortalUID.getPortalUID("RemoteFile", "default", _pathvalue.getText(), "DEFAULTTREEROOT");
			// AdapterTreeModel.addRootURI later reads this Nickname parameter as the bookmark's
			// name.
			rootURI.addParameter("Nickname", _namevalue.getText());
			notification.setRootURI(rootURI);
			// Type 1 is the only type BaseTreeController.onHookup acts on.
			notification.setNotificationType(1);
			((com.quavanex.catjdialog.CATCallbackSource)hookup).sendNotification(notification);
			com.quavanex.catjdialog.CATDocumentManager documentManager = com.quavanex.catjdialog.CATDocumentManager.getDocumentManager(iDialog);
			// The dialog closes right after sending, and adding does not depend on a check having
			// been run.
			documentManager.unstack();
		}
		public virtual void onCancelButton(com.quavanex.catjdialog.CATDialog iDialog, com.quavanex.catjdialog.CATNotification iNotification, Object iData)
		{
			com.quavanex.catjdialog.CATDocumentManager.getDocumentManager(iDialog).unstack();
		}
	}
}
