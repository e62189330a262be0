// Stand-in for the framework's CATServer: a named secondary server that CATServerManager creates and starts once.
namespace com.quavanex.catjsystem
{
    public abstract class CATServer
    {
        public const int CATSERVER_DOWN = 0;
        public const int CATSERVER_UP = 1;

        private int _status = CATSERVER_DOWN;

        public abstract void init(catjsyenv.CATEnvironment iEnv);
        public abstract void destroy();

        public virtual int getServerStatus() { return _status; }
        public virtual void setServerStatus(int status) { _status = status; }
    }
}
