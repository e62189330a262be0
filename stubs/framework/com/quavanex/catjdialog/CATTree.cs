// Stand-in for the dialog toolkit's CATTree: a tree over a key model (CATKeyTreeModelBase) or a node model
// (CATTreeModel); it keeps the keys (nodes) the user expanded and, for each, the children the model gave when it was
// expanded (read again when the model refreshes it). A user names a node by its key, or by its label (the first shown
// node with that label, level by level from the root).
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

        /// <summary>Opens the node of that key (or label): the model is asked for its children.</summary>
        public virtual void expandKey(string key)
        {
            object node = find(key);
            if (node == null) return;
            if (!_expanded.contains(node)) _expanded.addElement(node);
            readChildren(node);
        }
        public virtual bool isExpanded(string key) { object node = find(key); return node != null && _expanded.contains(node); }

        /// <summary>Opens that node of a node model.</summary>
        public virtual void expandNode(object node) { if (!_expanded.contains(node)) _expanded.addElement(node); readChildren(node); }

        /// <summary>Asks the model again for the children of that key (or node) when it is expanded.</summary>
        internal void readChildren(object node)
        {
            if (!_expanded.contains(node)) return;
            if (_keyModel is CATKeyTreeModelBase)
                _children.put(node, ((CATKeyTreeModelBase)_keyModel).getChildKeys((string)node));
            else if (_model != null)
            {
                java.util.Vector children = new java.util.Vector();
                for (java.util.Enumeration e = ((CATTreeModel)_model).getChildren(node); e != null && e.hasMoreElements();)
                    children.addElement(e.nextElement());
                _children.put(node, children);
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

        /// <summary>The shown key (or node) that is that key, else the first shown with that label; null if none.</summary>
        private object find(string key)
        {
            object root = getRoot();
            if (root == null) return null;
            java.util.Vector level = new java.util.Vector();
            level.addElement(root);
            object byLabel = null;
            while (level.size() > 0)
            {
                java.util.Vector next = new java.util.Vector();
                for (int i = 0; i < level.size(); i++)
                {
                    if (key.Equals(level.elementAt(i))) return level.elementAt(i);
                    if (byLabel == null && key.Equals(getLabel(level.elementAt(i)))) byLabel = level.elementAt(i);
                    java.util.Vector shown = getShownChildren(level.elementAt(i));
                    for (int j = 0; shown != null && j < shown.size(); j++) next.addElement(shown.elementAt(j));
                }
                level = next;
            }
            return byLabel;
        }

        /// <summary>The nodes shown, one a line, indented by depth: each label, and under an expanded one its children.</summary>
        public virtual java.util.Enumeration getShownNodes()
        {
            java.util.Vector lines = new java.util.Vector();
            if (getRoot() != null) Shown(getRoot(), "", lines);
            return lines.elements();
        }

        private void Shown(object node, string indent, java.util.Vector lines)
        {
            lines.addElement(indent + getLabel(node));
            java.util.Vector children = getShownChildren(node);
            for (int i = 0; children != null && i < children.size(); i++) Shown(children.elementAt(i), indent + "  ", lines);
        }

        /// <summary>The notification sent when the user selects a node, and the selected key.</summary>
        public virtual CATNotification getSelectNotification() { return _select; }
        private readonly CATNotification _select = new CATNotification();
        public virtual string getSelectedKey() { return _selectedKey; }
        private string _selectedKey;

        /// <summary>The user selects the node of that key (or label).</summary>
        public virtual void selectKey(string key) { object node = find(key); _selectedKey = node is string ? (string)node : key; sendNotification(_select); }

        /// <summary>The user chooses that command in the context menu of the node of that key (or label): the menu the
        /// model gives for it, whose choices come back as the tree's menu notification.</summary>
        public virtual void chooseNodeCommand(string key, string iCommandID)
        {
            object node = find(key);
            if (_keyModel is CATKeyTreeModelCtxMenuEx) ((CATKeyTreeModelCtxMenuEx)_keyModel).getContextualMenu((string)node);
            else if (_model is CATTreeModelCtxMenuEx) ((CATTreeModelCtxMenuEx)_model).getContextualMenu(node);
            chooseCommand(iCommandID);
        }
    }
}
