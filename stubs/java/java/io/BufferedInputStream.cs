// Stand-in for java.io.BufferedInputStream: reads its source through a buffer.
namespace java.io
{
    public class BufferedInputStream : InputStream
    {
        private readonly InputStream _in;
        private readonly sbyte[] _buf = new sbyte[8192];
        private int _pos;
        private int _count;

        public BufferedInputStream(InputStream input) { _in = input; }

        private bool Fill()
        {
            int n = _in.read(_buf, 0, _buf.Length);
            _pos = 0;
            _count = n < 0 ? 0 : n;
            return n > 0;
        }

        public override int read()
        {
            if (_pos >= _count && !Fill()) return -1;
            return _buf[_pos++] & 0xff;
        }

        public override int read(sbyte[] b, int off, int len)
        {
            if (len == 0) return 0;
            if (_pos >= _count)
            {
                if (len >= _buf.Length) return _in.read(b, off, len);
                if (!Fill()) return -1;
            }
            int n = global::System.Math.Min(len, _count - _pos);
            global::System.Array.Copy(_buf, _pos, b, off, n);
            _pos += n;
            return n;
        }

        /// <summary>The bytes buffered plus what the source says it can give without blocking.</summary>
        public override int available() { return (_count - _pos) + _in.available(); }

        public override void close() { _in.close(); }
    }
}
