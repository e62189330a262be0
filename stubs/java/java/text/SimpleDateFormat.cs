// Stand-in for java.text.SimpleDateFormat: Java's pattern letters (y M d H h m s S a E z Z) and
// quoted literals, in English, in the zone set on it (the default one unless set), lenient as Java's default.
using SCG = System.Collections.Generic;
using Globalization = System.Globalization;

namespace java.text
{
    public class SimpleDateFormat : DateFormat
    {
        private string _pattern;
        private SCG.List<string> _tokens;
        private java.util.TimeZone _zone = java.util.TimeZone.getDefault();

        /// <summary>Java's default pattern for the default (US) locale.</summary>
        public SimpleDateFormat() : this("M/d/yy h:mm a") { }
        public SimpleDateFormat(string pattern) { applyPattern(pattern); }

        public virtual void applyPattern(string pattern)
        {
            _tokens = Tokenize(pattern);
            _pattern = pattern;
        }

        public virtual string toPattern() { return _pattern; }

        public virtual void setTimeZone(java.util.TimeZone zone) { _zone = zone; }

        /// <summary>Splits a pattern into runs of one letter and literals (a literal token starts with a quote).</summary>
        private static SCG.List<string> Tokenize(string p)
        {
            var tokens = new SCG.List<string>();
            int i = 0;
            while (i < p.Length)
            {
                char c = p[i];
                if (c == '\'')
                {
                    var lit = new global::System.Text.StringBuilder("'");
                    i++;
                    if (i < p.Length && p[i] == '\'') { tokens.Add("''"); i++; continue; }
                    // An unclosed quote takes the rest of the pattern as text, while Java throws
                    // IllegalArgumentException.
                    while (i < p.Length)
                    {
                        if (p[i] == '\'')
                        {
                            if (i + 1 < p.Length && p[i + 1] == '\'') { lit.Append('\''); i += 2; continue; }
                            i++;
                            break;
                        }
                        lit.Append(p[i++]);
                    }
                    tokens.Add(lit.Length == 1 ? "''" : lit.ToString());
                }
                else if ((c >= 'a' && c <= 'z') || (c >= 'A' && c <= 'Z'))
                {
                    int j = i;
                    while (j < p.Length && p[j] == c) j++;
                    tokens.Add(p.Substring(i, j - i));
                    i = j;
                }
                else
                {
                    tokens.Add("'" + c);
                    i++;
                }
            }
            return tokens;
        }

        private static string Literal(string token) { return token == "''" ? "'" : token.Substring(1); }

        private static readonly Globalization.CultureInfo Inv = Globalization.CultureInfo.InvariantCulture;

        public override string format(java.util.Date date)
        {
            // A date before year 1 or after 9999 throws ArgumentOutOfRangeException, unlike Java.
            global::System.DateTimeOffset d = global::System.TimeZoneInfo.ConvertTime(global::System.DateTimeOffset.FromUnixTimeMilliseconds(date.getTime()), _zone.Zone);
            var sb = new global::System.Text.StringBuilder();
            foreach (string t in _tokens)
            {
                if (t[0] == '\'') { sb.Append(Literal(t)); continue; }
                int n = t.Length;
                switch (t[0])
                {
                    case 'G': sb.Append("AD"); break;
                    case 'y': sb.Append(n == 2 ? (d.Year % 100).ToString("00") : d.Year.ToString(new string('0', n))); break;
                    case 'M':
                        if (n >= 4) sb.Append(d.ToString("MMMM", Inv));
                        else if (n == 3) sb.Append(d.ToString("MMM", Inv));
                        else sb.Append(d.Month.ToString(new string('0', n)));
                        break;
                    case 'd': sb.Append(d.Day.ToString(new string('0', n))); break;
                    case 'H': sb.Append(d.Hour.ToString(new string('0', n))); break;
                    case 'k': sb.Append((d.Hour == 0 ? 24 : d.Hour).ToString(new string('0', n))); break;
                    case 'K': sb.Append((d.Hour % 12).ToString(new string('0', n))); break;
                    case 'h': sb.Append((d.Hour % 12 == 0 ? 12 : d.Hour % 12).ToString(new string('0', n))); break;
                    case 'm': sb.Append(d.Minute.ToString(new string('0', n))); break;
                    case 's': sb.Append(d.Second.ToString(new string('0', n))); break;
                    case 'S': sb.Append(d.Millisecond.ToString(new string('0', n))); break;
                    case 'a': sb.Append(d.Hour < 12 ? "AM" : "PM"); break;
                    case 'E': sb.Append(n >= 4 ? d.ToString("dddd", Inv) : d.ToString("ddd", Inv)); break;
                    // Prints an offset such as GMT-08:00 where Java prints the zone's
                    // abbreviation, such as PST.
                    case 'z': sb.Append(ZoneName(d, _zone.Zone)); break;
                    case 'Z':
                        {
                            global::System.TimeSpan o = d.Offset;
                            sb.Append(o < global::System.TimeSpan.Zero ? '-' : '+').Append(global::System.Math.Abs(o.Hours).ToString("00")).Append(global::System.Math.Abs(o.Minutes).ToString("00"));
                            break;
                        }
                    // Letters such as D, w or X throw here, when formatting; Java supports them
                    // and rejects an undefined letter when the pattern is applied.
                    default: throw new java.lang.IllegalArgumentException("Illegal pattern character '" + t[0] + "'");
                }
            }
            return sb.ToString();
        }

