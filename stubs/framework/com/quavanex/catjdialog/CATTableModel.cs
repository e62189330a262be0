// Stand-in for the dialog toolkit's CATTableModel: the rows and columns (by index) a CATTable shows.
namespace com.quavanex.catjdialog
{
    public abstract class CATTableModel
    {
        private int _contentRefreshes;

        public abstract string getCell(int iRow, int iColumn);
        public abstract int getColumnCount();
        public abstract string getColumnTitle(int iColumn);
        public abstract int getRowCount();

        /// <summary>Asks the table to read the model again.</summary>
        public virtual void refreshContent() { _contentRefreshes++; }
        public virtual int getContentRefreshCount() { return _contentRefreshes; }
    }
}
