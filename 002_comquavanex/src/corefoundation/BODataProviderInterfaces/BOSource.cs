using System;
using com.quavanex.BOInterfaces.BODataInterfaces.context;
using com.quavanex.BOInterfaces.BODataInterfaces.type;

namespace com.quavanex.corefoundation.BODataProviderInterfaces
{
    // Description: 
    // This interface define functions to access catalog entries, files, ...
    public interface BOSource
    {
        // Gets logical name of datasource
        string getSourceName();

        // Creates and gets a new BONOObject reference in object space
        com.quavanex.BOInterfaces.BODataInterfaces.BOObject newRef(
             BOUserExeContext ctx, // execution context
             BOuid uuid, // unique identifier for the object
             String name, // rendering information, name of the object
             String type, // type of object
             com.quavanex.BOInterfaces.BODataInterfaces.BOObject father);  // father of the instance

        // dereferenced a BONOObject into a BOObject
        com.quavanex.BOInterfaces.BODataInterfaces.BOObject deref(BOUserExeContext ctx,
                                                                           BOuid uid);  // unique identifier for the object 

        // deletes the local copy of the object in object space
        void unref(BOUserExeContext ctx, BOuid uid);
    }
}
