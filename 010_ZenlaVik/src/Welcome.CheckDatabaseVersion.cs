/*
 * Brings the database schema up to date with the running program when the application starts. The
 * method reads the stored DATABASE_VERSION and compares it with the assembly version, reduced to
 * three parts. If the stored version is not older, it returns true at once. Otherwise it asks the
 * user for consent, opens a log file, and walks a fixed ascending list of version steps, each run
 * only when the originally read version is older than that step. Each step writes a log header,
 * calls its UpdateDatabaseToVersionNNN method, and stamps the step's version through WriteVersion
 * on one shared Application table object. Any exception disposes the log, offers to open it, and
 * returns false.
 */
using System;
using System.Data.OleDb;
using System.Reflection;
using System.IO;
using System.Windows.Forms;
using System.Security.Cryptography;
using System.Security.Principal;
using System.Xml.Serialization;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraLayout.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraBars;
using DevExpress.XtraTreeList;
using DevExpress.XtraGrid.Views.Grid;
using ZallaFen;
using ZallaFen.FileOperations;
using Tables = ZenlaVik.Tables;
using ExHandling = ZallaFen.ExHandler.enuExHandling;

namespace ZenlaVik
{
	public partial class Welcome
	{
		
		/// <summary>
		/// Returns true when no update is needed or the whole chain finished, and false when the
		/// user declines or any step throws. The handle is the native owner window for every dialog
		/// shown here. Callers cannot tell a refusal from a failure by the return value alone.
		/// </summary>
		public bool CheckDatabaseVersion(IntPtr handle)
		{
			// Stays null until the user agrees to the update, so the catch block must test for
			// null before disposing; an exception from the version read or the consent dialog
			// reaches the catch with no log open.
			ProtocolHandler lclsProtocol = null;
			// A single path under AppPath\Layout serves two purposes: the ProtocolHandler writes
			// to it, and the failure dialog shows it and can open it, so both always point at the
			// same file.
			string protFile = AppSettings.AppPath + "Layout\\UpdateDatabaseLog.txt";
			try
			{
				// Takes the version of the assembly that contains this code, which is the program
				// build that expects a given schema.
				Version appVersion = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
				Version version = new Version(appVersion.Major, appVersion.Minor, appVersion.Build);
			
				// Read once here and never reassigned. Every step gate below compares against this
				// starting value, not against versions that WriteVersion stamps during the run.
				Version dbVersion;
				// One table object on the application's shared connection is reused for the
				// initial read and for every WriteVersion call in the chain.
				Tables.Application tblApplication = new Tables.Application(mclsAppSettings.Connection);
				// A true result means a DATABASE_VERSION row was found; the ExHandling argument
				// tells the read how to handle its own errors.
				if(tblApplication.Read("DATABASE_VERSION", ExHandling.HandleMessage))
				{
					// The stored text is trimmed and parsed with the System.Version string
					// constructor. A value with fewer than two numeric parts or with non-numeric
					// parts throws, and the failure dialog in the catch block reports it. A
					// two-part string such as "2.3" yields Build -1 and so compares below 2.3.0.
					dbVersion = new Version(tblApplication.Val.ToString().Trim());
				}
				else
				{
					// With no stored version the database is treated as 0.0.0. It then falls below
					// every step gate, so the full chain from 1.1.1 onward runs and the first
					// prompt is used.
					dbVersion = new Version(0,0,0);
				}
				
                    
				// Returns before any dialog or log is created whenever IsOlderVersion does not
				// report the database as older. This covers an equal version and a database
				// stamped with a newer version than this build.
				if(!Routines.IsOlderVersion(dbVersion, version))
				{
					return true;
				}
				
				// Wraps the raw window handle so the WinForms dialogs below are owned by the
				// caller's window instead of floating unparented.
				RoutinesWin32.WindowWrapper winWrapper = new ZallaFen.RoutinesWin32.WindowWrapper(handle);
				// Holds the user's answer to whichever of the three prompts is chosen below.
				DialogResult result;
				// The prompt is chosen by the oldest threshold the database falls under. Below
				// 2.3.7 the database gets the QstUpdateDatabaseTo237 text. Both version strings
				// are passed so the message can show the from and to versions.
				if (Routines.IsOlderVersion(dbVersion, new Version(2, 3, 7)))
				{
					result = mclsAppSettings.Question(winWrapper, "QstUpdateDatabaseTo237", dbVersion.ToString(), version.ToString(), false);
				}
				else if (Routines.IsOlderVersion(dbVersion, new Version(2, 4, 0)) ||
						 Routines.IsOlderVersion(dbVersion, new Version(2, 7, 1)) ||
						 Routines.IsOlderVersion(dbVersion, new Version(3, 1, 1)) ||
						 Routines.IsOlderVersion(dbVersion, new Version(3, 2, 1)) ||
						 Routines.IsOlderVersion(dbVersion, new Version(4, 1, 2)) ||
						 Routines.IsOlderVersion(dbVersion, new Version(4, 3, 1)) ||
						 Routines.IsOlderVersion(dbVersion, new Version(5, 1, 1)) ||
						 Routines.IsOlderVersion(dbVersion, new Version(5, 2, 1)) ||
						 Routines.IsOlderVersion(dbVersion, new Version(6, 1, 1)))
				{
					// Reached for databases at or above 2.3.7 that the OR chain flags. The
					// thresholds rise from 2.4.0 to 6.1.1, so the chain is true whenever the
					// database is below at least one of them. For a database at 4.2.5, the checks
					// against 2.4.0, 2.7.1, 3.1.1, 3.2.1 and 4.1.2 are false and the check against
					// 4.3.1 is true, so the licence prompt is shown.
					result = mclsAppSettings.Question(winWrapper, "QstUpdateDatabaseWithLicence", dbVersion.ToString(), version.ToString(), false);
				}
				else
				{
					// Reached when the database is at least 2.3.7 and falls below none of the
					// listed thresholds, for example a database at 6.1.5 with a newer program.
					result = mclsAppSettings.Question(winWrapper, "QstUpdateDatabase", dbVersion.ToString(), version.ToString(), false);
				}
				// Only an explicit No aborts; any other DialogResult continues into the update.
				// Returning here happens before the log is opened and before any schema change, so
				// the database is left untouched.
				if (result == DialogResult.No)
				{
					// False tells the caller the database is still older than the program expects.
					return false;
				}

				// The log is opened only after consent, so declining never touches the log file.
				// Its title names the starting version, which together with the per-step headers
				// shows in the file where a run began and how far it got.
				lclsProtocol = new ProtocolHandler("Datenbank Update von Version " + dbVersion.ToString(), protFile, false, ProtocolHandler.enuExHandling.HandleMessage); 
                    
				//Update-Statements zu Version 1.1.1
				Version upDateVersion = new Version("1.1.1");
				// The gate uses the original dbVersion, so every step whose version lies above the
				// starting version runs, in file order. Starting at 2.2.6, the 1.1.1 through 2.2.6
				// gates are false and execution begins at 2.2.7.
				if(Routines.IsOlderVersion(dbVersion, upDateVersion))
				{
					// The header goes to the log before the step runs, so if the step throws, the
					// last header in the file names the step that failed.
					lclsProtocol.WriteLine("Datenbank Update zu Version " + upDateVersion.ToString() + " :\n");
					// Each update method receives the open log, so it can record its own
					// statements under the header just written.
					UpdateDatabaseToVersion111(lclsProtocol);
					// The stamp comes after the step's updates. A step that throws is therefore
					// never stamped, and the catch block is reached with that step's version not
					// yet written.
					WriteVersion(upDateVersion.ToString(), tblApplication, lclsProtocol);
				}

				//Update-Statements zu Version 1.1.2
				upDateVersion = new Version("1.1.2");
				// Same gate pattern as the step before; the steps must stay in ascending order,
				// because nothing here sorts them and each assumes the earlier ones have already
				// run.
				if(Routines.IsOlderVersion(dbVersion, upDateVersion))
				{
					lclsProtocol.WriteLine("Datenbank Update zu Version " + upDateVersion.ToString() + " :\n");
					UpdateDatabaseToVersion112(lclsProtocol);
					WriteVersion(upDateVersion.ToString(), tblApplication, lclsProtocol);
				}

				//Update-Statements zu Version 2.1.1
				upDateVersion = new Version("2.1.1");
				if(Routines.IsOlderVersion(dbVersion, upDateVersion))
				{
					lclsProtocol.WriteLine("Datenbank Update zu Version " + upDateVersion.ToString() + " :\n");
					UpdateDatabaseToVersion211(lclsProtocol);
					WriteVersion(upDateVersion.ToString(), tblApplication, lclsProtocol);
				}

				//Update-Statements zu Version 2.1.2
				upDateVersion = new Version("2.1.2");
				if(Routines.IsOlderVersion(dbVersion, upDateVersion))
				{
					lclsProtocol.WriteLine("Datenbank Update zu Version " + upDateVersion.ToString() + " :\n");
					UpdateDatabaseToVersion212(lclsProtocol);
					WriteVersion(upDateVersion.ToString(), tblApplication, lclsProtocol);
				}

				//Update-Statements zu Version 2.2.3
				upDateVersion = new Version("2.2.3");
				if(Routines.IsOlderVersion(dbVersion, upDateVersion))
				{
					lclsProtocol.WriteLine("Datenbank Update zu Version " + upDateVersion.ToString() + " :\n");
					UpdateDatabaseToVersion223(lclsProtocol);
					WriteVersion(upDateVersion.ToString(), tblApplication, lclsProtocol);
				}

				//Update-Statements zu Version 2.2.4
				upDateVersion = new Version("2.2.4");
				if(Routines.IsOlderVersion(dbVersion, upDateVersion))
				{
					lclsProtocol.WriteLine("Datenbank Update zu Version " + upDateVersion.ToString() + " :\n");
					UpdateDatabaseToVersion224(lclsProtocol);
					WriteVersion(upDateVersion.ToString(), tblApplication, lclsProtocol);
				}
                
				//Update-Statements zu Version 2.2.5
				upDateVersion = new Version("2.2.5");
				if(Routines.IsOlderVersion(dbVersion, upDateVersion))
				{
					lclsProtocol.WriteLine("Datenbank Update zu Version " + upDateVersion.ToString() + " :\n");
					UpdateDatabaseToVersion225(lclsProtocol);
					WriteVersion(upDateVersion.ToString(), tblApplication, lclsProtocol);
				}
   
				//Update-Statements zu Version 2.2.6
				upDateVersion = new Version("2.2.6");
				if(Routines.IsOlderVersion(dbVersion, upDateVersion))
				{
					lclsProtocol.WriteLine("Datenbank Update zu Version " + upDateVersion.ToString() + " :\n");
					UpdateDatabaseToVersion226(lclsProtocol);
					WriteVersion(upDateVersion.ToString(), tblApplication, lclsProtocol);
				}  
				
				//Update-Statements zu Version 2.2.7
				upDateVersion = new Version("2.2.7");
				if(Routines.IsOlderVersion(dbVersion, upDateVersion))
				{
					lclsProtocol.WriteLine("Datenbank Update zu Version " + upDateVersion.ToString() + " :\n");
					UpdateDatabaseToVersion227(lclsProtocol);
					WriteVersion(upDateVersion.ToString(), tblApplication, lclsProtocol);
				}  
				
				//Update-Statements zu Version 2.2.8
				upDateVersion = new Version("2.2.8");
				if(Routines.IsOlderVersion(dbVersion, upDateVersion))
				{
					lclsProtocol.WriteLine("Datenbank Update zu Version " + upDateVersion.ToString() + " :\n");
					UpdateDatabaseToVersion228(lclsProtocol);
					WriteVersion(upDateVersion.ToString(), tblApplication, lclsProtocol);
				}  
				//Update-Statements zu Version 2.2.9
				upDateVersion = new Version("2.2.9");
				if(Routines.IsOlderVersion(dbVersion, upDateVersion))
				{
					lclsProtocol.WriteLine("Datenbank Update zu Version " + upDateVersion.ToString() + " :\n");
					UpdateDatabaseToVersion229(lclsProtocol);
					WriteVersion(upDateVersion.ToString(), tblApplication, lclsProtocol);
				}  			
				
				//Update-Statements zu Version 2.2.95
				upDateVersion = new Version("2.2.95");
				// A database stamped exactly 2.2.95 fails this gate, because equal is not older,
				// and resumes at 2.2.97.
				if(Routines.IsOlderVersion(dbVersion, upDateVersion))
				{
					lclsProtocol.WriteLine("Datenbank Update zu Version " + upDateVersion.ToString() + " :\n");
					UpdateDatabaseToVersion2295(lclsProtocol);
					WriteVersion(upDateVersion.ToString(), tblApplication, lclsProtocol);
				}  

				//Update-Statements zu Version 2.2.97
				upDateVersion = new Version("2.2.97");
				if(Routines.IsOlderVersion(dbVersion, upDateVersion))
				{
					lclsProtocol.WriteLine("Datenbank Update zu Version " + upDateVersion.ToString() + " :\n");
					UpdateDatabaseToVersion2297(lclsProtocol);
					WriteVersion(upDateVersion.ToString(), tblApplication, lclsProtocol);
				}  

				//Update-Statements zu Version 2.2.98
				upDateVersion = new Version("2.2.98");
				if(Routines.IsOlderVersion(dbVersion, upDateVersion))
				{
					lclsProtocol.WriteLine("Datenbank Update zu Version " + upDateVersion.ToString() + " :\n");
					UpdateDatabaseToVersion2298(lclsProtocol);
					WriteVersion(upDateVersion.ToString(), tblApplication, lclsProtocol);
				}  
				//Update-Statements zu Version 2.2.99
				upDateVersion = new Version("2.2.99");
				if(Routines.IsOlderVersion(dbVersion, upDateVersion))
				{
					lclsProtocol.WriteLine("Datenbank Update zu Version " + upDateVersion.ToString() + " :\n");
					UpdateDatabaseToVersion2299(lclsProtocol);
					WriteVersion(upDateVersion.ToString(), tblApplication, lclsProtocol);
				}  			
				
				//Update-Statements zu Version 2.3.1
				upDateVersion = new Version("2.3.1");
				// These steps from 2.3.1 through 2.3.6 lie below 2.3.7, the threshold that picks
				// the first prompt, so a database needing any of them has seen the
				// QstUpdateDatabaseTo237 text.
				if(Routines.IsOlderVersion(dbVersion, upDateVersion))
				{
					lclsProtocol.WriteLine("Datenbank Update zu Version " + upDateVersion.ToString() + " :\n");
					UpdateDatabaseToVersion231(lclsProtocol);
					WriteVersion(upDateVersion.ToString(), tblApplication, lclsProtocol);
				}  

				//Update-Statements zu Version 2.3.2
				upDateVersion = new Version("2.3.2");
				if(Routines.IsOlderVersion(dbVersion, upDateVersion))
				{
					lclsProtocol.WriteLine("Datenbank Update zu Version " + upDateVersion.ToString() + " :\n");
					UpdateDatabaseToVersion232(lclsProtocol);
					WriteVersion(upDateVersion.ToString(), tblApplication, lclsProtocol);
				} 
				
				//Update-Statements zu Version 2.3.3
				upDateVersion = new Version("2.3.3");
				if(Routines.IsOlderVersion(dbVersion, upDateVersion))
				{
					lclsProtocol.WriteLine("Datenbank Update zu Version " + upDateVersion.ToString() + " :\n");
					UpdateDatabaseToVersion233(lclsProtocol);
					WriteVersion(upDateVersion.ToString(), tblApplication, lclsProtocol);
				}
                
				//Update-Statements zu Version 2.3.4
				upDateVersion = new Version("2.3.4");
				if(Routines.IsOlderVersion(dbVersion, upDateVersion))
				{
					lclsProtocol.WriteLine("Datenbank Update zu Version " + upDateVersion.ToString() + " :\n");
					UpdateDatabaseToVersion234(lclsProtocol);
					WriteVersion(upDateVersion.ToString(), tblApplication, lclsProtocol);
				}
				
				//Update-Statements zu Version 2.3.5
				upDateVersion = new Version("2.3.5");
				if(Routines.IsOlderVersion(dbVersion, upDateVersion))
				{
					lclsProtocol.WriteLine("Datenbank Update zu Version " + upDateVersion.ToString() + " :\n");
					UpdateDatabaseToVersion235(lclsProtocol);
					WriteVersion(upDateVersion.ToString(), tblApplication, lclsProtocol);
				}
				
				//Update-Statements zu Version 2.3.6
				upDateVersion = new Version("2.3.6");
				if(Routines.IsOlderVersion(dbVersion, upDateVersion))
				{
					lclsProtocol.WriteLine("Datenbank Update zu Version " + upDateVersion.ToString() + " :\n");
					UpdateDatabaseToVersion236(lclsProtocol);
					WriteVersion(upDateVersion.ToString(), tblApplication, lclsProtocol);
				}
				
				//Update-Statements zu Version 2.3.7
				upDateVersion = new Version("2.3.7");
				// The 2.3.7 step is the boundary for the first prompt: a database below it runs
				// this step and gets the first prompt text, while a database at exactly 2.3.7
				// skips it and gets one of the other two prompts.
				if(Routines.IsOlderVersion(dbVersion, upDateVersion))
				{
					lclsProtocol.WriteLine("Datenbank Update zu Version " + upDateVersion.ToString() + " :\n");
					UpdateDatabaseToVersion237(lclsProtocol);
					WriteVersion(upDateVersion.ToString(), tblApplication, lclsProtocol);
				}
								
				//Update-Statements zu Version 2.3.8
				upDateVersion = new Version("2.3.8");
				if(Routines.IsOlderVersion(dbVersion, upDateVersion))
				{
					lclsProtocol.WriteLine("Datenbank Update zu Version " + upDateVersion.ToString() + " :\n");
					UpdateDatabaseToVersion238(lclsProtocol);
					WriteVersion(upDateVersion.ToString(), tblApplication, lclsProtocol);
				}
				
				//Update-Statements zu Version 2.3.9
				upDateVersion = new Version("2.3.9");
				if(Routines.IsOlderVersion(dbVersion, upDateVersion))
				{
					lclsProtocol.WriteLine("Datenbank Update zu Version " + upDateVersion.ToString() + " :\n");
					UpdateDatabaseToVersion239(lclsProtocol);
					WriteVersion(upDateVersion.ToString(), tblApplication, lclsProtocol);
				}
				
				//Update-Statements zu Version 2.4.1
				upDateVersion = new Version("2.4.1");
				if(Routines.IsOlderVersion(dbVersion, upDateVersion))
				{
					lclsProtocol.WriteLine("Datenbank Update zu Version " + upDateVersion.ToString() + " :\n");
					UpdateDatabaseToVersion241(lclsProtocol);
					WriteVersion(upDateVersion.ToString(), tblApplication, lclsProtocol);
				}
				
				//Update-Statements zu Version 2.4.2
				upDateVersion = new Version("2.4.2");
				if(Routines.IsOlderVersion(dbVersion, upDateVersion))
				{
					lclsProtocol.WriteLine("Datenbank Update zu Version " + upDateVersion.ToString() + " :\n");
					UpdateDatabaseToVersion242(lclsProtocol);
					WriteVersion(upDateVersion.ToString(), tblApplication, lclsProtocol);
				}
				
				//Update-Statements zu Version 2.4.3
				upDateVersion = new Version("2.4.3");
				if(Routines.IsOlderVersion(dbVersion, upDateVersion))
				{
					lclsProtocol.WriteLine("Datenbank Update zu Version " + upDateVersion.ToString() + " :\n");
					UpdateDatabaseToVersion243(lclsProtocol);
					WriteVersion(upDateVersion.ToString(), tblApplication, lclsProtocol);
				}

				//Update-Statements zu Version 2.4.4
				upDateVersion = new Version("2.4.4");
				if(Routines.IsOlderVersion(dbVersion, upDateVersion))
				{
					lclsProtocol.WriteLine("Datenbank Update zu Version " + upDateVersion.ToString() + " :\n");
					UpdateDatabaseToVersion244(lclsProtocol);
					WriteVersion(upDateVersion.ToString(), tblApplication, lclsProtocol);
				}

				//Update-Statements zu Version 2.4.5
				upDateVersion = new Version("2.4.5");
				if(Routines.IsOlderVersion(dbVersion, upDateVersion))
				{
					lclsProtocol.WriteLine("Datenbank Update zu Version " + upDateVersion.ToString() + " :\n");
					UpdateDatabaseToVersion245(lclsProtocol);
					WriteVersion(upDateVersion.ToString(), tblApplication, lclsProtocol);
				}

				//Update-Statements zu Version 2.4.6
				upDateVersion = new Version("2.4.6");
				if(Routines.IsOlderVersion(dbVersion, upDateVersion))
				{
					lclsProtocol.WriteLine("Datenbank Update zu Version " + upDateVersion.ToString() + " :\n");
					UpdateDatabaseToVersion246(lclsProtocol);
					WriteVersion(upDateVersion.ToString(), tblApplication, lclsProtocol);
				}

				//Update-Statements zu Version 2.4.7
				upDateVersion = new Version("2.4.7");
				if(Routines.IsOlderVersion(dbVersion, upDateVersion))
				{
					lclsProtocol.WriteLine("Datenbank Update zu Version " + upDateVersion.ToString() + " :\n");
					UpdateDatabaseToVersion247(lclsProtocol);
					WriteVersion(upDateVersion.ToString(), tblApplication, lclsProtocol);
				}

				//Update-Statements zu Version 2.4.8
				upDateVersion = new Version("2.4.8");
				if(Routines.IsOlderVersion(dbVersion, upDateVersion))
				{
					lclsProtocol.WriteLine("Datenbank Update zu Version " + upDateVersion.ToString() + " :\n");
					UpdateDatabaseToVersion248(lclsProtocol);
					WriteVersion(upDateVersion.ToString(), tblApplication, lclsProtocol);
				}
				
				//Update-Statements zu Version 2.4.9
				upDateVersion = new Version("2.4.9");
				if(Routines.IsOlderVersion(dbVersion, upDateVersion))
				{
					lclsProtocol.WriteLine("Datenbank Update zu Version " + upDateVersion.ToString() + " :\n");
					UpdateDatabaseToVersion249(lclsProtocol);
					WriteVersion(upDateVersion.ToString(), tblApplication, lclsProtocol);
				}
				
				//Update-Statements zu Version 2.5.0
				upDateVersion = new Version("2.5.0");
				if(Routines.IsOlderVersion(dbVersion, upDateVersion))
				{
					lclsProtocol.WriteLine("Datenbank Update zu Version " + upDateVersion.ToString() + " :\n");
					UpdateDatabaseToVersion250(lclsProtocol);
					WriteVersion(upDateVersion.ToString(), tblApplication, lclsProtocol);
				}
				// From here on the steps carry no inline version comment, but they follow the same
				// header, update and stamp sequence.
				upDateVersion = new Version("2.5.1");
				if(Routines.IsOlderVersion(dbVersion, upDateVersion))
				{
					lclsProtocol.WriteLine("Datenbank Update zu Version " + upDateVersion.ToString() + " :\n");
					UpdateDatabaseToVersion251(lclsProtocol);
					WriteVersion(upDateVersion.ToString(), tblApplication, lclsProtocol);
				}
				upDateVersion = new Version("2.5.2");
				if(Routines.IsOlderVersion(dbVersion, upDateVersion))
				{
					lclsProtocol.WriteLine("Datenbank Update zu Version " + upDateVersion.ToString() + " :\n");
					UpdateDatabaseToVersion252(lclsProtocol);
					WriteVersion(upDateVersion.ToString(), tblApplication, lclsProtocol);
				}
				upDateVersion = new Version("2.5.3");
				if(Routines.IsOlderVersion(dbVersion, upDateVersion))
				{
					lclsProtocol.WriteLine("Datenbank Update zu Version " + upDateVersion.ToString() + " :\n");
					UpdateDatabaseToVersion253(lclsProtocol);
					WriteVersion(upDateVersion.ToString(), tblApplication, lclsProtocol);
				}
				upDateVersion = new Version("2.5.4");
				if(Routines.IsOlderVersion(dbVersion, upDateVersion))
				{
					lclsProtocol.WriteLine("Datenbank Update zu Version " + upDateVersion.ToString() + " :\n");
					UpdateDatabaseToVersion254(lclsProtocol);
					WriteVersion(upDateVersion.ToString(), tblApplication, lclsProtocol);
				}
				upDateVersion = new Version("2.5.5");
				if(Routines.IsOlderVersion(dbVersion, upDateVersion))
				{
					lclsProtocol.WriteLine("Datenbank Update zu Version " + upDateVersion.ToString() + " :\n");
					UpdateDatabaseToVersion255(lclsProtocol);
					WriteVersion(upDateVersion.ToString(), tblApplication, lclsProtocol);
				}
				upDateVersion = new Version("2.5.6");
				if(Routines.IsOlderVersion(dbVersion, upDateVersion))
				{
					lclsProtocol.WriteLine("Datenbank Update zu Version " + upDateVersion.ToString() + " :\n");
					UpdateDatabaseToVersion256(lclsProtocol);
					WriteVersion(upDateVersion.ToString(), tblApplication, lclsProtocol);
				}
				upDateVersion = new Version("2.5.7");
				if(Routines.IsOlderVersion(dbVersion, upDateVersion))
				{
					lclsProtocol.WriteLine("Datenbank Update zu Version " + upDateVersion.ToString() + " :\n");
					UpdateDatabaseToVersion257(lclsProtocol);
					WriteVersion(upDateVersion.ToString(), tblApplication, lclsProtocol);
				}
				upDateVersion = new Version("2.5.8");
				if(Routines.IsOlderVersion(dbVersion, upDateVersion))
				{
					lclsProtocol.WriteLine("Datenbank Update zu Version " + upDateVersion.ToString() + " :\n");
					UpdateDatabaseToVersion258(lclsProtocol);
					WriteVersion(upDateVersion.ToString(), tblApplication, lclsProtocol);
				}
				upDateVersion = new Version("2.5.9");
				if(Routines.IsOlderVersion(dbVersion, upDateVersion))
				{
					lclsProtocol.WriteLine("Datenbank Update zu Version " + upDateVersion.ToString() + " :\n");
					UpdateDatabaseToVersion259(lclsProtocol);
					WriteVersion(upDateVersion.ToString(), tblApplication, lclsProtocol);
				}
				// After 2.5.9 the next step is 2.6.1, so a database at 2.5.9 goes straight to this
				// step, and a database at 2.6.0 also runs it.
				upDateVersion = new Version("2.6.1");
				if(Routines.IsOlderVersion(dbVersion, upDateVersion))
				{
					lclsProtocol.WriteLine("Datenbank Update zu Version " + upDateVersion.ToString() + " :\n");
					UpdateDatabaseToVersion261(lclsProtocol);
					WriteVersion(upDateVersion.ToString(), tblApplication, lclsProtocol);
				}
				// This step writes the log header and the stamp but calls no update method, so it
				// only raises the stored version to 2.7.1. It still runs for any older database,
				// so the chain keeps recording intermediate versions.
				upDateVersion = new Version("2.7.1");
				if(Routines.IsOlderVersion(dbVersion, upDateVersion))
				{
					lclsProtocol.WriteLine("Datenbank Update zu Version " + upDateVersion.ToString() + " :\n");
					WriteVersion(upDateVersion.ToString(), tblApplication, lclsProtocol);
				}
				upDateVersion = new Version("2.7.3");
				if(Routines.IsOlderVersion(dbVersion, upDateVersion))
				{
					lclsProtocol.WriteLine("Datenbank Update zu Version " + upDateVersion.ToString() + " :\n");
					UpdateDatabaseToVersion273(lclsProtocol);
					WriteVersion(upDateVersion.ToString(), tblApplication, lclsProtocol);
				}
				upDateVersion = new Version("2.7.4");
				if(Routines.IsOlderVersion(dbVersion, upDateVersion))
				{
					lclsProtocol.WriteLine("Datenbank Update zu Version " + upDateVersion.ToString() + " :\n");
					UpdateDatabaseToVersion274(lclsProtocol);
					WriteVersion(upDateVersion.ToString(), tblApplication, lclsProtocol);
				}
				upDateVersion = new Version("2.7.5");
				if(Routines.IsOlderVersion(dbVersion, upDateVersion))
				{
					lclsProtocol.WriteLine("Datenbank Update zu Version " + upDateVersion.ToString() + " :\n");
					UpdateDatabaseToVersion275(lclsProtocol);
					WriteVersion(upDateVersion.ToString(), tblApplication, lclsProtocol);
				}
				// After 2.7.5 the chain jumps to 3.1.1, so any stored version from 2.7.5 up to but
				// not including 3.1.1 resumes here.
				upDateVersion = new Version("3.1.1");
				if(Routines.IsOlderVersion(dbVersion, upDateVersion))
				{
					lclsProtocol.WriteLine("Datenbank Update zu Version " + upDateVersion.ToString() + " :\n");
					UpdateDatabaseToVersion311(lclsProtocol);
					WriteVersion(upDateVersion.ToString(), tblApplication, lclsProtocol);
				}
				upDateVersion = new Version("3.1.3");
				if(Routines.IsOlderVersion(dbVersion, upDateVersion))
				{
					lclsProtocol.WriteLine("Datenbank Update zu Version " + upDateVersion.ToString() + " :\n");
					UpdateDatabaseToVersion313(lclsProtocol);
					WriteVersion(upDateVersion.ToString(), tblApplication, lclsProtocol);
				}
				upDateVersion = new Version("3.1.4");
				if(Routines.IsOlderVersion(dbVersion, upDateVersion))
				{
					lclsProtocol.WriteLine("Datenbank Update zu Version " + upDateVersion.ToString() + " :\n");
					UpdateDatabaseToVersion314(lclsProtocol);
					WriteVersion(upDateVersion.ToString(), tblApplication, lclsProtocol);
				}
				upDateVersion = new Version("3.1.5");
				if(Routines.IsOlderVersion(dbVersion, upDateVersion))
				{
					lclsProtocol.WriteLine("Datenbank Update zu Version " + upDateVersion.ToString() + " :\n");
					UpdateDatabaseToVersion315(lclsProtocol);
					WriteVersion(upDateVersion.ToString(), tblApplication, lclsProtocol);
				}
				upDateVersion = new Version("3.1.6");
				if(Routines.IsOlderVersion(dbVersion, upDateVersion))
				{
					lclsProtocol.WriteLine("Datenbank Update zu Version " + upDateVersion.ToString() + " :\n");
					UpdateDatabaseToVersion316(lclsProtocol);
					WriteVersion(upDateVersion.ToString(), tblApplication, lclsProtocol);
				}
                upDateVersion = new Version("3.1.7");
				if(Routines.IsOlderVersion(dbVersion, upDateVersion))
				{
					lclsProtocol.WriteLine("Datenbank Update zu Version " + upDateVersion.ToString() + " :\n");
					UpdateDatabaseToVersion317(lclsProtocol);
					WriteVersion(upDateVersion.ToString(), tblApplication, lclsProtocol);
				}
				upDateVersion = new Version("3.1.8");
				if(Routines.IsOlderVersion(dbVersion, upDateVersion))
				{
					lclsProtocol.WriteLine("Datenbank Update zu Version " + upDateVersion.ToString() + " :\n");
					UpdateDatabaseToVersion318(lclsProtocol);
					WriteVersion(upDateVersion.ToString(), tblApplication, lclsProtocol);
				}
				upDateVersion = new Version("3.1.9");
				if(Routines.IsOlderVersion(dbVersion, upDateVersion))
				{
					lclsProtocol.WriteLine("Datenbank Update zu Version " + upDateVersion.ToString() + " :\n");
					UpdateDatabaseToVersion319(lclsProtocol);
					WriteVersion(upDateVersion.ToString(), tblApplication, lclsProtocol);
				}
				// 3.1.10 has Build 10 and so sorts after 3.1.9; a database at 3.1.9 runs only this
				// step within the 3.1 range.
				upDateVersion = new Version("3.1.10");
				if(Routines.IsOlderVersion(dbVersion, upDateVersion))
				{
					lclsProtocol.WriteLine("Datenbank Update zu Version " + upDateVersion.ToString() + " :\n");
					UpdateDatabaseToVersion3110(lclsProtocol);
					WriteVersion(upDateVersion.ToString(), tblApplication, lclsProtocol);
				}
				// A stamp-only step, as at 2.7.1: it writes a header and version 3.2.1 with no
				// schema change. 3.2.1 is also one of the thresholds that select the licence
				// prompt.
				upDateVersion = new Version("3.2.1");
				if(Routines.IsOlderVersion(dbVersion, upDateVersion))
				{
					lclsProtocol.WriteLine("Datenbank Update zu Version " + upDateVersion.ToString() + " :\n");
					WriteVersion(upDateVersion.ToString(), tblApplication, lclsProtocol);
				}
				upDateVersion = new Version("3.2.2");
				if(Routines.IsOlderVersion(dbVersion, upDateVersion))
				{
					lclsProtocol.WriteLine("Datenbank Update zu Version " + upDateVersion.ToString() + " :\n");
					UpdateDatabaseToVersion322(lclsProtocol);
					WriteVersion(upDateVersion.ToString(), tblApplication, lclsProtocol);
				}
				upDateVersion = new Version("3.2.3");
				if(Routines.IsOlderVersion(dbVersion, upDateVersion))
				{
					lclsProtocol.WriteLine("Datenbank Update zu Version " + upDateVersion.ToString() + " :\n");
					UpdateDatabaseToVersion323(lclsProtocol);
					WriteVersion(upDateVersion.ToString(), tblApplication, lclsProtocol);
				}
				upDateVersion = new Version("3.2.4");
				if(Routines.IsOlderVersion(dbVersion, upDateVersion))
				{
					lclsProtocol.WriteLine("Datenbank Update zu Version " + upDateVersion.ToString() + " :\n");
					UpdateDatabaseToVersion324(lclsProtocol);
					WriteVersion(upDateVersion.ToString(), tblApplication, lclsProtocol);
				}
				upDateVersion = new Version("3.2.5");
				if(Routines.IsOlderVersion(dbVersion, upDateVersion))
				{
					lclsProtocol.WriteLine("Datenbank Update zu Version " + upDateVersion.ToString() + " :\n");
					UpdateDatabaseToVersion325(lclsProtocol);
					WriteVersion(upDateVersion.ToString(), tblApplication, lclsProtocol);
				}
				// Another stamp-only step, at 4.1.2, which is also a licence-prompt threshold. A
				// database at 3.2.5 passes through it to reach 4.1.3.
				upDateVersion = new Version("4.1.2");
				if(Routines.IsOlderVersion(dbVersion, upDateVersion))
				{
					lclsProtocol.WriteLine("Datenbank Update zu Version " + upDateVersion.ToString() + " :\n");
					WriteVersion(upDateVersion.ToString(), tblApplication, lclsProtocol);
				}
				upDateVersion = new Version("4.1.3");
				if(Routines.IsOlderVersion(dbVersion, upDateVersion))
				{
					lclsProtocol.WriteLine("Datenbank Update zu Version " + upDateVersion.ToString() + " :\n");
					UpdateDatabaseToVersion413(lclsProtocol);
					WriteVersion(upDateVersion.ToString(), tblApplication, lclsProtocol);
				}
				upDateVersion = new Version("4.1.4");
				if(Routines.IsOlderVersion(dbVersion, upDateVersion))
				{
					lclsProtocol.WriteLine("Datenbank Update zu Version " + upDateVersion.ToString() + " :\n");
					UpdateDatabaseToVersion414(lclsProtocol);
					WriteVersion(upDateVersion.ToString(), tblApplication, lclsProtocol);
				}
				upDateVersion = new Version("4.1.5");
				if(Routines.IsOlderVersion(dbVersion, upDateVersion))
				{
					lclsProtocol.WriteLine("Datenbank Update zu Version " + upDateVersion.ToString() + " :\n");
					UpdateDatabaseToVersion415(lclsProtocol);
					WriteVersion(upDateVersion.ToString(), tblApplication, lclsProtocol);
				}
				upDateVersion = new Version("4.1.6");
				if(Routines.IsOlderVersion(dbVersion, upDateVersion))
				{
					lclsProtocol.WriteLine("Datenbank Update zu Version " + upDateVersion.ToString() + " :\n");
					UpdateDatabaseToVersion416(lclsProtocol);
					WriteVersion(upDateVersion.ToString(), tblApplication, lclsProtocol);
				}
				upDateVersion = new Version("4.1.7");
				if(Routines.IsOlderVersion(dbVersion, upDateVersion))
				{
					lclsProtocol.WriteLine("Datenbank Update zu Version " + upDateVersion.ToString() + " :\n");
					UpdateDatabaseToVersion417(lclsProtocol);
					WriteVersion(upDateVersion.ToString(), tblApplication, lclsProtocol);
				}
				upDateVersion = new Version("4.1.8");
				if(Routines.IsOlderVersion(dbVersion, upDateVersion))
				{
					lclsProtocol.WriteLine("Datenbank Update zu Version " + upDateVersion.ToString() + " :\n");
					UpdateDatabaseToVersion418(lclsProtocol);
					WriteVersion(upDateVersion.ToString(), tblApplication, lclsProtocol);
				}
				upDateVersion = new Version("4.1.9");
				if(Routines.IsOlderVersion(dbVersion, upDateVersion))
				{
					lclsProtocol.WriteLine("Datenbank Update zu Version " + upDateVersion.ToString() + " :\n");
					UpdateDatabaseToVersion419(lclsProtocol);
					WriteVersion(upDateVersion.ToString(), tblApplication, lclsProtocol);
				}
				upDateVersion = new Version("4.2.1");
				if(Routines.IsOlderVersion(dbVersion, upDateVersion))
				{
					lclsProtocol.WriteLine("Datenbank Update zu Version " + upDateVersion.ToString() + " :\n");
					UpdateDatabaseToVersion421(lclsProtocol);
					WriteVersion(upDateVersion.ToString(), tblApplication, lclsProtocol);
				}
				upDateVersion = new Version("4.2.2");
				if(Routines.IsOlderVersion(dbVersion, upDateVersion))
				{
					lclsProtocol.WriteLine("Datenbank Update zu Version " + upDateVersion.ToString() + " :\n");
					UpdateDatabaseToVersion422(lclsProtocol);
					WriteVersion(upDateVersion.ToString(), tblApplication, lclsProtocol);
				}
				upDateVersion = new Version("4.2.3");
				if(Routines.IsOlderVersion(dbVersion, upDateVersion))
				{
					lclsProtocol.WriteLine("Datenbank Update zu Version " + upDateVersion.ToString() + " :\n");
					UpdateDatabaseToVersion423(lclsProtocol);
					WriteVersion(upDateVersion.ToString(), tblApplication, lclsProtocol);
				}
				upDateVersion = new Version("4.2.4");
				if(Routines.IsOlderVersion(dbVersion, upDateVersion))
				{
					lclsProtocol.WriteLine("Datenbank Update zu Version " + upDateVersion.ToString() + " :\n");
					UpdateDatabaseToVersion424(lclsProtocol);
					WriteVersion(upDateVersion.ToString(), tblApplication, lclsProtocol);
				}
				upDateVersion = new Version("4.2.5");
				if(Routines.IsOlderVersion(dbVersion, upDateVersion))
				{
					lclsProtocol.WriteLine("Datenbank Update zu Version " + upDateVersion.ToString() + " :\n");
					UpdateDatabaseToVersion425(lclsProtocol);
					WriteVersion(upDateVersion.ToString(), tblApplication, lclsProtocol);
				}
				upDateVersion = new Version("4.2.6");
				if(Routines.IsOlderVersion(dbVersion, upDateVersion))
				{
					lclsProtocol.WriteLine("Datenbank Update zu Version " + upDateVersion.ToString() + " :\n");
					UpdateDatabaseToVersion426(lclsProtocol);
					WriteVersion(upDateVersion.ToString(), tblApplication, lclsProtocol);
				}
				upDateVersion = new Version("4.2.7");
				if(Routines.IsOlderVersion(dbVersion, upDateVersion))
				{
					lclsProtocol.WriteLine("Datenbank Update zu Version " + upDateVersion.ToString() + " :\n");
					UpdateDatabaseToVersion427(lclsProtocol);
					WriteVersion(upDateVersion.ToString(), tblApplication, lclsProtocol);
				}
				upDateVersion = new Version("4.2.8");
				if(Routines.IsOlderVersion(dbVersion, upDateVersion))
				{
					lclsProtocol.WriteLine("Datenbank Update zu Version " + upDateVersion.ToString() + " :\n");
					UpdateDatabaseToVersion428(lclsProtocol);
					WriteVersion(upDateVersion.ToString(), tblApplication, lclsProtocol);
				}
				upDateVersion = new Version("4.2.9");
				if(Routines.IsOlderVersion(dbVersion, upDateVersion))
				{
					lclsProtocol.WriteLine("Datenbank Update zu Version " + upDateVersion.ToString() + " :\n");
					UpdateDatabaseToVersion429(lclsProtocol);
					WriteVersion(upDateVersion.ToString(), tblApplication, lclsProtocol);
				}
				// Build 10 again follows Build 9 numerically. Step 4.2.10 runs for any database
				// below it, including 4.2.9.
				upDateVersion = new Version("4.2.10");
				if(Routines.IsOlderVersion(dbVersion, upDateVersion))
				{
					lclsProtocol.WriteLine("Datenbank Update zu Version " + upDateVersion.ToString() + " :\n");
					UpdateDatabaseToVersion4210(lclsProtocol);
					WriteVersion(upDateVersion.ToString(), tblApplication, lclsProtocol);
				}
                // The list continues at 4.2.12, so a database stamped 4.2.10 or 4.2.11 resumes
                // here.
                upDateVersion = new Version("4.2.12");
				if(Routines.IsOlderVersion(dbVersion, upDateVersion))
				{
					lclsProtocol.WriteLine("Datenbank Update zu Version " + upDateVersion.ToString() + " :\n");
					UpdateDatabaseToVersion4212(lclsProtocol);
					WriteVersion(upDateVersion.ToString(), tblApplication, lclsProtocol);
				}
				upDateVersion = new Version("4.2.13");
				if(Routines.IsOlderVersion(dbVersion, upDateVersion))
				{
					lclsProtocol.WriteLine("Datenbank Update zu Version " + upDateVersion.ToString() + " :\n");
					UpdateDatabaseToVersion4213(lclsProtocol);
					WriteVersion(upDateVersion.ToString(), tblApplication, lclsProtocol);
				}
				upDateVersion = new Version("4.2.14");
				if(Routines.IsOlderVersion(dbVersion, upDateVersion))
				{
					lclsProtocol.WriteLine("Datenbank Update zu Version " + upDateVersion.ToString() + " :\n");
					UpdateDatabaseToVersion4214(lclsProtocol);
					WriteVersion(upDateVersion.ToString(), tblApplication, lclsProtocol);
				}
				upDateVersion = new Version("4.2.15");
				if(Routines.IsOlderVersion(dbVersion, upDateVersion))
				{
					lclsProtocol.WriteLine("Datenbank Update zu Version " + upDateVersion.ToString() + " :\n");
					UpdateDatabaseToVersion4215(lclsProtocol);
					WriteVersion(upDateVersion.ToString(), tblApplication, lclsProtocol);
				}
				upDateVersion = new Version("4.2.16");
				if(Routines.IsOlderVersion(dbVersion, upDateVersion))
				{
					lclsProtocol.WriteLine("Datenbank Update zu Version " + upDateVersion.ToString() + " :\n");
					UpdateDatabaseToVersion4216(lclsProtocol);
					WriteVersion(upDateVersion.ToString(), tblApplication, lclsProtocol);
				}
				upDateVersion = new Version("4.2.17");
				if(Routines.IsOlderVersion(dbVersion, upDateVersion))
				{
					lclsProtocol.WriteLine("Datenbank Update zu Version " + upDateVersion.ToString() + " :\n");
					UpdateDatabaseToVersion4217(lclsProtocol);
					WriteVersion(upDateVersion.ToString(), tblApplication, lclsProtocol);
				}
				upDateVersion = new Version("4.2.18");
				if(Routines.IsOlderVersion(dbVersion, upDateVersion))
				{
					lclsProtocol.WriteLine("Datenbank Update zu Version " + upDateVersion.ToString() + " :\n");
					UpdateDatabaseToVersion4218(lclsProtocol);
					WriteVersion(upDateVersion.ToString(), tblApplication, lclsProtocol);
				}
				// The list continues at 4.2.20 after 4.2.18, so a stored 4.2.18 or 4.2.19 runs
				// this step next.
				upDateVersion = new Version("4.2.20");
				if(Routines.IsOlderVersion(dbVersion, upDateVersion))
				{
					lclsProtocol.WriteLine("Datenbank Update zu Version " + upDateVersion.ToString() + " :\n");
					UpdateDatabaseToVersion4220(lclsProtocol);
					WriteVersion(upDateVersion.ToString(), tblApplication, lclsProtocol);
				}
				upDateVersion = new Version("4.2.21");
				if(Routines.IsOlderVersion(dbVersion, upDateVersion))
				{
					lclsProtocol.WriteLine("Datenbank Update zu Version " + upDateVersion.ToString() + " :\n");
					UpdateDatabaseToVersion4221(lclsProtocol);
					WriteVersion(upDateVersion.ToString(), tblApplication, lclsProtocol);
				}
                upDateVersion = new Version("4.2.22");
				if(Routines.IsOlderVersion(dbVersion, upDateVersion))
				{
					lclsProtocol.WriteLine("Datenbank Update zu Version " + upDateVersion.ToString() + " :\n");
					UpdateDatabaseToVersion4222(lclsProtocol);
					WriteVersion(upDateVersion.ToString(), tblApplication, lclsProtocol);
				}
				upDateVersion = new Version("4.2.23");
				if(Routines.IsOlderVersion(dbVersion, upDateVersion))
				{
					lclsProtocol.WriteLine("Datenbank Update zu Version " + upDateVersion.ToString() + " :\n");
					UpdateDatabaseToVersion4223(lclsProtocol);
					WriteVersion(upDateVersion.ToString(), tblApplication, lclsProtocol);
				}
				upDateVersion = new Version("4.2.24");
				if(Routines.IsOlderVersion(dbVersion, upDateVersion))
				{
					lclsProtocol.WriteLine("Datenbank Update zu Version " + upDateVersion.ToString() + " :\n");
					UpdateDatabaseToVersion4224(lclsProtocol);
					WriteVersion(upDateVersion.ToString(), tblApplication, lclsProtocol);
				}
                // 4.3.1 starts a new minor range and is also a licence-prompt threshold. A
                // database anywhere in 4.2.x at or below 4.2.24 reaches this step.
                upDateVersion = new Version("4.3.1");
				if(Routines.IsOlderVersion(dbVersion, upDateVersion))
				{
					lclsProtocol.WriteLine("Datenbank Update zu Version " + upDateVersion.ToString() + " :\n");
					UpdateDatabaseToVersion431(lclsProtocol);
					WriteVersion(upDateVersion.ToString(), tblApplication, lclsProtocol);
				}
				upDateVersion = new Version("4.3.2");
				if(Routines.IsOlderVersion(dbVersion, upDateVersion))
				{
					lclsProtocol.WriteLine("Datenbank Update zu Version " + upDateVersion.ToString() + " :\n");
					UpdateDatabaseToVersion432(lclsProtocol);
					WriteVersion(upDateVersion.ToString(), tblApplication, lclsProtocol);
				}
				upDateVersion = new Version("4.3.3");
				if(Routines.IsOlderVersion(dbVersion, upDateVersion))
				{
					lclsProtocol.WriteLine("Datenbank Update zu Version " + upDateVersion.ToString() + " :\n");
					UpdateDatabaseToVersion433(lclsProtocol);
					WriteVersion(upDateVersion.ToString(), tblApplication, lclsProtocol);
				}
				upDateVersion = new Version("4.3.4");
				if(Routines.IsOlderVersion(dbVersion, upDateVersion))
				{
					lclsProtocol.WriteLine("Datenbank Update zu Version " + upDateVersion.ToString() + " :\n");
					UpdateDatabaseToVersion434(lclsProtocol);
					WriteVersion(upDateVersion.ToString(), tblApplication, lclsProtocol);
				}
				upDateVersion = new Version("4.3.5");
				if(Routines.IsOlderVersion(dbVersion, upDateVersion))
				{
					lclsProtocol.WriteLine("Datenbank Update zu Version " + upDateVersion.ToString() + " :\n");
					UpdateDatabaseToVersion435(lclsProtocol);
					WriteVersion(upDateVersion.ToString(), tblApplication, lclsProtocol);
				}
				upDateVersion = new Version("4.3.6");
				if(Routines.IsOlderVersion(dbVersion, upDateVersion))
				{
					lclsProtocol.WriteLine("Datenbank Update zu Version " + upDateVersion.ToString() + " :\n");
					UpdateDatabaseToVersion436(lclsProtocol);
					WriteVersion(upDateVersion.ToString(), tblApplication, lclsProtocol);
				}
				// The list continues at 4.4.1, so a database at 4.3.6 runs this step next.
				upDateVersion = new Version("4.4.1");
				if(Routines.IsOlderVersion(dbVersion, upDateVersion))
				{
					lclsProtocol.WriteLine("Datenbank Update zu Version " + upDateVersion.ToString() + " :\n");
					UpdateDatabaseToVersion441(lclsProtocol);
					WriteVersion(upDateVersion.ToString(), tblApplication, lclsProtocol);
				}
				upDateVersion = new Version("4.4.2");
				if(Routines.IsOlderVersion(dbVersion, upDateVersion))
				{
					lclsProtocol.WriteLine("Datenbank Update zu Version " + upDateVersion.ToString() + " :\n");
					UpdateDatabaseToVersion442(lclsProtocol);
					WriteVersion(upDateVersion.ToString(), tblApplication, lclsProtocol);
				}
				upDateVersion = new Version("4.4.3");
				if(Routines.IsOlderVersion(dbVersion, upDateVersion))
				{
					lclsProtocol.WriteLine("Datenbank Update zu Version " + upDateVersion.ToString() + " :\n");
					UpdateDatabaseToVersion443(lclsProtocol);
					WriteVersion(upDateVersion.ToString(), tblApplication, lclsProtocol);
				}
                // A stamp-only step: the header and the version are written, but no update method
                // runs.
                upDateVersion = new Version("4.4.4");
				if(Routines.IsOlderVersion(dbVersion, upDateVersion))
				{
					lclsProtocol.WriteLine("Datenbank Update zu Version " + upDateVersion.ToString() + " :\n");
					WriteVersion(upDateVersion.ToString(), tblApplication, lclsProtocol);
				}
				upDateVersion = new Version("4.4.5");
				if(Routines.IsOlderVersion(dbVersion, upDateVersion))
				{
					lclsProtocol.WriteLine("Datenbank Update zu Version " + upDateVersion.ToString() + " :\n");
					UpdateDatabaseToVersion445(lclsProtocol);
					WriteVersion(upDateVersion.ToString(), tblApplication, lclsProtocol);
				}
				upDateVersion = new Version("4.4.6");
				if(Routines.IsOlderVersion(dbVersion, upDateVersion))
				{
					lclsProtocol.WriteLine("Datenbank Update zu Version " + upDateVersion.ToString() + " :\n");
					UpdateDatabaseToVersion446(lclsProtocol);
					WriteVersion(upDateVersion.ToString(), tblApplication, lclsProtocol);
				}
				upDateVersion = new Version("4.4.7");
				if(Routines.IsOlderVersion(dbVersion, upDateVersion))
				{
					lclsProtocol.WriteLine("Datenbank Update zu Version " + upDateVersion.ToString() + " :\n");
					UpdateDatabaseToVersion447(lclsProtocol);
					WriteVersion(upDateVersion.ToString(), tblApplication, lclsProtocol);
				}
				upDateVersion = new Version("4.4.8");
				if(Routines.IsOlderVersion(dbVersion, upDateVersion))
				{
					lclsProtocol.WriteLine("Datenbank Update zu Version " + upDateVersion.ToString() + " :\n");
					UpdateDatabaseToVersion448(lclsProtocol);
					WriteVersion(upDateVersion.ToString(), tblApplication, lclsProtocol);
				}
				upDateVersion = new Version("4.4.9");
				if(Routines.IsOlderVersion(dbVersion, upDateVersion))
				{
					lclsProtocol.WriteLine("Datenbank Update zu Version " + upDateVersion.ToString() + " :\n");
					UpdateDatabaseToVersion449(lclsProtocol);
					WriteVersion(upDateVersion.ToString(), tblApplication, lclsProtocol);
				}
				// 4.4.10 and 4.4.11 sort after 4.4.9 by their numeric Build parts, as at 3.1.10.
				upDateVersion = new Version("4.4.10");
				if(Routines.IsOlderVersion(dbVersion, upDateVersion))
				{
					lclsProtocol.WriteLine("Datenbank Update zu Version " + upDateVersion.ToString() + " :\n");
					UpdateDatabaseToVersion4410(lclsProtocol);
					WriteVersion(upDateVersion.ToString(), tblApplication, lclsProtocol);
				}
				upDateVersion = new Version("4.4.11");
				if(Routines.IsOlderVersion(dbVersion, upDateVersion))
				{
					lclsProtocol.WriteLine("Datenbank Update zu Version " + upDateVersion.ToString() + " :\n");
					UpdateDatabaseToVersion4411(lclsProtocol);
					WriteVersion(upDateVersion.ToString(), tblApplication, lclsProtocol);
				}
				// 5.1.1 is the next threshold in the licence-prompt chain. For example, with a
				// database at 4.4.9, this step and every later one run, because each gate compares
				// against 4.4.9.
				upDateVersion = new Version("5.1.1");
				if(Routines.IsOlderVersion(dbVersion, upDateVersion))
				{
					lclsProtocol.WriteLine("Datenbank Update zu Version " + upDateVersion.ToString() + " :\n");
					UpdateDatabaseToVersion511(lclsProtocol);
					WriteVersion(upDateVersion.ToString(), tblApplication, lclsProtocol);
				}
				upDateVersion = new Version("5.1.2");
				if(Routines.IsOlderVersion(dbVersion, upDateVersion))
				{
					lclsProtocol.WriteLine("Datenbank Update zu Version " + upDateVersion.ToString() + " :\n");
					UpdateDatabaseToVersion512(lclsProtocol);
					WriteVersion(upDateVersion.ToString(), tblApplication, lclsProtocol);
				}
				// A stamp-only step; a database at 5.1.2 gets only this version stamp before 5.1.4
				// applies real updates.
				upDateVersion = new Version("5.1.3");
				if(Routines.IsOlderVersion(dbVersion, upDateVersion))
				{
					lclsProtocol.WriteLine("Datenbank Update zu Version " + upDateVersion.ToString() + " :\n");
					WriteVersion(upDateVersion.ToString(), tblApplication, lclsProtocol);
				}
				upDateVersion = new Version("5.1.4");
				if(Routines.IsOlderVersion(dbVersion, upDateVersion))
				{
					lclsProtocol.WriteLine("Datenbank Update zu Version " + upDateVersion.ToString() + " :\n");
					UpdateDatabaseToVersion514(lclsProtocol);
					WriteVersion(upDateVersion.ToString(), tblApplication, lclsProtocol);
				}
				upDateVersion = new Version("5.1.5");
				if(Routines.IsOlderVersion(dbVersion, upDateVersion))
				{
					lclsProtocol.WriteLine("Datenbank Update zu Version " + upDateVersion.ToString() + " :\n");
					UpdateDatabaseToVersion515(lclsProtocol);
					WriteVersion(upDateVersion.ToString(), tblApplication, lclsProtocol);
				}
				upDateVersion = new Version("5.1.6");
				if(Routines.IsOlderVersion(dbVersion, upDateVersion))
				{
					lclsProtocol.WriteLine("Datenbank Update zu Version " + upDateVersion.ToString() + " :\n");
					UpdateDatabaseToVersion516(lclsProtocol);
					WriteVersion(upDateVersion.ToString(), tblApplication, lclsProtocol);
				}
				upDateVersion = new Version("5.1.7");
				if(Routines.IsOlderVersion(dbVersion, upDateVersion))
				{
					lclsProtocol.WriteLine("Datenbank Update zu Version " + upDateVersion.ToString() + " :\n");
					UpdateDatabaseToVersion517(lclsProtocol);
					WriteVersion(upDateVersion.ToString(), tblApplication, lclsProtocol);
				}
				// A stamp-only step between 5.1.7 and 5.1.9.
				upDateVersion = new Version("5.1.8");
				if(Routines.IsOlderVersion(dbVersion, upDateVersion))
				{
					lclsProtocol.WriteLine("Datenbank Update zu Version " + upDateVersion.ToString() + " :\n");
					WriteVersion(upDateVersion.ToString(), tblApplication, lclsProtocol);
				}
				upDateVersion = new Version("5.1.9");
				if(Routines.IsOlderVersion(dbVersion, upDateVersion))
				{
					lclsProtocol.WriteLine("Datenbank Update zu Version " + upDateVersion.ToString() + " :\n");
					UpdateDatabaseToVersion519(lclsProtocol);
					WriteVersion(upDateVersion.ToString(), tblApplication, lclsProtocol);
				}
				upDateVersion = new Version("5.1.10");
				if(Routines.IsOlderVersion(dbVersion, upDateVersion))
				{
					lclsProtocol.WriteLine("Datenbank Update zu Version " + upDateVersion.ToString() + " :\n");
					UpdateDatabaseToVersion5110(lclsProtocol);
					WriteVersion(upDateVersion.ToString(), tblApplication, lclsProtocol);
				}
				// 5.2.1 is a licence-prompt threshold. A database at 5.1.10 resumes here.
				upDateVersion = new Version("5.2.1");
				if(Routines.IsOlderVersion(dbVersion, upDateVersion))
				{
					lclsProtocol.WriteLine("Datenbank Update zu Version " + upDateVersion.ToString() + " :\n");
					UpdateDatabaseToVersion521(lclsProtocol);
					WriteVersion(upDateVersion.ToString(), tblApplication, lclsProtocol);
				}
				upDateVersion = new Version("5.2.2");
				if(Routines.IsOlderVersion(dbVersion, upDateVersion))
				{
					lclsProtocol.WriteLine("Datenbank Update zu Version " + upDateVersion.ToString() + " :\n");
					UpdateDatabaseToVersion522(lclsProtocol);
					WriteVersion(upDateVersion.ToString(), tblApplication, lclsProtocol);
				}
				upDateVersion = new Version("5.2.3");
				if(Routines.IsOlderVersion(dbVersion, upDateVersion))
				{
					lclsProtocol.WriteLine("Datenbank Update zu Version " + upDateVersion.ToString() + " :\n");
					UpdateDatabaseToVersion523(lclsProtocol);
					WriteVersion(upDateVersion.ToString(), tblApplication, lclsProtocol);
				}
				upDateVersion = new Version("5.2.4");
				if(Routines.IsOlderVersion(dbVersion, upDateVersion))
				{
					lclsProtocol.WriteLine("Datenbank Update zu Version " + upDateVersion.ToString() + " :\n");
					UpdateDatabaseToVersion524(lclsProtocol);
					WriteVersion(upDateVersion.ToString(), tblApplication, lclsProtocol);
				}
				// This step stamps 5.2.5 with no preceding log header and no update method, so the
				// log shows no separate section for it; its stamp follows directly after the 5.2.4
				// section.
				upDateVersion = new Version("5.2.5");
				if(Routines.IsOlderVersion(dbVersion, upDateVersion))
				{
					WriteVersion(upDateVersion.ToString(), tblApplication, lclsProtocol);
				}
				// The list continues at 5.2.7, so a database at 5.2.5 or 5.2.6 runs this step
				// next.
				upDateVersion = new Version("5.2.7");
				if(Routines.IsOlderVersion(dbVersion, upDateVersion))
				{
					lclsProtocol.WriteLine("Datenbank Update zu Version " + upDateVersion.ToString() + " :\n");
					UpdateDatabaseToVersion527(lclsProtocol);
					WriteVersion(upDateVersion.ToString(), tblApplication, lclsProtocol);
				}
				// 6.1.1 is the highest threshold in the licence-prompt chain. This step writes
				// only the stamp, without a header.
				upDateVersion = new Version("6.1.1");
				if(Routines.IsOlderVersion(dbVersion, upDateVersion))
				{
					WriteVersion(upDateVersion.ToString(), tblApplication, lclsProtocol);
				}
				// Steps 6.1.2 to 6.1.4 are the last ones that call update methods; every later
				// step only stamps a version.
				upDateVersion = new Version("6.1.2");
				if(Routines.IsOlderVersion(dbVersion, upDateVersion))
				{
					lclsProtocol.WriteLine("Datenbank Update zu Version " + upDateVersion.ToString() + " :\n");
					UpdateDatabaseToVersion612(lclsProtocol);
					WriteVersion(upDateVersion.ToString(), tblApplication, lclsProtocol);
				}
				upDateVersion = new Version("6.1.3");
				if(Routines.IsOlderVersion(dbVersion, upDateVersion))
				{
					lclsProtocol.WriteLine("Datenbank Update zu Version " + upDateVersion.ToString() + " :\n");
					UpdateDatabaseToVersion613(lclsProtocol);
					WriteVersion(upDateVersion.ToString(), tblApplication, lclsProtocol);
				}
				upDateVersion = new Version("6.1.4");
				if(Routines.IsOlderVersion(dbVersion, upDateVersion))
				{
					lclsProtocol.WriteLine("Datenbank Update zu Version " + upDateVersion.ToString() + " :\n");
					UpdateDatabaseToVersion614(lclsProtocol);
					WriteVersion(upDateVersion.ToString(), tblApplication, lclsProtocol);
				}
				// A stamp-only step that still writes a log header, unlike the steps after it.
				upDateVersion = new Version("6.1.5");
				if(Routines.IsOlderVersion(dbVersion, upDateVersion))
				{
					lclsProtocol.WriteLine("Datenbank Update zu Version " + upDateVersion.ToString() + " :\n");
					WriteVersion(upDateVersion.ToString(), tblApplication, lclsProtocol);
				}
				// Stamps 6.1.7 with no header and no update. A database at 6.1.5 or 6.1.6 is
				// raised here.
				upDateVersion = new Version("6.1.7");
				if (Routines.IsOlderVersion(dbVersion, upDateVersion) && Routines.IsOlderVersion(dbVersion, upDateVersion))
				{
					WriteVersion(upDateVersion.ToString(), tblApplication, lclsProtocol);
				}
				// A stamp-only step without a header.
				upDateVersion = new Version("6.2.1");
				if (Routines.IsOlderVersion(dbVersion, upDateVersion))
				{
					WriteVersion(upDateVersion.ToString(), tblApplication, lclsProtocol);
				}
				// The last step in the list. Any successful run that starts below 6.2.2 ends with
				// 6.2.2 as the last version passed to WriteVersion, whatever the assembly version
				// is. When the program is newer than 6.2.2 and the database is at 6.2.2, the
				// prompt still appears, but no step runs.
				upDateVersion = new Version("6.2.2");
				if (Routines.IsOlderVersion(dbVersion, upDateVersion))
				{
					WriteVersion(upDateVersion.ToString(), tblApplication, lclsProtocol);
				}
				// Disposing here, on the success path, closes the log before returning. The catch
				// block handles the failure path, so the log is disposed exactly once either way.
				lclsProtocol.Dispose();
				// True means every applicable step ran without throwing.
				return true;
			}
			catch(Exception err)
			{
				// A null log means the failure happened before consent, for example while parsing
				// the stored version or showing the prompt, so there is nothing to close.
				if (lclsProtocol != null)
				{
					// Closing the log before offering to open it keeps the file from still being
					// held by this process when the viewer starts.
					lclsProtocol.Dispose();
				}
				// Steps already completed before the exception are not rolled back by this method;
				// their stamps were written when each finished. The dialog shows the log path and
				// the exception message, and a Yes answer opens that same file.
				if(SDMessageBox.Show(new RoutinesWin32.WindowWrapper(handle),"Datenbank Update fehlgeschlagen - Möchten Sie das Protokoll File lesen " + protFile + " ?" + Environment.NewLine + err.Message,mclsAppSettings.AppDisplayName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
				{
					// Hands the log path to Process.Start so the user can read the step headers
					// and see which step was last entered before the failure.
					System.Diagnostics.Process.Start(protFile);
				}
				// Failure returns false, the same value as a refusal, so the caller handles both
				// as an unusable database.
				return false;
			}
		}
	}
}
