// Stand-in for the framework's com.quavanex.pprgenericws.IPPRGenericServices2: the generic web-service contract of an adapter.
using com.quavanex.catjsystem.catjsyreplica;
using com.quavanex.catjwsinfra;
using com.quavanex.catjwsinfra.catjwsitype;
using com.quavanex.pprgenericws.pprvisualdef;

namespace com.quavanex.pprgenericws
{
    public interface IPPRGenericServices2
    {
        Status getUserInformation(UserNamePassword iUserIdentity, ReplicaHolder oUserEnvironment);
        Status sessionLogin(UserNamePassword iUserIdentity, Replica iSelectedEnvironment, SessionTokenHolder oSessionId);
        Status sessionLogout(SessionToken iSessionId);
        Status getPackagesDefinition(SessionToken iSessionId, PackageDefinitionArrayHolder oPackages);
        Status getClassesShortDefinition(SessionToken iSessionId, PackageIdentifier[] iPackages, ClassIdentifierArrayHolder oTypes);
        Status getClassDefinition(SessionToken iSessionId, ClassIdentifier iClassId, ReplicaHolder oClassDefinition);
        Status getAttributesDefinition(SessionToken iSessionId, ClassIdentifier iType, ClassIdentifier[] iExtensions, ModeClause iModeClause, ReplicaHolder oAttributes);
        Status getAttributesDefinitions(SessionToken iSessionId, ClassAndExtensions[] iTypes, ModeClause iModeClause, ReplicaHolder oAttributes);
        Status getAttributesDisplayDefinition(SessionToken iSessionId, ClassIdentifier iType, ClassIdentifier[] iExtensions, ModeClause iModeClause, ReplicaHolder oAttributes, PPRDisplayDefinitionHolder oDisplayCharacteristics);
        Status getAttributesDisplayDefinitions(SessionToken iSessionId, ClassAndExtensions[] iTypes, ModeClause iModeClause, ReplicaHolder oAttributes, PPRDisplayDefinitionArrayHolder oDisplayCharacteristics);
        Status createObject(SessionToken iSessionId, Replica iData, IdentifierHolder oObjectIdentifier);
        Status createObjects(SessionToken iSessionId, Replica iData, IdentifierArrayHolder oObjectIdentifiers);
        Status deleteObject(SessionToken iSessionId, Identifier iObjectIdentifier);
        Status deleteObjects(SessionToken iSessionId, Identifier[] iObjectIdentifiers);
        Status updateObjects(SessionToken iSessionId, Replica iData);
        Status getObject(SessionToken iSessionId, Identifier iObjectIdentifier, SelectClause iSelectClause, ReplicaHolder oResults);
        Status getObjects(SessionToken iSessionId, Identifier[] iIdentifiers, SelectClause iSelectClause, ReplicaHolder oResults);
        Status queryObjectsCount(SessionToken iSessionId, SelectExpression iSelectExpression, IntHolder oResultsCount);
        Status queryObjects(SessionToken iSessionId, SelectExpression iSelectExpression, int StartRange, int EndRange, ReplicaHolder oResults);
        Status expandObjectCount(SessionToken iSessionId, Identifier iStartObjectIdentifier, string iRelationName, DirEnum iDirection, SelectExpression iSelectExpression, int iNumberOfLevels, IntHolder oNumberOfEntities);
        Status expandObject(SessionToken iSessionId, Identifier iStartObjectIdentifier, string iRelationName, DirEnum iDirection, SelectExpression iSelectExpression, int iNumberOfLevels, ReplicaHolder oResults);
        Status expandObjectsCount(SessionToken iSessionId, Identifier[] iStartObjectIdentifiers, string iRelationName, DirEnum iDirection, SelectExpression iSelectExpression, int iNumberOfLevels, IntHolder oNumberOfEntities);
        Status expandObjects(SessionToken iSessionId, Identifier[] iStartObjectIdentifiers, string iRelationName, DirEnum iDirection, int iNumberOfLevels, SelectExpression iSelectExpression, ReplicaHolder oResults);
        Status getDocumentStream(SessionToken iSessionId, Identifier iObjectIdentifier, ReplicaHolder oStreamedDocument);
        Status getDocumentStream1(SessionToken iSessionId, Identifier iObjectIdentifier, MimeInfoHolder oMime, ReplicaHolder oStreamedDocument);
        Status getDocumentURL(SessionToken iSessionId, Identifier iObjectIdentifier, StringHolder oDocumentURL);
    }
}
