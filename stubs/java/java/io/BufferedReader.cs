// Stand-in for java.io.BufferedReader: reads lines ended by "\n", "\r" or "\r\n".
using System.Text;

namespace java.io
{
    public class BufferedReader : Reader
    {
        private readonly Reader _in;
        private int _pending = -2;

        public BufferedReader(Reader input) { _in = input; }

        public override int read()
        {
            if (_pending != -2)
            {
                int c = _pending;
                _pending = -2;
                return c;
            }
            return _in.read();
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
                if (next != '\n') _pending = next;
            }
            return b.ToString();
        }

        public override void close() { _in.close(); }
    }
}
