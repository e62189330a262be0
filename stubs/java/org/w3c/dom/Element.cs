// Stand-in for org.w3c.dom.Element.
namespace org.w3c.dom
{
    public interface Element : Node
    {
        string getTagName();
        string getAttribute(string name);
        void setAttribute(string name, string value);
        string getAttributeNS(string namespaceURI, string localName);
        void setAttributeNS(string namespaceURI, string qualifiedName, string value);
        void removeAttribute(string name);
        bool hasAttribute(string name);
        NodeList getElementsByTagName(string name);
        NodeList getElementsByTagNameNS(string namespaceURI, string localName);
    }
}
