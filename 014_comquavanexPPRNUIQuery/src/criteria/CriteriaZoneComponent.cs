/*
 * Hosts a search-criteria form in which the user picks an environment and an object type, types
 * search text and may see a fixed root context. The owner sets the adapter ID, any criteria to
 * restore, the root context and the option strings before calling activate. activate hides the
 * panel and asks AdapterServices to check that one adapter, which calls back by method name. On
 * success, initSearchPanel fills the combos and text field through a PPRRestoreCriteria built from
 * the stored criteria and root context. getPPRCriteria and getSelectExpression read the widgets
 * back into a new criteria, and the Save and Count buttons reuse that same criteria.
 */
namespace com.quavanex.PPRNUIQuery.criteria {
    using System;
    using java.lang;
    using com.quavanex.catjdialog;
    using com.quavanex.PPRNBbase.exception;
    using com.quavanex.PPRNBbase.interfaces;
    using com.quavanex.PPRNBregistry.dialog;
    using com.quavanex.PPRNBregistry.adapter;
    using com.quavanex.PPRNBbase.query;
    using com.quavanex.PPRNBbase.utils;
    using java.io;
    using com.quavanex.PPRNPEWS.process.form.interfaces;
    using com.quavanex.pprgenericws;
    using com.quavanex.PPRNUIQuery.persistency;

    using com.quavanex.PPRNBregistry.action.interfaces;
    using com.quavanex.PPRNBregistry.action.defaultkit;
    using com.quavanex.catjsystem;
    using java.text;
    using com.ms.vjsharp.cor;
    using com.ms.vjsharp.lang;


