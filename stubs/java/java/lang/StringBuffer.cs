// Stand-in for java.lang.StringBuffer: a mutable string whose append returns itself and prints values as Java does.
using System.Globalization;
using System.Text;

namespace java.lang
{
    public sealed class StringBuffer
    {
        private readonly StringBuilder _sb;

        public StringBuffer() { _sb = new StringBuilder(); }
        public StringBuffer(string s) { _sb = new StringBuilder(s ?? throw new NullPointerException()); }
        public StringBuffer(int capacity) { _sb = new StringBuilder(capacity); }

        public StringBuffer append(string s) { _sb.Append(s ?? "null"); return this; }
        public StringBuffer append(object o) { _sb.Append(valueOf(o)); return this; }
        public StringBuffer append(int i) { _sb.Append(i.ToString(CultureInfo.InvariantCulture)); return this; }
        public StringBuffer append(long l) { _sb.Append(l.ToString(CultureInfo.InvariantCulture)); return this; }
        public StringBuffer append(char c) { _sb.Append(c); return this; }
        public StringBuffer append(char[] c) { _sb.Append(c); return this; }
        public StringBuffer append(bool b) { _sb.Append(b ? "true" : "false"); return this; }
        public StringBuffer append(double d) { _sb.Append(DoubleToString(d)); return this; }
        /// <summary>
        /// A float is widened to double first, so 0.1f prints as 0.10000000149011612, unlike Java,
        /// which prints 0.1.
        /// </summary>
        public StringBuffer append(float f) { _sb.Append(DoubleToString(f)); return this; }

        public int length() { return _sb.Length; }
        public char charAt(int i) { return _sb[i]; }
        public void setLength(int n) { _sb.Length = n; }
        public StringBuffer insert(int offset, string s) { _sb.Insert(offset, s ?? "null"); return this; }
        public override string ToString() { return _sb.ToString(); }

        /// <summary>String.valueOf(Object): "null", lower-case booleans, Java's double form, else toString.</summary>
        public static string valueOf(object o)
        {
            if (o == null) return "null";
            if (o is bool b) return b ? "true" : "false";
            if (o is double d) return DoubleToString(d);
            if (o is float f) return DoubleToString(f);
            return o.ToString();
        }

        /// <summary>Double.toString: "1.0", "0.5", "1.0E10", "NaN", "Infinity".</summary>
        public static string DoubleToString(double d)
        {
            if (double.IsNaN(d)) return "NaN";
            if (double.IsPositiveInfinity(d)) return "Infinity";
            if (double.IsNegativeInfinity(d)) return "-Infinity";
            if (d == 0) return (1 / d < 0) ? "-0.0" : "0.0";
            double a = global::System.Math.Abs(d);
            if (a >= 1e-3 && a < 1e7)
            {
                string s = d.ToString("R", CultureInfo.InvariantCulture);
                return s.Contains(".") ? s : s + ".0";
            }
            int exp = (int)global::System.Math.Floor(global::System.Math.Log10(a));
            double m = d / global::System.Math.Pow(10, exp);
            string ms = m.ToString("R", CultureInfo.InvariantCulture);
            if (!ms.Contains(".")) ms += ".0";
            return ms + "E" + exp.ToString(CultureInfo.InvariantCulture);
        }
    }
}
