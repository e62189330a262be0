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

        /// <summary>The user selects that cell: its row's key becomes the selection.</summary>
        public virtual void selectCell(int row, int column)
        {
            setSelection(row, column);
            string[] keys = new string[1];
            _model.getKeys(row, keys);
            setSelectedKeys(keys);
            sendNotification(_select);
        }

        /// <summary>The user activates that cell.</summary>
        public virtual void activateCell(int row, int column) { selectCell(row, column); sendNotification(_activate); }

        /// <summary>The user chooses that command of the table's toolbar.</summary>
        public virtual void chooseToolbarCommand(string iCommandID) { notify(_toolbarNotification, new CATMenuNotification(iCommandID)); }
    }
}
