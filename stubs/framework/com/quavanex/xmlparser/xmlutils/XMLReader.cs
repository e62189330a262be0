// Stand-in for the maker's XML parser front end XMLReader: new DOM documents (org.w3c.dom over System.Xml).
namespace com.quavanex.xmlparser.xmlutils
{
    public class XMLReader
    {
        public virtual org.w3c.dom.Document newDocument() { return org.w3c.dom.DomNode.NewDocument(); }
    }
}
