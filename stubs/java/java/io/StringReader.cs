// Stand-in for java.io.StringReader.
namespace java.io
{
    public class StringReader : Reader
    {
        private readonly string _s;
        private int _pos;

        public StringReader(string s)
        {
            if (s == null) throw new java.lang.NullPointerException();
            _s = s;
        }

        public override int read(char[] cbuf, int off, int len)
        {
            if (_pos >= _s.Length) return -1;
            int n = global::System.Math.Min(len, _s.Length - _pos);
            _s.CopyTo(_pos, cbuf, off, n);
            _pos += n;
            return n;
        }

        public override void close() { }
    }
}
