/*
 * A dialog widget for building a simple list query: the user picks an environment, then a type,
 * then fills attribute conditions in a table, and the widget turns these choices into a criteria
 * object. On its first activation it hides its panel, creates the table model and asks the adapter
 * services to initialize the adapter. That request ends in one of two callbacks:
 * onAfterInitAdaptersOK fills the panel from any previously restored criteria, and
 * onAfterInitAdaptersKO shows an error and closes. Filling runs as a cascade, environment list to
 * type list to attribute table, and the selection callbacks rerun only the later stages. The
 * criteria built by getPPRCriteria are used for the XML select expression, for validation, for
 * saving and for counting. The string-valued settings for saving, count visibility and type filter
 * are read when the panel is filled, so they take effect only if set before the first activation.
 */
using System;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.util;
using com.ms.com;
namespace com.quavanex.PPRNUIQuery.criteria{
    [JavaInterfaces("1;com/quavanex/PPRNPEWS/process/form/interfaces/ValidateFormItf;")]
    public class PPRSimpleListCriteriaZoneComponent : PPRNBregistry.dialog.PPRWidgetDialog, PPRNPEWS.process.form.interfaces.ValidateFormItf
    {
        public catjdialog.CATFrame _frame;
        public catjdialog.CATComboBox _cbEnvironment;
        public catjdialog.CATComboBox _cbType;
        public catjdialog.CATFrame _frameAttributes;
        public catjdialog.CATTable _tableAttributes;
        public catjdialog.CATLabel _lblContext;
        public catjdialog.CATTextField _tfContext;
        public catjdialog.CATButton _btCount;
        public catjdialog.CATButton _btSave;
        public catjdialog.CATWebPartFrame _wpfCount;
        public catjdialog.CATLabel _lblCount;
        
        private string _adapter;
        /// <summary>
        /// Makes activate do its setup only once; it is false after construction, and the
        /// constructor without arguments leaves it at the bool default of false.
        /// </summary>
        private bool _hasBeenInit;
        
        /// <summary>
        /// Saved criteria from setPersistentID or setSelectExpression. Only initSearchPanel reads
        /// it, so a value set after the panel has been filled does not change what is shown.
        /// </summary>
        private PPRNBbase.query.PPRCriteria _previousCriteria;
        /// <summary>
        /// Optional root that every built criteria is scoped to; when it is null, the context label
        /// and field are hidden.
        /// </summary>
        private PPRNBbase.query.PPRCriteriaContext _rootContext = null;
    	/// <summary>
    	/// Stays null until activate runs. getPPRCriteria and the attribute-table steps dereference
    	/// it, so they need activation first.
    	/// </summary>
    	private PPRSimpleListCriteriaTableModel _tableModel;
        
        private bool _isPersistable  = true;
        private string _typeFilter = null;
        private bool _isCountVisible = true;
        
        public PPRSimpleListCriteriaZoneComponent()
        {
        }
		
		
        
        /// <summary>
        /// The parent dialog's checkProductLicense is called here, before any panel setup.
        /// </summary>
        public PPRSimpleListCriteriaZoneComponent(catjdialog.CATDialog iParent, String iName) : base(iParent, iName, "PPRSimpleListCriteriaForm")
        {
            if (PPRRestoreCriteria._trace.isTracing(1)) PPRRestoreCriteria._trace.traceText("PPRSimpleListCriteriaForm Constructed as a widget");
            iParent.checkProductLicense("W3N.prd");
            _hasBeenInit = false;
        }
		
        
        
        #region Overriden methods
        public override void activate()
        {
            if (PPRRestoreCriteria._trace.isTracing(1)) PPRRestoreCriteria._trace.traceText("activate PPRSimpleListCriteriaForm adapter" + _adapter);
            if (!_hasBeenInit)
            {
                _hasBeenInit = true;
                // The panel stays hidden until adapter initialization succeeds; only
                // onAfterInitAdaptersOK shows it again.
                setSearchPanelVisibility(false);
                _tableModel = new PPRSimpleListCriteriaTableModel(_tableAttributes);
                _tableAttributes.setKeyModel(_tableModel);
                if (PPRRestoreCriteria._trace.isTracing(1)) PPRRestoreCriteria._trace.traceText("start adapter:" + _adapter);
                String[] adapters = new String[] { _adapter };
                PPRNBregistry.adapter.AdapterServices services = new PPRNBregistry.adapter.AdapterServices();
                // The success and failure callbacks are passed by method name and are invoked on
                // this object, so renaming either method breaks this call.
                services.checkAndInitAdapters(this, adapters, "onAfterInitAdaptersOK", "onAfterInitAdaptersKO");
            }
        }
        #endregion
		
        
        public virtual void setSearchPanelVisibility(bool iVisibility) => _frame.setVisibility(iVisibility);
        public virtual void onAfterInitAdaptersOK(String[] adapters)
        {
            setSearchPanelVisibility(true);
            initSearchPanel();
        }
        
