// Stand-in for java.util.Hashtable: a synchronized map that refuses null keys and values, as Java's does.
using SCG = System.Collections.Generic;

namespace java.util
{
    public class Hashtable
    {
        private readonly SCG.Dictionary<object, object> _map = new SCG.Dictionary<object, object>();
        private readonly SCG.List<object> _order = new SCG.List<object>();

        public Hashtable() { }
        public Hashtable(int initialCapacity) { }

        public virtual object put(object key, object value)
        {
            if (key == null || value == null) throw new java.lang.NullPointerException();
            lock (this)
            {
                object old;
                if (_map.TryGetValue(key, out old)) { _map[key] = value; return old; }
                _map[key] = value;
                _order.Add(key);
                return null;
            }
        }

        public virtual object get(object key)
        {
            if (key == null) throw new java.lang.NullPointerException();
            lock (this) { object v; return _map.TryGetValue(key, out v) ? v : null; }
        }

        public virtual object remove(object key)
        {
            if (key == null) throw new java.lang.NullPointerException();
            lock (this)
            {
                object v;
                if (!_map.TryGetValue(key, out v)) return null;
                _map.Remove(key);
                _order.Remove(key);
                return v;
            }
        }

        public virtual bool containsKey(object key) { if (key == null) throw new java.lang.NullPointerException(); lock (this) return _map.ContainsKey(key); }
        public virtual int size() { lock (this) return _map.Count; }
        public virtual bool isEmpty() { return size() == 0; }
        public virtual void clear() { lock (this) { _map.Clear(); _order.Clear(); } }
        public virtual Enumeration keys() { lock (this) return new ArrayEnumeration(_order.ToArray()); }
        public virtual Enumeration elements()
        {
            lock (this)
            {
                object[] values = new object[_order.Count];
                for (int i = 0; i < values.Length; i++) values[i] = _map[_order[i]];
                return new ArrayEnumeration(values);
            }
        }

        public override string ToString()
        {
            lock (this)
            {
                var sb = new global::System.Text.StringBuilder("{");
                for (int i = 0; i < _order.Count; i++)
                {
                    if (i > 0) sb.Append(", ");
                    sb.Append(_order[i]).Append('=').Append(_map[_order[i]]);
                }
                return sb.Append('}').ToString();
            }
        }

        private sealed class ArrayEnumeration : Enumeration
        {
            private readonly object[] _a;
            private int _i;
            public ArrayEnumeration(object[] a) { _a = a; }
            public bool hasMoreElements() { return _i < _a.Length; }
            public object nextElement() { if (_i >= _a.Length) throw new NoSuchElementException("Hashtable Enumerator"); return _a[_i++]; }
        }
    }
}
