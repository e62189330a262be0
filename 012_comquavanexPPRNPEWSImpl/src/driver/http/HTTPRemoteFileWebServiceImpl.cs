using System;
using System.Runtime.CompilerServices;
using com.quavanex.PPRNBbase.exception;
using com.quavanex.PPRNBbase.query;
using com.quavanex.PPRNBbase.uid;
using com.quavanex.PPRNBregistry.services.adapter;
using com.quavanex.PPRNBregistry.services.document;
using com.quavanex.PPRNPEWS.utils;
using com.quavanex.catjsystem;
using com.quavanex.catjsystem.catjsyreplica;
using com.quavanex.catjsystem.catjsyxmlapp;
using com.quavanex.catjsystem.catjsymonitor;
using com.quavanex.catjwsinfra;
using com.quavanex.catjwsinfra.catjwsitype;
using com.quavanex.pprgenericws;
using com.quavanex.pprgenericws.pprvisualdef;
using java.io;
using java.lang;
using java.net;
using java.text;
using java.util;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.util;

namespace com.quavanex.PPRNPEWSImpl.driver.http
{
	[JavaInterfaces("1;com/quavanex/pprgenericws/IPPRGenericServices2;")]
	public partial class HTTPRemoteFileWebServiceImpl : com.quavanex.pprgenericws.IPPRGenericServices2
	{
		[JavaFlags(4)]
		public PPRSettingAdapter _settingAdapter;

		//------------------------------------------------------------------------------------
		// Fields
		//------------------------------------------------------------------------------------    
		private const String COMPONENT_NAME = "HTTPRemoteFileWebServiceImpl";

		private static CATIMonitor _trace = com.quavanex.catjsystem.catjsymonitor.CATMonitorServices.createTrace("PPRNPEWSImpl/HTTPRemoteFileWebServiceImpl");

		// Filesystem items
		private static String[] environment = new String[] { "all_with_version", "all" };

		//Object type definition
		private static String directory_type = "DIRECTORY";

		/// <summary>
		/// These codes are the Type values sent to GetChildren by getQueryType.
		/// </summary>
		private static int iDirType = 2;

		private static String document_type = "DOCUMENT";

		private static int iDocType = 3;

		private static String projet_type = "PROJET";

		private static int iPRJType = 1;

		//Base URL
		private String serverHost = null;

		private String port = null;

		/// <summary>
		/// The pattern must match the "datem" attribute the server sends, for example four-digit
		/// year, then month and day separated by slashes, then a 24-hour time.
		/// </summary>
		private static readonly SimpleDateFormat _dateFormat = new SimpleDateFormat("yyyy/MM/dd HH:mm:ss"); //$NON-NLS-1$

		//--------------------------------------------------------------------
		// Loads the service properties
		//--------------------------------------------------------------------
		[MethodImpl(MethodImplOptions.Synchronized)]
		private bool initProperties()
		{
			try
			{
                _settingAdapter = PPRSettingAdapter.loadSettingAdapter(HTTPRemoteFileWebServiceImpl.getAdapterID());

                serverHost = _settingAdapter.getValue("Server");
                port = _settingAdapter.getValue("Port");

			}
			catch (CATPPRAccessError error)
			{
				((Throwable)error).printStackTrace();
				return false;
			}
			return true;
		}

		//--------------------------------------------------------------------
		// Returns the name of the adapter
		//--------------------------------------------------------------------
		public static String getAdapterID()
		{
			return "RemoteFile"; // $NON-NLS-1$
		}

		/// <summary>
		/// Unlike the server and port getters, this reloads the settings on every call.
		/// </summary>
		private String getStringValue(String param)
		{
			if (!this.initProperties())
				return ""; //$NON-NLS-1$
			_trace.traceText(">>DriverWebServiceImpl<< getStringValue(" + param + ")"); //$NON-NLS-1$ //$NON-NLS-2$ //$NON-NLS-3$
			return _settingAdapter.getValue(param);
		}

		/// <summary>
		/// Loads the settings only while the host is null, and returns an empty string if loading
		/// fails.
		/// </summary>
		private String getServer()
		{
			if ((this.serverHost == null) && (!this.initProperties()))
				return ""; //$NON-NLS-1$
			return serverHost;
		}

		private String getPort()
		{
			if ((this.port == null) && (!this.initProperties()))
				return ""; //$NON-NLS-1$
			return port;
		}

		private String getProtocol()
		{
			return "http"; //$NON-NLS-1$
		}

		[JavaThrownExceptions("1;com/quavanex/catjwsinfra/CATServiceException;")]
		public virtual Status getUserInformation(UserNamePassword iUserIdentity, ReplicaHolder oUserEnvironment)
		{
			return new Status("UserInformation OK"); //$NON-NLS-1$
		}

		/// <summary>
		/// The password is passed through CryptBlackBox and URL-encoded into the query string.
		/// Login succeeds only when the reply's first child is a "type" node and a "logon" child
		/// has value "0". The session id comes from the "sessionID" child, and the last such child
		/// wins.
		/// </summary>
		[JavaThrownExceptions("1;com/quavanex/catjwsinfra/CATServiceException;")]
		public virtual Status sessionLogin(UserNamePassword iUserIdentity, Replica iSelectedEnvironment, SessionTokenHolder oSessionId)
		{
			String crypted_password = CryptBlackBox.cryptPassword(iUserIdentity.getUserPassword());
			String request = this.getProtocol() + "://" + this.getServer() + ":" + this.getPort() + "/Logon?User=" + URLEncoder.encode(iUserIdentity.getUserName()) + "&Pwd=" + URLEncoder.encode(crypted_password) + "&ImplId=rft"; //$NON-NLS-1$ //$NON-NLS-2$ //$NON-NLS-3$ //$NON-NLS-4$ //$NON-NLS-5$
			CATXMLNode rootNode = sendRequest(request);
			Status errorStatus = this.getErrorStatus(rootNode);
			if (errorStatus != null)
				return errorStatus;
			if (_trace.isTracing(1))
				_trace.traceText("Root Node=" + rootNode); //$NON-NLS-1$
			if (rootNode != null)
			{
				CATXMLNode firstChild = rootNode.getFirstChild();
				//root is of type
				if ((firstChild != null) && firstChild.getTag() == "type") //$NON-NLS-1$
				{
					Enumeration children = ((CATXmlDefaultNode)rootNode).getChildren();
					String sessionID = null;
					String status = null;
					if (children != null)
					{
						while (children.hasMoreElements())
						{
							CATXMLNode childNode = (CATXMLNode)children.nextElement();
							if (childNode.getTag() == "sessionID") //$NON-NLS-1$
								sessionID = childNode.getAttributeValue("value"); //$NON-NLS-1$

							if (childNode.getTag() == "logon") //$NON-NLS-1$
								status = childNode.getAttributeValue("value"); //$NON-NLS-1$
						}
						if (_trace.isTracing(1))
							_trace.traceText("sessionID=" + sessionID + " status=" + status); //$NON-NLS-1$ //$NON-NLS-2$ //$NON-NLS-3$
						if ((status != null) && status == "0") //$NON-NLS-1$
						{
							SessionToken sessionToken = new SessionToken(sessionID);
							oSessionId.setValue(sessionToken);
							return new Status("sessionLogin OK"); //$NON-NLS-1$
						}
					}
				}
			}
			return new Status("sessionLogin KO"); //$NON-NLS-1$
		}

