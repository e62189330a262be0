using System;
using java.io;

namespace com.quavanex.defaultkit.BOEngineImpl
{
    // Description: Provide file access methods
    public interface DefaultProcessSourceFactory
    {
        // Get file according to file name
        InputStream getFile(String _file);

        // Renderer source
        InputStream getSource(String uid);
    }
}
