namespace com.quavanex
{
	namespace enovcollaborativeworkspace
	{
		namespace enovcwsinterfaces
		{
			using System;
			using com.quavanex.catjsystem;
			using com.quavanex.enovfederationaccess.enovfedeutils;
			using com.quavanex.PPRNBbase.favorites;
			using com.quavanex.PPRNBbase.guid;
			using com.quavanex.PPRNBbase.uid;

			/// <summary> The favourites store over the collaborative workspace store (service FavoritesAccessFactory.SERVICE_NAME):
			/// a folder is a workspace of a classification root (its WTYPE), its id a Workspace UID of the folder's type;
			/// a bookmark is a document of the folder whose path holds the element's UID and whose name is the bookmark's.
			/// </summary>
			public class FavoritesAccess : FavoritesServiceIF
			{
				private static CATTrace _trace = new CATTrace("ENOVCollaborativeWorkspace", "FavoritesAccess");
				private bool tablesMade = false;

				/// <summary> The session's access; the tables and views are made (if missing) on the first use.
				/// </summary>
				private PPRAccess access(CATSession iSession)
				{
					PPRAccess access = PPRAccessFactory.getAccess(iSession);
					if (!tablesMade)
					{
						access.createTableandViews();
						tablesMade = true;
					}
					return access;
				}

				/// <summary> The attributes (RichAtt:Workspace_*) of the session user's folder of that root, or null if he has none.
				/// </summary>
				public virtual java.util.Hashtable getFolderRootInformation(CATSession iSession, int iFolderIndex)
				{
					PPRAccess access = this.access(iSession);
					System.String WID = access.getWIDFromTypeWorkspace(System.Convert.ToString(iFolderIndex), iSession.getUserID());
					if (_trace.isActivated())
						_trace.println("getFolderRootInformation " + iFolderIndex + " " + iSession.getUserID() + ": " + WID);
					return WID == null ? null : access.getAllFromWorkspace(WID);
				}

				/// <summary> A top-level folder of that root for the user.
				/// </summary>
				public virtual PortalUID createFolder(CATSession iSession, System.String iFolderName, System.String iUserID, System.String iFolderType, int iFolderIndex)
				{
					System.String WID = PortalUID.getPortalUID("Workspace", "default", "Workspace#Workspace_ID#" + GUIDGenerator.generate(), iFolderType).ToString();
					access(iSession).CreateWSChildWithWID(iFolderName, iUserID, new CATACL(), null, WID, System.Convert.ToString(iFolderIndex));
					return PortalUID.getPortalUID(WID);
				}

				/// <summary> Puts the element in the folder under that name, as the session user's; false if the store refuses.
				/// </summary>
				public virtual bool bookmarkElement(CATSession iSession, PortalUID iCurrentFolder, System.String iBookmarkName, PortalUID iElementID, System.String[] iMetadata)
				{
					try
					{
						access(iSession).CreateDoc(null, iBookmarkName, iElementID.ToString(), iCurrentFolder.toStringWithoutParameters(), iSession.getUserID(), null, null, - 1, iMetadata);
						return true;
					}
					catch (java.sql.SQLException e)
					{
						_trace.println("bookmarkElement " + iElementID + ": " + e.getMessage());
						return false;
					}
				}

				/// <summary> The elements bookmarked in the folder by that creator, by bookmark name.
				/// </summary>
				public virtual PortalUID[] getDocsFromFatherID(CATSession iSession, PortalUID iFatherURI, System.String iCreatorID)
				{
					ENOVContainer docs = access(iSession).getDocsFromWSID(iFatherURI.toStringWithoutParameters(), iCreatorID);
					PortalUID[] uids = new PortalUID[docs.size()];
					for (int i = 0; i < uids.Length; i++)
						uids[i] = PortalUID.getPortalUID((System.String) ((ENOVMap) docs.elementAt(i)).get("RichAtt:Document_Path"));
					return uids;
				}

				// Not used by the navigator's callers of this store.
				public virtual bool isBookmarkUID(PortalUID iURI)
				{
					throw new java.lang.UnsupportedOperationException("isBookmarkUID");
				}

				public virtual PortalUID getBookmarkOriginalUid(PortalUID iBookmarkURI)
				{
					throw new java.lang.UnsupportedOperationException("getBookmarkOriginalUid");
				}

				public virtual java.util.Hashtable getDocumentInformation(CATSession iSession, PortalUID iDocURI)
				{
					throw new java.lang.UnsupportedOperationException("getDocumentInformation");
				}

				public virtual PortalUID createFolder(CATSession iSession, System.String iFolderName, System.String iUserID, System.String iFolderType, PortalUID iParentUID)
				{
					throw new java.lang.UnsupportedOperationException("createFolder under a parent");
				}
			}
			//End of class FavoritesAccess
		}
	}
	//End of package enovcwsinterfaces;
}
