namespace com.quavanex
{
	namespace enovcollaborativeworkspace
	{
		namespace enovcwsinterfaces
		{
			using System;
			using System.Collections;
			using com.quavanex.catjsystem;
			using com.quavanex.catjsystem.catjsypo;
			using com.quavanex.enovfederationaccess.enovfdasoap;
			using com.quavanex.enovfederationaccess.enovfedeutils;

			/// <summary> Acces class to C WKSP administration.
			/// </summary>
			public partial class JDBCCalls:PPRAccessSQL, PPRAccess
			{
				/// <summary>
				/// Turned on only when tracing is active at construction time.
				/// </summary>
				private java.lang.Boolean debug;
				private static CATTrace _trace = new CATTrace("ENOVCollaborativeWorkspace", "JDBCCalls");
				private dbConnect sag;
				private static java.util.Hashtable Equivalence = dbConnect.equivalence();


				/// <summary> Constructor.
				/// 
				/// </summary>
				/// <param name="_debug">debug mode (true or false)
				/// </param>
				/// <param name="iSession">
				/// </param>
				[System.Obsolete]
				public JDBCCalls(System.Boolean _debug, CATSession iSession)
					: this(iSession)
				{
				}

				/// <summary> Constructor.
				/// 
				/// </summary>
				/// <param name="iSession">
				/// </param>
				public JDBCCalls(CATSession iSession)
				{
					debug = new java.lang.Boolean(false);
					if (_trace.isActivated())
						debug = new java.lang.Boolean(true);
					sag = new dbConnect();
				}

				/// <summary> Test the connecion.
				/// 
				/// </summary>
				/// <param name="DbUserId">Database user id.
				/// </param>
				/// <param name="DbPasswd">Database password.
				/// </param>
				/// <param name="DbName">Database name.
				/// 
				/// </param>
				/// <returns> true if it succeeds, false if it fails.
				/// </returns>
				public virtual bool testConnection(System.String DbUserId, System.String DbPasswd, System.String DbName)
				{
					// The parameters are ignored; the connection uses the settings of dbConnect.
					dbConnect dbc = new dbConnect();
					return dbc.connection();
				}

				/// <summary> Test the connecion.
				/// 
				/// </summary>
				public virtual bool testConnection()
				{
					dbConnect dbc = new dbConnect();
					return dbc.connection();
				}

				/// <summary> Create Tables and Views.
				/// 
				/// </summary>
				/// <exception cref="java.sql.SQLException">if tables or views cannot be created.
				/// </exception>
				public virtual void createTableandViews()
				{
					sag.createTableWS();
					sag.createViewWS();
				}

				/// <summary> Create the content of an admin.
				/// 
				/// </summary>
				public virtual void CreateContentAdmin()
				{
					if (_trace.isActivated())
						_trace.println("CreateContentAdmin");
					FolderCreationUtils folders = new FolderCreationUtils();
					folders.createAdminContent(CATSession.getCurrentSession());
				}

				/// <summary> Create a document object
				/// 
				/// </summary>
				/// <param name="DOCID">Document ID
				/// </param>
				/// <param name="DocName">Document name
				/// </param>
				/// <param name="DocPath">Document path (optional)
				/// </param>
				/// <param name="WSID">Id of parent workspace
				/// </param>
				/// <param name="WOwnerId">Owner Id
				/// </param>
				/// <param name="mimetype">MIME type (optional)
				/// </param>
				/// <param name="DCheck">Check?
				/// 
				/// </param>
				/// <returns> the id of the Document object
				/// </returns>
				public virtual System.String CreateDoc(System.String DOCID, System.String DocName, System.String DocPath, System.String WSID, System.String WOwnerId, System.String DCheck, System.String mimetype)
				{
					// A size of -1 is passed when the size is not known.
					return CreateDoc(DOCID, DocName, DocPath, WSID, WOwnerId, DCheck, mimetype, - 1);
				}
				
				public virtual System.String CreateDoc(System.String DOCID, System.String DocName, System.String DocPath, System.String WSID, System.String WOwnerId, System.String DCheck, System.String mimetype, long iSize)
				{
					return CreateDoc(DOCID, DocName, DocPath, WSID, WOwnerId, DCheck, mimetype, iSize, null);
				}

				public virtual System.String getWNameFromWID(System.String WID)
				{
					ENOVMap result = this.getAllFromWorkspace(WID);
					// Fails with a null reference if the workspace map is null.
					return (System.String) result.get("RichAtt:Workspace_Name");
				}

