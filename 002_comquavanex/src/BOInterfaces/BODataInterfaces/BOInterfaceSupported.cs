using System;

namespace com.quavanex.BOInterfaces.BODataInterfaces
{
    // Description: tells which optional interfaces (by full name) an object supports
    public interface BOInterfaceSupported
    {
        bool isInterfaceSupported(String package_interface);
    }
}
