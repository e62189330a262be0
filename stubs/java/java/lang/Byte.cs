// Stand-in for java.lang.Byte: a boxed sbyte with Java's parsing, equality and text.
namespace java.lang
{
    public sealed class Byte : Number, Comparable
    {
        public const sbyte MIN_VALUE = sbyte.MinValue;
        public const sbyte MAX_VALUE = sbyte.MaxValue;
        private readonly sbyte _value;

        public Byte(sbyte value) { _value = value; }
        public Byte(string s) : this(parseByte(s)) { }

        public static sbyte parseByte(string s)
        {
            if (s == null) throw new NumberFormatException("null");
            // "++5" parses as 5 here, and range errors lack Java's "Value out of range" message.
            string t = s.StartsWith("+") && s.Length > 1 && s[1] != '-' ? s.Substring(1) : s;
            long v;
            if (t.Length == 0 || !long.TryParse(t, global::System.Globalization.NumberStyles.AllowLeadingSign, global::System.Globalization.CultureInfo.InvariantCulture, out v) || v < MIN_VALUE || v > MAX_VALUE)
                throw new NumberFormatException("For input string: \"" + s + "\"");
            return (sbyte)v;
        }

        public static Byte valueOf(string s) { return new Byte(parseByte(s)); }
        public static string toString(sbyte v) { return v.ToString(global::System.Globalization.CultureInfo.InvariantCulture); }

        public override int intValue() { return (int)_value; }
        public override long longValue() { return (long)_value; }
        public override float floatValue() { return (float)_value; }
        public override double doubleValue() { return (double)_value; }
        public override sbyte byteValue() { return (sbyte)_value; }
        public override short shortValue() { return (short)_value; }

        public int compareTo(object o) { sbyte v = ((Byte)o)._value; return _value < v ? -1 : _value > v ? 1 : 0; }
        public override bool Equals(object o) { return o is Byte other && other._value == _value; }
        public override int GetHashCode() { return _value; }
        public override string ToString() { return toString(_value); }
    }
}
