// Stand-in for the framework's CATSortServices: a stable in-place sort with a CATIComparator.
namespace com.quavanex.catjsystem
{
    public static class CATSortServices
    {
        public static void sort(object[] objects, CATIComparator comparator, bool ascending)
        {
            object[] sorted = global::System.Linq.Enumerable.ToArray(
                global::System.Linq.Enumerable.OrderBy(objects, o => o, new Comparer(comparator, ascending)));
            global::System.Array.Copy(sorted, objects, objects.Length);
        }

        private sealed class Comparer : global::System.Collections.Generic.IComparer<object>
        {
            private readonly CATIComparator _c;
            private readonly bool _ascending;
            public Comparer(CATIComparator c, bool ascending) { _c = c; _ascending = ascending; }
            public int Compare(object x, object y) { int r = _c.compare(x, y); return _ascending ? r : -r; }
        }
    }
}
