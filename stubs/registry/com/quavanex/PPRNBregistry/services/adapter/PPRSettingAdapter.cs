// Stand-in for the registry's PPRSettingAdapter: an adapter's settings: the Setting elements of the SettingsLayout of
// its declaration (resources/pprregistry/access/<adapter>.XMLAdapter: name, value or default), each overridden by
// the saved value <adapter>.<name> of the settings repository PPRSettingAdapter.
using com.quavanex.catjsystem;
using com.quavanex.catjsystem.catjsyenv;

namespace com.quavanex.PPRNBregistry.services.adapter
{
    public class PPRSettingAdapter
    {
        public const string REPOSITORY = "PPRSettingAdapter";

        private readonly string _name;
        private readonly CATXMLNode _layout;

        private PPRSettingAdapter(string name, CATXMLNode layout)
        {
            _name = name;
            _layout = layout ?? new CATXMLNode("SettingsLayout");
        }

        /// <summary>The settings of the adapter for the current session.</summary>
        public static PPRSettingAdapter loadSettingAdapter(string iAdapter)
        {
            CATEnvironment env = AdapterFiles.Env(null);
            return loadSettingAdapter(CATSession.getCurrentSession(), iAdapter, new CATSetting(env, true));
        }

        public static PPRSettingAdapter loadSettingAdapter(CATSession iSession, string iAdapter, CATSetting iSetting)
        {
            return loadSettingAdapter(iSession, iAdapter, iSetting, false);
        }

        /// <summary>iReset: the declared values, without the saved ones.</summary>
        public static PPRSettingAdapter loadSettingAdapter(CATSession iSession, string iAdapter, CATSetting iSetting, bool iReset)
        {
            CATXMLNode layout = AdapterFiles.Child(AdapterFiles.Declaration(AdapterFiles.Env(iSession), iAdapter), "SettingsLayout");
            PPRSettingAdapter adapter = new PPRSettingAdapter(iAdapter, layout);
            if (!iReset && iSetting != null)
                foreach (CATXMLNode setting in adapter.Settings())
                {
                    string saved = iSetting.getString(REPOSITORY, iAdapter + "." + setting.getAttr("name", null), null);
                    if (saved != null) setting.setAttr("value", saved);
                }
            return adapter;
        }

        private java.util.Vector SettingsVector(CATXMLNode node, java.util.Vector into)
        {
            for (java.util.Enumeration e = node.getChildren(); e.hasMoreElements(); )
            {
                CATXMLNode c = (CATXMLNode)e.nextElement();
                if (c.getTag() == "Setting") into.addElement(c);
                else SettingsVector(c, into);
            }
            return into;
        }

        private CATXMLNode[] Settings()
        {
            java.util.Vector v = SettingsVector(_layout, new java.util.Vector());
            CATXMLNode[] a = new CATXMLNode[v.size()];
            v.copyInto(a);
            return a;
        }

        public virtual string getName() { return _name; }

        /// <summary>The layout, whose Setting elements carry the current values (attribute value).</summary>
        public virtual CATXMLNode getSettingsLayout() { return _layout; }

        /// <summary>The value of the setting (else its default), or null when the adapter has no such setting.</summary>
        public virtual string getValue(string iName)
        {
            foreach (CATXMLNode s in Settings())
                if (s.getAttr("name", null) == iName) return s.getAttr("value", s.getAttr("default", null));
            return null;
        }

        public virtual string getParameterValue(string iName) { return getValue(iName); }

        /// <summary>The setting OS.</summary>
        public virtual string getOS() { return getValue("OS"); }

        /// <summary>Writes the current values into the repository; iCommit also saves it to its file.</summary>
        public virtual void saveSettingAdapter(CATSession iSession, CATSetting iSetting, bool iCommit)
        {
            foreach (CATXMLNode s in Settings())
            {
                string value = s.getAttr("value", null);
                if (value != null) iSetting.setString(REPOSITORY, _name + "." + s.getAttr("name", null), value);
            }
            if (iCommit) iSetting.saveRepo(REPOSITORY);
        }
    }
}
