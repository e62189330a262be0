/*
 * Carries out one SOAP 1.1 call. invoke builds a DOM envelope from the method name, its namespace
 * and a Hashtable of parameters, writes the envelope as XML text, and passes it to a new
 * ServerConnector. The connector posts it and parses the reply into a SOAPResponse, whose value is
 * returned. createPayloadXML and createValueElement build the tree and type each value with
 * xsi:type, while marshal, marshalNode and escape turn the tree into text by hand. Every call uses
 * a fresh document and connector; only the server URL and object name stay on the instance between
 * calls.
 */
using System;

namespace com.jalvovan.client.api.embeddedscripts.soap
{
	
	/// <summary>
	/// Title: SOAP Call
	/// </summary>
	public partial class SOAPCall : com.jalvovan.client.api.embeddedscripts.soap.ISOAPCall
	{
		/// <summary>
		/// One trace monitor is shared by all instances; invoke logs its arguments through it.
		/// </summary>
		private static com.quavanex.catjsystem.catjsymonitor.CATIMonitor _trace = com.quavanex.catjsystem.catjsymonitor.CATMonitorServices.createTrace("JalvoVan/EmbeddedScripts");
		private System.String targetObjectURI;
		private System.String methodName;
		private java.net.URL serverURL;
		private System.String serverObjectName;
		private System.String UploadURL;
		
		/// <summary>
		/// Initializes a new SOAPCall.
		/// </summary>
		/// <param name="UploadURL">The upload URL.</param>
		public SOAPCall(System.String UploadURL)
		{
			targetObjectURI = null;
			methodName = null;
			serverURL = null;
			serverObjectName = null;
			this.UploadURL = UploadURL;
		}
		
		/// <summary>
		/// Call a method on the given server object.
		/// </summary>
		/// <param name="serverURL">The server URL to invoke the method on.</param>
		/// <param name="serverObjectName">The server object name.</param>
		/// <param name="methodName">The method to invoke.</param>
		/// <param name="methodNameNSURI">The namespace URI of the method.</param>
		/// <param name="params">The method parameters.</param>
		public virtual System.Object invoke(java.net.URL serverURL, System.String serverObjectName, System.String methodName, System.String methodNameNSURI, java.util.Hashtable @params)
		{
			
			SOAPCall _this = this;
			// Arguments are written to the trace only while the monitor reports tracing for this
			// flag.
			if (_trace.isTracing(0x00000001))
				_trace.traceText("serverURL = " + serverURL + "\nserverObjectName = " + serverObjectName + "\nmethodName = " + methodName + "\nmethodNameNSURI = " + methodNameNSURI + "\nparams = " + @params);
			
			// Stored on the instance, so each call overwrites them; the request itself is built
			// from the arguments.
			this.serverURL = serverURL;
			this.serverObjectName = serverObjectName;
			
			org.w3c.dom.Document payload_envelope = _this.createPayloadXML(methodName, methodNameNSURI, @params);
			System.String requestField = _this.marshal(payload_envelope);
			// A fresh connector per call keeps request and response text from being shared between
			// calls.
			ServerConnector conn = new ServerConnector();
			conn.setRequestContent(requestField);
			
			// postSOAPRequest throws SOAPException for a fault reply or a non-200 status, so
			// reaching the next line means a parsed result.
			SOAPResponse resp = conn.postSOAPRequest(serverObjectName, serverURL, methodName);
			return resp.getValue();
		}
		
