// Stand-in for the framework's CATLicenseServer: hands out the licence manager (which refuses every product)
// and each session's licence context.
using System.Runtime.CompilerServices;

namespace com.quavanex.catjsystem.catjsylm
{
    public static class CATLicenseServer
    {
        private static readonly CATLM LM = new CATLM();
        private static readonly ConditionalWeakTable<CATSession, CATLMContext> Contexts = new ConditionalWeakTable<CATSession, CATLMContext>();

        public static CATLM getLM(CATSession session) { return LM; }

        public static CATLMContext getContext(CATSession session)
        {
            return session == null ? new CATLMContext(null) : Contexts.GetValue(session, s => new CATLMContext(s));
        }

        /// <summary>Drops the session's licence context.</summary>
        public static void reset(CATSession session) { if (session != null) Contexts.Remove(session); }
    }
}
