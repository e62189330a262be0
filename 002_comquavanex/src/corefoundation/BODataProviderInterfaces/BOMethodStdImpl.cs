using System;
using com.quavanex.corefoundation.BODataInterfaces;
using com.quavanex.BOInterfaces.BODataInterfaces.context;

namespace com.quavanex.corefoundation.BODataProviderInterfaces
{
    // Description: 
    // This interface defines the method to execute a Standard Method implementation.
    // This interface applies to BOMethodImpl whose BOImplementationBinding is BOStandardMethod ("standard")
    public interface BOMethodStdImpl : BOMethodImpl
    {
        // set execution context for the method
        void setExecutionContext(BOUserExeAccessContext ctx);

        // start an execution
        void run(object[] inputs);

        // get the results of the method
        object[] getResults();

        // get method error code after executions
        int getErrorCode();

        // get method error messages from after executions
        String[] getErrorMessages();

        // get method events from after executions
        java.util.EventObject[] getEventsToSend();

        /// <summary>
        /// The exception the method produced during its run; it is reported through this call
        /// rather than thrown from run.
        /// </summary>
        java.lang.Exception getExceptionToThrow();
    }
}
