// Stand-in for java.lang.Boolean: a boxed boolean whose text is lower-case true/false.
namespace java.lang
{
    public sealed class Boolean : Comparable, java.io.Serializable
    {
        public static readonly Boolean TRUE = new Boolean(true);
        public static readonly Boolean FALSE = new Boolean(false);

        private readonly bool _value;

        public Boolean(bool value) { _value = value; }
        public Boolean(string s) : this(parseBoolean(s)) { }

        /// <summary>Java's rule: true only for "true" in any case.</summary>
        public static bool parseBoolean(string s) { return s != null && string.Equals(s, "true", global::System.StringComparison.OrdinalIgnoreCase); }
        public static Boolean valueOf(bool b) { return b ? TRUE : FALSE; }
        public static Boolean valueOf(string s) { return valueOf(parseBoolean(s)); }
        public static string toString(bool b) { return b ? "true" : "false"; }

        public bool booleanValue() { return _value; }
        public int compareTo(object o) { bool v = ((Boolean)o)._value; return _value == v ? 0 : (_value ? 1 : -1); }
        public override bool Equals(object o) { return o is Boolean other && other._value == _value; }
        public override int GetHashCode() { return _value ? 1231 : 1237; }
        public override string ToString() { return toString(_value); }
    }
}
