/*
 * Exposes a generic PPR web-service interface on top of a remote PDM server that is driven through
 * embedded scripts sent over a SOAP connection. sessionLogin opens a server context whose ID
 * becomes the session token and records the chosen database for it in the static _databases table.
 * Each later call checks the token through getDatabase, builds a script with SmartIplatformUtils,
 * runs it with runScript, and turns the returned record list into a replica with toReplica. Object
 * results then get their _WS_UID_ identifiers from buildReplica, while attribute definitions are
 * filtered and annotated by buildReplicaForAttrDef. Settings (ServerURL, Databases,
 * LastRevisionMode, QueryUserMode) are read from the adapter settings, and failures surface as
 * CATServiceException: 101 for an unknown session, 102 for a missing setting, 103 for an
 * unexpected script result, 105 when the settings cannot be loaded, and 205 when no database is
 * configured.
 */
using System;
using java.util;

namespace com.quavanex.pprjnavigatorjalvovan.pprgenericws_smart
{
    public class SmartIplatformServiceImpl : pprgenericws.IPPRGenericServices2
    {
        /// <summary>
        /// One trace shared by all instances; every costly trace message below is built only inside
        /// an isTracing(1) check, so with tracing off the string concatenation is skipped.
        /// </summary>
        private static catjsystem.catjsymonitor.CATIMonitor _trace = catjsystem.catjsymonitor.CATMonitorServices.createTrace("PPR/SmartIplatformServiceImpl");

        /// <summary>
        /// This constant ID selects the settings that getSettingAdapter loads, and buildReplica
        /// stamps it into every object identifier.
        /// </summary>
        public virtual string getAdapterID()
        {
            return "TeamPDM";
        }

        /// <summary>
        /// Loads the settings of the named adapter; a CATPPRAccessError is traced and rethrown as
        /// service exception 105 carrying its message, so callers see a service error instead of
        /// the access error.
        /// </summary>
        private PPRNBregistry.services.adapter.PPRSettingAdapter getSettingAdapter(string iAdapter)
        {
            PPRNBregistry.services.adapter.PPRSettingAdapter settingAdapter = null;
            try
            {
                settingAdapter = PPRNBregistry.services.adapter.PPRSettingAdapter.loadSettingAdapter(iAdapter);
            }
            catch (PPRNBbase.exception.CATPPRAccessError error)
            {
                _trace.traceException("getSettingAdapter", error);
                throw new catjwsinfra.CATServiceException(105, error.getMessage());
            }
            return settingAdapter;
        }

        /// <summary>
        /// ServerURL is required by every call that talks to the server; a missing value fails with
        /// 102 before any connection is attempted.
        /// </summary>
        private string getServerURL(PPRNBregistry.services.adapter.PPRSettingAdapter iSettingAdapter)
        {
            string serverUrl = iSettingAdapter.getParameterValue("ServerURL");
            if ((object)serverUrl == null)
                throw new catjwsinfra.CATServiceException(102, "Parameter ServerURL missing");
            return serverUrl;
        }

        /// <summary>
        /// Splits the comma-separated Databases setting, e.g. "DB1,DB2" gives ["DB1","DB2"].
        /// StringTokenizer drops empty tokens, so "DB1,,DB2" still gives two entries and an empty
        /// value gives an empty Vector, which getUserInformation and sessionLogin reject with 205.
        /// Tokens are not trimmed: "DB1, DB2" yields " DB2".
        /// </summary>
        private Vector getDabataseList(PPRNBregistry.services.adapter.PPRSettingAdapter iSettingAdapter)
        {
            Vector dbList = null;
            string databases = iSettingAdapter.getParameterValue("Databases");
            if ((object)databases == null)
                throw new catjwsinfra.CATServiceException(102, "Parameter Databases missing");
            dbList = new Vector();
            StringTokenizer tokenizer = new StringTokenizer(databases, ",");
            while (tokenizer.hasMoreTokens())
                dbList.addElement(tokenizer.nextToken());
            return dbList;
        }

        /// <summary>
        /// Only a case-insensitive "true" turns the mode on: "TRUE" gives true, while "yes" or a
        /// missing setting gives false. The flag is passed into the query and expand scripts.
        /// </summary>
        public virtual bool getLastRevisionMode(PPRNBregistry.services.adapter.PPRSettingAdapter iSettingAdapter)
        {
            bool lastRevisionMode = false;
            string value = iSettingAdapter.getParameterValue("LastRevisionMode");
            if ((object)value != null)
                lastRevisionMode = string.Equals(value, "true", StringComparison.OrdinalIgnoreCase);
            return lastRevisionMode;
        }

        /// <summary>
        /// Splits on semicolons: "a;b;c" gives {"a","b","c"}. countTokens sizes the array exactly,
        /// because it counts the same tokens the loop then reads. A null input returns null, which
        /// makes the caller leave AuthorizedValues unset.
        /// </summary>
        private static string[] getAuthorizedValues(string iInfo)
        {
            string[] values = null;
            if ((object)iInfo != null)
            {
                StringTokenizer tokenizer = new StringTokenizer(iInfo, ";");
                values = new string[tokenizer.countTokens()];
                int index = 0;
                while (tokenizer.hasMoreTokens())
                    values[index++] = tokenizer.nextToken();
            }
            return values;
        }

        /// <summary>
        /// Parsing is delegated to SmartIplatformUtils.getStringList; when it yields no list the
        /// result is null and TranslatableValuesNLS stays unset.
        /// </summary>
        private static string[] getAuthorizedValuesExt(string iInfo)
        {
            string[] values = null;
            Vector list = SmartIplatformUtils.getStringList(iInfo);
            if ((object)list != null)
            {
                values = new string[list.size()];
                list.copyInto(values);
            }
            return values;
        }