        /// <summary>The zone's short name as Java prints it: UTC, GMT+hh:mm, or the zone's abbreviation.</summary>
        public static string ZoneName(global::System.DateTimeOffset local) { return ZoneName(local, global::System.TimeZoneInfo.Local); }

        private static string ZoneName(global::System.DateTimeOffset local, global::System.TimeZoneInfo tz)
        {
            if (tz.Id == "UTC" || tz.Id == "Etc/UTC") return "UTC";
            global::System.TimeSpan o = local.Offset;
            if (o == global::System.TimeSpan.Zero) return "GMT";
            return "GMT" + (o < global::System.TimeSpan.Zero ? "-" : "+") + global::System.Math.Abs(o.Hours).ToString("00") + ":" + global::System.Math.Abs(o.Minutes).ToString("00");
        }

        public override java.util.Date parse(string source)
        {
            // A year outside 1 to 9999 makes the DateTime below throw ArgumentOutOfRangeException,
            // not ParseException; Java accepts it.
            int year = 1970, month = 1, day = 1, hour = 0, minute = 0, second = 0, millis = 0;
            int pm = -1, hour12 = -1;
            global::System.TimeSpan? offset = null;
            int pos = 0;
            for (int k = 0; k < _tokens.Count; k++)
            {
                string t = _tokens[k];
                if (t[0] == '\'')
                {
                    string lit = Literal(t);
                    if (pos + lit.Length > source.Length || string.CompareOrdinal(source, pos, lit, 0, lit.Length) != 0)
                        throw Fail(source, pos);
                    pos += lit.Length;
                    continue;
                }
                // A numeric field followed at once by another numeric field reads exactly its width.
                bool abutting = k + 1 < _tokens.Count && _tokens[k + 1][0] != '\'' && "yMdHhkKmsS".IndexOf(_tokens[k + 1][0]) >= 0
                    && !(_tokens[k + 1][0] == 'M' && _tokens[k + 1].Length >= 3);
                char c = t[0];
                if (c == 'M' && t.Length >= 3)
                {
                    int m = ReadName(source, ref pos, Globalization.DateTimeFormatInfo.InvariantInfo.MonthNames, Globalization.DateTimeFormatInfo.InvariantInfo.AbbreviatedMonthNames);
                    if (m < 0) throw Fail(source, pos);
                    month = m + 1;
                    continue;
                }
                if (c == 'E')
                {
                    if (ReadName(source, ref pos, Globalization.DateTimeFormatInfo.InvariantInfo.DayNames, Globalization.DateTimeFormatInfo.InvariantInfo.AbbreviatedDayNames) < 0) throw Fail(source, pos);
                    continue;
                }
                if (c == 'a')
                {
                    if (pos + 2 <= source.Length && string.Compare(source.Substring(pos, 2), "AM", global::System.StringComparison.OrdinalIgnoreCase) == 0) pm = 0;
                    else if (pos + 2 <= source.Length && string.Compare(source.Substring(pos, 2), "PM", global::System.StringComparison.OrdinalIgnoreCase) == 0) pm = 1;
                    else throw Fail(source, pos);
                    pos += 2;
                    continue;
                }
                if (c == 'z' || c == 'Z')
                {
                    // Only GMT, UTC and numeric offsets are read, so a zone name such as PST
                    // fails, while Java accepts it.
                    offset = ReadZone(source, ref pos);
                    continue;
                }
                if (c == 'G') { if (source.Length >= pos + 2 && source.Substring(pos, 2) == "AD") { pos += 2; continue; } throw Fail(source, pos); }
                int start = pos;
                bool neg = false;
                if (pos < source.Length && (source[pos] == '-' || source[pos] == '+') && !abutting) { neg = source[pos] == '-'; pos++; }
                int digitsStart = pos;
                int max = abutting ? t.Length : int.MaxValue;
                while (pos < source.Length && pos - digitsStart < max && char.IsDigit(source[pos])) pos++;
                if (pos == digitsStart) throw Fail(source, start);
                int v = int.Parse(source.Substring(digitsStart, pos - digitsStart), Inv);
                if (neg) v = -v;
                switch (c)
                {
                    case 'y':
                        year = v;
                        // Two digits for a "yy" field are taken within 80 years before and 20 after now.
                        if (t.Length <= 2 && pos - digitsStart == 2)
                        {
                            int now = global::System.DateTime.Now.Year;
                            year = now - 80 - ((now - 80) % 100) + v;
                            if (year < now - 80) year += 100;
                        }
                        break;
                    case 'M': month = v; break;
                    case 'd': day = v; break;
                    case 'H': hour = v; break;
                    case 'k': hour = v == 24 ? 0 : v; break;
                    case 'K': hour12 = v; break;
                    case 'h': hour12 = v == 12 ? 0 : v; break;
                    case 'm': minute = v; break;
                    case 's': second = v; break;
                    case 'S': millis = v; break;
                    default: throw new java.lang.IllegalArgumentException("Illegal pattern character '" + c + "'");
                }
            }
            if (hour12 >= 0) hour = hour12 + (pm == 1 ? 12 : 0);
            else if (pm == 1 && hour < 12) hour += 12;
            // Lenient: out-of-range fields carry into the larger ones.
            global::System.DateTime local = new global::System.DateTime(year, 1, 1, 0, 0, 0, global::System.DateTimeKind.Unspecified)
                .AddMonths(month - 1).AddDays(day - 1).AddHours(hour).AddMinutes(minute).AddSeconds(second).AddMilliseconds(millis);
            global::System.TimeSpan off = offset ?? _zone.Zone.GetUtcOffset(local);
            return new java.util.Date(new global::System.DateTimeOffset(local, off).ToUnixTimeMilliseconds());
        }

