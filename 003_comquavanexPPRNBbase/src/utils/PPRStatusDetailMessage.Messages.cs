using System;
using com.quavanex.catjsystem;

namespace com.quavanex.PPRNBbase.utils {
	public partial class PPRStatusDetailMessage {

		public virtual Object getStack() { return _stack; }

		public virtual void setStack(Object iStack) { _stack = iStack; }

		public virtual Object getStatus() { return _status; }

		public virtual void setStatus(Object iStatus) { _status = iStatus; }

		// pushDetailMessage
		// Adds the catalog text (arguments put in) to the stack of details, as
		// "[severity] text"; the stack is a java.util.Vector made on first use.
		public virtual void pushDetailMessage(String iMsgCatalog, String iMsgKey, String iDftMsg, java.util.Vector iMsgArgs, int iSeverity, CATSession iSession)
		{
			if (_stack == null)
				_stack = new java.util.Vector();
			((java.util.Vector)_stack).addElement("[" + iSeverity + "] " + getMsgText(iMsgCatalog, iMsgKey, iDftMsg, iMsgArgs, iSession));
		}

		// getDisplayableMessage
		// The status, then each detail of the stack on its own line.
		public virtual Object getDisplayableMessage()
		{
			java.lang.StringBuffer text = new java.lang.StringBuffer();
			if (_status != null)
				text.append(_status);
			java.util.Enumeration details = (_stack is java.util.Vector) ? ((java.util.Vector)_stack).elements() : null;
			while (details != null && details.hasMoreElements())
			{
				if (text.length() > 0)
					text.append("\n");
				text.append(details.nextElement());
			}
			return text.ToString();
		}
	}
}
