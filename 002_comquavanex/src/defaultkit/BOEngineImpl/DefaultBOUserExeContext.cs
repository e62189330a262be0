/*
 * Keeps per-execution state for a user: named variables, a lazily created basket, and a table
 * counting how many instance numbers have been issued per object uid. getNewInstanceNumber and
 * removeInstanceNumber raise and lower those counts. close and abort use the counts to release
 * each numbered reference through the process manager's object source, then clear the tables.
 * Tracing to standard output is on when the BPTrace system property equals "true" in any letter
 * case.
 */
using System;
using System.Collections;
using com.quavanex.corefoundation.BODataInterfaces;
using com.quavanex.BOInterfaces.BODataInterfaces;
using com.quavanex.BOInterfaces.BODataInterfaces.context;
using com.quavanex.BOInterfaces.BODataInterfaces.type;
using com.quavanex.BOInterfaces.exception;

namespace com.quavanex.defaultkit.BOEngineImpl
{
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/quavanex/BOInterfaces/BODataInterfaces/context/BOUserExeContext;")]
	public class DefaultBOUserExeContext : com.quavanex.BOInterfaces.BODataInterfaces.context.BOUserExeContext
	{
		private bool BPTrace;
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public java.util.Hashtable _variables;
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public java.util.Hashtable _instanceNumber;
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public com.quavanex.BOInterfaces.BODataInterfaces.type.BOuid ctxt_uid;
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public DefaultBOBasket _basket;
		public DefaultBOUserExeContext()
		{
			BPTrace = false;
			_variables = null;
			_instanceNumber = null;
			ctxt_uid = null;
			_basket = null;
			
			System.String strTrace = java.lang.System.getProperty("BPTrace");
			if (strTrace != null && com.ms.vjsharp.lang.StringImpl.equals(com.ms.vjsharp.lang.StringImpl.toLowerCase(strTrace), "true"))
				BPTrace = true;
			// Every context built here carries the same uid string, BP_System.
			ctxt_uid = new com.quavanex.defaultkit.BOEngineImpl.type.DefaultBOuid("BP_System");
		}
		
		public virtual com.quavanex.BOInterfaces.BODataInterfaces.BOBasket getBOBasket()
		{
			// Created on first request and kept until abort drops it, so repeated calls return the
			// same basket.
			if (_basket == null)
				_basket = new DefaultBOBasket();
			return _basket;
		}
		
		public virtual com.quavanex.BOInterfaces.BODataInterfaces.type.BOuid getBOuid()
		{
			return ctxt_uid;
		}
		
		public virtual void  abort()
		{
			// Must run before the tables are cleared, because it reads the instance counts to know
			// which references to release.
			unrefInstances();
			if (_instanceNumber != null)
				_instanceNumber.clear();
			if (_variables != null)
				_variables.clear();
			// Unlike close, abort also discards the basket, so the next getBOBasket creates a new
			// one.
			_basket = null;
		}
		
		public virtual void  commit()
		{
		}
		
		public virtual void  close()
		{
			unrefInstances();
			if (_instanceNumber != null)
				_instanceNumber.clear();
			if (_variables != null)
				_variables.clear();
		}
		
		private void  unrefInstances()
		{
			if (_instanceNumber != null)
			{
				// One uid object is reused for every unref, and its string is reset through setUID
				// before each call.
				com.quavanex.defaultkit.BOEngineImpl.type.StringBOuid suid = new com.quavanex.defaultkit.BOEngineImpl.type.StringBOuid("XML", "");
				java.util.Enumeration e = _instanceNumber.keys();
				while (e.hasMoreElements())
				{
					try
					{
						System.String cuid = (System.String) e.nextElement();
						
						java.lang.Integer ints = (java.lang.Integer) _instanceNumber.get(cuid);
						int ninst = 0;
						if (ints != null)
							ninst = ints.intValue();
						// Keys may carry "@" plus a father uid, and that suffix is dropped here.
						// For key "Order@Cart" with count 2, the references released are
						// "Order/1", "Order/2" and then "Order".
						int idx = com.ms.vjsharp.lang.StringImpl.indexOf(cuid, "@");
						if (idx != - 1)
							cuid = com.ms.vjsharp.lang.StringImpl.substring(cuid, 0, idx);
						idx = 1;
						while (idx <= ninst)
						{
							suid.setUID(cuid + "/" + idx);
							com.quavanex.corefoundation.ProcessManager.getProcessManager().getProcessObjectSource().unref(this, suid);
							idx++;
						}
						suid.setUID(cuid);
						com.quavanex.corefoundation.ProcessManager.getProcessManager().getProcessObjectSource().unref(this, suid);
					}
					catch (com.quavanex.BOInterfaces.exception.BOException ex)
					{
						// A failure on one key is printed, and the loop goes on to the remaining
						// keys.
						ex.printStackTrace();
					}
				}
			}
		}
		
		public virtual void  removeInstanceNumber(com.quavanex.BOInterfaces.BODataInterfaces.type.BOuid _uid, com.quavanex.BOInterfaces.BODataInterfaces.type.BOuid _fatherUID)
		{
			// The key is built the same way as in getNewInstanceNumber, so the father must match
			// the one used when the number was issued.
			System.String suid = _uid.getAsString();
			if (_fatherUID != null)
				suid = suid + "@" + _fatherUID.getAsString();
			if (BPTrace)
				java.lang.System.@out.println(">>>>>>DefaultBOUserExeContext>>>>>>>>> remove number on " + suid);
			// A key that was never issued is left alone. Otherwise the count drops by one, so a
			// count of 3 becomes 2 and the next getNewInstanceNumber returns 3 again.
			if (_instanceNumber != null && _instanceNumber.get(suid) != null)
			{
				java.lang.Integer ints = (java.lang.Integer) _instanceNumber.get(suid);
				int newint = ints.intValue() - 1;
				_instanceNumber.put(suid, new java.lang.Integer(newint));
			}
		}
		
		public virtual int getNewInstanceNumber(com.quavanex.BOInterfaces.BODataInterfaces.type.BOuid _uid, com.quavanex.BOInterfaces.BODataInterfaces.type.BOuid _fatherUID)
		{
			int newint = 1;
			System.String suid = _uid.getAsString();
			if (_fatherUID != null)
				suid = suid + "@" + _fatherUID.getAsString();
			// The first request for a key stores and returns 1. Later requests return the stored
			// count plus one, so successive calls give 1, 2, 3.
			if (_instanceNumber == null || _instanceNumber.get(suid) == null)
			{
				if (_instanceNumber == null)
					_instanceNumber = new java.util.Hashtable();
				if (BPTrace)
					java.lang.System.@out.println(">>>>>>DefaultBOUserExeContext>>>>>>>>> add _uid=" + _uid + " value=" + _uid.getAsString());
				_instanceNumber.put(suid, new java.lang.Integer(1));
			}
			else
			{
				java.lang.Integer ints = (java.lang.Integer) _instanceNumber.get(suid);
				newint = ints.intValue() + 1;
				_instanceNumber.put(suid, new java.lang.Integer(newint));
			}
			return newint;
		}
		
		public virtual void  putValue(System.String id, System.Object _value)
		{
			if (_variables == null)
				_variables = new java.util.Hashtable();
			_variables.put(id, _value);
		}
		
		public virtual System.Object getValue(System.String id)
		{
			// Returns null both before any putValue and for an id that was never stored.
			if (_variables == null)
				return null;
			return _variables.get(id);
		}
	}
}
