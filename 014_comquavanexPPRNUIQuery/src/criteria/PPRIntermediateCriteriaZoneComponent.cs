/*
 * Drives a step-by-step query form: the user picks an environment, a type and attribute
 * conditions, which together become a PPRCriteria for an adapter. On its first activate() the form
 * hides its search panel and asks AdapterServices to initialise the adapter. On success, the
 * private set… methods fill the combo boxes in a cascade (environment, then type, then attributes,
 * operators and the operand editor, plus the condition table and AND/OR choice), seeded from a
 * previously stored criteria. The combo and button handlers rerun parts of that cascade, while
 * getPPRCriteria(), getSelectExpression() and the Count and Save handlers read the current state
 * back out.
 */
using System;
using com.quavanex.catjdialog;
using com.quavanex.PPRNBbase.attributes;
using com.quavanex.PPRNBbase.exception;
using com.quavanex.PPRNBbase.interfaces;
using com.quavanex.PPRNBbase.interfaces.implementation;
using com.quavanex.PPRNBbase.query;
using com.quavanex.PPRNBbase.utils;
using com.quavanex.PPRNBregistry.action.interfaces;
using com.quavanex.PPRNBregistry.adapter;
using com.quavanex.PPRNBregistry.dialog;
using com.quavanex.PPRNPEWS.process.form.interfaces;
using com.quavanex.PPRNUIQuery.persistency;
using com.quavanex.pprgenericws;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;

namespace com.quavanex.PPRNUIQuery.criteria
{
	/// <summary>
	/// Form component that also answers the wizard's Next, Previous and Cancel checks through
	/// ValidateFormItf; the three public-field controls and combos are read by the handlers below
	/// rather than held in a separate model.
	/// </summary>
	[JavaInterfaces("1;com/quavanex/PPRNPEWS/process/form/interfaces/ValidateFormItf;")]
	public class PPRIntermediateCriteriaZoneComponent : PPRWidgetDialog, ValidateFormItf
	{
		public CATFrame _frame;
		public CATComboBox _cbEnvironment;
		public CATComboBox _cbType;
		public CATComboBox _cbAttribute;
		public CATComboBox _cbOperator;
		public CATFrame _frameOperand;
		public CATTable _tableCriteria;
		public CATComboBox _cbMultiOperator;
		public CATLabel _lblContext;
		public CATTextField _tfContext;
		public CATButton _btCount;
		public CATButton _btSave;
		public CATWebPartFrame _wpfCount;
		public CATLabel _lblCount;
		/// <summary>
		/// Adapter identifier set through setAdapterID before activation; it is the one adapter
		/// initialised in activate() and is stamped on every criteria built here.
		/// </summary>
		private String _adapter = null;
		/// <summary>
		/// Guards activate() so that the model, view and adapter initialisation are built only on
		/// the first call; the constructor resets it to false.
		/// </summary>
		private bool _hasBeenInit = false;
		/// <summary>
		/// Created in activate(), so any handler that touches it before the first activation would
		/// dereference null.
		/// </summary>
		private PPRCriteriaTableModel _tableModel = null;
		/// <summary>
		/// Criteria to restore, set by setPersistentID or setSelectExpression; it is read only by
		/// initSearchPanel, so those setters take effect only if called before adapter
		/// initialisation completes.
		/// </summary>
		private PPRCriteria _previousCriteria = null;
		/// <summary>
		/// Optional root context; when non-null its label is shown in _tfContext and a copy is
		/// attached to each criteria from getPPRCriteria().
		/// </summary>
		private PPRCriteriaContext _rootContext = null;
		/// <summary>
		/// Controls the visibility of the Save button, applied once in initSearchPanel; it is
		/// exchanged as text through getPersistable and setPersistable.
		/// </summary>
		private bool _isPersistable = true;
		/// <summary>
		/// Passed unchanged to getTypeList to narrow the types offered for an environment.
		/// </summary>
		private String _typeFilter = null;
		/// <summary>
		/// Controls the visibility of the Count button, applied once in initSearchPanel; it is
		/// exchanged as text like _isPersistable.
		/// </summary>
		private bool _isCountVisible = true;
		/// <summary>
		/// Renders and reads the operand editor inside _frameOperand; it is created in activate().
		/// </summary>
		private PPRAttributesCriteriaView _attrView = null;

