/*
 * Lists files from a connected FTP helper whose extension matches a configured one, lets the user
 * tick which to import, then downloads each ticked file into an FtpImport folder under the
 * application path, imports it and moves it into a Success or Fail subfolder. On load the grid
 * columns are built first, and then a DataTable with the string columns Status, FileName,
 * ErrorMessage and StatusImported becomes the data source. A double-click flips one row's tick,
 * the switch button flips every row, and the check button runs the import. After one run with
 * ticked rows, mbImportDone blocks further runs. If the helper is null or not connected when the
 * form loads, the list stays empty.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using System.Collections.Generic;
using DevExpress.XtraEditors;
using ZallaFen;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.BandedGrid;

namespace ZenlaVik
{

    public class frmExchangeFTPFiles : XtraForm
    {

        /// <summary>
        /// Compared for exact string equality with the result of Routines.FileExtension for each
        /// remote file. Only "xml" leads to an import call; with any other value the matching files
        /// are listed and downloaded, but each is marked not imported and filed under Fail.
        /// </summary>
        private string mFileExtension = "xml";
        private AppSettings mclsAppSettings = null;
        private ZallaFen.FTPDocsHelper mclsFTPHelper = null;
        /// <summary>
        /// Set by StartProcess once a run has covered a non-empty table with at least one ticked
        /// row. From then on StartProcess shows a message and returns without touching any file.
        /// </summary>
        private bool mbImportDone = false;
        private DevExpress.XtraGrid.GridControl grdFTPFiles;
        private AdvBandedGridView GridView1;
        public int miNewMails = 0;
        private SimpleButton btnCheck;
        private SimpleButton btnCancel;
        private SimpleButton btnSwitchSelection;
        private ZallaFen.Controls.IO.SDTextControl SDTextControl1;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// SetFormValues runs before InitializeComponent and SetupForm after it, so keep that
        /// order. The text control is switched to draft view with no button bar, ruler or undo. Its
        /// template and field paths from AppSettings replace the relative defaults set in the
        /// designer.
        /// </summary>
        public frmExchangeFTPFiles(AppSettings clsX, ZallaFen.FTPDocsHelper mHelper)
        {
            this.mclsAppSettings = clsX;
            this.mclsAppSettings.SetFormValues(this);
            this.InitializeComponent();
            this.mclsAppSettings.SetupForm(this);
            this.mclsFTPHelper = mHelper;
            this.SDTextControl1.TextControl.ButtonBar.Visible = false;
            this.SDTextControl1.TextControl.RulerBar.Visible = false;
            this.SDTextControl1.TextControl.AllowUndo = false;
            this.SDTextControl1.TextControl.ViewMode = TXTextControl.ViewMode.Draft;
            this.SDTextControl1.TemplatesPath = AppSettings.TemplatesPath;
            this.SDTextControl1.FieldsPath = AppSettings.FieldsPath;
        }

        /// <summary>
        /// Read by GetRecords during Load, so it must be set before the form is shown to change
        /// which files are listed.
        /// </summary>
        public string FileExtension
        {
            get
            {
                return this.mFileExtension;
            }
            set
            {
                this.mFileExtension = value;
            }
        }

        /// <summary>
        /// Takes the first entry that SDGridHelper reports as selected. Any exception from that
        /// lookup or from the indexing yields -1, and ToggleStatus treats -1 as no row.
        /// </summary>
        private int CurrentRowIndex
        {
            get
            {
                try
                {
                    return SDGridHelper.SelectedRowIndex(this.grdFTPFiles)[0];
                }
                catch
                {
                    return -1;
                }
            }
            set
            {
                SDGridHelper.SetSelectedRowIndex(this.grdFTPFiles, value);
            }
        }

        /// <summary>
        /// Builds the border painter with the global default WinForms font name.
        /// </summary>
        protected override DevExpress.Skins.XtraForm.FormPainter CreateFormBorderPainter()
        {
            return new XtraFormPainter(this, base.LookAndFeel, ZallaFen.GlobalSettings.WinFormsDefaultFontName);
        }

        /// <summary>
        /// Form values are written back through SetIniFormValues on every Dispose call, before the
        /// components are released.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            this.mclsAppSettings.SetIniFormValues(this);
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Inverts each row on its own instead of setting one value for all: "0" becomes "1", and
        /// anything else becomes "0". For example, ticks 1,0,1 become 0,1,0. The loop index is
        /// passed directly as the row handle. Errors go to HandleInternalException and are not
        /// shown as dialogs.
        /// </summary>
        private void SwitchSelection()
        {
            try
            {
                int rowCount = this.GridView1.RowCount;
                if (rowCount > 0)
                {
                    for (int i = 0; i < rowCount; i++)
                    {
                        string str = this.GridView1.GetRowCellValue(i, "Status").ToString();
                        if (str == "0")
                        {
                            str = "1";
                        }
                        else
                        {
                            str = "0";
                        }
                        this.GridView1.SetRowCellValue(i, "Status", str);
                    }
                }
            }
            catch (Exception exception)
            {
                this.mclsAppSettings.HandleInternalException(exception);
            }
        }

        /// <summary>
        /// All four columns are strings so the check editors can map "1" and "0". Each matching
        /// file starts ticked ("1"), with an empty message and StatusImported "0".
        /// </summary>
        private DataTable GetRecords()
        {
            DataTable table = new DataTable("Files");
            table.Columns.Add(new DataColumn("Status", Type.GetType("System.String")));
            table.Columns.Add(new DataColumn("FileName", Type.GetType("System.String")));
            table.Columns.Add(new DataColumn("ErrorMessage", Type.GetType("System.String")));
            table.Columns.Add(new DataColumn("StatusImported", Type.GetType("System.String")));
            if (((this.mclsFTPHelper != null) && this.mclsFTPHelper.IsConnected))
            {
                List<string> list = this.mclsFTPHelper.AllFiles();

                // The inclusive upper bound is Count - 1, so an empty list gives -1 and no
                // iterations.
                int num2 = list.Count - 1;
                for (int i = 0; i <= num2; i++)
                {
                    if (ZallaFen.Routines.FileExtension(list[i]) == this.mFileExtension)
                    {
                        table.Rows.Add(new object[] { "1", ZallaFen.Routines.FileName(list[i], true), "", "0" });
                    }
                }
            }
            return table;
        }
        /// <summary>
        /// Clears the view's existing bands and columns, then adds Status, FileName, ErrorMessage
        /// and StatusImported to a single band whose caption is hidden. Both check editors map "1"
        /// and "0" to checked and unchecked, using images 40 and 15 from ImageList16. Errors are
        /// shown through ExHandler.ShowException.
        /// </summary>
        private void SetupGrid()
        {
            try
            {
                SDGridBand band = new SDGridBand();
                band.Caption = "Dateien";
                band.Name = "gridBand1";
                band.OptionsBand.ShowCaption = false;
                band.Columns.Clear();
                this.GridView1.Bands.Clear();
                this.GridView1.Columns.Clear();

                BandedGridColumn column = SDGridHelper.GetBandedGridColumn("Status", "Import", true, false, true, true, true, 30);
                RepositoryItemCheckEdit edit = this.grdFTPFiles.RepositoryItems.Add("CheckEdit") as RepositoryItemCheckEdit;

                edit.Name = "chkStatus";
                edit.PictureChecked = SDImages.ImageLoader.GetImageFromList(this.mclsAppSettings.ImageList16, 40);
                edit.PictureUnchecked = SDImages.ImageLoader.GetImageFromList(this.mclsAppSettings.ImageList16, 15);
                edit.CheckStyle = CheckStyles.UserDefined;
                edit.ValueChecked = "1";
                edit.ValueUnchecked = "0";
                column.ColumnEdit = edit;
                SDGridHelper.AddGridColumn(this.GridView1, band, column);

                SDGridHelper.AddGridColumn(this.GridView1, band, AppRoutines.GetDefaultColumn("FileName", "Datei", true, 180, false));
                SDGridHelper.AddGridColumn(this.GridView1, band, AppRoutines.GetDefaultColumn("ErrorMessage", "Statusmeldung", true, 180, false));

                column = SDGridHelper.GetBandedGridColumn("StatusImported", "Erledigt", true, false, true, true, true, 30);
                RepositoryItemCheckEdit edit2 = this.grdFTPFiles.RepositoryItems.Add("CheckEdit") as RepositoryItemCheckEdit;
                edit2.Name = "chkStatusImported";
                edit2.PictureChecked = SDImages.ImageLoader.GetImageFromList(this.mclsAppSettings.ImageList16, 40);
                edit2.PictureUnchecked = SDImages.ImageLoader.GetImageFromList(this.mclsAppSettings.ImageList16, 15);
                edit2.CheckStyle = CheckStyles.UserDefined;
                edit2.ValueChecked = "1";
                edit2.ValueUnchecked = "0";
                // The Done column is read-only, so only StartProcess changes StatusImported.
                edit2.ReadOnly = true;
                column.ColumnEdit = edit2;
                SDGridHelper.AddGridColumn(this.GridView1, band, column);
                this.GridView1.Bands.Add(band);
            }
            catch (Exception exception)
            {
                this.mclsAppSettings.ExHandler.ShowException(exception);
            }
        }

        /// <summary>
        /// Rows are processed in table order. For each row whose Status converts to 1, the file is
        /// downloaded to FtpImport\name. On failure the message comes from the helper's LastError.
        /// On success the xml import runs and may replace the message through its ref parameter.
        /// The result is written to both the DataTable and the view. The local file is then moved
        /// to a Success or Fail subfolder, renamed through AddFileTime.
        /// </summary>
        private void StartProcess()
        {
            try
            {
                if ((this.grdFTPFiles.DataSource != null))
                {
                    if (this.mbImportDone)
                    {
                        this.mclsAppSettings.DisplayMessage("Der Import wurde bereits durchgeführt, bitte Schließen Sie das Fenster !");
                        return;
                    }
                    // num3 counts all rows, num counts successful imports and num2 counts ticked
                    // rows.
                    int num3 = 0;
                    int num = 0;
                    int num2 = 0;
                    // This local table has the same name as the grid field. The field is reached
                    // only through this.
                    DataTable grdFTPFiles = (DataTable)this.grdFTPFiles.DataSource;
                    num3 = grdFTPFiles.Rows.Count;
                    for (int i = 0; i < num3; i++)
                    {
                        if (DataHandler.CInt(grdFTPFiles.Rows[i]["Status"]) == 1)
                        {
                            num2++;
                            string str = ZallaFen.Routines.AddSlashToPath(AppSettings.AppPath, true) + "FtpImport";
                            if (!Directory.Exists(str))
                            {
                                Directory.CreateDirectory(str);
                            }
                            string str2 = DataHandler.CString(grdFTPFiles.Rows[i]["FileName"]);
                            string str3 = ZallaFen.Routines.AddSlashToPath(str, true) + str2;


                            bool flag = this.mclsFTPHelper.GetFile(str2, str3, false, true);
                            string message = "";
                            if (!flag)
                            {
                                message = this.mclsFTPHelper.LastError.Message;
                            }
                            if (flag)
                            {
                                if (this.mFileExtension == "xml")
                                {
                                    flag = frmXMLExchange.ImportDocMerchandise(str3, this.mclsAppSettings, false, ref message);
                                }
                                else
                                {
                                    flag = false;
                                }
                            }
                            grdFTPFiles.Rows[i]["ErrorMessage"] = message;
                            grdFTPFiles.Rows[i]["StatusImported"] = flag ? "1" : "0";
                            // GetRowHandle maps the data-source index i to the view's row handle,
                            // so the right row is updated even if the view is sorted.
                            this.GridView1.SetRowCellValue(this.GridView1.GetRowHandle(i), "ErrorMessage", message);
                            this.GridView1.SetRowCellValue(this.GridView1.GetRowHandle(i), "StatusImported", grdFTPFiles.Rows[i]["StatusImported"]);
                            if (flag)
                            {
                                num++;
                                // str is reused here. From now on it names the Success or Fail
                                // subfolder inside FtpImport.
                                str = ZallaFen.Routines.AddSlashToPath(str, true) + "Success";
                            }
                            else
                            {
                                str = ZallaFen.Routines.AddSlashToPath(str, true) + "Fail";
                            }
                            if (!Directory.Exists(str))
                            {
                                Directory.CreateDirectory(str);
                            }
                            // A failed download may leave no local file, in which case nothing is
                            // moved.
                            if (File.Exists(str3))
                            {
                                File.Move(str3, ZallaFen.Routines.AddSlashToPath(str, true) + ZallaFen.FTPDocsHelper.AddFileTime(str3, this.mclsFTPHelper.FileExtension));
                            }
                        }
                    }
                    // Closes only when every row, ticked or not, succeeded. For example, with 5
                    // rows of which 3 are ticked and all succeed, num3=5 and num=3, so the form
                    // stays open. With an empty table both counts are 0, so this branch runs too.
                    if (num3 == num)
                    {
                        this.mclsAppSettings.DisplayMessage("Es wurden " + num.ToString() + " Dokumente importiert !");
                        base.Close();
                    }
                    if (num2 == 0)
                    {
                        this.mclsAppSettings.DisplayMessage("Es wurden keine Daten ausgewählt !");
                    }
                    // Set even when every ticked file failed, so failed files cannot be retried
                    // from this form instance.
                    if ((num3 > 0) && (num2 > 0))
                    {
                        this.mbImportDone = true;
                    }
                }
            }
            catch (Exception exception)
            {
                this.mclsAppSettings.ExHandler.ShowException(exception);
            }
        }

        /// <summary>
        /// Any value that DataHandler.CBoolean reads as true becomes "0", and anything else becomes
        /// "1". The row is the one returned by CurrentRowIndex, used as the row handle.
        /// </summary>
        private void ToggleStatus()
        {
            try
            {
                if (this.CurrentRowIndex >= 0)
                {
                    string str = this.GridView1.GetRowCellValue(this.CurrentRowIndex, "Status").ToString();
                    if (DataHandler.CBoolean(str))
                    {
                        str = "0";
                    }
                    else
                    {
                        str = "1";
                    }
                    this.GridView1.SetRowCellValue(this.CurrentRowIndex, "Status", str);
                }
            }
            catch (Exception exception)
            {
                this.mclsAppSettings.HandleInternalException(exception);
            }
        }
        /// <summary>
        /// Designer layout: the grid fills the top and is anchored on all sides, and the buttons
        /// are anchored to the bottom. It wires the Load, HelpRequested, double-click and three
        /// button handlers.
        /// </summary>
        private void InitializeComponent()
        {
            DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip3 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem2 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip4 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem3 = new DevExpress.Utils.ToolTipTitleItem();

            this.grdFTPFiles = new DevExpress.XtraGrid.GridControl();
            this.GridView1 = new DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView();
            this.btnCheck = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnSwitchSelection = new DevExpress.XtraEditors.SimpleButton();
            this.SDTextControl1 = new ZallaFen.Controls.IO.SDTextControl();
            ((System.ComponentModel.ISupportInitialize)(this.grdFTPFiles)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // grdFTPFiles
            // 
            this.grdFTPFiles.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right));
            this.grdFTPFiles.Location = new System.Drawing.Point(0, 2);
            this.grdFTPFiles.MainView = this.GridView1;
            this.grdFTPFiles.Name = "grdFTPFiles";
            this.grdFTPFiles.Size = new System.Drawing.Size(456, 181);
            this.grdFTPFiles.TabIndex = 0;
            this.grdFTPFiles.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.GridView1});
            this.grdFTPFiles.DoubleClick += new System.EventHandler(this.grdFTPFiles_DoubleClick);
            // 
            // GridView1
            // 
            this.GridView1.GridControl = this.grdFTPFiles;
            this.GridView1.Name = "GridView1";
            this.GridView1.OptionsView.ShowBands = false;
            this.GridView1.OptionsView.ShowGroupPanel = false;
            // 
            // btnCheck
            // 
            this.btnCheck.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCheck.Location = new System.Drawing.Point(365, 189);
            this.btnCheck.Name = "btnCheck";
            this.btnCheck.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem1.Text = "Übernehmen";
            superToolTip2.Items.Add(toolTipTitleItem1);
            this.btnCheck.SuperTip = superToolTip2;
            this.btnCheck.TabIndex = 9;
            this.btnCheck.Click += new System.EventHandler(this.btnCheck_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.Location = new System.Drawing.Point(411, 189);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem2.Text = "Abbrechen";
            superToolTip3.Items.Add(toolTipTitleItem2);
            this.btnCancel.SuperTip = superToolTip3;
            this.btnCancel.TabIndex = 10;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnSwitchSelection
            // 
            this.btnSwitchSelection.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnSwitchSelection.Appearance.Options.UseFont = true;
            this.btnSwitchSelection.Location = new System.Drawing.Point(12, 206);
            this.btnSwitchSelection.Name = "btnSwitchSelection";
            this.btnSwitchSelection.Size = new System.Drawing.Size(107, 23);
            toolTipTitleItem3.Text = "Alle Emails zum Download auswählen bzw. kein Email zum Download auswählen";
            superToolTip4.Items.Add(toolTipTitleItem3);
            this.btnSwitchSelection.SuperTip = superToolTip4;
            this.btnSwitchSelection.TabIndex = 12;
            this.btnSwitchSelection.Text = "Import Selektion";
            this.btnSwitchSelection.Click += new System.EventHandler(this.btnSwitchSelection_Click);
            // 
            // SDTextControl1
            // 
            this.SDTextControl1.AdvancedErrorMessages = false;
            this.SDTextControl1.AllowUndo = true;
            this.SDTextControl1.AppPath = null;
            this.SDTextControl1.DetailTableEditable = false;
            this.SDTextControl1.DetailTableId = 1000;
            this.SDTextControl1.FieldsPath = "Templates\\Fields\\";
            this.SDTextControl1.FormattingPrinter = "Standard";
            this.SDTextControl1.FormType = "";
            this.SDTextControl1.HasButtonBar = true;
            this.SDTextControl1.HasHorizontalRulerBar = true;
            this.SDTextControl1.HasStatusBar = true;
            this.SDTextControl1.HasVerticalRulerBar = false;
            this.SDTextControl1.HtmlRowTemplateRaw = "";
            this.SDTextControl1.HtmlTableTemplate = "";
            this.SDTextControl1.IsModified = false;
            this.SDTextControl1.Location = new System.Drawing.Point(27, 12);
            this.SDTextControl1.Name = "SDTextControl1";
            this.SDTextControl1.PosDatas = null;
            this.SDTextControl1.RowAllowPageBreak = true;
            this.SDTextControl1.Size = new System.Drawing.Size(72, 40);
            this.SDTextControl1.SpellChecker = null;
            this.SDTextControl1.TabIndex = 13;
            this.SDTextControl1.TemplatesName = null;
            this.SDTextControl1.TemplatesPath = "Templates\\";
            this.SDTextControl1.UsedPrinter = null;
            // 
            // frmExchangeFTPFiles
            // 
            this.ClientSize = new System.Drawing.Size(456, 234);
            this.Controls.Add(this.grdFTPFiles);
            this.Controls.Add(this.btnSwitchSelection);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnCheck);
            this.Controls.Add(this.SDTextControl1);
            this.Name = "frmExchangeFTPFiles";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Tag = "LoadDevExSpellChecker=False";
            this.Text = "FTP Dateiimport";
            this.Load += new System.EventHandler(this.frmExchangeFTPFiles_Load);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmExchangeFTPFiles_HelpRequested);
            ((System.ComponentModel.ISupportInitialize)(this.grdFTPFiles)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridView1)).EndInit();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// SetupGrid must run before the data source is assigned, so the columns with the matching
        /// field names exist when the table is bound. The font and IndivAfterOpen are applied after
        /// binding.
        /// </summary>
        private void frmExchangeFTPFiles_Load(object sender, EventArgs e)
        {
            try
            {
                this.SetupGrid();
                this.grdFTPFiles.DataSource = this.GetRecords();
                SDGridHelper.SetFont(this.grdFTPFiles, ZallaFen.GlobalSettings.WinFormsDefaultFontName, -1f);
                this.mclsAppSettings.IndivAfterOpen(this, true);
            }
            catch (Exception exception)
            {
                this.mclsAppSettings.ExHandler.ShowException(exception);
            }
        }
        private void btnCheck_Click(object sender, EventArgs e)
        {
            // StartProcess does nothing when there is no data source, and it refuses to run once
            // mbImportDone is set.
            this.StartProcess();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            base.Close();
        }

        private void btnSwitchSelection_Click(object sender, EventArgs e)
        {
            this.SwitchSelection();
        }

        private void grdFTPFiles_DoubleClick(object sender, EventArgs e)
        {
            this.ToggleStatus();
        }

        private void frmExchangeFTPFiles_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            // Setting Handled stops the help request from being passed on after
            // AppRoutines.DisplayHelp has run.
            AppRoutines.DisplayHelp(this, "");
            hlpevent.Handled = true;
        }
    }
}
