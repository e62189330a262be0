using System;

namespace com.jalvovan.client.api.embeddedscripts.soap
{
	
	/// <summary>
	/// The ServerConnector class purpose is to create and establish the socket communication to the servlet.
	/// </summary>
	public class ServerConnector : com.quavanex.catjsystem.catjsyhttp.ISerializable, com.quavanex.catjsystem.catjsyhttp.IDeserializable
	{
		/// <summary>
		/// The trace monitor is static and shared; serialize calls it after each send.
		/// </summary>
		private static com.quavanex.catjsystem.catjsymonitor.CATIMonitor _trace = com.quavanex.catjsystem.catjsymonitor.CATMonitorServices.createTrace("JalvoVan/EmbeddedScripts");
		private System.String _requestContent;
		private System.String _responseContent;
		
		public ServerConnector()
		{
			_requestContent = null;
			_responseContent = null;
		}
		
		/// <summary>
		/// Gets the recieved response as string.
		/// </summary>
		/// <returns>The recieved response as string.</returns>
		public virtual System.String getResponseContent()
		{
			return _responseContent;
		}
		
		/// <summary>
		/// Sets the request of the client.
		/// </summary>
		/// <param name="iRequestContent">The request of the client.</param>
		public virtual void  setRequestContent(System.String iRequestContent)
		{
			_requestContent = iRequestContent;
		}
		
		/// <summary>
		/// Serialize the request received from the client into the socket.
		/// </summary>
		public virtual void  serialize(java.io.OutputStream iOutputStream)
		{
			java.io.PrintWriter outStream = new java.io.PrintWriter(iOutputStream);
			outStream.println(_requestContent);
			outStream.flush();
			
			// The request is traced only after it has been written, so a tracing failure cannot
			// stop the send.
			if (_trace.isTracing(0x00000001))
			{
				_trace.traceText("----------------------------------------------------------------");
				_trace.traceText("request = " + _requestContent);
			}
		}
		
		/// <summary>
		/// Deserialize the response received from the servlet: the whole reply as text.
		/// </summary>
		public virtual void  deserialize(java.io.InputStream iInputStream)
		{
			java.io.BufferedReader inStream = new java.io.BufferedReader(new java.io.InputStreamReader(iInputStream, "UTF-8"));
			java.lang.StringBuffer buf = new java.lang.StringBuffer();
			char[] chars = new char[4096];
			int count = inStream.read(chars, 0, chars.Length);
			while (count != -1)
			{
				buf.append(new System.String(chars, 0, count));
				count = inStream.read(chars, 0, chars.Length);
			}
			inStream.close();
			_responseContent = buf.ToString();
			
			if (_trace.isTracing(0x00000001))
				_trace.traceText("response = " + _responseContent);
		}
		
		/// <summary>
		/// Posts the request to the server object's URL (SOAP 1.1 over HTTP) and reads the reply.
		/// A fault reply (sent with HTTP status 500) is thrown as a SOAPException carrying the fault.
		/// </summary>
		/// <param name="serverObjectName">The server object name.</param>
		/// <param name="url">The URL to post to.</param>
		/// <param name="methodName">The invoked method.</param>
		/// <returns>The server response.</returns>
		public virtual SOAPResponse postSOAPRequest(System.String serverObjectName, java.net.URL url, System.String methodName)
		{
			java.net.HttpURLConnection con = (java.net.HttpURLConnection) url.openConnection();
			con.setRequestMethod(SOAPConstants.HTTP_POST);
			con.setRequestProperty(SOAPConstants.HEADER_CONTENT_TYPE, SOAPConstants.HEADERVAL_CONTENT_TYPE + "; charset=utf-8");
			con.setRequestProperty(SOAPConstants.SOAP_ACTION, "\"" + serverObjectName + "#" + methodName + "\"");
			con.setDoInput(true);
			con.setDoOutput(true);
			serialize(con.getOutputStream());
			
			int status = con.getResponseCode();
			java.io.InputStream reply = status == SOAPConstants.HEADERVAL_STATUS_CODE_OK ? con.getInputStream() : con.getErrorStream();
			if (reply == null)
				throw new SOAPException("HTTP error " + status + ": " + con.getResponseMessage());
			deserialize(reply);
			
			SOAPResponse resp = new SOAPResponse(methodName, _responseContent);
			if (resp.isFault())
				throw new SOAPException(resp.getFault(), resp.getFault().getDescription());
			if (status != SOAPConstants.HEADERVAL_STATUS_CODE_OK)
				throw new SOAPException("HTTP error " + status + ": " + con.getResponseMessage());
			return resp;
		}
	}
}
