using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using System;
using com.quavanex.catjdialog;
using com.quavanex.catjsystem;
using com.quavanex.catjsystem.catjsymonitor;
using com.quavanex.PPRNBbase.exception;
using com.quavanex.PPRNBbase.uid;
using com.quavanex.PPRNBregistry.action.interfaces;
using com.quavanex.PPRNBregistry.dialog;
using com.quavanex.PPRNUIQuery.model.table;
using com.quavanex.PPRNUIQuery.persistency;
namespace com.quavanex.PPRNUIQuery.list
{
    /// <summary>
    /// Controller for the Query List. </summary>
    public class PPRQueryListController : PPRWidgetDialog
    {
        public PPRQueryListController()
        {
        }
        private const string COMPONENT_NAME = "PPRNUIQuery";
        private static CATIMonitor _trace = com.quavanex.catjsystem.catjsymonitor.CATMonitorServices.createTrace("PPRNUIQuery/PPRQueryListController");
        public CATFrame _frame; // Widget frame
        public CATTable _tableQueryDef; // Table of query definitions
        private PPRQueryDefTableModel _tableModel; // Table model of the query table
        /// <summary>
        /// Multi argument constructor. </summary>
        /// <param name="iParent"> the parent container </param>
        /// <param name="iName"> Name of the view on CATIA GUI </param>
        public PPRQueryListController(CATDialog iParent, System.String iName)
            : base(iParent, iName, "PPRQueryList")
        {
            if (_trace.isTracing(1))
                _trace.traceText("PPRQueryList Constructed as a widget");
            // The license is checked when the widget is constructed.
            checkProductLicense("W3N.prd");
        }
        /// <summary>
        /// Returns the controller name. </summary>
        /// <returns> CtrlName </returns>
        public override System.String getCtrlName()
        {
            return "QueryListWidget";
        }
        /// <summary>
        /// In order to get the supported Action for contextual menu </summary>
        /// <returns> the available ActionDescription list </returns>
        public override ActionDescription[] getSupportedActions()
        {
            return null;
        }
        /// <summary>
        /// Trigger when the widget dialog is built in order to create the objects and establish the links between them </summary>
        /// <param name="iDialog"> Reference of the dialog </param>
        /// <param name="iNotification"> Notification created by the dialog engine </param>
        /// <param name="iData"> Data associated to the notification Type </param>
        public virtual void  onCreate(CATDialog iDialog, CATNotification iNotification, System.Object iData)
        {
            // The model is created in onCreate rather than the constructor because _tableQueryDef
            // is only set once the dialog is built.
            _tableModel = new PPRQueryDefTableModel(_tableQueryDef, this);
            _tableQueryDef.setKeyModel(_tableModel);
            // Adding toolbar
            _tableQueryDef.setToolbar(_tableModel.getToolbarMenu());
            // update findInQuery
            CATHookup hookup = CATHookup.getHookup(iDialog.getSession());
            // Registration passes a null UID, so the callback receives find-in notifications for
            // any query, told apart by action.
            hookup.addCallback(new PPRQueryHookupNotification(null, "findInQuery"), this, "onHookup", null);
            // findInQueryList is sent by PPRQueryListUserAnswer after the user confirms removal.
            hookup.addCallback(new PPRQueryHookupNotification(null, "findInQueryList"), this, "onHookup", null);
            // onPersitencySave
            hookup.addCallback(PPRPersistencyQueryController.getSaveNotification(), this, "onPersistencySave", null);
            // onToolbarCommand
            _tableQueryDef.addCallback(_tableQueryDef.getToolbarNotification(), this, "onToolbarCommand", null);
        }

