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
		/// The fault flag and fault always start as false and null, and value is never assigned in
		/// this class, so getValue returns null unless it is set elsewhere.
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
