/*
 * Startup helpers for the application. Static members check marker files in the application folder
 * (an .ini whose absence means a first start, a .dummy whose presence means a new installation)
 * and read or write the version, path and last user under the current user's Software registry
 * key. The instance members work on the AppSettings object passed to the constructor.
 * CheckTrialDuration compares the stored install date with today. OpenConnection builds a
 * connection string from ini values, opens it and stores the connection and its database and
 * connection types back into AppSettings, retrying once with the ACE driver when the first attempt
 * throws InvalidOperationException.
 */
using System;
using System.Data;
using Microsoft.Win32;
using System.Reflection;
using System.Windows.Forms;
using System.IO;

using ZallaFen;
namespace ZenlaVik
{
    public partial class Welcome
    {
        /// <summary>
        /// Shared settings object set by the constructor; every instance method reads and writes
        /// through it.
        /// </summary>
        AppSettings mclsAppSettings;
        /// <summary>
        /// Decrypts the DbPwd ini value before OpenConnection puts it into the connection string.
        /// </summary>
        ZallaFen.Encryption.SDEncryption clsCrypto = new ZallaFen.Encryption.SDEncryption();

        private string sLegalBase = "Artikel 6 (1) f) DSGVO" + Environment.NewLine + "die Verarbeitung ist zur Wahrung der berechtigten Interessen des Verantwortlichen oder eines Dritten erforderlich.";
        private string sLegalBase2 = "Artikel 6 (1) a) DSGVO" + Environment.NewLine + "die betroffene Person hat ihre Einwilligung zu der Verarbeitung der personenbezogenen Daten gegeben";

        public Welcome(AppSettings clsX)
        {
            mclsAppSettings = clsX;
        }

        /// <summary>
        /// Checks only whether &lt;ProductName&gt;.ini exists in the application folder, not what
        /// it contains.
        /// </summary>
        public static bool IsFirstStartOfProgram
        { get { return (new FileInfo(AppSettings.AppPath + Application.ProductName + ".ini").Exists == false); } }

        /// <summary>
        /// While this marker exists, each CheckTrialDuration call resets the install date to today;
        /// DeleteDummyFile removes it.
        /// </summary>
        public static bool IsNewInstallation
        { get { return (new FileInfo(AppSettings.AppPath + Application.ProductName + ".dummy").Exists); } }

        /// <summary>
        /// Returns an empty string when the application key is missing or any registry access
        /// throws, for example when Software cannot be opened and oKeyUser is null.
        /// </summary>
        public static string GetVersionFromRegistry()
        {
            try
            {
                RegistryKey oKeyUser = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Software");
                RegistryKey oKey = oKeyUser.OpenSubKey(AppSettings.RegistryPath);
                if (oKey == null) { return ""; }
                return DataHandler.CString(oKey.GetValue("Version"));
            }
            catch { return ""; }
        }

        /// <summary>
        /// A missing application key yields ADMIN as the default user, but a registry exception
        /// yields an empty string.
        /// </summary>
        public static string GetLastUser() 
        {
            try
            {
                RegistryKey oKeyUser = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Software");
                RegistryKey oKey = oKeyUser.OpenSubKey(AppSettings.RegistryPath);
                if (oKey == null) { return "ADMIN"; }
                return DataHandler.CString(oKey.GetValue("LastUser"));
            }
            catch { return ""; }                
        }

        /// <summary>
        /// Only demo versions are checked. The trial ends 30 days after Program_DateInstalled, and
        /// the comparison is strictly greater. For example, with an install on day 0, maximumDate
        /// is day 30, so a run on day 30 passes and the first run after it raises the message.
        /// </summary>
        public void CheckTrialDuration()
        {
            // is this software a demo version; only then
            if (mclsAppSettings.IsDemoversion == false) { return; }
            // get current datetime
            DateTime curDT = DataHandler.CDate(DateTime.Now);
            // is this a first installation
            if (IsNewInstallation)
            {
                // A pending .dummy marker restarts the trial from today. The date is stored as a
                // short date string in the current culture and is read back with DataHandler.CDate
                // on the next step.
                mclsAppSettings.IniValues.Program_DateInstalled = curDT.ToShortDateString();
            }
            // date of installation
            DateTime lastDT = DataHandler.CDate(mclsAppSettings.IniValues.Program_DateInstalled);
            // how long can we use the software
            DateTime maximumDate = lastDT.AddDays(30);
            // OK?            
            if (curDT > maximumDate)
            {
                // Raises message 993 through the exception handler, passing the trial length of 30
                // days as a message argument.
                mclsAppSettings.ExHandler.ThrowException(ZallaFen.ExHandler.enuMsgNoPs.enuWinSDExceptionHandlerMsg993,
                    "30", "www.vendor-site.example");
            }
        }

