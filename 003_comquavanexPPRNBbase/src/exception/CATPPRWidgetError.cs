using System;
using com.quavanex.catjsystem;

namespace com.quavanex.PPRNBbase.exception
{
	/// <summary>
	/// Failure of a navigator widget, with the error that caused it. Its text is the key's message in the
	/// catalog, with the parameters set by setParameter.
	/// </summary>
	public class CATPPRWidgetError : CATError
	{
		public CATPPRWidgetError(string iCatalog, string iKey) : base(iCatalog, iKey)
		{
		}

		public CATPPRWidgetError(Exception iFather, string iCatalog, string iKey) : base(iFather, iCatalog, iKey)
		{
		}
	}
}