        /// <summary>
        /// Never returns normally: every path ends in throwing a CATServiceException that wraps e,
        /// which is why callers can call it inside a catch and then carry on as if the failed value
        /// had been set. The message is the SOAP fault description when e is a SOAPException with a
        /// fault, otherwise e.getMessage(). The script text is traced to help diagnose the failure.
        /// </summary>
        private pprgenericws.Status handleException(string methodName, java.lang.Exception e, string script)
        {
            _trace.traceText("handleException " + methodName + " script=>" + script);
            catjwsinfra.CATServiceException serviceException = new catjwsinfra.CATServiceException(e);
            string message = null;
            if (e is jalvovan.client.api.embeddedscripts.soap.SOAPException)
            {
                jalvovan.client.api.embeddedscripts.soap.SOAPException soapException = (jalvovan.client.api.embeddedscripts.soap.SOAPException)e;
                jalvovan.client.api.embeddedscripts.soap.SOAPFault fault = soapException.getFault();
                _trace.traceText("handleException " + methodName + " soap.getFault()=>" + fault);
                if (fault != null)
                    message = fault.getDescription();
            }
            if ((object)message == null)
                message = e.getMessage();
            serviceException.setMessage(message);
            throw serviceException;
        }
        
        /// <summary>
        /// Turns the raw attribute rows from toReplica into the attribute definitions that clients
        /// expect. Only the first class is used; it is renamed to environment plus type and gets
        /// five extra attributes, two of them multi-valued. Each row is then either removed or
        /// given Type, Operators and DefaultOperator. When the replica has no class, it is left
        /// untouched.
        /// </summary>
        private void buildReplicaForAttrDef(string iAdapter, string iEnvironment, string iType, string iMask, int iQueryUserMode, catjsystem.catjsyreplica.Replica replica)
        {
            if (_trace.isTracing(1))
                _trace.traceText("buildReplicaForAttrDef(" + iEnvironment + "," + iType + "," + iMask + ")");
            catjsystem.catjsyreplica.ClassDefSet classes = replica.getClasses();
            if (classes.getCount() > 0)
            {
                catjsystem.catjsyreplica.ClassDef classDef = classes.getItem(0);
                classDef.setName(iEnvironment + iType);
                catjsystem.catjsyreplica.AttributeDefList attributes = classDef.getAttributes();
                // The five output attributes are appended to the class before the loop writes them
                // by name on each instance.
                attributes.add(new catjsystem.catjsyreplica.AttributeDef("Type", catjsystem.catjsyreplica.AttributeType.Integer));
                attributes.add(new catjsystem.catjsyreplica.AttributeDef("Operators", catjsystem.catjsyreplica.AttributeType.String));
                attributes.add(new catjsystem.catjsyreplica.AttributeDef("DefaultOperator", catjsystem.catjsyreplica.AttributeType.String));
                catjsystem.catjsyreplica.AttributeDef attrDef = new catjsystem.catjsyreplica.AttributeDef("AuthorizedValues", catjsystem.catjsyreplica.AttributeType.String);
                attrDef.setMultiValuation(true);
                attributes.add(attrDef);
                attrDef = new catjsystem.catjsyreplica.AttributeDef("TranslatableValuesNLS", catjsystem.catjsyreplica.AttributeType.String);
                attrDef.setMultiValuation(true);
                attributes.add(attrDef);
                catjsystem.catjsyreplica.InstanceSet instances = classDef.getInstances();
                int count = instances.getCount();
                catjsystem.catjsyreplica.Instance instance;
                int sdtType;
                bool isUser;
                int refClassType, pprType;
                string name;
                object value = null;
                bool hasAuthorizedValues = false;
                // Walked from the end, so that a removal leaves the instances still to visit in place.
                for (int index = count - 1; index >= 0; index--)
                {
                    instance = instances.getItem(index);
                    name = (string)PPRNPEWS.utils.PPRReplicaServices.getInstanceValue(instance, "Name");
                    // SdtType is unboxed with no null check, so each row is expected to carry it;
                    // a missing IsUser is read as false.
                    sdtType = ((java.lang.Integer)PPRNPEWS.utils.PPRReplicaServices.getInstanceValue(instance, "SdtType")).intValue();
                    value = PPRNPEWS.utils.PPRReplicaServices.getInstanceValue(instance, "IsUser");
                    isUser = value != null ? ((java.lang.Boolean)value).booleanValue() : false;
                    // The same pprType drives both the display filter below and the choice of
                    // operators.
                    pprType = SmartIplatformUtils.toPPRAttributesType(sdtType, isUser);
                    if (SmartIplatformUtils.displayAttribute(iType, name, pprType))
                    {
                        PPRNPEWS.utils.PPRReplicaServices.setInstanceValue(instance, "Type", new java.lang.Integer(pprType));
                        // Reset for each row; otherwise a previous row with authorized values
                        // would carry its flag into this row's operators.
                        hasAuthorizedValues = false;
                        value = PPRNPEWS.utils.PPRReplicaServices.getInstanceValue(instance, "StRefClassType");
                        // A missing StRefClassType becomes -1, which matches none of the listed
                        // cases and so falls into the default branch.
                        refClassType = value != null ? ((java.lang.Integer)value).intValue() : -1;
                        if (_trace.isTracing(1))
                            _trace.traceText(SmartIplatformUtils.getAttributeInfo(iType, name, (string)PPRNPEWS.utils.PPRReplicaServices.getInstanceValue(instance, "Alias"), sdtType, refClassType));
                        // sdtType 5 is always removed, and sdtType 10 is decided by refClassType;
                        // any other sdtType is kept with just its operators set.
                        switch (sdtType)
                        {
                            case 5:
                                if (_trace.isTracing(1))
                                    _trace.traceText("buildReplicaForAttrDef.remove \"" + name + "\" type not supported");
                                instances.remove(index);
                                break;
                            case 10:
                                switch (refClassType)
                                {
                                    // For refClassType 5 and 9 the allowed values are copied from
                                    // StAuthValues (semicolon list) and StAuthValuesExt, and
                                    // hasAuthorizedValues switches the operators to their
                                    // authorized-values form.
                                    case 5:
                                    case 9:
                                        hasAuthorizedValues = true;
                                        value = getAuthorizedValues((string)PPRNPEWS.utils.PPRReplicaServices.getInstanceValue(instance, "StAuthValues"));
                                        if (value != null)
                                            PPRNPEWS.utils.PPRReplicaServices.setInstanceValue(instance, "AuthorizedValues", value);
                                        value = getAuthorizedValuesExt((string)PPRNPEWS.utils.PPRReplicaServices.getInstanceValue(instance, "StAuthValuesExt"));
                                        if (value != null)
                                            PPRNPEWS.utils.PPRReplicaServices.setInstanceValue(instance, "TranslatableValuesNLS", value);
                                        break;
                                    case 1:
                                    case 2:
                                    case 3:
                                        // refClassType 1, 2 and 3 are kept or dropped by query
                                        // user mode and mask. Mode 0 keeps them only under READ or
                                        // SMART_TAB_GENERAL; mode 1 also keeps them under EZQUERY
                                        // and QUERY; mode 2 also keeps them under LIST; mode 3 and
                                        // any other mode keep them always. For example, mode 1
                                        // with mask LIST removes the row, while mode 2 with LIST
                                        // keeps it. A null mask matches no name, so modes 0 to 2
                                        // remove the row.
                                        switch (iQueryUserMode)
                                        {
                                            case 0:
                                                if (!("READ".Equals(iMask)) && (!("SMART_TAB_GENERAL".Equals(iMask))))
                                                {
                                                    if (_trace.isTracing(1))
                                                        _trace.traceText("buildReplicaForAttrDef.remove \"" + name + "\" sdtType=" + sdtType + " queryUserMode=(none)" + iQueryUserMode + " Mask=" + iMask);
                                                    instances.remove(index);
                                                }
                                                break;
                                            case 1:
                                                if ((!("READ".Equals(iMask))) && (!("SMART_TAB_GENERAL".Equals(iMask))) && (!("EZQUERY".Equals(iMask))) && (!("QUERY".Equals(iMask))))
                                                {
                                                    if (_trace.isTracing(1))
                                                        _trace.traceText("buildReplicaForAttrDef.remove \"" + name + "\" sdtType=" + sdtType + " queryUserMode=(attr)" + iQueryUserMode + " Mask=" + iMask);
                                                    instances.remove(index);
                                                }
                                                break;
                                            case 2:
                                                if ((!("READ".Equals(iMask))) && !("SMART_TAB_GENERAL".Equals(iMask)) && !("LIST".Equals(iMask)))
                                                {
                                                    if (_trace.isTracing(1))
                                                        _trace.traceText("buildReplicaForAttrDef.remove \"" + name + "\" sdtType=" + sdtType + " queryUserMode=(res)" + iQueryUserMode + " Mask=" + iMask);
                                                    instances.remove(index);
                                                }
                                                break;
                                            case 3:
                                                break;
                                        }
                                        break;
                                    // Any other refClassType, including the -1 default, is removed
                                    // only under the EZQUERY and QUERY masks and kept under every
                                    // other mask.
                                    default:
                                        if ("EZQUERY".Equals(iMask) || "QUERY".Equals(iMask))
                                        {
                                            if (_trace.isTracing(1))
                                                _trace.traceText("buildReplicaForAttrDef.remove \"" + name + "\" for current mask \"" + iMask + "\"");
                                            instances.remove(index);
                                        }
                                        break;
                                }
                                break;
                        }
                        // Operators and DefaultOperator both depend on pprType and on whether
                        // authorized values were found for this row.
                        PPRNPEWS.utils.PPRReplicaServices.setInstanceValue(instance, "Operators", SmartIplatformUtils.getOperators(pprType, hasAuthorizedValues));
                        PPRNPEWS.utils.PPRReplicaServices.setInstanceValue(instance, "DefaultOperator", SmartIplatformUtils.getDefaultOperator(pprType, hasAuthorizedValues));
                    }
                    else
                    {
                        // Rows that displayAttribute rejects for this type are removed without
                        // setting any value on them.
                        if (_trace.isTracing(1))
                            _trace.traceText("buildReplicaForAttrDef.remove do not display \"" + name + "\" for " + iType + " type " + pprType);
                        instances.remove(index);
                    }
                }
            }
        }

