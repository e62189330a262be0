// Stand-in for the registry's PPRObjectNameModelImpl: an object's name is the UID's parameter Nickname (null when it has
// none), its type name the UID's type.
using com.quavanex.catjsystem;
using com.quavanex.PPRNBbase.interfaces;
using com.quavanex.PPRNBbase.uid;

namespace com.quavanex.PPRNBregistry.services.implementation
{
    public class PPRObjectNameModelImpl : PPRObjectNameModelIF
    {
        public virtual string getObjectName(CATSession iSession, PortalUID iPortalUID)
        {
            java.util.Hashtable parameters = iPortalUID == null ? null : iPortalUID.extractParameters();
            return parameters == null ? null : (string)parameters.get("Nickname");
        }

        public virtual string getTypeName(CATSession iSession, PortalUID iPortalUID) { return iPortalUID == null ? null : iPortalUID.getType(); }
    }
}
