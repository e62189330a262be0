// Stand-in for the registry's PPRSettingQuery: a query kept in the settings repository PPRSettingQuery under the ID
// of its UID: <id>.Tag, <id>.XMLDlg, <id>.Type (2 persisted: <id>.Adapter, <id>.User, <id>.Criteria; 3 find-in:
// <id>.FindIn, a UID).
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

        private string Value(string name) { return _setting.getString(REPOSITORY, _id + "." + name, null); }

        public virtual string getTag() { return Value("Tag"); }
        public virtual string getXmlDlg() { return Value("XMLDlg"); }
        public virtual int getSettingQueryType() { return java.lang.Integer.parseInt(Value("Type") ?? "0"); }
        public virtual string getFindInPortalUid() { return Value("FindIn"); }

        public virtual PPRPersistencyQuery getPersistentQuery()
        {
            return Value("Adapter") == null ? null : new PPRPersistencyQuery(Value("Adapter"), Value("User"), Value("Criteria"));
        }
    }
}
