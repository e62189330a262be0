namespace com.quavanex.PPRNBbase.guid
{
	/// <summary>
	/// Makes globally unique identifiers: 32 upper-case hexadecimal digits.
	/// </summary>
	public class GUIDGenerator
	{
		public static string generate()
		{
			return System.Guid.NewGuid().ToString("N").ToUpperInvariant();
		}
	}
}
