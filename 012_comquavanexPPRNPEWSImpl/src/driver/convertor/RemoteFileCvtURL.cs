/*
 * Converts portal UIDs of remote files into strings. When the JVM system property
 * URLFormatActivated is "true" in any letter case, each UID becomes a download servlet URL.
 * Otherwise each UID keeps its own string form. A URL joins the session's HTTP.Server property,
 * the servlet root URI from the session environment and the encoded UID.
 */
using System;
using com.quavanex.catjsystem;
using com.quavanex.catjsystem.catjsyenv;
using com.quavanex.PPRNBbase.convertor;
using com.quavanex.PPRNBbase.uid;
using com.quavanex.PPRNBbase.utils;

namespace com.quavanex.PPRNPEWSImpl.driver.convertor{
  public class RemoteFileCvtURL : ConvertorIF
  {
    public virtual String[] convertTo(CATSession _session,PortalUID[] _uids)
    {
        // A null UID array yields null; an empty array yields an empty result.
        String[] returns = null;
        if (_uids!=null)
        {
          bool useURLFormat = false;
          
          String urlFormat = java.lang.System.getProperty("URLFormatActivated");
          
          if(urlFormat!=null
              && urlFormat.ToLower().Equals("true"))
              useURLFormat = true;
          
          if(useURLFormat==true)
          {
            String rootURI = "/";
            
            if(_session!=null)
              {
                CATEnvironment env = _session.getEnv();
                rootURI = env.getValue("CATServletRootURI", "/");
              }
                       
            // Without a session the server part is empty and the root is "/", so the URLs come out
            // relative.
            String protocolServerPort = _session!=null ? (String)_session.getProperty("HTTP.Server") : "";
            
              int nbOfUids = _uids.Length;
              returns = new String[nbOfUids];
              for(int i = 0; i != nbOfUids; i++)
              {
                returns[i] = protocolServerPort+rootURI+"pprwsdownload/start?PortalUID="+EncodeDecodeString.encode(_uids[i].ToString());
              }
          }
          else
          {
            int nbOfUids = _uids.Length;
            returns = new String[nbOfUids];
            for(int i = 0; i != nbOfUids; i++)
            {
              returns[i] = _uids[i].ToString();
            }
          }
        }
        
        return returns;
    }
  }
}
