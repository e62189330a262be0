/*
 * Base for a mutable record that keeps its values behind the overridable getValue and setValue,
 * which here return null and ignore writes. Typed setters box primitives into Java wrapper objects
 * and pass them to setValue, and typed getters read through getValue and require the exact wrapper
 * class. Change listeners sit in a copy-on-write vector that is edited under a lock and read by
 * the fire methods without one. enableMutableRecordEvents pauses events, and getRecord hands out
 * one cached read-only view.
 */
namespace com.jalvovan.client.api.recordlist;
using com.jalvovan.client.api.recordlist.events;
using System.Runtime.CompilerServices;
using System;

public abstract class AbstractMutableRecord
{
	/// <summary>
	/// Created by the first addRecordChangeListener. While it is null there are no listeners, and
	/// the fire methods check for that.
	/// </summary>
	[NonSerialized()]
	private java.util.Vector recordChangeListeners;
	private IRecord readOnly;
	public bool enableEventsMode;
	/// <summary>
	/// If this is true when events are turned back on, one summary afterChange is fired. Every mode
	/// switch clears it.
	/// </summary>
	public bool wasValueChanged;
	public AbstractMutableRecord()
	{
		readOnly = null;
		enableEventsMode = true;
		wasValueChanged = false;
	}
	/// <summary>
	/// Each getValueAsX getter needs the exact wrapper class and does no widening. For example, an
	/// Integer stored at an index and read with getValueAsLong throws ClassCastException instead of
	/// returning the number.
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
	/// Each setter boxes into the matching wrapper, so the value reads back through the getter of
	/// the same type.
	/// </summary>
	public virtual void setValueAsBoolean(int index, bool newValue)
	{
		setValue( index, new java.lang.Boolean( newValue ) );
	}
	public virtual void setValueAsByte(int index, sbyte newValue)
	{
		setValue( index, new java.lang.Byte( newValue ) );
	}
	public virtual void setValueAsDouble(int index, double newValue)
	{
		setValue( index, new java.lang.Double( newValue ) );
	}
	public virtual void setValueAsFloat(int index, float newValue)
	{
		setValue( index, new java.lang.Float( newValue ) );
	}
	public virtual void setValueAsInt(int index, int newValue)
	{
		setValue( index, new java.lang.Integer( newValue ) );
	}
	public virtual void setValueAsLong(int index, long newValue)
	{
		setValue( index, new java.lang.Long( newValue ) );
	}
	public virtual void setValueAsShort(int index, short newValue)
	{
		setValue( index, new java.lang.Short( newValue ) );
	}
	public virtual void enableMutableRecordEvents(bool enable)
	{
		// Only a real change of mode does anything. Turning events on after a change was noted
		// fires one afterChange with index -1, which stands for the whole record rather than one
		// field.
		if (enableEventsMode != enable)
		{
			if (enable && wasValueChanged)
				fireAfterChange( new com.jalvovan.client.api.recordlist.events.RecordChangeEvent( this, (int)(-1) ) );
			wasValueChanged = false;
			enableEventsMode = enable;
		}
	}
	/// <summary>
	/// The first call wraps sourceRecord in a Record and caches it. Later calls return that same
	/// object and ignore their argument.
	/// </summary>
	public virtual IRecord getRecord(IMutableRecord sourceRecord)
	{
		if (readOnly == null)
		{
			readOnly = new Record( sourceRecord );
		}
		return this.readOnly;
	}
	/// <summary>
	/// The base class holds no values and returns null for any index, so every typed getter throws
	/// unless a subclass overrides this.
	/// </summary>
	public virtual object getValue(int index)
	{
		return null;
	}
	public virtual void setValue(int index, object newValue)
	{
	}
	/// <summary>
	/// Copy-on-write removal: the vector is cloned, edited and swapped in, so a fire loop already
	/// walking the old vector keeps its snapshot. Removing a listener that is not present does
	/// nothing.
	/// </summary>
	[MethodImpl( MethodImplOptions.Synchronized )]
	public virtual void removeRecordChangeListener(com.jalvovan.client.api.recordlist.events.RecordChangeListener l)
	{
		if (recordChangeListeners != null && recordChangeListeners.contains( (object)(RecordChangeListener)l ))
		{
			java.util.Vector v = (java.util.Vector)recordChangeListeners.MemberwiseClone();
			v.removeElement( (object)(RecordChangeListener)l );
			recordChangeListeners = v;
		}
	}
	[MethodImpl( MethodImplOptions.Synchronized )]
	public virtual void addRecordChangeListener(com.jalvovan.client.api.recordlist.events.RecordChangeListener l)
	{
		// The first add creates a vector with capacity 2. A listener that is already present is
		// not added again, and the field is replaced only when something was added.
		java.util.Vector v = ( recordChangeListeners == null ) ? new java.util.Vector( (int)2 ) : (java.util.Vector)recordChangeListeners.MemberwiseClone();
		if (!v.contains( (object)(RecordChangeListener)l ))
		{
			v.addElement( (object)(RecordChangeListener)l );
			recordChangeListeners = v;
		}
	}
	public virtual void fireAfterChange(com.jalvovan.client.api.recordlist.events.RecordChangeEvent e)
	{
		if (recordChangeListeners != null)
		{
			// The field is read once, so the loop walks one snapshot even if listeners change
			// meanwhile.
			java.util.Vector listeners = recordChangeListeners;
			int count = listeners.size();
			for (int i = (int)0; i < count; i++)
				( (RecordChangeListener)listeners.elementAt( (int)i ) ).afterChange( e );
		}
	}
	public virtual bool fireBeforeChange(com.jalvovan.client.api.recordlist.events.RecordChangeEvent e)
	{
		if (recordChangeListeners != null)
		{
			java.util.Vector listeners = recordChangeListeners;
			int count = listeners.size();
			for (int i = (int)0; i < count; i++)
			{
				( (RecordChangeListener)listeners.elementAt( (int)i ) ).beforeChange( e );
				// The first listener that stops the event ends the loop and makes the caller get
				// false, and later listeners never see it. With no listeners the change is
				// allowed.
				if (e.isStopped())
					return (bool)false;
			}
		}
		return true;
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