		/// <summary>
		/// Returns null unless the first child is &lt;type value="ERROR"&gt;. It then builds "(key)
		/// message" from the "key" and "message" children, so key E1 with message "x" gives "(E1)
		/// x". Every caller checks this before reading the response.
		/// </summary>
		[JavaThrownExceptions("1;com/quavanex/catjwsinfra/CATServiceException;")]
		private Status getErrorStatus(CATXMLNode rootNode)
		{
			Status status = null;
			if (_trace.isTracing(1))
				_trace.traceText("Root Node=" + rootNode); //$NON-NLS-1$
			if (rootNode != null)
			{
				CATXMLNode firstChild = rootNode.getFirstChild();
				if ((firstChild != null) && "type" == firstChild.getTag() && "ERROR" == firstChild.getAttributeValue("value")) //$NON-NLS-1$ //$NON-NLS-2$ //$NON-NLS-3$ //$NON-NLS-4$
				{
					Enumeration children;
					CATXMLNode childNode = null;
					children = ((CATXmlDefaultNode)rootNode).getChildren();
					String errorKey = null;
					String errorMessage = null;
					if (children != null)
					{
						while (children.hasMoreElements())
						{
							childNode = (CATXMLNode)children.nextElement();
							if ("key" == childNode.getTag()) //$NON-NLS-1$
								errorKey = childNode.getAttributeValue("value"); //$NON-NLS-1$
							else
								if ("message" == childNode.getTag()) //$NON-NLS-1$
								errorMessage = childNode.getAttributeValue("value"); //$NON-NLS-1$
						}
					}
					status = new Status("(" + errorKey + ") " + errorMessage); //$NON-NLS-1$ //$NON-NLS-2$ //$NON-NLS-3$
				}
			}
			return status;
		}

		/// <summary>
		/// A null token sends no request and reports KO. Success needs a "logout" child with value
		/// "0".
		/// </summary>
		[JavaThrownExceptions("1;com/quavanex/catjwsinfra/CATServiceException;")]
		public virtual Status sessionLogout(SessionToken iSessionId)
		{
			if (iSessionId != null)
			{
				String request = this.getProtocol() + "://" + this.getServer() + ":" + this.getPort() + "/Logout?SessionID=" + iSessionId.getSessionId(); //$NON-NLS-1$ //$NON-NLS-2$ //$NON-NLS-3$ //$NON-NLS-4$ //$NON-NLS-5$
				CATXMLNode rootNode = sendRequest(request);
				Status errorStatus = this.getErrorStatus(rootNode);
				if (errorStatus != null)
					return errorStatus;
				if (rootNode != null)
				{
					CATXMLNode firstChild = rootNode.getFirstChild();
					//la racine est de type <type value="root param">
					if ((firstChild != null) && firstChild.getTag() == "type") //$NON-NLS-1$
					{
						Enumeration children = ((CATXmlDefaultNode)rootNode).getChildren();
						String status = null;
						if (children != null)
						{
							while (children.hasMoreElements())
							{
								CATXMLNode childNode = (CATXMLNode)children.nextElement();
								if (childNode.getTag() == "logout") //$NON-NLS-1$
									status = childNode.getAttributeValue("value"); //$NON-NLS-1$
							}
							if ((status != null) && status == "0") //$NON-NLS-1$
								return new Status("sessionLogout OK"); //$NON-NLS-1$
						}
					}
				}
			}
			return new Status("sessionLogout KO"); //$NON-NLS-1$
		}

		/// <summary>
		/// One package per environment entry, in order. The alias comes from the catalog key
		/// "&lt;name&gt;.Alias" and falls back to the raw name. The identifier bytes are the name's
		/// own bytes.
		/// </summary>
		[JavaThrownExceptions("1;com/quavanex/catjwsinfra/CATServiceException;")]
		public virtual Status getPackagesDefinition(SessionToken iSessionId, PackageDefinitionArrayHolder oPackages)
		{
			if (iSessionId != null && iSessionId.getSessionId() != null)
			{
				PackageDefinition[] packs = new PackageDefinition[environment.Length];
				CATSession session = CATSession.getCurrentSession();
				CATMessageCatalog catalog = session.getMessageCatalog();
				for (int i = 0; i < environment.Length; i++)
				{
					packs[i] = new PackageDefinition();
					String tmp = catalog.get("MetaDataRemoteFile", environment[i] + ".Alias"); //$NON-NLS-1$ //$NON-NLS-2$
					if (tmp == null)
						tmp = environment[i];
					packs[i].setAlias(tmp);
					packs[i].setIdentifier(new PackageIdentifier(environment[i], StringImpl.getBytes(environment[i])));
				}
				oPackages.setValue(packs);
				return new Status("getPackagesDefinition OK"); //$NON-NLS-1$
			}
			else
				return new Status("getPackagesDefinition KO"); //$NON-NLS-1$
		}

