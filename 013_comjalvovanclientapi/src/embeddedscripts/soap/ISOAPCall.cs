/*
 * Contract for one SOAP method call made against a server URL.
 */
using System;

namespace com.jalvovan.client.api.embeddedscripts.soap
{
	/// <summary>
	/// <p>Title: ISOAPCall</p>
	/// </summary>
	[com.ms.vjsharp.cor.JavaInterface]
    public interface ISOAPCall
	{
		/// <summary>
		/// params maps parameter names to values; failures surface as SOAPException.
		/// </summary>
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/jalvovan/client/api/embeddedscripts/soap/SOAPException;")]
		System.Object invoke(java.net.URL serverURL, System.String serverObjectName, System.String methodName, System.String methodNameNSURI, java.util.Hashtable @params);
	}
}
