// Stand-in for Xerces' org.apache.xerces.dom.AttrImpl over System.Xml.
using System.Xml;
using org.w3c.dom;

namespace org.apache.xerces.dom
{
    public class AttrImpl : NodeImpl, Attr
    {
        public AttrImpl(XmlAttribute a) : base(a) { }

        public virtual string getName() { return node.Name; }
        public virtual string getValue() { return node.Value; }
        public virtual void setValue(string value) { node.Value = value; }
    }
}
