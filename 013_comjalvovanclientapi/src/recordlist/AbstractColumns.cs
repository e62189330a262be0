/*
 * Relays column add, remove and property events from mutable columns to its own listeners,
 * re-issuing each one with itself or the unwrapped column as source. Incoming events arrive
 * through the listener methods, are translated through IMutableColumn.getColumn, and leave through
 * the fire methods. While enableColumnsEvents(false) is in force, after-add, after-remove and
 * property events only set flags, and before-events are dropped. Turning events back on replays
 * one summary event for each kind recorded. Listener lists are copy-on-write: synchronized add and
 * remove swap in a new Vector, so the unsynchronized fire methods loop over a stable snapshot.
 */
using java.beans;
using java.util;
using System;
using System.Runtime.CompilerServices;
using com.jalvovan.client.exceptions;
using com.jalvovan.client.api.recordlist.events;


namespace com.jalvovan.client.api.recordlist
{
    [com.ms.vjsharp.cor.JavaInterfaces("2;com/jalvovan/client/api/recordlist/events/ColumnsChangeListener;java/beans/PropertyChangeListener;")]
    public abstract class AbstractColumns : ColumnsChangeListener, PropertyChangeListener
    {
        /// <summary>
        /// Not kept on serialization; a null list means no listeners, and every fire method checks
        /// for that.
        /// </summary>
        [NonSerialized()]
        [com.ms.vjsharp.cor.JavaFlags(130)]
        private Vector columnsChangeListeners;
        [NonSerialized()]
        [com.ms.vjsharp.cor.JavaFlags(130)]
        private Vector propertyChangeListeners;
        /// <summary>
        /// True while events are relayed; when false, the was flags below record what arrived.
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public bool columnsEvents;
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public bool wasColumnAdded;
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public bool wasColumnRemoved;
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public bool wasPropertyChanged;

