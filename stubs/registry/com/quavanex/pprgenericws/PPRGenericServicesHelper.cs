// Stand-in for the framework's com.quavanex.pprgenericws.PPRGenericServicesHelper: a web service made of data sets:
// getObject calls the subclass's public static dataSet_ForGetObject(ReplicaHolder, PortalUID) with the identifier's
// UID; the operations a subclass has no data set for answer "<operation> KO".
using com.quavanex.catjsystem.catjsyreplica;
using com.quavanex.catjwsinfra;
using com.quavanex.catjwsinfra.catjwsitype;
using com.quavanex.pprgenericws.pprvisualdef;
using com.quavanex.PPRNBbase.uid;

namespace com.quavanex.pprgenericws
{
    public class PPRGenericServicesHelper : IPPRGenericServices2
    {
        public virtual Status getObject(SessionToken iSessionId, Identifier iObjectIdentifier, SelectClause iSelectClause, ReplicaHolder oResults)
        {
            global::System.Reflection.MethodInfo dataSet = GetType().GetMethod("dataSet_ForGetObject", new[] { typeof(ReplicaHolder), typeof(PortalUID) });
            PortalUID uid = iObjectIdentifier == null ? null : PortalUIDServices.convertToUID(com.ms.vjsharp.lang.StringImpl.createString(iObjectIdentifier.getIdentifier()));
            if (dataSet == null || uid == null) return new Status("getObject KO");
            try { dataSet.Invoke(null, new object[] { oResults, uid }); }
            catch (global::System.Reflection.TargetInvocationException e) { global::System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
            return new Status("getObject OK");
        }

        public virtual Status getUserInformation(UserNamePassword iUserIdentity, ReplicaHolder oUserEnvironment) { return new Status("getUserInformation KO"); }
        public virtual Status sessionLogin(UserNamePassword iUserIdentity, Replica iSelectedEnvironment, SessionTokenHolder oSessionId) { return new Status("sessionLogin KO"); }
        public virtual Status sessionLogout(SessionToken iSessionId) { return new Status("sessionLogout KO"); }
        public virtual Status getPackagesDefinition(SessionToken iSessionId, PackageDefinitionArrayHolder oPackages) { return new Status("getPackagesDefinition KO"); }
        public virtual Status getClassesShortDefinition(SessionToken iSessionId, PackageIdentifier[] iPackages, ClassIdentifierArrayHolder oTypes) { return new Status("getClassesShortDefinition KO"); }
        public virtual Status getClassDefinition(SessionToken iSessionId, ClassIdentifier iClassId, ReplicaHolder oClassDefinition) { return new Status("getClassDefinition KO"); }
        public virtual Status getAttributesDefinition(SessionToken iSessionId, ClassIdentifier iType, ClassIdentifier[] iExtensions, ModeClause iModeClause, ReplicaHolder oAttributes) { return new Status("getAttributesDefinition KO"); }
        public virtual Status getAttributesDefinitions(SessionToken iSessionId, ClassAndExtensions[] iTypes, ModeClause iModeClause, ReplicaHolder oAttributes) { return new Status("getAttributesDefinitions KO"); }
        public virtual Status getAttributesDisplayDefinition(SessionToken iSessionId, ClassIdentifier iType, ClassIdentifier[] iExtensions, ModeClause iModeClause, ReplicaHolder oAttributes, PPRDisplayDefinitionHolder oDisplayCharacteristics) { return new Status("getAttributesDisplayDefinition KO"); }
        public virtual Status getAttributesDisplayDefinitions(SessionToken iSessionId, ClassAndExtensions[] iTypes, ModeClause iModeClause, ReplicaHolder oAttributes, PPRDisplayDefinitionArrayHolder oDisplayCharacteristics) { return new Status("getAttributesDisplayDefinitions KO"); }
        public virtual Status createObject(SessionToken iSessionId, Replica iData, IdentifierHolder oObjectIdentifier) { return new Status("createObject KO"); }
        public virtual Status createObjects(SessionToken iSessionId, Replica iData, IdentifierArrayHolder oObjectIdentifiers) { return new Status("createObjects KO"); }
        public virtual Status deleteObject(SessionToken iSessionId, Identifier iObjectIdentifier) { return new Status("deleteObject KO"); }
        public virtual Status deleteObjects(SessionToken iSessionId, Identifier[] iObjectIdentifiers) { return new Status("deleteObjects KO"); }
        public virtual Status updateObjects(SessionToken iSessionId, Replica iData) { return new Status("updateObjects KO"); }
        public virtual Status getObjects(SessionToken iSessionId, Identifier[] iIdentifiers, SelectClause iSelectClause, ReplicaHolder oResults) { return new Status("getObjects KO"); }
        public virtual Status queryObjectsCount(SessionToken iSessionId, SelectExpression iSelectExpression, IntHolder oResultsCount) { return new Status("queryObjectsCount KO"); }
        public virtual Status queryObjects(SessionToken iSessionId, SelectExpression iSelectExpression, int StartRange, int EndRange, ReplicaHolder oResults) { return new Status("queryObjects KO"); }
        public virtual Status expandObjectCount(SessionToken iSessionId, Identifier iStartObjectIdentifier, string iRelationName, DirEnum iDirection, SelectExpression iSelectExpression, int iNumberOfLevels, IntHolder oNumberOfEntities) { return new Status("expandObjectCount KO"); }
        public virtual Status expandObject(SessionToken iSessionId, Identifier iStartObjectIdentifier, string iRelationName, DirEnum iDirection, SelectExpression iSelectExpression, int iNumberOfLevels, ReplicaHolder oResults) { return new Status("expandObject KO"); }
        public virtual Status expandObjectsCount(SessionToken iSessionId, Identifier[] iStartObjectIdentifiers, string iRelationName, DirEnum iDirection, SelectExpression iSelectExpression, int iNumberOfLevels, IntHolder oNumberOfEntities) { return new Status("expandObjectsCount KO"); }
        public virtual Status expandObjects(SessionToken iSessionId, Identifier[] iStartObjectIdentifiers, string iRelationName, DirEnum iDirection, int iNumberOfLevels, SelectExpression iSelectExpression, ReplicaHolder oResults) { return new Status("expandObjects KO"); }
        public virtual Status getDocumentStream(SessionToken iSessionId, Identifier iObjectIdentifier, ReplicaHolder oStreamedDocument) { return new Status("getDocumentStream KO"); }
        public virtual Status getDocumentStream1(SessionToken iSessionId, Identifier iObjectIdentifier, MimeInfoHolder oMime, ReplicaHolder oStreamedDocument) { return new Status("getDocumentStream1 KO"); }
        public virtual Status getDocumentURL(SessionToken iSessionId, Identifier iObjectIdentifier, StringHolder oDocumentURL) { return new Status("getDocumentURL KO"); }
    }
}
