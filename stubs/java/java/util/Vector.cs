// Stand-in for java.util.Vector: a growable array of objects, in Java's order and bounds rules.
using System.Collections.Generic;

namespace java.util
{
    /// <summary>
    /// Unlike Java's Vector, no method is synchronized, and equality stays by reference rather than
    /// by elements.
    /// </summary>
    public class Vector : java.lang.Cloneable
    {
        private List<object> _items;

        public Vector() { _items = new List<object>(); }
        public Vector(int initialCapacity)
        {
            if (initialCapacity < 0) throw new java.lang.IllegalArgumentException("Illegal Capacity: " + initialCapacity);
            _items = new List<object>(initialCapacity);
        }

        public virtual int size() { return _items.Count; }
        public virtual bool isEmpty() { return _items.Count == 0; }
        public virtual void addElement(object o) { _items.Add(o); }
        public virtual bool add(object o) { _items.Add(o); return true; }

        public virtual void insertElementAt(object o, int index)
        {
            if (index < 0 || index > _items.Count) throw new java.lang.ArrayIndexOutOfBoundsException(index + " > " + _items.Count);
            _items.Insert(index, o);
        }

        public virtual object elementAt(int index) { Check(index); return _items[index]; }
        public virtual object get(int index) { return elementAt(index); }
        public virtual object firstElement() { if (_items.Count == 0) throw new NoSuchElementException(); return _items[0]; }
        public virtual object lastElement() { if (_items.Count == 0) throw new NoSuchElementException(); return _items[_items.Count - 1]; }
        public virtual void setElementAt(object o, int index) { Check(index); _items[index] = o; }
        public virtual void removeElementAt(int index) { Check(index); _items.RemoveAt(index); }

        public virtual bool removeElement(object o)
        {
            int i = indexOf(o);
            if (i < 0) return false;
            _items.RemoveAt(i);
            return true;
        }

        public virtual void removeAllElements() { _items.Clear(); }

        /// <summary>Java's indexOf: by equals, null matching null.</summary>
        public virtual int indexOf(object o)
        {
            for (int i = 0; i < _items.Count; i++)
                if (o == null ? _items[i] == null : o.Equals(_items[i])) return i;
            return -1;
        }

        public virtual bool contains(object o) { return indexOf(o) >= 0; }

        /// <summary>Copies into the given array, which must be long enough (ArrayStoreException as an
        /// invalid cast otherwise).</summary>
        public virtual void copyInto(object[] array)
        {
            // A too-short array throws IndexOutOfRangeException here, where Java throws
            // ArrayIndexOutOfBoundsException.
            for (int i = 0; i < _items.Count; i++) array[i] = _items[i];
        }

        public virtual Enumeration elements() { return new ListEnumeration(_items); }

        /// <summary>Object.clone: a shallow copy.</summary>
        public new virtual object MemberwiseClone()
        {
            Vector v = (Vector)base.MemberwiseClone();
            v._items = new List<object>(_items);
            return v;
        }

        public override string ToString()
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder("[");
            for (int i = 0; i < _items.Count; i++)
            {
                if (i > 0) sb.Append(", ");
                sb.Append(java.lang.StringBuffer.valueOf(_items[i]));
            }
            return sb.Append(']').ToString();
        }

        private void Check(int index)
        {
            if (index < 0 || index >= _items.Count) throw new java.lang.ArrayIndexOutOfBoundsException(index + " >= " + _items.Count);
        }

        /// <summary>Walks the live list, as Vector.elements() does.</summary>
        internal sealed class ListEnumeration : Enumeration
        {
            private readonly IList<object> _list;
            private int _next;
            public ListEnumeration(IList<object> list) { _list = list; }
            public bool hasMoreElements() { return _next < _list.Count; }
            public object nextElement()
            {
                if (_next >= _list.Count) throw new NoSuchElementException("Vector Enumeration");
                return _list[_next++];
            }
        }
    }
}
