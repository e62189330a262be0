/*
 * Hookup notification with no fields of its own; it passes null to the base, so it carries no name
 * or data beyond its type.
 */
using System;

namespace com.quavanex.PPRNBbase.notification
{
	public class PPR3DVRequestDocsNotification: com.quavanex.catjdialog.CATHookupNotification
	{
		public PPR3DVRequestDocsNotification(): base(null)
		{}

		[com.ms.vjsharp.cor.JavaFlags(4227077), com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public override Object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
	}
}
