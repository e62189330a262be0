/*
 * Views one group of a source record through a group column set. getValue and setValue translate a
 * group index to a source index with the column manager's getIndexOfColumn, then read or write the
 * source record. The view subscribes to the source record's changes and re-raises them with
 * indices translated into the group, dropping changes to columns outside it. While events are
 * disabled, it only records that a value changed.
 */
using com.ms.vjsharp.cor;
namespace com.jalvovan.client.api.recordlist
{
	[JavaInterfaces("2;com/jalvovan/client/api/recordlist/IMutableRecord;com/jalvovan/client/api/recordlist/events/RecordChangeListener;")]
	[JavaFlags(32)]
	public class GroupMutableRecord : com.jalvovan.client.api.recordlist.AbstractMutableRecord, com.jalvovan.client.api.recordlist.IMutableRecord, com.jalvovan.client.api.recordlist.events.RecordChangeListener
	{
		object global::System.ICloneable.Clone() { return MemberwiseClone(); }

		private com.jalvovan.client.api.recordlist.IMutableColumns columns;

		private com.jalvovan.client.api.recordlist.IMutableRecord source;

		private new com.jalvovan.client.api.recordlist.IRecord readOnly = null;

		/// <summary>
		/// This is kept only so that clones are built for the same group.
		/// </summary>
		private string group = "";

		public GroupMutableRecord(com.jalvovan.client.api.recordlist.IMutableRecord source, com.jalvovan.client.api.recordlist.IMutableColumns columns, string group)
		{
			this.source = source;
			this.columns = columns;
			this.group = group;
			source.addRecordChangeListener(this);
		}

		public virtual void clear()
		{
			// This delegates to the source record rather than touching only this group's columns.
			this.source.clear();
		}

		/// <summary>
		/// Copies the source record and views the copy through the same group columns.
		/// </summary>
		public override object MemberwiseClone()
		{
			return this.clone(this.columns);
		}

		public virtual object clone(com.jalvovan.client.api.recordlist.IMutableColumns columns)
		{
			// The source record is cloned, and the new view subscribes to that clone; the column
			// set is shared unless another one is passed in.
			return new com.jalvovan.client.api.recordlist.GroupMutableRecord((com.jalvovan.client.api.recordlist.IMutableRecord)this.source.MemberwiseClone(), columns, this.group);
		}

		[JavaFlags(4)]
		public virtual com.jalvovan.client.api.recordlist.IMutableRecord getSource()
		{
			return this.source;
		}

		public virtual int compareTo(object o)
		{
			// Two group records compare by their source records; anything else is compared with
			// the source directly.
			if (java.lang.Class.FromType(typeof(com.jalvovan.client.api.recordlist.GroupMutableRecord)).isInstance(o))
			{
				return this.source.compareTo(((com.jalvovan.client.api.recordlist.GroupMutableRecord)o).getSource());
			}
			return this.source.compareTo(o);
		}

		public virtual com.jalvovan.client.api.recordlist.IMutableColumns getColumns()
		{
			return this.columns;
		}

		public virtual com.jalvovan.client.api.recordlist.IRecord getRecord()
		{
			return base.getRecord(this);
		}

		public override object getValue(int index)
		{
			return this.source.getValue(((com.jalvovan.client.api.recordlist.IMutableColumnsManager)this.columns).getIndexOfColumn(index));
		}

		public virtual object getValueByName(string columnName)
		{
			// With columns built by GroupMutableColumns, names are the short ones such as "Width",
			// not "Dim.Width".
			return this.getValue(this.columns.indexOf(columnName));
		}

		[JavaThrownExceptions("1;com/jalvovan/client/api/recordlist/MutableRecordException;")]
		public override void setValue(int index, object newValue)
		{
			this.source.setValue(((com.jalvovan.client.api.recordlist.IMutableColumnsManager)this.columns).getIndexOfColumn(index), newValue);
		}

		[JavaThrownExceptions("1;com/jalvovan/client/api/recordlist/MutableRecordException;")]
		public virtual void setValueByName(string columnName, object newValue)
		{
			// Goes through setValue, so the name is first looked up as a group index and then
			// mapped to the source. getValueByName does the same through getValue.
			this.setValue(this.columns.indexOf(columnName), newValue);
		}

		public virtual void afterChange(com.jalvovan.client.api.recordlist.events.RecordChangeEvent e)
		{
			if (base.enableEventsMode)
			{
				// Index -1 stands for the whole record and is forwarded unchanged.
				if (e.getIndex() == -1)
				{
					this.fireAfterChange(new com.jalvovan.client.api.recordlist.events.RecordChangeEvent(this, -1));
					return;
				}
				// The source index passes through the source record's column manager, then through
				// this view's getTrueIndexOfColumn to find the group index. A result of -1 or
				// lower means the column is outside the group, and no event is raised.
				int indexOfColumn = ((com.jalvovan.client.api.recordlist.IMutableColumnsManager)((com.jalvovan.client.api.recordlist.IMutableRecord)e.getSource()).getColumns()).getIndexOfColumn(e.getIndex());
				int num =((com.jalvovan.client.api.recordlist.IMutableColumnsManager)this.columns).getTrueIndexOfColumn(indexOfColumn);
				if (num > -1)
				{
					this.fireAfterChange(new com.jalvovan.client.api.recordlist.events.RecordChangeEvent(this, num));
					return;
				}
			}
			else
			{
				// No event is forwarded while events are disabled; the inherited flag keeps the
				// fact that something changed, but not which column.
				this.wasValueChanged = true;
			}
		}

		public virtual void beforeChange(com.jalvovan.client.api.recordlist.events.RecordChangeEvent e)
		{
			if (base.enableEventsMode)
			{
				if (e.getIndex() == -1)
				{
					this.fireBeforeChange(new com.jalvovan.client.api.recordlist.events.RecordChangeEvent(this, -1));
					return;
				}
				// This uses the same translation as afterChange; a before-change for a column
				// outside the group is dropped.
				int indexOfColumn = ((com.jalvovan.client.api.recordlist.IMutableColumnsManager)((com.jalvovan.client.api.recordlist.IMutableRecord)e.getSource()).getColumns()).getIndexOfColumn(e.getIndex());
				int num = ((com.jalvovan.client.api.recordlist.IMutableColumnsManager)this.columns).getTrueIndexOfColumn(indexOfColumn);
				if (num > -1)
				{
					this.fireBeforeChange(new com.jalvovan.client.api.recordlist.events.RecordChangeEvent(this, num));
					return;
				}
			}
			else
			{
				this.wasValueChanged = true;
			}
		}
	}
}
