// Stand-in for the framework's CATSetting: settings repositories kept as plain files under the install tree,
// <CATInstallPath>/resources/settings/<repository>.properties (name=value), the first root holding the file.
using com.quavanex.catjsystem.catjsyenv;
using com.quavanex.catjsystem.catjsysetting;

namespace com.quavanex.catjsystem
{
    public class CATSetting
    {
        private readonly CATEnvironment _env;
        private readonly java.util.Hashtable _repositories = new java.util.Hashtable();

        /// <summary>iUserLevel: the user's settings (true) or the administrator's (false); both levels are the
        /// same files under the install tree.</summary>
        public CATSetting(CATEnvironment iEnv, bool iUserLevel)
        {
            _env = iEnv;
        }

        /// <summary>The value of name in the repository, or the default when the repository or the name is missing;
        /// CATSettingException when the repository file cannot be read.</summary>
        public virtual string getString(string repository, string name, string defaultValue)
        {
            string v = Repository(repository).getProperty(name);
            return v ?? defaultValue;
        }

        private java.util.Properties Repository(string repository)
        {
            java.util.Properties p = (java.util.Properties)_repositories.get(repository);
            if (p != null) return p;
            p = new java.util.Properties();
            java.io.File file = CATUtilities.searchFile(_env.getValue("CATInstallPath", null), "resources/settings/" + repository + ".properties");
            if (file != null)
            {
                try
                {
                    java.io.InputStream s = new java.io.FileInputStream(file);
                    try { p.load(s); } finally { s.close(); }
                }
                catch (java.io.IOException e) { throw new CATSettingException(repository + ": " + e.getMessage()); }
            }
            _repositories.put(repository, p);
            return p;
        }
    }
}