		public PPRIntermediateCriteriaZoneComponent() : base()
		{
		}

		public PPRIntermediateCriteriaZoneComponent(CATDialog iParent, String iName) : base(iParent, iName, "PPRIntermediateCriteriaForm")
		{
			// Trace output is built only when trace level 1 is enabled, so string concatenation
			// costs nothing otherwise; the same guard recurs throughout.
			if (PPRRestoreCriteria._trace.isTracing(1))
				PPRRestoreCriteria._trace.traceText("PPRIntermediateCriteriaForm Constructed as a widget");
			// Activation licence produit
			iParent.checkProductLicense("W3N.prd");
			// Ensures the first activate() performs the full initialisation.
			_hasBeenInit = false;
		}

		public override void activate()
		{
			if (PPRRestoreCriteria._trace.isTracing(1))
				PPRRestoreCriteria._trace.traceText("activate PPRIntermediateCriteriaForm adapter" + _adapter);
			// Later activations do nothing, so the combos keep whatever state the user left them
			// in.
			if (!_hasBeenInit)
			{
				_hasBeenInit = true;
				// The panel stays hidden until onAfterInitAdaptersOK reveals it, so the user
				// cannot edit before the adapter is ready.
				setSearchPanelVisibility(false);
				_attrView = new PPRAttributesCriteriaView();
				// The table model wraps _tableCriteria and serves as its key model, and it also
				// supplies the toolbar built from its contextual menu for no selected row (-1).
				_tableModel = new PPRCriteriaTableModel(_tableCriteria);
				_tableCriteria.setKeyModel(_tableModel);
				_tableCriteria.setToolbar(_tableModel.getContextualMenu(null, -1));
				String[] adaptersToLoad;
				AdapterServices adapterServices;
				adaptersToLoad = new String[] {_adapter};
				adapterServices = new AdapterServices();
				// Initialisation is asynchronous in effect: the two callback methods are named by
				// string, so renaming onAfterInitAdaptersOK or onAfterInitAdaptersKO requires
				// changing these strings too.
				adapterServices.checkAndInitAdapters(this, adaptersToLoad, "onAfterInitAdaptersOK", "onAfterInitAdaptersKO");
			}
			return ;
		}

		public virtual void setSearchPanelVisibility(bool iVisibility)
		{
			_frame.setVisibility(iVisibility);
		}

		public virtual void onAfterInitAdaptersOK(String[] adapters)
		{
			// Reveals the panel before filling it, so any error boxes raised during
			// initSearchPanel appear over a visible form.
			setSearchPanelVisibility(true);
			initSearchPanel();
		}

		public virtual void onAfterInitAdaptersKO(String[] adapters, CATPPRCtrlError e)
		{
			// The error box is shown only when an error object is supplied, but the form is closed
			// in both cases.
			if (e != null)
			{
				var aError = new CATPPRWidgetError(e, "PPRNUIQuery", "check_error");
				// The first adapter name, when there is one, fills parameter 1 of the check_error
				// message.
				if (adapters != null && adapters.Length > 0)
					aError.setParameter(1, adapters[0]);
				CATDocumentManager.getDocumentManager(_cbEnvironment).errorBox(aError, "PPRNUIQuery", 2);
			}
			// Closing goes through the session of a child combo, since the form itself has no
			// direct session reference here.
			processCloseNotification(_cbEnvironment.getSession());
		}

		public override String getCtrlName()
		{
			return "Criteriazone";
		}

		public virtual void setAdapterID(String adapterID)
		{
			if (PPRRestoreCriteria._trace.isTracing(1))
				PPRRestoreCriteria._trace.traceText("PPRIntermediateCriteriaForm setAdapterID=" + adapterID);
			_adapter = adapterID;
		}

		public virtual String getAdapterID()
		{
			return _adapter;
		}

