// Stand-in for java.io.BufferedInputStream: reads through to the wrapped stream (.NET buffers below it).
namespace java.io
{
    public class BufferedInputStream : InputStream
    {
        protected InputStream @in;

        public BufferedInputStream(InputStream input) { @in = input; }

        public override int read() { return @in.read(); }
        public override int read(sbyte[] b, int off, int len) { return @in.read(b, off, len); }
        public override int available() { return @in.available(); }
        public override void close() { @in.close(); }
    }
}
