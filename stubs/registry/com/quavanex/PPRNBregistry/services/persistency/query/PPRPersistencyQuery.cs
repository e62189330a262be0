// Stand-in for the registry's PPRPersistencyQuery: a saved query: its id, name, adapter, owner, sharing, criteria and
// its save status in an editing list; its UID is UID/QueryAdapter/default/<id>.QUERYPERSIST.
using com.quavanex.PPRNBbase.query;
using com.quavanex.PPRNBbase.uid;

namespace com.quavanex.PPRNBregistry.services.persistency.query
{
    public class PPRPersistencyQuery
    {
        private string _id, _adapterId, _userName, _queryName;
        private PPRCriteria _criteria;
        private bool _isShared;
        private int _saveStatus;

        public PPRPersistencyQuery() { }

        /// <summary>A query of that adapter and owner with its criteria as XML text.</summary>
        public PPRPersistencyQuery(string adapterId, string userName, string criteria)
        {
            _adapterId = adapterId;
            _userName = userName;
            _criteria = criteria == null ? null : PPRCriteria.readCriteria(new java.io.StringReader(criteria));
        }

        public virtual string getId() { return _id; }
        public virtual void setId(string id) { _id = id; }
        public virtual string getAdapterId() { return _adapterId; }
        public virtual void setAdapterId(string adapterId) { _adapterId = adapterId; }
        public virtual string getUserName() { return _userName; }
        public virtual void setUsername(string userName) { _userName = userName; }
        public virtual string getQueryName() { return _queryName; }
        public virtual void setQueryName(string name) { _queryName = name; }
        public virtual bool isShared() { return _isShared; }
        public virtual void setIsShared(bool shared) { _isShared = shared; }
        public virtual PPRCriteria getCriteria() { return _criteria; }
        public virtual void setCriteria(PPRCriteria criteria) { _criteria = criteria; }
        public virtual int getSaveStatus() { return _saveStatus; }
        public virtual void setSaveStatus(int status) { _saveStatus = status; }
        public virtual PortalUID getPortalUid() { return _id == null ? null : PortalUID.getPortalUID("QueryAdapter", "default", _id, "QUERYPERSIST"); }
    }
}
