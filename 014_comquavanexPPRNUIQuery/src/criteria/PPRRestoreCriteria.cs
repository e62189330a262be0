/*
 * Restores a saved query criteria into a chain of combo boxes for environment, type and
 * attributes. A criteria model for the adapter is created through instanciateCriteriaModel on
 * first need, and it and the attributes definition are cached in fields. processComboBox either
 * refills a combo box or only selects in it, depending on _mustResetComboBox. It then updates that
 * flag and _isRestoreSuccessfull from the helper's result code, which the list getters and later
 * calls read. Accessors answer from the held criteria and fall back to the root context when there
 * is none.
 */
using com.quavanex.catjdialog;
using com.quavanex.PPRNBbase.exception;
using System.Collections;
using com.quavanex.PPRNBbase.interfaces;
using com.quavanex.PPRNBbase.query;
using com.quavanex.PPRNBbase.uid;
using com.quavanex.PPRNBbase.utils;
using com.quavanex.PPRNBregistry.services.persistency.query;
using com.quavanex.PPRNBregistry.services.query;
using com.quavanex.PPRNUIQuery.persistency;

namespace com.quavanex.PPRNUIQuery.criteria
{
	public partial class PPRRestoreCriteria
	{
		public const string COMPONENT_NAME = "PPRNUIQuery";

		public static com.quavanex.catjsystem.catjsymonitor.CATIMonitor _trace = com.quavanex.catjsystem.catjsymonitor.CATMonitorServices.createTrace("PPRNUIQuery/PPRRestoreCriteria");

		private PPRCriteria _criteria = null;
		private PPRCriteriaContext _rootContext = null;

		/// <summary>
		/// When true, the list getters ask the model for fresh lists and processComboBox refills
		/// the box; when false, those getters return null and processComboBox only selects the
		/// previous value.
		/// </summary>
		private bool _mustResetComboBox = true;
		/// <summary>
		/// Starts true and turns false once a fill or select returns -1; it is passed back into
		/// every later fill or select call, and only the constructor sets it true again.
		/// </summary>
		private bool _isRestoreSuccessfull = true;
		private string _adapterId = null;
		/// <summary>
		/// Cached model from getCriteriaModel; it stays null until the first successful
		/// instantiation.
		/// </summary>
		private PPRCriteriaModelIF _criteriaModel = null;
		/// <summary>
		/// Cached by the instance getAttributesDefinition after its first non-null result.
		/// </summary>
		private PPRAttributesDefinitionIF _attributesDefinition = null;

		// constructors
		//
		public PPRRestoreCriteria(string adapterId, PPRCriteria criteria, PPRCriteriaContext rootContext, bool mustResetComboBox)
		{
			_adapterId = adapterId;
			_criteria = criteria;
			_rootContext = rootContext;
			_mustResetComboBox = mustResetComboBox;
			_isRestoreSuccessfull = true;
		}

		/// <summary>
		/// Static variant with no caching: it builds a new criteria model on each call and returns
		/// null when none can be created for the adapter.
		/// </summary>
		public static PPRAttributesDefinitionIF getAttributesDefinition(com.quavanex.catjsystem.CATSession iSession, string adapter, string environment, string type, string mask) //throws CATPPRAccessError
		{
			PPRAttributesDefinitionIF retAttributesDef = null;
			PPRCriteriaModelIF criteriaModel = instanciateCriteriaModel(iSession, adapter);
				
			if(criteriaModel!=null)
				retAttributesDef = criteriaModel.getAttributesDefinition(iSession, environment, type, mask);

			return retAttributesDef;
		}

		/// <summary>
		/// Lazy cache; if instantiation returns null, nothing is stored, so the next call tries
		/// again.
		/// </summary>
		private PPRCriteriaModelIF getCriteriaModel(com.quavanex.catjsystem.CATSession iSession)
		{
			if( _criteriaModel == null )
				_criteriaModel = instanciateCriteriaModel(iSession, _adapterId);

			return _criteriaModel;
		}

		/// <summary>
		/// Returns null whenever the reset flag is off, so callers must accept null and keep the
		/// current contents of the box.
		/// </summary>
		public virtual PPRNLSStringArrayIF getEnvironmentList(com.quavanex.catjsystem.CATSession iSession) //throws CATPPRAccessError
		{
			PPRRestoreCriteria thisPPRRestoreCriteria = this;
			PPRNLSStringArrayIF lList = null;
			if( _mustResetComboBox )
			{
				PPRCriteriaModelIF criteriaModel = thisPPRRestoreCriteria.getCriteriaModel(iSession);
				if( criteriaModel != null )
					lList = criteriaModel.getEnvironmentList(iSession);
			}
			return lList;
		}

