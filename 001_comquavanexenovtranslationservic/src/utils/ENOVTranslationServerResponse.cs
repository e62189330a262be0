#pragma warning disable 1591

namespace com.quavanex.enovtranslationservices.utils
{
	using XMLReader = com.quavanex.xmlparser.xmlutils.XMLReader;
	using XMLWriter = com.quavanex.xmlparser.xmlutils.XMLWriter;
	using ByteArrayOutputStream = java.io.ByteArrayOutputStream;
	using Hashtable = java.util.Hashtable;
	using Enumeration = java.util.Enumeration;
	using Document = org.w3c.dom.Document;
	using Element = org.w3c.dom.Element;
	using NodeList = org.w3c.dom.NodeList;
	using Text = org.w3c.dom.Text;

	/// 
	/// <summary>
	/// <p>This class defines the Translation Service response and defines methods to insert content.</p>
	/// </summary>
	public class ENOVTranslationServerResponse
	{
		/// <summary>
		/// The document that is built.
		/// </summary>
		private Document doc;

		/// <summary>
		/// The root node, child of the document.
		/// </summary>
		private Element root;

		/// 
		/// <summary>
		/// The error string that corresponds to an invalid request.
		/// </summary>
		public static string ERROR_BAD_REQUEST = "ERROR_BAD_REQUEST";

		public static string ERROR_UNKNOWN_REQUEST = "ERROR_UNKNOWN_REQUEST";
		public static string ERROR_EMPTY_REQUEST = "ERROR_EMPTY_REQUEST";
		public static string ERROR_NO_POST_REQUEST = "ERROR_NO_POST_REQUEST";
		public static string ERROR_INVALID_UID = "ERROR_INVALID_UID";
		public static string ERROR_BAD_XML = "ERROR_BAD_XML";
		public static string ERROR_NOTHING_TO_SEND = "ERROR_NOTHING_TO_SEND";
		public static string ERROR_NO_MODEL_NAME = "ERROR_NO_MODEL_NAME";
		public static string ERROR_NO_MODEL_EXTENSION = "ERROR_NO_MODEL_EXTENSION";

		public static string ERROR_INTERNAL = "ERROR_INTERNAL";
		public static string ERROR_CANNOT_CREATE_FILE = "ERROR_CANNOT_CREATE_FILE";
		public static string ERROR_NO_TESSELLATION_UID = "ERROR_NO_TESSELLATION_UID";
		public static string ERROR_FILE_NOT_FOUND = "ERROR_FILE_NOT_FOUND";
		public static string ERROR_NO_DATA_TO_TESSELLATE = "ERROR_NO_DATA_TO_TESSELLATE";
		public static string ERROR_NO_DTU = "ERROR_NO_DTU";
		public static string ERROR_NO_DTU_MATCH_SOURCE = "ERROR_NO_DTU_MATCH_SOURCE";
		public static string ERROR_NO_DTU_MATCH_OS = "ERROR_NO_DTU_MATCH_OS";
		public static string ERROR_NO_DTU_MATCH_FORMAT_OS = "ERROR_NO_DTU_MATCH_FORMAT_OS";
		public static string ERROR_DIFFERENT_OS_REQS = "ERROR_DIFFERENT_OS_REQS";
		public static string ERROR_TESSELLATION_FAILED_WITH_CODE = "ERROR_TESSELLATION_FAILED_WITH_CODE";
		public static string ERROR_TESSELLATION_FAILED_NO_CODE = "ERROR_TESSELLATION_FAILED_NO_CODE";
		public static string ERROR_TESSELLATION_NULL = "ERROR_TESSELLATION_NULL";
		public static string ERROR_TESSELLATION_EMPTY = "ERROR_TESSELLATION_EMPTY";
		public static string ERROR_TESSELLATION_IO = "ERROR_TESSELLATION_IO";
		public static string ERROR_TESSELLATION_DECODING = "ERROR_TESSELLATION_DECODING";
		public static string ERROR_TESSELLATION_NO_SHEET = "ERROR_TESSELLATION_NO_SHEET";
		public static string ERROR_TESSELLATION_TIMEOUT = "ERROR_TESSELLATION_TIMEOUT";
		public static string ERROR_NO_DTU_MULTICAD = "ERROR_NO_DTU_MULTICAD";

