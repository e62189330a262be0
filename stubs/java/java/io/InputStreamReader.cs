// Stand-in for java.io.InputStreamReader: decodes a byte stream (UTF-8 unless a charset is named).
namespace java.io
{
    public class InputStreamReader : Reader
    {
        private readonly InputStream _in;
        private readonly global::System.IO.StreamReader _reader;

        public InputStreamReader(InputStream input) : this(input, global::System.Text.Encoding.UTF8) { }
        public InputStreamReader(InputStream input, string charsetName) : this(input, Charset(charsetName)) { }

        private InputStreamReader(InputStream input, global::System.Text.Encoding encoding)
        {
            if (input == null) throw new java.lang.NullPointerException();
            _in = input;
            _reader = new global::System.IO.StreamReader(input.ToStream(), encoding, false);
        }

        private static global::System.Text.Encoding Charset(string name)
        {
            try { return global::System.Text.Encoding.GetEncoding(name.Replace("ISO8859_1", "ISO-8859-1").Replace("UTF8", "UTF-8")); }
            catch (global::System.ArgumentException) { throw new UnsupportedEncodingException(name); }
        }

        public override int read(char[] cbuf, int off, int len)
        {
            if (len == 0) return 0;
            int n = _reader.Read(cbuf, off, len);
            return n == 0 ? -1 : n;
        }

        public override void close() { _in.close(); }
    }
}
