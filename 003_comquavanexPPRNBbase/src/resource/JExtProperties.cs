/*
 * Loads a properties file and answers lookups with a second Properties object as a fallback. The
 * constructors load either a given file or resources/<filename> found under the environment's
 * CATInstallPath, taking the current session's environment when none is passed. With no
 * environment, nothing is loaded. Read errors are printed and leave the table empty.
 */
using com.quavanex.catjsystem;
using com.quavanex.catjsystem.catjsyenv;

namespace com.quavanex.PPRNBbase.resource
{
	public partial class JExtProperties : java.util.Properties
	{
		public java.util.Properties _default;
		private static CATTrace _trace = new CATTrace("PPRNBbase", "JExtProperties");

		public JExtProperties(string filename, java.util.Properties defaults)
		{
			_default = defaults;
			CATSession session = CATSession.getCurrentSession();
			CATEnvironment env = null;
			if (session != null)
				env = session.getEnv();
			if (env != null)
				initProperties(env, filename, defaults);
		}

		public JExtProperties(CATEnvironment _env, string filename, java.util.Properties defaults)
		{
			_default = defaults;
			initProperties(_env, filename, defaults);
		}

		public JExtProperties(java.io.File iFile)
		{
			try
			{
				java.io.InputStream stream = new java.io.FileInputStream(iFile);
				load(stream);
				stream.close();
			}
			catch (java.io.IOException ex)
			{
				ex.printStackTrace();
			}
		}

		private void initProperties(CATEnvironment _env, string filename, java.util.Properties defaults)
		{
			_trace.println(new java.lang.StringBuffer().append("myEnv=").append((object)_env).ToString());
			if (_env != null)
			{
				// Falls back to a backslash when CATInstallPath is unset, and searches for
				// <sep>resources<sep>filename from there.
				string installPath = _env.getValue("CATInstallPath", "\\");
				string separator = java.lang.System.getProperty("file.separator");
				string relativePath = new java.lang.StringBuffer().append(separator).append("resources").append(separator).append(filename).ToString();
				java.io.File file = CATUtilities.searchFile(installPath, relativePath);
				_trace.println(new java.lang.StringBuffer().append("??????????????????????? file ").append(relativePath).append(" found=").append((object)file).ToString());
				if (file != null)
				{
					try
					{
						java.io.InputStream stream = new java.io.FileInputStream(file);
						load(stream);
						stream.close();
					}
					catch (java.io.IOException ex)
					{
						ex.printStackTrace();
					}
				}
			}
		}

		public virtual int getIntProperty(string key)
		{
			return getIntProperty(key, 0);
		}

		public override string getProperty(string key, string defaultValue)
		{
			string value = getProperty(key);
			if (value == null)
				return defaultValue;
			return value;
		}

		/// <summary>
		/// Checks this table first, then _default. A key present only in _default returns that
		/// value, and getProperty(key, default) reaches _default through this method before using
		/// its own default.
		/// </summary>
		public override string getProperty(string key)
		{
			string value = base.getProperty(key);
			if (value == null && _default != null)
				value = _default.getProperty(key);
			return value;
		}
	}
}
