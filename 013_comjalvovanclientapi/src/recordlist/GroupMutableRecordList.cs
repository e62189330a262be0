/*
 * Presents one group of a mutable record list's columns as a list of its own, while keeping every
 * row of the source. The public constructor subscribes to the source's record and value notices
 * and builds group columns over the source columns. Each source record that passes through an
 * iterator, addRecord or a notice is swapped for a cached GroupMutableRecord, so one source record
 * maps to one wrapper. Notices are re-sent with this list as their source and value indices moved
 * into group terms. Value notices can be held back with enableMutableRecordListEvents(false) and
 * summarised when they are turned back on.
 */
namespace com.jalvovan.client.api.recordlist
{
	[com.ms.vjsharp.cor.JavaInterfaces("4;com/jalvovan/client/api/recordlist/IMutableRecordList;com/jalvovan/client/api/recordlist/events/RecordListChangeListener;com/jalvovan/client/api/recordlist/events/RecordListValueChangeListener;com/jalvovan/client/api/recordlist/events/RecordChangeListener;")]
	public class GroupMutableRecordList : IMutableRecordList, com.jalvovan.client.api.recordlist.events.RecordListChangeListener, com.jalvovan.client.api.recordlist.events.RecordListValueChangeListener, com.jalvovan.client.api.recordlist.events.RecordChangeListener
	{
		object global::System.ICloneable.Clone() { return MemberwiseClone(); }

