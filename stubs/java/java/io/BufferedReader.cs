// Stand-in for java.io.BufferedReader: reads lines ended by "\n", "\r" or "\r\n".
using System.Text;

namespace java.io
{
    public class BufferedReader : Reader
    {
        private readonly Reader _in;
        private readonly char[] _buf = new char[8192];
        private int _pos;
        private int _count;

        public BufferedReader(Reader input) { _in = input; }

        public override int read()
        {
            if (_pos >= _count)
            {
                _count = _in.read(_buf, 0, _buf.Length);
                _pos = 0;
                if (_count <= 0) { _count = 0; return -1; }
            }
            return _buf[_pos++];
        }

        public override int read(char[] cbuf, int off, int len)
        {
            if (len == 0) return 0;
            int c = read();
            if (c == -1) return -1;
            cbuf[off] = (char)c;
            int n = 1;
            while (n < len && _pos < _count) cbuf[off + n++] = _buf[_pos++];
            return n;
        }

        /// <summary>The next line without its end, or null at the end of the stream.</summary>
        public virtual string readLine()
        {
            StringBuilder b = new StringBuilder();
            int c = read();
            if (c == -1) return null;
            while (c != -1 && c != '\n' && c != '\r')
            {
                b.Append((char)c);
                c = read();
            }
            if (c == '\r')
            {
                int next = read();
                if (next != '\n' && next != -1) _pos--;
            }
            return b.ToString();
        }

        /// <summary>
        /// Reads after close are not refused here; Java throws IOException("Stream closed").
        /// </summary>
        public override void close() { _in.close(); }
    }
}
