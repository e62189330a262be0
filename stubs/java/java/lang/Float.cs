// Stand-in for java.lang.Float: a boxed float with Java's parsing, equality and text.
namespace java.lang
{
    public sealed class Float : Number, Comparable
    {
        private readonly float _value;

        public Float(float value) { _value = value; }
        public Float(string s) : this(parseFloat(s)) { }

        public static float parseFloat(string s)
        {
            if (s == null) throw new NullPointerException();
            string t = s.Trim().TrimEnd('f', 'F', 'd', 'D');
            float v;
            if (t == "NaN") return float.NaN;
            if (t == "Infinity" || t == "+Infinity") return float.PositiveInfinity;
            if (t == "-Infinity") return float.NegativeInfinity;
            if (t.Length == 0 || !float.TryParse(t, global::System.Globalization.NumberStyles.Float, global::System.Globalization.CultureInfo.InvariantCulture, out v))
                throw new NumberFormatException("For input string: \"" + s + "\"");
            return v;
        }

        public static Float valueOf(string s) { return new Float(parseFloat(s)); }
        public static string toString(float v) { return Double.JavaText(v); }

        public override int intValue() { return (int)_value; }
        public override long longValue() { return (long)_value; }
        public override float floatValue() { return (float)_value; }
        public override double doubleValue() { return (double)_value; }
        public override sbyte byteValue() { return (sbyte)_value; }
        public override short shortValue() { return (short)_value; }

        /// <summary>
        /// Unlike Java's compareTo, NaN ties with every value and -0.0 with 0.0.
        /// </summary>
        public int compareTo(object o) { float v = ((Float)o)._value; return _value < v ? -1 : _value > v ? 1 : 0; }
        /// <summary>
        /// Raw bits: NaNs with other payloads differ here, unlike Java's equals.
        /// </summary>
        public override bool Equals(object o) { return o is Float other && global::System.BitConverter.SingleToInt32Bits(other._value) == global::System.BitConverter.SingleToInt32Bits(_value); }
        public override int GetHashCode() { return global::System.BitConverter.SingleToInt32Bits(_value); }
        public override string ToString() { return toString(_value); }
    }
}
