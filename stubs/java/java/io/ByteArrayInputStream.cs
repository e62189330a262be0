// Stand-in for java.io.ByteArrayInputStream: reads the bytes of an array.
namespace java.io
{
    public class ByteArrayInputStream : InputStream
    {
        protected sbyte[] buf;
        protected int pos;
        protected int count;

        public ByteArrayInputStream(sbyte[] buf)
        {
            this.buf = buf;
            count = buf.Length;
        }

        public override int read() { return pos < count ? buf[pos++] & 0xff : -1; }

        public override int read(sbyte[] b, int off, int len)
        {
            if (pos >= count) return -1;
            int n = global::System.Math.Min(len, count - pos);
            if (n <= 0) return 0;
            global::System.Array.Copy(buf, pos, b, off, n);
            pos += n;
            return n;
        }

        public override long skip(long n)
        {
            long k = global::System.Math.Max(0L, global::System.Math.Min(n, count - pos));
            pos += (int)k;
            return k;
        }

        public override int available() { return count - pos; }
    }
}