		/// <summary>
		/// Only the first package is looked at. "default" or "all_with_version" gives directory,
		/// document and project. "details" or "all" gives directory and document. Any other name
		/// returns KO. Unlike the packages, aliases here have no fallback, so a missing catalog
		/// entry leaves the alias null.
		/// </summary>
		[JavaThrownExceptions("1;com/quavanex/catjwsinfra/CATServiceException;")]
		public virtual Status getClassesShortDefinition(SessionToken iSessionId, PackageIdentifier[] iPackages, ClassIdentifierArrayHolder oTypes)
		{
            java.lang.System.@out.println("**************getClassesShortDefinition***************"); //$NON-NLS-1$
			if (iSessionId != null && iSessionId.getSessionId() != null && iPackages != null && iPackages.Length > 0)
			{
				ClassIdentifier[] types = null;
				CATSession session = CATSession.getCurrentSession();
				if (iPackages[0].getName().Equals("default") || iPackages[0].getName().Equals(environment[0])) //$NON-NLS-1$
				{
					int length = 3;
					types = new ClassIdentifier[length];
					types[0] = new ClassIdentifier(session.getMessageCatalog().get("MetaDataRemoteFile", directory_type + ".Alias"), StringImpl.getBytes(directory_type)); //$NON-NLS-1$ //$NON-NLS-2$
					types[1] = new ClassIdentifier(session.getMessageCatalog().get("MetaDataRemoteFile", document_type + ".Alias"), StringImpl.getBytes(document_type)); //$NON-NLS-1$ //$NON-NLS-2$
					types[2] = new ClassIdentifier(session.getMessageCatalog().get("MetaDataRemoteFile", projet_type + ".Alias"), StringImpl.getBytes(projet_type)); //$NON-NLS-1$ //$NON-NLS-2$
				}
				else
					if (iPackages[0].getName().Equals("details") || iPackages[0].getName().Equals(environment[1])) //$NON-NLS-1$
				{
					int length = 2;
					types = new ClassIdentifier[length];
					types[0] = new ClassIdentifier(session.getMessageCatalog().get("MetaDataRemoteFile", directory_type + ".Alias"), StringImpl.getBytes(directory_type)); //$NON-NLS-1$ //$NON-NLS-2$
					types[1] = new ClassIdentifier(session.getMessageCatalog().get("MetaDataRemoteFile", document_type + ".Alias"), StringImpl.getBytes(document_type)); //$NON-NLS-1$ //$NON-NLS-2$
				}
				if (types != null)
				{
					oTypes.setValue(types);
					return new Status("getClassesShortDefinition OK"); //$NON-NLS-1$
				}
			}
			return new Status("getClassesShortDefinition KO"); //$NON-NLS-1$
		}

		/// <summary>
		/// Like the other methods that only return a KO status, this one makes no request and
		/// leaves its output holder untouched.
		/// </summary>
		[JavaThrownExceptions("1;com/quavanex/catjwsinfra/CATServiceException;")]
		public virtual Status getClassDefinition(SessionToken iSessionId, ClassIdentifier iClassId, ReplicaHolder oClassDefinition)
		{
			return new Status("getClassDefinition KO"); //$NON-NLS-1$
		}

		[JavaThrownExceptions("1;com/quavanex/catjwsinfra/CATServiceException;")]
		public virtual Status getAttributesDefinition(SessionToken iSessionId, ClassIdentifier iType, ClassIdentifier[] iExtensions, ModeClause iModeClause, ReplicaHolder oAttributes)
		{
			// checking
			if (iSessionId != null && iSessionId.getSessionId() != null)
			{
				sbyte[] pkid = iType.getpkID();
				String pkName = pkid != null?StringImpl.createString(pkid):null; //$NON-NLS-1$
				Replica replica = new Replica("getAttributesDefinition"); //$NON-NLS-1$
				get_AttributesDefinition(pkName, iType.getName(), iModeClause, replica);
				oAttributes.setValue(replica);
				return new Status("getAttributesDefinition OK"); //$NON-NLS-1$
			}
			return new Status("getAttributesDefinition KO"); //$NON-NLS-1$
		}

		[JavaThrownExceptions("1;com/quavanex/catjwsinfra/CATServiceException;")]
		public virtual Status getAttributesDefinitions(SessionToken iSessionId, ClassAndExtensions[] iTypes, ModeClause iModeClause, ReplicaHolder oAttributes)
		{
			return new Status("getAttributesDefinitions KO"); //$NON-NLS-1$
		}

		[JavaThrownExceptions("1;com/quavanex/catjwsinfra/CATServiceException;")]
		public virtual Status getAttributesDisplayDefinition(SessionToken iSessionId, ClassIdentifier iType, ClassIdentifier[] iExtensions, ModeClause iModeClause, ReplicaHolder oAttributes, PPRDisplayDefinitionHolder oDisplayCharacteristics)
		{
			return new Status("getAttributesDisplayDefinition KO"); //$NON-NLS-1$
		}

		[JavaThrownExceptions("1;com/quavanex/catjwsinfra/CATServiceException;")]
		public virtual Status getAttributesDisplayDefinitions(SessionToken iSessionId, ClassAndExtensions[] iTypes, ModeClause iModeClause, ReplicaHolder oAttributes, PPRDisplayDefinitionArrayHolder oDisplayCharacteristics)
		{
			return new Status("getAttributesDisplayDefinitions KO"); //$NON-NLS-1$
		}

		[JavaThrownExceptions("1;com/quavanex/catjwsinfra/CATServiceException;")]
		public virtual Status createObject(SessionToken iSessionId, Replica iData, IdentifierHolder oObjectIdentifier)
		{
			return new Status("createObject KO"); //$NON-NLS-1$
		}

		[JavaThrownExceptions("1;com/quavanex/catjwsinfra/CATServiceException;")]
		public virtual Status createObjects(SessionToken iSessionId, Replica iData, IdentifierArrayHolder oObjectIdentifiers)
		{
			return new Status("createObjects KO"); //$NON-NLS-1$
		}

		[JavaThrownExceptions("1;com/quavanex/catjwsinfra/CATServiceException;")]
		public virtual Status deleteObject(SessionToken iSessionId, Identifier iObjectIdentifier)
		{
			return new Status("deleteObject KO"); //$NON-NLS-1$
		}

		[JavaThrownExceptions("1;com/quavanex/catjwsinfra/CATServiceException;")]
		public virtual Status deleteObjects(SessionToken iSessionId, Identifier[] iObjectIdentifiers)
		{
			return new Status("deleteObjects KO"); //$NON-NLS-1$
		}

		[JavaThrownExceptions("1;com/quavanex/catjwsinfra/CATServiceException;")]
		public virtual Status updateObjects(SessionToken iSessionId, Replica iData)
		{
			return new Status("updateObjects KO"); //$NON-NLS-1$
		}

