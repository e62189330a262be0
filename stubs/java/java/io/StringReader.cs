// Stand-in for java.io.StringReader: reads the chars of a string.
namespace java.io
{
    public class StringReader : Reader
    {
        private readonly string _s;
        private int _next;

        public StringReader(string s)
        {
            if (s == null) throw new java.lang.NullPointerException();
            _s = s;
        }

        public override int read() { return _next < _s.Length ? _s[_next++] : -1; }
    }
}
