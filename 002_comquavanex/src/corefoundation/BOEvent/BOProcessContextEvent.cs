using com.quavanex.BOInterfaces.BODataInterfaces.type;
using com.quavanex.corefoundation.BODataInterfaces;

namespace com.quavanex.corefoundation.BOEvent
{
    public interface BOProcessContextEvent
    {
        /// <summary>
        /// These match BOResult's status constants, so getStatus can be compared with either set.
        /// </summary>
        public const int NO_ERROR = 1;
        public const int FINISH = 2;
        public const int ERROR = -11;

        // Method to get BOProcess UID executed
        BOuid getProcessUID();

        int getStatus();

        // Define result of process execution
        BOResult getResult();
    }
}