		[JavaThrownExceptions("1;com/quavanex/catjwsinfra/CATServiceException;")]
		public virtual Status getObject(SessionToken iSessionId, Identifier iObjectIdentifier, SelectClause iSelectClause, ReplicaHolder oResults)
		{
			if (iSessionId != null && iSessionId.getSessionId() != null)
			{
				PortalUID uid = PortalUIDServices.convertToUID(StringImpl.createString(iObjectIdentifier.getIdentifier()));
				if (uid != null)
				{
					String _id = uid.getID();
					CATXMLNode rootNode = null;
					String maskClause = getMaskFromSelectExpression(iSelectClause);
					String Mask;
					// A "_TREEMASK" select clause asks for the short mask "all_with_version". Any
					// other clause, or none, asks for "all", which build_replicaFromXML maps to
					// the long form with Modified and Size.
					if (StringImpl.equals("_TREEMASK", maskClause)) //$NON-NLS-1$
						Mask = environment[0];
					else
						Mask = environment[1];
					_trace.traceText("getObject _id=" + _id + " Type=" + uid.getType() + " Mask=" + Mask + " mask_clause=" + maskClause); //$NON-NLS-1$ //$NON-NLS-2$ //$NON-NLS-3$ //$NON-NLS-4$ //$NON-NLS-5$
					String request = null;
					// The "root" id is never sent to the server. A response is built locally in
					// the same shape the server returns: a pathlist with one path of type -1 that
					// carries the Nickname parameter as name and the full UID string.
					// build_replicaFromXML reads that back through its -1 case. Mask is forced to
					// the short variant here.
					if (_id == "root") //$NON-NLS-1$
					{
						Mask = environment[0];
						//Emulate the result of a getObject() : a root the childs
						rootNode = new CATXMLNode("response"); //$NON-NLS-1$
						rootNode.setAttr("version", 1); //$NON-NLS-1$
						CATXMLNode pathlist = new CATXMLNode("pathlist"); //$NON-NLS-1$
						CATXMLNode childNode = new CATXMLNode("path"); //$NON-NLS-1$
						childNode.setAttr("type", -1); //$NON-NLS-1$
						Hashtable parameters = uid.extractParameters();
						String rootLabel = (String)(parameters.get((Object)"Nickname")); //$NON-NLS-1$
						childNode.setAttr("name", rootLabel); //$NON-NLS-1$
						childNode.setAttr("uid", uid.ToString()); //$NON-NLS-1$
						pathlist.addChild(childNode);
						rootNode.addChild(pathlist);
					}
					else
					{
						//Call the sevice
						request = this.getProtocol() + "://" + this.getServer() + ":" + this.getPort() + "/GetProperties?SessionID=" + iSessionId.getSessionId() + "&Path=" + URLEncoder.encode(_id) + "&Mask=" + Mask; //$NON-NLS-1$ //$NON-NLS-2$ //$NON-NLS-3$ //$NON-NLS-4$ //$NON-NLS-5$ //$NON-NLS-6$ //$NON-NLS-7$
						rootNode = sendRequest(request);
					}
					// For the locally built root the first child is "pathlist", not "type", so no
					// error status is produced on that path.
					Status errorStatus = this.getErrorStatus(rootNode);
					if (errorStatus != null)
						return errorStatus;
					if (rootNode != null)
					{
						Replica replica = new Replica("getObject Result"); //$NON-NLS-1$
						// The class name of the result is the UID's own type, while the typeID
						// that controls the Size column is reduced to directory or document.
						String typeName = HTTPRemoteFileWebServiceImpl.document_type;
						if (uid.getType().Equals(directory_type))
							typeName = directory_type;
						build_replicaFromXML(rootNode, Mask, typeName, uid.getType(), replica);
						oResults.setValue(replica);
						return new Status("getObject OK"); //$NON-NLS-1$
					}
				}
			}
			return new Status("getObject KO"); //$NON-NLS-1$
		}

		[JavaThrownExceptions("1;com/quavanex/catjwsinfra/CATServiceException;")]
		public virtual Status getObjects(SessionToken iSessionId, Identifier[] iIdentifiers, SelectClause iSelectClause, ReplicaHolder oResults)
		{
			return new Status("getObjects KO"); //$NON-NLS-1$
		}

		/// <summary>
		/// No request is made. Any valid session gets -1 as the count.
		/// </summary>
		[JavaThrownExceptions("1;com/quavanex/catjwsinfra/CATServiceException;")]
		public virtual Status queryObjectsCount(SessionToken iSessionId, SelectExpression iSelectExpression, IntHolder oResultsCount)
		{
			if (iSessionId != null && iSessionId.getSessionId() != null)
			{
				oResultsCount.setValue(-1);
				return new Status("queryObjectsCount OK"); //$NON-NLS-1$
			}
			return new Status("queryObjectsCount KO"); //$NON-NLS-1$
		}

