// Stand-in for the maker's XMLServices: makes new, empty DOM documents.
namespace com.quavanex.xmlparser.xmlutils
{
    public class XMLServices
    {
        public virtual org.w3c.dom.Document createDocumentImpl() { return org.w3c.dom.DomNode.NewDocument(); }
    }
}
