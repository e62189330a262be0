using System;
using com.quavanex.catjsystem;

namespace com.quavanex.PPRNBbase.exception
{
	/// <summary>
	/// Failure of a navigator controller (adapter start, registry, engine). Its text is the key's message in the
	/// catalog, with the parameters set by setParameter.
	/// </summary>
	public class CATPPRCtrlError : CATError
	{
		public CATPPRCtrlError(string iCatalog, string iKey) : base(iCatalog, iKey)
		{
		}

		public CATPPRCtrlError(Exception iFather, string iCatalog, string iKey) : base(iFather, iCatalog, iKey)
		{
		}
	}
}