		public virtual PPRNLSStringArrayIF getTypeList(com.quavanex.catjsystem.CATSession iSession, string selectedEnvironment, string typeFilter) //throws CATPPRAccessError
		{
			PPRRestoreCriteria thisPPRRestoreCriteria = this;
			PPRNLSStringArrayIF lList = null;
			// Needs both the reset flag and a chosen environment; the model's list is then passed
			// through filterList with typeFilter before it is returned.
			if( _mustResetComboBox && selectedEnvironment != null )
			{
				PPRCriteriaModelIF criteriaModel = thisPPRRestoreCriteria.getCriteriaModel(iSession);
				if( criteriaModel != null )
				{
					lList = criteriaModel.getTypeList(iSession, selectedEnvironment);
					lList = PPRNLSStringServices.filterList(iSession, lList, typeFilter);
				}
			}

			return lList;
		}

        public virtual PPRAttributesDefinitionIF getAttributesDefinition(com.quavanex.catjsystem.CATSession iSession, string selectedEnvironment, string selectedType, string mask) //throws CATPPRAccessError
		{
			PPRRestoreCriteria thisPPRRestoreCriteria = this;
			// Once a definition is cached, later calls return it unchanged and ignore the
			// environment, type and mask they are given.
			if( _attributesDefinition == null )
			{
				PPRCriteriaModelIF criteriaModel = thisPPRRestoreCriteria.getCriteriaModel(iSession);
				if( criteriaModel != null )
					_attributesDefinition = criteriaModel.getAttributesDefinition(iSession, selectedEnvironment, selectedType, mask);
			}
			return _attributesDefinition;
		}

		public virtual string processComboBox(CATComboBox cb, PPRNLSStringIF[] newList, string previousSelection)
		{
			return processComboBox(cb, newList, previousSelection, true);
		}

		public virtual string processComboBox(CATComboBox cb, PPRNLSStringArrayIF newList, string previousSelection)
		{
			return processComboBox(cb, newList, previousSelection, true);
		}

		/// <summary>
		/// Result codes from the helper: 1 with doesImpactFollowing sets the reset flag so that the
		/// following combo boxes are refilled, -1 marks the restore as failed, and 2 or any other
		/// value changes nothing. For example, a fill that returns 1 for the environment box makes
		/// the type box refill as well. This method never sets the reset flag back to false.
		/// </summary>
		public virtual string processComboBox(CATComboBox cb, PPRNLSStringIF[] newList, string previousSelection, bool doesImpactFollowing)
		{
			int cbResult = 0;

			if( _mustResetComboBox )
				cbResult = com.quavanex.PPRNBJdialog.utils.PPRComboBoxUtils.fillComboBox( cb, newList, previousSelection, _isRestoreSuccessfull );
			else
				cbResult = com.quavanex.PPRNBJdialog.utils.PPRComboBoxUtils.selectInComboBox(cb, previousSelection, _isRestoreSuccessfull);

			switch(cbResult)
			{
				case 1:
					if( doesImpactFollowing )
						_mustResetComboBox = true;

					break;

				case - 1:
					_isRestoreSuccessfull = false;
					break;

				case 2:
				default:
					break;
			}

			string selection = cb.getSelection();
			if( _trace.isTracing(1) ) _trace.traceText("PPRRestoreCriteria.processComboBox selection-->" + selection);
			return selection;
		}

		/// <summary>
		/// Same logic as the array overload but takes a PPRNLSStringArrayIF list, so any change to
		/// the result handling must be made in both.
		/// </summary>
		public virtual string processComboBox(CATComboBox cb, PPRNLSStringArrayIF newList, string previousSelection, bool doesImpactFollowing)
		{
			int cbResult = 0;

			if( _mustResetComboBox )
				cbResult = com.quavanex.PPRNBJdialog.utils.PPRComboBoxUtils.fillComboBox( cb, newList, previousSelection, _isRestoreSuccessfull );
			else
				cbResult = com.quavanex.PPRNBJdialog.utils.PPRComboBoxUtils.selectInComboBox(cb, previousSelection, _isRestoreSuccessfull);

			switch(cbResult)
			{
				case 1:
					if( doesImpactFollowing )
						_mustResetComboBox = true;

					break;

				case - 1:
					_isRestoreSuccessfull = false;
					break;

				case 2:
				default:
					break;
			}

			string selection = cb.getSelection();
			if( _trace.isTracing(1) ) _trace.traceText("PPRRestoreCriteria.processComboBox selection-->" + selection);
			return selection;
		}

