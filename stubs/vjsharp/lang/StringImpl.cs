// Stand-in for the J# runtime's com.ms.vjsharp.lang.StringImpl: java.lang.String's methods on System.String.
using System.Text;

namespace com.ms.vjsharp.lang
{
    public static class StringImpl
    {
        public static bool equals(string s, object o) { return o is string t && string.Equals(s, t); }
        public static int length(string s) { return s.Length; }
        public static int indexOf(string s, string t) { return s.IndexOf(t, System.StringComparison.Ordinal); }
        public static int indexOf(string s, int c) { return s.IndexOf((char)c); }
        public static int indexOf(string s, string t, int from) { return from >= s.Length ? (t.Length == 0 ? s.Length : -1) : s.IndexOf(t, System.Math.Max(from, 0), System.StringComparison.Ordinal); }
        public static int indexOf(string s, int c, int from) { return from >= s.Length ? -1 : s.IndexOf((char)c, System.Math.Max(from, 0)); }
        public static int lastIndexOf(string s, string t) { return s.LastIndexOf(t, System.StringComparison.Ordinal); }
        public static int lastIndexOf(string s, int c) { return s.LastIndexOf((char)c); }
        public static string substring(string s, int begin) { return s.Substring(begin); }
        public static string substring(string s, int begin, int end) { return s.Substring(begin, end - begin); }
        public static string trim(string s) { return s.Trim(TrimmedChars()); }
        public static string toLowerCase(string s) { return s.ToLowerInvariant(); }
        public static string toUpperCase(string s) { return s.ToUpperInvariant(); }
        public static bool startsWith(string s, string prefix) { return s.StartsWith(prefix, System.StringComparison.Ordinal); }
        public static bool endsWith(string s, string suffix) { return s.EndsWith(suffix, System.StringComparison.Ordinal); }
        public static string replace(string s, char from, char to) { return s.Replace(from, to); }
        public static string valueOf(object o) { return o == null ? "null" : o is bool b ? (b ? "true" : "false") : o.ToString(); }
        public static string valueOf(int i) { return i.ToString(); }

        /// <summary>Java's String.hashCode: s[0]*31^(n-1) + ... + s[n-1].</summary>
        public static int hashCode(string s)
        {
            int h = 0;
            foreach (char c in s) h = unchecked(31 * h + c);
            return h;
        }

        /// <summary>Java's compareTo: the first differing char, else the length difference.</summary>
        public static int compareTo(string s, string t)
        {
            int n = System.Math.Min(s.Length, t.Length);
            for (int i = 0; i < n; i++)
                if (s[i] != t[i]) return s[i] - t[i];
            return s.Length - t.Length;
        }

        public static sbyte[] getBytes(string s) { return ToSigned(Encoding.UTF8.GetBytes(s)); }
        public static sbyte[] getBytes(string s, string encoding) { return ToSigned(java.io.Writer.Charset(encoding).GetBytes(s)); }
        public static string createString() { return ""; }
        public static string createString(sbyte[] bytes) { return Encoding.UTF8.GetString((byte[])(System.Array)bytes); }
        public static string createString(sbyte[] bytes, string encoding) { return java.io.Writer.Charset(encoding).GetString((byte[])(System.Array)bytes); }

        private static sbyte[] ToSigned(byte[] b) { return (sbyte[])(System.Array)b; }

        private static char[] _trimmed;
        /// <summary>Java's trim drops every char up to and including ' '.</summary>
        private static char[] TrimmedChars()
        {
            if (_trimmed == null)
            {
                char[] c = new char[33];
                for (int i = 0; i <= 32; i++) c[i] = (char)i;
                _trimmed = c;
            }
            return _trimmed;
        }
    }
}
