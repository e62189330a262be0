// Stand-in for java.lang.Integer: a boxed int with Java's parsing rules.
using System.Globalization;

namespace java.lang
{
    public sealed class Integer : Comparable
    {
        public const int MAX_VALUE = int.MaxValue;
        public const int MIN_VALUE = int.MinValue;
        private readonly int _value;

        public Integer(int value) { _value = value; }
        public Integer(string s) { _value = parseInt(s); }

        public int intValue() { return _value; }

        /// <summary>Decimal digits with an optional sign; anything else throws NumberFormatException.</summary>
        public static int parseInt(string s)
        {
            if (s == null) throw new NumberFormatException("null");
            // Only ASCII digits parse here; Java also accepts other Unicode decimal digits.
            if (s.Length == 0 || !int.TryParse(s, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out int v)
                || char.IsWhiteSpace(s[0]))
                throw new NumberFormatException("For input string: \"" + s + "\"");
            return v;
        }

        public static Integer valueOf(string s) { return new Integer(parseInt(s)); }
        public static Integer valueOf(int i) { return new Integer(i); }
        public static string toString(int i) { return i.ToString(CultureInfo.InvariantCulture); }

        public int compareTo(object o) { return _value.CompareTo(((Integer)o)._value); }
        public override bool Equals(object o) { return o is Integer i && i._value == _value; }
        public override int GetHashCode() { return _value; }
        public override string ToString() { return toString(_value); }
    }
}
