namespace com.quavanex
{
	namespace enovcollaborativeworkspace
	{
		namespace enovcwsinterfaces
		{
			using System;
			using com.quavanex.catjsystem;
			using com.quavanex.enovfederationaccess.enovfedeutils;
			using com.quavanex.enovcollaborativeworkspace.exception;
			using com.quavanex.PPRNBbase.guid;
			using com.quavanex.PPRNBbase.uid;

			/// <summary> The PPRAccess operations JDBCCalls and OracleJDBCCalls share: the SQL of each
			/// operation over their connection, rows mapped to ENOVMap with the RichAtt keys.
			/// </summary>
			public abstract class PPRAccessSQL
			{
				/// <summary>
				/// Component name passed to every WkAccessException this class throws.
				/// </summary>
				private const System.String COMPONENT = "ENOVCollaborativeWorkspace";
				/// <summary> Type of a user's home workspace: the "root" category of FolderClassificationUtils.
				/// </summary>
				private const System.String HOMEROOT = "0";
				/// <summary>
				/// Every workspace query selects this same column list, so each returns the same
				/// set of columns in the same order.
				/// </summary>
				private const System.String WSCOLUMNS = "WID, WNAME, WCREATOR, WFATHER, WTYPE, WACL, WURL, WICON, WSHDESC, WLODESC, WLOCK, WDATE";
				/// <summary>
				/// The LEFT JOIN keeps a document that is in no workspace, with a null WSID. A
				/// document in several workspaces gives one row per workspace.
				/// </summary>
				private const System.String DOCQUERY = "SELECT C.WSID, D.DID, D.DNAME, D.DPATH, D.DCREATOR, D.DCHECK, D.DMIMETYPE, D.DSIZE, D.DMETADATA, D.DICON, D.DMETA, D.DDATE FROM DOCUMENT D LEFT JOIN CONTAIN C ON C.DID = D.DID";
				/// <summary>
				/// Only these operators are written into the SQL text. test() turns "!=" into
				/// "&lt;&gt;" before checking against this list.
				/// </summary>
				private static readonly System.String[] OPERATORS = new System.String[] {"=", "<>", "<", ">", "<=", ">=", "LIKE"};

				/// <summary> The connection of the implementation (its sag).
				/// </summary>
				protected abstract dbConnect connectionToBase();

				/// <summary> Today's date in the implementation's dialect.
				/// </summary>
				protected abstract System.String today();

				/// <summary>
				/// Converted with the invariant culture, so numeric ids don't take the locale's
				/// format. A null result stays null.
				/// </summary>
				private static System.String text(System.Object o)
				{
					return o == null ? null : System.Convert.ToString(o, System.Globalization.CultureInfo.InvariantCulture);
				}

				/// <summary>
				/// Convert.ToInt64 accepts whatever numeric type the connection returns for
				/// COUNT(*). The result is true only when the count is above zero.
				/// </summary>
				private bool exists(System.String sql, params System.Object[] values)
				{
					return System.Convert.ToInt64(connectionToBase().executeScalar(sql, values)) > 0;
				}

				/// <summary>
				/// The first row, or null on an empty result. Any further rows are ignored.
				/// </summary>
				private static ENOVMap first(ENOVContainer rows)
				{
					return rows.size() > 0 ? (ENOVMap) rows.elementAt(0) : null;
				}

				/// <summary> The top level is stored as father "null", the parent GetAllWSAuthorized asks for.
				/// </summary>
				private static System.String father(System.String WSFatherID)
				{
					// Every WFATHER read and write goes through this, so a null parent matches the
					// stored text "null". A SQL NULL would never match "WFATHER = ?".
					return WSFatherID == null ? "null" : WSFatherID;
				}

				private static System.String newID(System.String kind, System.String type)
				{
					// The key is kind#kind_ID#guid, e.g. "Workspace#Workspace_ID#" followed by a
					// fresh GUID for CreateWS.
					return PortalUID.getPortalUID("Workspace", "default", kind + "#" + kind + "_ID#" + GUIDGenerator.generate(), type).ToString();
				}