        public virtual pprgenericws.Status getDocumentStream1(catjwsinfra.SessionToken iSessionId, pprgenericws.Identifier iObjectIdentifier, pprgenericws.MimeInfoHolder oMime, catjwsinfra.catjwsitype.ReplicaHolder oStreamedDocument)
        {
			return new pprgenericws.Status("Not Implemented");
        }

        /// <summary>
        /// Returns the trimmed text between the first &lt;MaskName&gt; and &lt;/MaskName&gt;. For
        /// example, "&lt;MaskName&gt; READ &lt;/MaskName&gt;" gives start 0, end 16, maskStart 10,
        /// the substring " READ ", and then "READ". A missing opening tag, or a missing or earlier
        /// closing tag (end below start), returns null.
        /// </summary>
        public static string getMaskFromSelectExpression(pprgenericws.SelectClause iSelectClause)
        {
			string value = iSelectClause.getValue();
			int start = (value.IndexOf("<MaskName>"));
			int end = (value.IndexOf("</MaskName>"));
			if (start < 0)
				return null;
			if (end < start)
				return null;
			int maskStart = start + "<MaskName>".Length;
			return ((value.Substring(maskStart, end - maskStart))).Trim();
        }

        /// <summary>
        /// Lists the configured databases as a replica with one Databases instance per name, in
        /// configured order; sessionLogin later reads the first instance of this class back as the
        /// selected database.
        /// </summary>
        public virtual pprgenericws.Status getUserInformation(pprgenericws.UserNamePassword iUserIdentity, catjwsinfra.catjwsitype.ReplicaHolder oUserEnvironment)
        {
			Vector dbList = getDabataseList(getSettingAdapter(getAdapterID()));
			int index;
			if (_trace.isTracing(1))
			{
				_trace.traceText("dbList : " + dbList.size());
				for (index = 0; index < dbList.size(); index++)
					_trace.traceText("dbList[" + index + "]    " + dbList.elementAt(index) + "");
			}
			// An empty list fails with 205 before the replica is created, so oUserEnvironment
			// stays unset.
			if (dbList.size() == 0)
				throw new catjwsinfra.CATServiceException(205);
			catjsystem.catjsyreplica.Replica userEnvironment = new catjsystem.catjsyreplica.Replica("getUserInformationResult");
			oUserEnvironment.setValue(userEnvironment);
			catjsystem.catjsyreplica.ClassDef classDef = userEnvironment.createClassDef("Databases");
			catjsystem.catjsyreplica.AttributeDef attrDef = new catjsystem.catjsyreplica.AttributeDef("DatabaseName", catjsystem.catjsyreplica.AttributeType.String);
			classDef.getAttributes().add(attrDef);
			Enumeration databases = dbList.elements();
			while (databases.hasMoreElements())
			{
				// The class is looked up by name on each pass; it is the same Databases class
				// created above.
				catjsystem.catjsyreplica.Instance instance = userEnvironment.getClasses().getItem("Databases").createInstance();
				PPRNPEWS.utils.PPRReplicaServices.setInstanceValue(instance, "DatabaseName", databases.nextElement());
			}
			return new pprgenericws.Status("getUserInformation OK");
        }
        
