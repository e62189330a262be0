/*
 * A query-criteria widget that lets a user pick an environment, then a type, then fill attribute
 * values, and hands the result back as a PPRCriteria or as an XML SelectExpression. The setters
 * for the adapter, the previous criteria, the root context and the display flags are meant to run
 * before the first activate. That first activate hides the search panel and checks the adapter;
 * only on success does it fill the environment combo, which cascades into the type combo and then
 * the attribute frame. Later environment or type selections rerun the lower part of that cascade.
 * The Next, Count and Save handlers all rebuild the criteria from the current widget state through
 * getPPRCriteria.
 */
using System;
using System.Collections;

using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;

using com.quavanex.catjdialog;
using com.quavanex.catjsystem;
using com.quavanex.catjsystem.catjsyxmlapp;

using com.quavanex.pprgenericws;

using com.quavanex.PPRNBbase.exception;
using com.quavanex.PPRNBbase.interfaces;
using com.quavanex.PPRNBbase.query;
using com.quavanex.PPRNBbase.utils;

using com.quavanex.PPRNPEWS.process;
using com.quavanex.PPRNPEWS.process.form;
using com.quavanex.PPRNPEWS.process.form.interfaces;
using com.quavanex.PPRNPEWS.process.form.interfaces.update;

using com.quavanex.PPRNBregistry.dialog;
using com.quavanex.PPRNBregistry.action.interfaces;
using com.quavanex.PPRNBregistry.adapter;

using com.quavanex.PPRNUIQuery.persistency;

namespace com.quavanex.PPRNUIQuery.criteria
{
    /// <summary>
    /// Description of the widget. 
    /// Criteria entered by user are to be retrieved by the caller widget by the means 
    /// of the <CODE>getWidgetPPRCriteria()</CODE> method.
    /// </summary>
    [JavaInterfaces("1;com/quavanex/PPRNPEWS/process/form/interfaces/ValidateFormItf;")]
    public class PPRSimpleIdCardCriteriaZoneComponent : PPRWidgetDialog, ValidateFormItf
    {
        /// <summary>
        /// Search panel shown or hidden as a whole; its session is also used for the criteria and
        /// attribute-definition lookups.
        /// </summary>
        public CATFrame _frame;


        public CATComboBox _cbEnvironment;
        public CATComboBox _cbType;
        public CATWebPartFrame _wpfAttributes;
        public CATFrame _frameAttributes;

        public CATLabel _lblContext;
        public CATTextField _tfContext;

        public CATButton _btCount;

        public CATButton _btSave;


        public CATWebPartFrame _wpfCount;
        public CATLabel _lblCount;

        /// <summary>
        /// Single adapter ID; activate passes it as the only entry to the adapter check, and it is
        /// copied into every criteria and save command.
        /// </summary>
        string _adapter;
        /// <summary>
        /// Guards the one-time setup in activate; it is set before the adapter check starts, so a
        /// failed check is not retried on the next activation.
        /// </summary>
        bool _hasBeenInit;
        /// <summary>
        /// Criteria restored from a persistent ID or a select expression; only initSearchPanel
        /// reads it, to preselect the combos and attribute values.
        /// </summary>
        PPRCriteria _previousCriteria;
        /// <summary>
        /// Optional root context; when set, getPPRCriteria adds a matching context and
        /// displayRootContext shows its label.
        /// </summary>
        PPRCriteriaContext _rootContext;
        /// <summary>
        /// Visibility of the Save button, applied once in initSearchPanel.
        /// </summary>
        bool _isPersistable;
        /// <summary>
        /// Passed to getTypeList to narrow the type combo; null is passed through as is.
        /// </summary>
        string _typeFilter;
        /// <summary>
        /// Visibility of the Count button, applied once in initSearchPanel.
        /// </summary>
        bool _isCountVisible;

        /// <summary>
        /// Created in the first activate; getPPRCriteria and setAttributeListFor dereference it, so
        /// both depend on activate having run.
        /// </summary>
        PPRAttributesCriteriaView _attrView;

