/*
 * Holds a widgets bundle and a messages bundle per instance, built from file names, and keeps them
 * in step with one shared locale. Each instance adds itself to a static list when it is
 * constructed, and setLocale then rebuilds both bundles of every registered instance.
 * findResourceLanguage locates language files under the install path. LinkedPropertyResourceBundle
 * exposes the parent link that bundle lookups fall back through.
 */
using com.quavanex.catjsystem;
using com.quavanex.catjsystem.catjsyenv;

namespace com.quavanex.PPRNBbase.resource
{
	public partial class JLanguage
	{
		private static java.util.Vector languageVector = new java.util.Vector();
		private static java.util.Locale locale = java.util.Locale.getDefault();

		public java.util.PropertyResourceBundle widgetsRB;
		public java.util.PropertyResourceBundle messagesRB;
		public string widgetsFile;
		public string messagesFile;

		public JLanguage(string _widgetsFile, string _messagesFile)
		{
			widgetsFile = _widgetsFile;
			messagesFile = _messagesFile;
			registerLanguage(this);
			widgetsRB = createResourceBundle(_widgetsFile);
			messagesRB = createResourceBundle(_messagesFile);
		}

		public static java.util.Locale getLocale()
		{
			return locale;
		}

		/// <summary>
		/// Only the language part of the locale is compared, so a locale with the same language but
		/// another country is ignored and nothing is reloaded. When a reload returns null, the
		/// previous bundle is kept.
		/// </summary>
		public static void setLocale(java.util.Locale newLocale)
		{
			if (string.CompareOrdinal(newLocale.getLanguage(), locale.getLanguage()) == 0)
				return;
			locale = newLocale;
			for (int i = 0; i < languageVector.size(); i++)
			{
				JLanguage language = (JLanguage)languageVector.elementAt(i);
				java.util.PropertyResourceBundle bundle = language.createResourceBundle(language.widgetsFile);
				if (bundle != null)
					language.widgetsRB = bundle;
				bundle = language.createResourceBundle(language.messagesFile);
				if (bundle != null)
					language.messagesRB = bundle;
			}
		}

		public static void registerLanguage(JLanguage language)
		{
			// null and instances already in the list (by equals) are ignored, so setLocale never
			// reloads the same instance twice.
			if (language == null || languageVector.contains(language))
				return;
			languageVector.addElement(language);
		}

		public virtual java.util.PropertyResourceBundle createResourceBundle(string baseFilename)
		{
			return createResourceBundle(baseFilename, null);
		}

		/// <summary>
		/// Searches &lt;sep&gt;resources&lt;sep&gt;language&lt;sep&gt;filename under
		/// CATInstallPath, or under an empty path when there is no current session. Returns a
		/// buffered stream, or null when the file is not found or cannot be opened; the stream is
		/// left open for the caller.
		/// </summary>
		public virtual java.io.InputStream findResourceLanguage(string filename)
		{
			string installPath = "";
			CATSession session = CATSession.getCurrentSession();
			CATEnvironment env;
			if (session != null)
			{
				env = session.getEnv();
				installPath = env.getValue("CATInstallPath", "\\");
			}
			java.lang.System.@out.println(new java.lang.StringBuffer().append(">>>>>>>>>>>>>> JLanguage MyEnv=").append(installPath).ToString());
			string separator = java.lang.System.getProperty("file.separator");
			string relativePath = new java.lang.StringBuffer().append(separator).append("resources").append(separator).append("language").append(separator).append(filename).ToString();
			java.lang.System.@out.println(new java.lang.StringBuffer().append("New JLanguage find=").append(relativePath).ToString());
			java.io.File file = CATUtilities.searchFile(installPath, relativePath);
			java.io.FileInputStream fileStream = null;
			java.io.InputStream stream = null;
			if (file != null)
			{
				try
				{
					fileStream = new java.io.FileInputStream(file);
				}
				catch (java.io.FileNotFoundException ex)
				{
					ex.printStackTrace();
				}
				if (fileStream != null)
					stream = new java.io.BufferedInputStream(fileStream);
			}
			java.lang.System.@out.println(new java.lang.StringBuffer().append("New JLanguage resource=").append((object)stream).ToString());
			return stream;
		}

		public class LinkedPropertyResourceBundle : java.util.PropertyResourceBundle
		{
			private JLanguage outer;

			public LinkedPropertyResourceBundle(JLanguage language, java.io.InputStream stream) : base(stream)
			{
				outer = language;
			}

			/// <summary>
			/// Public wrapper for ResourceBundle.setParent, which is protected. Once it is set,
			/// keys missing from this bundle are looked up in the linked bundle.
			/// </summary>
			public virtual void setParentBundle(java.util.PropertyResourceBundle linked)
			{
				setParent(linked);
			}

			public virtual java.util.PropertyResourceBundle getParentBundle()
			{
				return (java.util.PropertyResourceBundle)parent;
			}
		}
	}

	public class ResourceProvider
	{
		public ResourceProvider()
		{
		}
	}
}
