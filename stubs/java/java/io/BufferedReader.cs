// Stand-in for java.io.BufferedReader: reads a Reader line by line.
namespace java.io
{
    public class BufferedReader : Reader
    {
        private readonly Reader _in;
        private int _peeked = -2;

        public BufferedReader(Reader input) { _in = input; }

        public override int read(char[] cbuf, int off, int len)
        {
            if (len == 0) return 0;
            int c = read();
            if (c == -1) return -1;
            cbuf[off] = (char)c;
            return 1;
        }

        public override int read()
        {
            if (_peeked != -2) { int p = _peeked; _peeked = -2; return p; }
            return _in.read();
        }

        /// <summary>The next line without its end ("\n", "\r" or "\r\n"), or null at the end.</summary>
        public virtual string readLine()
        {
            global::System.Text.StringBuilder sb = new global::System.Text.StringBuilder();
            int c = read();
            if (c == -1) return null;
            while (c != -1 && c != '\n' && c != '\r')
            {
                sb.Append((char)c);
                c = read();
            }
            if (c == '\r')
            {
                int next = read();
                if (next != '\n') _peeked = next;
            }
            return sb.ToString();
        }

        public override void close() { _in.close(); }
    }
}
