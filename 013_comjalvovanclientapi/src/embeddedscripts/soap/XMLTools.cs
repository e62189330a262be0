/*
 * Small DOM helpers that pick one child of a node by node type or by element name. Each helper
 * scans the children in document order and returns the first match, or null when there is none or
 * the node has no child list.
 */
using System;


namespace com.jalvovan.client.api.embeddedscripts.soap
{
	/// <summary>
	/// Title: XMLTools
	/// Description: XML helper class.
	/// </summary>
	public class XMLTools
	{
		
		public static org.w3c.dom.Node getElementOnlyChild(org.w3c.dom.Node node)
		{
			return getTypedOnlyChild(node, org.w3c.dom.Node.ELEMENT_NODE);
		}
		
		public static org.w3c.dom.Node getTextOnlyChild(org.w3c.dom.Node node)
		{
			return getTypedOnlyChild(node, org.w3c.dom.Node.TEXT_NODE);
		}
		
		/// <summary>
		/// The name match is exact and case-sensitive against getNodeName, so a prefixed element
		/// such as SOAP-ENV:Body matches only when the prefix is given.
		/// </summary>
		public static org.w3c.dom.Node getOnlyChildByName(org.w3c.dom.Node node, System.String name)
		{
			org.w3c.dom.NodeList children = node.getChildNodes();
			org.w3c.dom.Node aChild = null;
			short nodeType;
			
			int length = children == null?0:children.getLength();
			for (int i = 0; i < length; i++)
			{
				aChild = children.item(i);
				nodeType = aChild.getNodeType();
				
				System.String nodeName = aChild.getNodeName();
				
				if (nodeType == org.w3c.dom.Node.ELEMENT_NODE && System.String.Compare(name, nodeName) == 0)
					return aChild;
			}
			return null;
		}
		
		/// <summary>
		/// Returns the text of the first text child, so an element holding a child element and then
		/// x gives x; an empty element gives null.
		/// </summary>
		public static System.String getValidValue(org.w3c.dom.Node node)
		{
			org.w3c.dom.Node child = getTextOnlyChild(node);
			if (child != null)
				return child.getNodeValue();
			return null;
		}
		
		private static org.w3c.dom.Node getTypedOnlyChild(org.w3c.dom.Node node, short typeOfNode)
		{
			org.w3c.dom.NodeList children = node.getChildNodes();
			org.w3c.dom.Node aChild = null;
			short nodeType;
			
			int length = children == null?0:children.getLength();
			for (int i = 0; i < length; i++)
			{
				aChild = children.item(i);
				nodeType = aChild.getNodeType();
				
				if (nodeType == typeOfNode)
					return aChild;
			}
			return null;
		}
	}
}
