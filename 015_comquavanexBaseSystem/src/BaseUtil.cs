namespace com.quavanex.Base.Util
{
	/// <summary>
	/// Command.cs imports this namespace of the base library; no type of it is used in this part.
	/// </summary>
	internal static class NamespaceMarker
	{
	}
}
