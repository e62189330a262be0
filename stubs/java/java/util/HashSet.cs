// Stand-in for java.util.HashSet.
using SCG = System.Collections.Generic;

namespace java.util
{
    public class HashSet : Collection
    {
        private readonly SCG.HashSet<object> _set = new SCG.HashSet<object>(new NullSafe());
        private readonly SCG.List<object> _order = new SCG.List<object>();

        public HashSet() { }
        public HashSet(int initialCapacity) { if (initialCapacity < 0) throw new java.lang.IllegalArgumentException("Illegal initial capacity: " + initialCapacity); }

        public virtual int size() { return _set.Count; }
        public virtual bool isEmpty() { return _set.Count == 0; }
        public virtual bool contains(object o) { return _set.Contains(o); }
        public virtual bool add(object o) { if (!_set.Add(o)) return false; _order.Add(o); return true; }
        public virtual bool remove(object o) { if (!_set.Remove(o)) return false; _order.Remove(o); return true; }
        public virtual void clear() { _set.Clear(); _order.Clear(); }
        public virtual object[] toArray() { return _order.ToArray(); }
        /// <summary>
        /// Walks a copy in insertion order, so, unlike Java, this iterator's remove leaves the set
        /// unchanged.
        /// </summary>
        public virtual Iterator iterator() { ArrayList copy = new ArrayList(); foreach (object o in _order) copy.add(o); return copy.iterator(); }

        private sealed class NullSafe : SCG.IEqualityComparer<object>
        {
            public new bool Equals(object a, object b) { return a == null ? b == null : a.Equals(b); }
            public int GetHashCode(object o) { return o == null ? 0 : o.GetHashCode(); }
        }
    }
}
