/*
 * Loads the instances of the type named by the query criteria from the replica and sets the
 * starting offset for numbered access. When the set holds more instances than the inclusive range
 * startRange to endRange, base getObjectID(n) reads instance startRange plus n. Otherwise the set
 * is read from 0, as if already limited to the range. Identifiers are registered in the map only
 * as getObjectID reads them.
 */
namespace com.quavanex.PPRNPEWSImpl.querymodel
{
	using CATIMonitor = com.quavanex.catjsystem.catjsymonitor.CATIMonitor;
	using JavaInterfaces = com.ms.vjsharp.cor.JavaInterfaces;
	using ReplicaHolder = com.quavanex.catjwsinfra.catjwsitype.ReplicaHolder;
	using com.quavanex.PPRNBbase.interfaces;
	using StringBuffer = java.lang.StringBuffer;
	using Hashtable = java.util.Hashtable;
	using com.quavanex.catjsystem.catjsyreplica;
	using com.quavanex.PPRNBbase.query;
	using com.quavanex.PPRNPEWS.utils;

#pragma warning disable 626, 109
	[JavaInterfaces("1;com/quavanex/PPRNBbase/interfaces/PPRQueryObjectsIF;")]
	public class PPRWSQueryObjects : PPRWSObjectsBase, PPRQueryObjectsIF
	{
		/// <summary>
		/// Hides the base trace so the constructor logs under this class's channel.
		/// </summary>
		public new static CATIMonitor _trace = com.quavanex.catjsystem.catjsymonitor.CATMonitorServices.createTrace("PPRNPEWSImpl/PPRWSQueryObjects");

		public PPRWSQueryObjects(ReplicaHolder replicaHolder, PPRCriteria criteria, int startRange, int endRange)
		{
			if (_trace.isTracing(1))
				_trace.traceText(new java.lang.StringBuffer().append("PPRWSQueryObjects(").append(criteria).append(")").ToString());

			if (criteria != null) 
				_typeName = criteria.getTypeName();
			_id2index = new Hashtable();
			if ((replicaHolder != null) && (_typeName != null)) 
			{
				PPRReplicaServices.checkReplicaModels(replicaHolder,_typeName);
				com.quavanex.catjsystem.catjsyreplica.Replica replica = replicaHolder.getValue();
				if (replica != null) 
				{
					ClassDefSet classesDefs = replica.getClasses();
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

			// Unlike PPRWSObjectModel, an empty set is kept and simply reports a count of 0.
			if (_objects == null) 
			{
				java.lang.System.err.println(new java.lang.StringBuffer().append("PPRWSQueryObjects(").append(criteria).append(") InstanceSet Not found !").ToString());
				if (_trace.isTracing(1))
					_trace.traceText(new java.lang.StringBuffer().append("PPRWSQueryObjects(").append(criteria).append(") InstanceSet Not found !").ToString());
			}
			else
			{
				int numbobjects = _objects.getCount();
				// Inclusive range: start 10 and end 19 give length 10; if endRange is below
				// startRange the length is 0 or less, so any set with instances takes startRange
				// as offset.
				int rangelength = endRange - startRange + 1;
				// Example: 50 instances and length 10 give offset 10; 8 instances give offset 0.
				if (numbobjects > rangelength) 
				{
					_objectsOffset = startRange;
				}
				else 
				{
					_objectsOffset = 0;
				}
				if (_trace.isTracing(1))
					_trace.traceText(new java.lang.StringBuffer().append("PPRWSQueryObjects numObjects/rangeLength=").append(numbobjects).append("/").append(rangelength).append(" offset=").append(_objectsOffset).ToString());
			}
		}
	}
}