				// ---------------------------------------------------------------- workspace create

				public virtual System.String CreateAdminFolder(System.String WSName, System.String WOwnerId, System.String WID, System.String root)
				{
					// Top level (no father), an empty ACL, and the id the caller chose.
					return CreateWSChildWithWID(WSName, WOwnerId, new CATACL(), null, WID, root);
				}

				public virtual System.String CreateWS(System.String WSName, System.String WOwnerId, CATACL acl, System.String WSFatherID, System.String root)
				{
					// A fresh id on every call. Neither this method nor the insert checks the name
					// for uniqueness.
					return CreateWSChildWithWID(WSName, WOwnerId, acl, WSFatherID, newID("Workspace", "Workspace"), root);
				}

				public virtual System.String CreateWSChildWithWID(System.String WSName, System.String WOwnerId, CATACL acl, System.String WSFatherID, System.String WID, System.String root)
				{
					return CreateWSChildWithWID(WSName, WOwnerId, acl, WSFatherID, WID, root, null, null);
				}

				public virtual System.String CreateWSChildWithWID(System.String WSName, System.String WOwnerId, CATACL acl, System.String WSFatherID, System.String WID, System.String root, System.String ShDesc, System.String LoDesc)
				{
					// WURL, WICON and WLOCK are left unset. A null acl is stored as null, not as
					// the text of an empty ACL. The id returned is the one given, not one read
					// back.
					connectionToBase().executeUpdate("INSERT INTO WORKSPACE (WID, WNAME, WCREATOR, WFATHER, WTYPE, WACL, WSHDESC, WLODESC, WDATE) VALUES (?, ?, ?, ?, ?, ?, ?, ?, ?)",
						WID, WSName, WOwnerId, father(WSFatherID), root, acl == null ? null : acl.ToString(), ShDesc, LoDesc, today());
					return WID;
				}

				public virtual System.String CreateWSWK(System.String WSName, System.String WOwnerId, CATACL acl, System.String url, System.String IconPath, System.String WSFatherID)
				{
					System.String WID = newID("Workspace", "Workspace");
					// Web workspace: it sets WURL and WICON but leaves WTYPE unset. getAllWSWK
					// finds it by its non-null URL.
					connectionToBase().executeUpdate("INSERT INTO WORKSPACE (WID, WNAME, WCREATOR, WFATHER, WACL, WURL, WICON, WDATE) VALUES (?, ?, ?, ?, ?, ?, ?, ?)",
						WID, WSName, WOwnerId, father(WSFatherID), acl == null ? null : acl.ToString(), url, IconPath, today());
					return WID;
				}

				/// <summary> The user's home workspace (type "root"); it is created with the given id if the user has none.
				/// </summary>
				public virtual System.String CreateWorkspaceHomeIfNotExist(System.String uid, System.String WID)
				{
					// Looked up by type "0" and creator only. The given WID is used only when no
					// home exists, so the id returned can differ from it.
					System.String home = getWIDFromTypeWorkspace(HOMEROOT, uid);
					if (home != null)
						return home;
					// The home is named after the user, owned by them, and placed at the top
					// level.
					return CreateWSChildWithWID(uid, uid, new CATACL(), null, WID, HOMEROOT);
				}

				// ---------------------------------------------------------------- home hierarchy

				public virtual void AddWSInWSHomeIfNotExist(System.String WID_FATHER, System.String WID_SON)
				{
					// Checked first, so a repeated call for the same pair adds no second (father,
					// son) row.
					if (!IsWSExistInWSHome(WID_FATHER, WID_SON))
						connectionToBase().executeUpdate("INSERT INTO WSHOME (WID_FATHER, WID_SON) VALUES (?, ?)", WID_FATHER, WID_SON);
				}

				public virtual bool IsWSExistInWSHome(System.String WID_FATHER, System.String WID_SON)
				{
					return exists("SELECT COUNT(*) FROM WSHOME WHERE WID_FATHER = ? AND WID_SON = ?", WID_FATHER, WID_SON);
				}

