// Stand-in for the dialog toolkit's CATTable: a table over a key model.
namespace com.quavanex.catjdialog
{
    public class CATTable : CATDialog
    {
        private CATKeyTableModel _model;
        private int _selectionMode;
        private CATTableModel _tableModel;
        private int _height;
        private CATCellSelection _cellSelection;

        public CATTable(CATDialog parent, string name) : base(parent, name) { }

        public virtual void setKeyModel(CATKeyTableModel model) { _model = model; }
        public virtual CATKeyTableModel getKeyModel() { return _model; }
        public virtual void setSelectionMode(int mode) { _selectionMode = mode; }
        public virtual void setModel(CATTableModel model) { _tableModel = model; }
        public virtual CATTableModel getModel() { return _tableModel; }
        public virtual void setHeight(int rows) { _height = rows; }

        /// <summary>The cell the user selected (set by the toolkit before it calls the selection callback), or null.</summary>
        public virtual CATCellSelection getSelection() { return _cellSelection; }
        public virtual void setSelection(int row, int column) { _cellSelection = new CATCellSelection(row, column); }
    }
}
