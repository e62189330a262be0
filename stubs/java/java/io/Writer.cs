// Stand-in for java.io.Writer: a character stream.
namespace java.io
{
    public abstract class Writer
    {
        public abstract void write(string s);
        public abstract void flush();
        public abstract void close();
    }
}
