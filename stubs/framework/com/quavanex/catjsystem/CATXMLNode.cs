// Stand-in for the framework's CATXMLNode: the XML node the framework reads from files and streams (System.Xml
// underneath); a node whose file or stream cannot be read or parsed comes back null.
using System.Xml;
using com.quavanex.catjsystem.catjsyxmlapp;

namespace com.quavanex.catjsystem
{
    public class CATXMLNode : CATXmlDefaultNode
    {
        public CATXMLNode(string tag) : base(tag) { }

        public static CATXMLNode createNode(java.io.File file)
        {
            if (file == null || !file.isFile()) return null;
            try
            {
                using (XmlReader r = XmlReader.Create(file.getPath(), Settings())) return Read(r);
            }
            catch (System.Exception e) when (e is XmlException || e is System.IO.IOException) { return null; }
        }

        public static CATXMLNode createNode(java.io.Reader reader)
        {
            if (reader == null) return null;
            try
            {
                using (XmlReader r = XmlReader.Create(reader.ToTextReader(), Settings())) return Read(r);
            }
            catch (XmlException) { return null; }
        }

        private static XmlReaderSettings Settings()
        {
            return new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore, XmlResolver = null, IgnoreComments = true };
        }

        private static CATXMLNode Read(XmlReader r)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(r);
            return doc.DocumentElement == null ? null : Build(doc.DocumentElement);
        }

        private static CATXMLNode Build(XmlElement e)
        {
            CATXMLNode node = new CATXMLNode(e.Name);
            foreach (XmlAttribute a in e.Attributes) node.setAttr(a.Name, a.Value);
            System.Text.StringBuilder text = new System.Text.StringBuilder();
            foreach (XmlNode c in e.ChildNodes)
            {
                if (c is XmlElement ce) node.addChild(Build(ce));
                else if (c is XmlText || c is XmlCDataSection) text.Append(c.Value);
            }
            node.setText(text.ToString());
            return node;
        }
    }
}
