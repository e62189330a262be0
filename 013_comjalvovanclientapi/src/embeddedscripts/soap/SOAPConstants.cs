using System;

namespace com.jalvovan.client.api.embeddedscripts.soap
{
	
	/// <summary>
	/// <p>Title: Definition Layer </p>
	/// <p>Description: SOAP constants. </p>
	/// </summary>
	public class SOAPConstants
	{
		
		/// <summary>
		/// The HTTP SOAP version.
		/// </summary>
		public const System.String HTTP_VERSION = "1.0";
		
		/// <summary>
		/// The post method.
		/// </summary>
		public const System.String HTTP_POST = "POST";
		
		/// <summary>
		/// The 'Host' header.
		/// </summary>
		public const System.String HEADER_HOST = "Host";
		
		/// <summary>
		/// The 'Content-Type' header.
		/// </summary>
		public const System.String HEADER_CONTENT_TYPE = "Content-Type";
		
		/// <summary>
		/// The 'Content-Length' header.
		/// </summary>
		public const System.String HEADER_CONTENT_LENGTH = "Content-Length";
		
		/// <summary>
		/// The 'Soap Action' header.
		/// </summary>
		public const System.String SOAP_ACTION = "SOAPAction";
		
		/// <summary>
		/// The xmlns namespace prefix.
		/// </summary>
		public const System.String NS_PRE_XMLNS = "xmlns";
		
		/// <summary>
		/// The SOAP namespace prefix.
		/// </summary>
		public const System.String NS_PRE_SOAP = "SOAP";
		
		/// <summary>
		/// The SOAP envelope namespace prefix.
		/// </summary>
		public static readonly System.String NS_PRE_SOAP_ENV = "SOAP-ENV";
		
		/// <summary>
		/// The SOAP encoding namespace prefix.
		/// </summary>
		public static readonly System.String NS_PRE_SOAP_ENC = "SOAP-ENC";
		
		/// <summary>
		/// The XSI namespace prefix.
		/// </summary>
		public const System.String NS_PRE_SCHEMA_XSI = "xsi";
		
		/// <summary>
		/// The XSD namespace prefix.
		/// </summary>
		public const System.String NS_PRE_SCHEMA_XSD = "xsd";
		
		/// <summary>
		/// The SOF namespace prefix.
		/// </summary>
		public const System.String NS_PRE_SOF = "sof";
		
		/// <summary>
		/// The smartlets namespace prefix.
		/// </summary>
		public const System.String NS_PRE_SMLETS = "STES";
		
		/// <summary>
		/// The 'Fault' element
		/// </summary>
		public static readonly System.String SOAP_FAULT = NS_PRE_SOAP_ENV + ":" + ELEM_FAULT;
		
		/// <summary>
		/// The XMLNS namespace URI.
		/// </summary>
		public const System.String NS_URI_XMLNS = "http://www.w3.org/2000/xmlns/";
		
		/// <summary>
		/// The SOAP envelope namespace URI.
		/// </summary>
		public const System.String NS_URI_SOAP_ENV = "http://schemas.xmlsoap.org/soap/envelope/";
		
		/// <summary>
		/// The SOAP encoding namespace URI.
		/// </summary>
		public const System.String NS_URI_SOAP_ENC = "http://schemas.xmlsoap.org/soap/encoding/";
		
		/// <summary>
		/// The XSI namespace URI.
		/// </summary>
		public const System.String NS_URI_SCHEMA_XSI = "http://www.w3.org/2001/XMLSchema-instance";
		
		/// <summary>
		/// The XSD namespace URI.
		/// </summary>
		public const System.String NS_URI_SCHEMA_XSD = "http://www.w3.org/2001/XMLSchema";
		
		/// <summary>
		/// The IBM SOAP encoding namespace URI.
		/// </summary>
		public const System.String NS_URI_IBM_SOAP = "http://www.ibm.com/namespaces/ibm-soap";
		
		/// <summary>
		/// The IBM SOAP deployment namespace URI.
		/// </summary>
		public const System.String NS_URI_IBM_DEPLOYMENT = NS_URI_IBM_SOAP + "/deployment";
		
		/// <summary>
		/// The IBM literal XML encoding namespace URI.
		/// </summary>
		public const System.String NS_URI_LITERAL_XML = NS_URI_IBM_SOAP + "/literalxml";
		
		/// <summary>
		/// The IBM BML encoding namespace URI. Note that this URI can change in future versions of the SOAP for Java toolkit.
		/// </summary>
		public const System.String NS_URI_BML_ENC = "http://www.ibm.com/namespaces/bml";
		
		/// <summary>
		/// The IBM XMI encoding namespace URI. Note that this URI can change in future versions of the SOAP for Java toolkit.
		/// </summary>
		public const System.String NS_URI_XMI_ENC = "http://www.ibm.com/namespaces/xmi";
		
		/// <summary>
		///  The SOF namespace URI.
		/// </summary>
		public const System.String NS_URI_SOF = "http://www.jalvovan.com/dev/ns/SOF/2.0";
		
