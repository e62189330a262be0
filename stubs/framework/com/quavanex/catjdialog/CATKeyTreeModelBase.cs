// Stand-in for the dialog toolkit's CATKeyTreeModelBase: the base of key tree models; it keeps the session given at
// init and the keys asked to be redrawn, and gives a tree the children of a key from the model's hooks, called by
// name: getRootURIs(CATSession) for the root key, needChildren(CATSession, node) for a key it handed out before
// (a child's key is its node's text); a key's label is its Nickname parameter.
using com.quavanex.catjsystem;

namespace com.quavanex.catjdialog
{
    public class CATKeyTreeModelBase
    {
        private CATSession _session;
        private readonly java.util.Vector _refreshed = new java.util.Vector();
        private readonly java.util.Hashtable _nodes = new java.util.Hashtable();
        private readonly java.util.Vector _trees = new java.util.Vector();

        public virtual void init(CATSession iSession, object iData) { _session = iSession; }
        public virtual CATSession getSession() { return _session; }

        /// <summary>Asks the trees showing the model to read that node again.</summary>
        public virtual void refreshNode(string iKey)
        {
            _refreshed.addElement(iKey);
            for (int i = 0; i < _trees.size(); i++) ((CATTree)_trees.elementAt(i)).readChildren(iKey);
        }
        public virtual java.util.Vector getRefreshedKeys() { return _refreshed; }

        internal void addTree(CATTree iTree) { if (!_trees.contains(iTree)) _trees.addElement(iTree); }

        /// <summary>The keys of the children of that key, from the model's hooks (empty when they give none).</summary>
        public virtual java.util.Vector getChildKeys(string iKey)
        {
            object node = _nodes.get(iKey);
            bool root = iKey.Equals(((CATKeyTreeModel)this).getRootKey());
            if (!root && node == null) return new java.util.Vector();
            global::System.Reflection.MethodInfo hook = GetType().GetMethod(root ? "getRootURIs" : "needChildren");
            java.util.Vector children;
            try { children = (java.util.Vector)hook.Invoke(this, root ? new object[] { _session } : new[] { _session, node }); }
            catch (global::System.Reflection.TargetInvocationException e) { global::System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw(); throw; }
            java.util.Vector keys = new java.util.Vector();
            for (int i = 0; children != null && i < children.size(); i++)
            {
                string key = children.elementAt(i).ToString();
                _nodes.put(key, children.elementAt(i));
                keys.addElement(key);
            }
            return keys;
        }

        /// <summary>The key's Nickname parameter (its text after "?", pairs joined by '&amp;', values %-encoded), else the key.</summary>
        public virtual string getLabel(string iKey)
        {
            int q = iKey.IndexOf('?');
            foreach (string pair in q < 0 ? new string[0] : iKey.Substring(q + 1).Split('&'))
                if (pair.StartsWith("Nickname=")) return global::System.Uri.UnescapeDataString(pair.Substring(9));
            return iKey;
        }
    }
}
