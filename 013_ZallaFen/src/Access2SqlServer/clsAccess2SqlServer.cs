using System;
using System.Text;
using System.Data.OleDb;
using System.Data;
using System.Data.SqlClient;
using System.Reflection;
using System.Resources;
using ZallaFen;
using System.Diagnostics;

namespace Access2SqlServer
{
	public class clsAccess2SqlServer
	{
		#region member variables

		public OleDbConnection mconAccess;
		public SqlConnection mconSqlServer;
		public string msPwd;
		public string msUser;
		public string msDatabaseName;
		public ZallaFen.IniFileHandler mclsIniFileHandler = new IniFileHandler();

		#endregion

		#region methods

		/// <summary>
		/// Loops until the answer is j, y or n in any case and returns "Y" or "N"; a null from end
		/// of input makes ToLower throw.
		/// </summary>
		public string YesNo()
		{
			bool bOk = false;
			string answer;
			do
			{
				System.Console.WriteLine("(J)a oder (N)ein + Enter ?");
				answer = System.Console.ReadLine();

				switch (answer.ToLower())
				{
					case "j":
					case "y":
						bOk = true;
						return "Y";
					case "n":
						bOk = true;
						return "N";
				}

			}
			// ReSharper disable ConditionIsAlwaysConst
			while (!bOk);
			// ReSharper restore ConditionIsAlwaysConst

			return "";
		}

		/// <summary>
		/// Returns true for retry and throws for cancel; any other input asks again, so this never
		/// returns false.
		/// </summary>
		public bool CancelOrRetry
		{
			get
			{
				string answer = "";
				do
				{
					System.Console.WriteLine("(A)bbrechen oder (W)iederholen + Enter ?");
					answer = System.Console.ReadLine();

					switch (answer.ToLower())
					{
						case "a":
							answer = "C";
							// continue jumps to the while test, which now sees a non-empty answer
							// and ends the loop; the reset below is reached only for unknown
							// input.
							continue;
						case "w":
							answer = "R";
							continue;
					}
					answer = "";
				}
				while (answer == "");

				switch (answer)
				{
					case "C":
						throw new Exception("Canceled by user !");
					case "R":
						return true;
				}
				return false;
			}
		}

		/// <summary>
		/// Returns true for retry, false for ignore, and throws for cancel; callers stop their
		/// retry loop on false and move on.
		/// </summary>
		public bool CancelRetryOrIgnore
		{
			get
			{
				string answer = "";
				do
				{
					System.Console.WriteLine("(A)bbrechen, (W)iederholen oder (I)gnorieren + Enter ?");
					answer = System.Console.ReadLine();

					switch (answer.ToLower())
					{
						case "a":
							answer = "C";
							continue;
						case "w":
							answer = "R";
							continue;
						case "i":
							answer = "I";
							continue;
					}
					answer = "";
				}
				// ReSharper disable ConditionIsAlwaysConst
				while (answer == "");
				// ReSharper restore ConditionIsAlwaysConst

				switch (answer)
				{
					case "C":
						throw new Exception("Canceled by user !");
					case "R":
						return true;
				}
				return false;
			}
		}

		#region Connect to Source Access Database
		public void AccessCloseConnection()
		{
			try
			{
				if (this.mconAccess != null)
				{
					this.mconAccess.Close();
				}
			}
			catch { }
		}

		public void AccessOpenConnection(string path)
		{
			this.AccessOpenConnection(path, false);
		}

