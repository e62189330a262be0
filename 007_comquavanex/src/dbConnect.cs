namespace com.quavanex
{
	namespace enovcollaborativeworkspace
	{
		namespace enovcwsinterfaces
		{
			using System;
			using System.Data.Common;
			using Microsoft.Data.Sqlite;
			using com.quavanex.catjsystem;
			using com.quavanex.catjsystem.catjsyenv;
			using com.quavanex.enovfederationaccess.enovfedeutils;

			/// <summary> Connection to the C WKSP database, its tables and views.
			/// The database file is the setting PPRAccess.Database (relative to CATInstallPath's first root).
			/// </summary>
			public class dbConnect
			{
				/// <summary> Column of the tables and views, and the key it has in a result map.
				/// </summary>
				private static readonly System.String[][] COLUMNS = new System.String[][] {
					new System.String[] {"WID", "RichAtt:Workspace_ID"}, new System.String[] {"WNAME", "RichAtt:Workspace_Name"},
					new System.String[] {"WCREATOR", "RichAtt:Workspace_Creator"}, new System.String[] {"WFATHER", "RichAtt:Workspace_Father"},
					new System.String[] {"WTYPE", "RichAtt:Workspace_Type"}, new System.String[] {"WACL", "RichAtt:Workspace_ACL"},
					new System.String[] {"WURL", "RichAtt:Workspace_URL"}, new System.String[] {"WICON", "RichAtt:Workspace_Icon"},
					new System.String[] {"WSHDESC", "RichAtt:Workspace_ShortDescription"}, new System.String[] {"WLODESC", "RichAtt:Workspace_LongDescription"},
					new System.String[] {"WLOCK", "RichAtt:Workspace_Lock"}, new System.String[] {"WDATE", "RichAtt:Workspace_CreationDate"},
					new System.String[] {"WID_FATHER", "RichAtt:WorkspaceHome_Father"}, new System.String[] {"WID_SON", "RichAtt:WorkspaceHome_Son"},
					new System.String[] {"DID", "RichAtt:Document_ID"}, new System.String[] {"DNAME", "RichAtt:Document_Name"},
					new System.String[] {"DPATH", "RichAtt:Document_Path"}, new System.String[] {"DCREATOR", "RichAtt:Document_Creator"},
					new System.String[] {"DCHECK", "RichAtt:Document_Check"}, new System.String[] {"DMIMETYPE", "RichAtt:Document_MimeType"},
					new System.String[] {"DSIZE", "RichAtt:Document_Size"}, new System.String[] {"DMETADATA", "RichAtt:Document_Metadata"},
					new System.String[] {"DICON", "RichAtt:Document_Icon"}, new System.String[] {"DMETA", "RichAtt:Document_Meta"},
					new System.String[] {"DDATE", "RichAtt:Document_CreationDate"}, new System.String[] {"WSID", "RichAtt:Document_Workspace"}};

				/// <summary> Tables and views genericGet may read.
				/// </summary>
				internal static readonly System.String[] TABLES = new System.String[] {"WORKSPACE", "WSHOME", "DOCUMENT", "CONTAIN", "WSDOCUMENT", "WSHOMECHILD"};

				private const System.String DOCCOLUMNS = "D.DID, D.DNAME, D.DPATH, D.DCREATOR, D.DCHECK, D.DMIMETYPE, D.DSIZE, D.DMETADATA, D.DICON, D.DMETA, D.DDATE";

				private System.String connectionString;

				public dbConnect()
				{
					CATSession session = CATSession.getCurrentSession();
					CATEnvironment env = session != null ? session.getEnv() : new CATEnvironment("PPRAccess");
					System.String file = new CATSetting(env, true).getString("PPRAccess", "Database", "PPRAccess.db");
					file = System.IO.Path.Combine(env.getValue("CATInstallPath", ".").Split(';')[0], file);
					connectionString = new SqliteConnectionStringBuilder { DataSource = file }.ToString();
				}

				/// <summary> The column to result-key table (Equivalence).
				/// </summary>
				public static java.util.Hashtable equivalence()
				{
					java.util.Hashtable table = new java.util.Hashtable();
					for (int i = 0; i < COLUMNS.Length; i++)
						table.put(COLUMNS[i][0], COLUMNS[i][1]);
					return table;
				}

				/// <summary> Open a connection to the database.
				/// </summary>
				/// <returns> true if it succeeds, false if it fails.
				/// </returns>
				public virtual bool connection()
				{
					try
					{
						using (SqliteConnection c = open())
							return true;
					}
					catch (java.sql.SQLException)
					{
						return false;
					}
				}

				private SqliteConnection open()
				{
					try
					{
						System.String dir = System.IO.Path.GetDirectoryName(new SqliteConnectionStringBuilder(connectionString).DataSource);
						if (dir.Length > 0)
							System.IO.Directory.CreateDirectory(dir);
						SqliteConnection c = new SqliteConnection(connectionString);
						c.Open();
						return c;
					}
					catch (System.Exception e) when (e is DbException || e is System.IO.IOException || e is System.UnauthorizedAccessException)
					{
						throw new java.sql.SQLException(e.Message, e);
					}
				}

				/// <summary> Create the tables: workspaces, workspace-home hierarchy, documents with their content, and contain.
				/// </summary>
				public virtual void createTableWS()
				{
					executeUpdate("CREATE TABLE IF NOT EXISTS WORKSPACE (WID VARCHAR(512) PRIMARY KEY, WNAME VARCHAR(255), WCREATOR VARCHAR(255), WFATHER VARCHAR(512), WTYPE VARCHAR(32), WACL VARCHAR(2000), WURL VARCHAR(1024), WICON VARCHAR(1024), WSHDESC VARCHAR(255), WLODESC VARCHAR(2000), WLOCK VARCHAR(16), WDATE VARCHAR(32))");
					executeUpdate("CREATE TABLE IF NOT EXISTS WSHOME (WID_FATHER VARCHAR(512), WID_SON VARCHAR(512), PRIMARY KEY (WID_FATHER, WID_SON))");
					executeUpdate("CREATE TABLE IF NOT EXISTS DOCUMENT (DID VARCHAR(512) PRIMARY KEY, DNAME VARCHAR(255), DPATH VARCHAR(1024), DCREATOR VARCHAR(255), DCHECK VARCHAR(32), DMIMETYPE VARCHAR(128), DSIZE INTEGER, DMETADATA VARCHAR(4000), DCONTENT BLOB, DICON VARCHAR(1024), DMETA VARCHAR(4000), DDATE VARCHAR(32))");
					executeUpdate("CREATE TABLE IF NOT EXISTS CONTAIN (WSID VARCHAR(512), DID VARCHAR(512), PRIMARY KEY (WSID, DID))");
				}

				/// <summary> Create the views: the documents of each workspace, and the workspaces of each home.
				/// </summary>
				public virtual void createViewWS()
				{
					executeUpdate("CREATE VIEW IF NOT EXISTS WSDOCUMENT AS SELECT C.WSID, " + DOCCOLUMNS + " FROM CONTAIN C JOIN DOCUMENT D ON C.DID = D.DID");
					executeUpdate("CREATE VIEW IF NOT EXISTS WSHOMECHILD AS SELECT H.WID_FATHER, W.* FROM WSHOME H JOIN WORKSPACE W ON H.WID_SON = W.WID");
				}

				/// <summary> Run an update; the values fill the ? of the statement in order.
				/// </summary>
				/// <returns> the number of rows changed
				/// </returns>
				public virtual int executeUpdate(System.String sql, params System.Object[] values)
				{
					using (SqliteConnection c = open())
					using (SqliteCommand cmd = command(c, sql, values))
					{
						try
						{
							return cmd.ExecuteNonQuery();
						}
						catch (DbException e)
						{
							throw new java.sql.SQLException(e.Message, e);
						}
					}
				}

				/// <summary> Run a query; each row becomes a map from result key to text (null columns left out).
				/// </summary>
				public virtual ENOVContainer executeQuery(System.String sql, params System.Object[] values)
				{
					ENOVContainer rows = new ENOVContainer();
					java.util.Hashtable keys = equivalence();
					using (SqliteConnection c = open())
					using (SqliteCommand cmd = command(c, sql, values))
					{
						try
						{
							using (SqliteDataReader r = cmd.ExecuteReader())
								while (r.Read())
								{
									ENOVMap row = new ENOVMap();
									for (int i = 0; i < r.FieldCount; i++)
									{
										if (r.IsDBNull(i))
											continue;
										System.String key = (System.String) keys.get(r.GetName(i).ToUpperInvariant());
										row.put(key != null ? key : r.GetName(i), System.Convert.ToString(r.GetValue(i), System.Globalization.CultureInfo.InvariantCulture));
									}
									rows.add(row);
								}
						}
						catch (DbException e)
						{
							throw new java.sql.SQLException(e.Message, e);
						}
					}
					return rows;
				}

				/// <summary> The first column of the first row, or null.
				/// </summary>
				public virtual System.Object executeScalar(System.String sql, params System.Object[] values)
				{
					using (SqliteConnection c = open())
					using (SqliteCommand cmd = command(c, sql, values))
					{
						try
						{
							System.Object o = cmd.ExecuteScalar();
							return o is DBNull ? null : o;
						}
						catch (DbException e)
						{
							throw new java.sql.SQLException(e.Message, e);
						}
					}
				}

				private static SqliteCommand command(SqliteConnection c, System.String sql, System.Object[] values)
				{
					// Each ? becomes a numbered parameter, so values never enter the SQL text.
					System.Text.StringBuilder text = new System.Text.StringBuilder();
					int n = 0;
					foreach (char ch in sql)
						if (ch == '?')
							text.Append("@p").Append(n++);
						else
							text.Append(ch);
					SqliteCommand cmd = c.CreateCommand();
					cmd.CommandText = text.ToString();
					for (int i = 0; i < values.Length; i++)
						cmd.Parameters.AddWithValue("@p" + i, values[i] == null ? DBNull.Value : values[i] is sbyte[] ? (System.Object) (byte[]) (System.Array) values[i] : values[i]);
					return cmd;
				}
			}
			//End of class dbConnect
		}
	}
	//End of package enovcwsinterfaces;
}
