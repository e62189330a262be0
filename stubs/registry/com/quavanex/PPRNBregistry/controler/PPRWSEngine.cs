// Stand-in for the registry's web-service engine: the calls the navigator makes on an adapter's web service (found
// through WSRegisterManager and CATServiceManager, with the session's token). A missing service or token, a status
// that leaves the answer empty, or a CATServiceException gives a CATPPRCtrlError (catalog PPRNBregistry).
using com.quavanex.catjsystem;
using com.quavanex.catjwsinfra;
using com.quavanex.catjwsinfra.catjwsitype;
using com.quavanex.pprgenericws;
using com.quavanex.PPRNBbase.exception;
using com.quavanex.PPRNBbase.interfaces;
using com.quavanex.PPRNBbase.interfaces.implementation;
using com.quavanex.PPRNBbase.uid;
using com.quavanex.PPRNBregistry.services.register;
using StringImpl = com.ms.vjsharp.lang.StringImpl;

namespace com.quavanex.PPRNBregistry.controler
{
    public class PPRWSEngine
    {
        private static CATPPRCtrlError Error(global::System.Exception father, string key, string adapter, string status)
        {
            CATPPRCtrlError e = new CATPPRCtrlError(father ?? new java.lang.Exception(key + " " + adapter + ": " + status), "PPRNBregistry", key);
            e.setParameter(1, adapter);
            e.setParameter(2, status);
            return e;
        }

        private static IPPRGenericServices2 Service(CATSession iSession, string iAdapter, out SessionToken token)
        {
            WSRegisterManager register = WSRegisterManager.getRegisterManager(iSession);
            IPPRGenericServices2 service = CATServiceManager.findService(register.getWebServiceForAdapter(iAdapter)) as IPPRGenericServices2;
            if (service == null) throw Error(null, "no_webservice", iAdapter, null);
            token = register.getSessionToken(iAdapter);
            if (token == null) throw Error(null, "no_session", iAdapter, null);
            return service;
        }

        /// <summary>The adapter's packages: their names, with their aliases as NLS names.</summary>
        public virtual PPRNLSStringArrayIF getEnvironmentList(CATSession iSession, string iAdapter)
        {
            IPPRGenericServices2 service = Service(iSession, iAdapter, out SessionToken token);
            PackageDefinitionArrayHolder holder = new PackageDefinitionArrayHolder();
            Status status;
            try { status = service.getPackagesDefinition(token, holder); }
            catch (CATServiceException e) { throw Error(e, "env_error", iAdapter, null); }
            if (holder.getValue() == null) throw Error(null, "env_error", iAdapter, status == null ? null : status.getStatus());
            java.util.Vector names = new java.util.Vector(), nls = new java.util.Vector();
            foreach (PackageDefinition p in holder.getValue())
            {
                names.addElement(p.getIdentifier().getName());
                nls.addElement(p.getAlias());
            }
            return new PPRNLSStringArray(names, nls);
        }

        /// <summary>The types of the package: their ids (the bytes a ClassIdentifier carries), with their names as NLS names.</summary>
        public virtual PPRNLSStringArrayIF getTypeList(CATSession iSession, string iAdapter, string iEnvironment)
        {
            IPPRGenericServices2 service = Service(iSession, iAdapter, out SessionToken token);
            ClassIdentifierArrayHolder holder = new ClassIdentifierArrayHolder();
            Status status;
            try { status = service.getClassesShortDefinition(token, new[] { new PackageIdentifier(iEnvironment, StringImpl.getBytes(iEnvironment)) }, holder); }
            catch (CATServiceException e) { throw Error(e, "types_error", iAdapter, null); }
            if (holder.getValue() == null) throw Error(null, "types_error", iAdapter, status == null ? null : status.getStatus());
            java.util.Vector names = new java.util.Vector(), nls = new java.util.Vector();
            foreach (ClassIdentifier c in holder.getValue())
            {
                string id = c.getpkID() == null ? c.getName() : StringImpl.createString(c.getpkID());
                names.addElement(id);
                nls.addElement(c.getName() ?? id);
            }
            return new PPRNLSStringArray(names, nls);
        }

        /// <summary>Fills oAttributes with the attribute definitions of the type of that package.</summary>
        public virtual void getAttributesDefinition(CATSession iSession, string iAdapter, string iEnvironment, string iType, ModeClause iMode, ReplicaHolder oAttributes)
        {
            IPPRGenericServices2 service = Service(iSession, iAdapter, out SessionToken token);
            Status status;
            try { status = service.getAttributesDefinition(token, new ClassIdentifier(iType, StringImpl.getBytes(iEnvironment)), null, iMode, oAttributes); }
            catch (CATServiceException e) { throw Error(e, "attributes_error", iAdapter, null); }
            if (oAttributes.getValue() == null) throw Error(null, "attributes_error", iAdapter, status == null ? null : status.getStatus());
        }

