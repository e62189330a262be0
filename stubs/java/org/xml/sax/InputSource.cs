// Stand-in for org.xml.sax.InputSource: where a parser reads a document from.
namespace org.xml.sax
{
    public class InputSource
    {
        private java.io.Reader _reader;
        private java.io.InputStream _byteStream;
        private string _systemId;

        public InputSource() { }
        public InputSource(java.io.Reader characterStream) { _reader = characterStream; }
        public InputSource(java.io.InputStream byteStream) { _byteStream = byteStream; }
        public InputSource(string systemId) { _systemId = systemId; }

        public java.io.Reader getCharacterStream() { return _reader; }
        public void setCharacterStream(java.io.Reader r) { _reader = r; }
        public java.io.InputStream getByteStream() { return _byteStream; }
        public void setByteStream(java.io.InputStream s) { _byteStream = s; }
        public string getSystemId() { return _systemId; }
        public void setSystemId(string id) { _systemId = id; }
    }
}
