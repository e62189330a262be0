// Stand-in for the framework's com.quavanex.catjsystem.CATXMLNode: an XML element tree read with System.Xml.
namespace com.quavanex.catjsystem
{
    public abstract class CATXMLNode
    {
        /// <summary>The first child element, or null.</summary>
        public abstract CATXMLNode getFirstChild();

        /// <summary>Parses a whole document from the reader and gives its root element; the same node objects are
        /// handed out on every walk of the tree. Malformed XML gives java.io.IOException.</summary>
        public static CATXMLNode createNode(java.io.Reader reader)
        {
            System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
            try
            {
                System.Xml.XmlReaderSettings settings = new System.Xml.XmlReaderSettings { DtdProcessing = System.Xml.DtdProcessing.Ignore, XmlResolver = null };
                using (System.Xml.XmlReader xr = System.Xml.XmlReader.Create(reader.ToTextReader(), settings))
                    doc.Load(xr);
            }
            catch (System.Xml.XmlException e)
            {
                throw new java.io.IOException(e.Message);
            }
            return doc.DocumentElement == null ? null : catjsyxmlapp.CATXmlDefaultNode.FromElement(doc.DocumentElement);
        }
    }
}
