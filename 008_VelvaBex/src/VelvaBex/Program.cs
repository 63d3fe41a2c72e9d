/*
 * Reads the application's INI file from the folder given as an AppPath=… argument, or else from
 * the startup folder, opens the database connection it describes, and enables full-text search on
 * the Details column of tblFileAttachments. For SQL Server it creates a catalog, records the
 * catalog name in the INI file, and generates a procedure, a maintenance plan and, only when the
 * plan was created, a job. For MySQL it creates a full-text index and records its name. Any other
 * database, an empty DbConnect value or a missing INI file only prints a message. Every exception
 * is printed, the connection is closed if one was created, and the console waits for Enter.
 */
using System;
using System.Windows.Forms;
using System.IO;
using ZallaFen;
using static ZallaFen.DataHandler;
using ZallaFen.DBConnection;
using MySql.Data.MySqlClient;

namespace VelvaBex
{
    class Program
    {

        /// <summary>
        /// Static so it stays reachable outside Main; once Main has set it, it always ends with a
        /// backslash.
        /// </summary>
        public static string msAppPath;
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            //*****************************************************
            //* VelvaBex
            // ************************************************

            clsAppSettings clsSettings = null;
            // Declared outside the try so the finally block can close it whichever step fails.
            System.Data.IDbConnection mconSqlServer = null;

