// Stand-in for java.io.OutputStreamWriter: characters encoded onto a byte stream.
namespace java.io
{
    public class OutputStreamWriter : Writer
    {
        private readonly OutputStream _out;
        private readonly global::System.Text.Encoding _enc;
        private readonly string _encName;

        public OutputStreamWriter(OutputStream output) : this(output, "UTF8") { }
        public OutputStreamWriter(OutputStream output, string charsetName)
        {
            _out = output;
            _enc = Charset(charsetName);
            _encName = charsetName;
        }

        public virtual string getEncoding() { return _encName; }

        /// <summary>
        /// Bytes go out at once; Java's writer buffers them.
        /// </summary>
        public override void write(char[] cbuf, int off, int len)
        {
            byte[] b = _enc.GetBytes(cbuf, off, len);
            _out.write((sbyte[])(global::System.Array)b, 0, b.Length);
        }

        public override void flush() { _out.flush(); }
        public override void close() { flush(); _out.close(); }
    }
}
