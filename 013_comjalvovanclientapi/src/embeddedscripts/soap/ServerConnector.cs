using System;

namespace com.jalvovan.client.api.embeddedscripts.soap
{
	
	/// <summary>
	/// The ServerConnector class purpose is to create and establish the socket communication to the servlet.
	/// </summary>
	public class ServerConnector : com.quavanex.catjsystem.catjsyhttp.ISerializable, com.quavanex.catjsystem.catjsyhttp.IDeserializable
	{
		/// <summary>
		/// The trace monitor is static and is not assigned in this class. serialize dereferences
		/// it, so it must be set before serialize runs.
		/// </summary>
		private static com.quavanex.catjsystem.catjsymonitor.CATIMonitor _trace;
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
	}
}