				public virtual void DeleteWSHierarchy1entry(System.String WID_FATHER, System.String WID_SON)
				{
					connectionToBase().executeUpdate("DELETE FROM WSHOME WHERE WID_FATHER = ? AND WID_SON = ?", WID_FATHER, WID_SON);
				}

				public virtual ENOVContainer getWS_ChildFromWS_Father(System.String WID)
				{
					// WSHOMECHILD is read with the workspace columns plus WID_FATHER.
					return connectionToBase().executeQuery("SELECT WID_FATHER, " + WSCOLUMNS + " FROM WSHOMECHILD WHERE WID_FATHER = ? ORDER BY WNAME", WID);
				}

				public virtual System.String getWS_FatherFromWS_Child(System.String WID, System.String OwnerId)
				{
					// Only home entries whose father workspace was created by OwnerId count. With
					// none, the result is null.
					return text(connectionToBase().executeScalar("SELECT H.WID_FATHER FROM WSHOME H JOIN WORKSPACE W ON H.WID_FATHER = W.WID WHERE H.WID_SON = ? AND W.WCREATOR = ?", WID, OwnerId));
				}

				// ---------------------------------------------------------------- workspace queries

				public virtual ENOVContainer getAllWSChild(System.String WID_father)
				{
					// A null father lists the top-level workspaces through the stored "null".
					return connectionToBase().executeQuery("SELECT " + WSCOLUMNS + " FROM WORKSPACE WHERE WFATHER = ? ORDER BY WNAME", father(WID_father));
				}

				public virtual ENOVContainer getAllWorkspaceRoot(System.String root)
				{
					// With HOMEROOT ("0") this lists the home workspace of every user.
					return connectionToBase().executeQuery("SELECT " + WSCOLUMNS + " FROM WORKSPACE WHERE WTYPE = ? ORDER BY WNAME", root);
				}

				/// <summary> The workspace's attributes, or null if there is no such workspace.
				/// </summary>
				public virtual ENOVMap getAllFromWorkspace(System.String WID)
				{
					return first(connectionToBase().executeQuery("SELECT " + WSCOLUMNS + " FROM WORKSPACE WHERE WID = ?", WID));
				}

				public virtual ENOVMap getAllFromWorkspaceWK(System.String WID)
				{
					return getAllFromWorkspace(WID);
				}

				public virtual System.String getWIDFromTypeWorkspace(System.String ForlderType, System.String WCreator)
				{
					return text(connectionToBase().executeScalar("SELECT WID FROM WORKSPACE WHERE WTYPE = ? AND WCREATOR = ?", ForlderType, WCreator));
				}

				public virtual System.String getWIDFromWnameWcreator(System.String WName, System.String WCreator)
				{
					return text(connectionToBase().executeScalar("SELECT WID FROM WORKSPACE WHERE WNAME = ? AND WCREATOR = ?", WName, WCreator));
				}

				public virtual System.String getWIDFromURLOWnerID(System.String URL, System.String WCreator)
				{
					return text(connectionToBase().executeScalar("SELECT WID FROM WORKSPACE WHERE WURL = ? AND WCREATOR = ?", URL, WCreator));
				}

				public virtual System.String getWIDWK(System.String WorkspaceName, System.String WSFatherId, System.String WOwnerID)
				{
					return text(connectionToBase().executeScalar("SELECT WID FROM WORKSPACE WHERE WNAME = ? AND WFATHER = ? AND WCREATOR = ?", WorkspaceName, father(WSFatherId), WOwnerID));
				}

				public virtual ENOVContainer getAllWS(System.String name, System.String owner)
				{
					return connectionToBase().executeQuery("SELECT " + WSCOLUMNS + " FROM WORKSPACE WHERE WNAME = ? AND WCREATOR = ?", name, owner);
				}

