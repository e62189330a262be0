// Stand-in for java.io.InputStreamReader: characters decoded (UTF-8) from a byte stream.
namespace java.io
{
    public class InputStreamReader : Reader
    {
        private readonly global::System.IO.StreamReader _reader;

        public InputStreamReader(InputStream input)
        {
            _reader = new global::System.IO.StreamReader(input.ToStream(), new global::System.Text.UTF8Encoding(false));
        }

        public override int read(char[] cbuf, int off, int len)
        {
            if (len == 0) return 0;
            int n = _reader.Read(cbuf, off, len);
            return n == 0 ? -1 : n;
        }

        public override void close() { _reader.Dispose(); }

        public override global::System.IO.TextReader ToTextReader() { return _reader; }
    }
}
