// Stand-in for java.io.Reader: a character stream, also usable as a .NET TextReader.
namespace java.io
{
    public abstract class Reader
    {
        /// <summary>One char, or -1 at the end.</summary>
        public abstract int read();

        public virtual void close() { }

        /// <summary>This reader as a System.IO.TextReader, for .NET parsers.</summary>
        public virtual global::System.IO.TextReader ToTextReader() { return new ReaderAdapter(this); }

        private sealed class ReaderAdapter : global::System.IO.TextReader
        {
            private readonly Reader _r;
            private int _peeked = -2;
            public ReaderAdapter(Reader r) { _r = r; }
            public override int Peek()
            {
                if (_peeked == -2) _peeked = _r.read();
                return _peeked;
            }
            public override int Read()
            {
                if (_peeked != -2) { int c = _peeked; _peeked = -2; return c; }
                return _r.read();
            }
        }
    }
}
