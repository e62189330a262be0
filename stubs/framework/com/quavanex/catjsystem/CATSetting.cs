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
        private readonly java.util.Hashtable _kinds = new java.util.Hashtable();
        private readonly java.util.Hashtable _changed = new java.util.Hashtable();

        /// <summary>An entry of a repository: its name, its type (1 string, 2 int, 3 float, 4 double, 5 short,
        /// 6 boolean, 7 long, 8 xml) and its lock (0 unlocked).</summary>
        public class CATAttribute
        {
            public string _name;
            public int _type;
            public int _lock;
        }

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
            Kind(repository, name, 2);
        }

        /// <summary>Sets the value in memory; saveRepo writes it.</summary>
        public virtual void setString(string repository, string name, string value)
        {
            Repository(repository).setProperty(name, value);
            Kind(repository, name, 1);
        }

        /// <summary>The entries of the repository, by name; those never set here are strings (the files keep values
        /// only), unlocked.</summary>
        public virtual CATAttribute[] getAttributes(string repository)
        {
            java.util.Properties p = Repository(repository);
            java.util.Vector names = new java.util.Vector();
            for (java.util.Enumeration e = p.propertyNames(); e.hasMoreElements(); ) names.addElement(e.nextElement());
            string[] sorted = new string[names.size()];
            names.copyInto(sorted);
            global::System.Array.Sort(sorted, global::System.StringComparer.Ordinal);
            CATAttribute[] attrs = new CATAttribute[sorted.Length];
            for (int i = 0; i < sorted.Length; i++)
            {
                int[] kind = (int[])_kinds.get(repository + "\n" + sorted[i]) ?? new[] { 1, 0 };
                attrs[i] = new CATAttribute { _name = sorted[i], _type = kind[0], _lock = kind[1] };
            }
            return attrs;
        }

        private void Kind(string repository, string name, int type)
        {
            _changed.put(repository, repository);
            int[] kind = (int[])_kinds.get(repository + "\n" + name);
            _kinds.put(repository + "\n" + name, new[] { type, kind == null ? 0 : kind[1] });
        }

        /// <summary>Locks (1) or unlocks (0) the entry.</summary>
        public virtual void setLock(string repository, string name, int iLock)
        {
            int[] kind = (int[])_kinds.get(repository + "\n" + name);
            _kinds.put(repository + "\n" + name, new[] { kind == null ? 1 : kind[0], iLock });
        }

        private T Parse<T>(string repository, string name, T defaultValue, global::System.Func<string, T> parse)
        {
            string v = getString(repository, name, null);
            if (v == null) return defaultValue;
            try { return parse(v.Trim()); }
            catch (java.lang.NumberFormatException) { throw new CATSettingException(repository + "." + name + " is not a number: " + v); }
        }

        public virtual float getFloat(string repository, string name, float defaultValue) { return Parse(repository, name, defaultValue, java.lang.Float.parseFloat); }
        public virtual double getDouble(string repository, string name, double defaultValue) { return Parse(repository, name, defaultValue, java.lang.Double.parseDouble); }
        public virtual short getShort(string repository, string name, short defaultValue) { return Parse(repository, name, defaultValue, v => (short)java.lang.Integer.parseInt(v)); }
        public virtual long getLong(string repository, string name, long defaultValue) { return Parse(repository, name, defaultValue, java.lang.Long.parseLong); }
        public virtual bool getBoolean(string repository, string name, bool defaultValue) { return Parse(repository, name, defaultValue, java.lang.Boolean.parseBoolean); }

        /// <summary>The XML text of the entry as bytes (UTF-8), or the default.</summary>
        public virtual sbyte[] getXML(string repository, string name, sbyte[] defaultValue)
        {
            string v = getString(repository, name, null);
            return v == null ? defaultValue : (sbyte[])(global::System.Array)global::System.Text.Encoding.UTF8.GetBytes(v);
        }

        public virtual void setFloat(string repository, string name, float value) { Repository(repository).setProperty(name, new java.lang.Float(value).ToString()); Kind(repository, name, 3); }
        public virtual void setDouble(string repository, string name, double value) { Repository(repository).setProperty(name, new java.lang.Double(value).ToString()); Kind(repository, name, 4); }
        public virtual void setShort(string repository, string name, short value) { Repository(repository).setProperty(name, java.lang.Integer.toString(value)); Kind(repository, name, 5); }
        public virtual void setBoolean(string repository, string name, bool value) { Repository(repository).setProperty(name, value ? "true" : "false"); Kind(repository, name, 6); }
        public virtual void setLong(string repository, string name, long value) { Repository(repository).setProperty(name, new java.lang.Long(value).ToString()); Kind(repository, name, 7); }
        public virtual void setXML(string repository, string name, sbyte[] value) { Repository(repository).setProperty(name, global::System.Text.Encoding.UTF8.GetString((byte[])(global::System.Array)value)); Kind(repository, name, 8); }

        /// <summary>Removes the entry (iLevel: the level it is removed from; both levels are the same files here).</summary>
        public virtual void delete(string repository, string name, int iLevel)
        {
            Repository(repository).remove(name);
            _kinds.remove(repository + "\n" + name);
            _changed.put(repository, repository);
        }

        /// <summary>Drops the changes not saved: the next read takes the file again.</summary>
        public virtual void resetRepo(string repository)
        {
            _repositories.remove(repository);
            _changed.remove(repository);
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
            _changed.remove(repository);
        }

        /// <summary>Saves each repository changed here and not saved yet (a settings window's OK).</summary>
        public virtual void saveChangedRepos()
        {
            java.util.Vector names = new java.util.Vector();
            for (java.util.Enumeration e = _changed.keys(); e.hasMoreElements(); ) names.addElement(e.nextElement());
            for (int i = 0; i < names.size(); i++) saveRepo((string)names.elementAt(i));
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
