// Stand-in for java.util.StringTokenizer: tokens between delimiter characters, empty tokens skipped.
namespace java.util
{
    public class StringTokenizer : Enumeration
    {
        private readonly string _str;
        private readonly string _delims;
        private readonly bool _returnDelims;
        private int _pos;

        public StringTokenizer(string str) : this(str, " \t\n\r\f", false) { }
        public StringTokenizer(string str, string delim) : this(str, delim, false) { }
        public StringTokenizer(string str, string delim, bool returnDelims)
        {
            _str = str ?? throw new java.lang.NullPointerException();
            _delims = delim;
            _returnDelims = returnDelims;
        }

        private bool IsDelim(int i) { return _delims.IndexOf(_str[i]) >= 0; }

        private int SkipDelims(int pos)
        {
            if (_returnDelims) return pos;
            while (pos < _str.Length && IsDelim(pos)) pos++;
            return pos;
        }

        private int ScanToken(int pos)
        {
            int start = pos;
            while (pos < _str.Length && !IsDelim(pos)) pos++;
            if (_returnDelims && start == pos && pos < _str.Length) pos++;
            return pos;
        }

        public virtual bool hasMoreTokens() { return SkipDelims(_pos) < _str.Length; }

        public virtual string nextToken()
        {
            _pos = SkipDelims(_pos);
            if (_pos >= _str.Length) throw new NoSuchElementException();
            int start = _pos;
            _pos = ScanToken(_pos);
            return _str.Substring(start, _pos - start);
        }

        public virtual int countTokens()
        {
            int count = 0;
            int p = _pos;
            while (true)
            {
                p = SkipDelims(p);
                if (p >= _str.Length) break;
                p = ScanToken(p);
                count++;
            }
            return count;
        }

        public virtual bool hasMoreElements() { return hasMoreTokens(); }
        public virtual object nextElement() { return nextToken(); }
    }
}
