/*
 * Holds a column's name, display name and type, and tells property-change listeners when the name
 * or display name really changes, using the property names "Name" and "Display Name". getColumn
 * hands out one cached Column built over this object. Copies take the name, type and display name,
 * but no listeners and no cached Column.
 */
namespace com.jalvovan.client.api.recordlist
{
	[com.ms.vjsharp.cor.JavaFlags(32)]
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/jalvovan/client/api/recordlist/IMutableColumn;")]
	public class MutableColumn : IMutableColumn
	{
		object global::System.ICloneable.Clone() { return MemberwiseClone(); }

		private string displayName;
		private string name;
		private java.lang.Class type;
		[System.NonSerialized]
		[com.ms.vjsharp.cor.JavaFlags(130)]
		private java.util.Vector propertyChangeListeners;
		/// <summary>
		/// Created by getColumn on its first call and reused after that.
		/// </summary>
		private IColumn column;
		public MutableColumn(string nName, java.lang.Class nClassType)
		{
			column = null;
			name = nName;
			displayName = com.ms.vjsharp.lang.StringImpl.createString();
			setType(nClassType);
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public virtual void addPropertyChangeListener(java.beans.PropertyChangeListener l)
		{
			// Copy-on-write, as in the other listener lists: a duplicate is ignored, and
			// firePropertyChange keeps iterating the Vector it read even if a listener is added
			// meanwhile.
			java.util.Vector listeners = (propertyChangeListeners != null) ? (java.util.Vector)propertyChangeListeners.MemberwiseClone() : new java.util.Vector(2);
			if (!listeners.contains(l))
			{
				listeners.addElement(l);
				propertyChangeListeners = listeners;
			}
		}
		public virtual object MemberwiseClone()
		{
			MutableColumn copy = new MutableColumn(name, type);
			// The fresh copy has no listeners yet, so setting its display name fires nothing.
			copy.setDisplayName(displayName);
			return copy;
		}
		public virtual int compareTo(IMutableColumn anotherColumn)
		{
			// Types are compared by reference, and different types throw instead of giving an
			// order. The display name decides next, and the name only breaks ties: display "A"
			// with name "x" sorts before display "B" with name "a".
			if (type != anotherColumn.getType())
			{
				throw new java.lang.RuntimeException("Column types are different.");
			}
			int result = 0;
			result = com.ms.vjsharp.lang.StringImpl.compareTo(displayName, anotherColumn.getDisplayName());
			if (result != 0)
			{
				return result;
			}
			result = com.ms.vjsharp.lang.StringImpl.compareTo(name, anotherColumn.getName());
			return result;
		}
		public virtual int compareTo(object o)
		{
			// An argument that is not an IMutableColumn fails at the cast.
			return compareTo((IMutableColumn)o);
		}
		public virtual string getDisplayName()
		{
			return displayName;
		}
		public virtual IColumn getColumn()
		{
			if (column == null)
			{
				column = new Column(this);
			}
			return column;
		}
		public virtual string getName()
		{
			return name;
		}
		public virtual java.lang.Class getType()
		{
			return type;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public virtual void removePropertyChangeListener(java.beans.PropertyChangeListener l)
		{
			if (propertyChangeListeners != null && propertyChangeListeners.contains(l))
			{
				java.util.Vector listeners = (java.util.Vector)propertyChangeListeners.MemberwiseClone();
				listeners.removeElement(l);
				propertyChangeListeners = listeners;
			}
		}
		private void setType(java.lang.Class nType)
		{
			type = nType;
		}
		public virtual void setDisplayName(string displayName)
		{
			// Only a real change fires, and the event carries both the old and the new value.
			if (!com.ms.vjsharp.lang.StringImpl.equals(this.displayName, (object)displayName))
			{
				string oldDisplayName = this.displayName;
				this.displayName = displayName;
				firePropertyChange(new java.beans.PropertyChangeEvent(this, "Display Name", oldDisplayName, displayName));
			}
		}
		public virtual void setName(string name)
		{
			// C# string != compares contents, so setting an equal name fires no notice.
			if (this.name != name)
			{
				string oldName = this.name;
				this.name = name;
				firePropertyChange(new java.beans.PropertyChangeEvent(this, "Name", oldName, name));
			}
		}
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public virtual void firePropertyChange(java.beans.PropertyChangeEvent e)
		{
			if (propertyChangeListeners != null)
			{
				java.util.Vector listeners = propertyChangeListeners;
				int count = listeners.size();
				for (int i = 0; i < count; i++)
				{
					((java.beans.PropertyChangeListener)listeners.elementAt(i)).propertyChange(e);
				}
			}
		}
		[com.ms.vjsharp.cor.JavaFlags(4227073)]
		public override string ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}
