using System;

namespace com.quavanex.defaultkit.BOEngineImpl
{
	public sealed partial class DefaultBOurl
	{
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public System.String bo_url;
		public DefaultBOurl(System.String _url)
		{
			bo_url = null;
			bo_url = _url;
		}
		
		public override System.String ToString()
		{
			// The string form of the object is the decoded URL, not the raw bo_url field.
			return getDecodeURL();
		}
	}
}
