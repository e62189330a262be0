using System;
using System.Collections;
using System.Text;
using System.IO;
using System.Xml.Serialization;

using com.ms.vjsharp.lang;

using com.quavanex.corefoundation;
using com.quavanex.corefoundation.processes;
using com.quavanex.corefoundation.BODataInterfaces ;

using com.quavanex.BOInterfaces;
using com.quavanex.BOInterfaces.BODataInterfaces;
using com.quavanex.BOInterfaces.BODataInterfaces.context;
using com.quavanex.BOInterfaces.BODataInterfaces.type;
using com.quavanex.BOInterfaces.exception;
using com.quavanex.BOInterfaces.transaction;

using com.quavanex.catjsystem;
using com.quavanex.catjsystem.catjsyapp;
using com.quavanex.catjsystem.catjsyutldata;
using com.quavanex.catjsystem.catjsyxmlapp;

using com.quavanex.defaultkit.BOEngineImpl.type;

namespace com.quavanex.defaultkit.BOEngineImpl
{
	/// <summary>
	/// Form business object. Its prototype's first child holds the renderer settings, and from them
	/// the form is shown either as raw HTML or as process XML for a stylesheet.
	/// </summary>
	public class DefaultBOForm : DefaultBOObject, BOForm, BOExecutable, BORenderer, BOInterfaceSupported, BOCheckFormItf
	{
		public java.util.Hashtable parameters;
		public BOUserExeAccessContext exe_context;
		
		public DefaultBOForm(BOuid b_uid, string b_name)
			: base(b_uid, b_name)
		{
			parameters = null;
		}

		public virtual bool isInterfaceSupported(System.String package_interface)
		{
			// Only BOCheckFormItf is recognised, by its full name. Null or any other name gives
			// false.
			if(package_interface != null)
				if(StringImpl.equals(package_interface, "com.quavanex.BOInterfaces.BODataInterfaces.BOCheckFormItf"))
					return true;
			return false;
		}
		public virtual bool onNext()
		{
			return true;
		}
		public virtual bool onCancel()
		{
			return true;
		}
		public virtual bool onPrevious()
		{
			return true;
		}
		public override BOAttributeDefinition getAttributeDefinition(BOuid uuid)
		{
			if(attributes_definition == null)
				attributes_definition = new java.util.Hashtable();

			// Definitions are cached by uid string. A uid with no matching child in the prototype
			// is not cached, so later calls scan the children again.
			DefaultBOAttributeDefinition attrdef = (DefaultBOAttributeDefinition)attributes_definition.get(uuid.getAsString());
			if(attrdef == null)
			{
				// recup le node xml associe
				CATXMLNode _tmp = _prototype;

				// pour tous les nodes enfant de l'attribut
				java.util.Enumeration children = (( CATXmlDefaultNode )_tmp).getChildren();				
				CATXMLNode n =null;
				// The scan does not stop at a match. If several children share the uid, the last
				// one wins in both the cache and the return value.
				while(children.hasMoreElements())
				{
					n = ( CATXMLNode ) children.nextElement();

					string _uid = ( ( CATXmlDefaultNode )n).getAttributeValue("uid");
					if(_uid != null)
						if(StringImpl.equals(_uid, uuid.getAsString()))
						{
							attrdef = new DefaultBOAttributeDefinition(uuid, getAttributeValue(n, "name"));
							attrdef.setAlias(getAttributeValue(n,"alias"));
							attrdef.setDataType(getAttributeValue(n,"datatype"));
							attributes_definition.put(_uid,attrdef);
						}
				}
			}
			return attrdef;
		}
		public virtual BOuid[] getListOfAttributes()
		{
			return null; // pas d'attributs ds le form !
		}
		public virtual string getAttributeName(BOuid uuid)
		{
			return "";
		}
		public virtual string getAttributeAlias(BOuid uuid)
		{
			return "";
		}
		public virtual string getAttributeDataType(BOuid uuid)
		{
			return "";
		}
		public virtual object[] getAttributeRange(BOuid uuid)
		{
			return null;
		}
		public virtual int getAttributeMaxIndex(BOuid uuid)
		{
			return 0;
		}
		public virtual int getAttributeRW(BOuid uuid)
		{
			return 0;
		}
		public virtual bool getAttributeMandatory(BOuid uuid)
		{
			return false;
		}
		public virtual string getValidityCondition(BOuid uuid)
		{
			return "";
		}
		public virtual object[] getAttributeAuthorizedValues(BOuid uuid)
		{
			return null;
		}
		public virtual object[] getAttributeHelpValues(BOuid uuid)
		{
			return null;
		}

