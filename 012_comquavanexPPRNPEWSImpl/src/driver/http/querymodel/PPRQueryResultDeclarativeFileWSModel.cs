/*
 * Query result model bound to the "DeclarativeFile" adapter; it only supplies the adapter name.
 */
using System;
using com.quavanex.PPRNPEWSImpl.querymodel;

namespace com.quavanex.PPRNPEWSImpl.driver.http.querymodel{

  public class PPRQueryResultDeclarativeFileWSModel : PPRQueryResultWSModel
  {
      public override String getAdapter()
      {
          return "DeclarativeFile";
      }
  }
}
