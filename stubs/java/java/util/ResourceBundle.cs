// Stand-in for java.util.ResourceBundle: keyed strings that fall back to a parent bundle.
namespace java.util
{
    public abstract class ResourceBundle
    {
        protected ResourceBundle parent;

        protected virtual void setParent(ResourceBundle parent) { this.parent = parent; }

        protected abstract object handleGetObject(string key);

        public virtual object getObject(string key)
        {
            object o = handleGetObject(key);
            if (o == null && parent != null) o = parent.getObject(key);
            if (o == null) throw new MissingResourceException("Can't find resource for bundle " + GetType().FullName + ", key " + key, GetType().FullName, key);
            return o;
        }

        /// <summary>
        /// A non-string value throws InvalidCastException, not Java's ClassCastException.
        /// </summary>
        public virtual string getString(string key) { return (string)getObject(key); }
    }
}
