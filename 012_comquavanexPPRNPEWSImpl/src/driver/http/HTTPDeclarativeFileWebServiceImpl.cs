using System;
using System.Collections;
using System.Text;
using System.Runtime.CompilerServices;

using com.ms.vjsharp;
using com.ms.vjsharp.lang;
using com.quavanex.catjsystem;
using com.quavanex.catjsystem.catjsymonitor;
using com.quavanex.catjsystem.catjsyreplica;
using com.quavanex.catjsystem.catjsyxmlapp;
using com.quavanex.catjsystem.catjsyxmlvisitor;

using com.quavanex.pprgenericws;
using com.quavanex.catjwsinfra;
using com.quavanex.catjwsinfra.catjwsitype;
using com.quavanex.pprgenericws.pprvisualdef;

using com.quavanex.PPRNBbase.exception;
using com.quavanex.PPRNBbase.query;
using com.quavanex.PPRNBbase.uid;
using com.quavanex.PPRNPEWS.utils;
using com.quavanex.PPRNBregistry.services.adapter;
using com.quavanex.PPRNBregistry.services.document;


namespace com.quavanex.PPRNPEWSImpl.driver.http
{
    /* Serveur WEB Service Implementation
    *
    */
    public partial class HTTPDeclarativeFileWebServiceImpl : com.quavanex.pprgenericws.IPPRGenericServices2
    {
        public PPRSettingAdapter _settingAdapter = null;
        private const String COMPONENT_NAME = "HTTPDeclarativeFileWebServiceImpl";

        
        private static CATIMonitor _trace = com.quavanex.catjsystem.catjsymonitor.CATMonitorServices.createTrace("PPRNPEWSImpl/HTTPDeclarativeFileWebServiceImpl");
        /// <summary>
        /// Index 0 is the search and tree mask and index 1 is the Browse mask. Many methods address
        /// these by position, so the order must stay fixed.
        /// </summary>
        private static String[] environment = { "MetaSearch", "Browse" };
        private static String directory_type = "MetaDirectory";
        private static int iDirType = CATXmlQueryVisitor.DIR_TYPE;
        private static String document_type = "MetaDocument";
        private static int iDocType = CATXmlQueryVisitor.DOCUMENT_TYPE;
        private static String projet_type = "MetaProject";
        private static int iPRJType = CATXmlQueryVisitor.PROJECT_TYPE;

        private String serverHost = null;
        private String port = null;

        /// <summary>
        /// The pattern is four-digit year, month and day separated by slashes, then 24-hour time.
        /// It must match the datem attribute sent by the server. One instance is shared by all
        /// calls.
        /// </summary>
        private static readonly java.text.SimpleDateFormat _dateFormat = new java.text.SimpleDateFormat("yyyy/MM/dd HH:mm:ss");



        /* Methode initProperties
         * return bool
         */

        [MethodImpl(MethodImplOptions.Synchronized)]
        private bool initProperties()
        {
            try
            {
                _settingAdapter = PPRSettingAdapter.loadSettingAdapter(getAdapterID());
                serverHost = _settingAdapter.getValue("Server");
                port = _settingAdapter.getValue("Port");
            }
            catch (CATPPRAccessError e)
            {
                e.printStackTrace();
                return false;
            }
            return true;
        }

        /* Methode getAdapterID
         * return String = "DeclarativeFile"
         */
        public static String getAdapterID()
        {
            return "DeclarativeFile";
        }

        /* Methode getStringValue
         * param : String 
         * return String
         */
        private String getStringValue(String param)
        {
            // Settings are reloaded on every call. If loading fails, the result is an empty
            // string.
            if (!initProperties())
                return "";
            _trace.traceText(">>DriverWebServiceImpl<< getStringValue("+param+")");
            return _settingAdapter.getValue(param);
        }

        /* Methode getServer
         * return String
         */

        private String getServer()
        {
            // Loads lazily. If loading succeeds but the setting is absent, the field stays null
            // and each later call loads again.
            if ((serverHost == null) && (!initProperties()))
                return "";
            return serverHost;
        }

        /* Methode getPort
         * return String
         */

        private String getPort()
        {
            if ((port == null) && (!initProperties()))
                return ""; //$NON-NLS-1$
            return port;
        }

        /* Methode getProtocol
         * return String = "http"
         */

        private String getProtocol()
        {
            return "http";
        }

        /* Methode getUserInformation
         * param : UserNamePassword
         * param : ReplicaHolder
         * return Status
         */

        public virtual Status getUserInformation(UserNamePassword iUserIdentity, ReplicaHolder oUserEnvironment)
        {
            // Always reports success and leaves oUserEnvironment unset.
            return new Status("UserInformation OK");
        }

