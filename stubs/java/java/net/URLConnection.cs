// Stand-in for java.net.URLConnection: the request settings of a connection to a URL.
using SCG = System.Collections.Generic;

namespace java.net
{
    public abstract class URLConnection
    {
        protected URL url;
        protected bool doInput = true;
        protected bool doOutput;
        protected readonly SCG.List<SCG.KeyValuePair<string, string>> requestProperties = new SCG.List<SCG.KeyValuePair<string, string>>();

        protected URLConnection(URL url) { this.url = url; }

        public URL getURL() { return url; }
        public void setDoInput(bool v) { doInput = v; }
        public void setDoOutput(bool v) { doOutput = v; }
        public bool getDoInput() { return doInput; }
        public bool getDoOutput() { return doOutput; }

        /// <summary>Sets a request header, replacing one of the same name.</summary>
        public void setRequestProperty(string key, string value)
        {
            // Has no checks, while Java throws IllegalStateException once connected and
            // NullPointerException for a null key.
            requestProperties.RemoveAll(p => string.Equals(p.Key, key, global::System.StringComparison.OrdinalIgnoreCase));
            requestProperties.Add(new SCG.KeyValuePair<string, string>(key, value));
        }

        public string getRequestProperty(string key)
        {
            foreach (var p in requestProperties)
                if (string.Equals(p.Key, key, global::System.StringComparison.OrdinalIgnoreCase)) return p.Value;
            return null;
        }

        private static bool _defaultUseCaches = true;

        public bool getDefaultUseCaches() { return _defaultUseCaches; }
        public void setDefaultUseCaches(bool useCaches) { _defaultUseCaches = useCaches; }

        /// <summary>The reply's Content-Length, or -1 when it has none.</summary>
        public int getContentLength()
        {
            string v = getHeaderField("Content-Length");
            return v != null && int.TryParse(v, out int n) ? n : -1;
        }

        public string getContentType() { return getHeaderField("Content-Type"); }

        public abstract void connect();
        public abstract java.io.OutputStream getOutputStream();
        public abstract java.io.InputStream getInputStream();
        public abstract string getHeaderField(string name);
    }
}