        /// <summary>
        /// Writes the _WS_UID_ identifier of each object row from adapter, environment (the
        /// session's database), type, nickname and file extension. Only the first class is used,
        /// and it is renamed to the type. Attributes that are absent get index -1: without
        /// FILE_NAME the extension is null, and without _3dcType each row takes iType. The nickname
        /// indices are passed on as they are, -1 included.
        /// </summary>
        private void buildReplica(string iAdapter, string iEnvironment, string iType, catjsystem.catjsyreplica.Replica replica)
        {
			if (_trace.isTracing(1))
				_trace.traceText("buildReplica(" + iEnvironment + "," + iType + ")");
			catjsystem.catjsyreplica.ClassDefSet classes = replica.getClasses();
			if (classes.getCount() > 0)
			{
				catjsystem.catjsyreplica.ClassDef classDef = classes.getItem(0);
				classDef.setName(iType);
				catjsystem.catjsyreplica.AttributeDefList attributes = classDef.getAttributes();
				int fileNameIndex = PPRNPEWS.utils.PPRReplicaServices.getAttributeIndex(attributes, "FILE_NAME");
				int nameIndex = PPRNPEWS.utils.PPRReplicaServices.getAttributeIndex(attributes, "TDM_NAME");
				int descriptionIndex = PPRNPEWS.utils.PPRReplicaServices.getAttributeIndex(attributes, "TDM_DESCRIPTION");
				int idIndex = PPRNPEWS.utils.PPRReplicaServices.getAttributeIndex(attributes, "TDM_ID");
				int dispAttrIndex = PPRNPEWS.utils.PPRReplicaServices.getAttributeIndex(attributes, "_3dcDispAttr");
				int typeIndex = PPRNPEWS.utils.PPRReplicaServices.getAttributeIndex(attributes, "_3dcType");
				catjsystem.catjsyreplica.InstanceSet instances = classDef.getInstances();
				int count = instances.getCount();
				{
					catjsystem.catjsyreplica.Instance instance;
					string nickname, extension, type;
					int index = 0;
					for (; index < count; index++)
					{
						instance = instances.getItem(index);
						nickname = SmartIplatformUtils.getNickname(instance, nameIndex, descriptionIndex, idIndex, dispAttrIndex);
						extension = fileNameIndex == -1 ? null : SmartIplatformUtils.getExtension(((object)instance.getValue(fileNameIndex)).ToString());
						type = typeIndex == -1 ? iType : ((object)instance.getValue(typeIndex)).ToString();
						// _WS_UID_ exists because every caller in this file builds the replica
						// with toReplica(..., true), which appends that attribute.
						int uidIndex = PPRNPEWS.utils.PPRReplicaServices.getAttributeIndex(attributes, "_WS_UID_");
						instance.setValue(uidIndex, SmartIplatformUtils.getObjectId(iAdapter, iEnvironment, type, instance, nickname, extension));
					}
				}
			}
        }

        private static PPRNBbase.uid.PortalUID getRelationsParentObject(PPRNBbase.query.PPRCriteria iCriteria)
        {
			PPRNBbase.uid.PortalUID parent = null;
			if ((object)iCriteria != null)
			{
				int count = iCriteria.getNumConditions();
				PPRNBbase.query.PPRCriteriaCondition condition = null;
				for (int index = 0; index < count; index++)
				{
					condition = iCriteria.getConditionAt(index);
					if ((condition.getAttributeName().Equals(("Parent"))))
					{
						parent = PPRNBbase.uid.PortalUID.getPortalUID(condition.getOperand());
						break;
					}
				}
			}
			return parent;
        }

        public virtual pprgenericws.Status createObject(catjwsinfra.SessionToken iSessionId, catjsystem.catjsyreplica.Replica iObject, pprgenericws.IdentifierHolder oIdentifier)
        {
			return new pprgenericws.Status("Not Implemented");
        }

        public virtual pprgenericws.Status createObjects(catjwsinfra.SessionToken iSessionId, catjsystem.catjsyreplica.Replica iObjects, pprgenericws.IdentifierArrayHolder oIdentifiers)
        {
			return new pprgenericws.Status("Not Implemented");
        }

        public virtual pprgenericws.Status deleteObject(catjwsinfra.SessionToken iSessionId, pprgenericws.Identifier iObjectIdentifier)
        {
			return new pprgenericws.Status("Not Implemented");
        }

        public virtual pprgenericws.Status deleteObjects(catjwsinfra.SessionToken iSessionId, pprgenericws.Identifier[] iObjectIdentifiers)
        {
			return new pprgenericws.Status("Not Implemented");
        }