		public virtual void setPersistentID(String persistentId)
		{
			if (PPRRestoreCriteria._trace.isTracing(1))
				PPRRestoreCriteria._trace.traceText("PPRIntermediateCriteriaForm setPersistentID(" + persistentId + ")");
			// A null id is ignored; an id that resolves to no criteria also leaves any earlier
			// _previousCriteria in place.
			if (persistentId != null)
			{
				PPRCriteria crit = PPRRestoreCriteria.getCriteriaFromPersistentID(_frame.getSession(), persistentId);
				if (crit != null)
					_previousCriteria = crit;
			}
		}

		public virtual String getPersistentID()
		{
			return null;
		}

		public virtual SelectExpression getSelectExpression()
		{
			SelectExpression selectExpression = null;
			PPRCriteria qc = getPPRCriteria();
			if (PPRRestoreCriteria._trace.isTracing(1))
				PPRRestoreCriteria._trace.traceText("getSelectExpression : " + qc);
			// The criteria is rebuilt from the current controls on each call and serialised to
			// XML, which becomes the expression's value.
			selectExpression = new SelectExpression(PPRCriteria.getXmlApplication().getXml(qc, false));
			return selectExpression;
		}

		public virtual PPRCriteria getPPRCriteria()
		{
			String environment = _cbEnvironment.getSelection();
			String type = _cbType.getSelection();
			// Works on a clone so that optimize() and the setters below do not alter the criteria
			// held by the table model.
			PPRCriteria crit = _tableModel.getCriteria().cloneCriteria();
			crit.optimize();
			crit.setAdapter(_adapter);
			crit.setEnvironment(environment);
			crit.setTypeName(_cbType.getSelection());
			crit.setMultiOperator(_cbMultiOperator.getSelection());
			if (_rootContext != null)
			{
				// A fresh context is built from the root string, so the returned criteria does not
				// share _rootContext with this form.
				PPRCriteriaContext context = new PPRCriteriaContext(_rootContext.getRoot());
				crit.addContext(context);
			}
			return crit;
		}

		public override ActionDescription[] getSupportedActions()
		{
			return null;
		}

		public virtual void setSelectExpression(SelectExpression selectExpression)
		{
			// A null expression is ignored; otherwise its value is parsed as criteria text and
			// kept for restoration at initialisation.
			if (selectExpression != null)
				_previousCriteria = PPRCriteria.readCriteria(new java.io.StringReader(selectExpression.getValue()));
		}

		public virtual String getRootContext()
		{
			return _rootContext != null ? _rootContext.getRoot() : null;
		}

		public virtual void setRootContext(String rootContext)
		{
			// A null root removes the context; either way the label and text field are shown or
			// hidden immediately.
			_rootContext = rootContext != null ? new PPRCriteriaContext(rootContext) : null;
			displayRootContext();
		}

		private void initSearchPanel()
		{
			if (PPRRestoreCriteria._trace.isTracing(1))
				PPRRestoreCriteria._trace.traceText("initSearchPanel " + _previousCriteria);
			// Seeds the whole cascade with the adapter, any stored criteria and the root context;
			// the final true argument is passed on to PPRRestoreCriteria, as in the combo
			// handlers.
			PPRRestoreCriteria restoredCriteria = new PPRRestoreCriteria(_adapter, _previousCriteria, _rootContext, true);
			setRestoreCriteria(restoredCriteria);
			_btSave.setVisibility(_isPersistable);
			_btCount.setVisibility(_isCountVisible);
			// The count result is always hidden at start, because no count has been run for the
			// restored state.
			_wpfCount.setVisibility(false);
		}

		private void setRestoreCriteria(PPRRestoreCriteria restoredCriteria)
		{
			// Any CATPPRAccessError in the cascade stops it at that point and is shown in an error
			// box; in that case setRootContext below is also skipped, so the previous root context
			// remains.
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
			PPRNLSStringArrayIF environmentList = restoredCriteria.getEnvironmentList(_cbEnvironment.getSession());
			String restoredEnvironment = restoredCriteria.getEnvironment();
			// processComboBox fills the combo from the list, tries to select the restored value
			// and returns the selection, which drives the next level of the cascade.
			String selectedEnvironment = restoredCriteria.processComboBox(_cbEnvironment, environmentList, restoredEnvironment);
			setTypeListFor(selectedEnvironment, restoredCriteria);
		}

