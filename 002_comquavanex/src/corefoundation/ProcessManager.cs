/*
 * Creates the engine's pluggable parts from Java class names: process contexts, the object source
 * and the input stream renderer. Each part is built by reflection from a configurable class name,
 * and the defaults point to classes in the defaultkit engine package. The object source and
 * renderer are cached per manager and rebuilt after their setter changes the name, while a new
 * process context is created on every request and registered in the shared ProcessRegister.
 * getProcessManager returns one shared instance; instantiateManager builds an independent one with
 * its own caches.
 */
using System;
using System.Runtime.CompilerServices;
using java.lang;
using java.util;
using com.quavanex.BOInterfaces.exception;
using com.quavanex.BOInterfaces.BODataInterfaces;
using com.quavanex.corefoundation.BOEngineInterfaces;
using com.quavanex.corefoundation.BODataProviderInterfaces;

namespace com.quavanex.corefoundation
{
    // Description: process access manager
    public class ProcessManager
    {
        private static ProcessManager _processManager = null;
        private string package_class = null;
        private string object_factory = null;
        private string input_stream_renderer = null;
        private BOSource _sourceObject = null;
        private BOInputStreamRenderer _inputStreamRenderer = null;
        public Hashtable listOfPrototypes = null;

        // Constructor
        public ProcessManager()
        {
            package_class = "com.quavanex.defaultkit.BOEngineImpl.DefaultProcessContext";
            object_factory = "com.quavanex.defaultkit.BOEngineImpl.DefaultProcessObjectFactory";
            input_stream_renderer = "com.quavanex.defaultkit.BOEngineImpl.DefaultInputStreamRenderer";
        }

        public virtual BOInputStreamRenderer getBOInputStreamAccess()
        {
            // Built lazily on the first call; if reflection fails the cache stays null, so each
            // later call retries and throws again.
            if (_inputStreamRenderer == null)
                _inputStreamRenderer = (BOInputStreamRenderer)getObjectFromDefinition(input_stream_renderer);

            if (_inputStreamRenderer == null)
                throw new BOException("InputStream object is null");

            return _inputStreamRenderer;
        }

        public virtual BOSource getProcessObjectSource()
        {
            if (_sourceObject == null)
                _sourceObject = (BOSource)getObjectFromDefinition(object_factory);

            if (_sourceObject == null)
                throw new BOException("Source object is null");

            return _sourceObject;
        }

        public static ProcessManager instantiateManager()
        {
            return new ProcessManager();
        }

        // Instantiate Process Manager
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static ProcessManager getProcessManager()
        {
            // Created on the first call and reused afterwards, so settings changed through the
            // setters apply to every caller of this method.
            lock (typeof(ProcessManager))
            {
                if (_processManager == null)
                    _processManager = new ProcessManager();

                return _processManager;
            }
        }

        // Get process context object
        [MethodImpl(MethodImplOptions.Synchronized)]
        public virtual BOProcessContext getProcessUserContext()
        {
            // A new context instance on each call; registering it gives the register an empty
            // process list under the context's uid, which registerProcess needs.
            BOProcessContext _process_context = (BOProcessContext)getObjectFromDefinition(package_class);
            ProcessRegister _process_register = ProcessRegister.getProcessRegister();
            _process_register.registerContext(_process_context);

            return _process_context;
        }

        private object getObjectFromDefinition(string _definition)
        {
            object _object = null;

            try
            {
                // Instantiate object from its class name
                Class _c = Class.forName(_definition);
                // Needs a public no-argument constructor; only the three caught exception types
                // are handled, by printing the stack trace and returning null.
                _object = _c.newInstance();
            }
            catch (ClassNotFoundException _e)
            {
                _e.printStackTrace();
            }
            catch (InstantiationException _e)
            {
                _e.printStackTrace();
            }
            catch (IllegalAccessException _e)
            {
                _e.printStackTrace();
            }

            return _object;
        }

        // Get process context object with properties
        [MethodImpl(MethodImplOptions.Synchronized)]
        public virtual BOProcessContext getProcessUserContext(Hashtable exeprops)
        {
            BOProcessContext _process_context = getProcessUserContext();
            if (_process_context != null)
                _process_context.setProperties(exeprops);

            return _process_context;
        }

        /// <summary>
        /// Set the inputstream renderer object used to import the input stream as inputs of a process
        /// </summary>
        public virtual void setInputStreamRenderer(string _class)
        {
            // Keeps the cached renderer when one exists and the name is null or unchanged;
            // otherwise the new name, even null, is stored and the cache cleared for the next
            // getBOInputStreamAccess.
            if (_inputStreamRenderer != null && (_class == null || _class.Equals(input_stream_renderer)))
                return;

            input_stream_renderer = _class;
            _inputStreamRenderer = null;
        }

        /// <summary>
        /// Set the object source for the process behaviours by default
        /// </summary>
        public virtual void setProcessObjectSource(string _class)
        {
            // Unlike the renderer setter, this always clears the cached source, even when the name
            // is the same.
            object_factory = _class;
            _sourceObject = null;
        }

        /// <summary>
        /// Set the object context used by default
        /// </summary>
        public virtual void setProcessUserContext(string _class)
        {
            // Takes effect on the next getProcessUserContext call, because contexts are not
            // cached.
            package_class = _class;
        }
    }
}
