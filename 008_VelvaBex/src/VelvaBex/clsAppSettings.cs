/*
 * Sets up full-text search on a database server from a console session and then schedules upkeep
 * for it. For MySQL or MariaDB it checks the server version and issues one CREATE FULLTEXT INDEX.
 * For SQL Server, CreateFullTextCatalog checks version and installed languages, drops an existing
 * catalog, resolves the table's primary key, creates catalog and index, starts services and starts
 * population. GenerateDatabasePlan then asks the user for interval, day and hour and registers a
 * four-step SQL Server Agent job, optionally with a matching stored procedure, and GenerateJob
 * attaches that job to the server; the plan and procedure reuse the table name remembered by
 * CreateFullTextCatalog, so that call must come first on the same instance.
 */
using System;
using System.Data.SqlClient;
using ZallaFen.DBConnection;
using ZallaFen;
using System.Data;

namespace VelvaBex
{
    class clsAppSettings
    {
        public IniFileHandler mclsIniFileHandler = new IniFileHandler();
        public DataHandler.SupportedDatabases mDatabaseType = DataHandler.SupportedDatabases.MehrzweckTable;

        /// <summary>
        /// The connection every method uses. It is assigned from outside, opened on demand by the
        /// two setup methods and never closed here, so the caller owns its lifetime. Its concrete
        /// type must match the path taken: CreateMySqlFulltextIndex casts it to MySqlConnection,
        /// and CreateFullTextCatalog casts it to OleDbConnection or SqlConnection depending on
        /// mConType.
        /// </summary>
        public IDbConnection mconSqlServer;
        /// <summary>
        /// Selects which concrete connection class CreateFullTextCatalog casts to when reading the
        /// server version. Any value other than OleDB or MSSQLDB leaves the version at 0, which
        /// makes that method throw.
        /// </summary>
        public SDDBConnection.DBConnectionType mConType;

        public string msPwd;
        /// <summary>
        /// Major version of the SQL Server found by the last CreateFullTextCatalog call, e.g. 10
        /// for a ServerVersion of "10.50.1600.1". It is reset to 0 at the start of each call.
        /// </summary>
        public int miServerVersion;
        /// <summary>
        /// Table and column passed to the last CreateFullTextCatalog call. GenerateProcedure and
        /// GenerateDatabasePlan build their ALTER FULLTEXT INDEX statements from msTableName, so
        /// until that call has run they see an empty string.
        /// </summary>
        private string msTableName = "";
        private string msColumnName = "";

        #region CreateMySqlFulltextIndex

        /// <summary>
        /// Checks the MySQL or MariaDB version and issues one CREATE FULLTEXT INDEX statement on
        /// the given table and column. Every failure, including a null connection or one that is
        /// not a MySqlConnection, surfaces as a new Exception whose text is the German prefix plus
        /// the caught message.
        /// </summary>
        public void CreateMySqlFulltextIndex(string sIndexName,string TableName, string ColumnName)
        {
            try
            {
                if (mconSqlServer != null)
                {
                    // Opens the connection only when it is not already open, so a caller may hand
                    // it in either state; it is left open afterwards.
                    if (mconSqlServer.State != ConnectionState.Open)
                    {
                        mconSqlServer.Open();
                    }
             
                    Console.WriteLine("Datenbankverbindung geöffnet ...");

                    //Serverfähigkeit bestimmen...
                    string sServerVersion = ((MySql.Data.MySqlClient.MySqlConnection)mconSqlServer).ServerVersion;


                    // Major and minor are the first two dot-separated parts of ServerVersion, e.g.
                    // "8.0.32" gives 8 and 0, which are compared against 5.7 by default.
                    int iMajor = DataHandler.CInt(sServerVersion.Split('.').GetValue(0));
                    int iMinor = DataHandler.CInt(((MySql.Data.MySqlClient.MySqlConnection)mconSqlServer).ServerVersion.Split('.').GetValue(1));

                    string sVersion = ((MySql.Data.MySqlClient.MySqlConnection)mconSqlServer).ServerVersion;
                    Version v = new Version(iMajor, iMinor);
                    Version vNeeded = new Version(5, 7);
                    // MariaDB reports a version string with dash-separated parts. When there are
                    // at least three parts, the middle one is taken as the version and the minimum
                    // becomes 10.3. Example: "5.5.5-10.3.22-MariaDB" splits into three parts, and
                    // the second, "10.3.22", gives v = 10.3, which meets the minimum. With fewer
                    // parts the first numbers and the 5.7 minimum stay in force.
                    if (sVersion.ToLower().Contains("mariadb"))
                    {
                        string[] sVValues = sVersion.Split('-');
                        if (sVValues.Length > 2)
                        {
                            sVersion = sVValues.GetValue(1).ToString();
                            iMajor = DataHandler.CInt(sVersion.Split('.').GetValue(0));
                            iMinor = DataHandler.CInt(sVersion.Split('.').GetValue(1));
                            v = new Version(iMajor, iMinor);
                            vNeeded = new Version(10, 3);
                        }
                    }

                    // When Routines.IsOlderVersion reports true for the found and needed versions,
                    // the method stops here. The message names only the MySQL minimum, also on the
                    // MariaDB path.
                    if (Routines.IsOlderVersion(v, vNeeded))
                    {
                        throw new Exception("Volltext Suche wird erst ab dem MySQL Server 5.7 unterstützt !");
                    }

                    // Index, table and column names are joined into the statement exactly as
                    // given, without quoting, so they must already be valid identifiers.
                    string sSQL = "CREATE FULLTEXT INDEX " + sIndexName + " ON " + TableName + "(" + ColumnName + ")";
                 
                    IDbCommand cmdMySql = mconSqlServer.CreateCommand();
                    cmdMySql.CommandText = sSQL;
                    cmdMySql.ExecuteNonQuery();
                    Console.WriteLine("Volltext Index in Tabelle " + TableName +" angelegt ...");

                }

                
                else
                {
                    throw new Exception("Keine Verbindung zum MySQL Server vorhanden !");
                }

            }
            catch (Exception ex)
            {
                // Wraps any failure; only the message of the caught exception is carried into the
                // new one.
                throw new Exception("Fehler bei der Anlage des Volltextindex :\n" + ex.Message);
            }
        }

