/*
 * Drives a dialog that lists persisted queries for one adapter and query type and lets the user
 * rename, remove, reset and save them. On document change, parameters are read from the document
 * into fields and start() either selects an existing query for editing or turns criteria
 * registered under a register id into a new unsaved query. The table model holds the queries and
 * the current selection, and the text field and set button edit the query whose id is in
 * _editedQueryId. OK and Apply are enabled after any change and disabled after a successful save
 * or a reset. A static table lets other code register criteria before the dialog opens.
 */
using com.quavanex.catjdialog;
using com.ms.vjsharp.lang;
using System;
using java.util;
using System.Runtime.CompilerServices;
namespace com.quavanex.PPRNUIQuery.persistency
{
    using com.quavanex.catjsystem.catjsymonitor;
    using com.quavanex.PPRNBbase.exception;
    using com.quavanex.PPRNBbase.query;
    using com.quavanex.PPRNBregistry.services.persistency.query;

    public partial class PPRPersistencyQueryController
    {
        private const string COMPONENT_NAME = "PPRNUIQuery";

        /// <summary>
        /// One trace channel shared by all instances; it is used for tracing in onDestroy,
        /// addQueryToSave and onCommandOnQuery.
        /// </summary>
        private static CATIMonitor _trace = com.quavanex.catjsystem.catjsymonitor.CATMonitorServices.createTrace("PPRNUIQuery/PPRPersistencyQueryController");

        public CATDialogBox _dialogBox;
        public CATLabel _lblAttrName;
        public CATTextField _tfAttrValue;
        public CATButton _btSet;
        public CATTable _tableQueries;

        /// <summary>
        /// True unless setAction received exactly "Save"; start() reads it to choose between
        /// editing an existing query and adding a new one.
        /// </summary>
        private bool _isEdit;
        private string _adapter;
        private string _registerId;
        private string _queryId;
        private int _queryType;
        private PPRPersistencyQueryTableModel _tableModel;
        /// <summary>
        /// Id of the query the text field currently renames, set by refreshEditQuery and null while
        /// nothing is being edited.
        /// </summary>
        private string _editedQueryId;

        /// <summary>
        /// Static map from register id to PPRCriteria, shared by every controller; addQueryToSave
        /// removes an entry when it uses it, so each registration produces a new query only once.
        /// </summary>
        private static readonly Hashtable _registered;
        private static readonly CATNotification SAVE_NOTIFICATION;

        public PPRPersistencyQueryController()
        {
            _isEdit = true;
            _adapter = null;
            _registerId = null;
            _queryId = null;
            _queryType = 1;
            _tableModel = null;
            _editedQueryId = null;
        }

        public virtual void onCreate(CATDialog iDialog, CATNotification iNotification, object iData)
        {
            // The license check runs before the table model is built and attached to the table.
            iDialog.checkProductLicense("W3N.prd");
            // The table model wraps _tableQueries and is installed as its key model; its
            // contextual menu with no query and index -1 becomes the table toolbar.
            _tableModel = new PPRPersistencyQueryTableModel(_tableQueries);
            _tableQueries.setKeyModel(_tableModel);
            _tableQueries.setToolbar(_tableModel.getContextualMenu(null, -1));
        }

        public virtual void onDocumentChanged(CATDialog iDialog, CATNotification iNotification, object iData)
        {
            PPRPersistencyQueryController controller = this;
            // The document is parsed with '/' and '=' passed as separators, and every setter below
            // runs before start() so that start sees the mode, adapter, type and ids together.
            Hashtable parameters = com.quavanex.PPRNBbase.utils.ParametersServices.extractParameters(CATDocumentManager.getDocument(iDialog), '/', '=');

            setAction((string)parameters.get("Action"));
            setAdapterID((string)parameters.get("AdapterID"));
            setQueryType((string)parameters.get("QueryType"));
            setRegisterId((string)parameters.get("RegisterId"));
            setQueryId((string)parameters.get("QueryId"));

            controller.start();
        }

