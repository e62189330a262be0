// Stand-in for the registry's PPRSettingAdapterGroup: which adapters are enabled, kept in the settings repository
// PPRSettingAdapterGroup (<adapter>=true|false; an adapter not named there is enabled).
using com.quavanex.catjsystem;

namespace com.quavanex.PPRNBregistry.services.adapter
{
    public class PPRSettingAdapterGroup
    {
        public const string REPOSITORY = "PPRSettingAdapterGroup";

        private readonly CATSetting _setting;
        private readonly java.util.Hashtable _status = new java.util.Hashtable();

        private PPRSettingAdapterGroup(CATSetting setting) { _setting = setting; }

        public static PPRSettingAdapterGroup loadAdapterGroup(CATSetting iSetting) { return new PPRSettingAdapterGroup(iSetting); }

        public static PPRSettingAdapterGroup createEmptyGroup() { return new PPRSettingAdapterGroup(null); }

        public virtual bool isAdapterInGroup(string iAdapter)
        {
            object s = _status.get(iAdapter);
            if (s != null) return (bool)s;
            return _setting == null || !"false".Equals(_setting.getString(REPOSITORY, iAdapter, "true"));
        }

        public virtual void setAdapterStatus(string iAdapter, bool iEnabled) { _status.put(iAdapter, iEnabled); }

        /// <summary>Writes the statuses set into the repository; iCommit also saves it to its file.</summary>
        public virtual void saveAdapterGroup(CATSetting iSetting, bool iCommit)
        {
            for (java.util.Enumeration e = _status.keys(); e.hasMoreElements(); )
            {
                string adapter = (string)e.nextElement();
                iSetting.setString(REPOSITORY, adapter, ((bool)_status.get(adapter)) ? "true" : "false");
            }
            if (iCommit) iSetting.saveRepo(REPOSITORY);
        }
    }
}
