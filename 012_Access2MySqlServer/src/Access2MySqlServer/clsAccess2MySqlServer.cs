/*
 * Copies an Access database into a new MySQL database through one object that holds both
 * connections: an OLE DB connection to the .mdb file and an IDbConnection to the server. The
 * caller opens both, checks for the target database and drops or creates it, then runs
 * MySqlServerCreateDatabaseSchema, TransferDatas and MySqlServerCreateRelations in that order, so
 * tables exist before rows are inserted and foreign keys are added only once the data is in place.
 * Every table name, column definition and key is read from OLE DB schema rowsets of the Access
 * connection, and each DDL or INSERT statement goes through MySqlServerExecuteNonQuery. A failed
 * statement stops at a console prompt that lets the user retry or cancel, which throws; data rows
 * and relations may also be ignored.
 */
namespace Access2MySqlServer
{
using System;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Data.Odbc;
using ZallaFen;
using ZallaFen.DBConnection;

public class clsAccess2MySqlServer
{
  /// <summary>
  /// Settings file handler shared by two steps: the caller fills it with Read at startup, and
  /// WriteIni later sets new values in it and writes it back.
  /// </summary>
  public IniFileHandler mclsIniFileHandler = new IniFileHandler();

  public OleDbConnection mconAccess = null;
	/// <summary>
	/// Target server connection created by SDDBConnection.GetConnection. Every MySQL method here
	/// uses it, so one of the MySqlServerOpenConnection overloads must run first.
	/// </summary>
	public IDbConnection mconMySqlServer = null;
  /// <summary>
  /// msPwd and msUser are set only after the connection reports the Open state.
  /// </summary>
  public string msPwd;
  public string msUser;
  /// <summary>
  /// Name of the target database. Generated SQL uses it to qualify every table as database.table,
  /// and the create, drop and exists overloads that take no argument use it.
  /// </summary>
  public string msDatabaseName;

  public clsAccess2MySqlServer() {
  }

  /// <summary>
  /// Repeats the prompt until the input is j, y or n, in any case. Both j and y give "Y" and n
  /// gives "N"; any other input, including an empty line, asks again.
  /// </summary>
  public string YesNo()
  {
      bool bOK = false;
      do
      {
          System.Console.WriteLine("(J)a oder (N)ein + Enter ?");
          string sInput = System.Console.ReadLine();
					switch (sInput.ToLower())
					{
            case "j":
            case "y":		// e(Y)s
              bOK = true;
              return "Y";
            case "n":		// (N)o
              bOK = true;
              return "N";
          }
      }
      while (!bOK);
      return "";
  }

  /// <summary>
  /// Prompt used by the schema retry loops. Input a throws, which aborts the whole step; input w
  /// returns true, so the caller repeats the failed statement; any other input asks again.
  /// </summary>
  public bool CancelOrRetry
  {
    get
    {
      string sKey = "";
      do
      {
        System.Console.WriteLine("(A)bbrechen oder (W)iederholen + Enter ?");
        sKey = System.Console.ReadLine();
				switch ((sKey.ToLower()))
				{
          case "a":
            sKey = "C";
            break;
          case "w":		// repeat
            sKey = "R";
            break;
          default:
            sKey = "";
            break;
        }
      }
      while (sKey == "");

			switch(sKey)
			{
        case "C":
          throw new Exception("Canceled by user !");
        case "R":		// repeat
          return true;
      }
      return false;
    }
  }

  /// <summary>
  /// Works like CancelOrRetry, with one more choice: i returns false, so the caller's do-while ends
  /// and the failed statement is skipped. Used for data rows and relations, where one failure need
  /// not stop the run.
  /// </summary>
  public bool CancelRetryOrIgnore
  {
    get
    {
      string sKey = "";
      do
      {
        System.Console.WriteLine("(A)bbrechen, (W)iederholen oder (I)gnorieren + Enter ?");
        sKey = System.Console.ReadLine();
				switch ((sKey.ToLower()))
				{
          case "a":
            sKey = "C";
            break;
          case "w":   // wiederholen
            sKey = "R";
            break;
          case "i":		// ignore
            sKey = "I";
            break;
          default:
            sKey = "";
            break;
        }
      }
      while (sKey == "");

			switch(sKey)
			{
        case "C":
          throw new Exception("Canceled by user !");
        case "R":		// repeat
          return true;
      }
      return false;
    }
  }

