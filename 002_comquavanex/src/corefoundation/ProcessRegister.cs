/*
 * Keeps one shared registry that maps each process context to its processes and each process back
 * to its context. A context is registered first and gets an empty table keyed by its uid string;
 * processes are then added to that table and recorded in a domain table mapping process uid to
 * context uid. Lookups go through getListOfProcess, which throws when the context is unknown;
 * registerProcess, unregisterProcess and getProcess catch that, print it and return without effect
 * or with null. The single instance comes from getProcessRegister.
 */
using System;
using System.Runtime.CompilerServices;
using java.lang;
using java.util;
using com.quavanex.BOInterfaces.exception;
using com.quavanex.BOInterfaces.BODataInterfaces.type;
using com.quavanex.corefoundation.BODataInterfaces;
using com.quavanex.corefoundation.BOEngineInterfaces;

namespace com.quavanex.corefoundation
{
    // Description: objects instances register used by process to access
    // information about process he's running in
    public class ProcessRegister
    {
        private bool BPTrace; // Trace

        /*
        * Instance of register
        */
        private static ProcessRegister _processRegister = null;

        private Hashtable h_context = null;
        private Hashtable h_domain = null;

        // Constructor
        public ProcessRegister()
        {
            BPTrace = false;
            // Read once at construction: the BPTrace Java system property set to "true" in any
            // letter case turns on console tracing of register and unregister calls.
            String _propTrace = java.lang.System.getProperty("BPTrace");
            if (_propTrace != null && _propTrace.ToLower().Equals("true"))
                BPTrace = true;

            h_context = null;
            h_domain = null;
        }

        // Context management
        [MethodImpl(MethodImplOptions.Synchronized)]
        public virtual void registerContext(BOProcessContext _context)
        {
            if (h_context == null)
                h_context = new Hashtable();

            // Registering the same context uid again replaces its table with an empty one,
            // dropping any processes already listed for it.
            h_context.put(_context.getBOuid().getAsString(), new Hashtable());
        }

        // Get host context of a domain
        public virtual BOuid getRegisterHost(BOuid _process)
        {
            if (h_domain == null)
                return null;

            // Null when no process has been registered yet or the uid is unknown.
            return (BOuid)h_domain.get(_process.getAsString());
        }

        // Process register
        [MethodImpl(MethodImplOptions.Synchronized)]
        public virtual void registerProcess(BOProcess _process, BOuid _context)
        {
            try
            {
                // Get process list in context
                Hashtable _process_list = getListOfProcess(_context);

                // Register process
                String _uid = _process.getBOuid().getAsString();
                // A second process with the same uid string replaces the first in both tables.
                _process_list.put(_uid, _process);

                if (h_domain == null)
                    h_domain = new Hashtable();
                // Not reached when the context lookup throws, so a failed registration leaves both
                // tables unchanged.
                h_domain.put(_uid, _context);

                if (BPTrace)
                    java.lang.System.@out.println("++++++++++++++++++ register " + _process.getBOuid().getAsString());

            }
            catch (BOException _e)
            {
                _e.printStackTrace();
            }
        }

        // Process unregister
        public virtual void unregisterProcess(BOProcess _process, BOuid _context)
        {
            try
            {
                // Get process list in context
                Hashtable _process_list = getListOfProcess(_context);

                // Unregister process
                _process_list.remove(_process.getBOuid().getAsString());
                // Only the context's table is changed; the domain entry for this uid stays, so
                // getRegisterHost still returns the context.
                if (BPTrace)
                    java.lang.System.@out.println("++++++++++++++++++ unregister " + _process.getBOuid().getAsString());

            }
            catch (BOException _e)
            {
                _e.printStackTrace();
            }
        }

        // Get process list in context
        public virtual Hashtable getListOfProcess(BOuid _context)
        {
            if (h_context == null)
                throw new BOException("ProcessContext register is null");

            // Two failures are told apart: no context registered at all, or this context uid
            // missing.
            Hashtable _process_list = (Hashtable)h_context.get(_context.getAsString());
            if (_process_list == null)
                throw new BOException("ProcessContext is not registered");

            return _process_list;
        }

        public virtual BOProcess getProcess(BOuid _process, BOuid _context)
        {
            try
            {
                Hashtable _process_list = getListOfProcess(_context);
                // Null both for an unknown process and, after the exception is printed, for an
                // unregistered context.
                BOProcess _boProcess = (BOProcess)_process_list.get(_process.getAsString());
                return _boProcess;
            }
            catch (BOException _e)
            {
                _e.printStackTrace();
            }
            return null;
        }

        /*
        * Instantiate process register
        */
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static ProcessRegister getProcessRegister()
        {
            lock (typeof(ProcessRegister))
            {
                if (_processRegister == null)
                    _processRegister = new ProcessRegister();

                return _processRegister;
            }
        }
    }
}
