// Stand-in for java.io.BufferedWriter: characters kept until flush, then passed to the wrapped writer.
namespace java.io
{
    public class BufferedWriter : Writer
    {
        private readonly Writer _out;
        private readonly global::System.Text.StringBuilder _buf = new global::System.Text.StringBuilder();

        public BufferedWriter(Writer output) { _out = output; }

        /// <summary>
        /// Unlike Java, never writes out when its buffer fills.
        /// </summary>
        public override void write(char[] cbuf, int off, int len) { _buf.Append(cbuf, off, len); }
        public virtual void newLine() { _buf.Append(global::System.Environment.NewLine); }

        public override void flush()
        {
            if (_buf.Length > 0)
            {
                char[] c = _buf.ToString().ToCharArray();
                _buf.Clear();
                _out.write(c, 0, c.Length);
            }
            _out.flush();
        }

        public override void close() { flush(); _out.close(); }
    }
}
