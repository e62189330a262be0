// Stand-in for java.util.AbstractList: the list behaviour that ArrayList, LinkedList and Vector share,
// over a .NET list. Java's equals/hashCode by elements. Its iterators walk by position and are not
// fail-fast: an element added at the end while an iterator is open is seen by that iterator.
using SCG = System.Collections.Generic;

namespace java.util
{
    public abstract class AbstractList : List
    {
        protected SCG.List<object> items;

        protected AbstractList() { items = new SCG.List<object>(); }
        protected AbstractList(int capacity)
        {
            if (capacity < 0) throw new java.lang.IllegalArgumentException("Illegal Capacity: " + capacity);
            items = new SCG.List<object>(capacity);
        }

        public virtual int size() { return items.Count; }
        public virtual bool isEmpty() { return items.Count == 0; }
        public virtual bool contains(object o) { return indexOf(o) >= 0; }
        public virtual bool add(object o) { items.Add(o); return true; }
        /// <summary>
        /// Unlike Java's ArrayList iterators, an open iterator here gets no
        /// ConcurrentModificationException after this insert; its cursor just points one element
        /// earlier.
        /// </summary>
        public virtual void add(int index, object o) { if (index < 0 || index > items.Count) throw Bad(index); items.Insert(index, o); }
        public virtual object get(int index) { Check(index); return items[index]; }
        public virtual object set(int index, object o) { Check(index); object old = items[index]; items[index] = o; return old; }
        public virtual object remove(int index) { Check(index); object old = items[index]; items.RemoveAt(index); return old; }
        public virtual bool remove(object o)
        {
            int i = indexOf(o);
            if (i < 0) return false;
            items.RemoveAt(i);
            return true;
        }
        public virtual int indexOf(object o)
        {
            for (int i = 0; i < items.Count; i++)
                if (o == null ? items[i] == null : o.Equals(items[i])) return i;
            return -1;
        }
        public virtual void clear() { items.Clear(); }
        public virtual object[] toArray() { return items.ToArray(); }
        public virtual Iterator iterator() { return new Itr(this, 0); }
        public virtual ListIterator listIterator() { return new Itr(this, 0); }
        public virtual ListIterator listIterator(int index) { if (index < 0 || index > items.Count) throw Bad(index); return new Itr(this, index); }

        public override bool Equals(object o)
        {
            if (o == (object)this) return true;
            if (!(o is List other) || other.size() != size()) return false;
            for (int i = 0; i < items.Count; i++)
            {
                object a = items[i], b = other.get(i);
                if (!(a == null ? b == null : a.Equals(b))) return false;
            }
            return true;
        }

        public override int GetHashCode()
        {
            int h = 1;
            foreach (object e in items) h = unchecked(31 * h + (e == null ? 0 : e.GetHashCode()));
            return h;
        }

        public override string ToString()
        {
            var sb = new global::System.Text.StringBuilder("[");
            for (int i = 0; i < items.Count; i++)
            {
                if (i > 0) sb.Append(", ");
                sb.Append(items[i] == (object)this ? "(this Collection)" : items[i] == null ? "null" : items[i].ToString());
            }
            return sb.Append(']').ToString();
        }

        private void Check(int index) { if (index < 0 || index >= items.Count) throw Bad(index); }
        private java.lang.IndexOutOfBoundsException Bad(int index) { return new java.lang.IndexOutOfBoundsException("Index: " + index + ", Size: " + items.Count); }

        private sealed class Itr : ListIterator
        {
            private readonly AbstractList _list;
            private int _cursor;
            private int _lastRet = -1;

            public Itr(AbstractList list, int index) { _list = list; _cursor = index; }

            public bool hasNext() { return _cursor < _list.items.Count; }
            public object next()
            {
                if (_cursor >= _list.items.Count) throw new NoSuchElementException();
                _lastRet = _cursor;
                return _list.items[_cursor++];
            }
            public bool hasPrevious() { return _cursor > 0; }
            public object previous()
            {
                if (_cursor <= 0) throw new NoSuchElementException();
                _lastRet = --_cursor;
                return _list.items[_cursor];
            }
            public int nextIndex() { return _cursor; }
            public int previousIndex() { return _cursor - 1; }
            public void remove()
            {
                if (_lastRet < 0) throw new java.lang.IllegalStateException();
                _list.items.RemoveAt(_lastRet);
                if (_lastRet < _cursor) _cursor--;
                _lastRet = -1;
            }
            public void set(object o)
            {
                if (_lastRet < 0) throw new java.lang.IllegalStateException();
                _list.items[_lastRet] = o;
            }
            public void add(object o)
            {
                _list.items.Insert(_cursor++, o);
                _lastRet = -1;
            }
        }
    }
}