				/// <summary> The web workspaces (those with a URL) of a user.
				/// </summary>
				public virtual ENOVContainer getAllWSWK(System.String UID, CATSession iSession)
				{
					return connectionToBase().executeQuery("SELECT " + WSCOLUMNS + " FROM WORKSPACE WHERE WCREATOR = ? AND WURL IS NOT NULL ORDER BY WNAME", UID);
				}

				/// <summary> The workspace's id if it exists, else null.
				/// </summary>
				public virtual System.String WSExist(System.String WID)
				{
					return text(connectionToBase().executeScalar("SELECT WID FROM WORKSPACE WHERE WID = ?", WID));
				}

				public virtual bool isWSEmpty(System.String WID)
				{
					// Empty means no child workspace by WFATHER and no document in CONTAIN. WSHOME
					// entries are not counted.
					return !exists("SELECT COUNT(*) FROM WORKSPACE WHERE WFATHER = ?", WID) && !exists("SELECT COUNT(*) FROM CONTAIN WHERE WSID = ?", WID);
				}

				// ---------------------------------------------------------------- document queries

				public virtual ENOVContainer getDocsFromWSID(System.String WID)
				{
					return connectionToBase().executeQuery("SELECT * FROM WSDOCUMENT WHERE WSID = ? ORDER BY DNAME", WID);
				}

				public virtual ENOVContainer getDocsFromWSID(System.String WID, System.String DCreator)
				{
					return connectionToBase().executeQuery("SELECT * FROM WSDOCUMENT WHERE WSID = ? AND DCREATOR = ? ORDER BY DNAME", WID, DCreator);
				}

				/// <summary> The documents of the workspace that match the criteria: the search string on the
				/// name ('*' any text) and the conditions, joined by the multi-operator (AND by default).
				/// </summary>
				public virtual ENOVContainer getDocsFromWSIDWithCriteria(System.String WID, com.quavanex.PPRNBbase.query.PPRCriteria criteria)
				{
					// The parameter values follow the order of the ? marks: WID, then the search
					// pattern, then one value per condition.
					java.util.Vector values = new java.util.Vector();
					values.add(WID);
					System.String sql = "SELECT * FROM WSDOCUMENT WHERE WSID = ?";
					System.String search = criteria.getSearchString();
					if (search != null && search.Length > 0)
					{
						sql += " AND DNAME LIKE ?";
						// '*' becomes SQL '%', e.g. "rep*" matches "report.txt". A % or _ typed in
						// the search string also acts as a wildcard under LIKE.
						values.add(search.Replace('*', '%'));
					}
					// Any multi-operator other than exactly "OR", including null, joins the
					// conditions with AND.
					System.String join = "OR".Equals(criteria.getMultiOperator()) ? " OR " : " AND ";
					System.String tests = "";
					// test() throws on an unknown attribute or operator, so bad criteria fail
					// before any query runs.
					for (int i = 0; i < criteria.getNumConditions(); i++)
						tests += (i == 0 ? "" : join) + test(criteria.getConditionAttributeAt(i), criteria.getConditionOperatorAt(i), criteria.getConditionOperandAt(i), values);
					// The parentheses keep an OR between conditions inside the WSID filter, e.g.
					// WSID = ? AND (A = ? OR B = ?).
					if (tests.Length > 0)
						sql += " AND (" + tests + ")";
					return connectionToBase().executeQuery(sql + " ORDER BY DNAME", toArray(values));
				}

				public virtual ENOVContainer getDIDFromContain(System.String WID)
				{
					return connectionToBase().executeQuery("SELECT DID FROM CONTAIN WHERE WSID = ?", WID);
				}

				public virtual System.String getNameDocFromDID(System.String DID)
				{
					return text(connectionToBase().executeScalar("SELECT DNAME FROM DOCUMENT WHERE DID = ?", DID));
				}

				public virtual ENOVContainer getAllFromDocument(System.String DID)
				{
					return connectionToBase().executeQuery(DOCQUERY + " WHERE D.DID = ?", DID);
				}

				public virtual ENOVContainer getAllFromDocumentWkb(System.String DID)
				{
					return getAllFromDocument(DID);
				}

