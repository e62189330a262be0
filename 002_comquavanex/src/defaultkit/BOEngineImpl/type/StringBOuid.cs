using System;
using com.quavanex.BOInterfaces.BODataInterfaces.type;

namespace com.quavanex.defaultkit.BOEngineImpl.type
{
	/// <summary>
	/// A uid string tagged with the kind of source it names ("XML", or null); only the uid part
	/// makes its string form, so it matches a plain uid with the same text.
	/// </summary>
	public class StringBOuid : BOuid
	{
		private String type;
		private String uid;

		public StringBOuid(String _type, String _uid)
		{
			type = _type;
			uid = _uid;
		}

		public virtual void setUID(String _uid)
		{
			uid = _uid;
		}

		public virtual String getType()
		{
			return type;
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