  /// <summary>
  /// Closes the Access connection if one exists and swallows close errors, so it can run in a
  /// finally block even after a failed open.
  /// </summary>
  public void AccessCloseConnection()
  {
    try
    {
      if (mconAccess != null) mconAccess.Close();
    }
    catch { }
	}

  public void AccessOpenConnection(string path) {
    AccessOpenConnection(path, false);
  }

  /// <summary>
  /// Tries the Jet 4.0 provider first. OleDbConnection.Open throws InvalidOperationException when a
  /// provider is not registered, and that case triggers one recursive call with the ACE 12.0
  /// provider.
  /// </summary>
  public void AccessOpenConnection(string path, bool boUseACE) 
  {
    // Used only to decide whether the ACE failure message adds the 64-bit driver hint and opens a
    // download page.
    bool boIs64BitOS = ((ZallaFen.RoutinesWin32.OSInfo.Bits == 64) ? true : false);
    try
    {
      string sConnectionString = "";
      if (!boUseACE)
      {
        sConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;" +
                  "Persist Security Info=False;" +
                  "User ID=Admin;" +
                  "Data Source=" + path;
      }
      else
      {
        sConnectionString = "Provider=Microsoft.ACE.OLEDB.12.0;" +
                  "Persist Security Info=False;" +
                  "User ID=Admin;" +
                  "Data Source=" + path;
      }

      mconAccess = new OleDbConnection(sConnectionString);

      mconAccess.Open();
    }
    catch (InvalidOperationException)
    {
      // A second failure, this time with ACE, is not rethrown. The message is written and the
      // method returns with mconAccess created but not open.
      if (!boUseACE)
      {
        AccessOpenConnection(path, true);
      }
      else
      {
        string sMessage = "Datenbank kann nicht geöffnet werden!";
        if (boIs64BitOS)
        {
          sMessage = "Access " + sMessage + Environment.NewLine + "Installieren Sie bitte den ACE Treiber für 64 Bit Systeme.";
          string sDownloadLink = "http://www.microsoft.com/downloads/details.aspx?FamilyID=C06B8369-60DD-4B64-A44B-84B371EDE16D&displayLang=de";
          System.Diagnostics.Process.Start(sDownloadLink);
        }
        System.Console.WriteLine(sMessage);
      }
    }
    catch (Exception ex)
    {
      // Any other exception is wrapped with the German message prefix and rethrown.
      throw new Exception("Fehler beim Öffnen der Access Verbindung :\n" + ex.Message);
    }
  }

  /// <summary>
  /// Shortcut that connects as user root on port 3306 to the mysql schema.
  /// </summary>
  public bool MySqlServerOpenConnection(string server, string pwd)
  {
    return this.MySqlServerOpenConnection(server, "root", pwd, "3306");
  }

  /// <summary>
  /// Connects to the built-in mysql schema, so a connection exists before the target database is
  /// created. Program uses this when opening the target database itself fails.
  /// </summary>
  public bool MySqlServerOpenConnection(string server, string user, string pwd, string port)
  {
    return this.MySqlServerOpenConnection(server, "mysql", user, pwd, port);
  }

  /// <summary>
  /// Builds a plain key=value string. For example, server db1, port 3306, schema shop and user app
  /// give Server=db1;Port=3306;Database=shop;Uid=app;Pwd=… Any failure, including an unknown
  /// database, is rethrown wrapped, and the result is true only if State is Open.
  /// </summary>
  public bool MySqlServerOpenConnection(string server, string schema, string user, string pwd, string port)
  {
    string sConnectionString = null;
    bool boRet = false;

    try
    {
      sConnectionString = "Server=" + server + ";" + "Port=" + port + ";" + "Database=" + schema + ";" + "Uid=" + user + ";" + "Pwd=" + pwd;

      mconMySqlServer = SDDBConnection.GetConnection(sConnectionString, SDDBConnection.DBConnectionType.MySQL);

      mconMySqlServer.Open();

      if (mconMySqlServer.State == ConnectionState.Open)
      {
        msPwd = pwd;
        msUser = user;
        boRet = true;
      }
    }
    catch (Exception ex)
    {
      throw new Exception("Fehler beim Öffnen der MySQL-Server Verbindung :\n" + ex.Message);
    }
    return boRet;
  }

  /// <summary>
  /// Closes the MySQL connection and swallows errors. Program calls it before reopening on the new
  /// database and again in its finally block.
  /// </summary>
  public void SqlServerCloseConnection()
  {
    try
    {
      if (mconMySqlServer != null) mconMySqlServer.Close();
    }
    catch { }
  }