				/// <summary> this method  delete a  default user WS container and all its children WS.
				/// 
				/// </summary>
				/// <param name="FolderType">the type of the Workspace
				/// 
				/// </param>
				public virtual void deleteContainDefaultUserWS(System.String FolderType)
				{
					System.String UWID = getWIDFromTypeWorkspace(FolderType, CATSession.getCurrentSession().getUserID());
					// A null or empty id throws instead of deleting, so a missing folder is
					// reported to the caller.
					if ((System.Object) UWID != null && !UWID.Equals(""))
						deleteContainWS(UWID);
					else
						throw new java.lang.Exception("Default Folder not found");
				}

				/// <summary> this method  delete an Administrator WS container and all its children WS.
				/// 
				/// </summary>
				/// <param name="FolderType">the type of the Workspace
				/// 
				/// </param>
				public virtual void deleteContainAdministratorWS(System.String FolderType)
				{
					System.String UWID = getWIDFromTypeWorkspace(FolderType, "Administrator");
					if ((System.Object) UWID != null && !UWID.Equals(""))
						deleteContainWS(UWID);
					else
						throw new java.lang.Exception("Default Folder not found");
				}

				/// <summary> Get values from a Hashtable.
				/// 
				/// </summary>
				/// <param name="hash">Hashtable
				/// </param>
				/// <param name="arg">Key
				/// 
				/// </param>
				/// <returns> Value
				/// </returns>
				public virtual System.String getArgs(ENOVMap hash, System.String arg)
				{
					// Keys are first translated through Equivalence. A null hash or an empty key
					// gives "". A missing mapping gives null here, unlike the Oracle version.
					System.String b = "";
					
					if (hash != null && !"".Equals(arg))
						b = (System.String) hash.get(Equivalence.get(arg));
					else
					{
						
						// A null arg throws on Equals here. Without tracing the hash message is
						// still printed.
						if (_trace.isActivated() && arg.Equals(""))
							_trace.println("Dans getArgs, arg est null");
						else
							_trace.println("Dans getArgs, hash est null");
						
						return "";
					}
					return b;
				}

				/// <summary> this method  return a Hashtable of all User accessible Workspaces of this user.
				/// 
				/// </summary>
				/// <param name="sid">the CATSecurityID
				/// </param>
				/// <returns> Hashtable
				/// 
				/// </returns>
				public virtual ENOVContainer GetAllWSAuthorized(CATIUser sid)
				{
					// The literal string "null" is passed as the parent id for the top level.
					ENOVContainer Hpres = getAllWSChild("null");
					return GetAuthorizedWS(Hpres, sid);
				}

				/// <summary> return a Vector of WorkspaceID in recursive mode.
				/// 
				/// </summary>
				/// <param name="WID">the id of the Workspace
				/// </param>
				/// <returns> Vector
				/// </returns>
				public virtual java.util.Vector getAllChildren(System.String WID)
				{
					java.util.Vector Hstandby = new java.util.Vector();
					getAllChildrenRec(WID, Hstandby);
					return Hstandby;
				}

				/// <summary> Delete all children and the workspace.
				/// 
				/// </summary>
				/// <param name="WSID">the id of the workspace to delete
				/// </param>
				public virtual void deleteAllChildren(System.String WSID)
				{
					// Children are deleted in the order getAllChildrenRec collects them, then the
					// workspace itself. The first access error stops the loop; the error is only
					// printed, so some items may stay.
					if (_trace.isActivated())
						_trace.println("Called deleteAllChildren(" + WSID + ")");
					
					java.util.Vector li = getAllChildren(WSID);
					try
					{
						if (li != null)
						{
							for (int i = 0; i < li.size(); i++)
								deleteWS((System.String) li.elementAt(i));
						}
						deleteWS(WSID);
					}
					catch (com.quavanex.enovcollaborativeworkspace.exception.WkAccessException e)
					{
						e.printStackTrace();
					}
				}

				protected override dbConnect connectionToBase()
				{
					return sag;
				}

				/// <summary> Today as a JDBC date, yyyy-mm-dd.
				/// </summary>
				protected override System.String today()
				{
					return System.DateTime.Now.ToString("yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture);
				}
			}
			//End of class JDBCCalls
		}
	}
	//End of package enovcwsinterfaces;
}