        #endregion
        #region CreateSQLCatalog
        
        /// <summary>
        /// Builds a SQL Server full-text catalog and index for one table column. The steps run in a
        /// fixed order: version and language checks, removal of a same-named catalog, lookup of the
        /// primary key column and its constraint name (the index needs a key index), catalog
        /// creation, index creation, service start, and finally change tracking and a full
        /// population. It also records the table and column in msTableName and msColumnName for the
        /// later plan and procedure.
        /// </summary>
        public void CreateFullTextCatalog(string sKatalogname, string sTableName,string sColumnName)
        {
            try
            {
                if (mconSqlServer != null)
                {
                    if (mconSqlServer.State != ConnectionState.Open)
                    {
                        mconSqlServer.Open();
                    }
                    Console.WriteLine("Datenbankverbindung geöffnet ...");
                    // These are stored before any check, so they hold the new names even when the
                    // method throws further down.
                    msTableName = sTableName;
                    msColumnName = sColumnName;
                    //Serverfähigkeit bestimmen...
                    miServerVersion = 0;
                    // Only the first part of ServerVersion counts: "10.50.1600.1" yields 10 and
                    // passes, while "9.00.5000.00" yields 9 and throws.
                    if (mConType == SDDBConnection.DBConnectionType.OleDB)
                    {
                        miServerVersion = DataHandler.CInt(((System.Data.OleDb.OleDbConnection)mconSqlServer).ServerVersion.Split('.').GetValue(0));
                    }
                    else if (mConType == SDDBConnection.DBConnectionType.MSSQLDB)
                    {
                        miServerVersion = DataHandler.CInt (((System.Data.SqlClient.SqlConnection)mconSqlServer).ServerVersion.Split('.').GetValue(0));
                    }
                    if (miServerVersion < 10)
                    {
                        throw new Exception("Volltext Suche wird erst ab dem SQL Server 2008 unterstützt !");
                    }


                    // A count of zero rows in sys.fulltext_languages is taken to mean that
                    // full-text search is not installed on the server.
                    string sSQL = "SELECT COUNT(*) FROM sys.fulltext_languages";
                    IDbCommand cmdSQLServer = mconSqlServer.CreateCommand();
                    cmdSQLServer.CommandText = sSQL;
                    int iCount = DataHandler.CInt (cmdSQLServer.ExecuteScalar());
                    if (iCount == 0)
                    {
                        throw new Exception("Volltextsuche ist am SQL Server nicht installiert !");
                    }

                    //Einstellungen:
                    string sFullTextFieldName = "";
                    string sConstraintName = "";
                    //Exitierenden Katalog endfernen, sofern existent...
                    sSQL = GetCatalogCountSQLQuery(sKatalogname);
                    cmdSQLServer.CommandText = sSQL;
                    // If a catalog with this name exists, the full-text index on the given table
                    // is dropped first and then the catalog, because a catalog still holding an
                    // index cannot be dropped.
                    if (DataHandler.CInt(cmdSQLServer.ExecuteScalar()) > 0)
                    {
                        Console.WriteLine("Katalog " + sKatalogname + " existiert bereits ...");
                        Console.WriteLine("Katalog " + sKatalogname + " wird gelöscht ...");
                        sSQL = "DROP FULLTEXT INDEX ON " + sTableName;
                        cmdSQLServer.CommandText = sSQL;
                        cmdSQLServer.ExecuteNonQuery();

                        sSQL = "DROP FULLTEXT CATALOG " + sKatalogname;
                        cmdSQLServer.CommandText = sSQL;
                        cmdSQLServer.ExecuteNonQuery();
                    }

                    //Primary Key Feld finden (Spalte des Primary Key)...
                    Console.WriteLine("Primary Key Feld der Tabelle " + sTableName + " wird erfragt ...");
                    // TOP 1 without ORDER BY returns a single primary key column; for a key with
                    // several columns, any one of them may come back.
                    sSQL = GetFieldNameSQLQuery(sTableName);
                    cmdSQLServer.CommandText = sSQL;
                    sFullTextFieldName = DataHandler.CString(cmdSQLServer.ExecuteScalar());
                    Console.WriteLine("Primary Key Feld der Tabelle " + sTableName + " lautet: " + sFullTextFieldName);
                    // An empty column name means no primary key was found, and the method throws
                    // before creating anything.
                    if (sFullTextFieldName != "")
                    {
                        //ConstraintName finden (Constraint muss für Volltextsuche vorhanden sein)...
                        Console.WriteLine("Primary Key Name der Tabelle " + sTableName + " wird erfragt ...");
                        // The constraint name found here becomes the KEY INDEX that CREATE
                        // FULLTEXT INDEX requires further down.
                        sSQL = GetConstraintNameSQLQuery(sTableName,sFullTextFieldName);
                        cmdSQLServer.CommandText = sSQL;
                        sConstraintName = DataHandler.CString(cmdSQLServer.ExecuteScalar());
                    }
                    else
                    {
                        throw new Exception("Primary Key Feld konnte nicht aufgelöst werden !");
                    }
                    if (sConstraintName != "" && sFullTextFieldName != "")
                    {
                        Console.WriteLine("Primary Key Name der Tabelle " + sTableName + " lautet: " + sConstraintName);
                        Console.WriteLine("Katalog " + sKatalogname + " wird angelegt ...");

                        //Katalog anlegen...
                        sSQL = "CREATE FULLTEXT CATALOG " +
                                      sKatalogname + " WITH ACCENT_SENSITIVITY = OFF AS DEFAULT";
                        // AS DEFAULT makes this the default catalog, so the index statement below,
                        // which names no catalog, is created in it.
                        cmdSQLServer.CommandText = sSQL;
                        cmdSQLServer.ExecuteNonQuery();


                        //Volltextindex anlegen...
                        sSQL = "CREATE FULLTEXT INDEX ON " +
                                        sTableName + "(" + sColumnName + " LANGUAGE 1031) KEY INDEX " + sConstraintName;
                        // The index covers one column with the fixed LANGUAGE value 1031 and is
                        // keyed on the primary key constraint found above.
                        cmdSQLServer.CommandText = sSQL;
                        cmdSQLServer.ExecuteNonQuery();
                        Console.WriteLine("Katalog " + sKatalogname + " erfolgreich angelegt !");
                        // Services are started after the index exists and before the population
                        // statements. Failures inside StartSevices are only written to the
                        // console, while a failing StartSqlService aborts the method with an
                        // exception.
                        StartSevices();
                        StartSqlService();
                        //SQLIndexpopulation starten...
                        sSQL = "ALTER FULLTEXT INDEX ON " + sTableName +
                                    " SET CHANGE_TRACKING AUTO";
                        // Change tracking is set to AUTO before the full population starts, so
                        // existing rows get indexed and later changes are tracked automatically.
                        cmdSQLServer.CommandText = sSQL;
                        cmdSQLServer.ExecuteNonQuery();
                        Console.WriteLine("SQL Indexpopulation wird gestartet !");
                        sSQL = "ALTER FULLTEXT INDEX ON " + sTableName +
                                    " START FULL POPULATION";
                        cmdSQLServer.CommandText = sSQL;
                        cmdSQLServer.ExecuteNonQuery();
                    }
                    else
                    {
                        throw new Exception("Primary Key Name konnte nicht aufgelöst werden !");
                    }
                }
                else
                {
                    throw new Exception("Keine Verbindung zum SQL Server vorhanden !");
                }

            }
            catch (Exception ex)
            {
                // Every failure above, including the explicit checks, arrives here and is rethrown
                // with the catalog prefix. Steps that already ran, such as dropping the old
                // catalog, are not undone.
                throw new Exception("Fehler bei der Anlage des Katalogs :\n" + ex.Message);
            }
        }

