// Stand-in for the registry's PPRPersistencyQueryServer: the server (CATPPRPersistencyQuery) giving an environment's
// saved-query manager.
using com.quavanex.catjsystem;
using com.quavanex.catjsystem.catjsyenv;

namespace com.quavanex.PPRNBregistry.services.persistency.query
{
    public class PPRPersistencyQueryServer : CATServer
    {
        public const string NAME = "CATPPRPersistencyQuery";
        private PPRPersistencyQueryManager _manager;

        public override void init(CATEnvironment iEnv) { _manager = new PPRPersistencyQueryManager(iEnv); setServerStatus(CATSERVER_UP); }
        public override void destroy() { setServerStatus(CATSERVER_DOWN); }

        public virtual PPRPersistencyQueryManager getPersistencyQueryManager() { return _manager; }
    }
}