        /* Methode sessionLogin
         * param : UserNamePassword, Replica, SessionTokenHolder
         * return Status
         */
        public virtual Status sessionLogin(UserNamePassword iUserIdentity, Replica iSelectedEnvironment, SessionTokenHolder oSessionId)
        {
            String password = CryptBlackBox.cryptPassword(iUserIdentity.getUserPassword());
            String loginhttp = getProtocol() + "://" + getServer() + ":" + getPort() + "/Logon?User=" + java.net.URLEncoder.encode(iUserIdentity.getUserName()) + "&Pwd=" + java.net.URLEncoder.encode(password) + "&ImplId=dect";
            CATXMLNode rootNode = sendRequest(loginhttp);
            // The error check runs first, so a server ERROR reply surfaces as "(key) message"
            // instead of the generic KO.
            Status ret = getErrorStatus(rootNode);
            if (ret != null)
                return ret;
            if (_trace.isTracing(1))
                _trace.traceText("Root Node=" + rootNode);
            if (rootNode != null)
            {
                CATXMLNode node;
                java.util.Enumeration it;
                CATXMLNode typeNode = rootNode.getFirstChild();
                if ((typeNode != null) && ((((CATXmlDefaultNode)typeNode).getTag()).Equals("type")))
                {
                    // All children are scanned, so if a tag repeats, the last occurrence wins.
                    it = ((CATXmlDefaultNode)rootNode).getChildren();
                    String sessionID = null;
                    String status = null;

                    if (it != null)
                    {
                        while (it.hasMoreElements())
                        {
                            node = (CATXMLNode)it.nextElement();
                            if ((((CATXmlDefaultNode)node).getTag()).Equals("sessionID"))
                                sessionID = ((CATXmlDefaultNode)node).getAttributeValue("value");
                            if ((((CATXmlDefaultNode)node).getTag()).Equals("logon"))
                                status = ((CATXmlDefaultNode)node).getAttributeValue("value");
                        }
                        // The session ID is masked so that it is never written to the trace.
                        _trace.traceText("sessionID=" + ((sessionID != null) ? "***" : null) + " status=" + status);
                        // Only a logon value of exactly "0" counts as success. A reply without
                        // sessionID still produces a token holding null. Every other method
                        // rejects that token through its getSessionId() != null check.
                        if ((status != null) && status.Equals("0"))
                        {
                            SessionToken sessToken = new SessionToken(sessionID);
                            (oSessionId).setValue(sessToken);

                            return (new Status("sessionLogin OK"));

                        }
                    }
                }
            }
            return (new Status("sessionLogin KO"));
        }


        /* Methode getErrorStatus
         * param : CATXMLNode
         *return Status
         *COMMENTARY : retunr null if no error
         */
        private Status getErrorStatus(CATXMLNode rootNode)
        {
            // Returns null unless the first child is a type node whose value is ERROR. A null
            // rootNode also yields null, so callers must still test the node before using it.
            Status oStatus = (Status)null;

            if (_trace.isTracing(1))
                _trace.traceText("Root Node=" + rootNode);
            if (rootNode != null)
            {
                CATXMLNode typeNode = rootNode.getFirstChild();
                if ((typeNode != null) && ("type".Equals(((CATXmlDefaultNode)typeNode).getTag())) && ("ERROR".Equals(((CATXmlDefaultNode)typeNode).getAttributeValue("value"))))
                {
                    CATXMLNode node = (CATXMLNode)null;
                    String sName = (String)null;
                    String sValue = (String)null;
                    java.util.Enumeration it = ((CATXmlDefaultNode)rootNode).getChildren();
                    if (it != null)
                    {
                        while (it.hasMoreElements())
                        {
                            node = (CATXMLNode)it.nextElement();

                            // Each child matches at most one tag. Repeated key or message nodes
                            // overwrite earlier ones.
                            if ("key".Equals(((CATXmlDefaultNode)node).getTag()))
                                sName = ((CATXmlDefaultNode)node).getAttributeValue("value");
                            else if ("message".Equals(((CATXmlDefaultNode)node).getTag()))
                                sValue = ((CATXmlDefaultNode)node).getAttributeValue("value");
                        }
                    }


                    // For example, key E12 and message "Bad session" give "(E12) Bad session". A
                    // missing key or message leaves that part empty, because string concatenation
                    // treats null as empty.
                    oStatus = new Status("(" + sName + ") " + sValue);
                }
            }
            return oStatus;
        }

        /* Methode sessionLogout
         * param : SessionToken
         * return Status
         */
        public virtual Status sessionLogout(SessionToken iSessionId)
        {
            // A null token gives KO without contacting the server.
            if (iSessionId != null)
            {
                // The session ID is placed into the URL as it stands, without encoding.
                String logout = getProtocol() + "://" + getServer() + ":" + getPort() + "/Logout?SessionID=" + iSessionId.getSessionId();
                CATXMLNode rootNode = sendRequest(logout);
                Status ret = getErrorStatus(rootNode);
                if (ret != null)
                    return ret;

                if (rootNode != null)
                {
                    CATXMLNode typeNode = rootNode.getFirstChild();
                    if ((typeNode != null) && ((((CATXmlDefaultNode)typeNode).getTag()).Equals("type")))
                    {
                        java.util.Enumeration it = ((CATXmlDefaultNode)rootNode).getChildren();
                        if (it != null)
                        {
                            String status = null;

                            while (it.hasMoreElements())
                            {
                                CATXMLNode node = (CATXMLNode)it.nextElement();
                                if ((((CATXmlDefaultNode)node).getTag()).Equals("logout"))
                                    status = ((CATXmlDefaultNode)node).getAttributeValue("value");
                            }
                            // Only a logout value of exactly "0" counts as success.
                            if ((status != null) && status.Equals("0"))
                                return (new Status("sessionLogout OK"));
                        }
                    }
                }
            }
            return (new Status("sessionLogout KO"));
        }

        /* Methode getPackagesDefinition
         * param : SessionToken, PackageDefinitionArrayHolder
         * return Status
         */

        public virtual Status getPackagesDefinition(SessionToken iSessionId,
        PackageDefinitionArrayHolder oPackages)
        {
            if ((iSessionId != null) && (iSessionId.getSessionId() != null))
            {
                // One package is created per environment entry, in the same order. The alias comes
                // from the catalog key "<name>.Alias", falling back to the name itself. The
                // identifier bytes are the name, which getAttributesDefinition decodes.
                PackageDefinition[] vPackages = new PackageDefinition[environment.Length];
                CATSession session = CATSession.getCurrentSession();
                CATMessageCatalog messCat = session.getMessageCatalog();
                String aliasName;


                for (int i = 0; i < environment.Length; i++)
                {
                    vPackages[i] = new PackageDefinition();
                    aliasName = messCat.get("MetaDataDeclarativeFile", environment[i] + ".Alias");
                    if (aliasName == null)
                        aliasName = environment[i];
                    vPackages[i].setAlias(aliasName);
                    vPackages[i].setIdentifier(new PackageIdentifier(environment[i], StringImpl.getBytes(environment[i])));
                }
                oPackages.setValue(vPackages);
                return (new Status("getPackagesDefinition OK"));
            }
            return (new Status("getPackagesDefinition KO"));
        }