            try
            {
                ZallaFen.SDEncryption clsEncryption = new ZallaFen.SDEncryption();
                clsSettings = new clsAppSettings();
                string sApp = "ZenlaVik";
                string mstrCatalogName = "ZenlaVik_Attachments";
                Console.WriteLine(sApp + " Volltext Suche aktivieren");
                Console.WriteLine("-----------------------------------------------------");
                // For example, args {"AppPath=C:\App"} gives "C:\App", which the next step turns
                // into "C:\App\", so the file looked for is "C:\App\ZenlaVik.ini".
                msAppPath = ValueFromArgs(args, "AppPath");
                if (msAppPath == "")
                    msAppPath = System.Windows.Forms.Application.StartupPath;

                if (msAppPath.EndsWith("\\") == false)
                    msAppPath += "\\";
                if (File.Exists(msAppPath + sApp + ".ini"))
                {
                    // ExThrow makes a read failure leave Read as an exception and end the run in
                    // the catch below, instead of continuing with an empty or partial settings
                    // list.
                    clsSettings.mclsIniFileHandler.Read(msAppPath + sApp + ".ini", ZallaFen.IniFileHandler.enuExHandling.ExThrow);
                    string sConType = clsSettings.mclsIniFileHandler.GetValue("ConnectionType", "ConnectionTypeNone").ToString();
                    // ConnectionType is matched ignoring case and defaults to ConnectionTypeNone
                    // when the key is absent; a name that is not in the enum makes Enum.Parse
                    // throw, which ends the run in the catch.
                    clsSettings.mConType = (SDDBConnection.DBConnectionType)Enum.Parse(typeof(SDDBConnection.DBConnectionType), sConType, true);
                    string sDBConnect = "";
                    string sPwd = "";
                    sDBConnect = clsSettings.mclsIniFileHandler.GetValue("DbConnect", "").ToString();

                    if (!string.IsNullOrEmpty(sDBConnect))
                    {
                        // A connection string containing SQLOLEDB in any letter case selects SQL
                        // Server and forces a database connection type. An explicit DatabaseType
                        // key read next still overrides the database choice.
                        if (sDBConnect.ToUpper().IndexOf("SQLOLEDB") != -1)
                        {
                            clsSettings.mDatabaseType = SupportedDatabases.MSSqlServer;
                            clsSettings.mConType = SDDBConnection.DBConnectionType.ConnectionTypeDatabase;
                        }

                        string sDBType = clsSettings.mclsIniFileHandler.GetValue("DatabaseType", "").ToString();
                        if (!string.IsNullOrEmpty(sDBType))
                        {
                            // Str In SQLAPI übergeben
                            clsSettings.mDatabaseType = SDDBConnection.GetDatabaseFromString(sDBType);
                        }

                        // This suffix is appended before the password placeholders are
                        // substituted, so it is part of the string handed to GetConnection.
                        if (clsSettings.mDatabaseType == SupportedDatabases.MSAccess)
                            sDBConnect += ";Mode=Share Exclusive";
                        string sDecrypted = clsEncryption.Decrypt(clsSettings.mclsIniFileHandler.GetValue("DbPwd", "").ToString());
                        // Both spellings of the placeholder get the decrypted DbPwd. Decrypt
                        // catches its own errors, so a stored value that cannot be decrypted does
                        // not stop the run here.
                        sDBConnect = sDBConnect.Replace("{PWD}", sDecrypted).Replace("{Pwd}", sDecrypted);
                        // These MySQL connector options let zero dates in the data be read without
                        // a conversion error.
                        if (clsSettings.mDatabaseType == SupportedDatabases.MySQL)
                            sDBConnect += ";Allow Zero Datetime=true;Convert Zero Datetime=true;";
                        sPwd = clsEncryption.Decrypt(clsSettings.mclsIniFileHandler.GetValue("DbPwd", "").ToString());
                        clsSettings.msPwd = sPwd;
                        sDBConnect = sDBConnect.Replace("{PWD}", sPwd);
                        // The connection is opened and handed to clsSettings before any catalog,
                        // procedure, plan or job step runs.
                        mconSqlServer = SDDBConnection.GetConnection(sDBConnect, clsSettings.mConType);
                        SDDBConnection.EnsureOpen(mconSqlServer);
                        clsSettings.mconSqlServer = mconSqlServer;
                        if (clsSettings.mDatabaseType == SupportedDatabases.MSSqlServer)
                        {
                            clsSettings.CreateFullTextCatalog(mstrCatalogName, "tblFileAttachments", "Details");
                            // Write rewrites the whole INI file, so it saves every item read at
                            // startup plus this catalog entry.
                            clsSettings.mclsIniFileHandler.SetValue("SQLFullTextCatalog_Attachments", mstrCatalogName);
                            clsSettings.mclsIniFileHandler.Write(ZallaFen.IniFileHandler.enuExHandling.ExThrow);
                            clsSettings.GenerateProcedure("SQLFullTextCatalog_Attachments");
                            string strDBName = SDDBConnection.GetDatabase(clsSettings.mconSqlServer);
                            // The plan name carries the database name; for a database "Prod" it is
                            // "SQLFullTextCatalog_Attachments_PlanProd", and the job below uses
                            // the same name.
                            bool blnFullTextPlanCreated = clsSettings.GenerateDatabasePlan("SQLFullTextCatalog_Attachments_Plan" + strDBName, "Wartungsplan für Volltextindex für Dateianhänge", false);
                            if (blnFullTextPlanCreated == true)
                            {
                                clsSettings.GenerateJob("SQLFullTextCatalog_Attachments_Plan" + strDBName);
                            }
                        }
                        else if (clsSettings.mDatabaseType == SupportedDatabases.MySQL)
                        {
                            clsSettings.CreateMySqlFulltextIndex(mstrCatalogName, "tblFileAttachments", "Details");
                            clsSettings.mclsIniFileHandler.SetValue("SQLFullTextCatalog_Attachments", mstrCatalogName);
                            clsSettings.mclsIniFileHandler.Write(ZallaFen.IniFileHandler.enuExHandling.ExThrow);
                        }
                        else
                        {
                            System.Console.WriteLine("Volltextsuche kann nur bei SQL Datenbanken (MSSQL, MySql oder MariaDB) aktiviert werden!");
                        }
                    }
                    else
                    {
                        System.Console.WriteLine("Volltextsuche kann nur bei SQL Datenbanken (MSSQL, MySql oder MariaDB) aktiviert werden!");

                    }
                }
                else
                {
                    System.Console.WriteLine("INI Datei nicht vorhanden! Volltextsuche kann nicht aktiviert werden!");
                }
            }
            catch (Exception ex)
            {
                // Any failure along the way, including the errors rethrown by the INI handler with
                // ExThrow, ends here with its message printed; the finally block still runs.
                System.Console.WriteLine(ex.Message);
            }
            finally
            {
                if (mconSqlServer != null)
                {
                    // Runs whether or not setup succeeded, as long as GetConnection returned an
                    // object.
                    mconSqlServer.Close();
                }
                Console.WriteLine("Weiter mit Enter ...");
                // Keeps the console window open until the user presses Enter.
                Console.ReadLine();
            }
        }

        /// <summary>
        /// Liefert einen Wert für eine Option aus den übergebenen Argumenten
        /// </summary>
        public static string ValueFromArgs(string[] args, string paramName)
        {
            string strRet = "";
            // With no arguments the result is an empty string, which makes Main fall back to the
            // startup path.
            if (args.Length == 0)
            {
                return strRet;
            }
            for (int i = 0; i < args.Length; i++)
            {
                // The name and the following '=' are compared ignoring case, so "apppath=X"
                // matches "AppPath". The break means the first matching argument wins.
                if ((args[i].ToLower()).StartsWith((paramName.ToLower()) + "="))
                {
                    //ok - zuweisung
                    int lIx = args[i].IndexOf("=");
                    // After a prefix match the '=' can sit at index 0 only when paramName is
                    // empty, and that case returns an empty result.
                    if (lIx <= 0)
                    {
                        return strRet;
                    }
                    // The value is everything after the first '=', trimmed; for example "AppPath=
                    // C:\a=b " yields "C:\a=b".
                    strRet = args[i].Substring(lIx + 1).Trim();
                    break;
                }
            }


            return strRet;
        }
    }
}