        /// <summary>The URL the adapter's service gives for the document.</summary>
        public virtual string getDocumentURL(CATSession iSession, PortalUID iUid)
        {
            IPPRGenericServices2 service = Service(iSession, iUid.getAdapter(), out SessionToken token);
            StringHolder holder = new StringHolder();
            Status status;
            try { status = service.getDocumentURL(token, new Identifier(StringImpl.getBytes(iUid.ToString())), holder); }
            catch (CATServiceException e) { throw Error(e, "document_url_error", iUid.getAdapter(), null); }
            if (holder.getValue() == null) throw Error(null, "document_url_error", iUid.getAdapter(), status == null ? null : status.getStatus());
            return holder.getValue();
        }
        /// <summary>Fills oResults with the object's values for the mask (a select clause).</summary>
        public virtual void getObjectProperties(CATSession iSession, PortalUID iUid, string iMask, ReplicaHolder oResults)
        {
            IPPRGenericServices2 service = Service(iSession, iUid.getAdapter(), out SessionToken token);
            Status status;
            try { status = service.getObject(token, new Identifier(StringImpl.getBytes(iUid.ToString())), new SelectClause(iMask), oResults); }
            catch (CATServiceException e) { throw Error(e, "properties_error", iUid.getAdapter(), null); }
            if (oResults.getValue() == null) throw Error(null, "properties_error", iUid.getAdapter(), status == null ? null : status.getStatus());
            // The meta model "_AllModel_" (the object's attributes; its instance gives each one's value type, none
            // known here) is added when the adapter's answer has none.
            com.quavanex.catjsystem.catjsyreplica.ClassDefSet classes = oResults.getValue().getClasses();
            com.quavanex.catjsystem.catjsyreplica.ClassDef objectClass = classes.getItem(iUid.getType());
            if (classes.getItem("_AllModel_") != null || objectClass == null) return;
            com.quavanex.catjsystem.catjsyreplica.ClassDef model = oResults.getValue().createClassDef("_AllModel_");
            for (int a = 0; a < objectClass.getAttributes().getCount(); a++)
                model.getAttributes().add(new com.quavanex.catjsystem.catjsyreplica.AttributeDef(objectClass.getAttributes().getItem(a).getName(), objectClass.getAttributes().getItem(a).getType()));
            model.createInstance();
        }

        /// <summary>The objects linked to the object (iLevels down the relation), as rows: one column per attribute
        /// of the answer's classes (the object id _WS_UID_ as the column UID), one row per instance; no mask is an
        /// empty criteria.</summary>
        public virtual controler.interfaces.type.WSDatasResultSet expandObject(CATSession iSession, PortalUID iUid, string iRelation, string iMask, int iDirection, int iLevels)
        {
            IPPRGenericServices2 service = Service(iSession, iUid.getAdapter(), out SessionToken token);
            ReplicaHolder holder = new ReplicaHolder();
            Status status;
            try { status = service.expandObject(token, new Identifier(StringImpl.getBytes(iUid.ToString())), iRelation, null, new SelectExpression(iMask ?? com.quavanex.PPRNBbase.query.PPRCriteria.getXmlApplication().getXml(new com.quavanex.PPRNBbase.query.PPRCriteria(), false)), iLevels, holder); }
            catch (CATServiceException e) { throw Error(e, "expand_error", iUid.getAdapter(), null); }
            if (holder.getValue() == null) throw Error(null, "expand_error", iUid.getAdapter(), status == null ? null : status.getStatus());
            java.util.Vector columns = new java.util.Vector(), rows = new java.util.Vector();
            com.quavanex.catjsystem.catjsyreplica.ClassDefSet classes = holder.getValue().getClasses();
            for (int c = 0; classes != null && c < classes.getCount(); c++)
            {
                com.quavanex.catjsystem.catjsyreplica.AttributeDefList attrs = classes.getItem(c).getAttributes();
                for (int a = 0; a < attrs.getCount(); a++)
                    if (!columns.contains(attrs.getItem(a).getName())) columns.addElement(attrs.getItem(a).getName());
            }
            for (int c = 0; classes != null && c < classes.getCount(); c++)
            {
                com.quavanex.catjsystem.catjsyreplica.ClassDef cd = classes.getItem(c);
                for (int i = 0; cd.getInstances() != null && i < cd.getInstances().getCount(); i++)
                {
                    object[] row = new object[columns.size()];
                    for (int a = 0; a < cd.getAttributes().getCount(); a++)
                        row[columns.indexOf(cd.getAttributes().getItem(a).getName())] = cd.getInstances().getItem(i).getValue(a);
                    rows.addElement(row);
                }
            }
            string[] names = new string[columns.size()];
            columns.copyInto(names);
            if (columns.indexOf("_WS_UID_") >= 0) names[columns.indexOf("_WS_UID_")] = "UID";
            return new controler.interfaces.type.WSDatasResultSet(new controler.interfaces.type.WSMetaData(names), new controler.interfaces.type.WSResultSet(rows));
        }
    }
}
