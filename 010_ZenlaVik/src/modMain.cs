/*
 * Starts the application. It takes the application path from the command-line arguments, or from
 * the executable's folder, and stores it with the derived paths in static AppSettings. It then
 * registers the global exception handlers. While a splash screen shows progress, it loads the ini
 * and screen-layout files, sets cultures and registers skins. When started with an AppPath
 * argument, it compares build timestamps with ZenlaVik.exe in that path and may launch an updater
 * and end Main. Finally it opens the database connection, shows frmWelcome and runs frmMain only
 * if that dialog was confirmed. Exceptions from any stage reach ShowMainException.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Threading;
using System.Reflection;
using System.Globalization;
using System.Data.OleDb;
using System.ServiceProcess;
using System.IO;
using System.Diagnostics;
using System.Security.Principal;
using DevExpress.LookAndFeel;
using DevExpress.Skins;
using DevExpress.UserSkins;
using System.Runtime.ExceptionServices;
using ZallaFen;
using ZenlaVik;
using ZenlaVik.Tables;
using DevExpress.XtraBars;
using DevExpress.Utils;
using DevExpress.XtraGrid;
using DevExpress.XtraLayout;
using DevExpress.XtraEditors;
using DevExpress.XtraCharts;

namespace ZenlaVik
{
    public class modMain
    {
        /// <summary>
        /// Re-entrancy guard: it is set while the first-chance handler runs, so an exception thrown
        /// inside the handler does not re-enter it.
        /// </summary>
        private static bool _insideFirstChanceExceptionHandler;

        [STAThread]
        private static void Main(string[] args)
        {
	        string appPath;
	            
	        try
	        {
		        #region "Configure settings"

		        var calledAsExtfile = false;
		        appPath = Routines.ValueFromArgs(args, "AppPath");
		        // An empty AppPath argument means a plain start from the executable; any value
		        // marks the start as external, which later enables the update check.
		        if (appPath.Length == 0)
		        {
			        //Startet aus der EXE
			        appPath = Application.StartupPath;
		        }
		        else
		        {
			        //Startet aus der ZenlaVikAddInStart.dll 
			        calledAsExtfile = true;
		        }

		        // Subfolders are appended directly to this string, so it must end with a path
		        // separator.
		        appPath = Routines.AddSlashToPath(appPath, true);
		        AppSettings.AppPath = appPath;
		        AppSettings.RegistryPath = "SD Win";
		        AppSettings.TemplatesPath = appPath + @"Templates\";
                
		        AppSettings.FieldsPath = AppSettings.TemplatesPath + @"Fields\";
		        AppSettings.StartForm = Routines.ValueFromArgs(args, "StartForm");
		        AppSettings.MainFormCustomSize = DataHandler.CBoolean(Routines.ValueFromArgs(args, "MainFormCustomSize"));
		        AppSettings.HighDPISettings = DataHandler.CBoolean(Routines.ValueFromArgs(args, "HighDPI"));

		        // DPI awareness is requested only when the HighDPI argument is true and the OS
		        // major version is at least 6. It must happen before any window, including the
		        // splash, is created.
		        if (AppSettings.HighDPISettings)
		        {
					if(Environment.OSVersion.Version.Major >= 6) //Win7 oder Neuer
						RoutinesWin32.SetProcessDPIAware();
		        }
				
				#endregion
				Application.EnableVisualStyles();
		        Application.SetCompatibleTextRenderingDefault(false);
		        // CatchException sends UI-thread exceptions to ThreadException, while
		        // UnhandledException covers other threads; both end in ShowMainException.
		        // First-chance exceptions are only logged.
		        System.Windows.Forms.Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
		        System.Windows.Forms.Application.ThreadException += Application_ThreadException;
		        AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;
		        AppDomain.CurrentDomain.FirstChanceException += CurrentDomain_FirstChanceException;

                #region "Splashscreen"

                SDSplashScreen.ShowSplashScreen();
		        // Lets the splash screen paint before the blocking setup steps below.
		        Application.DoEvents();
		        #region "Globaleinstellungen laden"
		        SDSplashScreen.SetStatus("Lade globale Einstellungen");
		        AppSettings clsAppSettings = new AppSettings();
		        #endregion
		        #region "Kompatible MDAC pruefen"
		        SDSplashScreen.SetStatus("Überprüfe MDAC Version");
		        RoutinesWin32.CheckMDACVersion(new Version(2, 80, 0));
		        #endregion
		        #region "ZenlaVik.ini Datei"
		        SDSplashScreen.SetStatus("Lese ZenlaVik.ini Datei");
		        // The ini file is named after the product and sits in the application folder. Its
		        // font values become the DevExpress defaults, so this must run before any form is
		        // built.
		        clsAppSettings.IniFileHandler.Read(AppSettings.AppPath + Application.ProductName + ".ini");

		        //Defaultwerte für DevExpress Applikation laden
		        GlobalSettings.WinFormsDefaultFontName = clsAppSettings.IniValues.AppFontName;
		        GlobalSettings.WinFormsDefaultFontSize = clsAppSettings.IniValues.AppFontSize;
		        DevExpress.Utils.AppearanceObject.DefaultFont = GlobalSettings.WinFormsDefaultFont;
		        BarAndDockingController.Default.AppearancesBar.ItemsFont = DevExpress.Utils.AppearanceObject.DefaultFont;
		        
		        #endregion
		        #region "Layout Datei"
		        SDSplashScreen.SetStatus("Lese Screen.ini Datei");
		        var screenFile = AppSettings.AppPath + @"Layout\Screen.ini";
		        // Looks for Screen.ini in the Layout subfolder first, then in the application
		        // folder. If neither exists, the Layout path is still passed to Read.
		        if(File.Exists(screenFile))
					clsAppSettings.ScreenFileHandler.Read(screenFile);
		        else if(File.Exists(AppSettings.AppPath + "Screen.ini"))
					clsAppSettings.ScreenFileHandler.Read(AppSettings.AppPath + "Screen.ini");
		        else
			        clsAppSettings.ScreenFileHandler.Read(screenFile);
		        #endregion

		        var currentCulture = RoutinesWin32.CurrentWindowsCulture;
	            // Swiss German keeps its own formatting culture; every other culture gets de-DE
	            // formatting. The UI culture is de-DE in both cases.
	            if (currentCulture.Name == "de-CH")
	            {
	                Thread.CurrentThread.CurrentCulture = currentCulture;
	                Thread.CurrentThread.CurrentUICulture = new CultureInfo("de-DE");
	            }
	            else
	            {
	                Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
	                Thread.CurrentThread.CurrentUICulture = new CultureInfo("de-DE");
                }
                // Skins are enabled and registered before any skinned form or message box is
                // created.
                DevExpress.Skins.SkinManager.EnableFormSkins();
                DevExpress.UserSkins.OfficeSkins.Register();
		        DevExpress.UserSkins.BonusSkins.Register();
                DevExpress.Skins.SkinManager.Default.RegisterAssembly(typeof(DevExpress.UserSkins.ZenlaVikSkins).Assembly);
                #endregion
                #region "Startparameter auswerten"
                clsAppSettings.mbRunsInIde = DataHandler.CBoolean(Routines.ValueFromArgs(args, "IDE"));

		        // The company id is fixed to 1 here; the cash-closing dialog later stores this
		        // value with each record.
		        clsAppSettings.IdCompany = 1;
				#endregion
				#region "Update Check"
		        if (calledAsExtfile)
		        {
			        SDSplashScreen.SetStatus("Prüfe auf Update");
			        var executingPath = Assembly.GetExecutingAssembly().Location;
			        var newUpdatePath = Routines.AddSlashToPath(appPath, true) + @"ZenlaVik.exe";

			        // Linker timestamps of the running assembly and of ZenlaVik.exe in the
			        // application path are converted to integers. The update offer appears only
			        // when the one in the application path is strictly newer.
			        var newUpdateDate = AssemblyHelper.GetLinkerTimestamp(newUpdatePath);
			        var executingDate =AssemblyHelper.GetLinkerTimestamp(executingPath);

                    var newUpdateInt = DateTimeUtilities.ConvertToInt(newUpdateDate);
                    var executingInt = DateTimeUtilities.ConvertToInt(executingDate);

			        if (newUpdateInt > executingInt)
			        {
				        var msg = "";
				        var executingArch = AssemblyHelper.GetProcessorArchitecture(executingPath);
				        var newArch = AssemblyHelper.GetProcessorArchitecture(newUpdatePath);
			         
                        if (AssemblyHelper.IsSameArchitectureType(executingArch, newArch))
				        {
					        SDSplashScreen.SetStatus("Starte Update");
							var fullPath = Routines.AddSlashToPath(appPath, true) + "ZenlaVikClientUpdater.exe";
					        // If the client updater file is missing, no prompt appears and startup
					        // continues normally.
					        if(File.Exists(fullPath))
					        {
						        msg = "Update verfügbar !" + Environment.NewLine + "Wollen Sie das Update durchführen ?";

						        using (var luf = new UserLookAndFeel(null))
						        {
							        //Msgbox-Skin Laden
							        luf.SetSkinStyle("Money Twins");
							        if (SDMessageBox.Show(luf, msg, "ZenlaVik Client Update", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
							        {
								        var info1 = new FileInfo(executingPath);
								        var info2 = new FileInfo(newUpdatePath);

								        //PassArgumente aufbauen
								        var passArgs = "";
								        // Rebuilds a space-separated command line from the
								        // received arguments; it is encrypted and handed to the
								        // updater as the arguments for restarting this executable.
								        for (int iLoop = 0; iLoop <= args.Length - 1; iLoop++)
								        {
									        passArgs += args[iLoop];
									        if (iLoop < args.Length)
										        passArgs += " ";
								        }

								        var processArgs = RoutinesWin32.PrepareStartArgs(new List<string>(){"ClientPath=" + info1.DirectoryName.AddDoubleQuotes(), "ServerPath=" + info2.DirectoryName.AddDoubleQuotes(), "Exe2Start=" + executingPath.AddDoubleQuotes(), "ExeStartArgs=" + clsAppSettings.CryptoLib.Encrypt(passArgs)});

								        // After the updater is launched, Main returns, so no
								        // connection is opened and no main form is shown.
								        RoutinesWin32.ExecProgram(fullPath, processArgs, false);
								        SDSplashScreen.CloseForm();
								        return;
							        }
						        }
					        }
				        }
				        else
				        {
					        // When the architectures differ, the separate ZenlaVikUpdater.exe can
					        // be started with UpdateArgs instead. Answering No continues the
					        // normal startup.
					        msg = "Am Server ist eine neuere Version installiert, wie lokal ?" + Environment.NewLine + "Da Sie aber eine andere Version (" + executingArch.ToString() + ") installiert haben, muss das Update manuell eingespielt werden.";

					        msg += Environment.NewLine + Environment.NewLine + "Wollen Sie das Update herunterladen ?";

					        using (var luf = new UserLookAndFeel(null))
					        {
						        //Msgbox-Skin Laden
						        luf.SetSkinStyle("Money Twins");
						        if (SDMessageBox.Show(luf, msg, "ZenlaVik Client Update", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
						        {
							        RoutinesWin32.ExecProgram(AppSettings.AppPath + "ZenlaVikUpdater.exe", clsAppSettings.UpdateArgs, false);
							        SDSplashScreen.CloseForm();
							        return;
						        }
					        }
				        }
			        }

		        }
		        #endregion
		        #region "SQL Pfad laden/ändern"
		        SDSplashScreen.SetStatus("Initialisiere Datenbank");
		        var clsWelcome = new Welcome(clsAppSettings);

		        // A connection is opened only if none exists yet.
		        if (clsAppSettings.Connection == null)
			        clsWelcome.OpenConnection();

		        #endregion
		        SDSplashScreen.CloseForm();
		        #region "Setup Version prüfen"
		        // Startup continues only when SetupVersion returns true; otherwise Main ends
		        // without showing a form.
		        if(clsAppSettings.SetupVersion())
		        {
			        var passForm = new frmWelcome(clsAppSettings){TopMost = true};
                    passForm.ShowDialog();
			        // The result is read before Dispose so the dialog can be released first.
			        var okPressed = passForm.mbOk;
			        passForm.Dispose();

			        if(okPressed)
                    {
                        // Binding redirects for Newtonsoft.Json are set up before the main form
                        // loads.
                        BindingRedirectsHelper.Initialize(new List<string>() { "Newtonsoft.Json.dll" });

                        if (clsAppSettings.IniValues.Programm_HighPriority)
				        {
					        using (var p = Process.GetCurrentProcess())
					        {
						        p.PriorityClass = ProcessPriorityClass.High;
					        }
				        }

				        // Blocks until the main form closes, which ends the application.
				        Application.Run(new frmMain(clsAppSettings));
			        }
			        else
			        {
				        // Cancelling the welcome dialog closes the connection and lets Main end.
				        clsAppSettings.CloseConnection();
			        }
		        }
		        #endregion
	        }
	        catch (Exception ex)
	        {
                ShowMainException(ex);

	        }
        }

        private static void CurrentDomain_FirstChanceException(object sender, FirstChanceExceptionEventArgs e)
        {
			if (_insideFirstChanceExceptionHandler)
				return;

			_insideFirstChanceExceptionHandler = true;

	        try
	        {

				// Only these exact types are logged, not subclasses; all other first-chance
				// exceptions are ignored.
				if (e.Exception.GetType() == typeof(ItemNotNotFoundException))
					Console.WriteLine("ItemNotNotFoundException: " + e.Exception.Message);

				if (e.Exception.GetType() == typeof(AccessViolationException))
					Console.WriteLine("AccessViolationException: " + e.Exception.Message);
			}

			catch 
	        {
		        // ignore
            }
            finally
            {
	            _insideFirstChanceExceptionHandler = false;
            }
        }

        private static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            ShowMainException( e.Exception);
        }

        private static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs args)
        {
            var exc = (Exception)args.ExceptionObject;
            ShowMainException( exc);

        }

        /// <summary>
        /// Shows the message in a skinned message box. If that itself throws, a plain Windows
        /// message box shows the same text.
        /// </summary>
        private static void ShowMainException( Exception ex)
        {
	        try
	        {
		        using (var luf = new UserLookAndFeel(null))
		        {
			        //Msgbox-Skin Laden
			        luf.SetSkinStyle("Money Twins");
			        SDMessageBox.Show(luf, ex.Message.ToString(), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
		        }
	        }
            catch (Exception)
            {
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error); 
            }
        }

    }
}