        /* Methode getClassesShortDefinition
         * param : SessionToken, PackageIdentifier[], ClassIdentifierArrayHolder
         * return Status
         */

        public virtual Status getClassesShortDefinition(SessionToken iSessionId,
                                                PackageIdentifier[] iPackages,
                                                ClassIdentifierArrayHolder oTypes)
        {
            if ((iSessionId != null) && (iSessionId.getSessionId() != null) && (iPackages != null) && (iPackages.Length > 0))
            {
                ClassIdentifier[] vTypes = null;
                CATSession session = CATSession.getCurrentSession();

                // Only the first package is examined. "default" or MetaSearch yields directory,
                // document and project classes, "details" or Browse yields directory and document,
                // and any other name yields KO.
                if ("default".Equals(iPackages[0].getName()) || environment[0].Equals(iPackages[0].getName()))
                {
                    vTypes = new ClassIdentifier[(3)];
                    vTypes[0] = new ClassIdentifier(session.getMessageCatalog().get("MetaDataDeclarativeFile", directory_type + ".Alias"), StringImpl.getBytes(directory_type));
                    vTypes[1] = new ClassIdentifier(session.getMessageCatalog().get("MetaDataDeclarativeFile", document_type + ".Alias"), StringImpl.getBytes(document_type));
                    vTypes[2] = new ClassIdentifier(session.getMessageCatalog().get("MetaDataDeclarativeFile", projet_type + ".Alias"), StringImpl.getBytes(projet_type));
                }
                else if ("details".Equals(iPackages[0].getName()) || environment[1].Equals(iPackages[0].getName()))
                {
                    vTypes = new ClassIdentifier[(2)];
                    vTypes[0] = new ClassIdentifier(session.getMessageCatalog().get("MetaDataDeclarativeFile", directory_type + ".Alias"), StringImpl.getBytes(directory_type));
                    vTypes[1] = new ClassIdentifier(session.getMessageCatalog().get("MetaDataDeclarativeFile", document_type + ".Alias"), StringImpl.getBytes(document_type));
                }
                if (vTypes != null)
                {
                    oTypes.setValue(vTypes);
                    return (new Status("getClassesShortDefinition OK"));
                }
            }
            return (new Status("getClassesShortDefinition KO"));
        }

        /* Methode getClassDefinition
         * param : SessionToken, ClassIdentifier, ReplicaHolder
         * return Status
         */

        public virtual Status getClassDefinition(SessionToken iSessionId, ClassIdentifier iClassId, ReplicaHolder oClassDefinition)
        {

            return (new Status("getClassDefinition KO"));
        }

        /* Methode getAttributesDefinition
         * param : SessionToken, ClassIdentifier, ClassIdentifier[], ModeClause, ReplicaHolder
         * return Status
         */

        public virtual Status getAttributesDefinition(SessionToken iSessionId,
        ClassIdentifier iType,
        ClassIdentifier[] iExtensions,
        ModeClause iModeClause,
        ReplicaHolder oAttributes)
        {
            if ((iSessionId != null) && (iSessionId.getSessionId() != null))
            {
                // These bytes are the package name stored by getPackagesDefinition, turned back
                // into a string to select the attribute set.
                sbyte[] pkID = iType.getpkID();
                String packageID = (pkID != null) ? StringImpl.createString(pkID) : null;
                Replica replica = new Replica("getAttributesDefinition");
                get_AttributesDefinition(packageID, iType.getName(),
                                          iModeClause, replica);
                oAttributes.setValue(replica);
                return (new Status("getAttributesDefinition OK"));
            }
            return (new Status("getAttributesDefinition KO"));
        }

        /* Methode getAttributesDefinitions
         * param : SessionToken, ClassAndExtensions[], ModeClause, ReplicaHolder
         * return Status
         */

        public virtual Status getAttributesDefinitions(SessionToken iSessionId,
        ClassAndExtensions[] iTypes,
        ModeClause iModeClause,
        ReplicaHolder oAttributes)
        {
            return (new Status("getAttributesDefinitions KO"));
        }

        /* Methode getAttributesDisplayDefinition
         * param : SessionToken, ClassIdentifier, ClassIdentifier[], ModeClause, ReplicaHolder, PPRDisplayDefinitionHolder
         * return Status
         */

        public virtual Status getAttributesDisplayDefinition(SessionToken iSessionId,
        ClassIdentifier iType,
        ClassIdentifier[] iExtensions,
        ModeClause iModeClause,
        ReplicaHolder oAttributes,
        PPRDisplayDefinitionHolder oDisplayCharacteristics)
        {
            return (new Status("getAttributesDisplayDefinition KO"));
        }

        /* Methode getAttributesDisplayDefinitions
         * param : SessionToken, ClassAndExtensions[], ModeClause, ReplicaHolder, PPRDisplayDefinitionArrayHolder
         * return Status
         */

        public virtual Status getAttributesDisplayDefinitions(SessionToken iSessionId,
        ClassAndExtensions[] iTypes,
        ModeClause iModeClause,
        ReplicaHolder oAttributes,
        PPRDisplayDefinitionArrayHolder oDisplayCharacteristics)
        {
            return (new Status("getAttributesDisplayDefinitions KO"));
        }

        /* Methode createObject
         * param : SessionToken, Replica, IdentifierHolder
         * return Status
         */

        public virtual Status createObject(SessionToken iSessionId,
        Replica iData, IdentifierHolder oObjectIdentifier)
        {
            return (new Status("createObject KO"));
        }

        /* Methode createObjects
         * param : SessionToken, Replica, IdentifierArrayHolder
         * return Status
         */

        public virtual Status createObjects(SessionToken iSessionId,
        Replica iData, IdentifierArrayHolder oObjectIdentifiers)
        {
            return (new Status("createObjects KO"));
        }

