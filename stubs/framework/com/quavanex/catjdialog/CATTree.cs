// Stand-in for the dialog toolkit's CATTree: a tree over a key model (CATKeyTreeModelBase) or a node model
// (CATTreeModel); it keeps the keys the user expanded and, for each, the children the model gave when it was expanded
// (read again when the model refreshes it). A node of a node model is named by its label (the first shown one).
namespace com.quavanex.catjdialog
{
    public class CATTree : CATDialog
    {
        private object _keyModel;
        private object _model;
        private readonly java.util.Vector _expanded = new java.util.Vector();
        private readonly java.util.Hashtable _children = new java.util.Hashtable();

        public CATTree(CATDialog parent, string name) : base(parent, name) { }

        public virtual void setKeyModel(object model)
        {
            _keyModel = model;
            if (model is CATKeyTreeModelBase) ((CATKeyTreeModelBase)model).addTree(this);
        }
        public virtual object getKeyModel() { return _keyModel; }
        public virtual void setModel(CATTreeModel model) { _model = model; }
        public virtual object getModel() { return _model; }

        /// <summary>Opens the node of that key: the model is asked for its children.</summary>
        public virtual void expandKey(string key)
        {
            if (!_expanded.contains(key)) _expanded.addElement(key);
            readChildren(key);
        }
        public virtual bool isExpanded(string key) { return _expanded.contains(key); }

        /// <summary>Asks the model again for the children of that key when it is expanded.</summary>
        internal void readChildren(string key)
        {
            if (!_expanded.contains(key)) return;
            if (_keyModel is CATKeyTreeModelBase)
                _children.put(key, ((CATKeyTreeModelBase)_keyModel).getChildKeys(key));
            else if (_model != null)
            {
                object node = findNode(key);
                java.util.Vector children = new java.util.Vector();
                for (java.util.Enumeration e = node == null ? null : ((CATTreeModel)_model).getChildren(node); e != null && e.hasMoreElements();)
                    children.addElement(e.nextElement());
                if (node != null) _children.put(node, children);
            }
        }

        /// <summary>The root key (key model) or root node (node model).</summary>
        public virtual object getRoot() { return _keyModel is CATKeyTreeModel ? ((CATKeyTreeModel)_keyModel).getRootKey() : _model == null ? null : ((CATTreeModel)_model).getRoot(); }

        /// <summary>The children shown under an expanded key or node (keys, or nodes), or null when it is not expanded.</summary>
        public virtual java.util.Vector getShownChildren(object keyOrNode) { return keyOrNode == null ? null : (java.util.Vector)_children.get(keyOrNode); }

        /// <summary>The text shown for a key or a node.</summary>
        public virtual string getLabel(object keyOrNode)
        {
            if (_keyModel is CATKeyTreeModelBase) return ((CATKeyTreeModelBase)_keyModel).getLabel((string)keyOrNode);
            return _model == null ? keyOrNode.ToString() : ((CATTreeModel)_model).getLabel(keyOrNode);
        }

        /// <summary>The first node shown with that label: the root, then the children of expanded nodes, level by level.</summary>
        private object findNode(string label)
        {
            java.util.Vector level = new java.util.Vector();
            level.addElement(((CATTreeModel)_model).getRoot());
            while (level.size() > 0)
            {
                java.util.Vector next = new java.util.Vector();
                for (int i = 0; i < level.size(); i++)
                {
                    if (label.Equals(((CATTreeModel)_model).getLabel(level.elementAt(i)))) return level.elementAt(i);
                    java.util.Vector shown = getShownChildren(level.elementAt(i));
                    for (int j = 0; shown != null && j < shown.size(); j++) next.addElement(shown.elementAt(j));
                }
                level = next;
            }
            return null;
        }
    }
}
