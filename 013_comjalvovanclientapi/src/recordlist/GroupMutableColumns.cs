/*
 * Builds a view of one group of columns from a source column set. Every source column whose name
 * carries the group prefix and a dot is mirrored into an inner MutableColumns under its short
 * name. Reads go to the inner set, while add, clear and remove throw
 * UnsupportedOperationException. The view subscribes to the source, and its afterAdd and
 * afterRemove handlers keep the inner set and the inherited index manager in step, switching off
 * the inner set's events while they edit it.
 */
using com.ms.vjsharp.cor;
namespace com.jalvovan.client.api.recordlist
{
	[JavaInterfaces("2;com/jalvovan/client/api/recordlist/IMutableColumns;com/jalvovan/client/api/recordlist/events/ColumnsChangeListener;")]
	[JavaFlags(32)]
	public class GroupMutableColumns : com.jalvovan.client.api.recordlist.AbstractMutableColumns, com.jalvovan.client.api.recordlist.IMutableColumns, com.jalvovan.client.api.recordlist.events.ColumnsChangeListener
	{
		object global::System.ICloneable.Clone() { return MemberwiseClone(); }

		private com.jalvovan.client.api.recordlist.IMutableColumns columns;

		/// <summary>
		/// This hides the base field of the same name and is used to recognise events that come
		/// from the tracked source.
		/// </summary>
		private new com.jalvovan.client.api.recordlist.IMutableColumns sourceColumns;

		private new string group;

		/// <summary>
		/// Holds the source columns named group plus '.' plus a name, under that name, and maps each
		/// group position to the source position. Later source changes are mirrored.
		/// </summary>
		public GroupMutableColumns(com.jalvovan.client.api.recordlist.IMutableColumns sourceColumns, string group)
		{
			this.columns = new com.jalvovan.client.api.recordlist.MutableColumns();
			this.sourceColumns = sourceColumns;
			this.group = group;
			// Existing source columns are replayed through afterAdd in source order before
			// subscribing. Example: group "Dim" over source ["Id", "Dim.Width", "Dim.Height"]
			// skips "Id", adds "Width" at group index 0 mapped to source 1, then adds "Height" at
			// 1 mapped to source 2. A source column named "Dimension.X" is not taken, because the
			// prefix includes the dot.
			for (int i = 0; i < sourceColumns.size(); i++)
				this.afterAdd(new com.jalvovan.client.api.recordlist.events.ColumnsChangeEvent(sourceColumns, sourceColumns.get(i)));
			sourceColumns.addColumnsChangeListener(this);
		}

		[JavaThrownExceptions("2;com/jalvovan/client/api/recordlist/MutableColumnsException;com/jalvovan/client/exceptions/VetoException;")]
		public virtual com.jalvovan.client.api.recordlist.IMutableColumn addColumn(string name, java.lang.Class classType)
		{
			throw new java.lang.UnsupportedOperationException("Cann't make 'add' operation on \"Groupped\" object.");
		}

		public virtual void clear()
		{
			throw new java.lang.UnsupportedOperationException("Cann't make 'clear' operation on \"Groupped\" object.");
		}

		public override object MemberwiseClone()
		{
			// This returns the inner set's own clone, not a new GroupMutableColumns, so the copy
			// is not a group view.
			return this.columns.MemberwiseClone();
		}

		[JavaFlags(4)]
		public virtual com.jalvovan.client.api.recordlist.IMutableColumns getGroupedColumns()
		{
			return this.columns;
		}

		public virtual int compareTo(object o)
		{
			// Two group views compare by their inner sets; any other object is compared against
			// the inner set directly.
			if (java.lang.Class.FromType(typeof(com.jalvovan.client.api.recordlist.GroupMutableColumns)).isInstance(o))
			{
				return this.columns.compareTo(((com.jalvovan.client.api.recordlist.GroupMutableColumns)o).getGroupedColumns());
			}
			return this.columns.compareTo(o);
		}

