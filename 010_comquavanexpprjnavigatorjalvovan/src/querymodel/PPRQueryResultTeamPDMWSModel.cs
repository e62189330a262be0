using System;
using com.quavanex.PPRNPEWSImpl.querymodel;

namespace com.quavanex.pprjnavigatorjalvovan.querymodel
{
    /// <summary>
    /// Query result model bound to the "TeamPDM" adapter name (its declaration's Impl QueryResultModel).
    /// </summary>
    public class PPRQueryResultTeamPDMWSModel : PPRQueryResultWSModel
    {
        public override String getAdapter()
        {
            return "TeamPDM";
        }
    }
}
