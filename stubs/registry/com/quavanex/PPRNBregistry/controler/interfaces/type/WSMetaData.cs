// Stand-in for the registry's WSMetaData: the column names of a web-service result.
namespace com.quavanex.PPRNBregistry.controler.interfaces.type
{
    public class WSMetaData
    {
        private readonly string[] _columns;

        public WSMetaData(string[] columns) { _columns = columns; }

        /// <summary>The index of that column, or -1.</summary>
        public virtual int getColumnIndex(string iName) { return global::System.Array.IndexOf(_columns, iName); }
        public virtual int getColumnCount() { return _columns.Length; }
        public virtual string getColumnName(int iIndex) { return _columns[iIndex]; }
    }
}