        /// <summary>
        /// Sets the same defaults as the other constructor, but without a parent, a form name or
        /// the licence check.
        /// </summary>
        public PPRSimpleIdCardCriteriaZoneComponent()
        {
            // to avoid emtpy constructor
            _adapter = null;
            _hasBeenInit = false;
            _previousCriteria = null;
            _rootContext = null;
            _isPersistable = true;
            _typeFilter = null;
            _isCountVisible = true;
            _attrView = null;
        }

        /// <summary>
        /// Builds on the form "PPRSimpleIdCardCriteriaForm" and checks the product licence on the
        /// parent; the panel content itself is built later, in activate.
        /// </summary>
        public PPRSimpleIdCardCriteriaZoneComponent(CATDialog iParent, string iName)
            : base(iParent, iName, "PPRSimpleIdCardCriteriaForm")
        {
            # region Initialisations

            _adapter = null;
            _hasBeenInit = false;
            _previousCriteria = null;
            _rootContext = null;
            _isPersistable = true;
            _typeFilter = null;
            _isCountVisible = true;

            _attrView = null;

            if (PPRRestoreCriteria._trace.isTracing(1))
                PPRRestoreCriteria._trace.traceText("PPRSimpleIdCardCriteriaForm Constructed as a widget");


            //check Licence
            iParent.checkProductLicense("W3N.prd");

            _hasBeenInit = false;
            #endregion
        }

        public override void activate()
        {
            if (PPRRestoreCriteria._trace.isTracing(1))
                PPRRestoreCriteria._trace.traceText("activate PPRSimpleIdCardCriteriaForm adapter" + _adapter);

            // Only the first activation does any work, so setAdapterID or setPreviousCriteria
            // calls made after it have no effect on the panel.
            if (!_hasBeenInit)
            {
                _hasBeenInit = true;

                //Initialisations visuelles
                setSearchPanelVisibility(false);
                // Must exist before the adapter-success callback renders attributes into
                // _attributesFrame.
                _attrView = new PPRAttributesCriteriaView();

                // Initialisation des adapters
                String[] lAdapters;
                AdapterServices lAdapterSrv;
                lAdapters = new String[] { _adapter };
                lAdapterSrv = new AdapterServices();
                // The success and failure handlers are passed by name as strings, so they must
                // keep matching the public methods onAfterInitAdaptersOK and onAfterInitAdaptersKO
                // below.
                lAdapterSrv.checkAndInitAdapters(this, lAdapters, "onAfterInitAdaptersOK", "onAfterInitAdaptersKO");
            }

        }

        public virtual void setSearchPanelVisibility(bool iVisibility)
        {
            _frame.setVisibility(iVisibility);
        }

        //AfterInitAdapters
        public virtual void onAfterInitAdaptersOK(String[] adapters)
        {
            // The panel hidden in activate is shown again before its combos are filled.
            setSearchPanelVisibility(true);
            initSearchPanel();
        }

        /// <summary>
        /// Shows an error naming the first adapter as parameter 1 when one is given, then closes
        /// the widget; the close happens even when iException is null.
        /// </summary>
        public virtual void onAfterInitAdaptersKO(String[] adapters, CATPPRCtrlError iException)
        {
            if (iException != null)
            {
                CATPPRWidgetError lError = new CATPPRWidgetError(iException, "PPRNUIQuery", "check_error");
                if (adapters != null && adapters.Length > 0)
                    lError.setParameter(1, adapters[0]);
                CATDocumentManager.getDocumentManager(_cbEnvironment).errorBox(lError, "PPRNUIQuery", 2);
            }

            processCloseNotification(_cbEnvironment.getSession());
        }

        /// <summary>
        /// Returns the name of the control for displaying the widget
        /// </summary>
        /// <returns> The name of the control
        /// </returns>
        public override String getCtrlName()
        {
            return "Criteriazone";
        }

        public virtual void setAdapterID(String adapterID)
        {
            if (PPRRestoreCriteria._trace.isTracing(1))
                PPRRestoreCriteria._trace.traceText("PPRSimpleIdCardCriteriaForm setAdapterID=" + adapterID);
            _adapter = adapterID;
        }
        public virtual String getAdapterID()
        {
            return _adapter;
        }

