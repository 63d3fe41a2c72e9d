/*
 * Runs a stand-alone Windows Forms tool that executes SQL typed in or loaded from a .sql file
 * against the database configured in ZenlaVik.ini, and backs that database up or restores it. Main
 * reads AppPath and ShowConnection from the command line and sets de-DE defaults. InitIniFile then
 * loads the ini, SetUICulture lets the ini override the cultures, and only then is the form
 * created. The constructor calls OpenConnection, which builds the connection string from ini keys,
 * substitutes the decrypted password and opens one connection kept in mconDb for the form's
 * lifetime. The execute, templates, backup and restore handlers all use that connection, mDBType
 * selects the backup and restore behaviour, and the Closed handler closes the connection.
 */
using System;
using System.Data;
using System.IO;
using System.Globalization;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.Skins;
using ZallaFen;
using ZallaFen.DBConnection;
using MySql.Data.MySqlClient;
using Microsoft.Win32;
using System.Diagnostics;

namespace DbTools
{
    /// <summary>
    /// Single form that holds the connection, the ini handler and the settings derived from them;
    /// the handlers read these fields but only OpenConnection sets the connection-related ones.
    /// </summary>
    public class frmDbTools : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Connection created and opened in OpenConnection and shared by every database action on
        /// the form; the Load handler closes the form when it is still null.
        /// </summary>
        IDbConnection mconDb;
        /// <summary>
        /// Connection type that was actually used to open mconDb; the execute button passes it to
        /// SetAdapterTimeout together with the adapter.
        /// </summary>
        SDDBConnection.DBConnectionType mConType;
        IniFileHandler clsIniFileHandler;
        /// <summary>
        /// Starts as Access. OpenConnection changes it to MSSQL when the connection string contains
        /// SQLOLEDB, then to whatever the ini key DatabaseType names. The backup switch and the
        /// restore refusal for MySQL both branch on it.
        /// </summary>
        private DataHandler.SupportedDatabases mDBType = DataHandler.SupportedDatabases.Access;
        /// <summary>
        /// Application folder as passed to the constructor; the MySQL tool lookups append Layout\
        /// to it.
        /// </summary>
        string msAppPath = "";
        /// <summary>
        /// Initial folder for both the backup save dialog and the restore open dialog, read from
        /// Database_BackupPath and empty when that key is missing.
        /// </summary>
        string mBackupPath = "";
        /// <summary>
        /// Decrypted DbPwd value, kept so the MySQL dump still has a password when none can be read
        /// back from the connection.
        /// </summary>
        string msPassword = "";
        /// <summary>
        /// Final connection string with the password already substituted; handed to
        /// frmSQLStatements and parsed for Port during the MySQL backup.
        /// </summary>
        string msConnectionString = "";
        bool mbShowConnectionOnStartUp;
        ExHandler mclsExHandler = new ExHandler();
        /// <summary>
        /// Decrypts the DbPwd ini value in OpenConnection before it replaces the password
        /// placeholders.
        /// </summary>
        SDEncryption clsCrypto = new SDEncryption();

