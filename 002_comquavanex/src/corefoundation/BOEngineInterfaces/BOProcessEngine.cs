using java.util;
using com.quavanex.BOInterfaces.exception;
using com.quavanex.BOInterfaces.BODataInterfaces.type;
using com.quavanex.BOInterfaces.BODataInterfaces.context;
using com.quavanex.corefoundation.BODataInterfaces;

namespace com.quavanex.corefoundation.BOEngineInterfaces
{
    // Description: 
    // BOProcessEngine corresponds to the process engine.
    // It can create a process or execute a process
    public interface BOProcessEngine
    {
        // initializes a process instance according to a process prototype uid
        BOuid initProcess(BOuid processProto,
                          BOUserExeContext ctx,
                          BOuid[] selection);

        // runs a process
        BOResult run(BOuid process,
                     Hashtable inputs);

        // going back a step in the process
        BOResult back(BOuid process);

        // Tell if the back of the process is supported
        bool isBackSupported(BOuid process);

        // force the process to abort
        void abortProcess(BOuid process);
    }
}
