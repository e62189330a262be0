// Stand-in for the registry's PPRQueryServices: an adapter's query-result model (the class named by the Impl
// QueryResultModel of its declaration).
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
    }
}
