using System;

namespace com.jalvovan.client.api.embeddedscripts.soap
{
	
	/// <summary>
	/// Title: SOAP Call
	/// </summary>
	public partial class SOAPCall : com.jalvovan.client.api.embeddedscripts.soap.ISOAPCall
	{
		/// <summary>
		/// The trace monitor is static and shared by every call; invoke reads it before doing
		/// anything else.
		/// </summary>
		private static com.quavanex.catjsystem.catjsymonitor.CATIMonitor _trace;
		private System.String targetObjectURI;
		private System.String methodName;
		private java.net.URL serverURL;
		private System.String serverObjectName;
		/// <summary>
		/// The upload URL is kept from construction. invoke does not use it.
		/// </summary>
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
			if (_trace.isTracing(0x00000001))
				_trace.traceText("serverURL = " + serverURL + "\nserverObjectName = " + serverObjectName + "\nmethodName = " + methodName + "\nmethodNameNSURI = " + methodNameNSURI + "\nparams = " + @params);
			
			this.serverURL = serverURL;
			this.serverObjectName = serverObjectName;
			
			org.w3c.dom.Document payload_envelope = _this.createPayloadXML(methodName, methodNameNSURI, @params);
			System.String requestField = _this.marshal(payload_envelope);
			ServerConnector conn = new ServerConnector();
			conn.setRequestContent(requestField);
			
			SOAPResponse resp = conn.postSOAPRequest(serverObjectName, serverURL, methodName);
			// The response value is returned as is, and may be null for a null-typed reply.
			return resp.getValue();
		}
		
		/// <summary>
		/// Strips the directory part and keeps only the last path element of the name.
		/// </summary>
		private System.String getFileName(System.String fullFileName)
		{
			java.io.File file = new java.io.File(fullFileName);
			
			return file.getName();
		}
	}
}