    [JavaInterfaces("1;com/quavanex/PPRNPEWS/process/form/interfaces/ValidateFormItf;")]
    public class CriteriaZoneComponent : PPRWidgetDialog, ValidateFormItf {
        /// <summary>
        /// The panel whose visibility is switched off during the adapter check and back on when the
        /// check succeeds.
        /// </summary>
        public CATFrame _frame;
        public CATComboBox _cbEnvironment;
        public CATComboBox _cbType;
        public CATTextField _tfCriteria;
        public CATLabel _lblContext;
        public CATTextField _tfContext;
        public CATButton _btCount;
        public CATButton _btSave;
        public CATWebPartFrame _wpfCount;
        public CATLabel _lblCount;
        /// <summary>
        /// Adapter ID, set through setAdapterID. It is the only adapter checked by activate and is
        /// copied into every criteria, the save form and the count request.
        /// </summary>
        private string _adapter;
        /// <summary>
        /// Criteria to restore. It is set by setPersistentID or setSelectExpression and read only
        /// by initSearchPanel, so it must be set before activate's check succeeds to have any
        /// effect.
        /// </summary>
        private PPRCriteria _previousCriteria;
        /// <summary>
        /// Optional root context. When it is null, the context label and field are hidden and built
        /// criteria get no context.
        /// </summary>
        private PPRCriteriaContext _rootContext;
        /// <summary>
        /// Drives the Save button visibility in initSearchPanel, and defaults to true. It is set as
        /// a string through setPersistable.
        /// </summary>
        private bool _isPersistable;
        /// <summary>
        /// Filter passed to getTypeList whenever the type combo is filled. Null means no filter is
        /// given.
        /// </summary>
        private string _typeFilter;
        /// <summary>
        /// Drives the Count button visibility in initSearchPanel, and defaults to true.
        /// </summary>
        private bool _isCountVisible;
        /// <summary>
        /// Parameterless form that does not pass a parent to the base class or check a license. Its
        /// field defaults match the widget constructor.
        /// </summary>
        public CriteriaZoneComponent() {
            _adapter = null;
            _previousCriteria = null;
            _rootContext = null;
            _isPersistable = true;
            _typeFilter = null;
            _isCountVisible = true;
            if (PPRRestoreCriteria._trace.isTracing(1)) PPRRestoreCriteria._trace.traceText("CriteriaZoneComponent simple controler");
        }
        /// <summary>
        /// Widget form: registers with the parent under "SimpleCriteriaForm", sets the same
        /// defaults as the other constructor, then runs the parent's product license check.
        /// </summary>
        public CriteriaZoneComponent(CATDialog iParent, string iName)
            : base(iParent, iName, "SimpleCriteriaForm") {
            _adapter = null;
            _previousCriteria = null;
            _rootContext = null;
            _isPersistable = true;
            _typeFilter = null;
            _isCountVisible = true;
            if (PPRRestoreCriteria._trace.isTracing(1)) PPRRestoreCriteria._trace.traceText("CriteriaZoneComponent Constructed as a widget");
            iParent.checkProductLicense("W3N.prd");
        }
        /// <summary>
        /// The callbacks are named by string, so renaming onAfterInitAdaptersOK or
        /// onAfterInitAdaptersKO would silently break the link. The panel stays hidden until the OK
        /// callback runs.
        /// </summary>
        public override void activate() {
            if (PPRRestoreCriteria._trace.isTracing(1)) PPRRestoreCriteria._trace.traceText(new StringBuffer().append("activate CriteriaZoneComponent adapter").append(_adapter).ToString());

            setSearchPanelVisibility(false);
            string[] adapters;
            AdapterServices adapterServices;
            // One-element list. If setAdapterID was never called, the list holds a null entry.
            string[] list = new string[1];
            list[0] = _adapter;
            adapters = list;
            adapterServices = new AdapterServices();
            adapterServices.checkAndInitAdapters(this, adapters, "onAfterInitAdaptersOK", "onAfterInitAdaptersKO");
        }
        public virtual void setSearchPanelVisibility(bool iVisibility) => _frame.setVisibility(iVisibility);
        public virtual void onAfterInitAdaptersOK(string[] adapters) {
            CriteriaZoneComponent self = this;
            self.setSearchPanelVisibility(true);
            self.initSearchPanel();
        }
        /// <summary>
        /// An error box appears only when an exception is given, and its parameter 1 is the first
        /// adapter when the list is non-empty. The widget is closed through
        /// processCloseNotification in every case.
        /// </summary>
        public virtual void onAfterInitAdaptersKO(string[] adapters, CATPPRCtrlError ex) {
            if (ex != null) {
                CATPPRWidgetError pwe = new CATPPRWidgetError(ex, "PPRNUIQuery", "check_error");
                if (adapters != null && adapters.Length > 0) pwe.setParameter(1, adapters[0]);
                CATDocumentManager.getDocumentManager(_cbEnvironment).errorBox(pwe, "PPRNUIQuery", 2);
            }
            processCloseNotification(_cbEnvironment.getSession());
        }
        public override string getCtrlName() => "Criteriazone";
        public virtual void setAdapterID(string adapterID) {
            if (PPRRestoreCriteria._trace.isTracing(1)) PPRRestoreCriteria._trace.traceText(new StringBuffer().append("CriteriaZoneComponent setAdapterID").append(adapterID).ToString());
            _adapter = adapterID;
        }
        public virtual string getAdapterID() => _adapter;
        public virtual void setPersistentID(string persistentId) {
            if (PPRRestoreCriteria._trace.isTracing(1)) PPRRestoreCriteria._trace.traceText(new StringBuffer().append("CriteriaZoneComponent setPersistentID(").append(persistentId).append(")").ToString());
            if (persistentId != null) {
                // A lookup that returns null keeps any criteria stored earlier, and a null ID does
                // nothing.
                PPRCriteria crit = PPRRestoreCriteria.getCriteriaFromPersistentID(_frame.getSession(), persistentId);
                if (crit != null) _previousCriteria = crit;
            }
        }
        /// <summary>
        /// Returns null every time; the persistent ID is not kept after setPersistentID.
        /// </summary>
        public virtual string getPersistentID() => null;
        /// <summary>
        /// Builds fresh criteria from the widgets and wraps their XML form in a SelectExpression.
        /// </summary>
        public virtual SelectExpression getSelectExpression() {
            SelectExpression select = null;
            PPRCriteria crit2 = getPPRCriteria();
            if (PPRRestoreCriteria._trace.isTracing(1)) PPRRestoreCriteria._trace.traceText(new StringBuffer().append("getSelectExpression : ").append(crit2).ToString());
            select = new SelectExpression(PPRCriteria.getXmlApplication().getXml(crit2, false));
            return select;
        }
        /// <summary>
        /// Each call builds new criteria from the current widget state, so edits made after a
        /// restore are included. The type code 1 here matches QueryType=1 in the save form.
        /// </summary>
        public virtual PPRCriteria getPPRCriteria() {
            string environment = _cbEnvironment.getSelection();
            string type = _cbType.getSelection();
            // The search text is only trimmed; an empty result is rejected later by onNextButton,
            // not here.
            string lowercaseSearchString = StringImpl.trim(_tfCriteria.getText());
            PPRCriteria criteria = new PPRCriteria(1);
            criteria.setAdapter(_adapter);
            criteria.setEnvironment(environment);
            criteria.setTypeName(type);
            criteria.setSearchString(lowercaseSearchString);
            if (_rootContext != null) {
                // Only the root string is copied into a new context for the criteria.
                PPRCriteriaContext context = new PPRCriteriaContext(_rootContext.getRoot());
                criteria.addContext(context);
            }
            return criteria;
        }
        public override ActionDescription[] getSupportedActions() => null;
        /// <summary>
        /// Parses the XML value back into the criteria to restore; a null expression changes
        /// nothing.
        /// </summary>
        public virtual void setSelectExpression(SelectExpression selectExpression) {
            if (selectExpression != null) _previousCriteria = PPRCriteria.readCriteria(new StringReader(selectExpression.getValue()));
        }
        public virtual string getRootContext() => _rootContext != null ? _rootContext.getRoot() : null;
        /// <summary>
        /// A null value clears the context and hides its label and field; otherwise the field shows
        /// the context's root label.
        /// </summary>
        public virtual void setRootContext(string rootContext) {
            CriteriaZoneComponent self = this;
            if (PPRRestoreCriteria._trace.isTracing(1)) PPRRestoreCriteria._trace.traceText(new StringBuffer().append("CriteriaZoneComponent setRootContext").append(rootContext).ToString());
            self._rootContext = rootContext != null ? new PPRCriteriaContext(rootContext) : null;
            self.displayRootContext();
        }
        private void initSearchPanel() {
            CriteriaZoneComponent self = this;
            if (PPRRestoreCriteria._trace.isTracing(1)) PPRRestoreCriteria._trace.traceText(new StringBuffer().append("initSearchPanel ").append(self._previousCriteria).ToString());

            // Combines the stored criteria and root context so the restore step can preselect
            // values in the widgets.
            PPRRestoreCriteria restoredCriteria = new PPRRestoreCriteria(_adapter, self._previousCriteria, self._rootContext, true);
            self.setRestoreCriteria(restoredCriteria);
            self._btSave.setVisibility(self._isPersistable);
            self._btCount.setVisibility(self._isCountVisible);
            self._wpfCount.setVisibility(false);
        }
        /// <summary>
        /// The environment is filled first because the type list depends on the selected
        /// environment. An access error in any step skips the rest, leaving text and root context
        /// unrestored, and shows an error box.
        /// </summary>
        private void setRestoreCriteria(PPRRestoreCriteria restoredCriteria) {
            CriteriaZoneComponent self = this;
            try {
                self.setEnvironmentList(restoredCriteria);
                self.setTextCriteria(restoredCriteria);
                self.setRootContext(restoredCriteria);
            }
            catch (CATPPRAccessError ex) {
                CATPPRAccessError accessEx;
                CATPPRAccessError ex2 = ex;
                accessEx = ex;
                CATDocumentManager.getDocumentManager(self._frame).errorBox(accessEx, "PPRNUIQuery", 2);
            }
        }
        [JavaThrownExceptions("1;com/quavanex/PPRNBbase/exception/CATPPRAccessError;")]
        private void setEnvironmentList(PPRRestoreCriteria restoredCriteria) {
            CriteriaZoneComponent self = this;
            PPRNLSStringArrayIF environmentList = restoredCriteria.getEnvironmentList(self._cbEnvironment.getSession());
            string environment = restoredCriteria.getEnvironment();
            // processComboBox returns the environment it ends up selecting, and that value, not
            // the stored one, picks the type list.
            string selectedEnvironment = restoredCriteria.processComboBox(self._cbEnvironment, environmentList, environment);
            self.setTypeListFor(selectedEnvironment, restoredCriteria);
        }
        [JavaThrownExceptions("1;com/quavanex/PPRNBbase/exception/CATPPRAccessError;")]
        private void setTypeListFor(string selectedEnvironment, PPRRestoreCriteria restoredCriteria) {
            if (PPRRestoreCriteria._trace.isTracing(1)) PPRRestoreCriteria._trace.traceText(new StringBuffer().append("CriteriaZoneComponent.setTypeListFor(").append(selectedEnvironment).append(")").ToString());
            PPRNLSStringArrayIF types = restoredCriteria.getTypeList(_cbType.getSession(), selectedEnvironment, _typeFilter);
            string type = restoredCriteria.getTypeName();
            restoredCriteria.processComboBox(_cbType, types, type);
        }
        /// <summary>
        /// The text field is overwritten only when the restore succeeded and gave non-null text;
        /// otherwise the current text stays.
        /// </summary>
        private void setTextCriteria(PPRRestoreCriteria restoredCriteria) {
            string searchString = restoredCriteria.getSearchString();
            if (restoredCriteria.isRestoreSuccessfull() && searchString != null) _tfCriteria.setText(searchString);
        }
        /// <summary>
        /// Replaces the root context with the one the restore yields, then redraws the context
        /// fields.
        /// </summary>
        private void setRootContext(PPRRestoreCriteria restoredCriteria) {
            CriteriaZoneComponent self = this;
            self._rootContext = restoredCriteria.getRootContext();
            self.displayRootContext();
        }
        private void displayRootContext() {
            if (_rootContext == null) {
                _lblContext.setVisibility(false);
                _tfContext.setVisibility(false);
            }
            else {
                _lblContext.setVisibility(true);
                _tfContext.setVisibility(true);
                _tfContext.setText(_rootContext.getRootLabel());
            }
        }
        /// <summary>
        /// Rebuilds the type list for the new environment with no stored criteria. It hides the
        /// count result, which belonged to the old selection; an access error shows a box, but the
        /// count is still hidden.
        /// </summary>
        public virtual void onSelectEnvironment(CATDialog iSource, CATNotification iNotification, object iData) {
            CriteriaZoneComponent self = this;
            string selectedEnvironment = _cbEnvironment.getSelection();
            PPRRestoreCriteria restoredCriteria = new PPRRestoreCriteria(_adapter, null, _rootContext, true);
            try {
                self.setTypeListFor(selectedEnvironment, restoredCriteria);
            }
            catch (CATPPRAccessError ex) {
                CATPPRAccessError accessEx;
                CATPPRAccessError ex2 = ex;
                accessEx = ex;
                CATDocumentManager.getDocumentManager(iSource).errorBox(accessEx, "PPRNUIQuery", 2);
            }
            _wpfCount.setVisibility(false);
        }
        /// <summary>
        /// Any type change hides the count result, since it may no longer match.
        /// </summary>
        public virtual void onSelectType(CATDialog iSource, CATNotification iNotification, object iData) => _wpfCount.setVisibility(false);
        public virtual bool onCancelButton() => true;
        /// <summary>
        /// Checks environment, then type, then trimmed text, and shows an error box only for the
        /// first gap found. It returns false on a gap, which also blocks onButtonCount.
        /// </summary>
        public virtual bool onNextButton() {
            bool ret = true;
            string selectedEnvironment = _cbEnvironment.getSelection();
            string selectedType = _cbType.getSelection();
            string lowercaseSearchString = StringImpl.trim(_tfCriteria.getText());
            if (selectedEnvironment == null) {
                CATPPRWidgetError re = new CATPPRWidgetError("PPRNUIQuery", "no_env_error");
                CATDocumentManager.getDocumentManager(_cbEnvironment).errorBox(re, "PPRNUIQuery", 0);
                ret = false;
            }
            else if (selectedType == null) {
                CATPPRWidgetError re2 = new CATPPRWidgetError("PPRNUIQuery", "no_type_error");
                CATDocumentManager.getDocumentManager(_cbType).errorBox(re2, "PPRNUIQuery", 0);
                ret = false;
            }
            else if (StringImpl.length(lowercaseSearchString) == 0) {
                CATPPRWidgetError re3 = new CATPPRWidgetError("PPRNUIQuery", "no_criteria_error");
                CATDocumentManager.getDocumentManager(_tfCriteria).errorBox(re3, "PPRNUIQuery", 0);
                ret = false;
            }
            return ret;
        }
        public virtual bool onPreviousButton() => true;
        /// <summary>
        /// Registers the current criteria under the widget ID, then stacks the save form with
        /// slash-separated parameters. For adapter "A" the string is
        /// "Action=Save/AdapterID=A/QueryType=1/RegisterId=" plus the encoded widget ID.
        /// </summary>
        public virtual void onButtonSave(CATDialog iSource, CATNotification iNotification, object iData) {
            PPRPersistencyQueryController.register(getWidgetID(), getPPRCriteria());
            StringBuffer queryForm = new StringBuffer("");
            queryForm.append("Action=Save");
            queryForm.append(new StringBuffer().append("/AdapterID=").append(_adapter).ToString());
            queryForm.append(new StringBuffer().append("/QueryType=").append(1).ToString());
            queryForm.append(new StringBuffer().append("/RegisterId=").append(EncodeDecodeString.encode(getWidgetID())).ToString());
            CATDocumentManager.getDocumentManager(_btSave).stack("PPRPersistencyQueryForm", queryForm.ToString());
        }
        /// <summary>
        /// The count starts at -1, which marks failure. After an access error, the box is shown and
        /// the label reads "Count Failed." by default; a count of 3 for text "pump" shows "3
        /// object(s) found matching pump." with the default pattern.
        /// </summary>
        public virtual void onButtonCount(CATDialog iSource, CATNotification iNotification, object iData) {
            if (onNextButton()) {
                int count = -1;
                CATPPRAccessError accessEx;
                object[] args;
                try {
                    count = PPRRestoreCriteria.getQueryObjectsCount(iSource.getSession(), _adapter, getPPRCriteria());
                }
                catch (CATPPRAccessError ex) {
                    CATPPRAccessError ex3 = ex;
                    accessEx = ex;
                    CATDocumentManager.getDocumentManager(iSource).errorBox(accessEx, "PPRNUIQuery", 2);
                }
                _wpfCount.setVisibility(true);
                if (count == -1) _lblCount.setTitle(_lblCount.getNLS("ResKO", "Count Failed.")); else {
                    object[] values = new object[2];
                    values[0] = Integer.toString(count);
                    values[1] = StringImpl.trim(_tfCriteria.getText());
                    args = values;
                    _lblCount.setTitle(MessageFormat.format(_lblCount.getNLS("ResOK", "{0} object(s) found matching {1}."), args));
                }
            }
        }
        /// <summary>
        /// Options travel as "true"/"false" strings. Boolean.valueOf gives true only for "true",
        /// ignoring case, so null or any other text turns the option off.
        /// </summary>
        public virtual string getPersistable() => new StringBuffer().append("").append(_isPersistable).ToString();
        public virtual void setPersistable(string isPersistable) => _isPersistable = java.lang.Boolean.valueOf(isPersistable).booleanValue();
        public virtual string getTypeFilter() => _typeFilter;
        public virtual void setTypeFilter(string typeFilter) => _typeFilter = typeFilter;
        public virtual string getCountVisible() => new StringBuffer().append("").append(_isCountVisible).ToString();
        public virtual void setCountVisible(string isCountVisible) => _isCountVisible = java.lang.Boolean.valueOf(isCountVisible).booleanValue();
        /// <summary>
        /// The result of ObjectImpl.clone is discarded; the copy returned is the one from
        /// base.MemberwiseClone.
        /// </summary>
        [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        [JavaFlags(4227077)]
        public override object MemberwiseClone() {
            ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }
    }
}