		[JavaThrownExceptions("1;com/quavanex/PPRNBbase/exception/CATPPRAccessError;")]
		private void setTypeListFor(String selectedEnvironment, PPRRestoreCriteria restoredCriteria)
		{
			if (PPRRestoreCriteria._trace.isTracing(1))
				PPRRestoreCriteria._trace.traceText("setTypeListFor selectedEnvironment:" + selectedEnvironment);
			PPRNLSStringArrayIF typeList = restoredCriteria.getTypeList(_cbType.getSession(), selectedEnvironment, _typeFilter);
			String restoredType = restoredCriteria.getTypeName();
			String selectedType = restoredCriteria.processComboBox(_cbType, typeList, restoredType);
			// Attributes and the condition table both depend on the chosen environment and type;
			// attributes come first, and they also set up the operator and operand controls.
			setAttributeListFor(selectedEnvironment, selectedType, restoredCriteria);
			setConditionList(selectedEnvironment, selectedType, restoredCriteria);
		}

		[JavaThrownExceptions("1;com/quavanex/PPRNBbase/exception/CATPPRAccessError;")]
		private void setAttributeListFor(String selectedEnvironment, String selectedType, PPRRestoreCriteria restoredCriteria)
		{
			if (PPRRestoreCriteria._trace.isTracing(1))
				PPRRestoreCriteria._trace.traceText("setAttributeListFor selectedType:" + selectedType);
			PPRAttributesDefinitionIF attributesDefinition = restoredCriteria.getAttributesDefinition(_cbAttribute.getSession(),
			                                                                                          selectedEnvironment, selectedType, "QUERY");
			// Collects the attribute names into an array; when no definition is returned the array
			// is empty, so the combo is cleared instead of keeping stale entries.
			var attributeList = new java.util.Vector();
			if (attributesDefinition != null)
			{
				int i, n;
				n = attributesDefinition.getAttributesCount();
				for (i = 0; i < n; i++)
					attributeList.addElement(attributesDefinition.getAttributeName(i));

			}
			int length;
			length = attributeList.size();
			PPRNLSStringIF[] attributeArray;
			attributeArray = new PPRNLSStringIF[length];
			attributeList.copyInto(attributeArray);
			String selectedAttribute;
			// No attribute value is restored here; the conditions carry their own attributes and
			// are restored through the table model.
			selectedAttribute = restoredCriteria.processComboBox(_cbAttribute, attributeArray, (String)null);
			setOperatorListFor(selectedEnvironment, selectedType, selectedAttribute, restoredCriteria, null, null);
		}

		[JavaThrownExceptions("1;com/quavanex/PPRNBbase/exception/CATPPRAccessError;")]
		private void setOperatorListFor(String selectedEnvironment, String selectedType, String selectedAttribute, PPRRestoreCriteria restoredCriteria, String restoredOperator, String restoredOperand)
		{
			if (PPRRestoreCriteria._trace.isTracing(1))
				PPRRestoreCriteria._trace.traceText("setOperatorListFor selectedAttribute:" + selectedAttribute);
			PPRNLSStringArrayIF operatorList = null;
			PPRAttributesDefinitionIF attributesDefinition = restoredCriteria.getAttributesDefinition(_cbOperator.getSession(), selectedEnvironment, selectedType, "QUERY");
			// Stays -1 when there is no attribute or it is not found, in which case operatorList
			// stays null and the operator combo is filled from null.
			int numSelectedAttribute = -1;
			if (selectedAttribute != null && attributesDefinition != null)
			{
				numSelectedAttribute = PPRAttributes.getAttributeIndex(attributesDefinition, selectedAttribute);
				if (numSelectedAttribute != -1)
					operatorList = attributesDefinition.getAttributeOperators(numSelectedAttribute);
			}
			restoredCriteria.processComboBox(_cbOperator, operatorList, restoredOperator);
			// The attribute index tells the operand editor which attribute's value editor to
			// build; the restored operand is non-null only when editing an existing condition.
			setOperandEditor(selectedEnvironment, selectedType, numSelectedAttribute, restoredOperand, restoredCriteria);
		}

