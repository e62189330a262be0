using System;
using com.quavanex.catjsystem;
using com.quavanex.catjwsinfra;
using java.io;
using java.net;
using com.ms.vjsharp.cor;

namespace com.quavanex.PPRNPEWSImpl.driver.http
{
	public partial class HTTPRemoteFileWebServiceImpl
	{
		//--------------------------------------------------------------------
		// Sends a request to the file server and returns the root of its XML reply
		// (null when the reply is not XML); a server that cannot be reached or that
		// answers with an error status gives a CATServiceException.
		//--------------------------------------------------------------------
		[JavaThrownExceptions("1;com/quavanex/catjwsinfra/CATServiceException;")]
		private CATXMLNode sendRequest(String url)
		{
			try
			{
				HttpURLConnection connection = (HttpURLConnection)new URL(url).openConnection();
				connection.setRequestMethod("GET"); //$NON-NLS-1$
				connection.connect();
				InputStream input = connection.getInputStream();
				try
				{
					return CATXMLNode.createNode(new InputStreamReader(input));
				}
				finally
				{
					input.close();
				}
			}
			catch (IOException e)
			{
				_trace.traceException("sendRequest", e); //$NON-NLS-1$
				throw new CATServiceException(1, ((java.lang.Throwable)e).getMessage());
			}
		}

		//--------------------------------------------------------------------
		// Maximum number of objects a query returns: the adapter setting
		// MaxQueryResult, -1 (no limit) when it is not set
		//--------------------------------------------------------------------
		private int getMaxQueryResult()
		{
			String value = getStringValue("MaxQueryResult"); //$NON-NLS-1$
			if (value == null || com.ms.vjsharp.lang.StringImpl.length(com.ms.vjsharp.lang.StringImpl.trim(value)) == 0)
				return -1;
			return java.lang.Integer.parseInt(com.ms.vjsharp.lang.StringImpl.trim(value));
		}
	}
}
