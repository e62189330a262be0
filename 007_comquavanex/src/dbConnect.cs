namespace com.quavanex
{
	namespace enovcollaborativeworkspace
	{
		namespace enovcwsinterfaces
		{
			using System;
			using System.Data.Common;
			using Npgsql;
			using com.quavanex.catjsystem;
			using com.quavanex.catjsystem.catjsyenv;
			using com.quavanex.enovfederationaccess.enovfedeutils;

			/// <summary> Connection to the C WKSP database, its tables and views: a PostgreSQL server reached with the
			/// settings PPRAccess.Host, Port, Database, User and Password; the tables are in the schema PPRAccess.Schema.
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
				private System.String schema;

				public dbConnect()
				{
					CATSession session = CATSession.getCurrentSession();
					CATEnvironment env = session != null ? session.getEnv() : new CATEnvironment("PPRAccess");
					CATSetting setting = new CATSetting(env, true);
					schema = "\"" + setting.getString("PPRAccess", "Schema", "public").Replace("\"", "\"\"") + "\"";
					connectionString = new NpgsqlConnectionStringBuilder { Host = setting.getString("PPRAccess", "Host", "127.0.0.1"), Port = setting.getInt("PPRAccess", "Port", 5432),
						Database = setting.getString("PPRAccess", "Database", "ppraccess"), Username = setting.getString("PPRAccess", "User", "ppraccess"),
						Password = setting.getString("PPRAccess", "Password", null), SearchPath = schema }.ToString();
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
						using (NpgsqlConnection c = open())
							return true;
					}
					catch (java.sql.SQLException)
					{
						return false;
					}
				}

				private NpgsqlConnection open()
				{
					NpgsqlConnection c = new NpgsqlConnection(connectionString);
					try
					{
						c.Open();
						return c;
					}
					catch (DbException e)
					{
						throw new java.sql.SQLException(e.Message, e);
					}
				}

				/// <summary> Create the schema and the tables: workspaces, workspace-home hierarchy, documents with their content, and contain.
				/// </summary>
				public virtual void createTableWS()
				{
					executeUpdate("CREATE SCHEMA IF NOT EXISTS " + schema);
					executeUpdate("CREATE TABLE IF NOT EXISTS WORKSPACE (WID VARCHAR(512) PRIMARY KEY, WNAME VARCHAR(255), WCREATOR VARCHAR(255), WFATHER VARCHAR(512), WTYPE VARCHAR(32), WACL VARCHAR(2000), WURL VARCHAR(1024), WICON VARCHAR(1024), WSHDESC VARCHAR(255), WLODESC VARCHAR(2000), WLOCK VARCHAR(16), WDATE VARCHAR(32))");
					executeUpdate("CREATE TABLE IF NOT EXISTS WSHOME (WID_FATHER VARCHAR(512), WID_SON VARCHAR(512), PRIMARY KEY (WID_FATHER, WID_SON))");
					executeUpdate("CREATE TABLE IF NOT EXISTS DOCUMENT (DID VARCHAR(512) PRIMARY KEY, DNAME VARCHAR(255), DPATH VARCHAR(1024), DCREATOR VARCHAR(255), DCHECK VARCHAR(32), DMIMETYPE VARCHAR(128), DSIZE INTEGER, DMETADATA VARCHAR(4000), DCONTENT BYTEA, DICON VARCHAR(1024), DMETA VARCHAR(4000), DDATE VARCHAR(32))");
					executeUpdate("CREATE TABLE IF NOT EXISTS CONTAIN (WSID VARCHAR(512), DID VARCHAR(512), PRIMARY KEY (WSID, DID))");
				}

				/// <summary> Create the views: the documents of each workspace, and the workspaces of each home.
				/// </summary>
				public virtual void createViewWS()
				{
					executeUpdate("CREATE OR REPLACE VIEW WSDOCUMENT AS SELECT C.WSID, " + DOCCOLUMNS + " FROM CONTAIN C JOIN DOCUMENT D ON C.DID = D.DID");
					executeUpdate("CREATE OR REPLACE VIEW WSHOMECHILD AS SELECT H.WID_FATHER, W.* FROM WSHOME H JOIN WORKSPACE W ON H.WID_SON = W.WID");
				}

				/// <summary> Run an update; the values fill the ? of the statement in order.
				/// </summary>
				/// <returns> the number of rows changed
				/// </returns>
				public virtual int executeUpdate(System.String sql, params System.Object[] values)
				{
					using (NpgsqlConnection c = open())
					using (NpgsqlCommand cmd = command(c, sql, values))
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
					using (NpgsqlConnection c = open())
					using (NpgsqlCommand cmd = command(c, sql, values))
					{
						try
						{
							using (NpgsqlDataReader r = cmd.ExecuteReader())
								while (r.Read())
								{
									ENOVMap row = new ENOVMap();
									for (int i = 0; i < r.FieldCount; i++)
									{
										if (r.IsDBNull(i))
											continue;
										System.String key = (System.String) keys.get(r.GetName(i).ToUpperInvariant());
										row.put(key != null ? key : r.GetName(i).ToUpperInvariant(), System.Convert.ToString(r.GetValue(i), System.Globalization.CultureInfo.InvariantCulture));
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
					using (NpgsqlConnection c = open())
					using (NpgsqlCommand cmd = command(c, sql, values))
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

				private static NpgsqlCommand command(NpgsqlConnection c, System.String sql, System.Object[] values)
				{
					// Each ? becomes a numbered parameter, so values never enter the SQL text.
					System.Text.StringBuilder text = new System.Text.StringBuilder();
					int n = 0;
					foreach (char ch in sql)
						if (ch == '?')
							text.Append("@p").Append(n++);
						else
							text.Append(ch);
					NpgsqlCommand cmd = c.CreateCommand();
					cmd.CommandText = text.ToString();
					// Text goes untyped, so the server reads it as the column's type (a number for DSIZE).
					for (int i = 0; i < values.Length; i++)
						if (values[i] is System.String)
							cmd.Parameters.AddWithValue("@p" + i, NpgsqlTypes.NpgsqlDbType.Unknown, values[i]);
						else
							cmd.Parameters.AddWithValue("@p" + i, values[i] == null ? DBNull.Value : values[i] is sbyte[] ? (System.Object) (byte[]) (System.Array) values[i] : values[i]);
					return cmd;
				}
			}
			//End of class dbConnect
		}
	}
	//End of package enovcwsinterfaces;
}
