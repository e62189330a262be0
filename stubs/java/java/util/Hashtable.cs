// Stand-in for java.util.Hashtable: a map keyed by equals/hashCode; a null key or value throws.
using System.Collections.Generic;

namespace java.util
{
    public class Hashtable
    {
        private readonly Dictionary<object, object> _map = new Dictionary<object, object>();

        public Hashtable() { }

        /// <summary>Stores the pair and returns the previous value of the key, or null.</summary>
        public virtual object put(object key, object value)
        {
            if (key == null || value == null) throw new java.lang.NullPointerException();
            _map.TryGetValue(key, out object old);
            _map[key] = value;
            return old;
        }

        public virtual object get(object key)
        {
            if (key == null) throw new java.lang.NullPointerException();
            return _map.TryGetValue(key, out object v) ? v : null;
        }

        /// <summary>Removes the key and returns its value, or null.</summary>
        public virtual object remove(object key)
        {
            if (key == null) throw new java.lang.NullPointerException();
            if (!_map.TryGetValue(key, out object v)) return null;
            _map.Remove(key);
            return v;
        }

        public virtual void clear() { _map.Clear(); }

        public virtual bool containsKey(object key)
        {
            if (key == null) throw new java.lang.NullPointerException();
            return _map.ContainsKey(key);
        }

        /// <summary>Java's contains tests the values, not the keys.</summary>
        public virtual bool contains(object value)
        {
            if (value == null) throw new java.lang.NullPointerException();
            foreach (object v in _map.Values)
                if (value.Equals(v)) return true;
            return false;
        }
    }
}
