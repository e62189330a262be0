/*
 * Declares the editable column set of a record list. Columns are added by name and class, looked
 * up by position or name, removed by position, and watched through column-change and
 * property-change listeners. getColumns returns an IColumns, the read-only column type, and
 * enableMutableColumnsEvents switches event delivery on or off.
 */
namespace com.jalvovan.client.api.recordlist 
{
	using System;
	using com.jalvovan.client.exceptions;
	using java.lang;
	using java.beans;
	using com.jalvovan.client.api.recordlist.events;
	
	[com.ms.vjsharp.cor.JavaInterface]
	[com.ms.vjsharp.cor.JavaInterfaces("2;System/ICloneable;java/lang/Comparable;")]
	public interface IMutableColumns : global::System.ICloneable, java.lang.Comparable
	{
		/// <summary>
		/// Declared as able to throw MutableColumnsException or VetoException, so callers must
		/// handle both; on success it returns the new column.
		/// </summary>
		[com.ms.vjsharp.cor.JavaThrownExceptions("2;com/jalvovan/client/api/recordlist/MutableColumnsException;com/jalvovan/client/exceptions/VetoException;")]
		com.jalvovan.client.api.recordlist.IMutableColumn addColumn(string name, java.lang.Class classType);
		void addColumnsChangeListener(com.jalvovan.client.api.recordlist.events.ColumnsChangeListener l);
		void addPropertyChangeListener(java.beans.PropertyChangeListener l);
		void clear();
		object MemberwiseClone();
		int compareTo(object o);
		void enableMutableColumnsEvents(bool enable);
		com.jalvovan.client.api.recordlist.IMutableColumn get(int index);
		int[] getCloumnIndices(string[] displayNames);
		com.jalvovan.client.api.recordlist.IColumns getColumns();
		int indexOf(string columnName);
		/// <summary>
		/// Declared as able to throw VetoException, so a removal can fail and callers must handle
		/// it.
		/// </summary>
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/jalvovan/client/exceptions/VetoException;")]
		void removeColumn(int index);
		void removeColumnsChangeListener(com.jalvovan.client.api.recordlist.events.ColumnsChangeListener l);
		void removePropertyChangeListener(java.beans.PropertyChangeListener l);
		int size();
	}
}
