/*
 * Holds the outcome of a process step: a status, an error code, a list of messages, an output
 * object, and the uids of its origin and source. The three constructors differ in how the status
 * is set. getXMLDescription turns the error code and the messages into a small XML fragment.
 */
using System;

namespace com.quavanex.defaultkit.BOEngineImpl
{
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/quavanex/corefoundation/BODataInterfaces/BOResult;")]
	public class DefaultBOResult : com.quavanex.corefoundation.BODataInterfaces.BOResult
	{
		private int r_status;
		private int r_error;
		private System.String[] r_message;
		private com.quavanex.BOInterfaces.BODataInterfaces.BOObject r_output;
		private com.quavanex.BOInterfaces.BODataInterfaces.type.BOuid _origin;
		private com.quavanex.BOInterfaces.BODataInterfaces.type.BOuid _source;

		public DefaultBOResult(com.quavanex.BOInterfaces.BODataInterfaces.BOObject _output)
		{
			// Success form: status and error are both 1, and the single message is "OK".
			r_status = 1;
			r_error = 1;
			r_message = new System.String[1];
			r_message[0] = "OK";
			r_output = _output;
		}
		
		public DefaultBOResult(int _error, System.String[] _message)
		{
			// The status is derived from the error code. Error 1 gives status 1, and any other
			// value, say 5, gives status -11.
			if (_error != 1)
				r_status = -11;
			else
				r_status = 1;
			r_error = _error;
			// The caller's array itself is stored, so later changes to it show up in
			// getXMLDescription. Origin, source and output stay null here.
			r_message = _message;
		}
		
		public DefaultBOResult(int _status, int _error, System.String _message)
		{
			r_status = _status;
			r_error = _error;
			r_message = new System.String[1];
			r_message[0] = _message;
		}
		
		public virtual com.quavanex.BOInterfaces.BODataInterfaces.type.BOuid getOrigin()
		{
			return _origin;
		}
		
		public virtual void  setOrigin(com.quavanex.BOInterfaces.BODataInterfaces.type.BOuid _boProcess)
		{
			_origin = _boProcess;
		}
		
		public virtual com.quavanex.BOInterfaces.BODataInterfaces.type.BOuid getSource()
		{
			return _source;
		}
		
		public virtual void  setSource(com.quavanex.BOInterfaces.BODataInterfaces.type.BOuid _boObject)
		{
			_source = _boObject;
		}
		
		public virtual void  setOutputObject(com.quavanex.BOInterfaces.BODataInterfaces.BOObject _boObject)
		{
			r_output = _boObject;
		}
		
		public virtual com.quavanex.BOInterfaces.BODataInterfaces.BOObject getOutputs()
		{
			return r_output;
		}
		
		public virtual int getStatus()
		{
			return r_status;
		}
		
		public virtual System.String getXMLDescription()
		{
			// For error 3 and messages {"a","b"}, the result is an Error element with code "3"
			// that holds two Message elements. A null message array gives an Error element with no
			// children.
			System.String result = "<Error code=" + '\"' + java.lang.Integer.toString(r_error) + '\"' + ">\n";
			if (r_message != null)
			{
				for (int i = 0; i < r_message.Length; i++)
					result = result + "<Message value=" + '\"' + r_message[i] + '\"' + "/>\n";
			}
			result = result + "</Error>\n";
			return result;
		}
	}
}
