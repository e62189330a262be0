using System;
using com.ms.vjsharp;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.io;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.net;
using com.ms.vjsharp.util;

namespace com.quavanex.dnbsorwebservices.dnbsorws
{
	public partial class DNBSORWSSocketServer
	{
		[JavaThrownExceptions("1;java/lang/Exception;")]
		public static void main(string[] args)
		{
			bool delegateExecution = true;

			// Empty args throws on args[0]; comparison is case-sensitive, so "start" matches
			// neither branch.
			if (delegateExecution == StringImpl.equals(args[0], ((object)"START")))
			{
				startListener();
			}
			else
			{
				// Any argument other than START or STOP does nothing and just falls through to
				// cleanup.
				if (delegateExecution == StringImpl.equals(args[0], ((object)"STOP")))
				{
					stopListener();
				}
			}

			// Runs on every path so runtime resources are released after main returns.
			Utilities.cleanupAfterMainReturns();
		}
		public DNBSORWSSocketServer()
		{

		}
		[JavaFlags(4227077), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public virtual object MemberwiseClone()
		{
			ObjectImpl.clone((object)this);
			return base.MemberwiseClone();
		}
		[JavaFlags(4227073)]
		public override string ToString()
		{
			return ObjectImpl.jloToString((object)this);
		}
	}
}
