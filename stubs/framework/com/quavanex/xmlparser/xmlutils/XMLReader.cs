// Stand-in for the maker's XML parser front end XMLReader (over Xerces): parses an InputSource into a
// W3C DOM document (org.w3c.dom over System.Xml), and makes new documents. The Xerces feature
// "http://apache.org/xml/features/dom/include-ignorable-whitespace" (on by default) keeps whitespace text.
namespace com.quavanex.xmlparser.xmlutils
{
    public class XMLReader
    {
        private const string IncludeIgnorableWhitespace = "http://apache.org/xml/features/dom/include-ignorable-whitespace";

        private bool _keepWhitespace = true;
        private org.w3c.dom.Document _document;

        public virtual void setFeature(string name, bool value)
        {
            if (name == IncludeIgnorableWhitespace) _keepWhitespace = value;
        }

        /// <summary>Parses the source; malformed XML throws org.xml.sax.SAXException.</summary>
        public virtual void parse(org.xml.sax.InputSource source)
        {
            var doc = new global::System.Xml.XmlDocument { PreserveWhitespace = _keepWhitespace, XmlResolver = null };
            var settings = new global::System.Xml.XmlReaderSettings { DtdProcessing = global::System.Xml.DtdProcessing.Ignore, XmlResolver = null };
            try
            {
                if (source.getCharacterStream() != null)
                {
                    var text = new global::System.Text.StringBuilder();
                    char[] buf = new char[4096];
                    int n;
                    while ((n = source.getCharacterStream().read(buf, 0, buf.Length)) != -1) text.Append(buf, 0, n);
                    using (var r = global::System.Xml.XmlReader.Create(new global::System.IO.StringReader(text.ToString()), settings)) doc.Load(r);
                }
                else if (source.getByteStream() != null)
                    using (var r = global::System.Xml.XmlReader.Create(source.getByteStream().ToStream(), settings)) doc.Load(r);
                else
                    using (var r = global::System.Xml.XmlReader.Create(source.getSystemId(), settings)) doc.Load(r);
            }
            catch (global::System.Xml.XmlException e)
            {
                throw new org.xml.sax.SAXException(e.Message, e);
            }
            _document = org.w3c.dom.DomNode.Wrap(doc);
        }

        /// <summary>The document the last parse read.</summary>
        public virtual org.w3c.dom.Document getDocument() { return _document; }

        public virtual org.w3c.dom.Document newDocument() { return org.w3c.dom.DomNode.NewDocument(); }
    }
}
