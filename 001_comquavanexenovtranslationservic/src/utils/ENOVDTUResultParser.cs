/*
 * Parses one result document and answers questions about it; the constructor sets the document
 * once, and every reader returns null when it is missing. Text that is not XML, or the no-argument
 * constructor, leaves it null, and isDocNull reports this. The type reader uses the root's "type"
 * attribute, and getErrorType returns the same value. The sheet readers collect every Sheet
 * element, in document order, with its name and its Base64-decoded content. The other readers take
 * the text of the first Master, UtilityName or ErrorCode element.
 */
#pragma warning disable 1591

namespace com.quavanex.enovtranslationservices.utils
{
	using CATBase64Utils = com.quavanex.catjsystem.catjsysso.CATBase64Utils;
	using XMLReader = com.quavanex.xmlparser.xmlutils.XMLReader;
	using Document = org.w3c.dom.Document;
	using Element = org.w3c.dom.Element;
	using Node = org.w3c.dom.Node;
	using NodeList = org.w3c.dom.NodeList;
	using Hashtable = java.util.Hashtable;

	/// 
	/// <summary>
	/// <p>This class manages the data coming from a conversion utility.</p>
	/// </summary>
	public class ENOVDTUResultParser
	{
		/// <summary>
		/// Same value as the DOM text node type, so getMaster and getUtilityName accept only a
		/// first child that is text.
		/// </summary>
		private const short TEXT_NODE = 3;

		private Document doc;

		/// <summary>
		/// The document stays null, so every reader returns null.
		/// </summary>
		public ENOVDTUResultParser()
		{
		}

		/// <summary>
		/// Parses a result document; text that is not XML leaves the document null.
		/// </summary>
		public ENOVDTUResultParser(string xml)
		{
			try
			{
				XMLReader reader = new XMLReader();
				reader.parse(new org.xml.sax.InputSource(new java.io.StringReader(xml)));
				doc = reader.getDocument();
			}
			catch (java.io.IOException)
			{
				doc = null;
			}
			catch (org.xml.sax.SAXException)
			{
				doc = null;
			}
		}

		public virtual string getType()
		{
			if (doc == null)
				return null;
			Element root = doc.getDocumentElement();
			if (root == null)
				return null;
			return root.getAttribute("type");
		}

		public virtual bool isDocNull()
		{
			if (doc == null)
				return true;
			else
				return false;
		}

		public virtual string[] getSheetsNames()
		{
			if (doc == null)
				return null;
			NodeList sheetsList = doc.getElementsByTagName("Sheet");
			if (sheetsList == null || sheetsList.getLength() == 0)
				return null;
			// The array has one slot for each Sheet element; a slot whose item is null stays null,
			// so the result can have null entries.
			string[] s = new string[sheetsList.getLength()];
			for (int i = 0; i < s.Length; i++)
			{
				Element elm = (Element) sheetsList.item(i);
				if (elm == null)
					continue;
				s[i] = elm.getAttribute("name");
			}
			return s;
		}

		public virtual string getMaster()
		{
			if (doc == null)
				return null;
			NodeList nodes = doc.getElementsByTagName("Master");
			if (nodes == null || nodes.getLength() == 0)
				return null;
			Node master = nodes.item(0);
			// A Master whose first child is not text, such as a nested element, gives null rather
			// than its content.
			if (master == null || !master.hasChildNodes() || master.getFirstChild().getNodeType() != TEXT_NODE)
				return null;
			return master.getFirstChild().getNodeValue();
		}

		public virtual Hashtable getSheetsData()
		{
			if (doc == null)
				return null;
			NodeList sheetsList = doc.getElementsByTagName("Sheet");
			if (sheetsList == null || sheetsList.getLength() == 0)
				return null;
			int length = sheetsList.getLength();
			Hashtable h = new Hashtable(length);
			for (int i = 0; i < length; i++)
			{
				Element currSheet = (Element) sheetsList.item(i);
				// A Sheet with no child nodes is skipped and does not appear in the table.
				if (currSheet == null || !currSheet.hasChildNodes() || currSheet.getAttribute("name") == null)
					continue;
				// Only the first child's value is decoded; if two sheets share a name, the later
				// one replaces the earlier in the table.
				sbyte[] sheetBytes = CATBase64Utils.decode(currSheet.getFirstChild().getNodeValue());
				h.put(currSheet.getAttribute("name"), sheetBytes);
			}
			return h;
		}

		/// <summary>
		/// A synonym for getType() (used for methods like ENOVDTUErrorManager.getError(String))
		/// </summary>
		public virtual string getErrorType()
		{
			return getType();
		}

		public virtual string getUtilityName()
		{
			if (doc == null)
				return null;
			NodeList nameList = doc.getElementsByTagName("UtilityName");
			if (nameList == null || nameList.getLength() == 0)
				return null;
			Node theName = nameList.item(0).getFirstChild();
			if (theName == null || theName.getNodeType() != TEXT_NODE)
				return null;
			return theName.getNodeValue();
		}

		public virtual string getErrorCode()
		{
			if (doc == null)
				return null;
			NodeList nameList = doc.getElementsByTagName("ErrorCode");
			if (nameList == null || nameList.getLength() == 0)
				return null;
			// Unlike getUtilityName, this takes the first child's value without checking that it
			// is a text node.
			Node theCode = nameList.item(0).getFirstChild();
			if (theCode == null)
				return null;
			return theCode.getNodeValue();
		}
	}

}

#pragma warning restore 1591