		public static string ERROR_DOWNLOAD_FAILED = "ERROR_DOWNLOAD_FAILED";
		public static string ERROR_NO_DOWNLOAD_URL = "ERROR_NO_DOWNLOAD_URL";
		public static string ERROR_NO_TEMP_DIR = "ERROR_NO_TEMP_DIR";

		public static string ERROR_TESSELLATION_FAILED_NO_CONNECTION = "ERROR_TESSELLATION_FAILED_NO_CONNECTION";
		public static string ERROR_TESSELLATION_FAILED_NO_CONNECTION_UTILITY = "ERROR_TESSELLATION_FAILED_NO_CONNECTION_UTILITY";


		public static string ERROR_UNKNOWN_DEFINITION_TYPE = "ERROR_UNKNOWN_DEFINITION_TYPE";
		
		/// 
		/// <summary>
		/// The constructor.
		/// </summary>
		public ENOVTranslationServerResponse()
		{
			XMLReader xmlReader = new XMLReader();
			doc = xmlReader.newDocument();

			// Every response starts with a Translate root of type response, so isEmpty is false
			// after this constructor.
			root = doc.createElement("Translate");
			root.setAttribute("type", "response");
			doc.appendChild(root);
		}

		/// 
		/// <summary>
		/// Creates a node of type error
		/// </summary>
		/// <param name="errorCode"> the error code to be inserted in the xml </param>
		/// <param name="additionalInfo"> aditional information to be appended to 
		/// the error node (optional). </param>
		public virtual void addError(string errorCode, string additionalInfo)
		{
			// An error Data element is appended even when errorCode is null; it then has no
			// ErrorCode child.
			Element element = doc.createElement("Data");
			element.setAttribute("status", "error");

			if (errorCode != null)
			{
				Element eNode = doc.createElement("ErrorCode");
				Text t = doc.createTextNode(errorCode);
				eNode.appendChild(t);
				// Info is written only for text that is not blank, and it goes before ErrorCode in
				// the Data element.
				if (additionalInfo != null && additionalInfo.Trim().Length > 0)
				{
					Element eAddNode = doc.createElement("Info");
					Text tAdd = doc.createTextNode(additionalInfo);
					eAddNode.appendChild(tAdd);
					element.appendChild(eAddNode);
				}
				element.appendChild(eNode);
			}
			root.appendChild(element);
		}

		/// 
		/// <summary>
		/// Creates a node of type error
		/// </summary>
		/// <param name="errorCode"> the error code to be inserted in the xml </param>
		public virtual void addError(string errorCode)
		{
			addError(errorCode, null);
		}

		/// <summary>
		/// Creates a URL node
		/// </summary>
		/// <param name="URL"> the URL </param>
		public virtual void addURL(string URL)
		{
			Element element = doc.createElement("Data");
			element.setAttribute("status", "URL");

			if (URL != null)
			{
				Text txt = doc.createTextNode(URL);
				element.appendChild(txt);
			}
			root.appendChild(element);
		}

		/// 
		/// <summary>
		/// Creates a message node.
		/// </summary>
		/// <param name="message"> the message to be included </param>
		public virtual void addData(string message)
		{
			Element element = doc.createElement("Data");
			element.setAttribute("status", "OK");
			element.setAttribute("type", "single");

			if (message != null)
			{
				Text msg = doc.createTextNode(message);
				element.appendChild(msg);
			}
			root.appendChild(element);
		}

