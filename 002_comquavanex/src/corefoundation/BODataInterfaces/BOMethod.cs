using com.quavanex.BOInterfaces.BODataInterfaces;
using com.quavanex.BOInterfaces.exception;

namespace com.quavanex.corefoundation.BODataInterfaces
{
    // Description: 
    // This interface defines a method.
    public interface BOMethod : BOObject
    {
        // get type mask for exchange
        BOForm getInputMask();

        // get result mask for exchange
        BOForm getResultMask();
    }
}
