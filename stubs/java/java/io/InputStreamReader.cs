// Stand-in for java.io.InputStreamReader: decodes a byte stream with the default charset (UTF-8) or a named one.
namespace java.io
{
    public class InputStreamReader : Reader
    {
        private readonly InputStream _in;
        private readonly global::System.IO.StreamReader _reader;

        public InputStreamReader(InputStream input)
        {
            _in = input;
            _reader = new global::System.IO.StreamReader(input.ToStream(), new global::System.Text.UTF8Encoding(false), false);
        }

        /// <summary>Decodes with the named charset ("UTF8", "ISO8859_1", ...); an unknown name gives UnsupportedEncodingException.</summary>
        public InputStreamReader(InputStream input, string charsetName)
        {
            _in = input;
            global::System.Text.Encoding encoding;
            try { encoding = global::System.Text.Encoding.GetEncoding(charsetName.Replace("ISO8859_1", "ISO-8859-1").Replace("UTF8", "UTF-8")); }
            catch (global::System.ArgumentException) { throw new UnsupportedEncodingException(charsetName); }
            _reader = new global::System.IO.StreamReader(input.ToStream(), encoding, false);
        }

        public override int read(char[] cbuf, int off, int len)
        {
            if (len == 0) return 0;
            try
            {
                int n = _reader.Read(cbuf, off, len);
                return n == 0 ? -1 : n;
            }
            catch (global::System.IO.IOException e) { throw new IOException(e.Message); }
        }

        public override void close() { _in.close(); }
    }
}