		[JavaThrownExceptions("1;com/quavanex/catjwsinfra/CATServiceException;")]
		public virtual Status queryObjects(SessionToken iSessionId, SelectExpression iSelectExpression, int StartRange, int EndRange, ReplicaHolder oResults)
		{
			if (iSessionId != null && iSessionId.getSessionId() != null)
			{
				_trace.traceText("SelectExpression=" + iSelectExpression.getValue()); //$NON-NLS-1$
				PPRCriteria criteria = PPRCriteria.readCriteria(new StringReader(iSelectExpression.getValue()));
				_trace.traceText("SearchType=" + criteria.getSearchType() + " SIMPLE=" + 1); //$NON-NLS-1$ //$NON-NLS-2$ //$NON-NLS-3$
				String PPRQuery = null;
				// Only search type 1 (raw search string) and type 6 (first condition on Name)
				// produce a query. Any other type leaves PPRQuery null, and the call returns KO
				// without a request.
				switch (criteria.getSearchType())
				{
					case 1:
						PPRQuery = criteria.getSearchString();
						break;
					case 6:
						{
							Vector v = criteria.getConditionsOn("Name"); //$NON-NLS-1$
							if (!v.isEmpty())
							{
								PPRCriteriaCondition cond = (PPRCriteriaCondition)v.firstElement();
								PPRQuery = cond.getOperand();
							}
						}
						break;
				}
				if (PPRQuery != null)
				{
					int numContexts = criteria.getNumContexts();
					String startPoint = null;
					// Only the root of the first context is used as the start path. Without a
					// context the server searches without a Path parameter.
					if (numContexts != 0)
					{
						PPRCriteriaContext ctx = criteria.getContextAt(0);
						startPoint = ctx.getRootId();
					}
					int maxQueryResult = getMaxQueryResult();
					// An unrecognised type name maps to Type=-1 through getQueryType. Level=-1 is
					// always sent for queries.
					StringBuffer parameters = new StringBuffer("Type=" + getQueryType(criteria.getTypeName()) + "&Criteria=" + URLEncoder.encode(PPRQuery) + "&Mask=" + URLEncoder.encode(criteria.getEnvironment()) + "&Level=-1"); //$NON-NLS-1$ //$NON-NLS-2$ //$NON-NLS-3$ //$NON-NLS-4$ //$NON-NLS-5$ //$NON-NLS-6$ //$NON-NLS-7$ //$NON-NLS-8$ //$NON-NLS-9$
					if (startPoint != null)
						parameters.append("&Path=" + URLEncoder.encode(startPoint)); //$NON-NLS-1$
					PPRCriteriaSort sortObject = criteria.getNumSorts() != 0?criteria.getSortAt(0):null;
					// With no end range, or with a sort requested, only the configured cap (if
					// any) limits the fetch, because the sort below runs locally on whatever was
					// returned and a range cut taken before it would drop rows the sort should
					// see.
					if ((EndRange == -1) || sortObject != null)
					{
						if (maxQueryResult != -1)
							parameters.append("&Max=" + maxQueryResult); //$NON-NLS-1$
					}
					else
					{
						// EndRange is an inclusive zero-based index, so it asks for EndRange + 1
						// rows. For example, EndRange 49 with no cap gives Max=50, with a cap of
						// 100 gives Max=50, and with a cap of 20 gives Max=20.
						if (maxQueryResult == -1)
							parameters.append("&Max=" + (EndRange + 1)); //$NON-NLS-1$
						else
							parameters.append("&Max=" + java.lang.Math.min(maxQueryResult, EndRange + 1)); //$NON-NLS-1$
					}
					String request = this.getProtocol() + "://" + this.getServer() + ":" + this.getPort() + "/GetChildren?SessionID=" + iSessionId.getSessionId() + "&" + parameters.ToString(); //$NON-NLS-1$ //$NON-NLS-2$ //$NON-NLS-3$ //$NON-NLS-4$ //$NON-NLS-5$
					CATXMLNode rootNode = sendRequest(request);
					Status errorStatus = this.getErrorStatus(rootNode);
					if (errorStatus != null)
						return errorStatus;
					if (rootNode != null)
					{
						Replica replica = new Replica("queryObjects Result"); //$NON-NLS-1$
						build_replicaFromXML(rootNode, criteria.getEnvironment(), criteria.getTypeName(), criteria.getTypeName(), replica);
						oResults.setValue(replica);
						// The replica is stored in oResults before sorting because the sort
						// services work on the holder, not on the local replica variable.
						if (sortObject != null)
						{
							PPRReplicaSortServices debile = new PPRReplicaSortServices(oResults, criteria.getTypeName());
							debile.sort(sortObject.getAttributeName(), sortObject.getAscending());
						}
						return new Status("queryObjects OK"); //$NON-NLS-1$
					}
				}
			}
			return new Status("queryObjects KO"); //$NON-NLS-1$
		}

		[JavaThrownExceptions("1;com/quavanex/catjwsinfra/CATServiceException;")]
		public virtual Status expandObjectCount(SessionToken iSessionId, Identifier iStartObjectIdentifier, String iRelationName, DirEnum iDirection, SelectExpression iSelectExpression, int iNumberOfLevels, IntHolder oNumberOfEntities)
		{
			return new Status("expandObjectCount KO"); //$NON-NLS-1$
		}

		[JavaThrownExceptions("1;com/quavanex/catjwsinfra/CATServiceException;")]
		public virtual Status expandObject(SessionToken iSessionId, Identifier iStartObjectIdentifier, String iRelationName, DirEnum iDirection, SelectExpression iSelectExpression, int iNumberOfLevels, ReplicaHolder oResults)
		{
			if (iSessionId != null && iSessionId.getSessionId() != null)
			{
				PortalUID uid = PortalUIDServices.convertToUID(StringImpl.createString(iStartObjectIdentifier.getIdentifier()));
				_trace.traceText("expandObject Object=" + uid.ToString() + " SelectExpression=" + iSelectExpression.getValue() + " iNumberOfLevels=" + iNumberOfLevels); //$NON-NLS-1$ //$NON-NLS-2$ //$NON-NLS-3$ //$NON-NLS-4$ //$NON-NLS-5$
				String request = null;
				// A root UID is listed with GetRoot. Any other UID lists its children with Type=2,
				// which is the value of iDirType.
				if (StringImpl.equals(uid.getID(), "root")) //$NON-NLS-1$
					request = this.getProtocol() + "://" + this.getServer() + ":" + this.getPort() + "/GetRoot?SessionID=" + iSessionId.getSessionId() + "&Mask=" + environment[0]; //$NON-NLS-1$ //$NON-NLS-2$ //$NON-NLS-3$ //$NON-NLS-4$ //$NON-NLS-5$
				else
				{
					PPRCriteria criteria = PPRCriteria.readCriteria(new StringReader(iSelectExpression.getValue()));
					// -1 is passed through unchanged. Any other depth is sent one lower, so a
					// request for 1 level is sent as Level=0.
					if (iNumberOfLevels != -1)
						iNumberOfLevels = iNumberOfLevels - 1;
					int sortType = 0;
					String parameters = "Path=" + URLEncoder.encode(uid.getID()) + "&Type=" + 2 + "&" + "Mask=" + environment[0] + "&" + "Level=" + iNumberOfLevels + "&" + "Sort=" + Integer.toString(sortType); //$NON-NLS-1$ //$NON-NLS-2$ //$NON-NLS-3$ //$NON-NLS-4$ //$NON-NLS-5$ //$NON-NLS-6$ //$NON-NLS-7$ //$NON-NLS-8$ //$NON-NLS-9$ //$NON-NLS-10$ //$NON-NLS-11$ //$NON-NLS-12$
					request = this.getProtocol() + "://" + this.getServer() + ":" + this.getPort() + "/GetChildren?SessionID=" + iSessionId.getSessionId() + "&" + parameters; //$NON-NLS-1$ //$NON-NLS-2$ //$NON-NLS-3$ //$NON-NLS-4$ //$NON-NLS-5$
				}
				CATXMLNode rootNode = sendRequest(request);
				Status errorStatus = this.getErrorStatus(rootNode);
				if (errorStatus != null)
					return errorStatus;
				if (rootNode != null)
				{
					Replica replica = new Replica("expandObject Result"); //$NON-NLS-1$
					// Expand results always use the short mask, so they carry only UID, Name and
					// Path, under the class name "ExpandResult".
					build_replicaFromXML(rootNode, environment[0], "ALL", "ExpandResult", replica); //$NON-NLS-1$ //$NON-NLS-2$ //$NON-NLS-3$ //$NON-NLS-4$ //$NON-NLS-5$ //$NON-NLS-6$
					oResults.setValue(replica);
					return new Status("expandObject OK"); //$NON-NLS-1$
				}
			}
			return new Status("expandObject KO"); //$NON-NLS-1$
		}

