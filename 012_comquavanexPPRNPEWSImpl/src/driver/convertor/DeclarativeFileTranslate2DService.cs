using System;
using com.quavanex.catjsystem;
using com.quavanex.PPRNBbase.exception;
using com.quavanex.PPRNBbase.import_plug.exception;
using com.quavanex.PPRNBbase.interfaces;
using com.quavanex.PPRNBbase.uid;
using com.quavanex.PPRNBbase.utils;
using com.quavanex.PPRNBregistry.services.adapter;
using com.quavanex.PPRNBregistry.services.registry;
using com.quavanex.PPRNBregistry.services.viewer;

namespace com.quavanex.PPRNPEWSImpl.driver.convertor{
    
    /// <summary>
    /// Translate service holding only its name and version.
    /// </summary>
    public class DeclarativeFileTranslate2DService : ITranslateService
    {
    private static CATTrace _trace;

    public virtual String getName()
    {
        return "DeclarativeFileTranslateService";
    }
    public virtual int getVersion()
    {
        return 0;
    }
  }
}
