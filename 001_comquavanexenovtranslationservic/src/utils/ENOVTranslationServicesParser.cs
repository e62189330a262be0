/*
 * Wraps an XML DOM document describing a translation request and answers typed questions about it.
 * parse replaces the document from a string. The attribute getters then find the first element
 * with a given tag name anywhere in the tree and read one of its attributes, so nesting is ignored
 * and only the first occurrence counts. Absent documents, elements or attributes yield null.
 * getDefinitionType and getOS map recognised text onto the TYPE_ and OS_ constants and return -1
 * for anything unrecognised.
 */
using System;
using java.util;
using org.w3c.dom;
using com.quavanex.PPRNBbase.utils;
using com.quavanex.xmlparser.xmlutils;

namespace com.quavanex.enovtranslationservices.utils
{
    public class ENOVTranslationServicesParser
    {
        /// <summary>
        /// Null until a Document is passed in or parse completes; the attribute getters check it
        /// through getAttributeValueFromNode.
        /// </summary>
        private Document doc;

        /// <summary>
        /// Codes returned by getDefinitionType; -1 means the DefinitionType value was missing or
        /// matched none of these.
        /// </summary>
        public const int TYPE_PATH = 1;
        public const int TYPE_STREAM = 2;
        public const int TYPE_DMU = 3;
        public const int TYPE_URL = 4;

        /// <summary>
        /// Codes returned by getOS. OS_ALL is used when no OS element exists, and the same numbers
        /// appear in SupportedFormat and ENOVCommandServer.getOS.
        /// </summary>
        public const int OS_WINDOWS = 1;
        public const int OS_UNIX = 2;
        public const int OS_ALL = 0;

        public ENOVTranslationServicesParser()
        {
            doc = null;
        }

        public ENOVTranslationServicesParser(Document d)
        {
            doc = d;
        }

        /// <summary>
        /// If reader.parse throws, doc keeps its previous value, because the assignment comes after
        /// the parse call.
        /// </summary>
        public virtual void parse(String s)
        {
            XMLReader reader = new XMLReader();
            reader.parse(new org.xml.sax.InputSource(new java.io.StringReader(s)));
            doc = reader.getDocument();
        }

        public virtual bool isDocNull()
        {
            return doc == null;
        }

        public virtual String getRootName()
        {
            return doc != null && doc.getDocumentElement() != null ? doc.getDocumentElement().getNodeName() : null;
        }

        public virtual String getVersion()
        {
            return doc != null && doc.getDocumentElement() != null && doc.getDocumentElement().getAttribute("Version") != null ? doc.getDocumentElement().getAttribute("Version") : null;
        }

        public virtual String getName()
        {
            return getAttributeValueFromNode("Name", "value");
        }

        public virtual String getProcess()
        {
            return getAttributeValueFromNode("Process", "value");
        }

        public virtual String getId()
        {
            return getAttributeValueFromNode("Id", "value");
        }

        public virtual String getErrorMessageId()
        {
            return getAttributeValueFromNode("ErrorMessage", "MessageID");
        }

        public virtual String getErrorMessage()
        {
            return getAttributeValueFromNode("ErrorMessage", "MessageLabel");
        }

        /// <summary>
        /// Matching is case-sensitive: "Path" gives TYPE_PATH, but "path" gives -1, as does a
        /// missing element.
        /// </summary>
        public virtual int getDefinitionType()
        {
            String deftype = getAttributeValueFromNode("DefinitionType", "value");
            if ("Path".Equals(deftype))
                return TYPE_PATH;
            if ("Stream".Equals(deftype))
                return TYPE_STREAM;
            if ("DMU".Equals(deftype))
                return TYPE_DMU;
            if ("Url".Equals(deftype))
                return TYPE_URL;
            return -1;
        }

        public virtual String getOSAsString()
        {
            return getAttributeValueFromNode("OS", "value");
        }

        /// <summary>
        /// Unlike getDefinitionType, matching here ignores case. A missing OS element gives OS_ALL
        /// (0), while an unknown value such as "linux" gives -1.
        /// </summary>
        public virtual int getOS()
        {
            String os = getAttributeValueFromNode("OS", "value");
            if (os == null)
                return OS_ALL;
            os = os.ToLower();
            if (os.Equals("windows"))
                return OS_WINDOWS;
            if (os.Equals("unix"))
                return OS_UNIX;
            return -1;
        }

        /// <summary>
        /// Unlike the other getters, this returns the Path value after passing it through
        /// EncodeDecodeString.encode, not as written in the XML.
        /// </summary>
        public virtual String getPath()
        {
            return EncodeDecodeString.encode(getAttributeValueFromNode("Path", "value"));
        }

