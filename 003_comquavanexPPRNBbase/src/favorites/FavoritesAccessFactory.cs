using com.quavanex.catjsystem;

namespace com.quavanex.PPRNBbase.favorites
{
	/// <summary>
	/// Gives the favorites store: the FavoritesServiceIF registered as service "Favorites".
	/// </summary>
	public class FavoritesAccessFactory
	{
		public const string SERVICE_NAME = "Favorites";

		/// <summary>
		/// The registered favorites store, or null when none is registered.
		/// </summary>
		public static FavoritesServiceIF getFavoritesAccess()
		{
			return CATServiceManager.findService(SERVICE_NAME) as FavoritesServiceIF;
		}
	}
}