        public virtual void setPersistentID(String persistentId)
        {
            if (PPRRestoreCriteria._trace.isTracing(1))
                PPRRestoreCriteria._trace.traceText("PPRSimpleIdCardCriteriaForm setPersistentID(" + persistentId + ")");
            // A null ID is ignored, and an ID whose lookup returns null keeps whatever
            // _previousCriteria already held.
            if (persistentId != null)
            {
                PPRCriteria lCriteria = PPRRestoreCriteria.getCriteriaFromPersistentID(_frame.getSession(), persistentId);
                if (lCriteria != null)
                    _previousCriteria = lCriteria;

            }
        }
        /// <summary>
        /// Returns null no matter what setPersistentID received.
        /// </summary>
        public virtual String getPersistentID()
        {
            return null;
        }

        /// <summary>
        /// Returns the query expression given by the user SYNCHRONOUSLY
        /// </summary>
        /// <returns> The query expression 
        /// </returns>
        public virtual SelectExpression getSelectExpression()
        {
            SelectExpression lQueryExpr = null;
            // Retreive user criteria 
            PPRCriteria lCriteria = getPPRCriteria();

            if (PPRRestoreCriteria._trace.isTracing(1))
                PPRRestoreCriteria._trace.traceText("getSelectExpression : " + lCriteria);
            // The criteria built from the widget is serialized to XML through the shared
            // PPRCriteria XML application and wrapped as the expression.
            lQueryExpr = new SelectExpression(PPRCriteria.getXmlApplication().getXml(
                lCriteria, false));
            return lQueryExpr;
        }

        public virtual PPRCriteria getPPRCriteria()
        {
            String lEnv = _cbEnvironment.getSelection();
            String lType = _cbType.getSelection();
            // Criteria kind 6, the same value onButtonSave sends as QueryType.
            PPRCriteria lCriteria = new PPRCriteria(6);
            lCriteria.setAdapter(_adapter);
            lCriteria.setEnvironment(lEnv);
            lCriteria.setTypeName(lType);
            PPRAttributesDefinitionIF lAttrDef = null;
            // If the attribute definition or the edited values cannot be read, the error is logged
            // and the criteria is still returned with adapter, environment and type but without
            // attribute conditions.
            try
            {
                lAttrDef = PPRRestoreCriteria.getAttributesDefinition(_frame.getSession(), _adapter, lEnv, lType, "QUERY");
                java.util.Hashtable lValues = _attrView.getEditedAttributeValues(_frameAttributes, lAttrDef);
                // Each edited attribute value becomes an equality condition; the conditions are
                // then joined with AND just below.
                PPRCriteriaServices.addPPRCriteriaConditions(lCriteria, lValues, "=");
            }
            catch (CATPPRAccessError e)
            {
                Console.Error.WriteLine("PPRSimpleIdCardCriteriaZoneComponent.getPPRCriteria "
                + e.getMessage());
                PPRRestoreCriteria._trace.traceException("PPRSimpleIdCardCriteriaZoneComponent.getPPRCriteria", e);
            }

            lCriteria.setMultiOperator("AND");
            // Add the root context if there is one 
            if (_rootContext != null)
            {
                // A new context is built from the root string alone rather than reusing the stored
                // context object.
                PPRCriteriaContext lContext = new PPRCriteriaContext(_rootContext.getRoot());
                lCriteria.addContext(lContext);
            }


            return lCriteria;
        }

        /// <summary>
        /// Returns the supported actions of the widget
        /// </summary>
        /// <returns> The supported actions or <CODE>null</CODE> if none

        /// </returns>
        public override ActionDescription[] getSupportedActions()
        {
            return null;
        }

        public virtual void setSelectExpression(SelectExpression selectExpression)
        {
            // A null expression is ignored; otherwise its XML value is parsed back into criteria
            // that only take effect at the first initSearchPanel.
            if (selectExpression != null)
                _previousCriteria = PPRCriteria.readCriteria(new java.io.StringReader(selectExpression.getValue()));
        }
        public virtual String getRootContext()
        {
            return (_rootContext != null) ? _rootContext.getRoot() : null;
        }

