namespace com.quavanex.PPRNBbase.resource
{
	public partial class JExtProperties
	{
		/// <summary>
		/// The property as an int; the default when it is missing or not a number.
		/// </summary>
		public virtual int getIntProperty(string key, int defaultValue)
		{
			string value = getProperty(key);
			if (value == null)
				return defaultValue;
			try
			{
				return java.lang.Integer.parseInt(value.Trim());
			}
			catch (java.lang.NumberFormatException)
			{
				return defaultValue;
			}
		}
	}
}
