// Stand-in for java.io.Reader: a character stream.
namespace java.io
{
    public abstract class Reader
    {
        /// <summary>One char, or -1 at the end.</summary>
        public abstract int read();

        public abstract void close();
    }
}
