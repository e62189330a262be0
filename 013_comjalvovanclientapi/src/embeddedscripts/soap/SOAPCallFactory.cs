using System;

namespace com.jalvovan.client.api.embeddedscripts.soap
{
	
	/// <summary>
	/// Title: SOAPCallFactory
	/// </summary>
	public sealed class SOAPCallFactory
	{
		/// <summary>
		/// Create a new instance of SOAPCall (we allow upload to be called)
		/// </summary>
		/// <param name="uploadURI">The upload URI.</param>
		public static com.jalvovan.client.api.embeddedscripts.soap.ISOAPCall getSOAPCall(System.String uploadURI)
		{
			return new SOAPCall(uploadURI);
		}
		
		public SOAPCallFactory()
		{
		}
	}
}
