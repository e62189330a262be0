/*
 * Query context that holds one root PortalUID and maps it to XML through a single "Root" attribute
 * using getRoot and setRoot. Reading from a string or from XML goes through setRoot. setRoot
 * converts the text to a PortalUID and, when conversion fails, builds a fixed-form UID from the
 * raw text instead.
 */
using System;

namespace com.quavanex.PPRNBbase.query
{
	public class PPRCriteriaContext: com.quavanex.PPRNBbase.utils.PPRXmlBase
	{
		private com.quavanex.PPRNBbase.uid.PortalUID _root;

		/// <summary>
		/// This constructor leaves the root null, so getRoot, getRootLabel and getRootId need a
		/// setRoot call first.
		/// </summary>
		public PPRCriteriaContext(com.quavanex.catjsystem.catjsyxmlapp.ICATXml parent): base(parent) => this._root = null;
		
		public PPRCriteriaContext(string root)
		{
			this._root = null;
			this.setRoot(root);
		}
		
		public PPRCriteriaContext(com.quavanex.PPRNBbase.uid.PortalUID root)
		{
			this._root = null;
			this._root = root;
		}
		
		public virtual String getRoot() => this._root.ToString();
		
		/// <summary>
		/// The label comes from the "Nickname" parameter whenever the root yields a parameter
		/// table. If the table exists without that key the label is null; the ID is used only when
		/// there is no table.
		/// </summary>
		public virtual String getRootLabel()
		{
			string label = null;
			java.util.Hashtable isoProps = this._root.extractParameters();
			if (isoProps != null)
				label = ((String) isoProps.@get("Nickname"));
			else
				label = this._root.getID();
			return label;
		}
		
		public virtual String getRootId() => this._root.getID();
		
		public virtual com.quavanex.PPRNBbase.uid.PortalUID getPortalUID() => this._root;
		
		public virtual void setRoot(string root)
		{
			this._root = PPRNBbase.uid.PortalUIDServices.convertToUID(root);
			if (this._root == null)
			{
				java.lang.System.err.println("For older compatibility !!!");
				this._root = com.quavanex.PPRNBbase.uid.PortalUID.getPortalUID("RemoteFile", "default", root, "DIRECTORY");
			}
		}
		
		public new static void contributeToXmlApplication(com.quavanex.catjsystem.catjsyxmlapp.CATXmlElement element)
		{
			com.quavanex.PPRNBbase.utils.PPRXmlBase.contributeToXmlApplication(element);
			element.addAttribute("Root", "getRoot", "setRoot", true);
		}
		
		public override Object getObject() => this;
		
		public override String ToString()
		{
			var sb = new java.lang.StringBuffer("(");
			sb.append(this._root);
			sb.append(")");
			return sb.ToString();
		}
		
		[com.ms.vjsharp.cor.JavaFlags(12)]
		public static PPRCriteriaContext readCriteriaContext(com.quavanex.catjsystem.CATXMLNode datas)
		{
			string root = datas.getAttr("Root", "");
			return new PPRCriteriaContext(root);
		}
	}
}
