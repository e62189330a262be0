/*
 * Keeps two listener lists for a record list, one for add and remove events and one for value
 * changes, and dispatches events to them in registration order. The synchronized add and remove
 * methods never edit the stored vector in place. They build a new one from MemberwiseClone and
 * swap it into the field, while each fire method reads the field once into a local and loops over
 * that. The before-add and before-remove dispatchers let a listener stop the event, which ends
 * dispatch early and returns false. enableRecordListEvents switches the recordListEvents flag and,
 * when switching it back on, replays summary events for changes recorded in the public flags while
 * it was off.
 */
using System;
using System.Runtime.CompilerServices;
using com.ms.vjsharp.cor;
namespace com.jalvovan.client.api.recordlist
{
	[JavaFlags(1056)]
	public abstract class AbstractRecordList
	{
		/// <summary>
		/// Listeners for add and remove events; null until the first registration and excluded from
		/// serialization.
		/// </summary>
		[NonSerialized]
		[JavaFlags(130)]
		private java.util.Vector recordListChangeListeners;

		[JavaFlags(4)]
		public bool recordListEvents;

		/// <summary>
		/// If this is true when events are re-enabled, afterAdd and afterRemove are each fired once
		/// with a null record, since which records changed is not kept.
		/// </summary>
		[JavaFlags(4)]
		public bool wasRecordChanged = false;

		/// <summary>
		/// If this is true when events are re-enabled, one afterChange is fired with a null record
		/// and index -1.
		/// </summary>
		[JavaFlags(4)]
		public bool wasRecordValueChanged = false;

		[NonSerialized]
		[JavaFlags(130)]
		private java.util.Vector recordListValueChangeListeners;

