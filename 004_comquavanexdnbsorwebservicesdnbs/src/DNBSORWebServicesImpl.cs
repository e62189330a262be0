using com.ms.vjsharp;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.io;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.util;

namespace com.quavanex.dnbsorwebservices.dnbsorws
{
	/// <summary>
	/// Listed Java interfaces tell the J# runtime which Java interface this class implements; keep
	/// it in step with the base list.
	/// </summary>
	[JavaInterfaces("1;com/quavanex/dnbsorwebservices/dnbsorws/IDNBSORWebServices;")]
	public class DNBSORWebServicesImpl : IDNBSORWebServices
	{
		public DNBSORWebServicesImpl()
		{

		}
		[JavaFlags(4227077), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public virtual object MemberwiseClone()
		{
			// Called first so a class lacking Java clone support throws CloneNotSupportedException
			// before the shallow copy is made.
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
