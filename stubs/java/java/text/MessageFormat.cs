// Stand-in for java.text.MessageFormat: {n} replaced by the n-th argument; text in single quotes is literal and ''
// is a quote.
namespace java.text
{
    public class MessageFormat
    {
        public static string format(string pattern, object[] arguments)
        {
            global::System.Text.StringBuilder sb = new global::System.Text.StringBuilder();
            bool quoted = false;
            for (int i = 0; i < pattern.Length; i++)
            {
                char c = pattern[i];
                if (c == '\'')
                {
                    if (i + 1 < pattern.Length && pattern[i + 1] == '\'') { sb.Append('\''); i++; }
                    else quoted = !quoted;
                }
                else if (c == '{' && !quoted)
                {
                    int end = pattern.IndexOf('}', i);
                    string spec = pattern.Substring(i + 1, end - i - 1);
                    int comma = spec.IndexOf(',');
                    int n = int.Parse(comma < 0 ? spec : spec.Substring(0, comma));
                    // Numbers print ungrouped, as 1234, where Java prints 1,234.
                    if (arguments == null || n >= arguments.Length) sb.Append('{').Append(spec).Append('}');
                    else sb.Append(arguments[n] == null ? "null" : java.lang.StringBuffer.valueOf(arguments[n]));
                    i = end;
                }
                else sb.Append(c);
            }
            return sb.ToString();
        }
    }
}
