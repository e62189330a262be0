/*
 * Presents a mutable record list as a read-only view. Queries and iterators pass through to the
 * wrapped list, and each record handed out is unwrapped with getRecord. In its constructor the
 * view registers as change and value-change listener on the wrapped list. It refires each notice
 * with itself as source and the plain record inside, or, while recordListEvents is off, only sets
 * a changed flag. RecordListIterator unwraps records the same way during iteration and refuses
 * remove.
 */
using System;
using System.ComponentModel;

using vjco = com.ms.vjsharp.cor;
using com.jalvovan.client.api.util;
using com.jalvovan.client.api.recordlist.events;

namespace com.jalvovan.client.api.recordlist {
  [vjco::JavaInterfaces("3;com/jalvovan/client/api/recordlist/IRecordList;com/jalvovan/client/api/recordlist/events/RecordListChangeListener;com/jalvovan/client/api/recordlist/events/RecordListValueChangeListener;")]
  public class RecordList : AbstractRecordList, IRecordList, RecordListChangeListener, RecordListValueChangeListener {
    /// <summary>
    /// Routes ICloneable.Clone to the MemberwiseClone override below, so cloning gives a view over
    /// a copied parent.
    /// </summary>
    object global::System.ICloneable.Clone() { return MemberwiseClone(); }


    #region Field Members

    /// <summary>
    /// The wrapped list; size, columns, iterators and comparison are all delegated to it.
    /// </summary>
    private IMutableRecordList parent;

    #endregion // Field Members
    #region Implementation

    /// <summary>
    /// Nothing in this class removes this registration, so the view keeps receiving notices for as
    /// long as the parent holds it.
    /// </summary>
    public RecordList(IMutableRecordList mutableRecordList) {
      parent = mutableRecordList;
      parent.addRecordListValueChangeListener(this);
      parent.addRecordListChangeListener(this);
    }

    public override Object MemberwiseClone(){
      // The new view registers itself on the copied parent, not on the original one.
      return new RecordList((IMutableRecordList)parent.MemberwiseClone());
    }

    public virtual int compareTo(Object o) {
      if (o == this) return 0;
      // Any other object is cast to RecordList, so comparing with another type throws
      // InvalidCastException. Two views compare the way their parents do.
      return parent.compareTo(((RecordList) o).getParent());
    }

    public virtual IColumns getColumns() {
      // Builds a new Columns wrapper around the parent's columns on every call.
      return new Columns(parent.getColumns());
    }

    public virtual IRecordListIterator getFilteredIterator(ICondition condition, bool synchronize) {
      return new RecordListIterator(this, parent.getFilteredIterator(condition, synchronize));
    }

    public virtual IRecordListIterator getIterator(bool synchronize) {
      return new RecordListIterator(this, parent.getIterator(synchronize));
    }

    public virtual java.util.Iterator iterator() {
      // The plain Java iterator always asks for a synchronized iterator.
      return getIterator(true);
    }

    public virtual IRecordListIterator getSortedIterator(java.util.Comparator comparator, bool synchronize) {
      return new RecordListIterator(this, parent.getSortedIterator(comparator, synchronize));
    }

    public virtual int size() {
      return parent.size();
    }

    private IMutableRecordList getParent() {
      return parent;
    }

    #region RecordListChangeListener Members

    /// <summary>
    /// While events are off, adds and removals both set only wasRecordChanged, so the two cannot be
    /// told apart. Value changes set wasRecordValueChanged instead.
    /// </summary>
    public virtual void afterAdd(RecordListChangeEvent e) {
      if (recordListEvents) {
        // A null event is passed on unchanged, because there is no record to unwrap from it; nor
        // is there in the summary notice replayed when events come back on.
        if (e == null)
          fireAfterAdd(e);
        else
          fireAfterAdd(new RecordListChangeEvent(this, e.getRecordChanged() == null ? null : ((IMutableRecord)e.getRecordChanged()).getRecord()));
      }
      else
        wasRecordChanged = true;
    }