        /// <summary>
        /// Runs sp_fulltext_service 'restart_all_fdhosts' on the shared connection. It relies on
        /// mconSqlServer being set and open, which CreateFullTextCatalog ensures before calling it.
        /// </summary>
        private void StartSqlService()
        {
            try
            {
                IDbCommand cmdSQLServer = mconSqlServer.CreateCommand();
                string sSQL = "exec sp_fulltext_service 'restart_all_fdhosts'";
                cmdSQLServer.CommandText = sSQL;
                cmdSQLServer.ExecuteNonQuery();
                Console.WriteLine("SQL Servicehosts neu gestartet !");

            }
            catch(Exception ex)
            {
                throw new Exception("Fehler bei der Anlage des Katalogs :\n" + ex.Message);
            }
        }


        #endregion
        #region GenerateDatabasePlan

        /// <summary>
        /// Both short overloads default the description to empty, never create the stored procedure
        /// and discard the bool result.
        /// </summary>
        public void GenerateDatabasePlan(string sPlanName)
        {
            GenerateDatabasePlan(sPlanName,"",false);
        }
        public void GenerateDatabasePlan(string sPlanName, string sDescription)
        {
            GenerateDatabasePlan(sPlanName, sDescription, false);
        }

        /// <summary>
        /// Creates the stored procedure prc_&lt;name&gt;, whose four ALTER FULLTEXT INDEX
        /// statements repeat the job steps of GenerateDatabasePlan against
        /// &lt;database&gt;.dbo.&lt;msTableName&gt;. The database name comes from
        /// SDDBConnection.GetDatabase on the shared connection, and msTableName must have been set
        /// by an earlier CreateFullTextCatalog call.
        /// </summary>
        public void GenerateProcedure(string sProcedureName)
        {
            try
            {
                //Selektiert den Default Datenbanknamen aus ...
                string sDBName = SDDBConnection.GetDatabase(this.mconSqlServer);

                //ProzedurSQL zusammensetzen ...
                string sDBPlanSQLQuery = "CREATE PROCEDURE prc_" + sProcedureName + " AS " +
                    @Environment.NewLine +
                    "ALTER FULLTEXT INDEX ON " + sDBName + ".dbo." + msTableName + " SET CHANGE_TRACKING OFF " +
                    Environment.NewLine +
                    "ALTER FULLTEXT INDEX ON " + sDBName + ".dbo." + msTableName + " STOP POPULATION " +
                    Environment.NewLine +
                    "ALTER FULLTEXT INDEX ON " + sDBName + ".dbo." + msTableName + " START FULL POPULATION " +
                    Environment.NewLine +
                    "ALTER FULLTEXT INDEX ON " + sDBName + ".dbo." + msTableName + " SET CHANGE_TRACKING AUTO ";

                //Procedur vorher entfernen ...
                IDbCommand cmdStoredCommand = mconSqlServer.CreateCommand();
                // An existing dbo procedure with that name is dropped first, so repeated calls
                // replace it instead of failing on CREATE. Inside the quoted check the name is
                // escaped with SqlLiteral; after DROP PROCEDURE it is used as an identifier
                // unchanged.
                cmdStoredCommand.CommandText =
                  "IF EXISTS (SELECT * FROM INFORMATION_SCHEMA.ROUTINES WHERE ROUTINE_SCHEMA = 'dbo' AND ROUTINE_NAME = 'prc_" + SqlLiteral(sProcedureName) + "') DROP PROCEDURE dbo.prc_" + sProcedureName;
                cmdStoredCommand.ExecuteNonQuery();


                //Procedur anlegen ...
                cmdStoredCommand = mconSqlServer.CreateCommand();
                // CREATE PROCEDURE is sent as a separate command because it must be the first
                // statement in its batch.
                cmdStoredCommand.CommandText = sDBPlanSQLQuery;
                cmdStoredCommand.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                throw new Exception("Fehler bei der Anlage der Prozedur :\n" + ex.Message);
            }
        }
        /// <summary>
        /// Interactive: asks whether to create a maintenance plan, then for interval, day and hour,
        /// and registers a SQL Server Agent job with four steps and one schedule. Returns false
        /// when the user answers no and true once job, steps, schedule and the optional procedure
        /// exist. Any failure becomes an exception with the plan prefix rather than a false result.
        /// </summary>
        public bool GenerateDatabasePlan(string sPlanName, string sDescription, bool boWithProcedure)
        {
            bool boResult = false;
            try
            {
                Console.WriteLine("Wollen Sie einen Wartungsplan für den Volltext Katalog anlegen ?");
                Console.WriteLine("Dieser hält den Index für die Suche auf einem aktuellen Stand.");


                // Any answer other than yes leaves boResult false and sends nothing to the server.
                if (YesNo() == "Y")
                {
                    //Wartungsplan anlegen in tägliche und wöchentliche Wartungsplan...
                    string sInterval = "";
                    string sDays = "";
                    string sHour = "";

                    Console.WriteLine("In welchem Intervall soll dieser ausgeführt werden ?");
                    sInterval = PlanInterval();
                    if (sInterval != "")
                    {
                        // Daily plans skip the day prompt and leave sDays empty. Every other
                        // interval, idle included, asks for a day, although the idle schedule
                        // below does not use it.
                        if (sInterval != "T")
                        {
                            Console.WriteLine("An welchem Tag soll dieser ausgeführt werden ?");
                            if (sInterval == "M")
                            {
                                Console.WriteLine("Jeweils der erste Tag im Monat...");
                            }
                            sDays = PlanDay();
                        }
                        Console.WriteLine("Um welche Uhrzeit soll dieser ausgeführt werden ?");
                        sHour = PlanHour();

                        //Selektiert den Default Datenbanknamen aus ...
                        string sDBName = SDDBConnection.GetDatabase(this.mconSqlServer);
                        // The escaped form goes into quoted N'...' literals. The plain sPlanName
                        // goes to helpers that escape it themselves and to console output.
                        string sPlanNameSql = SqlLiteral(sPlanName);


                        //Enrappt den Fall, dass der Plan bereits in der SQLDB vorhanden ist ...
                        string sSQL = GetJobIDCountSQLQuery(sPlanName);
                        IDbCommand cmdAddLog2 = mconSqlServer.CreateCommand();
                        cmdAddLog2.CommandText = sSQL;
                        // A job with the same name is deleted first, so rerunning the setup
                        // replaces the plan instead of failing on a duplicate name.
                        if (DataHandler.CInt(cmdAddLog2.ExecuteScalar()) > 0)
                        {
                            Console.WriteLine("Wartungsplan " + sPlanName + " existiert bereits ...");
                            Console.WriteLine("Wartungsplan " + sPlanName + " wird gelöscht ...");

                            sSQL = "exec msdb.dbo.sp_delete_job @job_name = N'" + sPlanNameSql + "'";

                            cmdAddLog2 = mconSqlServer.CreateCommand();
                            cmdAddLog2.CommandText = sSQL;
                            cmdAddLog2.ExecuteNonQuery();
                        }

                        Console.WriteLine("Wartungsplan " + sPlanName + " wird angelegt ...");



                        //Wartungsplan anlegen

                        sSQL = "exec msdb.dbo.sp_add_job '" + sPlanNameSql + "',1, '" + SqlLiteral(sDescription) + "', 1, Null, Null, 'sa', 2";

                        // The job is created before its steps and schedule because those calls
                        // address it by @job_name.
                        cmdAddLog2 = mconSqlServer.CreateCommand();
                        cmdAddLog2.CommandText = sSQL;
                        cmdAddLog2.ExecuteNonQuery();

                        sSQL = GetJobIDSQLQuery(sPlanName);
                        cmdAddLog2 = mconSqlServer.CreateCommand();
                        cmdAddLog2.CommandText = sSQL;
                        DataHandler.CString(cmdAddLog2.ExecuteScalar());


                        // The four steps run in @step_id order: change tracking off, stop
                        // population, start a full population, change tracking back to AUTO. Steps
                        // 1 to 3 share one @on_success_action value and step 4 uses a different
                        // one, while all four use the same @on_fail_action. Each @command embeds
                        // <database>.dbo.<msTableName>.
                        sSQL = "exec msdb.dbo.sp_add_jobstep @job_name = N'" + sPlanNameSql + "',@step_name = N'Schritt 1: Change Tracking abschalten'," +
                            "@subsystem = N'TSQL', @step_id=1, @on_success_action=3, @on_fail_action=2, @command = N'ALTER FULLTEXT INDEX ON " +
                            sDBName + ".dbo." + msTableName + " SET CHANGE_TRACKING OFF'";
                        cmdAddLog2 = mconSqlServer.CreateCommand();
                        cmdAddLog2.CommandText = sSQL;
                        cmdAddLog2.ExecuteNonQuery();


                        sSQL = "exec msdb.dbo.sp_add_jobstep @job_name = N'" + sPlanNameSql + "',@step_name = N'Schritt 2: Indexpopulation stoppen'," +
                            "@subsystem = N'TSQL', @step_id=2, @on_success_action=3, @on_fail_action=2, @command = N'ALTER FULLTEXT INDEX ON " +
                            sDBName + ".dbo." + msTableName + " STOP POPULATION'";
                        cmdAddLog2 = mconSqlServer.CreateCommand();
                        cmdAddLog2.CommandText = sSQL;
                        cmdAddLog2.ExecuteNonQuery();


                        sSQL = "exec msdb.dbo.sp_add_jobstep @job_name = N'" + sPlanNameSql + "',@step_name = N'Schritt 3: Indexpopulation neu starten (voll)'," +
                            "@subsystem = N'TSQL', @step_id=3, @on_success_action=3, @on_fail_action=2, @command = N'ALTER FULLTEXT INDEX ON " +
                            sDBName + ".dbo." + msTableName + " START FULL POPULATION'";
                        cmdAddLog2 = mconSqlServer.CreateCommand();
                        cmdAddLog2.CommandText = sSQL;
                        cmdAddLog2.ExecuteNonQuery();

                        sSQL = "exec msdb.dbo.sp_add_jobstep @job_name = N'" + sPlanNameSql + "',@step_name = N'Schritt 4: Change Tracking wieder einschalten'," +
                            "@subsystem = N'TSQL', @step_id=4, @on_success_action=1, @on_fail_action=2, @command = N'ALTER FULLTEXT INDEX ON " +
                            sDBName + ".dbo." + msTableName + " SET CHANGE_TRACKING AUTO'";
                        cmdAddLog2 = mconSqlServer.CreateCommand();
                        cmdAddLog2.CommandText = sSQL;
                        cmdAddLog2.ExecuteNonQuery();
                        sSQL = "";
                        // The start date is today in yyyyMMdd form; month and day are padded with
                        // ToString("00"), so month 3 and day 7 become "0307".
                        string sStartDate = (DateTime.Now.Year.ToString()) + (DateTime.Now.Month.ToString("00")) + (DateTime.Now.Day.ToString("00"));
                        // For a daily plan sDays is "", so sDayName is "" as well; the day name
                        // only appears in the weekly and monthly schedule names.
                        string sDayName = GetDayName(sDays);
                        // Each branch removes the colon from the hour and appends "00" as seconds,
                        // so "18:30" becomes 183000 and "9:05" becomes 90500 for
                        // @active_start_time.
                        switch (sInterval)
                        {
                            case "T":
                                sSQL = "exec msdb.dbo.sp_add_jobschedule @job_name = N'" + sPlanNameSql + "'," +
                                    "@name = N'täglich um " + sHour +
                                    " Uhr',@freq_type=4,@enabled=1," +
                                    "@active_start_date=" + sStartDate + ",@freq_interval=1,@active_start_time=" + sHour.Replace(":", "") + "00";
                                break;
                            // The weekly schedule passes the one-bit-per-day value from
                            // GetDaySQLInterval as @freq_interval, with a recurrence factor of 1.
                            case "W":
                                sSQL = "exec msdb.dbo.sp_add_jobschedule @job_name = N'" + sPlanNameSql + "'," +
                                    "@name = N'wöchentlich am " + sDayName + " um " + sHour +
                                    " Uhr',@freq_type=8,@enabled=1," +
                                    "@active_start_date=" + sStartDate + ",@freq_interval=" + GetDaySQLInterval(sDays) + ",@active_start_time=" + sHour.Replace(":", "") + "00,@freq_recurrence_factor = 1";
                                break;

                            // The monthly schedule pairs @freq_relative_interval=1 with the day
                            // number 1 to 7 from GetDayMonthSQLInterval, matching the schedule
                            // name "monatlich am ersten <Tag>".
                            case "M":
                                sSQL = "exec msdb.dbo.sp_add_jobschedule @job_name = N'" + sPlanNameSql + "'," +
                                    "@name = N'monatlich am ersten " + sDayName + " um " + sHour +
                                    " Uhr',@freq_type=32,@enabled=1," +
                                    "@active_start_date=" + sStartDate + ",@freq_interval=" + GetDayMonthSQLInterval(sDays) + ",@freq_relative_interval=1,@active_start_time=" + sHour.Replace(":", "") + "00,@freq_recurrence_factor = 1";
                                break;
                            // The idle schedule uses only the start date and time; the chosen day
                            // is not passed.
                            case "L":
                                sSQL = "exec msdb.dbo.sp_add_jobschedule @job_name = N'" + sPlanNameSql + "'," +
                                   "@name = N'immer wenn Computer im Leerlauf ist',@freq_type=128,@enabled=1" +
                                   ",@active_start_date=" + sStartDate + ",@active_start_time=" + sHour.Replace(":", "") + "00";
                                break;
                        }
                        // sSQL stays empty only when sInterval matches none of the four cases, and
                        // then no schedule is added.
                        if (sSQL != "")
                        {
                            cmdAddLog2 = mconSqlServer.CreateCommand();
                            cmdAddLog2.CommandText = sSQL;
                            cmdAddLog2.ExecuteNonQuery();
                        }


                        // The procedure is built only on request and after the job. Its exception
                        // passes through this method's catch, so the message carries the plan
                        // prefix followed by the procedure prefix.
                        if(boWithProcedure)
                        {
                            GenerateProcedure(sPlanName);
                        }
                        boResult = true;
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Fehler bei der Anlage des Wartungsplans :\n" + ex.Message);
            }
            return boResult;
        }

        /// <summary>
        /// Attaches the named job to the server with sp_add_jobserver, but only when
        /// IsFullSQLServerVersion and IsSQLAgentRunning both return true. Otherwise it only writes
        /// a note to the console, and for a non-full edition it also hands a download location to
        /// ZallaFen.RoutinesWin32.ExecProgram. The job must already exist under that name, as
        /// created by GenerateDatabasePlan.
        /// </summary>
        public void GenerateJob(string sJobName)
        {
            try
            {
                string sSQL = "";
                if (IsFullSQLServerVersion())
                {
                    if (IsSQLAgentRunning())
                    {
                        sSQL = "exec msdb.dbo.sp_add_jobserver @job_name = N'" + SqlLiteral(sJobName) + "'";
                        IDbCommand cmdAddLog2 = mconSqlServer.CreateCommand();
                        cmdAddLog2.CommandText = sSQL;
                        cmdAddLog2.ExecuteNonQuery();
                    }
                    else
                    {
                        Console.WriteLine("SQL Server Agent Dienst wurde auf dem lokalen Computer nicht gefunden...");
                        Console.WriteLine("SQL Auftrag kann nicht automatisiert werden.");
                    }
                }
                else
                {
                    Console.WriteLine("SQL Express Edition - SQL Agent ist automatisch deaktiviert...");
                    Console.WriteLine("Bitte verwenden Sie den folgenden Download, um eine alternative Software zu installieren...");
                    ZallaFen.RoutinesWin32.ExecProgram("www.vendor.example/media/files/tools/SQLAgent_setup.zip", "", false);
                }
            }
            catch(Exception ex)
            {
                throw new Exception("Fehler bei der Anlage des Wartungsplans :\n" + ex.Message);
            }
        }

        /// <summary>
        /// Reads SERVERPROPERTY('EngineEdition'). Only the values 2 and 3 count as a full edition,
        /// and any exception, such as one from a connection that is not SQL Server, yields false
        /// instead of propagating.
        /// </summary>
        public bool IsFullSQLServerVersion()
        {
            try
            {
                //Feststellen ob man den SQL Agent automatisiert starten kann ...
                bool boSQLFullServer = false;
                int iServerEditionType = 0;
                string sSQLServerEdition = "SELECT SERVERPROPERTY ('EngineEdition')";
                IDbCommand cmdServerEdition = mconSqlServer.CreateCommand();
                cmdServerEdition.CommandText = sSQLServerEdition;
                cmdServerEdition.ExecuteNonQuery();
                iServerEditionType = DataHandler.CInt(cmdServerEdition.ExecuteScalar());

                if (iServerEditionType == 2 || iServerEditionType == 3)
                {
                    boSQLFullServer = true;
                }

                return boSQLFullServer;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Looks up the service named "SQL Server Agent" through ServiceHelper.SearchService. A
        /// missing service, a status other than Running, or any exception all give false.
        /// </summary>
        public bool IsSQLAgentRunning()
        {
            //Feststellen ob man den SQL Agent automatisiert starten kann ...
            try
            {
                string sSQLAgentServiceName = "SQL Server Agent";
                bool boSQLAgentRunning = false;
                System.ServiceProcess.ServiceController newService = ZallaFen.ServiceHelper.SearchService(sSQLAgentServiceName);
                if (newService != null)
                {
                    if (newService.Status == System.ServiceProcess.ServiceControllerStatus.Running)
                    {
                        boSQLAgentRunning = true;
                    }
                }
                return boSQLAgentRunning;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Repeats the prompt until the answer is j, y or n in any case. Both j and y return "Y"
        /// and n returns "N"; anything else, an empty line included, asks again.
        /// </summary>
        public string YesNo()
        {
            bool boFound = false;
            do
            {
                Console.WriteLine("(J)a oder (N)ein + Enter ?");
                string sLine = Console.ReadLine();
                switch (sLine.ToLower())
                {
                    case "j":
                    case "y":
                        boFound = true;
                        return "Y";
                    case "n":
                        boFound = true;
                        return "N";
                    default:
                        break;
                }
            } while (boFound == false);
            return "";
        }

        /// <summary>
        /// Maps t, w, m and l, in any case, to the one-letter codes that GenerateDatabasePlan
        /// switches on; any other input repeats the prompt.
        /// </summary>
        public string PlanInterval()
        {
            bool boFound = false;
            do
            {
                Console.WriteLine("(T)äglich, (W)öchentlich, (M)onatlich oder immer wenn im (L)eerlauf + Enter ?");
                string sLine = Console.ReadLine();
                switch (sLine.ToLower())
                {
                    case "t":
                        boFound = true;
                        return "T";
                    case "w":
                        boFound = true;
                        return "W";
                    case "m":
                        boFound = true;
                        return "M";
                    case "l":
                        boFound = true;
                        return "L";
                    default:
                        break;
                }
            } while (boFound == false);
            return "";
        }

        /// <summary>
        /// Accepts German two-letter day abbreviations in any case and returns them upper-cased,
        /// e.g. "mo" gives "MO". GetDayName, GetDaySQLInterval and GetDayMonthSQLInterval
        /// lower-case them again before matching.
        /// </summary>
        public string PlanDay()
        {
            bool boFound = false;
            do
            {
                Console.WriteLine("(Mo)ntag, (Di)enstag, (Mi)ttwoch, (Do)nnerstag, (Fr)eitag, (Sa)mstag oder (So)nntag + Enter ?");
                string sLine = Console.ReadLine();
                switch (sLine.ToLower())
                {
                    case "mo":
                        boFound = true;
                        return "MO";
                    case "di":
                        boFound = true;
                        return "DI";
                    case "mi":
                        boFound = true;
                        return "MI";
                    case "do":
                        boFound = true;
                        return "DO";
                    case "fr":
                        boFound = true;
                        return "FR";
                    case "sa":
                        boFound = true;
                        return "SA";
                    case "so":
                        boFound = true;
                        return "SO";
                    default:
                        break;
                }
            } while (boFound == false);
            return "";
        }
        /// <summary>
        /// Repeats until a line contains a colon, then rebuilds it part by part: the first part is
        /// written without padding and every later part with two digits. Example: "9:5" becomes
        /// "9:05", and "18:30" stays "18:30".
        /// </summary>
        public string PlanHour()
        {
            bool boFound = false;
            do
            {
                Console.WriteLine("Geben Sie die Uhrzeit (zB: 18:30) des Planes an + Enter ?");
                string sLine = Console.ReadLine();
                if (sLine != "")
                {
                    if (sLine.Contains(":"))
                    {
                        string[] sSplitHour = sLine.Split(':');
                        string sResult = "";
                        for (int i = 0; i < sSplitHour.Length; i++)
                        {
                            int iSubValue = DataHandler.CInt(sSplitHour[i]);
                            if (i == 0)
                            {
                                sResult += iSubValue.ToString();
                            }
                            else
                            {
                                sResult += iSubValue.ToString("00");
                            }
                            if (i < sSplitHour.Length - 1)
                            {
                                sResult += ":";
                            }
                        }
                        boFound = true;
                        return sResult;
                    }
                }
            } while (boFound == false);
            return "";
        }

        /// <summary>
        /// Turns a day code into its German name for schedule titles; an unknown or empty code
        /// gives "".
        /// </summary>
        private string GetDayName(string sShort)
        {
            string sValue = "";
            switch (sShort.ToLower())
            {
                case "mo":
                    sValue = "Montag";
                    break;
                case "di":
                    sValue = "Dienstag";
                    break;
                case "mi":
                    sValue = "Mittwoch";
                    break;
                case "do":
                    sValue = "Donnerstag";
                    break;
                case "fr":
                    sValue = "Freitag";
                    break;
                case "sa":
                    sValue = "Samstag";
                    break;
                case "so":
                    sValue = "Sonntag";
                    break;
            }
            return sValue;
        }

        private int GetDaySQLInterval(string sShort)
        {
            int iValue = 0;
            switch (sShort.ToLower())
            {
                case "mo":
                    iValue = 2;
                    break;
                case "di":
                    iValue = 4;
                    break;
                case "mi":
                    iValue = 8;
                    break;
                case "do":
                    iValue = 16;
                    break;
                case "fr":
                    iValue = 32;
                    break;
                case "sa":
                    iValue = 64;
                    break;
                case "so":
                    iValue = 1;
                    break;
            }
            return iValue;
        }
        /// <summary>
        /// Monthly day numbers run Sunday 1, Monday 2 through Saturday 7; an unmatched or empty
        /// code gives 0.
        /// </summary>
        private int GetDayMonthSQLInterval(string sShort)
        {
            int iValue = 0;
            switch (sShort.ToLower())
            {
                case "mo":
                    iValue = 2;
                    break;
                case "di":
                    iValue = 3;
                    break;
                case "mi":
                    iValue = 4;
                    break;
                case "do":
                    iValue = 5;
                    break;
                case "fr":
                    iValue = 6;
                    break;
                case "sa":
                    iValue = 7;
                    break;
                case "so":
                    iValue = 1;
                    break;
            }
            return iValue;
        }

        /// <summary>
        /// Escapes a value for a single-quoted SQL literal by doubling every apostrophe, e.g. a'b
        /// becomes a''b, and turns null into "". It is used only inside quoted literals, never on
        /// names used as identifiers.
        /// </summary>
        private static string SqlLiteral(string sValue)
        {
            return (sValue ?? "").Replace("'", "''");
        }

        /// <summary>
        /// Compares the catalog name as a quoted literal against sys.fulltext_catalogs; a count
        /// above zero makes CreateFullTextCatalog drop the old catalog.
        /// </summary>
        private string GetCatalogCountSQLQuery(string sKatalogName)
        {
            string sSQLQ = "Select COUNT(*) from sys.fulltext_catalogs where name ='" + SqlLiteral(sKatalogName) + "'";
            return sSQLQ;
        }

        /// <summary>
        /// Returns the name of the primary key constraint that contains the given column of the
        /// given table. TABLE_NAME is matched without a schema, so same-named tables in different
        /// schemas are not told apart.
        /// </summary>
        private string GetConstraintNameSQLQuery(string sTableName, string sColumnName)
        {
            string sSQLConsName = "SELECT TOP 1 KU.CONSTRAINT_NAME " +
                     "FROM INFORMATION_SCHEMA.TABLE_CONSTRAINTS AS TC INNER JOIN INFORMATION_SCHEMA.KEY_COLUMN_USAGE AS KU " +
                     "ON TC.CONSTRAINT_TYPE = 'PRIMARY KEY' AND TC.CONSTRAINT_NAME = KU.CONSTRAINT_NAME " +
                     "WHERE TC.TABLE_NAME = '" + SqlLiteral(sTableName) + "' and KU.COLUMN_NAME = '" + SqlLiteral(sColumnName) + "'";
            return sSQLConsName;
        }

        /// <summary>
        /// Uses the same join as GetConstraintNameSQLQuery but returns a column name; a table
        /// without a primary key yields no row.
        /// </summary>
        private string GetFieldNameSQLQuery(string sTableName)
        {
            string sSQLColName = ////Ein Primary Key reicht aus ...
                   "SELECT TOP 1 KU.COLUMN_NAME " +
                   "FROM INFORMATION_SCHEMA.TABLE_CONSTRAINTS AS TC INNER JOIN INFORMATION_SCHEMA.KEY_COLUMN_USAGE AS KU " +
                   "ON TC.CONSTRAINT_TYPE = 'PRIMARY KEY' AND TC.CONSTRAINT_NAME = KU.CONSTRAINT_NAME " +
                   "WHERE TC.TABLE_NAME = '" + SqlLiteral(sTableName) + "'";
            return sSQLColName;
        }
        /// <summary>
        /// Looks the job up by exact name in msdb.dbo.sysjobs and returns its job_id.
        /// </summary>
        private string GetJobIDSQLQuery(string sJobName)
        {
            string sSQLColName =
                "SELECT job_id FROM msdb.dbo.sysjobs WHERE (name = N'" + SqlLiteral(sJobName) + "')";
            return sSQLColName;
        }
        /// <summary>
        /// Counts jobs with exactly this name; a count above zero triggers the delete-before-create
        /// step in GenerateDatabasePlan.
        /// </summary>
        private string GetJobIDCountSQLQuery(string sJobName)
        {
            string sSQLColName =
                "SELECT COUNT(job_id) FROM msdb.dbo.sysjobs WHERE (name = N'" + SqlLiteral(sJobName) + "')";
            return sSQLColName;
        }



        #endregion

        #region Start Services for SQLServer

        /// <summary>
        /// Sets the full-text filter daemon service to start automatically and starts it when it is
        /// stopped. Unlike the other setup steps it never throws; every error is written to the
        /// console instead.
        /// </summary>
        public void StartSevices()
        {
            try
            {
                string sServiceName = "SQL Full-text Filter Daemon";

                System.ServiceProcess.ServiceController Service = ServiceHelper.SearchService(sServiceName);
                if (Service != null)
                {
                    // A start mode that cannot be changed is written to the console, and a stopped
                    // service is started all the same.
                    try
                    {
                        ServiceHelper.SetStartMode(Service, System.ServiceProcess.ServiceStartMode.Automatic);
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine("Fehler beim Starten des Volltext Service :\n" + ex.Message);
                    }
                    if (Service.Status == System.ServiceProcess.ServiceControllerStatus.Stopped)
                    {
                        // 500 is passed to ServiceHelper.StartService as given.
                        ServiceHelper.StartService(Service.ServiceName, 500);
                    }
                }
                else
                {
                    Console.WriteLine("Der Service SQL Full-text Filter Daemon muss manuell eingestellt werden !");
                }

            }
            catch (Exception ex)
            {
                Console.WriteLine("Fehler beim Starten des Volltext Service :\n" + ex.Message);
            }
        }

        #endregion


    }
}
