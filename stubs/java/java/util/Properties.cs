// Stand-in for java.util.Properties: a string table read from the .properties format (ISO-8859-1, \uXXXX escapes,
// '#'/'!' comments, '=' ':' or blank separators, '\' line continuations), with an optional defaults table.
using System.Text;

namespace java.util
{
    public class Properties : Hashtable
    {
        protected Properties defaults;

        public Properties() { }
        public Properties(Properties defaults) { this.defaults = defaults; }

        public virtual string getProperty(string key)
        {
            object v = get(key);
            string s = v as string;
            return s == null && defaults != null ? defaults.getProperty(key) : s;
        }

        public virtual string getProperty(string key, string defaultValue)
        {
            string v = getProperty(key);
            return v == null ? defaultValue : v;
        }

        public virtual object setProperty(string key, string value) { return put(key, value); }

        /// <summary>
        /// Lists only this table's keys. Java's propertyNames also lists the keys of the defaults
        /// chain.
        /// </summary>
        public virtual Enumeration propertyNames() { return keys(); }

        public virtual void load(java.io.InputStream inStream)
        {
            StringBuilder text = new StringBuilder();
            int c;
            while ((c = inStream.read()) != -1) text.Append((char)c);
            Load(text.ToString());
        }

        /// <summary>Parses the text of a .properties file into this table.</summary>
        public virtual void Load(string text)
        {
            string[] lines = text.Replace("\r\n", "\n").Replace('\r', '\n').Split('\n');
            for (int i = 0; i < lines.Length; i++)
            {
                string line = lines[i].TrimStart(' ', '\t', '\f');
                if (line.Length == 0 || line[0] == '#' || line[0] == '!') continue;
                while (EndsWithContinuation(line) && i + 1 < lines.Length)
                    line = line.Substring(0, line.Length - 1) + lines[++i].TrimStart(' ', '\t', '\f');
                if (EndsWithContinuation(line)) line = line.Substring(0, line.Length - 1);
                int k = 0;
                StringBuilder key = new StringBuilder();
                while (k < line.Length)
                {
                    char ch = line[k];
                    if (ch == '\\' && k + 1 < line.Length) { k = Unescape(line, k, key); continue; }
                    if (ch == '=' || ch == ':' || ch == ' ' || ch == '\t' || ch == '\f') break;
                    key.Append(ch);
                    k++;
                }
                while (k < line.Length && (line[k] == ' ' || line[k] == '\t' || line[k] == '\f')) k++;
                if (k < line.Length && (line[k] == '=' || line[k] == ':')) k++;
                while (k < line.Length && (line[k] == ' ' || line[k] == '\t' || line[k] == '\f')) k++;
                StringBuilder value = new StringBuilder();
                while (k < line.Length)
                {
                    if (line[k] == '\\' && k + 1 < line.Length) { k = Unescape(line, k, value); continue; }
                    value.Append(line[k++]);
                }
                put(key.ToString(), value.ToString());
            }
        }

        private static bool EndsWithContinuation(string line)
        {
            int n = 0;
            for (int j = line.Length - 1; j >= 0 && line[j] == '\\'; j--) n++;
            return n % 2 == 1;
        }

        private static int Unescape(string s, int k, StringBuilder to)
        {
            char c = s[k + 1];
            switch (c)
            {
                case 't': to.Append('\t'); return k + 2;
                case 'n': to.Append('\n'); return k + 2;
                case 'r': to.Append('\r'); return k + 2;
                case 'f': to.Append('\f'); return k + 2;
                case 'u':
                    if (k + 6 <= s.Length)
                    {
                        // A non-hex digit throws FormatException here, where Java throws
                        // IllegalArgumentException.
                        to.Append((char)System.Convert.ToInt32(s.Substring(k + 2, 4), 16));
                        return k + 6;
                    }
                    throw new java.lang.IllegalArgumentException("Malformed \\uxxxx encoding.");
                default: to.Append(c); return k + 2;
            }
        }
    }
}
