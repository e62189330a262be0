// Stand-in for java.net.URL: an http URL and the connection to it.
namespace java.net
{
    public class URL
    {
        private readonly global::System.Uri _uri;

        public URL(string spec)
        {
            if (spec == null || !global::System.Uri.TryCreate(spec, global::System.UriKind.Absolute, out _uri)) throw new MalformedURLException(spec);
            if (_uri.Scheme != "http" && _uri.Scheme != "https") throw new MalformedURLException("unknown protocol: " + _uri.Scheme);
        }

        public virtual URLConnection openConnection() { return new HttpURLConnection(this); }

        internal global::System.Uri Uri => _uri;

        public override string ToString() { return _uri.OriginalString; }
    }
}
