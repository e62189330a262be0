// Stand-in for the registry's PPRPersistencyQueryManager: the saved queries, kept in the settings repository
// PPRPersistencyQuery: Ids (the ids, comma separated), then <id>.Name, .Adapter, .User, .Shared, .Criteria (XML).
using com.quavanex.catjsystem;
using com.quavanex.catjsystem.catjsyenv;
using com.quavanex.PPRNBbase.query;

namespace com.quavanex.PPRNBregistry.services.persistency.query
{
    public class PPRPersistencyQueryManager
    {
        public const string REPOSITORY = "PPRPersistencyQuery";
        private readonly CATSetting _setting;

        public PPRPersistencyQueryManager(CATEnvironment iEnv) { _setting = new CATSetting(iEnv, false); }

        private java.util.Vector Ids()
        {
            java.util.Vector ids = new java.util.Vector();
            foreach (string id in (_setting.getString(REPOSITORY, "Ids", "") ?? "").Split(','))
                if (id.Length > 0) ids.addElement(id);
            return ids;
        }

        private void Save(java.util.Vector ids)
        {
            string[] a = new string[ids.size()];
            ids.copyInto(a);
            _setting.setString(REPOSITORY, "Ids", string.Join(",", a));
            _setting.saveRepo(REPOSITORY);
        }

        private string V(string id, string name) { return _setting.getString(REPOSITORY, id + "." + name, null); }

        /// <summary>The saved query of that id, or null.</summary>
        public virtual PPRPersistencyQuery getPersistencyQuery(CATSession iSession, string iId)
        {
            if (iId == null || !Ids().contains(iId)) return null;
            PPRPersistencyQuery q = new PPRPersistencyQuery(V(iId, "Adapter"), V(iId, "User"), V(iId, "Criteria"));
            q.setId(iId);
            q.setQueryName(V(iId, "Name"));
            q.setIsShared("true" == V(iId, "Shared"));
            return q;
        }

        /// <summary>The session user's queries and the shared ones.</summary>
        public virtual java.util.Vector getPersistencyQueryListFor(CATSession iSession) { return getPersistencyQueryListFor(iSession, true); }

        /// <summary>The session user's queries, with the shared ones of the others when iWithShared.</summary>
        public virtual java.util.Vector getPersistencyQueryListFor(CATSession iSession, bool iWithShared)
        {
            java.util.Vector list = new java.util.Vector();
            java.util.Vector ids = Ids();
            for (int i = 0; i < ids.size(); i++)
            {
                PPRPersistencyQuery q = getPersistencyQuery(iSession, (string)ids.elementAt(i));
                if (q.getUserName() == iSession.getUser() || (iWithShared && q.isShared())) list.addElement(q);
            }
            return list;
        }

        /// <summary>The session user's queries (and shared ones) of that adapter (any when none) and search type (criteria type).</summary>
        public virtual java.util.Vector getPersistencyQueryListFor(CATSession iSession, string iAdapter, int iType)
        {
            java.util.Vector list = new java.util.Vector();
            java.util.Vector all = getPersistencyQueryListFor(iSession, true);
            for (int i = 0; i < all.size(); i++)
            {
                PPRPersistencyQuery q = (PPRPersistencyQuery)all.elementAt(i);
                if ((iAdapter == null || q.getAdapterId() == iAdapter) && (q.getCriteria() == null || q.getCriteria().getSearchType() == iType)) list.addElement(q);
            }
            return list;
        }

        /// <summary>Writes a new query.</summary>
        public virtual void store(PPRPersistencyQuery q)
        {
            java.util.Vector ids = Ids();
            if (!ids.contains(q.getId())) ids.addElement(q.getId());
            Write(q);
            Save(ids);
        }

        /// <summary>Writes a changed query.</summary>
        public virtual void update(PPRPersistencyQuery q) { store(q); }

        /// <summary>Removes the query of that id.</summary>
        public virtual void delete(string iId)
        {
            java.util.Vector ids = Ids();
            ids.removeElement(iId);
            foreach (string n in new[] { "Name", "Adapter", "User", "Shared", "Criteria" }) _setting.delete(REPOSITORY, iId + "." + n, 1);
            Save(ids);
        }

        private void Write(PPRPersistencyQuery q)
        {
            _setting.setString(REPOSITORY, q.getId() + ".Name", q.getQueryName() ?? "");
            _setting.setString(REPOSITORY, q.getId() + ".Adapter", q.getAdapterId() ?? "");
            _setting.setString(REPOSITORY, q.getId() + ".User", q.getUserName() ?? "");
            _setting.setString(REPOSITORY, q.getId() + ".Shared", q.isShared() ? "true" : "false");
            if (q.getCriteria() != null) _setting.setString(REPOSITORY, q.getId() + ".Criteria", PPRCriteria.getXmlApplication().getXml(q.getCriteria(), false));
        }
    }
}
