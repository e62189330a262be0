// Stand-in for Xerces' DOM implementation (org.apache.xerces.dom): W3C DOM nodes over System.Xml.
// Each System.Xml node has one wrapper, so the same node compares equal by reference.
using System.Runtime.CompilerServices;
using System.Xml;
using org.w3c.dom;

namespace org.apache.xerces.dom
{
    public class NodeImpl : Node
    {
        private static readonly ConditionalWeakTable<XmlNode, NodeImpl> Wrappers = new ConditionalWeakTable<XmlNode, NodeImpl>();

        protected readonly XmlNode node;

        protected NodeImpl(XmlNode node) { this.node = node; }

        /// <summary>The System.Xml node behind this one.</summary>
        public XmlNode XmlNode => node;

        /// <summary>The DOM node for a System.Xml node (null for null).</summary>
        public static Node Wrap(XmlNode n)
        {
            if (n == null) return null;
            return Wrappers.GetValue(n, Create);
        }

        private static NodeImpl Create(XmlNode n)
        {
            switch (n.NodeType)
            {
                case XmlNodeType.Document: return new DocumentImpl((XmlDocument)n);
                case XmlNodeType.Element: return new ElementImpl((XmlElement)n);
                case XmlNodeType.Attribute: return new AttrImpl((XmlAttribute)n);
                case XmlNodeType.Text:
                case XmlNodeType.CDATA:
                case XmlNodeType.Whitespace:
                case XmlNodeType.SignificantWhitespace: return new TextImpl(n);
                default: return new NodeImpl(n);
            }
        }

        public static XmlNode Unwrap(Node n) { return ((NodeImpl)n).node; }

        public virtual string getNodeName()
        {
            switch (node.NodeType)
            {
                case XmlNodeType.Document: return "#document";
                case XmlNodeType.Text:
                case XmlNodeType.Whitespace:
                case XmlNodeType.SignificantWhitespace: return "#text";
                case XmlNodeType.CDATA: return "#cdata-section";
                case XmlNodeType.Comment: return "#comment";
                default: return node.Name;
            }
        }

        public virtual string getNodeValue()
        {
            switch (node.NodeType)
            {
                case XmlNodeType.Element:
                case XmlNodeType.Document: return null;
                default: return node.Value;
            }
        }

        public virtual void setNodeValue(string value) { if (node.NodeType != XmlNodeType.Element && node.NodeType != XmlNodeType.Document) node.Value = value; }

        public virtual short getNodeType()
        {
            switch (node.NodeType)
            {
                case XmlNodeType.Element: return Node.ELEMENT_NODE;
                case XmlNodeType.Attribute: return Node.ATTRIBUTE_NODE;
                case XmlNodeType.Text:
                case XmlNodeType.Whitespace:
                case XmlNodeType.SignificantWhitespace: return Node.TEXT_NODE;
                case XmlNodeType.CDATA: return Node.CDATA_SECTION_NODE;
                case XmlNodeType.ProcessingInstruction: return Node.PROCESSING_INSTRUCTION_NODE;
                case XmlNodeType.Comment: return Node.COMMENT_NODE;
                case XmlNodeType.Document: return Node.DOCUMENT_NODE;
                case XmlNodeType.DocumentType: return 10;
                default: return 0;
            }
        }

        public virtual Node getParentNode() { return node is XmlAttribute ? null : Wrap(node.ParentNode); }
        public virtual NodeList getChildNodes() { return new NodeListImpl(node.ChildNodes); }
        public virtual Node getFirstChild() { return node is XmlAttribute ? null : Wrap(node.FirstChild); }
        public virtual Node getLastChild() { return node is XmlAttribute ? null : Wrap(node.LastChild); }
        public virtual Node getPreviousSibling() { return Wrap(node.PreviousSibling); }
        public virtual Node getNextSibling() { return Wrap(node.NextSibling); }
        public virtual NamedNodeMap getAttributes() { return node.Attributes == null ? null : new NamedNodeMapImpl(node.Attributes); }
        public virtual Document getOwnerDocument() { return (Document)Wrap(node.OwnerDocument); }
        public virtual Node appendChild(Node newChild) { return Wrap(Run(() => node.AppendChild(Unwrap(newChild)))); }
        public virtual Node removeChild(Node oldChild) { return Wrap(Run(() => node.RemoveChild(Unwrap(oldChild)))); }
        public virtual Node insertBefore(Node newChild, Node refChild) { return Wrap(Run(() => node.InsertBefore(Unwrap(newChild), refChild == null ? null : Unwrap(refChild)))); }
        public virtual bool hasChildNodes() { return node.HasChildNodes; }
        public virtual string getNamespaceURI() { return string.IsNullOrEmpty(node.NamespaceURI) ? null : node.NamespaceURI; }
        public virtual string getPrefix() { return string.IsNullOrEmpty(node.Prefix) ? null : node.Prefix; }
        public virtual string getLocalName() { return node.LocalName; }

        /// <summary>A System.Xml refusal as the DOM's DOMException.</summary>
        protected static T Run<T>(global::System.Func<T> f)
        {
            try { return f(); }
            catch (global::System.ArgumentException e) { throw new DOMException(4, e.Message); }
            catch (global::System.InvalidOperationException e) { throw new DOMException(3, e.Message); }
            catch (XmlException e) { throw new DOMException(5, e.Message); }
        }

        public override string ToString() { return "[" + getNodeName() + ": " + getNodeValue() + "]"; }
    }
}
