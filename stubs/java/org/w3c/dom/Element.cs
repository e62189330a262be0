// Stand-in for org.w3c.dom.Element.
namespace org.w3c.dom
{
    public interface Element : Node
    {
        string getTagName();
        string getAttribute(string name);
        bool hasAttribute(string name);
        void setAttribute(string name, string value);
        void setAttributeNS(string namespaceURI, string qualifiedName, string value);
        NodeList getElementsByTagName(string name);
    }
}
