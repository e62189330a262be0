using System;
using com.ms.vjsharp.lang;
using com.ms.vjsharp;
using com.ms.vjsharp.cor;
using com.quavanex.catjsystem;
using com.quavanex.catjsystem.catjsymonitor;
using com.quavanex.catjsystem.utils;
using com.quavanex.catjdialog;
using com.quavanex.catjdialog.advanced;
using com.quavanex.catjdialog.advanced.uifactory;
using com.quavanex.PPRNBbase.crypto;
using com.quavanex.PPRNBbase.exception;
using com.quavanex.PPRNBbase.utils.url;
using com.quavanex.PPRNBregistry.action;
using com.quavanex.PPRNBregistry.action.interfaces;
using com.quavanex.PPRNBregistry.action.model;
using com.quavanex.PPRNBregistry.dialog;
using com.quavanex.PPRNBregistry.misc;
using com.quavanex.PPRNBregistry.adapter;
using com.quavanex.PPRNBbase.catialink;
using com.quavanex.PPRNPEWebServices;
using com.quavanex.pprgenericws;
using com.quavanex.PPRNBbase.query;
using com.quavanex.PPRNUIQuery.criteria;
using System.ComponentModel;
namespace com.quavanex.PPRNUIQuery.result
{
    /// <style>5</style>
    /// <summary>
    /// This class represent the Result Ladder Box of a <code>PPRStandaloneQuery</code>.
    /// </summary>
    public class PPRQueryTableResultLB : PPRWidgetDialog
    {
        /// <summary>
        /// Mandatory !
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        private static CATIMonitor _trace = CATMonitorServices.createTrace("PPRNUIQuery/PPRQueryTableResultLB");
        /// <summary>
        /// The associated CATTable
        /// </summary>
        public CATTable _table = null;
        /// <summary>
        /// The associated CATFrame
        /// </summary>
        public CATFrame _frame = null;
        /// <summary>
        /// Internal Toolbar that for edit only.
        /// </summary>
        public CATFrame _frameActionsOnType = null;
        /// <summary>
        /// View "Actions on Type" toolbar
        /// </summary>
        public CATToolbar _tlbActionsOnType = null;
        /// <summary>
        /// The table model
        /// </summary>
        private PPRQueryTableResultModel _tableModel = null;
        /// <summary>
        /// The adapter ID
        /// </summary>
        private String _adapterID = null;
        /// <summary>
        /// The query selection expression
        /// </summary>
        private SelectExpression _selectExpression = null;
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="iParent"> the parent of this dialog </param>
        /// <param name="iName">  the dialog name </param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public PPRQueryTableResultLB(CATDialog iParent, String iName)
            : base(iParent, iName, "PPRQueryTableResultLB")
        {
            _tableModel = null;
            _adapterID = null;
            _selectExpression = null;
        }
        /// <summary>
        /// The controur name
        /// </summary>
        /// <returns> "TableResult" </returns>
        public override String getCtrlName()
        {
            return "TableResult";
        }
        /// <summary>
        /// The supported actions on selected items.
        /// </summary>
        /// <returns> the array of supported action on selected item (only valid in Specific dialogs). </returns>
        public override ActionDescription[] getSupportedActions()
        {
            // No actions are declared for this dialog; the context menu of the table model
            // supplies the actions on selected objects.
            ActionDescription[] retour = null;
            
            return retour;
        }
        /// <summary>
        /// An hidden default constructor that shall not be used.
        /// </summary>
        public PPRQueryTableResultLB()
        {
            // This constructor leaves the dialog without a parent or name, so it is only usable
            // through the parameterised one.
            _tableModel = null;
            _adapterID = null;
            _selectExpression = null;
        }
        /// <summary>
        /// Called when the dialog is destroyed.
        /// </summary>
        [JavaFlags(4)]
        override public void listenDestroyEvent()
        {
            if (_trace.isTracing(1))
                _trace.traceText("PPRQueryTableResultLB.listenDestroyEvent");
            // The model is cleared after the base destroy handling; it is null when the dialog
            // closes before adapter initialisation succeeded.
            base.listenDestroyEvent();
            if (_tableModel != null)
                _tableModel.clearModel();
        }
        /// <summary>
        /// Sets the adapter ID.
        /// </summary>
        /// <param name="adapterID"> the adapter ID. </param>
        public virtual void setAdapterID(String adapterID)
        {
            _adapterID = adapterID;
        }
        /// <summary>
        /// Sets the selection expression.
        /// </summary>
        /// <param name="selectExpression"> the selection expression. </param>
        public virtual void setSelectExpression(SelectExpression selectExpression)
        {
            _selectExpression = selectExpression;
        }
        /// <summary>
        /// Gets the first selected key.
        /// </summary>
        /// <returns> the key if any. </returns>
        public virtual String getSelectedUID()
        {
            // Returns an empty string rather than null when nothing is selected; with several rows
            // selected only the first key is returned.
            String retour = "";
            String[] selection = _table.getSelectedKeys();
            if (selection != null && selection.Length > 0)
                retour = selection[0];
            if (_trace.isTracing(1))
                _trace.traceText("PPRQueryTableResultLB.getSelectedUID=" + retour);
            return retour;
        }
        /// <summary>
        /// Activate this query dialog.
        /// </summary>
        public override void activate()
        {
            base.activate();
            
            // Only the single adapter set through setAdapterID is checked, so setAdapterID and
            // setSelectExpression have to be called before activate.
            String[] adapters = new String[] { _adapterID };
            AdapterServices services = new AdapterServices();
            // Initialisation is asynchronous: the result panel is built only in
            // onAfterInitAdaptersOK, so _table and _tableModel must not be assumed ready right
            // after activate returns.
            services.checkAndInitAdapters(this, adapters, "onAfterInitAdaptersOK", "onAfterInitAdaptersKO");
        }
        /// <summary>
        /// Event raided when the asynchronous initialisation is performed.
        /// </summary>
        /// <param name="adapters"> the adapters </param>
        public virtual void onAfterInitAdaptersOK(String[] adapters)
        {
            initResultPanel();
        }
        /// <summary>
        /// Event raided when the asynchronous initialisation is performed.
        /// </summary>
        /// <param name="adapters"> the adapters </param>
        /// <param name="error"> the error </param>
        public virtual void onAfterInitAdaptersKO(String[] adapters, CATPPRCtrlError error)
        {
            if (error != null)
            {
                CATPPRWidgetError werror = new CATPPRWidgetError(error, "PPRNUIQuery", "check_error");
                // Parameter 1 of the error message receives the first adapter ID, the only one
                // this dialog ever checks.
                if (adapters != null && adapters.Length > 0)
                    werror.setParameter(1, adapters[0]);
                
                CATDocumentManager.getDocumentManager(_table).errorBox(werror, "PPRNUIQuery", 2);
            }
            // The dialog is closed even when no error object is passed, so a failed adapter check
            // never leaves an empty result panel open.
            processCloseNotification(_table.getSession());
        }
        /// <summary>
        /// Initializes the result panel.
        /// </summary>
        private void initResultPanel()
        {
            // The criteria are parsed from the saved select expression's text; without an
            // expression the model runs with null criteria, which leaves getEnvironment and
            // getTypeName null and skips both the query and the attribute definitions.
            PPRCriteria criteria = (_selectExpression != null) ? PPRCriteria.readCriteria(new java.io.StringReader(_selectExpression.getValue())) : null;
            
            // The "Actions on Type" frame is always hidden here; nothing in this class shows it
            // again.
            _frameActionsOnType.setVisibility(false);
            
            // The model must be initialised before it is handed to the table with setKeyModel,
            // because the table starts asking it for counts, columns and keys from then on.
            _tableModel = new PPRQueryTableResultModel(_table, _adapterID, criteria);
            _tableModel.initModel();
            _table.setKeyModel(_tableModel);
        }
    }
}
