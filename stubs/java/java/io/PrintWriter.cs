// Stand-in for java.io.PrintWriter: prints text to a Writer or a byte stream; it never throws an
// IOException, it records it for checkError, which also flushes.
namespace java.io
{
    public class PrintWriter : Writer
    {
        private readonly Writer _out;
        private readonly bool _autoFlush;
        private bool _error;

        public PrintWriter(Writer output, bool autoFlush)
        {
            _out = output;
            _autoFlush = autoFlush;
        }

        /// <summary>Over a byte stream, in the default charset (UTF-8), without automatic flushing.</summary>
        public PrintWriter(OutputStream output) : this(new OutputStreamWriter(output, "UTF8"), false) { }

        public override void write(char[] cbuf, int off, int len)
        {
            try { _out.write(cbuf, off, len); }
            catch (global::System.Exception e) when (e is IOException || e is global::System.IO.IOException || e is global::System.ObjectDisposedException) { _error = true; }
        }

        public override void write(string s)
        {
            try { _out.write(s); }
            catch (global::System.Exception e) when (e is IOException || e is global::System.IO.IOException || e is global::System.ObjectDisposedException) { _error = true; }
        }

        public virtual void print(string s) { write(s ?? "null"); }

        /// <summary>The text and Java's line separator on this system ("\n"); flushes when asked to.</summary>
        public virtual void println(string s)
        {
            write((s ?? "null") + "\n");
            if (_autoFlush) flush();
        }

        public override void flush()
        {
            try { _out.flush(); }
            catch (global::System.Exception e) when (e is IOException || e is global::System.IO.IOException || e is global::System.ObjectDisposedException) { _error = true; }
        }

        public virtual bool checkError()
        {
            flush();
            return _error;
        }

        public override void close()
        {
            try { _out.close(); }
            catch (global::System.Exception e) when (e is IOException || e is global::System.IO.IOException || e is global::System.ObjectDisposedException) { _error = true; }
        }
    }
}