        /// <summary>
        /// When e is null no error box is shown, but the widget is still closed. When adapters is
        /// non-empty, the first adapter ID is passed into the message as parameter 1.
        /// </summary>
        public virtual void onAfterInitAdaptersKO(String[] adapters, PPRNBbase.exception.CATPPRCtrlError e)
        {
            if (e != null)
            {
                PPRNBbase.exception.CATPPRWidgetError error = new PPRNBbase.exception.CATPPRWidgetError(e, "PPRNUIQuery", "check_error");
                if (adapters != null && adapters.Length > 0) error.setParameter(1, adapters[0]);
                catjdialog.CATDocumentManager.getDocumentManager(_cbEnvironment).errorBox(error, "PPRNUIQuery", 2);
            }
            processCloseNotification(_cbEnvironment.getSession());
        }
        
        public override String getCtrlName() => "Criteriazone";
      	
		
        
      	
        #region PPRIdentifiable inherited methods ======================
        /// <summary>
        /// Updates the table model only if it already exists. Before activation, the adapter is
        /// passed in later through setAttributesFor and the criteria builder, which both read
        /// _adapter.
        /// </summary>
        public virtual  void setAdapterID(String adapterID)
        {
            if (PPRRestoreCriteria._trace.isTracing(1)) PPRRestoreCriteria._trace.traceText("PPRSimpleListCriteriaForm setAdapterID=" + adapterID);
            _adapter = adapterID;
            if (_tableModel != null) _tableModel.setAdapter(_adapter);
        }
        
        public virtual  String getAdapterID() => _adapter;
        
        /// <summary>
        /// Keeps the earlier _previousCriteria when persistentId is null or no criteria can be
        /// resolved for it, so a failed lookup does not clear a restored selection.
        /// </summary>
        public virtual  void setPersistentID(String persistentId)
        {
            if (PPRRestoreCriteria._trace.isTracing(1)) PPRRestoreCriteria._trace.traceText("PPRSimpleListCriteriaForm setPersistentID(" + persistentId + ")");
            if (persistentId != null)
            {
                PPRNBbase.query.PPRCriteria criteria = PPRRestoreCriteria.getCriteriaFromPersistentID(_frame.getSession(), persistentId);
                if (criteria != null) _previousCriteria = criteria;
            }
        }

        /// <summary>
        /// Always returns null; setPersistentID loads criteria but this getter never reports an ID
        /// back.
        /// </summary>
        public virtual  String getPersistentID() => null;
        #endregion
        
        /// <summary>
        /// Builds fresh criteria from the current UI state on every call and wraps their XML form;
        /// setSelectExpression reads this form back.
        /// </summary>
        public virtual  pprgenericws.SelectExpression getSelectExpression()
        {
            pprgenericws.SelectExpression selectExpression = null;
            PPRNBbase.query.PPRCriteria criteria = getPPRCriteria();
            if (PPRRestoreCriteria._trace.isTracing(1)) PPRRestoreCriteria._trace.traceText("getSelectExpression : " + criteria);
            selectExpression = new pprgenericws.SelectExpression(PPRNBbase.query.PPRCriteria.getXmlApplication().getXml(criteria, false));
            return selectExpression;
        }
        
        /// <summary>
        /// Reads the two combo selections, which may be null, and lets the table model add its
        /// conditions, joined with AND. The root context is copied into a new context object from
        /// its root string, so the stored _rootContext is not attached to the criteria.
        /// </summary>
        public virtual  PPRNBbase.query.PPRCriteria getPPRCriteria()
        {
            String environment = _cbEnvironment.getSelection();
            String type = _cbType.getSelection();
            // The same value 4 is sent as QueryType in the save parameters.
            PPRNBbase.query.PPRCriteria criteria = new PPRNBbase.query.PPRCriteria(4);
            criteria.setAdapter(_adapter);
            criteria.setEnvironment(environment);
            criteria.setTypeName(type);
            _tableModel.addPPRCriteriaConditions(criteria);
            criteria.setMultiOperator("AND");
            if (_rootContext != null)
            {
                PPRNBbase.query.PPRCriteriaContext context = new PPRNBbase.query.PPRCriteriaContext(_rootContext.getRoot());
                criteria.addContext(context);
            }
            return criteria;
        }
    	
           
        public override PPRNBregistry.action.interfaces.ActionDescription[] getSupportedActions() => null;

    	
        
