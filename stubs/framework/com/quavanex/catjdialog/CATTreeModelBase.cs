// Stand-in for the dialog toolkit's CATTreeModelBase: the base of node tree models; it counts whole redraws and
// keeps the nodes asked to be redrawn.
namespace com.quavanex.catjdialog
{
    public class CATTreeModelBase
    {
        private int _contentRefreshes;
        private readonly java.util.Vector _refreshed = new java.util.Vector();

        public virtual void refreshContent() { _contentRefreshes++; }
        public virtual void refreshNode(object iNode) { _refreshed.addElement(iNode); }
        public virtual int getContentRefreshCount() { return _contentRefreshes; }
        public virtual java.util.Vector getRefreshedNodes() { return _refreshed; }
    }
}
