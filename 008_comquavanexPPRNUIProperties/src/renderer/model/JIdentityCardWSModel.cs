using System;
using com.quavanex.catjsystem.catjsymonitor;
using com.quavanex.catjdialog;
using com.quavanex.catjsystem;
using com.quavanex.catjsystem.catjsyreplica;
using com.quavanex.catjwsinfra.catjwsitype;
using com.quavanex.PPRNBregistry.controler;
using com.quavanex.PPRNPEWS.utils;
using com.quavanex.PPRNBbase.exception;
using com.quavanex.PPRNBbase.uid;

namespace com.quavanex.PPRNUIProperties.renderer.model
{
	/// <summary>
	/// This class contains methods for properties data retrieval
	/// </summary>
	public class JIdentityCardWSModel : CATKeyTableModel, CATKeyTableModelTypeExCollab
	{
		private static CATIMonitor _trace = CATMonitorServices.createTrace("PPRNUIProperties/JIdentityCardWSModel");
		
		/// <summary>
		/// The Table.
		/// </summary>
		private CATTable _table;
		
		/// <summary>
		/// The values count (cached)
		/// </summary>
		private int _keyCount;
		
		/// <summary>
		/// The replica class name
		/// </summary>
		private System.String _tableName;
		
		private PortalUID _uid;
		
		private int _nameWidth;
		private int _valueWidth;
		
		public JIdentityCardWSModel(CATTable table, PortalUID uid)
		{
			_table = null;
			// -1 means the key count is not known yet, 0 means the request failed, and a positive
			// value is the number of attributes shown.
			_keyCount = - 1;
			_tableName = null;
			_uid = null;
			_nameWidth = - 1;
			_valueWidth = - 1;
			_table = table;
			initModel(uid);
		}
		
		public virtual void  initModel(PortalUID uid)
		{
			_uid = uid;
			// The uid type names the class in the replica whose instance holds the values; with a
			// null uid it is the empty string.
			_tableName = _uid != null?_uid.getType():"";
			// Resetting the count makes the next getKeyCount ask for the results again (or count
			// the ones cached for this uid).
			_keyCount = - 1;
		}
		
		private com.quavanex.catjwsinfra.catjwsitype.ReplicaHolder getResults(CATSession iSession)
		{
			// Results are cached in the session under the table path and the uid, so all getters
			// share one request per table and object.
			System.String sessionProp = this.getVolatilePrefix() + "." + _uid + ".Results";
			ReplicaHolder results = (ReplicaHolder) iSession.getVolatileProperty(sessionProp);
			if (results == null)
			{
				if (_trace.isTracing(1)) _trace.traceText("JIdentityCardWSModel.getResults uid=" + _uid);
				results = new ReplicaHolder();
				// After a failed request, an empty holder is cached instead of calling the service
				// again.
				if (_keyCount == 0)
				{
					if (_trace.isTracing(1)) _trace.traceText("JIdentityCardWSModel.getResults - Request had failed - Do not perform it again");
				}
				else
				{
					try
					{
						PPREngineControler.getPPRWSEngine().getObjectProperties(iSession, _uid, "_QUERYMASK", results);
						PPRReplicaServices.checkReplicaModels(results, _tableName);
					}
					catch (CATPPRCtrlError e)
					{
						// Setting the count to 0 marks the request as failed, so the count is not
						// derived from the empty results below.
						_keyCount = 0;
						_trace.traceException("JIdentityCardWSModel.getResults", e);
						CATPPRWidgetError error = new CATPPRWidgetError(e, "PPRNUIProperties", "check_error");
						((CATError) error).setParameter(1, _uid.getAdapter());
						if (_table != null) com.quavanex.catjdialog.CATDocumentManager.getDocumentManager(_table).errorBox(error, "PPRNUIProperties", 2);
					}
				}
				// The holder is cached even when the request failed, so later calls do not trigger
				// the service again.
				iSession.setVolatileProperty(sessionProp, results);
			}
				if (_keyCount == - 1)
				{
					ClassDef metaClassModel = null;
					Replica replicaMask = results.getValue();
					if (replicaMask != null)
					{
						ClassDefSet classDefSet = replicaMask.getClasses();
						// The "_AllModel_" class describes the attributes; its attribute count
						// gives the number of rows.
						if (classDefSet != null) metaClassModel = (ClassDef) classDefSet.getItem("_AllModel_");
					}
					if (metaClassModel != null)
					{
						AttributeDefList attributes = metaClassModel.getAttributes();
						_keyCount = attributes.getCount();
						// A leading UID attribute is not shown. For example, 7 attributes with UID
						// first give 6 rows.
						if (_keyCount > 0 && "UID".Equals(((Element) attributes.getItem(0)).getName()))
						//We do not display uid in a card
							_keyCount--;
					}
				}
				if (_trace.isTracing(1)) _trace.traceText("JIdentityCardWSModel.getResults keyCount=" + _keyCount);
			return results;
		}
		
