// Stand-in for the framework's CATSession: one client's session with its environment, user, properties,
// volatile properties and message catalog. The host makes a session current while it serves that client.
using System.Collections.Concurrent;
using com.quavanex.catjsystem.catjsyenv;

namespace com.quavanex.catjsystem
{
    public class CATSession
    {
        private static readonly global::System.Threading.AsyncLocal<CATSession> Current = new global::System.Threading.AsyncLocal<CATSession>();

        private readonly string _id;
        private readonly CATEnvironment _env;
        private string _user;
        private readonly ConcurrentDictionary<string, object> _properties = new ConcurrentDictionary<string, object>();
        private readonly ConcurrentDictionary<string, object> _volatileProperties = new ConcurrentDictionary<string, object>();
        private CATMessageCatalog _catalog;

        public CATSession(CATEnvironment env) : this(global::System.Guid.NewGuid().ToString("N"), env, null) { }

        public CATSession(string id, CATEnvironment env, string user)
        {
            _id = id;
            _env = env;
            _user = user;
        }

        /// <summary>The session the current thread works for, or null.</summary>
        public static CATSession getCurrentSession() { return Current.Value; }

        /// <summary>Makes this session the current one of the calling thread (null clears it).</summary>
        public static void setCurrentSession(CATSession session) { Current.Value = session; }

        public virtual string getId() { return _id; }
        public virtual CATEnvironment getEnv() { return _env; }
        public virtual string getUser() { return _user; }
        public virtual void setUser(string user) { _user = user; }
        public virtual string getUserID() { return _user; }

        public virtual object getProperty(string name) { return _properties.TryGetValue(name, out object v) ? v : null; }

        /// <summary>A null value removes the property.</summary>
        public virtual void setProperty(string name, object value)
        {
            if (value == null) _properties.TryRemove(name, out _);
            else _properties[name] = value;
        }

        /// <summary>Properties that live only until the end of the current request.</summary>
        public virtual object getVolatileProperty(string name) { return _volatileProperties.TryGetValue(name, out object v) ? v : null; }

        public virtual void setVolatileProperty(string name, object value)
        {
            if (value == null) _volatileProperties.TryRemove(name, out _);
            else _volatileProperties[name] = value;
        }

        public virtual void removeVolatileProperty(string name) { _volatileProperties.TryRemove(name, out _); }
        public virtual void removeProperty(string name) { _properties.TryRemove(name, out _); }

        public virtual void clearVolatileProperties() { _volatileProperties.Clear(); }

        public virtual CATMessageCatalog getMessageCatalog()
        {
            if (_catalog == null) _catalog = new CATMessageCatalog(_env);
            return _catalog;
        }

        public override string ToString() { return "CATSession[" + _id + "]"; }
    }
}