		public override com.jalvovan.client.api.recordlist.IMutableColumn get(int index)
		{
			return this.columns.get(index);
		}

		public virtual int[] getCloumnIndices(string[] displayNames)
		{
			return this.columns.getCloumnIndices(displayNames);
		}

		public virtual com.jalvovan.client.api.recordlist.IColumns getColumns()
		{
			return base.getColumns(this);
		}

		public virtual int indexOf(string columnName)
		{
			return this.columns.indexOf(columnName);
		}

		[JavaThrownExceptions("1;com/jalvovan/client/exceptions/VetoException;")]
		public virtual void removeColumn(int index)
		{
			throw new java.lang.UnsupportedOperationException("Cann't make 'remove' operation on \"Groupped\" object.");
		}

		public override int size()
		{
			return this.columns.size();
		}

		public virtual void afterRemove(com.jalvovan.client.api.recordlist.events.ColumnsChangeEvent e)
		{
			this.columns.enableMutableColumnsEvents(false);
			// Source identity is tested with compareTo == 0, as in afterAdd; removals from any
			// other set are ignored.
			if (((com.jalvovan.client.api.recordlist.IMutableColumns)e.getSource()).compareTo(this.sourceColumns) == 0)
			{
				com.jalvovan.client.api.recordlist.IMutableColumn mutableColumn = (com.jalvovan.client.api.recordlist.IMutableColumn)e.getColumnChanged();
				if (com.ms.vjsharp.lang.StringImpl.startsWith(mutableColumn.getName(), this.group + "."))
				{
					// Example: with group "Dim", removing source column "Dim.Width" removes inner
					// column "Width". If no such inner column exists, indexOf's result is passed
					// straight to removeColumn.
					this.columns.removeColumn(this.columns.indexOf(com.ms.vjsharp.lang.StringImpl.substring(mutableColumn.getName(), com.ms.vjsharp.lang.StringImpl.length(this.group) + 1)));
				}
			}
			// Events on the inner set are switched back on whether or not a column was removed.
			this.columns.enableMutableColumnsEvents(true);
		}

		/// <summary>
		/// Mirrors a source column of the group: "Dim.Width" becomes inner column "Width", and its
		/// group position maps to its source position.
		/// </summary>
		public virtual void afterAdd(com.jalvovan.client.api.recordlist.events.ColumnsChangeEvent e)
		{
			this.columns.enableMutableColumnsEvents(false);
			com.jalvovan.client.api.recordlist.IMutableColumn mutableColumn = (com.jalvovan.client.api.recordlist.IMutableColumn)e.getColumnChanged();
			// The null check covers events that carry no column. Such events, events from other
			// sets, and columns outside the group all leave the inner set unchanged.
			if (mutableColumn != null && ((com.jalvovan.client.api.recordlist.IMutableColumns)e.getSource()).compareTo(this.sourceColumns) == 0
				&& com.ms.vjsharp.lang.StringImpl.startsWith(mutableColumn.getName(), this.group + "."))
			{
				this.columns.addColumn(com.ms.vjsharp.lang.StringImpl.substring(mutableColumn.getName(), com.ms.vjsharp.lang.StringImpl.length(this.group) + 1), mutableColumn.getType());
				// The new inner column is always last, so its group index is size - 1. The source
				// index is looked up by full name rather than taken from the event.
				int groupIndex = this.columns.size() - 1;
				this.addColumnToManager(groupIndex);
				this.setTrueIndexOfColumn(groupIndex, this.sourceColumns.indexOf(mutableColumn.getName()));
			}
			this.columns.enableMutableColumnsEvents(true);
		}

		/// <summary>
		/// These are empty, so this view never stops a change to the source.
		/// </summary>
		public virtual void beforeAdd(com.jalvovan.client.api.recordlist.events.ColumnsChangeEvent e)
		{
		}

		public virtual void beforeRemove(com.jalvovan.client.api.recordlist.events.ColumnsChangeEvent e)
		{
		}
	}
}
