using com.quavanex.BOInterfaces.BODataInterfaces.type;
using com.quavanex.corefoundation.BODataInterfaces;

namespace com.quavanex.corefoundation.BODataProviderInterfaces
{
    // Description: 
    // This interface define functions to access catalog entries, files, ...
    public interface BOInputStreamRenderer
    {
        // Returns a handle on a inputstream source matching the resource named by uid
        java.io.InputStream getInputStream(BOuid uid);
    }
}