		private System.String getVolatilePrefix()
		{
			// Without a table, the object's own string is used as the prefix, so the cache is kept
			// per model.
			return _table != null?_table.getPath():this.ToString();
		}
		
		private ClassDef getMetaModel(CATSession iSession)
		{
			ClassDef metaModel = null;
			ReplicaHolder results = getResults(iSession);
			if (results != null)
			{
				Replica result = results.getValue();
				if (result != null)
				{
					ClassDefSet classDefSet = result.getClasses();
					if (classDefSet != null) metaModel = (ClassDef) classDefSet.getItem("_AllModel_");
				}
			}
			return metaModel;
		}
		
		
		private ClassDef getRealModel(CATSession iSession)
		{
			ClassDef realModel = null;
			ReplicaHolder results = getResults(iSession);
			if (results != null)
			{
				Replica result = results.getValue();
				if (result != null)
				{
					ClassDefSet classDefSet = result.getClasses();
					if (classDefSet != null) realModel = (ClassDef) classDefSet.getItem(_tableName);
				}
			}
			
			return realModel;
		}
		
		/// <summary>
		/// Retourne le nombre de colonnes.
		/// </summary>
		public override int getColumnCount()
		{
			// There are two columns, name and value, once the meta model is loaded, and none
			// before.
			CATSession session = _table != null?_table.getSession():CATSession.getCurrentSession();
			ClassDef metaModel = getMetaModel(session);
			if (metaModel != null)
			{
				return 2;
			}
			else
			{
				return 0;
			}
		}
		
		/// <summary>
		/// Retourne le titre d'une colonne.
		/// </summary>
		/// <param name="iColumn"> Numero de la colonne
		/// </param>
		public override System.String getColumnTitle(int iColumn)
		{
			System.String title = null;
			switch (iColumn)
			{
				
				case 0: 
					title = _table != null?_table.getNLS("ColumnTitle0", "Attribute"):"Attribute";
					break;
				
				case 1: 
					title = _table != null?_table.getNLS("ColumnTitle1", "Value"):"Value";
					break;
				}
			return title;
		}
		
		/// <summary>
		/// Retourne le nombre de valeurs.
		/// </summary>
		public override int getKeyCount()
		{
			if (_keyCount == - 1)
			{
				CATSession session = _table != null?_table.getSession():CATSession.getCurrentSession();
				getResults(session);
			}
			return _keyCount;
		}
		
		/// <summary>
		/// The values count, the results read in that session.
		/// </summary>
		public virtual int getKeyCount(CATSession iSession)
		{
			if (_keyCount == - 1) getResults(iSession);
			return _keyCount;
		}
		
