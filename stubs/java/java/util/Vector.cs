// Stand-in for java.util.Vector: a list with the old element methods; clone copies the elements.
namespace java.util
{
    public class Vector : AbstractList
    {
        public Vector() : base(10) { }
        public Vector(int initialCapacity) : base(initialCapacity) { }

        public virtual void addElement(object o) { lock (this) items.Add(o); }
        public virtual bool removeElement(object o) { lock (this) return remove(o); }
        public virtual void removeElementAt(int index) { lock (this) remove(index); }
        public virtual void insertElementAt(object o, int index) { lock (this) add(index, o); }
        public virtual void removeAllElements() { lock (this) items.Clear(); }
        public virtual object elementAt(int index)
        {
            lock (this)
            {
                if (index < 0 || index >= items.Count) throw new java.lang.ArrayIndexOutOfBoundsException(index + " >= " + items.Count);
                return items[index];
            }
        }
        public virtual object firstElement() { lock (this) { if (items.Count == 0) throw new NoSuchElementException(); return items[0]; } }
        public virtual object lastElement() { lock (this) { if (items.Count == 0) throw new NoSuchElementException(); return items[items.Count - 1]; } }
        public virtual Enumeration elements() { return new Elements(this); }

        /// <summary>Java's clone(): a new vector holding the same elements.</summary>
        public new virtual object MemberwiseClone()
        {
            lock (this)
            {
                Vector v = (Vector)base.MemberwiseClone();
                v.items = new global::System.Collections.Generic.List<object>(items);
                return v;
            }
        }

        private sealed class Elements : Enumeration
        {
            private readonly Vector _v;
            private int _i;
            public Elements(Vector v) { _v = v; }
            public bool hasMoreElements() { return _i < _v.size(); }
            public object nextElement()
            {
                lock (_v)
                {
                    if (_i < _v.items.Count) return _v.items[_i++];
                }
                throw new NoSuchElementException("Vector Enumeration");
            }
        }
    }
}
