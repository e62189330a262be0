// Stand-in for java.io.OutputStreamWriter: encodes chars to a byte stream with a named charset;
// an unknown charset throws UnsupportedEncodingException.
namespace java.io
{
    public class OutputStreamWriter : Writer
    {
        private readonly OutputStream _out;
        private readonly global::System.Text.Encoding _encoding;

        public OutputStreamWriter(OutputStream output, string charsetName)
        {
            try { _encoding = global::System.Text.Encoding.GetEncoding(charsetName.Replace("ISO8859_1", "ISO-8859-1").Replace("UTF8", "UTF-8")); }
            catch (global::System.ArgumentException) { throw new UnsupportedEncodingException(charsetName); }
            _out = output;
        }

        public override void write(string s)
        {
            byte[] b = _encoding.GetBytes(s);
            try { _out.write((sbyte[])(global::System.Array)b, 0, b.Length); }
            catch (global::System.IO.IOException e) { throw new IOException(e.Message); }
        }

        public override void flush()
        {
            try { _out.flush(); }
            catch (global::System.IO.IOException e) { throw new IOException(e.Message); }
        }

        public override void close()
        {
            flush();
            _out.close();
        }
    }
}