		/// <summary>
		/// Tries Jet first and, on InvalidOperationException, calls itself once with ACE; the
		/// boUseACE flag stops further recursion.
		/// </summary>
		public void AccessOpenConnection(string path, bool boUseACE)
		{
			bool boIs64System = (ZallaFen.RoutinesWin32.OSInfo.Bits == 64);

			try
			{
				string connString = "";

				if (!boUseACE)
				{
					connString = "Provider=Microsoft.Jet.OLEDB.4.0;";
					connString += "Persist Security Info=False;User ID=Admin;";
					connString += "Data Source=" + path;
				}
				else
				{
					connString = @"Provider=Microsoft.ACE.OLEDB.12.0;";
					connString += "Persist Security Info=False;User ID=Admin;";
					connString += "Data Source=" + path;
				}

				this.mconAccess = new OleDbConnection(connString);
				this.mconAccess.Open();
			}
            catch (System.InvalidOperationException)
            {
                if (!boUseACE)
                {
                    //Next try with ACE driver
                    this.AccessOpenConnection(path, true);
                }
                else
                {
                    string msg = "Datenbank kann nicht geöffnet werden!";
                    // On 64-bit systems the message is extended and the ACE download page is
                    // opened in the browser.
                    if (boIs64System)
                    {
                        msg = "Access " + msg + Environment.NewLine;
                        msg += @"Installieren Sie bitte den ACE Treiber für 64 Bit Systeme.";
                        string downloadUrl = "http://www.microsoft.com/downloads/details.aspx?FamilyID=C06B8369-60DD-4B64-A44B-84B371EDE16D&displayLang=de";
                        Process.Start(downloadUrl);
                    }

                    // After a failed ACE attempt the error is only printed, not thrown, so
                    // mconAccess is left unopened and later schema calls fail.
                    System.Console.WriteLine(msg);
                }

            }
			catch (Exception e)
			{
				throw new Exception("Fehler beim Öffnen der Access Verbindung :\n" + e.Message);
			}
		}

		#endregion

		#region Connect to Target Sql-Server Database
		/// <summary>
		/// User: sa with empty pwd possible
		/// </summary>
		public void SqlServerOpenConnection(string server, string pwd)
		{
			SqlServerOpenConnection(server, "sa", pwd);
		}

		public void SqlServerOpenConnection(string server, string user, string pwd)
		{
			try
			{

				#region zusätzliche Parameter für die Verbindungszeichenfolge
				// Trusted_connection=yes	| windows authentif. anstatt User Id und Password
				// Packet Size =	| Netzwerkpaketgröße (4096 -> 32767 Byte)
				// MultipleActiveResultSets : 
				//   MARS obsolet in SQL-Server 2008?
				//   MultipleActiveResultSets=true | More as one DataReader / Connection (false standard)
				// WsID=	| client-Name
				// AppName=	| client-Anwendungsname
				// AttachDbFileName=	| Alternative für Datenbankname (physikalische Datenbankdatei)
				// Enlist=false	| true: Connection Pooling im Transactionbuch aufnehmen, false: Clientbasierte Transaction-Durchführung
				// ConnectionReset=true	| Pooling von Connections an, false schaltet aus
				#endregion

				#region Hinweise
				// SQL-Server-Performance erheblich schneller, wenn:
				//  Verbindung besteht lange
				//  NULL-Vergleich wird vermieden in Stored-Procedures
				//  Write-Cache abschalten (Developer Edition)
				//  RAID-Systeme
				// SQL-Server-Statistik: explizit einschalten (bei Bedarf Statistiken abschalten!)
				// Logging-Level: z.b. 0 ausschalten
				// Security-Level: z.b. 0 ausschalten
				#endregion

				string connectionstring = "Data Source=" + server + ";User ID=" + user + ";Pwd=" + pwd + ";Initial Catalog=master";
				this.mconSqlServer = new SqlConnection(connectionstring);
				this.mconSqlServer.Open();
				// User and password are kept only after Open succeeds, so they always describe a
				// working login.
				this.msPwd = pwd;
				this.msUser = user;
			}
			catch (Exception e)
			{
				throw new Exception("Fehler beim Öffnen der SQL-Server Verbindung :\n" + e.Message);
			}
		}

		public void SqlServerCloseConnection()
		{
			try
			{
				if (this.mconSqlServer != null)
				{
					this.mconSqlServer.Close();
				}
			}
			catch { }
		}

		#endregion

