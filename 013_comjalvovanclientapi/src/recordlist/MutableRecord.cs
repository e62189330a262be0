/*
 * Holds one row's values in a list whose slot 0 is the owning record itself; values sit at the
 * parent columns' true index plus one. Reads and writes pad the list with nulls so any mapped slot
 * exists. Value changes and clears ask record change listeners first while events are on; while
 * they are off, they only set wasValueChanged. MutableRecordList builds these records directly
 * over the value lists it stores, so a change made here changes that list's data.
 */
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
	[JavaInterfaces("1;com/jalvovan/client/api/recordlist/IMutableRecord;")]
	[JavaFlags(32)]
	public partial class MutableRecord : AbstractMutableRecord, IMutableRecord
	{
		object global::System.ICloneable.Clone() { return MemberwiseClone(); }

		/// <summary>
		/// Slot 0 holds this record once a constructor caller, clone or MutableRecordList puts it
		/// there; values start at slot 1.
		/// </summary>
		private java.util.List values;

		/// <summary>
		/// Never null after construction, because a null argument gets a new MutableColumns of its
		/// own. It may be shared with a record list and its other records.
		/// </summary>
		private IMutableColumns parentColumns;

		private IRecord readOnly;

		/// <summary>
		/// A record with its own empty column set.
		/// </summary>
		public MutableRecord() : this((IMutableColumns) null)
		{
		}

		/// <summary>
		/// Slot 0 is not filled here; the first read or write pads it with null.
		/// </summary>
		public MutableRecord(IMutableColumns columns)
		{
			readOnly = null;
			values = new java.util.ArrayList();
			if (columns == null)
				parentColumns = new MutableColumns();
			else
				parentColumns = columns;
		}

		/// <summary>
		/// The list is used as given, not copied, so writes through this record show up in the
		/// caller's list. clone and MutableRecordList.getRecordFromValues place the record in slot
		/// 0 themselves.
		/// </summary>
		public MutableRecord(IMutableColumns columns, java.util.List values)
		{
			readOnly = null;
			if (columns == null)
				parentColumns = new MutableColumns();
			else
				parentColumns = columns;
			this.values = values;
		}

		/// <summary>
		/// Slot 0 is filled with this record before any value is stored. values[i] then goes to
		/// column i through setValue, so each element can be vetoed. A column with no true index
		/// throws MutableRecordException.
		/// </summary>
		[JavaThrownExceptions("1;com/jalvovan/client/api/recordlist/MutableRecordException;")]
		public MutableRecord(IMutableColumns columns, object[] values)
		{
			readOnly = null;
			if (columns == null)
				parentColumns = new MutableColumns();
			else
				parentColumns = columns;
			this.values = new java.util.ArrayList(values.Length + 1);
			this.values.add(0, (object) this);
			for (int i = 0; i < values.Length; i++)
			{
				setValue(i, values[i]);
			}
		}

		/// <summary>
		/// Deep copy: clones the parent columns, then copies the values onto a record over those
		/// columns via clone(columns).
		/// </summary>
		public override object MemberwiseClone()
		{
			return this.clone((IMutableColumns)parentColumns.MemberwiseClone());
		}

		/// <summary>
		/// Compares value by value up to the smaller column count. A null is less than any non-null
		/// value. Comparable values use their own compareTo; anything else compares by ToString
		/// text. If every shared value ties, the record with fewer columns is less. Example: (1,
		/// null) against (1, 5) gives -1 at the second value.
		/// </summary>
		public virtual int compareTo(IMutableRecord anotherRecord)
		{
			if (anotherRecord == (IMutableRecord) this)
			{
				return 0;
			}
			int result;
			int count;
			int j;
			int mySize = this.getColumns().size();
			int anotherSize = anotherRecord.getColumns().size();
			for (count = (mySize >= anotherSize) ? anotherSize : mySize, j = 0; j < count; j++)
			{
				object thisVal = this.getValue(j);
				object anotherVal = anotherRecord.getValue(j);
				// The same reference, including both values null, counts as equal and the loop
				// moves on.
				if (thisVal != anotherVal)
				{
					if (thisVal == null)
						return (-1);
					if (anotherVal == null)
						return 1;
					if (java.lang.Class.FromType(typeof(java.lang.Comparable)).isInstance(thisVal))
						result = Utilities.callCompareTo( ((java.lang.Comparable) thisVal), anotherVal);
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

		public virtual int compareTo(object o)
		{
			return this.compareTo((IMutableRecord) o);
		}

		public virtual IMutableColumns getColumns()
		{
			return parentColumns;
		}

		public virtual IRecord getRecord()
		{
			return this.getRecord(this);
		}

		/// <summary>
		/// Maps the visible position through the manager and adds 1 to skip slot 0. Example: a true
		/// index of 2 reads slot 3. If the list has size 2, it is padded with nulls to size 4
		/// first, so reading can also grow the list.
		/// </summary>
		public override object getValue(int index)
		{
			int trueIndex =
				 ((IMutableColumnsManager) parentColumns).getTrueIndexOfColumn(index) + 1;

			while (trueIndex >= values.size())
				values.add((object) null);
			return values.get(trueIndex);
		}

		/// <summary>
		/// Unknown names return null, the same result as a stored null.
		/// </summary>
		public virtual object getValueByName(string columnName)
		{
			int index = getColumns().indexOf(columnName);
			if (index > (-1))
			{
				return getValue(index);
			}
			return null;
		}

		public override int GetHashCode()
		{
			// Slot 0 of values holds this record, so hashing the list would recurse; records are
			// equal only to themselves, so the identity hash fits.
			return base.GetHashCode();
		}

		/// <summary>
		/// Stores the value at the same slot getValue reads. Listeners are asked first and may veto,
		/// which throws MutableRecordException; while events are off the change is only flagged.
		/// </summary>
		[JavaThrownExceptions("1;com/jalvovan/client/api/recordlist/MutableRecordException;")]
		public override void setValue(int index, object newValue)
		{
			int trueIndex =
				 ((IMutableColumnsManager) parentColumns).getTrueIndexOfColumn(index) + 1;
			// A true index of -1 becomes 0 here, which is the record's own slot, so it is
			// rejected.
			if (trueIndex < 1)
				throw new MutableRecordException("Column index doesn't found.");
			// Padding happens before listeners are asked and stays in place even if the change is
			// then vetoed.
			while (trueIndex >= values.size())
				values.add((object) null);
			com.jalvovan.client.api.recordlist.events.RecordChangeEvent oEvent = new com.jalvovan.client.api.recordlist.events.RecordChangeEvent(this, index);
			if (enableEventsMode && !fireBeforeChange(oEvent))
				throw new MutableRecordException("Failed to change value.");
			values.set(trueIndex, newValue);
			if (enableEventsMode)
				fireAfterChange(oEvent);
			else
				wasValueChanged = true;
		}

		/// <summary>
		/// Drops every value; slot 0 keeps the record itself. Reported as one change with index -1.
		/// </summary>
		[JavaThrownExceptions("1;com/jalvovan/client/exceptions/VetoException;")]
		public virtual void clear()
		{
			com.jalvovan.client.api.recordlist.events.RecordChangeEvent oEvent = new com.jalvovan.client.api.recordlist.events.RecordChangeEvent(this, -1);
			if (enableEventsMode && !fireBeforeChange(oEvent))
				throw new com.jalvovan.client.exceptions.VetoException("Failed to clear record.");
			// Removes from the end until only slot 0 remains. A list that is still empty stays
			// empty.
			while (values.size() > 1)
				values.remove(values.size() - 1);
			if (enableEventsMode)
				fireAfterChange(oEvent);
			else
				wasValueChanged = true;
		}

		/// <summary>
		/// A new record over the given columns holding the same values, with no listeners.
		/// </summary>
		public virtual object clone(IMutableColumns columns)
		{
			java.util.List copy = new java.util.ArrayList(values.size());
			MutableRecord record = new MutableRecord(columns, copy);
			// The copy's slot 0 is the new record, so it refers to itself and not to this one.
			// Values are copied by reference.
			copy.add((object) record);
			for (int i = 1; i < values.size(); i++)
				copy.add(values.get(i));
			return record;
		}

		/// <summary>
		/// Unlike getValueByName, an unknown name throws here instead of yielding null.
		/// </summary>
		[JavaThrownExceptions("1;com/jalvovan/client/api/recordlist/MutableRecordException;")]
		public virtual void setValueByName(string columnName, object newValue)
		{
			int index = getColumns().indexOf(columnName);
			if (index < 0)
			{
				throw new MutableRecordException("Column name doesn't found.");
			}
			setValue(index, newValue);
		}
	}
}