		/// <summary>
		/// Builds the SOAP 1.1 envelope: the method element (prefix STES, in the method's namespace)
		/// in the body, holding one typed element per parameter.
		/// </summary>
		private org.w3c.dom.Document createPayloadXML(System.String methodName, System.String nsURI, java.util.Hashtable @params)
		{
			org.w3c.dom.Document doc = new com.quavanex.xmlparser.xmlutils.XMLReader().newDocument();
			org.w3c.dom.Element envelope = doc.createElementNS(SOAPConstants.NS_URI_SOAP_ENV, SOAPConstants.NS_PRE_SOAP_ENV + ":" + SOAPConstants.ELEM_ENVELOPE);
			// marshalNode writes no namespace declarations of its own, so these explicit xmlns
			// attributes are what bind the SOAP-ENV, SOAP-ENC, xsi, xsd and sof prefixes in the
			// output text.
			envelope.setAttributeNS(SOAPConstants.NS_URI_XMLNS, SOAPConstants.NS_PRE_XMLNS + ":" + SOAPConstants.NS_PRE_SOAP_ENV, SOAPConstants.NS_URI_SOAP_ENV);
			envelope.setAttributeNS(SOAPConstants.NS_URI_XMLNS, SOAPConstants.NS_PRE_XMLNS + ":" + SOAPConstants.NS_PRE_SOAP_ENC, SOAPConstants.NS_URI_SOAP_ENC);
			envelope.setAttributeNS(SOAPConstants.NS_URI_XMLNS, SOAPConstants.NS_PRE_XMLNS + ":" + SOAPConstants.NS_PRE_SCHEMA_XSI, SOAPConstants.NS_URI_SCHEMA_XSI);
			envelope.setAttributeNS(SOAPConstants.NS_URI_XMLNS, SOAPConstants.NS_PRE_XMLNS + ":" + SOAPConstants.NS_PRE_SCHEMA_XSD, SOAPConstants.NS_URI_SCHEMA_XSD);
			envelope.setAttributeNS(SOAPConstants.NS_URI_XMLNS, SOAPConstants.NS_PRE_XMLNS + ":" + SOAPConstants.NS_PRE_SOF, SOAPConstants.NS_URI_SOF);
			envelope.setAttributeNS(SOAPConstants.NS_URI_SOAP_ENV, SOAPConstants.NS_PRE_SOAP_ENV + ":" + SOAPConstants.ATTR_ENCODING_STYLE, SOAPConstants.NS_URI_SOAP_ENC);
			doc.appendChild(envelope);
			
			org.w3c.dom.Element body = doc.createElementNS(SOAPConstants.NS_URI_SOAP_ENV, SOAPConstants.NS_PRE_SOAP_ENV + ":" + SOAPConstants.ELEM_BODY);
			envelope.appendChild(body);
			org.w3c.dom.Element method = doc.createElementNS(nsURI, SOAPConstants.NS_PRE_SMLETS + ":" + methodName);
			// The STES prefix is bound the same way, declared on the method element with the
			// caller's namespace.
			method.setAttributeNS(SOAPConstants.NS_URI_XMLNS, SOAPConstants.NS_PRE_XMLNS + ":" + SOAPConstants.NS_PRE_SMLETS, nsURI);
			body.appendChild(method);
			
			// Hashtable keys come back in no set order, so parameter elements may appear in any
			// order; each key must be a String for the cast below.
			java.util.Enumeration names = @params.keys();
			while (names.hasMoreElements())
			{
				System.String name = (System.String) names.nextElement();
				method.appendChild(createValueElement(doc, name, @params.get(name)));
			}
			return doc;
		}
		