		private void clearFrame()
		{
			// Each current child of the operand frame is asked to destroy itself; nextElement runs
			// in the loop body and requestDestruction in the iterator, so every element is fetched
			// before it is destroyed.
			java.util.Enumeration children = _frameOperand.getChildren();
			if (children != null)
			{
				CATDialog child;
				for (; children.hasMoreElements(); child.requestDestruction())
					child = (CATDialog)children.nextElement();

			}
		}

		[JavaThrownExceptions("1;com/quavanex/PPRNBbase/exception/CATPPRAccessError;")]
		private void setOperandEditor(String selectedEnvironment, String selectedType, int numSelectedAttribute, String restoredOperand, PPRRestoreCriteria restoredCriteria)
		{
			PPRAttributesDefinitionIF attributesDefinition = restoredCriteria.getAttributesDefinition(_cbOperator.getSession(),
			                                                                                          selectedEnvironment, selectedType, "QUERY");
			// The old editor is always removed, but a new one is built only when the restore
			// succeeded, so a failed restore leaves the operand area empty.
			clearFrame();
			if (restoredCriteria.isRestoreSuccessfull())
				_attrView.renderInFrame(_frameOperand, attributesDefinition, numSelectedAttribute, restoredOperand);
		}

		[JavaThrownExceptions("1;com/quavanex/PPRNBbase/exception/CATPPRAccessError;")]
		private void setConditionList(String selectedEnvironment, String selectedType, PPRRestoreCriteria restoredCriteria)
		{
			PPRCriteria crit = restoredCriteria.getCriteria();
			// The table model loads the conditions from restoredCriteria for this adapter,
			// environment and type.
			_tableModel.setCriteriaFor(_adapter, selectedEnvironment, selectedType, restoredCriteria);
			setMultiOperatorFor(restoredCriteria);
		}

		private void setMultiOperatorFor(PPRRestoreCriteria restoredCriteria)
		{
			PPRNLSStringIF[] multiOperatorArray;
			// Exactly two choices: AND and OR, with localised labels that fall back to the plain
			// words when the NLS key is missing.
			multiOperatorArray = new PPRNLSStringIF[2];
			multiOperatorArray[0] = new PPRNLSString("AND", _cbMultiOperator.getNLS("And", "AND"));
			multiOperatorArray[1] = new PPRNLSString("OR", _cbMultiOperator.getNLS("Or", "OR"));
			String restoredMultiOperator;
			restoredMultiOperator = restoredCriteria.getMultiOperator();
			restoredCriteria.processComboBox(_cbMultiOperator, multiOperatorArray, restoredMultiOperator);
		}

		private void setRootContext(PPRRestoreCriteria restoredCriteria)
		{
			// Replaces the root context with the one held by the restore helper, which was built
			// from the same _rootContext together with any stored criteria.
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
				// Shows the context's display label, not its raw root string.
				_tfContext.setText(_rootContext.getRootLabel());
			}
		}

		public virtual void onSelectEnvironment(CATDialog iSource, CATNotification iNotification, Object iData)
		{
			String selectedEnvironment = _cbEnvironment.getSelection();
			// No stored criteria is passed, so the type list and the levels below it are rebuilt
			// from scratch for the new environment.
			PPRRestoreCriteria restoredCriteria = new PPRRestoreCriteria(_adapter, null, _rootContext, true);
			try
			{
				setTypeListFor(selectedEnvironment, restoredCriteria);
			}
			catch (CATPPRAccessError e)
			{
				CATDocumentManager.getDocumentManager(iSource).errorBox(e, "PPRNUIQuery", 2);
			}
			// Conditions built for the old environment are dropped, and any count shown no longer
			// applies, so it is hidden.
			_tableModel.removeAllConditions();
			_wpfCount.setVisibility(false);
		}

