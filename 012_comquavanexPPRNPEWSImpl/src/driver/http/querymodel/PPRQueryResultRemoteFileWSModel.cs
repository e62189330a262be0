/*
 * Query result model bound to the "RemoteFile" adapter; it only supplies the adapter name.
 */
using System;
using com.quavanex.PPRNPEWSImpl.querymodel;

namespace com.quavanex.PPRNPEWSImpl.driver.http.querymodel{

  public class PPRQueryResultRemoteFileWSModel : PPRQueryResultWSModel
  {
      public override String getAdapter()
      {
          return "RemoteFile";
      }
  }
}
