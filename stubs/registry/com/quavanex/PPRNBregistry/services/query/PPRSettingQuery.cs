// Stand-in for the registry's PPRSettingQuery: a query kept in the settings repository PPRSettingQuery under the ID
// of its UID: <id>.Tag, <id>.XMLDlg, <id>.Type (2 persisted: <id>.Adapter, <id>.User, <id>.Criteria; 3 find-in:
// <id>.FindIn, a UID). Saved queries (PPRPersistencyQuery) and find-in queries are also built as setting queries.
using com.quavanex.catjsystem;
using com.quavanex.PPRNBbase.uid;
using com.quavanex.PPRNBregistry.services.persistency.query;

namespace com.quavanex.PPRNBregistry.services.query
{
    public class PPRSettingQuery
    {
        public const string REPOSITORY = "PPRSettingQuery";

        private readonly CATSetting _setting;
        private readonly string _id;
        private readonly java.util.Hashtable _built = new java.util.Hashtable();
        private PPRPersistencyQuery _persistent;

        private PPRSettingQuery(CATSetting setting, string id)
        {
            _setting = setting;
            _id = id;
        }

        /// <summary>The query of that UID, or null when the repository has none.</summary>
        public static PPRSettingQuery getSettingQuery(PortalUID iUid)
        {
            if (iUid == null) return null;
            CATSetting setting = new CATSetting(AdapterFiles.Env(null), true);
            return setting.getString(REPOSITORY, iUid.getID() + ".Tag", null) == null ? null : new PPRSettingQuery(setting, iUid.getID());
        }

        private string Value(string name) { return _setting == null ? (string)_built.get(name) : _setting.getString(REPOSITORY, _id + "." + name, null); }

        /// <summary>The type a query UID names: 1 predefined (type PredefinedQuery), 2 saved (PersistencyQuery),
        /// 3 find-in (FindInQuery), -1 otherwise.</summary>
        public static int getSettingQueryTypeFromPortalUID(PortalUID iUid)
        {
            string type = iUid == null ? null : iUid.getType();
            return type == "PredefinedQuery" ? 1 : type == "PersistencyQuery" ? 2 : type == "FindInQuery" ? 3 : -1;
        }

        /// <summary>The query of that UID in that session: a saved one from the session's saved queries, else the
        /// one of the repository; CATPPRAccessError when there is none.</summary>
        public static PPRSettingQuery getSettingQuery(CATSession iSession, PortalUID iUid)
        {
            PPRSettingQuery q = null;
            if (getSettingQueryTypeFromPortalUID(iUid) == 2)
            {
                PPRPersistencyQuery p = getPersistencyQueryManager(iSession).getPersistencyQuery(iSession, iUid.getID());
                if (p != null) q = buildPPRSettingQuery(p);
            }
            else q = getSettingQuery(iUid);
            if (q == null) throw new com.quavanex.PPRNBbase.exception.CATPPRAccessError(new java.lang.Exception("no query " + iUid), "PPRNBregistry", "unknown_query");
            return q;
        }

        /// <summary>The saved-query manager of the session's environment (server CATPPRPersistencyQuery).</summary>
        public static PPRPersistencyQueryManager getPersistencyQueryManager(CATSession iSession)
        {
            PPRPersistencyQueryServer server = (PPRPersistencyQueryServer)CATServerManager.getServer(AdapterFiles.Env(iSession), PPRPersistencyQueryServer.NAME);
            return server == null ? null : server.getPersistencyQueryManager();
        }

        /// <summary>The setting query of a saved query (type 2, tagged with its name).</summary>
        public static PPRSettingQuery buildPPRSettingQuery(PPRPersistencyQuery iQuery)
        {
            PPRSettingQuery q = new PPRSettingQuery(null, iQuery.getId());
            q._built.put("Tag", iQuery.getQueryName() ?? iQuery.getId());
            q._built.put("Type", "2");
            q._persistent = iQuery;
            return q;
        }

        /// <summary>A query of that type on that object (3: find in the object).</summary>
        public static PPRSettingQuery buildPPRSettingQuery(CATSession iSession, PortalUID iUid, int iType)
        {
            PPRSettingQuery q = new PPRSettingQuery(null, global::System.Guid.NewGuid().ToString("N"));
            q._built.put("Tag", iUid.ToString());
            q._built.put("Type", java.lang.Integer.toString(iType));
            q._built.put("FindIn", iUid.ToString());
            return q;
        }

        /// <summary>The query's UID: UID/QueryAdapter/default/&lt;id&gt; typed by its kind.</summary>
        public virtual PortalUID getPortalUid()
        {
            int type = getSettingQueryType();
            return PortalUID.getPortalUID("QueryAdapter", "default", _id, type == 2 ? "PersistencyQuery" : type == 3 ? "FindInQuery" : "PredefinedQuery");
        }

        /// <summary>The dialogs opened lazily for the query's criteria and for its results.</summary>
        public virtual string getLazyQueryXmlDlg() { return Value("LazyXMLDlg") ?? getXmlDlg(); }
        public virtual string getLazyQueryResultsXmlDlg() { return Value("LazyResultsXMLDlg"); }

        public virtual string getTag() { return Value("Tag"); }
        public virtual string getXmlDlg() { return Value("XMLDlg"); }
        public virtual int getSettingQueryType() { return java.lang.Integer.parseInt(Value("Type") ?? "0"); }
        public virtual string getFindInPortalUid() { return Value("FindIn"); }

        public virtual PPRPersistencyQuery getPersistentQuery()
        {
            if (_persistent != null) return _persistent;
            return Value("Adapter") == null ? null : new PPRPersistencyQuery(Value("Adapter"), Value("User"), Value("Criteria"));
        }
    }
}