        /// <summary>
        /// Failures such as a locked file or missing rights are ignored, so IsNewInstallation can
        /// stay true afterwards.
        /// </summary>
        public static void DeleteDummyFile()
        {
            try
            {
                FileInfo fiDummy = new FileInfo(AppSettings.AppPath + Application.ProductName + ".dummy");
                if (fiDummy.Exists) { fiDummy.Delete(); }
            }
            catch { /* ignore */}
        }

        /// <summary>
        /// Starts with the Jet driver; the ACE retry happens inside the overload.
        /// </summary>
        public void OpenConnection()
        {
            OpenConnection(false);
        }

        /// <summary>
        ///  Establishes a database connection by one of the following ways:        
        ///    1. Read database connection string and connection type from the ini file
        ///    2. Read database connection string from the ini file, detect MSSQL from the connection string
        ///    3. Use the local mdb file as database source with the Jet or ACE driver
        /// </summary>
        /// <param name="boUseACE">true to use the ACE driver instead of Jet for the local mdb file</param>
        public void OpenConnection(bool boUseACE)
        {
            // is 64bit installed            
            Boolean bIs64BitInstalled = (ZallaFen.RoutinesWin32.OSInfo.Bits == 64);
            try
            {
                // store pathes
                string sPathToDb = AppSettings.AppPath + "Datas\\" + Application.ProductName + ".mdb";
                // if this file does not exists, then we take the original mdb file as default database
                FileInfo fiDB = new FileInfo(sPathToDb);
                // On first use, the working database in the Datas subfolder is seeded from
                // <ProductName>_Original.mdb. If that copy fails, the general Exception handler
                // below leaves Connection null.
                if ((fiDB.Exists == false))
                {
                    File.Copy(AppSettings.AppPath + Application.ProductName + "_Original.mdb", sPathToDb);
                }
                // get database type
                string sConnectionTypeName = mclsAppSettings.IniFileHandler.GetValue("ConnectionType", "ConnectionTypeNone").ToString();
                ZallaFen.DBConnection.SDDBConnection.DBConnectionType connectionType =
                    ZallaFen.DBConnection.SDDBConnection.DBConnectionType.None;
                // Enum.Parse is case-insensitive here. An ini value that names no enum member
                // throws ArgumentException, which the general catch handles.
                connectionType = (ZallaFen.DBConnection.SDDBConnection.DBConnectionType)System.Enum.Parse(
                    typeof(ZallaFen.DBConnection.SDDBConnection.DBConnectionType), sConnectionTypeName, true);
                // get connect string, read from ini file
                string sInIConnectString = mclsAppSettings.IniFileHandler.GetValue("DbConnect", "").ToString();
                // not available, use Access as default
                if (string.IsNullOrEmpty(sInIConnectString))
                {
                    // Without a DbConnect entry, the local mdb is used and the ConnectionType
                    // parsed from the ini is overridden.
                    connectionType = ZallaFen.DBConnection.SDDBConnection.DBConnectionType.AccessOLEDB;                                        
                    mclsAppSettings.mDatabaseType = ZallaFen.DataHandler.SupportedDatabases.MSAccess2000;
                    if (boUseACE == false)
                    {
                        sInIConnectString = "Provider=Microsoft.Jet.OLEDB.4.0;Persist Security Info=False;User ID=Admin;Data Source=" + sPathToDb;                     
                    }
                    else
                    {
                        string sPathToDll = "12.0";
                        // With the ACE driver, the provider becomes Microsoft.ACE.OLEDB.12.0 on
                        // the same local mdb path.
                        sInIConnectString = "Provider=Microsoft.ACE.OLEDB." + sPathToDll + ";Persist Security Info=False;User ID=Admin;Data Source=" + sPathToDb;
                    }
                }
                // MSSQL?
                if (sInIConnectString.ToUpper().IndexOf("SQLOLEDB") != -1)
                {
                    // Any connect string containing SQLOLEDB in any letter case is treated as SQL
                    // Server over the OLE DB connection type, overriding the ini ConnectionType.
                    mclsAppSettings.mDatabaseType = ZallaFen.DataHandler.SupportedDatabases.MsSQL;
                    connectionType = ZallaFen.DBConnection.SDDBConnection.DBConnectionType.AccessOLEDB;
                }
                // test whether driver was indicated
                string sDatabaseType = mclsAppSettings.IniFileHandler.GetValue("DatabaseType", "").ToString();
                // An explicit DatabaseType ini value replaces the type inferred above, because it
                // is applied last.
                if (string.IsNullOrEmpty(sDatabaseType) == false)
                {
                    mclsAppSettings.mDatabaseType = ZallaFen.DBConnection.SDDBConnection.GetDatabaseFromString(sDatabaseType);
                }
                // decrypt pwd
                string DbPwd = clsCrypto.Decrypt(mclsAppSettings.IniFileHandler.GetValue("DbPwd", "").ToString());
                // Test auf Netzwerklizenz
                if (mclsAppSettings.mDatabaseType == ZallaFen.DataHandler.SupportedDatabases.MSAccess2000 && mclsAppSettings.NoOfNetworkLicenes > 1)
                {
                    // Applies only to Access with more than one network licence. This share mode
                    // lets several users open the mdb at the same time.
                    sInIConnectString += ";Mode=Share Deny None";
                }
                // set password from Ini File
                sInIConnectString = sInIConnectString.Replace("{PWD}", DbPwd).Replace("{Pwd}", DbPwd);
                if (mclsAppSettings.mDatabaseType == ZallaFen.DataHandler.SupportedDatabases.MySQL)
                {                    
                    // These connector options let MySQL zero dates be read instead of failing to
                    // convert to DateTime.
                    sInIConnectString += ";Allow Zero Datetime=true;Convert Zero Datetime=true;";
                }
                // Connection is assigned before EnsureOpen runs. If opening throws
                // InvalidOperationException, the first catch handles it and does not reset
                // Connection.
                mclsAppSettings.Connection = ZallaFen.DBConnection.SDDBConnection.GetConnection(
                    sInIConnectString, connectionType);
                // Connection auf alle Fälle öffnen
                ZallaFen.DBConnection.SDDBConnection.EnsureOpen(mclsAppSettings.Connection);
                // set connecion type in the app class
                mclsAppSettings.mConnectionType = connectionType;
            }
            catch (System.InvalidOperationException)
            {
                // invalid operation e.g. access is not installed 
                if (boUseACE == false)
                {
                    // Retries once with ACE. The nested call has its own handlers, so a second
                    // InvalidOperationException ends in the message branch instead of recursing
                    // again.
                    OpenConnection(true);
                }
                else
                {
                    // finally, if both attempts failed, then display a message
                    string sMessageToUse = "Datenbank kann nicht geöffnet werden!";
                    // The 64-bit driver hint, together with opening a download page in the
                    // browser, appears only when the local Access database type was chosen.
                    if (bIs64BitInstalled == true && mclsAppSettings.mDatabaseType == ZallaFen.DataHandler.SupportedDatabases.MSAccess2000)
                    {
                        sMessageToUse = "Access " + sMessageToUse + Environment.NewLine;
                        sMessageToUse += "Installieren Sie bitte den ACE Treiber für 64 Bit Systeme.";
                        System.Diagnostics.Process.Start("http://www.microsoft.com/downloads/details.aspx?FamilyID=C06B8369-60DD-4B64-A44B-84B371EDE16D&displayLang=de");                                                
                    }
                    mclsAppSettings.DisplayMessage(sMessageToUse);
                }
            }
            catch (Exception Exc)
            {
                // Any other failure, such as a missing original mdb, a bad ConnectionType, or a
                // decryption or open error, leaves Connection null before the error is logged and
                // displayed.
                mclsAppSettings.Connection = null;
                mclsAppSettings.ExHandler.HandleException(Exc, ZallaFen.ExHandler.enuExHandling.LogAndDisplay);
            }
        }

