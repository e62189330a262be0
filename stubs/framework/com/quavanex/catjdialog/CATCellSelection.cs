// Stand-in for the dialog toolkit's CATCellSelection: the cell the user selected in a table.
namespace com.quavanex.catjdialog
{
    public class CATCellSelection
    {
        public int _row;
        public int _column;

        public CATCellSelection(int row, int column) { _row = row; _column = column; }
    }
}
