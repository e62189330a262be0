// Stand-in for the framework's com.quavanex.catjwsinfra.SessionToken: a web-service session's token (its session id).
namespace com.quavanex.catjwsinfra
{
    public class SessionToken
    {
        private string _sessionId;

        public SessionToken() { }
        public SessionToken(string sessionId) { _sessionId = sessionId; }

        public virtual string getSessionId() { return _sessionId; }
        public virtual void setSessionId(string sessionId) { _sessionId = sessionId; }

        public override string ToString() { return _sessionId; }
    }
}
