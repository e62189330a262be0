using com.quavanex.PPRNBbase.utils;

namespace com.quavanex.PPRNBbase.uid
{
public partial class PortalUID
{
// --------------------------------------------------------------------------
//  Renvoi le type physique associé au PortalUID : the stored type decoded, with
//  the '*' that getPortalUID put in place of each '.' turned back.
// --------------------------------------------------------------------------
	public virtual string getType()
	{
		return (_type == null) ? "" : EncodeDecodeString.decode(_type).Replace('*', '.');
	}
}
}