		public virtual void onSelectType(CATDialog iSource, CATNotification iNotification, Object iData)
		{
			String selectedEnvironment = _cbEnvironment.getSelection();
			String selectedType = _cbType.getSelection();
			PPRRestoreCriteria restoredCriteria = new PPRRestoreCriteria(_adapter, null, _rootContext, true);
			try
			{
				setAttributeListFor(selectedEnvironment, selectedType, restoredCriteria);
				// Unlike onSelectEnvironment, only the levels below the type are rebuilt; the
				// condition table is then emptied regardless of what setConditionList loaded.
				setConditionList(selectedEnvironment, selectedType, restoredCriteria);
			}
			catch (CATPPRAccessError e)
			{
				CATDocumentManager.getDocumentManager(iSource).errorBox(e, "PPRNUIQuery", 2);
			}
			_tableModel.removeAllConditions();
			_wpfCount.setVisibility(false);
		}

		public virtual void onSelectAttribute(CATDialog iSource, CATNotification iNotification, Object iData)
		{
			String selectedEnvironment = _cbEnvironment.getSelection();
			String selectedType = _cbType.getSelection();
			String selectedAttribute = _cbAttribute.getSelection();
			PPRRestoreCriteria restoredCriteria = new PPRRestoreCriteria(_adapter, null, _rootContext, true);
			try
			{
				PPRAttributesDefinitionIF attributesDefinition = restoredCriteria.getAttributesDefinition(iSource.getSession(),
				                                                                                          selectedEnvironment, selectedType, "QUERY");
				// Only the operator list and the operand editor are rebuilt, and the existing
				// conditions and count display are left as they are.
				setOperatorListFor(selectedEnvironment, selectedType, selectedAttribute, restoredCriteria, null, null);
			}
			catch (CATPPRAccessError e)
			{
				CATDocumentManager.getDocumentManager(iSource).errorBox(e, "PPRNUIQuery", 2);
			}
		}

		public virtual void onCommandOnCondition(CATDialog iDialog, CATNotification iNotification, Object iData)
		{
			String command = ((CATMenuNotification)iNotification).getCommand();
			if (PPRRestoreCriteria._trace.isTracing(1))
				PPRRestoreCriteria._trace.traceText("onCommandOnCondition : " + command);
			// The command strings come from the table model's contextual menu; any other command
			// is ignored.
			if (StringImpl.equals(command, "Remove"))
			{
				_tableModel.removeSelectedCondition();
				// Refreshing after the model change redraws the table rows.
				_tableModel.refreshContent();
			}
			else if (StringImpl.equals(command, "RemoveAll"))
			{
				_tableModel.removeAllConditions();
				_tableModel.refreshContent();
			}
		}

		public virtual void onActionOnCondition(CATDialog iDialog, CATNotification iNotification, Object iData)
		{
			editCondition();
		}

		private void editCondition()
		{
			// Does nothing when no row is selected.
			PPRCriteriaCondition crit = _tableModel.getSelectedCondition();
			if (crit != null)
			{
				// false is passed here, unlike in the combo handlers, when building the restore
				// helper used to show an existing condition.
				PPRRestoreCriteria restoredCriteria = new PPRRestoreCriteria(_adapter, null, _rootContext, false);
				String selectedEnvironment = _cbEnvironment.getSelection();
				String selectedType = _cbType.getSelection();
				// No list is passed, only the condition's attribute name, so the attribute combo
				// keeps its entries and selects that attribute.
				String selectedAttribute = restoredCriteria.processComboBox(_cbAttribute, (PPRNLSStringIF[])null, crit.getAttributeName());
				try
				{
					PPRAttributesDefinitionIF attributesDefinition = restoredCriteria.getAttributesDefinition(_frame.getSession(),
					                                                                                          selectedEnvironment, selectedType, "QUERY");
					// Loads the condition's own operator and operand into the operator combo and
					// the operand editor, ready for onButtonUpdate.
					setOperatorListFor(selectedEnvironment, selectedType, selectedAttribute, restoredCriteria, crit.getOperator(), crit.getOperand());
				}
				catch (CATPPRAccessError e)
				{
					CATDocumentManager.getDocumentManager(_frame).errorBox(e, "PPRNUIQuery", 2);
				}
			}
		}

