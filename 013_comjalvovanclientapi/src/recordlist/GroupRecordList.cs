/*
 * Presents the columns of one named group of a read-only record list, with the group prefix
 * removed, over all of the source's rows. The constructor mirrors the source's existing group
 * columns through afterAdd and then subscribes to record, value and column notices. Later source
 * column additions and removals keep the local column set in step, and each added column is mapped
 * to its source position. Source records handed out by iterators or notices are swapped for cached
 * GroupRecord wrappers. After-notices are re-sent with this list as their source unless
 * recordListEvents is off; in that case only a flag is set.
 */
namespace com.jalvovan.client.api.recordlist
{
	[com.ms.vjsharp.cor.JavaInterfaces("4;com/jalvovan/client/api/recordlist/IRecordList;com/jalvovan/client/api/recordlist/events/ColumnsChangeListener;com/jalvovan/client/api/recordlist/events/RecordListChangeListener;com/jalvovan/client/api/recordlist/events/RecordListValueChangeListener;")]
	public class GroupRecordList : AbstractRecordList, IRecordList, com.jalvovan.client.api.recordlist.events.ColumnsChangeListener, com.jalvovan.client.api.recordlist.events.RecordListChangeListener, com.jalvovan.client.api.recordlist.events.RecordListValueChangeListener
	{
		object global::System.ICloneable.Clone() { return MemberwiseClone(); }

