// Stand-in for the registry's AdapterServices: starts (logs in) the adapters of some objects, then calls back the
// target by name: okMethod(PortalUID[]) when each adapter has its token, else koMethod(PortalUID[], CATPPRCtrlError).
using com.quavanex.catjsystem;
using com.quavanex.PPRNBbase.exception;
using com.quavanex.PPRNBbase.uid;
using com.quavanex.PPRNBregistry.services.register;

namespace com.quavanex.PPRNBregistry.adapter
{
    public class AdapterServices
    {
        public virtual void checkAndInitAdapters(object iTarget, PortalUID[] iUids, string iOkMethod, string iKoMethod)
        {
            CATSession session = iTarget is com.quavanex.catjdialog.CATDialog d ? d.getSession() : CATSession.getCurrentSession();
            WSRegisterManager register = WSRegisterManager.getRegisterManager(session);
            foreach (PortalUID uid in iUids)
                if (register.getSessionToken(uid.getAdapter()) == null)
                {
                    CATPPRCtrlError error = new CATPPRCtrlError("PPRNBregistry", "adapter_not_started");
                    error.setParameter(1, uid.getAdapter());
                    iTarget.GetType().GetMethod(iKoMethod, new[] { typeof(PortalUID[]), typeof(CATPPRCtrlError) }).Invoke(iTarget, new object[] { iUids, error });
                    return;
                }
            iTarget.GetType().GetMethod(iOkMethod, new[] { typeof(PortalUID[]) }).Invoke(iTarget, new object[] { iUids });
        }
    }
}