        public static void StoreVersionInRegistry()
        {
            try
            {
                RegistryKey oKeyUser = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Software", true); // writable key
                // GetValue looks for a value of that name, not a subkey, so this is null even when
                // the subkey exists. CreateSubKey then opens the existing key rather than failing.
                if ((oKeyUser.GetValue(AppSettings.RegistryPath) == null)) { oKeyUser.CreateSubKey(AppSettings.RegistryPath); }
                RegistryKey oKey = oKeyUser.OpenSubKey(AppSettings.RegistryPath, true);
                // Version ermitteln
                Version oVersion = Assembly.GetExecutingAssembly().GetName().Version;
                string oVersionForRegistry = oVersion.Major.ToString() + "." + oVersion.Minor.ToString() + "." + oVersion.Build.ToString();
                // testen, ob sich was geändert hat, nur dann schreiben
                if (DataHandler.CString(oKey.GetValue("Version")) != oVersionForRegistry)
                {
                    // The value is written only when the stored string differs, which avoids a
                    // registry write on every start.
                    oKey.SetValue("Version", oVersionForRegistry);                    
                }
            }
            catch { /* ignore */}
        }

        /// <summary>
        /// Follows the same pattern as StoreVersionInRegistry, keeping AppPath equal to the folder
        /// the program runs from.
        /// </summary>
        public static void StoreApplicationPathInRegistry()
        {
            try
            {
                RegistryKey oKeyUser = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Software", true); // writable key
                if ((oKeyUser.GetValue(AppSettings.RegistryPath) == null)) { oKeyUser.CreateSubKey(AppSettings.RegistryPath); }
                RegistryKey oKey = oKeyUser.OpenSubKey(AppSettings.RegistryPath, true);                
                // testen, ob sich was geändert hat, nur dann schreiben
                if (DataHandler.CString(oKey.GetValue("AppPath")) != AppSettings.AppPath)
                {
                    oKey.SetValue("AppPath", AppSettings.AppPath);
                }
            }
            catch { /* ignore */}
        }

