// Stand-in for the framework's CATXmlElement: how one class maps to an XML element: its tag, its attributes
// (each through a getter and a setter named here) and the field holding the element's text.
using System.Collections.Generic;

namespace com.quavanex.catjsystem.catjsyxmlapp
{
    public class CATXmlElement
    {
        /// <summary>One mapped attribute; a mandatory one is written (empty) even when its getter gives null.</summary>
        public sealed class Attribute
        {
            public readonly string XmlName, Getter, Setter;
            public readonly bool Mandatory;
            public Attribute(string xmlName, string getter, string setter, bool mandatory)
            {
                XmlName = xmlName; Getter = getter; Setter = setter; Mandatory = mandatory;
            }
        }

        private readonly string _tag;
        private readonly global::System.Type _type;
        private readonly List<Attribute> _attributes = new List<Attribute>();
        private string _valueField;

        public CATXmlElement(string tag, global::System.Type type)
        {
            _tag = tag;
            _type = type;
        }

        public virtual string getTag() { return _tag; }
        public virtual global::System.Type getMappedType() { return _type; }
        public virtual IList<Attribute> getAttributes() { return _attributes; }
        public virtual string getValueField() { return _valueField; }

        public virtual void addAttribute(string xmlName, string getterName, string setterName, bool mandatory)
        {
            _attributes.Add(new Attribute(xmlName, getterName, setterName, mandatory));
        }

        /// <summary>Maps the element's text to the named field.</summary>
        public virtual void setValue(string fieldName) { _valueField = fieldName; }
    }
}
