// Stand-in for Xerces' live node lists over System.Xml.
using System.Xml;
using org.w3c.dom;

namespace org.apache.xerces.dom
{
    public class NodeListImpl : NodeList
    {
        private readonly XmlNodeList _list;

        public NodeListImpl(XmlNodeList list) { _list = list; }

        public virtual int getLength() { return _list.Count; }
        /// <summary>The node at index, or null out of range.</summary>
        public virtual Node item(int index) { return index < 0 || index >= _list.Count ? null : NodeImpl.Wrap(_list[index]); }
    }
}