        public virtual void setRootContext(String rootContext)
        {
            // A null root clears the context; the label and text field are updated at once.
            _rootContext = (rootContext != null) ? new PPRCriteriaContext(rootContext) : null;
            displayRootContext();
        }

        private void initSearchPanel()
        {
            if (PPRRestoreCriteria._trace.isTracing(1))
                PPRRestoreCriteria._trace.traceText("initSearchPanel " + _previousCriteria);

            // Restores from the previous criteria and current root context, so the combos and
            // attribute values start from that saved state when one exists.
            PPRRestoreCriteria lRestoredCriteria = new PPRRestoreCriteria(_adapter, _previousCriteria, _rootContext, true);
            setRestoreCriteria(lRestoredCriteria);

            _btSave.setVisibility(_isPersistable);

            _btCount.setVisibility(_isCountVisible);
            // Any earlier count result stays hidden until Count is pressed.
            _wpfCount.setVisibility(false);

        }

        private void setRestoreCriteria(PPRRestoreCriteria restoredCriteria)
        {
            // Environment list first, then root context: an access error in the environment, type
            // or attribute cascade shows an error box and skips the root-context restore.
            try
            {
                setEnvironmentList(restoredCriteria);
                setRootContext(restoredCriteria);
            }
            catch (CATPPRAccessError e)
            {
                CATDocumentManager.getDocumentManager(_frame).errorBox(e, "PPRNUIQuery", 2);
            }
        }

		[JavaThrownExceptions("1;com/quavanex/PPRNBbase/exception/CATPPRAccessError;")]
        private void setEnvironmentList(PPRRestoreCriteria restoredCriteria)
        {
            PPRNLSStringArrayIF lEnvList = restoredCriteria.getEnvironmentList(_cbEnvironment.getSession());
            String lCurrentEnv = restoredCriteria.getEnvironment();
            // processComboBox fills the combo and returns the selection it made; that selection,
            // not the restored value, drives the type list.
            String lCurrentSelection = restoredCriteria.processComboBox(_cbEnvironment, lEnvList, lCurrentEnv);
            setTypeListFor(lCurrentSelection, restoredCriteria);
        }

		[JavaThrownExceptions("1;com/quavanex/PPRNBbase/exception/CATPPRAccessError;")]
        private void setTypeListFor(String selectedEnvironment, PPRRestoreCriteria restoredCriteria)
        {

            if (PPRRestoreCriteria._trace.isTracing(1))
                PPRRestoreCriteria._trace.traceText(
                    "setTypeListFor selectedEnvironment:"
                +selectedEnvironment);

            // Types are listed for the selected environment and narrowed by _typeFilter.
            PPRNLSStringArrayIF lTypeList = restoredCriteria.getTypeList(_cbType.getSession(),
                selectedEnvironment, _typeFilter);

            String lCurrentType = restoredCriteria.getTypeName();
            // Same pattern as for environments; the chosen type then drives the attribute frame.
            String lCurrentSelection = restoredCriteria.processComboBox(_cbType, lTypeList, lCurrentType);

            setAttributeListFor(selectedEnvironment, lCurrentSelection, restoredCriteria);
        }

        /// <summary>
        /// Destroys every child of the attribute frame so fields of the previous type do not remain
        /// beside the new ones.
        /// </summary>
        private void clearFrame()
        {
            java.util.Enumeration lFrameList = _frameAttributes.getChildren();
            if (lFrameList != null)
            {
                while (lFrameList.hasMoreElements())
                {
                    CATDialog lDial = ((CATDialog)lFrameList.nextElement());
                    lDial.requestDestruction();
                }
            }
        }