        public virtual pprgenericws.Status expandObjectCount(catjwsinfra.SessionToken iSessionId, pprgenericws.Identifier iObjectIdentifier, string iRelationType, pprgenericws.DirEnum iDirection, pprgenericws.SelectExpression iSelectExpression, int iLevel, catjwsinfra.catjwsitype.IntHolder oCount)
        {
			return new pprgenericws.Status("Not Implemented");
        }

        public virtual pprgenericws.Status expandObjects(catjwsinfra.SessionToken iSessionId, pprgenericws.Identifier[] iObjectIdentifiers, string iRelationType, pprgenericws.DirEnum iDirection, int iLevel, pprgenericws.SelectExpression iSelectExpression, catjwsinfra.catjwsitype.ReplicaHolder oResult)
        {
			return new pprgenericws.Status("Not Implemented");
        }

        public virtual pprgenericws.Status expandObjectsCount(catjwsinfra.SessionToken iSessionId, pprgenericws.Identifier[] iObjectIdentifiers, string iRelationType, pprgenericws.DirEnum iDirection, pprgenericws.SelectExpression iSelectExpression, int iLevel, catjwsinfra.catjwsitype.IntHolder oCount)
        {
			return new pprgenericws.Status("Not Implemented");
        }

        public virtual pprgenericws.Status getAttributesDefinitions(catjwsinfra.SessionToken iSessionId, pprgenericws.ClassAndExtensions[] iClasses, pprgenericws.ModeClause iMode, catjwsinfra.catjwsitype.ReplicaHolder oDefinitions)
        {
			return new pprgenericws.Status("Not Implemented");
        }

        public virtual pprgenericws.Status getAttributesDisplayDefinition(catjwsinfra.SessionToken iSessionId, pprgenericws.ClassIdentifier iClass, pprgenericws.ClassIdentifier[] iExtensions, pprgenericws.ModeClause iMode, catjwsinfra.catjwsitype.ReplicaHolder oDefinitions, pprgenericws.pprvisualdef.PPRDisplayDefinitionHolder oDisplayDefinition)
        {
			return new pprgenericws.Status("Not Implemented");
        }

        public virtual pprgenericws.Status getAttributesDisplayDefinitions(catjwsinfra.SessionToken iSessionId, pprgenericws.ClassAndExtensions[] iClasses, pprgenericws.ModeClause iMode, catjwsinfra.catjwsitype.ReplicaHolder oDefinitions, pprgenericws.pprvisualdef.PPRDisplayDefinitionArrayHolder oDisplayDefinitions)
        {
			return new pprgenericws.Status("Not Implemented");
        }

        public virtual pprgenericws.Status getClassDefinition(catjwsinfra.SessionToken iSessionId, pprgenericws.ClassIdentifier iClass, catjwsinfra.catjwsitype.ReplicaHolder oDefinition)
        {
			return new pprgenericws.Status("Not Implemented");
        }

        public virtual pprgenericws.Status getDocumentStream(catjwsinfra.SessionToken iSessionId, pprgenericws.Identifier iObjectIdentifier, catjwsinfra.catjwsitype.ReplicaHolder oStreamedDocument)
        {
			return new pprgenericws.Status("Not Implemented");
        }

        public virtual pprgenericws.Status getObjects(catjwsinfra.SessionToken iSessionId, pprgenericws.Identifier[] iObjectIdentifiers, pprgenericws.SelectClause iSelectClause, catjwsinfra.catjwsitype.ReplicaHolder oObjects)
        {
			return new pprgenericws.Status("Not Implemented");
        }

        public virtual pprgenericws.Status updateObjects(catjwsinfra.SessionToken iSessionId, catjsystem.catjsyreplica.Replica iObjects)
        {
			return new pprgenericws.Status("Not Implemented");
        }

        /// <summary>
        /// The databases chosen at login, by session token: the environment of the identifiers built.
        /// </summary>
        private static Hashtable _databases = new Hashtable();

        /// <summary>
        /// A missing setting gives QUERY_USER_MODE_NONE; a non-numeric value makes parseInt throw a
        /// NumberFormatException.
        /// </summary>
        private int getQueryUserMode(PPRNBregistry.services.adapter.PPRSettingAdapter iSettingAdapter)
        {
            string value = iSettingAdapter.getParameterValue("QueryUserMode");
            return (object)value != null ? java.lang.Integer.parseInt(value) : SmartIplatformUtils.QUERY_USER_MODE_NONE;
        }

        /// <summary>
        /// Gate for every call that needs a session: a null token, or one never logged in or
        /// already logged out, fails with 101. The returned name serves as the environment in the
        /// identifiers that buildReplica writes.
        /// </summary>
        private string getDatabase(catjwsinfra.SessionToken iSessionId)
        {
            string database = iSessionId == null ? null : (string)_databases.get(iSessionId.getSessionId());
            if ((object)database == null)
                throw new catjwsinfra.CATServiceException(101, "Unknown session");
            return database;
        }

        /// <summary>
        /// Runs the script in the PDM session of the token. A result "Error:..." becomes a service
        /// exception with that text; a transport or script failure goes through handleException.
        /// </summary>
        private object runScript(string methodName, catjwsinfra.SessionToken iSessionId, string script)
        {
            // Checked before connecting, so an unknown token fails with 101 without reaching the
            // server.
            getDatabase(iSessionId);
            string serverURL = getServerURL(getSettingAdapter(getAdapterID()));
            object result = null;
            try
            {
                jalvovan.client.api.embeddedscripts.soap.ConnectionModel connection = new jalvovan.client.api.embeddedscripts.soap.ConnectionModel(serverURL);
                connection.setContextID(iSessionId.getSessionId());
                // A new ConnectionModel is opened for each call and attached to the existing
                // server context through the session ID; no connection object is kept between
                // calls.
                result = connection.execute(SmartIplatformUtils.ST_SCRIPT_LANGUAGE, script, null);
            }
            catch (java.lang.Exception e)
            {
                handleException(methodName, e, script);
            }
            // A result such as "Error:not found" becomes service exception 103 with the message
            // "not found".
            if (result is string && ((string)result).StartsWith("Error:"))
                throw new catjwsinfra.CATServiceException(103, ((string)result).Substring("Error:".Length));
            return result;
        }

