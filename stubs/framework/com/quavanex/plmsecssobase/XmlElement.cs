// Stand-in for the framework's com.quavanex.plmsecssobase.XmlElement: an XML element (tag and text content),
// and the XML application that reads any element into one.
using com.quavanex.catjsystem;
using com.quavanex.catjsystem.catjsyxmlapp;

namespace com.quavanex.plmsecssobase
{
    public class XmlElement : CATXmlDefaultNode
    {
        public static readonly CATXmlApplication xmlApplication = new AnyElementApplication();

        public XmlElement(string tag) : base(tag) { }

        public virtual string getContent() { return getText(); }

        private sealed class AnyElementApplication : CATXmlApplication
        {
            public AnyElementApplication() : base("XmlElement") { }

            /// <summary>The stream's root element as an XmlElement; IOException when it is not XML.</summary>
            public override object readXmlStream(java.io.Reader reader)
            {
                CATXMLNode node = CATXMLNode.createNode(reader);
                if (node == null) throw new java.io.IOException("not an XML document");
                XmlElement element = new XmlElement(node.getTag());
                element.setText(node.getText());
                return element;
            }
        }
    }
}
