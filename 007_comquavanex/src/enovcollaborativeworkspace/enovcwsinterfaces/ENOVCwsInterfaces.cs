#region

using System;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.quavanex.catjsystem;
using com.quavanex.catjsystem.catjsypo;
using com.quavanex.catjsystem.catjsyreplica;
using com.quavanex.catjwsinfra;
using com.quavanex.catjwsinfra.catjwsitype;
using com.quavanex.pprgenericws;
using com.quavanex.enovcollaborativeworkspace.exception;
using com.quavanex.enovfederationaccess.enovfedeutils;

#endregion

namespace com.quavanex.enovcollaborativeworkspace.enovcwsinterfaces
{
/** @javaflags final */    public sealed partial class PPRAccessFactory
        {
            /// <summary>
            /// Static, so one trace object is shared by every caller of the factory in the process
            /// rather than held per session.
            /// </summary>
            private static CATTrace _trace = new CATTrace("ENOVCollaborativeWorkspace", "PPRAccessFactory");

            /// <summary>
            /// A private constructor keeps the factory from being instantiated; it is reached only
            /// through its static members. Together with sealed, no subclass can add a public
            /// constructor either.
            /// </summary>
            private PPRAccessFactory()
            {
            }

            /** @javaflags public static */
            public static PPRAccess getAccess()
            {
                // Uses the session current on the calling context, so two callers in different
                // sessions can get different PPRAccess instances. Code that already holds a
                // CATSession should pass it to the overload taking a session rather than rely on
                // this form.
                return getAccess(CATSession.getCurrentSession());
            }

            /** @javaflags public static */
            public static PPRAccess getAccess(CATSession iSession)
            {
                // The setting PPRAccess.Implementation picks the class: "Oracle" for OracleJDBCCalls,
                // JDBCCalls otherwise.
                String implementation = new CATSetting(iSession.getEnv(), true).getString("PPRAccess", "Implementation", "JDBC");
                if (_trace.isActivated())
                    _trace.println("getAccess: " + implementation);
                if ("Oracle".Equals(implementation))
                    return new OracleJDBCCalls(iSession);
                return new JDBCCalls(iSession);
            }
            }

/** @javaflags public */    public sealed class VaultAccessFactory
        {
            /// <summary>
            /// default session instance
            /// </summary>
            private const String VAULTACCESSINSTANCE =
                "VaultAccess_Session_Instance";
            /// <summary>
            /// Static and shared by every caller of this factory, like the trace field in
            /// PPRAccessFactory.
            /// </summary>
            private static CATTrace _trace = new CATTrace("ENOVCollaborativeWorkspace", "VaultAccessFactory");

            /// <summary>
            /// A private constructor keeps this factory from being instantiated, so all access goes
            /// through static members keyed on the session.
            /// </summary>
            private VaultAccessFactory()
            {
            }
        }