        /// <summary>
        /// The record list a script returns as a replica of one class: one attribute per column (and, for
        /// objects, _WS_UID_ for the identifiers buildReplica writes), one instance per record.
        /// </summary>
        private static catjsystem.catjsyreplica.Replica toReplica(string iName, object iResult, bool iObjects)
        {
            catjsystem.catjsyreplica.Replica replica = new catjsystem.catjsyreplica.Replica(iName);
            catjsystem.catjsyreplica.ClassDef classDef = replica.createClassDef(iName);
            // The result must be a record list; anything else, such as a plain string, fails with
            // 103. Columns whose type is java Integer become Integer attributes, and all others
            // become String.
            jalvovan.client.api.recordlist.IMutableRecordList list = iResult as jalvovan.client.api.recordlist.IMutableRecordList;
            if (list == null)
                throw new catjwsinfra.CATServiceException(103, iName + ": no record list");
            jalvovan.client.api.recordlist.IMutableColumns columns = list.getColumns();
            for (int index = 0; index < columns.size(); index++)
            {
                java.lang.Class type = columns.get(index).getType();
                classDef.getAttributes().add(new catjsystem.catjsyreplica.AttributeDef(columns.get(index).getName(), type == java.lang.Class.FromType(typeof(java.lang.Integer)) ? catjsystem.catjsyreplica.AttributeType.Integer : catjsystem.catjsyreplica.AttributeType.String));
            }
            // Appended after the columns, so its index equals the column count and the record loop
            // below, which fills only column indexes, leaves it empty for buildReplica.
            if (iObjects)
                classDef.getAttributes().add(new catjsystem.catjsyreplica.AttributeDef("_WS_UID_", catjsystem.catjsyreplica.AttributeType.String));
            java.util.Iterator records = list.iterator();
            while (records.hasNext())
            {
                jalvovan.client.api.recordlist.IMutableRecord record = (jalvovan.client.api.recordlist.IMutableRecord)records.next();
                catjsystem.catjsyreplica.Instance instance = classDef.createInstance();
                for (int index = 0; index < columns.size(); index++)
                    instance.setValue(index, record.getValue(index));
            }
            return replica;
        }

        private static PPRNBbase.uid.PortalUID toPortalUID(pprgenericws.Identifier iIdentifier)
        {
            // The identifier bytes are turned into a string and parsed as a PortalUID, whose type
            // later names the result replica.
            return PPRNBbase.uid.PortalUIDServices.convertToUID(com.ms.vjsharp.lang.StringImpl.createString(iIdentifier.getIdentifier()));
        }

        /// <summary>
        /// Opens a context on the PDM server (setting ServerURL) for the user, in the database of the
        /// selected environment (class Databases of getUserInformation), else the first configured one.
        /// </summary>
        public virtual pprgenericws.Status sessionLogin(pprgenericws.UserNamePassword iUserIdentity, catjsystem.catjsyreplica.Replica iSelectedEnvironment, catjwsinfra.SessionTokenHolder oSessionId)
        {
            // The settings are loaded once here and reused for both Databases and ServerURL.
            PPRNBregistry.services.adapter.PPRSettingAdapter settingAdapter = getSettingAdapter(getAdapterID());
            string database = null;
            // A null environment, one without a Databases class, or one with an empty Databases
            // class falls back to the first configured database; an empty configuration fails with
            // 205.
            catjsystem.catjsyreplica.ClassDef classDef = iSelectedEnvironment == null ? null : iSelectedEnvironment.getClasses().getItem("Databases");
            if (classDef != null && classDef.getInstances().getCount() > 0)
                database = (string)PPRNPEWS.utils.PPRReplicaServices.getInstanceValue(classDef.getInstances().getItem(0), "DatabaseName");
            if ((object)database == null)
            {
                Vector dbList = getDabataseList(settingAdapter);
                if (dbList.size() == 0)
                    throw new catjwsinfra.CATServiceException(205);
                database = (string)dbList.elementAt(0);
            }
            jalvovan.client.api.embeddedscripts.JalvoVanConnectionString connectionString = new jalvovan.client.api.embeddedscripts.JalvoVanConnectionString();
            connectionString.setUserName(iUserIdentity.getUserName());
            connectionString.setUserPassword(iUserIdentity.getUserPassword());
            connectionString.setDatabaseName(database);
            string serverURL = getServerURL(settingAdapter);
            string contextID = null;
            try
            {
                // The context is created from a connection string holding user name, password and
                // database, and the returned context ID becomes the session token.
                contextID = new jalvovan.client.api.embeddedscripts.soap.ConnectionModel(serverURL).createContext(connectionString.ToString());
            }
            catch (java.lang.Exception e)
            {
                // handleException always throws, so the table entry and the token below are
                // written only after a context was actually created.
                handleException("sessionLogin", e, null);
            }
            // getDatabase needs this entry on every later call; without it the token would be
            // rejected with 101.
            _databases.put(contextID, database);
            oSessionId.setValue(new catjwsinfra.SessionToken(contextID));
            return new pprgenericws.Status("sessionLogin OK");
        }

        public virtual pprgenericws.Status sessionLogout(catjwsinfra.SessionToken iSessionId)
        {
            // An unknown token fails with 101 here, before any server call and before the finally
            // block is reached.
            getDatabase(iSessionId);
            string serverURL = getServerURL(getSettingAdapter(getAdapterID()));
            try
            {
                jalvovan.client.api.embeddedscripts.soap.ConnectionModel connection = new jalvovan.client.api.embeddedscripts.soap.ConnectionModel(serverURL);
                connection.setContextID(iSessionId.getSessionId());
                connection.releaseContext();
            }
            catch (java.lang.Exception e)
            {
                handleException("sessionLogout", e, null);
            }
            finally
            {
                // Runs even when releasing the context fails, so the token is unusable afterwards
                // either way.
                _databases.remove(iSessionId.getSessionId());
            }
            return new pprgenericws.Status("sessionLogout OK");
        }

