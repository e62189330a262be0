using System;
using com.quavanex.catjsystem;
using com.quavanex.catjsystem.catjsyxmlapp;

namespace com.quavanex.defaultkit.BOEngineImpl.util
{
	/// <summary>
	/// Reading helpers over the XML descriptions; a null node gives null.
	/// </summary>
	public class XMLManipulator
	{
		public static String getAttributeValue(CATXMLNode node, String name)
		{
			if (node == null)
				return null;
			return ((CATXmlDefaultNode) node).getAttributeValue(name);
		}

		/// <summary>The first child with that tag, or null.</summary>
		public static CATXMLNode getChildNode(CATXMLNode node, String tag)
		{
			if (node == null)
				return null;
			java.util.Enumeration children = ((CATXmlDefaultNode) node).getChildren();
			while (children.hasMoreElements())
			{
				CATXMLNode child = (CATXMLNode) children.nextElement();
				if (((CATXmlDefaultNode) child).getTag().Equals(tag))
					return child;
			}
			return null;
		}

		/// <summary>The first node below this one (depth first) whose ObjectUID is that uid, or null.</summary>
		public static CATXMLNode getStepByObjectUID(CATXMLNode node, String objectUID)
		{
			if (node == null)
				return null;
			java.util.Enumeration children = ((CATXmlDefaultNode) node).getChildren();
			while (children.hasMoreElements())
			{
				CATXMLNode child = (CATXMLNode) children.nextElement();
				if (objectUID.Equals(getAttributeValue(child, "ObjectUID")))
					return child;
				CATXMLNode found = getStepByObjectUID(child, objectUID);
				if (found != null)
					return found;
			}
			return null;
		}

		/// <summary>The children with that tag, in order (an empty array when there is none).</summary>
		public static CATXMLNode[] getElements(CATXMLNode node, String tag)
		{
			if (node == null)
				return null;
			java.util.Vector found = new java.util.Vector();
			java.util.Enumeration children = ((CATXmlDefaultNode) node).getChildren();
			while (children.hasMoreElements())
			{
				CATXMLNode child = (CATXMLNode) children.nextElement();
				if (((CATXmlDefaultNode) child).getTag().Equals(tag))
					found.addElement(child);
			}
			CATXMLNode[] elements = new CATXMLNode[found.size()];
			for (int i = 0; i < elements.Length; i++)
				elements[i] = (CATXMLNode) found.elementAt(i);
			return elements;
		}
	}
}
