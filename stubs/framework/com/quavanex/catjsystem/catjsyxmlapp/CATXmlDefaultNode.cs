// Stand-in for the framework's CATXmlDefaultNode: an XML element held in memory (tag, attributes in document
// order, child elements, text). Every node the framework builds is a CATXMLNode, which derives from this class.
using System.Collections.Generic;

namespace com.quavanex.catjsystem.catjsyxmlapp
{
    public class CATXmlDefaultNode
    {
        private readonly string _tag;
        private readonly List<KeyValuePair<string, string>> _attributes = new List<KeyValuePair<string, string>>();
        private readonly java.util.Vector _children = new java.util.Vector();
        private string _text = "";

        public CATXmlDefaultNode(string tag) { _tag = tag; }

        public virtual string getTag() { return _tag; }
        public virtual bool tagIs(string tag) { return _tag == tag; }

        /// <summary>The child nodes (CATXMLNode) in document order; never null.</summary>
        public virtual java.util.Enumeration getChildren() { return _children.elements(); }

        public virtual CATXMLNode getFirstChild() { return _children.isEmpty() ? null : (CATXMLNode)_children.elementAt(0); }

        public virtual void addChild(CATXMLNode child) { _children.addElement(child); }

        /// <summary>The attribute's value, or null when the node has none of that name.</summary>
        public virtual string getAttributeValue(string name)
        {
            foreach (KeyValuePair<string, string> a in _attributes)
                if (a.Key == name) return a.Value;
            return null;
        }

        public virtual string getAttr(string name, string defaultValue)
        {
            string v = getAttributeValue(name);
            return v ?? defaultValue;
        }

        public virtual java.util.Enumeration getAttributeNames()
        {
            java.util.Vector names = new java.util.Vector();
            foreach (KeyValuePair<string, string> a in _attributes) names.addElement(a.Key);
            return names.elements();
        }

        public virtual void setAttr(string name, string value)
        {
            for (int i = 0; i < _attributes.Count; i++)
                if (_attributes[i].Key == name) { _attributes[i] = new KeyValuePair<string, string>(name, value); return; }
            _attributes.Add(new KeyValuePair<string, string>(name, value));
        }

        public virtual void setAttr(string name, int value) { setAttr(name, java.lang.Integer.toString(value)); }

        /// <summary>The element written back as XML.</summary>
        public override string ToString()
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder("<").Append(_tag);
            foreach (KeyValuePair<string, string> a in _attributes)
                sb.Append(' ').Append(a.Key).Append("=\"").Append(System.Security.SecurityElement.Escape(a.Value)).Append('"');
            if (_children.isEmpty() && string.IsNullOrEmpty(_text)) return sb.Append("/>").ToString();
            sb.Append('>').Append(System.Security.SecurityElement.Escape(_text));
            java.util.Enumeration e = getChildren();
            while (e.hasMoreElements()) sb.Append(e.nextElement().ToString());
            return sb.Append("</").Append(_tag).Append('>').ToString();
        }

        /// <summary>The text directly inside the element.</summary>
        public virtual string getText() { return _text; }
        public virtual void setText(string text) { _text = text ?? ""; }
    }
}