  public void MySqlServerCreateDatabase()
  {
    IDbCommand myCommand;
    string sSQL;

    try
    {
      Console.WriteLine("Datenbank '" + this.msDatabaseName + "' wird angelegt ...");
      // Backticks inside the quoted identifier are doubled, so a name a`b becomes `a``b`. A null
      // msDatabaseName throws here and is rewrapped.
      sSQL = "CREATE DATABASE `" + this.msDatabaseName.Replace("`", "``") + "`";
      myCommand = mconMySqlServer.CreateCommand();
      myCommand.CommandText = sSQL;
      myCommand.ExecuteNonQuery();
    }
    catch (Exception ex)
    {
      throw new Exception("Fehler beim Anlegen der Datenbank '" + msDatabaseName + "' :\n" + ex.Message);
    }
  }

  public bool MySqlServerDatabaseExists()
  {
    return this.MySqlServerDatabaseExists(this.msDatabaseName);
  }

  /// <summary>
  /// Counts matching rows in INFORMATION_SCHEMA.SCHEMATA using a bound parameter. A null name is
  /// sent as an empty name and a count of 0 gives false. Any error, for example a closed
  /// connection, also gives false instead of throwing.
  /// </summary>
  public bool MySqlServerDatabaseExists(string sDatabaseName)
  {
    IDbCommand myCommand = null;

    try
    {
      string sSql = "SELECT COUNT(SCHEMA_NAME) FROM INFORMATION_SCHEMA.SCHEMATA WHERE SCHEMA_NAME = @SchemaName";
      myCommand = mconMySqlServer.CreateCommand();
      myCommand.CommandText = sSql;
      IDbDataParameter prmSchemaName = myCommand.CreateParameter();
      prmSchemaName.ParameterName = "@SchemaName";
      prmSchemaName.Value = (sDatabaseName == null) ? "" : sDatabaseName;
      myCommand.Parameters.Add(prmSchemaName);
      string sResult = DataHandler.CString(myCommand.ExecuteScalar());
      if (DataHandler.CInt(sResult) == 0)
      {
        return false;
      }
      else
      {
        return true;
      }
    }
    catch (Exception e)
    {
      return false;
    }
  }

  public void MySqlServerDropDatabase() {
    this.MySqlServerDropDatabase(this.msDatabaseName);
  }

  public void MySqlServerDropDatabase(string sDatabaseName)
  {
    IDbCommand myCommand = null;
    string sSQL;

    try
    {
      Console.WriteLine("Datenbank '" + sDatabaseName + "' wird gelöscht ...");
      // Same escaping as MySqlServerCreateDatabase. The drop removes every table and row of that
      // database, which is why Program asks for confirmation first.
      sSQL = "DROP DATABASE `" + sDatabaseName.Replace("`", "``") + "`";
      myCommand = mconMySqlServer.CreateCommand();
      myCommand.CommandText = sSQL;
      myCommand.ExecuteNonQuery();
    }
    catch (Exception ex)
    {
      throw new Exception("Fehler beim Löschen der Datenbank '" + sDatabaseName + "' :\n" + ex.Message);
    }
  }

  /// <summary>
  /// Unlike the database methods, this does not quote the table name. Errors are only printed, so
  /// dropping a missing table does not stop the caller.
  /// </summary>
  public void MySqlServerDropTable(string tableName)
  {
    IDbCommand myCommand = null;
    string sSQL;

    try
    {
      Console.WriteLine("Tabelle '" + tableName + "' wird gelöscht ...");
      sSQL = "DROP TABLE " + this.msDatabaseName + "." + tableName;
      myCommand = mconMySqlServer.CreateCommand();
      myCommand.CommandText = sSQL;
      myCommand.ExecuteNonQuery();
    }
    catch (Exception ex)
    {
      // Tabelle war eventuell noch nicht vorhanden,
      // daher nur Ausgabe des Fehlers.
      Console.WriteLine(ex.Message);
    }
  }

  public bool MySqlServerExecuteNonQuery(string sql)
  {
    return MySqlServerExecuteNonQuery(sql, true);
  }

