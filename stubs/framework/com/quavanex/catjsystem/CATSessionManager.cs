// Stand-in for the framework's CATSessionManager: keeps the sessions of an environment by id, and the session
// type (bit 1 = portal mode) from the environment value CATSessionType (default 0).
using System.Collections.Concurrent;
using System.Runtime.CompilerServices;
using com.quavanex.catjsystem.catjsyenv;

namespace com.quavanex.catjsystem
{
    public class CATSessionManager
    {
        private static readonly ConditionalWeakTable<CATEnvironment, CATSessionManager> Managers = new ConditionalWeakTable<CATEnvironment, CATSessionManager>();

        private readonly CATEnvironment _env;
        private readonly ConcurrentDictionary<string, CATSession> _sessions = new ConcurrentDictionary<string, CATSession>();

        private CATSessionManager(CATEnvironment env) { _env = env; }

        public static CATSessionManager getSessionManager(CATEnvironment env) { return Managers.GetValue(env, e => new CATSessionManager(e)); }

        public static CATSessionManager getSessionManager(CATSession session)
        {
            return session == null || session.getEnv() == null ? null : getSessionManager(session.getEnv());
        }

        public virtual int getSessionType() { return java.lang.Integer.parseInt(_env.getValue("CATSessionType", "0")); }

        /// <summary>The session with that id, or null.</summary>
        public virtual CATSession getSession(string id) { return id != null && _sessions.TryGetValue(id, out CATSession s) ? s : null; }

        public virtual CATSession createSession()
        {
            CATSession s = new CATSession(_env);
            _sessions[s.getId()] = s;
            return s;
        }
    }
}
