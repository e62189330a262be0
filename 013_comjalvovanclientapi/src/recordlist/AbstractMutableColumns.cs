/*
 * Base for a mutable column set. It keeps a table of column indices, hands out a cached read-only
 * Columns view, and raises column and property events to its own listeners. The table is written
 * by addColumnToManager, removeColumnFromManager and setTrueIndexOfColumn, and read by
 * getIndexOfColumn and getTrueIndexOfColumn; getCloumnIndicesByGroup uses these reads to reach
 * each column through the virtual size and get, which return 0 and null here. Property events from
 * columns are passed on unchanged. While enableMutableColumnsEvents(false) is in force they set
 * wasPropertyChanged, and re-enabling replays one summary event for each was flag that is set.
 */
using java.beans;
using System;
using java.util;
using java.lang;
using System.Runtime.CompilerServices;
using com.jalvovan.client.api.recordlist.events;


namespace com.jalvovan.client.api.recordlist
{
    [com.ms.vjsharp.cor.JavaInterfaces("2;java/beans/PropertyChangeListener;com/jalvovan/client/api/recordlist/IMutableColumnsManager;")]
    public abstract class AbstractMutableColumns : PropertyChangeListener, IMutableColumnsManager
    {
        /// <summary>
        /// Not serialized; the fire methods treat a null list as having no listeners.
        /// </summary>
        [NonSerialized()]
        [com.ms.vjsharp.cor.JavaFlags(130)]
        private Vector propertyChangeListeners;
        [NonSerialized()]
        [com.ms.vjsharp.cor.JavaFlags(130)]
        private Vector columnsChangeListeners;
        /// <summary> management of column indices
        /// </summary>
        private int[] manager;
        /// <summary> readOnly representation of the same column vector
        /// </summary>
        private IColumns readOnly;
        /// <summary> default capacity
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public int defaultCapacity;
        /// <summary> columns events mode - if false then any columns events are
        /// stored into wasColumnX field and remain untill
        /// columnsEvents will be enabeled again.
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public bool enableEventsMode;
        /// <summary> stores 'afterAdd' column event while event generation is stoped
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public bool wasColumnAdded;
        /// <summary> stores 'afterRemove' column event while event generation is stoped
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public bool wasColumnRemoved;
        /// <summary> stores 'propertyChange' event while event generation is stoped
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public bool wasPropertyChanged;



        public AbstractMutableColumns(): this(10)
        {
        }
        
        /// <summary>
        /// A negative capacity throws NegativeArraySizeException. Zero gives an empty table, which
        /// then grows one slot at a time.
        /// </summary>
        public AbstractMutableColumns(int initCapacity)
        {
            readOnly = null;
            defaultCapacity = 10;
            enableEventsMode = true;
            wasColumnAdded = false;
            wasColumnRemoved = false;
            wasPropertyChanged = false;

            defaultCapacity = initCapacity;
            if (initCapacity < 0)
                throw new java.lang.NegativeArraySizeException();
            manager = new int[initCapacity];
            // -1 marks a free slot; addColumnToManager stores a column directly only into such a
            // slot.
            for (int i = 0; i < initCapacity; i++)
                manager[i] = - 1;
        }

        /// <summary> Clients can stop firing of events and then fire all collected events
        /// simultaneously.
        /// </summary>

        public virtual void enableMutableColumnsEvents(bool enable)
        {
            // A call that keeps the current mode does nothing and leaves any recorded flags in
            // place.
            if (enableEventsMode != enable)
            {
                if (enable)
                {
                    if (wasColumnAdded)
                        fireAfterAdd(new ColumnsChangeEvent(this, null));
                    if (wasColumnRemoved)
                        fireAfterRemove(new ColumnsChangeEvent(this, null));
                    // As in AbstractColumns, the summary property event goes straight to the
                    // listeners with this object as its source.
                    if (wasPropertyChanged)
                        firePropertyChange(new PropertyChangeEvent(this, null, null, null));
                }
                wasColumnAdded = false;
                wasColumnRemoved = false;
                wasPropertyChanged = false;
                enableEventsMode = enable;
            }
        }

        /// <summary> returns an IMutableColumn specified by index of column
        /// </summary>
        public virtual IMutableColumn get(int index)
        {
            // Returns no column at this level; getCloumnIndicesByGroup calls getName on whatever
            // this returns for each slot it looks up.
            return null;
        }

        /// <summary>returns a read-only wrapper of this columns
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public virtual IColumns getColumns(IMutableColumns parentMutableColumns)
        {
            // Built once, on the first call; later calls return the cached view and ignore their
            // argument.
            if (readOnly == null)
                readOnly = new Columns(parentMutableColumns);
            return readOnly;
        }

