using System;

namespace com.quavanex.BOInterfaces.BODataInterfaces.context
{
    // Description: read access to the variables of an execution context
    public interface BOUserExeAccessContext
    {
        Object getValue(String id);
    }
}