        public virtual void onDestroy(CATDialog iDialog, CATNotification iNotification, object iData)
        {
            _trace.traceText("PPRPersistencyQueryController.onDestroy");
            // Clears the model built in onCreate when the dialog goes away.
            _tableModel.clearModel();
        }

        private void start()
        {
            PPRPersistencyQueryController controller = this;
            // OK and Apply start disabled; only a new query or a later edit enables them.
            controller.enableApply(false);
            _tableModel.initModel(_adapter, _queryType);

            if (!_isEdit)
            {//creation d'une nouvelle query -> on ajoute la query nouvellement créée
                controller.addQueryToSave();
            }
            else
            {//edition d'une query -> on positionne l'edition sur cette query
                // Edit mode: selects the requested query and scrolls the table to its row,
                // skipping the scroll when getKeyIndex returns -1 because the id is not in the
                // model.
                _tableModel.setSelectedQueryId(_queryId);
                int position = _tableModel.getKeyIndex(_queryId);
                if (position != -1)
                {
                    _tableQueries.setFirstLine(position);
                }
                try
                {
                    // Reading the selected query can throw CATPPRAccessError; in that case an
                    // error box is shown and the edit fields keep their state.
                    PPRPersistencyQuery persistencyQuery = _tableModel.getSelectedQuery();
                    controller.refreshEditQuery(persistencyQuery);
                }
                catch (CATPPRAccessError ex)
                {
                    CATPPRAccessError e = ex;
                    CATPPRWidgetError error = new CATPPRWidgetError(e, COMPONENT_NAME, "persist_query_load_error");
                    CATDocumentManager.getDocumentManager(_tableQueries).errorBox(error, COMPONENT_NAME, 2);
                }
            }
        }

        private void addQueryToSave()
        {
            PPRPersistencyQueryController controller = this;
            // Without a register id there are no criteria to build a query from, so an error box
            // is shown and nothing is added.
            if (_registerId == null)
            {//technique
                CATPPRWidgetError error = new CATPPRWidgetError(COMPONENT_NAME, "no_register_id");
                CATDocumentManager.getDocumentManager(_tableQueries).errorBox(error, COMPONENT_NAME, 2);
                return;
            }
            // remove both fetches and consumes the registration; a second call with the same id
            // gets null and takes the unknown_register_id branch.
            PPRCriteria criteria = (PPRCriteria)_registered.remove(_registerId);
            _trace.traceText("addQueryToSave " + criteria);
            if (criteria == null)//technique
            {
                CATPPRWidgetError error = new CATPPRWidgetError(COMPONENT_NAME, "unknown_register_id");
                error.setParameter(0, _registerId);
                CATDocumentManager.getDocumentManager(_tableQueries).errorBox(error, COMPONENT_NAME, 2);
                return;
            }
            // The new query gets a fresh UUID as id, is private to the session user, and is named
            // from the dialog's DefaultName resource until the user renames it.
            PPRPersistencyQuery persistencyQuery = new PPRPersistencyQuery();
            persistencyQuery.setAdapterId(_adapter);
            persistencyQuery.setCriteria(criteria);
            persistencyQuery.setId(new com.quavanex.catjsystem.CATUUID().ToString());
            persistencyQuery.setIsShared(false);
            persistencyQuery.setQueryName(_dialogBox.getNLS("DefaultName", "DefaultName"));
            persistencyQuery.setUsername(_tableQueries.getSession().getUser());
            _tableModel.addQuery(persistencyQuery);

            int nbKeys = _tableModel.getKeyCount();
            // Scrolls to the last row, where the new query is assumed to land: with 3 keys,
            // setFirstLine(2).
            if (nbKeys > 0)
            {
                _tableQueries.setFirstLine(nbKeys - 1);
            }
            _tableModel.setSelectedQueryId(persistencyQuery.getId());
            controller.refreshEditQuery(persistencyQuery);
            // Apply stays enabled because the new query exists only in the model until
            // applyChanges saves it.
            controller.enableApply(true);
        }

