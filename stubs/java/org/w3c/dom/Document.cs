// Stand-in for org.w3c.dom.Document.
namespace org.w3c.dom
{
    public interface Document : Node
    {
        Element getDocumentElement();
        Element createElement(string tagName);
        Element createElementNS(string namespaceURI, string qualifiedName);
        Text createTextNode(string data);
        Attr createAttribute(string name);
        NodeList getElementsByTagName(string tagname);
        NodeList getElementsByTagNameNS(string namespaceURI, string localName);
        Node importNode(Node importedNode, bool deep);
    }
}
