/*
 * Builds a workspace folder tree from the XML declaration files found under the install path,
 * either for one user or for the Administrator. scanDeclarationFiles reads each file and hands its
 * root node to processFolderContent, which walks Folder and Document elements recursively. Each
 * folder is made through createAdminFolder or createUserFolder, and the workspace id they return
 * becomes the parent of that folder's children. Folder roots come from FolderClassificationUtils,
 * so a folder whose root number already has a workspace for the owner is reused rather than
 * created again.
 */
namespace com.quavanex
{
	namespace enovcollaborativeworkspace
	{
		namespace enovcwsinterfaces
		{
			using System;
			using System.IO;
			using com.quavanex.catjsystem;
			using com.quavanex.PPRNBbase.guid;
			using com.quavanex.PPRNBbase.exception;
			using com.quavanex.catjsystem.catjsyremovedmethods;
			using com.quavanex.PPRNBbase.uid;

			public partial class FolderCreationUtils
			{
				private static CATTrace _trace = new CATTrace("ENOVCollaborativeWorkspace", "FolderCreationUtils");
				
				/// <summary>
				/// Owner of the user folders and documents this instance creates; when it is null,
				/// createUserContent does nothing, while the admin path never reads it.
				/// </summary>
				private System.String userId;
				
				public FolderCreationUtils()
				{
					userId = null;
				}
				
				public FolderCreationUtils(System.String userId)
				{
					this.userId = null;
					this.userId = userId;
				}
				
				public virtual void  createUserContent(CATSession iSession, System.String rootId)
				{
					// The Administrator is excluded here because its tree is built only through
					// createAdminContent, with admin names and the Admin authorization.
					if (userId == null || rootId == null || userId.Equals("Administrator"))
						return ;
					System.Boolean isAdmin = false;
					scanDeclarationFiles(iSession, isAdmin, rootId);
				}
				
				/// <summary>
				/// Builds the admin tree under the Administrator's home workspace, made if missing.
				/// </summary>
				public virtual void  createAdminContent(CATSession iSession)
				{
					System.String guid = GUIDGenerator.generate();
					// The fresh GUID-based id is only a candidate for the home workspace; the id
					// returned, existing or new, becomes the root for the scan.
					System.String rootId = PPRAccessFactory.getAccess(iSession).CreateWorkspaceHomeIfNotExist("Administrator", PortalUID.getPortalUID("Workspace", "default", "Workspace#Workspace_ID#" + guid, "AdminWorkspace").ToString());
					scanDeclarationFiles(iSession, true, rootId);
				}
				
				/// <summary>
				/// A declared document goes in its folder once: its name is "Sys#catalog#Document.name"
				/// for the admin, else the catalog's text; its path is the declared UID, its MIME type the Type.
				/// </summary>
				private void  createdocument(CATSession iSession, System.String catalogName, System.String docName, System.String docUid, System.String parentWSId, System.String docType, bool isAdmin)
				{
					System.String sname = isAdmin ? "Sys#" + catalogName + "#Document." + docName : iSession.getMessageCatalog().get(catalogName, "Document." + docName);
					if (sname == null)
						sname = docName;
					PPRAccess access = PPRAccessFactory.getAccess(iSession);
					// The check by display name in the parent makes repeated scans add no
					// duplicate document.
					if (!access.isDocExist(sname, parentWSId))
						access.CreateDoc(null, sname, docUid, parentWSId, isAdmin ? "Administrator" : userId, null, docType);
				}
				
				private void  processFolderContent(CATSession iSession, CATXMLNode currentnode, System.String currentnodeId, System.String catalogName, bool isAdmin)
				{
					java.util.Enumeration it = currentnode.getChildren();
					while (it.hasMoreElements())
					{
						CATXMLNode node = (CATXMLNode) it.nextElement();
						if (node.tagIs("Folder"))
						{
							System.String name = node.getAttr("Name", null);
							if (name == null)
							{
								continue;
							}
							System.String auth = node.getAttr("Authorized", null);
							// A folder without Authorized is built in both modes; "User" limits it
							// to user trees and "Admin" to the admin tree, and any other value is
							// skipped in both.
							if ((!isAdmin && auth != null && !"User".Equals(auth)) || (isAdmin && auth != null && !"Admin".Equals(auth)))
								continue;
							System.String typesC = node.getAttr("TypesContainer", null);
							System.String[] types = parseTypes(typesC);
							System.String category = node.getAttr("Category", null);
							System.String currentf = null;
							if (isAdmin)
								currentf = createAdminFolder(iSession, currentnodeId, catalogName, name, category, types);
							else
								currentf = createUserFolder(iSession, currentnodeId, catalogName, name, category, types);
							// When no folder id comes back, the whole subtree of that element is
							// skipped.
							if (currentf != null)
								processFolderContent(iSession, node, currentf, catalogName, isAdmin);
						}
						// A Document element is used only when Name, UID and Type are all present;
						// otherwise it is skipped silently.
						if (node.tagIs("Document"))
						{
							System.String docName = node.getAttr("Name", null);
							if (docName == null)
							{
								continue;
							}
							System.String docUid = node.getAttr("UID", null);
							if (docUid == null)
							{
								continue;
							}
							System.String docType = node.getAttr("Type", null);
							if (docType == null)
							{
								continue;
							}
							createdocument(iSession, catalogName, docName, docUid, currentnodeId, docType, isAdmin);
						}
					}
				}
				
