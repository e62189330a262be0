/*
 * Creates, runs, steps back and aborts processes, each registered in the shared process register
 * under the context uid given at construction. initProcess gets a prototype from the process
 * manager's object source and asks it for a new instance bound to the caller's execution context.
 * It then registers that instance. The other methods look the instance up again by its uid
 * together with that context uid. run also ends the process, by aborting and unregistering it,
 * whenever a result's status is not 1.
 */
using System;
using System.Collections;
using System.Diagnostics;
using com.quavanex.BOInterfaces.BODataInterfaces;
using com.quavanex.BOInterfaces.BODataInterfaces.context;
using com.quavanex.BOInterfaces.BODataInterfaces.type;
using com.quavanex.BOInterfaces.exception;
using com.quavanex.corefoundation.BODataInterfaces;
using com.quavanex.corefoundation.BOEngineInterfaces;
using com.quavanex.defaultkit.BOEngineImpl.type;
	
namespace com.quavanex.defaultkit.BOEngineImpl
{
	
	
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/quavanex/corefoundation/BOEngineInterfaces/BOProcessEngine;")]
	public class DefaultProcessEngine : com.quavanex.corefoundation.BOEngineInterfaces.BOProcessEngine
	{
		private bool BPTrace;
		private System.String _configurationFile;
		private System.String process_implement;
		private bool init_engine;
		/// <summary>
		/// The key under which every process of this engine is registered and looked up; a process
		/// uid is found only together with it.
		/// </summary>
		private com.quavanex.BOInterfaces.BODataInterfaces.type.BOuid process_context;
		public DefaultProcessEngine(com.quavanex.BOInterfaces.BODataInterfaces.type.BOuid _context)
		{
			BPTrace = false;
			_configurationFile = "ProcessEngineConfiguration.properties";
			process_implement = null;
			init_engine = false;
			process_context = _context;
			
			System.String strTrace = java.lang.System.getProperty("BPTrace");
			if (strTrace != null && com.ms.vjsharp.lang.StringImpl.equals(com.ms.vjsharp.lang.StringImpl.toLowerCase(strTrace), "true"))
				BPTrace = true;
		}
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/quavanex/BOInterfaces/exception/BOException;")]
		public virtual com.quavanex.BOInterfaces.BODataInterfaces.type.BOuid initProcess(com.quavanex.BOInterfaces.BODataInterfaces.type.BOuid processProto, com.quavanex.BOInterfaces.BODataInterfaces.context.BOUserExeContext ctx, com.quavanex.BOInterfaces.BODataInterfaces.type.BOuid[] selection)
		{
			// Rejects a missing uid, or one without a string form, before any lookup.
			if (processProto == null || processProto.getAsString() == null)
				throw new com.quavanex.BOInterfaces.exception.BOException("The UID Prototype is null");
			
			com.quavanex.BOInterfaces.BODataInterfaces.type.BOuid process = null;
			try
			{
				com.quavanex.corefoundation.BODataInterfaces.BOProcess _prototype = getPrototype(ctx, processProto);
				if (BPTrace)
					java.lang.System.@out.println("?????????????????????? _prototype=" + _prototype);
				if (_prototype == null)
					throw new com.quavanex.BOInterfaces.exception.BOException("Prototype " + processProto.getAsString() + " not found");
				
				// The instance is named after the prototype's own BOName. It is registered only
				// after newInstance returns, so a failing newInstance leaves nothing in the
				// register.
				com.quavanex.corefoundation.BODataInterfaces.BOProcess boprocess = (com.quavanex.corefoundation.BODataInterfaces.BOProcess) _prototype.newInstance(ctx, processProto, _prototype.getBOName().getName());
				com.quavanex.corefoundation.ProcessRegister.getProcessRegister().registerProcess(boprocess, process_context);
				process = boprocess.getBOuid();
			}
			catch (com.quavanex.BOInterfaces.exception.BOException e)
			{
				// Rethrown as a new BOException that carries only the message of the caught one.
				throw new com.quavanex.BOInterfaces.exception.BOException(e.getMessage());
			}
			return process;
		}
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/quavanex/BOInterfaces/exception/BOException;")]
		public virtual com.quavanex.corefoundation.BODataInterfaces.BOResult run(com.quavanex.BOInterfaces.BODataInterfaces.type.BOuid process, java.util.Hashtable inputs)
		{
			com.quavanex.corefoundation.BODataInterfaces.BOProcess _process = getProcess(process);
			// getProcess throws here if the uid is not registered under this engine's context.
			com.quavanex.corefoundation.BODataInterfaces.BOResult result = _process.run(inputs);
			// A process that gives no result (a V1 mapping that failed) ends in error.
			if (result == null)
				result = new DefaultBOResult(-11, -11, "Process " + _process.getBOName().getName() + " gave no result");
			// Status 1 leaves the process registered for its next step. Status 2 is replaced by a
			// result with status and error 2 whose output is the finished process itself. Any
			// other status, including the -11 built above, is returned as is. In every non-1 case
			// the process is then aborted and unregistered, so a later run on that uid throws "not
			// found".
			if (result.getStatus() != 1)
			{
				if (result.getStatus() == 2)
				{
					result = new DefaultBOResult(2, 2, "Process " + _process.getBOName().getName() + " terminated correctly");
					((DefaultBOResult) result).setOutputObject(_process);
				}
				abortProcess(process);
			}
			return result;
		}
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/quavanex/BOInterfaces/exception/BOException;")]
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public virtual com.quavanex.corefoundation.BODataInterfaces.BOProcess getProcess(com.quavanex.BOInterfaces.BODataInterfaces.type.BOuid process)
		{
			com.quavanex.corefoundation.BODataInterfaces.BOProcess _process = com.quavanex.corefoundation.ProcessRegister.getProcessRegister().getProcess(process, process_context);
			if (_process == null)
				throw new com.quavanex.BOInterfaces.exception.BOException("Prototype " + process.getAsString() + " not found");
			return _process;
		}
		
