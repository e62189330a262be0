using com.ms.vjsharp;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.io;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.net;
using com.ms.vjsharp.util;

namespace com.quavanex.dnbsorwebservices.dnbsorws
{
	public class DNBSORWSRuntimeSocketImpl
	{
		[JavaFlags(0)]
		public DNBSORWSRuntimeSocketImpl()
		{

		}
		/// <summary>
		/// The thrown-exceptions list lets Java callers see CloneNotSupportedException as a checked
		/// exception.
		/// </summary>
		[JavaFlags(4227077), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public virtual object MemberwiseClone()
		{
			// The Java-style clone check runs before the shallow copy; reversing the order would
			// copy objects that should refuse cloning.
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