		/// <summary>
		/// One parameter as an element typed with xsi:type; a Parameter[] becomes a SOAP-ENC array
		/// of items with a Name and a Value. Null is sent as xsi:nil.
		/// </summary>
		private org.w3c.dom.Element createValueElement(org.w3c.dom.Document doc, System.String name, System.Object value)
		{
			org.w3c.dom.Element element = doc.createElement(name);
			if (value == null)
			{
				element.setAttributeNS(SOAPConstants.NS_URI_SCHEMA_XSI, SOAPConstants.NS_PRE_SCHEMA_XSI + ":nil", SOAPConstants.ATTRVAL_TRUE);
				return element;
			}
			if (value is Parameter[])
			{
				Parameter[] parameters = (Parameter[]) value;
				element.setAttributeNS(SOAPConstants.NS_URI_SCHEMA_XSI, SOAPConstants.NS_PRE_SCHEMA_XSI + ":" + SOAPConstants.ATTR_TYPE, SOAPConstants.NS_PRE_SOAP_ENC + ":Array");
				// arrayType carries the count, so three parameters give STES:Parameter[3].
				element.setAttributeNS(SOAPConstants.NS_URI_SOAP_ENC, SOAPConstants.NS_PRE_SOAP_ENC + ":" + SOAPConstants.ATTR_ARRAY_TYPE, SOAPConstants.NS_PRE_SMLETS + ":Parameter[" + parameters.Length + "]");
				for (int i = 0; i < parameters.Length; i++)
				{
					org.w3c.dom.Element item = doc.createElement("item");
					// Name and Value recurse, so either may be null, sent as xsi:nil, or another
					// Parameter array.
					item.appendChild(createValueElement(doc, "Name", parameters[i].getName()));
					item.appendChild(createValueElement(doc, "Value", parameters[i].getValue()));
					element.appendChild(item);
				}
				return element;
			}
			// A value that matches none of the branches below, such as a String, keeps xsd:string
			// and its ToString() text.
			System.String type = "xsd:string";
			System.String text = value.ToString();
			if (value is java.lang.Boolean)
				type = "xsd:boolean";
			else if (value is java.lang.Integer)
				type = "xsd:int";
			else if (value is java.lang.Short)
				type = "xsd:short";
			else if (value is java.lang.Byte)
				type = "xsd:byte";
			else if (value is java.lang.Long)
				type = "xsd:long";
			else if (value is java.lang.Float)
				type = "xsd:float";
			else if (value is java.lang.Double)
				type = "xsd:double";
			else if (value is java.sql.Date)
			{
				// java.sql.Date and java.sql.Time both extend java.util.Date, so these two
				// branches must stay ahead of the java.util.Date branch or those values would be
				// sent as xsd:dateTime.
				type = "xsd:date";
				text = DateTimeUtils.dateToISO8601String((java.util.Date) value);
			}
			else if (value is java.sql.Time)
			{
				type = "xsd:time";
				text = DateTimeUtils.timeToISO8601String((java.util.Date) value);
			}
			else if (value is java.util.Date)
			{
				type = "xsd:dateTime";
				text = DateTimeUtils.timeStampToISO8601String((java.util.Date) value);
			}
			element.setAttributeNS(SOAPConstants.NS_URI_SCHEMA_XSI, SOAPConstants.NS_PRE_SCHEMA_XSI + ":" + SOAPConstants.ATTR_TYPE, type);
			element.appendChild(doc.createTextNode(text));
			return element;
		}
		
		/// <summary>
		/// Writes the document as XML text (UTF-8 declaration, elements, attributes and escaped text).
		/// </summary>
		private System.String marshal(org.w3c.dom.Document doc)
		{
			java.lang.StringBuffer buf = new java.lang.StringBuffer("<?xml version=\"1.0\" encoding=\"UTF-8\"?>");
			marshalNode(doc.getDocumentElement(), buf);
			return buf.ToString();
		}
		
		private void marshalNode(org.w3c.dom.Node node, java.lang.StringBuffer buf)
		{
			if (node.getNodeType() == org.w3c.dom.Node.TEXT_NODE)
			{
				buf.append(escape(node.getNodeValue(), false));
				return;
			}
			// Node type 1 is an element; comments and other node kinds are dropped.
			if (node.getNodeType() != 1)
				return;
			buf.append("<").append(node.getNodeName());
			org.w3c.dom.NamedNodeMap atts = node.getAttributes();
			// Attributes are written in the order the NamedNodeMap lists them, each value quoted
			// and escaped.
			for (int i = 0; i < atts.getLength(); i++)
				buf.append(" ").append(atts.item(i).getNodeName()).append("=\"").append(escape(atts.item(i).getNodeValue(), true)).append("\"");
			// A childless element, such as a nil parameter, is written in self-closing form.
			if (!node.hasChildNodes())
			{
				buf.append("/>");
				return;
			}
			buf.append(">");
			org.w3c.dom.NodeList children = node.getChildNodes();
			for (int i = 0; i < children.getLength(); i++)
				marshalNode(children.item(i), buf);
			buf.append("</").append(node.getNodeName()).append(">");
		}
		
		private static System.String escape(System.String text, bool attribute)
		{
			// Ampersands are replaced first; if they were replaced later, the ampersand of &lt;
			// would be escaped again, turning a<b into a&amp;lt;b instead of a&lt;b.
			text = text.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;");
			// Double quotes need escaping only in attribute values, which marshalNode wraps in
			// double quotes.
			if (attribute)
				text = text.Replace("\"", "&quot;");
			// A carriage return becomes &#13; because an XML parser would otherwise normalize it
			// to a line feed.
			return text.Replace("\r", "&#13;");
		}
		
		private System.String getFileName(System.String fullFileName)
		{
			java.io.File file = new java.io.File(fullFileName);
			
			// Returns only the last path element, without directories.
			return file.getName();
		}
	}
}