  /// <summary>
  /// Central statement runner with a 90-second timeout. It returns false instead of throwing, so
  /// callers can offer a retry. Passing false for bShowMessage keeps failures silent, as
  /// ExecuteSkript does.
  /// </summary>
  public bool MySqlServerExecuteNonQuery(string sql, bool bShowMessage)
  {
    IDbCommand myCommand = null;

    try
    {
      myCommand = mconMySqlServer.CreateCommand();
      myCommand.CommandText = sql;
      myCommand.CommandTimeout = 90;
      myCommand.ExecuteNonQuery();
      return true;
    }
    catch (Exception e)
    {
      if (bShowMessage)
        System.Console.WriteLine(e.Message);
      return false;
    }
  }

  /// <summary>
  /// Looks the name up in the assembly's Access2MySqlServer.Properties.Resources string table. Any
  /// exception leaves the result as the empty string.
  /// </summary>
  public string GetResourceTextFile(string filename)
  {
    string result = string.Empty;

    try
    {
      System.Reflection.Assembly _assembly = this.GetType().Assembly;
      System.Resources.ResourceManager rm = new System.Resources.ResourceManager("Access2MySqlServer.Properties.Resources", _assembly);
      result = rm.GetString(filename);
    }
    catch (System.Exception)
    {
    }
    return result;
  }

  /// <summary>
  /// Splits the resource text at every semicolon and runs each piece as a separate statement.
  /// Failures are not shown, and each piece is echoed after its attempt, so the script keeps going
  /// past errors.
  /// </summary>
  public void ExecuteSkript(string Scriptname, string DBName)
  {
    try
    {
      string sSQLSkript = GetResourceTextFile(Scriptname);
      if (sSQLSkript != "")
      {
        char[] chars = ";".ToCharArray();
        string[] stringsArray = sSQLSkript.Split(chars);
        foreach (string sSql in stringsArray)
        {
          // The placeholder database `ZenlaVik` in the scripts is redirected to the target name.
          string sScript = sSql.Replace("`ZenlaVik`", "`" + DBName + "`");
          this.MySqlServerExecuteNonQuery(sScript, false);
          System.Console.WriteLine(sScript);
        }
      }
    }
    catch (Exception ex)
    {
      System.Console.WriteLine(ex.Message);
    }
  }

  // The CREATE TABLE statement of one table from its FillSchema columns; a unique column made primary key sets bHasPrimaryKey.
  public string MySqlServerCreateTableSql(string sTableName, DataTable schemaTable, ref bool bHasPrimaryKey)
  {
    string sFieldDefinition;
        // build the field definition for each table
        sFieldDefinition = "";

				// Appends each column in schema order, and the first column opens the CREATE TABLE
				// text. For example, table tblA in database shop with Id (Int32, auto-increment,
				// unique, not null) and Name (String, MaxLength 50, nullable) gives CREATE TABLE
				// shop.tblA (Id INT AUTO_INCREMENT PRIMARY KEY NOT NULL,Name VARCHAR(50))
				// ENGINE=InnoDB.
				foreach (DataColumn c in schemaTable.Columns)
				{
          // create the field definition fo reach column in the table
          // append a comma for every column, except the first one
          if (sFieldDefinition == "")
            sFieldDefinition = "CREATE TABLE " + this.msDatabaseName + "." + sTableName + " (" + c.ColumnName;
          else
            sFieldDefinition = sFieldDefinition + "," + c.ColumnName;

          // append the datatype
					// Double is mapped to DECIMAL(19,4) like Decimal, so stored values keep four
					// decimal places.
					switch(c.DataType.FullName)
					{
						case "System.Boolean":
              sFieldDefinition = sFieldDefinition + " BIT";
              break;
						case "System.Byte[]":
              sFieldDefinition = sFieldDefinition + " BLOB";
              break;
						case "System.DateTime":
							sFieldDefinition = sFieldDefinition + " DATETIME";
							break;
						case "System.Decimal":
              sFieldDefinition = sFieldDefinition + " DECIMAL (19,4)";
              break;
						case "System.Double":
              sFieldDefinition = sFieldDefinition + " DECIMAL (19,4)";
              break;
						case "System.Int16":
              sFieldDefinition = sFieldDefinition + " SMALLINT";
              break;
						case "System.Int32":
              sFieldDefinition = sFieldDefinition + " INT";
              break;
						case "System.Int64":
              sFieldDefinition = sFieldDefinition + " BIGINT";
              break;
						case "System.Single":
              sFieldDefinition = sFieldDefinition + " REAL";
              break;
						case "System.String":
              // Text up to 8000 characters keeps its length as VARCHAR; a longer column, for
              // example MaxLength 65536, becomes TEXT.
              if (c.MaxLength <= 8000)
                sFieldDefinition = sFieldDefinition + " VARCHAR(" + c.MaxLength + ")";
              else
                sFieldDefinition = sFieldDefinition + " TEXT";
              break;
						// Any other .NET type aborts this table. The exception reaches
						// MySqlServerCreateDatabaseSchema and stops the whole schema step.
						default:
              throw new Exception(c.ColumnName + " - nicht unterstützter Datentyp " + c.DataType.FullName);
          }

          // Check if the column is autoincrement
          if (c.AutoIncrement)
          {
            // append the autoincrement keyword
            sFieldDefinition = sFieldDefinition + " AUTO_INCREMENT";
          }

          // if the column is the unique column, then set it as the primary key
          if (c.Unique)
          {
            // The unique column becomes the primary key, and the flag skips the Access key lookup
            // below; beside another primary key it becomes UNIQUE.
            bool bKey = schemaTable.PrimaryKey.Length == 0 || Array.IndexOf(schemaTable.PrimaryKey, c) >= 0;
            sFieldDefinition = sFieldDefinition + (bKey ? " PRIMARY KEY" : " UNIQUE");
            // The ref flag is only ever set here, never cleared, so the caller must start each
            // table with false.
            bHasPrimaryKey |= bKey;
          }

					// insert the default value if it is not DBNull
					if (!Convert.IsDBNull(c.DefaultValue))
            sFieldDefinition = sFieldDefinition + " DEFAULT " + c.DefaultValue.ToString();

          if (!(c.AllowDBNull))
          {
            sFieldDefinition = sFieldDefinition + " NOT NULL";
          }
        }

        // InnoDB is named explicitly because the foreign keys added later by
        // MySqlServerCreateRelations need that engine.
        sFieldDefinition = (sFieldDefinition + ")" + "  ENGINE=InnoDB");
        // Quotes the column names Repeat, Check and Grouping, which are MySQL reserved words, by
        // matching each name together with the space that precedes its type.
        sFieldDefinition = sFieldDefinition.Replace("Repeat ", " `Repeat`").Replace("Check ", " `Check`").Replace("Grouping ", " `Grouping`");
    return sFieldDefinition;
  }

