/*
 * Wraps a BOExecutionException as a BOResult. The exception passed to the constructor is returned
 * by getException. Origin and source uids start null and are filled in later through their
 * setters. Every instance reports the same fixed status, no outputs and an empty XML description.
 */
using System.Xml.Serialization;

using com.quavanex.corefoundation;
using com.quavanex.corefoundation.processes;
using com.quavanex.corefoundation.BODataInterfaces;

using com.quavanex.BOInterfaces;

using com.quavanex.BOInterfaces.BODataInterfaces;
using com.quavanex.BOInterfaces.BODataInterfaces.context;
using com.quavanex.BOInterfaces.BODataInterfaces.type;
using com.quavanex.BOInterfaces.exception;

using com.quavanex.catjsystem;
using com.quavanex.catjsystem.catjsyapp;
using com.quavanex.catjsystem.catjsyutldata;
using com.quavanex.catjsystem.catjsyxmlapp;
using com.quavanex.defaultkit.BOEngineImpl.type;

namespace com.quavanex.defaultkit.BOEngineImpl
{
	public class DefaultBOExecutionExceptionResult : BOResult
	{
		private BOExecutionException _e;
		/// <summary>
		/// Stays null until setOrigin is called, because the constructor sets only the exception.
		/// </summary>
		private BOuid _origin;
		private BOuid _source;

		public DefaultBOExecutionExceptionResult(BOExecutionException e)
		{
			_e = e;
		}
		public virtual BOExecutionException getException()
		{
			return _e;
		}
		public virtual BOuid getOrigin()
		{
			return _origin;
		}
		public virtual void  setOrigin(BOuid _boProcess)
		{
			_origin=_boProcess;
		}

		public virtual BOuid getSource()
		{
			return _source;
		}
		public virtual void   setSource(BOuid _boObject)
		{
			_source=_boObject;
		}

		/// <summary>
		/// An exception result carries no output object, so null is returned here.
		/// </summary>
		public virtual BOObject getOutputs()
		{
			return null;
		}
		/// <summary>
		/// Returns the same constant for every instance, whatever exception is wrapped.
		/// </summary>
		public virtual int getStatus()
		{
			return -11;
		}
		public virtual string getXMLDescription()
		{
			return "";
		}
	}
}
