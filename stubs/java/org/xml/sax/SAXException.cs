// Stand-in for org.xml.sax.SAXException: a parse failure.
namespace org.xml.sax
{
    public class SAXException : java.lang.Exception
    {
        public SAXException(string message) : base(message) { }
        public SAXException(string message, global::System.Exception cause) : base(message, cause) { }
    }
}