		[JavaThrownExceptions("1;com/quavanex/PPRNBbase/exception/CATPPRAccessError;")]
		private void updateCondition(bool isNew)
		{
			PPRRestoreCriteria restoredCriteria = new PPRRestoreCriteria(_adapter, null, _rootContext, false);
			String selectedEnvironment = _cbEnvironment.getSelection();
			String selectedType = _cbType.getSelection();
			String selectedAttribute = _cbAttribute.getSelection();
			PPRAttributesDefinitionIF attributesDefinition = restoredCriteria.getAttributesDefinition(_frameOperand.getSession(),
			                                                                                          selectedEnvironment, selectedType, "QUERY");
			// The operand is read from the editor before validation, so the attribute definition
			// lookup here can throw even when validation would fail later.
			int numSelectedAttribute = PPRAttributes.getAttributeIndex(attributesDefinition, selectedAttribute);
			String selectedOperator = _cbOperator.getSelection();
			String selectedOperand = PPRCriteriaServices.convertAttributeValueToString(_attrView.getEditedAttributeValue(_frameOperand, attributesDefinition, numSelectedAttribute));
			String[] selection = _tableCriteria.getSelectedKeys();
			// An update with no selected row returns silently with no error box; adding a new
			// condition does not need a selection.
			if (!isNew)
				if (selection == null || selection.Length == 0)
					return ;
			// The checks run in order (attribute, then operator, then a non-empty operand), and
			// only the first failure is reported, anchored on the control concerned.
			if (selectedAttribute == null)
			{
				var aError = new CATPPRWidgetError("PPRNUIQuery", "no_attribute_error");
				CATDocumentManager.getDocumentManager(_cbAttribute).errorBox(aError, "PPRNUIQuery", 0);
				return ;
			}
			if (selectedOperator == null)
			{
				var aError = new CATPPRWidgetError("PPRNUIQuery", "no_operator_error");
				CATDocumentManager.getDocumentManager(_cbOperator).errorBox(aError, "PPRNUIQuery", 0);
				return ;
			}
			if (StringImpl.length(selectedOperand) == 0)
			{
				var aError = new CATPPRWidgetError("PPRNUIQuery", "no_operand_error");
				CATDocumentManager.getDocumentManager(_frameOperand).errorBox(aError, "PPRNUIQuery", 0);
				return ;
			}
			// New conditions are appended, while updates go to the selected row held by the table
			// model; either change makes any displayed count stale, so it is hidden.
			if (isNew)
				_tableModel.addCondition(selectedAttribute, selectedOperator, selectedOperand);
			else
				_tableModel.updateCondition(selectedAttribute, selectedOperator, selectedOperand);
			_tableModel.refreshContent();
			_wpfCount.setVisibility(false);
		}

		public virtual void onButtonAdd(CATDialog iSource, CATNotification iNotification, Object iData)
		{
			try
			{
				// Access errors from the attribute lookup are shown here; validation errors are
				// already reported inside updateCondition.
				updateCondition(true);
			}
			catch (CATPPRAccessError e)
			{
				CATDocumentManager.getDocumentManager(iSource).errorBox(e, "PPRNUIQuery", 2);
			}
		}

		public virtual void onButtonUpdate(CATDialog iSource, CATNotification iNotification, Object iData)
		{
			try
			{
				updateCondition(false);
			}
			catch (CATPPRAccessError e)
			{
				CATDocumentManager.getDocumentManager(iSource).errorBox(e, "PPRNUIQuery", 2);
			}
		}

		public virtual bool onCancelButton()
		{
			return true;
		}