  /// <summary>
  /// For each user table of the Access file, creates the MySQL table and adds fixed composite
  /// unique indexes for five named tables. It then adds the Access primary key if no column was
  /// already made the primary key.
  /// </summary>
  public void MySqlServerCreateDatabaseSchema()
  {
    OleDbCommand sqlTableCopy = null;
    try
    {
      bool bRetry;
      string sFieldDefinition;
			// build the field definition for each table
      sFieldDefinition = "";
			// Open schema containing all tables.
      DataTable TablesTable = mconAccess.GetOleDbSchemaTable(System.Data.OleDb.OleDbSchemaGuid.Tables,new object[] {null,null,null,"TABLE"});

			// Cycle through the rows within the TableTable, each row contains information about a table within the database
			foreach(DataRow rowTables in TablesTable.Rows)
			{
        // Reset for every table before MySqlServerCreateTableSql may set it through ref.
        bool bHasPrimaryKey = false;
        // get the tablename
        string sTableName = rowTables.ItemArray[2].ToString();
        System.Console.WriteLine("Tabelle " + sTableName + " wird angelegt ...");

        // Create Sqlcommand to select from a table - which is actually a query saved in the database
        sqlTableCopy = new OleDbCommand();
        sqlTableCopy.Connection = mconAccess;
        // WHERE 1=2 returns no rows, so FillSchema reads only the column types, lengths, key and
        // auto-increment flags.
        sqlTableCopy.CommandText = "SELECT * FROM [" + sTableName + "] WHERE 1=2";
        // Create DataAdapter used to create a 'template' to create sql statements to create MySQL tables.
        OleDbDataAdapter adapter = new OleDbDataAdapter(sqlTableCopy);
        DataSet dsTableNameDefinition = new DataSet(sTableName);
        adapter.FillSchema(dsTableNameDefinition,SchemaType.Source,sTableName);
				sqlTableCopy.Cancel();
 
        sFieldDefinition = MySqlServerCreateTableSql(sTableName, dsTableNameDefinition.Tables[0], ref bHasPrimaryKey);
        bRetry = false;
        // Repeats the CREATE TABLE until it succeeds or the user cancels; a cancel throws and ends
        // the schema step.
        do
        {
          bRetry = false;
          if (!(MySqlServerExecuteNonQuery(sFieldDefinition)))
          {
            bRetry = CancelOrRetry;
          }
        }
        while (bRetry);                 // repeat

        sFieldDefinition = "";
        // These named tables get a unique index over the listed columns on top of what FillSchema
        // reported. Other tables leave sFieldDefinition empty and skip the ALTER.
        if (sTableName == "tblCalculations")
        {
          sFieldDefinition = "ALTER TABLE " + this.msDatabaseName + "." + sTableName + " ADD UNIQUE INDEX (`IdCompany`, `IdDocType`, `IdDoc`)";
        }
        if (sTableName == "tblCalculations_Details")
        {
          sFieldDefinition = "ALTER TABLE " + this.msDatabaseName + "." + sTableName + " ADD UNIQUE INDEX (`IdCompany`, `IdDocType`, `IdDoc`, `Line`)";
        }
        if (sTableName == "tblObjects")
        {
          sFieldDefinition = "ALTER TABLE " + this.msDatabaseName + "." + sTableName + " ADD UNIQUE INDEX (`IdCompany`, `IdDocType`, `IdDoc`)";
        }
        if (sTableName == "tblObjects_Details")
        {
          sFieldDefinition = "ALTER TABLE " + this.msDatabaseName + "." + sTableName + " ADD UNIQUE INDEX (`IdCompany`, `IdDocType`, `IdDoc`, `Line`)";
        }
        if (sTableName == "tblObjects_Details_History")
        {
          sFieldDefinition = "ALTER TABLE " + this.msDatabaseName + "." + sTableName + " ADD UNIQUE INDEX (`IdCompany`, `IdDocType`, `IdDoc`, `Line`, `DateOfReport`)";
        }

        if (sFieldDefinition != "")
        {
          do
          {
            bRetry = false;
            if (!(MySqlServerExecuteNonQuery(sFieldDefinition)))
            {
              bRetry = CancelOrRetry;
            }
          }
          while (bRetry);               // repeat
          sFieldDefinition = "";
        }

        // Only when FillSchema gave no primary key is the key read from the Access Primary_Keys
        // rowset, restricted to this table.
        if (!(bHasPrimaryKey))
        {
          // primary Key von MS-Access holen
          DataTable pkTable = mconAccess.GetOleDbSchemaTable(System.Data.OleDb.OleDbSchemaGuid.Primary_Keys,new object[] {null,null,sTableName});
          int iKeyCounter;
          string[] sKey = new string[5];
          foreach (DataRow rowPKs in pkTable.DefaultView.Table.Rows)
          {
            string sColumnName;
            // Column 3 of the OLE DB Primary_Keys rowset is COLUMN_NAME, and column 6 is ORDINAL.
            sColumnName = rowPKs.ItemArray[3].ToString();
            iKeyCounter = System.Convert.ToInt32(rowPKs.ItemArray[6]);
            if (sFieldDefinition == "")
            {
              sFieldDefinition = "ALTER TABLE " + this.msDatabaseName + "." + sTableName + " ADD CONSTRAINT PK_" + sTableName + " PRIMARY KEY (";
            }
            // Each column is placed by its 1-based ordinal, so key order follows Access whatever
            // the row order. For example, rows B with ordinal 2 and A with ordinal 1 give PRIMARY
            // KEY (`A`,`B`).
            sKey[iKeyCounter - 1] = sColumnName;
          }
          if (sFieldDefinition != "")
          {
            for (int i = 0;i <= sKey.Length - 1;i++)
            {
              if (sKey[i] != null)
                sFieldDefinition = sFieldDefinition + "`" + sKey[i] + "`,";
            }
            // remove last comma
            sFieldDefinition = sFieldDefinition.Substring(0,sFieldDefinition.Length - 1) + ")";
            bRetry = false;
            do
            {
              bRetry = false;
              if (!(MySqlServerExecuteNonQuery(sFieldDefinition)))
							{
                bRetry = CancelOrRetry;
              }
            }
            while (bRetry);               // repeat
          }
        }
      }
    }
    catch (Exception ex)
		{
      throw new Exception("Fehler beim Anlegen des Datenbankschemas :\n" + ex.Message);
		}
    finally
    {
      if (sqlTableCopy != null) sqlTableCopy.Cancel();
    }
  }

