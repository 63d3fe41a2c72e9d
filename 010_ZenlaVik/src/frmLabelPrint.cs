/*
 * A dialog that lets the user pick a label template file and set how many labels to print per
 * record, then sends an expanded record table to a report editor form for printing. On load, a
 * Quantity2Print column is added to the caller's records table and filled from Quantity if that
 * column exists, or with 1 if not. The table is then bound to a banded grid whose columns depend
 * on the template type. The file button fills the layout and properties parameter strings from the
 * chosen XML file. Confirming builds a table with one copy of a record per requested label and
 * passes it, with those strings, to AppRoutines.PrintLabels through the editor form, which is
 * rebuilt first if it has been closed.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.BandedGrid;
using ZallaFen;
using ZallaFen.Controls.IO;
using ZallaFen.XML;
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

namespace ZenlaVik
{
	public class frmLabelPrint : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Attribute string of the first LabelProperties node of the loaded template; stays null
        /// until a template with that node is loaded, and is passed unchanged to PrintLabels.
        /// </summary>
        private ParamString psLabelProperties;

        /// <summary>
        /// The caller's table, held by reference, so the Quantity2Print column added on load also
        /// appears in the caller's table; it is the grid's data source and the source of the rows
        /// copied in PrepareTable.
        /// </summary>
        private System.Data.DataTable mdtRecords;
        /// <summary>
        /// Compared in lower case against "adress", "article", "rooms" and "instruments" to pick
        /// both the grid columns and the file dialog filter; any other value gets only the quantity
        /// column and no filter.
        /// </summary>
        private string msTemplateType;

        /// <summary>
        /// Null means no template has been chosen yet, and StartProcess then refuses to print; an
        /// empty string makes StartProcess close the editor instead of printing.
        /// </summary>
        private ParamString psLabelLayout;

        /// <summary>
        /// Editor form shared with the caller; this dialog may close and dispose it (on cancel or
        /// an empty layout) or replace it with a new instance when it reports IsClosed.
        /// </summary>
        private frmReportsEditor frmX;

        private AppSettings mclsAppSettings;   

        private bool mbEditFlag;

        private SimpleButton btnCancel;
        private SimpleButton btnCheck;
        private DevExpress.XtraGrid.GridControl grdDatas;
        private AdvBandedGridView gridView1;
        private SDTextBox txtFileName;
        private DevExpress.XtraEditors.LabelControl lblFile;
        private System.ComponentModel.IContainer components;
        private SimpleButton btnSearchFile;

        /// <summary>
        /// The application settings are applied around InitializeComponent: SetFormValues runs
        /// before the controls exist, SetupForm after.
        /// </summary>
        public frmLabelPrint(frmReportsEditor frmY, string sTemplateType,
             DataTable dtRecords, AppSettings clsX)
        {
            this.mclsAppSettings = clsX;
            this.mclsAppSettings.SetFormValues(this);
            this.InitializeComponent();
            this.mclsAppSettings.SetupForm(this);                         
            this.frmX = frmY;
            this.mdtRecords = dtRecords;
            this.msTemplateType = sTemplateType;           
        }

        private bool IsModified
        {
            get { return this.mbEditFlag; }
            set { this.mbEditFlag = value; }
        }

        /// <summary>
        /// Builds the fixed-size layout: the grid on top, then the template path box with its
        /// search button and the confirm and cancel buttons along the bottom, and wires the Click,
        /// Load, Closing and HelpRequested handlers used below.
        /// </summary>
        private void InitializeComponent()
        {
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem2 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip3 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem3 = new DevExpress.Utils.ToolTipTitleItem();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnCheck = new DevExpress.XtraEditors.SimpleButton();
            this.grdDatas = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView();
            this.txtFileName = new ZallaFen.Controls.IO.SDTextBox();
            this.lblFile = new DevExpress.XtraEditors.LabelControl();
            this.btnSearchFile = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.grdDatas)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFileName.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.Location = new System.Drawing.Point(448, 199);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem1.Text = "Abbrechen";
            superToolTip1.Items.Add(toolTipTitleItem1);
            this.btnCancel.SuperTip = superToolTip1;
            this.btnCancel.TabIndex = 13;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnCheck
            // 
            this.btnCheck.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCheck.Location = new System.Drawing.Point(402, 199);
            this.btnCheck.Name = "btnCheck";
            this.btnCheck.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem2.Text = "Übernehmen";
            superToolTip2.Items.Add(toolTipTitleItem2);
            this.btnCheck.SuperTip = superToolTip2;
            this.btnCheck.TabIndex = 12;
            this.btnCheck.Click += new System.EventHandler(this.btnCheck_Click);
            // 
            // grdDatas
            // 
            this.grdDatas.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grdDatas.Location = new System.Drawing.Point(12, 12);
            this.grdDatas.MainView = this.gridView1;
            this.grdDatas.Name = "grdDatas";
            this.grdDatas.Size = new System.Drawing.Size(470, 181);
            this.grdDatas.TabIndex = 14;
            this.grdDatas.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // gridView1
            // 
            this.gridView1.ActiveFilterEnabled = false;
            this.gridView1.GridControl = this.grdDatas;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsFilter.AllowColumnMRUFilterList = false;
            this.gridView1.OptionsFilter.AllowFilterEditor = false;
            this.gridView1.OptionsFilter.AllowMRUFilterList = false;
            this.gridView1.OptionsMenu.EnableColumnMenu = false;
            this.gridView1.OptionsMenu.EnableGroupPanelMenu = false;
            this.gridView1.OptionsView.ShowBands = false;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            // 
            // txtFileName
            // 
            this.txtFileName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtFileName.DataField = "";
            this.txtFileName.Location = new System.Drawing.Point(78, 203);
            this.txtFileName.MaxLength = 0;
            this.txtFileName.Name = "txtFileName";
            this.txtFileName.Properties.Appearance.Options.UseFont = true;
            this.txtFileName.Properties.NullValuePromptAlwaysVisible = false;
            this.txtFileName.Size = new System.Drawing.Size(225, 21);
            this.txtFileName.TabIndex = 15;
            this.txtFileName.TypeCode = ZallaFen.DataTypes.TxBoxType.String;
            // 
            // lblFile
            // 
            this.lblFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblFile.Appearance.Options.UseFont = true;
            this.lblFile.Location = new System.Drawing.Point(25, 206);
            this.lblFile.Name = "lblFile";
            this.lblFile.Size = new System.Drawing.Size(41, 14);
            this.lblFile.TabIndex = 16;
            this.lblFile.Text = "Vorlage";
            // 
            // btnSearchFile
            // 
            this.btnSearchFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSearchFile.Location = new System.Drawing.Point(309, 202);
            this.btnSearchFile.Name = "btnSearchFile";
            this.btnSearchFile.Size = new System.Drawing.Size(22, 22);
            toolTipTitleItem3.Text = "Datei suchen";
            superToolTip3.Items.Add(toolTipTitleItem3);
            this.btnSearchFile.SuperTip = superToolTip3;
            this.btnSearchFile.TabIndex = 28;
            this.btnSearchFile.Text = "...";
            this.btnSearchFile.Click += new System.EventHandler(this.btnSearchFile_Click);
            // 
            // frmLabelPrint
            // 
            this.Appearance.ForeColor = System.Drawing.SystemColors.Control;
            this.Appearance.Options.UseForeColor = true;
            this.ClientSize = new System.Drawing.Size(494, 244);
            this.Controls.Add(this.btnSearchFile);
            this.Controls.Add(this.lblFile);
            this.Controls.Add(this.txtFileName);
            this.Controls.Add(this.grdDatas);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnCheck);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Name = "frmLabelPrint";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Tag = "LoadDevExSpellChecker=False";
            this.Text = "Datenblatt erstellen";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.frmLabelPrint_Closing);
            this.Load += new System.EventHandler(this.frmLabelPrint_Load);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmLabelPrint_HelpRequested);
            ((System.ComponentModel.ISupportInitialize)(this.grdDatas)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFileName.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }        

        /// <summary>
        /// The grid columns are built before the quantity column exists; they bind by field name
        /// once the data source is set at the end.
        /// </summary>
        private void frmLabelPrint_Load(object sender, System.EventArgs e)
        {
            try
            {               
                this.SetupGrid();
                // If the table already has a column of this name, Add throws, the catch below
                // shows the error and the grid is left unbound.
                this.mdtRecords.Columns.Add(new DataColumn("Quantity2Print", Type.GetType("System.Int32")));
                int iCount = this.mdtRecords.Rows.Count;
                int j = 0;
                ProgressForm PF = null;
                // Checked once, so every row is seeded the same way: from Quantity if that column
                // exists, otherwise with 1.
                bool bAddCount = this.mdtRecords.Columns.Contains("Quantity");
                for (int i = 0; i < this.mdtRecords.Rows.Count; i++)
                {
                    // The progress form is only created on the first pass and only for more than
                    // five rows; with 6 rows it shows "Zeile 1 von 6" through "Zeile 6 von 6",
                    // with 5 rows none appears.
                    if(j == 0 && iCount > 5)
                    {
                        PF = new ProgressForm("Bereite Daten vor...", "", iCount, 9);
                        PF.Show();
                    }

                    if(bAddCount)
                    {
                        this.mdtRecords.Rows[i]["Quantity2Print"] = ZallaFen.DataHandler.CInt(this.mdtRecords.Rows[i]["Quantity"]);
                    }
                    else
                    {
                        this.mdtRecords.Rows[i]["Quantity2Print"] = 1;
                    }                 
                    j += 1;
                    if(PF != null)
                    {
                        PF.StepAndStatus("Zeile " + j.ToString() + " von " + iCount.ToString());
                    }               
                }

                if(PF != null)
                {
                    PF.CloseAndDispose();
                }

                // Bound only after every row is seeded, so the editable quantity column opens with
                // its start values.
                this.grdDatas.DataSource = this.mdtRecords;
                SDGridHelper.SetFont(this.grdDatas, GlobalSettings.WinFormsDefaultFontName, -1);
                // The edit flag is reset last, after the loading steps have run.
                this.IsModified = false;
            }
            catch(Exception Exc)
            {
                this.mclsAppSettings.ExHandler.ShowException(Exc);
            }
        }

        private void btnCheck_Click(object sender, System.EventArgs e)
        {
            this.StartProcess();
        }

        /// <summary>
        /// Closing this dialog also closes and disposes the editor form, so the caller must not use
        /// its reference afterwards.
        /// </summary>
        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            if (this.frmX != null)
            {
                this.frmX.Close();
                this.frmX.Dispose();
            }
            
            this.Close();
        }

        private void btnSearchFile_Click(object sender, EventArgs e)
        {
            this.LoadLabelSheet();
        }

        private void frmLabelPrint_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
        {
            AppRoutines.DisplayHelp(this, "Listendruck_Etikettendruck.htm");

            // Marked handled so the help request is not passed on to the parent control.
            hlpevent.Handled = true;
        }

        private void frmLabelPrint_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Because CancelEdit currently always returns true, closing is never cancelled.
            e.Cancel = !this.CancelEdit();
        }

        protected override DevExpress.Skins.XtraForm.FormPainter CreateFormBorderPainter()
        {            
            return new ZallaFen.XtraFormPainter(this, this.LookAndFeel, GlobalSettings.WinFormsDefaultFontName);
        }

        /// <summary>
        /// Form settings are saved on every call, whatever the disposing flag, before the designer
        /// components are released.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            this.mclsAppSettings.SetIniFormValues(this);

            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Returns true in every case, since nothing inside the try can throw; the Closing handler
        /// reads true as permission to close.
        /// </summary>
        private bool CancelEdit()
        {
            bool bX = true;

            try
            {
                return bX;
            }
            catch (Exception Exc)
            {
                this.mclsAppSettings.ExHandler.ShowException(Exc);
                return bX;
            }
        }


        /// <summary>
        /// Rebuilds the single hidden-caption band from scratch, clearing earlier bands and columns
        /// first. "adress" gets ID and CompanyName1 (captioned from the ini settings);
        /// "instruments", "rooms" and "article" get ID and DescriptionLine1. All of these are
        /// read-only, and a Quantity2Print column is appended as the only editable one.
        /// </summary>
        private void SetupGrid()
        {
            try
            {
                SDGridBand sdGB;
                BandedGridColumn sdGC;

                sdGB = new SDGridBand();
                sdGB.Caption = "Felder";
                sdGB.Name = "gridBand1";
                sdGB.OptionsBand.ShowCaption = false;

                sdGB.Columns.Clear();
                this.gridView1.Bands.Clear();
                this.gridView1.Columns.Clear();

                // A null template type throws here; the catch shows the error and the grid keeps
                // no columns.
                switch (msTemplateType.ToLower())
                {
                    case "adress":
                        sdGC = new BandedGridColumn();
                        sdGC.AppearanceCell.Options.UseTextOptions = true;
                        sdGC.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
                        sdGC.Caption = "ID";
                        sdGC.FieldName = "ID";
                        sdGC.Name = "GridColumnId";
                        sdGC.OptionsColumn.AllowEdit = false;
                        sdGC.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
                        sdGC.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
                        sdGC.OptionsColumn.ReadOnly = true;
                        sdGC.Visible = true;
                        sdGC.Width = 55;
                        sdGB.Columns.Add(sdGC);
                        this.gridView1.Columns.Add(sdGC);
                        
                        sdGC = new BandedGridColumn();
                        sdGC.Caption = this.mclsAppSettings.IniValues.AdressCompanyName1;
                        sdGC.FieldName = "CompanyName1";
                        sdGC.Name = "GridColumnCompanyName1";
                        sdGC.OptionsColumn.AllowEdit = false;
                        sdGC.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
                        sdGC.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
                        sdGC.OptionsColumn.ReadOnly = true;
                        sdGC.Visible = true;
                        sdGC.Width = 150;
                        sdGB.Columns.Add(sdGC);
                        this.gridView1.Columns.Add(sdGC);
                        break;
                    case "instruments":
                    case "rooms":
                    case "article":
                        sdGC = new BandedGridColumn();
                        sdGC.AppearanceCell.Options.UseTextOptions = true;
                        sdGC.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
                        sdGC.Caption = "ID";
                        sdGC.FieldName = "ID";
                        sdGC.Name = "GridColumnId";
                        sdGC.OptionsColumn.AllowEdit = false;
                        sdGC.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
                        sdGC.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
                        sdGC.OptionsColumn.ReadOnly = true;
                        sdGC.Visible = true;
                        sdGC.Width = 55;
                        sdGB.Columns.Add(sdGC);
                        this.gridView1.Columns.Add(sdGC);
                        
                        sdGC = new BandedGridColumn();
                        sdGC.Caption = "Bezeichnung";
                        sdGC.FieldName = "DescriptionLine1";
                        sdGC.Name = "GridColumnDescriptionLine1";
                        sdGC.OptionsColumn.AllowEdit = false;
                        sdGC.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
                        sdGC.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
                        sdGC.OptionsColumn.ReadOnly = true;
                        sdGC.Visible = true;
                        sdGC.Width = 150;
                        sdGB.Columns.Add(sdGC);
                        this.gridView1.Columns.Add(sdGC);
                        break;                                             
                }

                sdGC = new BandedGridColumn();
                sdGC.Caption = "Menge";
                sdGC.FieldName = "Quantity2Print";
                sdGC.Name = "GridColumnQuantity2Print";
                sdGC.OptionsColumn.AllowEdit = true;
                sdGC.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
                sdGC.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
                sdGC.OptionsColumn.ReadOnly = false;
                sdGC.Visible = true;
                sdGC.Width = 50;
                sdGB.Columns.Add(sdGC);
                this.gridView1.Columns.Add(sdGC);

                // The band is added only after it holds all the columns, so the view shows them in
                // the order they were added.
                this.gridView1.Bands.Add(sdGB);               
            }
            catch(Exception Exc)
            {
                this.mclsAppSettings.ExHandler.ShowException(Exc);
            }
        }

        /// <summary>
        /// Expands the grid rows into print rows. For a row with ID 7 and Quantity2Print 3, the
        /// record with ID 7 is imported three times; a quantity of 0 or less adds nothing. On an
        /// exception the result is null if it fails before the Clone call, or the partly filled
        /// table if it fails after.
        /// </summary>
        private System.Data.DataTable PrepareTable()
        {
            System.Data.DataTable dtResult = null;
            
            try
            {
                DataRow[] drArray;
                // Works on a copy of the bound table, so the quantities the user edited are read
                // without touching the grid's data.
                System.Data.DataTable dtWork = ((DataTable)this.grdDatas.DataSource).Copy();
                string sId = "";

                // Clone copies only the schema, so ImportRow can carry every column value,
                // Quantity2Print included, into an empty table.
                dtResult = this.mdtRecords.Clone();

                int iCount = dtWork.Rows.Count;
                int j = 0;
                ProgressForm PF = null;
                for (int i = 0; i < dtWork.Rows.Count; i++)
                {
                    if (j == 0 && iCount > 5)
                    {
                        PF = new ProgressForm("Bereite Daten vor...", "", iCount, 9);
                        PF.Show();
                    }

                    for (int k = 0; k < ZallaFen.DataHandler.CInt(dtWork.Rows[i]["Quantity2Print"]); k++)
                    {
                        sId = ZallaFen.DataHandler.CString(dtWork.Rows[i]["ID"]);
                        // Single quotes are doubled to fit the Select expression syntax, so an ID
                        // "A'1" becomes 'A''1'. If several records share an ID, the first match is
                        // copied every time.
                        drArray = this.mdtRecords.Select("ID='" + sId.Replace("'", "''") + "'");
                        // An ID with no match in the records table is skipped without a message.
                        if (drArray.Length > 0)
                        {
                            dtResult.ImportRow(drArray[0]);
                        }
                    }
                    j += 1;

                    if (PF != null)
                    {
                        PF.StepAndStatus("Zeile " + j.ToString() + " von " + iCount.ToString());
                    }
                }

                if (PF != null)
                {
                    PF.CloseAndDispose();
                }
                

                return dtResult;
            }
            catch (Exception Exc)
            {
                this.mclsAppSettings.ExHandler.ShowException(Exc);
            }

            return dtResult;
        }

        /// <summary>
        /// Prints with the loaded template: it needs a layout from LoadLabelSheet, makes sure a
        /// usable editor form exists, builds the expanded table and then shows the editor maximized
        /// with the result.
        /// </summary>
        private void StartProcess()
        {
            try
            {
                System.Data.DataTable dtTemp;

                // Nothing is printed until a template file has been loaded successfully.
                if (this.psLabelLayout == null)
                {
                    this.mclsAppSettings.DisplayMessage("Bitte zuerst die Vorlage auswählen !"); 
                    return;
                }
                
                if(this.psLabelLayout.String != "")
                {
                    // A closed editor is replaced by a new "label"/"Default" instance, shown
                    // minimized and with its template loaded before printing into it. A null
                    // editor reference throws here and is caught below.
                    if (this.frmX.IsClosed)
                    {
                        frmX.Dispose();
                        this.frmX = new frmReportsEditor(this.mclsAppSettings, "label", "Default");
                        FormWindowState fws = this.frmX.WindowState;
                        this.frmX.WindowState = FormWindowState.Minimized;
                        this.frmX.Loading = true;
                        this.frmX.Show();
                        this.frmX.TemplateLoad();                       
                    }

                    dtTemp = this.PrepareTable();
                    AppRoutines.PrintLabels(this.frmX, dtTemp, this.psLabelLayout, this.psLabelProperties,
                        true, "", this.mclsAppSettings);

                    // Only after printing is the editor and its text control made visible and
                    // maximized, so the user sees the finished labels.
                    this.frmX.SDTextControl.Visible = true;
                    this.frmX.Visible = true;
                    this.frmX.WindowState = FormWindowState.Maximized;
                }
                else if(this.frmX != null)
                {
                    this.frmX.Close();
                    this.frmX.Dispose();
                }
                
            }
            catch (Exception Exc)
            {
                this.mclsAppSettings.ExHandler.ShowException(Exc);
            }
        }      

        /// <summary>
        /// Returns true only when the chosen file is readable and recognized as an ZenlaVik document.
        /// Other XML files are ignored without a message and leave the previous layout in place.
        /// </summary>
        private bool LoadLabelSheet()
        {
            bool bX = false;

            try
            {
                OpenFileDialog openFileDlg = new OpenFileDialog();
                openFileDlg.Title = "Etikettenformat laden";
                // The filter limits the dialog to the extension of the current template type;
                // other types get the dialog's default filter.
                switch (this.msTemplateType.ToLower())
                {
                    case "adress":
                        openFileDlg.Filter = "XML Adressen (*.xmlad)|*.xmlad";
                        break;
                    case "article":
                        openFileDlg.Filter = "XML Artikel (*.xmlar)|*.xmlar";
                        break;
                    case "rooms":
                        openFileDlg.Filter = "XML Räume (*.xmlro)|*.xmlro";
                        break;
                    case "instruments":
                        openFileDlg.Filter = "XML Geräte (*.xmlin)|*.xmlin";
                        break;
                    default:
                        break;
                }
                openFileDlg.AddExtension = true;

                if (openFileDlg.ShowDialog() == DialogResult.OK)
                {
                    if (!string.IsNullOrEmpty(openFileDlg.FileName))
                    {
                        ZallaFen.XML.SDXML clsXML = new SDXML(openFileDlg.FileName);
                        if (!clsXML.IsReadableXmlDocument)
                        {
                            this.mclsAppSettings.DisplayMessage("Das Dokument kann nicht gelesen werden! \r\nMöglicherweise ist es beschädigt, oder fehlerhaft erstellt worden.");
                        }
                        else if (clsXML.IsZenlaVikXmlDocument)
                        {
                            clsXML.GetDocument();
                            System.Xml.XmlNodeList xmlNL = null;
                            xmlNL = clsXML.NodeList("LabelProperties");
                            ParamString psTemp;
                            // Only the first matching node's attributes are used. Properties and
                            // layout are updated independently, so a file without LabelProperties
                            // keeps the properties from an earlier load.
                            if (xmlNL != null)
                            {
                                if (this.psLabelProperties == null)
                                {
                                    // The object is created once and later loads overwrite its
                                    // String, so the same instance is reused.
                                    this.psLabelProperties = new ParamString("");
                                }
                                psTemp = clsXML.GetAttributes(xmlNL[0]);
                                this.psLabelProperties.String = psTemp.String;
                            }
                            xmlNL = clsXML.NodeList("LabelLayout");
                            if (xmlNL != null)
                            {
                                if (this.psLabelLayout == null)
                                {
                                    this.psLabelLayout = new ParamString("");
                                }
                                psTemp = clsXML.GetAttributes(xmlNL[0]);
                                this.psLabelLayout.String = psTemp.String;
                            }
                            // The path is shown only after a successful load, so the text box
                            // always names the template whose values are in use.
                            this.txtFileName.Text = openFileDlg.FileName;
                            bX = true;
                        }
                    }
                }


                return bX;
            }
            catch (Exception Exc)
            {
                // Exceptions here go to HandleInternalException rather than
                // ExHandler.ShowException, and the method returns false.
                this.mclsAppSettings.HandleInternalException(Exc);
            }

            return bX;
        }
    }
}
