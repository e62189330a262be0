using System;
using com.quavanex.catjsystem;
using com.quavanex.PPRNBbase.interfaces;

namespace com.quavanex.PPRNBbase.attributes
{
	/// <summary>
	/// Lookups in an attributes definition.
	/// </summary>
	public class PPRAttributes
	{
		/// <summary>
		/// The index of the attribute with that internal name, or -1.
		/// </summary>
		public static int getAttributeIndex(PPRAttributesDefinitionIF iDefinition, string iInternalName)
		{
			int count = (iDefinition != null) ? iDefinition.getAttributesCount() : 0;
			for (int i = 0; i < count; i++)
				if (String.Equals(iInternalName, iDefinition.getAttributeInternalName(i)))
					return i;
			return -1;
		}

		/// <summary>
		/// The translated name of iValue among the attribute's authorized values, or null when the
		/// attribute has none or iValue is not one of them.
		/// </summary>
		public static string getAttributeNlsValue(CATSession iSession, PPRAttributesDefinitionIF iDefinition, int iAttrIndex, string iValue)
		{
			PPRNLSStringArrayIF values = (iDefinition != null && iValue != null) ? iDefinition.getAttributeAuthorizedValues(iAttrIndex) : null;
			int count = (values != null) ? values.getNameCount() : 0;
			for (int i = 0; i < count; i++)
				if (iValue.Equals(values.getInternalName(i)))
					return values.getNLSName(iSession, i);
			return null;
		}
	
		/// <summary>
		/// The internal value of an authorised value shown as iValue (its NLS text), or null.
		/// </summary>
		public static string getAttributeInternalValue(CATSession iSession, PPRAttributesDefinitionIF iDefinition, int iAttrIndex, string iValue)
		{
			PPRNLSStringArrayIF values = (iDefinition != null && iValue != null) ? iDefinition.getAttributeAuthorizedValues(iAttrIndex) : null;
			int count = (values != null) ? values.getNameCount() : 0;
			for (int i = 0; i < count; i++)
				if (iValue.Equals(values.getNLSName(iSession, i)))
					return values.getInternalName(i);
			return null;
		}
	}
}