        public virtual String getURL()
        {
            return getAttributeValueFromNode("Url", "value");
        }

        public virtual String getExtension()
        {
            return getAttributeValueFromNode("Extension", "value");
        }

        public virtual String getMatrix()
        {
            return getAttributeValueFromNode("Matrix", "value");
        }

        /// <summary>
        /// Data is exposed only for Stream requests; any other definition type returns null even
        /// when a Data element exists.
        /// </summary>
        public virtual String getEncodedData()
        {
            if (getDefinitionType() != TYPE_STREAM)
                return null;
            return getAttributeValueFromNode("Data", "value");
        }

        /// <summary>
        /// Only DMU requests carry parameters. The children of the first Parameters element are
        /// read, and each child with a non-empty name attribute becomes an entry; a missing value
        /// attribute is stored as "". For &lt;P name="lod" value="2"/&gt;&lt;P name="lod"/&gt;, the
        /// second put replaces the first, leaving lod mapped to "". Text children have no
        /// attributes and are skipped. An empty result comes back as null, never as an empty table.
        /// </summary>
        public virtual Hashtable getParameters()
        {
            // Because getDefinitionType yields -1 without a document, a null document also returns
            // here before doc is touched.
            if (getDefinitionType() != TYPE_DMU)
                return null;
            Hashtable paramsTable = new Hashtable();
            NodeList paramList = doc.getElementsByTagName("Parameters");
            if (paramList == null)
                return null;
            int nb = paramList.getLength();
            if (nb == 0)
                return null;
            paramList = paramList.item(0).getChildNodes();
            nb = paramList.getLength();
            if (paramList == null || nb == 0)
                return null;
            for (int i = 0; i < nb; i++)
            {
                Node n = paramList.item(i);
                if (n == null)
                    continue;
                NamedNodeMap attributes = n.getAttributes();
                if (attributes != null && attributes.getLength() != 0)
                {
                    Node nameNode = attributes.getNamedItem("name");
                    if (nameNode != null)
                    {
                        String attName = nameNode.getNodeValue();
                        Node valueNode = attributes.getNamedItem("value");
                        String attValue = "";
                        if (valueNode != null)
                            attValue = valueNode.getNodeValue();
                        if (attName.Length > 0)
                            paramsTable.put(attName, attValue);
                    }
                }
            }
            if (paramsTable.isEmpty())
                return null;
            return paramsTable;
        }

        /// <summary>
        /// Returns a two-element array holding the text of the first TemporaryFile element and its
        /// extension attribute. It returns null when that element is missing or its first child is
        /// not a text node, for example when the element begins with a nested element or a comment.
        /// </summary>
        public virtual String[] getTemporaryFile()
        {
            NodeList tempFileList = doc.getElementsByTagName("TemporaryFile");
            if (tempFileList == null || tempFileList.getLength() == 0)
                return null;
            Node tempNode = tempFileList.item(0);
            if (tempNode == null || !tempNode.hasChildNodes() || tempNode.getFirstChild() == null || tempNode.getFirstChild().getNodeType() != Node.TEXT_NODE)
                return null;
            String attValue = ((Element)tempNode).getAttribute("extension");
            String[] rc = new String[2];
            rc[0] = tempNode.getFirstChild().getNodeValue();
            rc[1] = attValue;
            return rc;
        }

        /// <summary>
        /// Serializes the whole current document through XMLWriter into an in-memory stream and
        /// returns it as text.
        /// </summary>
        public override String ToString()
        {
            java.io.ByteArrayOutputStream os = new java.io.ByteArrayOutputStream();
            XMLWriter writer = new XMLWriter(os);
            writer.print(doc);
            return os.ToString();
        }

        /// <summary>
        /// The shared lookup behind the attribute getters. It takes the first element named
        /// nodeName in document order and returns its attrName attribute, or null at the first
        /// missing link: no document, no such element, no attributes, or no such attribute.
        /// </summary>
        private String getAttributeValueFromNode(String nodeName, String attrName)
        {
            if (doc == null)
                return null;
            NodeList nodeList = doc.getElementsByTagName(nodeName);
            if (nodeList == null || nodeList.getLength() == 0)
                return null;
            Node node = nodeList.item(0);
            NamedNodeMap attributes = node.getAttributes();
            if (attributes == null || attributes.getLength() == 0)
                return null;
            Node attrNode = attributes.getNamedItem(attrName);
            if (attrNode == null)
                return null;
            return attrNode.getNodeValue();
        }
    }
}