        /// <summary>
        /// Sets MaxLocksPerFile to 500000 in HKLM for Jet or ACE, depending on whether the open
        /// connection uses the ACE provider. It returns true only when a value was written. Writing
        /// HKLM needs administrator rights, and any exception, including a null Connection, returns
        /// false.
        /// </summary>
        private bool StoreAccessMaxLocksInRegistry()
        {
            bool boReturn = false;
            try
            {
                if (mclsAppSettings.Connection.ConnectionString.Contains("Microsoft.ACE.OLEDB") == false)
                {
                    RegistryKey regkeyMachine = Microsoft.Win32.Registry.LocalMachine;
                    RegistryKey regkeyEngines = regkeyMachine.OpenSubKey(
                        "SOFTWARE\\Microsoft\\Jet\\4.0\\Engines\\Jet 4.0", true);
                    if (regkeyEngines == null)
                    {
                        return false;
                    }
                    regkeyEngines.SetValue(
                        name: "MaxLocksPerFile",
                        value: 500000,
                      valueKind: Microsoft.Win32.RegistryValueKind.DWord);
                    boReturn = true;
                }
                else
                {
                    RegistryKey regkeyMachine = Microsoft.Win32.Registry.LocalMachine;
                    RegistryKey regKeyOffice = regkeyMachine.OpenSubKey(
                        "SOFTWARE\\Microsoft\\Office", true);
                    if (regKeyOffice == null)
                    {
                        return false;
                    }
                    RegistryKey regKeyOfficeVersion = null;
                    // Probes Office versions 16.0, 15.0, 14.0 and 13.0 in that order and stops at
                    // the first one present, so the highest installed version is configured.
                    for (int i = 16; i > 12; i--)
                    {
                        regKeyOfficeVersion = regKeyOffice.OpenSubKey(i.ToString() + ".0");
                        if (regKeyOfficeVersion != null)
                        {
                            break;
                        }
                    }
                    if (regKeyOfficeVersion != null)
                    {
                        regKeyOffice = regKeyOfficeVersion.OpenSubKey(
                            "Access Connectivity Engine\\Engines\\ACE", true);
                        if (regKeyOffice == null)
                        {
                            return false;
                        }
                        regKeyOffice.SetValue(
                            name: "MaxLocksPerFile",
                            value: 500000,
                          valueKind: Microsoft.Win32.RegistryValueKind.DWord);
                        boReturn = true;
                    }
                }
            }
            catch { return false; }
            return boReturn;
        }

        /// <summary>
        /// Stores ADMIN for administrators and the user's shortcut otherwise; GetLastUser reads it
        /// on a later start. Company is written on every call, while LastUser is written only when
        /// it changes.
        /// </summary>
        public void StoreLastUser()
        {
            try
            {
                RegistryKey oKeyUser = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Software", true); // writable key
                if ((oKeyUser.GetValue(AppSettings.RegistryPath) == null)) { oKeyUser.CreateSubKey(AppSettings.RegistryPath); }
                RegistryKey oKey = oKeyUser.OpenSubKey(AppSettings.RegistryPath, true);
                // welcher Benutzer
                string lastUser = "ADMIN";
                if (!mclsAppSettings.UserIsAdmin)
                {
                    lastUser = mclsAppSettings.UserShortcut;
                }
                if (DataHandler.CString(oKey.GetValue("LastUser")) != lastUser)
                {
                    oKey.SetValue("LastUser", lastUser);
                }
                oKey.SetValue("Company", mclsAppSettings.IdCompany.ToString());
            }
            catch { /* ignore */}
        }
    }
}
