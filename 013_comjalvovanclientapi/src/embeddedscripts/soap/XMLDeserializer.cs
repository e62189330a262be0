using System;
using com.quavanex.pprgenericws.pprreplica;

namespace com.jalvovan.client.api.embeddedscripts.soap
{
	/// <summary>
	/// Title: XMLDeserializer
	/// Description: Deserializer - convert XML to Java objects.
	/// </summary>
    public partial class XMLDeserializer
	{
		private static com.quavanex.catjsystem.catjsymonitor.CATIMonitor _trace = com.quavanex.catjsystem.catjsymonitor.CATMonitorServices.createTrace("JalvoVan/EmbeddedScripts");
		
		public XMLDeserializer()
		{
		}
		
		/// <summary>
		/// The 'deserializeResponse' method deserializes a string that represent a 
		/// primitive java type into that type's instance.<b>
		/// Supported primitive types:<br>
		/// - Boolean.<br>
		/// - Byte.<br>
		/// - Float.<br>
		/// - Double.<br>
		/// - Integer.<br>
		/// - Short.<b>
		/// Supported SOF types:<br>
		/// - Date.<br>
		/// - URL.<br>
		///  - RecordList.
		/// </summary>
		public virtual System.Object deserializeResponse(org.w3c.dom.Node node)
		{
			XMLDeserializer _this = this;
			if (node != null)
			{
				
				org.w3c.dom.NodeList response_nodes = null;
				response_nodes = ((org.w3c.dom.Element) node).getElementsByTagName(com.jalvovan.client.api.embeddedscripts.soap.SOAPConstants.NS_PRE_SMLETS + ":" + "ExecuteResponse");
				
				org.w3c.dom.Node response_node;
				if (response_nodes.getLength() > 0)
					response_node = response_nodes.item(0).getFirstChild();
				else
					response_node = node.getFirstChild();
				
				// The first child must not be null; an empty node fails here.
				org.w3c.dom.NamedNodeMap atts = response_node.getAttributes();
				
				if (atts != null)
				{
					org.w3c.dom.Node type = atts.getNamedItem(com.jalvovan.client.api.embeddedscripts.soap.SOAPConstants.NS_PRE_SCHEMA_XSI + ":type");

					if (type != null)
					{
						System.String typeValue = type.getNodeValue().ToLower();
						// Types are matched by substring on the lowercased xsi:type, so the order
						// of the tests matters. "int" is tested before "short" and "unsignedshort"
						// is caught by the int branch, and "unsignedbyte" becomes a Short before
						// the byte test is reached.
						if (typeValue.IndexOf("string") != - 1)
						{
							// An empty string element has no text child and yields the empty
							// string rather than null.
							org.w3c.dom.Node textNode = XMLTools.getTextOnlyChild(response_node);

							if (textNode == null)
								return System.String.Empty;
							return textNode.getNodeValue();
						}
						
						else if (typeValue.IndexOf("boolean") != - 1)
							return _this.parseBoolean(response_node);
						
						else if (typeValue.IndexOf("float") != - 1)
							return _this.parseFloat(response_node);
						
						else if (typeValue.IndexOf("double") != - 1)
							return _this.parseDouble(response_node);
						
						else if (typeValue.IndexOf("int") != - 1 || typeValue.IndexOf("unsignedshort") != - 1)
							return _this.parseInteger(response_node);
						
						else if (typeValue.IndexOf("short") != - 1 || typeValue.IndexOf("unsignedbyte") != - 1)
							return _this.parseShort(response_node);
						
						else if (typeValue.IndexOf("byte") != - 1)
							return _this.parseByte(response_node);
						
						else if (System.String.Compare(typeValue, "xsd:date") == 0)
						{
							System.String dateValue = XMLTools.getValidValue(response_node);
							if (dateValue == null)
								return null;
							java.util.Date date = (java.util.Date) _this.parseDate(dateValue);
							if (date == null)
								return null;
							return new java.sql.Date(date.getTime());
						}
						
						else if (System.String.Compare(typeValue, "xsd:time") == 0)
						{
							System.String timeValue = XMLTools.getValidValue(response_node);
							if (timeValue == null)
								return null;
							java.util.Date time = (java.util.Date) _this.parseDate(timeValue);
							if (time == null)
								return null;
							return new java.sql.Time(time.getTime());
						}
						
						else if (System.String.Compare(typeValue, "xsd:datetime") == 0)
						{
							System.String dateTimeValue = XMLTools.getValidValue(response_node);
							if (dateTimeValue == null)
								return null;
							java.util.Date dateTime = (java.util.Date) _this.parseDate(dateTimeValue);
							if (dateTime == null)
								return null;
							return new java.sql.Timestamp(dateTime.getTime());
						}
						
						if (System.String.Compare(typeValue, "sof:url") == 0)
							return _this.parseURL(response_node);
						
						else if (typeValue.IndexOf("sof:recordlist") != - 1)
							// ret val is the parent node of the records
							return _this.parseRecordListAsReplica(node);
						
						else if (string.Compare(typeValue, "ixf:xml") == 0)
							return _this.parseNodeList(response_node);
						else
							return _this.parseNodeList(response_node);
					}
					// Without xsi:type, only an xsi:nil attribute (the 2001 schema's null marker)
					// gives null. Any other attribute set is treated as a parse fault.
					type = atts.getNamedItem(com.jalvovan.client.api.embeddedscripts.soap.SOAPConstants.NS_PRE_SCHEMA_XSI + ":nil");
					if (type != null)
						return null;
					
					throw new com.jalvovan.client.api.embeddedscripts.soap.SOAPException("EmbeddedScripts SOAP module - General Parse fault.");
				}
			}
			return null;
		}
		
		
		
