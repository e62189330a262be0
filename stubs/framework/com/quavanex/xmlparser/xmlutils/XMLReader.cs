// Stand-in for the maker's XML parser front end XMLReader: new DOM documents (org.w3c.dom over System.Xml).
namespace com.quavanex.xmlparser.xmlutils
{
    public class XMLReader
    {
        private org.w3c.dom.Document _document;

        /// <summary>Parses the document the source gives, keeping white space as Java's parsers do;
        /// text that is not well-formed XML throws SAXException.</summary>
        public virtual void parse(org.xml.sax.InputSource source)
        {
            global::System.Xml.XmlDocument doc = new global::System.Xml.XmlDocument { PreserveWhitespace = true, XmlResolver = null };
            try { doc.Load(source.getCharacterStream().ToTextReader()); }
            catch (global::System.Xml.XmlException e) { throw new org.xml.sax.SAXException(e.Message); }
            _document = org.w3c.dom.DomNode.Wrap(doc);
        }

        /// <summary>The document the last parse gave, or null.</summary>
        public virtual org.w3c.dom.Document getDocument() { return _document; }

        public virtual org.w3c.dom.Document newDocument() { return org.w3c.dom.DomNode.NewDocument(); }
    }
}
