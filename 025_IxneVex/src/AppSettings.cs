/*
 * Keeps shared settings and services for the WinForms client: a database connection opened from an
 * ini file, a resource-based text translator, image lists and an icon, and a standard grid context
 * menu with its click handling. OpenConnection has to run first, because it creates the ini
 * handler that IniHandler exposes and that the text export reads, and it sets DatabaseConnection
 * and DatabaseType. Translate looks text up in an embedded resource table, and TranslateSDCombiBox
 * walks a control tree to apply it to combo-box column captions. ContextMenue builds a menu whose
 * item Names are the keys HandleGridToolStripMenuItem_Click switches on. ToolStripMenuItem_Click
 * finds the grid the menu was opened on, falling back to the control stored by SetMenuSource or by
 * the Opening handler.
 */
using System.Data;
using System.IO;
using System.Windows.Forms;
using System.Text;

using DevExpress.XtraGrid;
using DevExpress.XtraPrinting;

namespace IxneVex
{
    using System;
    using System.Drawing;
    using ZallaFen;

    public class AppSettings
    {
        /// <summary>
        /// Stays MSAccess until OpenConnection finds a SQLOLEDB connection string or a DatabaseType
        /// entry in the ini file.
        /// </summary>
        ZallaFen.DataHandler.SupportedDatabases mDBType = ZallaFen.DataHandler.SupportedDatabases.MSAccess;
        ZallaFen.ExHandler mclsExHandler = new ZallaFen.ExHandler();
        /// <summary>
        /// Decrypts the DbPwd ini value in OpenConnection before it is put into the connection
        /// string.
        /// </summary>
        ZallaFen.SDEncryption clsCrypto = new ZallaFen.SDEncryption();
        string msAppPath = "";
        string msPassword = "";
        string msConnectionString = "";

        /// <summary>
        /// Null until OpenConnection gets past the ini file check and builds a connection;
        /// CloseConnection closes it but leaves the reference in place.
        /// </summary>
        private System.Data.IDbConnection mconDb = null;
        private ZallaFen.DBConnection.SDDBConnection.DBConnectionType mConType;
        private ZallaFen.IniFileHandler clsIniFileHandler = null;
        private System.Resources.ResourceManager mDictionary = null;
        /// <summary>
        /// Fallback grid source for menu clicks, used when the ContextMenuStrip has no
        /// SourceControl of its own.
        /// </summary>
        System.Windows.Forms.Control menuSource = null;
        System.Windows.Forms.ImageList mImageList;
        System.Windows.Forms.ImageList mImageListBig;
        System.Drawing.Icon mAppIcon;

        /// <summary>
        /// Null before OpenConnection succeeds, so callers have to check it before use.
        /// </summary>
        public System.Data.IDbConnection DatabaseConnection { get { return mconDb; } }

        public System.Drawing.Icon AppIcon
        {
            get
            {
                return mAppIcon;
            }
            set
            {
                mAppIcon = value;
            }
        }

        public System.Windows.Forms.ImageList AppImages
        {
            get
            {
                return mImageList;
            }
            set
            {
                mImageList = value;
            }
        }

        public System.Windows.Forms.ImageList AppImagesBig
        {
            get
            {
                return mImageListBig;
            }
            set
            {
                mImageListBig = value;
            }
        }

        public string AppPath 
		{
            get
			{
				return msAppPath;
			}
			set 
			{
				msAppPath = value;
			}
		}

		public ZallaFen.ExHandler ExceptionHandler 
		{
			get 
			{
				// The field is set when the object is built, so this branch runs only if the field
				// has become null; it then builds a handler with verbose messages.
				if(mclsExHandler == null)
				{
					mclsExHandler = new  ExHandler("IxneVex");
					mclsExHandler.ErrorMessagesLevel = ZallaFen.ExHandler.enuMessageLevel.Verbose;
				}

				return mclsExHandler;
			}
		}

        /// <summary>
        /// Read this after OpenConnection, since the connection string and ini values may replace
        /// the MSAccess default.
        /// </summary>
        public ZallaFen.DataHandler.SupportedDatabases DatabaseType => mDBType;