		public void SqlServerSetGerman()
		{
			SqlServerSetGerman("sa");
		}
		/// <summary>
		/// SET LANGUAGE and SET DATEFORMAT affect only this session; ALTER LOGIN makes German the
		/// default for later sessions of the login. Closing brackets are doubled so the name stays
		/// one quoted identifier.
		/// </summary>
		public void SqlServerSetGerman(string user)
		{
			try
			{
				System.Console.WriteLine("SQL Server auf Deutsch umstellen...");
				string sql;
				SqlCommand cmd = new SqlCommand();

				sql = "SET LANGUAGE German";
				cmd.CommandText = sql;
				cmd.Connection = this.mconSqlServer;
				cmd.ExecuteNonQuery();

				sql = "SET DATEFORMAT dmy";
				cmd.CommandText = sql;
				cmd.Connection = this.mconSqlServer;
				cmd.ExecuteNonQuery();

				sql = "ALTER LOGIN [" + user.Replace("]", "]]") + "] WITH DEFAULT_LANGUAGE = German";
				cmd.CommandText = sql;
				cmd.Connection = this.mconSqlServer;
				cmd.ExecuteNonQuery();

				cmd.Dispose();
			}
			catch (Exception e)
			{
				throw new Exception("Fehler beim Umstellen des SQL Servers auf Deutsch :\n" + e.Message);
			}
		}

		public void SqlServerCreateDatabase()
		{
			try
			{
				System.Console.WriteLine("Datenbank '" + this.msDatabaseName + "' wird angelegt ...");
				string sql = "CREATE DATABASE [" + this.msDatabaseName.Replace("]", "]]") + "]";
				SqlCommand cmd = new SqlCommand();
				cmd.CommandText = sql;
				cmd.Connection = this.mconSqlServer;
				cmd.ExecuteNonQuery();
				cmd.Dispose();
			}
			catch (Exception e)
			{
				throw new Exception("Fehler beim Anlegen der Datenbank '" + this.msDatabaseName + "' :\n" + e.Message);
			}

		}

		/// <summary>
		/// Any error counts as "does not exist", so a failed query leads straight to CREATE
		/// DATABASE and its own error message.
		/// </summary>
		public bool SqlServerDatabaseExists()
		{
			SqlCommand cmd = null;
			try
			{
				string sql = "SELECT COUNT(*) FROM sysdatabases WHERE name=@name";

				cmd = new SqlCommand();
				cmd.CommandText = sql;
				cmd.Connection = this.mconSqlServer;
				cmd.Parameters.AddWithValue("@name", this.msDatabaseName);
				int nAnz = (int)cmd.ExecuteScalar();
				if (nAnz == 0)
				{
					return false;
				}
				else
				{
					return true;
				}
			}
			catch
			{
				return false;
			}
			finally
			{
				if (cmd != null)
				{
					cmd.Cancel();
				}
			}
		}

		public void SqlServerDropDatabase()
		{
			try
			{
				System.Console.WriteLine("Datenbank '" + this.msDatabaseName + "' wird gelöscht ...");
				string sql = "DROP DATABASE [" + this.msDatabaseName.Replace("]", "]]") + "]";
				SqlCommand cmd = new SqlCommand();
				cmd.CommandText = sql;
				cmd.Connection = this.mconSqlServer;
				cmd.ExecuteNonQuery();
			}
			catch (Exception e)
			{
				throw new Exception("Fehler beim Löschen der Datenbank '" + this.msDatabaseName + "' :\n" + e.Message);
			}
		}

		public void SqlServerDropTable(string tableName)
		{
			SqlCommand cmd = null;
			try
			{
				System.Console.WriteLine("Tabelle '" + tableName + "' wird gelöscht ...");
				string sql = "DROP TABLE " + this.msDatabaseName + ".dbo." + tableName;
				cmd = new SqlCommand();
				cmd.CommandText = sql;
				cmd.Connection = this.mconSqlServer;
				cmd.ExecuteNonQuery();
			}
			catch (Exception e)
			{
				System.Console.WriteLine(e.Message);
			}
			finally
			{
				if (cmd != null)
				{
					cmd.Cancel();
				}
			}
		}

		public bool SqlServerExecuteNonQuery(string sql)
		{
			return this.SqlServerExecuteNonQuery(sql, true);
		}

		/// <summary>
		/// Returns false instead of throwing so callers can offer retry or ignore; the 90 second
		/// timeout applies to every statement run through here.
		/// </summary>
		public bool SqlServerExecuteNonQuery(string sql, bool bShowMessage)
		{
			SqlCommand cmd = null;
			try
			{
				cmd = new SqlCommand();
				cmd.Connection = this.mconSqlServer;
				cmd.CommandTimeout = 90;
				cmd.CommandText = sql;
				cmd.ExecuteNonQuery();
				return true;
			}
			catch (Exception e)
			{
				if (bShowMessage)
				{
					System.Console.WriteLine(e.Message);
				}
				return false;
			}
			finally
			{
				if (cmd != null)
				{
					cmd.Cancel();
				}
			}
		}

