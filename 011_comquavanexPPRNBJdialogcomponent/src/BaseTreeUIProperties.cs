using com.quavanex.catjsystem;

namespace com.quavanex.PPRNBJdialog
{
	/// <summary>
	/// The base tree's UI properties (resources/uiproperties/BaseTreeUIProperties.xml): its RootList of root UIDs.
	/// </summary>
	public class BaseTreeUIProperties
	{
		/// <summary>Reads the base tree's properties again and gives them (a UIProperties).</summary>
		public static object updateBaseTreeUIProperties()
		{
			return new UIProperties(CATSession.getCurrentSession(), "BaseTreeUIProperties");
		}
	}
}
