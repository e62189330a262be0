/*
 * Presents a mutable column set through IColumns, forwarding size, lookups and index mapping to
 * the wrapped set. The constructor subscribes to the wrapped set for column changes and property
 * changes. get hands out Column wrappers, creating each on first request and reusing it after
 * that.
 */
using com.ms.vjsharp.cor;
namespace com.jalvovan.client.api.recordlist
{
	[JavaInterfaces("2;com/jalvovan/client/api/recordlist/IColumns;com/jalvovan/client/api/recordlist/IMutableColumnsManager;")]
	[JavaFlags(32)]
	public class Columns : com.jalvovan.client.api.recordlist.AbstractColumns, com.jalvovan.client.api.recordlist.IColumns, com.jalvovan.client.api.recordlist.IMutableColumnsManager
	{
		object global::System.ICloneable.Clone() { return MemberwiseClone(); }

		private com.jalvovan.client.api.recordlist.IMutableColumns parent;

		/// <summary>
		/// This hides the base field of the same name and is set to true in the constructor.
		/// </summary>
		private new bool columnsEvents;

		/// <summary>
		/// The table is keyed by the wrapped IMutableColumn and filled only by get; a clone starts
		/// with an empty table.
		/// </summary>
		private System.Collections.Hashtable columnWrappers = new System.Collections.Hashtable();

		public Columns(com.jalvovan.client.api.recordlist.IMutableColumns mutableColumns)
		{
			this.columnsEvents = true;
			this.parent = mutableColumns;
			this.parent.addColumnsChangeListener(this);
			this.parent.addPropertyChangeListener(this);
		}

		public override object MemberwiseClone()
		{
			// The clone wraps a clone of the parent set, and its constructor subscribes to that
			// copy.
			return new com.jalvovan.client.api.recordlist.Columns((com.jalvovan.client.api.recordlist.IMutableColumns)this.parent.MemberwiseClone());
		}

		public virtual int compareTo(object o)
		{
			// o must be a Columns; the comparison is between the two parent sets.
			return this.parent.compareTo(((com.jalvovan.client.api.recordlist.Columns)o).getParentColumns());
		}

		public virtual com.jalvovan.client.api.recordlist.IColumn get(int index)
		{
			// One Column wrapper is kept per wrapped column, since each one registers itself as a
			// listener on the column it wraps.
			com.jalvovan.client.api.recordlist.IMutableColumn column = this.parent.get(index);
			// The Hashtable lookup uses the column's own equality and hash code; a missing key
			// returns null, which triggers creation.
			com.jalvovan.client.api.recordlist.Column wrapper = (com.jalvovan.client.api.recordlist.Column)this.columnWrappers[column];
			if (wrapper == null)
			{
				wrapper = new com.jalvovan.client.api.recordlist.Column(column);
				this.columnWrappers[column] = wrapper;
			}
			return wrapper;
		}

		public virtual int[] getCloumnIndices(string[] displayNames)
		{
			return this.parent.getCloumnIndices(displayNames);
		}

		public virtual int[] getCloumnIndicesByGroup(string group)
		{
			// The index-mapping methods cast the parent to IMutableColumnsManager, so they throw
			// InvalidCastException if the parent set does not implement it.
			return ((com.jalvovan.client.api.recordlist.IMutableColumnsManager)this.parent).getCloumnIndicesByGroup(group);
		}

		public virtual int getIndexOfColumn(int index)
		{
			return ((com.jalvovan.client.api.recordlist.IMutableColumnsManager)this.parent).getIndexOfColumn(index);
		}

		public virtual int getTrueIndexOfColumn(int index)
		{
			return ((com.jalvovan.client.api.recordlist.IMutableColumnsManager)this.parent).getTrueIndexOfColumn(index);
		}

		public virtual void setTrueIndexOfColumn(int columnIndex, int newIndex)
		{
			((com.jalvovan.client.api.recordlist.IMutableColumnsManager)this.parent).setTrueIndexOfColumn(columnIndex, newIndex);
		}

		public virtual int size()
		{
			return this.parent.size();
		}

		public virtual int indexOf(string columnName)
		{
			return this.parent.indexOf(columnName);
		}

		private com.jalvovan.client.api.recordlist.IMutableColumns getParentColumns()
		{
			return this.parent;
		}
	}
}
