using System;
using com.quavanex.catjsystem;
using com.quavanex.catjwsinfra;

namespace com.quavanex.PPRNPEWSImpl.driver.http
{
    public partial class HTTPDeclarativeFileWebServiceImpl
    {
        /* Methode sendRequest
         * param : String, the request's URL
         * return CATXMLNode, the root of the XML reply (null when the reply is not XML)
         * A server that cannot be reached or answers an error status gives a CATServiceException.
         */
        private CATXMLNode sendRequest(String url)
        {
            try
            {
                java.net.HttpURLConnection connection = (java.net.HttpURLConnection)new java.net.URL(url).openConnection();
                connection.setRequestMethod("GET");
                connection.connect();
                java.io.InputStream input = connection.getInputStream();
                try
                {
                    return CATXMLNode.createNode(new java.io.InputStreamReader(input));
                }
                finally
                {
                    input.close();
                }
            }
            catch (java.io.IOException e)
            {
                _trace.traceException("sendRequest", e);
                throw new CATServiceException(1, e.getMessage());
            }
        }

        /* Methode getMaxQueryResult
         * return int, the adapter setting MaxQueryResult, -1 (no limit) when it is not set
         */
        private int getMaxQueryResult()
        {
            String value = getStringValue("MaxQueryResult");
            if (value == null || value.Trim().Length == 0)
                return -1;
            return java.lang.Integer.parseInt(value.Trim());
        }
    }
}
