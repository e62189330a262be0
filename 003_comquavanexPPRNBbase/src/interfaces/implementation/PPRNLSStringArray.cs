using System;
using com.quavanex.catjsystem;
using com.quavanex.PPRNBbase.interfaces;

namespace com.quavanex.PPRNBbase.interfaces.implementation
{
	/// <summary>
	/// Internal names with their translated names, index by index; a missing translation shows the
	/// internal name.
	/// </summary>
	public class PPRNLSStringArray : PPRNLSStringArrayIF
	{
		private string[] _internalNames;
		private string[] _nlsNames;

		public PPRNLSStringArray(java.util.Vector iInternalNames) : this(iInternalNames, null)
		{
		}

		public PPRNLSStringArray(java.util.Vector iInternalNames, java.util.Vector iNLSNames)
		{
			_internalNames = toArray(iInternalNames);
			_nlsNames = toArray(iNLSNames);
		}

		public PPRNLSStringArray(string[] iInternalNames) : this(iInternalNames, null, false)
		{
		}

		/// <summary>
		/// iCopy copies the arrays instead of keeping the caller's.
		/// </summary>
		public PPRNLSStringArray(string[] iInternalNames, string[] iNLSNames, bool iCopy)
		{
			_internalNames = (iCopy && iInternalNames != null) ? (string[])iInternalNames.Clone() : iInternalNames;
			_nlsNames = (iCopy && iNLSNames != null) ? (string[])iNLSNames.Clone() : iNLSNames;
			if (_internalNames == null)
				_internalNames = new string[0];
		}

		private static string[] toArray(java.util.Vector v)
		{
			if (v == null)
				return null;
			string[] a = new string[v.size()];
			v.copyInto(a);
			return a;
		}

		public virtual int getNameCount() => _internalNames.Length;

		public virtual string getInternalName(int iIndex) => _internalNames[iIndex];

		public virtual string getNLSName(CATSession iSession, int iIndex)
		{
			string nls = (_nlsNames != null && iIndex < _nlsNames.Length) ? _nlsNames[iIndex] : null;
			return (nls != null) ? nls : _internalNames[iIndex];
		}

		/// <summary>
		/// The translation of the first entry with that internal name; the name itself when none has it.
		/// </summary>
		public virtual string getNLSName(CATSession iSession, string iInternalName)
		{
			for (int i = 0; i < _internalNames.Length; i++)
				if (String.Equals(iInternalName, _internalNames[i]))
					return getNLSName(iSession, i);
			return iInternalName;
		}

		public virtual string[] getInternalNames() => _internalNames;
	}
}