		[JavaThrownExceptions("1;com/quavanex/catjwsinfra/CATServiceException;")]
		public virtual Status expandObjectsCount(SessionToken iSessionId, Identifier[] iStartObjectIdentifiers, String iRelationName, DirEnum iDirection, SelectExpression iSelectExpression, int iNumberOfLevels, IntHolder oNumberOfEntities)
		{
			return new Status("expandObjectsCount KO"); //$NON-NLS-1$
		}

		[JavaThrownExceptions("1;com/quavanex/catjwsinfra/CATServiceException;")]
		public virtual Status expandObjects(SessionToken iSessionId, Identifier[] iStartObjectIdentifiers, String iRelationName, DirEnum iDirection, int iNumberOfLevels, SelectExpression iSelectExpression, ReplicaHolder oResults)
		{
			return new Status("expandObjects KO"); //$NON-NLS-1$
		}

		[JavaThrownExceptions("1;com/quavanex/catjwsinfra/CATServiceException;")]
		[Obsolete]
		public virtual Status getDocumentStream(SessionToken iSessionId, Identifier iObjectIdentifier, ReplicaHolder oStreamedDocument)
		{
			return new Status("getDocumentStream KO"); //$NON-NLS-1$
		}

		[JavaThrownExceptions("1;com/quavanex/catjwsinfra/CATServiceException;")]
		public virtual Status getDocumentStream1(SessionToken iSessionId, Identifier iObjectIdentifier, MimeInfoHolder oMime, ReplicaHolder oStreamedDocument)
		{
			return new Status("getDocumentStream1 KO"); //$NON-NLS-1$
		}

		/// <summary>
		/// The URL is only built, not fetched. It embeds the session id, so it is valid only while
		/// that session is.
		/// </summary>
		[JavaThrownExceptions("1;com/quavanex/catjwsinfra/CATServiceException;")]
		public virtual Status getDocumentURL(SessionToken iSessionId, Identifier iObjectIdentifier, StringHolder oDocumentURL)
		{
			if (iSessionId != null && iSessionId.getSessionId() != null)
			{
				PortalUID uid = PortalUIDServices.convertToUID(StringImpl.createString(iObjectIdentifier.getIdentifier()));
				if (uid != null)
				{
					String _id = uid.getID();
					//Call the service
					String downloadURL = this.getProtocol() + "://" + this.getServer() + ":" + this.getPort() + "/Download?SessionID=" + iSessionId.getSessionId() + "&Path=" + URLEncoder.encode(_id); //$NON-NLS-1$ //$NON-NLS-2$ //$NON-NLS-3$ //$NON-NLS-4$ //$NON-NLS-5$ //$NON-NLS-6$
					_trace.traceText("DocumentURL=" + downloadURL); //$NON-NLS-1$
					oDocumentURL.setValue(downloadURL);
					return new Status("getDocumentURL OK"); //$NON-NLS-1$
				}
			}
			return new Status("getDocumentURL KO"); //$NON-NLS-1$
		}

		//------------------------------------------------------------------------------------
		// Private Methods
		//------------------------------------------------------------------------------------
		[JavaFlags(12)]
		public static String getMaskFromSelectExpression(SelectClause exp)
		{
			String maskClause = exp.getValue();
			int startOfMask = StringImpl.indexOf(maskClause, "<MaskName>"); //$NON-NLS-1$
			int endOfMask = StringImpl.indexOf(maskClause, "</MaskName>"); //$NON-NLS-1$
			if (startOfMask < 0)
				return null;
			if (endOfMask < startOfMask)
				return null;
			return StringImpl.trim(StringImpl.substring(maskClause, startOfMask + StringImpl.length("<MaskName>"), endOfMask)); //$NON-NLS-1$
		}

