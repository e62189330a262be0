// Stand-in for java.net.URLEncoder: the form encoding (letters, digits and ".-*_" kept, space as '+', the other
// bytes of the UTF-8 form as %XX).
namespace java.net
{
    public class URLEncoder
    {
        public static string encode(string s)
        {
            global::System.Text.StringBuilder b = new global::System.Text.StringBuilder();
            foreach (byte c in global::System.Text.Encoding.UTF8.GetBytes(s))
            {
                if ((c >= 'a' && c <= 'z') || (c >= 'A' && c <= 'Z') || (c >= '0' && c <= '9') || c == '.' || c == '-' || c == '*' || c == '_') b.Append((char)c);
                else if (c == ' ') b.Append('+');
                else b.Append('%').Append(c.ToString("X2"));
            }
            return b.ToString();
        }
    }
}
