/*
 * Keeps an ordered list of records, each stored as a value list whose slot 0 holds its
 * MutableRecord, which getRecordFromValues makes lazily and registers this list on as a change
 * listener. An add first goes through a beforeAdd veto, then is passed to each synchronized sort
 * or filter view through AddToList.add, then is announced by afterAdd. A removal goes through
 * RecordListIterator.remove with the same beforeRemove and afterRemove pair. Record value changes
 * arrive through the RecordChangeListener callbacks and are re-sent to value-change listeners.
 * While events are off, adds, removes and value changes only set flags, and turning events back on
 * sends summary events with a null record.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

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
	[JavaInterfaces("2;com/jalvovan/client/api/recordlist/IMutableRecordList;com/jalvovan/client/api/recordlist/events/RecordChangeListener;")]
	public partial class MutableRecordList : IMutableRecordList, com.jalvovan.client.api.recordlist.events.RecordChangeListener
	{
		object global::System.ICloneable.Clone() { return MemberwiseClone(); }

		/// <summary>
		/// Each element is one record's value list. Slot 0 holds its MutableRecord, or null until
		/// getRecordFromValues fills it, and super_clone copies the later slots as they stand.
		/// </summary>
		private java.util.List records;

		/// <summary>
		/// Sort and filter views requested with synchronize set to true; addRecord passes each new
		/// record to every one of them.
		/// </summary>
		private java.util.List synchronizedIterators;

		private IMutableColumns columns;

		/// <summary>
		/// Cache for getRecordList, built on first call.
		/// </summary>
		private IRecordList readOnly;

		/// <summary>
		/// Copy-on-write: the add and remove methods swap in a new vector instead of changing this
		/// one, so a fire loop can keep walking the vector it started with.
		/// </summary>
		[NonSerialized]
		[JavaFlags(130)]
		private java.util.Vector recordListChangeListeners;

		/// <summary>
		/// When false, no list events are fired, the beforeAdd and beforeRemove vetoes are skipped,
		/// and the two flags below record what was missed.
		/// </summary>
		[JavaFlags(4)]
		public bool enableEventsMode;

		[JavaFlags(4)]
		public bool wasRecordChanged;

		[JavaFlags(4)]
		public bool wasRecordValueChanged;

		/// <summary>
		/// Copy-on-write in the same way as recordListChangeListeners.
		/// </summary>
		[NonSerialized]
		[JavaFlags(130)]
		private java.util.Vector recordListValueChangeListeners;

		public MutableRecordList()
		{
			records = new java.util.LinkedList();
			synchronizedIterators = new java.util.LinkedList();
			readOnly = null;
			enableEventsMode = true;
			wasRecordChanged = false;
			wasRecordValueChanged = false;
			// This constructor makes its own empty column set; the other one takes the caller's.
			columns = new MutableColumns();
		}

		[JavaFlags(4)]
		public MutableRecordList(IMutableColumns columns)
		{
			records = new java.util.LinkedList();
			synchronizedIterators = new java.util.LinkedList();
			readOnly = null;
			enableEventsMode = true;
			wasRecordChanged = false;
			wasRecordValueChanged = false;
			// The field is still null here, so this does the same as assigning columns directly,
			// null included.
			if (this.columns != columns)
				this.columns = columns;
		}

		[JavaThrownExceptions("1;com/jalvovan/client/exceptions/VetoException;")]
		public virtual IMutableRecord addRecord()
		{
			MutableRecordList _this = this;
			// The new value list starts empty, with a capacity for slot 0 plus one slot per
			// column.
			java.util.List list = new java.util.ArrayList(columns.size() + 1);
			// This puts the new record into slot 0 before the veto runs, so beforeAdd listeners
			// see the real record even if they stop the add.
			IMutableRecord mr = _this.getRecordFromValues(list);
			com.jalvovan.client.api.recordlist.events.RecordListChangeEvent oEvent = new com.jalvovan.client.api.recordlist.events.RecordListChangeEvent(this, mr);
			// A stopped event throws VetoException, and the record never reaches records or any
			// view.
			if (enableEventsMode && !fireBeforeAdd(oEvent))
				throw new com.jalvovan.client.exceptions.VetoException("Failed to add record.");
			if (records.add((object) list))
			{
				// Each synchronized view decides on its own whether and where the new record goes.
				java.util.Iterator synchronizedItertors = synchronizedIterators.iterator();
				while (synchronizedItertors.hasNext())
				{
					((AddToList) synchronizedItertors.next()).add(mr);
				}
				if (enableEventsMode)
					fireAfterAdd(oEvent);
				else
					wasRecordChanged = true;
				return mr;
			}
			return null;
		}

		[JavaThrownExceptions("1;com/jalvovan/client/exceptions/VetoException;")]
		public virtual void clear()
		{
			// Each record is removed through RecordListIterator.remove, so each removal passes the
			// beforeRemove veto. If a veto stops one, VetoException ends the loop and the records
			// removed before it stay removed.
			java.util.Iterator itr = getFilteredIterator((com.jalvovan.client.api.util.ICondition)null, true);
			while (itr.hasNext())
			{
				itr.next();
				itr.remove();
			}
		}

		public virtual object MemberwiseClone()
		{
			// This hides Object.MemberwiseClone, so ICloneable.Clone above also returns the deep
			// copy.
			return super_clone(this);
		}

		/// <summary>
		/// Deep copy: cloned columns and a copy of each record's values. The copy has no listeners
		/// and no synchronized iterators.
		/// </summary>
		private object super_clone(MutableRecordList source)
		{
			// The copy gets its own cloned columns, so the records it later makes are bound to the
			// copy and not to the source.
			MutableRecordList copy = new MutableRecordList((IMutableColumns) source.columns.MemberwiseClone());
			java.util.Iterator itr = source.records.iterator();
			while (itr.hasNext())
			{
				java.util.List values = (java.util.List) itr.next();
				java.util.List list = new java.util.ArrayList(values.size());
				// Slot 0 is left empty; getRecordFromValues makes the copy's record on first use.
				list.add((object) null);
				for (int i = 1; i < values.size(); i++)
					list.add(values.get(i));
				copy.records.add((object) list);
			}
			return copy;
		}

		public virtual int compareTo(IMutableRecordList anotherRecordList)
		{
			// Columns decide first; the records are compared only when the columns compare equal.
			int result = getColumns().compareTo(anotherRecordList.getColumns());
			if (result == 0)
			{
				// Sizes are read before iterating; they settle the order only when every pair in
				// the common prefix is equal.
				int mySize = this.size();
				int anotherSize = anotherRecordList.size();
				java.util.Iterator itr1 = getFilteredIterator((com.jalvovan.client.api.util.ICondition)null, true);
				java.util.Iterator itr2 = anotherRecordList.getFilteredIterator((com.jalvovan.client.api.util.ICondition)null, true);
				while (itr1.hasNext() && itr2.hasNext())
				{
					// Records are compared in list order, and the first unequal pair decides. For
					// example, with 2 records against 3 and both pairs equal, the loop ends after
					// two steps and 2 < 3 gives -1.
					result = ((IMutableRecord)itr1.next()).compareTo((object)itr2.next());
					if (result != 0)
						return result;
				}
				if (mySize < anotherSize)
					return (-1);
				else if (mySize == anotherSize)
					return 0;
				else
					return 1;
			}
			return result;
		}

		public virtual int compareTo(object o)
		{
			return this.compareTo((IMutableRecordList) o);
		}

		public virtual IMutableColumns getColumns()
		{
			return columns;
		}

		/// <summary>
		/// With a null condition, the returned iterator walks every record. The filter built for a
		/// synchronized request is added to synchronizedIterators, and never removed from it, so it
		/// takes in matching records added later.
		/// </summary>
		public virtual IRecordListIterator getFilteredIterator(com.jalvovan.client.api.util.ICondition condition, bool synchronize)
		{
			MutableRecordList.FilteredIterator filteredIterator = new MutableRecordList.FilteredIterator(this, condition);
			if (synchronize)
				synchronizedIterators.add((object) filteredIterator);
			// The iterator walks the view's snapshot list and starts with lastReturned set to its
			// first element, or null if nothing matched.
			return new MutableRecordList.RecordListIterator(this, filteredIterator.getList(), filteredIterator.getLastReturned(), synchronize);
		}

		public virtual IRecordList getRecordList()
		{
			// One RecordList wrapper is made per list and reused afterwards.
			if (readOnly == null)
				readOnly = (IRecordList) new RecordList(this);
			return readOnly;
		}

		public virtual IRecordListIterator getIterator(bool synchronize)
		{
			// Unlike the filtered and sorted iterators, this one walks records itself and not a
			// copy. The synchronize flag is only stored and does not register anything.
			if (records.size() < 1)
				return new MutableRecordList.RecordListIterator(this, records, (object)null, synchronize);
			return new MutableRecordList.RecordListIterator(this, records, records.get(0), synchronize);
		}

		public virtual java.util.Iterator iterator()
		{
			// Always asks for a synchronized iterator over the live records.
			return (java.util.Iterator)getIterator(true);
		}

		public virtual IRecordListIterator getSortedIterator(java.util.Comparator comparator , bool synchronize)
		{
			// SortIterator snapshots and sorts the current records when it is constructed.
			MutableRecordList.SortIterator sortIterator = new MutableRecordList.SortIterator(this, comparator);
			if (synchronize)
				synchronizedIterators.add((object) sortIterator);
			return new MutableRecordList.RecordListIterator(this, sortIterator.getList(), sortIterator.getLastReturned(), synchronize);
		}

		public virtual int size()
		{
			return records.size();
		}

		/// <summary>
		/// The value list of one of this list's records (the list whose slot 0 holds it).
		/// </summary>
		private java.util.List getValuesOfRecord(IMutableRecord record)
		{
			// Linear scan comparing slot 0 by reference; a record from another list, or one whose
			// value list is no longer in records, gives null.
			java.util.Iterator itr = records.iterator();
			while (itr.hasNext())
			{
				java.util.List list = (java.util.List) itr.next();
				if (list.size() > 0 && list.get(0) == (object) record)
					return list;
			}
			return null;
		}

		private IMutableRecord getRecordFromValues(java.util.List list)
		{
			IMutableRecord temp = null;
			// An empty list or a null slot 0 means the record does not exist yet.
			if (list.size() > 0)
				temp = (IMutableRecord)list.get(0);
			if (temp == null)
			{
				// The new record reports its changes to this list through afterChange and
				// beforeChange.
				temp = new MutableRecord(columns, list);
				temp.addRecordChangeListener(this);
				// A list from super_clone already has a null slot 0 to overwrite, while
				// addRecord's list is empty and gets slot 0 appended.
				if (list.size() > 0)
					list.set(0, (object) temp);
				else
					list.add((object) temp);
			}
			return temp;
		}

		public virtual void enableMutableRecordListEvents(bool enable)
		{
			// Flags are cleared on every real switch, in either direction; a call that keeps the
			// current mode does nothing.
			if (enableEventsMode != enable)
			{
				if (enable)
				{
					if (wasRecordChanged)
					{
						// Which records were added or removed is not tracked, so any add or remove
						// sends one afterAdd and one afterRemove, each with a null record.
						fireAfterAdd(new com.jalvovan.client.api.recordlist.events.RecordListChangeEvent(this, (IMutableRecord) null));
						fireAfterRemove(new com.jalvovan.client.api.recordlist.events.RecordListChangeEvent(this, (IMutableRecord) null));
					}
					if (wasRecordValueChanged)
						fireAfterChange(new com.jalvovan.client.api.recordlist.events.RecordListValueChangeEvent(this, (IMutableRecord) null, -1));
				}
				wasRecordChanged = false;
				wasRecordValueChanged = false;
			}
			enableEventsMode = enable;
		}

		[MethodImpl(MethodImplOptions .Synchronized)]
		public virtual void removeRecordListChangeListener(com.jalvovan.client.api.recordlist.events.RecordListChangeListener l)
		{
			if (recordListChangeListeners != null && recordListChangeListeners.contains((object) l))
			{
				// The listener is removed from a copy, which then replaces the field, so a loop
				// already running keeps its old vector.
				java.util.Vector v = (java.util.Vector) recordListChangeListeners.MemberwiseClone();
				v.removeElement((object) l);
				recordListChangeListeners = v;
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public virtual void addRecordListChangeListener(com.jalvovan.client.api.recordlist.events.RecordListChangeListener l)
		{
			// A listener that is already present is not added twice, and the field keeps its old
			// vector.
			java.util.Vector v = recordListChangeListeners == null ? new java.util.Vector(2) : (java.util.Vector) recordListChangeListeners.MemberwiseClone();
			if (!v.contains((object) l))
			{
				v.addElement((object) l);
				recordListChangeListeners = v;
			}
		}

		[JavaFlags(4)]
		public virtual void fireAfterAdd(com.jalvovan.client.api.recordlist.events.RecordListChangeEvent e)
		{
			if (recordListChangeListeners != null)
			{
				// Reading the field once gives a snapshot, so listeners added or removed during
				// the loop do not change this pass.
				java.util.Vector listeners = recordListChangeListeners;
				int count = listeners.size();
				for (int i = 0; i < count; i++)
				{
					((com.jalvovan.client.api.recordlist.events.RecordListChangeListener) listeners.elementAt(i)).afterAdd(e);
				}
			}
		}

		[JavaFlags(4)]
		public virtual void fireAfterRemove(com.jalvovan.client.api.recordlist.events.RecordListChangeEvent e)
		{
			if (recordListChangeListeners != null)
			{
				java.util.Vector listeners = recordListChangeListeners;
				int count = listeners.size();
				for (int i = 0; i < count; i++)
				{
					((com.jalvovan.client.api.recordlist.events.RecordListChangeListener) listeners.elementAt(i)).afterRemove(e);
				}
			}
		}

		[JavaFlags(4)]
		public virtual bool fireBeforeAdd(com.jalvovan.client.api.recordlist.events.RecordListChangeEvent e)
		{
			if (recordListChangeListeners != null)
			{
				java.util.Vector listeners = recordListChangeListeners;
				int count = listeners.size();
				for (int i = 0; i < count; i++)
				{
					((com.jalvovan.client.api.recordlist.events.RecordListChangeListener) listeners.elementAt(i)).beforeAdd(e);
					// The first listener that stops the event ends the loop; the listeners after
					// it never see beforeAdd.
					if (e.isStopped())
					{
						return false;
					}
				}
			}
			return true;
		}

		[JavaFlags(4)]
		public virtual bool fireBeforeRemove(com.jalvovan.client.api.recordlist.events.RecordListChangeEvent e)
		{
			if (recordListChangeListeners != null)
			{
				java.util.Vector listeners = recordListChangeListeners;
				int count = listeners.size();
				for (int i = 0; i < count; i++)
				{
					((com.jalvovan.client.api.recordlist.events.RecordListChangeListener) listeners.elementAt(i)).beforeRemove(e);
					// Same early stop as fireBeforeAdd; remove turns false into a VetoException.
					if (e.isStopped())
					{
						return false;
					}
				}
			}
			return true;
		}

		public virtual void afterChange(com.jalvovan.client.api.recordlist.events.RecordChangeEvent e)
		{
			// The record's event is re-sent as a list event that keeps the source record and the
			// changed index.
			if (enableEventsMode)
				fireAfterChange(new com.jalvovan.client.api.recordlist.events.RecordListValueChangeEvent(this, e.getSource(), e.getIndex()));
			else
				wasRecordValueChanged = true;
		}

		public virtual void beforeChange(com.jalvovan.client.api.recordlist.events.RecordChangeEvent e)
		{
			// When events are off, nothing is recorded for before-change, and fireBeforeChange
			// offers no veto.
			if (enableEventsMode)
				fireBeforeChange(new com.jalvovan.client.api.recordlist.events.RecordListValueChangeEvent(this, e.getSource(), e.getIndex()));
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public virtual void removeRecordListValueChangeListener(com.jalvovan.client.api.recordlist.events.RecordListValueChangeListener l)
		{
			if (recordListValueChangeListeners != null && recordListValueChangeListeners.contains((object) l))
			{
				java.util.Vector v = (java.util.Vector) recordListValueChangeListeners.MemberwiseClone();
				v.removeElement((object) l);
				recordListValueChangeListeners = v;
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public virtual void addRecordListValueChangeListener(com.jalvovan.client.api.recordlist.events.RecordListValueChangeListener l)
		{
			java.util.Vector v = recordListValueChangeListeners == null ? new java.util.Vector(2) : (java.util.Vector) recordListValueChangeListeners.MemberwiseClone();
			if (!v.contains((object) l))
			{
				v.addElement((object) l);
				recordListValueChangeListeners = v;
			}
		}

		[JavaFlags(4)]
		public virtual void fireAfterChange(com.jalvovan.client.api.recordlist.events.RecordListValueChangeEvent e)
		{
			if (recordListValueChangeListeners != null)
			{
				java.util.Vector listeners = recordListValueChangeListeners;
				int count = listeners.size();
				for (int i = 0; i < count; i++)
				{
					((com.jalvovan.client.api.recordlist.events.RecordListValueChangeListener) listeners.elementAt(i)).afterChange(e);
				}
			}
		}

		[JavaFlags(4)]
		public virtual void fireBeforeChange(com.jalvovan.client.api.recordlist.events.RecordListValueChangeEvent e)
		{
			if (recordListValueChangeListeners != null)
			{
				java.util.Vector listeners = recordListValueChangeListeners;
				int count = listeners.size();
				for (int i = 0; i < count; i++)
				{
					((com.jalvovan.client.api.recordlist.events.RecordListValueChangeListener) listeners.elementAt(i)).beforeChange(e);
				}
			}
		}

		[JavaFlags(4227073)]
		public override System.String ToString()
		{
			return ObjectImpl.jloToString(this);
		}

		[JavaFlags(34)]
		[JavaInterfaces("1;com/jalvovan/client/api/recordlist/IRecordListIterator;")]
		[InnerAttribute]
		private class RecordListIterator : IRecordListIterator
		{
			/// <summary>
			/// Positioned over list, which is either records or a view's snapshot.
			/// </summary>
			private java.util.ListIterator iterator;

			private java.util.List list;

			/// <summary>
			/// The value list last passed over by next. It starts as the list's first element, and
			/// remove and findNext rely on it.
			/// </summary>
			private object lastReturned;

			private bool synchronize;

			private com.jalvovan.client.api.util.ICondition condition;

			[JavaFlags(32770)]
			[EditorBrowsable(EditorBrowsableState.Never)]
			private MutableRecordList d;

			public RecordListIterator(MutableRecordList c, java.util.List list, object lastReturned, bool synchronize)
			{
				d = c;
				if (c == null)
					ObjectImpl.getClass(c);
				this.synchronize = false;
				condition = null;
				this.lastReturned = lastReturned;
				this.list = list;
				this.synchronize = synchronize;
				iterator = list.listIterator();
			}

			private RecordListIterator(MutableRecordList c, java.util.List list, int index, object lastReturned, bool synchronize)
			{
				d = c;
				if (c == null)
					ObjectImpl.getClass(c);
				this.synchronize = false;
				condition = null;
				this.lastReturned = lastReturned;
				this.list = list;
				this.synchronize = synchronize;
				iterator = list.listIterator(index);
			}

			public virtual IRecordListIterator cloneIterator()
			{
				// The clone shares the same list and starts at this iterator's current index, with
				// the same lastReturned.
				return (IRecordListIterator) new MutableRecordList.RecordListIterator(d, list, iterator.nextIndex(), lastReturned, synchronize);
			}

			public virtual bool find(com.jalvovan.client.api.util.ICondition condition)
			{
				MutableRecordList.RecordListIterator _this = this;

				// The condition is stored so findNext can reuse it, so find must be called before
				// findNext.
				this.condition = condition;
				while (hasNext())
				{
					if (condition.evaluate(((IMutableRecord) next()).getRecord()))
					{
						// After a match the cursor steps back, so the match is the next element
						// and lastReturned still points to it. Since previous does not update
						// lastReturned, a following remove removes the match.
						_this.previous();
						return true;
					}
				}
				return false;
			}

			public virtual bool findNext()
			{
				// Still on the last match (find stepped back onto it): step over it first.
				if (iterator.hasNext() && list.get(iterator.nextIndex()) == lastReturned)
					next();
				return this.find(this.condition);
			}

			public virtual bool hasNext()
			{
				return iterator.hasNext();
			}

			public virtual bool isSynchronized()
			{
				return synchronize;
			}

			public virtual object next()
			{
				java.util.List tempList = (java.util.List) iterator.next();
				lastReturned = tempList;
				// Returns the record, creating it if slot 0 is still empty.
				return d.getRecordFromValues(tempList);
			}

			public virtual void remove()
			{
				// Removes the value list that lastReturned points to; the beforeRemove veto runs
				// before anything is taken out.
				java.util.List temp = (java.util.List) lastReturned;
				IMutableRecord temp2 = d.getRecordFromValues(temp);
				com.jalvovan.client.api.recordlist.events.RecordListChangeEvent oEvent = new com.jalvovan.client.api.recordlist.events.RecordListChangeEvent(d, temp2);
				if (d.enableEventsMode && !d.fireBeforeRemove(oEvent))
					throw new com.jalvovan.client.exceptions.VetoException("Failed to remove record.");
				// The element leaves this iterator's own list first, then the owning list's
				// records.
				iterator.remove();
				d.records.remove(lastReturned);
				if (d.enableEventsMode)
					d.fireAfterRemove(oEvent);
				else
					d.wasRecordChanged = true;
			}

			private object previous()
			{
				// Does not change lastReturned; find depends on this.
				java.util.List temp = (java.util.List) iterator.previous();
				return d.getRecordFromValues(temp);
			}

			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[JavaFlags(4227073)]
			public override System.String ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}

		[InnerAttribute]
		[JavaFlags(34)]
		[JavaInterfaces("2;java/util/Comparator;com/jalvovan/client/api/recordlist/AddToList;")]
		private class SortIterator : java.util.Comparator, AddToList
		{
			private int[] indexes;

			private java.util.List siRecords;

			private java.util.Comparator comparator;

			[JavaFlags(32770)]
			[EditorBrowsable(EditorBrowsableState.Never)]
			private MutableRecordList f;

			public SortIterator(MutableRecordList c, java.util.Comparator comparator)
			{
				f = c;
				if (c == null)
					ObjectImpl.getClass(c);
				siRecords = null;
				this.comparator = null;
				// The snapshot holds the value lists themselves, sorted through compare.
				siRecords = new java.util.ArrayList(c.records.size());
				java.util.Iterator siIterator = c.records.iterator();
				while (siIterator.hasNext())
				{
					siRecords.add((java.util.List) siIterator.next());
				}
				this.comparator = comparator;
				java.util.Collections.sort(siRecords, (java.util.Comparator) this);
			}

			public virtual void add(IMutableRecord record)
			{
				// The lists hold raw value lists, so the record's own value list is inserted.
				java.util.List values = f.getValuesOfRecord(record);
				java.util.ListIterator siIterator = siRecords.listIterator();
				// Inserts before the first element that compares greater, so a new record goes
				// after any equal ones. Example: [1,3,5] plus a new 3 gives [1,3,3(new),5].
				while (siIterator.hasNext())
				{
					int index = siIterator.nextIndex();
					java.util.List other = (java.util.List) siIterator.next();
					if (compare(other, values) > 0)
					{
						siRecords.listIterator(index).add((object) values);
						return;
					}
				}
				// Nothing compared greater, so the cursor is at the end and the value list is
				// appended.
				siIterator.add((object) values);
				java.lang.System.@out.println("\n\n!@#== SortedIterator" + record + "\n\n");
			}

			public virtual int compare(object o1, object o2)
			{
				// Value lists are turned into records, which may create them, and the comparator
				// sees their getRecord results.
				IMutableRecord record1 = f.getRecordFromValues((java.util.List) o1);
				IMutableRecord record2 = f.getRecordFromValues((java.util.List) o2);
				return comparator.compare((object) record1.getRecord(), (object) record2.getRecord());
			}

			public override bool Equals(object obj)
			{
				// Equality is answered by the wrapped comparator.
				return comparator.Equals(obj);
			}

			public virtual java.util.List getList()
			{
				return siRecords;
			}

			public virtual java.util.ListIterator listIterator()
			{
				return siRecords.listIterator();
			}

			/// <summary>
			/// Returns null when the list is empty, as FilteredIterator does.
			/// </summary>
			public virtual object getLastReturned()
			{
				if (siRecords.size() < 1)
					return null;
				return siRecords.get(0);
			}

			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[JavaFlags(4227073)]
			public override System.String ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}

		/// <summary>
		/// A view of the records that match the condition, in list order. A null condition lets
		/// every record through.
		/// </summary>
		[JavaInterfaces("1;com/jalvovan/client/api/recordlist/AddToList;")]
		[JavaFlags(34)]
		[InnerAttribute]
		private class FilteredIterator : AddToList
		{
			private int[] indexes;

			private java.util.List siRecords;

			private com.jalvovan.client.api.util.ICondition condition;

			[JavaFlags(32770)]
			[EditorBrowsable(EditorBrowsableState.Never)]
			private MutableRecordList g;

			public FilteredIterator(MutableRecordList c , com.jalvovan.client.api.util.ICondition condition)
			{
				g = c;
				if (c == null)
					ObjectImpl.getClass(c);
				siRecords = null;
				this.condition = condition;
				{
					// Each record is evaluated once when the view is built, which creates any
					// missing records on the way.
					siRecords = new java.util.ArrayList(c.records.size());
					java.util.Iterator siIterator = c.records.iterator();
					while (siIterator.hasNext())
					{
						java.util.List templist = (java.util.List) siIterator.next();
						if (condition == null || condition.evaluate(c.getRecordFromValues(templist).getRecord()))
							siRecords.add((object) templist);
					}
				}
			}

			public virtual void add(IMutableRecord record)
			{
				// New matches are appended, which keeps list order because addRecord always
				// appends to records.
				if (condition == null || condition.evaluate(record.getRecord()))
				{
					// The list holds raw value lists, so the record's own value list is added.
					siRecords.add((object) g.getValuesOfRecord(record));
					java.lang.System.@out.println("\n\n!@#== FilteredIterator" + record + "\n\n");
				}
			}

			public virtual java.util.List getList()
			{
				return siRecords;
			}

			public virtual java.util.ListIterator listIterator()
			{
				// With no condition, this returns a live iterator over records and not over the
				// snapshot that getList returns.
				if (condition == null)
					return g.records.listIterator();
				return siRecords.listIterator();
			}

			public virtual object getLastReturned()
			{
				// The first matching value list, or null when nothing matched.
				if (siRecords.size() < 1)
					return null;
				return siRecords.get(0);
			}

			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[JavaFlags(4227073)]
			public override System.String ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}
	}
}
