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

			/// <summary> Acces class to Oracle/OLE DB administration.
			/// </summary>
			public partial class OracleJDBCCalls:PPRAccessSQL, PPRAccess
			{
				private java.lang.Boolean debug;
				private static CATTrace _trace = new CATTrace("ENOVCollaborativeWorkspace", "OracleJDBCCalls");
                /// <summary>
                /// One connection per instance.
                /// </summary>
                private OracleConnect sag;
				private static java.util.Hashtable Equivalence = dbConnect.equivalence();


				/// <summary> Constructor.
				/// 
				/// </summary>
				/// <param name="iSession">
				/// </param>
				public OracleJDBCCalls(CATSession iSession)
				{
					debug = new java.lang.Boolean(false);
					if (_trace.isActivated())
						debug = new java.lang.Boolean(true);
					sag = new OracleConnect();
				}

				/// <summary> Test the connection.
				/// 
				/// </summary>
				/// <returns> true if it succeeds, false if it fails.
				/// </returns>
				public virtual bool testConnection()
				{
					// Uses a new connection, not the shared one.
					OracleConnect dbc = new OracleConnect();
					return dbc.connection();
				}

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
					return CreateDoc(DOCID, DocName, DocPath, WSID, WOwnerId, DCheck, mimetype, - 1);
				}
				
				public virtual System.String CreateDoc(System.String DOCID, System.String DocName, System.String DocPath, System.String WSID, System.String WOwnerId, System.String DCheck, System.String mimetype, long iSize)
				{
					return CreateDoc(DOCID, DocName, DocPath, WSID, WOwnerId, DCheck, mimetype, iSize, null);
				}

				public virtual System.String getWNameFromWID(System.String WID)
				{
					ENOVMap result = this.getAllFromWorkspace(WID);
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
					System.String b = "";
					if (hash != null && !"".Equals(arg))
						b = (System.String) hash.get(Equivalence.get(arg));
					else
					{
						
						if (_trace.isActivated() && arg.Equals(""))
							_trace.println("Dans getArgs, arg est null");
						else
							_trace.println("Dans getArgs, hash est null");
						
						return "";
					}
					// A missing mapping gives "" instead of null.
					if (b == null)
						return "";
					else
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
					// Same rules as deleteAllChildren in JDBCCalls: the first access error stops
					// deletion, and it is only printed.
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

				/// <summary> Get Date for Oracle.
				/// 
				/// </summary>
				public virtual System.String GetOracleDate(System.String date)
				{
					
					if (_trace.isActivated())
						_trace.println("Called GetOracleDate(" + date + ")");
					
					java.util.StringTokenizer strTok = new java.util.StringTokenizer(date, "-");
					System.String jour = strTok.nextToken();
					System.String mois = strTok.nextToken();
					System.String annee = strTok.nextToken();
					
					if (mois.Length > 3)
						mois = mois.Substring(0, (3) - (0));
					date = jour + "-" + mois + "-" + annee;
					if (_trace.isActivated())
						_trace.println("GetOracleDate(" + date + ") returns " + date);
					return date;
				}

				protected override dbConnect connectionToBase()
				{
					return sag;
				}

				/// <summary> Today as an Oracle DD-MON-YYYY date.
				/// </summary>
				protected override System.String today()
				{
					return GetOracleDate(System.DateTime.Now.ToString("dd-MMMM-yyyy", System.Globalization.CultureInfo.InvariantCulture));
				}
			}
			//End of class OracleJDBCCalls
		}
	}
	//End of package enovcwsinterfaces;
}