        /// <summary>The packages are the PDM's super classes (name and external name).</summary>
        public virtual pprgenericws.Status getPackagesDefinition(catjwsinfra.SessionToken iSessionId, pprgenericws.PackageDefinitionArrayHolder oPackages)
        {
            // A single script returns one row per package with columns ClassName and ClassExtName.
            // The name, together with its bytes as ID, forms the identifier, and the external name
            // becomes the alias. An empty result gives an empty array.
            catjsystem.catjsyreplica.ClassDef classDef = toReplica("Packages", runScript("getPackagesDefinition", iSessionId, SmartIplatformUtils.getScriptGetPackagesDefinition()), false).getClasses().getItem(0);
            pprgenericws.PackageDefinition[] packages = new pprgenericws.PackageDefinition[classDef.getInstances().getCount()];
            for (int index = 0; index < packages.Length; index++)
            {
                string name = (string)PPRNPEWS.utils.PPRReplicaServices.getInstanceValue(classDef.getInstances().getItem(index), "ClassName");
                packages[index] = new pprgenericws.PackageDefinition();
                packages[index].setIdentifier(new pprgenericws.PackageIdentifier(name, com.ms.vjsharp.lang.StringImpl.getBytes(name)));
                packages[index].setAlias((string)PPRNPEWS.utils.PPRReplicaServices.getInstanceValue(classDef.getInstances().getItem(index), "ClassExtName"));
            }
            oPackages.setValue(packages);
            return new pprgenericws.Status("getPackagesDefinition OK");
        }

        /// <summary>The types of each package: its leaf classes, as alias and class name.</summary>
        public virtual pprgenericws.Status getClassesShortDefinition(catjwsinfra.SessionToken iSessionId, pprgenericws.PackageIdentifier[] iPackages, pprgenericws.ClassIdentifierArrayHolder oTypes)
        {
            // One script runs per package, and the results are concatenated in package order; an
            // empty iPackages yields an empty array without running any script.
            Vector types = new Vector();
            for (int p = 0; p < iPackages.Length; p++)
            {
                catjsystem.catjsyreplica.ClassDef classDef = toReplica("Classes", runScript("getClassesShortDefinition", iSessionId, SmartIplatformUtils.getScriptGetClassesShortDefinition(iPackages[p].getName())), false).getClasses().getItem(0);
                for (int index = 0; index < classDef.getInstances().getCount(); index++)
                {
                    string name = (string)PPRNPEWS.utils.PPRReplicaServices.getInstanceValue(classDef.getInstances().getItem(index), "ClassName");
                    types.addElement(new pprgenericws.ClassIdentifier((string)PPRNPEWS.utils.PPRReplicaServices.getInstanceValue(classDef.getInstances().getItem(index), "ClassExtName"), com.ms.vjsharp.lang.StringImpl.getBytes(name)));
                }
            }
            pprgenericws.ClassIdentifier[] result = new pprgenericws.ClassIdentifier[types.size()];
            types.copyInto(result);
            oTypes.setValue(result);
            return new pprgenericws.Status("getClassesShortDefinition OK");
        }

        /// <summary>The attributes of the type (its class name; its package in pkID, as the environment) for the mask the mode names.</summary>
        public virtual pprgenericws.Status getAttributesDefinition(catjwsinfra.SessionToken iSessionId, pprgenericws.ClassIdentifier iType, pprgenericws.ClassIdentifier[] iExtensions, pprgenericws.ModeClause iModeClause, catjwsinfra.catjwsitype.ReplicaHolder oAttributes)
        {
            string type = iType.getName();
            // The mask comes from the <MaskName> element of the mode clause and is null when there
            // is no mode or no tag.
            string mask = iModeClause == null ? null : getMaskFromSelectExpression(new pprgenericws.SelectClause(iModeClause.getClause()));
            // The same query user mode goes into the script and into buildReplicaForAttrDef, so
            // the server-side selection and the local filter agree.
            int queryUserMode = getQueryUserMode(getSettingAdapter(getAdapterID()));
            catjsystem.catjsyreplica.Replica replica = toReplica(type, runScript("getAttributesDefinition", iSessionId, SmartIplatformUtils.getScriptGetAttributesDefinition(type, mask, queryUserMode)), false);
            buildReplicaForAttrDef(getAdapterID(), com.ms.vjsharp.lang.StringImpl.createString(iType.getpkID()), type, mask, queryUserMode, replica);
            oAttributes.setValue(replica);
            return new pprgenericws.Status("getAttributesDefinition OK");
        }

        public virtual pprgenericws.Status getObject(catjwsinfra.SessionToken iSessionId, pprgenericws.Identifier iObjectIdentifier, pprgenericws.SelectClause iSelectClause, catjwsinfra.catjwsitype.ReplicaHolder oResults)
        {
            PPRNBbase.uid.PortalUID uid = toPortalUID(iObjectIdentifier);
            string script = null;
            try
            {
                // The script is built inside the try, so a failure while building it is wrapped by
                // handleException; runScript, which stays outside the try, does its own error
                // handling.
                script = SmartIplatformUtils.getScriptGetObject(uid, iSelectClause == null ? null : getMaskFromSelectExpression(iSelectClause));
            }
            catch (java.lang.Exception e)
            {
                handleException("getObject", e, null);
            }
            // The replica and its identifiers use the type of the requested uid and the database
            // of the session.
            catjsystem.catjsyreplica.Replica replica = toReplica(uid.getType(), runScript("getObject", iSessionId, script), true);
            buildReplica(getAdapterID(), getDatabase(iSessionId), uid.getType(), replica);
            oResults.setValue(replica);
            return new pprgenericws.Status("getObject OK");
        }

