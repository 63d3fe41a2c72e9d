namespace Access2MySqlServer
{
using System;
using System.IO;
using ZallaFen;
using System.Data.OleDb;
using System.Windows.Forms;

using System.Resources;

using ZallaFen.DBConnection;

/// <summary>
/// Console entry point that runs the migration in a fixed order: settings, Access source, MySQL
/// login, database creation, schema, rows, relations, scripts, then saving the new connection to
/// the settings file.
/// </summary>
internal class Access2MySqlServer {
    public static string msAppPath;     // AppPath
    [STAThread]
		private static void Main(string[] args)
    {
      clsAccess2MySqlServer clsACCDaten = null;
      bool bMySQLServer = false;

			try
      {
        // This first settings name also names the Access file under Datas and is the database name
        // until the user types one.
        string msIniFile = "ZenlaVik";

        System.Console.WriteLine(msIniFile + " ACCESS-Datenbank nach MySQL-Server übernehmen");
        System.Console.WriteLine("-----------------------------------------------------");

        // An "AppPath=..." argument overrides the startup folder; the trailing backslash added
        // below lets file names be appended directly.
        msAppPath = Access2MySqlServer.ValueFromArgs(args, "AppPath");
        if (msAppPath == "")
        {
          // Application path.
          msAppPath = System.Windows.Forms.Application.StartupPath;
        }
        // add a trailing backslash to applicationpath
        if (!(msAppPath.EndsWith("\\")))
          msAppPath = msAppPath + "\\";

        clsACCDaten = new clsAccess2MySqlServer();

        // Ini-File einlesen
        if (System.IO.File.Exists( msAppPath + msIniFile + ".ini" ))
        {
          clsACCDaten.mclsIniFileHandler.Read(msAppPath + msIniFile + ".ini", IniFileHandler.enuExHandling.ExIgnore);
        }
        else
        {
          // Fallback settings name. If neither file exists, nothing is read, and this name is
          // still used for the .mdb path.
          msIniFile = "IxdeVex";
          if (System.IO.File.Exists( msAppPath + msIniFile + ".ini" ))
          {
            clsACCDaten.mclsIniFileHandler.Read(msAppPath + msIniFile + ".ini", IniFileHandler.enuExHandling.ExIgnore);
          }
        }
        clsACCDaten.msDatabaseName = msIniFile;

        // Hier wird die MS-ACCESS Datenbank geöffnet
        clsACCDaten.AccessOpenConnection(msAppPath + "Datas\\" + msIniFile + ".mdb");

        // Parameter abfragen
        System.Console.WriteLine("MySQL-Servername :");
        string sServer = System.Console.ReadLine();
        System.Console.WriteLine("MySQL-Server Port (default 3306):");
        string sPort = System.Console.ReadLine();
        System.Console.WriteLine("MySQL-Datenbankname :");
        // The typed name replaces the settings name for every later MySQL step.
        clsACCDaten.msDatabaseName = System.Console.ReadLine();
        System.Console.WriteLine("MySQL-Benutzername :");
        string sUser = System.Console.ReadLine();
        System.Console.WriteLine("Kennwort für User " + sUser + " :");
        string sPassword = System.Console.ReadLine();

        // Verbindung zum MySQL-Server herstellen
        try
        {
          clsACCDaten.MySqlServerOpenConnection(sServer, clsACCDaten.msDatabaseName, sUser, sPassword, sPort);
        }
        catch (System.Exception ex)
        {
          // Opening fails while the target database does not exist yet, so this connects to the
          // server's "mysql" schema instead; the flag triggers a reconnect once the database has
          // been created.
          clsACCDaten.MySqlServerOpenConnection(sServer, sUser, sPassword, sPort);
          bMySQLServer = true;
        }

        // Prüfen ob die Datenbank schon auf dem MySQL-Server vorhanden ist
        if (clsACCDaten.MySqlServerDatabaseExists(clsACCDaten.msDatabaseName))
        {
          System.Console.WriteLine("Die Datenbank '" + clsACCDaten.msDatabaseName + "' ist auf diesem MySQL-Server\n" +
                                   "bereits vorhanden und muss zuerst gelöscht werden !\n" +
                                   "Datenbank löschen (ACHTUNG : Alle Daten gehen dabei verloren) ?");
          // YesNo returns only "Y" or "N", so only an explicit no aborts; the exception skips to
          // the shared message output.
          if (clsACCDaten.YesNo() == "N")
          {
            throw new Exception("Übernahme wurde vom Anwender abgebrochen !");
          }
          clsACCDaten.MySqlServerDropDatabase();
        }

        // Hier wird die MySQL-Server Datenbank angelegt
        clsACCDaten.MySqlServerCreateDatabase();

        // Verbindung zum MySQL-Server herstellen
        if (bMySQLServer)
        {
          // Reopen bound to the new database, so the session's default schema is the migrated one
          // for the schema, data, relation and script steps.
          clsACCDaten.SqlServerCloseConnection();
          clsACCDaten.MySqlServerOpenConnection(sServer, clsACCDaten.msDatabaseName, sUser, sPassword, sPort);
        }

        // Hier wird das DB-Schema auf dem MySQL-Server nachgebildet
        clsACCDaten.MySqlServerCreateDatabaseSchema();

        // Hier werden die Daten auf den MySQL-Server übernommen
        clsACCDaten.TransferDatas();

        // Hier werden die Relationen aufgebaut
        clsACCDaten.MySqlServerCreateRelations();

				// Scripts ausführen um die Datenbank für die Software passend zu machen
        clsACCDaten.ExecuteSkript("Script1", clsACCDaten.msDatabaseName);
        clsACCDaten.ExecuteSkript("Script2", clsACCDaten.msDatabaseName);

        // Hier wird die INI-Datei aktualisiert (DB-Connection)
        clsAccess2MySqlServer.WriteIni(clsACCDaten, sServer, sPort, sUser, sPassword);
      }
      catch (Exception e)
      {
        // Every failure of the run ends here as a message only; the connections are still closed
        // in finally.
        System.Console.WriteLine(e.Message);
        }
      finally
      {
        // Verbindungen schließen
        if (clsACCDaten != null)
        {
          clsACCDaten.AccessCloseConnection();
          clsACCDaten.SqlServerCloseConnection();
        }
        // to keep console open
        System.Console.WriteLine("Weiter mit Enter ...");
        // Waits for Enter so a console window started by double click stays open.
        System.Console.ReadLine();
     }
   }
   // Returns the value of a "name=value" command line argument.
   public static string ValueFromArgs(string[] args, string paramName)
   {
     // Extract command line args
     string FilePath = "";
     if (args.Length == 0)
       return FilePath;

     for (int i = 0; i < args.Length; i++)
     {
       // The name is matched case-insensitively, and the first matching argument wins.
       if (args[i].ToLower().StartsWith(paramName.ToLower() + "="))
       {
         int intPos = args[i].IndexOf("=");
         if (intPos <= 0)
           break;
         // The value is trimmed, e.g. "AppPath= C:\x " gives "C:\x".
         FilePath = args[i].Substring(intPos + 1).Trim();
         break;
       }
      }
      return FilePath;
    }
  }
}
