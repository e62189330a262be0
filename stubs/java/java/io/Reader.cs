// Stand-in for java.io.Reader: a source of chars.
namespace java.io
{
    public abstract class Reader
    {
        /// <summary>Up to len chars into cbuf at off; -1 at the end.</summary>
        public abstract int read(char[] cbuf, int off, int len);

        public virtual int read()
        {
            char[] one = new char[1];
            return read(one, 0, 1) == -1 ? -1 : one[0];
        }

        public virtual int read(char[] cbuf) { return read(cbuf, 0, cbuf.Length); }
        public abstract void close();

        /// <summary>The rest of the text, for .NET readers.</summary>
        public virtual string ReadToEnd()
        {
            var sb = new global::System.Text.StringBuilder();
            char[] buf = new char[4096];
            int n;
            while ((n = read(buf, 0, buf.Length)) != -1) sb.Append(buf, 0, n);
            return sb.ToString();
        }
    }
}
