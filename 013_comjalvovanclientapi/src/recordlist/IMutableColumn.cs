/*
 * Editable counterpart of IColumn: the same getters plus setName and setDisplayName, and
 * getColumn, which returns an IColumn.
 */
using System;

namespace com.jalvovan.client.api.recordlist
{
	[com.ms.vjsharp.cor.JavaInterfaces("2;System/ICloneable;java/lang/Comparable;")]
	[com.ms.vjsharp.cor.JavaInterface]
	public interface IMutableColumn : System.ICloneable, java.lang.Comparable
	{
		
		/// <summary>
		/// Property-name strings for the two editable properties; the display-name key contains a
		/// space.
		/// </summary>
		public const System.String IMUTABLECOLUMN_DISPLAYNAME_PROPERTY = "Display Name";
		public const System.String IMUTABLECOLUMN_NAME_PROPERTY = "Name";
		void  addPropertyChangeListener(java.beans.PropertyChangeListener l);
		
		System.Object MemberwiseClone();
		int compareTo(System.Object o);
		System.String getDisplayName();
		IColumn getColumn();
		System.String getName();
		java.lang.Class getType();
		void  removePropertyChangeListener(java.beans.PropertyChangeListener l);
		void  setDisplayName(System.String displayName);
		void  setName(System.String name);
	}
}
