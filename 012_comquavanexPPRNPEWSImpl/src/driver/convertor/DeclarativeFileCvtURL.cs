/*
 * Turns portal UIDs of declarative files into strings: either download servlet URLs or the UIDs'
 * own string form. A JVM system property chooses the mode. In one mode every UID becomes a URL; in
 * the other only CGR-typed UIDs do. A URL joins the session's HTTP.Server property, the servlet
 * root URI from the session environment, the download servlet path and the encoded UID.
 */
using System;
using com.quavanex.catjsystem;
using com.quavanex.catjsystem.catjsyenv;
using com.quavanex.PPRNBbase.convertor;
using com.quavanex.PPRNBbase.uid;
using com.quavanex.PPRNBbase.utils;

namespace com.quavanex.PPRNPEWSImpl.driver.convertor{
  public class DeclarativeFileCvtURL : ConvertorIF
  {    
    public virtual String[] convertTo(CATSession _session,PortalUID[] _uids)
    {        
        // Stays null when no UID array is given; an empty array yields an empty result array.
        String[] returns = null;
        if (_uids!=null)
        {
          bool useURLFormat = false; 
          
          // Only the value "true", in any letter case, turns on URL mode; an absent property or
          // any other value leaves it off.
          String urlFormatRootOther = java.lang.System.getProperty("DeclarativeURLFormat");
          
          if(urlFormatRootOther!=null
              && urlFormatRootOther.ToLower().Equals("true"))
              useURLFormat = true;
                                  
          if(useURLFormat == true)
          {      
            String rootURI = "/";
            
            if(_session != null)
              {
                CATEnvironment env = _session.getEnv();
                rootURI = env.getValue("CATServletRootURI", "/");
              }

            // Without a session the server part is empty and the root stays "/", so each URL is
            // the relative "/pprwsdownload/start?PortalUID=..." form.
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
              String rootURI = "/";
                    
              if(_session != null)
                  {
                    CATEnvironment env = _session.getEnv();
                    rootURI = env.getValue("CATServletRootURI", "/");
                  }
              returns = new String[nbOfUids];
              for(int i = 0; i != nbOfUids; i++)
              {      
                  // The type test ignores case, so both "CGR" and "cgr" get a URL; a null type or
                  // any other type keeps the plain UID string.
                  if(_uids[i].getType()!=null && _uids[i].getType().ToLower().Equals("cgr"))
                  {
                    String protocolServerPort = _session!=null ? (String)_session.getProperty("HTTP.Server") : "";
                    returns[i] = protocolServerPort+rootURI+"pprwsdownload/start?PortalUID="+EncodeDecodeString.encode(_uids[i].ToString());
                  }
                  else
                    returns[i] = _uids[i].ToString();
              }
          }
        }
        
        return returns;
    }
  }
}
