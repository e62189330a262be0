// Stand-in for java.lang.Double: a boxed double, and Java's text form of a double ("2.0", "1.0E7").
using System.Globalization;

namespace java.lang
{
    public sealed class Double
    {
        private readonly double _value;

        public Double(double value) { _value = value; }

        public double doubleValue() { return _value; }

        /// <summary>Java's Double.toString: plain notation with at least one decimal for 1e-3 &lt;= |d| &lt; 1e7,
        /// else a mantissa with one digit before the point and "E" and the exponent.</summary>
        public static string toString(double d)
        {
            if (double.IsNaN(d)) return "NaN";
            if (double.IsPositiveInfinity(d)) return "Infinity";
            if (double.IsNegativeInfinity(d)) return "-Infinity";
            if (d == 0) return global::System.BitConverter.DoubleToInt64Bits(d) < 0 ? "-0.0" : "0.0";
            double abs = global::System.Math.Abs(d);
            if (abs >= 1e-3 && abs < 1e7)
            {
                string s = d.ToString("R", CultureInfo.InvariantCulture);
                return s.IndexOf('.') < 0 ? s + ".0" : s;
            }
            // shortest digits that read back as d, and their decimal exponent
            string r = (abs).ToString("R", CultureInfo.InvariantCulture);
            int exp = 0;
            int ePos = r.IndexOf('E');
            if (ePos >= 0)
            {
                exp = int.Parse(r.Substring(ePos + 1), CultureInfo.InvariantCulture);
                r = r.Substring(0, ePos);
            }
            int dot = r.IndexOf('.');
            string digits = dot < 0 ? r : r.Remove(dot, 1);
            exp += (dot < 0 ? r.Length : dot) - 1;
            while (digits.Length > 1 && digits[0] == '0') { digits = digits.Substring(1); exp--; }
            digits = digits.TrimEnd('0');
            if (digits.Length == 0) digits = "0";
            string mantissa = digits.Substring(0, 1) + "." + (digits.Length > 1 ? digits.Substring(1) : "0");
            return (d < 0 ? "-" : "") + mantissa + "E" + exp.ToString(CultureInfo.InvariantCulture);
        }

        public override bool Equals(object o) { return o is Double x && x._value.Equals(_value); }
        public override int GetHashCode() { return _value.GetHashCode(); }
        public override string ToString() { return toString(_value); }
    }
}
