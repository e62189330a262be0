// Stand-in for the framework's CATServletRequest: one HTTP request (its parameters from the query string and an
// url-encoded form body) and its answer (content type and length, body, or a redirect), in one object.
using System.Collections.Specialized;

namespace com.quavanex.catjsystem
{
    public class CATServletRequest
    {
        private readonly string _method;
        private readonly NameValueCollection _parameters;
        private readonly string _rootUri;
        private readonly java.io.ByteArrayOutputStream _output = new java.io.ByteArrayOutputStream();
        private string _contentType = "text/html";
        private int _contentLength = -1;
        private string _redirect;
        private java.io.InputStream _input = new java.io.ByteArrayInputStream(new sbyte[0]);

        public CATServletRequest(string method, NameValueCollection parameters, string rootUri)
        {
            _method = method;
            _parameters = parameters;
            _rootUri = rootUri;
        }

        public virtual string getMethod() { return _method; }

        /// <summary>The request's body (what a POST sends), or an empty stream.</summary>
        public virtual java.io.InputStream getInput() { return _input; }
        public virtual void setInput(java.io.InputStream input) { _input = input; }

        /// <summary>The (first) value of the parameter, or null when the request has none of that name.</summary>
        public virtual string getParameter(string name) { return _parameters[name] == null ? null : _parameters.GetValues(name)[0]; }

        public virtual java.io.OutputStream getOutput() { return _output; }
        public virtual void setContentType(string type) { _contentType = type; }
        public virtual void setContentLength(int length) { _contentLength = length; }

        /// <summary>Sends the client to url; a relative one is taken from the servlets' root URI.</summary>
        public virtual void sendRedirect(string url)
        {
            bool absolute = url.StartsWith("/") || url.Contains("://");
            _redirect = absolute ? url : _rootUri + url;
        }

        /// <summary>Sends the client to url as it is.</summary>
        public virtual void sendFullRedirect(string url) { _redirect = url; }

        // What the host sends back.
        public virtual string getRedirect() { return _redirect; }
        public virtual string getContentType() { return _contentType; }
        public virtual int getContentLength() { return _contentLength; }
        public virtual byte[] getBody() { return (byte[])(global::System.Array)_output.toByteArray(); }
    }
}
