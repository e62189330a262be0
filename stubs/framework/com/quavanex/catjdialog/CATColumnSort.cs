// Stand-in for the dialog toolkit's CATColumnSort: the column a table was sorted on, and the order.
namespace com.quavanex.catjdialog
{
    public class CATColumnSort
    {
        public int _col;
        public bool _ascending;

        public CATColumnSort(int column, bool ascending) { _col = column; _ascending = ascending; }
    }
}
