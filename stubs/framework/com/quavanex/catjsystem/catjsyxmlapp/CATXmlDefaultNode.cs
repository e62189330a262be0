// Stand-in for the framework's com.quavanex.catjsystem.catjsyxmlapp.CATXmlDefaultNode: one element with its tag,
// attributes in document order, child elements and text.
using System.Collections.Generic;

namespace com.quavanex.catjsystem.catjsyxmlapp
{
    public class CATXmlDefaultNode : CATXMLNode
    {
        private readonly string _tag;
        private readonly List<KeyValuePair<string, string>> _attributes = new List<KeyValuePair<string, string>>();
        private readonly List<CATXMLNode> _children = new List<CATXMLNode>();
        private string _text;

        public CATXmlDefaultNode(string tag) { _tag = tag; }

        internal static CATXmlDefaultNode FromElement(System.Xml.XmlElement e)
        {
            CATXmlDefaultNode node = new CATXmlDefaultNode(e.Name);
            foreach (System.Xml.XmlAttribute a in e.Attributes)
                node._attributes.Add(new KeyValuePair<string, string>(a.Name, a.Value));
            foreach (System.Xml.XmlNode c in e.ChildNodes)
            {
                if (c is System.Xml.XmlElement ce) node._children.Add(FromElement(ce));
                else if (c is System.Xml.XmlText || c is System.Xml.XmlCDataSection) node._text += c.Value;
            }
            return node;
        }

        public virtual string getTag() { return _tag; }

        public override CATXMLNode getFirstChild() { return _children.Count > 0 ? _children[0] : null; }

        /// <summary>The child elements in document order.</summary>
        public virtual java.util.Enumeration getChildren() { return new ListEnumeration(new List<object>(_children)); }

        /// <summary>The attribute's value, or null when the element has no such attribute.</summary>
        public virtual string getAttributeValue(string name)
        {
            foreach (KeyValuePair<string, string> a in _attributes)
                if (a.Key == name) return a.Value;
            return null;
        }

        /// <summary>The attribute names in document order.</summary>
        public virtual java.util.Enumeration getAttributeNames()
        {
            List<object> names = new List<object>();
            foreach (KeyValuePair<string, string> a in _attributes) names.Add(a.Key);
            return new ListEnumeration(names);
        }

        /// <summary>The element written back as XML.</summary>
        public override string ToString()
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder("<").Append(_tag);
            foreach (KeyValuePair<string, string> a in _attributes)
                sb.Append(' ').Append(a.Key).Append("=\"").Append(System.Security.SecurityElement.Escape(a.Value)).Append('"');
            if (_children.Count == 0 && string.IsNullOrEmpty(_text)) return sb.Append("/>").ToString();
            sb.Append('>');
            if (_text != null) sb.Append(System.Security.SecurityElement.Escape(_text));
            foreach (CATXMLNode c in _children) sb.Append(c.ToString());
            return sb.Append("</").Append(_tag).Append('>').ToString();
        }

        private sealed class ListEnumeration : java.util.Enumeration
        {
            private readonly List<object> _items;
            private int _next;
            public ListEnumeration(List<object> items) { _items = items; }
            public bool hasMoreElements() { return _next < _items.Count; }
            public object nextElement()
            {
                if (_next >= _items.Count) throw new java.util.NoSuchElementException();
                return _items[_next++];
            }
        }
    }
}