		// The CREATE TABLE statement of one table from its FillSchema columns.
		public string SqlServerCreateTableSql(string tableName, DataTable schemaTable)
		{
			string sqlCreateTbl;
						//########### CREATE TABLE ##############
						sqlCreateTbl = "";
						foreach (DataColumn myColumn in schemaTable.Columns)
						{
							if (sqlCreateTbl == "")
							{
								sqlCreateTbl = "CREATE TABLE " + this.msDatabaseName + ".dbo." + tableName + " ([" + myColumn.ColumnName + "]";
							}
							else
							{
								sqlCreateTbl += ",[" + myColumn.ColumnName + "]";
							}
							string dataType = myColumn.DataType.FullName;
							switch (dataType)
							{
								case "System.Boolean":
									sqlCreateTbl += " BIT";
									break;
								case "System.Byte[]":
									sqlCreateTbl += " IMAGE";
									break;
								case "System.DateTime":
									sqlCreateTbl += " DATETIME";
									break;
								case "System.Decimal":
									// Decimal maps to MONEY and Double to DECIMAL(12,6), so
									// doubles beyond six decimals or 12 digits in total are
									// rounded or rejected.
									sqlCreateTbl += " MONEY";
									break;
								case "System.Double":
									sqlCreateTbl += " DECIMAL(12,6)";
									break;
								case "System.Int16":
									sqlCreateTbl += " SMALLINT";
									break;
								case "System.Int32":
									sqlCreateTbl += " INT";
									break;
								case "System.Int64":
									sqlCreateTbl += " BIGINT";
									break;
								case "System.Single":
									sqlCreateTbl += " REAL";
									break;
								case "System.String":
									// Above 8000 characters VARCHAR needs MAX; for example
									// MaxLength 255 gives VARCHAR(255).
									if (myColumn.MaxLength > 8000) //Max Legth für VARCHAR
									{
										sqlCreateTbl += " VARCHAR(MAX)";
									}
									else
									{
										sqlCreateTbl += " VARCHAR(" + myColumn.MaxLength + ")";
									}
									break;
								default:
									throw new Exception(myColumn.ColumnName + " - nicht unterstützter Datentyp " + myColumn.DataType.FullName);
							}
							// daten
							if (myColumn.AutoIncrement)
							{
								sqlCreateTbl += " IDENTITY";
							}
							if (myColumn.Unique)
							{
								// A unique column becomes PRIMARY KEY, unless the table has
								// another primary key; then it becomes UNIQUE.
								sqlCreateTbl += schemaTable.PrimaryKey.Length == 0 || Array.IndexOf(schemaTable.PrimaryKey, myColumn) >= 0 ? " PRIMARY KEY" : " UNIQUE";
							}

							if (!Convert.IsDBNull(myColumn.DefaultValue))
							{
								sqlCreateTbl += " DEFAULT " + myColumn.DefaultValue.ToString();
							}
							if (!myColumn.AllowDBNull)
							{
								sqlCreateTbl += " NOT NULL";
							}
						} // foreach (DataColumn myColumn in myDataSet.Tables[0].Columns)
						sqlCreateTbl += ")";
			return sqlCreateTbl;
		}

