// Stand-in for the framework's com.quavanex.catjwsinfra.SessionTokenHolder: an out parameter holding a session token.
namespace com.quavanex.catjwsinfra
{
    public class SessionTokenHolder
    {
        private SessionToken _value;
        public virtual SessionToken getValue() { return _value; }
        public virtual void setValue(SessionToken value) { _value = value; }
    }
}
