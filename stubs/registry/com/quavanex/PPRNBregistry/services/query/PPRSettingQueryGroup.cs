// Stand-in for the registry's PPRSettingQueryGroup: a named group of queries of the settings repository
// PPRSettingQuery: <group>.Queries lists the ids, comma separated.
using com.quavanex.catjsystem;
using com.quavanex.PPRNBbase.uid;

namespace com.quavanex.PPRNBregistry.services.query
{
    public class PPRSettingQueryGroup
    {
        private readonly java.util.Vector _queries = new java.util.Vector();

        /// <summary>The group of that name; null when the repository has no such group.</summary>
        public static PPRSettingQueryGroup loadQueryGroup(CATSession iSession, string iName)
        {
            CATSetting setting = new CATSetting(AdapterFiles.Env(iSession), true);
            string ids = setting.getString(PPRSettingQuery.REPOSITORY, iName + ".Queries", null);
            if (ids == null) return null;
            PPRSettingQueryGroup group = new PPRSettingQueryGroup();
            foreach (string id in ids.Split(','))
            {
                PPRSettingQuery q = id.Trim().Length == 0 ? null : PPRSettingQuery.getSettingQuery(PortalUID.getPortalUID("QueryAdapter", "default", id.Trim(), "QUERYXMLDlg"));
                if (q != null) group._queries.addElement(q);
            }
            return group;
        }

        public virtual java.util.Vector getQueries() { return _queries; }
    }
}
