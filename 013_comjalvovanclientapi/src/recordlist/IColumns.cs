/*
 * Read-only view of an ordered set of columns. Columns are reached by position with get and size,
 * or by name with indexOf. Listeners can be registered for column changes and property changes,
 * and column events can be switched on or off.
 */
using System;
using com.jalvovan.client.api.recordlist.events;
namespace com.jalvovan.client.api.recordlist
{
	[com.ms.vjsharp.cor.JavaInterface]
	[com.ms.vjsharp.cor.JavaInterfaces("2;System/ICloneable;java/lang/Comparable;")]
	public interface IColumns : System.ICloneable, java.lang.Comparable
	{
		void  addColumnsChangeListener(com.jalvovan.client.api.recordlist.events.ColumnsChangeListener l);
		
		void  addPropertyChangeListener(java.beans.PropertyChangeListener l);
		
		System.Object MemberwiseClone();
		int compareTo(System.Object o);
		void  enableColumnsEvents(bool enable);
		IColumn get(int index);
		
		/// <summary>
		/// getCloumnIndices takes an array of display names and returns an int array, while indexOf
		/// takes a single column name.
		/// </summary>
		int[] getCloumnIndices(System.String[] displayNames);
		
		int indexOf(System.String columnName);
		void  removeColumnsChangeListener(com.jalvovan.client.api.recordlist.events.ColumnsChangeListener l);
		void  removePropertyChangeListener(java.beans.PropertyChangeListener l);
		int size();
	}
}
