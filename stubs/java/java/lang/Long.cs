// Stand-in for java.lang.Long: a boxed long with Java's parsing, equality and text.
namespace java.lang
{
    public sealed class Long : Number, Comparable
    {
        public const long MIN_VALUE = long.MinValue;
        public const long MAX_VALUE = long.MaxValue;
        private readonly long _value;

        public Long(long value) { _value = value; }
        public Long(string s) : this(parseLong(s)) { }

        public static long parseLong(string s)
        {
            if (s == null) throw new NumberFormatException("null");
            // Unlike Java, "++5" gets through as 5: one '+' is cut and the next is parsed as a
            // sign.
            string t = s.StartsWith("+") && s.Length > 1 && s[1] != '-' ? s.Substring(1) : s;
            long v;
            if (t.Length == 0 || !long.TryParse(t, global::System.Globalization.NumberStyles.AllowLeadingSign, global::System.Globalization.CultureInfo.InvariantCulture, out v) || v < MIN_VALUE || v > MAX_VALUE)
                throw new NumberFormatException("For input string: \"" + s + "\"");
            return (long)v;
        }

        public static Long valueOf(string s) { return new Long(parseLong(s)); }
        public static string toString(long v) { return v.ToString(global::System.Globalization.CultureInfo.InvariantCulture); }

        public override int intValue() { return (int)_value; }
        public override long longValue() { return (long)_value; }
        public override float floatValue() { return (float)_value; }
        public override double doubleValue() { return (double)_value; }
        public override sbyte byteValue() { return (sbyte)_value; }
        public override short shortValue() { return (short)_value; }

        public int compareTo(object o) { long v = ((Long)o)._value; return _value < v ? -1 : _value > v ? 1 : 0; }
        public override bool Equals(object o) { return o is Long other && other._value == _value; }
        public override int GetHashCode() { return (int)(_value ^ (long)((ulong)_value >> 32)); }
        public override string ToString() { return toString(_value); }
    }
}
