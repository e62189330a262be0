#pragma warning disable 1591

namespace com.quavanex.enovtranslationservices.utils
{
	using CATBase64Utils = com.quavanex.catjsystem.catjsysso.CATBase64Utils;
	using XMLServices = com.quavanex.xmlparser.xmlutils.XMLServices;
	using XMLWriter = com.quavanex.xmlparser.xmlutils.XMLWriter;
	using Document = org.w3c.dom.Document;
	using Element = org.w3c.dom.Element;
	using Text = org.w3c.dom.Text;
	using Hashtable = java.util.Hashtable;
	using Enumeration = java.util.Enumeration;
	using ByteArrayOutputStream = java.io.ByteArrayOutputStream;
	using StringImpl = com.ms.vjsharp.lang.StringImpl;

	/// 
	/// <summary>
	/// <p>This class builds the XML file for the conversion utilities.</p>
	/// </summary>
	/// <seealso cref="ENOVDTUResultParser"/>
	public class ENOVDTUXMLBuilder
	{
		private Document doc;
		private Element root;

		/// <summary>
		/// Default constructor
		/// <p>The constructor creates a new document and a node <code>"DTU"</code>,
		/// child of the document. Then it sets the attribute of the DTU node.</p>
		/// </summary>
		public ENOVDTUXMLBuilder()
		{
			// Every builder starts with the root element already added, so isEmpty is false for
			// any builder built by this constructor.
			XMLServices xmlServices = new XMLServices();
			doc = xmlServices.createDocumentImpl();
			root = doc.createElement("DTU");
			// The root type is fixed; every document from this builder declares itself a
			// tessellation request.
			root.setAttribute("type", "Tessellation request");
			doc.appendChild(root);
		}

		/// 
		/// <summary>
		/// Adds a binary data node in the xml file.
		/// <p>It first encodes the data in Base64 and then creates a node with the given name.</p>
		/// </summary>
		/// <param name="nodeName"> the node name </param>
		/// <param name="data"> the data to be inserted in the node </param>
		public virtual void addBinaryData(string nodeName, sbyte[] data)
		{
			// Base64 keeps binary data valid as XML text. createString turns the encoder's result
			// into a .NET string before it goes into the text node.
			addNode(nodeName, CATBase64Utils.encode(data));
		}

		/// <summary>
		/// Adds the "command" node to the xml file
		/// </summary>
		/// <param name="type"> the type of the command </param>
		public virtual void addCommand(string type)
		{
			// Each call appends another Command element; nothing prevents more than one.
			Element element = doc.createElement("Command");
			element.setAttribute("type", type);
			root.appendChild(element);
		}


		/// 
		/// <summary>
		/// Creates a node with a text child in the document
		/// </summary>
		/// <param name="nodeName"> the node name </param>
		/// <param name="textValue"> the text to be inserted </param>
		public virtual void addNode(string nodeName, string textValue)
		{
			// Elements are appended under the root in call order, so the order of add calls sets
			// the document order.
			Element element = doc.createElement(nodeName);

			// A null or empty text gives an empty element, not one with an empty text child.
			if (textValue != null && textValue.Length > 0)
			{
				Text value = doc.createTextNode(textValue);
				element.appendChild(value);
			}
			root.appendChild(element);
		}

		/// <summary>
		/// Adds a node in the document with an attribute, which has name and value.
		/// </summary>
		/// <param name="nodeName"> the node name </param>
		/// <param name="textNodeValue"> the textnode value </param>
		/// <param name="attributeName"> the attribute name </param>
		/// <param name="attributeValue"> the attribute value </param>
		public virtual void addNodeWithAttribute(string nodeName, string textNodeValue, string attributeName, string attributeValue)
		{
			Element element = doc.createElement(nodeName);

			// The attribute is set only when both its name and value are non-empty; otherwise it
			// is dropped without notice.
			if (attributeName != null && attributeName.Length > 0 && attributeValue != null && attributeValue.Length > 0)
				element.setAttribute(attributeName, attributeValue);
			// Unlike addNode, an empty string still makes a text child here; only null skips it.
			if (textNodeValue != null)
			{
				Text value = doc.createTextNode(textNodeValue);
				element.appendChild(value);
			}
			root.appendChild(element);
		}

		/// 
		/// <summary>
		/// Adds the "Parameters" node with some pairs in the hashtable.
		/// </summary>
		/// <param name="params"> the parameters pairs with the first element the parameters' names and the
		/// second their content </param>
		public virtual void addParameters(Hashtable @params)
		{
			Element paramsNode = doc.createElement("Parameters");

			// Hashtable key order is not defined, so the order of Parameter elements cannot be
			// relied on. Keys and values must be strings or the casts throw.
			Enumeration pairs = @params.keys();
			while (pairs.hasMoreElements())
			{
				string paramName = (string) pairs.nextElement();
				string content = (string) @params.get(paramName);
				Element elm = doc.createElement("Parameter");
				// A parameter with an empty name is written with no name attribute, and its value
				// is still kept.
				if (paramName.Length > 0)
					elm.setAttribute("name", paramName);
				Text value = doc.createTextNode(content);
				elm.appendChild(value);
				paramsNode.appendChild(elm);
			}
			root.appendChild(paramsNode);
		}

		/// 
		/// <summary>
		/// Checks if the builder's document is empty
		/// </summary>
		/// <returns> <code>true</code> if is empty, <code>false</code> otherwise </returns>
		public virtual bool isEmpty()
		{
			if (doc.getDocumentElement() == null)
				return true;
			return false;
		}

		/// <summary>
		/// Override of <code>toString()</code> function
		/// </summary>
		public override string ToString()
		{
			// The bytes are turned into a string with the platform default encoding, so non-ASCII
			// content may differ from what getBytes returns.
			ByteArrayOutputStream byteArrayOutputStream = new ByteArrayOutputStream();
			XMLWriter xmlwriter = new XMLWriter(byteArrayOutputStream);
			xmlwriter.print(doc);

			return byteArrayOutputStream.ToString();
		}

		public virtual sbyte[] getBytes()
		{
			ByteArrayOutputStream byteArrayOutputStream = new ByteArrayOutputStream();
			XMLWriter xmlwriter = new XMLWriter(byteArrayOutputStream);
			xmlwriter.print(doc);

			return byteArrayOutputStream.toByteArray();
		}
	}

}

#pragma warning restore 1591