		// Renderer
		public virtual System.String getRepresentation()
		{
			// 1 gives the HTML file content as is. 2 wraps the form XML in a Process element. Any
			// other value, including -1 for an unknown renderer type, gives an empty string.
			int type = getType();
			System.String html = "";
			
			switch (type)
			{
				
				case 1: 
					html = getHTMLRepresentation();
					break;
				
				case 2: 
				{
					// tester si c'est un process
					System.Text.StringBuilder _formXML = new System.Text.StringBuilder();
					try
					{
						String xmlProcess = "<Process";
						com.quavanex.BOInterfaces.BODataInterfaces.type.BOuid processOwnerUID = getFather(_context);
						// The owning process is looked up from the father uid, and its name and
						// uid become attributes of the Process element.
						com.quavanex.BOInterfaces.BODataInterfaces.BOObject father = ProcessManager.getProcessManager().getProcessObjectSource().deref(_context,processOwnerUID);
						xmlProcess += " name="+'"'+father.getBOName().getName()+'"' +" uid="+'"'+father.getBOuid().getAsString()+'"' ;
						xmlProcess += ">\n";
						_formXML.Append(xmlProcess);
					}
					catch (BOException  _e)
					{
						// If the owner cannot be found, the element has no attributes and no
						// newline. The form XML and the closing tag are still appended.
						_formXML.Append("<Process>");
					}

					
					_formXML.Append(this.getXMLDescription());
					_formXML.Append("</Process>\n");
					html = _formXML.ToString();
					break;
				}
				default: 
					break;
				
			}
			
			
			return html;
		}
		
		/// <summary>
		/// Attention !
		/// Les formulaires XML avec un node fils de type Renderer "JAVA" sont, par convention, des formulaire PLA ! 
		/// Cela est justifie par le fait que le formulaire plissbo pourrait un jour etre proprement specifie en XMl. 
		/// On ne pourrait etre capable alors de le distinguer des autres formulaires. On se base donc sur le nom du renderer !
		/// </summary>
		/// <returns></returns>
		public virtual bool isExtendedRendererClass()
		{
			// verifier si le noeud renderer de reference exite dans le prototype !
			CATXMLNode node=_prototype.getFirstChild();

			// A prototype without rendererType is not a JAVA renderer. getType treats the same
			// case as XSL.
			string rendererType = getAttributeValue(node, "rendererType");
			System.Console.Out.WriteLine("******************* isExtendedRendererClass=" + rendererType);
			return rendererType != null && "JAVA".Equals(rendererType.ToUpper());
		}
		
		public virtual System.String getXSLRenderer()
		{
			// Only XSL forms have a stylesheet. For them rendererFile names the stylesheet, and
			// other types get null.
			if (getType() == 2)
			{
				// verifier si le noeud renderer de reference exite dans le prototype !
				CATXMLNode _node=_prototype.getFirstChild();
				return getAttributeValue(_node, "rendererFile");
			}
			
			return null;
		}
		
		public virtual int getType()
		{
			// verifier si le noeud renderer de reference exite dans le prototype !
			CATXMLNode node=_prototype.getFirstChild();
			
			string rendererType = getAttributeValue(node, "rendererType");

			// The comparison ignores case, so "html", "Html" and "HTML" all map to 1.
			if(rendererType != null)
			{
				if(StringImpl.equals(rendererType.ToUpper(),"HTML"))
					return 1;
				if(StringImpl.equals(rendererType.ToUpper(), "XSL"))
					return 2;
				return -1; // type invalide
			}
			System.Console.Out.WriteLine("rendererType is null");
			// attention !
			// si c'est pas un renderer, alors on retourne XSL par defaut!
			return 2;
		}
		
