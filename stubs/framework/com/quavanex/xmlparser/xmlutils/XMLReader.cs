// Stand-in for the maker's XML parser wrapper (xmlparser.xmlutils.XMLReader, over Xerces): parses an
// InputSource into a W3C DOM document on System.Xml. The Xerces feature
// "http://apache.org/xml/features/dom/include-ignorable-whitespace" (on by default) keeps whitespace text.
namespace com.quavanex.xmlparser.xmlutils
{
    public class XMLReader
    {
        private const string IncludeIgnorableWhitespace = "http://apache.org/xml/features/dom/include-ignorable-whitespace";

        private bool _keepWhitespace = true;
        private org.w3c.dom.Document _document;

        public XMLReader() { }

        public virtual void setFeature(string name, bool value)
        {
            if (name == IncludeIgnorableWhitespace) _keepWhitespace = value;
        }

        public virtual void parse(org.xml.sax.InputSource source)
        {
            var doc = new global::System.Xml.XmlDocument { PreserveWhitespace = _keepWhitespace, XmlResolver = null };
            var settings = new global::System.Xml.XmlReaderSettings { DtdProcessing = global::System.Xml.DtdProcessing.Ignore, XmlResolver = null };
            try
            {
                if (source.getCharacterStream() != null)
                    using (var r = global::System.Xml.XmlReader.Create(new global::System.IO.StringReader(source.getCharacterStream().ReadToEnd()), settings)) doc.Load(r);
                else if (source.getByteStream() != null)
                    using (var r = global::System.Xml.XmlReader.Create(source.getByteStream().ToStream(), settings)) doc.Load(r);
                else
                    using (var r = global::System.Xml.XmlReader.Create(source.getSystemId(), settings)) doc.Load(r);
            }
            catch (global::System.Xml.XmlException e)
            {
                throw new org.xml.sax.SAXException(e.Message, e);
            }
            _document = (org.w3c.dom.Document)org.apache.xerces.dom.NodeImpl.Wrap(doc);
        }

        public virtual org.w3c.dom.Document getDocument() { return _document; }

        /// <summary>A new empty document.</summary>
        public virtual org.w3c.dom.Document newDocument() { return org.apache.xerces.dom.DocumentImpl.Create(); }
    }
}