        /* Methode deleteObject
         * param : SessionToken, Identifier
         * return Status
         */

        public virtual Status deleteObject(SessionToken iSessionId,
        Identifier iObjectIdentifier)
        {
            return (new Status("deleteObject KO"));
        }

        /* Methode deleteObjects
         * param : SessionToken, Identifier[]
         * return Status
         */


        public virtual Status deleteObjects(SessionToken iSessionId,
        Identifier[] iObjectIdentifiers)
        {
            return (new Status("deleteObjects KO"));
        }

        /* Methode updateObjects
         * param : SessionToken, Replica
         * return Status
         */

        public virtual Status updateObjects(SessionToken iSessionId,
        Replica iData)
        {
            return (new Status("updateObjects KO"));
        }

        /* Methode getObject
         * param : SessionToken, Identifier, SelectClause, ReplicaHolder
         * return Status
         */
        public virtual Status getObject(SessionToken iSessionId, Identifier iObjectIdentifier, SelectClause iSelectClause, ReplicaHolder oResults)
        {
            if ((iSessionId != null) && (iSessionId.getSessionId() != null))
            {
                // An identifier that cannot be converted to a UID gives KO.
                PortalUID uid = PortalUIDServices.convertToUID(StringImpl.createString(iObjectIdentifier.getIdentifier()));
                if (uid != null)
                {
                    CATXMLNode node = null;
                    String docID = uid.getID();
                    String mask = getMaskFromSelectExpression(iSelectClause);
                    String maskID = null;
                    // Any mask other than _TREEMASK, including a missing MaskName, selects the
                    // Browse mask, which adds Modified and Size.
                    if ("_TREEMASK".Equals(mask))
                        maskID = environment[0];
                    else
                        maskID = environment[1];

                    _trace.traceText("getObject _id=" + docID + " Mask=" + maskID);
                    String getObjecthttp = null;
                    // The root object is built locally, with no request to the server. It is a
                    // response holding a pathlist with one path of type -1 that carries the
                    // nickname and the UID. build_replicaFromXML reads that back through its -1
                    // case.
                    if (docID.Equals("root"))
                    {
                        // Forcing the search mask here means the root replica gets only _WS_UID_,
                        // Name and Path, never Modified or Size.
                        maskID = environment[0];
                        node = new CATXMLNode("response");
                        ((CATXmlDefaultNode)node).setAttr("version", 1);
                        CATXMLNode pathlist = new CATXMLNode("pathlist");
                        CATXMLNode path = new CATXMLNode("path");
                        path.setAttr("type", -1);
                        java.util.Hashtable parameters = uid.extractParameters();
                        String nick = (String)parameters.get("Nickname");
                        path.setAttr("name", nick);
                        path.setAttr("uid", uid.ToString());
                        ((CATXmlDefaultNode)pathlist).addChild(path);
                        ((CATXmlDefaultNode)node).addChild(pathlist);
                    }
                    else
                    {
                        getObjecthttp = getProtocol() + "://" + getServer() + ":" + getPort() + "/GetProperties?SessionID=" +
                            iSessionId.getSessionId() + "&Path=" + java.net.URLEncoder.encode(docID) + "&Mask=" + maskID;
                        node = sendRequest(getObjecthttp);
                    }
                    // For the local root response the first child is pathlist, not type, so no
                    // error status is produced.
                    Status ret = getErrorStatus(node);
                    if (ret != null)
                        return ret;
                    if (node != null)
                    {
                        Replica queryResult = new Replica("getObject Result");
                        // The replica class id is MetaDocument unless the UID type is
                        // MetaDirectory. The class name is the UID type itself.
                        String tpid = document_type;
                        if (uid.getType().Equals(directory_type))
                            tpid = directory_type;
                        build_replicaFromXML(node, maskID, tpid, uid.getType(), queryResult);
                        oResults.setValue(queryResult);

                        return (new Status("getObject OK"));
                    }
                }
            }
            return (new Status("getObject KO"));
        }

        /* Methode getObjects
         * param : SessionToken, Identifier[], SelectClause, ReplicaHolder
         * return Status
         */
        public virtual Status getObjects(SessionToken iSessionId,
        Identifier[] iIdentifiers,
        SelectClause iSelectClause,
        ReplicaHolder oResults)
        {
            return (new Status("getObjects KO"));
        }

        /* Methode queryObjectsCount
         * param : SessionToken, SelectExpression, IntHolder
         * return Status
         */
        public virtual Status queryObjectsCount(SessionToken iSessionId, SelectExpression iSelectExpression, IntHolder oResultsCount)
        {

            if ((iSessionId != null) && (iSessionId.getSessionId() != null))
            {
                // No request is sent. The count is always reported as -1.
                oResultsCount.setValue(-1);
                return (new Status("queryObjectsCount OK"));
            }
            return (new Status("queryObjectsCount KO"));
        }


        /* Methode queryObjects
         * param : SessionToken, SelectExpression, int, int, ReplicaHolder
         * return Status
         */

