/*
 * Declares an editable record whose values are read and written by index or by column name. Typed
 * getters and setters cover boolean, byte, short, int, long, float and double. Edits are reported
 * to RecordChangeListener instances, and enableMutableRecordEvents switches that on or off.
 * getRecord returns an IRecord, the read-only record type, and getColumns returns the
 * IMutableColumns tied to this record.
 */
namespace com.jalvovan.client.api.recordlist 
{
	using System;
	using com.jalvovan.client.exceptions;
	using java.lang;
	using com.jalvovan.client.api.recordlist.events;
	
	[com.ms.vjsharp.cor.JavaInterface]
	[com.ms.vjsharp.cor.JavaInterfaces("2;System/ICloneable;java/lang/Comparable;")]
	public interface IMutableRecord : global::System.ICloneable, java.lang.Comparable
	{
		void addRecordChangeListener(com.jalvovan.client.api.recordlist.events.RecordChangeListener l);
		void clear();
		object MemberwiseClone();
		/// <summary>
		/// Clones the record against the given column set, while MemberwiseClone takes no columns.
		/// </summary>
		object clone(com.jalvovan.client.api.recordlist.IMutableColumns columns);
		int compareTo(object o);
		void enableMutableRecordEvents(bool enable);
		com.jalvovan.client.api.recordlist.IMutableColumns getColumns();
		com.jalvovan.client.api.recordlist.IRecord getRecord();
		/// <summary>
		/// Returns the value boxed as object, while the typed getters below return primitives.
		/// </summary>
		object getValue(int index);
		bool getValueAsBoolean(int index);
		/// <summary>
		/// Returns a signed sbyte, so values range from -128 to 127.
		/// </summary>
		sbyte getValueAsByte(int index);
		double getValueAsDouble(int index);
		float getValueAsFloat(int index);
		int getValueAsInt(int index);
		long getValueAsLong(int index);
		short getValueAsShort(int index);
		object getValueByName(string columnName);
		void removeRecordChangeListener(com.jalvovan.client.api.recordlist.events.RecordChangeListener l);
		/// <summary>
		/// Every setter declares MutableRecordException as a possible failure, so callers writing a
		/// value must handle it.
		/// </summary>
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/jalvovan/client/api/recordlist/MutableRecordException;")]
		void setValue(int index, object newValue);
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/jalvovan/client/api/recordlist/MutableRecordException;")]
		void setValueAsBoolean(int index, bool newValue);
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/jalvovan/client/api/recordlist/MutableRecordException;")]
		void setValueAsByte(int index, sbyte newValue);
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/jalvovan/client/api/recordlist/MutableRecordException;")]
		void setValueAsDouble(int index, double newValue);
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/jalvovan/client/api/recordlist/MutableRecordException;")]
		void setValueAsFloat(int index, float newValue);
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/jalvovan/client/api/recordlist/MutableRecordException;")]
		void setValueAsInt(int index, int newValue);
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/jalvovan/client/api/recordlist/MutableRecordException;")]
		void setValueAsLong(int index, long newValue);
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/jalvovan/client/api/recordlist/MutableRecordException;")]
		void setValueAsShort(int index, short newValue);
		/// <summary>
		/// Writes by column name instead of by index and declares the same MutableRecordException.
		/// </summary>
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/jalvovan/client/api/recordlist/MutableRecordException;")]
		void setValueByName(string columnName, object newValue);
	}
}