        /// <summary>
        /// Does nothing when the mode is unchanged. Example: after enableColumnsEvents(false), two
        /// afterAdd calls and one propertyChange set wasColumnAdded and wasPropertyChanged;
        /// enableColumnsEvents(true) then fires one afterAdd with a null column and one property
        /// event with null name and values, and no afterRemove.
        /// </summary>
        public virtual void enableColumnsEvents(bool enable)
        {
            if (columnsEvents != enable)
            {
                if (enable)
                {
                    if (wasColumnAdded)
                        fireAfterAdd(new ColumnsChangeEvent(this, null));
                    if (wasColumnRemoved)
                        fireAfterRemove(new ColumnsChangeEvent(this, null));
                    // Fired straight to the listeners with this object as source, since no single
                    // column applies; flags are cleared just below.
                    if (wasPropertyChanged)
                        firePropertyChange(new PropertyChangeEvent(this, null, null, null));
                }
                // Flags are cleared whether events are being turned on or off, and before the mode
                // switches.
                wasColumnAdded = false;
                wasColumnRemoved = false;
                wasPropertyChanged = false;
                columnsEvents = enable;
            }
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public virtual void addColumnsChangeListener(ColumnsChangeListener l)
        {
            // Works on a copy so that a fire loop already running keeps iterating the old Vector;
            // a listener that is already present is not added twice.
            Vector v = (columnsChangeListeners == null) ? new Vector(2) : (Vector) columnsChangeListeners.MemberwiseClone();
            if (!v.contains(l))
            {
                v.addElement(l);
                columnsChangeListeners = v;
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public virtual void removeColumnsChangeListener(ColumnsChangeListener l)
        {
            // An unknown listener or an empty list leaves the current Vector untouched.
            if (columnsChangeListeners != null && columnsChangeListeners.contains(l))
            {
                Vector v = (Vector) columnsChangeListeners.MemberwiseClone();
                v.removeElement(l);
                columnsChangeListeners = v;
            }
        }

        [com.ms.vjsharp.cor.JavaFlags(4)]
        public virtual void fireAfterAdd(ColumnsChangeEvent e)
        {
            if (columnsChangeListeners != null)
            {
                // Local snapshot: a listener added or removed during the loop replaces the field,
                // not this Vector, so cnt stays valid.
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
        /// Returns false as soon as a listener stops the event, and later listeners are not called;
        /// with no listeners, or none stopping it, returns true.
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

        /// <summary>
        /// Same stop rule as fireBeforeAdd, for removals.
        /// </summary>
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
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public virtual void addPropertyChangeListener(PropertyChangeListener l)
        {
            Vector v = (propertyChangeListeners == null)?new Vector(2): (Vector)propertyChangeListeners.MemberwiseClone();
            if (!v.contains(l))
            {
                v.addElement(l);
                propertyChangeListeners = v;
            }
        }

        [com.ms.vjsharp.cor.JavaFlags(4)]
        public virtual void firePropertyChange(PropertyChangeEvent e)
        {
            if (propertyChangeListeners != null)
            {
                Vector listeners = propertyChangeListeners;
                int cnt = listeners.size();
                for (int i = 0; i < cnt; i++)
                    ((PropertyChangeListener)listeners.elementAt(i)).propertyChange(e);
            }
        }

        /// <summary>
        /// The incoming event source must be an IMutableColumn, otherwise the cast throws; the
        /// summary notice replayed when events come back on carries none.
        /// </summary>
        public virtual void afterAdd(ColumnsChangeEvent e)
        {
            // A null changed column, as in a replayed summary, passes through as null; otherwise
            // the relayed event carries the column obtained from getColumn.
            if (columnsEvents)
                fireAfterAdd(new ColumnsChangeEvent(this, e.getColumnChanged() == null ? null : ((IMutableColumn) e.getColumnChanged()).getColumn()));
            else
                wasColumnAdded = true;
        }

        public virtual void afterRemove(ColumnsChangeEvent e)
        {
            // Mirrors afterAdd: relays with the unwrapped column, or records wasColumnRemoved
            // while events are off.
            if (columnsEvents)
                fireAfterRemove(new ColumnsChangeEvent(this, e.getColumnChanged() == null ? null : ((IMutableColumn) e.getColumnChanged()).getColumn()));
            else
                wasColumnRemoved = true;
        }

        public virtual void beforeAdd(ColumnsChangeEvent e)
        {
            // Nothing is recorded while events are off. There is no null check here, so the
            // changed column must be present and must be an IMutableColumn.
            if (columnsEvents)
                fireBeforeAdd(new ColumnsChangeEvent(this, ((IMutableColumn) e.getColumnChanged()).getColumn()));
        }

        public virtual void beforeRemove(ColumnsChangeEvent e)
        {
            // Same as beforeAdd, for removals.
            if (columnsEvents)
                fireBeforeRemove(new ColumnsChangeEvent(this, ((IMutableColumn) e.getColumnChanged()).getColumn()));
        }

        public virtual void propertyChange(PropertyChangeEvent e)
        {
            // The relayed event keeps the name and values but takes the unwrapped column as its
            // source, so the incoming source must be an IMutableColumn.
            if (columnsEvents)
                firePropertyChange(new PropertyChangeEvent(((IMutableColumn) e.getSource()).getColumn(), e.getPropertyName(), e.getOldValue(), e.getNewValue()));
            else
                wasPropertyChanged = true;
        }
        
        public AbstractColumns()
        {
            columnsEvents = true;
            wasColumnAdded = false;
            wasColumnRemoved = false;
            wasPropertyChanged = false;
        }
        
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        [com.ms.vjsharp.cor.JavaFlags(4227077)]
        public virtual System.Object MemberwiseClone()
        {
            System.Object o = com.ms.vjsharp.lang.ObjectImpl.clone(this);
            // Shallow copy that shares the listener Vectors. Since add and remove swap in new
            // Vectors, the copy and the original diverge at the next change to either list.
            return base.MemberwiseClone();
        }

        [com.ms.vjsharp.cor.JavaFlags(4227073)]
        public override System.String ToString()
        {
            return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
        }
    }
}
