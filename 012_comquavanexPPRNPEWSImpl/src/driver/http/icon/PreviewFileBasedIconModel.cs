/*
 * Chooses icon names for file-based portal objects, replacing the base icon with servlet URIs at
 * size 2. CATPart and CATProduct files point at the preview servlet, but only when the register
 * manager holds a session token for the UID's adapter. JPG and GIF files point at the download
 * servlet, so the image file itself serves as the icon. Every other case falls back to the base
 * class.
 */
using System;
using com.quavanex.catjsystem;
using com.quavanex.catjwsinfra;
using com.quavanex.PPRNBbase.uid;
using com.quavanex.PPRNBbase.utils;
using com.quavanex.PPRNBregistry.services.implementation;
using com.quavanex.PPRNBregistry.services.register;

namespace com.quavanex.PPRNPEWSImpl.driver.http.icon{

  public class PreviewFileBasedIconModel : PPRFileBasedIconModelImpl
  {
      public override String getIconName(CATSession iSession,PortalUID iPortalUID,int iSize)
      {
          // Only size 2 is handled here; other sizes, a null UID or a null extension go to the
          // base icon.
          if(iSize==2 && iPortalUID!=null)
          {
              String extension = iPortalUID.getExtension();
              if(extension!=null)
              {
                  // Lower-casing makes the extension match case-insensitive, e.g. "CATPart" counts
                  // as "catpart".
                  extension = extension.ToLower();
                  if(extension.Equals("catpart")||extension.Equals("catproduct"))
                  {
                      WSRegisterManager registerManager=WSRegisterManager.getRegisterManager(iSession);
                      SessionToken tocken = registerManager.getSessionToken(iPortalUID.getAdapter());
                      // Without a session token for the UID's adapter the base icon is returned
                      // instead of a preview URI.
                      if(tocken==null)
                          return base.getIconName(iSession,iPortalUID,iSize);
                      String encodedUID=EncodeDecodeString.encode(iPortalUID.ToString());
                      String uri = CATServletManager.getURI(iSession, "pprpreview/start?PortalUID="+encodedUID);
                      return uri;
                  }
                  if(extension.Equals("jpg")||extension.Equals("gif"))
                  {
                      String encodedUID=EncodeDecodeString.encode(iPortalUID.ToString());
                      String uri = CATServletManager.getURI(iSession, "pprwsdownload/start?PortalUID="+encodedUID);
                      // The download URI is also printed to standard error before it is returned.
                      java.lang.System.err.println("uri="+uri);
                      return uri;
                  }
              } 
          }
          return base.getIconName(iSession,iPortalUID,iSize);
      }
  }
}
