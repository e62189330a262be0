using com.quavanex.BOInterfaces.exception;
using com.quavanex.BOInterfaces.BODataInterfaces.context;
using com.quavanex.BOInterfaces.BODataInterfaces.type;
using com.quavanex.BOInterfaces.BODataInterfaces;
using com.quavanex.BOInterfaces.BODataInterfaces.attribute;
using com.quavanex.corefoundation.BODataInterfaces;
using java.lang;

namespace com.quavanex.corefoundation.BODataProviderInterfaces
{   // Description: Defines Methods executable by process
    /// <summary>
    /// The same implementation can be attached to an owner and later detached from it.
    /// </summary>
    public interface BOMethodImpl
    {
        // Attach method implement on Method
        void attachedOn(BOObject iowner);

        // Detach method implement on Method
        void detached();
    }
}
