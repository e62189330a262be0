/*
 * Read-only view over one MutableRecord. Value reads pass straight to the parent, so the view
 * shows the parent's current values, and its columns are the IColumns form of the parent's column
 * set. Construction subscribes the view to the parent's record changes. Cloning clones the parent,
 * giving a view over a separate record.
 */
using System;

using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.util;
using com.ms.win32;
using java.awt;
using java.awt.@event;
using java.beans;
using java.io;
using java.lang;
using java.math;
using java.net;
using java.security;
using java.text;
using java.util;

namespace com.jalvovan.client.api.recordlist
{
	[JavaInterfaces("2;com/jalvovan/client/api/recordlist/IRecord;com/jalvovan/client/api/recordlist/events/RecordChangeListener;")]
	[JavaFlags(32)]
	public class Record : AbstractRecord, IRecord, com.jalvovan.client.api.recordlist.events.RecordChangeListener
	{
		object global::System.ICloneable.Clone() { return MemberwiseClone(); }

		private IMutableRecord parent;

		/// <summary>
		/// A null record throws at the listener call.
		/// </summary>
		public Record(IMutableRecord mutableRecord)
		{
			parent = mutableRecord;
			parent.addRecordChangeListener(this);
		}

		public override object MemberwiseClone()
		{
			return new Record((IMutableRecord)parent.MemberwiseClone());
		}

		/// <summary>
		/// Applies the same rules as MutableRecord.compareTo to any IRecord. Values are compared up
		/// to the smaller column count, with nulls first and then Comparable order or ToString
		/// text, and the shorter record is less. The argument must be an IRecord, or the cast
		/// fails.
		/// </summary>
		public virtual int compareTo(object o)
		{
			if (o == (object) this)
			{
				return 0;
			}
			int result;
			int count;
			int j;
			IRecord recordTo;
			int mySize;
			int anotherSize;
			mySize = this.getColumns().size();
			recordTo = (IRecord) o;
			anotherSize = recordTo.getColumns().size();
			for (count = (mySize >= anotherSize) ? anotherSize : mySize, j = 0; j < count; j++)
			{
				object thisVal = this.getValue(j);
				object anotherVal = recordTo.getValue(j);
				if (thisVal != anotherVal)
				{
					if (thisVal == null)
						return (-1);
					if (anotherVal == null)
						return 1;
					if (Class.FromType( typeof (Comparable)).isInstance(thisVal))
						result = Utilities.callCompareTo(((Comparable) thisVal), anotherVal);
					else
						result = StringImpl.compareTo(thisVal.ToString(), anotherVal.ToString());
					if (result != 0)
						return result;
				}
			}
			if (mySize < anotherSize)
			{
				return (-1);
			}
			return (mySize != anotherSize) ? 1 : 0;
		}

		/// <summary>
		/// Converts the parent's mutable columns to their IColumns form on every call.
		/// </summary>
		public virtual IColumns getColumns()
		{
			return parent.getColumns().getColumns();
		}

		public override object getValue(int index)
		{
			return parent.getValue(index);
		}

		public virtual object getValueByName(System.String columnName)
		{
			return parent.getValueByName(columnName);
		}

		private IMutableRecord getParent()
		{
			return parent;
		}
	}
}