		/// <summary>
		/// Builds one class definition named className and one instance per path child of the first
		/// "pathlist" node. UID, Name and Path are always present. Modified is added only for the
		/// "all" mask, and Size only when typeID is also "DOCUMENT".
		/// </summary>
		private static void build_replicaFromXML(CATXMLNode node, String maskID, String typeID, String className, Replica replica)
		{
			// output
			_trace.traceText("build_replicaFromXML maskID=" + maskID + " typeID=" + typeID + " className=" + className); //$NON-NLS-1$ //$NON-NLS-2$ //$NON-NLS-3$ //$NON-NLS-4$ //$NON-NLS-5$
			bool SHORT_VERSION = true;
			ClassDef classDef = replica.createClassDef(className);
			classDef.getAttributes().add(new AttributeDef("_WS_UID_", AttributeType.String)); //$NON-NLS-1$
            classDef.getAttributes().add(new AttributeDef("Name", AttributeType.String)); //$NON-NLS-1$
			classDef.getAttributes().add(new AttributeDef("Path", AttributeType.String)); //$NON-NLS-1$
			if (StringImpl.equals(maskID, environment[1]))
			{
				SHORT_VERSION = false;
				classDef.getAttributes().add(new AttributeDef("Modified", AttributeType.Date)); //$NON-NLS-1$
				if (StringImpl.equals(typeID, document_type))
					classDef.getAttributes().add(new AttributeDef("Size", AttributeType.Integer)); //$NON-NLS-1$
			}
			// extract list of paths
			CATXMLNode pathListNode = findChild(node, "pathlist"); //$NON-NLS-1$
			_trace.traceText("build_replicaFromXML pathList=" + pathListNode); //$NON-NLS-1$
			if (pathListNode != null)
			{
				Enumeration children = ((CATXmlDefaultNode)pathListNode).getChildren();
				while (children.hasMoreElements())
				{
					CATXMLNode pathNode = (CATXMLNode)children.nextElement();
					Instance instance = null;
					// type of the attached object
					int pathType = Integer.parseInt(pathNode.getAttributeValue("type")); //$NON-NLS-1$
					switch (pathType)
					{
						case 0:
							instance = classDef.createInstance();
							String pathName = pathNode.getAttributeValue("name"); //$NON-NLS-1$
                            String pathDir = pathNode.getAttributeValue("dir"); //$NON-NLS-1$
							// dir and name are joined as they are, so dir "/a/" with name "b.txt"
							// gives the id "/a/b.txt". A file's UID type is taken from its
							// extension, and a directory's from directory_type.
							PortalUID uid = PortalUID.getPortalUID(HTTPRemoteFileWebServiceImpl.getAdapterID(), maskID, pathDir + pathName, PPRDocumentServices.getDocumentExtension(pathName));
                            uid.addParameter("Nickname", pathName); //$NON-NLS-1$
							
                            PPRReplicaServices.setInstanceValue(instance, "_WS_UID_", uid.ToString()); //$NON-NLS-1$
							PPRReplicaServices.setInstanceValue(instance, "Name", pathName); //$NON-NLS-1$
						    PPRReplicaServices.setInstanceValue(instance, "Path", pathDir); //$NON-NLS-1$
							if (!SHORT_VERSION)
							{
								// A bad date is only logged and Modified stays unset. Size is
								// still parsed from "sizeo" after the date.
								try
								{
									Object date_m = HTTPRemoteFileWebServiceImpl._dateFormat.parse(pathNode.getAttributeValue("datem")); //$NON-NLS-1$
									PPRReplicaServices.setInstanceValue(instance, "Modified", date_m); //$NON-NLS-1$
								}
								catch (ParseException ex)
								{
									ex.printStackTrace();
								}
                                PPRReplicaServices.setInstanceValue(instance, "Size", new Integer(pathNode.getAttributeValue("sizeo"))); //$NON-NLS-1$ //$NON-NLS-2$
							}
							break;
						case 1:
							instance = classDef.createInstance();
							String name = pathNode.getAttributeValue("name"); //$NON-NLS-1$
							String dir = pathNode.getAttributeValue("dir"); //$NON-NLS-1$
							String typeDefID = directory_type;
							PortalUID uid2 = PortalUID.getPortalUID(HTTPRemoteFileWebServiceImpl.getAdapterID(), maskID, dir + name, typeDefID);
							uid2.addParameter("Nickname", name); //$NON-NLS-1$
							PPRReplicaServices.setInstanceValue(instance, "_WS_UID_", uid2.ToString()); //$NON-NLS-1$
							PPRReplicaServices.setInstanceValue(instance, "Name", name); //$NON-NLS-1$
							PPRReplicaServices.setInstanceValue(instance, "Path", dir); //$NON-NLS-1$
							if (!SHORT_VERSION)
							{
								try
								{
									String modifiedDate = pathNode.getAttributeValue("datem"); //$NON-NLS-1$
									// Unlike files, directories may lack "datem"; Modified is then
									// left unset.
									if (modifiedDate != null)
									{
										Object date_m = HTTPRemoteFileWebServiceImpl._dateFormat.parse(modifiedDate);
										PPRReplicaServices.setInstanceValue(instance, "Modified", date_m); //$NON-NLS-1$
									}
								}
								catch (ParseException ex)
								{
									ex.printStackTrace();
								}
							}
							break;
						case -1:
							//root node return 
							instance = classDef.createInstance();
							String rootName = pathNode.getAttributeValue("name"); //$NON-NLS-1$
							String rootPathID = pathNode.getAttributeValue("uid"); //$NON-NLS-1$
							PPRReplicaServices.setInstanceValue(instance, "_WS_UID_", rootPathID); //$NON-NLS-1$
							PPRReplicaServices.setInstanceValue(instance, "Name", rootName); //$NON-NLS-1$
							break;
					}
				}
			}
		}

		/// <summary>
		/// Looks only at direct children and returns the first one with a matching tag, or null.
		/// </summary>
		private static CATXMLNode findChild(CATXMLNode node, String tagID)
		{
			CATXMLNode result = null;
			Enumeration children = ((CATXmlDefaultNode)node).getChildren();
			if (children != null)
				while (children.hasMoreElements() && result == null)
				{
					CATXMLNode childNode = (CATXMLNode)children.nextElement();
					if (StringImpl.equals(childNode.getTag(), tagID))
						result = childNode;
				}
			return result;
		}

		/// <summary>
		/// Maps a class name to the numeric type sent to the server, and returns -1 for unknown
		/// names or null.
		/// </summary>
		private static int getQueryType(String sType)
		{
			int type = -1;
			if (StringImpl.equals(sType, document_type))
				type = iDocType;
			else
				if (StringImpl.equals(sType, directory_type))
				type = iDirType;
			else
					if (StringImpl.equals(sType, projet_type))
				type = iPRJType;
			return type;
		}

		private static bool isDocumentType(String classID)
		{
			bool val = true;
			// The XOR with true negates the comparison, so this is true for every classID except
			// "DIRECTORY": "DOCUMENT", "PROJET" and any unknown name all count as documents.
			return StringImpl.equals(directory_type, classID) ^ val;
		}

