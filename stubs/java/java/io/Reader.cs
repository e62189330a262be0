// Stand-in for java.io.Reader: a character source.
namespace java.io
{
    public abstract class Reader
    {
        /// <summary>Up to len chars into cbuf, or -1 at the end.</summary>
        public abstract int read(char[] cbuf, int off, int len);

        public virtual int read()
        {
            char[] c = new char[1];
            return read(c, 0, 1) == -1 ? -1 : c[0];
        }

        /// <summary>
        /// Does nothing here; in Java's Reader close is abstract.
        /// </summary>
        public virtual void close() { }

        /// <summary>This reader as a System.IO.TextReader, for .NET parsers.</summary>
        public virtual global::System.IO.TextReader ToTextReader() { return new ReaderAdapter(this); }

        private sealed class ReaderAdapter : global::System.IO.TextReader
        {
            private readonly Reader _in;
            private int _peeked = -2;
            public ReaderAdapter(Reader input) { _in = input; }
            public override int Peek() { if (_peeked == -2) _peeked = _in.read(); return _peeked; }
            public override int Read()
            {
                if (_peeked != -2) { int p = _peeked; _peeked = -2; return p; }
                return _in.read();
            }
            public override int Read(char[] buffer, int index, int count)
            {
                if (count == 0) return 0;
                if (_peeked != -2)
                {
                    if (_peeked == -1) return 0;
                    buffer[index] = (char)_peeked;
                    _peeked = -2;
                    return 1;
                }
                int n = _in.read(buffer, index, count);
                return n < 0 ? 0 : n;
            }
        }
    }
}