		public virtual string getEnvironment()
		{
			string environment = null;

			// Without a criteria, the environment comes from the root context's portal UID; it
			// stays null if there is no root context either.
			if( _criteria == null )
			{
				if( _rootContext != null )
					environment = _rootContext.getPortalUID().getEnvironment();
			}
			else
				environment = _criteria.getEnvironment();

			return environment;
		}

		public virtual string getTypeName()
		{
			return _criteria == null ? null : _criteria.getTypeName();
		}

		public virtual string getSearchString()
		{
			return _criteria == null ? null : _criteria.getSearchString();
		}

		public virtual string getMultiOperator()
		{
			return _criteria == null ? null : _criteria.getMultiOperator();
		}

        public virtual string getConditionOperandOn(string attributeName)
		{
			string operand = null;

			// Only the first condition on the attribute supplies the operand; any further
			// conditions on that attribute are ignored.
			if( _criteria != null )
			{
                java.util.Vector v = _criteria.getConditionsOn(attributeName);
				if( !v.isEmpty() )
                    operand = ((PPRCriteriaCondition)v.firstElement()).getOperand();
			}

			return operand;
		}

		public virtual PPRCriteriaContext getRootContext()
		{
			PPRCriteriaContext context = null;

			// Without a criteria, the constructor's root context is returned; with one, its first
			// context is returned, or null if it has none.
			if( _criteria == null )
				context = _rootContext;
			else
			{
				if( _criteria.getNumContexts() > 0 )
					context = _criteria.getContextAt(0);
			}

			return context;
		}

		public virtual bool mustResetComboBox()
		{
			return _mustResetComboBox;
		}

		public virtual bool isRestoreSuccessfull()
		{
			return _isRestoreSuccessfull;
		}

		public virtual PPRCriteria getCriteria()
		{
			return _criteria;
		}

		public virtual java.util.Hashtable getAttributeValues()
		{
			return PPRCriteriaServices.getAttributeValues(_criteria);
		}

		/// <summary>
		/// Resolves the id in two stages: first through a setting query when the id is in UID
		/// format and its setting query type is 2, then through the criteria registered under that
		/// id in PPRPersistencyQueryController.
		/// </summary>
		public static PPRCriteria getCriteriaFromPersistentID(com.quavanex.catjsystem.CATSession iSession, string persistentId)
		{
			if( _trace.isTracing(1) ) _trace.traceText("PPRRestoreCriteria.getCriteriaFromPersistentID("+persistentId+")");
			PPRCriteria criteria = null;

			if( persistentId != null )
			{
				if( PortalUID.isUIDFormat(persistentId) )
				{
					PortalUID uid = PortalUIDServices.convertToUID(persistentId);
					if( uid != null && PPRSettingQuery.getSettingQueryTypeFromPortalUID(uid) == 2)
					{
						PPRSettingQuery sQ = null;
						// An access error is only traced, so the lookup falls through to the
						// registered criteria instead of failing.
						try
						{
							sQ = PPRSettingQuery.getSettingQuery(iSession, uid);
						}
						catch(CATPPRAccessError ex)
						{
							_trace.traceException("PPRRestoreCriteria.getCriteriaFromPersistentID("+persistentId+")", ex);
						}

						PPRPersistencyQuery pPQ = sQ != null ? sQ.getPersistentQuery() : null;
						if( pPQ != null )
							criteria = pPQ.getCriteria();
					}
				}

				if( criteria == null )
				{
					// The id is unregistered once a criteria is found for it, so a registered
					// criteria is handed out by this method only once.
					criteria = PPRPersistencyQueryController.getRegisteredCriteria(persistentId);
					if( criteria != null )
						PPRPersistencyQueryController.unregister(persistentId);
				}
			}

			return criteria;
		}

		public static int getQueryObjectsCount(com.quavanex.catjsystem.CATSession iSession, string adapter, PPRCriteria criteria) //throws CATPPRAccessError
		{
			// Stays -1 when no result model can be instantiated for the adapter, which lets
			// callers tell this case apart from a real count of zero.
			int count = -1;
			if( _trace.isTracing(1) ) _trace.traceText("PPRRestoreCriteria.getQueryObjectsCount("+criteria+")");
			PPRQueryResultModelIF queryResultModel = instanciateQueryResultModel(iSession, adapter);
			if( queryResultModel != null )
				count = queryResultModel.getQueryObjectsCount(iSession, criteria);

			if( _trace.isTracing(1) ) _trace.traceText("PPRRestoreCriteria.processQueryObjectsCount("+criteria+")="+count);
			return count;
		}
	}
}