		[JavaThrownExceptions("1;com/quavanex/PPRNBbase/exception/CATPPRAccessError;")]
        private void setAttributeListFor(
            String selectedEnvironment,
            String selectedType,
            PPRRestoreCriteria restoredCriteria)
        {
            if (PPRRestoreCriteria._trace.isTracing(1))
                PPRRestoreCriteria._trace.traceText(
                    "setAttributeListFor selectedType:"
                + selectedType);

            clearFrame();


            // When the restore did not succeed, the attribute frame is left empty after clearing.
            if (restoredCriteria.isRestoreSuccessfull())
            {

                PPRAttributesDefinitionIF lAtttributesDef = restoredCriteria.getAttributesDefinition(
                        _frame.getSession(),
                        selectedEnvironment,
                        selectedType,
                        "QUERY");

                _attrView.renderInFrame(
                            _frameAttributes,
                            lAtttributesDef,
                            restoredCriteria.getAttributeValues());
            }
        }

        private void setRootContext(PPRRestoreCriteria restoredCriteria)
        {
            // Replaces _rootContext with the restore's context, which initSearchPanel built from
            // the current _rootContext.
            _rootContext = restoredCriteria.getRootContext();
            displayRootContext();

        }

        private void displayRootContext()
        {
            if (_rootContext == null)
            {
                _lblContext.setVisibility(false);
                _tfContext.setVisibility(false);
            }
            else
            {
                _lblContext.setVisibility(true);
                _tfContext.setVisibility(true);
                _tfContext.setText(_rootContext.getRootLabel());
            }
        }

        /// <summary>
        /// Rebuilds types and attributes for the new environment with no previous criteria, so
        /// saved values are not reapplied; a shown count is hidden because it no longer matches.
        /// </summary>
        public virtual void onSelectEnvironment(CATDialog iSource, CATNotification iNotification, Object iData)
        {
            String lEnv = _cbEnvironment.getSelection();
            PPRRestoreCriteria lRestoredCriteria = new PPRRestoreCriteria(_adapter, null, _rootContext, true);

            try
            {
                setTypeListFor(lEnv, lRestoredCriteria);
            }
            catch (CATPPRAccessError e)
            {
                CATDocumentManager.getDocumentManager(iSource).errorBox(e, "PPRNUIQuery", 2);
            }

            _wpfCount.setVisibility(false);
        }

        /// <summary>
        /// Rebuilds only the attribute frame for the current environment and type, again without
        /// previous values, and hides the stale count.
        /// </summary>
        public virtual void onSelectType(CATDialog iSource, CATNotification iNotification, Object iData)
        {
            String lEnv = _cbEnvironment.getSelection();
            String lType = _cbType.getSelection();
            PPRRestoreCriteria lRestoredCriteria = new PPRRestoreCriteria(_adapter, null, _rootContext, true);

            try
            {
                setAttributeListFor(lEnv, lType, lRestoredCriteria);
            }
            catch (CATPPRAccessError e)
            {
                CATDocumentManager.getDocumentManager(iSource).errorBox(e, "PPRNUIQuery", 2);
            }

            _wpfCount.setVisibility(false);
        }

        public virtual bool onCancelButton()
        {
            return true;
        }

        /// <summary>
        /// Returns false to keep the user on this page. Checks run in order environment, type, then
        /// conditions, and only the first failure is reported; conditions are counted after
        /// optimize.
        /// </summary>
        public virtual bool onNextButton()
        {
            bool lCancelBackward = true;

            String lEnv = _cbEnvironment.getSelection();
            String lType = _cbType.getSelection();
            PPRCriteria lCriteria = getPPRCriteria();
            lCriteria.optimize();


            if (lEnv == null)
            {
                // By default, null cannot be returned, but if the user fixes a bug, it may occur...
                CATPPRWidgetError lError = new CATPPRWidgetError("PPRNUIQuery", "no_env_error");
                CATDocumentManager.getDocumentManager(_cbEnvironment).errorBox(lError, "PPRNUIQuery", 0);
                lCancelBackward = false;
            }
            else if (lType == null)
            {
                CATPPRWidgetError lError = new CATPPRWidgetError("PPRNUIQuery", "no_type_error");
                CATDocumentManager.getDocumentManager(_cbType).errorBox(lError, "PPRNUIQuery", 0);
                lCancelBackward = false;
            }
            else if (lCriteria.getNumConditions() == 0)
            {
                CATPPRWidgetError lError = new CATPPRWidgetError("PPRNUIQuery", "no_condition_error");
                CATDocumentManager.getDocumentManager(_wpfAttributes).errorBox(lError, "PPRNUIQuery", 0);
                lCancelBackward = false;
            }

            return lCancelBackward;
        }