        private static int ReadName(string s, ref int pos, string[] full, string[] shortNames)
        {
            for (int i = 0; i < full.Length; i++)
                if (full[i].Length > 0 && string.Compare(s, pos, full[i], 0, full[i].Length, global::System.StringComparison.OrdinalIgnoreCase) == 0 && pos + full[i].Length <= s.Length) { pos += full[i].Length; return i; }
            for (int i = 0; i < shortNames.Length; i++)
                if (shortNames[i].Length > 0 && string.Compare(s, pos, shortNames[i], 0, shortNames[i].Length, global::System.StringComparison.OrdinalIgnoreCase) == 0 && pos + shortNames[i].Length <= s.Length) { pos += shortNames[i].Length; return i; }
            return -1;
        }

        private static global::System.TimeSpan ReadZone(string s, ref int pos)
        {
            int start = pos;
            if (s.Length >= pos + 3 && (s.Substring(pos, 3) == "GMT" || s.Substring(pos, 3) == "UTC")) pos += 3;
            if (pos < s.Length && (s[pos] == '+' || s[pos] == '-'))
            {
                int sign = s[pos] == '-' ? -1 : 1;
                pos++;
                string digits = "";
                while (pos < s.Length && (char.IsDigit(s[pos]) || s[pos] == ':') && digits.Replace(":", "").Length < 4) digits += s[pos++];
                digits = digits.Replace(":", "");
                if (digits.Length == 0) throw Fail(s, start);
                int h = int.Parse(digits.Length > 2 ? digits.Substring(0, digits.Length - 2) : digits, Inv);
                int m = digits.Length > 2 ? int.Parse(digits.Substring(digits.Length - 2), Inv) : 0;
                return new global::System.TimeSpan(sign * h, sign * m, 0);
            }
            if (pos > start) return global::System.TimeSpan.Zero;
            throw Fail(s, start);
        }

        private static ParseException Fail(string source, int pos) { return new ParseException("Unparseable date: \"" + source + "\"", pos); }
    }
}
