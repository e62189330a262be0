using System;
using com.quavanex.BOInterfaces.BODataInterfaces.type;

namespace com.quavanex.defaultkit.BOEngineImpl.type
{
	/// <summary>
	/// A uid given as a string; without one, a new unique uid is made.
	/// </summary>
	public class DefaultBOuid : BOuid
	{
		private String uid;

		public DefaultBOuid()
		{
			uid = System.Guid.NewGuid().ToString();
		}

		public DefaultBOuid(String _uid)
		{
			uid = _uid;
		}

		public virtual String getAsString()
		{
			return uid;
		}

		public override String ToString()
		{
			return uid;
		}
	}
}