				/// <param name="isAdmin">  is true if we need to update the admin space
				/// </param>
				private void  scanDeclarationFiles(CATSession iSession, bool isAdmin, System.String rootId)
				{
					_trace.println("FolderCreationUtils.init()");
					CATMessageCatalog catalog = iSession.getMessageCatalog();
					System.String CATInstallPath = iSession.getEnv().getValue("CATInstallPath", null);
					if (CATInstallPath == null)
					{
						_trace.println("Error: INSTALLPATH is null. Could not initialize service.");
						return ;
					}
					//  For each folder *.folder contents search *.XMLFolderIndex
					java.io.File[] decls = CATUtilities.searchFiles(CATInstallPath, "resources/command", ".XMLFolderIndex");
					for (int i = 0; i < decls.Length; i++)
					{
						System.String catalogName = decls[i].getName();
						// For "Portal.XMLFolderIndex" the catalog name becomes "Portal"; a name
						// starting with '.' keeps its full text because pi is 0.
						int pi = catalogName.IndexOf((Char) '.');
						if (pi > 0)
							catalogName = catalogName.Substring(0, (pi) - (0));
						CATXMLNode rootnode = CATXMLNode.createNode(decls[i]);
						processFolderContent(iSession, rootnode, rootId, catalogName, isAdmin);
					}
				}
				
				private System.String createAdminFolder(CATSession iSession, System.String parentWSId, System.String catalogName, System.String name, System.String category, System.String[] types)
				{
					System.String uZrUser = null;
					// With a category, an Administrator workspace already filed under that
					// category string is returned at once and nothing is declared.
					if (category != null)
						uZrUser = PPRAccessFactory.getAccess(iSession).getWIDFromTypeWorkspace(category, "Administrator");
					System.String user = "AdminWorkspace";  //  don't use constants from GetAllSpaceServiceBase(geometry)
					System.String sname = "Sys#" + catalogName + "#Folder." + name;
					if (uZrUser == null)
					{
						_trace.println("Generation contenu network");
						System.String guid = GUIDGenerator.generate();
						PortalUID pUidWSID = PortalUID.getPortalUID("Workspace", "default", "Workspace#Workspace_ID#" + guid, user);
						int tcat = FolderClassificationUtils.getInstance(iSession).declareCategory((category == null) ? "admindefault" : category);
						
						if (types != null)
						{
							// Without a category, the first type gets a free root and each later
							// type inherits the root returned so far; for types "a,b" on a fresh
							// counter both map to 10, unless one was already declared, whose own
							// root is then carried on.
							if (category == null)
								tcat = - 1;
							for (int i = 0; i < types.Length; i++)
								if (types[i] != null)
									tcat = FolderClassificationUtils.getInstance(iSession).declareType(types[i], tcat);
						}
						System.String sTcat = System.Convert.ToString(tcat);
						// The lookup is for "Administrator", the owner the folder is created for.
						System.String wid = PPRAccessFactory.getAccess(iSession).getWIDFromTypeWorkspace(sTcat, "Administrator");
						if (wid != null)
							return wid;
						System.String wsId = pUidWSID.ToString();
						CATACL cATACL = new CATACL();
						// The new folder gets an empty ACL, so under canUserRead only its creator,
						// Administrator, can read it.
						PPRAccessFactory.getAccess(iSession).CreateWSChildWithWID(sname, "Administrator", cATACL, parentWSId, wsId, "" + tcat);
						
						return wsId;
					}
					else
						return uZrUser;
				}
				
				private System.String createUserFolder(CATSession iSession, System.String parentWSId, System.String catalogName, System.String name, System.String category, System.String[] types)
				{
					System.String user = "Workspace";
					System.String sname = iSession.getMessageCatalog().get(catalogName, "Folder." + name);
					if (sname == null)
						sname = name;
					// A missing category falls back to "userdefault", whose root is fixed at 1 by
					// FolderClassificationUtils.
					int tcat = FolderClassificationUtils.getInstance(iSession).declareCategory((category == null) ? "userdefault" : category);
					
					if (types != null)
					{
						if (category == null)
							tcat = - 1;
						for (int i = 0; i < types.Length; i++)
							if (types[i] != null)
								tcat = FolderClassificationUtils.getInstance(iSession).declareType(types[i], tcat);
					}
					System.String sTcat = System.Convert.ToString(tcat);
					// The reuse lookup is made for the session's user, while a created folder is
					// owned by userId.
					System.String wid = PPRAccessFactory.getAccess(iSession).getWIDFromTypeWorkspace(sTcat, iSession.getUserID());
					if (wid != null)
						return wid;
					
					CATACL cATACL = new CATACL();
					System.String guid = GUIDGenerator.generate();
					PortalUID pUidWSID = PortalUID.getPortalUID("Workspace", "default", "Workspace#Workspace_ID#" + guid, user);
					PPRAccessFactory.getAccess(iSession).CreateWSChildWithWID(sname, userId, cATACL, parentWSId, pUidWSID.ToString(), "" + tcat);
					
					return pUidWSID.ToString();
				}
				
				private System.String[] parseTypes(System.String types)
				{
					if (types == null)
						return null;
					// Tokens are split on commas without trimming, and empty tokens are dropped:
					// "a,,b" gives ["a","b"], "a, b" gives ["a"," b"], and "" gives an empty
					// array.
					java.util.StringTokenizer stringTokenizer = new java.util.StringTokenizer(types, ",");
					System.String[] result = new System.String[stringTokenizer.countTokens()];
					for (int n = 0; stringTokenizer.hasMoreTokens(); n++)
					{
						result[n] = stringTokenizer.nextToken();
					}
					return result;
				}
			}
			//End of class FolderCreationUtils
		}
	}
	//End of package enovcwsinterfaces;
}
