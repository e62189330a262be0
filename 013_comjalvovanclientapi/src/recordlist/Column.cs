/*
 * Presents one mutable column through the IColumn interface by forwarding its name, display name
 * and type to the wrapped column. The constructor registers the wrapper as a property listener on
 * that column. Each change it hears is re-raised to the wrapper's own listeners with the wrapper
 * as source, so subscribers see the wrapper rather than the inner column.
 */
using System;
using System.Runtime.CompilerServices;
using com.ms.vjsharp.cor;
namespace com.jalvovan.client.api.recordlist
{
	[JavaInterfaces("2;com/jalvovan/client/api/recordlist/IColumn;java/beans/PropertyChangeListener;")]
	[JavaFlags(32)]
	public class Column : com.jalvovan.client.api.recordlist.IColumn, java.beans.PropertyChangeListener
	{
		/// <summary>
		/// ICloneable is routed to MemberwiseClone below, which builds a new wrapper.
		/// </summary>
		object global::System.ICloneable.Clone() { return MemberwiseClone(); }

		[JavaFlags(0)]
		public com.jalvovan.client.api.recordlist.IMutableColumn mutableColumn;

		[NonSerialized]
		[JavaFlags(130)]
		private java.util.Vector propertyChangeListeners;

		public Column(com.jalvovan.client.api.recordlist.IMutableColumn parent)
		{
			this.mutableColumn = parent;
			this.mutableColumn.addPropertyChangeListener(this);
		}

		public virtual object MemberwiseClone()
		{
			// The copy wraps a clone of the inner column, so it listens to that clone and not to
			// this wrapper's column.
			return new com.jalvovan.client.api.recordlist.Column((com.jalvovan.client.api.recordlist.IMutableColumn)this.mutableColumn.MemberwiseClone());
		}

		public virtual int compareTo(object o)
		{
			// o must be a Column or the cast throws; the order comes from comparing the two
			// wrapped columns.
			return this.mutableColumn.compareTo(((com.jalvovan.client.api.recordlist.Column)o).getParent());
		}

		public virtual string getDisplayName()
		{
			return this.mutableColumn.getDisplayName();
		}

		public virtual string getName()
		{
			return this.mutableColumn.getName();
		}

		public virtual java.lang.Class getType()
		{
			return this.mutableColumn.getType();
		}

		private com.jalvovan.client.api.recordlist.IMutableColumn getParent()
		{
			return this.mutableColumn;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public virtual void removePropertyChangeListener(java.beans.PropertyChangeListener l)
		{
			if (this.propertyChangeListeners != null && this.propertyChangeListeners.contains(l))
			{
				java.util.Vector vector = (java.util.Vector)this.propertyChangeListeners.MemberwiseClone();
				vector.removeElement(l);
				this.propertyChangeListeners = vector;
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public virtual void addPropertyChangeListener(java.beans.PropertyChangeListener l)
		{
			// Registration works the same way as for the record-list listeners: a duplicate is
			// ignored, and the field is replaced rather than edited.
			java.util.Vector vector = ((this.propertyChangeListeners == null) ? new java.util.Vector(2) : ((java.util.Vector)this.propertyChangeListeners.MemberwiseClone()));
			if (!vector.contains(l))
			{
				vector.addElement(l);
				this.propertyChangeListeners = vector;
			}
		}

		[JavaFlags(4)]
		public virtual void firePropertyChange(java.beans.PropertyChangeEvent e)
		{
			if (this.propertyChangeListeners != null)
			{
				java.util.Vector vector = this.propertyChangeListeners;
				int num = vector.size();
				for (int i = 0; i < num; i++)
				{
					((java.beans.PropertyChangeListener)vector.elementAt(i)).propertyChange(e);
				}
			}
		}

		public virtual void propertyChange(java.beans.PropertyChangeEvent e)
		{
			// The property name and the old and new values are kept; only the source changes to
			// this wrapper.
			this.firePropertyChange(new java.beans.PropertyChangeEvent(this, e.getPropertyName(), e.getOldValue(), e.getNewValue()));
		}

		[JavaFlags(4227073)]
		public override string ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}
