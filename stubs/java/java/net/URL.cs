// Stand-in for java.net.URL: an absolute address; a malformed one or an unknown protocol throws
// MalformedURLException. openConnection gives an HttpURLConnection for http and https.
namespace java.net
{
    public sealed class URL
    {
        private readonly string _spec;
        private readonly global::System.Uri _uri;

        public URL(string spec)
        {
            if (spec == null) throw new MalformedURLException("null");
            string s = spec.Trim();
            int colon = s.IndexOf(':');
            if (colon <= 0) throw new MalformedURLException("no protocol: " + spec);
            string protocol = s.Substring(0, colon).ToLowerInvariant();
            if (protocol != "http" && protocol != "https" && protocol != "file" && protocol != "ftp" && protocol != "jar")
                throw new MalformedURLException("unknown protocol: " + protocol);
            if (!global::System.Uri.TryCreate(s, global::System.UriKind.Absolute, out _uri))
                throw new MalformedURLException(spec);
            _spec = s;
        }

        public string getProtocol() { return _uri.Scheme; }
        public string getHost() { return _uri.Host; }
        /// <summary>The port in the text, or -1 when none is given.</summary>
        public int getPort() { return _uri.IsDefaultPort && !HasExplicitPort() ? -1 : _uri.Port; }
        public int getDefaultPort() { return _uri.Scheme == "https" ? 443 : _uri.Scheme == "http" ? 80 : -1; }
        public string getPath() { return _uri.AbsolutePath; }
        public string getQuery() { return _uri.Query.Length > 0 ? _uri.Query.Substring(1) : null; }
        public string getFile() { return _uri.AbsolutePath + _uri.Query; }
        public string toExternalForm() { return _spec; }

        private bool HasExplicitPort()
        {
            string authority = _spec.Substring(_spec.IndexOf("//", global::System.StringComparison.Ordinal) + 2);
            int end = authority.IndexOfAny(new[] { '/', '?', '#' });
            if (end >= 0) authority = authority.Substring(0, end);
            return authority.LastIndexOf(':') > authority.LastIndexOf(']');
        }

        public URLConnection openConnection()
        {
            if (_uri.Scheme == "http" || _uri.Scheme == "https") return new HttpURLConnection(this);
            throw new java.io.IOException("no handler for protocol " + _uri.Scheme);
        }

        internal global::System.Uri ToUri() { return _uri; }

        public override string ToString() { return _spec; }
        /// <summary>
        /// Compares text only; Java compares the parts and resolves both hosts.
        /// </summary>
        public override bool Equals(object o) { return o is URL u && u._spec == _spec; }
        public override int GetHashCode() { return _spec.GetHashCode(); }
    }
}
