// Stand-in for java.io.ByteArrayInputStream.
namespace java.io
{
    public class ByteArrayInputStream : InputStream
    {
        private readonly sbyte[] _buf;
        private int _pos;

        public ByteArrayInputStream(sbyte[] buf) { _buf = buf; }

        public override int read() { return _pos < _buf.Length ? (byte)_buf[_pos++] : -1; }
        public override int read(sbyte[] b, int off, int len)
        {
            if (_pos >= _buf.Length) return -1;
            int n = global::System.Math.Min(len, _buf.Length - _pos);
            global::System.Array.Copy(_buf, _pos, b, off, n);
            _pos += n;
            return n;
        }
        public override long skip(long n)
        {
            long k = global::System.Math.Max(0L, global::System.Math.Min(n, _buf.Length - _pos));
            _pos += (int)k;
            return k;
        }
        public override int available() { return _buf.Length - _pos; }
    }
}
