/*
 * Console program that copies an Access database into a new SQL Server database and records the
 * new connection in the settings file. Main builds the application path and reads the settings
 * file into the helper's ini handler. It then opens the .mdb file under the Datas folder and asks
 * for server, database, user and password. The helper's steps then run in a fixed order: drop an
 * existing database if confirmed, switch to German, create the database, tables, rows, relations,
 * run two resource scripts, and write the settings. Any exception ends the run with its message
 * printed, and both connections are closed before waiting for Enter.
 */
using System;
using System.IO;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Resources;
using ZallaFen;

namespace Access2SqlServer
{
	class Access2SqlServer
	{
		#region member variables

		/// <summary>
		/// Application folder; once Main has set it, it always ends in a backslash, and file paths
		/// are built by appending names to it.
		/// </summary>
		public static string msAppPath;

		#endregion

		#region methods

		[STAThread()]
		static void Main(string[] args)
		{
			clsAccess2SqlServer objAccess2SqlServer = null;
			try
			{
				//################################
				//Get name of application database
				string appName = "ZenlaVik";

				//Display title
				System.Console.WriteLine(appName + " ACCESS-Datenbank nach SQL-Server übernehmen");
				System.Console.WriteLine("-----------------------------------------------------");

				//Get applicationpath
				msAppPath = ValueFromArgs(args, "AppPath");
				if (msAppPath == "") {
					// Ermittlung des Anwendungspfades fehlgeschlagen.
					// Nehme aktuellen Pfad.
					msAppPath = System.Windows.Forms.Application.StartupPath;
				}

                // Makes concatenations such as msAppPath + appName + ".ini" give a valid path
                // whether or not the AppPath argument ended with a backslash.
                if (!msAppPath.EndsWith("\\"))
                {
                    msAppPath += "\\";
                }

				//###########################################
				//Build Instance von Class
				objAccess2SqlServer = new clsAccess2SqlServer();
				string personalSettingsFile = msAppPath + appName + ".ini";

				if (System.IO.File.Exists(personalSettingsFile))
				{
					objAccess2SqlServer.mclsIniFileHandler.Read(personalSettingsFile, ZallaFen.IniFileHandler.enuExHandling.ExIgnore);
				}
				else
				{
					// If ZenlaVik.ini is missing, SDClub is tried next; when neither exists nothing
					// is read and appName stays SDClub, which also selects SDClub.mdb.
					appName = "SDClub";
					personalSettingsFile = msAppPath + appName + ".ini";

					if (System.IO.File.Exists(personalSettingsFile))
					{
						objAccess2SqlServer.mclsIniFileHandler.Read(personalSettingsFile, ZallaFen.IniFileHandler.enuExHandling.ExIgnore);
					}
				}
				objAccess2SqlServer.msDatabaseName = appName;

				string fileName1 = appName;

				//#####################
				// Open Access Database
				//#####################
				objAccess2SqlServer.AccessOpenConnection(msAppPath + "Datas\\" + fileName1 + ".mdb");

				string server;
				string database;
				string user;
				string pwd;

				//Parameter
				System.Console.WriteLine("SQL-Servername :");
				server = System.Console.ReadLine();
				System.Console.WriteLine("SQL-Datenbankname :");
				database = System.Console.ReadLine();
				// From here on msDatabaseName holds the typed name, so every SQL Server step below
				// and the settings entry use it; appName only chose the .ini and .mdb files.
				objAccess2SqlServer.msDatabaseName = database;
				System.Console.WriteLine("SQL-Benutzername :");
				user = System.Console.ReadLine();
				System.Console.WriteLine("Kennwort für User " + user + " :");
				pwd = System.Console.ReadLine();
				
				//#############################
				// Open SQLSERVER Connection
				//#############################
				objAccess2SqlServer.SqlServerOpenConnection(server, user, pwd);
				//#############################

				//Does Database already exist?
				if (objAccess2SqlServer.SqlServerDatabaseExists())
				{
					System.Console.WriteLine("Die Datenbank '" + objAccess2SqlServer.msDatabaseName + "' ist auf diesem SQL-Server\nbereits vorhanden und muss zuerst gelöscht werden !\nDatenbank löschen (ACHTUNG : Alle Daten gehen dabei verloren) ?");
					// YesNo keeps asking until J, Y or N is typed; N throws, so the catch below
					// prints the message and none of the later steps run.
					if (objAccess2SqlServer.YesNo() == "N")
					{
						throw new Exception("Übernahme wurde vom Anwender abgebrochen !");
					}
					objAccess2SqlServer.SqlServerDropDatabase();
				}

				//SQLSERVER Language to German
				objAccess2SqlServer.SqlServerSetGerman(user);
				//Create Database
				objAccess2SqlServer.SqlServerCreateDatabase();
				//Create database schema for selected access data base
				objAccess2SqlServer.SqlServerCreateDatabaseSchema();
				//Now transfer datas from access to sql_server
				objAccess2SqlServer.TransferDatas();

				//Create relations
				objAccess2SqlServer.SqlServerCreateRelations();

				//Execute 1. Scriptfile
				objAccess2SqlServer.ExecuteSkript("Script1", objAccess2SqlServer.msDatabaseName);

				//Execute 2. Scriptfile
				objAccess2SqlServer.ExecuteSkript("Script2", objAccess2SqlServer.msDatabaseName);

				// Reached only when every step above succeeded.
				clsAccess2SqlServer.WriteIni(objAccess2SqlServer, server, user, pwd);

			}
			catch (Exception e)
			{
				System.Console.WriteLine(e.Message);
			}
			finally
			{
				// Null only when an exception came before the helper was built; each close method
				// swallows its own errors, so both are attempted.
				if (objAccess2SqlServer != null)
				{
					objAccess2SqlServer.AccessCloseConnection();
					objAccess2SqlServer.SqlServerCloseConnection();
				}
				// Holds the console window open so the messages above can be read.
				System.Console.WriteLine("Weiter mit Enter ...");
				System.Console.ReadLine();

			}
		}

		/// <summary>
		/// Returns the trimmed text after the first '=' of the first argument whose name matches
		/// paramName, ignoring case, or an empty string. Example: args {"apppath= C:\Prog "} with
		/// "AppPath" gives "C:\Prog".
		/// </summary>
		public static string ValueFromArgs(string[] args, string paramName)
		{
			string retVal = "";
			if (args.Length == 0)
			{
				return retVal;
			}

			for (int i = 0; i < args.Length; i++)
			{
				//Cmd-Params are not case sensitive
				if (args[i].ToLower().StartsWith(paramName.ToLower() + "="))
				{
					int nPos = args[i].IndexOf("=");
					// Only true when paramName is empty and the argument starts with '=';
					// otherwise the matched prefix puts '=' after the name.
					if (nPos <= 0)
					{
						break;
					}
					retVal = args[i].Substring(nPos + 1).Trim();
					// The first matching argument wins; later ones with the same name are ignored.
					break;
				}
			}

			return retVal;

		} //ValueFromArgs

		#endregion

	}
}
