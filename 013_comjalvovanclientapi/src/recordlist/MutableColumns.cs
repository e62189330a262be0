/*
 * Keeps an ordered list of column objects with unique names and keeps the base class's column
 * index manager in step with it. Each add or remove of a column also adds or removes a manager
 * entry at the same position, and wires or unwires this object as that column's property change
 * listener. Adds and removes ask listeners first while events are on; while they are off, the
 * change is only flagged. MutableRecord reads its values through the true index this manager
 * keeps, so list positions and manager entries must stay aligned.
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
	[JavaInterfaces("1;com/jalvovan/client/api/recordlist/IMutableColumns;")]
	public class MutableColumns : AbstractMutableColumns, IMutableColumns
	{
		object global::System.ICloneable.Clone() { return MemberwiseClone(); }

		/// <summary>
		/// Columns in insertion order; a position here is the index used by get, indexOf and the
		/// manager calls.
		/// </summary>
		private java.util.List columns;

		public MutableColumns()
		{
			columns = new java.util.ArrayList();
		}

		/// <summary>
		/// The capacity goes to the base class only; the column list itself starts at the ArrayList
		/// default.
		/// </summary>
		public MutableColumns(int initCapacity) : base(initCapacity)
		{
			columns = new java.util.ArrayList();
		}

		/// <summary>
		/// Duplicate names are rejected before any event is built. The new column is appended and
		/// its manager entry is added at size - 1, so the first column gets 0; then this object
		/// starts listening to it. A veto throws VetoException with nothing changed. While events
		/// are off, the add is only recorded in wasColumnAdded. Returns null only if the list
		/// refuses the add.
		/// </summary>
		[JavaThrownExceptions("2;com/jalvovan/client/api/recordlist/MutableColumnsException;com/jalvovan/client/exceptions/VetoException;")]
		public virtual IMutableColumn addColumn(string name, java.lang.Class classType)
		{
			// indexOf matches on getName, not on the display name; -1 means not found.
			if (indexOf(name) > (-1))
			{
				throw new MutableColumnsException("Name property must be unique.");
			}
			MutableColumn mutableColumn = new MutableColumn(name, classType);
			com.jalvovan.client.api.recordlist.events.ColumnsChangeEvent changeEvent = new com.jalvovan.client.api.recordlist.events.ColumnsChangeEvent(this, mutableColumn);
			if (enableEventsMode && !fireBeforeAdd(changeEvent))
				throw new com.jalvovan.client.exceptions.VetoException("Failed to add column.");
			if (columns.add((object) mutableColumn))
			{
				addColumnToManager(columns.size() - 1);
				mutableColumn.addPropertyChangeListener(this);
				if (enableEventsMode)
					fireAfterAdd(changeEvent);
				else
					wasColumnAdded = true;
				return (IMutableColumn) mutableColumn;
			}
			return null;
		}

		public override IMutableColumn get(int index)
		{
			return (IMutableColumn) columns.get(index);
		}

		public virtual IColumns getColumns()
		{
			return getColumns(this);
		}

		/// <summary>
		/// Maps display names to column indices. It walks positions 0 up to size - 1, maps each
		/// through getTrueIndexOfColumn, and reads the display name of the column at that mapped
		/// index. Results come in that walk order, not in the order of displayNames. Each position
		/// matches at most once, and the walk stops once as many matches as names are found.
		/// Example: for {A, X} where only A exists, the result is a one-element array holding A's
		/// index.
		/// </summary>
		public virtual int[] getCloumnIndices(string[] displayNames)
		{
			int foundColumnCount = 0;
			int columnsCount = this.size();
			int displayNamesCount = displayNames.Length;
			int[] foundIndices = new int[displayNamesCount];
			for (int i = 0; i < columnsCount; i++)
			{
				if (foundColumnCount >= displayNamesCount)
				{
					break;
				}
				int index = this.getTrueIndexOfColumn(i);
				string name = this.get(index).getDisplayName();
				for (int j = 0; j < displayNamesCount; j++)
				{
					if (StringImpl.equals(name, (object) displayNames[j]))
					{
						foundIndices[foundColumnCount++] = index;
						break;
					}
				}
			}
			// When every name matched, the full array is returned; otherwise only the filled
			// prefix is copied into a shorter array.
			if (foundColumnCount == displayNamesCount)
				return foundIndices;
			int[] foundIndices2 = new int[foundColumnCount];
			for (int i = 0; i < foundColumnCount; i++)
			{
				foundIndices2[i] = foundIndices[i];
			}
			return foundIndices2;
		}

		public override int size()
		{
			return columns.size();
		}

		public virtual int indexOf(string columnName)
		{
			for (int i = 0; i < columns.size(); i++)
			{
				if (StringImpl.equals(((IMutableColumn) columns.get(i)).getName(), (object) columnName))
				{
					return i;
				}
			}
			return -1;
		}

		public virtual void clear()
		{
			// Each column's manager entry and listener go with it, as in removeColumn.
			for (int i = columns.size() - 1; i >= 0; i--)
			{
				removeColumnFromManager(i);
				get(i).removePropertyChangeListener(this);
			}
			// The list is emptied only after the loop, so get(i) still finds each column while its
			// listener is removed.
			columns.clear();
		}

		public override object MemberwiseClone()
		{
			// Deep copy: each column is cloned, and the copy gets its own listener wiring and a
			// copy of the manager entries.
			MutableColumns mutableColumns = new MutableColumns();
			// Each clone is added through the private addColumn, which skips the name check and
			// the events, with i equal to the copy's current size. The value getIndexOfColumn(i)
			// returns here is then stored as the copy's true index for i.
			for (int i = 0; i < size(); i++)
			{
				mutableColumns.addColumn((IMutableColumn) get(i).MemberwiseClone(), i);
				mutableColumns.setTrueIndexOfColumn(i, getIndexOfColumn(i));
			}
			return (object) mutableColumns;
		}

		/// <summary>
		/// Lexicographic comparison: columns are compared pair by pair up to the smaller size, and
		/// the first non-zero result is returned. If every shared pair ties, the smaller set is
		/// less. Example: sizes 2 and 3 with equal first two columns give -1. The same object gives
		/// 0 at once.
		/// </summary>
		public virtual int compareTo(IMutableColumns anotherColumns)
		{
			if (anotherColumns == (IMutableColumns) this)
			{
				return 0;
			}
			int result;
			int count;
			int j;
			int mySize = this.size();
			int anotherSize = anotherColumns.size();
			for (count = (mySize >= anotherSize) ? anotherSize : mySize, j = 0; j < count; j++)
			{
				result = this.get(j).compareTo(anotherColumns.get(j));
				if (result != 0)
				{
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
		/// The cast fails for any argument that is not IMutableColumns.
		/// </summary>
		public virtual int compareTo(object o)
		{
			return this.compareTo((IMutableColumns) o);
		}

		/// <summary>
		/// Removes by position; an index out of range fails in columns.get before any event is
		/// built. After the list removal, the manager entry at the same index is dropped and
		/// listening stops. While events are off, only wasColumnRemoved is set.
		/// </summary>
		[JavaThrownExceptions("1;com/jalvovan/client/exceptions/VetoException;")]
		public virtual void removeColumn(int index)
		{
			// Listeners are asked before the column is taken out, so a veto leaves it in place.
			IMutableColumn column = (IMutableColumn) columns.get(index);
			com.jalvovan.client.api.recordlist.events.ColumnsChangeEvent changeEvent = new com.jalvovan.client.api.recordlist.events.ColumnsChangeEvent(this, column);
			if (enableEventsMode && !fireBeforeRemove(changeEvent))
				throw new com.jalvovan.client.exceptions.VetoException("Failed to remove column.");
			columns.remove(index);
			if (column != null)
			{
				removeColumnFromManager(index);
				column.removePropertyChangeListener(this);
				if (enableEventsMode)
					fireAfterRemove(changeEvent);
				else
					wasColumnRemoved = true;
			}
		}

		/// <summary>
		/// Appends without the uniqueness check or events. The manager entry is created before the
		/// column is stored, so callers must pass the current size as index.
		/// </summary>
		private bool addColumn(IMutableColumn column, int index)
		{
			addColumnToManager(index);
			column.addPropertyChangeListener(this);
			return columns.add((object) column);
		}

	}
}