    /** @javaflags public interface */
    public interface PPRAccess
    {
        /** @javaflags public */
        bool testConnection();
        /** @javaflags public */
        void createTableandViews();
        /** @javaflags public */
        void CreateContentAdmin();
        /** @javaflags public */
        String CreateAdminFolder(String WSName, String WOwnerId, String WID,
            String root);
        /** @javaflags public */
        String CreateWS(String WSName, String WOwnerId, CATACL acl, String WSFatherID, String root);
        /** @javaflags public */
        void AddWSInWSHomeIfNotExist(String WID_FATHER, String WID_SON);
        /** @javaflags public */
        bool IsWSExistInWSHome(String WID_FATHER, String WID_SON);
        /** @javaflags public */
        void DeleteWSHierarchy1entry(String WID_FATHER, String WID_SON);
        /** @javaflags public */
        String CreateWorkspaceHomeIfNotExist(String uid, String WID);
        /** @javaflags public */
        ENOVContainer getWS_ChildFromWS_Father(String WID);
        /** @javaflags public */
        ENOVContainer getAllWSChild(String WID_father);
        /** @javaflags public */
        String getWS_FatherFromWS_Child(String WID, String OwnerId);
        /** @javaflags public */
        ENOVContainer getAllWorkspaceRoot(String root);
        /** @javaflags public */
        ENOVMap getAllFromWorkspace(String WID);
        /** @javaflags public */
        String getWIDFromTypeWorkspace(String ForlderType, String WCreator);
        /** @javaflags public */
        String getWNameFromWID(String WID);
        /** @javaflags public */
        ENOVContainer getDocsFromWSID(String WID);
        /** @javaflags public */
        ENOVContainer getDocsFromWSID(String WID, String DCreator);
        /** @javaflags public */
        ENOVContainer getDocsFromWSIDWithCriteria(String WID, com.quavanex.PPRNBbase.query.PPRCriteria criteria);
        /** @javaflags public */
        ENOVContainer getDIDFromContain(String WID);
        /** @javaflags public */
        String getNameDocFromDID(String DID);
        /** @javaflags public */
        ENOVContainer getAllFromDocument(String DID);
        /** @javaflags public */
        String getWSFatherIDWithDID(String DID);
        /** @javaflags public */
        String getContentFromDocument(String DID);
        /** @javaflags public */
        String CreateDoc(String DOCID, String DocName, String DocPath, String WSID,
            String WOwnerId, String DCheck, String mimetype);
        /** @javaflags public */
        String CreateDoc(String DOCID, String DocName, String DocPath, String WSID,
            String WOwnerId, String DCheck, String mimetype, long size);
        /** @javaflags public */
        String CreateDoc(String DOCID, String DocName, String DocPath, String WSID,
            String WOwnerId, String DCheck, String mimetype, long size, String[] metadata);
        /** @javaflags public */
        String CreateDocDefaultAdminFolder(String DocName, String DocPath,
            String FolderType, String DCheck, String mimetype);
        /** @javaflags public */
        String CreateDocDefaultUserFolder(String DOCID, String DocName,
            String DocPath, String FolderType, CATSession session, String DCheck,
            String mimetype);
        /** @javaflags public */
        String CreateDocBase(	String DOCID,
								String DocName,
								String WSID,
								String WOwnerId,
								String DCheck,
								sbyte[] blobFile,
								String mimetype);
        /** @javaflags public */
        void deleteDocument(String DID, String WSID);
        /** @javaflags public */
        void deleteWS(String WSID)
            /** @javaflags throws */
             ;
        /** @javaflags public */
        void deleteContainWS(String WSID);
        /** @javaflags public */
        void deleteContain(String WSID, String DID);
        /** @javaflags public */
        void deleteContainDefaultUserWS(String FolderType);
        /** @javaflags public */
        void deleteContainAdministratorWS(String FolderType);
        /** @javaflags public */
        void UpdateDocCheckOut(String DID, String DocCheck);
        /** @javaflags public */
        void UpdateWSName(String WSID, String WSNewName);
        /** @javaflags public */
        void UpdateWSACL(String WSID, CATACL acl);
        /** @javaflags public */
        ENOVContainer getAllWS(String name, String owner);
        /** @javaflags public */
        ENOVContainer genericGet(String table, ENOVCondition[] tabCondition, String[] output);
        /** @javaflags public */
        String CreateWSChildWithWID(String WSName, String WOwnerId,
            CATACL acl, String WSFatherID, String WID, String root, String ShDesc, String LoDesc);
        /** @javaflags public */
        String getArgs(ENOVMap hash, String arg);
        /** @javaflags public */
        ENOVContainer GetAllWSAuthorized(CATIUser sid);
        /** @javaflags public */
        bool IsWSAuthorized(CATIUser sid, String WID);
        /** @javaflags public */
        java.util.Vector getAllChildren(String WID);
        /** @javaflags public */
        void deleteAllChildren(String WSID);
        /** @javaflags public */
        String CreateWSWK(String WSName, String WOwnerId, CATACL acl, String url,
            String IconPath, String WSFatherID);
        /** @javaflags public */
        String getWIDFromWnameWcreator(String WName, String WCreator);
        /** @javaflags public */
        String getWIDFromURLOWnerID(String URL, String WCreator);
        /** @javaflags public */
        ENOVMap getAllFromWorkspaceWK(String WID);
        /** @javaflags public */
        ENOVContainer getAllWSWK(String UID, CATSession iSession);
        /** @javaflags public */
        String getWIDWK(String WorkspaceName, String WSFatherId, String WOwnerID);
        /** @javaflags public */
        bool isDocExist(String DocName, String WID);
        /** @javaflags public */
        bool isWSEmpty(String WID);
        /** @javaflags public */
        void deleteDoc(String WSID, String DName, String DURL);
        /** @javaflags public */
        void deleteContainWbk(String WSID, String DID);
        /** @javaflags public */
        void deleteDocWithDID(String DID)
            /** @javaflags throws */
             ;
        /** @javaflags public */
        void UpdateWSNamewithWidFather(String WSFatherId, String OldWSName, String NewWSName);
        /** @javaflags public */
        String CreateWSChildWithWID(String WSName, String WOwnerId,
            CATACL acl, String WSFatherID, String WID, String root);
        /** @javaflags public */
        void lockWS(String WSID, String lock_unlock);
        /** @javaflags public */
        String WSExist(String WID);
        /** @javaflags public */
        bool isDocExist(String DID);
        /** @javaflags public */
        void UpdateDocName(String DID, String DocNewName);
        /** @javaflags public */
        void UpdateDocPath(String DID, String DocNewPath);
        /** @javaflags public */
        void UpdateWorkspace(String WID, String WNAME, String SHDESC,
            String LODESC);

        //Methods for Library Doc
        /** @javaflags public */
        String CreateDocWkb(	String DOCID,
								String DocName,
								String DocPath,
								String WSID,
								String WOwnerId,
								String Icon,
								String DCheck,
								String meta);

        /** @javaflags public */
        ENOVContainer getAllFromDocumentWkb(String DID);
    }

    /** @javaflags public interface */
    public interface VaultAccess
    {
        /** @javaflags public */
        Status sessionLogout(SessionToken iSessionId)
            /** @javaflags throws */
             ;
        /** @javaflags public */
        java.util.Enumeration getVaultAliasNames();
        /** @javaflags public */
        Status TestVaultConnection(CATSession iSession, SessionToken iSessionId)
            /** @javaflags throws */
             ;
        /** @javaflags public */
        Status createObjects(CATSession iSession, SessionToken iSessionId,
            Replica replica, IdentifierArrayHolder oObjectIdentifiers)
            /** @javaflags throws */
             ;
        /** @javaflags public */
        Status deleteObjects(SessionToken iSessionId, Identifier[] iObjectIdentifiers)
            /** @javaflags throws */
             ;
        /** @javaflags public */
        Status getDocumentStream(SessionToken iSessionId,
            Identifier iObjectIdentifier, ReplicaHolder oStreamedDocument)
            /** @javaflags throws */
             ;
        /** @javaflags public */
        Status getDocumentURL(CATSession iSession, SessionToken iSessionId,
            Identifier iObjectIdentifier, StringHolder oDocumentURL)
            /** @javaflags throws */
             ;
    }
}
