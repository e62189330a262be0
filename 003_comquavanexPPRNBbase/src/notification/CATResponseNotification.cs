/*
 * Response variant of the exchange notification; adds nothing beyond the base.
 */
namespace com.quavanex.PPRNBbase.notification
{
	public class CATResponseNotification: com.quavanex.PPRNBbase.notification.CATExchangeNotification
	{
		public CATResponseNotification(string iName): base(iName)
		{}
	}
}
