using System;
using com.quavanex.BOInterfaces.BODataInterfaces.type;
using com.quavanex.BOInterfaces.BODataInterfaces.context;

namespace com.quavanex.BOInterfaces.BODataInterfaces
{
    // Description: a business object: prototype or instance, with named attribute values
    public interface BOObject
    {
        BOuid getBOuid();

        BOName getBOName();

        // create an instance from this prototype
        BOObject newInstance(BOUserExeContext ctx, BOuid uid, String name);

        Object getAttributeValue(BOuid uid);

        void setAttributeValue(BOUserExeContext ctx, BOuid uid, Object value);

        BOAttributeDefinition getAttributeDefinition(BOuid uid);
    }
}