		/// 
		/// <summary>
		/// Creates a multisheet data node.
		/// </summary>
		/// <param name="sheets"> the sheets' data </param>
		/// <param name="masterSheet"> the master sheet name </param>
		public virtual void addMultiSheet(Hashtable sheets, string masterSheet)
		{
			// Null or empty sheets add nothing at all, masterSheet included, so hasAnyMessage
			// stays unchanged.
			if (sheets == null || sheets.size() == 0)
				return;
			Element element = doc.createElement("Data");
			element.setAttribute("status", "OK");
			element.setAttribute("type", "multisheet");
			if (masterSheet != null)
			{
				Element masterNode = doc.createElement("MasterSheet");
				element.appendChild(masterNode);
				Text txt = doc.createTextNode(masterSheet);
				masterNode.appendChild(txt);
			}
			Enumeration keys = sheets.keys();
			while (keys.hasMoreElements())
			{
				// Values must already be strings, such as encoded sheet data; a raw byte array
				// here throws on the cast. Sheet order follows Hashtable key order, which is not
				// defined.
				string sheetName = (string) keys.nextElement();
				Element sheet = doc.createElement("Sheet");
				sheet.setAttribute("name", sheetName);
				element.appendChild(sheet);
				Text txt = doc.createTextNode((string) sheets.get(sheetName));
				sheet.appendChild(txt);
			}
			root.appendChild(element);
		}

		/// 
		/// <summary>
		/// Sets the must delete node.
		/// </summary>
		/// <param name="mustDelete"> the file must be deleted </param>
		public virtual void addMustDelete(bool mustDelete)
		{
			Element mustDeleteNode = doc.createElement("MustDelete");
			java.lang.Boolean b = new java.lang.Boolean(mustDelete);
			// Writes "true" or "false" in lowercase, which a reader using Boolean.valueOf reads
			// back correctly.
			Text txt = doc.createTextNode(b.ToString());
			mustDeleteNode.appendChild(txt);
			root.appendChild(mustDeleteNode);
		}

		/// 
		/// <summary>
		/// Sets the Conversion Type
		/// </summary>
		/// <param name="conversionType"> the conversion type </param>
		public virtual void addConversionType(string conversionType)
		{
			Element convNode = doc.createElement("ConversionType");
			// A null conversionType is passed straight to createTextNode with no check, unlike
			// addData and addURL.
			Text txt = doc.createTextNode(conversionType);
			convNode.appendChild(txt);
			root.appendChild(convNode);
		}

		/// 
		/// <summary>
		/// Sets the matrix to be returned
		/// </summary>
		/// <param name="matrix"> the string containing the matrix </param>
		public virtual void addMatrix(string matrix)
		{
			Element matrixNode = doc.createElement("Matrix");
			Text txt = doc.createTextNode(matrix);
			matrixNode.appendChild(txt);
			root.appendChild(matrixNode);
		}

		/// 
		/// <summary>
		/// Sets the isASM node
		/// </summary>
		/// <param name="isASM"> true if the conversion concerns an assembly, false otherwise </param>
		public virtual void addIsASM(bool isASM)
		{
			Element asmNode = doc.createElement("IsAssembly");
			java.lang.Boolean b = new java.lang.Boolean(isASM);
			Text txt = doc.createTextNode(b.ToString());
			asmNode.appendChild(txt);
			root.appendChild(asmNode);
		}

		public virtual bool hasAnyMessage()
		{
			// Only Data elements count; MustDelete, Matrix and similar nodes alone do not make a
			// message.
			NodeList dataNodes = root.getElementsByTagName("Data");
			if (dataNodes == null || dataNodes.getLength() == 0)
				return false;
			else
				return true;
		}

		/// 
		/// <summary>
		/// Checks if the response's document is empty
		/// </summary>
		/// <returns> <code>true</code> if is empty </returns>
		public virtual bool isEmpty()
		{
			if (doc.getDocumentElement() == null)
				return true;
			return false;
		}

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
	}
}

#pragma warning restore 1591
