/*
 * Query criteria model for the "RemoteFile" adapter. isCaseSensitive derives case sensitivity from
 * the OS set in that adapter's settings. supportsCount reports that no result count is offered.
 */
using System;
using com.quavanex.PPRNBbase.exception;
using com.quavanex.PPRNBregistry.services.adapter;
using com.quavanex.PPRNPEWSImpl.querymodel;
using com.quavanex.catjsystem;
using com.ms.vjsharp.cor;

namespace com.quavanex.PPRNPEWSImpl.driver.http.querymodel{

  public class PPRCriteriaRemoteFileWSModel : PPRCriteriaWSModel
  {
      public override String getAdapter()
      {
          return "RemoteFile";
      }
  
      [JavaThrownExceptions("1;com/quavanex/PPRNBbase/exception/CATPPRAccessError;")]
      public override bool isCaseSensitive(CATSession iSession,String iEnvironment,String iType,String @iMask)
      {
        bool caseSensitive=true;
        try
          {
            String os=null;
            PPRSettingAdapter adapter=PPRSettingAdapter.loadSettingAdapter(getAdapter());
            if(adapter!=null)
              os=adapter.getOS();
            // True only for the OS "UNIX" in any letter case. A null adapter or a null OS gives
            // false, while a CATPPRAccessError leaves the initial true.
            caseSensitive="UNIX".Equals(os,StringComparison.OrdinalIgnoreCase);
          }
        catch(CATPPRAccessError error)
          {
            _trace.traceException("PPRCriteriaRemoteFileWSModel.isCaseSensitive",error);
            java.lang.System.err.println("PPRCriteriaRemoteFileWSModel.isCaseSensitive:"+error.getMessage());
          }
        return caseSensitive;
      }

      [JavaThrownExceptions("1;com/quavanex/PPRNBbase/exception/CATPPRAccessError;")]
      public override bool supportsCount(CATSession iSession,String iEnvironment,String iType,String @iMask)
      {
        bool returnValue = false; // can't compute the exact number of files
        return returnValue;
      }
  }
}