		/// <summary>
		/// Wraps a source iterator. Positioning, find and remove go straight to it, and only next()
		/// swaps the source record for the owner's wrapper.
		/// </summary>
		[com.ms.vjsharp.cor.JavaInterfaces("1;com/jalvovan/client/api/recordlist/IRecordListIterator;")]
		[com.ms.vjsharp.cor.InnerAttribute]
		[com.ms.vjsharp.cor.JavaFlags(34)]
		private class RecordListIterator : IRecordListIterator
		{
			[com.ms.vjsharp.cor.JavaFlags(0)]
			public IRecordListIterator iterator;
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			private GroupMutableRecordList owner;
			public RecordListIterator(GroupMutableRecordList owner, IRecordListIterator iterator)
			{
				this.owner = owner;
				if (owner == null)
				{
					com.ms.vjsharp.lang.ObjectImpl.getClass((object)owner);
				}
				this.iterator = iterator;
			}
			/// <summary>
			/// The inner iterator is cloned too, so the copy moves on its own while keeping the
			/// same owner and therefore the same wrapper cache.
			/// </summary>
			public virtual IRecordListIterator cloneIterator()
			{
				return new GroupMutableRecordList.RecordListIterator(owner, iterator.cloneIterator());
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
				// Callers get the same wrapper object that notices for this record carry, never
				// the raw source record.
				return owner.getRecordFromWR((IMutableRecord)iterator.next());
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
		/// <summary>
		/// Every row operation, count and ordering is forwarded to this list.
		/// </summary>
		private IMutableRecordList source;
		private IMutableColumns columns;
		private IRecordList readOnly;
		/// <summary>
		/// Keyed by source record, valued by its GroupMutableRecord; filled only in
		/// getRecordFromWR.
		/// </summary>
		private java.util.Hashtable wrs;
		private string group;
		[System.NonSerialized]
		[com.ms.vjsharp.cor.JavaFlags(130)]
		private java.util.Vector recordListChangeListeners;
		/// <summary>
		/// When false, afterChange notices only set wasRecordValueChanged and beforeChange notices
		/// are dropped; record add and remove notices are sent either way.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public bool enableEventsMode;
		/// <summary>
		/// If true when events are switched back on, one after-add and one after-remove notice with
		/// no record are sent.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public bool wasRecordChanged;
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public bool wasRecordValueChanged;
		[System.NonSerialized]
		[com.ms.vjsharp.cor.JavaFlags(130)]
		private java.util.Vector recordListValueChangeListeners;
		/// <summary>
		/// The GroupMutableColumns built here are the same object handed to every record wrapper
		/// this list creates, so column mapping is shared between list and records.
		/// </summary>
		public GroupMutableRecordList(IMutableRecordList recordList, string group)
		{
			readOnly = null;
			wrs = new java.util.Hashtable();
			this.group = "";
			enableEventsMode = true;
			wasRecordChanged = false;
			wasRecordValueChanged = false;
			this.group = group;
			source = ((IMutableRecordList)recordList);
			source.addRecordListValueChangeListener(this);
			source.addRecordListChangeListener(this);
			columns = new GroupMutableColumns(source.getColumns(), group);
		}
		/// <summary>
		/// Takes the given columns as they are. It neither subscribes to the source nor sets a
		/// group, so group stays empty and no source notices reach this instance.
		/// </summary>
		private GroupMutableRecordList(IMutableRecordList recordList, IMutableColumns columns)
		{
			readOnly = null;
			wrs = new java.util.Hashtable();
			group = "";
			enableEventsMode = true;
			wasRecordChanged = false;
			wasRecordValueChanged = false;
			source = recordList;
			this.columns = columns;
		}
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/jalvovan/client/exceptions/VetoException;")]
		public virtual IMutableRecord addRecord()
		{
			return getRecordFromWR(source.addRecord());
		}
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/jalvovan/client/exceptions/VetoException;")]
		public virtual void clear()
		{
			source.clear();
		}
		/// <summary>
		/// Built through the public constructor, so the copy subscribes to the source by itself. It
		/// then strips the group prefix from those copy column names that start with group.
		/// Example: group "ab" and column "abqty" give groupLength 2 and the new name "qty".
		/// </summary>
		public virtual object MemberwiseClone()
		{
			// The copy shares only the source; it gets its own group columns, so renaming them below
			// leaves this view's columns as they are.
			IMutableRecordList copy = new GroupMutableRecordList(source, new GroupMutableColumns(source.getColumns(), group));
			// The length comes from the trimmed group, so an empty or all-blank group gives 0 and
			// no column is renamed.
			int groupLength = com.ms.vjsharp.lang.StringImpl.length(com.ms.vjsharp.lang.StringImpl.trim(group));
			if (groupLength != 0)
			{
				IMutableColumns copyColumns = copy.getColumns();
				IMutableColumn column;
				int index;
				int count = copyColumns.size();
				for (index = 0; index < count; index++)
				{
					column = copyColumns.get(index);
					string name = column.getName();
					// Columns whose name does not start with group keep their name.
					if (com.ms.vjsharp.lang.StringImpl.startsWith(name, group))
					{
						column.setName(com.ms.vjsharp.lang.StringImpl.substring(name, groupLength, com.ms.vjsharp.lang.StringImpl.length(name)));
					}
				}
			}
			return copy;
		}
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public virtual IMutableRecordList getSource()
		{
			return source;
		}
		public virtual int compareTo(object o)
		{
			// Another group list is compared through its source, so two views order as their
			// sources do; any other object is passed to the source as is.
			if (System.Type.GetType("com.jalvovan.client.api.recordlist.GroupMutableRecordList").IsInstanceOfType(o))
			{
				return source.compareTo(((GroupMutableRecordList)o).getSource());
			}
			return source.compareTo(o);
		}
		public virtual IMutableColumns getColumns()
		{
			return columns;
		}
		public virtual IRecordListIterator getFilteredIterator(com.jalvovan.client.api.util.ICondition condition, bool synchronize)
		{
			// The condition is applied by the source iterator to source records; this list only
			// wraps the records it yields.
			return new GroupMutableRecordList.RecordListIterator(this, source.getFilteredIterator(condition, synchronize));
		}
		public virtual IRecordList getRecordList()
		{
			// Created on the first call and reused, so every later call returns the same read-only
			// view.
			if (readOnly == null)
			{
				readOnly = new RecordList(this);
			}
			return readOnly;
		}
		public virtual IRecordListIterator getIterator(bool synchronize)
		{
			return new GroupMutableRecordList.RecordListIterator(this, source.getIterator(synchronize));
		}
		public virtual java.util.Iterator iterator()
		{
			// Plain iteration always asks for a synchronized iterator.
			return getIterator(true);
		}
		public virtual IRecordListIterator getSortedIterator(java.util.Comparator comparator, bool synchronize)
		{
			// The comparator is passed to the source unchanged, so the source does the sorting.
			return new GroupMutableRecordList.RecordListIterator(this, source.getSortedIterator(comparator, synchronize));
		}
		public virtual int size()
		{
			return source.size();
		}
		/// <summary>
		/// Add and remove notices are re-sent with this list as source and the wrapped record.
		/// Unlike value notices, they do not look at enableEventsMode.
		/// </summary>
		public virtual void afterAdd(com.jalvovan.client.api.recordlist.events.RecordListChangeEvent e)
		{
			fireAfterAdd(new com.jalvovan.client.api.recordlist.events.RecordListChangeEvent(this, getRecordFromWR((IMutableRecord)e.getRecordChanged())));
		}
		public virtual void afterRemove(com.jalvovan.client.api.recordlist.events.RecordListChangeEvent e)
		{
			fireAfterRemove(new com.jalvovan.client.api.recordlist.events.RecordListChangeEvent(this, getRecordFromWR((IMutableRecord)e.getRecordChanged())));
		}
		public virtual void beforeAdd(com.jalvovan.client.api.recordlist.events.RecordListChangeEvent e)
		{
			fireBeforeAdd(new com.jalvovan.client.api.recordlist.events.RecordListChangeEvent(this, getRecordFromWR((IMutableRecord)e.getRecordChanged())));
		}
		public virtual void beforeRemove(com.jalvovan.client.api.recordlist.events.RecordListChangeEvent e)
		{
			fireBeforeRemove(new com.jalvovan.client.api.recordlist.events.RecordListChangeEvent(this, getRecordFromWR((IMutableRecord)e.getRecordChanged())));
		}
		/// <summary>
		/// Returns the single wrapper for a source record, creating it on first sight. A new
		/// wrapper shares this list's columns and group and reports its own value changes back to
		/// this list through the RecordChangeEvent handlers below.
		/// </summary>
		private IMutableRecord getRecordFromWR(IMutableRecord record)
		{
			// The summary notice replayed when events come back on carries no record.
			if (record == null)
				return null;
			IMutableRecord wrapper = null;
			wrapper = (IMutableRecord)wrs.get(record);
			if (wrapper == null)
			{
				wrapper = new GroupMutableRecord(record, columns, group);
				wrapper.addRecordChangeListener(this);
				wrs.put(record, wrapper);
			}
			return wrapper;
		}
		public virtual void afterChange(com.jalvovan.client.api.recordlist.events.RecordListValueChangeEvent e)
		{
			if (enableEventsMode)
			{
				// The source's column index becomes this group's position (-1 for a column outside it).
				fireAfterChange(new com.jalvovan.client.api.recordlist.events.RecordListValueChangeEvent(this, getRecordFromWR((IMutableRecord)e.getRecordChanged()), e.getIndex() < 0 ? e.getIndex() : ((IMutableColumnsManager)columns).getTrueIndexOfColumn(e.getIndex())));
			}
			else
			{
				// One flag stands for any number of missed changes. The replay sends a single
				// notice with no record and index -1.
				wasRecordValueChanged = true;
			}
		}
		/// <summary>
		/// No flag is set here, so before-change notices missed while events are off are not
		/// replayed.
		/// </summary>
		public virtual void beforeChange(com.jalvovan.client.api.recordlist.events.RecordListValueChangeEvent e)
		{
			if (enableEventsMode)
			{
				fireBeforeChange(new com.jalvovan.client.api.recordlist.events.RecordListValueChangeEvent(this, getRecordFromWR((IMutableRecord)e.getRecordChanged()), e.getIndex() < 0 ? e.getIndex() : ((IMutableColumnsManager)columns).getTrueIndexOfColumn(e.getIndex())));
			}
		}
		/// <summary>
		/// Acts only on a real switch. Both flags are cleared in either direction, and summaries
		/// are sent only when switching on. Example: disable, two source value changes, enable: one
		/// afterChange with a null record and index -1 goes out, and wasRecordValueChanged is false
		/// again. Calling with the current value only reassigns it.
		/// </summary>
		public virtual void enableMutableRecordListEvents(bool enable)
		{
			if (enableEventsMode != enable)
			{
				if (enable)
				{
					if (wasRecordChanged)
					{
						// The summary add goes out before the summary remove.
						fireAfterAdd(new com.jalvovan.client.api.recordlist.events.RecordListChangeEvent(this, null));
						fireAfterRemove(new com.jalvovan.client.api.recordlist.events.RecordListChangeEvent(this, null));
					}
					if (wasRecordValueChanged)
					{
						fireAfterChange(new com.jalvovan.client.api.recordlist.events.RecordListValueChangeEvent(this, null, -1));
					}
				}
				wasRecordChanged = false;
				wasRecordValueChanged = false;
			}
			enableEventsMode = enable;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public virtual void removeRecordListChangeListener(com.jalvovan.client.api.recordlist.events.RecordListChangeListener l)
		{
			// Synchronized with the add method so two concurrent edits cannot lose one another.
			// The Vector is copied before removal so a running fire loop keeps its snapshot.
			if (recordListChangeListeners != null && recordListChangeListeners.contains(l))
			{
				java.util.Vector listeners = (java.util.Vector)recordListChangeListeners.MemberwiseClone();
				listeners.removeElement(l);
				recordListChangeListeners = listeners;
			}
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public virtual void addRecordListChangeListener(com.jalvovan.client.api.recordlist.events.RecordListChangeListener l)
		{
			// The first add creates a Vector with room for two. Adding a listener that is already
			// present changes nothing.
			java.util.Vector listeners = (recordListChangeListeners != null) ? (java.util.Vector)recordListChangeListeners.MemberwiseClone() : new java.util.Vector(2);
			if (!listeners.contains(l))
			{
				listeners.addElement(l);
				recordListChangeListeners = listeners;
			}
		}
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public virtual void fireAfterAdd(com.jalvovan.client.api.recordlist.events.RecordListChangeEvent e)
		{
			if (recordListChangeListeners != null)
			{
				// The field is read once, so listeners added or removed while this loop runs take
				// effect from the next notice.
				java.util.Vector listeners = recordListChangeListeners;
				int count = listeners.size();
				for (int i = 0; i < count; i++)
				{
					((com.jalvovan.client.api.recordlist.events.RecordListChangeListener)listeners.elementAt(i)).afterAdd(e);
				}
			}
		}
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public virtual void fireAfterRemove(com.jalvovan.client.api.recordlist.events.RecordListChangeEvent e)
		{
			if (recordListChangeListeners != null)
			{
				java.util.Vector listeners = recordListChangeListeners;
				int count = listeners.size();
				for (int i = 0; i < count; i++)
				{
					((com.jalvovan.client.api.recordlist.events.RecordListChangeListener)listeners.elementAt(i)).afterRemove(e);
				}
			}
		}
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public virtual bool fireBeforeAdd(com.jalvovan.client.api.recordlist.events.RecordListChangeEvent e)
		{
			if (recordListChangeListeners != null)
			{
				java.util.Vector listeners = recordListChangeListeners;
				int count = listeners.size();
				for (int i = 0; i < count; i++)
				{
					((com.jalvovan.client.api.recordlist.events.RecordListChangeListener)listeners.elementAt(i)).beforeAdd(e);
					// Stops at the first listener that marks the event stopped and returns false;
					// later listeners are not called. With no listeners, or none stopping it, the
					// result is true.
					if (e.isStopped())
					{
						return false;
					}
				}
			}
			return true;
		}
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public virtual bool fireBeforeRemove(com.jalvovan.client.api.recordlist.events.RecordListChangeEvent e)
		{
			if (recordListChangeListeners != null)
			{
				java.util.Vector listeners = recordListChangeListeners;
				int count = listeners.size();
				for (int i = 0; i < count; i++)
				{
					((com.jalvovan.client.api.recordlist.events.RecordListChangeListener)listeners.elementAt(i)).beforeRemove(e);
					if (e.isStopped())
					{
						return false;
					}
				}
			}
			return true;
		}
		/// <summary>
		/// Value changes made through a wrapper arrive here. The wrapper, as event source, becomes
		/// the record of the list notice, and the index is passed on without the column mapping
		/// applied to source notices.
		/// </summary>
		public virtual void afterChange(com.jalvovan.client.api.recordlist.events.RecordChangeEvent e)
		{
			if (enableEventsMode)
			{
				fireAfterChange(new com.jalvovan.client.api.recordlist.events.RecordListValueChangeEvent(this, (object)e.getSource(), e.getIndex()));
			}
			else
			{
				wasRecordValueChanged = true;
			}
		}
		public virtual void beforeChange(com.jalvovan.client.api.recordlist.events.RecordChangeEvent e)
		{
			if (enableEventsMode)
			{
				fireBeforeChange(new com.jalvovan.client.api.recordlist.events.RecordListValueChangeEvent(this, (object)e.getSource(), e.getIndex()));
			}
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public virtual void removeRecordListValueChangeListener(com.jalvovan.client.api.recordlist.events.RecordListValueChangeListener l)
		{
			// Same copy-on-write scheme as the record-list listeners.
			if (recordListValueChangeListeners != null && recordListValueChangeListeners.contains(l))
			{
				java.util.Vector listeners = (java.util.Vector)recordListValueChangeListeners.MemberwiseClone();
				listeners.removeElement(l);
				recordListValueChangeListeners = listeners;
			}
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public virtual void addRecordListValueChangeListener(com.jalvovan.client.api.recordlist.events.RecordListValueChangeListener l)
		{
			// A duplicate listener is ignored, and the first add creates a Vector with room for
			// two.
			java.util.Vector listeners = (recordListValueChangeListeners != null) ? (java.util.Vector)recordListValueChangeListeners.MemberwiseClone() : new java.util.Vector(2);
			if (!listeners.contains(l))
			{
				listeners.addElement(l);
				recordListValueChangeListeners = listeners;
			}
		}
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public virtual void fireAfterChange(com.jalvovan.client.api.recordlist.events.RecordListValueChangeEvent e)
		{
			// Does not check enableEventsMode. The handlers check it, and the replay calls this
			// directly.
			if (recordListValueChangeListeners != null)
			{
				java.util.Vector listeners = recordListValueChangeListeners;
				int count = listeners.size();
				for (int i = 0; i < count; i++)
				{
					((com.jalvovan.client.api.recordlist.events.RecordListValueChangeListener)listeners.elementAt(i)).afterChange(e);
				}
			}
		}
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public virtual void fireBeforeChange(com.jalvovan.client.api.recordlist.events.RecordListValueChangeEvent e)
		{
			if (recordListValueChangeListeners != null)
			{
				java.util.Vector listeners = recordListValueChangeListeners;
				int count = listeners.size();
				for (int i = 0; i < count; i++)
				{
					((com.jalvovan.client.api.recordlist.events.RecordListValueChangeListener)listeners.elementAt(i)).beforeChange(e);
				}
			}
		}
		[com.ms.vjsharp.cor.JavaFlags(4227073)]
		public override string ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}
