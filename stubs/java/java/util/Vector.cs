// Stand-in for java.util.Vector: an ordered list whose lookups use equals (Equals).
using System.Collections.Generic;

namespace java.util
{
    public class Vector
    {
        private readonly List<object> _items = new List<object>();

        public Vector() { }

        public virtual int size() { return _items.Count; }

        public virtual void addElement(object o) { _items.Add(o); }

        public virtual object elementAt(int index)
        {
            Check(index, _items.Count);
            return _items[index];
        }

        public virtual void setElementAt(object o, int index)
        {
            Check(index, _items.Count);
            _items[index] = o;
        }

        public virtual void insertElementAt(object o, int index)
        {
            Check(index, _items.Count + 1);
            _items.Insert(index, o);
        }

        public virtual void removeElementAt(int index)
        {
            Check(index, _items.Count);
            _items.RemoveAt(index);
        }

        /// <summary>Removes the first element equal to o; false when there is none.</summary>
        public virtual bool removeElement(object o)
        {
            int i = indexOf(o);
            if (i < 0) return false;
            _items.RemoveAt(i);
            return true;
        }

        public virtual void removeAllElements() { _items.Clear(); }

        public virtual bool contains(object o) { return indexOf(o) >= 0; }

        public virtual int indexOf(object o)
        {
            for (int i = 0; i < _items.Count; i++)
                if (o == null ? _items[i] == null : o.Equals(_items[i])) return i;
            return -1;
        }

        private static void Check(int index, int limit)
        {
            if (index < 0 || index >= limit)
                throw new java.lang.ArrayIndexOutOfBoundsException(index + " >= " + (limit == 0 ? 0 : limit));
        }
    }
}
