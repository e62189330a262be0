// Stand-in for java.util.Hashtable: a synchronized map that refuses null keys and values, as Java's does.
using System.Collections.Generic;

namespace java.util
{
    public class Hashtable
    {
        private readonly Dictionary<object, object> _map;

        public Hashtable() { _map = new Dictionary<object, object>(); }
        public Hashtable(int initialCapacity)
        {
            if (initialCapacity < 0) throw new java.lang.IllegalArgumentException("Illegal Capacity: " + initialCapacity);
            _map = new Dictionary<object, object>(initialCapacity);
        }

        /// <summary>Returns the previous value, or null; a null key or value throws NullPointerException.</summary>
        public virtual object put(object key, object value)
        {
            if (key == null || value == null) throw new java.lang.NullPointerException();
            lock (_map)
            {
                _map.TryGetValue(key, out object old);
                _map[key] = value;
                return old;
            }
        }

        public virtual object get(object key)
        {
            if (key == null) throw new java.lang.NullPointerException();
            lock (_map) { return _map.TryGetValue(key, out object v) ? v : null; }
        }

        public virtual object remove(object key)
        {
            if (key == null) throw new java.lang.NullPointerException();
            lock (_map)
            {
                if (!_map.TryGetValue(key, out object v)) return null;
                _map.Remove(key);
                return v;
            }
        }

        public virtual void clear() { lock (_map) { _map.Clear(); } }

        public virtual int size() { lock (_map) { return _map.Count; } }

        /// <summary>The keys as they are now; later changes to the table do not disturb the enumeration.</summary>
        public virtual Enumeration keys() { lock (_map) { return new ListEnumeration(new List<object>(_map.Keys)); } }

        internal sealed class ListEnumeration : Enumeration
        {
            private readonly List<object> _items;
            private int _next;
            public ListEnumeration(List<object> items) { _items = items; }
            public bool hasMoreElements() { return _next < _items.Count; }
            public object nextElement()
            {
                if (_next >= _items.Count) throw new NoSuchElementException("Hashtable Enumerator");
                return _items[_next++];
            }
        }
    }
}