  /// <summary>
  /// Rebuilds Access relations as MySQL foreign keys with RESTRICT on delete and update. It runs
  /// after TransferDatas, so the referenced rows already exist.
  /// </summary>
  public void MySqlServerCreateRelations()
  {
    try
    {
      string sSQL = "";
      bool bRetry = false;
      // Columns used from the Foreign_Keys rowset: 2 PK_TABLE_NAME, 3 PK_COLUMN_NAME, 8
      // FK_TABLE_NAME, 9 FK_COLUMN_NAME and 16 FK_NAME.
      DataTable foreignKeyTable = mconAccess.GetOleDbSchemaTable(OleDbSchemaGuid.Foreign_Keys, null);
      var foreignKeysView = new DataView(foreignKeyTable);
      foreignKeysView.Sort = "FK_NAME ASC";
      string sFKColumn = "";
      string sPKColumn = "";
      string sSrcTable = "";
      string sDstTable = "";
      string sFKName = "";
      foreach (DataRow drConstraint in foreignKeyTable.Rows)
      {
        // A change of FK_NAME closes the previous relation: its collected columns go out as one
        // ALTER TABLE, then the column lists restart. For example, consecutive rows
        // relA(CustId→Id), relA(Site→Site), relB emit relA with (`CustId`,`Site`) referencing
        // (`Id`,`Site`) when the relB row is reached.
        if ((sFKName != "" && sFKName != drConstraint.ItemArray[16].ToString()))
        {
          if (!(sSrcTable.StartsWith("MSys")))                // don't create access system tables in MySQL...
          {
            // insert into a table
            System.Console.WriteLine("Beziehung " + sSrcTable + " -> " + sDstTable + " wird angelegt ...");
            sSQL = "ALTER TABLE " + this.msDatabaseName + "." + sSrcTable + " ADD CONSTRAINT `" + sFKName + "` FOREIGN KEY (" + sFKColumn + ") REFERENCES " + this.msDatabaseName + "." + sDstTable + " (" + sPKColumn + ") ON DELETE RESTRICT  ON UPDATE RESTRICT";
            bRetry = false;
            do
            {
              bRetry = false;
              if (!(MySqlServerExecuteNonQuery(sSQL)))
              {
                // Ignore skips only this relation, while cancel throws and ends the step.
                bRetry = CancelRetryOrIgnore;
              }
            }
            while (bRetry);               // repeat
          }
          sFKColumn = "";
          sPKColumn = "";
        }

        // insert the columns in the sql string
        if (sFKColumn == "")
          sFKColumn = "`" + drConstraint.ItemArray[9] + "`";
        else
          sFKColumn = sFKColumn + ",`" + drConstraint.ItemArray[9] + "`";

        if (sPKColumn == "")
          sPKColumn = "`" + drConstraint.ItemArray[3] + "`";
        else
          sPKColumn = sPKColumn + ",`" + drConstraint.ItemArray[3] + "`";

        // The name and tables are taken from the current row after its columns are added, so they
        // describe the group still being collected.
        sFKName = drConstraint.ItemArray[16].ToString();
        sSrcTable = drConstraint.ItemArray[8].ToString();
        sDstTable = drConstraint.ItemArray[2].ToString();
      }
			
			// insert last into a table
      if (sFKName != "" && !(sSrcTable.StartsWith("MSys")))
      {
        // The last group has no following row to trigger it, so it is emitted after the loop.
        // Nothing is emitted when the rowset is empty.
        sSQL = "ALTER TABLE " + this.msDatabaseName + "." + sSrcTable + " ADD CONSTRAINT " + sFKName + " FOREIGN KEY (" + sFKColumn + ") REFERENCES " + this.msDatabaseName + "." + sDstTable + " (" + sPKColumn + ") ON DELETE RESTRICT  ON UPDATE RESTRICT";
        bRetry = false;
        do
        {
          bRetry = false;
          if (!(this.MySqlServerExecuteNonQuery(sSQL)))
          {
            bRetry = CancelRetryOrIgnore;
          }
        }
        while (bRetry);     // repeat
      }
    }
    catch (Exception ex)
		{
      throw new Exception("Fehler beim Anlegen der Beziehungen :\n" + ex.Message);
		}
  }