        /// <summary>
        /// Parses the select expression into criteria and builds the query script from them. The
        /// criteria are returned through oCriteria[0], so queryObjects can name its replica after
        /// the criteria's type. The result size is capped at ST_DEFAULT_MAX_QUERY_RESULT.
        /// </summary>
        private string getQueryScript(pprgenericws.SelectExpression iSelectExpression, int iStartRange, int iEndRange, bool forCount, PPRNBbase.query.PPRCriteria[] oCriteria)
        {
            string script = null;
            try
            {
                PPRNBregistry.services.adapter.PPRSettingAdapter settingAdapter = getSettingAdapter(getAdapterID());
                oCriteria[0] = PPRNBbase.query.PPRCriteria.readCriteria(new java.io.StringReader(iSelectExpression.getValue()));
                script = SmartIplatformUtils.getScriptQueryObjects(oCriteria[0], SmartIplatformUtils.ST_DEFAULT_MAX_QUERY_RESULT, getLastRevisionMode(settingAdapter), getQueryUserMode(settingAdapter), iStartRange, iEndRange, forCount);
            }
            catch (catjwsinfra.CATServiceException)
            {
                throw;
            }
            catch (java.lang.Exception e)
            {
                handleException(forCount ? "queryObjectsCount" : "queryObjects", e, null);
            }
            return script;
        }

        public virtual pprgenericws.Status queryObjectsCount(catjwsinfra.SessionToken iSessionId, pprgenericws.SelectExpression iSelectExpression, catjwsinfra.catjwsitype.IntHolder oResultsCount)
        {
            // Range 0 to -1 combined with forCount asks for a count script. A result of "Count:42"
            // gives 42, and any other result fails with 103; text after the prefix that is not a
            // number makes parseInt throw.
            object result = runScript("queryObjectsCount", iSessionId, getQueryScript(iSelectExpression, 0, -1, true, new PPRNBbase.query.PPRCriteria[1]));
            if (!(result is string) || !((string)result).StartsWith("Count:"))
                throw new catjwsinfra.CATServiceException(103, "queryObjectsCount: no count");
            oResultsCount.setValue(java.lang.Integer.parseInt(((string)result).Substring("Count:".Length)));
            return new pprgenericws.Status("queryObjectsCount OK");
        }

        public virtual pprgenericws.Status queryObjects(catjwsinfra.SessionToken iSessionId, pprgenericws.SelectExpression iSelectExpression, int StartRange, int EndRange, catjwsinfra.catjwsitype.ReplicaHolder oResults)
        {
            // The one-element array acts as an out parameter that receives the parsed criteria.
            PPRNBbase.query.PPRCriteria[] criteria = new PPRNBbase.query.PPRCriteria[1];
            string script = getQueryScript(iSelectExpression, StartRange, EndRange, false, criteria);
            catjsystem.catjsyreplica.Replica replica = toReplica(criteria[0].getTypeName(), runScript("queryObjects", iSessionId, script), true);
            buildReplica(getAdapterID(), getDatabase(iSessionId), criteria[0].getTypeName(), replica);
            oResults.setValue(replica);
            return new pprgenericws.Status("queryObjects OK");
        }

        /// <summary>The relation name is "def#..", "parent#..", "rev#.." or "linkClassId#classId#..".</summary>
        public virtual pprgenericws.Status expandObject(catjwsinfra.SessionToken iSessionId, pprgenericws.Identifier iStartObjectIdentifier, string iRelationName, pprgenericws.DirEnum iDirection, pprgenericws.SelectExpression iSelectExpression, int iNumberOfLevels, catjwsinfra.catjwsitype.ReplicaHolder oResults)
        {
            PPRNBbase.uid.PortalUID uid = toPortalUID(iStartObjectIdentifier);
            string script = null;
            try
            {
                // The relation name and the last-revision mode are passed into the script; as in
                // getQueryScript, service exceptions keep their codes.
                script = SmartIplatformUtils.getScriptExpandObject(uid, iRelationName, getLastRevisionMode(getSettingAdapter(getAdapterID())));
            }
            catch (catjwsinfra.CATServiceException)
            {
                throw;
            }
            catch (java.lang.Exception e)
            {
                handleException("expandObject", e, null);
            }
            catjsystem.catjsyreplica.Replica replica = toReplica(uid.getType(), runScript("expandObject", iSessionId, script), true);
            buildReplica(getAdapterID(), getDatabase(iSessionId), uid.getType(), replica);
            oResults.setValue(replica);
            return new pprgenericws.Status("expandObject OK");
        }

        /// <summary>The file of the object, copied out of the vault, at its download URL under ServerURL.</summary>
        public virtual pprgenericws.Status getDocumentURL(catjwsinfra.SessionToken iSessionId, pprgenericws.Identifier iObjectIdentifier, catjwsinfra.catjwsitype.StringHolder oDocumentURL)
        {
            string script = null;
            try
            {
                script = SmartIplatformUtils.getScriptGetDocumentURL(toPortalUID(iObjectIdentifier));
            }
            catch (java.lang.Exception e)
            {
                handleException("getDocumentURL", e, null);
            }
            // A result of "URL:x" is combined with ServerURL by
            // SmartIplatformUtils.getDocumentURL; any other result fails with 103.
            object result = runScript("getDocumentURL", iSessionId, script);
            if (!(result is string) || !((string)result).StartsWith("URL:"))
                throw new catjwsinfra.CATServiceException(103, "getDocumentURL: no URL");
            oDocumentURL.setValue(SmartIplatformUtils.getDocumentURL(getServerURL(getSettingAdapter(getAdapterID())), ((string)result).Substring("URL:".Length)));
            return new pprgenericws.Status("getDocumentURL OK");
        }

        /// <summary>
        /// Instances hold no per-session state; sessions live only in the static _databases table.
        /// </summary>
        public SmartIplatformServiceImpl()
		{
        }
    }
}
