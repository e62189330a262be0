// Stand-in for the registry's WSDatasResultSet: a web-service result: its columns and its rows.
namespace com.quavanex.PPRNBregistry.controler.interfaces.type
{
    public class WSDatasResultSet
    {
        private readonly WSMetaData _md;
        private readonly WSResultSet _rs;

        public WSDatasResultSet(WSMetaData md, WSResultSet rs) { _md = md; _rs = rs; }

        public virtual WSMetaData getMetaData() { return _md; }
        public virtual WSResultSet getResultSet() { return _rs; }
    }
}
