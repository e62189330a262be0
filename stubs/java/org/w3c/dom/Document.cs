// Stand-in for org.w3c.dom.Document.
namespace org.w3c.dom
{
    public interface Document : Node
    {
        Element getDocumentElement();
        Element createElement(string tagName);
        Element createElementNS(string namespaceURI, string qualifiedName);
        Text createTextNode(string data);
        Element getElementById(string elementId);
        NodeList getElementsByTagName(string tagname);
    }
}
