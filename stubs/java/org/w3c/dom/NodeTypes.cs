// Stand-in for the node-type constants of org.w3c.dom.Node (Java keeps them on the interface).
namespace org.w3c.dom
{
    public static class NodeTypes
    {
        public const short ELEMENT_NODE = 1;
        public const short ATTRIBUTE_NODE = 2;
        public const short TEXT_NODE = 3;
        public const short CDATA_SECTION_NODE = 4;
        public const short COMMENT_NODE = 8;
        public const short DOCUMENT_NODE = 9;
    }
}
