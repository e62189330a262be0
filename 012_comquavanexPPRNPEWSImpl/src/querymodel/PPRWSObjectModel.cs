/*
 * Presents one object, named by a UID string, as a view over a replica. The constructor parses the
 * UID into a PortalUID, takes its type, looks up that type's ClassDef in the replica from the
 * ReplicaHolder and keeps the class's instance set in the inherited fields. The UID is then mapped
 * to index 0, so the base class's attribute lookup by this UID reads the first instance of that
 * set. Attribute definitions come instead from a query result model chosen by the UID's adapter.
 */
namespace com.quavanex.PPRNPEWSImpl.querymodel
{
	using System;

	using CATIMonitor = com.quavanex.catjsystem.catjsymonitor.CATIMonitor;
	using JavaInterfaces = com.ms.vjsharp.cor.JavaInterfaces;
	using JavaFlags = com.ms.vjsharp.cor.JavaFlags;
	using Hashtable = java.util.Hashtable;
	using ReplicaHolder = com.quavanex.catjwsinfra.catjwsitype.ReplicaHolder;
	using com.quavanex.catjsystem.catjsyreplica;
	using StringBuffer = java.lang.StringBuffer;
	using InstanceSet = com.quavanex.catjsystem.catjsyreplica.InstanceSet;
	using ClassDef = com.quavanex.catjsystem.catjsyreplica.ClassDef;
	using ClassDefSet = com.quavanex.catjsystem.catjsyreplica.ClassDefSet;
	using Replica = com.quavanex.catjsystem.catjsyreplica.Replica;
	using com.quavanex.PPRNBbase.interfaces;
	using JavaThrownExceptions = com.ms.vjsharp.cor.JavaThrownExceptions;
	using CATSession = com.quavanex.catjsystem.CATSession;
	using PPRQueryServices = com.quavanex.PPRNBregistry.services.query.PPRQueryServices;
	using com.quavanex.PPRNBbase.uid;
	using com.quavanex.PPRNPEWS.utils;

#pragma warning disable 626, 109
	[JavaInterfaces("1;com/quavanex/PPRNBbase/interfaces/PPRObjectModelIF;")]
	public class PPRWSObjectModel : PPRWSObjectsBase , PPRObjectModelIF
	{
		/// <summary>
		/// Hides the base class trace, so this class's methods write to their own channel while
		/// inherited methods keep the base one.
		/// </summary>
		public new static CATIMonitor _trace = com.quavanex.catjsystem.catjsymonitor.CATMonitorServices.createTrace("PPRNPEWSImpl/PPRWSObjectModel");
		[JavaFlags(4)]
		public String _uid;
		[JavaFlags(4)]
		public PortalUID _portalUID;

		public PPRWSObjectModel(ReplicaHolder replicaHolder, String iUID)
		{
			if (_trace.isTracing(1))
				_trace.traceText(new java.lang.StringBuffer().append("PPRWSObjectModel(").append(iUID).append(")").ToString());

			_uid = iUID;
			_portalUID = PortalUIDServices.convertToUID(iUID);
			_typeName = _portalUID.getType();
			// The map is created even when the lookup below fails, so getNumInstanceFromId always
			// has a map to search here.
			_id2index = new Hashtable();
			if ((replicaHolder != null) && (_typeName != null)) 
			{
				PPRReplicaServices.checkReplicaModels(replicaHolder,_typeName);
				com.quavanex.catjsystem.catjsyreplica.Replica repli = replicaHolder.getValue();
				if (repli != null)
				{
					ClassDefSet classesDefs = repli.getClasses();
					if (classesDefs != null)
					{
						ClassDef classdef = classesDefs.getItem(_typeName);
						if (classdef != null) 
						{
							_objects = classdef.getInstances();
						}
					}
				}
			}

			// An empty instance set counts as not found: nulling it makes isObjectValid false,
			// getObjectsCount 0 and attribute reads return null.
			if ((_objects == null) || (_objects.getCount() == 0)) 
			{
				_objects = null;
				java.lang.System.err.println(new java.lang.StringBuffer().append("PPRWSObjectModel(").append(iUID).append(") InstanceSet Not found !").ToString());
				if (_trace.isTracing(1))
					_trace.traceText(new java.lang.StringBuffer().append("PPRWSObjectModel(").append(iUID).append(") InstanceSet Not found !").ToString());
			}
			else
				_id2index.put(iUID, new java.lang.Integer(0));
		}

		public virtual bool isObjectValid()	
		{ 
			// Because the constructor nulls empty sets, this is true exactly when _objects is
			// non-null.
			return((_objects != null) && (_objects.getCount() > 0)); 
		}

		public virtual String getObjectID()	
		{ 
			return(_uid); 
		}

		public virtual PortalUID getPortalUID()	
		{ 
			// Converts the stored string again rather than returning the PortalUID kept by the
			// constructor.
			return(PortalUIDServices.convertToUID(_uid)); 
		}

		/// <exception cref = "CATPPRAccessError"></exception>
		[JavaThrownExceptions("1;com/quavanex/PPRNBbase/exception/CATPPRAccessError;")]
		public virtual PPRAttributesDefinitionIF getAttributesDefinition(CATSession iSession, String iMask) 
		{
			PPRQueryResultModelIF queryresultmod = PPRQueryServices.getQueryResultModel(iSession, _portalUID.getAdapter());
			// Environment and type come from the constructor's PortalUID, so this works even when
			// no instance set was found.
			return(queryresultmod.getAttributesDefinition(iSession, _portalUID.getEnvironment(), _portalUID.getType(), iMask));
		}

		public virtual Object getObjectAttributeInternalValue(String attributeName) 
		{
			// Same lookup as getObjectAttributeValue: null when the object is invalid or the
			// attribute name is unknown.
			Object internalvalue = null;
			internalvalue = getObjectAttributeValue(_uid,attributeName);
			return(internalvalue);
		}

		public virtual Object getObjectAttributeValue(String attributeName) 
		{
			Object internalvalue = null;
			internalvalue = getObjectAttributeValue(_uid,attributeName);
			return(internalvalue);
		}

		public virtual PPRTabRenderingIF getTabRendering(CATSession iSession) 
		{
			return(null);
		}
	}
}
