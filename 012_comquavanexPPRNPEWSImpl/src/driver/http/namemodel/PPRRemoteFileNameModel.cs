/*
 * Names remote files by keeping the base class name. When that name is null or empty, it takes the
 * last segment of the UID's ID instead.
 */
using System;
using com.quavanex.catjsystem;
using com.quavanex.PPRNBbase.uid;
using com.quavanex.PPRNBregistry.services.implementation;

namespace com.quavanex.PPRNPEWSImpl.driver.http.namemodel{

  public class PPRRemoteFileNameModel : PPRObjectNameModelImpl
  {
      public override String getObjectName(CATSession iSession,PortalUID iPortalUID)
      {
	   String text=base.getObjectName(iSession,iPortalUID);
	   if(text==null||text.Length==0)
	   {
	     // '/' is searched first and '\\' only when there is no '/'. So "d/s/a.txt" gives "a.txt",
	     // and "d\\a.txt" also gives "a.txt". An ID with neither separator returns the null or
	     // empty base name.
	     int pos=iPortalUID.getID().LastIndexOf('/');
	     if(pos==-1)
	     {
	       pos=iPortalUID.getID().LastIndexOf('\\');
	       if(pos==-1)
		 return text;
	     }
	       return iPortalUID.getID().Substring(pos+1);
	   }
	   return text;
      }
  }
}