		public virtual System.String getHTMLRepresentation()
		{
			// verifier si le noeud renderer de reference exite dans le prototype !
			CATXMLNode node=_prototype.getFirstChild();

			// For HTML forms, rendererFile holds the uid of the stored page. It is not a file
			// path.
			string nodeUID = getAttributeValue(node, "rendererFile");
			if(nodeUID != null)
			{
				try
				{
					StringBOuid ref_uid = new StringBOuid(null, nodeUID);
					// le lit directement sous forme de string
					java.io.InputStream _bufferedReader = ProcessManager.getProcessManager().getBOInputStreamAccess().getInputStream(ref_uid);
                    
                    if (_bufferedReader != null)
                    {
						java.io.BufferedInputStream bufferedStream = new java.io.BufferedInputStream(_bufferedReader);
                        try
                        {
							// available() only sizes the first buffer. The page is read up to
							// the end of the stream.
							int size = bufferedStream.available();
							java.io.ByteArrayOutputStream tmp = new java.io.ByteArrayOutputStream(size);
							int b;
							while ((b = bufferedStream.read()) != -1)
								tmp.write(b);
							bufferedStream.close();
							return StringImpl.createString(tmp.toByteArray());
                        }
                        catch (java.io.IOException EE)
                        {
							EE.printStackTrace();
                        }
                    }
				}
                catch(BOIOException ee)
                {
                    ee.printStackTrace();
                }
                catch(BOException ee)
                {
                    ee.printStackTrace();
                }
			}
			// An empty string covers every failure: no rendererFile, no stream, or a read error.
			return "";
		}

		public virtual System.String getXMLDescription()
		{
			java.lang.StringBuffer _formXML = new java.lang.StringBuffer("");
			
			CATXMLNode root = _prototype.getFirstChild();
			
			// Only the children of the renderer root are written. The root tag itself is left out,
			// and the Process wrapper is added by the caller.
			if (((CATXmlDefaultNode) root).getChildren().hasMoreElements()) // recursif : tous les enfants de la form: message
				// attributes, __RULEs, RENDERER, DATA ...
				_formXML = convertNodeToString(root, _formXML);
			
			
			return _formXML.ToString();
		}
		
		// traverse le xmlnode recursivement 
		// construit le formulaire xml complet
		// renderer, description, attributes ...
		public virtual java.lang.StringBuffer convertNodeToString(CATXMLNode _nodeXML, java.lang.StringBuffer _xmlString)
		{
			java.util.Enumeration children = ((CATXmlDefaultNode) _nodeXML).getChildren();
			
			CATXMLNode node = null;
			while (children.hasMoreElements())
			{
				node = (CATXMLNode) children.nextElement();
				
				System.Text.StringBuilder _nodeTag = new System.Text.StringBuilder("<");
				
				DefaultBOAttributeDefinition attrdef = null;            
				
				// apply the modify attributes transform on Form name and alias
				if (attributes_definition != null)
				{
					String attr_uid = getAttributeValue(node, "uid");
					
					if (attr_uid != null)
						attrdef = (DefaultBOAttributeDefinition) attributes_definition.get(attr_uid);
				}
	
					// Recuperer les attributs de l'attribut (name, alias ...)
					java.util.Enumeration attr_names =((CATXmlDefaultNode) node).getAttributeNames();
					
					// construction du noeud
					_nodeTag.Append(((CATXmlDefaultNode) node).getTag());
					
					// This is a copy of the attributes as written. The datatype check below reads
					// it, so it sees an overridden datatype.
					java.util.Hashtable attributes = new java.util.Hashtable();
					
					while (attr_names.hasMoreElements())
					{
						System.String one_attr_name = (System.String) attr_names.nextElement();
						System.String one_attr_value = ((CATXmlDefaultNode) node).getAttributeValue(one_attr_name);
						
						
						// remplace les valeurs des caracteristiques de l'attribut dans les attributs "name" et alias
						if (attrdef != null)
						{
							// conversion de la description de l'attribut (attrdef) en xml
							try
							{
								if (StringImpl.equals(one_attr_name,"name"))
								{
									_nodeTag.Append(" " + one_attr_name + "=" + '"' + escapeXml(((DefaultBOObject) attrdef).getBOName().getName()) + '"');
									attributes.put(one_attr_name, ((DefaultBOObject)attrdef).getBOName().getName());
								}
								else if (StringImpl.equals(one_attr_name,"alias"))
								{
									_nodeTag.Append(" " + one_attr_name + "=" + '"' + escapeXml(attrdef.getAlias()) + '"');
									attributes.put(one_attr_name, attrdef.getAlias());
								}
								else if (StringImpl.equals(one_attr_name,"datatype"))
								{
									_nodeTag.Append(" " + one_attr_name + "=" + '"' + escapeXml((System.String) attrdef.getDataType()) + '"');
									attributes.put(one_attr_name, attrdef.getDataType());
								}
								else
								{
									_nodeTag.Append(" " + one_attr_name + "=" + '"' + escapeXml(one_attr_value) + '"');
									attributes.put(one_attr_name, one_attr_value);
								}
							}
							catch (BOException _e)
							{
								// If reading the definition fails, the original XML value is kept.
								_nodeTag.Append(" " + one_attr_name + "=" + '"' + escapeXml(one_attr_value) + '"');
								attributes.put(one_attr_name, one_attr_value);
							}
						}
						else 
						{
							_nodeTag.Append(" " + one_attr_name + "=" + '"' + escapeXml(one_attr_value) + '"');
							attributes.put(one_attr_name, one_attr_value);
						}
					}
					
					_nodeTag.Append(">\n");
					
					_xmlString.append(_nodeTag.ToString());
					// COntenu de l'attribut, s'il en a un !
					BOuid uid = new StringBOuid("XML", getAttributeValue(node, "uid"));
					Object value = null;
					try
					{
						// A failed value lookup is treated like having no value, and the code
						// falls through to the child recursion.
						value = getAttributeValue(uid);
					}
					catch (BOException _e)
					{
					}
					// A node with a value gets a BOValue element and its children are skipped. A
					// node without one has its children written instead.
					if (value != null)
					{
						string datatype = (string)attributes.get("datatype");
						
						// Values whose datatype starts with "BOArray" are left out. The node is
						// still opened and closed.
						if (datatype != null && datatype.StartsWith("BOArray"))
						{
							// les tableaux d'attributs ne sont pas convertis
						}
						else _xmlString.append("<BOValue value=" + '"' + escapeXml(value.ToString()) + '"' + "/>\n");
					}
					else if (((CATXmlDefaultNode) node).getChildren().hasMoreElements())
						//recursive search of children of the current attribut
						convertNodeToString(node, _xmlString); 
					_xmlString.append("</" + ((CATXmlDefaultNode) node).getTag() + ">\n");
			}
			return _xmlString;
		}
		
