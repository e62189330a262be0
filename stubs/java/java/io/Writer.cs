// Stand-in for java.io.Writer: a character sink.
namespace java.io
{
    public abstract class Writer
    {
        public abstract void write(char[] cbuf, int off, int len);
        public virtual void write(string s) { char[] c = s.ToCharArray(); write(c, 0, c.Length); }
        public virtual void write(int c) { write(new[] { (char)c }, 0, 1); }
        public virtual void flush() { }
        public virtual void close() { flush(); }

        /// <summary>The .NET encoding for a Java charset name; an unknown one throws UnsupportedEncodingException.</summary>
        public static global::System.Text.Encoding Charset(string name)
        {
            try { return global::System.Text.Encoding.GetEncoding(name.Replace("ISO8859_1", "ISO-8859-1").Replace("UTF8", "UTF-8")); }
            catch (global::System.ArgumentException) { throw new UnsupportedEncodingException(name); }
        }
    }
}
