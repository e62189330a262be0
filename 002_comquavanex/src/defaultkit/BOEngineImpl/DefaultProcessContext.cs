/*
 * Gives a user a process API over a single DefaultProcessEngine, which registers and finds
 * processes under this context's uid. initProcess is the one call that adds something of its own:
 * a fresh execution context for each process. The other process calls pass the process uid
 * straight through to the engine. Properties and listeners are kept in collections that are
 * created on first use.
 */
using System;
using System.Collections;
using com.quavanex.BOInterfaces.BODataInterfaces.context;
using com.quavanex.BOInterfaces.BODataInterfaces.type;
using com.quavanex.BOInterfaces.exception;
using com.quavanex.corefoundation.BOEngineInterfaces;
using com.quavanex.defaultkit.BOEngineImpl.type;

namespace com.quavanex.defaultkit.BOEngineImpl
{
	
	/// <summary>
	/// Entry point used by a user: it creates its own engine under its own uid
	/// (BPProcessModeler/...) and passes every process call on to it.
	/// </summary>
	[com.ms.vjsharp.cor.JavaInterfaces("2;com/quavanex/corefoundation/BOEngineInterfaces/BOProcessContext;com/quavanex/BOInterfaces/BODataInterfaces/context/BOUserContext;")]
	public class DefaultProcessContext : com.quavanex.corefoundation.BOEngineInterfaces.BOProcessContext, com.quavanex.BOInterfaces.BODataInterfaces.context.BOUserContext
	{
		/// <summary>
		/// Null until setProperties or addProperty is called. setProperties replaces the table with
		/// the caller's own object rather than merging into it.
		/// </summary>
		private java.util.Hashtable properties;
		
		private DefaultProcessEngine _engine;
		
		private com.quavanex.BOInterfaces.BODataInterfaces.type.BOuid _uid;
		
		private java.util.Vector list_listener;
		public DefaultProcessContext()
		{
			properties = null;
			_engine = null;
			list_listener = null;
			
			// Each context registers its processes under a uid of its own, so opening another
			// context keeps them.
			_uid = new com.quavanex.defaultkit.BOEngineImpl.type.DefaultBOuid("BPProcessModeler/" + new com.quavanex.defaultkit.BOEngineImpl.type.DefaultBOuid().getAsString());
			// Built once with the context's uid, so every process started through this context is
			// registered under that uid.
			_engine = new DefaultProcessEngine(_uid);
		}
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/quavanex/BOInterfaces/exception/BOException;")]
		public virtual com.quavanex.BOInterfaces.BODataInterfaces.context.BOUserExeContext getExecutionContext(java.util.Hashtable exeprops)
		{
			// A new execution context is returned on each call, so every process started by
			// initProcess gets its own variables, basket and instance counts.
			return new DefaultBOUserExeContext();
		}
		
		public virtual void  setProperties(java.util.Hashtable exeprops)
		{
			properties = exeprops;
		}
		
		public virtual void  addProperty(System.String _name, System.Object _value)
		{
			if (properties == null)
				properties = new java.util.Hashtable();
			properties.put(_name, _value);
		}
		
		public virtual void  removeProperty(System.String _name)
		{
			if (properties != null)
				properties.remove(_name);
		}
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/quavanex/BOInterfaces/exception/BOException;")]
		public virtual com.quavanex.BOInterfaces.BODataInterfaces.type.BOuid initProcess(com.quavanex.BOInterfaces.BODataInterfaces.type.BOuid processProto, com.quavanex.BOInterfaces.BODataInterfaces.type.BOuid[] selection)
		{
			// Throws whatever the engine throws, including when the prototype cannot be found. The
			// returned uid is the one to pass to run, back and abortProcess.
			return _engine.initProcess(processProto, getExecutionContext(properties), selection);
		}
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/quavanex/BOInterfaces/exception/BOException;")]
		public virtual com.quavanex.corefoundation.BODataInterfaces.BOResult run(com.quavanex.BOInterfaces.BODataInterfaces.type.BOuid process, java.util.Hashtable inputs)
		{
			// The engine aborts and unregisters the process when the result status is not 1, so
			// that uid no longer resolves after such a result.
			return _engine.run(process, inputs);
		}
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/quavanex/BOInterfaces/exception/BOException;")]
		public virtual com.quavanex.corefoundation.BODataInterfaces.BOResult back(com.quavanex.BOInterfaces.BODataInterfaces.type.BOuid process)
		{
			return _engine.back(process);
		}
		
		public virtual bool isBackSupported(com.quavanex.BOInterfaces.BODataInterfaces.type.BOuid process)
		{
			return _engine.isBackSupported(process);
		}
		
		public virtual bool isLastProcessStep(com.quavanex.BOInterfaces.BODataInterfaces.type.BOuid process)
		{
			return _engine.isLastProcessStep(process);
		}
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/quavanex/BOInterfaces/exception/BOException;")]
		public virtual void  abortProcess(com.quavanex.BOInterfaces.BODataInterfaces.type.BOuid process)
		{
			_engine.abortProcess(process);
		}
		
		public virtual void  addBOProcessContextListener(com.quavanex.corefoundation.BOEvent.BOProcessContextListener _listener)
		{
			// Null listeners are ignored. The same listener added twice is stored twice, and each
			// removeElement call drops one occurrence.
			if (_listener == null)
				return ;
			if (list_listener == null)
				list_listener = new java.util.Vector(2);
			list_listener.addElement(_listener);
		}
		
		public virtual void  removeBOProcessContextListener(com.quavanex.corefoundation.BOEvent.BOProcessContextListener _listener)
		{
			if (list_listener == null || _listener == null)
				return ;
			list_listener.removeElement(_listener);
		}
		
		public virtual com.quavanex.BOInterfaces.BODataInterfaces.type.BOuid getBOuid()
		{
			return _uid;
		}
	}
}
