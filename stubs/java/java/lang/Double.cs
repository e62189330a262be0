// Stand-in for java.lang.Double: a boxed double with Java's parsing, equality and text.
namespace java.lang
{
    public sealed class Double : Number, Comparable
    {
        private readonly double _value;

        public Double(double value) { _value = value; }
        public Double(string s) : this(parseDouble(s)) { }

        public static double parseDouble(string s)
        {
            if (s == null) throw new NullPointerException();
            // Any run of f/F/d/D is dropped, so "1.0ff" parses here, which Java rejects.
            string t = s.Trim().TrimEnd('f', 'F', 'd', 'D');
            double v;
            if (t == "NaN") return double.NaN;
            if (t == "Infinity" || t == "+Infinity") return double.PositiveInfinity;
            if (t == "-Infinity") return double.NegativeInfinity;
            if (t.Length == 0 || !double.TryParse(t, global::System.Globalization.NumberStyles.Float, global::System.Globalization.CultureInfo.InvariantCulture, out v))
                throw new NumberFormatException("For input string: \"" + s + "\"");
            return v;
        }

        public static Double valueOf(string s) { return new Double(parseDouble(s)); }
        public static string toString(double v) { return JavaText(v); }

        public override int intValue() { return (int)_value; }
        public override long longValue() { return (long)_value; }
        public override float floatValue() { return (float)_value; }
        public override double doubleValue() { return (double)_value; }
        public override sbyte byteValue() { return (sbyte)_value; }
        public override short shortValue() { return (short)_value; }

        /// <summary>
        /// Unlike Java's compareTo, NaN ties with every value and -0.0 with 0.0.
        /// </summary>
        public int compareTo(object o) { double v = ((Double)o)._value; return _value < v ? -1 : _value > v ? 1 : 0; }
        /// <summary>
        /// Raw bits keep NaNs with different payloads apart; Java's equals treats all NaNs as
        /// equal.
        /// </summary>
        public override bool Equals(object o) { return o is Double other && global::System.BitConverter.DoubleToInt64Bits(other._value) == global::System.BitConverter.DoubleToInt64Bits(_value); }
        public override int GetHashCode() { return (int)(global::System.BitConverter.DoubleToInt64Bits(_value) ^ (long)((ulong)global::System.BitConverter.DoubleToInt64Bits(_value) >> 32)); }
        public override string ToString() { return toString(_value); }

        /// <summary>Java's Double.toString/Float.toString: plain between 10^-3 and 10^7, else d.dddEn; always a '.'.</summary>
        internal static string JavaText(double v) { return Text(v, v.ToString("R", global::System.Globalization.CultureInfo.InvariantCulture)); }
        internal static string JavaText(float v) { return Text(v, v.ToString("R", global::System.Globalization.CultureInfo.InvariantCulture)); }

        private static string Text(double v, string shortest)
        {
            if (double.IsNaN(v)) return "NaN";
            if (double.IsInfinity(v)) return v > 0 ? "Infinity" : "-Infinity";
            if (v == 0) return (1 / v) < 0 ? "-0.0" : "0.0";
            double a = global::System.Math.Abs(v);
            decimal dec;
            if (a >= 1e-3 && a < 1e7 && decimal.TryParse(shortest, global::System.Globalization.NumberStyles.Float, global::System.Globalization.CultureInfo.InvariantCulture, out dec))
            {
                string plain = dec.ToString(global::System.Globalization.CultureInfo.InvariantCulture);
                return plain.Contains(".") ? plain : plain + ".0";
            }
            string[] parts = shortest.Replace("-", "").ToUpperInvariant().Split('E');
            string m = parts[0];
            int exp = parts.Length > 1 ? int.Parse(parts[1], global::System.Globalization.CultureInfo.InvariantCulture) : 0;
            int point = m.IndexOf('.');
            if (point < 0) point = m.Length;
            string all = m.Replace(".", "");
            int lead = all.Length - all.TrimStart('0').Length;
            exp += point - 1 - lead;
            string digits = all.TrimStart('0').TrimEnd('0');
            if (digits.Length == 0) digits = "0";
            string mant = digits.Substring(0, 1) + "." + (digits.Length > 1 ? digits.Substring(1) : "0");
            return (v < 0 ? "-" : "") + mant + "E" + exp;
        }

    }
}