				public virtual System.String getWSFatherIDWithDID(System.String DID)
				{
					return text(connectionToBase().executeScalar("SELECT WSID FROM CONTAIN WHERE DID = ?", DID));
				}

				/// <summary> The document's content as UTF-8 text, or null if it has none.
				/// </summary>
				public virtual System.String getContentFromDocument(System.String DID)
				{
					// Any value that is not a byte[], null included, gives null.
					byte[] content = connectionToBase().executeScalar("SELECT DCONTENT FROM DOCUMENT WHERE DID = ?", DID) as byte[];
					// Decoded as UTF-8 whatever DMIMETYPE says.
					return content == null ? null : System.Text.Encoding.UTF8.GetString(content);
				}

				public virtual bool isDocExist(System.String DocName, System.String WID)
				{
					return exists("SELECT COUNT(*) FROM WSDOCUMENT WHERE DNAME = ? AND WSID = ?", DocName, WID);
				}

				public virtual bool isDocExist(System.String DID)
				{
					return exists("SELECT COUNT(*) FROM DOCUMENT WHERE DID = ?", DID);
				}

				// ---------------------------------------------------------------- document create

				/// <summary> Insert the document (a new id when DOCID is null) and put it in the workspace.
				/// </summary>
				private System.String insertDocument(System.String DOCID, System.String DocName, System.String DocPath, System.String WSID, System.String WOwnerId, System.String DCheck, System.String mimetype, long size, System.String metadata, sbyte[] content, System.String Icon, System.String meta)
				{
					// A DOCID supplied by the caller is used as is.
					if (DOCID == null)
						DOCID = newID("Document", "Document");
					// The DOCUMENT row is inserted before its CONTAIN link. The two are separate
					// updates.
					connectionToBase().executeUpdate("INSERT INTO DOCUMENT (DID, DNAME, DPATH, DCREATOR, DCHECK, DMIMETYPE, DSIZE, DMETADATA, DCONTENT, DICON, DMETA, DDATE) VALUES (?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?)",
						DOCID, DocName, DocPath, WOwnerId, DCheck, mimetype, size, metadata, content, Icon, meta, today());
					connectionToBase().executeUpdate("INSERT INTO CONTAIN (WSID, DID) VALUES (?, ?)", WSID, DOCID);
					return DOCID;
				}

				public virtual System.String CreateDoc(System.String DOCID, System.String DocName, System.String DocPath, System.String WSID, System.String WOwnerId, System.String DCheck, System.String mimetype, long size, System.String[] metadata)
				{
					// The metadata lines are joined with "\n", e.g. {"a", "b"} gives "a\nb". A
					// null array stays null.
					return insertDocument(DOCID, DocName, DocPath, WSID, WOwnerId, DCheck, mimetype, size, metadata == null ? null : System.String.Join("\n", metadata), null, null, null);
				}

				public virtual System.String CreateDocBase(System.String DOCID, System.String DocName, System.String WSID, System.String WOwnerId, System.String DCheck, sbyte[] blobFile, System.String mimetype)
				{
					// Size is the byte length of the content, or -1 when there is none.
					return insertDocument(DOCID, DocName, null, WSID, WOwnerId, DCheck, mimetype, blobFile == null ? -1 : blobFile.Length, null, blobFile, null, null);
				}

				public virtual System.String CreateDocWkb(System.String DOCID, System.String DocName, System.String DocPath, System.String WSID, System.String WOwnerId, System.String Icon, System.String DCheck, System.String meta)
				{
					return insertDocument(DOCID, DocName, DocPath, WSID, WOwnerId, DCheck, null, -1, null, null, Icon, meta);
				}

				/// <summary> Create a document in the Administrator's folder of that type.
				/// </summary>
				public virtual System.String CreateDocDefaultAdminFolder(System.String DocName, System.String DocPath, System.String FolderType, System.String DCheck, System.String mimetype)
				{
					// Looks for the folder of that type created by the literal user
					// "Administrator". When there is none, this throws before anything is written.
					System.String WID = getWIDFromTypeWorkspace(FolderType, "Administrator");
					if (WID == null)
						throw new java.lang.Exception("Default Folder not found");
					// Always a new document id, size -1 and no metadata.
					return CreateDoc(null, DocName, DocPath, WID, "Administrator", DCheck, mimetype, - 1, null);
				}

