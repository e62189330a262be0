// Stand-in for the framework's CATEnvironment: named values of a running environment. A value set on it wins,
// then the process environment variable of that name; CATInstallPath falls back to the install tree found
// above the program (the folder holding resources/).
using System.Collections.Concurrent;

namespace com.quavanex.catjsystem.catjsyenv
{
    public class CATEnvironment
    {
        private readonly string _name;
        private readonly ConcurrentDictionary<string, string> _values = new ConcurrentDictionary<string, string>();

        public CATEnvironment() : this("default") { }
        public CATEnvironment(string name) { _name = name; }

        public virtual string getName() { return _name; }

        public virtual string getValue(string key, string defaultValue)
        {
            if (_values.TryGetValue(key, out string v)) return v;
            v = global::System.Environment.GetEnvironmentVariable(key);
            if (!string.IsNullOrEmpty(v)) return v;
            if (key == "CATInstallPath") return FindInstallPath() ?? defaultValue;
            return defaultValue;
        }

        public virtual void setValue(string key, string value)
        {
            if (value == null) _values.TryRemove(key, out _);
            else _values[key] = value;
        }

        /// <summary>The nearest folder at or above the program's own that holds a resources/ folder.</summary>
        public static string FindInstallPath()
        {
            global::System.IO.DirectoryInfo d = new global::System.IO.DirectoryInfo(global::System.AppContext.BaseDirectory);
            for (; d != null; d = d.Parent)
                if (global::System.IO.Directory.Exists(global::System.IO.Path.Combine(d.FullName, "resources"))) return d.FullName;
            return null;
        }

        public override string ToString() { return "CATEnvironment[" + _name + "]"; }
    }
}