  // Writes the new connection into the settings file read before: DbConnect, encrypted DbPwd, DatabaseType, ConnectionType.
  public static void WriteIni(clsAccess2MySqlServer clsACCDaten, string sServer, string sPort, string sUser, string sPassword)
  {
        SDEncryption clsEncrypt = new SDEncryption();
        // The password stays as the {PWD} placeholder here and is stored separately, encrypted,
        // under DbPwd.
        string sConnectPWD = "Server=" + sServer + ";Port=" + sPort + ";Database=" + clsACCDaten.msDatabaseName + ";Uid=" + sUser + ";Pwd={PWD}";
        clsACCDaten.mclsIniFileHandler.SetValue("DbConnect", sConnectPWD);
        clsACCDaten.mclsIniFileHandler.SetValue("DbPwd", clsEncrypt.Encrypt(sPassword));
        clsACCDaten.mclsIniFileHandler.SetValue("DatabaseType", "MySQL");
        clsACCDaten.mclsIniFileHandler.SetValue("ConnectionType", "ConnectionTypeMySQL");
        // ExThrow makes a failed write raise an exception, unlike the tolerant read at startup.
        clsACCDaten.mclsIniFileHandler.Write(IniFileHandler.enuExHandling.ExThrow);
  }

	/// <summary>
	/// Copies every row of every user table as one INSERT per row, in the order of the Tables
	/// rowset. The target tables must already exist.
	/// </summary>
	public void TransferDatas()
	{
    OleDbCommand sqlTableCopy = null;
    try 
		{
			// Open schema containing all tables.
      System.Console.WriteLine("Daten werden übernommen ...");
      string sSQL = "";
      DataTable schemaTableNames = mconAccess.GetOleDbSchemaTable(System.Data.OleDb.OleDbSchemaGuid.Tables,new object[] {null,null,null,"TABLE"});

			foreach(DataRow dr in schemaTableNames.Rows)
			{
        string tableName = dr.ItemArray[2].ToString();
        System.Console.WriteLine("Tabelle " + tableName + " wird übernommen ...");
        sqlTableCopy = new OleDbCommand();
        sqlTableCopy.Connection = mconAccess;
        sqlTableCopy.CommandText = "SELECT * FROM [" + tableName + "]";
        
        OleDbDataReader dr2 = sqlTableCopy.ExecuteReader();
        while ((dr2.Read()))
				{
          sSQL = "";
          int j;
          // Only non-null columns are listed, and the same IsDBNull test in the VALUES loop keeps
          // both lists aligned, so NULL columns take their MySQL default. For example, Id=5, Name
          // null and Price 2.5 give INSERT INTO shop.tbl(`Id`,`Price`) VALUES (…) with the two
          // values formatted.
          for (j = 0;j < dr2.FieldCount;j++)
          {
            if (!(System.Convert.IsDBNull(dr2.GetValue(j))))
            {
              if (sSQL == "")
              {
                // Prints the row's first non-null value as progress output.
                System.Console.WriteLine(dr2.GetValue(j).ToString());
                sSQL = "INSERT INTO " + this.msDatabaseName + "." + tableName + "(`" + dr2.GetName(j) + "`";
              }
              else
                sSQL = sSQL + ",`" + dr2.GetName(j) + "`";
						}
					}
          sSQL = (sSQL + ") VALUES (");
          for (j = 0;j < dr2.FieldCount;j++)
          {
            if (!Convert.IsDBNull(dr2.GetValue(j)))
            {
              // The mapped type decides how CSqlVal formats the value, and date kinds are read
              // with GetDateTime.
              DataTypes.enuSDTypeCodes iDataType = DataHandler.CSystem2SDType(dr2.GetFieldType(j));
              if (iDataType == DataTypes.enuSDTypeCodes.DateOnly ||
                  iDataType == DataTypes.enuSDTypeCodes.Date)
              {
                sSQL = sSQL + DataHandler.CSqlVal(dr2.GetDateTime(j), iDataType, DataHandler.SupportedDatabases.MySql) + ",";
							}
              else
              {
                sSQL = sSQL + DataHandler.CSqlVal(dr2.GetValue(j), iDataType, DataHandler.SupportedDatabases.MySql) + ",";
              }
						}
					}

          // Removes the comma after the last value before closing the list.
          sSQL = sSQL.Substring(0,sSQL.Length - 1) + ")";
          
          bool bRetry = false;
          do
          {
            bRetry = false;
            if (!(MySqlServerExecuteNonQuery(sSQL)))
            {
              // Ignore skips only this row.
              bRetry = CancelRetryOrIgnore;
            }
          }
          while (bRetry);       // repeat
        }
        dr2.Close();
      }
    }
    catch (Exception ex)
		{
			throw new Exception("Fehler beim Übernehmen der Daten :\n" + ex.Message);
		}
    finally
    {
      if (sqlTableCopy != null) sqlTableCopy.Cancel();
    }
	}
}
}
