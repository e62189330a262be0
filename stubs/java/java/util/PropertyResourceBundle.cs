// Stand-in for java.util.PropertyResourceBundle: a resource bundle read from a .properties stream.
namespace java.util
{
    public class PropertyResourceBundle : ResourceBundle
    {
        private readonly Properties _lookup = new Properties();

        public PropertyResourceBundle(java.io.InputStream stream) { _lookup.load(stream); }

        protected override object handleGetObject(string key)
        {
            if (key == null) throw new java.lang.NullPointerException();
            return _lookup.get(key);
        }

        /// <summary>
        /// Own keys only, unlike Java, which also lists the parent bundle's keys.
        /// </summary>
        public virtual Enumeration getKeys() { return _lookup.keys(); }
    }
}
