// Stand-in for the registry's PPRFileBasedIconModelImpl: icons by object type, from the icon definitions
// (003's IconsServices), with the prefix set on the model.
using com.quavanex.catjsystem;
using com.quavanex.PPRNBbase.icon;
using com.quavanex.PPRNBbase.interfaces;
using com.quavanex.PPRNBbase.uid;

namespace com.quavanex.PPRNBregistry.services.implementation
{
    public class PPRFileBasedIconModelImpl : PPRObjectIconModelIF
    {
        private string _prefix = "";

        public virtual void setObjectIconPrefix(string iPrefix) { _prefix = iPrefix ?? ""; }

        public virtual string getIconName(CATSession iSession, PortalUID iPortalUID, int iSize)
        {
            string icon = iPortalUID == null ? null : IconsServices.getIconName(iSession, iPortalUID.getType());
            return icon == null ? null : _prefix + icon;
        }

        public virtual string getObjectStateBasedIconName(CATSession iSession, PortalUID iPortalUID, int iSize) { return getIconName(iSession, iPortalUID, iSize); }

        public virtual string getListIconName(CATSession iSession, PortalUID iPortalUID) { return getIconName(iSession, iPortalUID, PPRObjectIconModelIF.SMALL_SIZE); }
    }
}
