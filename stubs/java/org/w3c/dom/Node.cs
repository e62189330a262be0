// Stand-in for org.w3c.dom.Node (the W3C DOM's node interface).
namespace org.w3c.dom
{
    public interface Node
    {
        const short ELEMENT_NODE = 1;
        const short ATTRIBUTE_NODE = 2;
        const short TEXT_NODE = 3;
        const short CDATA_SECTION_NODE = 4;
        const short PROCESSING_INSTRUCTION_NODE = 7;
        const short COMMENT_NODE = 8;
        const short DOCUMENT_NODE = 9;

        string getNodeName();
        string getNodeValue();
        void setNodeValue(string value);
        short getNodeType();
        Node getParentNode();
        NodeList getChildNodes();
        Node getFirstChild();
        Node getLastChild();
        Node getPreviousSibling();
        Node getNextSibling();
        NamedNodeMap getAttributes();
        Document getOwnerDocument();
        Node appendChild(Node newChild);
        Node removeChild(Node oldChild);
        Node insertBefore(Node newChild, Node refChild);
        bool hasChildNodes();
        string getNamespaceURI();
        string getPrefix();
        string getLocalName();
    }
}
