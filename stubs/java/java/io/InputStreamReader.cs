// Stand-in for java.io.InputStreamReader: decodes a byte stream with a named charset.
namespace java.io
{
    public class InputStreamReader : Reader
    {
        private readonly global::System.IO.StreamReader _reader;

        /// <summary>An unknown charset name gives UnsupportedEncodingException.</summary>
        public InputStreamReader(InputStream input, string charsetName)
        {
            _reader = new global::System.IO.StreamReader(input.ToStream(), Charset(charsetName), false);
        }

        private static global::System.Text.Encoding Charset(string name)
        {
            try { return global::System.Text.Encoding.GetEncoding(name.Replace("ISO8859_1", "ISO-8859-1").Replace("UTF8", "UTF-8")); }
            catch (global::System.ArgumentException) { throw new UnsupportedEncodingException(name); }
        }

        public override int read()
        {
            try { return _reader.Read(); }
            catch (global::System.IO.IOException e) { throw new IOException(e.Message); }
        }

        public override void close() { _reader.Dispose(); }

        public override global::System.IO.TextReader ToTextReader() { return _reader; }
    }
}
