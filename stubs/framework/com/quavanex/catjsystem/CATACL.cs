// Stand-in for the framework's com.quavanex.catjsystem.CATACL: an access list of (user, right) entries; one without entries restricts nobody.
using System.Collections.Generic;
using System.Text;

namespace com.quavanex.catjsystem
{
    public class CATACL
    {
        private readonly List<KeyValuePair<string, string>> _entries = new List<KeyValuePair<string, string>>();

        public CATACL() { }

        /// <summary>Reads the form ToString writes: "user:right" entries separated by ','.</summary>
        public CATACL(string text)
        {
            if (string.IsNullOrEmpty(text)) return;
            foreach (string entry in text.Split(','))
            {
                int colon = entry.LastIndexOf(':');
                if (colon > 0) _entries.Add(new KeyValuePair<string, string>(entry.Substring(0, colon), entry.Substring(colon + 1)));
            }
        }

        public virtual void grant(string userId, CATSecurityToken token)
        {
            _entries.Add(new KeyValuePair<string, string>(userId, token.getName()));
        }

        public virtual bool isGranted(string userId, CATSecurityToken token)
        {
            if (_entries.Count == 0) return true;
            foreach (KeyValuePair<string, string> e in _entries)
                if (e.Key == userId && e.Value == token.getName()) return true;
            return false;
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            foreach (KeyValuePair<string, string> e in _entries)
                sb.Append(sb.Length == 0 ? "" : ",").Append(e.Key).Append(':').Append(e.Value);
            return sb.ToString();
        }
    }
}
