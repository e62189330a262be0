// Stand-in for the framework's CATMessageCatalog: messages read from <CATInstallPath>/resources/msgcatalog/<catalog>.properties
// (one file per catalog, key=text), loaded once per catalog.
using System.Collections.Concurrent;
using com.quavanex.catjsystem.catjsyenv;

namespace com.quavanex.catjsystem
{
    public class CATMessageCatalog
    {
        private readonly CATEnvironment _env;
        private readonly ConcurrentDictionary<string, java.util.Properties> _catalogs = new ConcurrentDictionary<string, java.util.Properties>();

        public CATMessageCatalog(CATEnvironment env) { _env = env; }

        /// <summary>The message under key in that catalog, or null when the catalog or the key is missing.</summary>
        public virtual string get(string catalogName, string key)
        {
            if (catalogName == null || key == null) return null;
            java.util.Properties catalog = _catalogs.GetOrAdd(catalogName, Load);
            return catalog.getProperty(key);
        }

        private java.util.Properties Load(string catalogName)
        {
            java.util.Properties p = new java.util.Properties();
            java.io.File file = CATUtilities.searchFile(_env == null ? null : _env.getValue("CATInstallPath", null), "resources/msgcatalog/" + catalogName + ".properties");
            if (file != null)
            {
                java.io.InputStream s = new java.io.FileInputStream(file);
                try { p.load(s); } finally { s.close(); }
            }
            return p;
        }
    }
}
