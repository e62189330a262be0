// Stand-in for the DOM implementation behind org.w3c.dom: each System.Xml node wrapped once, so the same node
// always gives the same object.
using System.Runtime.CompilerServices;
using System.Xml;

namespace org.w3c.dom
{
    public sealed class DomNode : Document, Element, Text, Attr
    {
        private static readonly ConditionalWeakTable<XmlNode, DomNode> Wrappers = new ConditionalWeakTable<XmlNode, DomNode>();
        private readonly XmlNode _node;

        private DomNode(XmlNode node) { _node = node; }

        public static DomNode Wrap(XmlNode node) { return node == null ? null : Wrappers.GetValue(node, n => new DomNode(n)); }

        /// <summary>A new empty document.</summary>
        public static Document NewDocument() { return Wrap(new XmlDocument()); }

        public XmlNode ToXmlNode() { return _node; }

        private XmlDocument Doc => _node as XmlDocument ?? _node.OwnerDocument;

        public short getNodeType()
        {
            switch (_node.NodeType)
            {
                case XmlNodeType.Element: return NodeTypes.ELEMENT_NODE;
                case XmlNodeType.Attribute: return NodeTypes.ATTRIBUTE_NODE;
                case XmlNodeType.Text:
                case XmlNodeType.Whitespace:
                case XmlNodeType.SignificantWhitespace: return NodeTypes.TEXT_NODE;
                case XmlNodeType.CDATA: return NodeTypes.CDATA_SECTION_NODE;
                case XmlNodeType.Comment: return NodeTypes.COMMENT_NODE;
                case XmlNodeType.Document: return NodeTypes.DOCUMENT_NODE;
                // Processing instructions, doctypes, entity references and the like give 0 here,
                // where Java's DOM gives their own node-type constants.
                default: return 0;
            }
        }

        public string getNodeName() { return _node.Name; }
        public string getNodeValue() { return _node.Value; }
        public Node getParentNode() { return Wrap(_node is XmlAttribute ? null : _node.ParentNode); }
        public NodeList getChildNodes() { return new DomNodeList(_node.ChildNodes); }
        public Node getFirstChild() { return Wrap(_node.FirstChild); }
        public Node getNextSibling() { return Wrap(_node.NextSibling); }
        public NamedNodeMap getAttributes() { return _node.Attributes == null ? null : new DomNodeMap(_node.Attributes); }
        public Document getOwnerDocument() { return Wrap(_node.OwnerDocument); }
        /// <summary>
        /// A node from another document throws ArgumentException from System.Xml, where Java's DOM
        /// throws DOMException (WRONG_DOCUMENT_ERR).
        /// </summary>
        public Node appendChild(Node newChild) { _node.AppendChild(((DomNode)newChild)._node); return newChild; }
        public Node removeChild(Node oldChild) { _node.RemoveChild(((DomNode)oldChild)._node); return oldChild; }
        public bool hasChildNodes() { return _node.HasChildNodes; }

        public Element getDocumentElement() { return Wrap(Doc.DocumentElement); }
        public Element createElement(string tagName) { return Wrap(Doc.CreateElement(tagName)); }
        /// <summary>An element in a namespace; its prefix comes from the qualified name. As in Java's DOM, no
        /// xmlns declaration is added for it: callers set one with setAttributeNS.</summary>
        public Element createElementNS(string namespaceURI, string qualifiedName) { return Wrap(Doc.CreateElement(qualifiedName, namespaceURI ?? "")); }
        public Text createTextNode(string data) { return Wrap(Doc.CreateTextNode(data)); }

        /// <summary>The element whose ID-typed attribute has that value; without a DTD declaring IDs, none.</summary>
        public Element getElementById(string elementId) { return Wrap(Doc.GetElementById(elementId)); }

        /// <summary>Descendant elements with that tag in document order ("*" for all).</summary>
        public NodeList getElementsByTagName(string name)
        {
            if (_node is XmlDocument d) return new DomNodeList(d.GetElementsByTagName(name));
            return new DomNodeList(((XmlElement)_node).GetElementsByTagName(name));
        }

        public string getTagName() { return _node.Name; }
        public string getAttribute(string name) { return ((XmlElement)_node).GetAttribute(name); }
        public bool hasAttribute(string name) { return ((XmlElement)_node).HasAttribute(name); }
        public void setAttribute(string name, string value) { ((XmlElement)_node).SetAttribute(name, value); }
        public void setAttributeNS(string namespaceURI, string qualifiedName, string value)
        {
            int colon = qualifiedName.IndexOf(':');
            string prefix = colon < 0 ? "" : qualifiedName.Substring(0, colon);
            string local = colon < 0 ? qualifiedName : qualifiedName.Substring(colon + 1);
            XmlElement e = (XmlElement)_node;
            XmlAttribute a = e.Attributes[local, namespaceURI ?? ""];
            if (a == null)
            {
                a = Doc.CreateAttribute(prefix, local, namespaceURI ?? "");
                e.Attributes.Append(a);
            }
            a.Value = value;
        }
        public string getData() { return _node.Value; }
        public string getName() { return _node.Name; }
        public string getValue() { return _node.Value; }

        public override string ToString() { return "[" + _node.Name + ": " + _node.Value + "]"; }

        private sealed class DomNodeList : NodeList
        {
            private readonly XmlNodeList _list;
            public DomNodeList(XmlNodeList list) { _list = list; }
            public int getLength() { return _list.Count; }
            public Node item(int index) { return index < 0 || index >= _list.Count ? null : Wrap(_list[index]); }
        }

        private sealed class DomNodeMap : NamedNodeMap
        {
            private readonly XmlAttributeCollection _map;
            public DomNodeMap(XmlAttributeCollection map) { _map = map; }
            public int getLength() { return _map.Count; }
            public Node item(int index) { return index < 0 || index >= _map.Count ? null : Wrap(_map[index]); }
            public Node getNamedItem(string name) { return Wrap(_map[name]); }
        }
    }
}
