// Stand-in for the registry's WSResultSet: the rows of a web-service result, read with a cursor (next, then values).
namespace com.quavanex.PPRNBregistry.controler.interfaces.type
{
    public class WSResultSet
    {
        private readonly java.util.Vector _rows;
        private int _row = -1;

        public WSResultSet(java.util.Vector rows) { _rows = rows; }

        /// <summary>Moves to the next row; false after the last one.</summary>
        public virtual bool next() { if (_row < _rows.size()) _row++; return _row < _rows.size(); }
        public virtual object getValue(int iColumn) { return ((object[])_rows.elementAt(_row))[iColumn]; }
        public virtual string getStringValue(int iColumn) { object v = getValue(iColumn); return v == null ? null : v.ToString(); }
        public virtual int getRowCount() { return _rows.size(); }
    }
}
