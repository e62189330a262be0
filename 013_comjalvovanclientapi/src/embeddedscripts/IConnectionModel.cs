using System;


namespace com.jalvovan.client.api.embeddedscripts
{
	
	/// <summary>
	/// Description : This interface will be implemented by ConnectionModelBasic and ConnectionModelAdvanced.
	/// At ConnectionModelBasic the implementation will tries an open connection to the server.
	/// During the openning the API will be loaded, a SOAPCall will be created.
	/// 
	/// In the ConnectionModelAdvanced, if the user provided SOAPCall implementation will be used 
	/// the implementation will do nothing.
	/// </summary>
	[com.ms.vjsharp.cor.JavaInterface]
	public interface IConnectionModel
	{
		/// <summary>
		/// creates a new connection. In the implementation at ConnectionModelBasic 
		/// the implementation will tries an open connection to the server. During the openning the API will
		/// be loaded, a SOAPCall will be created.
		/// </summary>
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
		System.String createContext(System.String connectionString);
		
		
		/// <summary>
		/// releases the context and all allocated resources.
		/// In the implementation at ConnectionModelBasic 
		/// the implementation will release context and all allocated resources.
		/// </summary>
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
		void  releaseContext();
		
		
		/// <summary>
		/// executes a given script in a given script language. the currently created connection will be used.
		/// In the implementation at ConnectionModelBasic the implementation will add parameters, transport the
		/// script to the server and return the result.
		/// </summary>
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
		System.Object execute(System.String scriptLang, System.String script, com.jalvovan.client.api.embeddedscripts.soap.Parameter[] @params);
		
		
		/// <summary>
		/// set the context id
		/// </summary>
		void  setContextID(System.String contextID);
	}
}
