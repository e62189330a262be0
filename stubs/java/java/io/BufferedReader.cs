// Stand-in for java.io.BufferedReader: lines end at \n, \r or \r\n, as in Java.
namespace java.io
{
    public class BufferedReader : Reader
    {
        private readonly Reader _in;
        private int _peek = -2;

        public BufferedReader(Reader input) { _in = input; }

        private int Next()
        {
            if (_peek != -2) { int c = _peek; _peek = -2; return c; }
            return _in.read();
        }

        public override int read(char[] cbuf, int off, int len)
        {
            if (len == 0) return 0;
            int i = 0;
            if (_peek != -2)
            {
                if (_peek == -1) { _peek = -2; return -1; }
                cbuf[off] = (char)_peek;
                _peek = -2;
                i = 1;
                if (len == 1) return 1;
            }
            int n = _in.read(cbuf, off + i, len - i);
            if (n == -1) return i == 0 ? -1 : i;
            return i + n;
        }

        /// <summary>The next line without its terminator; null at the end.</summary>
        public virtual string readLine()
        {
            var sb = new global::System.Text.StringBuilder();
            int c = Next();
            if (c == -1) return null;
            while (c != -1)
            {
                if (c == '\n') break;
                if (c == '\r')
                {
                    int d = Next();
                    if (d != '\n') _peek = d;
                    break;
                }
                sb.Append((char)c);
                c = Next();
            }
            return sb.ToString();
        }

        public override void close() { _in.close(); }
    }
}
