// Stand-in for Xerces' attribute maps over System.Xml.
using System.Xml;
using org.w3c.dom;

namespace org.apache.xerces.dom
{
    public class NamedNodeMapImpl : NamedNodeMap
    {
        private readonly XmlAttributeCollection _attrs;

        public NamedNodeMapImpl(XmlAttributeCollection attrs) { _attrs = attrs; }

        public virtual int getLength() { return _attrs.Count; }
        public virtual Node item(int index) { return index < 0 || index >= _attrs.Count ? null : NodeImpl.Wrap(_attrs[index]); }
        /// <summary>By the qualified name as written (prefix included).</summary>
        public virtual Node getNamedItem(string name) { return NodeImpl.Wrap(_attrs[name]); }
        public virtual Node getNamedItemNS(string ns, string localName) { return NodeImpl.Wrap(_attrs[localName, ns ?? ""]); }
    }
}
