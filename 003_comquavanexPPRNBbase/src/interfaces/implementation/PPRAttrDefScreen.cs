/*
 * Presents a filtered view of another attribute definition set: the primary set's attributes minus
 * any whose internal name appears in a removal set. The constructor works out which primary
 * positions survive and stores them in ascending order. Every accessor then maps its position
 * through that array into the primary set. Removing [b, x] from primary names [a, b, c, d] leaves
 * indices [0, 2, 3], so position 1 here reads primary attribute 2.
 */
using System;

namespace com.quavanex.PPRNBbase.interfaces.implementation
{
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/quavanex/PPRNBbase/interfaces/PPRAttributesDefinitionIF;")]
	public class PPRAttrDefScreen: PPRAttributesDefinitionIF
	{
		/// <summary>
		/// Surviving primary positions in ascending order; its length is this view's attribute
		/// count.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public int[] _primaryIndices;
		
		/// <summary>
		/// The set that every accessor reads through; the view holds no attribute data of its own.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public PPRAttributesDefinitionIF _primaryAttrs;

		/// <summary>
		/// iPrimaryAttrs must not be null; iRemoveAttrs may be null, in which case nothing is
		/// removed and every distinct name is kept.
		/// </summary>
		public PPRAttrDefScreen(PPRAttributesDefinitionIF iPrimaryAttrs, PPRAttributesDefinitionIF iRemoveAttrs)
		{
			this._primaryIndices = null;
			this._primaryAttrs = null;
			this._primaryAttrs = iPrimaryAttrs;
			var tmp = new java.util.Hashtable();
			int max = iPrimaryAttrs.getAttributesCount();
			var nbIndices = new bool[max];
			for (int i = 0; i < max; i++)
			{
				// Keys are internal names, so if two primary attributes share one, the later index
				// overwrites the earlier and only the later survives.
				tmp.put(iPrimaryAttrs.getAttributeInternalName(i), new java.lang.Integer(i));
				nbIndices[i] = false;
			}
			max = iRemoveAttrs != null ? iRemoveAttrs.getAttributesCount() : 0;
			for (int i = 0; i < max; i++)
				tmp.remove(iRemoveAttrs.getAttributeInternalName(i));
			// Hashtable enumeration order is arbitrary, so survivors are first flagged in the bool
			// array and then collected by ascending index.
			var v = tmp.elements();
			int num = 0;
			while (v.hasMoreElements())
			{
				var ival = (java.lang.Integer) v.nextElement();
				nbIndices[ival.intValue()] = true;
			}
			this._primaryIndices = new int[tmp.size()];
			for (int i = 0; i < nbIndices.Length; i++)
			{
				if (nbIndices[i])
					this._primaryIndices[num++] = i;
			}
		}
		
		public virtual int getAttributesCount() => this._primaryIndices.Length;
		
		public virtual com.quavanex.PPRNBbase.interfaces.PPRNLSStringIF getAttributeName(int numAttribute) => this._primaryAttrs.getAttributeName(this._primaryIndices[numAttribute]);

		public virtual String getAttributeInternalName(int numAttribute) => this._primaryAttrs.getAttributeInternalName(this._primaryIndices[numAttribute]);
		
		public virtual int getAttributeType(int numAttribute) => this._primaryAttrs.getAttributeType(this._primaryIndices[numAttribute]);
		
		public virtual com.quavanex.PPRNBbase.interfaces.PPRNLSStringArrayIF getAttributeOperators(int numAttribute) => this._primaryAttrs.getAttributeOperators(this._primaryIndices[numAttribute]);
		
		public virtual bool isAttributeValueTranslatable(int numAttribute) => this._primaryAttrs.isAttributeValueTranslatable(this._primaryIndices[numAttribute]);
		
		public virtual com.quavanex.PPRNBbase.interfaces.PPRNLSStringArrayIF getAttributeAuthorizedValues(int numAttribute) => this._primaryAttrs.getAttributeAuthorizedValues(this._primaryIndices[numAttribute]);
		
		public virtual com.quavanex.PPRNBbase.interfaces.PPRNLSStringArrayIF getAttributeHelpValues(int numAttribute) => this._primaryAttrs.getAttributeHelpValues(this._primaryIndices[numAttribute]);
		
		public virtual com.quavanex.PPRNBbase.interfaces.PPRNLSStringIF getAttributeDefaultOperator(int numAttribute) => this._primaryAttrs.getAttributeDefaultOperator(this._primaryIndices[numAttribute]);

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
