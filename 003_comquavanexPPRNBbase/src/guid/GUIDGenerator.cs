namespace com.quavanex.PPRNBbase.guid
{
	/// <summary>
	/// Makes globally unique identifiers.
	/// </summary>
	public class GUIDGenerator
	{
		/// <summary>
		/// A new identifier: 32 upper-case hexadecimal digits.
		/// </summary>
		public static string generate()
		{
			return System.Guid.NewGuid().ToString("N").ToUpperInvariant();
		}
	}
}
