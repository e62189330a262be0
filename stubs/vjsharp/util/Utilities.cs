// Stand-in for the J# runtime's com.ms.vjsharp.util.Utilities: helpers the J# compiler calls.
namespace com.ms.vjsharp.util
{
    public static class Utilities
    {
        /// <summary>The J# compiler calls this after main. The threads the program left running are
        /// foreground threads, which the process waits for, as the JVM does: nothing is left to do.</summary>
        public static void cleanupAfterMainReturns()
        {
        }

        /// <summary>Java's (long) cast of a double: NaN gives 0, out-of-range values clamp.</summary>
        public static long doubleToLong(double d)
        {
            if (double.IsNaN(d)) return 0;
            if (d >= long.MaxValue) return long.MaxValue;
            if (d <= long.MinValue) return long.MinValue;
            return (long)d;
        }

        public static int callCompareTo(java.lang.Comparable c, object o) { return c.compareTo(o); }

        /// <summary>compareTo on a value known only as Comparable: a Java Comparable or a .NET IComparable (String).</summary>
        public static int callCompareTo(object c, object o)
        {
            if (c is java.lang.Comparable jc) return jc.compareTo(o);
            if (c is string s) return global::com.ms.vjsharp.lang.StringImpl.compareTo(s, (string)o);
            if (c is System.IComparable ic) return ic.CompareTo(o);
            throw new java.lang.ClassCastException(c.GetType().FullName);
        }
    }
}
