/*
 * Declares a read-only record with no setters. Values are read by index, either as a boxed object
 * or as one of seven primitive types, or by column name. Changes are reported to
 * RecordChangeListener instances, and enableRecordEvents toggles their delivery.
 */
namespace com.jalvovan.client.api.recordlist 
{
	using System;
	using java.lang;
	using com.jalvovan.client.api.recordlist.events;
	
	[com.ms.vjsharp.cor.JavaInterface]
	[com.ms.vjsharp.cor.JavaInterfaces("2;System/ICloneable;java/lang/Comparable;")]
	public interface IRecord : global::System.ICloneable, java.lang.Comparable
	{
		void addRecordChangeListener(com.jalvovan.client.api.recordlist.events.RecordChangeListener l);
		object MemberwiseClone();
		int compareTo(object o);
		void enableRecordEvents(bool enable);
		com.jalvovan.client.api.recordlist.IColumns getColumns();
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
	}
}
