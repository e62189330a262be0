// Stand-in for java.net.HttpURLConnection over System.Net.Http: the body written to getOutputStream is
// buffered and sent, with its real length, when the reply is first asked for (as Java does when no
// streaming mode is set; a Content-Length set by the caller is a restricted header and not sent).
// getInputStream throws for a status of 400 or more; getErrorStream then gives the reply body.
using SCG = System.Collections.Generic;

namespace java.net
{
    public class HttpURLConnection : URLConnection
    {
        public const int HTTP_OK = 200;
        public const int HTTP_NOT_FOUND = 404;
        public const int HTTP_INTERNAL_ERROR = 500;

        private static readonly global::System.Net.Http.HttpClient Client = new global::System.Net.Http.HttpClient(
            new global::System.Net.Http.SocketsHttpHandler { UseProxy = false, AllowAutoRedirect = true, UseCookies = false })
        { Timeout = global::System.Threading.Timeout.InfiniteTimeSpan };

        private string _method = "GET";
        private global::System.IO.MemoryStream _body;
        private int _responseCode = -1;
        private string _responseMessage;
        private byte[] _responseBody;
        private global::System.Net.Http.HttpResponseMessage _response;

        public HttpURLConnection(URL url) : base(url) { }

        public void setRequestMethod(string method)
        {
            if (_response != null) throw new java.net.ProtocolException("Can't reset method: already connected");
            switch (method)
            {
                case "GET": case "POST": case "HEAD": case "OPTIONS": case "PUT": case "DELETE": case "TRACE": _method = method; break;
                default: throw new java.net.ProtocolException("Invalid HTTP method: " + method);
            }
        }

        public string getRequestMethod() { return _method; }

        /// <summary>
        /// Does nothing, unlike Java, which opens the connection here; the request is sent only
        /// when the reply is first asked for.
        /// </summary>
        public override void connect() { }

        public override java.io.OutputStream getOutputStream()
        {
            if (!doOutput) throw new java.net.ProtocolException("cannot write to a URLConnection if doOutput=false - call setDoOutput(true)");
            if (_response != null) throw new java.net.ProtocolException("Cannot write output after reading input.");
            if (_method == "GET") _method = "POST";
            if (_body == null) _body = new global::System.IO.MemoryStream();
            return new java.io.StreamOutputStream(new NonClosing(_body));
        }

        private void Send()
        {
            if (_response != null) return;
            var request = new global::System.Net.Http.HttpRequestMessage(new global::System.Net.Http.HttpMethod(_method), url.ToUri());
            request.Version = global::System.Net.HttpVersion.Version11;
            if (_body != null)
                request.Content = new global::System.Net.Http.ByteArrayContent(_body.ToArray());
            foreach (var p in requestProperties)
            {
                if (string.Equals(p.Key, "Content-Length", global::System.StringComparison.OrdinalIgnoreCase) || string.Equals(p.Key, "Host", global::System.StringComparison.OrdinalIgnoreCase))
                    continue;
                if (!request.Headers.TryAddWithoutValidation(p.Key, p.Value) && request.Content != null)
                    request.Content.Headers.TryAddWithoutValidation(p.Key, p.Value);
            }
            try
            {
                _response = Client.Send(request);
                _responseBody = _response.Content.ReadAsByteArrayAsync().GetAwaiter().GetResult();
            }
            catch (global::System.Net.Http.HttpRequestException e)
            {
                throw new ConnectException(e.Message);
            }
            _responseCode = (int)_response.StatusCode;
            _responseMessage = _response.ReasonPhrase;
        }

        public int getResponseCode() { Send(); return _responseCode; }
        public string getResponseMessage() { Send(); return _responseMessage; }

        public override java.io.InputStream getInputStream()
        {
            if (!doInput) throw new java.net.ProtocolException("Cannot read from URLConnection if doInput=false (call setDoInput(true))");
            Send();
            if (_responseCode == HTTP_NOT_FOUND) throw new java.io.FileNotFoundException(url.ToString());
            if (_responseCode >= 400) throw new java.io.IOException("Server returned HTTP response code: " + _responseCode + " for URL: " + url);
            return new java.io.ByteArrayInputStream((sbyte[])(global::System.Array)_responseBody);
        }

        /// <summary>The reply body of a failed request, or null.</summary>
        public java.io.InputStream getErrorStream()
        {
            if (_response == null || _responseCode < 400 || _responseBody.Length == 0) return null;
            return new java.io.ByteArrayInputStream((sbyte[])(global::System.Array)_responseBody);
        }

        public override string getHeaderField(string name)
        {
            Send();
            SCG.IEnumerable<string> values;
            // A repeated header gives all its values joined by ", ", unlike Java, which gives only
            // the last one.
            if (_response.Headers.TryGetValues(name, out values) || _response.Content.Headers.TryGetValues(name, out values))
                return string.Join(", ", values);
            return null;
        }

        public void disconnect() { _response?.Dispose(); }

        private sealed class NonClosing : global::System.IO.Stream
        {
            private readonly global::System.IO.Stream _s;
            public NonClosing(global::System.IO.Stream s) { _s = s; }
            public override bool CanRead => false;
            public override bool CanSeek => false;
            public override bool CanWrite => true;
            public override long Length => _s.Length;
            public override long Position { get => _s.Position; set => throw new global::System.NotSupportedException(); }
            public override void Flush() { }
            public override int Read(byte[] b, int o, int c) { throw new global::System.NotSupportedException(); }
            public override long Seek(long o, global::System.IO.SeekOrigin s) { throw new global::System.NotSupportedException(); }
            public override void SetLength(long v) { throw new global::System.NotSupportedException(); }
            public override void Write(byte[] b, int o, int c) { _s.Write(b, o, c); }
        }
    }
}