    public virtual void afterRemove(RecordListChangeEvent e) {
      if (recordListEvents) {
        if (e == null)
          fireAfterRemove(e);
        else
          fireAfterRemove(new RecordListChangeEvent(this, e.getRecordChanged() == null ? null : ((IMutableRecord)e.getRecordChanged()).getRecord()));
      }
      else
        wasRecordChanged = true;
    }

    public virtual void beforeAdd(RecordListChangeEvent e) {
      if (recordListEvents) {
        // The incoming event must carry a mutable record, because it is unwrapped without checks.
        // While events are off nothing is fired and no flag is set.
        fireBeforeAdd(new RecordListChangeEvent(this, ((IMutableRecord)e.getRecordChanged()).getRecord()));
      }
    }

    public virtual void beforeRemove(RecordListChangeEvent e) {
      if (recordListEvents) {
        fireBeforeRemove(new RecordListChangeEvent(this, ((IMutableRecord)e.getRecordChanged()).getRecord()));
      }
    }

    #endregion

    #region RecordListValueChangeListener Members

    public virtual void afterChange(RecordListValueChangeEvent e) {
      // The column index is copied over unchanged, and only the record is swapped for its plain
      // form; the replayed summary notice carries none.
      if (recordListEvents)
        fireAfterChange(new RecordListValueChangeEvent(this, e.getRecordChanged() == null ? null : ((IMutableRecord)e.getRecordChanged()).getRecord(), e.getIndex()));
      else
        wasRecordValueChanged = true;
    }

    public virtual void beforeChange(RecordListValueChangeEvent e) {
      if (recordListEvents)
        fireBeforeChange(new RecordListValueChangeEvent(this, ((IMutableRecord)e.getRecordChanged()).getRecord(), e.getIndex()));
    }

    #endregion

    #endregion

    [vjco::JavaFlags(0x22), vjco::InnerAttribute, vjco::JavaInterfaces("1;com/jalvovan/client/api/recordlist/IRecordListIterator;")]
    private class RecordListIterator : IRecordListIterator {
      private IRecordListIterator iterator;
      [vjco::JavaFlags(0x8002), EditorBrowsable(EditorBrowsableState.Never)]
      private RecordList outer;

      public RecordListIterator(RecordList owner, IRecordListIterator iterator) {
        this.outer = owner;
        if (owner == null) com.ms.vjsharp.lang.ObjectImpl.getClass(owner);
        this.iterator = iterator;
      }

      public virtual IRecordListIterator cloneIterator() {
        // The clone comes from the inner iterator and is wrapped, so it yields plain records.
        return new RecordListIterator(outer, this.iterator.cloneIterator());
      }

      public virtual bool find(ICondition condition) {
        return this.iterator.find(condition);
      }

      public virtual bool findNext() {
        return this.iterator.findNext();
      }

      public virtual bool isSynchronized() {
        return this.iterator.isSynchronized();
      }

      public virtual bool hasNext() {
        return this.iterator.hasNext();
      }

      public virtual Object next() {
        // Each element from the inner iterator is cast to IMutableRecord and unwrapped, so callers
        // see plain records.
        return ((IMutableRecord)this.iterator.next()).getRecord();
      }

      public virtual void remove() {
        // Removal is refused, so java.util.Iterator users cannot change the wrapped list through
        // this view.
        throw new java.lang.UnsupportedOperationException();
      }

      [vjco::JavaFlags(0x408005), vjco::JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
      public virtual Object MemberwiseClone() {
        com.ms.vjsharp.lang.ObjectImpl.clone(this);
        return base.MemberwiseClone();
      }

      #region VJ# GENERATED CODE
      [vjco::JavaFlags(0x408001)]
      public override String ToString() {
        // Automatically generated.
        return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
      }
      #endregion
    }
  }
}
