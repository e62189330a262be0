using System;
using com.quavanex.catjsystem;
using com.quavanex.PPRNBbase.interfaces;

namespace com.quavanex.PPRNBbase.interfaces.implementation
{
	/// <summary>
	/// An internal name and its translated name; without a translation the internal name is shown.
	/// </summary>
	public class PPRNLSString : PPRNLSStringIF
	{
		private string _internalName;
		private string _nlsName;

		public PPRNLSString(string iInternalName) : this(iInternalName, null)
		{
		}

		public PPRNLSString(string iInternalName, string iNLSName)
		{
			_internalName = iInternalName;
			_nlsName = iNLSName;
		}

		public virtual string getInternalName() => _internalName;

		public virtual string getNLSName(CATSession iSession) => (_nlsName != null) ? _nlsName : _internalName;

		public override string ToString() => _internalName;
	}
}
