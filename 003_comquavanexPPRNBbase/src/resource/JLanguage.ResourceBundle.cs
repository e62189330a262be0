namespace com.quavanex.PPRNBbase.resource
{
	public partial class JLanguage
	{
		/// <summary>
		/// The bundle of the file for the current language ("name_xx.ext", else "name.ext"), linked
		/// to iLinked; null when neither file can be opened.
		/// </summary>
		public virtual java.util.PropertyResourceBundle createResourceBundle(string baseFilename, java.util.PropertyResourceBundle iLinked)
		{
			if (baseFilename == null)
				return null;
			int dot = baseFilename.LastIndexOf('.');
			string localized = (dot == -1) ? baseFilename + "_" + locale.getLanguage()
				: baseFilename.Substring(0, dot) + "_" + locale.getLanguage() + baseFilename.Substring(dot);
			java.io.InputStream stream = findResourceLanguage(localized);
			if (stream == null)
				stream = findResourceLanguage(baseFilename);
			if (stream == null)
				return null;
			LinkedPropertyResourceBundle bundle;
			try
			{
				bundle = new LinkedPropertyResourceBundle(this, stream);
			}
			finally
			{
				stream.close();
			}
			if (iLinked != null)
				bundle.setParentBundle(iLinked);
			return bundle;
		}
	}
}