        /// <summary>
        /// Null until OpenConnection runs; it is set even when the ini file is missing, but in that
        /// case nothing has been read into it.
        /// </summary>
        public ZallaFen.IniFileHandler IniHandler => clsIniFileHandler;

        /// <summary>
        /// Lazily builds the resource manager once and reuses it. If building fails, the error is
        /// shown and null is returned, and Translate then falls back to the input text.
        /// </summary>
        private System.Resources.ResourceManager Dictionary 
		{ 
			get 
			{
				try
				{
					if(mDictionary != null)
					{
						return mDictionary;
					}

					// The base name has to match the embedded resource of this assembly, or each
					// later GetString call fails and Translate returns its input.
					mDictionary = new System.Resources.ResourceManager("IxneVex.ZenlaVikDictionary", System.Reflection.Assembly.GetExecutingAssembly());
    
                    return mDictionary;
				}
				catch(Exception ex)
				{
					this.ExceptionHandler.ShowException(ex);
					return null;
				}
			}
		}

		/// <summary>
		/// Any error from Close is swallowed, so a failed close goes unreported.
		/// </summary>
		public void CloseConnection()
		{
			try
			{
				if(mconDb != null)
				{
					mconDb.Close();
				}
			}
			catch(Exception)
			{
			}
		}

		/// <summary>
		/// Starts with the older Jet provider; the InvalidOperationException handler below may
		/// switch to ACE.
		/// </summary>
		public void OpenConnection(string sAppPath)
		{
			OpenConnection(sAppPath, false);
		}

