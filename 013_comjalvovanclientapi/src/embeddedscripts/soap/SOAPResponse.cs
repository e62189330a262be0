using System;
using com.quavanex.pprgenericws.pprreplica;

namespace com.jalvovan.client.api.embeddedscripts.soap
{
	/// <summary>
	/// <p>Title: SOAPResponse </p>
    /// <p>Description: Represents the server SOAP response. <br>
    /// The response caontain a <TT> isFault</TT> field, this field indicate whether or not the response is an error.
    /// In this case the <TT> fault</TT> contains the error description.</p>
	/// </summary>
	public class SOAPResponse
	{
		/// <summary>
		/// The fault flag and fault start as false and null; the constructor parses the payload and
		/// sets the fault, or the value deserialized from the method's response element.
		/// </summary>
		private bool isFaultResponse;
		private SOAPFault fault;
		private System.String methodName;
		private System.String payload;
		private System.Object value;
		public SOAPResponse(System.String methodName, System.String payload)
		{
			this.isFaultResponse = false; 
			this.fault = null;
			this.methodName = null;
			this.methodName = methodName;
			this.payload = payload;
			unmarshal();
		}
		
		/// <summary>
		/// Parses the payload: a SOAP-ENV:Fault element makes this a fault response; otherwise the
		/// first element in the body (the method's response element) is deserialized.
		/// </summary>
		private void unmarshal()
		{
			com.quavanex.xmlparser.xmlutils.XMLReader reader = new com.quavanex.xmlparser.xmlutils.XMLReader();
			reader.setFeature("http://apache.org/xml/features/dom/include-ignorable-whitespace", false);
			try
			{
				reader.parse(new org.xml.sax.InputSource(new java.io.StringReader(payload)));
			}
			catch (org.xml.sax.SAXException e)
			{
				throw new SOAPException("EmbeddedScripts SOAP module - General Parse fault. " + e.getMessage());
			}
			org.w3c.dom.Document doc = reader.getDocument();
			if (doc.getElementsByTagName(SOAPConstants.SOAP_FAULT).getLength() != 0)
			{
				isFaultResponse = true;
				fault = unmarshalFault(doc);
				return;
			}
			org.w3c.dom.NodeList bodies = doc.getElementsByTagName(SOAPConstants.NS_PRE_SOAP_ENV + ":" + SOAPConstants.ELEM_BODY);
			if (bodies.getLength() == 0)
				throw new SOAPException("EmbeddedScripts SOAP module - General Parse fault.");
			this.value = new XMLDeserializer().deserializeResponse(XMLTools.getElementOnlyChild(bodies.item(0)));
		}
		
		/// <summary>
		/// Reads the faultcode, faultstring and detail of the document's SOAP-ENV:Fault element.
		/// </summary>
		/// <param name="doc">The reply document.</param>
		/// <returns>The fault.</returns>
		public static SOAPFault unmarshalFault(org.w3c.dom.Document doc)
		{
			org.w3c.dom.Node faultNode = doc.getElementsByTagName(SOAPConstants.SOAP_FAULT).item(0);
			org.w3c.dom.Node code = XMLTools.getOnlyChildByName(faultNode, SOAPConstants.ELEM_FAULT_CODE);
			org.w3c.dom.Node description = XMLTools.getOnlyChildByName(faultNode, SOAPConstants.ELEM_FAULT_STRING);
			org.w3c.dom.Node details = XMLTools.getOnlyChildByName(faultNode, SOAPConstants.ELEM_DETAIL);
			return new SOAPFault(code == null ? null : XMLTools.getValidValue(code), description == null ? null : XMLTools.getValidValue(description), details == null ? null : XMLTools.getValidValue(details));
		}
		
		/// <summary>
		/// Gets the response value.
		/// </summary>
		/// <returns>The response value.</returns>
		public virtual System.Object getValue()
		{
			return this.value;
		}
		
		/// <summary>
		/// Returns if the response is an error.
		/// </summary>
		/// <returns><c>true</c> if the result is error; otherwise <c>false</c>.</returns>
		public virtual bool isFault()
		{
			return isFaultResponse;
		}
		
		/// <summary>
		/// Gets the Fault structure whether available.
		/// </summary>
		/// <returns>The Fault structure.</returns>
		public virtual SOAPFault getFault()
		{
			return fault;
		}
	}
}
