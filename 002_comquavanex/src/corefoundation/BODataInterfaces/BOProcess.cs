using com.quavanex.BOInterfaces.exception;
using com.quavanex.BOInterfaces.BODataInterfaces.type;
using com.quavanex.BOInterfaces.BODataInterfaces.context;
using java.lang;
using java.util;
using com.quavanex.BOInterfaces.BODataInterfaces;

namespace com.quavanex.corefoundation.BODataInterfaces
{
    // Description: 
    // This interface defines a process, a process is mapped over a behaviour. It's an instance of behaviour.
    public interface BOProcess : BOObject
    {
        // get execution context for the current process
        BOUserExeContext getUserExeContext();

        // start the whole process behind the behavior
        BOResult run(Hashtable inputs);

        // start the first step of a process
        BOResult start(Hashtable inputs);

        // get back on previous step of the process
        BOResult back();

        // execute again in a given step
        BOResult gotoPreviousStep(BOuid _uid, Hashtable inputs);

        // start the whole process behind the behavior from a current step in the process
        BOResult runForward(Hashtable inputs);

        // check if the process currently at the last step
        bool isLastStep();

        // check if the process can execute back
        bool isBackSupported();

        // stop the execution of the process
        void abort();
    }
}
