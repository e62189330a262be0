// Stand-in for java.io.StringReader: characters read from a string.
namespace java.io
{
    /// <summary>
    /// Reads after close still succeed here; Java's throws IOException.
    /// </summary>
    public class StringReader : Reader
    {
        private readonly string _s;
        private int _pos;

        public StringReader(string s) { _s = s ?? throw new java.lang.NullPointerException(); }

        public override int read(char[] cbuf, int off, int len)
        {
            if (len == 0) return 0;
            if (_pos >= _s.Length) return -1;
            int n = global::System.Math.Min(len, _s.Length - _pos);
            _s.CopyTo(_pos, cbuf, off, n);
            _pos += n;
            return n;
        }

        public override global::System.IO.TextReader ToTextReader() { return new global::System.IO.StringReader(_s.Substring(_pos)); }
    }
}
