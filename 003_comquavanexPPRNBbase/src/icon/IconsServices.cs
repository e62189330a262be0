using com.quavanex.catjsystem;
using com.quavanex.catjsystem.catjsyenv;
using com.quavanex.PPRNBbase.resource;

namespace com.quavanex.PPRNBbase.icon
{
	/// <summary>
	/// Icon names of object types, read from &lt;CATInstallPath&gt;/resources/icons/Iconsdef.PL
	/// (type=icon), once per environment.
	/// </summary>
	public class IconsServices
	{
		private static java.util.Hashtable _iconsByEnv = new java.util.Hashtable();

		/// <summary>
		/// The icon name of the type, or null when the file names none for it.
		/// </summary>
		public static string getIconName(CATSession iSession, string iType)
		{
			CATEnvironment env = (iSession != null) ? iSession.getEnv() : null;
			if (env == null || iType == null)
				return null;
			JExtProperties icons = (JExtProperties) _iconsByEnv.get(env);
			if (icons == null)
			{
				icons = new JExtProperties(env, "icons" + java.lang.System.getProperty("file.separator") + "Iconsdef.PL", null);
				_iconsByEnv.put(env, icons);
			}
			return icons.getProperty(iType);
		}
	}
}
