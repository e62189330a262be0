using com.ms.vjsharp;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.io;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.net;
using com.ms.vjsharp.util;

namespace com.quavanex.dnbsorwebservices.dnbsorws
{
	public class DNBSORWSSocketImpl
	{
		public DNBSORWSSocketImpl()
		{

		}
		[JavaFlags(4227077), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public virtual object MemberwiseClone()
		{
			ObjectImpl.clone((object)this);
			return base.MemberwiseClone();
		}
		/// <summary>
		/// Routes to the Java Object toString form rather than the .NET type name.
		/// </summary>
		[JavaFlags(4227073)]
		public override string ToString()
		{
			return ObjectImpl.jloToString((object)this);
		}
	}
}
