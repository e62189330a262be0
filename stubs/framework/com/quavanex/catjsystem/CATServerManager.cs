// Stand-in for the framework's CATServerManager: servers registered by name, each created on the first
// getServer of its environment, initialised with init(env) and marked up.
using System;
using System.Collections.Concurrent;
using com.quavanex.catjsystem.catjsyenv;

namespace com.quavanex.catjsystem
{
    public static class CATServerManager
    {
        private static readonly ConcurrentDictionary<string, Func<CATServer>> Factories = new ConcurrentDictionary<string, Func<CATServer>>();
        private static readonly ConcurrentDictionary<(CATEnvironment, string), Lazy<CATServer>> Servers = new ConcurrentDictionary<(CATEnvironment, string), Lazy<CATServer>>();

        /// <summary>Declares how the server of that name is made.</summary>
        public static void register(string name, Func<CATServer> factory) { Factories[name] = factory; }

        /// <summary>The started server of that name for this environment; null when no server has that name.</summary>
        public static CATServer getServer(CATEnvironment env, string name)
        {
            if (name == null || !Factories.TryGetValue(name, out Func<CATServer> factory)) return null;
            return Servers.GetOrAdd((env, name), _ => new Lazy<CATServer>(() =>
            {
                CATServer server = factory();
                server.init(env);
                server.setServerStatus(CATServer.CATSERVER_UP);
                return server;
            })).Value;
        }
    }
}