        /// <summary>
        /// Builds a connection string from ZenlaVik.ini in sAppPath and opens it. Password
        /// placeholders are filled in before the open, and the stored connection string and type
        /// are updated only after the open succeeds. Any failure is handled quietly, so callers
        /// learn of it only by finding DatabaseConnection null or closed.
        /// </summary>
        public void OpenConnection(string sAppPath, bool useACE)
        {
            try
            {
                // Created before the file check, so IniHandler is non-null even when the method
                // returns early.
                clsIniFileHandler = new ZallaFen.IniFileHandler();

                // A missing ini file shows an error box and returns without opening anything.
                if (File.Exists(Routines.AddSlashToPath(sAppPath, true) + "ZenlaVik.ini") == false)
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show("Ini File wurde nicht gefunden!" + System.Environment.NewLine + Routines.AddSlashToPath(sAppPath, true) + "ZenlaVik.ini", "DB Time Capture", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // The Fatal mode is passed to the handler's Read for errors while reading the
                // file.
                clsIniFileHandler.Read(Routines.AddSlashToPath(sAppPath, true) + "ZenlaVik.ini", ZallaFen.IniFileHandler.enuExHandling.Fatal);

                string sSqlWinConnection = clsIniFileHandler.GetValue("ConnectionType", "ConnectionTypeNone").ToString();
                ZallaFen.DBConnection.SDDBConnection.DBConnectionType enuConnectionType = new ZallaFen.DBConnection.SDDBConnection.DBConnectionType();
                // Parsed ignoring case, so "connectiontypeoledbclient" matches too. An unknown
                // name throws ArgumentException, which the general catch handles quietly.
                enuConnectionType = (ZallaFen.DBConnection.SDDBConnection.DBConnectionType)(System.Enum.Parse(typeof(ZallaFen.DBConnection.SDDBConnection.DBConnectionType), sSqlWinConnection, true));

                string sqlWinPath = clsIniFileHandler.GetValue("DbConnect", "").ToString();
                // With no DbConnect value in the ini file, the code falls back to an Access file
                // under sAppPath plus "Datas\\ZenlaVik.mdb". sAppPath is passed through
                // AddSlashToPath first, so a trailing backslash is optional. For example, "C:\\App\\"
                // gives "C:\\App\\Datas\\ZenlaVik.mdb".
                if (string.IsNullOrEmpty(sqlWinPath))
                {
                    enuConnectionType = ZallaFen.DBConnection.SDDBConnection.DBConnectionType.ConnectionTypeOleDbClient;
                    this.mDBType = ZallaFen.DataHandler.SupportedDatabases.MSAccess;

                    if (useACE == false)
                    {
                        sqlWinPath = "Provider=Microsoft.Jet.OLEDB.4.0;Persist Security Info=False;User ID=Admin;Data Source=" + Routines.AddSlashToPath(sAppPath, true) + "Datas\\ZenlaVik.mdb";
                    }
                    else
                    {
                        sqlWinPath = "Provider=Microsoft.ACE.OLEDB.12.0;Persist Security Info=False;User ID=Admin;Data Source=" + Routines.AddSlashToPath(sAppPath, true) + "Datas\\ZenlaVik.mdb";
                    }
                }
                // A provider string with SQLOLEDB in any letter case switches the type to SQL
                // Server over OleDb. This check also sees the Access fallback string, but that
                // string does not contain SQLOLEDB.
                if (sqlWinPath.ToUpper().IndexOf("SQLOLEDB") != -1)
                {
                    this.mDBType = ZallaFen.DataHandler.SupportedDatabases.MSSQLServer;
                    enuConnectionType = ZallaFen.DBConnection.SDDBConnection.DBConnectionType.ConnectionTypeOleDbClient;
                }

                // A DatabaseType entry, when present, overrides the type chosen from the
                // connection string.
                string sDatabeType = clsIniFileHandler.GetValue("DatabaseType", "").ToString();

                if (sDatabeType != "")
                {
                    this.mDBType = ZallaFen.DBConnection.SDDBConnection.GetDatabaseFromString(sDatabeType);
                }

                // An empty DbPwd leaves msPassword unchanged; only a non-empty decrypted value
                // replaces it.
                string sPwd = clsCrypto.Decrypt(clsIniFileHandler.GetValue("DbPwd", "").ToString());

                if (sPwd != "")
                {
                    msPassword = sPwd;
                }

                // Only the spellings {PWD} and {Pwd} are replaced; any other casing stays in the
                // string as written.
                sqlWinPath = sqlWinPath.Replace("{PWD}", sPwd).Replace("{Pwd}", sPwd);

                // Open datbase connection
                mconDb = ZallaFen.DBConnection.SDDBConnection.GetConnection(sqlWinPath, enuConnectionType);
                // A provider that is not available can throw here, which sends control to the
                // InvalidOperationException handler.
                mconDb.Open();
                // Stored only after Open succeeds, so a failed open keeps any earlier values.
                msConnectionString = sqlWinPath;
                mConType = enuConnectionType;
            }
            catch (System.InvalidOperationException iex)
            {
                // The method retries once with useACE true and then handles a second failure
                // quietly. The retry reads the ini file again, and only the fallback Access string
                // changes provider, so a DbConnect value from the ini file is tried again
                // unchanged.
                if (useACE == false)
                { 
                    // This exception will be thrown if ConnectionTypeOleDbClient will be used on 64-Bit System, so handle ist and use ACE OleDbConnection
                    this.OpenConnection(sAppPath, true);
                }
                else
                {
                    this.ExceptionHandler.HandleException(iex, ZallaFen.ExHandler.enuExHandling.Quiet);
                }
            }
            catch (System.Exception ex)
            {
                // Covers a bad ConnectionType name, open failures other than
                // InvalidOperationException, and any other error in this method.
                this.ExceptionHandler.HandleException(ex, ZallaFen.ExHandler.enuExHandling.Quiet);
            }
        }

		/// <summary>
		/// Looks up the resource string keyed by the given text and returns the input when no entry
		/// exists. A few keys are first converted to upper case, so "True" is looked up as "TRUE"
		/// and, if not found, "TRUE" is returned, not "True".
		/// </summary>
		public string Translate(string textGerman)
		{
			try 
			{
				string textRessource=null;

				// A case-sensitive compare, so only the exact text "Zip" becomes "ZIP".
				if(String.Compare(textGerman, "Zip",false)==0 )
				{
					textGerman = textGerman.ToUpper();
				}
				if(textGerman=="Cellphone" || textGerman=="CellPhone")
				{
					textGerman = textGerman.ToUpper();
				
				}
				if(textGerman=="true" || textGerman=="True")
				{
					textGerman = textGerman.ToUpper();
				
				}
				if(textGerman=="false" || textGerman=="False")
				{
					textGerman = textGerman.ToUpper();
				
				}
				
				// The Dictionary getter is evaluated twice; after the first call it returns the
				// cached manager.
				if(Dictionary!=null)
				{
					textRessource = Dictionary.GetString(textGerman);
				}
				
				// GetString returns null for a missing key, so untranslated text passes through.
				if(textRessource == null)
				{
					return textGerman;
				}
				
				return textRessource;


			}
			catch 
			{
				// Returns the text as it stands, which may already be in upper case from the steps
				// above.
				return textGerman;
			}
		
		}

		/// <summary>
		/// Sets each SDCombiBox column caption to the translated FieldName, for example a column
		/// "Zip" gets the resource text for "ZIP". Container controls are recursed into and never
		/// handled themselves, and errors are swallowed at each level. A failure inside one child
		/// therefore stops only that child's call, and its siblings are still processed.
		/// </summary>
		public void TranslateSDCombiBox(System.Windows.Forms.Control ctlX)
		{
			try
			{
				if(ZallaFen.ScreenHandler.IsContainerControl(ctlX))
				{
					foreach (System.Windows.Forms.Control ctlChild in ctlX.Controls)
					{
						TranslateSDCombiBox(ctlChild);
					}

					return;
				}

				// Matches the exact runtime class name, so a class derived from SDCombiBox is
				// skipped.
				string sType = ctlX.GetType().Name;

				switch (sType)
				{
					case "SDCombiBox":

						ZallaFen.Controls.IO.SDCombiBox SDCombiBox = (ZallaFen.Controls.IO.SDCombiBox)ctlX;

						for(int iCounter = 0; iCounter<SDCombiBox.Columns.Count; iCounter++)
						{
							SDCombiBox.Columns[iCounter].Caption = this.Translate(SDCombiBox.Columns[iCounter].FieldName);
						}

						break;
				}

			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Builds a new grid menu on each call. BestSize, Export and Druck are always added. OneRow
		/// and the two calculation items depend on their flags. boGroup has an effect only when
		/// boLayout is true, because GroupPanel sits inside the layout block. Any error returns
		/// null.
		/// </summary>
		public System.Windows.Forms.ContextMenuStrip ContextMenue(bool boGridOneRow, bool boExpressionEditor, bool boLayout, bool boGroup)
		{
			try
			{
                System.Windows.Forms.ContextMenuStrip cmMenu = new System.Windows.Forms.ContextMenuStrip();
                System.Windows.Forms.ToolStripMenuItem mnuItem;
                System.Windows.Forms.ToolStripSeparator mnuSeperator;

                cmMenu.Name = "GridStandard";
                // Each menu built here is wired to this instance, so its clicks and source
                // tracking use this object's menuSource and AppPath.
                cmMenu.Opening += new System.ComponentModel.CancelEventHandler(this.cmTemp_Opening);

                // The Name is the key HandleGridToolStripMenuItem_Click switches on, and the Text
                // is only the visible label; renaming one without the other breaks the dispatch.
                mnuItem = new System.Windows.Forms.ToolStripMenuItem();
                mnuItem.Name = "BestSize";
                mnuItem.Text = "Beste Größe";
                mnuItem.Click += new System.EventHandler(this.ToolStripMenuItem_Click);
                cmMenu.Items.Add(mnuItem);

                if (boGridOneRow == true)
                {
                    mnuItem = new System.Windows.Forms.ToolStripMenuItem();
                    mnuItem.Name = "OneRow";
                    mnuItem.Text = "Eine Zeile";
                    mnuItem.Click += new System.EventHandler(this.ToolStripMenuItem_Click);
                    cmMenu.Items.Add(mnuItem);
                }

                mnuItem = new System.Windows.Forms.ToolStripMenuItem();
                mnuItem.Name = "Export";
                mnuItem.Text = "exportieren...";
                mnuItem.Click += new System.EventHandler(this.ToolStripMenuItem_Click);
                cmMenu.Items.Add(mnuItem);

                mnuItem = new System.Windows.Forms.ToolStripMenuItem();
                mnuItem.Name = "Druck";
                mnuItem.Text = "Liste drucken...";
                mnuItem.Click += new System.EventHandler(this.ToolStripMenuItem_Click);
                cmMenu.Items.Add(mnuItem);

                if (boExpressionEditor == true)
                {
                    mnuSeperator = new System.Windows.Forms.ToolStripSeparator();
                    mnuSeperator.Name = "Seperator1";
                    cmMenu.Items.Add(mnuSeperator);

                    mnuItem = new System.Windows.Forms.ToolStripMenuItem();
                    mnuItem.Name = "AddUnboundColumn";
                    mnuItem.Text = "Kalkulationsspalte anfügen";
                    mnuItem.Click += new System.EventHandler(this.ToolStripMenuItem_Click);
                    cmMenu.Items.Add(mnuItem);

                    mnuItem = new System.Windows.Forms.ToolStripMenuItem();
                    mnuItem.Name = "InvokeUnboundColumnEditor";
                    mnuItem.Text = "Kalkulationseditor öffnen";
                    mnuItem.Click += new System.EventHandler(this.ToolStripMenuItem_Click);
                    cmMenu.Items.Add(mnuItem);
                }

                if (boLayout == true)
                {
                    mnuSeperator = new System.Windows.Forms.ToolStripSeparator();
                    mnuSeperator.Name = "Seperator2";
                    cmMenu.Items.Add(mnuSeperator);

                    mnuItem = new System.Windows.Forms.ToolStripMenuItem();
                    mnuItem.Name = "SaveLayout";
                    mnuItem.Text = "Layout speichern";
                    mnuItem.Click += new System.EventHandler(this.ToolStripMenuItem_Click);
                    cmMenu.Items.Add(mnuItem);

                    mnuItem = new System.Windows.Forms.ToolStripMenuItem();
                    mnuItem.Name = "RestoreLayout";
                    mnuItem.Text = "Layout wiederherstellen";
                    mnuItem.Click += new System.EventHandler(this.ToolStripMenuItem_Click);
                    cmMenu.Items.Add(mnuItem);

                    mnuItem = new System.Windows.Forms.ToolStripMenuItem();
                    mnuItem.Name = "DeleteLayout";
                    mnuItem.Text = "Layout löschen";
                    mnuItem.Click += new System.EventHandler(this.ToolStripMenuItem_Click);
                    cmMenu.Items.Add(mnuItem);

                    mnuSeperator = new System.Windows.Forms.ToolStripSeparator();
                    mnuSeperator.Name = "Seperator3";
                    cmMenu.Items.Add(mnuSeperator);

                    mnuItem = new System.Windows.Forms.ToolStripMenuItem();
                    mnuItem.Name = "FieldList";
                    mnuItem.Text = "Spaltenauswahl";
                    mnuItem.Click += new System.EventHandler(this.ToolStripMenuItem_Click);
                    cmMenu.Items.Add(mnuItem);

                    mnuItem = new System.Windows.Forms.ToolStripMenuItem();
                    mnuItem.Name = "FilterEditor";
                    mnuItem.Text = "Filter bearbeiten";
                    mnuItem.Click += new System.EventHandler(this.ToolStripMenuItem_Click);
                    cmMenu.Items.Add(mnuItem);

                    if (boGroup == true)
                    {
                        mnuItem = new System.Windows.Forms.ToolStripMenuItem();
                        mnuItem.Name = "GroupPanel";
                        mnuItem.Text = "Gruppierungsfeld anzeigen";
                        mnuItem.Click += new System.EventHandler(this.ToolStripMenuItem_Click);
                        cmMenu.Items.Add(mnuItem);
                    }
                   
                }
                return cmMenu;
            }
            catch (Exception)
			{
			}

			return null;
		}

		/// <summary>
		/// Remembers the control the menu was opened on. SourceControl stays null when the menu is
		/// shown by code (Show(control, point) under Mono): the control set by SetMenuSource is kept.
		/// </summary>
		private void cmTemp_Opening(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if (((System.Windows.Forms.ContextMenuStrip)sender).SourceControl != null)
				menuSource = ((System.Windows.Forms.ContextMenuStrip)sender).SourceControl;
		}

		/// <summary>
		/// For menus shown by code, call this before showing so that clicks can find the grid.
		/// </summary>
		public void SetMenuSource(System.Windows.Forms.Control ctlx)
		{
			menuSource = ctlx;
		}

        /// <summary>
        /// Climbs from the clicked item, through any parent items, to the owning ContextMenuStrip,
        /// then passes the grid it was opened on to the grid handler. The source falls back to
        /// menuSource when SourceControl is null. Errors go to the handler field with NoHandling.
        /// </summary>
        public void ToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            try
            {
                string tname = sender.GetType().Name;

                // An exact type-name match, so items of derived classes are ignored.
                if (String.Compare(tname, "ToolStripMenuItem", false) == 0)
                {
                    System.Windows.Forms.ToolStripMenuItem tsItem = sender as System.Windows.Forms.ToolStripMenuItem;
                    System.Windows.Forms.ToolStripMenuItem tsSub = tsItem;
                    
                    System.Windows.Forms.ContextMenuStrip cmMenu = null;
                    // Each pass checks the current item's Owner and then moves up to its
                    // OwnerItem, so a submenu item reaches the strip after one or more steps.
                    while (cmMenu == null)
                    {
                        if (tsSub.Owner is System.Windows.Forms.ContextMenuStrip)
                        {
                            cmMenu = tsSub.Owner as System.Windows.Forms.ContextMenuStrip;
                        }

                        tsSub = tsSub.OwnerItem as System.Windows.Forms.ToolStripMenuItem;
                    }
                    
                    if (cmMenu != null)
                    {
                        System.Windows.Forms.Control cntrSender = cmMenu.SourceControl;
                        if (cntrSender == null) { cntrSender = menuSource; }

                        // A source that is not a GridControl gives null here, and the handler's
                        // exception catch then handles it.
                        DevExpress.XtraGrid.GridControl grdSource = cntrSender as DevExpress.XtraGrid.GridControl;
                        this.HandleGridToolStripMenuItem_Click(grdSource, tsItem);
                    }
                }
            }

            catch (Exception ex)
            {
                mclsExHandler.HandleException(ex, ExHandler.enuExHandling.NoHandling);
            }
        }

        /// <summary>
        /// Runs the action named by tsItem.Name on the grid. Most actions run only when the default
        /// view's class name is exactly AdvBandedGridView and do nothing otherwise; Druck and the
        /// three layout actions work on the grid directly. Errors are handled with IgnoreMsg.
        /// </summary>
        void HandleGridToolStripMenuItem_Click(DevExpress.XtraGrid.GridControl grd, System.Windows.Forms.ToolStripMenuItem tsItem)
        {
            try
            {
                switch (tsItem.Name)
                {
                    case "BestSize":
                        if (grd.DefaultView.GetType().Name == "AdvBandedGridView")
                        {
                            DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView dvtemp = grd.DefaultView as DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView;

                            dvtemp.BestFitColumns();
                        }
                        break;

                    case "OneRow":
                        if (grd.DefaultView.GetType().Name == "AdvBandedGridView")
                        {
                            DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView dvtemp = grd.DefaultView as DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView;

                            // Setting RowIndex to 0 on every column puts all columns on the first
                            // row of their bands.
                            for (int i = 0; i < dvtemp.Columns.Count; i++)
                            {
                                dvtemp.Columns[i].RowIndex = 0;
                            }
                        }
                        break;

                    case "Export":
                        if (grd.DefaultView.GetType().Name == "AdvBandedGridView")
                        {
                            DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView dvtemp = grd.DefaultView as DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView;

                            string caption = "Grid exportieren... ";
                            string filter = "";
                            string filename = "Grid";

                            using (System.Windows.Forms.SaveFileDialog sdlgSave = new System.Windows.Forms.SaveFileDialog())
                            {
                                // The filter only offers these choices; the written format is
                                // chosen below from the extension of the chosen file name.
                                filter += "Textdatei (TXT)|*.txt|PDF |*.pdf|Exceldatei (XLS)|*.xls|Exceldatei (XLSX)|*.xlsx|CSV Datei (CSV)|*.csv";

                                sdlgSave.Title = caption;
                                sdlgSave.Filter = filter;
                                sdlgSave.AddExtension = true;

                                sdlgSave.FileName = filename;


                                if (sdlgSave.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                                {
                                    // Each extension is checked on its own, so at most one branch
                                    // matches a given name, and an unlisted extension writes
                                    // nothing.
                                    if (Routines.FileExtension(sdlgSave.FileName) == "txt")
                                    {
                                        TextExportOptions txO = new TextExportOptions();
                                        // The separator comes from the ExportGridSeperator ini
                                        // value with ";" as default, which requires OpenConnection
                                        // to have created the ini handler.
                                        txO.Separator = this.IniHandler.GetValue("ExportGridSeperator", ";").ToString();
                                        txO.QuoteStringsWithSeparators = true;
                                        dvtemp.ExportToText(sdlgSave.FileName, txO);
                                    }

                                    if (Routines.FileExtension(sdlgSave.FileName) == "pdf")
                                    {
                                        dvtemp.ExportToPdf(sdlgSave.FileName);
                                    }

                                    if (Routines.FileExtension(sdlgSave.FileName) == "xls")
                                    {
                                        XlsExportOptions xlOpt = new XlsExportOptions();
                                        xlOpt.Suppress256ColumnsWarning = true;
                                        xlOpt.Suppress65536RowsWarning = true;
                                        xlOpt.TextExportMode = TextExportMode.Text;

                                        // The sheet is named after the first band's caption when
                                        // one exists; otherwise the exporter's default name is
                                        // kept.
                                        if (dvtemp.Bands.Count > 0)
                                        {
                                            xlOpt.SheetName = dvtemp.Bands[0].Caption;
                                        }

                                        dvtemp.ExportToXls(sdlgSave.FileName, xlOpt);
                                    }

                                    if (Routines.FileExtension(sdlgSave.FileName) == "xlsx")
                                    {
                                        XlsxExportOptions xlxsOpt = new XlsxExportOptions();
                                        xlxsOpt.TextExportMode = TextExportMode.Text;

                                        if (dvtemp.Bands.Count > 0)
                                        {
                                            xlxsOpt.SheetName = dvtemp.Bands[0].Caption;
                                        }

                                        dvtemp.ExportToXlsx(sdlgSave.FileName, xlxsOpt);
                                    }

                                    if (Routines.FileExtension(sdlgSave.FileName) == "csv")
                                    {
                                        // Requires the view's DataSource to be a DataView; any
                                        // other source fails the cast and goes to the catch.
                                        Routines.ExportToCSV(sdlgSave.FileName, ((DataView)dvtemp.DataSource).ToTable());
                                    }
                                }
                            }
                        }
                        break;

                    case "Druck":
                            // Runs for any view type, unlike most other cases.
                            grd.ShowPrintPreview();
                        break;

                    case "FilterEditor":
                        if (grd.DefaultView.GetType().Name == "AdvBandedGridView")
                        {
                            DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView dvtemp = grd.DefaultView as DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView;

                            dvtemp.ShowFilterEditor(dvtemp.FocusedColumn);
                        }
                        break;

                    case "GroupPanel":
                        if (grd.DefaultView.GetType().Name == "AdvBandedGridView")
                        {
                            DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView dvtemp = grd.DefaultView as DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView;

                            dvtemp.OptionsView.ShowGroupPanel = true;
                        }
                        break;

                    case "SaveLayout":
                        {
                            // The layout file name combines AppPath, grid name and form name, for
                            // example AppPath "C:\\App", grid "grdMain" and form "frmOrders" give
                            // "C:\\App\\Layout\\grdMain_frmOrders.xml". AppPath is used as set, so
                            // a trailing backslash gives a doubled one. The same rule is repeated
                            // in RestoreLayout and DeleteLayout, so they always refer to one file.
                            string sFormname = grd.FindForm().Name.ToString();
                            string filelayout = "";

                            filelayout = this.AppPath + "\\Layout\\" + grd.Name + "_" + sFormname + ".xml";
                            AppRoutines.SaveGridLayout(grd, filelayout);
                            break;
                        }

                    case "RestoreLayout":
                        {
                            string sFormname = grd.FindForm().Name.ToString();
                            string filelayout = "";

                            filelayout = this.AppPath + "\\Layout\\" + grd.Name + "_" + sFormname + ".xml";
                            AppRoutines.RestoreGridLayout(grd, filelayout, true);

                            break;
                        }

                    case "DeleteLayout":
                        {
                            string sFormname = grd.FindForm().Name.ToString();
                            string filelayout = "";

                            filelayout = this.AppPath + "\\Layout\\" + grd.Name + "_" + sFormname + ".xml";

                            // Deleting a file that does not exist does nothing.
                            if (File.Exists(filelayout))
                            {
                                File.Delete(filelayout);
                            }
                        }
                        break;

                    case "FieldList":
                        if (grd.DefaultView.GetType().Name == "AdvBandedGridView")
                        {
                            DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView dvtemp = grd.DefaultView as DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView;

                            dvtemp.ColumnsCustomization();
                        }
                        break;

                    case "AddUnboundColumn":
                        if (grd.DefaultView.GetType().Name == "AdvBandedGridView")
                        {
                            DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView dvtemp = grd.DefaultView as DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView;

                            // Only one calculation column, with field name "Unbound", is
                            // supported; if it exists already, the break leaves the switch and
                            // nothing changes.
                            DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn createdBC = dvtemp.Columns.ColumnByFieldName("Unbound");

                            if (createdBC != null)
                            {
                                break;
                            }

                            // Requires grd.DataSource to be a DataTable; otherwise dtbl is null
                            // and the next line throws into the catch.
                            System.Data.DataTable dtbl = grd.DataSource as System.Data.DataTable;

                            if (!dtbl.Columns.Contains("Unbound"))
                                dtbl.Columns.Add("Unbound", typeof(Decimal));

                            createdBC = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
                            createdBC.FieldName = "Unbound";

                            // Added both to the first visible band and to the view's column
                            // collection, so it is shown inside that band.
                            dvtemp.Bands.GetVisibleBand(0).Columns.Add(createdBC);
                            dvtemp.Columns.Insert(dvtemp.Columns.Count, createdBC);

                            createdBC.ShowUnboundExpressionMenu = true;

                            createdBC.UnboundType = DevExpress.Data.UnboundColumnType.Decimal;
                            // Starts as a read-only Decimal column with expression "0", sortable
                            // but not groupable, until the expression editor changes it.
                            createdBC.UnboundExpression = "0";
                            createdBC.Width = 50;

                            createdBC.OptionsColumn.AllowEdit = false;
                            createdBC.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
                            createdBC.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
                            createdBC.OptionsColumn.ReadOnly = true;
                            createdBC.Visible = true;

                            // Setting the table again and refreshing makes the grid pick up the
                            // new DataTable column.
                            grd.DataSource = dtbl;
                            grd.RefreshDataSource();
                        }
                        break;
                    case "InvokeUnboundColumnEditor":
                        if (grd.DefaultView.GetType().Name == "AdvBandedGridView")
                        {
                            DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView dvtemp = grd.DefaultView as DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView;

                            DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn createdBC = dvtemp.Columns.ColumnByFieldName("Unbound");

                            // With no "Unbound" column yet, nothing happens; AddUnboundColumn has
                            // to run first.
                            if (createdBC != null)
                                dvtemp.ShowUnboundExpressionEditor(createdBC);

                            if (createdBC != null)
                            {
                                grd.RefreshDataSource();
                            }
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                mclsExHandler.HandleException(ex, ExHandler.enuExHandling.IgnoreMsg);
            }
        }

        /// <summary>
        /// Both overloads use a fixed caption and make the first button the default; the short form
        /// shows an OK box with an information icon.
        /// </summary>
        public System.Windows.Forms.DialogResult DisplayMessage(string Message, System.Windows.Forms.MessageBoxButtons btns, System.Windows.Forms.MessageBoxIcon icon)
        {
            return DevExpress.XtraEditors.XtraMessageBox.Show(Message, "SD-TimeCapture", btns, icon, System.Windows.Forms.MessageBoxDefaultButton.Button1);
        }
        public System.Windows.Forms.DialogResult DisplayMessage(string Message)
        {
            return DevExpress.XtraEditors.XtraMessageBox.Show(Message, "SD-TimeCapture", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information, System.Windows.Forms.MessageBoxDefaultButton.Button1);
        }
    }
}