        /// <summary>
        /// Make the destroy listenning. Overridden to manage internals 
        /// </summary>
        [JavaFlags(4)]
        public override void  listenDestroyEvent()
        {
            if (_trace.isTracing(1))
                _trace.traceText("PPRQueryListController.listenDestroyEvent");
            // Call super too
            base.listenDestroyEvent();
            // Reset table model
            _tableModel.clearModel();
        }
        /// <summary>
        /// Open the selected query definition. Nothing is done if no query definition is selected </summary>
        private void  openSelectedQueryDef()
        {
            PortalUID queryId = _tableModel.getSelectedQueryId();
            if (queryId != null)
                CATHookup.getHookup(_tableQueryDef.getSession()).sendNotification(new PPRQueryHookupNotification(queryId, "openQuery"));
        }
        /// <summary>
        /// Called when the user makes an action (double click or space key) on a textlist row.
        /// </summary>
        /// <param name="iDialog"> Reference of the dialog </param>
        /// <param name="iNotification"> Notification created by the dialog engine </param>
        /// <param name="iData"> Data associated to the type of the notification </param>
        public virtual void  onCellAction(CATDialog iDialog, CATNotification iNotification, System.Object iData)
        {
            openSelectedQueryDef();
        }

        /// <summary>
        /// Called when a query hookup notification is received.
        /// <para>
        /// Adds the query to the find-in list and selects it, or removes it from the list.
        /// </para>
        /// </summary>
        /// <param name="iDialog"> Reference of the dialog </param>
        /// <param name="iNotification"> Notification created by the dialog engine </param>
        /// <param name="iData"> Data associated to the type of the notification </param>
        public virtual void  onHookup(CATDialog iDialog, CATNotification iNotification, System.Object iData)
        {
            PPRQueryHookupNotification queryNotification = (PPRQueryHookupNotification)iNotification;
            PortalUID queryId = (PortalUID) queryNotification.getObject();
            System.String action = queryNotification.getAction();
            // Notifications that carry no UID are ignored.
            if (queryId != null)
                if (StringImpl.equals("findInQuery", action))
                {
                    // The UID is added at the end of the list, so scrolling to the last row shows
                    // it. Adding a UID already in the list changes nothing.
                    _tableModel.addFindInQuery(queryId);
                    // The refresh drops the cached list, so getKeyCount reloads it with the new query.
                    _tableModel.refreshContent();
                    int count = _tableModel.getKeyCount();
                    if (count > 0)
                        _tableQueryDef.setFirstLine(count-1);
                    _tableModel.setSelectedQueryId(queryId);
                }
                else if (StringImpl.equals("findInQueryList", action))
                {
                    // Removing the UID can be repeated. If the list becomes empty, the session
                    // property is deleted.
                    _tableModel.removeFindInQuery(queryId);
                    _tableModel.refreshContent();
                    // The selection is cleared because it may have pointed at the removed row.
                    _tableQueryDef.setSelectedKeys(new System.String[0]);
                }
        }

        /// <summary>
        /// Called when the user activates the toolbar.
        /// <para>
        /// This emthod only implements the EditList command. The Reload command is also available
        /// in the CATTable toolbar. Other command are implemented in the context menu of the table.
        /// </para>
        /// </summary>
        /// <param name="iSource"> Reference of the dialog </param>
        /// <param name="iNotification"> Notification created by the dialog engine </param>
        /// <param name="iData"> Data associated to the type of the notification </param>
        public virtual void  onToolbarCommand(CATDialog iSource, CATNotification iNotification, System.Object iData)
        {
            System.String command = ((CATMenuNotification)iNotification).getCommand();
            if (_trace.isTracing(1))
                _trace.traceText("onToolbarCommand : " + command);
            // Commands other than Reload and EditList are ignored here.
            if (command != null)
                if (StringImpl.equals(command, "Reload"))
                    _tableModel.refreshContent();
                else if (StringImpl.equals(command, "EditList"))
                    CATDocumentManager.getDocumentManager(_tableQueryDef).stack("PPRPersistencyQueryForm", "Action=Edit");
        }

        /// <summary>
        /// Called when the user controller saved a persistency Query.
        /// <para>
        /// Refresh the list.
        /// </para>
        /// </summary>
        /// <param name="iDialog"> Reference of the dialog </param>
        /// <param name="iNotification"> Notification created by the dialog engine </param>
        /// <param name="iData"> Data associated to the type of the notification </param>
        public virtual void  onPersistencySave(CATDialog iDialog, CATNotification iNotification, System.Object iData)
        {
            _tableModel.refreshContent();
            // Focus is passed on after the refresh.
            processFocusNotification();
        }
    }
}
