/*
 * Read-only view of one column: its name, display name and Java value type, plus cloning,
 * comparison and registration of property-change listeners; it declares no setters.
 */
using System;

using com.jalvovan.client.api.recordlist.events;
namespace com.jalvovan.client.api.recordlist
{
	[com.ms.vjsharp.cor.JavaInterface]
	[com.ms.vjsharp.cor.JavaInterfaces("2;System/ICloneable;java/lang/Comparable;")]
	public interface IColumn : System.ICloneable, java.lang.Comparable
	{
		
		void  addPropertyChangeListener(java.beans.PropertyChangeListener l);
		
		System.Object MemberwiseClone();
		int compareTo(System.Object o);
		System.String getDisplayName();
		System.String getName();
		java.lang.Class getType();
		void  removePropertyChangeListener(java.beans.PropertyChangeListener l);
	}
}