		/// <summary>
		/// Builds one CREATE TABLE per Access user table from a schema-only query (WHERE 1=2
		/// returns no rows), then adds a unique index for the primary key.
		/// </summary>
		public void SqlServerCreateDatabaseSchema()
		{
			OleDbCommand cmd = null;
			try
			{
				bool bCreate;
				string sqlCreateTbl = "";
				DataTable myTables = this.mconAccess.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, new object[] {null, null, null, "TABLE"});

				foreach (DataRow myTable in myTables.Rows)
				{
					string tableName = myTable.ItemArray[2].ToString();
					{
						System.Console.WriteLine("Tabelle " + tableName + " wird angelegt ...");
						//Read Table-Structure
						cmd = new OleDbCommand();
						cmd.Connection = this.mconAccess;
						cmd.CommandText = "SELECT * FROM [" + tableName + "] WHERE 1=2";
						OleDbDataAdapter myAdapter = new OleDbDataAdapter(cmd);
						DataSet myDataSet = new DataSet(tableName);
						myAdapter.FillSchema(myDataSet, SchemaType.Source, tableName);
						cmd.Cancel();
					sqlCreateTbl = this.SqlServerCreateTableSql(tableName, myDataSet.Tables[0]);

						//Execute SQL
						bCreate = false;
						// Repeats while the user chooses retry; a successful run leaves bCreate
						// false and ends the loop.
						do
						{
							bCreate = false;
							if (!this.SqlServerExecuteNonQuery(sqlCreateTbl))
							{
								bCreate = this.CancelOrRetry;
							}
						}
						// ReSharper disable ConditionIsAlwaysConst
						while (bCreate);
						// ReSharper restore ConditionIsAlwaysConst

						//Set Primary keys
						sqlCreateTbl = "";

						//################################
						//Set Primary Key with multipe keys
						//################################
						if (tableName == "tblCalculations")
						{
							sqlCreateTbl = "CREATE UNIQUE INDEX PrimaryKey ON " + this.msDatabaseName + ".dbo.tblCalculations (IdCompany, IdDocType, IdDoc)";
						}
						if (tableName == "tblCalculations_Details")
						{
							sqlCreateTbl = "CREATE UNIQUE INDEX PrimaryKey ON " + this.msDatabaseName + ".dbo.tblCalculations_Details (IdCompany, IdDocType, IdDoc, Line)";
						}
						if (tableName == "tblObjects")
						{
							sqlCreateTbl = "CREATE UNIQUE INDEX PrimaryKey ON " + this.msDatabaseName + ".dbo.tblObjects (IdCompany, IdDocType, IdDoc)";
						}
						if (tableName == "tblObjects_Details")
						{
							sqlCreateTbl = "CREATE UNIQUE INDEX PrimaryKey ON " + this.msDatabaseName + ".dbo.tblObjects_Details (IdCompany, IdDocType, IdDoc, Line)";
						}
						if (tableName == "tblObjects_Details_History")
						{
							sqlCreateTbl = "CREATE UNIQUE INDEX PrimaryKey ON " + this.msDatabaseName + ".dbo.tblObjects_Details_History (IdCompany, IdDocType, IdDoc, Line, DateOfReport)";
						}


						//#########################################
						// Set Primary Key for (0) or multipe keys
						//#########################################
						DataTable pKeys = this.mconAccess.GetOleDbSchemaTable(OleDbSchemaGuid.Primary_Keys, new object[] { null, null, tableName });
						// Key columns are placed by their ordinal (1-based, column 6 of the schema
						// row), so at most five key columns fit; a sixth throws out of range.
						string[] keys = new string[5];
						// A table with its own unique index above takes no key columns from Access.
						if (sqlCreateTbl == "")
						foreach (DataRow rowPKey in pKeys.DefaultView.Table.Rows)
						{
							//IndexName
							string indexName = rowPKey.ItemArray[3].ToString();
							//2008-01-09 for access 2000
							int indexNo = Convert.ToInt32(rowPKey.ItemArray[6]);
							if (sqlCreateTbl == "")
							{
								sqlCreateTbl = "CREATE UNIQUE INDEX PrimaryKey ON " + this.msDatabaseName + ".dbo." + tableName + " (";
							}
							keys[indexNo - 1] = indexName;
						}
						if (sqlCreateTbl != "")
						{
							for (int i = 0; i < keys.Length; i++)
							{
								if (keys[i] != null)
								{
									sqlCreateTbl += keys[i] + ",";
								}
							}
							// Drops the trailing comma: "... (IdCompany,IdDoc," becomes "...
							// (IdCompany,IdDoc)".
							sqlCreateTbl = sqlCreateTbl.Substring(0, sqlCreateTbl.Length - 1) + ")";
							sqlCreateTbl += " ON [PRIMARY]";
							//Send to Server
							bCreate = false;
							do
							{
								bCreate = false;
								if (!this.SqlServerExecuteNonQuery(sqlCreateTbl))
								{
									bCreate = this.CancelOrRetry;
								}
							}
							// ReSharper disable ConditionIsAlwaysConst
							while (bCreate);
							// ReSharper restore ConditionIsAlwaysConst
						} //if (sqlCreateTbl != "")
					}
				} //foreach (DataRow myTable in myTables.Rows)
			}
			catch (Exception e)
			{
				throw new Exception("Fehler beim Anlegen des Datenbankschemas :\n" + e.Message);
			}
			finally
			{
				if (cmd != null)
				{
					cmd.Cancel();
				}
			}
		}

