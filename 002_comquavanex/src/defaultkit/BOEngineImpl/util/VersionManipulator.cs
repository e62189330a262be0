using System;

namespace com.quavanex.defaultkit.BOEngineImpl.util
{
	/// <summary>
	/// Reads a grammar version "level.sublevel" such as "1.1"; a missing or unreadable part is 0.
	/// </summary>
	public class VersionManipulator
	{
		public static int getLevel(String version)
		{
			return getPart(version, 0);
		}

		public static int getSubLevel(String version)
		{
			return getPart(version, 1);
		}

		private static int getPart(String version, int index)
		{
			if (version == null)
				return 0;
			String[] parts = version.Split('.');
			int value;
			if (index < parts.Length && int.TryParse(parts[index].Trim(), out value))
				return value;
			return 0;
		}
	}
}
