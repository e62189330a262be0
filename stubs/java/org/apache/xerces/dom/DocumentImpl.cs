// Stand-in for Xerces' org.apache.xerces.dom.DocumentImpl over System.Xml.
using System.Xml;
using org.w3c.dom;

namespace org.apache.xerces.dom
{
    public class DocumentImpl : NodeImpl, Document
    {
        private XmlDocument D => (XmlDocument)node;

        public DocumentImpl(XmlDocument d) : base(d) { }

        /// <summary>A new empty document.</summary>
        public static Document Create() { return (Document)Wrap(new XmlDocument { PreserveWhitespace = true }); }

        public virtual Element getDocumentElement() { return (Element)Wrap(D.DocumentElement); }
        public virtual Element createElement(string tagName) { return (Element)Wrap(Run(() => D.CreateElement(tagName))); }
        public virtual Element createElementNS(string ns, string qualifiedName) { return (Element)Wrap(Run(() => D.CreateElement(qualifiedName, ns ?? ""))); }
        public virtual Text createTextNode(string data) { return (Text)Wrap(D.CreateTextNode(data)); }
        public virtual Attr createAttribute(string name) { return (Attr)Wrap(Run(() => D.CreateAttribute(name))); }
        public virtual NodeList getElementsByTagName(string name) { return new NodeListImpl(D.GetElementsByTagName(name)); }
        public virtual NodeList getElementsByTagNameNS(string ns, string localName) { return new NodeListImpl(D.GetElementsByTagName(localName, ns)); }
        public virtual Node importNode(Node importedNode, bool deep) { return Wrap(D.ImportNode(Unwrap(importedNode), deep)); }
    }
}
