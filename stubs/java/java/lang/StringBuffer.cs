// Stand-in for java.lang.StringBuffer: a growable string over System.Text.StringBuilder.
using System.Globalization;
using System.Text;

namespace java.lang
{
    public sealed class StringBuffer
    {
        private readonly StringBuilder _b;

        public StringBuffer() { _b = new StringBuilder(); }

        public StringBuffer(string s)
        {
            if (s == null) throw new NullPointerException();
            _b = new StringBuilder(s);
        }

        public StringBuffer append(string s) { _b.Append(s ?? "null"); return this; }
        public StringBuffer append(StringBuffer sb) { _b.Append(sb == null ? "null" : sb.ToString()); return this; }
        public StringBuffer append(object o) { _b.Append(o == null ? "null" : o is bool v ? (v ? "true" : "false") : o.ToString()); return this; }
        public StringBuffer append(char c) { _b.Append(c); return this; }
        public StringBuffer append(int i) { _b.Append(i.ToString(CultureInfo.InvariantCulture)); return this; }
        public StringBuffer append(long l) { _b.Append(l.ToString(CultureInfo.InvariantCulture)); return this; }
        public StringBuffer append(bool v) { _b.Append(v ? "true" : "false"); return this; }
        public StringBuffer append(double d) { _b.Append(DoubleString(d)); return this; }

        public int length() { return _b.Length; }

        /// <summary>Java's setLength: cuts the content, or pads it with '\0'.</summary>
        public void setLength(int newLength)
        {
            if (newLength < 0) throw new StringIndexOutOfBoundsException(newLength.ToString(CultureInfo.InvariantCulture));
            if (newLength <= _b.Length) _b.Length = newLength;
            else _b.Append('\0', newLength - _b.Length);
        }

        public override string ToString() { return _b.ToString(); }

        /// <summary>Double.toString: "1.0" for whole values, "E" notation below 1e-3 and from 1e7 on.</summary>
        private static string DoubleString(double d)
        {
            if (double.IsNaN(d)) return "NaN";
            if (double.IsPositiveInfinity(d)) return "Infinity";
            if (double.IsNegativeInfinity(d)) return "-Infinity";
            double a = global::System.Math.Abs(d);
            if (a != 0 && (a < 1e-3 || a >= 1e7))
            {
                string e = d.ToString("0.0################E0", CultureInfo.InvariantCulture);
                return e;
            }
            string s = d.ToString("R", CultureInfo.InvariantCulture);
            return s.IndexOf('.') < 0 ? s + ".0" : s;
        }
    }
}
