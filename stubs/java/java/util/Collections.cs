// Stand-in for java.util.Collections: sort is stable, as Java's merge sort is.
using System.Linq;

namespace java.util
{
    public static class Collections
    {
        public static void sort(List list, Comparator c)
        {
            object[] sorted = list.toArray().OrderBy(x => x, new ComparatorAdapter(c)).ToArray();
            ListIterator it = list.listIterator();
            foreach (object o in sorted)
            {
                it.next();
                it.set(o);
            }
        }

        private sealed class ComparatorAdapter : global::System.Collections.Generic.IComparer<object>
        {
            private readonly Comparator _c;
            public ComparatorAdapter(Comparator c) { _c = c; }
            public int Compare(object a, object b)
            {
                if (_c != null) return _c.compare(a, b);
                return ((java.lang.Comparable)a).compareTo(b);
            }
        }
    }
}