		/// <summary>
		/// Groups foreign key rows by FK_NAME and issues one ALTER TABLE per relation when the name
		/// changes, plus one after the loop for the last group; relations from MSys tables are
		/// skipped.
		/// </summary>
		public void SqlServerCreateRelations()
		{
			try
			{
				string sql = "";
				bool bCreate = false;

				//###################################################
				//Create Relations
				// Description of Columns of GetOleDbSchemaTable
				//	0	PK_TABLE_CATALOG	 	Catalog of the table containing the primary key.
				//	1	PK_TABLE_SCHEMA	 	Schema of the table containing the primary key.
				//	2	PK_TABLE_NAME	 	Name of the table containing the primary key.
				//	3	PK_COLUMN_NAME	 	Name of the column containing the primary key.
				//	4	PK_COLUMN_GUID	 	GUID of the column containing the primary key.
				//	5	PK_COLUMN_PROPID	 	Property ID of the column containing the primary key.
				//	6	FK_TABLE_CATALOG	 	Catalog of the table containing the foreign key.
				//	7	FK_TABLE_SCHEMA	 	Schema of the table containing the foreign key.
				//	8	FK_TABLE_NAME	 	Name of the table containing the foreign key.
				//	9	FK_COLUMN_NAME	 	Name of the column containing the foreign key.
				//	10	FK_COLUMN_GUID	 	GUID of the column containing the foreign key.
				//	11	FK_COLUMN_PROPID	 	Property ID of the column containing the foreign key.
				//	12	ORDINAL	 	Ordinal position of the column in the key. Usually 1 for the first column in the key.
				//	13	UPDATE_RULE	 	Indicates what to do to the foreign key when the primary key is updated.
				//	14	DELETE_RULE	 	Specifies what to do to the foreign key when the primary key is deleted.
				//	15	PK_NAME	 	Name of the primary key.
				//	16	FK_NAME	 	Name of the foreign key.
				//	17	DEFERRABILITY	 	Integer indicating whether the foreign key constraint is deferrable and, if so, how it is deferred.
				//###################################################

				DataTable myRelations = this.mconAccess.GetOleDbSchemaTable(OleDbSchemaGuid.Foreign_Keys, null);
				//Sort by FK_NAME ASC
				DataView sortedView = new DataView(myRelations);
				sortedView.Sort = "FK_NAME ASC";
				string strKey1 = "";
				string strKey2 = "";
				string fkTable = "";
				string pkTable = "";
				string lastFKName = "";

				// The loop reads myRelations.Rows, not sortedView, so grouping relies on the
				// provider returning rows of one key together.
				foreach (DataRow myRelation in myRelations.Rows)
				{
					if ((lastFKName != "") && lastFKName != myRelation.ItemArray[16].ToString())
					{
						if (!fkTable.StartsWith("MSys"))
						{
							System.Console.WriteLine("Beziehung " + fkTable + " -> " + pkTable + " wird angelegt ...");
							sql = "ALTER TABLE " + this.msDatabaseName + ".dbo." + fkTable + " ADD CONSTRAINT " + lastFKName + " FOREIGN KEY (" + strKey1 + ") REFERENCES " + pkTable + " (" + strKey2 + ")";
							bCreate = false;
							do
							{
								bCreate = false;
								if (!this.SqlServerExecuteNonQuery(sql))
								{
									bCreate = this.CancelRetryOrIgnore;
								}
							}
							// ReSharper disable ConditionIsAlwaysConst
							while (bCreate);
							// ReSharper restore ConditionIsAlwaysConst
						}

						strKey1 = "";
						strKey2 = "";
					}

					if (strKey1 == "")
					{
						// Column 9 is the foreign key column and column 3 the referenced primary
						// key column; both lists grow in row order so their positions line up.
						strKey1 = "[" + myRelation.ItemArray[9] + "]";
					}
					else
					{
						strKey1 += ",[" + myRelation.ItemArray[9] + "]";
					}

					if (strKey2 == "")
					{
						strKey2 = "[" + myRelation.ItemArray[3] + "]";
					}
					else
					{
						strKey2 += ",[" + myRelation.ItemArray[3] + "]";
					}

					lastFKName = myRelation.ItemArray[16].ToString();
					fkTable = myRelation.ItemArray[8].ToString();
					pkTable = myRelation.ItemArray[2].ToString();

				} //foreach (DataRow myRelation in myRelations.Rows)

				//Last Relation
				if (lastFKName != "" && !fkTable.StartsWith("MSys"))
				{
					sql = "ALTER TABLE " + this.msDatabaseName + ".dbo." + fkTable + " ADD CONSTRAINT " + lastFKName + " FOREIGN KEY (" + strKey1 + ") REFERENCES " + pkTable + " (" + strKey2 + ")";
					bCreate = false;
					do
					{
						bCreate = false;
						if (!this.SqlServerExecuteNonQuery(sql))
						{
							bCreate = this.CancelRetryOrIgnore;
						}
					}
					// ReSharper disable ConditionIsAlwaysConst
					while (bCreate);
					// ReSharper restore ConditionIsAlwaysConst
				}

			}
			catch (Exception e)
			{
				throw new Exception("Fehler beim Anlegen der Beziehungen :\n" + e.Message);
			}
		}