		/// <summary>
		/// The cell: the attribute name in column 0, its value in column 1 ("" for none).
		/// </summary>
		public override System.String getCell(System.String iKey, int iColumn)
		{
			if (iColumn == 0) return iKey;
			CATSession session = _table != null?_table.getSession():CATSession.getCurrentSession();
			System.Object value_Renamed = getValue(session, iKey);
			return value_Renamed == null?"":value_Renamed.ToString();
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public virtual int getValueType(CATSession iSession, System.String iKey)
		{
			int valueType = 0;
			ClassDef metaModel = getMetaModel(iSession);
			if (metaModel != null)
			{
				// The first instance of the meta model maps each attribute name to its value type
				// code; an absent entry gives 0.
				java.lang.Integer type = (java.lang.Integer) PPRReplicaServices.getInstanceValue(((Element) metaModel.getInstances().getItem(0)), iKey);
				if (type != null) valueType = type.intValue();
			}
			return valueType;
		}
		
		/// <summary>
		/// Retourne un ensemble de clefs a partir d'un index donne.
		/// Cette methode doit etre redefinie.
		/// L'ensemble de clefs retourne doit contenir au maximum le nombre de clefs correspondant a
		/// la capacite du tableau (oKeys). La dimension du tableau correspond au nombre attendu de clefs.
		/// </summary>
		/// <param name="iOffset"> L'index de depart.
		/// </param>
		/// <param name="oKeys"> Tableau de sortie contenant les clefs (initialise a null).
		/// </param>
		public override void  getKeys(int iOffset, System.String[] oKeys)
		{
			if (_trace.isTracing(1)) _trace.traceText("JIdentityCardWSModel.getKeys length=" + oKeys.Length);
			CATSession session = _table != null?_table.getSession():CATSession.getCurrentSession();
			ClassDef metaModel = getMetaModel(session);
			if (metaModel != null)
			{
				AttributeDefList attr = metaModel.getAttributes();
				int offset = iOffset;
				int count = attr.getCount();
				// The skip matches getKeyCount: when the first attribute is UID, keys start one
				// position later. For example, iOffset 0 reads attribute 1.
				if ("UID".Equals(((Element) attr.getItem(0)).getName()))
				//We do not display uid in a card
				{
					count--;
					offset++;
				}
				// The loop fills oKeys up to its full length and does not use len, so the caller
				// must not ask for more keys than getKeyCount returned.
				int len = (int) System.Math.Min(count, oKeys.Length);
				for (System.Int32 i = 0; i < oKeys.Length; i++)
					oKeys[i] = ((Element) attr.getItem(i + offset)).getName();
			}
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public virtual System.Object getValue(CATSession iSession, System.String iKey)
		{
			System.Object value_Renamed = null;
			ClassDef realModel = getRealModel(iSession);
			if (realModel != null)
			{
				InstanceSet instances = realModel.getInstances();
				if (instances.getCount() > 0)
				{
					// Values are read only from the first instance of the class named by the uid
					// type; with no instance, every value is null.
					Instance instance_Renamed = instances.getItem(0);
					value_Renamed = PPRReplicaServices.getInstanceValue(instance_Renamed, iKey);
				}
			}
			return value_Renamed;
		}
		
		public virtual bool isALiveName(System.String iKey, int iColumn)
		{
			// Only the value column can be a live name, and only when the value type is 11.
			if (iColumn == 0) return false;
			CATSession session = _table != null?_table.getSession():CATSession.getCurrentSession();
			bool alive = getValueType(session, iKey) == 11;
			return alive;
		}
		
		public virtual int getRenderType(System.String iKey, int iColumn)
		{
			return 0;
		}
		
		public virtual void  setWidthPrefs(int nameWidth, int valueWidth)
		{
			// The trace shows the widths as they were before this call.
			if (_trace.isTracing(1)) _trace.traceText("JIdentityCardWSModel.setWidthPrefs name,value=" + _nameWidth + "," + _valueWidth);
			_nameWidth = nameWidth;
			_valueWidth = valueWidth;
		}
		
		public override int getColumnWidth(int iColumn)
		{
			int width = 0;
			switch (iColumn)
			{
				
				case 0: 
					width = _nameWidth;
					break;
				
				case 1: 
					width = _valueWidth;
					break;
				}
			return width;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4227073)]
		public override System.String ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}
