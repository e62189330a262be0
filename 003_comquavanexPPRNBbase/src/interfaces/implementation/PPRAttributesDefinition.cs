/*
 * Keeps an ordered list of attribute definitions and answers both the attribute-definition and
 * sort interfaces by position in that list. Name and type come from the definition found by
 * getAttributeDef, giving null or -1 when that lookup yields nothing. The internal name is read
 * from the name's own internal form. Every other query returns a fixed answer for all positions:
 * no operators, authorized values, help values or default operator; values are translatable and
 * nothing is sortable.
 */
using System;

namespace com.quavanex.PPRNBbase.interfaces.implementation
{
	[com.ms.vjsharp.cor.JavaInterfaces("2;com/quavanex/PPRNBbase/interfaces/PPRAttributesDefinitionIF;com/quavanex/PPRNBbase/interfaces/PPRAttributesDefinitionSortIF;")]
	public partial class PPRAttributesDefinition: com.quavanex.PPRNBbase.interfaces.PPRAttributesDefinitionIF, 
		com.quavanex.PPRNBbase.interfaces.PPRAttributesDefinitionSortIF
	{
		/// <summary>
		/// Holds PPRAttributeDefinition objects in insertion order; position n is the nth add.
		/// </summary>
		private java.util.Vector _attributesDefinition;

		public PPRAttributesDefinition()
		{
			this._attributesDefinition = null;
			this._attributesDefinition = new java.util.Vector();
		}
		
		/// <summary>
		/// max only sets the Vector's initial capacity; adding more elements still grows the list.
		/// </summary>
		public PPRAttributesDefinition(int max)
		{
			this._attributesDefinition = null;
			this._attributesDefinition = new java.util.Vector(max);
		}
		
		public virtual void add(com.quavanex.PPRNBbase.interfaces.implementation.PPRAttributeDefinition attribute)
						=> this._attributesDefinition.addElement(attribute);

		public virtual int getAttributesCount() => this._attributesDefinition.size();
		
		public virtual com.quavanex.PPRNBbase.interfaces.PPRNLSStringIF getAttributeName(int numAttribute)
		{
			var attributeDef = this.getAttributeDef(numAttribute);
			if (attributeDef != null)
				return attributeDef.getAttributeName();
			return null;
		}

		/// <summary>
		/// Returns null whenever getAttributeName yields null, so a missing definition and a
		/// nameless one look the same here.
		/// </summary>
		public virtual String getAttributeInternalName(int numAttribute)
		{
			var internalName = this.getAttributeName(numAttribute);
			if (internalName != null)
				return internalName.getInternalName();
			return null;
		}
		
		public virtual int getAttributeType(int numAttribute)
		{
			var attributeDef = this.getAttributeDef(numAttribute);
			if (attributeDef != null)
				return attributeDef.getType();
			return -1;
		}
		
		public virtual com.quavanex.PPRNBbase.interfaces.PPRNLSStringArrayIF getAttributeOperators(int numAttribute) => null;
		
		public virtual bool isAttributeValueTranslatable(int numAttribute) => true;
		
		public virtual com.quavanex.PPRNBbase.interfaces.PPRNLSStringArrayIF getAttributeAuthorizedValues(int numAttribute) => null;
		
		public virtual com.quavanex.PPRNBbase.interfaces.PPRNLSStringArrayIF getAttributeHelpValues(int numAttribute) => null;
		
		public virtual com.quavanex.PPRNBbase.interfaces.PPRNLSStringIF getAttributeDefaultOperator(int numAttribute) => null;

		public virtual bool isAttributeValueSortable(int numAttribute) => false;

		[com.ms.vjsharp.cor.JavaFlags(4227077), com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public virtual Object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		[com.ms.vjsharp.cor.JavaFlags(4227073)]
		public override String ToString() => com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
	}
}
