using com.quavanex.BOInterfaces.exception;
using com.quavanex.BOInterfaces.BODataInterfaces.context;

namespace com.quavanex.corefoundation.BODataInterfaces
{
    // Description: 
    // This interface defines the method to execute a behaviour.
    public interface BOExecutable
    {
        // start an execution and directly get the result
        BOResult execute(BOUserExeAccessContext ctx);
    }
}
