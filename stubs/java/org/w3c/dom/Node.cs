// Stand-in for org.w3c.dom.Node: a node of a DOM tree (implemented by DomNode over System.Xml).
namespace org.w3c.dom
{
    public interface Node
    {
        const short ELEMENT_NODE = NodeTypes.ELEMENT_NODE;
        const short TEXT_NODE = NodeTypes.TEXT_NODE;

        short getNodeType();
        string getNodeName();
        string getNodeValue();
        Node getParentNode();
        NodeList getChildNodes();
        Node getFirstChild();
        Node getNextSibling();
        NamedNodeMap getAttributes();
        Document getOwnerDocument();
        Node appendChild(Node newChild);
        Node removeChild(Node oldChild);
        bool hasChildNodes();
    }
}