		public virtual bool isLastProcessStep(com.quavanex.BOInterfaces.BODataInterfaces.type.BOuid process)
		{
			com.quavanex.corefoundation.BODataInterfaces.BOProcess _process = com.quavanex.corefoundation.ProcessRegister.getProcessRegister().getProcess(process, process_context);
			// An unregistered uid counts as being at its last step, rather than throwing as run,
			// back and abortProcess do.
			if (_process == null)
				return true;
			return _process.isLastStep();
		}
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/quavanex/BOInterfaces/exception/BOException;")]
		public virtual void  abortProcess(com.quavanex.BOInterfaces.BODataInterfaces.type.BOuid process)
		{
			com.quavanex.corefoundation.BODataInterfaces.BOProcess _process = com.quavanex.corefoundation.ProcessRegister.getProcessRegister().getProcess(process, process_context);
			if (_process == null)
				throw new com.quavanex.BOInterfaces.exception.BOException("Prototype " + process.getAsString() + " not found");
			// The process is aborted first and then removed from the register. If abort throws,
			// the process stays registered.
			_process.abort();
			com.quavanex.corefoundation.ProcessRegister.getProcessRegister().unregisterProcess(_process, process_context);
		}
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/quavanex/BOInterfaces/exception/BOException;")]
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public virtual com.quavanex.corefoundation.BODataInterfaces.BOProcess getPrototype(com.quavanex.BOInterfaces.BODataInterfaces.context.BOUserExeContext ctx, com.quavanex.BOInterfaces.BODataInterfaces.type.BOuid uid_prototype)
		{
			// Asks the object source for a reference to the prototype under the caller's execution
			// context and casts it to BOProcess. initProcess treats a null reply as "not found".
			return (com.quavanex.corefoundation.BODataInterfaces.BOProcess) com.quavanex.corefoundation.ProcessManager.getProcessManager().getProcessObjectSource().newRef(ctx, uid_prototype, "Process", "BOProcess", null);
		}
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/quavanex/BOInterfaces/exception/BOException;")]
		public virtual com.quavanex.corefoundation.BODataInterfaces.BOResult back(com.quavanex.BOInterfaces.BODataInterfaces.type.BOuid process)
		{
			com.quavanex.corefoundation.BODataInterfaces.BOProcess _process = com.quavanex.corefoundation.ProcessRegister.getProcessRegister().getProcess(process, process_context);
			if (_process == null)
				throw new com.quavanex.BOInterfaces.exception.BOException("Prototype " + process.getAsString() + " not found");
			// The process itself decides what stepping back does, and its registration is not
			// changed.
			return _process.back();
		}
		
		public virtual bool isBackSupported(com.quavanex.BOInterfaces.BODataInterfaces.type.BOuid process)
		{
			com.quavanex.corefoundation.BODataInterfaces.BOProcess _process = com.quavanex.corefoundation.ProcessRegister.getProcessRegister().getProcess(process, process_context);
			if (_process == null)
				return false;
			return _process.isBackSupported();
		}
	}
}
