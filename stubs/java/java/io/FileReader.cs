// Stand-in for java.io.FileReader: a file's text, read as UTF-8; a missing file throws FileNotFoundException.
namespace java.io
{
    public class FileReader : Reader
    {
        private readonly global::System.IO.StreamReader _reader;

        public FileReader(File file) : this(file.getPath()) { }

        public FileReader(string name)
        {
            _reader = new global::System.IO.StreamReader(new FileInputStream(name).ToStream(), global::System.Text.Encoding.UTF8);
        }

        public override int read(char[] cbuf, int off, int len)
        {
            if (len == 0) return 0;
            int n = _reader.Read(cbuf, off, len);
            return n == 0 ? -1 : n;
        }

        public override void close() { _reader.Dispose(); }
    }
}