		/// <summary>
		/// Gets an empty string for a given java type.
		/// </summary>
		/// <param name="type">The java type to get the empty string of.</param>
		/// <returns>An empty string for a given java type.</returns>
		public virtual System.String getEmptyStringForClass(java.lang.Class type)
		{
			// Integer and Short map to "0" and Double to "0.0". Every other type, including Float,
			// maps to the empty string.
			if (type == java.lang.Class.FromType(typeof(java.lang.Integer)) || type == java.lang.Class.FromType(typeof(java.lang.Short)))
				return "0";
			if (type == java.lang.Class.FromType(typeof(java.lang.Double)))
				return "0.0";
			return new System.String("".ToCharArray());
		}
		
		/// <summary>
		/// Gets an empty string for a given java type.
		/// </summary>
		/// <param name="attrType">The attribute type to get the empty string of.</param>
		/// <returns>An empty string for a given java type.</returns>
		public virtual System.String getEmptyStringForAttributeType(AttributeType attrType)
		{
			// Uses the same mapping as getEmptyStringForClass, keyed by AttributeType.
			if (attrType == AttributeType.Integer || attrType == AttributeType.Short)
				return "0";
			if (attrType == AttributeType.Double)
				return "0.0";
			return new System.String("".ToCharArray());
		}
		
		/// <summary>
		/// The 'parseBoolean' method deserializes a string that represent a java object
		/// 'Boolean'.
		/// </summary>
		/// <returns>The java instance.</returns>
		private System.Object parseBoolean(org.w3c.dom.Node node)
		{
			XMLDeserializer _this = this;
			// Only "1" and "true" in any case give true; any other text, including "yes", gives
			// false.
			System.String value_Renamed = (System.String) _this.getStringFromNode(node).ToLower();
			if (value_Renamed.Equals("1") || value_Renamed.Equals("true"))
				return new java.lang.Boolean(true);
			else
				return new java.lang.Boolean(false);
		}
		
