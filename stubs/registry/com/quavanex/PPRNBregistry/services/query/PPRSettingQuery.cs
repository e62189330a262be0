// Stand-in for the registry's PPRSettingQuery: a query kept in the settings repository PPRSettingQuery under the ID
// of its UID: <id>.Tag, <id>.XMLDlg, <id>.Type (2 persisted: <id>.Adapter, <id>.User, <id>.Criteria; 3 find-in:
// <id>.FindIn, a UID). Saved queries (PPRPersistencyQuery) and find-in queries are also built as setting queries;
// the find-in ones built are kept for the process. A saved or find-in query runs in the process (RunPPRProcessControler)
// of the criteria form of its search type (LAZY_DIALOGS), its results in the process PPRQueryResults.
using com.quavanex.catjsystem;
using com.quavanex.PPRNBbase.uid;
using com.quavanex.PPRNBregistry.services.persistency.query;

namespace com.quavanex.PPRNBregistry.services.query
{
    public class PPRSettingQuery
    {
        public const string REPOSITORY = "PPRSettingQuery";
        /// <summary>The process dialog of each criteria search type (1 simple, 2 intermediate, 4 simple list, 6 id card).</summary>
        private static readonly java.util.Hashtable LAZY_DIALOGS = new java.util.Hashtable();
        private static readonly java.util.Hashtable _findIns = new java.util.Hashtable();
        static PPRSettingQuery()
        {
            LAZY_DIALOGS.put("1", "SimpleCriteriaQuery");
            LAZY_DIALOGS.put("2", "PPRIntermediateCriteriaQuery");
            LAZY_DIALOGS.put("4", "PPRSimpleListCriteriaQuery");
            LAZY_DIALOGS.put("6", "PPRSimpleIdCardCriteriaQuery");
        }

        private readonly CATSetting _setting;
        private readonly string _id;
        private readonly java.util.Hashtable _built = new java.util.Hashtable();
        private PPRPersistencyQuery _persistent;

        private PPRSettingQuery(CATSetting setting, string id)
        {
            _setting = setting;
            _id = id;
        }

        /// <summary>The query of that UID: a find-in query built, a saved one of the current session, else the one of the
        /// repository; null when there is none.</summary>
        public static PPRSettingQuery getSettingQuery(PortalUID iUid)
        {
            if (iUid == null) return null;
            if (_findIns.get(iUid.getID()) != null) return (PPRSettingQuery)_findIns.get(iUid.getID());
            CATSession session = CATSession.getCurrentSession();
            if (getSettingQueryTypeFromPortalUID(iUid) == 2 && session != null && getPersistencyQueryManager(session) != null)
            {
                PPRPersistencyQuery p = getPersistencyQueryManager(session).getPersistencyQuery(session, iUid.getID());
                return p == null ? null : buildPPRSettingQuery(p);
            }
            CATSetting setting = new CATSetting(AdapterFiles.Env(null), true);
            return setting.getString(REPOSITORY, iUid.getID() + ".Tag", null) == null ? null : new PPRSettingQuery(setting, iUid.getID());
        }

        private string Value(string name) { return _setting == null ? (string)_built.get(name) : _setting.getString(REPOSITORY, _id + "." + name, null); }

        /// <summary>The type a query UID names: 1 predefined (type QUERYXMLDlg), 2 saved (QUERYPERSIST),
        /// 3 find-in (QUERYFindIn), -1 otherwise.</summary>
        public static int getSettingQueryTypeFromPortalUID(PortalUID iUid)
        {
            string type = iUid == null ? null : iUid.getType();
            return type == "QUERYXMLDlg" ? 1 : type == "QUERYPERSIST" ? 2 : type == "QUERYFindIn" ? 3 : -1;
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
            if (iQuery.getCriteria() != null && LAZY_DIALOGS.get(java.lang.Integer.toString(iQuery.getCriteria().getSearchType())) != null)
                q._built.put("LazyXMLDlg", LAZY_DIALOGS.get(java.lang.Integer.toString(iQuery.getCriteria().getSearchType())));
            q._built.put("LazyResultsXMLDlg", "PPRQueryResults");
            q._persistent = iQuery;
            return q;
        }

        /// <summary>A find-in query (type 3) on that object, run with the criteria form of that search type.</summary>
        public static PPRSettingQuery buildPPRSettingQuery(CATSession iSession, PortalUID iUid, int iType)
        {
            PPRSettingQuery q = new PPRSettingQuery(null, global::System.Guid.NewGuid().ToString("N"));
            q._built.put("Tag", iUid.ToString());
            q._built.put("Type", "3");
            q._built.put("FindIn", iUid.ToString());
            if (LAZY_DIALOGS.get(java.lang.Integer.toString(iType)) != null) q._built.put("LazyXMLDlg", LAZY_DIALOGS.get(java.lang.Integer.toString(iType)));
            _findIns.put(q._id, q);
            return q;
        }

        /// <summary>The query's UID: UID/QueryAdapter/default/&lt;id&gt; typed by its kind.</summary>
        public virtual PortalUID getPortalUid()
        {
            int type = getSettingQueryType();
            return PortalUID.getPortalUID("QueryAdapter", "default", _id, type == 2 ? "QUERYPERSIST" : type == 3 ? "QUERYFindIn" : "QUERYXMLDlg");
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
