// Stand-in for the framework's com.quavanex.catjsystem.CATSetting: settings repositories kept as "attr=value" lines in <root>/resources/settings/<repo>.CATSetting, read from the first root of CATInstallPath that has the file, saved in the first root.
using System.Collections.Generic;
using System.IO;
using System.Text;
using com.quavanex.catjsystem.catjsyenv;
using com.quavanex.catjsystem.catjsysetting;

namespace com.quavanex.catjsystem
{
    public class CATSetting
    {
        private readonly string[] _dirs;
        /// <summary>Values set and not yet saved, by repository.</summary>
        private readonly Dictionary<string, Dictionary<string, string>> _pending = new Dictionary<string, Dictionary<string, string>>();

        public CATSetting(CATEnvironment env, bool iUserLevel)
        {
            string[] roots = env.getValue("CATInstallPath", ".").Split(';');
            _dirs = new string[roots.Length];
            for (int i = 0; i < roots.Length; i++) _dirs[i] = Path.Combine(roots[i].Trim(), "resources", "settings");
        }

        private string FileOf(string repo) { return Path.Combine(_dirs[0], repo + ".CATSetting"); }

        private string ReadFileOf(string repo)
        {
            foreach (string dir in _dirs)
                if (File.Exists(Path.Combine(dir, repo + ".CATSetting"))) return Path.Combine(dir, repo + ".CATSetting");
            return FileOf(repo);
        }

        private Dictionary<string, string> Read(string repo)
        {
            Dictionary<string, string> values = new Dictionary<string, string>();
            string file = ReadFileOf(repo);
            try
            {
                if (File.Exists(file))
                    foreach (string line in File.ReadAllLines(file, Encoding.UTF8))
                    {
                        int eq = line.IndexOf('=');
                        if (eq > 0 && !line.StartsWith("#")) values[line.Substring(0, eq).Trim()] = line.Substring(eq + 1).Trim();
                    }
            }
            catch (IOException e) { throw new CATSettingException("cannot read " + file, e); }
            return values;
        }

        public virtual string getString(string repo, string attr, string defaultValue)
        {
            lock (_pending)
            {
                if (_pending.TryGetValue(repo, out Dictionary<string, string> p) && p.TryGetValue(attr, out string v)) return v;
                return Read(repo).TryGetValue(attr, out string s) ? s : defaultValue;
            }
        }

        public virtual int getInt(string repo, string attr, int defaultValue)
        {
            string s = getString(repo, attr, null);
            if (s == null) return defaultValue;
            if (!int.TryParse(s, out int i)) throw new CATSettingException(repo + "." + attr + " is not an integer: " + s);
            return i;
        }

        public virtual void setInt(string repo, string attr, int value)
        {
            lock (_pending)
            {
                if (!_pending.TryGetValue(repo, out Dictionary<string, string> p)) _pending[repo] = p = new Dictionary<string, string>();
                p[attr] = value.ToString();
            }
        }

        public virtual void saveRepo(string repo)
        {
            lock (_pending)
            {
                Dictionary<string, string> values = Read(repo);
                if (_pending.TryGetValue(repo, out Dictionary<string, string> p))
                    foreach (KeyValuePair<string, string> e in p) values[e.Key] = e.Value;
                StringBuilder sb = new StringBuilder();
                foreach (KeyValuePair<string, string> e in values) sb.Append(e.Key).Append('=').Append(e.Value).Append('\n');
                try
                {
                    Directory.CreateDirectory(_dirs[0]);
                    File.WriteAllText(FileOf(repo), sb.ToString(), Encoding.UTF8);
                }
                catch (IOException e) { throw new CATSettingException("cannot save " + FileOf(repo), e); }
                catch (global::System.UnauthorizedAccessException e) { throw new CATSettingException("cannot save " + FileOf(repo), e); }
                _pending.Remove(repo);
            }
        }
    }
}
