// Stand-in for java.util.Hashtable: a synchronized map that refuses null keys and values, as Java's does.
using System.Collections.Generic;

namespace java.util
{
    public class Hashtable : java.lang.Cloneable
    {
        private Dictionary<object, object> _map = new Dictionary<object, object>();

        public Hashtable() { }
        /// <summary>
        /// The capacity is ignored; Java throws IllegalArgumentException when it is negative.
        /// </summary>
        public Hashtable(int initialCapacity) { }

        public virtual object put(object key, object value)
        {
            if (key == null || value == null) throw new java.lang.NullPointerException();
            lock (this)
            {
                _map.TryGetValue(key, out object old);
                _map[key] = value;
                return old;
            }
        }

        public virtual object get(object key)
        {
            if (key == null) throw new java.lang.NullPointerException();
            lock (this) { return _map.TryGetValue(key, out object v) ? v : null; }
        }

        public virtual object remove(object key)
        {
            if (key == null) throw new java.lang.NullPointerException();
            lock (this)
            {
                if (!_map.TryGetValue(key, out object v)) return null;
                _map.Remove(key);
                return v;
            }
        }

        public virtual bool containsKey(object key)
        {
            if (key == null) throw new java.lang.NullPointerException();
            lock (this) { return _map.ContainsKey(key); }
        }

        public virtual bool contains(object value)
        {
            if (value == null) throw new java.lang.NullPointerException();
            lock (this) { return _map.ContainsValue(value); }
        }

        public virtual int size() { lock (this) { return _map.Count; } }
        public virtual bool isEmpty() { return size() == 0; }
        public virtual void clear() { lock (this) { _map.Clear(); } }

        /// <summary>A snapshot of the keys, so the table may change while they are walked.</summary>
        public virtual Enumeration keys() { lock (this) { return new Vector.ListEnumeration(new List<object>(_map.Keys)); } }
        public virtual Enumeration elements() { lock (this) { return new Vector.ListEnumeration(new List<object>(_map.Values)); } }

        /// <summary>Object.clone: a shallow copy of the table.</summary>
        public new virtual object MemberwiseClone()
        {
            lock (this)
            {
                Hashtable h = (Hashtable)base.MemberwiseClone();
                h._map = new Dictionary<object, object>(_map);
                return h;
            }
        }

        public override string ToString()
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder("{");
            lock (this)
            {
                bool first = true;
                foreach (KeyValuePair<object, object> e in _map)
                {
                    if (!first) sb.Append(", ");
                    first = false;
                    sb.Append(java.lang.StringBuffer.valueOf(e.Key)).Append('=').Append(java.lang.StringBuffer.valueOf(e.Value));
                }
            }
            return sb.Append('}').ToString();
        }
    }
}
