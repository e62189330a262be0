/*
 * Declares an editable list of IMutableRecord rows with an IMutableColumns set. addRecord adds one
 * row at a time and clear removes them all, and both declare VetoException. Rows are traversed
 * through plain, filtered or sorted IRecordListIterator instances, each taking a synchronize flag,
 * or through a java.util.Iterator. getRecordList returns an IRecordList, the read-only list type.
 */
namespace com.jalvovan.client.api.recordlist 
{
	using System;
	using com.jalvovan.client.exceptions;
	using java.util;
	using java.lang;
	using com.jalvovan.client.api.util;
	using com.jalvovan.client.api.recordlist.events;
	
	[com.ms.vjsharp.cor.JavaInterface]
	[com.ms.vjsharp.cor.JavaInterfaces("2;System/ICloneable;java/lang/Comparable;")]
	public interface IMutableRecordList : global::System.ICloneable, java.lang.Comparable
	{
		void addRecordListValueChangeListener(com.jalvovan.client.api.recordlist.events.RecordListValueChangeListener l);
		/// <summary>
		/// Returns the added record, which the caller fills in through its setters.
		/// </summary>
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/jalvovan/client/exceptions/VetoException;")]
		com.jalvovan.client.api.recordlist.IMutableRecord addRecord();
		void addRecordListChangeListener(com.jalvovan.client.api.recordlist.events.RecordListChangeListener l);
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/jalvovan/client/exceptions/VetoException;")]
		void clear();
		object MemberwiseClone();
		int compareTo(object o);
		void enableMutableRecordListEvents(bool enable);
		com.jalvovan.client.api.recordlist.IMutableColumns getColumns();
		/// <summary>
		/// Filtering uses an ICondition, whose evaluate takes one object and returns a boolean.
		/// </summary>
		com.jalvovan.client.api.recordlist.IRecordListIterator getFilteredIterator(com.jalvovan.client.api.util.ICondition condition, bool synchronize);
		com.jalvovan.client.api.recordlist.IRecordListIterator getIterator(bool synchronize);
		java.util.Iterator iterator();
		com.jalvovan.client.api.recordlist.IRecordList getRecordList();
		com.jalvovan.client.api.recordlist.IRecordListIterator getSortedIterator(java.util.Comparator comparator, bool synchronize);
		void removeRecordListValueChangeListener(com.jalvovan.client.api.recordlist.events.RecordListValueChangeListener l);
		void removeRecordListChangeListener(com.jalvovan.client.api.recordlist.events.RecordListChangeListener l);
		int size();
	}
}