		public virtual bool onNextButton()
		{
			// Checks run in order (environment, type, then at least one condition); the first
			// failure shows an error and returns false.
			bool result = true;
			String environment = _cbEnvironment.getSelection();
			String type = _cbType.getSelection();
			PPRCriteria crit = _tableModel.getCriteria();
			// Unlike getPPRCriteria, this calls optimize on the table model's own criteria, not on
			// a clone, before the conditions are counted.
			crit.optimize();
			if (environment == null)
			{
				var aError = new CATPPRWidgetError("PPRNUIQuery", "no_env_error");
				CATDocumentManager.getDocumentManager(_cbEnvironment).errorBox(aError, "PPRNUIQuery", 0);
				result = false;
			}
			else if (type == null)
			{
				var aError = new CATPPRWidgetError("PPRNUIQuery", "no_type_error");
				CATDocumentManager.getDocumentManager(_cbType).errorBox(aError, "PPRNUIQuery", 0);
				result = false;
			}
			else if (crit.getNumConditions() == 0)
			{
				var aError = new CATPPRWidgetError("PPRNUIQuery", "no_condition_error");
				CATDocumentManager.getDocumentManager(_tableCriteria).errorBox(aError, "PPRNUIQuery", 0);
				result = false;
			}
			return result;
		}

		public virtual bool onPreviousButton()
		{
			return true;
		}

		public virtual void onButtonSave(CATDialog iSource, CATNotification iNotification, Object iData)
		{
			// The current criteria is registered under this widget's ID, so the stacked
			// persistency form can retrieve it by that ID.
			PPRPersistencyQueryController.register(getWidgetID(), getPPRCriteria());
			var contextLabel = new java.lang.StringBuffer("");
			contextLabel.append("Action=Save");
			contextLabel.append("/AdapterID=" + _adapter);
			contextLabel.append("/QueryType=" + 2);
			// The label is a slash-separated list of key=value pairs, such as
			// Action=Save/AdapterID=A1/QueryType=2/RegisterId=<encoded id> for adapter A1, with
			// the widget ID passed through EncodeDecodeString.encode.
			contextLabel.append("/RegisterId=" + EncodeDecodeString.encode(getWidgetID()));
			CATDocumentManager.getDocumentManager(_btSave).stack("PPRPersistencyQueryForm", contextLabel.ToString());
		}

		public virtual void onButtonCount(CATDialog iSource, CATNotification iNotification, Object iData)
		{
			// Counting reuses the Next validation, so a missing environment, missing type or empty
			// condition list shows the same error and runs no query.
			if (onNextButton())
			{
				// Stays -1 when the count call throws, so an access error shows both an error box
				// and the failure message.
				int nb = -1;
				try
				{
					nb = PPRRestoreCriteria.getQueryObjectsCount(iSource.getSession(),
					                                            _adapter,
					                                            getPPRCriteria());
				}
				catch (CATPPRAccessError e)
				{
					CATDocumentManager.getDocumentManager(iSource).errorBox(e, "PPRNUIQuery", 2);
				}
				// The result frame is shown on both success and failure; later edits hide it
				// again.
				_wpfCount.setVisibility(true);
				if (nb == -1)
					_lblCount.setTitle(_lblCount.getNLS("ResKO", "Count Failed."));
				else
				{
					Object[] args;
					int i;
					int length;
					i = 0;
					length = 2;
					args = new Object[length];
					// The count goes in as text in slot {0}, the type searched in {1}; for example
					// "12 object(s) found matching Document.".
					args[i] = java.lang.Integer.toString(nb);
					args[i + 1] = _cbType.getSelection();
					_lblCount.setTitle(java.text.MessageFormat.format(_lblCount.getNLS("ResOK", "{0} object(s) found matching {1}."), args));
				}
			}
		}

		public virtual String getPersistable()
		{
			// Appending the bool yields the text "true" or "false".
			return new java.lang.StringBuffer().append("").append(_isPersistable).ToString();
		}

		public virtual void setPersistable(String isPersistable)
		{
			// Boolean.valueOf gives true only for "true" in any letter case; "yes", "1", or null
			// all yield false, which hides the Save button.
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
			return new java.lang.StringBuffer().append("").append(_isCountVisible).ToString();
		}

		public virtual void setCountVisible(String isCountVisible)
		{
			// Same parsing as setPersistable: anything other than a case-insensitive "true" hides
			// the Count button when the panel is initialised.
			_isCountVisible = java.lang.Boolean.valueOf(isCountVisible).booleanValue();
		}

		[JavaFlags(4227077)]
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public override Object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
	}
}
