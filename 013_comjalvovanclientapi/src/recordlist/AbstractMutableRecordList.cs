/*
 * Base for a mutable record list that raises its own events and also relays record events. It
 * keeps two copy-on-write listener vectors, one for add/remove events and one for value changes.
 * Each is edited under a lock and read without one. As a RecordChangeListener itself, it turns a
 * record's change into a list value-change event that carries the event source and field index.
 * While events are paused it only notes that something happened, and on resuming it fires summary
 * events with a null record.
 */
namespace com.jalvovan.client.api.recordlist;
using com.jalvovan.client.api.recordlist.events;
using System.Runtime.CompilerServices;
using System;

public abstract class AbstractMutableRecordList :
	RecordChangeListener
{
	[NonSerialized()]
	private java.util.Vector recordListChangeListeners;
	/// <summary>
	/// afterChange and beforeChange read this. When it is false they do not forward record changes.
	/// </summary>
	public bool enableEventsMode;
	/// <summary>
	/// If this is true on resume, both afterAdd and afterRemove fire with a null record, because
	/// one flag does not tell which kind of change occurred.
	/// </summary>
	public bool wasRecordChanged;
	public bool wasRecordValueChanged;
	[NonSerialized()]
	private java.util.Vector recordListValueChangeListeners;
	public AbstractMutableRecordList()
	{
		enableEventsMode = true;
		wasRecordChanged = false;
		wasRecordValueChanged = false;
	}
	/// <summary>
	/// enableEventsMode is assigned even when unchanged, but the summary events and the flag reset
	/// happen only on a real switch. Example: while paused, one record value changes; enable(true)
	/// then fires a single afterChange with a null record and index -1.
	/// </summary>
	public virtual void enableMutableRecordListEvents(bool enable)
	{
		if (enableEventsMode != enable)
		{
			if (enable)
			{
				if (wasRecordChanged)
				{
					fireAfterAdd( new com.jalvovan.client.api.recordlist.events.RecordListChangeEvent( this, null ) );
					fireAfterRemove( new com.jalvovan.client.api.recordlist.events.RecordListChangeEvent( this, null ) );
				}
				if (wasRecordValueChanged)
					fireAfterChange( new com.jalvovan.client.api.recordlist.events.RecordListValueChangeEvent( this, null, (int)(-1) ) );
			}
			wasRecordChanged = false;
			wasRecordValueChanged = false;
		}
		enableEventsMode = enable;
	}
	/// <summary>
	/// Clone, edit and swap, so running fire loops keep their snapshot. A listener that is absent
	/// is ignored.
	/// </summary>
	[MethodImpl( MethodImplOptions.Synchronized )]
	public virtual void removeRecordListChangeListener(com.jalvovan.client.api.recordlist.events.RecordListChangeListener l)
	{
		if (recordListChangeListeners != null && recordListChangeListeners.contains( (object)(RecordListChangeListener)l ))
		{
			java.util.Vector v = (java.util.Vector)recordListChangeListeners.MemberwiseClone();
			v.removeElement( (object)(RecordListChangeListener)l );
			recordListChangeListeners = v;
		}
	}
	[MethodImpl( MethodImplOptions.Synchronized )]
	public virtual void addRecordListChangeListener(com.jalvovan.client.api.recordlist.events.RecordListChangeListener l)
	{
		// The first add creates a vector with capacity 2. Duplicates are skipped and leave the
		// field untouched.
		java.util.Vector v = ( recordListChangeListeners == null ) ? new java.util.Vector( (int)2 ) : (java.util.Vector)recordListChangeListeners.MemberwiseClone();
		if (!v.contains( (object)(RecordListChangeListener)l ))
		{
			v.addElement( (object)(RecordListChangeListener)l );
			recordListChangeListeners = v;
		}
	}
	public virtual void fireAfterAdd(com.jalvovan.client.api.recordlist.events.RecordListChangeEvent e)
	{
		if (recordListChangeListeners != null)
		{
			// One read of the field gives the loop a stable snapshot.
			java.util.Vector listeners = recordListChangeListeners;
			int count = listeners.size();
			for (int i = (int)0; i < count; i++)
				( (RecordListChangeListener)listeners.elementAt( (int)i ) ).afterAdd( e );
		}
	}
	public virtual void fireAfterRemove(com.jalvovan.client.api.recordlist.events.RecordListChangeEvent e)
	{
		if (recordListChangeListeners != null)
		{
			java.util.Vector listeners = recordListChangeListeners;
			int count = listeners.size();
			for (int i = (int)0; i < count; i++)
				( (RecordListChangeListener)listeners.elementAt( (int)i ) ).afterRemove( e );
		}
	}
	/// <summary>
	/// Each listener in turn may stop the event. The first stop returns false and skips the rest,
	/// and with no listeners the add goes ahead.
	/// </summary>
	public virtual bool fireBeforeAdd(com.jalvovan.client.api.recordlist.events.RecordListChangeEvent e)
	{
		if (recordListChangeListeners != null)
		{
			java.util.Vector listeners = recordListChangeListeners;
			int count = listeners.size();
			for (int i = (int)0; i < count; i++)
			{
				( (RecordListChangeListener)listeners.elementAt( (int)i ) ).beforeAdd( e );
				if (e.isStopped())
					return (bool)false;
			}
		}
		return true;
	}
	/// <summary>
	/// Applies the same veto rule as fireBeforeAdd, for removals.
	/// </summary>
	public virtual bool fireBeforeRemove(com.jalvovan.client.api.recordlist.events.RecordListChangeEvent e)
	{
		if (recordListChangeListeners != null)
		{
			java.util.Vector listeners = recordListChangeListeners;
			int count = listeners.size();
			for (int i = (int)0; i < count; i++)
			{
				( (RecordListChangeListener)listeners.elementAt( (int)i ) ).beforeRemove( e );
				if (e.isStopped())
					return (bool)false;
			}
		}
		return true;
	}
	/// <summary>
	/// Relays the change with this list as source and the incoming event's source and index as the
	/// changed record and field. While paused, it only sets wasRecordValueChanged for the summary
	/// event.
	/// </summary>
	public virtual void afterChange(com.jalvovan.client.api.recordlist.events.RecordChangeEvent e)
	{
		if (enableEventsMode)
			fireAfterChange( new com.jalvovan.client.api.recordlist.events.RecordListValueChangeEvent( this, e.getSource(), e.getIndex() ) );
		else
			wasRecordValueChanged = (bool)true;
	}
	/// <summary>
	/// Forwards only while events are on. A paused before-change is not noted.
	/// </summary>
	public virtual void beforeChange(com.jalvovan.client.api.recordlist.events.RecordChangeEvent e)
	{
		if (enableEventsMode)
			fireBeforeChange( new com.jalvovan.client.api.recordlist.events.RecordListValueChangeEvent( this, e.getSource(), e.getIndex() ) );
	}
	[MethodImpl( MethodImplOptions.Synchronized )]
	public virtual void removeRecordListValueChangeListener(com.jalvovan.client.api.recordlist.events.RecordListValueChangeListener l)
	{
		if (recordListValueChangeListeners != null && recordListValueChangeListeners.contains( (object)(RecordListValueChangeListener)l ))
		{
			java.util.Vector v = (java.util.Vector)recordListValueChangeListeners.MemberwiseClone();
			v.removeElement( (object)(RecordListValueChangeListener)l );
			recordListValueChangeListeners = v;
		}
	}
	[MethodImpl( MethodImplOptions.Synchronized )]
	public virtual void addRecordListValueChangeListener(com.jalvovan.client.api.recordlist.events.RecordListValueChangeListener l)
	{
		java.util.Vector v = ( recordListValueChangeListeners == null ) ? new java.util.Vector( (int)2 ) : (java.util.Vector)recordListValueChangeListeners.MemberwiseClone();
		if (!v.contains( (object)(RecordListValueChangeListener)l ))
		{
			v.addElement( (object)(RecordListValueChangeListener)l );
			recordListValueChangeListeners = v;
		}
	}
	public virtual void fireAfterChange(com.jalvovan.client.api.recordlist.events.RecordListValueChangeEvent e)
	{
		if (recordListValueChangeListeners != null)
		{
			java.util.Vector listeners = recordListValueChangeListeners;
			int count = listeners.size();
			for (int i = (int)0; i < count; i++)
				( (RecordListValueChangeListener)listeners.elementAt( (int)i ) ).afterChange( e );
		}
	}
	/// <summary>
	/// Calls every value listener without checking isStopped and returns nothing, so no listener
	/// here can halt the ones after it.
	/// </summary>
	public virtual void fireBeforeChange(com.jalvovan.client.api.recordlist.events.RecordListValueChangeEvent e)
	{
		if (recordListValueChangeListeners != null)
		{
			java.util.Vector listeners = recordListValueChangeListeners;
			int count = listeners.size();
			for (int i = (int)0; i < count; i++)
				( (RecordListValueChangeListener)listeners.elementAt( (int)i ) ).beforeChange( e );
		}
	}
}
