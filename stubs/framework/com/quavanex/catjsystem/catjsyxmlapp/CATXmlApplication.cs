// Stand-in for the framework's CATXmlApplication: a reflection XML binder. Each registered class gets an element
// (its static contributeToXmlApplication(CATXmlElement) names the attributes); objects are written through
// their getters and getChildren, and read back through their (ICATXml parent) constructor, setters and addChild.
using System.Collections.Generic;
using System.Reflection;
using System.Text;
using System.Xml;

namespace com.quavanex.catjsystem.catjsyxmlapp
{
    public class CATXmlApplication
    {
        private readonly string _name;
        private readonly List<CATXmlElement> _elements = new List<CATXmlElement>();
        private string _xmlLocation;

        public CATXmlApplication(string name) { _name = name; }

        public virtual string getName() { return _name; }

        /// <summary>Maps the class to the tag, and lets the class contribute its attributes.</summary>
        public virtual CATXmlElement addElement(string tag, global::System.Type type)
        {
            CATXmlElement element = new CATXmlElement(tag, type);
            for (global::System.Type t = type; t != null; t = t.BaseType)
            {
                MethodInfo m = t.GetMethod("contributeToXmlApplication", BindingFlags.Public | BindingFlags.Static | BindingFlags.DeclaredOnly, null, new[] { typeof(CATXmlElement) }, null);
                if (m != null) { m.Invoke(null, new object[] { element }); break; }
            }
            lock (_elements) _elements.Add(element);
            return element;
        }

        /// <summary>The location the next stream is resolved against (null for none).</summary>
        public virtual void setXmlLocation(string location) { _xmlLocation = location; }

        /// <summary>The object as XML; withHeader adds the XML declaration.</summary>
        public virtual string getXml(object root, bool withHeader)
        {
            XmlDocument doc = new XmlDocument();
            doc.AppendChild(Write(doc, root));
            StringBuilder sb = new StringBuilder();
            XmlWriterSettings settings = new XmlWriterSettings { OmitXmlDeclaration = !withHeader, Indent = false, Encoding = new UTF8Encoding(false) };
            using (XmlWriter w = XmlWriter.Create(sb, settings)) doc.Save(w);
            return sb.ToString();
        }

        /// <summary>The object the stream describes; its root tag must be registered.</summary>
        public virtual object readXmlStream(java.io.Reader reader)
        {
            XmlDocument doc = new XmlDocument { XmlResolver = null };
            XmlReaderSettings settings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore, XmlResolver = null };
            try
            {
                using (XmlReader r = XmlReader.Create(reader.ToTextReader(), settings, _xmlLocation)) doc.Load(r);
            }
            catch (XmlException e) { throw new java.io.IOException(e.Message); }
            CATXmlElement element = ByTag(doc.DocumentElement.Name);
            if (element == null) throw new java.io.IOException("no element registered for <" + doc.DocumentElement.Name + "> in " + _name);
            return Read(doc.DocumentElement, element, null);
        }

        private CATXmlElement ByTag(string tag)
        {
            lock (_elements)
                foreach (CATXmlElement e in _elements) if (e.getTag() == tag) return e;
            return null;
        }

        private CATXmlElement ByType(global::System.Type type)
        {
            lock (_elements)
            {
                foreach (CATXmlElement e in _elements) if (e.getMappedType() == type) return e;
                foreach (CATXmlElement e in _elements) if (e.getMappedType().IsAssignableFrom(type)) return e;
            }
            return null;
        }

        private XmlElement Write(XmlDocument doc, object o)
        {
            CATXmlElement element = ByType(o.GetType());
            if (element == null) throw new java.lang.IllegalArgumentException("no element registered for " + o.GetType().FullName + " in " + _name);
            XmlElement x = doc.CreateElement(element.getTag());
            foreach (CATXmlElement.Attribute a in element.getAttributes())
            {
                MethodInfo getter = o.GetType().GetMethod(a.Getter, BindingFlags.Public | BindingFlags.Instance, null, global::System.Type.EmptyTypes, null);
                object value = getter.Invoke(o, null);
                if (value != null) x.SetAttribute(a.XmlName, java.lang.StringBuffer.valueOf(value));
                else if (a.Mandatory) x.SetAttribute(a.XmlName, "");
            }
            if (element.getValueField() != null)
            {
                object text = ValueField(o.GetType(), element.getValueField()).GetValue(o);
                if (text != null) x.AppendChild(doc.CreateTextNode(java.lang.StringBuffer.valueOf(text)));
            }
            java.util.Enumeration children = o is ICATXml xml ? xml.getChildren() : null;
            while (children != null && children.hasMoreElements())
                x.AppendChild(Write(doc, children.nextElement()));
            return x;
        }

        private object Read(XmlElement x, CATXmlElement element, ICATXml parent)
        {
            global::System.Type type = element.getMappedType();
            ConstructorInfo ctor = type.GetConstructor(new[] { typeof(ICATXml) });
            object o = ctor.Invoke(new object[] { parent });
            foreach (CATXmlElement.Attribute a in element.getAttributes())
            {
                XmlAttribute attr = x.GetAttributeNode(a.XmlName);
                if (attr == null) continue;
                MethodInfo setter = Setter(type, a);
                setter.Invoke(o, new[] { Convert(attr.Value, setter.GetParameters()[0].ParameterType) });
            }
            if (element.getValueField() != null)
                ValueField(type, element.getValueField()).SetValue(o, x.InnerText);
            foreach (XmlNode c in x.ChildNodes)
            {
                CATXmlElement ce = c is XmlElement ? ByTag(c.Name) : null;
                if (ce != null) ((ICATXml)o).addChild((ICATXml)Read((XmlElement)c, ce, (ICATXml)o));
            }
            return o;
        }

        /// <summary>The one-argument setter; among overloads, the one taking what the getter gives.</summary>
        private static MethodInfo Setter(global::System.Type type, CATXmlElement.Attribute a)
        {
            MethodInfo getter = type.GetMethod(a.Getter, BindingFlags.Public | BindingFlags.Instance, null, global::System.Type.EmptyTypes, null);
            MethodInfo found = null;
            foreach (MethodInfo m in type.GetMethods(BindingFlags.Public | BindingFlags.Instance))
            {
                if (m.Name != a.Setter || m.GetParameters().Length != 1) continue;
                if (getter != null && m.GetParameters()[0].ParameterType == getter.ReturnType) return m;
                if (found == null) found = m;
            }
            if (found == null) throw new java.lang.IllegalArgumentException("no setter " + a.Setter + " on " + type.FullName);
            return found;
        }

        private static FieldInfo ValueField(global::System.Type type, string name)
        {
            return type.GetField(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
        }

        private static object Convert(string s, global::System.Type t)
        {
            if (t == typeof(string)) return s;
            if (t == typeof(int)) return java.lang.Integer.parseInt(s);
            if (t == typeof(bool)) return java.lang.Boolean.parseBoolean(s);
            if (t == typeof(long)) return long.Parse(s, global::System.Globalization.CultureInfo.InvariantCulture);
            if (t == typeof(double)) return double.Parse(s, global::System.Globalization.CultureInfo.InvariantCulture);
            throw new java.lang.IllegalArgumentException("cannot set a " + t.FullName + " from XML text");
        }
    }
}
