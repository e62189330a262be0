// Stand-in for the registry's PPRPersistencyQuery: a saved query: its adapter, its owner and its criteria (XML text).
namespace com.quavanex.PPRNBregistry.services.persistency.query
{
    public class PPRPersistencyQuery
    {
        private readonly string _adapterId, _userName, _criteria;

        public PPRPersistencyQuery(string adapterId, string userName, string criteria)
        {
            _adapterId = adapterId;
            _userName = userName;
            _criteria = criteria;
        }

        public virtual string getAdapterId() { return _adapterId; }
        public virtual string getUserName() { return _userName; }
        public virtual object getCriteria() { return _criteria; }
    }
}
