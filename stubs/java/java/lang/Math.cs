// Stand-in for java.lang.Math.
namespace java.lang
{
    public static class Math
    {
        public static int min(int a, int b) { return global::System.Math.Min(a, b); }
        public static int max(int a, int b) { return global::System.Math.Max(a, b); }
    }
}
