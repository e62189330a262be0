// Stand-in for java.io.Writer: a sink for chars.
namespace java.io
{
    public abstract class Writer
    {
        public abstract void write(char[] cbuf, int off, int len);
        public virtual void write(string s) { write(s.ToCharArray(), 0, s.Length); }
        public virtual void write(int c) { write(new[] { (char)c }, 0, 1); }
        public abstract void flush();
        public abstract void close();
    }
}
