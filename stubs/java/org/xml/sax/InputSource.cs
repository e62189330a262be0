// Stand-in for org.xml.sax.InputSource: where a parser reads a document from (here a character stream).
namespace org.xml.sax
{
    public class InputSource
    {
        private java.io.Reader _characterStream;

        public InputSource() { }
        public InputSource(java.io.Reader characterStream) { _characterStream = characterStream; }

        public virtual java.io.Reader getCharacterStream() { return _characterStream; }
        public virtual void setCharacterStream(java.io.Reader characterStream) { _characterStream = characterStream; }
    }
}
