// Stand-in for the dialog toolkit's CATKeyTableModel: the rows (by key) and columns a CATTable shows.
namespace com.quavanex.catjdialog
{
    public abstract class CATKeyTableModel
    {
        public abstract string getCell(string iKey, int colIdx);
        public abstract int getColumnCount();
        public abstract string getColumnTitle(int colIdx);
        public abstract int getKeyCount();
        public abstract void getKeys(int iOffset, string[] oKeys);

        /// <summary>The width the model asks for that column; -1 for none.</summary>
        public virtual int getColumnWidth(int iColumn) { return -1; }

        /// <summary>The cell's type: 0 text, 1 ..., 16 editable.</summary>
        public virtual int getType(string iKey, int iColumn) { return 0; }
        /// <summary>Called when the user edits an editable cell.</summary>
        public virtual void setCell(string iKey, int iColumn, string iValue) { }
        /// <summary>The cell's image, or null.</summary>
        public virtual string getImage(string iKey, int iColumn) { return null; }
        public virtual bool isColumnSortable(int iColumn) { return false; }
        /// <summary>Called when a table starts showing the model, and when it stops.</summary>
        public virtual void start(com.quavanex.catjsystem.CATSession iSession) { }
        public virtual void stop(com.quavanex.catjsystem.CATSession iSession) { }
        /// <summary>The settings repository keeping the table's column preferences, or null.</summary>
        public virtual string getTablePrefsRepository(CATTable iTable) { return null; }

        /// <summary>Asks the tables showing the model to read it again: the model is stopped (dropping what it keeps)
        /// and started again in each table's session.</summary>
        public virtual void refreshContent()
        {
            _contentRefreshes++;
            object[] tables = new object[_tables.size()];
            _tables.copyInto(tables);
            foreach (CATTable table in tables)
            {
                stop(table.getSession());
                start(table.getSession());
            }
        }

        /// <summary>The tables showing the model (set by CATTable.setKeyModel).</summary>
        internal void addTable(CATTable iTable) { if (!_tables.contains(iTable)) _tables.addElement(iTable); }
        internal void removeTable(CATTable iTable) { _tables.removeElement(iTable); }
        private readonly java.util.Vector _tables = new java.util.Vector();
        public virtual int getContentRefreshCount() { return _contentRefreshes; }
        private int _contentRefreshes;
    }
}
