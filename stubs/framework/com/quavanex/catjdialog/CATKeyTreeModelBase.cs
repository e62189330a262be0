// Stand-in for the dialog toolkit's CATKeyTreeModelBase: the base of key tree models; it keeps the session given at
// init and the keys asked to be redrawn.
using com.quavanex.catjsystem;

namespace com.quavanex.catjdialog
{
    public class CATKeyTreeModelBase
    {
        private CATSession _session;
        private readonly java.util.Vector _refreshed = new java.util.Vector();

        public virtual void init(CATSession iSession, object iData) { _session = iSession; }
        public virtual CATSession getSession() { return _session; }

        /// <summary>Asks the tree to read that node again.</summary>
        public virtual void refreshNode(string iKey) { _refreshed.addElement(iKey); }
        public virtual java.util.Vector getRefreshedKeys() { return _refreshed; }
    }
}