        /// <summary>
        /// OK and Apply are always toggled together.
        /// </summary>
        private void enableApply(bool enable)
        {
            _dialogBox.setOKEnable(enable);
            _dialogBox.setAPPLYEnable(enable);
        }

        private void refreshEditQuery(PPRPersistencyQuery persistencyQuery)
        {
            // With no query, the name field is cleared and locked and the set button is disabled,
            // so onButtonSet cannot be triggered without an edited query.
            if (persistencyQuery == null)
            {
                _editedQueryId = null;
                _tfAttrValue.setText("");
                _lblAttrName.setTitle(_lblAttrName.getNLS("Title", "NoQuerySelected"));
                _tfAttrValue.setEnable(false);
                _btSet.setEnable(false);
            }
            else
            {
                _editedQueryId = persistencyQuery.getId();
                _tfAttrValue.setEnable(true);
                _btSet.setEnable(true);
                _lblAttrName.setTitle(_tableQueries.getNLS("ColumnTitle2", "ColumnTitle2"));
                _tfAttrValue.setText(persistencyQuery.getQueryName());
            }
        }

        public virtual void setAction(string action)
        {
            bool res = true;
            // Only the exact, case-sensitive string "Save" selects creation mode; null or any
            // other value, for example "Edit", keeps edit mode.
            _isEdit = !"Save".Equals(action) ? res : false;
        }

        public virtual void setAdapterID(string adapterId)
        {
            _adapter = adapterId;
        }

        public virtual void setRegisterId(string registerId)
        {
            _registerId = registerId;
        }

        public virtual void setQueryId(string queryId)
        {
            _queryId = queryId;
        }

        /// <summary>
        /// Saves the model through the table model and returns true on success; on
        /// CATPPRAccessError it shows an error box, leaves OK and Apply enabled and returns false.
        /// </summary>
        private bool applyChanges()
        {
            PPRPersistencyQueryController controller = this;
            bool ret = false;
            try
            {
                _tableModel.applyChanges();
                controller.enableApply(false);
                ret = true;
            }
            catch (CATPPRAccessError ex)
            {
                CATPPRAccessError e = ex;
                CATPPRWidgetError error = new CATPPRWidgetError(e, COMPONENT_NAME, "persist_query_save_error");
                CATDocumentManager.getDocumentManager(_tableQueries).errorBox(error, COMPONENT_NAME, 2);
            }
            // The save notification goes out to the session hookup whether or not the save
            // succeeded, so listeners must not assume data was written.
            CATHookup.getHookup(_tableQueries.getSession()).sendNotification(SAVE_NOTIFICATION);
            return ret;
        }

        public virtual void onButtonSet(CATDialog iDialog, CATNotification iNotification, object iData)
        {
            PPRPersistencyQueryController controller = this;
            try
            {
                // Renames the edited query with the trimmed field text; the table is refreshed and
                // Apply enabled even if the update failed.
                _tableModel.updateQuery(_editedQueryId, _tfAttrValue.getText().Trim());
            }
            catch (CATPPRAccessError ex)
            {
                CATPPRAccessError e = ex;
                CATPPRWidgetError error = new CATPPRWidgetError(e, COMPONENT_NAME, "persist_query_load_error");
                CATDocumentManager.getDocumentManager(_tableQueries).errorBox(error, COMPONENT_NAME, 2);
            }
            _tableModel.refreshContent();

            controller.enableApply(true);
        }

