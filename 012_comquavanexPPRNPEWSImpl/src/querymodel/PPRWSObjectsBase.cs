/*
 * Holds one type's instance set, an offset into it and a map from object identifier to absolute
 * instance index. getObjectID(n) reads the instance at offset plus n and records its identifier
 * against that index. getObjectAttributeValue resolves an identifier only through this map, so an
 * object's attributes can be read only after its identifier was registered, by getObjectID or by a
 * subclass constructor. The base constructor leaves all state empty for subclasses to fill.
 */
namespace com.quavanex.PPRNPEWSImpl.querymodel
{
	using System;

	using CATIMonitor = com.quavanex.catjsystem.catjsymonitor.CATIMonitor;
	using InstanceSet = com.quavanex.catjsystem.catjsyreplica.InstanceSet;
	using Instance = com.quavanex.catjsystem.catjsyreplica.Instance;
	using Hashtable = java.util.Hashtable;
	using Integer = java.lang.Integer;
	using JavaFlags = com.ms.vjsharp.cor.JavaFlags;
	using JavaThrownExceptions = com.ms.vjsharp.cor.JavaThrownExceptions;
	using com.quavanex.PPRNPEWS.utils;

#pragma warning disable 626, 109
	public partial class PPRWSObjectsBase 
	{
		public static CATIMonitor _trace = com.quavanex.catjsystem.catjsymonitor.CATMonitorServices.createTrace("PPRNPEWSImpl/PPRWSObjectsBase");
		[JavaFlags(4)]
		public InstanceSet _objects;
		[JavaFlags(4)]
		public String _typeName;
		/// <summary>
		/// Applied only when turning caller numbers into indices; the map already stores absolute
		/// indices.
		/// </summary>
		[JavaFlags(4)]
		public int _objectsOffset;
		[JavaFlags(4)]
		public Hashtable _id2index;

		public virtual String getObjectID(int numObject) 
		{
			PPRWSObjectsBase tmp_this = this;

			String returnString = null;
			if (_objects != null) 
			{
				// With offset 20, numObject 3 reads instance 23; if the set has 23 or fewer
				// instances, null is returned.
				int numtotalobject = numObject + (_objectsOffset);
				if (numtotalobject < _objects.getCount()) 
				{
					Instance item;
					item = _objects.getItem(numtotalobject);
					returnString = tmp_this.getIdentifier(item);
					if (returnString != null) 
					{
						// A repeated identifier overwrites the earlier index, so lookups reach the
						// instance read last.
						_id2index.put(returnString, new Integer(numtotalobject));
					}
				}
			}
			return(returnString);
		}

		private int getNumInstanceFromId(String key) 
		{
			// -1 means no map, a null key or an identifier never registered.
			int returnVal = -1;
			if ((_id2index != null) && (key != null)) 
			{
				Integer intObject = (Integer)_id2index.@get(key);
				if (intObject != null) 
					returnVal = intObject.intValue();
			}
			return(returnVal);
		}

		public virtual Object getObjectAttributeValue(String objectId,String attributeName) 
		{
			PPRWSObjectsBase tmp_this = this;

			Object internalvalue = null;
			if (_objects != null) 
			{
				int numobject = tmp_this.getNumInstanceFromId(objectId);
				if (numobject == (-1)) 
				{
					if (_trace.isTracing(1))
						_trace.traceText(new java.lang.StringBuffer().append("PPRWSQueryObjects.getObjectAttributeValue(").append(objectId).append(", ").append(attributeName).append(") - Object not found").ToString());
				}
				else
				{
					Instance instance;
					instance = _objects.getItem(numobject);
					// The index is searched in the instance's own class attribute list; -1 marks
					// an unknown name.
					int attrindex = PPRReplicaServices.getAttributeIndex(instance.getClassDef().getAttributes(),attributeName);
					if (attrindex == (-1)) 
					{
						if (_trace.isTracing(1))
							_trace.traceText(new java.lang.StringBuffer().append("PPRWSQueryObjects.getObjectAttributeValue(").append(objectId).append(", ").append(attributeName).append(") - Attribute not found").ToString());
					}
					else
					{
						internalvalue = instance.getValue(attrindex);
					}
				}
			}
			return(internalvalue);
		}

		public virtual int getObjectsCount() 
		{
			// Counts the whole set, not only the instances after the offset.
			return(_objects != null ? _objects.getCount() : 0);
		}

		/// <exception cref = "java.lang.CloneNotSupportedException"></exception>
		[JavaFlags(4227077)]
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public virtual Object MemberwiseClone() 
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return(base.MemberwiseClone());
		}

		[JavaFlags(4227073)]
		public override String ToString() 
		{
			return(com.ms.vjsharp.lang.ObjectImpl.jloToString(this));
		}

		public PPRWSObjectsBase() 
		{
			_objects = null;
			_typeName = null;
			_objectsOffset = 0;
			_id2index = null;
		}
	}
}