				/// <summary> Create a document in the session user's folder of that type.
				/// </summary>
				public virtual System.String CreateDocDefaultUserFolder(System.String DOCID, System.String DocName, System.String DocPath, System.String FolderType, CATSession session, System.String DCheck, System.String mimetype)
				{
					System.String WID = getWIDFromTypeWorkspace(FolderType, session.getUserID());
					if (WID == null)
						throw new java.lang.Exception("Default Folder not found");
					// The owner is the session user. DOCID may be null for a new id.
					return CreateDoc(DOCID, DocName, DocPath, WID, session.getUserID(), DCheck, mimetype, - 1, null);
				}

				// ---------------------------------------------------------------- delete

				/// <summary> Take the document out of the workspace; a document left in no workspace is deleted.
				/// </summary>
				public virtual void deleteDocument(System.String DID, System.String WSID)
				{
					// The link is removed first, so the NOT IN subquery shows whether any other
					// workspace still holds the document.
					deleteContain(WSID, DID);
					connectionToBase().executeUpdate("DELETE FROM DOCUMENT WHERE DID = ? AND DID NOT IN (SELECT DID FROM CONTAIN)", DID);
				}

				public virtual void deleteContainWbk(System.String WSID, System.String DID)
				{
					// deleteDocument takes the document id before the workspace id.
					deleteDocument(DID, WSID);
				}

				public virtual void deleteContain(System.String WSID, System.String DID)
				{
					connectionToBase().executeUpdate("DELETE FROM CONTAIN WHERE WSID = ? AND DID = ?", WSID, DID);
				}

				public virtual void deleteDoc(System.String WSID, System.String DName, System.String DURL)
				{
					// IS NOT DISTINCT FROM lets a null DURL match a null DPATH, which = would not.
					ENOVContainer docs = connectionToBase().executeQuery("SELECT DID FROM WSDOCUMENT WHERE WSID = ? AND DNAME = ? AND DPATH IS NOT DISTINCT FROM ?", WSID, DName, DURL);
					for (int i = 0; i < docs.size(); i++)
						deleteDocument((System.String) ((ENOVMap) docs.elementAt(i)).get("RichAtt:Document_ID"), WSID);
				}

				/// <summary> Delete a document from every workspace.
				/// </summary>
				/// <exception cref="WkAccessException">if there is no such document.</exception>
				public virtual void deleteDocWithDID(System.String DID)
				{
					if (!isDocExist(DID))
						throw new WkAccessException(null, COMPONENT, "DocumentNotFound");
					// The links are deleted before the document row they point to.
					connectionToBase().executeUpdate("DELETE FROM CONTAIN WHERE DID = ?", DID);
					connectionToBase().executeUpdate("DELETE FROM DOCUMENT WHERE DID = ?", DID);
				}

				/// <summary> Delete the workspace, its documents found in no other workspace and its home entries;
				/// its children are left (deleteAllChildren deletes them).
				/// </summary>
				/// <exception cref="WkAccessException">if there is no such workspace.</exception>
				public virtual void deleteWS(System.String WSID)
				{
					if (WSExist(WSID) == null)
						throw new WkAccessException(null, COMPONENT, "WorkspaceNotFound");
					// Documents go first, while CONTAIN still says which ones this workspace
					// holds. Only those with no link to another workspace are deleted.
					connectionToBase().executeUpdate("DELETE FROM DOCUMENT WHERE DID IN (SELECT DID FROM CONTAIN WHERE WSID = ?) AND DID NOT IN (SELECT DID FROM CONTAIN WHERE WSID <> ?)", WSID, WSID);
					connectionToBase().executeUpdate("DELETE FROM CONTAIN WHERE WSID = ?", WSID);
					connectionToBase().executeUpdate("DELETE FROM WSHOME WHERE WID_FATHER = ? OR WID_SON = ?", WSID, WSID);
					// The WORKSPACE row goes last. Child workspaces keep this id in WFATHER.
					connectionToBase().executeUpdate("DELETE FROM WORKSPACE WHERE WID = ?", WSID);
				}

