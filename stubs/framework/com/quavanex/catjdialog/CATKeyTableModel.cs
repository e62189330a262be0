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
    }
}
