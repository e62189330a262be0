using System;

namespace com.quavanex.BOInterfaces.BODataInterfaces.type
{
    // Description: unique identifier of a business object
    public interface BOuid
    {
        String getAsString();
    }
}