				/// <summary> Delete the workspace with all its children.
				/// </summary>
				public virtual void deleteContainWS(System.String WSID)
				{
					((PPRAccess) this).deleteAllChildren(WSID);
				}

				// ---------------------------------------------------------------- update

				public virtual void UpdateDocCheckOut(System.String DID, System.String DocCheck)
				{
					connectionToBase().executeUpdate("UPDATE DOCUMENT SET DCHECK = ? WHERE DID = ?", DocCheck, DID);
				}

				public virtual void UpdateDocName(System.String DID, System.String DocNewName)
				{
					connectionToBase().executeUpdate("UPDATE DOCUMENT SET DNAME = ? WHERE DID = ?", DocNewName, DID);
				}

				public virtual void UpdateDocPath(System.String DID, System.String DocNewPath)
				{
					connectionToBase().executeUpdate("UPDATE DOCUMENT SET DPATH = ? WHERE DID = ?", DocNewPath, DID);
				}

				public virtual void UpdateWSName(System.String WSID, System.String WSNewName)
				{
					connectionToBase().executeUpdate("UPDATE WORKSPACE SET WNAME = ? WHERE WID = ?", WSNewName, WSID);
				}

				public virtual void UpdateWSNamewithWidFather(System.String WSFatherId, System.String OldWSName, System.String NewWSName)
				{
					// Renames every workspace under that father that has the old name, not just
					// one.
					connectionToBase().executeUpdate("UPDATE WORKSPACE SET WNAME = ? WHERE WFATHER = ? AND WNAME = ?", NewWSName, father(WSFatherId), OldWSName);
				}

				public virtual void UpdateWSACL(System.String WSID, CATACL acl)
				{
					// A null acl stores null.
					connectionToBase().executeUpdate("UPDATE WORKSPACE SET WACL = ? WHERE WID = ?", acl == null ? null : acl.ToString(), WSID);
				}

				public virtual void UpdateWorkspace(System.String WID, System.String WNAME, System.String SHDESC, System.String LODESC)
				{
					connectionToBase().executeUpdate("UPDATE WORKSPACE SET WNAME = ?, WSHDESC = ?, WLODESC = ? WHERE WID = ?", WNAME, SHDESC, LODESC, WID);
				}

				public virtual void lockWS(System.String WSID, System.String lock_unlock)
				{
					connectionToBase().executeUpdate("UPDATE WORKSPACE SET WLOCK = ? WHERE WID = ?", lock_unlock, WSID);
				}

				// ---------------------------------------------------------------- generic query

				/// <summary> The column an attribute names: a column itself or its RichAtt key; null if none.
				/// </summary>
				private static System.String columnOf(System.String attribute)
				{
					if (attribute == null)
						return null;
					// equivalence() maps column names to RichAtt keys. An attribute matches a
					// column name in any case, or a key exactly.
					java.util.Hashtable keys = dbConnect.equivalence();
					// Upper-cased, so "dname" finds DNAME.
					if (keys.containsKey(attribute.ToUpperInvariant()))
						return attribute.ToUpperInvariant();
					for (java.util.Enumeration e = keys.keys(); e.hasMoreElements(); )
					{
						System.String column = (System.String) e.nextElement();
						// The key comparison is case-sensitive. If two columns share a key, the
						// first one the enumeration yields wins.
						if (attribute.Equals(keys.get(column)))
							return column;
					}
					return null;
				}

