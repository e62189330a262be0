/*
 * Declares a read-only record list over an IColumns set, matching IMutableRecordList but without
 * addRecord, clear or getRecordList. Records are reached through plain, filtered or sorted
 * IRecordListIterator instances or through a java.util.Iterator. Two listener kinds watch it:
 * RecordListChangeListener for added or removed records and RecordListValueChangeListener for
 * value changes.
 */
namespace com.jalvovan.client.api.recordlist 
{
	using System;
	using java.util;
	using java.lang;
	using com.jalvovan.client.api.util;
	using com.jalvovan.client.api.recordlist.events;
	
	[com.ms.vjsharp.cor.JavaInterface]
	[com.ms.vjsharp.cor.JavaInterfaces("2;System/ICloneable;java/lang/Comparable;")]
	public interface IRecordList : global::System.ICloneable, java.lang.Comparable
	{
		void addRecordListChangeListener(com.jalvovan.client.api.recordlist.events.RecordListChangeListener l);
		void addRecordListValueChangeListener(com.jalvovan.client.api.recordlist.events.RecordListValueChangeListener l);
		object MemberwiseClone();
		int compareTo(object o);
		void enableRecordListEvents(bool enable);
		com.jalvovan.client.api.recordlist.IColumns getColumns();
		com.jalvovan.client.api.recordlist.IRecordListIterator getFilteredIterator(com.jalvovan.client.api.util.ICondition condition, bool synchronize);
		com.jalvovan.client.api.recordlist.IRecordListIterator getIterator(bool synchronize);
		java.util.Iterator iterator();
		/// <summary>
		/// The order comes from the supplied java.util.Comparator.
		/// </summary>
		com.jalvovan.client.api.recordlist.IRecordListIterator getSortedIterator(java.util.Comparator comparator, bool synchronize);
		void removeRecordListChangeListener(com.jalvovan.client.api.recordlist.events.RecordListChangeListener l);
		void removeRecordListValueChangeListener(com.jalvovan.client.api.recordlist.events.RecordListValueChangeListener l);
		int size();
	}
}
