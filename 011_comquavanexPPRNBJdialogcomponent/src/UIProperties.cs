using com.quavanex.catjsystem;
using com.quavanex.catjsystem.catjsyenv;

namespace com.quavanex.PPRNBJdialog
{
	/// <summary>
	/// Named lists of UI properties (list → name → value). The session form reads
	/// &lt;CATInstallPath&gt;/resources/uiproperties/&lt;name&gt;.xml (&lt;List Name=".."&gt;&lt;Prop Name=".." Value=".."/&gt;);
	/// the class form reads resources/&lt;path&gt; as name=value lines into the list "".
	/// </summary>
	public class UIProperties
	{
		private readonly java.util.Hashtable _lists = new java.util.Hashtable();

		public UIProperties(CATSession iSession, string iName)
		{
			CATEnvironment env = iSession != null ? iSession.getEnv() : null;
			// Uses the session environment's CATInstallPath when there is an environment, else
			// FindInstallPath.
			string root = env != null ? env.getValue("CATInstallPath", null) : CATEnvironment.FindInstallPath();
			java.io.File file = CATUtilities.searchFile(root, "resources/uiproperties/" + iName + ".xml");
			// A missing file leaves every list empty, so the lookups give null or no names.
			if (file == null) return;
			System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
			doc.Load(file.getPath());
			foreach (System.Xml.XmlNode list in doc.DocumentElement.SelectNodes("List"))
				foreach (System.Xml.XmlNode prop in list.SelectNodes("Prop"))
					put(list.Attributes["Name"].Value, prop.Attributes["Name"].Value, prop.Attributes["Value"] == null ? "" : prop.Attributes["Value"].Value);
		}

		public UIProperties(java.lang.Class iClass, string iPath)
		{
			java.io.File file = CATUtilities.searchFile(CATEnvironment.FindInstallPath(), "resources/" + iPath);
			if (file == null) return;
			foreach (string line in System.IO.File.ReadAllLines(file.getPath()))
			{
				int eq = line.IndexOf('=');
				// Lines starting with # and lines without '=' are skipped. The split is at the
				// first '=', e.g. "a = b=c" gives "a" and "b=c".
				if (line.StartsWith("#") || eq < 0) continue;
				put("", line.Substring(0, eq).Trim(), line.Substring(eq + 1).Trim());
			}
		}

		private void put(string iList, string iName, string iValue)
		{
			java.util.Vector list = (java.util.Vector)_lists.get(iList);
			if (list == null) _lists.put(iList, list = new java.util.Vector());
			// Duplicate names are all kept in file order, and getPropValue returns the first.
			list.addElement(new string[] { iName, iValue });
		}

		/// <summary>The value of that name in that list, or null.</summary>
		public virtual string getPropValue(string iList, string iName)
		{
			java.util.Vector list = (java.util.Vector)_lists.get(iList);
			for (int i = 0; list != null && i < list.size(); i++)
				if (((string[])list.elementAt(i))[0] == iName) return ((string[])list.elementAt(i))[1];
			return null;
		}

		/// <summary>The names of that list, in file order (or sorted).</summary>
		public virtual java.util.Enumeration getPropNameList(string iList, bool iSorted)
		{
			java.util.Vector names = new java.util.Vector();
			java.util.Vector list = (java.util.Vector)_lists.get(iList);
			for (int i = 0; list != null && i < list.size(); i++) names.addElement(((string[])list.elementAt(i))[0]);
			if (iSorted)
			{
				string[] a = new string[names.size()];
				names.copyInto(a);
				// Ordinal sort, so "B" comes before "a".
				System.Array.Sort(a, System.StringComparer.Ordinal);
				names = new java.util.Vector();
				foreach (string n in a) names.addElement(n);
			}
			return names.elements();
		}
	}
}
