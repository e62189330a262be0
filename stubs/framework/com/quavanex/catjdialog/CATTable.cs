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

        /// <summary>Shows that model (started in the table's session); the one shown before is stopped.</summary>
        public virtual void setKeyModel(CATKeyTableModel model)
        {
            if (_model != null && _model != model) { _model.removeTable(this); _model.stop(getSession()); }
            _model = model;
            if (model != null) { model.addTable(this); model.start(getSession()); }
        }
        public virtual CATKeyTableModel getKeyModel() { return _model; }
        public virtual void setSelectionMode(int mode) { _selectionMode = mode; }
        public virtual void setModel(CATTableModel model) { _tableModel = model; }
        public virtual CATTableModel getModel() { return _tableModel; }
        public virtual void setHeight(int rows) { _height = rows; }

        /// <summary>The table's toolbar (its commands) and the notification sent when the user clicks one.</summary>
        public virtual void setToolbar(CATMenuModel toolbar) { _toolbar = toolbar; }
        public virtual CATMenuModel getToolbar() { return _toolbar; }
        public virtual CATNotification getToolbarNotification() { return _toolbarNotification; }
        private CATMenuModel _toolbar;
        private readonly CATNotification _toolbarNotification = new CATNotification();

        /// <summary>The keys of the selected rows (none: an empty array).</summary>
        public virtual void setSelectedKeys(string[] keys) { _selectedKeys = keys ?? new string[0]; }
        public virtual string[] getSelectedKeys() { return _selectedKeys; }
        private string[] _selectedKeys = new string[0];

        /// <summary>The first row shown.</summary>
        public virtual void setFirstLine(int line) { _firstLine = line; }
        public virtual int getFirstLine() { return _firstLine; }
        private int _firstLine;

        /// <summary>The column the user last sorted on, or null.</summary>
        public virtual CATColumnSort getLastSort() { return _lastSort; }
        public virtual void setLastSort(CATColumnSort sort) { _lastSort = sort; }
        private CATColumnSort _lastSort;

        /// <summary>The cell the user selected (set by the toolkit before it calls the selection callback), or null.</summary>
        public virtual CATCellSelection getSelection() { return _cellSelection; }
        public virtual void setSelection(int row, int column) { _cellSelection = new CATCellSelection(row, column); }

        /// <summary>The notifications sent when the user selects a cell, and when he activates one (double-click).</summary>
        public virtual CATNotification getSelectNotification() { return _select; }
        public virtual CATNotification getActivateNotification() { return _activate; }
        private readonly CATNotification _select = new CATNotification(), _activate = new CATNotification();

        /// <summary>The user selects that cell: its row's key (over a key model) becomes the selection.</summary>
        public virtual void selectCell(int row, int column)
        {
            setSelection(row, column);
            setSelectedKeys(_model != null ? new[] { KeyAt(row) } : null);
            sendNotification(_select);
        }

        /// <summary>The user activates that cell.</summary>
        public virtual void activateCell(int row, int column) { selectCell(row, column); sendNotification(_activate); }

        /// <summary>The user opens the context menu on the selected cell (the model's menu for it, when the model has one)
        /// and chooses that command.</summary>
        public override void chooseCommand(string iCommandID)
        {
            if (_model is CATKeyTableModelCtxMenuEx menus)
                menus.getContextualMenu(_selectedKeys.Length == 0 ? null : _selectedKeys[0], _cellSelection == null ? -1 : _cellSelection._column);
            base.chooseCommand(iCommandID);
        }

        /// <summary>The notifications sent when the user sorts on a column, and when he changes an editable cell.</summary>
        public virtual CATNotification getSortNotification() { return _sort; }
        public virtual CATNotification getCellChangedNotification() { return _cellChanged; }
        private readonly CATNotification _sort = new CATNotification(), _cellChanged = new CATNotification();

        /// <summary>The user sorts the table on that column (the table reads the model again).</summary>
        public virtual void sortColumn(int column, bool ascending) { setLastSort(new CATColumnSort(column, ascending)); sendNotification(_sort); }

        /// <summary>The user types that text into the cell (row, column): the model's setCell is called with the row's key.</summary>
        public virtual void editCell(int row, int column, string text)
        {
            setSelection(row, column);
            _model.setCell(KeyAt(row), column, text);
            sendNotification(_cellChanged);
        }

        /// <summary>The key of the model's row at that index.</summary>
        private string KeyAt(int row)
        {
            string[] keys = new string[1];
            _model.getKeys(row, keys);
            return keys[0];
        }

        /// <summary>The user chooses that command of the table's toolbar.</summary>
        public virtual void chooseToolbarCommand(string iCommandID) { notify(_toolbarNotification, new CATMenuNotification(iCommandID)); }
    }
}
