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

        /// <summary>The number under name, or the default when it is missing; CATSettingException when the value is
        /// not a number.</summary>
        public virtual int getInt(string repository, string name, int defaultValue)
        {
            string v = getString(repository, name, null);
            if (v == null) return defaultValue;
            try { return java.lang.Integer.parseInt(v.Trim()); }
            catch (java.lang.NumberFormatException) { throw new CATSettingException(repository + "." + name + " is not a number: " + v); }
        }

        /// <summary>Sets the value in memory; saveRepo writes it.</summary>
        public virtual void setInt(string repository, string name, int value)
        {
            Repository(repository).setProperty(name, java.lang.Integer.toString(value));
        }

        /// <summary>Sets the value in memory; saveRepo writes it.</summary>
        public virtual void setString(string repository, string name, string value)
        {
            Repository(repository).setProperty(name, value);
        }

        /// <summary>Writes the repository to the first root's resources/settings (made if missing); the next read
        /// takes the file again.</summary>
        public virtual void saveRepo(string repository)
        {
            java.util.Properties p = Repository(repository);
            string root = _env.getValue("CATInstallPath", ".").Split(';')[0].Trim();
            string dir = global::System.IO.Path.Combine(root, "resources", "settings");
            global::System.Text.StringBuilder text = new global::System.Text.StringBuilder();
            for (java.util.Enumeration e = p.propertyNames(); e.hasMoreElements(); )
            {
                string name = (string)e.nextElement();
                text.Append(name).Append('=').Append(p.getProperty(name)).Append('\n');
            }
            try
            {
                global::System.IO.Directory.CreateDirectory(dir);
                global::System.IO.File.WriteAllText(global::System.IO.Path.Combine(dir, repository + ".properties"), text.ToString());
            }
            catch (global::System.Exception e) when (e is global::System.IO.IOException || e is global::System.UnauthorizedAccessException)
            {
                throw new CATSettingException(repository + ": " + e.Message);
            }
            _repositories.remove(repository);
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
