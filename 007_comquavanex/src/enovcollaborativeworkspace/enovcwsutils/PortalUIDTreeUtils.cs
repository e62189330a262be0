namespace com.quavanex
{
	namespace enovcollaborativeworkspace
	{
		namespace enovcwsutils
		{
			using com.quavanex.PPRNBbase.uid;

			/// <summary> Helpers for the UIDs of objects shown in a workspace tree.
			/// </summary>
			public class PortalUIDTreeUtils
			{
				/// <summary> The real object's UID: the UID without the parameters the tree adds.
				/// </summary>
				public static PortalUID extractRealPUID(PortalUID iUid)
				{
					return PortalUID.getPortalUID(iUid.toStringWithoutParameters());
				}
			}
			//End of class PortalUIDTreeUtils
		}
	}
	//End of package enovcwsutils;
}