				/// <summary> "column operator ?" for a test, its value added to values ('*' any text for LIKE).
				/// </summary>
				private static System.String test(System.String attribute, System.String op, System.String value, java.util.Vector values)
				{
					System.String column = columnOf(attribute);
					// A null operator means "=". The operator is trimmed and upper-cased, so "
					// like " is accepted.
					System.String o = op == null ? "=" : op.Trim().ToUpperInvariant();
					if ("!=".Equals(o))
						o = "<>";
					// Column and operator come only from known lists. The value always goes as a
					// parameter, never into the SQL text.
					if (column == null || System.Array.IndexOf(OPERATORS, o) < 0)
						throw new java.lang.IllegalArgumentException("Unknown attribute or operator: " + attribute + " " + op);
					// '*' is replaced only for LIKE. With "=", a value such as "a*" stays literal.
					values.add(value != null && "LIKE".Equals(o) ? value.Replace('*', '%') : value);
					// E.g. "DNAME LIKE ?".
					return column + " " + o + " ?";
				}

				private static System.Object[] toArray(java.util.Vector values)
				{
					System.Object[] array = new System.Object[values.size()];
					for (int i = 0; i < array.Length; i++)
						array[i] = values.elementAt(i);
					return array;
				}

				/// <summary> SELECT output FROM table WHERE each condition (joined by AND); all columns when output is empty.
				/// </summary>
				public virtual ENOVContainer genericGet(System.String table, ENOVCondition[] tabCondition, System.String[] output)
				{
					// The table name is written into the SQL, so it must be one of
					// dbConnect.TABLES after upper-casing. A null table is rejected.
					System.String t = table == null ? null : table.ToUpperInvariant();
					if (System.Array.IndexOf(dbConnect.TABLES, t) < 0)
						throw new java.lang.IllegalArgumentException("Unknown table: " + table);
					System.String columns = "";
					// A null or empty output selects "*".
					for (int i = 0; output != null && i < output.Length; i++)
					{
						System.String column = columnOf(output[i]);
						if (column == null)
							throw new java.lang.IllegalArgumentException("Unknown attribute: " + output[i]);
						columns += (i == 0 ? "" : ", ") + column;
					}
					java.util.Vector values = new java.util.Vector();
					System.String where = "";
					for (int i = 0; tabCondition != null && i < tabCondition.Length; i++)
						where += (i == 0 ? " WHERE " : " AND ") + test(tabCondition[i].getAttribute(), tabCondition[i].getOperator(), tabCondition[i].getValue(), values);
					return connectionToBase().executeQuery("SELECT " + (columns.Length == 0 ? "*" : columns) + " FROM " + t + where, toArray(values));
				}

				// ---------------------------------------------------------------- ACL and tree

				public virtual bool IsWSAuthorized(CATIUser sid, System.String WID)
				{
					// getAllFromWorkspace gives null for an unknown WID, and that null is passed
					// on to canUserRead.
					return ENOVACLUtils.canUserRead(sid.getUserID(), getAllFromWorkspace(WID));
				}

				/// <summary> The workspaces of the container the user may read.
				/// </summary>
				protected virtual ENOVContainer GetAuthorizedWS(ENOVContainer all, CATIUser sid)
				{
					// Readable workspaces keep their order from the input.
					ENOVContainer authorized = new ENOVContainer();
					for (int i = 0; i < all.size(); i++)
						if (ENOVACLUtils.canUserRead(sid.getUserID(), (ENOVMap) all.elementAt(i)))
							authorized.add(all.elementAt(i));
					return authorized;
				}

				/// <summary> Add the ids of the workspace's descendants to acc, each before its own children.
				/// </summary>
				protected virtual void getAllChildrenRec(System.String WID, java.util.Vector acc)
				{
					// Depth-first and pre-order: A with children B (holding C) and D adds B, C, D.
					ENOVContainer children = getAllWSChild(WID);
					for (int i = 0; i < children.size(); i++)
					{
						// The child id is read through its RichAtt key, not the WID column name.
						System.String child = (System.String) ((ENOVMap) children.elementAt(i)).get("RichAtt:Workspace_ID");
						acc.addElement(child);
						getAllChildrenRec(child, acc);
					}
				}
			}
			//End of class PPRAccessSQL
		}
	}
	//End of package enovcwsinterfaces;
}