        public virtual Status queryObjects(SessionToken iSessionId, SelectExpression iSelectExpression, int StartRange, int EndRange, ReplicaHolder oResults)
        {
            if ((iSessionId != null) && (iSessionId.getSessionId() != null))
            {
                _trace.traceText("SelectExpression=" + iSelectExpression.getValue());
                PPRCriteria crit = PPRCriteria.readCriteria(new java.io.StringReader(iSelectExpression.getValue()));
                _trace.traceText("SearchType=" + crit.getSearchType() + " SIMPLE=" + PPRCriteria.SIMPLE);
                String name = null;
                switch (crit.getSearchType())
                {
                    case PPRCriteria.SIMPLE:
                        name = crit.getSearchString();
                        break;
                    // Search type 6 takes its name from the operand of the first condition on
                    // Name. Other search types, or no Name condition, leave name null and give KO.
                    case 6:
                        java.util.Vector v = crit.getConditionsOn("Name");
                        if (!v.isEmpty())
                        {
                            PPRCriteriaCondition con = (PPRCriteriaCondition)v.firstElement();
                            name = con.getOperand();
                        }
                        break;
                }

                if (name != null)
                {
                    int numCtx = crit.getNumContexts();
                    String _id = null;
                    // Only the first context's root id is used, and it restricts the search to
                    // that path.
                    if (numCtx != 0)
                    {
                        PPRCriteriaContext ctx = crit.getContextAt(0);
                        _id = ctx.getRootId();
                    }
                    // A value of -1 is treated as having no configured limit, so no Max is sent
                    // from that value alone.
                    int maxQR = getMaxQueryResult();
                    // getQueryType returns -1 for an unrecognised type name, and that -1 is sent
                    // as Type. Level=-1 is always sent for queries.
                    StringBuilder argSB = new StringBuilder("Type=" + getQueryType(crit.getTypeName()) + "&Criteria=" + java.net.URLEncoder.encode(name) + "&Mask=" + java.net.URLEncoder.encode(crit.getEnvironment()) + "&Level=-1");

                    if (_id != null)
                        argSB.Append("&Path=" + java.net.URLEncoder.encode(_id));
                    PPRCriteriaSort sort = (crit.getNumSorts() != 0) ? crit.getSortAt(0) : null;
                    // When there is no end of range (-1) or a sort is requested, only the
                    // configured maximum limits the request. The sort is applied locally after the
                    // reply, so the range must not cut the result set first. When the range is
                    // used, EndRange is inclusive, hence the +1. For example, EndRange 49 with
                    // maxQR 200 sends Max=50, and with maxQR 20 sends Max=20.
                    if ((EndRange == -1) || (sort != null))
                    {
                        if (maxQR != -1)
                            argSB.Append("&Max=" + maxQR);
                    }
                    else
                    {
                        if (maxQR == -1)
                            argSB.Append("&Max=" + (EndRange + 1));
                        else
                            argSB.Append("&Max=" + Math.Min(maxQR, EndRange + 1));
                    }

                    String query = getProtocol() + "://" + getServer() + ":" + getPort() + "/GetChildren?SessionID=" +
                        iSessionId.getSessionId() + "&" + argSB.ToString();

                    CATXMLNode node = sendRequest(query);
                    Status ret = getErrorStatus(node);
                    if (ret != null)
                        return ret;
                    if (node != null)
                    {
                        Replica queryResult = new Replica("queryObjects Result");

                        build_replicaFromXML(node, crit.getEnvironment(), crit.getTypeName(), crit.getTypeName(), queryResult);
                        oResults.setValue(queryResult);
                        // Only the first sort key is applied, and it is applied to the replica
                        // already stored in oResults.
                        if (sort != null)
                        {
                            PPRReplicaSortServices sortServ = new PPRReplicaSortServices(oResults, crit.getTypeName());
                            sortServ.sort(sort.getAttributeName(), sort.getAscending());
                        }
                        return (new Status("queryObjects OK"));
                    }
	            }

            }
            return (new Status("queryObjects KO"));
        }

        /* Methode expandObjectCount
         * param : SessionToken, Identifier, String, DirEnum, SelectExpression, int, IntHolder
         * return Status
         */

        public virtual Status expandObjectCount(SessionToken iSessionId,
        Identifier iStartObjectIdentifier,
        String iRelationName,
        DirEnum iDirection,
        SelectExpression iSelectExpression,
        int iNumberOfLevels,
        IntHolder oNumberOfEntities)
        {
            return (new Status("expandObjectCount KO"));
        }


        /* Methode expandObject
         * param : SessionToken, Identifier, String, DirEnum, SelectExpression, int, ReplicaHolder
         * return Status
         */

        public virtual Status expandObject(SessionToken iSessionId,
        Identifier iStartObjectIdentifier,
        String iRelationName,
        DirEnum iDirection,
        SelectExpression iSelectExpression,
        int iNumberOfLevels,
        ReplicaHolder oResults)
        {
            if ((iSessionId != null) && (iSessionId.getSessionId() != null))
            {
                PortalUID uid = PortalUIDServices.convertToUID(StringImpl.createString(iStartObjectIdentifier.getIdentifier()));
                _trace.traceText("expandObject Object=" + uid.ToString() +
                    " SelectExpression="+iSelectExpression.getValue() +
                    " iNumberOfLevels=" + iNumberOfLevels);
                String expandobjecthttp = null;
                // The root is expanded through GetRoot with Type=3, and any other object through
                // GetChildren with its ID as the path.
                if (uid.getID().Equals("root"))
                    expandobjecthttp = getProtocol() + "://" + getServer() + ":" + getPort() + "/GetRoot?SessionID=" +
                        iSessionId.getSessionId() + "&Mask=" + environment[0] + "&Type=3";

                else
                {
                    PPRCriteria crit = PPRCriteria.readCriteria(new java.io.StringReader(iSelectExpression.getValue()));
                    // The requested level count is reduced by one before it is sent, and -1 passes
                    // through unchanged. For example, 1 becomes Level=0 and 3 becomes Level=2.
                    if (iNumberOfLevels != -1)
                        iNumberOfLevels -= 1;
                    // The sort method sent is always 0.
                    int sortMethod = 0;
                    String query = "Path=" + java.net.URLEncoder.encode(uid.getID()) + "&Type=2" + "&Mask=" + environment[0] +
                        "&Level=" + iNumberOfLevels + "&Sort=" + sortMethod;
                    expandobjecthttp = getProtocol() + "://" + getServer() + ":" + getPort() + "/GetChildren?SessionID=" +
                        iSessionId.getSessionId() + "&" + query;

                }
                CATXMLNode node = sendRequest(expandobjecthttp);
                Status ret = getErrorStatus(node);
                if (ret != null)
                    return ret;
                if (node != null)
                {
                    Replica queryResult = new Replica("expandObject Result");
                    // Expansion always uses the search mask and the class name ExpandResult, so
                    // rows carry only _WS_UID_, Name and Path.
                    build_replicaFromXML(node, environment[0], "ALL", "ExpandResult", queryResult);
                    oResults.setValue(queryResult);

                    return (new Status("expandObject OK"));
                }
            }
            return (new Status("expandObject KO"));
        }

