using com.quavanex.BOInterfaces.exception;
using com.quavanex.BOInterfaces.BODataInterfaces;
using com.quavanex.BOInterfaces.BODataInterfaces.type;
using com.quavanex.corefoundation.BODataInterfaces;
using System;
using java.util;
using com.quavanex.corefoundation.BOEvent;

namespace com.quavanex.corefoundation.BOEngineInterfaces
{
    // Description: 
    // BOProcessContext corresponds to the execution context of a product line and behavior.
    public interface BOProcessContext
    {
        // Set Properties to the context
        void setProperties(Hashtable exeprops);

        // Add a property to the context
        void addProperty(String _name, Object _value);

        // Remove a property from context
        void removeProperty(String _name);

        // initializes a process according to a process prototype
        BOuid initProcess(BOuid processProto, BOuid[] selection);

        // runs a process
        BOResult run(BOuid process, Hashtable inputs);

        // force the process to abort
        void abortProcess(BOuid process);

        // check for last step in the process
        bool isLastProcessStep(BOuid process);

        // going back a step in a process
        BOResult back(BOuid process);

        // is step back supported ?
        bool isBackSupported(BOuid process);

        // Add a ProcessContext Listener
        void addBOProcessContextListener(BOProcessContextListener _listener);

        // Remove a ProcessContext Listener
        void removeBOProcessContextListener(BOProcessContextListener _listener);

        // Return the UID
        BOuid getBOuid();
    }
}
