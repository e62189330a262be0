// Stand-in for the registry's PPRAdapterServices: an adapter's message catalog (MsgCatalog of its declaration) and
// its name in that catalog (key Adapter).
using com.quavanex.catjsystem;

namespace com.quavanex.PPRNBregistry.services.adapter
{
    public class PPRAdapterServices
    {
        public static string getMessageCatalogNameForAdapter(CATSession iSession, string iAdapter)
        {
            CATXMLNode node = AdapterFiles.Declaration(AdapterFiles.Env(iSession), iAdapter);
            return node == null ? null : node.getAttr("MsgCatalog", null);
        }

        /// <summary>The adapter's name from its catalog, else its id.</summary>
        public static string getAdapterNLSName(CATSession iSession, string iAdapter)
        {
            string catalog = getMessageCatalogNameForAdapter(iSession, iAdapter);
            string name = catalog == null || iSession == null ? null : iSession.getMessageCatalog().get(catalog, "Adapter");
            return name ?? iAdapter;
        }
    }
}