        /* Methode expandObjectsCount
         * param : SessionToken, Identifier[], String, DirEnum, SelectExpression, int, IntHolder
         * return Status
         */

        public virtual Status expandObjectsCount(SessionToken iSessionId,
            Identifier[] iStartObjectIdentifiers,
        String iRelationName,
        DirEnum iDirection,
        SelectExpression iSelectExpression,
        int iNumberOfLevels,
        IntHolder oNumberOfEntities)
        {
            return (new Status("expandObjectsCount KO"));
        }

        /* Methode expandObjects
         * param : SessionToken, Identifier[], String, DirEnum, int, SelectExpression, ReplicaHolder
         * return Status
         */

        public virtual Status expandObjects(SessionToken iSessionId,
            Identifier[] iStartObjectIdentifiers,
        String iRelationName,
        DirEnum iDirection,
        int iNumberOfLevels,
        SelectExpression iSelectExpression,
        ReplicaHolder oResults)
        {
            return (new Status("expandObjects KO"));
        }

        /* Methode getDocumentStream
         * @deprecated
         * param : SessionToken, Identifier, ReplicaHolder
         * return Status
         */

        [Obsolete]
        public virtual Status getDocumentStream(SessionToken iSessionId,
        Identifier iObjectIdentifier,
        ReplicaHolder oStreamedDocument)
        {
            return (new Status("getDocumentStream KO"));
        }

        /* Methode getDocumentStream1
         * param : SessionToken, Identifier, MimeInfoHolder, ReplicaHolder
         * return Status
         */

        public virtual Status getDocumentStream1(SessionToken iSessionId,
        Identifier iObjectIdentifier,
        MimeInfoHolder oMime,
        ReplicaHolder oStreamedDocument)
        {
            return (new Status("getDocumentStream1 KO"));
        }

        /* Methode getDocumentURL
         * param : SessionToken, Identifier, StringHolder
         * return Status
         */

        public virtual Status getDocumentURL(SessionToken iSessionId,
        Identifier iObjectIdentifier,
        StringHolder oDocumentURL)
        {
            if ((iSessionId != null) && (iSessionId.getSessionId() != null))
            {
                PortalUID uid = PortalUIDServices.convertToUID(StringImpl.createString(iObjectIdentifier.getIdentifier()));
                if (uid != null)
                {
                    String docID = uid.getID();
                    // Only the URL is built here, with no request sent. It embeds the session ID,
                    // so it is valid only while that session lives.
                    String documenturl = getProtocol() + "://" + getServer() + ":" + getPort() + "/Download?SessionID=" +
                        iSessionId.getSessionId() + "&Path=" + java.net.URLEncoder.encode(docID);
                    _trace.traceText("DocumentURL="+documenturl);
                    oDocumentURL.setValue(documenturl);
                    return (new Status("getDocumentURL OK"));
                }
            }
            return (new Status("getDocumentURL KO"));
        }

        /// <summary>
        /// Returns the trimmed text between the first MaskName tags. For example, "&lt;MaskName&gt;
        /// _TREEMASK &lt;/MaskName&gt;" gives "_TREEMASK". Returns null when the opening tag is
        /// absent or the closing tag is absent or comes before it.
        /// </summary>
        public static String getMaskFromSelectExpression(SelectClause exp)
        {
            String val = exp.getValue();
            int s1_start = val.IndexOf("<MaskName>");
            int s1_end = val.IndexOf("</MaskName>");
            if (s1_start < 0) return null;
            if (s1_end < s1_start) return null;
            String value = val.Substring((s1_start + "<MaskName>".Length), s1_end - (s1_start + "<MaskName>".Length)).Trim();
            return value;
        }

