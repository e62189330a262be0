// Stand-in for java.net.URLConnection: a connection to a URL.
namespace java.net
{
    public abstract class URLConnection
    {
        private static bool _defaultUseCaches = true;
        protected readonly URL url;

        protected URLConnection(URL u) { url = u; }

        public virtual bool getDefaultUseCaches() { return _defaultUseCaches; }
        public virtual void setDefaultUseCaches(bool useCaches) { _defaultUseCaches = useCaches; }

        public abstract void connect();
        public abstract int getContentLength();
        public abstract string getContentType();
        public abstract java.io.InputStream getInputStream();
    }
}
