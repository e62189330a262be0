// Stand-in for the registry's WSRegisterManager: per session, the web service of each adapter (the Impl WebService of
// its declaration, a name registered with CATServiceManager) and the adapter's session token. The first ask for a
// token logs in through the service's sessionLogin, with the session's user (else the environment value CATUser)
// and its property Password (else the environment value CATPassword); a refused or impossible login (a
// CATServiceException) gives no token.
using com.quavanex.catjsystem;
using com.quavanex.catjsystem.catjsyenv;
using com.quavanex.catjwsinfra;
using com.quavanex.pprgenericws;

namespace com.quavanex.PPRNBregistry.services.register
{
    public class WSRegisterManager
    {
        private readonly CATSession _session;
        private readonly java.util.Hashtable _tokens = new java.util.Hashtable();

        private WSRegisterManager(CATSession session) { _session = session; }

        public static WSRegisterManager getRegisterManager(CATSession iSession)
        {
            lock (iSession)
            {
                WSRegisterManager m = (WSRegisterManager)iSession.getProperty("WSRegisterManager");
                if (m == null)
                {
                    m = new WSRegisterManager(iSession);
                    iSession.setProperty("WSRegisterManager", m);
                }
                return m;
            }
        }

        /// <summary>The name of the adapter's web service, or null.</summary>
        public virtual string getWebServiceForAdapter(string iAdapter) { return AdapterFiles.Impl(AdapterFiles.Env(_session), iAdapter, "WebService"); }

        /// <summary>The class name of the adapter's tree walker (its Impl TreeWalker), or null.</summary>
        public virtual string getTreeWalkerForAdapter(CATSession iSession, string iAdapter) { return AdapterFiles.Impl(AdapterFiles.Env(iSession), iAdapter, "TreeWalker"); }

        /// <summary>Whether the adapter is logged in for this session.</summary>
        public virtual bool isAdapterStarted(string iAdapter) { return iAdapter != null && _tokens.get(iAdapter) != null; }

        /// <summary>The adapter's token, logging in first when needed; null when the login is refused or impossible.</summary>
        public virtual SessionToken getSessionToken(string iAdapter)
        {
            if (iAdapter == null) return null;
            lock (this)
            {
                SessionToken token = (SessionToken)_tokens.get(iAdapter);
                if (token != null) return token;
                IPPRGenericServices2 service = CATServiceManager.findService(getWebServiceForAdapter(iAdapter)) as IPPRGenericServices2;
                CATEnvironment env = AdapterFiles.Env(_session);
                string user = _session.getUser() ?? env.getValue("CATUser", null);
                string password = (string)_session.getProperty("Password") ?? env.getValue("CATPassword", null);
                if (service == null || user == null) return null;
                SessionTokenHolder holder = new SessionTokenHolder();
                Status status;
                try { status = service.sessionLogin(new UserNamePassword(user, password ?? ""), null, holder); }
                catch (CATServiceException e) { java.lang.System.err.println("WSRegisterManager: login to " + iAdapter + " impossible: " + e.getMessage()); return null; }
                token = holder.getValue();
                if (token == null)
                {
                    java.lang.System.err.println("WSRegisterManager: login to " + iAdapter + " refused: " + (status == null ? null : status.getStatus()));
                    return null;
                }
                _tokens.put(iAdapter, token);
                return token;
            }
        }

        /// <summary>Logs the adapter out (sessionLogout) and forgets its token.</summary>
        public virtual void logout(string iAdapter)
        {
            SessionToken token;
            lock (this) { token = (SessionToken)_tokens.remove(iAdapter); }
            IPPRGenericServices2 service = CATServiceManager.findService(getWebServiceForAdapter(iAdapter)) as IPPRGenericServices2;
            if (token != null && service != null) service.sessionLogout(token);
        }
    }
}