        /// <summary>
        /// Runs when the table selection changes: loads the newly selected query into the edit
        /// fields and redraws the table.
        /// </summary>
        public virtual void onQueryAction(CATDialog iDialog, CATNotification iNotification, object iData)
        {
            PPRPersistencyQueryController controller = this;
            try
            {
                PPRPersistencyQuery persistencyQuery = _tableModel.getSelectedQuery();
                controller.refreshEditQuery(persistencyQuery);
            }
            catch (CATPPRAccessError ex)
            {
                CATPPRAccessError e = ex;
                CATPPRWidgetError error = new CATPPRWidgetError(e, COMPONENT_NAME, "persist_query_load_error");
                CATDocumentManager.getDocumentManager(_tableQueries).errorBox(error, COMPONENT_NAME, 2);
            }
            _tableModel.refreshContent();
        }

        public virtual void onOK(CATDialog iDialog, CATNotification iNotification, object iData)
        {
            PPRPersistencyQueryController controller = this;
            if (controller.applyChanges())
            {
                // The dialog is closed only when the save succeeded; on failure it stays open with
                // the error box shown.
                CATDocumentManager.getDocumentManager(iDialog).unstack();
            }
        }

        /// <summary>
        /// Gives other components the notification object that applyChanges sends, so they can
        /// recognize saves from this dialog.
        /// </summary>
        public static CATNotification getSaveNotification()
        {
            return SAVE_NOTIFICATION;
        }

        public virtual void onApply(CATDialog iDialog, CATNotification iNotification, object iData)
        {
            PPRPersistencyQueryController controller = this;
            // Saves but keeps the dialog open; the result is ignored because applyChanges already
            // reports errors.
            controller.applyChanges();
        }

        public virtual void onCancel(CATDialog iDialog, CATNotification iNotification, object iData)
        {
            // Closes the dialog without calling applyChanges, so model changes not yet applied are
            // not saved here.
            CATDocumentManager.getDocumentManager(iDialog).unstack();
        }

        public virtual void onCommandOnQuery(CATDialog iDialog, CATNotification iNotification, object iData)
        {
            PPRPersistencyQueryController controller = this;
            // The notification is cast to CATMenuNotification, so this handler must only be wired
            // to menu commands; unknown commands are ignored.
            string command = ((CATMenuNotification)iNotification).getCommand();
            _trace.traceText("onCommandOnQuery : " + command);
            if ("Edit".Equals(command))
            {
                try
                {
                    PPRPersistencyQuery persistencyQuery = _tableModel.getSelectedQuery();
                    controller.refreshEditQuery(persistencyQuery);
                }
                catch (CATPPRAccessError ex)
                {
                    CATPPRAccessError e = ex;
                    CATPPRWidgetError error = new CATPPRWidgetError(e, COMPONENT_NAME, "persist_query_load_error");
                    CATDocumentManager.getDocumentManager(_tableQueries).errorBox(error, COMPONENT_NAME, 2);
                }
                _tableModel.refreshContent();
            }
            else if ("Remove".Equals(command))
            {
                // Removal changes the model only; it becomes persistent when OK or Apply runs
                // applyChanges.
                _tableModel.removeSelectedQuery();
                _tableModel.refreshContent();
                controller.enableApply(true);
            }
            else if ("Reset".Equals(command))
            {
                // Reset rebuilds the model with the adapter and type used by start, clears the
                // edit fields and disables OK and Apply.
                controller.enableApply(false);
                _tableModel.initModel(_adapter, _queryType);
                _tableModel.refreshContent();
                controller.refreshEditQuery(null);
            }
        }

        /// <summary>
        /// Reads a registration without consuming it, unlike addQueryToSave.
        /// </summary>
        public static PPRCriteria getRegisteredCriteria(string id)
        {
            return (PPRCriteria)(_registered.get(id));
        }

        public static void register(string id, PPRCriteria criteria)
        {
            // Putting the same id again replaces the earlier criteria.
            _registered.put(id, criteria);
        }

        public static void unregister(string id)
        {
            // Drops a registration that will not be used by a dialog.
            _registered.remove(id);
        }
    }
}
