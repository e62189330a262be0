// Stand-in for java.lang.Boolean: true only for a case-insensitive "true"; prints lower-case.
namespace java.lang
{
    public sealed class Boolean
    {
        public static readonly Boolean TRUE = new Boolean(true);
        public static readonly Boolean FALSE = new Boolean(false);
        private readonly bool _value;

        public Boolean(bool value) { _value = value; }
        public Boolean(string s) { _value = parseBoolean(s); }

        public bool booleanValue() { return _value; }
        public static bool parseBoolean(string s) { return s != null && string.Equals(s, "true", global::System.StringComparison.OrdinalIgnoreCase); }
        public static Boolean valueOf(string s) { return parseBoolean(s) ? TRUE : FALSE; }
        public static Boolean valueOf(bool b) { return b ? TRUE : FALSE; }
        public static string toString(bool b) { return b ? "true" : "false"; }

        public override bool Equals(object o) { return o is Boolean b && b._value == _value; }
        public override int GetHashCode() { return _value ? 1231 : 1237; }
        public override string ToString() { return toString(_value); }
    }
}
