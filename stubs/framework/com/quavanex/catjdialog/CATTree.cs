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
    }
}