        /// <summary> gets column indices by group name
        /// </summary>
        public virtual int[] getCloumnIndicesByGroup(System.String group)
        {
            // Each value i from 0 to size()-1 is looked up in the table, and the column at the
            // slot holding i is tested by name with an ordinal, case-sensitive prefix match;
            // matching i values are returned. Example: if those columns are named "A.x", "B.y" and
            // "A.z" for i = 0, 1, 2, group "A" yields {0, 2}. The appended dot keeps "AB.x" out.
            int count = 0;
            int size = this.size();
            int[] allIndices;
            allIndices = new int[size];
            for (int i = 0; i < size; i++)
            {
                if (count >= size)
                    break;

                int index = getTrueIndexOfColumn(i);
                if (get(index).getName().StartsWith(group + ".", System.StringComparison.Ordinal))
                    allIndices[count++] = i;
            }
            // When every column matches, the full array is returned without copying, and a set
            // with no columns returns an empty array; otherwise the result is trimmed to count.
            if (count == size)
                return allIndices;

            int realCount = count;
            int[] retIndices;
            retIndices = new int[realCount];
            for (int i = 0; i < realCount; i++)
                retIndices[i] = allIndices[i];
            return retIndices;
        }

        public virtual int size()
        {
            // No columns at this level, so getCloumnIndicesByGroup loops zero times and
            // insertColumnToManager never grows the table.
            return 0;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public virtual void addPropertyChangeListener(PropertyChangeListener l)
        {
            // Copies before adding so that a fire loop in progress keeps its old Vector; a
            // listener already in the list is ignored.
            Vector v = (propertyChangeListeners == null) ? new Vector(2) : (Vector) propertyChangeListeners.MemberwiseClone();
            if (!v.contains(l))
            {
                v.addElement(l);
                propertyChangeListeners = v;
            }
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public virtual void removePropertyChangeListener(PropertyChangeListener l)
        {
            if (propertyChangeListeners != null && propertyChangeListeners.contains(l))
            {
                Vector v = (Vector) propertyChangeListeners.MemberwiseClone();
                v.removeElement(l);
                propertyChangeListeners = v;
            }
        }

        [com.ms.vjsharp.cor.JavaFlags(4)]
        public virtual void firePropertyChange(PropertyChangeEvent e)
        {
            if (propertyChangeListeners != null)
            {
                // Iterates a snapshot, since add and remove replace the Vector instead of changing
                // it.
                Vector listeners = propertyChangeListeners;
                int cnt = listeners.size();
                for (int i = 0; i < cnt; i++)
                    ((PropertyChangeListener) listeners.elementAt(i)).propertyChange(e);
            }
        }


        [MethodImpl(MethodImplOptions.Synchronized)]
        public virtual void removeColumnsChangeListener(ColumnsChangeListener l)
        {
            if (columnsChangeListeners != null && columnsChangeListeners.contains(l))
            {
                Vector v = (Vector) columnsChangeListeners.MemberwiseClone();
                v.removeElement(l);
                columnsChangeListeners = v;
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public virtual void addColumnsChangeListener(ColumnsChangeListener l)
        {
            Vector v = (columnsChangeListeners == null) ? new Vector(2) : (Vector) columnsChangeListeners.MemberwiseClone();
            if (!v.contains(l))
            {
                v.addElement(l);
                columnsChangeListeners = v;
            }
        }

        [com.ms.vjsharp.cor.JavaFlags(4)]
        public virtual void fireAfterAdd(ColumnsChangeEvent e)
        {
            if (columnsChangeListeners != null)
            {
                Vector listeners = columnsChangeListeners;
                int cnt = listeners.size();
                for (int i = 0; i < cnt; i++)
                    ((ColumnsChangeListener) listeners.elementAt(i)).afterAdd(e);
            }
        }

        [com.ms.vjsharp.cor.JavaFlags(4)]
        public virtual void fireAfterRemove(ColumnsChangeEvent e)
        {
            if (columnsChangeListeners != null)
            {
                Vector listeners = columnsChangeListeners;
                int cnt = listeners.size();
                for (int i = 0; i < cnt; i++)
                    ((ColumnsChangeListener) listeners.elementAt(i)).afterRemove(e);
            }

        }

        /// <summary>
        /// Stops at the first listener that marks the event stopped and returns false, so later
        /// listeners are not called; with no listeners it returns true.
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public virtual bool fireBeforeAdd(ColumnsChangeEvent e)
        {
            if (columnsChangeListeners != null)
            {
                Vector listeners = columnsChangeListeners;
                int cnt = listeners.size();
                for (int i = 0; i < cnt; i++)
                {
                    ((ColumnsChangeListener) listeners.elementAt(i)).beforeAdd(e);
                    if (e.isStopped())
                        return false;
                }
            }
            return true;
        }

        [com.ms.vjsharp.cor.JavaFlags(4)]
        public virtual bool fireBeforeRemove(ColumnsChangeEvent e)
        {
            if (columnsChangeListeners != null)
            {
                Vector listeners = columnsChangeListeners;
                int cnt = listeners.size();
                for (int i = 0; i < cnt; i++)
                {
                    ((ColumnsChangeListener) listeners.elementAt(i)).beforeRemove(e);
                    if (e.isStopped())
                        return false;
                }
            }
            return true;
        }


        public virtual void propertyChange(PropertyChangeEvent e)
        {
            // Unlike AbstractColumns, the event goes out unchanged, with its original source.
            if (enableEventsMode)
                firePropertyChange(e);
            else
                wasPropertyChanged = true;
        }

        /// <summary>
        /// Reads the value stored at a slot; an index outside the table throws.
        /// </summary>
        public virtual int getIndexOfColumn(int index)
        {
            return manager[index];
        }
        
        /// <summary>
        /// Reverse lookup: returns the first slot holding the given value, or -1 if no slot does.
        /// Example: table {2, 0, 1, -1} with value 1 gives 2.
        /// </summary>
        public virtual int getTrueIndexOfColumn(int index)
        {
            int trueIndex = - 1;
            for (int i = 0; i < manager.Length; i++)
                if (manager[i] == index)
                    return i;
            return trueIndex;
        }

        /// <summary>
        /// Writes the value straight into a slot, without growing the table or shifting other
        /// entries.
        /// </summary>
        public virtual void setTrueIndexOfColumn(int columnIndex, int newIndex)
        {
            manager[columnIndex] = newIndex;
        }

        /// <summary>
        /// Grows the table until colIndex is a valid slot. It then stores colIndex there if that
        /// slot is free, or inserts it at that position otherwise. Example with defaultCapacity 4
        /// and table {0, 1, -1, -1}: adding 2 gives {0, 1, 2, -1}, and adding 1 gives {0, 1, 1,
        /// -1}. Adding 9 grows the table to 8 and then to 12 slots before filling slot 9.
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public virtual void addColumnToManager(int colIndex)
        {
            //index management
            while (colIndex >= manager.Length)
                incManager(- 1);
            //insert into free place
            if (manager[colIndex] == - 1)
                manager[colIndex] = colIndex;
            else
                insertColumnToManager(colIndex, colIndex);
        }

        private void  incManager(int newSize)
        {
            // -1 means grow by defaultCapacity, or by one slot when defaultCapacity is 0.
            if (newSize == - 1)
                newSize = manager.Length + System.Math.Max(defaultCapacity, 1);

            int[] oldManager = manager;
            if (newSize < 0)
                throw new java.lang.NegativeArraySizeException();
            manager = new int[newSize];
            int oldSize = oldManager.Length;
            // New slots beyond the old length are set to -1 so they read as free; existing entries
            // keep their slots.
            for (int i = 0; i < newSize; i++)
                if (i < oldSize)
                    manager[i] = oldManager[i];
                else
                    manager[i] = - 1;
        }

        private void  insertColumnToManager(int colIndex, int pos)
        {
            //index management
            // Grows while size() is at least the capacity, so the shift below has a spare slot;
            // the last entry is overwritten by the shift.
            int size = this.size();
            //make sure manager will have free space on the end
            while (size >= manager.Length)
                incManager(- 1);
            //shift manager to insert specified columnIndex
            size = manager.Length - 1;
            // Example with the table not grown: {0, 1, 2, 3} with colIndex 5 at pos 1 becomes {0,
            // 5, 1, 2}.
            for (int i = size; i > pos; i--)
                manager[i] = manager[i - 1];
            manager[pos] = colIndex;
        }

        /// <summary>
        /// Shifts every entry after colIndex one slot left. The last slot keeps its old value, and
        /// stored values are not renumbered. Example: {0, 1, 2, 3} without slot 1 becomes {0, 2, 3,
        /// 3}. A colIndex at or past the last slot changes nothing.
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public virtual void removeColumnFromManager(int colIndex)
        {
            //delete column from manager
            for (int i = colIndex; i < manager.Length - 1; i++)
                manager[i] = manager[i + 1];
        }
        
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        [com.ms.vjsharp.cor.JavaFlags(4227077)]
        public virtual System.Object MemberwiseClone()
        {
            System.Object o = com.ms.vjsharp.lang.ObjectImpl.clone(this);
            // Shallow copy: the clone shares the manager array and the cached read-only view, so
            // in-place table writes show in both until either one grows its table.
            return base.MemberwiseClone();
        }

        [com.ms.vjsharp.cor.JavaFlags(4227073)]
        public override System.String ToString()
        {
            return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
        }
    }
}
