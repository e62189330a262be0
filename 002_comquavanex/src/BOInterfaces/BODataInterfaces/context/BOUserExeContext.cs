using System;
using com.quavanex.BOInterfaces.BODataInterfaces.type;

namespace com.quavanex.BOInterfaces.BODataInterfaces.context
{
    // Description: execution context of a user: variables, basket and the objects made for it
    public interface BOUserExeContext : BOUserExeAccessContext
    {
        BOBasket getBOBasket();

        BOuid getBOuid();

        // release every object made in this context
        void abort();

        void commit();

        void close();

        void putValue(String id, Object value);
    }
}