        public virtual bool onPreviousButton()
        {
            return true;
        }

        /// <summary>
        /// Registers the current criteria under the widget ID, then opens the persistency form with
        /// a slash-separated command; with adapter "A" it reads
        /// "Action=Save/AdapterID=A/QueryType=6/RegisterId=" followed by the encoded widget ID.
        /// </summary>
        public virtual void onButtonSave(CATDialog iSource, CATNotification iNotification, Object iData)
        {
            // Store criteria in local registry
            PPRPersistencyQueryController.register(getWidgetID(), getPPRCriteria());

            // creates the persistency stack command
            java.lang.StringBuffer lStackCmd = new java.lang.StringBuffer("");
            lStackCmd.append("Action=Save");
            lStackCmd.append("/AdapterID=" + _adapter);
            lStackCmd.append("/QueryType=" + 6);
            lStackCmd.append("/RegisterId=" + EncodeDecodeString.encode(getWidgetID()));
            CATDocumentManager.getDocumentManager(_btSave).stack("PPRPersistencyQueryForm", lStackCmd.ToString());
        }

        public virtual void onButtonCount(CATDialog iSource, CATNotification iNotification, Object iData)
        {
            // Reuses the Next validation, which shows its own error boxes; on failure nothing is
            // counted and the count frame keeps its state.
            if (onNextButton())
            {
                // -1 marks a failed count; it stays -1 when the access error is caught, and the
                // label then shows the failure message.
                int lCountResults = -1;
                try
                {
                    lCountResults = PPRRestoreCriteria.getQueryObjectsCount(
                        iSource.getSession(),
                        _adapter,
                        getPPRCriteria());
                }
                catch (CATPPRAccessError e)
                {
                    CATDocumentManager.getDocumentManager(iSource).errorBox(e, "PPRNUIQuery", 2);
                }

                _wpfCount.setVisibility(true);

                if (lCountResults == -1)
                    _lblCount.setTitle(_lblCount.getNLS("ResKO", "Count Failed."));
                else
                {
                    // The count, then the type searched for {1}.
                    Object[] nlsParameters = new Object[2];
                    // For a count of 3 with type "Part" the default message becomes "3 object(s)
                    // found matching Part.".
                    nlsParameters[0] = System.Convert.ToString(lCountResults);
                    nlsParameters[1] = _cbType.getSelection();
                    _lblCount.setTitle(
                        java.text.MessageFormat.format(_lblCount.getNLS("ResOK", "{0} object(s) found matching {1}."), nlsParameters)
                    );
                }
            }
        }
        /// <summary>
        /// Flags are exchanged as the strings "true" or "false".
        /// </summary>
        public virtual String getPersistable()
        {
            return "" + (_isPersistable ? "true" : "false");
        }

        public virtual void setPersistable(String isPersistable)
        {
            // Java Boolean.valueOf gives true only for "true" in any letter case; null or any
            // other text gives false. The value is applied to the Save button only in
            // initSearchPanel.
            _isPersistable = java.lang.Boolean.valueOf(isPersistable).booleanValue();
        }

        public virtual String getTypeFilter()
        {
            return _typeFilter;
        }

        public virtual void setTypeFilter(String typeFilter)
        {
            _typeFilter = typeFilter;
        }

        public virtual String getCountVisible()
        {
            return "" + (_isCountVisible ? "true" : "false");
        }

        public virtual void setCountVisible(String isCountVisible)
        {
            // Parsed the same way as setPersistable and likewise applied only in initSearchPanel.
            _isCountVisible = java.lang.Boolean.valueOf(isCountVisible).booleanValue();
        }

        [JavaFlags(4227077)]
        [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        public override Object MemberwiseClone()
        {
            ObjectImpl.clone(((System.Object)this));
            return (base.MemberwiseClone());

        }

    }

}
