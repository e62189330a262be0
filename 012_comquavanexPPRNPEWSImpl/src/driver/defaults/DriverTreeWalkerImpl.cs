/*
 * Placeholder tree walker: every method ignores its arguments and returns null, or zero for
 * expandCount, so it never yields a root or an expansion.
 */
using java.util;
using com.quavanex.catjsystem;
using com.quavanex.PPRNBbase.exception;
using com.quavanex.PPRNBbase.interfaces;
using com.quavanex.PPRNBbase.uid;
using com.quavanex.PPRNBbase.utils;

namespace com.quavanex.PPRNPEWSImpl.driver.defaults{
  public class DriverTreeWalkerImpl : PPRTreeWalkerIF
  {
    public virtual void setContext(PPRRootContextIF context)
    {
    }

    public virtual PPRRootContextIF getContext()
    {
            // Always null, even after setContext, because setContext stores nothing.
            return null;
    }

    public virtual Enumeration getRoot(CATSession session,PortalUID rootUID,PortalUID parent)
    {
            return null;
    }

    public virtual int expandCount(CATSession session,PPRRootContextIF context,PortalUID startNodeId,int numberOflevels)
    {
            return 0;
    }

    public virtual Enumeration expand(CATSession session,PPRRootContextIF context,PortalUID startNodeId,int numberOflevels)
    {
            return null;
    }
    
  }
}
