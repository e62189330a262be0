// Stand-in for org.xml.sax.SAXException: a document that cannot be parsed.
namespace org.xml.sax
{
    public class SAXException : java.lang.Exception
    {
        public SAXException() { }
        public SAXException(string message) : base(message) { }
        public SAXException(string message, global::System.Exception cause) : base(message, cause) { }
    }
}
