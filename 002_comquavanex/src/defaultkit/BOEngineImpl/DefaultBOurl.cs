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
		
		/// <summary>
		/// The URL with its %xx escapes and '+' decoded as a form-encoded value; null stays null.
		/// </summary>
		public System.String getDecodeURL()
		{
			if (bo_url == null)
				return null;
			return System.Net.WebUtility.UrlDecode(bo_url);
		}
		
		public override System.String ToString()
		{
			// The string form of the object is the decoded URL, not the raw bo_url field.
			return getDecodeURL();
		}
	}
}