		public virtual void enableRecordListEvents(bool enable)
		{
			// Only a real change of state does anything beyond the final assignment, so enabling
			// twice does not replay events twice.
			if (this.recordListEvents != enable)
			{
				if (enable)
				{
					if (this.wasRecordChanged)
					{
						this.fireAfterAdd(new com.jalvovan.client.api.recordlist.events.RecordListChangeEvent(this, null));
						this.fireAfterRemove(new com.jalvovan.client.api.recordlist.events.RecordListChangeEvent(this, null));
					}
					if (this.wasRecordValueChanged)
					{
						this.fireAfterChange(new com.jalvovan.client.api.recordlist.events.RecordListValueChangeEvent(this, null, -1));
					}
				}
				// Both flags are cleared on either transition, so changes recorded before
				// disabling are dropped rather than carried into the next disabled period.
				this.wasRecordChanged = false;
				this.wasRecordValueChanged = false;
			}
			this.recordListEvents = enable;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public virtual void addRecordListChangeListener(com.jalvovan.client.api.recordlist.events.RecordListChangeListener l)
		{
			// The new listener goes into a fresh vector that replaces the field, so a fire loop
			// already holding the old vector reference keeps iterating that one. A listener
			// already present is ignored.
			java.util.Vector vector = ((this.recordListChangeListeners == null) ? new java.util.Vector(2) : ((java.util.Vector)this.recordListChangeListeners.MemberwiseClone()));
			if (!vector.contains(l))
			{
				vector.addElement(l);
				this.recordListChangeListeners = vector;
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public virtual void removeRecordListChangeListener(com.jalvovan.client.api.recordlist.events.RecordListChangeListener l)
		{
			// Removing a listener that was never added, or removing before any was added, leaves
			// the field untouched.
			if (this.recordListChangeListeners != null && this.recordListChangeListeners.contains(l))
			{
				java.util.Vector vector = (java.util.Vector)this.recordListChangeListeners.MemberwiseClone();
				vector.removeElement(l);
				this.recordListChangeListeners = vector;
			}
		}

		[JavaFlags(4)]
		public virtual void fireAfterAdd(com.jalvovan.client.api.recordlist.events.RecordListChangeEvent e)
		{
			if (this.recordListChangeListeners != null)
			{
				// The field and its size are read once, so the loop bound is fixed for this
				// dispatch.
				java.util.Vector vector = this.recordListChangeListeners;
				int num = vector.size();
				for (int i = 0; i < num; i++)
				{
					((com.jalvovan.client.api.recordlist.events.RecordListChangeListener)vector.elementAt(i)).afterAdd(e);
				}
			}
		}

		[JavaFlags(4)]
		public virtual void fireAfterRemove(com.jalvovan.client.api.recordlist.events.RecordListChangeEvent e)
		{
			if (this.recordListChangeListeners != null)
			{
				java.util.Vector vector = this.recordListChangeListeners;
				int num = vector.size();
				for (int i = 0; i < num; i++)
				{
					((com.jalvovan.client.api.recordlist.events.RecordListChangeListener)vector.elementAt(i)).afterRemove(e);
				}
			}
		}

		[JavaFlags(4)]
		public virtual bool fireBeforeAdd(com.jalvovan.client.api.recordlist.events.RecordListChangeEvent e)
		{
			if (this.recordListChangeListeners != null)
			{
				java.util.Vector vector = this.recordListChangeListeners;
				int num = vector.size();
				for (int i = 0; i < num; i++)
				{
					((com.jalvovan.client.api.recordlist.events.RecordListChangeListener)vector.elementAt(i)).beforeAdd(e);
					// A listener stops the event by marking it. Listeners after it are not called,
					// and the caller gets false to cancel the add. With no listeners the add is
					// allowed.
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
			if (this.recordListChangeListeners != null)
			{
				java.util.Vector vector = this.recordListChangeListeners;
				int num = vector.size();
				for (int i = 0; i < num; i++)
				{
					((com.jalvovan.client.api.recordlist.events.RecordListChangeListener)vector.elementAt(i)).beforeRemove(e);
					// This uses the same rule as fireBeforeAdd: the first listener that leaves the
					// event stopped ends dispatch and the removal is refused.
					if (e.isStopped())
					{
						return false;
					}
				}
			}
			return true;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public virtual void removeRecordListValueChangeListener(com.jalvovan.client.api.recordlist.events.RecordListValueChangeListener l)
		{
			if (this.recordListValueChangeListeners != null && this.recordListValueChangeListeners.contains(l))
			{
				java.util.Vector vector = (java.util.Vector)this.recordListValueChangeListeners.MemberwiseClone();
				vector.removeElement(l);
				this.recordListValueChangeListeners = vector;
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public virtual void addRecordListValueChangeListener(com.jalvovan.client.api.recordlist.events.RecordListValueChangeListener l)
		{
			java.util.Vector vector = ((this.recordListValueChangeListeners == null) ? new java.util.Vector(2) : ((java.util.Vector)this.recordListValueChangeListeners.MemberwiseClone()));
			if (!vector.contains(l))
			{
				vector.addElement(l);
				this.recordListValueChangeListeners = vector;
			}
		}

		[JavaFlags(4)]
		public virtual void fireAfterChange(com.jalvovan.client.api.recordlist.events.RecordListValueChangeEvent e)
		{
			if (this.recordListValueChangeListeners != null)
			{
				java.util.Vector vector = this.recordListValueChangeListeners;
				int num = vector.size();
				for (int i = 0; i < num; i++)
				{
					((com.jalvovan.client.api.recordlist.events.RecordListValueChangeListener)vector.elementAt(i)).afterChange(e);
				}
			}
		}

		/// <summary>
		/// Unlike the before-add and before-remove dispatchers, this checks no stop state and
		/// returns nothing, so callers get no veto from it.
		/// </summary>
		[JavaFlags(4)]
		public virtual void fireBeforeChange(com.jalvovan.client.api.recordlist.events.RecordListValueChangeEvent e)
		{
			if (this.recordListValueChangeListeners != null)
			{
				java.util.Vector vector = this.recordListValueChangeListeners;
				int num = vector.size();
				for (int i = 0; i < num; i++)
				{
					((com.jalvovan.client.api.recordlist.events.RecordListValueChangeListener)vector.elementAt(i)).beforeChange(e);
				}
			}
		}

		[JavaFlags(0)]
		public AbstractRecordList()
		{
			// Events start enabled with no pending changes.
			this.recordListEvents = true;
			this.wasRecordChanged = false;
			this.wasRecordValueChanged = false;
		}

		[JavaFlags(4227077)]
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public virtual object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		[JavaFlags(4227073)]
		public override string ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}
