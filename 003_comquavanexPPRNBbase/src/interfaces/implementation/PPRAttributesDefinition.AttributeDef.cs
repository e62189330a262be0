namespace com.quavanex.PPRNBbase.interfaces.implementation
{
	public partial class PPRAttributesDefinition
	{
		/// <summary>
		/// The definition at that index, or null when the index is out of range.
		/// </summary>
		public virtual com.quavanex.PPRNBbase.interfaces.implementation.PPRAttributeDefinition getAttributeDef(int numAttribute)
		{
			if (numAttribute < 0 || numAttribute >= this._attributesDefinition.size())
				return null;
			return (com.quavanex.PPRNBbase.interfaces.implementation.PPRAttributeDefinition) this._attributesDefinition.elementAt(numAttribute);
		}
	}
}
