// Stand-in for java.io.InputStreamReader: decodes a byte stream with the default charset (UTF-8).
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

        /// <summary>Decodes with the named charset; an unknown name throws UnsupportedEncodingException.</summary>
        public InputStreamReader(InputStream input, string charsetName)
        {
            _in = input;
            _reader = new global::System.IO.StreamReader(input.ToStream(), Writer.Charset(charsetName), false);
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
