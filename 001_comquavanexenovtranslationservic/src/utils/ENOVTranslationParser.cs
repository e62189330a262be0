#pragma warning disable 1591

namespace com.quavanex.enovtranslationservices.utils
{
	using ByteArrayOutputStream = java.io.ByteArrayOutputStream;
	using XMLWriter = com.quavanex.xmlparser.xmlutils.XMLWriter;
	using Document = org.w3c.dom.Document;
	using Element = org.w3c.dom.Element;
	using Node = org.w3c.dom.Node;
	using NodeList = org.w3c.dom.NodeList;

	/// 
	/// <summary>
	/// Parser of the xml file
	/// </summary>
	public class ENOVTranslationParser
	{
		/// <summary>
		/// This instance variable holds the XML Document that will be parsed.
		/// </summary>
		private Document doc;

		/// <summary>
		/// Default Constructor.
		/// </summary>
		public ENOVTranslationParser()
		{
			doc = null;
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="d"> a well-formed XML Document that will be parsed </param>
		public ENOVTranslationParser(Document d)
		{
			doc = d;
		}

		public virtual bool isDocNull()
		{
			if (doc == null)
				return true;
			else
				return false;
		}

		/// 
		/// <summary>
		/// Gets the root node's name
		/// </summary>
		/// <returns> the root node's name, or <code>null</code> if there is no root node </returns>
		public virtual string getRootName()
		{
			if (doc != null && doc.getDocumentElement() != null)
				return (doc.getDocumentElement().getNodeName());

			return null;
		}

		/// 
		/// <summary>
		/// Gets the parser type
		/// </summary>
		/// <returns> the parser type </returns>
		public virtual string getType()
		{
			if (doc != null && doc.getDocumentElement() != null && doc.getDocumentElement().getAttribute("type") != null)
				return doc.getDocumentElement().getAttribute("type");

			return null;
		}

		/// 
		/// <summary>
		/// Gets the location node's content, the pointer to the file that will be converted.
		/// </summary>
		/// <returns> the location node's content, or <code>null</code> if there is no node </returns>
		public virtual string getLocation()
		{
			return getTextNode("Location");
		}

		/// 
		/// <summary>
		/// Gets the conversion type, which tells whether the source model is an context or assembly.
		/// </summary>
		/// <returns> thre conversion type node's content, <code>null</code> if node not found. </returns>
		public virtual string getConversionType()
		{
			return getTextNode("ConversionType");
		}

		/// 
		/// <summary>
		/// Gets the model node's content, the model type.
		/// </summary>
		/// <returns> the model node's content, or <code>null</code> if there is no node </returns>
		public virtual string getModel()
		{
			return getTextNode("Model");
		}

		/// 
		/// <summary>
		/// Gets the viewer type node's content.
		/// </summary>
		/// <returns> the viewer type as an integer, 3 if there is no node </returns>
		public virtual int getViewerType()
		{
			// An absent ViewerType gives 3. A present but non-numeric value makes parseInt throw
			// NumberFormatException instead of falling back to 3.
			string vType = getTextNode("ViewerType");
			if (vType == null)
			{
				java.lang.System.@out.println("No ViewerType node found. Returning the default value.");
				return 3;
			}
			else
				return java.lang.Integer.parseInt(vType);
		}

		/// 
		/// <summary>
		/// Gets the 3D format node's content.
		/// </summary>
		/// <returns> the 3D format node's content, or null if there is no node. </returns>
		public virtual string getChosen3DFormat()
		{
			// Returns the first Format element whose type attribute equals "3D" exactly, case
			// included.
			return getTextNodeWithAttribute("Format", "type", "3D");
		}

		/// 
		/// <summary>
		/// Gets the 2D format node's content.
		/// </summary>
		/// <returns> the 2D format node's content, or null if there is no node. </returns>
		public virtual string getChosen2DFormat()
		{
			return getTextNodeWithAttribute("Format", "type", "2D");
		}

		/// 
		/// <summary>
		/// Gets the assembly (ASM) format node's content.
		/// </summary>
		/// <returns> the ASM format node's content, or null if there is no node. </returns>
		public virtual string getChosenASMFormat()
		{
			return getTextNodeWithAttribute("Format", "type", "ASM");
		}

		/// 
		/// <summary>
		/// Gets the native node's content.
		/// <p>If the conversion will be made to a single format, this node is true.</p>
		/// </summary>
		/// <returns> <code>true</code> if there is native node with content true, <code>false</code> otherwise </returns>
		public virtual bool isNative()
		{
			return getNodeAsBoolean("Native");
		}

		/// 
		/// <summary>
		/// Gets the "must delete" node's content.
		/// <p>If the input file must be deleted this node is true.</p>
		/// </summary>
		/// <returns> <code>true</code> if there is an mustDelete node with content true, <code>false</code> otherwise </returns>
		public virtual bool isToBeDeleted()
		{
			return getNodeAsBoolean("MustDelete");
		}

		/// 
		/// <summary>
		/// Override of toString()
		/// </summary>
		public override string ToString()
		{
			ByteArrayOutputStream byteArrayOutputStream = new ByteArrayOutputStream();
			XMLWriter xmlwriter = new XMLWriter(byteArrayOutputStream);
			xmlwriter.print(doc);

			return byteArrayOutputStream.ToString();
		}


		/// 
		/// <summary>
		/// Gets the content of the first node with the given name.
		/// </summary>
		/// <param name="nodeName"> the node's name </param>
		/// <returns> The content of the node, <code>null</code> if there is no node with the given name. </returns>
		private string getTextNode(string nodeName)
		{
			// Only the first element with the name is used, anywhere in the tree; its first
			// child's value is returned even if that child is not text.
			if (doc != null)
			{
				NodeList flaglist = doc.getElementsByTagName(nodeName);
				if (flaglist != null && flaglist.getLength() > 0)
				{
					Node f = flaglist.item(0);
					if (f.hasChildNodes())
						return f.getFirstChild().getNodeValue();
				}
			}
			return null;
		}

		/// 
		/// <summary>
		/// Gets the content of the first node with the given name and attribute.
		/// </summary>
		/// <param name="nodeName"> the node's name </param>
		/// <param name="attributeName"> the attribute's name </param>
		/// <param name="attributeValue"> the attribute's value </param>
		/// <returns> The content of the node, <code>null</code> if there is no node with the given name and attribute. </returns>
		private string getTextNodeWithAttribute(string nodeName, string attributeName, string attributeValue)
		{
			if (doc != null)
			{
				NodeList flaglist = doc.getElementsByTagName(nodeName);
				if (flaglist != null && flaglist.getLength() > 0)
				{
					for (int i = 0; i < flaglist.getLength(); i++)
					{
						// The cast is safe because getElementsByTagName returns elements only.
						Element f = (Element) flaglist.item(i);
						// Elements without the attribute or without children are skipped, and the
						// search goes on to later matches.
						if (f.hasAttribute(attributeName) && attributeValue.Equals(f.getAttribute(attributeName)) && f.hasChildNodes())
							return f.getFirstChild().getNodeValue();
					}
				}
			}
			return null;
		}

		/// 
		/// <summary>
		/// Gets the boolean equivalent of the node's content.
		/// </summary>
		/// <param name="nodeName"> the node's name </param>
		/// <returns> <code>true</code> if the node with the given name is true, false otherwise. </returns>
		private bool getNodeAsBoolean(string nodeName)
		{
			string flag = getTextNode(nodeName);
			if (flag != null)
			{
				// Boolean.valueOf is true only for "true" in any case; "yes", "1" or " true" give
				// false.
				java.lang.Boolean b = java.lang.Boolean.valueOf(flag); // value of: ignoring case
				return b.booleanValue();
			}
			return false;
		}
	}

}

#pragma warning restore 1591