		/// <summary>
		/// Same wrapping scheme as in the mutable group list: everything goes to the inner iterator
		/// except next(), which swaps in the cached GroupRecord.
		/// </summary>
		[com.ms.vjsharp.cor.InnerAttribute]
		[com.ms.vjsharp.cor.JavaFlags(34)]
		[com.ms.vjsharp.cor.JavaInterfaces("1;com/jalvovan/client/api/recordlist/IRecordListIterator;")]
		private class RecordListIterator : IRecordListIterator
		{
			[com.ms.vjsharp.cor.JavaFlags(0)]
			public IRecordListIterator iterator;
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			private GroupRecordList owner;
			public RecordListIterator(GroupRecordList owner, IRecordListIterator iterator)
			{
				this.owner = owner;
				if (owner == null)
				{
					com.ms.vjsharp.lang.ObjectImpl.getClass((object)owner);
				}
				this.iterator = iterator;
			}
			public virtual IRecordListIterator cloneIterator()
			{
				return new GroupRecordList.RecordListIterator(owner, iterator.cloneIterator());
			}
			public virtual bool find(com.jalvovan.client.api.util.ICondition condition)
			{
				return iterator.find(condition);
			}
			public virtual bool findNext()
			{
				return iterator.findNext();
			}
			public virtual bool hasNext()
			{
				return iterator.hasNext();
			}
			public virtual bool isSynchronized()
			{
				return iterator.isSynchronized();
			}
			public virtual object next()
			{
				return owner.getRecordFromWR((IRecord)iterator.next());
			}
			public virtual void remove()
			{
				iterator.remove();
			}
			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone((object)this);
				return base.MemberwiseClone();
			}
			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			public override string ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		}
		private IRecordList source;
		private IMutableColumns columns;
		/// <summary>
		/// Maps each source record to its GroupRecord. afterRemove drops the entry for a removed
		/// record.
		/// </summary>
		private java.util.Hashtable wrs;
		private string group;
		/// <summary>
		/// Views the source's columns named group plus '.' plus a name under that name, and passes on
		/// the source's record, value and column notices.
		/// </summary>
		public GroupRecordList(IRecordList recordList, string group) : this(recordList, new MutableColumns())
		{
			this.group = group;
			IColumns sourceColumns = recordList.getColumns();
			// This must run after group is set, because afterAdd matches names against group plus
			// "."; a column gets the same name and mapping here as when it is added later.
			for (int i = 0; i < sourceColumns.size(); i++)
				afterAdd(new com.jalvovan.client.api.recordlist.events.ColumnsChangeEvent(sourceColumns, sourceColumns.get(i)));
			recordList.addRecordListChangeListener(this);
			recordList.addRecordListValueChangeListener(this);
			sourceColumns.addColumnsChangeListener(this);
		}
		/// <summary>
		/// Mirrors a source column of the group: "Dim.Width" becomes column "Width", and its position
		/// here maps to its source position.
		/// </summary>
		public virtual void afterAdd(com.jalvovan.client.api.recordlist.events.ColumnsChangeEvent e)
		{
			IColumn column = (IColumn)e.getColumnChanged();
			if (column != null && com.ms.vjsharp.lang.StringImpl.startsWith(column.getName(), group + "."))
			{
				columns.enableMutableColumnsEvents(false);
				// The new column is last, so its position is size() - 1, and it is mapped to the
				// source index found by full name. Example: source columns id, Dim.Width,
				// Dim.Height and group Dim: Width gets position 0 mapped to 1, and Height position
				// 1 mapped to 2.
				columns.addColumn(com.ms.vjsharp.lang.StringImpl.substring(column.getName(), com.ms.vjsharp.lang.StringImpl.length(group) + 1), column.getType());
				((IMutableColumnsManager)columns).setTrueIndexOfColumn(columns.size() - 1, ((IColumns)e.getSource()).indexOf(column.getName()));
				columns.enableMutableColumnsEvents(true);
			}
		}
		/// <summary>
		/// Used by the public constructor and by MemberwiseClone. It does not subscribe and leaves
		/// group empty, so a copy gets no source notices and wraps records with an empty group
		/// while sharing the source and holding a clone of the column set.
		/// </summary>
		private GroupRecordList(IRecordList recordList, IMutableColumns columns)
		{
			this.columns = new MutableColumns();
			wrs = new java.util.Hashtable();
			group = "";
			source = recordList;
			this.columns = columns;
		}
		public override object MemberwiseClone()
		{
			return new GroupRecordList(source, (IMutableColumns)columns.MemberwiseClone());
		}
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public virtual IRecordList getSource()
		{
			return source;
		}
		public virtual int compareTo(object o)
		{
			if (System.Type.GetType("com.jalvovan.client.api.recordlist.GroupRecordList").IsInstanceOfType(o))
			{
				return source.compareTo(((GroupRecordList)o).getSource());
			}
			return source.compareTo(o);
		}
		public virtual IColumns getColumns()
		{
			// Callers get columns.getColumns() rather than the mutable column set itself.
			return columns.getColumns();
		}
		public virtual IRecordListIterator getFilteredIterator(com.jalvovan.client.api.util.ICondition condition, bool synchronize)
		{
			return new GroupRecordList.RecordListIterator(this, source.getFilteredIterator(condition, synchronize));
		}
		public virtual IRecordListIterator getIterator(bool synchronize)
		{
			return new GroupRecordList.RecordListIterator(this, source.getIterator(synchronize));
		}
		public virtual java.util.Iterator iterator()
		{
			return getIterator(true);
		}
		public virtual IRecordListIterator getSortedIterator(java.util.Comparator comparator, bool synchronize)
		{
			return new GroupRecordList.RecordListIterator(this, source.getSortedIterator(comparator, synchronize));
		}
		public virtual int size()
		{
			// The count is the source's; only columns are narrowed to the group.
			return source.size();
		}
		/// <summary>
		/// Acts only when the notice comes from the source's current column set. A column outside
		/// the group is looked up here by its full name.
		/// </summary>
		public virtual void afterRemove(com.jalvovan.client.api.recordlist.events.ColumnsChangeEvent e)
		{
			columns.enableMutableColumnsEvents(false);
			if ((object)e.getSource() == (object)source.getColumns())
			{
				IColumn column = (IColumn)e.getColumnChanged();
				string name = column.getName();
				if (com.ms.vjsharp.lang.StringImpl.startsWith(name, group + "."))
				{
					// The group prefix is stripped so the name matches the column as stored here:
					// "ab.qty" with group "ab" becomes "qty".
					name = com.ms.vjsharp.lang.StringImpl.substring(name, com.ms.vjsharp.lang.StringImpl.length(group) + 1);
				}
				columns.removeColumn(columns.indexOf(name));
			}
			// Column events are switched back on whether or not anything was removed.
			columns.enableMutableColumnsEvents(true);
		}
		/// <summary>
		/// Column notices before a change are ignored; this list reacts only after it.
		/// </summary>
		public virtual void beforeAdd(com.jalvovan.client.api.recordlist.events.ColumnsChangeEvent e)
		{
		}
		public virtual void beforeRemove(com.jalvovan.client.api.recordlist.events.ColumnsChangeEvent e)
		{
		}
		/// <summary>
		/// Unlike the mutable list, this list is not added as listener to the wrapper; GroupRecord
		/// subscribes itself to the source record in its constructor.
		/// </summary>
		private IRecord getRecordFromWR(IRecord record)
		{
			// The summary notice replayed when events come back on carries no record.
			if (record == null)
				return null;
			IRecord wrapper = null;
			wrapper = (IRecord)wrs.get(record);
			if (wrapper == null)
			{
				wrapper = new GroupRecord(record, columns.getColumns(), group);
				wrs.put(record, wrapper);
			}
			return wrapper;
		}
		public virtual void afterAdd(com.jalvovan.client.api.recordlist.events.RecordListChangeEvent e)
		{
			// A null event is passed on as null instead of being rebuilt. With recordListEvents
			// off, wasRecordChanged is set and nothing is sent.
			if (recordListEvents)
			{
				if (e == null)
				{
					fireAfterAdd(e);
				}
				else
				{
					fireAfterAdd(new com.jalvovan.client.api.recordlist.events.RecordListChangeEvent(this, getRecordFromWR((IRecord)e.getRecordChanged())));
				}
			}
			else
			{
				wasRecordChanged = true;
			}
		}
		public virtual void afterRemove(com.jalvovan.client.api.recordlist.events.RecordListChangeEvent e)
		{
			if (recordListEvents)
			{
				if (e == null)
				{
					fireAfterRemove(e);
				}
				else
				{
					fireAfterRemove(new com.jalvovan.client.api.recordlist.events.RecordListChangeEvent(this, getRecordFromWR((IRecord)e.getRecordChanged())));
				}
			}
			else
			{
				wasRecordChanged = true;
			}
			// The cache entry is dropped after firing, so this notice's listeners still get the
			// wrapper earlier notices and iterators handed out. Dropping it first would build a
			// new wrapper and cache it again.
			if (e != null && e.getRecordChanged() != null)
			{
				wrs.remove(e.getRecordChanged());
			}
		}
		/// <summary>
		/// Before-notices are sent whether or not recordListEvents is on.
		/// </summary>
		public virtual void beforeAdd(com.jalvovan.client.api.recordlist.events.RecordListChangeEvent e)
		{
			fireBeforeAdd(new com.jalvovan.client.api.recordlist.events.RecordListChangeEvent(this, getRecordFromWR((IRecord)e.getRecordChanged())));
		}
		public virtual void beforeRemove(com.jalvovan.client.api.recordlist.events.RecordListChangeEvent e)
		{
			fireBeforeRemove(new com.jalvovan.client.api.recordlist.events.RecordListChangeEvent(this, getRecordFromWR((IRecord)e.getRecordChanged())));
		}
		public virtual void afterChange(com.jalvovan.client.api.recordlist.events.RecordListValueChangeEvent e)
		{
			if (recordListEvents)
			{
				// The source's column index becomes this group's position (-1 for a column outside it).
				fireAfterChange(new com.jalvovan.client.api.recordlist.events.RecordListValueChangeEvent(this, getRecordFromWR((IRecord)e.getRecordChanged()), e.getIndex() < 0 ? e.getIndex() : ((IMutableColumnsManager)columns).getTrueIndexOfColumn(e.getIndex())));
			}
			else
			{
				// One flag covers any number of missed value changes.
				wasRecordValueChanged = true;
			}
		}
		/// <summary>
		/// Missed before-change notices set no flag.
		/// </summary>
		public virtual void beforeChange(com.jalvovan.client.api.recordlist.events.RecordListValueChangeEvent e)
		{
			if (recordListEvents)
			{
				fireBeforeChange(new com.jalvovan.client.api.recordlist.events.RecordListValueChangeEvent(this, getRecordFromWR((IRecord)e.getRecordChanged()), e.getIndex() < 0 ? e.getIndex() : ((IMutableColumnsManager)columns).getTrueIndexOfColumn(e.getIndex())));
			}
		}
	}
}
