// Stand-in for java.text.SimpleDateFormat: formats a Date with a Java pattern (letters E, M, d, H,
// m, s, y; quoted text) in English, in the zone set on it.
using System.Globalization;
using System.Text;

namespace java.text
{
    public class SimpleDateFormat
    {
        private readonly string _pattern;
        private java.util.TimeZone _zone = java.util.TimeZone.getDefault();

        public SimpleDateFormat(string pattern)
        {
            if (pattern == null) throw new java.lang.NullPointerException();
            _pattern = pattern;
        }

        public virtual void setTimeZone(java.util.TimeZone zone) { _zone = zone; }

        public virtual string format(java.util.Date date)
        {
            global::System.DateTime t = global::System.TimeZoneInfo.ConvertTime(date.ToDateTimeOffset(), _zone.Zone).DateTime;
            return t.ToString(NetPattern(_pattern), CultureInfo.InvariantCulture);
        }

        /// <summary>The .NET custom format for a Java pattern: EEE gives ddd, EEEE dddd, the other
        /// letters keep their meaning; any other text is quoted.</summary>
        private static string NetPattern(string p)
        {
            StringBuilder b = new StringBuilder();
            int i = 0;
            while (i < p.Length)
            {
                char c = p[i];
                int n = 1;
                while (i + n < p.Length && p[i + n] == c) n++;
                if (c == 'E') b.Append(n >= 4 ? "dddd" : "ddd");
                else if ("MdHmsy".IndexOf(c) >= 0) b.Append(c, n);
                else if (c == '\'')
                {
                    int end = p.IndexOf('\'', i + 1);
                    if (end < 0) end = p.Length;
                    b.Append('"').Append(p, i + 1, end - i - 1).Append('"');
                    n = end - i + 1;
                }
                else b.Append('"').Append(c, n).Append('"');
                i += n;
            }
            return b.ToString();
        }
    }
}
