using System;
using com.quavanex.BOInterfaces.BODataInterfaces;
using com.quavanex.BOInterfaces.BODataInterfaces.type;

namespace com.quavanex.corefoundation.BODataInterfaces
{
    // Description: 
    // This interface define a result. After each process execution, the result above executions can be accessed.
    public interface BOResult
    {
        /// <summary>
        /// Status values returned by getStatus; they are the same as in BOProcessContextEvent, and
        /// ERROR is negative.
        /// </summary>
        public const int NO_ERROR = 1;
        public const int FINISH = 2;
        public const int ERROR = -11;

        int getStatus();

        BOuid getOrigin(); // Return UID of process who's reached

        BOuid getSource(); // Return UID of process's step who's reached

        BOObject getOutputs();  // Return outputs of the process

        String getXMLDescription();  // Return XML description of the result
    }
}
