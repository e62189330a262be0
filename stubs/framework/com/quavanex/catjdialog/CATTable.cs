// Stand-in for the dialog toolkit's CATTable: a table over a key model.
namespace com.quavanex.catjdialog
{
    public class CATTable : CATDialog
    {
        private CATKeyTableModel _model;
        private int _selectionMode;

        public CATTable(CATDialog parent, string name) : base(parent, name) { }

        public virtual void setKeyModel(CATKeyTableModel model) { _model = model; }
        public virtual CATKeyTableModel getKeyModel() { return _model; }
        public virtual void setSelectionMode(int mode) { _selectionMode = mode; }
    }
}
