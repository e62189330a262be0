using System;
using com.quavanex.catjsystem;

namespace com.quavanex.PPRNBbase.exception
{
	/// <summary>
	/// Failure to reach an adapter's data, with the error that caused it. Its text is the key's message in the
	/// catalog, with the parameters set by setParameter.
	/// </summary>
	public class CATPPRAccessError : CATError
	{
		public CATPPRAccessError(string iCatalog, string iKey) : base(iCatalog, iKey)
		{
		}

		public CATPPRAccessError(Exception iFather, string iCatalog, string iKey) : base(iFather, iCatalog, iKey)
		{
		}
	}
}