        public virtual  void setSelectExpression(pprgenericws.SelectExpression selectExpression)
        {
            // A null expression leaves _previousCriteria unchanged; otherwise the XML text is
            // parsed into the criteria that initSearchPanel will restore.
            if (selectExpression != null) _previousCriteria = PPRNBbase.query.PPRCriteria.readCriteria(new java.io.StringReader(selectExpression.getValue()));
        }
		
	    public virtual  String getRootContext() => _rootContext != null ? _rootContext.getRoot() : null;
     
        public virtual  void setRootContext(String rootContext)
        {
            // A null argument clears the context and hides its label and field through
            // displayRootContext.
            _rootContext = rootContext != null ? new PPRNBbase.query.PPRCriteriaContext(rootContext) : null;
            displayRootContext();
        }
		
		
        #region Private methods =========================
         void initSearchPanel()
        {
            if (PPRRestoreCriteria._trace.isTracing(1)) PPRRestoreCriteria._trace.traceText("initSearchPanel " + _previousCriteria);
            // Restores the UI from _previousCriteria, which may be null, and from the current root
            // context.
            PPRRestoreCriteria restoredCriteria = new PPRRestoreCriteria(_adapter, _previousCriteria, _rootContext, true);
            setRestoreCriteria(restoredCriteria);
            // These visibility settings come from the string properties, which is why they must be
            // set before the first activation.
            _btSave.setVisibility(_isPersistable);
            _btCount.setVisibility(_isCountVisible);
            // Any earlier count result is hidden because the criteria have just been rebuilt.
            _wpfCount.setVisibility(false);
        }
  
         /// <summary>
         /// If the environment, type or attribute stage throws an access error, the error is shown
         /// and setRootContext is skipped. The later cascade stages do not run either.
         /// </summary>
         void setRestoreCriteria(PPRRestoreCriteria restoredCriteria)
        {
            try
            {
                setEnvironmentList(restoredCriteria);
                setRootContext(restoredCriteria);
            }
            catch (PPRNBbase.exception.CATPPRAccessError e)
            {
                catjdialog.CATDocumentManager.getDocumentManager(_frame).errorBox(e, "PPRNUIQuery", 2);
            }
        }  
        
        [JavaThrownExceptions("1;com/quavanex/PPRNBbase/exception/CATPPRAccessError;")]
         void setEnvironmentList(PPRRestoreCriteria restoredCriteria)
        {
            PPRNBbase.interfaces.PPRNLSStringArrayIF environments = restoredCriteria.getEnvironmentList(_cbEnvironment.getSession());
            String environment = restoredCriteria.getEnvironment();
            // Fills the combo with the environments and returns the selected entry; that
            // selection, which may be null, drives the type stage.
            String selectedEnvironment = restoredCriteria.processComboBox(_cbEnvironment, environments, environment);
            setTypeListFor(selectedEnvironment, restoredCriteria);
        }  
        
        [JavaThrownExceptions("1;com/quavanex/PPRNBbase/exception/CATPPRAccessError;")]
         void setTypeListFor(String selectedEnvironment, PPRRestoreCriteria restoredCriteria)
        {
            if (PPRRestoreCriteria._trace.isTracing(1)) PPRRestoreCriteria._trace.traceText("setTypeListFor selectedEnvironment:" + selectedEnvironment);
            // The type list is narrowed by _typeFilter, which may be null.
            PPRNBbase.interfaces.PPRNLSStringArrayIF types = restoredCriteria.getTypeList(_cbType.getSession(), selectedEnvironment, _typeFilter);
            String typeName = restoredCriteria.getTypeName();
            String selectedType = restoredCriteria.processComboBox(_cbType, types, typeName);
            setAttributeListFor(selectedEnvironment, selectedType, restoredCriteria);
        }

