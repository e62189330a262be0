// Stand-in for Xerces' org.apache.xerces.dom.TextImpl over System.Xml (text, whitespace and CDATA).
using System.Xml;
using org.w3c.dom;

namespace org.apache.xerces.dom
{
    public class TextImpl : NodeImpl, Text
    {
        public TextImpl(XmlNode n) : base(n) { }

        public virtual string getData() { return node.Value; }
        public virtual void setData(string data) { node.Value = data; }
    }
}
