/*
 * Implements the adapter logout interface. Its logout has an empty body, so a call leaves the
 * given session and adapter name untouched and returns at once.
 */
using System;

namespace com.quavanex.PPRNBbase.interfaces.implementation
{
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/quavanex/PPRNBbase/interfaces/PPRAdapterLogoutIF;")]
	public class PPRAdapterLogout: PPRAdapterLogoutIF
	{
		public virtual void logout(com.quavanex.catjsystem.CATSession iSession, string iAdapter)
		{}

		[com.ms.vjsharp.cor.JavaFlags(4227077), com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public virtual Object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		[com.ms.vjsharp.cor.JavaFlags(4227073)]
		public override String ToString() => com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
	}
}