		/// <summary>
		/// Specify the HTTP 'Content-Type' header content type.
		/// </summary>
		public const System.String HEADERVAL_CONTENT_TYPE = "text/xml";
		
		
		/// <summary>
		/// Specify the HTTP 'OK' status code.
		/// </summary>
		public const int HEADERVAL_STATUS_CODE_OK = 200;
		
		/// <summary>
		/// The 'Envelope' element.
		/// </summary>
		public const System.String ELEM_ENVELOPE = "Envelope";
		
		/// <summary>
		/// The 'Body' element.
		/// </summary>
		public const System.String ELEM_BODY = "Body";
		
		/// <summary>
		/// The 'Header' element.
		/// </summary>
		public const System.String ELEM_HEADER = "Header";
		
		/// <summary>
		/// The 'Fault' element.
		/// </summary>
		public const System.String ELEM_FAULT = "Fault";
		
		/// <summary>
		/// The 'Fault' element's 'faultcode' element.
		/// </summary>
		public const System.String ELEM_FAULT_CODE = "faultcode";
		
		/// <summary>
		/// The 'Fault' element's 'faultstring' element.
		/// </summary>
		public const System.String ELEM_FAULT_STRING = "faultstring";
		
		/// <summary>
		/// The 'Fault' element's 'faultactor' element.
		/// </summary>
		public const System.String ELEM_FAULT_ACTOR = "faultactor";
		
		/// <summary>
		/// The 'Fault' element's 'detail' element.
		/// </summary>
		public const System.String ELEM_DETAIL = "detail";
		
		/// <summary>
		/// The 'encodingStyle' attribute.
		/// </summary>
		public const System.String ATTR_ENCODING_STYLE = "encodingStyle";
		
		/// <summary>
		/// The 'mustUnderstand' attribute.
		/// </summary>
		public const System.String ATTR_MUST_UNDERSTAND = "mustUnderstand";
		
		/// <summary>
		/// The 'type' attribute.
		/// </summary>
		public const System.String ATTR_TYPE = "type";
		
		/// <summary>
		/// The 'null' attribute.
		/// </summary>
		public const System.String ATTR_NULL = "null";
		
		/// <summary>
		/// The 'arrayType' attribute.
		/// </summary>
		public const System.String ATTR_ARRAY_TYPE = "arrayType";
		
		/// <summary>
		/// The 'href' attribute.
		/// </summary>
		public const System.String ATTR_REF = "href";
		
		/// <summary>
		/// The 'id' attribute.
		/// </summary>
		public const System.String ATTR_ID = "id";
		
		/// <summary>
		/// The 'true' attribute value.
		/// </summary>
		public const System.String ATTRVAL_TRUE = "true";
		
		/// <summary>
		/// The 'Fault' element's 'VersionMismatch' code value.
		/// </summary>
		public static readonly System.String FAULT_CODE_VERSION_MISMATCH = NS_PRE_SOAP_ENV + ":VersionMismatch";
		
		/// <summary>
		/// The 'Fault' element's 'MustUnderstand' code value.
		/// </summary>
		public static readonly System.String FAULT_CODE_MUST_UNDERSTAND = NS_PRE_SOAP_ENV + ":MustUnderstand";
		
		/// <summary>
		/// The 'Fault' element's 'Client' code value.
		/// </summary>
		public static readonly System.String FAULT_CODE_CLIENT = NS_PRE_SOAP_ENV + ":Client";
		
		/// <summary>
		/// The 'Fault' element's 'Server' code value.
		/// </summary>
		public static readonly System.String FAULT_CODE_SERVER = NS_PRE_SOAP_ENV + ":Server";
		
		/// <summary>
		/// The 'Fault' element's 'Protocol' code value.
		/// </summary>
		public static readonly System.String FAULT_CODE_PROTOCOL = NS_PRE_SOAP_ENV + ":Protocol";
		
		/// <summary>
		/// The 'Fault' element's 'VersionMismatch' error message value.
		/// </summary>
		public static readonly System.String ERR_MSG_VERSION_MISMATCH = "SOAP version mismatch";
		
		
		/// <summary>
		/// The SOAP for Java toolkit servlet version URL.
		/// </summary>
		public const System.String URL_VERSION_1_0 = "/1.0/Default.asp";
		
		/// <summary>
		/// The SOAP servlet URL.
		/// </summary>
		public const System.String URL_JALVOVAN_API = "/jalvovan/api";
		
		/// <summary>
		/// The embedded scripts servlet URL.
		/// </summary>
		public static readonly System.String URL_EMBEDDEDSCRIPTS = "/embeddedscripts";
		
		/// <summary>
		/// The upload servlet URL.
		/// </summary>
		public static readonly System.String URL_UPLOAD = "/upload";
		
		/// <summary>
		/// The class only holds constants; the public constructor creates no state.
		/// </summary>
		public SOAPConstants()
		{
		}
	}
}
