/*
 * Query filter that pairs an attribute name with an operand. It is saved to XML as "AttributeName"
 * and "Operand" and read back by readCriteriaFilter, which uses empty strings for missing
 * attributes. A nested comparator orders filters by attribute name, then by operand, using the
 * default-locale Collator.
 */
using System;

namespace com.quavanex.PPRNBbase.query
{
	public class PPRCriteriaFilter: com.quavanex.PPRNBbase.utils.PPRXmlBase
	{
		private string _attributeName;
		
		private string _operand;

		/// <summary>
		/// Both fields stay null here until the setters are called.
		/// </summary>
		public PPRCriteriaFilter(com.quavanex.catjsystem.catjsyxmlapp.ICATXml parent): base(parent)
		{
		}
		
		public PPRCriteriaFilter(string attributeName, string operand)
		{
			this._attributeName = attributeName;
			this._operand = operand;
		}
		
		public virtual String getAttributeName() => this._attributeName;

		public virtual String getOperand() => this._operand;

		public virtual void setAttributeName(string attributeName) => this._attributeName = attributeName;

		public virtual void setOperand(string operand) => this._operand = operand;
		
		/// <summary>
		/// Each call returns a new comparator object.
		/// </summary>
		public static com.quavanex.catjsystem.CATIComparator getFilterComparator() => new PPRCriteriaFilter.PPRCriteriaFilterComparator();
		
		public new static void contributeToXmlApplication(com.quavanex.catjsystem.catjsyxmlapp.CATXmlElement element)
		{
			com.quavanex.PPRNBbase.utils.PPRXmlBase.contributeToXmlApplication(element);
			element.addAttribute("AttributeName", "getAttributeName", "setAttributeName", true);
			element.addAttribute("Operand", "getOperand", "setOperand", true);
		}
		
		public override Object getObject() => this;
		
		/// <summary>
		/// The word "like" is fixed text; for name "Owner" and operand "A*" this gives "(Owner like
		/// A*)".
		/// </summary>
		public override String ToString()
		{
			var sb = new java.lang.StringBuffer("(");
			sb.append(this._attributeName).append(" like ").append(this._operand);
			sb.append(")");
			return sb.ToString();
		}
		
		[com.ms.vjsharp.cor.JavaFlags(12)]
		public static PPRCriteriaFilter readCriteriaFilter(com.quavanex.catjsystem.CATXMLNode datas)
		{
			string attribute = datas.getAttr("AttributeName", "");
			string selection = datas.getAttr("Operand", "");
			return new PPRCriteriaFilter(attribute, selection);
		}

		[com.ms.vjsharp.cor.JavaFlags(42), com.ms.vjsharp.cor.JavaInterfaces("1;com/quavanex/catjsystem/CATIComparator;")]
		private class PPRCriteriaFilterComparator: com.quavanex.catjsystem.CATIComparator
		{
			private java.text.Collator _collator;

			public PPRCriteriaFilterComparator()
			{
				this._collator = null;
				this._collator = java.text.Collator.getInstance();
			}

			/// <summary>
			/// Both arguments must be PPRCriteriaFilter instances or the casts throw. When the
			/// names are equal, say both "Name", the operands decide: "b" against "a" gives a
			/// positive result, so the first filter sorts after the second.
			/// </summary>
			public virtual int compare(Object arg0, Object arg1)
			{
				var value1 = ((PPRCriteriaFilter) arg0);
				var value2 = ((PPRCriteriaFilter) arg1);
				int result = this._collator.compare(value1.getAttributeName(), value2.getAttributeName());
				if (result == 0)
					result = this._collator.compare(value1.getOperand(), value2.getOperand());
				return result;
			}

			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), com.ms.vjsharp.cor.JavaFlags(4227077)]
			public virtual Object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			public override String ToString() => com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}
