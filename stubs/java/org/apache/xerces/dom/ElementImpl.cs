// Stand-in for Xerces' org.apache.xerces.dom.ElementImpl over System.Xml.
using System.Xml;
using org.w3c.dom;

namespace org.apache.xerces.dom
{
    public class ElementImpl : NodeImpl, Element
    {
        private XmlElement E => (XmlElement)node;

        public ElementImpl(XmlElement e) : base(e) { }

        public virtual string getTagName() { return E.Name; }
        /// <summary>The value, or "" when the attribute is absent, as the DOM says.</summary>
        public virtual string getAttribute(string name) { return E.GetAttribute(name); }
        public virtual void setAttribute(string name, string value) { Run(() => { E.SetAttribute(name, value); return 0; }); }
        public virtual string getAttributeNS(string ns, string localName) { return E.GetAttribute(localName, ns ?? ""); }
        public virtual void setAttributeNS(string ns, string qualifiedName, string value)
        {
            Run(() =>
            {
                int colon = qualifiedName.IndexOf(':');
                string prefix = colon < 0 ? "" : qualifiedName.Substring(0, colon);
                string local = colon < 0 ? qualifiedName : qualifiedName.Substring(colon + 1);
                XmlAttribute a = E.Attributes[local, ns ?? ""];
                if (a == null)
                {
                    a = E.OwnerDocument.CreateAttribute(prefix, local, ns ?? "");
                    E.Attributes.Append(a);
                }
                a.Value = value;
                return 0;
            });
        }
        public virtual void removeAttribute(string name) { E.RemoveAttribute(name); }
        public virtual bool hasAttribute(string name) { return E.HasAttribute(name); }
        public virtual NodeList getElementsByTagName(string name) { return new NodeListImpl(E.GetElementsByTagName(name)); }
        public virtual NodeList getElementsByTagNameNS(string ns, string localName) { return new NodeListImpl(E.GetElementsByTagName(localName, ns)); }
    }
}
