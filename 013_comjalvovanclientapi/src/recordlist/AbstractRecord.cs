/*
 * Base for a read-only record that listens to record change events and raises them again with
 * itself as source and the same field index. Values come from the overridable getValue, which
 * returns null here, and are read through typed getters that require the exact Java wrapper class.
 * Its own listeners sit in a copy-on-write vector that is edited under a lock. enableRecordEvents
 * pauses relaying: a paused after-change only sets wasValueChanged, and resuming fires one
 * afterChange with index -1.
 */
namespace com.jalvovan.client.api.recordlist;
using com.jalvovan.client.api.recordlist.events;
using System.Runtime.CompilerServices;
using System;

public abstract class AbstractRecord :
	RecordChangeListener
{
	[NonSerialized()]
	private java.util.Vector recordValueChangeListeners;
	/// <summary>
	/// This is the relay switch that afterChange and beforeChange read.
	/// </summary>
	public bool recordEvents;
	public bool wasValueChanged;
	public AbstractRecord()
	{
		recordEvents = true;
		wasValueChanged = false;
	}
	/// <summary>
	/// Returns null for every index unless overridden, so the typed getters throw.
	/// </summary>
	public virtual object getValue(int index)
	{
		return null;
	}
	/// <summary>
	/// Acts only on a real switch. Resuming after a paused change fires one whole-record event with
	/// index -1, and the flag is cleared either way.
	/// </summary>
	public virtual void enableRecordEvents(bool enable)
	{
		if (recordEvents != enable)
		{
			if (enable && wasValueChanged)
				fireAfterChange( new com.jalvovan.client.api.recordlist.events.RecordChangeEvent( this, (int)(-1) ) );
			wasValueChanged = false;
			recordEvents = enable;
		}
	}
	/// <summary>
	/// Only an exact type match works. For example, a Short stored at an index and read with
	/// getValueAsInt throws ClassCastException.
	/// </summary>
	public virtual bool getValueAsBoolean(int index)
	{
		var value = getValue( index );
		if (!(value is java.lang.Boolean))
			throw new java.lang.ClassCastException( "Cann't convert " + com.ms.vjsharp.lang.ObjectImpl.getClass( value ).getName() + " to boolean." );
		return ( ( (java.lang.Boolean)value ).booleanValue() );
	}
	public virtual sbyte getValueAsByte(int index)
	{
		var value = getValue( index );
		if (!(value is java.lang.Byte))
			throw new java.lang.ClassCastException( "Cann't convert " + com.ms.vjsharp.lang.ObjectImpl.getClass( value ).getName() + " to byte." );
		return ( ( (java.lang.Byte)value ).byteValue() );
	}
	public virtual double getValueAsDouble(int index)
	{
		var value = getValue( index );
		if (!(value is java.lang.Double))
			throw new java.lang.ClassCastException( "Cann't convert " + com.ms.vjsharp.lang.ObjectImpl.getClass( value ).getName() + " to double." );
		return ( ( (java.lang.Double)value ).doubleValue() );
	}
	public virtual float getValueAsFloat(int index)
	{
		var value = getValue( index );
		if (!(value is java.lang.Float))
			throw new java.lang.ClassCastException( "Cann't convert " + com.ms.vjsharp.lang.ObjectImpl.getClass( value ).getName() + " to float." );
		return ( ( (java.lang.Float)value ).floatValue() );
	}
	public virtual int getValueAsInt(int index)
	{
		var value = getValue( index );
		if (!(value is java.lang.Integer))
			throw new java.lang.ClassCastException( "Cann't convert " + com.ms.vjsharp.lang.ObjectImpl.getClass( value ).getName() + " to int." );
		return ( ( (java.lang.Integer)value ).intValue() );
	}
	public virtual long getValueAsLong(int index)
	{
		var value = getValue( index );
		if (!(value is java.lang.Long))
			throw new java.lang.ClassCastException( "Cann't convert " + com.ms.vjsharp.lang.ObjectImpl.getClass( value ).getName() + " to long." );
		return ( ( (java.lang.Long)value ).longValue() );
	}
	public virtual short getValueAsShort(int index)
	{
		var value = getValue( index );
		if (!(value is java.lang.Short))
			throw new java.lang.ClassCastException( "Cann't convert " + com.ms.vjsharp.lang.ObjectImpl.getClass( value ).getName() + " to short." );
		return ( ( (java.lang.Short)value ).shortValue() );
	}
	/// <summary>
	/// Clone, edit and swap the vector, so running fire loops keep their snapshot. Removing a
	/// listener that is absent does nothing.
	/// </summary>
	[MethodImpl( MethodImplOptions.Synchronized )]
	public virtual void removeRecordChangeListener(com.jalvovan.client.api.recordlist.events.RecordChangeListener l)
	{
		if (recordValueChangeListeners != null && recordValueChangeListeners.contains( (object)(RecordChangeListener)l ))
		{
			java.util.Vector v = (java.util.Vector)recordValueChangeListeners.MemberwiseClone();
			v.removeElement( (object)(RecordChangeListener)l );
			recordValueChangeListeners = v;
		}
	}
	[MethodImpl( MethodImplOptions.Synchronized )]
	public virtual void addRecordChangeListener(com.jalvovan.client.api.recordlist.events.RecordChangeListener l)
	{
		// The first add creates the vector with capacity 2. Duplicates are skipped.
		java.util.Vector v = ( recordValueChangeListeners == null ) ? new java.util.Vector( (int)2 ) : (java.util.Vector)recordValueChangeListeners.MemberwiseClone();
		if (!v.contains( (object)(RecordChangeListener)l ))
		{
			v.addElement( (object)(RecordChangeListener)l );
			recordValueChangeListeners = v;
		}
	}
	public virtual void fireAfterChange(com.jalvovan.client.api.recordlist.events.RecordChangeEvent e)
	{
		if (recordValueChangeListeners != null)
		{
			// A single read of the field gives the loop a stable snapshot.
			java.util.Vector listeners = recordValueChangeListeners;
			int count = listeners.size();
			for (int i = (int)0; i < count; i++)
				( (RecordChangeListener)listeners.elementAt( (int)i ) ).afterChange( e );
		}
	}
	/// <summary>
	/// The first listener that stops the event ends the loop with false, and later listeners are
	/// skipped.
	/// </summary>
	public virtual bool fireBeforeChange(com.jalvovan.client.api.recordlist.events.RecordChangeEvent e)
	{
		if (recordValueChangeListeners != null)
		{
			java.util.Vector listeners = recordValueChangeListeners;
			int count = listeners.size();
			for (int i = (int)0; i < count; i++)
			{
				( (RecordChangeListener)listeners.elementAt( (int)i ) ).beforeChange( e );
				if (e.isStopped())
					return (bool)false;
			}
		}
		return true;
	}
	/// <summary>
	/// Raises the event again with this record as source and the same index. While paused, it only
	/// marks wasValueChanged.
	/// </summary>
	public virtual void afterChange(com.jalvovan.client.api.recordlist.events.RecordChangeEvent e)
	{
		if (recordEvents)
			fireAfterChange( new com.jalvovan.client.api.recordlist.events.RecordChangeEvent( this, e.getIndex() ) );
		else
			wasValueChanged = (bool)true;
	}
	/// <summary>
	/// The stopped result of the relayed before-event is not passed back, and paused before-events
	/// are not noted.
	/// </summary>
	public virtual void beforeChange(com.jalvovan.client.api.recordlist.events.RecordChangeEvent e)
	{
		if (recordEvents)
			fireBeforeChange( new com.jalvovan.client.api.recordlist.events.RecordChangeEvent( this, e.getIndex() ) );
	}
	/// <summary>
	/// Java's clone(): the runtime's clone check, then a shallow copy. Subclasses override it.
	/// </summary>
	public new virtual object MemberwiseClone()
	{
		com.ms.vjsharp.lang.ObjectImpl.clone( this );
		return base.MemberwiseClone();
	}
}
