// Stand-in for java.io.PrintWriter: text written as UTF-8 over an OutputStream or to a Writer, kept
// until flush (no autoflush, as Java's default); println ends lines with the platform's separator.
namespace java.io
{
    public class PrintWriter : Writer
    {
        private readonly OutputStream _out;
        private readonly Writer _writer;
        private readonly global::System.Text.StringBuilder _buffer = new global::System.Text.StringBuilder();
        private bool _error;

        public PrintWriter(OutputStream output) { _out = output; }
        public PrintWriter(Writer writer) { _writer = writer; }

        public override void write(char[] cbuf, int off, int len) { _buffer.Append(cbuf, off, len); }
        public override void write(string s) { _buffer.Append(s); }

        public virtual void print(string s) { _buffer.Append(s ?? "null"); }
        public virtual void print(object o) { print(o == null ? "null" : o is bool b ? (b ? "true" : "false") : o.ToString()); }
        public virtual void print(int i) { _buffer.Append(i); }
        public virtual void println() { _buffer.Append(global::System.Environment.NewLine); }
        public virtual void println(string s) { print(s); println(); }
        public virtual void println(object o) { print(o); println(); }

        public override void flush()
        {
            try
            {
                if (_buffer.Length > 0)
                {
                    if (_out != null)
                    {
                        byte[] b = global::System.Text.Encoding.UTF8.GetBytes(_buffer.ToString());
                        _out.write((sbyte[])(global::System.Array)b, 0, b.Length);
                    }
                    else
                        _writer.write(_buffer.ToString());
                    _buffer.Clear();
                }
                if (_out != null) _out.flush(); else _writer.flush();
            }
            catch (IOException) { _error = true; }
        }

        public virtual bool checkError() { flush(); return _error; }

        public override void close()
        {
            flush();
            try { if (_out != null) _out.close(); else _writer.close(); }
            catch (IOException) { _error = true; }
        }
    }
}
