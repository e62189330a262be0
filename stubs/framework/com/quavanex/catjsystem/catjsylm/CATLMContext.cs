// Stand-in for the framework's CATLMContext: the licence context of a session.
namespace com.quavanex.catjsystem.catjsylm
{
    public class CATLMContext
    {
        private readonly CATSession _session;
        public CATLMContext(CATSession session) { _session = session; }
        public virtual CATSession getSession() { return _session; }
    }
}
