/*
 * Request variant of the exchange notification; adds nothing beyond the base.
 */
namespace com.quavanex.PPRNBbase.notification
{
	public class CATRequestNotification: com.quavanex.PPRNBbase.notification.CATExchangeNotification
	{
		public CATRequestNotification(string iName): base(iName)
		{}
	}
}
