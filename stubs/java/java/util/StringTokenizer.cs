// Stand-in for java.util.StringTokenizer: splits on any of the delimiter characters, skipping empty tokens.
namespace java.util
{
    public class StringTokenizer
    {
        private readonly string _str;
        private readonly string _delims;
        private int _pos;

        public StringTokenizer(string str, string delim)
        {
            if (str == null) throw new java.lang.NullPointerException();
            _str = str;
            _delims = delim;
        }

        private int SkipDelimiters(int pos)
        {
            while (pos < _str.Length && _delims != null && _delims.IndexOf(_str[pos]) >= 0) pos++;
            return pos;
        }

        public virtual bool hasMoreTokens() { return SkipDelimiters(_pos) < _str.Length; }

        public virtual string nextToken()
        {
            _pos = SkipDelimiters(_pos);
            if (_pos >= _str.Length) throw new NoSuchElementException();
            int start = _pos;
            while (_pos < _str.Length && (_delims == null || _delims.IndexOf(_str[_pos]) < 0)) _pos++;
            return _str.Substring(start, _pos - start);
        }
    }
}
