// Stand-in for the registry's PPRQueryServices: an adapter's query-result model (the class named by the Impl
// QueryResultModel of its declaration) and criteria model (Impl CriteriaModel).
using com.quavanex.catjsystem;
using com.quavanex.PPRNBbase.interfaces;

namespace com.quavanex.PPRNBregistry.services.query
{
    public class PPRQueryServices
    {
        public static PPRQueryResultModelIF getQueryResultModel(CATSession iSession, string iAdapter)
        {
            return AdapterFiles.Create(AdapterFiles.Impl(AdapterFiles.Env(iSession), iAdapter, "QueryResultModel")) as PPRQueryResultModelIF;
        }

        /// <summary>The adapter's criteria model (the class named by the Impl CriteriaModel of its declaration), or null.</summary>
        public static PPRCriteriaModelIF getCriteriaModel(CATSession iSession, string iAdapter)
        {
            return AdapterFiles.Create(AdapterFiles.Impl(AdapterFiles.Env(iSession), iAdapter, "CriteriaModel")) as PPRCriteriaModelIF;
        }
    }
}
