// Stand-in for the framework's CATServiceManager: the services registered by name.
using System.Collections.Concurrent;

namespace com.quavanex.catjsystem
{
    public static class CATServiceManager
    {
        private static readonly ConcurrentDictionary<string, object> Services = new ConcurrentDictionary<string, object>();

        public static void register(string name, object service) { Services[name] = service; }

        /// <summary>The service registered under that name, or null.</summary>
        public static object findService(string name) { return name != null && Services.TryGetValue(name, out object s) ? s : null; }

        /// <summary>The manager, for callers that reach the services through getInstance().findService(name).</summary>
        public static Instance getInstance() { return TheInstance; }

        private static readonly Instance TheInstance = new Instance();

        public sealed class Instance
        {
            public object findService(string name) { return CATServiceManager.findService(name); }
        }
    }
}