        /// <summary>
        /// Builds one class definition named className and one instance per recognised path node.
        /// Any mask other than Browse keeps sub true and omits Modified and Size. Size is declared
        /// only when typeID is MetaDocument.
        /// </summary>
        private static void build_replicaFromXML(CATXMLNode node, String maskID, String typeID, String className, Replica replica)
        {
            _trace.traceText("build_replicaFromXML maskID=" + maskID + " typeID=" + typeID + " className=" + className);


            bool sub = true;
            ClassDef clsDef = replica.createClassDef(className);
            clsDef.getAttributes().add(new AttributeDef("_WS_UID_", AttributeType.String));
            clsDef.getAttributes().add(new AttributeDef("Name", AttributeType.String));
            clsDef.getAttributes().add(new AttributeDef("Path", AttributeType.String));
            if (maskID.Equals(environment[1]))
            {
                sub = false;
                clsDef.getAttributes().add(new AttributeDef("Modified", AttributeType.Date));
                if (typeID.Equals(document_type))
                    clsDef.getAttributes().add(new AttributeDef("Size", AttributeType.Integer));
            }


            CATXMLNode pathList = findChild(node, "pathlist");
            _trace.traceText("build_replicaFromXML pathList=" + pathList);
            if (pathList != null)
            {
                java.util.Enumeration it = ((CATXmlDefaultNode)pathList).getChildren();
                while (it.hasMoreElements())
                {
                    CATXMLNode pathNode = (CATXMLNode)it.nextElement();
                    Instance inst = null;
                    // The type attribute must be present and numeric, or Int32.Parse throws and
                    // the whole build fails. Type values other than 0, 1, 3 and -1 produce no
                    // instance.
                    switch (Int32.Parse(((CATXmlDefaultNode)pathNode).getAttributeValue("type")))
                    {
                        case 0:
                            inst = clsDef.createInstance();
                            String name = ((CATXmlDefaultNode)pathNode).getAttributeValue("name");
                            String path = ((CATXmlDefaultNode)pathNode).getAttributeValue("dir");
                            // The UID path is dir followed directly by name, with no separator
                            // added. For example, dir "/data/" and name "a.txt" give
                            // "/data/a.txt". The UID type is the file's document extension.
                            PortalUID uid2 = PortalUID.getPortalUID(getAdapterID(), maskID, path + name,
                                PPRDocumentServices.getDocumentExtension(name));
                            uid2.addParameter("Nickname", name);

                            PPRReplicaServices.setInstanceValue(inst, "_WS_UID_", uid2.ToString());
                            PPRReplicaServices.setInstanceValue(inst, "Name", name);
                            PPRReplicaServices.setInstanceValue(inst, "Path", path);

                            if (!sub)
                            {
                                try
                                {
                                    String datem = ((CATXmlDefaultNode)pathNode).getAttributeValue("datem");
                                    if (datem != null)
                                    {
                                        // A datem that cannot be parsed only leaves Modified
                                        // unset. The instance is still kept.
                                        Object value = _dateFormat.parse(datem);
                                        PPRReplicaServices.setInstanceValue(inst, "Modified", value);
                                    }
                                }
                                catch (java.text.ParseException e)
                                {
                                    e.printStackTrace();
                                }
                                // In Browse replies, sizeo must be a decimal integer. Unlike
                                // datem, it is not checked for null and is outside the try block.
                                PPRReplicaServices.setInstanceValue(inst, "Size", new java.lang.Integer(((CATXmlDefaultNode)pathNode).getAttributeValue("sizeo")));
                            }
                            break;

                        case 1:
                            inst = clsDef.createInstance();
                            String name2 = ((CATXmlDefaultNode)pathNode).getAttributeValue("name");
                            String path2 = ((CATXmlDefaultNode)pathNode).getAttributeValue("dir");
                            // Directory entries always carry MetaDirectory as their UID type.
                            String tpUID = directory_type;
                            PortalUID uid3 = PortalUID.getPortalUID(getAdapterID(), maskID, path2 + name2, tpUID);
                            uid3.addParameter("Nickname", name2);

                            PPRReplicaServices.setInstanceValue(inst, "_WS_UID_", uid3.ToString());
                            PPRReplicaServices.setInstanceValue(inst, "Name", name2);
                            PPRReplicaServices.setInstanceValue(inst, "Path", path2);

                            if (!sub)
                            {
                                try
                                {
                                    String datem = ((CATXmlDefaultNode)pathNode).getAttributeValue("datem");
                                    if (datem != null)
                                    {
                                        Object value = _dateFormat.parse(datem);
                                        PPRReplicaServices.setInstanceValue(inst, "Modified", value);
                                    }
                                }
                                catch (java.text.ParseException e)
                                {
                                    e.printStackTrace();
                                }
                            }
                            break;

                        case 3:
                            inst = clsDef.createInstance();
                            // In this case the dln attribute feeds the Path column and the UID
                            // prefix, and the name attribute feeds Name and Nickname.
                            String name3 = ((CATXmlDefaultNode)pathNode).getAttributeValue("dln");
                            String path3 = ((CATXmlDefaultNode)pathNode).getAttributeValue("name");

                            String tpUID2 = directory_type;
                            PortalUID uid4 = PortalUID.getPortalUID(getAdapterID(), maskID, name3 + path3, tpUID2);
                            uid4.addParameter("Nickname", path3);

                            PPRReplicaServices.setInstanceValue(inst, "_WS_UID_", uid4.ToString());
                            PPRReplicaServices.setInstanceValue(inst, "Name", path3);
                            PPRReplicaServices.setInstanceValue(inst, "Path", name3);

                            if (!sub)
                            {
                                try
                                {
                                    String datem = ((CATXmlDefaultNode)pathNode).getAttributeValue("datem");
                                    if (datem != null)
                                    {
                                        Object value = _dateFormat.parse(datem);
                                        PPRReplicaServices.setInstanceValue(inst, "Modified", value);
                                    }
                                }
                                catch (java.text.ParseException e)
                                {
                                    e.printStackTrace();
                                }
                            }
                            break;
                        // This is the synthetic root entry built by getObject. It carries a ready
                        // UID string and no Path.
                        case -1:
                            inst = clsDef.createInstance();
                            String name4 = ((CATXmlDefaultNode)pathNode).getAttributeValue("name");
                            String uid = ((CATXmlDefaultNode)pathNode).getAttributeValue("uid");
                            PPRReplicaServices.setInstanceValue(inst, "_WS_UID_", uid);
                            PPRReplicaServices.setInstanceValue(inst, "Name", name4);
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Returns the first direct child with the given tag, or null. Grandchildren are not
        /// searched.
        /// </summary>
        private static CATXMLNode findChild(CATXMLNode node, String tagID)
        {
            CATXMLNode root = null;
            java.util.Enumeration it = ((CATXmlDefaultNode)node).getChildren();
            if (it != null)
                while ((it.hasMoreElements()) && (root == null))
                {
                    CATXMLNode node2 = (CATXMLNode)it.nextElement();
                    if (((CATXmlDefaultNode)node2).getTag().Equals(tagID))
                        root = node2;
                }

            return root;
        }

        /// <summary>
        /// Maps a class name to the visitor's type constant. Unknown names give -1.
        /// </summary>
        private static int getQueryType(String sType)
        {
            int iType = -1;
            if (sType.Equals(document_type))
                iType = iDocType;
            else if (sType.Equals(directory_type))
                iType = iDirType;
            else if (sType.Equals(projet_type))
                iType = iPRJType;
            return iType;
        }

        /* true is the type is supported to be DocumentType */
        private static bool isDocumentType(String classID)
        {
            // XOR with true negates the equality, so this is true for every class id except
            // MetaDirectory, including MetaProject and unknown names such as DEFAULTTREEROOT. For
            // example, MetaDocument gives true and MetaDirectory gives false.
            bool bool2 = true;
            return (directory_type.Equals(classID)) ^ bool2;
        }

        /// <summary>
        /// The class definition is named packageID followed by classID, for example
        /// "MetaSearchMetaDocument". The attribute set depends on the package and on the mode
        /// clause READ or EZQUERY.
        /// </summary>
        private static void get_AttributesDefinition(String packageID,
        String classID,
        ModeClause iModeClause,
        Replica replica)
        {
            _trace.traceText("get_AttributesDefinition packageID="+packageID+
                " classID="+classID + 
                " modeClause="+((iModeClause != null) ? iModeClause.getClause() : null));

            CATSession session = CATSession.getCurrentSession();
            String modeClause = (iModeClause != null) ? iModeClause.getClause() : null;
            ClassDef clsDef = replica.createClassDef(packageID + classID);
            clsDef.getAttributes().add(new AttributeDef("_WS_UID_", AttributeType.String));

            AttributeDef nameAtt = new AttributeDef("Name", AttributeType.String);
            AttributeDef aliasAtt = new AttributeDef("Alias", AttributeType.String);
            AttributeDef typeAtt = new AttributeDef("Type", AttributeType.Integer);
            AttributeDef operatorsAtt = new AttributeDef("Operators", AttributeType.String);

            clsDef.getAttributes().add(nameAtt);
            clsDef.getAttributes().add(aliasAtt);
            clsDef.getAttributes().add(typeAtt);
            clsDef.getAttributes().add(operatorsAtt);


            String aliasName = null;

            // The search package lists searchable Name, and also Path unless EZQUERY is requested.
            // READ mode is excluded here and falls through to the next branch even for this
            // package.
            if (packageID.Equals(environment[0]) &&
                (!"READ".Equals(modeClause)))
            {
                Instance inst = clsDef.createInstance();
                PPRReplicaServices.setInstanceValue(inst, "Name", "Name");
                aliasName = session.getMessageCatalog().get("MetaDataDeclarativeFile", "Name.Alias");
                if (aliasName != null)
                    PPRReplicaServices.setInstanceValue(inst, "Alias", aliasName);
                PPRReplicaServices.setInstanceValue(inst, "Type", new java.lang.Integer(0));
                PPRReplicaServices.setInstanceValue(inst, "Operators", "LIKE,EQUALS");

                if (!"EZQUERY".Equals(modeClause))
                {
                    inst = clsDef.createInstance();
                    PPRReplicaServices.setInstanceValue(inst, "Name", "Path");
                    aliasName = session.getMessageCatalog().get("MetaDataDeclarativeFile", "Path.Alias");
                    if (aliasName != null)
                        PPRReplicaServices.setInstanceValue(inst, "Alias", aliasName);
                    PPRReplicaServices.setInstanceValue(inst, "Type", new java.lang.Integer(0));
                    PPRReplicaServices.setInstanceValue(inst, "Operators", "");
                }
            }

            else if (packageID.Equals(environment[1]) ||
                "READ".Equals(modeClause))
            {
                Instance inst = null;
                // Taken together, these two tests accept every class id, because isDocumentType is
                // true for anything that is not MetaDirectory.
                if ((directory_type.Equals(classID)) || (isDocumentType(classID)))
                {
                    inst = clsDef.createInstance();
                    PPRReplicaServices.setInstanceValue(inst, "Name", "Name");
                    aliasName = session.getMessageCatalog().get("MetaDataDeclarativeFile", "Name.Alias");
                    if (aliasName != null)
                        PPRReplicaServices.setInstanceValue(inst, "Alias", aliasName);
                    PPRReplicaServices.setInstanceValue(inst, "Type", new java.lang.Integer(0));
                    PPRReplicaServices.setInstanceValue(inst, "Operators", "LIKE,EQUALS");

                    // EZQUERY requests and the DEFAULTTREEROOT class get only the Name attribute.
                    if ((!"EZQUERY".Equals(modeClause)) && (!"DEFAULTTREEROOT".Equals(classID)))
                    {
                        inst = clsDef.createInstance();
                        PPRReplicaServices.setInstanceValue(inst, "Name", "Path");
                        aliasName = session.getMessageCatalog().get("MetaDataDeclarativeFile", "Path.Alias");
                        if (aliasName != null)
                            PPRReplicaServices.setInstanceValue(inst, "Alias", aliasName);
                        PPRReplicaServices.setInstanceValue(inst, "Type", new java.lang.Integer(0));
                        PPRReplicaServices.setInstanceValue(inst, "Operators", "EQUALS");

                        inst = clsDef.createInstance();
                        PPRReplicaServices.setInstanceValue(inst, "Name", "Modified");
                        aliasName = session.getMessageCatalog().get("MetaDataDeclarativeFile", "Modified.Alias");
                        if (aliasName != null)
                            PPRReplicaServices.setInstanceValue(inst, "Alias", aliasName);
                        PPRReplicaServices.setInstanceValue(inst, "Type", new java.lang.Integer(10));
                        PPRReplicaServices.setInstanceValue(inst, "Operators", "EQUALS");

                        // Size is listed for every class except MetaDirectory.
                        if (isDocumentType(classID))
                        {
                            inst = clsDef.createInstance();
                            PPRReplicaServices.setInstanceValue(inst, "Name", "Size");
                            aliasName = session.getMessageCatalog().get("MetaDataDeclarativeFile", "Size.Alias");
                            if (aliasName != null)
                                PPRReplicaServices.setInstanceValue(inst, "Alias", aliasName);
                            PPRReplicaServices.setInstanceValue(inst, "Type", new java.lang.Integer(1));
                            PPRReplicaServices.setInstanceValue(inst, "Operators", "EQUALS");
                        }
                    }
                }
            }
        }
    }
}