		/// <summary>
		/// Only records the context and builds a result whose source is this form and whose origin
		/// is its father. No form logic runs.
		/// </summary>
		public virtual BOResult execute(BOUserExeAccessContext ctx) 
		{
			exe_context = ctx;
			
			// execution du form en instance ou prototype !
			DefaultBOResult result = new DefaultBOResult(this);			
			result.setSource(getBOuid());
			try
			{
				result.setOrigin(getFather(_context));
			}
			catch(BOException  e)
			{
				// erreur df execution ..
				throw new BOExecutionException(e);
			}
			// on ne fait rien actuellement !
			return result;
		}
		
		// create an empty instance
		public override BOObject newInstance(BOUserExeContext ctx, BOuid uid, String name)  
		{
			// A null uid gets a fresh DefaultBOuid. The copy shares the prototype's description
			// and father.
			DefaultBOForm c_bo_obj =null;
			
			if(uid!=null)
				c_bo_obj = new DefaultBOForm(uid,name);
			else
				c_bo_obj = new DefaultBOForm(new DefaultBOuid(), name);
			
			
			try
			{
				c_bo_obj.setDescription(getDescription());		
				if(ctx!=null)
				{
					c_bo_obj.setContext(ctx);
					c_bo_obj.setFather(ctx,getFather(ctx)); // garder le pere du prototpe
					// Only when a context is given does the copy get an instance number, counted
					// per prototype uid and father. It casts the context to
					// DefaultBOUserExeContext.
					c_bo_obj.instanciate=((DefaultBOUserExeContext)ctx).getNewInstanceNumber(getBOuid(),getFather(ctx));
				} else
				{
					c_bo_obj.setContext(_context);
					c_bo_obj.setFather(_context,getFather(_context)); // garder le pere du prototpe
				}
			}
			catch(BOException  e)
			{
				e.printStackTrace();
				// Any failure while copying returns null instead of a partial form.
				return null;
			}
			return c_bo_obj;
		}
		
		private static System.String escapeXml(System.String text)
		{
			if (text == null)
				return null;
			return text.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;").Replace("\"", "&quot;");
		}
		
		public virtual bool isRepTypeSupported(System.String type)
		{
			return false;
		}
		
		public virtual System.Object getRepresentation(System.String type, System.Object frame)
		{
			return frame;
		}
	}
}
