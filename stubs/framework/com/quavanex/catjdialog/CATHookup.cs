// Stand-in for the dialog toolkit's CATHookup: the session's notification bus between dialogs; a hookup notification
// reaches the callbacks set on a notification equal to it (of the same class and object, a null object matching any).
using com.quavanex.catjsystem;

namespace com.quavanex.catjdialog
{
    public class CATHookup : CATCallbackSource
    {
        private static readonly java.util.Hashtable _hookups = new java.util.Hashtable();
        private readonly java.util.Vector _callbacks = new java.util.Vector();

        public static CATHookup getHookup(CATSession iSession)
        {
            lock (_hookups)
            {
                CATHookup hookup = (CATHookup)_hookups.get(iSession);
                if (hookup == null) _hookups.put(iSession, hookup = new CATHookup());
                return hookup;
            }
        }

        public virtual void addCallback(CATNotification iNotification, object iTarget, string iMethod, object iData)
        {
            _callbacks.addElement(new object[] { iNotification, iTarget, iMethod, iData });
        }

        /// <summary>Calls iTarget.iMethod(CATDialog null, iNotification, iData) for each callback set on that name.</summary>
        public virtual void sendNotification(CATNotification iNotification)
        {
            object[] callbacks = new object[_callbacks.size()];
            _callbacks.copyInto(callbacks);
            foreach (object[] cb in callbacks)
                if (cb[0].Equals(iNotification))
                    cb[1].GetType().GetMethod((string)cb[2], new[] { typeof(CATDialog), typeof(CATNotification), typeof(object) })
                        .Invoke(cb[1], new[] { null, iNotification, cb[3] });
        }

    }
}
