// Stand-in for java.net.HttpURLConnection over System.Net.Http: connect sends the request and reads the answer;
// a server that cannot be reached gives ConnectException, an error status an IOException from getInputStream
// (FileNotFoundException for 404 and 410), as in Java.
using System.Net.Http;

namespace java.net
{
    public class HttpURLConnection : URLConnection
    {
        private static readonly HttpClient Client = new HttpClient(new HttpClientHandler { AllowAutoRedirect = true });
        private string _method = "GET";
        private HttpResponseMessage _response;
        private byte[] _body;

        public HttpURLConnection(URL u) : base(u) { }

        public virtual void setRequestMethod(string method) { _method = method; }

        public override void connect()
        {
            if (_response != null) return;
            try
            {
                _response = Client.Send(new HttpRequestMessage(new HttpMethod(_method), url.Uri));
                _body = _response.Content.ReadAsByteArrayAsync().GetAwaiter().GetResult();
            }
            catch (HttpRequestException e) { throw new ConnectException(e.Message + " (" + url + ")"); }
        }

        public virtual int getResponseCode() { connect(); return (int)_response.StatusCode; }

        public override int getContentLength()
        {
            connect();
            long? n = _response.Content.Headers.ContentLength;
            return n.HasValue && n.Value <= int.MaxValue ? (int)n.Value : -1;
        }

        public override string getContentType()
        {
            connect();
            return _response.Content.Headers.ContentType == null ? null : _response.Content.Headers.ContentType.ToString();
        }

        public override java.io.InputStream getInputStream()
        {
            connect();
            int code = (int)_response.StatusCode;
            if (code == 404 || code == 410) throw new java.io.FileNotFoundException(url.ToString());
            if (code >= 400) throw new java.io.IOException("Server returned HTTP response code: " + code + " for URL: " + url);
            return new java.io.StreamInputStream(new global::System.IO.MemoryStream(_body));
        }

        public virtual void disconnect() { if (_response != null) _response.Dispose(); }
    }
}