        private System.Windows.Forms.TextBox txtCommand;
        private DevExpress.XtraEditors.SimpleButton btnExecute;
        private System.Windows.Forms.Label lblSqlCommand;
        private System.Windows.Forms.Label lblInfo;
        private DevExpress.LookAndFeel.DefaultLookAndFeel defaultLookAndFeel1;
        private DevExpress.XtraEditors.SimpleButton btnTemplates;
        private DevExpress.XtraEditors.SimpleButton btnBackup;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private DevExpress.XtraEditors.SimpleButton btnScript;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private DevExpress.XtraEditors.TextEdit txtServerName;
        private DevExpress.XtraEditors.LabelControl lblSQLServername;
        private DevExpress.XtraEditors.SimpleButton btnRestore;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="sAppPath"></param>
        /// <param name="bShowConnection"></param>
        /// <param name="clsIniFHandler"></param>
        public frmDbTools(string sAppPath,bool bShowConnection, IniFileHandler clsIniFHandler)
        {            
            // Controls are built outside the try, so the form and its controls exist even when
            // opening the connection fails below.
            InitializeComponent();
            try
            {
                this.msAppPath = sAppPath;
                // The ini handler has to be stored before OpenConnection runs, because every
                // connection setting is read through it.
                this.clsIniFileHandler = clsIniFHandler;
                this.mbShowConnectionOnStartUp = bShowConnection;
                //Aufbau der Verbindung zum Layout Server MSSQL Datenbank
                this.OpenConnection(sAppPath);
                //-------------------------------------------------------
                //Sprache für DevExtreme Controls setzen                              
                DevExpress.XtraEditors.Controls.Localizer.Active = new ZallaFen.SDLocalizer();
                //-------------------------------------------------------
            }
            catch (Exception ex)
            {
                // Errors from opening the connection are shown here instead of reaching Main, and
                // then the form is asked to close.
                this.mclsExHandler.HandleException(ex, ExHandler.enuExHandling.ExShow);
                this.Close();
            }
        }
        /// <summary>
        /// Sprache für App setzen
        /// </summary>
        /// <returns></returns>
        private static void SetUICulture(IniFileHandler clsIniFHandler)
        {
            try
            {
                // Culture and UICulture override the de-DE and de defaults set in Main. A missing
                // or empty key keeps the current value, while a name CultureInfo does not know
                // throws and is rethrown to Main's handler.
                string sCulture = clsIniFHandler.GetValue("Culture", "").ToString();
                if (!string.IsNullOrEmpty(sCulture))
                {
                    Thread.CurrentThread.CurrentCulture = new CultureInfo(sCulture);
                }
                //1UI Culture für XML Lokalisierung setzen
                string sUiCulture = clsIniFHandler.GetValue("UICulture", "").ToString();
                // The UI culture decides which localized resources InitializeComponent applies,
                // and the Load handler compares its name with de to choose the warning text.
                if (!string.IsNullOrEmpty(sUiCulture))
                {
                    Thread.CurrentThread.CurrentUICulture = new CultureInfo(sUiCulture);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Most texts, sizes and positions come from the form's resource file through
        /// ApplyResources, so they follow the current UI culture. This method also wires the button
        /// clicks and the Load, Closed, FormClosing and KeyDown events.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDbTools));
            this.txtCommand = new System.Windows.Forms.TextBox();
            this.btnExecute = new DevExpress.XtraEditors.SimpleButton();
            this.lblSqlCommand = new System.Windows.Forms.Label();
            this.lblInfo = new System.Windows.Forms.Label();
            this.defaultLookAndFeel1 = new DevExpress.LookAndFeel.DefaultLookAndFeel(this.components);
            this.btnTemplates = new DevExpress.XtraEditors.SimpleButton();
            this.btnBackup = new DevExpress.XtraEditors.SimpleButton();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.btnScript = new DevExpress.XtraEditors.SimpleButton();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.txtServerName = new DevExpress.XtraEditors.TextEdit();
            this.lblSQLServername = new DevExpress.XtraEditors.LabelControl();
            this.btnRestore = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.txtServerName.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // txtCommand
            // 
            resources.ApplyResources(this.txtCommand, "txtCommand");
            this.txtCommand.Name = "txtCommand";
            // 
            // btnExecute
            // 
            resources.ApplyResources(this.btnExecute, "btnExecute");
            this.btnExecute.Appearance.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnExecute.Appearance.Options.UseFont = true;
            this.btnExecute.Name = "btnExecute";
            this.btnExecute.Click += new System.EventHandler(this.btnExecute_Click);
            // 
            // lblSqlCommand
            // 
            resources.ApplyResources(this.lblSqlCommand, "lblSqlCommand");
            this.lblSqlCommand.Name = "lblSqlCommand";
            // 
            // lblInfo
            // 
            resources.ApplyResources(this.lblInfo, "lblInfo");
            this.lblInfo.BackColor = System.Drawing.Color.Red;
            this.lblInfo.ForeColor = System.Drawing.Color.White;
            this.lblInfo.Name = "lblInfo";
            // 
            // defaultLookAndFeel1
            // 
            this.defaultLookAndFeel1.LookAndFeel.SkinName = "Black";
            // 
            // btnTemplates
            // 
            resources.ApplyResources(this.btnTemplates, "btnTemplates");
            this.btnTemplates.Name = "btnTemplates";
            this.btnTemplates.Click += new System.EventHandler(this.btnTemplates_Click);
            // 
            // btnBackup
            // 
            resources.ApplyResources(this.btnBackup, "btnBackup");
            this.btnBackup.Name = "btnBackup";
            this.btnBackup.Click += new System.EventHandler(this.btnBackup_Click);
            // 
            // saveFileDialog1
            // 
            resources.ApplyResources(this.saveFileDialog1, "saveFileDialog1");
            // 
            // btnScript
            // 
            resources.ApplyResources(this.btnScript, "btnScript");
            this.btnScript.Name = "btnScript";
            this.btnScript.Click += new System.EventHandler(this.btnScript_Click);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            resources.ApplyResources(this.openFileDialog1, "openFileDialog1");
            // 
            // txtServerName
            // 
            resources.ApplyResources(this.txtServerName, "txtServerName");
            this.txtServerName.Name = "txtServerName";
            this.txtServerName.Properties.AccessibleDescription = resources.GetString("txtServerName.Properties.AccessibleDescription");
            this.txtServerName.Properties.AccessibleName = resources.GetString("txtServerName.Properties.AccessibleName");
            this.txtServerName.Properties.AutoHeight = ((bool)(resources.GetObject("txtServerName.Properties.AutoHeight")));
            this.txtServerName.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("txtServerName.Properties.Mask.AutoComplete")));
            this.txtServerName.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("txtServerName.Properties.Mask.BeepOnError")));
            this.txtServerName.Properties.Mask.EditMask = resources.GetString("txtServerName.Properties.Mask.EditMask");
            this.txtServerName.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("txtServerName.Properties.Mask.IgnoreMaskBlank")));
            this.txtServerName.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("txtServerName.Properties.Mask.MaskType")));
            this.txtServerName.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("txtServerName.Properties.Mask.PlaceHolder")));
            this.txtServerName.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("txtServerName.Properties.Mask.SaveLiteral")));
            this.txtServerName.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("txtServerName.Properties.Mask.ShowPlaceHolders")));
            this.txtServerName.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("txtServerName.Properties.Mask.UseMaskAsDisplayFormat")));
            this.txtServerName.Properties.NullValuePrompt = resources.GetString("txtServerName.Properties.NullValuePrompt");
            this.txtServerName.Properties.ReadOnly = true;
            // 
            // lblSQLServername
            // 
            resources.ApplyResources(this.lblSQLServername, "lblSQLServername");
            this.lblSQLServername.Name = "lblSQLServername";
            // 
            // btnRestore
            // 
            resources.ApplyResources(this.btnRestore, "btnRestore");
            this.btnRestore.Name = "btnRestore";
            this.btnRestore.Click += new System.EventHandler(this.btnRestore_Click);
            // 
            // frmDbTools
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.btnRestore);
            this.Controls.Add(this.lblSQLServername);
            this.Controls.Add(this.txtServerName);
            this.Controls.Add(this.btnScript);
            this.Controls.Add(this.btnBackup);
            this.Controls.Add(this.btnTemplates);
            this.Controls.Add(this.lblInfo);
            this.Controls.Add(this.lblSqlCommand);
            this.Controls.Add(this.btnExecute);
            this.Controls.Add(this.txtCommand);
            this.LookAndFeel.SkinName = "Black";
            this.LookAndFeel.UseDefaultLookAndFeel = false;
            this.Name = "frmDbTools";
            this.Closed += new System.EventHandler(this.frmDbTools1_Closed);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmDbTools_FormClosing);
            this.Load += new System.EventHandler(this.frmDbTools1_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmDbTools_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.txtServerName.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Asks SDDBConnection for the server name of mconDb on every read and gives an empty
        /// string while there is no connection. Load and btnBackup_Click treat an empty name as the
        /// case without a server.
        /// </summary>
        private string SQLServerName
        {
            get
            {
                string sServerName = "";
                if (this.mconDb != null)
                {
                    sServerName = SDDBConnection.GetServerName(this.mconDb);
                }
                return sServerName;
            }
        }
        /// <summary>
        /// Initialisieren der Ini-Datei.
        /// </summary>
        /// <param name="sAppPath"></param>
        /// <param name="clsIniFileHandler"></param>
        /// <returns></returns>
        private static bool InitIniFile(ref string sAppPath, ref IniFileHandler clsIniFileHandler)
        {
            // Returns true when a handler was passed in or ZenlaVik.ini was read. Both parameters
            // are ref, so Main receives the resolved folder and the newly created handler.
            bool bRet = false;
            try
            {
                //AppPath setzen.
                if (string.IsNullOrEmpty(sAppPath))
                {
                    // With no AppPath argument the folder of the executable is used, ending with a
                    // backslash so ZenlaVik.ini can be appended.
                    sAppPath = Application.StartupPath + @"\";
                }
                // A handler that already exists is kept as it is, and the ini file is not checked
                // again.
                if (clsIniFileHandler == null)
                {
                    clsIniFileHandler = new IniFileHandler();
                    // When the ini is missing, the new handler is set back to null before
                    // returning false; Main checks exactly that null to decide whether to start
                    // the form.
                    if (!File.Exists(sAppPath + @"ZenlaVik.ini"))
                    {
                        XtraMessageBox.Show("Ini File wurde nicht gefunden!", "DB Tools", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        clsIniFileHandler = null;
                        return false;
                    }
                    //Ini-Datei lesen. Wir verwenden hier ZenlaVik.ini da hier die Verbindungsdaten zum Layout Server stehen.
                    //SDBADUPDATE.INI enthält nur die Verbindungsdaten zum Updater Server - eignet sich somit nicht zum ansteuern
                    //der Layout Datenbank
                    clsIniFileHandler.Read(sAppPath + @"ZenlaVik.ini", IniFileHandler.enuExHandling.ExThrow);
                    // Read uses ExThrow, so a read error leaves through the catch below instead of
                    // producing a false result.
                    bRet = true;
                }
                else
                {
                    bRet = true;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return bRet;
        }
        /// <summary>
        /// Aufbauen der DB Verbindung.
        /// </summary>
        /// <param name="sAppPath"></param>
        private void OpenConnection(string sAppPath)
        {
			// The one-argument form always starts with the Jet provider; the ACE provider is only
			// reached through the retry in the overload.
			OpenConnection(sAppPath, false);
		}

		/// <summary>
		/// DB Verbindung öffnen.
		/// </summary>
		/// <param name="sAppPath"></param>
		/// <param name="useACE"></param>
		private void OpenConnection(string sAppPath, bool useACE){
			// Settings are resolved in this order: ConnectionType, then DbConnect, then the
			// overrides for an empty string or SQLOLEDB, then DatabaseType, which has the last
			// word on mDBType. For example, an empty DbConnect gives OLE and Access on
			// Datas\ZenlaVik.mdb, a string containing sqloledb gives OLE and MSSQL, and a
			// non-empty DatabaseType replaces either guess.
			try{
				//Verbindungstyp;
				//-> Verbindungsstring aus Ini-Datei holen.
				string sConType = this.clsIniFileHandler.GetValue("ConnectionType", "ConnectionTypeNone").ToString();
				// ConnectionType falls back to ConnectionTypeNone when missing and is parsed
				// case-insensitively. A name that is no member of the enum makes Enum.Parse throw
				// an ArgumentException, which reaches the general catch.
				SDDBConnection.DBConnectionType eConType = new SDDBConnection.DBConnectionType();
				eConType = 
					(SDDBConnection.DBConnectionType) Enum.Parse(typeof(SDDBConnection.DBConnectionType), sConType, true);

				//Datenbankverbindung.
				string sConnect = this.clsIniFileHandler.GetValue("DbConnect", "").ToString();
				//-> Ist kein Verbindungsstring hinterlegt, dann muss die Datenbank Access2000-2007 sein.
				if (String.IsNullOrEmpty(sConnect)){
					// Without DbConnect the type from the ini is replaced by OLE, because the
					// fallback is a file database opened through an OLE DB provider.
					eConType = SDDBConnection.DBConnectionType.ConnectionTypeOle;
					this.mDBType = DataHandler.SupportedDatabases.Access;
					// The Jet string is used on the first call and the ACE string only on the
					// retry. Both append Datas\ZenlaVik.mdb directly to sAppPath, so that path has
					// to end with a backslash.
					if (!useACE) {
						sConnect = @"Provider=Microsoft.Jet.OLEDB.4.0;Persist Security Info=False;User ID=Admin;Data Source=" + sAppPath + @"Datas\ZenlaVik.mdb";
					} else {
						sConnect = @"Provider=Microsoft.ACE.OLEDB.12.0;Persist Security Info=False;User ID=Admin;Data Source=" + sAppPath + @"Datas\ZenlaVik.mdb";
					}
				}
				//-> Ist SQLOLEDB im Verbindungsstring enthalten, dann handelt es sich um
				//   eine MmSQL Datenbank.
				if (sConnect.ToUpper().IndexOf("SQLOLEDB") != -1){
					//SQL Datenbank.
					this.mDBType = DataHandler.SupportedDatabases.MSSQL;
					// The string is upper-cased before the search, so any casing of SQLOLEDB
					// matches; the match also forces the OLE type whatever the ini said.
					eConType = SDDBConnection.DBConnectionType.ConnectionTypeOle;
				}

				string sDbType = this.clsIniFileHandler.GetValue("DatabaseType", "").ToString();
				// Applied after the guesses above, so a non-empty DatabaseType replaces both the
				// Access and the MSSQL setting.
				if (sDbType != ""){
					this.mDBType = SDDBConnection.GetDatabaseFromString(sDbType);
				}

				// An empty value leaves the backup and restore dialogs without a preset folder.
				this.mBackupPath = this.clsIniFileHandler.GetValue("Database_BackupPath", "").ToString();


				//PassWort auslesen und durch ggf. {PWD} im Connectionstring ersetzen.
				string sPWD = this.clsCrypto.Decrypt(this.clsIniFileHandler.GetValue("DbPwd", "").ToString());
				// msPassword is only overwritten by a non-empty decrypted value.
				if (sPWD != ""){
					msPassword = sPWD;
				}
				// Only the {PWD} and {Pwd} spellings are replaced. For example, Password={PWD}
				// with a decrypted x becomes Password=x, and an empty password turns the
				// placeholder into nothing.
				sConnect = sConnect.Replace("{PWD}", sPWD).Replace("{Pwd}", sPWD);
            
				//Im Connection String stehen ggf. noch Platzhalter für den Pwd drin statt des tatsächlichen PWD´s
				//-> Evtl. Platzhalter durch PWD ersetzen.            
				if (this.mbShowConnectionOnStartUp){
					// Shows the final string, including the substituted password, and only when
					// the tool was started with ShowConnection.
					XtraMessageBox.Show(sConnect, "DB Tools");
				}
				//Verbindung mit der Layout Datenbank aufbauen und öffnen.
				this.mconDb = SDDBConnection.GetConnection(sConnect, eConType);
				// The string and type are stored only after Open succeeds, so they describe the
				// connection that is actually open.
				this.mconDb.Open();
				this.msConnectionString = sConnect;
				this.mConType = eConType;                
			}catch (InvalidOperationException exInvOp){
				// On the first InvalidOperationException, with Jet, the whole method runs again
				// with ACE and rereads the ini. A second one, with ACE, goes to the exception
				// handler.
				if (!useACE) {
					this.OpenConnection(sAppPath, true);
				} else {
					this.mclsExHandler.HandleException(exInvOp, ExHandler.enuExHandling.ExThrow);
				}
			}catch (Exception ex){
				// Other errors go to the exception handler in ExThrow mode, unlike the ExShow mode
				// the button handlers use.
				this.mclsExHandler.HandleException(ex, ExHandler.enuExHandling.ExThrow);
			}
		}
        /// <summary>
        /// Windows Forms and the file dialogs need a single-threaded apartment on the UI thread.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            ExHandler clsExH = new ExHandler();
            try
            {
                // AppPath and ShowConnection are read from the arguments by name; the path goes
                // through AddSlashToPath because later code appends file names to it directly.
                string sAppPath = Routines.AddSlashToPath(Routines.ValueFromArgs(args, "AppPath"), true);
                bool bShowCon = DataHandler.CBoolean(Routines.ValueFromArgs(args, "ShowConnection"));
                //Sprache "de-DE" für das Programm setzen. (Tausender Trennzeichen Datum usw. wichtig weil das vorher in *.exe.config gesetzt war.)                
                Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
                // These fixed defaults apply before the ini is read, and SetUICulture may replace
                // them.
                Thread.CurrentThread.CurrentUICulture = new CultureInfo("de");

                IniFileHandler clsIniFileHandler = null;
                // InitIniFile leaves clsIniFileHandler null when ZenlaVik.ini is missing, and then
                // the form is never started.
                if (InitIniFile(ref sAppPath, ref clsIniFileHandler))
                {
                    // Cultures are set before the form is constructed, so its resources are loaded
                    // in the configured UI culture.
                    SetUICulture(clsIniFileHandler);
                }
                if (clsIniFileHandler != null)
                {
                    // Form skins are enabled before the form instance is created.
                    SkinManager.EnableFormSkins();
                    Application.Run(new frmDbTools(sAppPath, bShowCon, clsIniFileHandler));
                }
            }
            catch (Exception ex)
            {
                clsExH.HandleException(ex, ExHandler.enuExHandling.ExThrow);
            }
        }
        /// <summary>
        /// Befehl ausführen.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnExecute_Click(object sender, EventArgs e)
        {
            try
            {
                // An empty command box only shows a hint and returns; nothing is sent to the
                // database.
                if (string.IsNullOrEmpty(this.txtCommand.Text))
                {
                    XtraMessageBox.Show("Bitte geben sie zuerst einen gültigen SQL Befehl ein!", "DB Tools");
                    return;
                }
                // Nothing runs unless DlgStartProcess returns Yes.
                if (mclsExHandler.DlgStartProcess() == DialogResult.Yes)
                {                    
                    // Text that starts with SELECT or SHOW in any casing is treated as a query and
                    // shown in a grid, and everything else runs through ExecuteNonQuery. For
                    // example, " select 1" with a leading blank does not start with SELECT and so
                    // takes the non-query path.
                    if (this.txtCommand.Text.ToUpper().StartsWith("SELECT") || this.txtCommand.Text.ToUpper().StartsWith("SHOW"))
                    {
                        //Select Query.
                        DataSet dsSel = new DataSet("Records");
                        IDataAdapter agGroup = SDDBConnection.GetAdapter(this.mconDb, this.txtCommand.Text);
                        // Queries get 90 seconds through the adapter, while non-queries below get
                        // 600; the stored connection type is passed along with the adapter.
                        SDDBConnection.SetAdapterTimeout(agGroup, 90, this.mConType);
                        agGroup.Fill(dsSel);
                        if (dsSel != null)
                        {
                            // Only the first table is shown, so a batch that returns several
                            // result sets displays just the first one.
                            frmSelectResult.ShowSelectResult(dsSel.Tables[0]);
                        }
                    }
                    else
                    {
                        System.Data.IDbCommand comSqlCommand = this.mconDb.CreateCommand();
                        comSqlCommand.CommandText = this.txtCommand.Text;
                        comSqlCommand.CommandTimeout = 600;
                        // The count is whatever the provider reports; in ADO.NET this is -1 for
                        // statements that affect no rows, such as DDL.
                        int iAffected = comSqlCommand.ExecuteNonQuery();
                        XtraMessageBox.Show(iAffected.ToString() + " Zeilen waren von der Abfrage betroffen ...", "DB Tools");
                    }
                }
            }
            catch (Exception ex)
            {
                this.mclsExHandler.HandleException(ex, ExHandler.enuExHandling.ExShow);
            }
        }
        /// <summary>
        /// Verbindung auf Closed schliesen.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void frmDbTools1_Closed(object sender, EventArgs e)
        {
            // Guarded because the connection may never have been created when opening failed.
            if (this.mconDb != null)
            {
                this.mconDb.Close();
            }
        }
        private void frmDbTools1_Load(object sender, EventArgs e)
        {
            // Only a UI culture named exactly de gets the German warning; de-DE or any other name
            // gets the English one.
            if (System.Threading.Thread.CurrentThread.CurrentUICulture.Name == "de")
            {
                this.lblInfo.Text = "ACHTUNG :\n" +
                                    "Mit diesem Programm können direkte SQL-Befehle zum Ändern der ZenlaVik Datenbank " +
                                    "ausgeführt werden. Sie sollten dieses Programm nur in Absprache mit der Hotline UND NACH EINER " +
                                    "DATENSICHERUNG verwenden !";
            }
            else
            {
                this.lblInfo.Text = "ATTENTION :\n" +
                                    "With this programm you can execute SQL commands directly on the ZenlaVik database. You should use this " +
                                    "programm only after talking to our Hotline AND AFTER A DATABASE BACKUP !";
            }
            //SQL Servername : Hier wird der Name des ZenlaVik Servers (eines ZenlaVik Arbeitsplatzes) angezeigt.
            if (string.IsNullOrEmpty(this.SQLServerName))
            {
                // With an empty server name the server box, its label and the Restore button are
                // hidden, so restore is only offered when SDDBConnection reports a server.
                this.lblSQLServername.Visible = false;
                this.txtServerName.Visible = false;
                this.btnRestore.Visible = false;
            }
            else
            {
                this.txtServerName.Text = this.SQLServerName;
            }

            if (this.mconDb == null)
            {                
                // Closes the form when no connection object exists, since every database action
                // relies on mconDb.
                this.Close();
            }
        }
        /// <summary>
        /// Templates öffnen.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnTemplates_Click(object sender, EventArgs e)
        {
            try
            {
                string sText = "";                
                // Opens the statement templates modally on the same connection and ini handler.
                frmSQLStatements frm = new frmSQLStatements(this.mconDb, false, this.clsIniFileHandler);
                // The connection string is passed through a public field before ShowDialog, so the
                // dialog has it while it is open.
                frm.msConnectionString = this.msConnectionString;
                frm.ShowDialog();
                // SQLStatement is read after the dialog closes but before Dispose, and whatever it
                // holds replaces the command box text.
                sText = frm.SQLStatement;
                frm.Dispose();
                this.txtCommand.Text = sText;
            }
            catch (Exception ex)
            {
                this.mclsExHandler.HandleException(ex, ExHandler.enuExHandling.ExShow);
            }
        }
        /// <summary>
        /// Komplette Datenbank sichern.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnBackup_Click(object sender, EventArgs e)
        {
            try
            {
            	// Access and MSSQL share one branch that decides by server name, and MySQL uses
            	// mysqldump; any other database type has no case and does nothing.
            	switch (this.mDBType) {
            		case DataHandler.SupportedDatabases.Access:
            		case DataHandler.SupportedDatabases.MSSQL:
		                bool bAccess = true;
		                // A non-empty server name switches to a SQL Server BACKUP, so the choice
		                // here follows SQLServerName rather than mDBType.
		                if (this.SQLServerName != "")
		                {
		                    bAccess = false;
		                }
		                //Datenbank Sicherung
		                this.saveFileDialog1.Title = "Backup erstellen";
		                this.saveFileDialog1.InitialDirectory = this.mBackupPath;
		                string sFileNameDefault = "";
		                sFileNameDefault = "ZenlaVik_Backup";
		                if (bAccess)
		                {
		                    // The default name adds today's short date without its dots. Under
		                    // de-DE, 31.12.2024 gives ZenlaVik_Backup31122024.mdb.
		                    this.saveFileDialog1.Filter = "Access (MDB)|*.mdb";
		                    // The default file name adds today's short date with its dots removed,
		                    // so under de-DE 31.12.2024 gives ZenlaVik_Backup31122024.mdb.
		                    this.saveFileDialog1.FileName = sFileNameDefault + DateTime.Today.ToShortDateString().Replace(".", "") + ".mdb";
		                }
		                else
		                {
		                    this.saveFileDialog1.Filter = "SQL-Backup (BAK)|*.bak";
		                    // Same naming rule as for Access, with a .bak extension, for example
		                    // ZenlaVik_Backup31122024.bak.
		                    this.saveFileDialog1.FileName = sFileNameDefault + DateTime.Today.ToShortDateString().Replace(".", "") + ".bak";
		                }
            
		                if (this.saveFileDialog1.ShowDialog() == DialogResult.OK)
		                {
		                    if (this.saveFileDialog1.FileName != "")
		                    {
		                        // Access copies the database file path that SDDBConnection reports
		                        // for the open connection. File.Copy without the overwrite flag
		                        // throws if the target already exists, and the outer handler shows
		                        // that error.
		                        if (bAccess)
		                        {
		                            //Access
		                            System.IO.File.Copy(SDDBConnection.GetAccessPath(this.mconDb), this.saveFileDialog1.FileName);
		                            XtraMessageBox.Show("Access Datenbank wurde gesichert ...", "DB Tools");
		                        }
		                        else
		                        {
		                            //SQL Server Datenbank sichern
		                            string sSQL = "BACKUP DATABASE [" + this.mconDb.Database.Replace("]", "]]") + "] TO " +
		                                          " DISK = N'" + this.saveFileDialog1.FileName.Replace("'", "''") + "' WITH NOFORMAT"+
		                                          ", INIT" +
		                                          ", NAME = N'ZenlaVik-Vollständig Datenbank Sichern'"+
		                                          ", SKIP"+
		                                          ", NOREWIND" +
		                                          ", NOUNLOAD" +
		                                          ", STATS = 10";
		                                          
		                            // The database name has ] doubled inside the brackets, and the
		                            // path has ' doubled inside N'...'. For example, database a]b
		                            // becomes [a]]b] and O'Neil.bak becomes N'O''Neil.bak'. INIT
		                            // overwrites existing backup sets in the file, and SQL Server
		                            // resolves the path on the server machine.
		                            System.Data.IDbCommand comSqlCommand = this.mconDb.CreateCommand();
		                            comSqlCommand.CommandText = sSQL;
		                            // Backups get the same 600-second timeout as non-queries from
		                            // the execute button.
		                            comSqlCommand.CommandTimeout = 600;
		                            comSqlCommand.ExecuteNonQuery();
		                            XtraMessageBox.Show("SQL Datenbank wurde gesichert ...", "DB Tools");
		                        }
		                    }
		                }
		                this.saveFileDialog1.Dispose();
		                break;
		            // Builds a mysqldump command line from the user, password and host of the open
		            // connection plus the port from the stored connection string, then waits for
		            // the dump to finish.
		            case DataHandler.SupportedDatabases.MySQL:
		                //Datenbank Sicherung
		                this.saveFileDialog1.Title = "Backup erstellen";
		                this.saveFileDialog1.InitialDirectory = this.mBackupPath;
		                string sBUFileNameDefault = "";
		                sBUFileNameDefault = "ZenlaVik_Backup";
		                this.saveFileDialog1.Filter = "SQL-Backup (SQL)|*.sql";
		                this.saveFileDialog1.FileName = sBUFileNameDefault + DateTime.Today.ToShortDateString().Replace(".", "") + ".sql";
		                if (this.saveFileDialog1.ShowDialog() == DialogResult.OK && this.saveFileDialog1.FileName != "")
		                {
		                    //MySql
		                    string sUserName = SDDBConnection.GetUserName(this.mconDb);
		                    string sUserPW = SDDBConnection.GetUserPassword(this.mconDb);
		                    string sHost = SDDBConnection.GetHostName(this.mconDb);
		                    // The stored connection string is split on semicolons so that its Port
		                    // value can be read.
		                    ParamString clsParams = new ParamString(this.msConnectionString);
		                    clsParams.ParamDelimiter = ";";
		                    // When no password can be read from the connection, the decrypted ini
		                    // password is used instead.
		                    if (sUserPW == ""){
		                    	sUserPW = msPassword;
		                    }
		                    // An empty result means neither the Layout folder nor the registry
		                    // gave a path.
		                    string sMySqlDumpExe = GetMySQLDumpPath();
		                    if (sMySqlDumpExe != "")
		                    {
		                    	try {
		                        	string sArgs = "";
		                        	string sPort = clsParams.GetValue("Port").ToString();
		                        	using (Process p = new Process())
		                        	{
		                            	p.StartInfo.FileName = sMySqlDumpExe;
		                            	p.StartInfo.UseShellExecute = false;
		                                // Every value goes through QuoteArgument, so spaces,
		                                // quotes and backslashes survive Windows argument parsing.
		                                // The port is added only when the connection string has
		                                // one; otherwise mysqldump uses its default.
		                                sArgs = "--user=" + QuoteArgument(sUserName) + " --password=" + QuoteArgument(sUserPW) + " --host=" + QuoteArgument(sHost);
		                                if (!string.IsNullOrEmpty(sPort))
		                                {
		                                    sArgs += " --port=" + sPort;
		                                }
		                                // --databases makes the dump include CREATE DATABASE and
		                                // USE statements, --routines and --events add stored
		                                // programs and scheduled events, --lock-tables locks the
		                                // tables while dumping, and --result-file writes to the
		                                // chosen file.
		                                sArgs += " --lock-tables --routines --events --databases " + QuoteArgument(this.mconDb.Database) + " --result-file=" + QuoteArgument(this.saveFileDialog1.FileName);
		                            	p.StartInfo.Arguments = sArgs;
		                            	p.StartInfo.RedirectStandardInput = false;
		                            	p.StartInfo.RedirectStandardOutput = false;
		                            	// No console window and no redirected streams. WaitForExit
		                            	// blocks the UI thread until mysqldump ends.
		                            	p.StartInfo.CreateNoWindow = true;
		                            	p.Start();
		                            	p.WaitForExit();
		                            	p.Close();
		                        	}
		                    	}catch (IOException ex){
									// Only IOException is handled here; any other exception from
									// starting the process reaches the outer ExShow handler.
									XtraMessageBox.Show("Backup der MySql Datenbank fehlgeschlagen!"+Environment.NewLine+ex.Message, "DB Tools");
		                    	}	                        
		                        XtraMessageBox.Show("Backup der MySql Datenbank erfolgreich!", "DB Tools");
		                    }
		                    else
		                    {
		                        // The message points to the Layout folder, which is the first
		                        // place GetMySQLDumpPath checks.
		                        XtraMessageBox.Show("MySqldump.exe wurde auf dem lokalen Computer nicht gefunden."+Environment.NewLine+
		                                            "Bitte kopieren Sie die entsprechende Datei in den Layout Ordner und starten das Backup erneut.", "DB Tools");
		                    }
		                }		                
		                break;
		                
		        }

            }
            catch (Exception ex)
            {
                this.mclsExHandler.HandleException(ex, ExHandler.enuExHandling.ExShow);
            }
        }

        /// <summary>
        /// Wert als einzelnes Kommandozeilen-Argument in Anführungszeichen setzen.
        /// </summary>
        /// <param name="sValue"></param>
        /// <returns></returns>
        private static string QuoteArgument(string sValue)
        {
            // Null is treated as an empty string, which yields an empty argument made of two quote
            // characters.
            if (sValue == null)
            {
                sValue = "";
            }
            System.Text.StringBuilder sb = new System.Text.StringBuilder("\"");
            // Follows the Windows command-line rules, where backslashes only have meaning before a
            // quote. They are therefore counted and written out once the next character is known.
            int iBackslashes = 0;
            foreach (char c in sValue)
            {
                if (c == '\\')
                {
                    iBackslashes++;
                    continue;
                }
                if (c == '"')
                {
                    // Before a quote, each pending backslash is doubled and one more escapes the
                    // quote. For example, a\"b becomes "a\\\"b".
                    sb.Append('\\', iBackslashes * 2 + 1);
                }
                else
                {
                    // Before any other character the pending backslashes are copied unchanged, so
                    // C:\dir stays C:\dir.
                    sb.Append('\\', iBackslashes);
                }
                iBackslashes = 0;
                sb.Append(c);
            }
            // Trailing backslashes are doubled so they cannot escape the closing quote. For
            // example, C:\dir\ becomes "C:\dir\\".
            sb.Append('\\', iBackslashes * 2);
            sb.Append('"');
            return sb.ToString();
        }
        
        private String GetMySQLDumpPath(){
        	String sRet = "";
        	try
            {
    			// The first choice is Layout\mysqldump.exe under the application folder; the
    			// registry is only searched when that file does not exist.
    			sRet = ZallaFen.Routines.AddSlashToPath(this.msAppPath,true) + @"Layout\mysqldump.exe";
                if (!File.Exists(sRet))
                {
                    RegistryKey regKeyLocalMachine = Registry.LocalMachine;
                    // The subkeys of the MySQL key under HKLM\Software are scanned, and the last
                    // one, in GetSubKeyNames order, whose name contains MySQL Server wins.
                    RegistryKey rkMySql = regKeyLocalMachine.OpenSubKey("Software\\MySQL AB");
                    if (rkMySql != null)
                    {
                        string[] names = rkMySql.GetSubKeyNames();
                        string sMySQDir = "";
                        for (int i = 0; i < names.Length; i++)
                        {
                            if (names[i].Contains("MySQL Server"))
                            {
                                sMySQDir = names[i];
                            }
                        }
                        if (sMySQDir != "")
                        {
                            RegistryKey rksubMySql = rkMySql.OpenSubKey(sMySQDir);
                            if (rksubMySql == null)
                            {
                                return "";
                            }
							// Appends bin\mysqldump.exe to that server's Location value, and an
							// empty Location leaves an empty result. The registry path is returned
							// without checking that the file exists.
							sRet = DataHandler.CString(rksubMySql.GetValue("Location"));
							if (sRet != "") {
								sRet = ZallaFen.Routines.AddSlashToPath(sRet, true) + @"bin\mysqldump.exe";
							}
                        }
                    }
                }
            }catch (Exception ex){
                // Errors are ignored, so the method returns the value sRet held at the moment of
                // the error.
                this.mclsExHandler.HandleException(ex, ExHandler.enuExHandling.Ignore);
            }
        	return sRet;
       	}
        /// <summary>
        /// Mysql Import Programm Pfad suchen
        /// 
        /// </summary>
        /// <returns></returns>
        private String GetMySQLImporterPath(){
            String sRet = "";
            try
            {
                // Same two-step lookup as GetMySQLDumpPath, first the Layout folder and then the
                // registry, but for mysqlimport.exe.
                sRet = ZallaFen.Routines.AddSlashToPath(this.msAppPath, true) + @"Layout\mysqlimport.exe";
                if (!File.Exists(sRet))
                {
                    RegistryKey regKeyLocalMachine = Registry.LocalMachine;
                    RegistryKey rkMySql = regKeyLocalMachine.OpenSubKey("Software\\MySQL AB");
                    if (rkMySql != null)
                    {
                        string[] names = rkMySql.GetSubKeyNames();
                        string sMySQDir = "";
                        for (int i = 0; i < names.Length; i++)
                        {
                            if (names[i].Contains("MySQL Server"))
                            {
                                sMySQDir = names[i];
                            }
                        }
                        if (sMySQDir != "")
                        {
                            RegistryKey rksubMySql = rkMySql.OpenSubKey(sMySQDir);
                            if (rksubMySql == null)
                            {
                                return "";
                            }
                            sRet = DataHandler.CString(rksubMySql.GetValue("Location"));
                            if (sRet != "")
                            {
                                sRet = Routines.AddSlashToPath(sRet, true) + @"bin\mysqlimport.exe";
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                this.mclsExHandler.HandleException(ex, ExHandler.enuExHandling.Ignore);
            }
            return sRet;
        }

        private String GetMySQLExePath()
        {
        	String sRet = "";
        	try
            {
                // Unlike the two lookups above, there is no Layout folder check. It returns
                // bin\mysql.exe under the Location of the last matching server key, or an empty
                // string.
                RegistryKey regKeyLocalMachine = Registry.LocalMachine;
                RegistryKey rkMySql = regKeyLocalMachine.OpenSubKey("Software\\MySQL AB");
                if (rkMySql != null)
                {
                    string[] names = rkMySql.GetSubKeyNames();
                    string sMySQDir = "";
                    for (int i = 0; i < names.Length; i++)
                    {
                        if (names[i].Contains("MySQL Server"))
                        {
                            sMySQDir = names[i];
                        }
                    }
                    if (sMySQDir != "")
                    {
                        RegistryKey rksubMySql = rkMySql.OpenSubKey(sMySQDir);
                        if (rksubMySql == null)
                        {
                            return "";
                        }
                        sRet = DataHandler.CString(rksubMySql.GetValue("Location"));
                        if (sRet != "")
                        {
                            sRet = Routines.AddSlashToPath(sRet, true) + @"bin\mysql.exe";
                        }
                    }
                }
            }catch (Exception ex){
                this.mclsExHandler.HandleException(ex, ExHandler.enuExHandling.Ignore);
            }
        	return sRet;
       	}
        /// <summary>
        /// Skript Datei öffnen.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnScript_Click(object sender, EventArgs e)
        {
            try
            {
                string sScript = "";                
                this.openFileDialog1.Title = "SQL Skript suchen";
                this.openFileDialog1.Filter = "SQL Skript (*.sql)|*.sql";
                this.openFileDialog1.AddExtension = true;
                this.openFileDialog1.CheckFileExists = true;
                // Clears the placeholder name set in InitializeComponent so the dialog does not
                // open with it.
                this.openFileDialog1.FileName = "";
                if (this.openFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    if (this.openFileDialog1.FileName != "")
                    {
                        System.IO.StreamReader sr = new System.IO.StreamReader(this.openFileDialog1.FileName);
                        // The whole file is read with StreamReader's default UTF-8 decoding, which
                        // honours a byte order mark, and only placed in the command box; nothing
                        // runs until Execute is pressed.
                        sScript = sr.ReadToEnd();
                        this.txtCommand.Text = sScript;
                    }
                }
                this.openFileDialog1.Dispose();
            }
            catch (Exception ex)
            {
                mclsExHandler.HandleException(ex, ExHandler.enuExHandling.ExShow);
            }
        }
        /// <summary>
        /// Backup wiederherstellen.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnRestore_Click(object sender, EventArgs e)
        {
            try
            {
                // Restore is refused while any process named ZenlaVik is running on this PC.
                if (Process.GetProcessesByName("ZenlaVik").Length <= 0)
                {
                    // The same dialog instance is reused with restore-specific settings and a .bak
                    // filter.
                    this.openFileDialog1.Title = "Backup wiederherstellen";
                    this.openFileDialog1.InitialDirectory = this.mBackupPath;
                    this.openFileDialog1.Filter = "SQL Backup (*.bak)|*.bak";
                    this.openFileDialog1.FileName = "";
                    // MySQL is refused before any dialog appears.
                    if (this.mDBType == DataHandler.SupportedDatabases.MySQL)
                    {
                        //Restore der MySQL Datenbank geht hiermit nicht!
                        XtraMessageBox.Show("Restore der MySql Datenbank wird nicht unterstützt!"+Environment.NewLine+
                                            "Bitte verwenden Sie die MySQL Workbench um das Backup wiederherzustellen.", "DB Tools");
                        return;
                    }
                    if (this.openFileDialog1.ShowDialog() == DialogResult.OK) {
                        if (this.openFileDialog1.FileName != "") {
                            // The name is read before switching to master, so it still names the
                            // database that is to be restored.
                            string sDbName = this.mconDb.Database;
                            // ] is doubled so the name stays valid inside the brackets of the
                            // RESTORE and USE statements.
                            string sDbNameQuoted = sDbName.Replace("]", "]]");
                        
                            //Verbindung auf dem master Database öffnen.
                            string sSQL = "USE master";
                            // The connection has to leave the target database first, because SQL
                            // Server cannot restore a database that this connection is still
                            // using.
                            IDbCommand cmCommand = this.mconDb.CreateCommand();
                            cmCommand.CommandText = sSQL;
                            cmCommand.ExecuteNonQuery();
                        
                            try
                            {
                                //Datenbank wiederherstellen.
                                sSQL = "RESTORE DATABASE [" + sDbNameQuoted + " ] FROM DISK = N'" + this.openFileDialog1.FileName.Replace("'", "''") + "'";
                                System.Data.IDbCommand comSqlCommand = this.mconDb.CreateCommand();
                                comSqlCommand.CommandText = sSQL;
                                // The path's single quotes are doubled for the N'...' literal, and
                                // the restore gets the same 600-second timeout as the backup.
                                comSqlCommand.CommandTimeout = 600;
                                comSqlCommand.ExecuteNonQuery();
                            }
                            finally
                            {
                                //Verbindung wieder auf SQL Datenbank stellen.                            
                                sSQL = "USE [" + sDbNameQuoted + "]";
                                // Runs in finally, so even after a failed RESTORE the connection
                                // switches back to the database and later commands on mconDb run
                                // there again.
                                IDbCommand cmCommand2 = this.mconDb.CreateCommand();
                                cmCommand2.CommandText = sSQL;
                                cmCommand2.ExecuteNonQuery();
                            }
                        
                            XtraMessageBox.Show("SQL Datenbank wurde wiederhergestellt ...", "DB Tools");
                        }
                    }
                    // Only reached when the ZenlaVik process check passes.
                    this.openFileDialog1.Dispose();
                }
                else
                {
                    // Shown when at least one process named ZenlaVik is found.
                    XtraMessageBox.Show("Bitte zuerst ZenlaVik beenden!", "DB Tools");
                }
            }
            catch (Exception ex)
            {
                this.mclsExHandler.HandleException(ex, ExHandler.enuExHandling.ExShow);
            }
        }
        /// <summary>
		/// La llave de ESC para salir
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void frmDbTools_KeyDown (object sender, KeyEventArgs e)
		{
			try {
				// Escape is marked handled and a close is requested, which still goes through the
				// FormClosing question and can be cancelled there.
				if (e.KeyCode == Keys.Escape) {
					e.Handled = true;
					this.Close();
				}
			} catch {}
		}
		/// <summary>
		/// Valida que el formulario se cierra correctamente, si le queda un formulario abierto
		/// No le permite cerrar el programa
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void frmDbTools_FormClosing (object sender, FormClosingEventArgs e)
		{
			try {
				// Owned forms are closed first. The msgNo1350 question is only asked when none
				// remain, and any other answer or a remaining owned form cancels the close. Both
				// the Escape key and the window's close button end up here.
				var cierreFormulario = false;
				//Ermöglicht nichts speichern und ZenlaVik trotzdem beenden
				foreach (Form frm in this.OwnedForms)
				{
				    frm.Close();
				}

		        if(this.OwnedForms.Length == 0 && this.mclsExHandler.DlgQuestion(ZallaFen.ExHandler.enuMsgNoPs.msgNo1350, "", "", false) == DialogResult.Yes)
		            cierreFormulario = true;

		        if(!cierreFormulario)
				    e.Cancel = true;
				//-----------------------------------------------------------------------------------
			} catch (Exception ex) {
				// When an error occurs, e.Cancel keeps its default of false unless it was already
				// set, so the form still closes after the error is shown.
				this.mclsExHandler.ShowException(ex);
			}
		}
	
        
    }
}