         [JavaThrownExceptions("1;com/quavanex/PPRNBbase/exception/CATPPRAccessError;")]
         void setAttributeListFor(String selectedEnvironment, String selectedType, PPRRestoreCriteria restoredCriteria)
        {
            if (PPRRestoreCriteria._trace.isTracing(1)) PPRRestoreCriteria._trace.traceText("setAttributeListFor selectedType:" + selectedType);
            // Attribute rows depend on both selections, so this runs again whenever either combo
            // changes.
            _tableModel.setAttributesFor(_adapter, selectedEnvironment, selectedType, restoredCriteria);
            // The table scrolls back to the first row before refreshing, so a shorter new list is
            // not shown from an old scroll position.
            _tableAttributes.setFirstLine(0);
            _tableModel.refreshContent();
        }
    	
         void setRootContext(PPRRestoreCriteria restoredCriteria)
        {
            // Unlike the string overload, this takes the context from the restore object, which
            // may replace a root set earlier through setRootContext.
            _rootContext = restoredCriteria.getRootContext();
            displayRootContext();
        }
      
         void displayRootContext()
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
        #endregion

		
        #region CallBacks =========================
        public virtual  void onSelectEnvironment(catjdialog.CATDialog iSource, catjdialog.CATNotification iNotification, Object iData)
        {
            String selectedEnvironment = _cbEnvironment.getSelection();
            // Passes null criteria, so the new type list and attributes are filled without values
            // restored from saved criteria. The current root context is kept.
            PPRRestoreCriteria restoredCriteria = new PPRRestoreCriteria(_adapter, null, _rootContext, true);
            try
            {
                setTypeListFor(selectedEnvironment, restoredCriteria);
            }
            catch (PPRNBbase.exception.CATPPRAccessError e)
            {
                catjdialog.CATDocumentManager.getDocumentManager(iSource).errorBox(e, "PPRNUIQuery", 2);
            }
            // A count shown for the old environment no longer matches, so it is hidden.
            _wpfCount.setVisibility(false);
        }
        
        public virtual  void onSelectType(catjdialog.CATDialog iSource, catjdialog.CATNotification iNotification, Object iData) 
        {
            String selectedEnvironment = _cbEnvironment.getSelection();
            String selectedType = _cbType.getSelection();
            PPRRestoreCriteria restoredCriteria = new PPRRestoreCriteria(_adapter, null, _rootContext, true);
            try
            {
                setAttributeListFor(selectedEnvironment, selectedType, restoredCriteria);
            }
            catch (PPRNBbase.exception.CATPPRAccessError e)
            {
                catjdialog.CATDocumentManager.getDocumentManager(iSource).errorBox(e, "PPRNUIQuery", 2);
            }
            _wpfCount.setVisibility(false);
        }
      
        /// <summary>
        /// Editing any cell makes the displayed count stale.
        /// </summary>
        public virtual  void onCellChangedNotification(catjdialog.CATDialog iSource, catjdialog.CATNotification iNotification, Object iData) => _wpfCount.setVisibility(false);
        #endregion
        
        #region Interface ValidateFormItf ===============================     
        public virtual  bool onCancelButton() => true;
        
        
        /// <summary>
        /// Builds and optimizes the criteria before any check, then tests environment, type and
        /// condition count in that order; only the first failure is reported. For example, with no
        /// environment and no conditions, only no_env_error appears. The condition count is read
        /// after optimize runs.
        /// </summary>
        public virtual  bool onNextButton()
        {
            bool isValid = true;
            String selectedEnvironment = _cbEnvironment.getSelection();
            String selectedType = _cbType.getSelection();
            PPRNBbase.query.PPRCriteria criteria = getPPRCriteria();
            criteria.optimize();
            if (selectedEnvironment == null)
            {
                PPRNBbase.exception.CATPPRWidgetError error = new PPRNBbase.exception.CATPPRWidgetError("PPRNUIQuery", "no_env_error");
                catjdialog.CATDocumentManager.getDocumentManager(_cbEnvironment).errorBox(error, "PPRNUIQuery", 0);
                isValid = false;
            }
            else if (selectedType == null)
            {
                PPRNBbase.exception.CATPPRWidgetError error = new PPRNBbase.exception.CATPPRWidgetError("PPRNUIQuery", "no_type_error");
                catjdialog.CATDocumentManager.getDocumentManager(_cbType).errorBox(error, "PPRNUIQuery", 0);
                isValid = false;
            }
            else if (criteria.getNumConditions() == 0)
            {
                PPRNBbase.exception.CATPPRWidgetError error = new PPRNBbase.exception.CATPPRWidgetError("PPRNUIQuery", "no_condition_error");
                catjdialog.CATDocumentManager.getDocumentManager(_frameAttributes).errorBox(error, "PPRNUIQuery", 0);
                isValid = false;
            }
            return isValid;
        }
        