		/// <summary>
		/// The class definition is named by packageID followed by classID, for example "all" plus
		/// "DOCUMENT" gives "allDOCUMENT". Each instance describes one searchable attribute. A
		/// package other than the two environments, in a mode other than "READ", yields a class
		/// definition with no instances.
		/// </summary>
		private static void get_AttributesDefinition(String packageID, String classID, ModeClause iModeClause, Replica replica)
		{
			_trace.traceText("get_AttributesDefinition packageID=" + packageID + " classID=" + classID + " modeClause=" + (iModeClause != null ? iModeClause.getClause() : null));
			String value = iModeClause != null?iModeClause.getClause():null;
			CATSession session = CATSession.getCurrentSession();
			ClassDef classDef = replica.createClassDef(packageID + classID);
			classDef.getAttributes().add(new AttributeDef("_WS_UID_", AttributeType.String)); //$NON-NLS-1$
            AttributeDef name = new AttributeDef("Name", AttributeType.String); //$NON-NLS-1$
			AttributeDef alias = new AttributeDef("Alias", AttributeType.String); //$NON-NLS-1$
			AttributeDef type = new AttributeDef("Type", AttributeType.Integer); //$NON-NLS-1$
			AttributeDef op = new AttributeDef("Operators", AttributeType.String); //$NON-NLS-1$
			classDef.getAttributes().add(name);
			classDef.getAttributes().add(alias);
			classDef.getAttributes().add(type);
			classDef.getAttributes().add(op);
			// definition a la racine
			String nameAlias = null;
			// The short package outside "READ" mode offers Name with LIKE and EQUALS. It adds Path
			// with no operators unless the mode is "EZQUERY".
			if (StringImpl.equals(packageID, environment[0]) && !StringImpl.equals("READ", value)) //$NON-NLS-1$
			{
				Instance instance = classDef.createInstance();
				PPRReplicaServices.setInstanceValue(instance, "Name", "Name"); //$NON-NLS-1$ //$NON-NLS-2$
				nameAlias = session.getMessageCatalog().get("MetaDataRemoteFile", "Name.Alias"); //$NON-NLS-1$ //$NON-NLS-2$
				if (nameAlias != null)
					PPRReplicaServices.setInstanceValue(instance, "Alias", nameAlias); //$NON-NLS-1$
				PPRReplicaServices.setInstanceValue(instance, "Type", new Integer(0)); //$NON-NLS-1$
				PPRReplicaServices.setInstanceValue(instance, "Operators", "LIKE,EQUALS"); //$NON-NLS-1$ //$NON-NLS-2$
				if (!StringImpl.equals("EZQUERY", value))
				{
					instance = classDef.createInstance();
					PPRReplicaServices.setInstanceValue(instance, "Name", "Path"); //$NON-NLS-1$ //$NON-NLS-2$
					nameAlias = session.getMessageCatalog().get("MetaDataRemoteFile", "Path.Alias"); //$NON-NLS-1$ //$NON-NLS-2$
					if (nameAlias != null)
						PPRReplicaServices.setInstanceValue(instance, "Alias", nameAlias); //$NON-NLS-1$
                    PPRReplicaServices.setInstanceValue(instance, "Type", new Integer(0)); //$NON-NLS-1$
                    PPRReplicaServices.setInstanceValue(instance, "Operators", ""); //$NON-NLS-1$ //$NON-NLS-2$
				}
			}
			else
				if (StringImpl.equals(packageID, environment[1]) || StringImpl.equals("READ", value))
			{
				Instance instance = null;
				// Since isDocumentType is true for anything that is not "DIRECTORY", this
				// condition holds for every classID, so this block always runs once this branch is
				// taken.
				if (StringImpl.equals(directory_type, classID) || isDocumentType(classID))
				{
					instance = classDef.createInstance();
					PPRReplicaServices.setInstanceValue(instance, "Name", "Name"); //$NON-NLS-1$ //$NON-NLS-2$
					nameAlias = session.getMessageCatalog().get("MetaDataRemoteFile", "Name.Alias"); //$NON-NLS-1$ //$NON-NLS-2$
					if (nameAlias != null)
						PPRReplicaServices.setInstanceValue(instance, "Alias", nameAlias); //$NON-NLS-1$
					PPRReplicaServices.setInstanceValue(instance, "Type", new Integer(0)); //$NON-NLS-1$
					PPRReplicaServices.setInstanceValue(instance, "Operators", "LIKE,EQUALS"); //$NON-NLS-1$ //$NON-NLS-2$
					if (!StringImpl.equals("EZQUERY", value) && !StringImpl.equals("DEFAULTTREEROOT", classID))
					{
						instance = classDef.createInstance();
						PPRReplicaServices.setInstanceValue(instance, "Name", "Path"); //$NON-NLS-1$ //$NON-NLS-2$
						nameAlias = session.getMessageCatalog().get("MetaDataRemoteFile", "Path.Alias"); //$NON-NLS-1$ //$NON-NLS-2$
						if (nameAlias != null)
							PPRReplicaServices.setInstanceValue(instance, "Alias", nameAlias); //$NON-NLS-1$
						PPRReplicaServices.setInstanceValue(instance, "Type", new Integer(0)); //$NON-NLS-1$
						PPRReplicaServices.setInstanceValue(instance, "Operators", "EQUALS"); //$NON-NLS-1$ //$NON-NLS-2$
						instance = classDef.createInstance();
						PPRReplicaServices.setInstanceValue(instance, "Name", "Modified"); //$NON-NLS-1$ //$NON-NLS-2$
						nameAlias = session.getMessageCatalog().get("MetaDataRemoteFile", "Modified.Alias"); //$NON-NLS-1$ //$NON-NLS-2$
						if (nameAlias != null)
							PPRReplicaServices.setInstanceValue(instance, "Alias", nameAlias); //$NON-NLS-1$
						PPRReplicaServices.setInstanceValue(instance, "Type", new Integer(10)); //$NON-NLS-1$
						PPRReplicaServices.setInstanceValue(instance, "Operators", "EQUALS"); //$NON-NLS-1$ //$NON-NLS-2$
						// Only non-directory classes get the Size attribute, matching the Size
						// column that build_replicaFromXML adds for documents.
						if (isDocumentType(classID))
						{
							instance = classDef.createInstance();
							PPRReplicaServices.setInstanceValue(instance, "Name", "Size"); //$NON-NLS-1$ //$NON-NLS-2$
							nameAlias = session.getMessageCatalog().get("MetaDataRemoteFile", "Size.Alias"); //$NON-NLS-1$ //$NON-NLS-2$
							if (nameAlias != null)
								PPRReplicaServices.setInstanceValue(instance, "Alias", nameAlias); //$NON-NLS-1$
							PPRReplicaServices.setInstanceValue(instance, "Type", new Integer(1)); //$NON-NLS-1$
							PPRReplicaServices.setInstanceValue(instance, "Operators", "EQUALS"); //$NON-NLS-1$ //$NON-NLS-2$
						}
					}
				}
			}
		}
	}
}
