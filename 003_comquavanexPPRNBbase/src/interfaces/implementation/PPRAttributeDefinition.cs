/*
 * Holds one attribute's description: its translatable name, an integer type code, and an operator
 * list that is set separately after construction. PPRAttributesDefinition.add collects these in
 * order.
 */
using System;
using com.quavanex.PPRNBbase.interfaces;

namespace com.quavanex.PPRNBbase.interfaces.implementation
{
	public class PPRAttributeDefinition
	{
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public PPRNLSStringIF _attributeName;

		[com.ms.vjsharp.cor.JavaFlags(0)]
		public int _type;

		[com.ms.vjsharp.cor.JavaFlags(0)]
		public PPRNLSStringArrayIF _operators;

		/// <summary>
		/// The operator list starts null and stays null until setOperators is called.
		/// </summary>
		public PPRAttributeDefinition(PPRNLSStringIF iAttribute, int iType)
		{
			this._attributeName = null;
			this._type = 0;
			this._operators = null;
			this._attributeName = iAttribute;
			this._type = iType;
		}
		
		public virtual PPRNLSStringIF getAttributeName() => this._attributeName;
		
		public virtual int getType() => this._type;
		
		public virtual void setOperators(PPRNLSStringArrayIF iOperators) => this._operators = iOperators;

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