        public virtual  bool onPreviousButton() => true;
        #endregion
        
        #region IHM buttons callbacks ===============================
        /// <summary>
        /// Registers the current criteria under this widget's ID, then stacks the persistency form
        /// with slash-separated parameters. For adapter A and widget ID w, the text is
        /// Action=Save/AdapterID=A/QueryType=4/RegisterId= followed by w encoded.
        /// </summary>
        public virtual void onButtonSave(catjdialog.CATDialog iSource, catjdialog.CATNotification iNotification, Object iData)
        {
            PPRNUIQuery.persistency.PPRPersistencyQueryController.register(getWidgetID(), getPPRCriteria());
            java.lang.StringBuffer parameters = new java.lang.StringBuffer("");
            parameters.append("Action=Save");
            parameters.append("/AdapterID=").append(_adapter);
            parameters.append("/QueryType=").append(4);
            parameters.append("/RegisterId=").append(PPRNBbase.utils.EncodeDecodeString.encode(getWidgetID()));
            catjdialog.CATDocumentManager.getDocumentManager(_btSave).stack("PPRPersistencyQueryForm", parameters.ToString());
        }
        
        public virtual  void onButtonCount(catjdialog.CATDialog iSource, catjdialog.CATNotification iNotification, Object iData)
        {
            // Reuses validation, so an invalid form shows its error box and no count is made.
            if (onNextButton())
            {
                // -1 marks failure. After an access error the failure message is shown; a -1
                // returned by the count call is reported the same way.
                int count = -1;
                try
                {
                    count = PPRRestoreCriteria.getQueryObjectsCount(iSource.getSession(), _adapter, getPPRCriteria());
                }
                catch (PPRNBbase.exception.CATPPRAccessError e)
                {
                    catjdialog.CATDocumentManager.getDocumentManager(iSource).errorBox(e, "PPRNUIQuery", 2);
                }
                // The count frame is shown after validation passes, including when the count
                // failed.
                _wpfCount.setVisibility(true);
                if (count == -1)
                {
                    // Reads the localized text under ResKO and uses the given English text as the
                    // default.
                    _lblCount.setTitle(_lblCount.getNLS("ResKO", "Count Failed."));
                }
                else
                {
                    // The count is formatted as a string before it is placed into the message, with the type searched.
                    Object[] arguments = new Object[] { java.lang.Integer.toString(count), _cbType.getSelection() };
                    // With count 12 and type Part selected, the default pattern gives "12
                    // object(s) found matching Part.".
                    _lblCount.setTitle(java.text.MessageFormat.format(_lblCount.getNLS("ResOK", "{0} object(s) found matching {1}."), arguments));
                }
            }
        }
        #endregion
      
        #region IDL methods
		/// <summary>
		/// Returns the lowercase text true or false.
		/// </summary>
		public virtual string getPersistable() => _isPersistable ? "true" : "false";
        /// <summary>
        /// Boolean.valueOf gives true only for the text true in any letter case; null or any other
        /// text gives false.
        /// </summary>
        public virtual void setPersistable(string isPersistable) => _isPersistable = java.lang.Boolean.valueOf(isPersistable).booleanValue();

		public virtual string getTypeFilter() => _typeFilter;
		
		public virtual void setTypeFilter(string typeFilter) => _typeFilter = typeFilter;
		
        public virtual string getCountVisible() => _isCountVisible ? "true" : "false";
        /// <summary>
        /// Parsed the same way as setPersistable; the result is read in initSearchPanel to show or
        /// hide the count button.
        /// </summary>
        public virtual void setCountVisible(string isCountVisible) => _isCountVisible = java.lang.Boolean.valueOf(isCountVisible).booleanValue();
        #endregion
        

        #region Cata like IL trick
        /// <summary>
        /// Calls ObjectImpl.clone on this, then returns the base member-wise copy.
        /// </summary>
        [JavaFlags(4227077)]
        [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        public override object MemberwiseClone()
        {
            ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }
        #endregion
        
        
    }
}
