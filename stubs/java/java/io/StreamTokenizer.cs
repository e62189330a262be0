// Stand-in for java.io.StreamTokenizer with Java's default syntax table: letters (and chars from 160 up) make
// words, digits '.' and '-' make numbers and continue words, '/' starts a comment, '"' and '\'' quote.
namespace java.io
{
    public class StreamTokenizer
    {
        public const int TT_EOF = -1;
        public const int TT_EOL = '\n';
        public const int TT_NUMBER = -2;
        public const int TT_WORD = -3;
        private const int TT_NOTHING = -4;

        private const byte CT_WHITESPACE = 1;
        private const byte CT_DIGIT = 2;
        private const byte CT_ALPHA = 4;
        private const byte CT_QUOTE = 8;
        private const byte CT_COMMENT = 16;
        private const int NEED_CHAR = int.MaxValue;
        private const int SKIP_LF = int.MaxValue - 1;

        public int ttype = TT_NOTHING;
        public string sval;
        public double nval;

        private readonly Reader _reader;
        private readonly byte[] _ctype = new byte[256];
        private int _peekc = NEED_CHAR;
        private bool _pushedBack;
        private int _lineno = 1;

        public StreamTokenizer(Reader r)
        {
            if (r == null) throw new java.lang.NullPointerException();
            _reader = r;
            for (int c = 'a'; c <= 'z'; c++) _ctype[c] |= CT_ALPHA;
            for (int c = 'A'; c <= 'Z'; c++) _ctype[c] |= CT_ALPHA;
            for (int c = 128 + 32; c <= 255; c++) _ctype[c] |= CT_ALPHA;
            for (int c = 0; c <= ' '; c++) _ctype[c] = CT_WHITESPACE;
            _ctype['/'] = CT_COMMENT;
            _ctype['"'] = CT_QUOTE;
            _ctype['\''] = CT_QUOTE;
            for (int c = '0'; c <= '9'; c++) _ctype[c] |= CT_DIGIT;
            _ctype['.'] |= CT_DIGIT;
            _ctype['-'] |= CT_DIGIT;
        }

        private int Read() { return _reader.read(); }

        public int lineno() { return _lineno; }

        /// <summary>Makes the next nextToken return the current token again.</summary>
        public void pushBack()
        {
            if (ttype != TT_NOTHING) _pushedBack = true;
        }

        public int nextToken()
        {
            if (_pushedBack)
            {
                _pushedBack = false;
                return ttype;
            }
            sval = null;

            int c = _peekc;
            if (c < 0) c = NEED_CHAR;
            if (c == SKIP_LF)
            {
                c = Read();
                if (c < 0) return ttype = TT_EOF;
                if (c == '\n') c = NEED_CHAR;
            }
            if (c == NEED_CHAR)
            {
                c = Read();
                if (c < 0) return ttype = TT_EOF;
            }
            ttype = c;
            _peekc = NEED_CHAR;

            int ctype = c < 256 ? _ctype[c] : CT_ALPHA;
            while ((ctype & CT_WHITESPACE) != 0)
            {
                if (c == '\r')
                {
                    _lineno++;
                    c = Read();
                    if (c == '\n') c = Read();
                }
                else
                {
                    if (c == '\n') _lineno++;
                    c = Read();
                }
                if (c < 0) return ttype = TT_EOF;
                ctype = c < 256 ? _ctype[c] : CT_ALPHA;
            }

            if ((ctype & CT_DIGIT) != 0)
            {
                bool neg = false;
                if (c == '-')
                {
                    c = Read();
                    if (c != '.' && (c < '0' || c > '9'))
                    {
                        _peekc = c;
                        return ttype = '-';
                    }
                    neg = true;
                }
                double v = 0;
                int decexp = 0;
                int seendot = 0;
                while (true)
                {
                    if (c == '.' && seendot == 0) seendot = 1;
                    else if ('0' <= c && c <= '9')
                    {
                        v = v * 10 + (c - '0');
                        decexp += seendot;
                    }
                    else break;
                    c = Read();
                }
                _peekc = c;
                if (decexp != 0)
                {
                    double denom = 10;
                    decexp--;
                    while (decexp > 0)
                    {
                        denom *= 10;
                        decexp--;
                    }
                    v = v / denom;
                }
                nval = neg ? -v : v;
                return ttype = TT_NUMBER;
            }

            if ((ctype & CT_ALPHA) != 0)
            {
                global::System.Text.StringBuilder buf = new global::System.Text.StringBuilder();
                do
                {
                    buf.Append((char)c);
                    c = Read();
                    ctype = c < 0 ? CT_WHITESPACE : c < 256 ? _ctype[c] : CT_ALPHA;
                } while ((ctype & (CT_ALPHA | CT_DIGIT)) != 0);
                _peekc = c;
                sval = buf.ToString();
                return ttype = TT_WORD;
            }

            if ((ctype & CT_QUOTE) != 0)
            {
                ttype = c;
                global::System.Text.StringBuilder buf = new global::System.Text.StringBuilder();
                int d = Read();
                while (d >= 0 && d != ttype && d != '\n' && d != '\r')
                {
                    if (d == '\\')
                    {
                        c = Read();
                        int first = c;
                        if (c >= '0' && c <= '7')
                        {
                            c = c - '0';
                            int c2 = Read();
                            if ('0' <= c2 && c2 <= '7')
                            {
                                c = (c << 3) + (c2 - '0');
                                c2 = Read();
                                if ('0' <= c2 && c2 <= '7' && first <= '3')
                                {
                                    c = (c << 3) + (c2 - '0');
                                    d = Read();
                                }
                                else d = c2;
                            }
                            else d = c2;
                        }
                        else
                        {
                            switch (c)
                            {
                                case 'a': c = 0x7; break;
                                case 'b': c = '\b'; break;
                                case 'f': c = 0xC; break;
                                case 'n': c = '\n'; break;
                                case 'r': c = '\r'; break;
                                case 't': c = '\t'; break;
                                case 'v': c = 0xB; break;
                            }
                            d = Read();
                        }
                    }
                    else
                    {
                        c = d;
                        d = Read();
                    }
                    buf.Append((char)c);
                }
                // a closing quote is consumed; a line end or the end of input is kept for the next token
                _peekc = d == ttype ? NEED_CHAR : d;
                sval = buf.ToString();
                return ttype;
            }

            if ((ctype & CT_COMMENT) != 0)
            {
                while ((c = Read()) != '\n' && c != '\r' && c >= 0) { }
                _peekc = c;
                return nextToken();
            }

            return ttype = c;
        }

        public override string ToString()
        {
            string ret;
            switch (ttype)
            {
                case TT_EOF: ret = "EOF"; break;
                case TT_EOL: ret = "EOL"; break;
                case TT_WORD: ret = sval; break;
                // nval prints in .NET's form and current culture, so 5 gives "n=5" where Java
                // gives "n=5.0".
                case TT_NUMBER: ret = "n=" + nval; break;
                case TT_NOTHING: ret = "NOTHING"; break;
                // Quoted strings show their quote char here; Java's toString shows sval for them.
                default: ret = "'" + (char)ttype + "'"; break;
            }
            return "Token[" + ret + "], line " + _lineno;
        }
    }
}
