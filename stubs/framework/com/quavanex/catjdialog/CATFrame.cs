// Stand-in for the dialog toolkit's CATFrame: a container widget that places its children in a grid.
namespace com.quavanex.catjdialog
{
    public class CATFrame : CATDialog
    {
        private readonly java.util.Hashtable _constraints = new java.util.Hashtable();

        public CATFrame() { }
        public CATFrame(CATDialog parent, string name) : base(parent, name) { }

        public virtual void setConstraints(CATDialog child, GC gc) { _constraints.put(child, gc); }
        public virtual GC getConstraints(CATDialog child) { return (GC)_constraints.get(child); }
        public virtual void setColumnResizable(int column, int flag) { }
        public virtual void setRowResizable(int row, int flag) { }

        /// <summary>Builds the dialog of that description as a child of that name.</summary>
        public virtual CATDialog instanciate(string iDialogName, string iName) { return CATDialogBuilder.make(this, iName, iDialogName); }
    }
}
