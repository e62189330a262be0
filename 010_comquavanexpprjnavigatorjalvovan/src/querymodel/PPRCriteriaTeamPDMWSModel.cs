using System;
using com.quavanex.PPRNPEWSImpl.querymodel;

namespace com.quavanex.pprjnavigatorjalvovan.querymodel
{
    /// <summary>
    /// Search criteria model bound to the "TeamPDM" adapter name (its declaration's Impl CriteriaModel).
    /// </summary>
    public class PPRCriteriaTeamPDMWSModel : PPRCriteriaWSModel
    {
        public override String getAdapter()
        {
            return "TeamPDM";
        }
    }
}
