// Stand-in for the framework's CATError: an error whose text comes from a message catalog (catalog, key and
// /pN parameters), with the error that caused it.
namespace com.quavanex.catjsystem
{
    public class CATError : java.lang.Exception
    {
        private readonly string _catalog;
        private readonly string _key;
        private readonly java.util.Vector _parameters = new java.util.Vector();

        public CATError(string catalog, string key) : this(null, catalog, key) { }

        public CATError(global::System.Exception father, string catalog, string key) : base(key, father)
        {
            _catalog = catalog;
            _key = key;
        }

        public virtual string getCatalog() { return _catalog; }
        public virtual string getKey() { return _key; }

        /// <summary>Sets parameter number index (1 for /p1).</summary>
        public virtual void setParameter(int index, string value)
        {
            while (_parameters.size() < index) _parameters.addElement("");
            if (index >= 1) _parameters.setElementAt(value ?? "", index - 1);
        }

        /// <summary>The error that caused this one (a Java exception), or null.</summary>
        public virtual java.lang.Throwable getFatherError() { return InnerException as java.lang.Throwable; }

        /// <summary>The catalog text of the key in the current session (the key itself when the catalog has
        /// none), with its parameters put in.</summary>
        public override string getMessage()
        {
            CATSession s = CATSession.getCurrentSession();
            string text = s == null ? null : s.getMessageCatalog().get(_catalog, _key);
            return CATMessage.replaceParameters(text ?? _catalog + "." + _key, _parameters);
        }
    }
}
