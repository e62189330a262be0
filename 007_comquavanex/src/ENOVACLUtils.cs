namespace com.quavanex
{
	namespace enovcollaborativeworkspace
	{
		namespace enovcwsinterfaces
		{
			using System;
			using com.quavanex.catjsystem;
			using com.quavanex.PPRNBbase.uid;
			using com.quavanex.PPRNBbase.exception;
			using com.quavanex.enovcollaborativeworkspace.enovcwsutils;

			public partial class ENOVACLUtils
			{
				private static CATTrace _trace = new CATTrace("ENOVCollaborativeWorkspace", "ENOVACLUtils");
				private static CATSecurityToken _readAccess = new CATSecurityToken("Read");
				private static CATSecurityToken _writeAccess = new CATSecurityToken("Write");
				
				/// <summary>
				/// Tests if the user can read given Workspace.
				/// </summary>
				/// <param name="iSession">The session.
				/// </param>
				/// <param name="iWorkspaceId">Workspace Id to check</param>
				/// <returns> true if user can read the Workspace
				/// </returns>
				public static bool canUserReadWorkspace(CATSession iSession, PortalUID iWorkspaceId)
				{
					// Parameters are stripped from the id before the lookup, so two UIDs differing
					// only in parameters reach the same workspace check.
					return canReadWorkspace(iSession, iWorkspaceId.toStringWithoutParameters());
				}
				
				/// <summary>
				/// A null workspace id means no father workspace was found; the answer is then
				/// false and no database access is made.
				/// </summary>
				private static bool canReadWorkspace(CATSession iSession, System.String iWKID)
				{
					System.Boolean isReading = false;
					if (iWKID != null)
					{
						com.quavanex.enovfederationaccess.enovfedeutils.ENOVMap iHash = PPRAccessFactory.getAccess(iSession).getAllFromWorkspace(iWKID);
						// Overload resolution sends the map to the map-taking
						// canUserReadWorkspace, not back to the PortalUID one.
						isReading = canUserReadWorkspace(iSession, iHash);
					}
					return isReading;
				}
				
				public static bool canUserReadWorkspaceElement(CATSession iSession, PortalUID iUid)
				{
					bool canRead = false;
					if (_trace.isActivated()) _trace.println("ENOVACLUtils.canUserReadWorkspaceElement?=" + iUid);
					if (iUid != null)
					{
						// The prefix of the id picks the kind of element; an id matching none of
						// the prefixes below is never readable.
						System.String type = iUid.getID();
						if (type.StartsWith("root") || type.StartsWith("Workspace"))
						{
							canRead = canUserReadWorkspace(iSession, iUid);
						}
						else if (type.StartsWith("Document"))
						{
							// document in a real workspace
							PortalUID iUidWorkspace = PortalUIDTreeUtils.extractRealPUID(iUid);
							// A document is readable exactly when its father workspace is
							// readable.
							System.String wksID = PPRAccessFactory.getAccess().getWSFatherIDWithDID(iUidWorkspace.ToString());
							canRead = canReadWorkspace(iSession, wksID);
						}
						else if (type.StartsWith("Reference") || type.StartsWith("Bookmark"))
						{
							// bookmark
							// For "Reference#", only keep Reference id
							PortalUID iUidWorkspace = PortalUID.getPortalUID(iUid.toStringWithoutParameters());
							// A bookmark whose type and extension differ keeps its extension as a
							// parameter, since the father lookup would otherwise resolve the plain
							// reference.
							if (type.StartsWith("Bookmark") && !iUid.getType().Equals(iUid.getExtension()))
							{
								// special case of replication workspace/virtual bookmark folder
								iUidWorkspace.addParameter("Extension", iUid.getExtension());
							}
							System.String wksID = PPRAccessFactory.getAccess().getWSFatherIDWithDID(iUidWorkspace.ToString());
							if (_trace.isActivated()) _trace.println("ENOVACLUtils.canUserReadWorkspaceElement?fatherWorkspaceId=" + wksID);
							canRead = canReadWorkspace(iSession, wksID);
						}
					}
					return canRead;
				}
				
				/// <summary>
				/// Tests if the session's user can read the workspace whose attributes are given.
				/// </summary>
				public static bool canUserReadWorkspace(CATSession iSession, com.quavanex.enovfederationaccess.enovfedeutils.ENOVMap iWorkspace)
				{
					return canUserRead(iSession.getUserID(), iWorkspace);
				}
				
				/// <summary>
				/// The owner reads his workspace; another user when the workspace's ACL grants him read access.
				/// No workspace (null) is not readable.
				/// </summary>
				internal static bool canUserRead(System.String user, com.quavanex.enovfederationaccess.enovfedeutils.ENOVMap iWorkspace)
				{
					if (iWorkspace == null)
						return false;
					if (user != null && user.Equals(iWorkspace.get("RichAtt:Workspace_Creator")))
						return true;
					return new CATACL((System.String) iWorkspace.get("RichAtt:Workspace_ACL")).isGranted(user, _readAccess);
				}
			}
			//End of class ENOVACLUtils
		}
	}
	//End of package enovcwsinterfaces;
}