		/// <summary>
		/// The 'parseByte' method deserializes a string that represent a java object
		/// 'Byte'.
		/// </summary>
		/// <returns>The deserialized java instance.</returns>
		private System.Object parseByte(org.w3c.dom.Node node)
		{
			XMLDeserializer _this = this;
			// The Byte, Float, Double, Integer and Short parsers throw on text outside the type's
			// range or format.
			return new java.lang.Byte(_this.getStringFromNode(node));
		}
		
		/// <summary>
		/// The 'parseFloat' method deserializes a string that represent a java object
		/// 'Float'.
		/// </summary>
		/// <returns>The deserialized java instance.</returns>
		private System.Object parseFloat(org.w3c.dom.Node node)
		{
			XMLDeserializer _this = this;
			return new java.lang.Float(_this.getStringFromNode(node));
		}
		
		/// <summary>
		/// The 'parseDouble' method deserializes a string that represent a java object
		/// 'Double'.
		/// </summary>
		/// <returns>The deserialized java instance.</returns>
		private System.Object parseDouble(org.w3c.dom.Node node)
		{
			XMLDeserializer _this = this;
			return new java.lang.Double(_this.getStringFromNode(node));
		}
		
		/// <summary>
		/// The 'parseInteger' method deserializes a string that represent a java object
		/// 'Integer'.
		/// </summary>
		/// <returns>The deserialized java instance.</returns>
		private System.Object parseInteger(org.w3c.dom.Node node)
		{
			XMLDeserializer _this = this;
			return new java.lang.Integer(_this.getStringFromNode(node));
		}
		
		/// <summary>
		///  The 'parseShort' method deserializes a string that represent a java object
		/// 'Short'.
		/// </summary>
		/// <returns>The deserialized java instance.</returns>
		private System.Object parseShort(org.w3c.dom.Node node)
		{
			XMLDeserializer _this = this;
			return new java.lang.Short(_this.getStringFromNode(node));
		}
		
		/// <summary>
		/// The 'parseString' method deserializes a DOM node that represents a java String instance into
		/// a String.
		/// </summary>
		/// <returns>The deserialized string.</returns>
		private System.Object parseString(org.w3c.dom.Node node)
		{
			XMLDeserializer _this = this;
			return _this.getStringFromNode(node);
		}
		
		/// <summary>
		/// The text of a node; the empty string when it has none.
		/// </summary>
		private System.String getStringFromNode(org.w3c.dom.Node node)
		{
			System.String value_Renamed = XMLTools.getValidValue(node);
			if (value_Renamed == null)
				return "";
			return value_Renamed;
		}
		
		/// <summary>
		/// The 'parseDate' method deserializes an ISO 8601 date, time or timestamp into a
		/// java.util.Date; null when the text is none of these.
		/// </summary>
		private System.Object parseDate(System.String value_Renamed)
		{
			try
			{
				if (DateTimeUtils.isISO8601DateTimeString(value_Renamed))
					return DateTimeUtils.ISO8601StringToTimeStamp(value_Renamed);
				if (DateTimeUtils.isISO8601TimeString(value_Renamed))
					return DateTimeUtils.ISO8601StringToTime(value_Renamed);
				if (DateTimeUtils.isISO8601DateString(value_Renamed))
					return DateTimeUtils.ISO8601StringToDate(value_Renamed);
			}
			catch (java.lang.Exception e)
			{
				if (_trace.isTracing(0x00000001))
					_trace.traceText("parseDate(" + value_Renamed + ") : " + e);
			}
			return null;
		}
		
		/// <summary>
		/// The 'parseURL' method deserializes a SOF URL (its 'Url' and 'Caption' children).
		/// </summary>
		private System.Object parseURL(org.w3c.dom.Node node)
		{
			org.w3c.dom.Node url = XMLTools.getOnlyChildByName(node, "Url");
			org.w3c.dom.Node caption = XMLTools.getOnlyChildByName(node, "Caption");
			return new com.jalvovan.client.api.URL(url == null ? null : XMLTools.getValidValue(url), caption == null ? "" : getStringFromNode(caption));
		}
		
