/*
 * Sort criterion made of one attribute name and a direction flag that defaults to ascending,
 * mapped to XML as "AttributeName" and "Ascending". ToString renders it as, for example, "(Name
 * asc)" or "(Name desc)".
 */
using System;

namespace com.quavanex.PPRNBbase.query
{
	public class PPRCriteriaSort: com.quavanex.PPRNBbase.utils.PPRXmlBase
	{
		private string _attributeName;
		
		private bool _ascending;
		
		public PPRCriteriaSort(com.quavanex.catjsystem.catjsyxmlapp.ICATXml parent): base(parent)
		{
			this._attributeName = null;
			this._ascending = true;
		}
		
		public PPRCriteriaSort(string attributeName, bool ascending)
		{
			this._attributeName = null;
			this._ascending = true;
			this._attributeName = attributeName;
			this._ascending = ascending;
		}
		
		public virtual String getAttributeName()  => this._attributeName;
		
		public virtual bool getAscending() => this._ascending;
		
		public virtual void setAttributeName(string attributeName) => this._attributeName = attributeName;
		
		public virtual void setAscending(bool ascending) => this._ascending = ascending;
		
		/// <summary>
		/// Registers both properties after the base's own registration, pairing each XML name with
		/// the names of its getter and setter methods.
		/// </summary>
		public new static void contributeToXmlApplication(com.quavanex.catjsystem.catjsyxmlapp.CATXmlElement element)
		{
			com.quavanex.PPRNBbase.utils.PPRXmlBase.contributeToXmlApplication(element);
			element.addAttribute("AttributeName", "getAttributeName", "setAttributeName", true);
			element.addAttribute("Ascending", "getAscending", "setAscending", true);
		}
		
		public override Object getObject() => this;
		
		public override String ToString()
		{
			var sb = new java.lang.StringBuffer("(");
			sb.append(this._attributeName);
			sb.append(" " + ((this._ascending == false) ? "desc" : "asc"));
			sb.append(")");
			return sb.ToString();
		}
		
		[com.ms.vjsharp.cor.JavaFlags(12)]
		public static PPRCriteriaSort readCriteriaSort(com.quavanex.catjsystem.CATXMLNode datas)
		{
			string attribute = datas.getAttr("AttributeName", "");
			// A missing "Ascending" attribute defaults to "true". java.lang.Boolean parses only
			// "true", in any letter case, as true, so other text such as "yes" gives a descending
			// sort.
			string val = datas.getAttr("Ascending", "true");
			bool status = new java.lang.Boolean(val).booleanValue();
			return new PPRCriteriaSort(attribute, status);
		}
	}
}