		public string GetResourceTextFile(string filename)
		{
			string result = string.Empty;

			try
			{
				Assembly asm = this.GetType().Assembly;
				ResourceManager rm = new ResourceManager("Access2SqlServer.Properties.Resources", asm);
				result = rm.GetString(filename);
			}
			catch (Exception)
			{
			}

			return result;
		}

		public void ExecuteSkript(string Scriptname, string DBName)
		{
			try
			{
				string rawsql = GetResourceTextFile(Scriptname);
				if (rawsql != "")
				{
					// Statements are split on every semicolon, including ones inside string
					// literals, and each part runs with errors hidden.
					string[] sqlstrings = rawsql.Split(";".ToCharArray());
					foreach (string sqlstring in sqlstrings)
					{
						// Every occurrence of "ZenlaVik" in the script is replaced by the target
						// database name.
						string sqlstatement = sqlstring.Replace("ZenlaVik", DBName);
						this.SqlServerExecuteNonQuery(sqlstatement, false);
						System.Console.WriteLine(sqlstatement);
					}
				}
			}
			catch (Exception e)
			{
				System.Console.WriteLine(e.Message);
			}

		}

		public void TransferDatas()
		{
			OleDbCommand cmd = null;
			try
			{
				System.Console.WriteLine("Daten werden übernommen ...");
				string sql = "";
				DataTable myTables = this.mconAccess.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, new object[] { null, null, null, "TABLE" });
				OleDbDataReader myReader;
				bool bAutoIncrementEnabled;

				foreach (DataRow myTable in myTables.Rows)
				{
					// 2007-04-30 für Access-Datenbanken übernehmen
					string tableName = myTable.ItemArray[2].ToString();
					{
						System.Console.WriteLine("Tabelle " + tableName + " wird übernommen ...");
						cmd = new OleDbCommand();
						cmd.Connection = this.mconAccess;
						cmd.CommandText = "SELECT * FROM [" + tableName + "]";
						myReader = cmd.ExecuteReader();
						bAutoIncrementEnabled = false;
						// Only a column named IdAuto turns on IDENTITY_INSERT, so other identity
						// columns cannot receive their Access values.
						for (int i = 0; i < myReader.FieldCount; i++)
						{
							if (myReader.GetName(i) == "IdAuto")
							{
								sql = "SET IDENTITY_INSERT " + this.msDatabaseName + ".dbo." + tableName + " ON";
								bAutoIncrementEnabled = this.SqlServerExecuteNonQuery(sql);
								break;
							}
						}
						while (myReader.Read())
						{
							sql = "";
							for (int i = 0; i < myReader.FieldCount; i++)
							{
								// NULL columns are left out of both the column list and the
								// values, so the SQL Server default or NULL applies to them.
								if (!Convert.IsDBNull(myReader.GetValue(i)))
								{
									if (sql == "")
									{
										System.Console.WriteLine(myReader.GetValue(i).ToString());
										sql = "INSERT INTO " + this.msDatabaseName + ".dbo." + tableName + "([" + myReader.GetName(i) + "]";
									}
									else
									{
										sql += ",[" + myReader.GetName(i) + "]";
									}
								}
							}
							sql += ") VALUES (";
							for (int i = 0; i < myReader.FieldCount; i++)
							{
								if (!Convert.IsDBNull(myReader.GetValue(i)))
								{
									ZallaFen.DataTypes.enuPsTypeCodes dt = ZallaFen.DataHandler.CSystem2PsType(myReader.GetFieldType(i));
									// Date-only values are read as DateTime so CSqlVal formats
									// them for the DATETIME columns created in the schema step.
									if (dt == ZallaFen.DataTypes.enuPsTypeCodes.TypeDate)
									{
										//2007-08-28 cast to DateTime if Date-Only Type
										dt = ZallaFen.DataTypes.enuPsTypeCodes.TypeDateTime;
										sql += ZallaFen.DataHandler.CSqlVal(myReader.GetDateTime(i), dt, ZallaFen.DataHandler.enuDatabases.SQL_SERVER) + ",";
									}
									else
									{
										sql += ZallaFen.DataHandler.CSqlVal(myReader.GetValue(i), dt, ZallaFen.DataHandler.enuDatabases.SQL_SERVER) + ",";
									}
								}
							}
							// Removes the trailing comma after the last value; a row with every
							// column NULL yields a malformed statement.
							sql = sql.Substring(0, sql.Length - 1) + ")";
							bool bInsert = false;
							do
							{
								bInsert = false;
								if (!this.SqlServerExecuteNonQuery(sql))
								{
									bInsert = this.CancelRetryOrIgnore;
								}
							}
							// ReSharper disable ConditionIsAlwaysConst
							while (bInsert);
							// ReSharper restore ConditionIsAlwaysConst

						}
						myReader.Close();
						// SQL Server allows IDENTITY_INSERT ON for only one table per session, so
						// it must be turned off before the next table.
						if (bAutoIncrementEnabled)
						{
							sql = "SET IDENTITY_INSERT " + this.msDatabaseName + ".dbo." + tableName + " OFF";
							this.SqlServerExecuteNonQuery(sql);
						}
					}
				} //foreach (DataRow myTable in myTables.Rows)
			}
			catch (Exception e)
			{
				throw new Exception("Fehler beim Übernehmen der Daten :\n" + e.Message);
			}
			finally
			{
				if (cmd != null)
				{
					cmd.Cancel();
				}
			}
		}

		// Writes the new connection into the settings file read before: DbConnect, encrypted DbPwd, DatabaseType, ConnectionType.
		public static void WriteIni(clsAccess2SqlServer objAccess2SqlServer, string server, string user, string pwd)
		{
				// The password typed by the user is encrypted with this before it is stored as
				// DbPwd; the connection string itself only carries the {PWD} placeholder.
				SDEncryption SDE = new SDEncryption();
				string dbConnectValue;
				// The password is kept out of this string and stored encrypted under DbPwd; {PWD}
				// is left for the reading application to fill in.
				dbConnectValue = "Data Source=" + server + ";Initial Catalog=" + objAccess2SqlServer.msDatabaseName + ";User Id=" + user + ";Password={PWD}";

				objAccess2SqlServer.mclsIniFileHandler.SetValue("DbConnect", dbConnectValue);
				objAccess2SqlServer.mclsIniFileHandler.SetValue("DbPwd", SDE.Encrypt(pwd));
				objAccess2SqlServer.mclsIniFileHandler.SetValue("DatabaseType", "MSSQL");
				objAccess2SqlServer.mclsIniFileHandler.SetValue("ConnectionType", "ConnectionTypeSQLNative");

				// ExThrow makes a failed write reach the catch below, so the user sees the message
				// instead of a silent success.
				objAccess2SqlServer.mclsIniFileHandler.Write(ZallaFen.IniFileHandler.enuExHandling.ExThrow);
		}

		#endregion


	} //class clsAccess2SqlServer
} //Namespace
