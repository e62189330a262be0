// Stand-in for the maker's XMLWriter: prints a DOM document as UTF-8 XML onto a stream.
namespace com.quavanex.xmlparser.xmlutils
{
    public class XMLWriter
    {
        private readonly java.io.OutputStream _out;

        public XMLWriter(java.io.OutputStream output) { _out = output; }

        public virtual void print(org.w3c.dom.Document doc)
        {
            global::System.IO.MemoryStream m = new global::System.IO.MemoryStream();
            global::System.Xml.XmlWriterSettings settings = new global::System.Xml.XmlWriterSettings { Encoding = new global::System.Text.UTF8Encoding(false) };
            using (global::System.Xml.XmlWriter w = global::System.Xml.XmlWriter.Create(m, settings))
                ((org.w3c.dom.DomNode)doc).ToXmlNode().WriteTo(w);
            byte[] b = m.ToArray();
            _out.write((sbyte[])(global::System.Array)b, 0, b.Length);
            _out.flush();
        }
    }
}
