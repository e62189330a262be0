// Stand-in for the dialog toolkit's CATTree: a tree over a key model (CATKeyTreeModelBase) or a node model
// (CATTreeModel); it keeps the keys the user expanded.
namespace com.quavanex.catjdialog
{
    public class CATTree : CATDialog
    {
        private object _keyModel;
        private object _model;
        private readonly java.util.Vector _expanded = new java.util.Vector();

        public CATTree(CATDialog parent, string name) : base(parent, name) { }

        public virtual void setKeyModel(object model) { _keyModel = model; }
        public virtual object getKeyModel() { return _keyModel; }
        public virtual void setModel(CATTreeModel model) { _model = model; }
        public virtual object getModel() { return _model; }

        /// <summary>Opens the node of that key.</summary>
        public virtual void expandKey(string key) { if (!_expanded.contains(key)) _expanded.addElement(key); }
        public virtual bool isExpanded(string key) { return _expanded.contains(key); }

        /// <summary>The nodes shown, one a line, indented by depth: the labels under the expanded nodes of a node model;
        /// the root key of a key model.</summary>
        public virtual java.util.Enumeration getShownNodes()
        {
            java.util.Vector lines = new java.util.Vector();
            if (_model is CATTreeModel m) Shown(m, m.getRoot(), "", lines);
            else if (_keyModel is CATKeyTreeModel k) lines.addElement(k.getRootKey());
            return lines.elements();
        }

        private void Shown(CATTreeModel m, object node, string indent, java.util.Vector lines)
        {
            lines.addElement(indent + m.getLabel(node));
            if (!_expanded.contains(node)) return;
            for (java.util.Enumeration e = m.getChildren(node); e.hasMoreElements();) Shown(m, e.nextElement(), indent + "  ", lines);
        }

        /// <summary>Opens that node of a node model.</summary>
        public virtual void expandNode(object node) { if (!_expanded.contains(node)) _expanded.addElement(node); }

        /// <summary>The notification sent when the user selects a node, and the selected key.</summary>
        public virtual CATNotification getSelectNotification() { return _select; }
        private readonly CATNotification _select = new CATNotification();
        public virtual string getSelectedKey() { return _selectedKey; }
        private string _selectedKey;

        /// <summary>The user selects the node of that key.</summary>
        public virtual void selectKey(string key) { _selectedKey = key; sendNotification(_select); }
    }
}