		/// <summary>
		/// The 'parseNodeList' method returns the XML content of the result element as a node list.
		/// </summary>
		private System.Object parseNodeList(org.w3c.dom.Node node)
		{
			return node.getChildNodes();
		}
		
		/// <summary>
		/// The 'parseRecordListAsReplica' method deserializes a SOF record list into a mutable
		/// record list: 'Columns' holds a 'Column' per column (attributes Name and Type, an xsi
		/// type), and each 'Record' holds a 'Field' per column whose child is the typed value.
		/// </summary>
		/// <param name="parent">The parent of the result element (or of the ExecuteResponse).</param>
		private System.Object parseRecordListAsReplica(org.w3c.dom.Node parent)
		{
			XMLDeserializer _this = this;
			org.w3c.dom.NodeList response_nodes = ((org.w3c.dom.Element) parent).getElementsByTagName(SOAPConstants.NS_PRE_SMLETS + ":" + "ExecuteResponse");
			if (response_nodes.getLength() > 0)
				parent = response_nodes.item(0);
			org.w3c.dom.Node listNode = XMLTools.getElementOnlyChild(parent);
			
			com.jalvovan.client.api.recordlist.MutableColumns columns = new com.jalvovan.client.api.recordlist.MutableColumns();
			org.w3c.dom.Node columnsNode = XMLTools.getOnlyChildByName(listNode, "Columns");
			org.w3c.dom.NodeList columnNodes = columnsNode == null ? null : columnsNode.getChildNodes();
			for (int i = 0; columnNodes != null && i < columnNodes.getLength(); i++)
			{
				if (columnNodes.item(i).getNodeType() != 1)
					continue;
				org.w3c.dom.Element column = (org.w3c.dom.Element) columnNodes.item(i);
				columns.addColumn(column.getAttribute("Name"), _this.getClassForType(column.getAttribute("Type")));
			}
			
			com.jalvovan.client.api.recordlist.MutableRecordList recordList = new com.jalvovan.client.api.recordlist.MutableRecordList(columns);
			org.w3c.dom.NodeList children = listNode.getChildNodes();
			for (int i = 0; i < children.getLength(); i++)
			{
				if (children.item(i).getNodeType() != 1 || System.String.Compare(children.item(i).getNodeName(), "Record") != 0)
					continue;
				com.jalvovan.client.api.recordlist.IMutableRecord record = recordList.addRecord();
				org.w3c.dom.NodeList fields = children.item(i).getChildNodes();
				int index = 0;
				for (int j = 0; j < fields.getLength(); j++)
				{
					if (fields.item(j).getNodeType() != 1)
						continue;
					record.setValue(index++, _this.deserializeResponse(fields.item(j)));
				}
			}
			return recordList;
		}
		
		/// <summary>
		/// The Java class of the values of an xsi type, as deserializeResponse gives them.
		/// </summary>
		private java.lang.Class getClassForType(System.String typeValue)
		{
			typeValue = typeValue.ToLower();
			if (typeValue.IndexOf("boolean") != - 1)
				return java.lang.Class.FromType(typeof(java.lang.Boolean));
			if (typeValue.IndexOf("float") != - 1)
				return java.lang.Class.FromType(typeof(java.lang.Float));
			if (typeValue.IndexOf("double") != - 1)
				return java.lang.Class.FromType(typeof(java.lang.Double));
			if (typeValue.IndexOf("int") != - 1)
				return java.lang.Class.FromType(typeof(java.lang.Integer));
			if (typeValue.IndexOf("short") != - 1)
				return java.lang.Class.FromType(typeof(java.lang.Short));
			if (typeValue.IndexOf("byte") != - 1)
				return java.lang.Class.FromType(typeof(java.lang.Byte));
			if (typeValue.IndexOf("date") != - 1 || typeValue.IndexOf("time") != - 1)
				return java.lang.Class.FromType(typeof(java.util.Date));
			return java.lang.Class.FromType(typeof(System.String));
		}
	}
}
