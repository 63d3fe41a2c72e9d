/*
 * Shows an information dialog with the program version and link timestamp, the database version
 * and type, operating system details, the versions of a few referenced libraries, and a
 * per-version change history read from a semicolon-separated History.txt beside the application.
 * On Load, the dtHistory table is built and filled from the file, and the distinct versions go
 * sorted into a combo box; selecting the last (highest) entry filters the grid to that version's
 * rows. sDatabaseMessage is computed once and shared by the info button's tooltip and its click
 * handler. Closing goes through CancelEdit, which prompts about unsaved changes only while
 * IsModified is set.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.ComponentModel;
using System.Windows.Forms;
using System.Reflection;
using System.IO;
using System.Runtime.CompilerServices;

using ZallaFen.Reflection;
using static ZallaFen.RoutinesWin32;
using DataHandler = ZallaFen.DataHandler;
using SupportedDatabases = ZallaFen.DataHandler.SupportedDatabases;

namespace ZenlaVik
{
    /// <summary>
    /// Dialog form that reads its data on Load; it needs an AppSettings instance for connection,
    /// database type, messages and exception display.
    /// </summary>
    public class frmProgrammInfo : DevExpress.XtraEditors.XtraForm
    {

        #region 'Private Objekte'
        /// <summary>
        /// Application context passed to the constructor; it is used for the database connection,
        /// the database type, user id, messages and exception handling.
        /// </summary>
        private AppSettings mclsAppSettings;
        /// <summary>
        /// Edit-mode flag; it is only written, by DetailsSwitchEditMode.
        /// </summary>
        private bool mbEditmode;
        /// <summary>
        /// Backing field for IsModified; the value decides whether closing prompts to save.
        /// </summary>
        private bool mbEditFlag;

        //Data für Version History
        private DataTable dtHistory = null;
        #endregion

        #region Controls
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.LabelControl lblVersionProgramm;
        private ZallaFen.Controls.IO.SDTextBox txtVersionProgramm;
        private DevExpress.XtraEditors.LabelControl lblVersionHistory;
        private DevExpress.XtraEditors.ComboBoxEdit cmbVersion;
        private DevExpress.XtraEditors.LabelControl lblVersion;
        private ZallaFen.Controls.IO.SDTextBox txtVersion;
        private DevExpress.XtraGrid.GridControl grdDatas;
        private DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView GridView1;
        private DevExpress.XtraEditors.LabelControl lblDatabasetype;
        private ZallaFen.Controls.IO.SDTextBox txtDatabasetype;
        private ZallaFen.Controls.IO.SDMultiLineTextBox memWindowsInfo;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private ZallaFen.Controls.IO.SDMultiLineTextBox memUsedAssemblies;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.SimpleButton btnInformation;
        private System.ComponentModel.IContainer components = null;
        #endregion

        #region Konstruktoren

        /// <summary>
        /// SetFormValues runs before InitializeComponent and SetupForm runs after it, so the second
        /// call sees the finished controls.
        /// </summary>
        public frmProgrammInfo(AppSettings clsX)
        {
            mclsAppSettings = clsX;
            //Context den MW übergeben
            mclsAppSettings.SetFormValues(this);

            InitializeComponent();

            //Konfigurationen vornehmen 
            mclsAppSettings.SetupForm(this);
        }
        #endregion

        #region 'Properties'
        private bool IsModified
        {
            get { return mbEditFlag; }
            set { mbEditFlag = value; }
        }

        /// <summary>
        /// Number of versions in the combo; Load uses Count - 1 to select the last, highest entry,
        /// which gives -1 (no selection) when the history is empty.
        /// </summary>
        private int VersionsCount
        {
            get { return cmbVersion.Properties.Items.Count; }
        }
        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Designer-built layout: BeginInit/EndInit and SuspendLayout/ResumeLayout bracket the
        /// property setup, and the Click, SelectedIndexChanged, Closing and Load handlers are wired
        /// here.
        /// </summary>
        private void InitializeComponent()
        {
            DevExpress.Utils.SuperToolTip superToolTipCancel = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleCancel = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTipInformation = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleInformation = new DevExpress.Utils.ToolTipTitleItem();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.lblVersionProgramm = new DevExpress.XtraEditors.LabelControl();
            this.txtVersionProgramm = new ZallaFen.Controls.IO.SDTextBox();
            this.lblVersionHistory = new DevExpress.XtraEditors.LabelControl();
            this.cmbVersion = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lblVersion = new DevExpress.XtraEditors.LabelControl();
            this.txtVersion = new ZallaFen.Controls.IO.SDTextBox();
            this.grdDatas = new DevExpress.XtraGrid.GridControl();
            this.GridView1 = new DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView();
            this.lblDatabasetype = new DevExpress.XtraEditors.LabelControl();
            this.txtDatabasetype = new ZallaFen.Controls.IO.SDTextBox();
            this.memWindowsInfo = new ZallaFen.Controls.IO.SDMultiLineTextBox();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.memUsedAssemblies = new ZallaFen.Controls.IO.SDMultiLineTextBox();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.btnInformation = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.txtVersionProgramm.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbVersion.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtVersion.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdDatas)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDatabasetype.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.memWindowsInfo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.memUsedAssemblies.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.Location = new System.Drawing.Point(351, 404);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(40, 40);
            toolTipTitleCancel.Text = "Abbrechen";
            superToolTipCancel.Items.Add(toolTipTitleCancel);
            this.btnCancel.SuperTip = superToolTipCancel;
            this.btnCancel.TabIndex = 13;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // lblVersionProgramm
            // 
            this.lblVersionProgramm.Appearance.Options.UseFont = true;
            this.lblVersionProgramm.Location = new System.Drawing.Point(12, 16);
            this.lblVersionProgramm.Name = "lblVersionProgramm";
            this.lblVersionProgramm.Size = new System.Drawing.Size(93, 14);
            this.lblVersionProgramm.TabIndex = 16;
            this.lblVersionProgramm.Text = "Programmversion";
            // 
            // txtVersionProgramm
            // 
            this.txtVersionProgramm.DataField = "";
            this.txtVersionProgramm.Location = new System.Drawing.Point(12, 39);
            this.txtVersionProgramm.MaxLength = 0;
            this.txtVersionProgramm.Name = "txtVersionProgramm";
            this.txtVersionProgramm.Properties.Appearance.Options.UseFont = true;
            this.txtVersionProgramm.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.White;
            this.txtVersionProgramm.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtVersionProgramm.Properties.NullValuePromptAlwaysVisible = false;
            this.txtVersionProgramm.Properties.ReadOnly = true;
            this.txtVersionProgramm.Size = new System.Drawing.Size(115, 21);
            this.txtVersionProgramm.TabIndex = 18;
            this.txtVersionProgramm.TypeCode = 0;
            // 
            // lblVersionHistory
            // 
            this.lblVersionHistory.Appearance.Options.UseFont = true;
            this.lblVersionHistory.Location = new System.Drawing.Point(12, 156);
            this.lblVersionHistory.Name = "lblVersionHistory";
            this.lblVersionHistory.Size = new System.Drawing.Size(81, 14);
            this.lblVersionHistory.TabIndex = 19;
            this.lblVersionHistory.Text = "Versionshistory";
            // 
            // cmbVersion
            // 
            this.cmbVersion.Location = new System.Drawing.Point(12, 175);
            this.cmbVersion.Name = "cmbVersion";
            this.cmbVersion.Properties.Appearance.Options.UseFont = true;
            this.cmbVersion.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbVersion.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.cmbVersion.Size = new System.Drawing.Size(86, 21);
            this.cmbVersion.TabIndex = 20;
            this.cmbVersion.SelectedIndexChanged += new System.EventHandler(this.cmbVersion_SelectedIndexChanged);
            // 
            // lblVersion
            // 
            this.lblVersion.Appearance.Options.UseFont = true;
            this.lblVersion.Location = new System.Drawing.Point(131, 16);
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.Size = new System.Drawing.Size(97, 14);
            this.lblVersion.TabIndex = 15;
            this.lblVersion.Text = "Datenbankversion";
            // 
            // txtVersion
            // 
            this.txtVersion.DataField = "";
            this.txtVersion.Location = new System.Drawing.Point(133, 39);
            this.txtVersion.MaxLength = 0;
            this.txtVersion.Name = "txtVersion";
            this.txtVersion.Properties.Appearance.Options.UseFont = true;
            this.txtVersion.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.White;
            this.txtVersion.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtVersion.Properties.NullValuePromptAlwaysVisible = false;
            this.txtVersion.Properties.ReadOnly = true;
            this.txtVersion.Size = new System.Drawing.Size(89, 21);
            this.txtVersion.TabIndex = 17;
            this.txtVersion.TypeCode = 0;
            // 
            // grdDatas
            // 
            this.grdDatas.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.grdDatas.Location = new System.Drawing.Point(12, 201);
            this.grdDatas.MainView = this.GridView1;
            this.grdDatas.Name = "grdDatas";
            this.grdDatas.Size = new System.Drawing.Size(373, 197);
            this.grdDatas.TabIndex = 21;
            this.grdDatas.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.GridView1});
            // 
            // GridView1
            // 
            this.GridView1.GridControl = this.grdDatas;
            this.GridView1.Name = "GridView1";
            this.GridView1.OptionsFilter.AllowFilterEditor = false;
            this.GridView1.OptionsMenu.EnableColumnMenu = false;
            this.GridView1.OptionsView.ShowBands = false;
            this.GridView1.OptionsView.ShowGroupPanel = false;
            // 
            // lblDatabasetype
            // 
            this.lblDatabasetype.Appearance.Options.UseFont = true;
            this.lblDatabasetype.Location = new System.Drawing.Point(234, 16);
            this.lblDatabasetype.Name = "lblDatabasetype";
            this.lblDatabasetype.Size = new System.Drawing.Size(77, 14);
            this.lblDatabasetype.TabIndex = 22;
            this.lblDatabasetype.Text = "Datenbanktyp";
            // 
            // txtDatabasetype
            // 
            this.txtDatabasetype.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtDatabasetype.DataField = "";
            this.txtDatabasetype.Location = new System.Drawing.Point(228, 39);
            this.txtDatabasetype.MaxLength = 0;
            this.txtDatabasetype.Name = "txtDatabasetype";
            this.txtDatabasetype.Properties.Appearance.Options.UseFont = true;
            this.txtDatabasetype.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.White;
            this.txtDatabasetype.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtDatabasetype.Properties.NullValuePromptAlwaysVisible = false;
            this.txtDatabasetype.Properties.ReadOnly = true;
            this.txtDatabasetype.Size = new System.Drawing.Size(157, 21);
            this.txtDatabasetype.TabIndex = 23;
            this.txtDatabasetype.TypeCode = 0;
            // 
            // memWindowsInfo
            // 
            this.memWindowsInfo.AutoScrollBar = false;
            this.memWindowsInfo.DataField = "";
            this.memWindowsInfo.Location = new System.Drawing.Point(12, 89);
            this.memWindowsInfo.MaxLength = 0;
            this.memWindowsInfo.Name = "memWindowsInfo";
            this.memWindowsInfo.Properties.Appearance.Options.UseFont = true;
            this.memWindowsInfo.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.White;
            this.memWindowsInfo.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.memWindowsInfo.Properties.NullValuePromptAlwaysVisible = false;
            this.memWindowsInfo.Properties.ReadOnly = true;
            this.memWindowsInfo.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.memWindowsInfo.Size = new System.Drawing.Size(179, 57);
            this.memWindowsInfo.TabIndex = 24;
            this.memWindowsInfo.TypeCode = 0;
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Options.UseFont = true;
            this.labelControl1.Location = new System.Drawing.Point(12, 69);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(82, 14);
            this.labelControl1.TabIndex = 25;
            this.labelControl1.Text = "Betriebssystem";
            // 
            // memUsedAssemblies
            // 
            this.memUsedAssemblies.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.memUsedAssemblies.AutoScrollBar = false;
            this.memUsedAssemblies.DataField = "";
            this.memUsedAssemblies.Location = new System.Drawing.Point(197, 89);
            this.memUsedAssemblies.MaxLength = 0;
            this.memUsedAssemblies.Name = "memUsedAssemblies";
            this.memUsedAssemblies.Properties.Appearance.Options.UseFont = true;
            this.memUsedAssemblies.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.White;
            this.memUsedAssemblies.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.memUsedAssemblies.Properties.NullValuePromptAlwaysVisible = false;
            this.memUsedAssemblies.Properties.ReadOnly = true;
            this.memUsedAssemblies.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.memUsedAssemblies.Size = new System.Drawing.Size(188, 57);
            this.memUsedAssemblies.TabIndex = 26;
            this.memUsedAssemblies.TypeCode = 0;
            // 
            // labelControl2
            // 
            this.labelControl2.Appearance.Options.UseFont = true;
            this.labelControl2.Location = new System.Drawing.Point(197, 69);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(102, 14);
            this.labelControl2.TabIndex = 27;
            this.labelControl2.Text = "Verwendete Tools";
            // 
            // btnInformation
            // 
            this.btnInformation.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnInformation.Location = new System.Drawing.Point(365, 13);
            this.btnInformation.Name = "btnInformation";
            this.btnInformation.Size = new System.Drawing.Size(20, 20);
            toolTipTitleInformation.Text = "Informationen zur Datenbank";
            superToolTipInformation.Items.Add(toolTipTitleInformation);
            this.btnInformation.SuperTip = superToolTipInformation;
            this.btnInformation.TabIndex = 28;
            this.btnInformation.Text = "I";
            this.btnInformation.Click += new System.EventHandler(this.btnInformation_Click);
            // 
            // frmProgrammInfo
            // 
            this.Appearance.ForeColor = System.Drawing.SystemColors.Control;
            this.Appearance.Options.UseForeColor = true;
            this.ClientSize = new System.Drawing.Size(397, 449);
            this.Controls.Add(this.btnInformation);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.memUsedAssemblies);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.memWindowsInfo);
            this.Controls.Add(this.txtDatabasetype);
            this.Controls.Add(this.lblDatabasetype);
            this.Controls.Add(this.grdDatas);
            this.Controls.Add(this.cmbVersion);
            this.Controls.Add(this.lblVersionHistory);
            this.Controls.Add(this.txtVersionProgramm);
            this.Controls.Add(this.txtVersion);
            this.Controls.Add(this.lblVersionProgramm);
            this.Controls.Add(this.lblVersion);
            this.Controls.Add(this.btnCancel);
            this.MinimumSize = new System.Drawing.Size(350, 350);
            this.Name = "frmProgrammInfo";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Tag = "LoadDevExSpellChecker=False";
            this.Text = "Programm Informationen";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.frmProgrammInfo_Closing);
            this.Load += new System.EventHandler(this.frmProgrammInfo_Load);
            ((System.ComponentModel.ISupportInitialize)(this.txtVersionProgramm.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbVersion.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtVersion.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdDatas)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDatabasetype.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.memWindowsInfo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.memUsedAssemblies.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion


        #region FormEvents

        /// <summary>
        /// Builds the history table, then fills and displays everything; the order matters because
        /// each step reads what the previous one produced.
        /// </summary>
        private void frmProgrammInfo_Load(object sender, EventArgs e)
        {
            try
            {
                #region Datatable History erzeugen
                // Five columns matching the file layout: ID is the line number in History.txt, and
                // Version, Grouping, Description and User are the first four semicolon-separated
                // fields.
                dtHistory = new DataTable("dtHistory");
                DataColumn dcTab = new DataColumn();
                dcTab.ColumnName = "ID";
                dcTab.DataType = Type.GetType("System.Int32");
                dtHistory.Columns.Add(dcTab);

                dcTab = new DataColumn();
                dcTab.ColumnName = "Version";
                dcTab.DataType = Type.GetType("System.String");
                dtHistory.Columns.Add(dcTab);

                dcTab = new DataColumn();
                dcTab.ColumnName = "Grouping";
                dcTab.DataType = Type.GetType("System.String");
                dtHistory.Columns.Add(dcTab);

                dcTab = new DataColumn();
                dcTab.ColumnName = "Description";
                dcTab.DataType = Type.GetType("System.String");
                dtHistory.Columns.Add(dcTab);

                dcTab = new DataColumn();
                dcTab.ColumnName = "User";
                dcTab.DataType = Type.GetType("System.String");
                dtHistory.Columns.Add(dcTab);
                #endregion

                // Fills dtHistory; if History.txt is missing, a message is shown and the table
                // stays empty.
                LoadDataTable();

                // sDatabaseMessage must be filled before it is added as an extra tooltip line on
                // the info button.
                FillDatabaseMessage();
                btnInformation.SuperTip.Items.Add(sDatabaseMessage);

                // Columns are created before any data is bound, so the grid never builds columns
                // on its own from the DataTable.
                SetupGrid();

                //Grid mit den richtigen Fonteinstellungen definieren
                ZallaFen.SDGridHelper.SetFont(grdDatas, ZallaFen.GlobalSettings.WinFormsDefaultFontName);
                
                LoadValues();

                // The combo is filled from dtHistory, so this must come after LoadDataTable;
                // setting the index afterwards raises SelectedIndexChanged, which filters the
                // grid.
                FillComboVersion();
                cmbVersion.SelectedIndex = VersionsCount - 1;

                DisplayWindowsInfo();
                DisplayAssembliesInfo();


                // The grid gets the shared "GridStandard" context menu from AppSettings.
                grdDatas.ContextMenuStrip = mclsAppSettings.ContextMenue("GridStandard", false, false, true);

                //Alle Optionen werden disabled,Text
                DetailsSwitchEditMode(false);

                //'Änderung wurden nicht durchgeführt
                IsModified = false;


            }
            catch (Exception ex)
            {
                // Any failure during loading is shown to the user, and the form stays open with
                // whatever was filled up to that point.
                mclsAppSettings.ExHandler.ShowException(ex);
            }

        }

        #endregion

        #region EventHandlers

        private void btnEdit_Click(System.Object sender, System.EventArgs e)
        {
            //Bearbeitungsmodus aktivieren
            DetailsSwitchEditMode(true);
        }


        /// <summary>
        /// Closes only when DetailsUpdate reports success.
        /// </summary>
        private void btnCheck_Click(System.Object sender, System.EventArgs e)
        {
            if (DetailsUpdate() == true)
            {
                this.Close();
            }
        }

        private void btnCancel_Click(System.Object sender, System.EventArgs e)
        {
            this.Close();
        }


        private void cmbVersion_SelectedIndexChanged(System.Object sender, System.EventArgs e)
        {
            DisplayVersionsHistory();
        }


        /// <summary>
        /// Closing is cancelled exactly when CancelEdit returns false, that is, when the user
        /// dismisses the save prompt or saving fails.
        /// </summary>
        private void frmProgrammInfo_Closing(System.Object sender, System.ComponentModel.CancelEventArgs e)
        {
            //'Schließen wird ggf. abgebrochen
            e.Cancel = !CancelEdit();

        }
        #endregion


        #region Standard-Forms

        /// <summary>
        /// Replaces the border painter so the title bar uses the application's default WinForms
        /// font.
        /// </summary>
        protected override DevExpress.Skins.XtraForm.FormPainter CreateFormBorderPainter()
        {
            return new ZallaFen.XtraFormPainter(this, this.LookAndFeel, ZallaFen.GlobalSettings.WinFormsDefaultFontName);
        }

        /// <summary>
        /// Form values are written back through AppSettings before the components are disposed,
        /// while the form still exists.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            mclsAppSettings.SetIniFormValues(this);

            if ((disposing) && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);

        }
        #endregion

        #region Methoden

        /// <summary>
        /// Returns true when closing may proceed. With no changes it returns true at once;
        /// otherwise Yes saves through DetailsUpdate, No discards, and any other dialog result
        /// returns false. Edit mode is left only when closing proceeds.
        /// </summary>
        private bool CancelEdit()
        {
            bool bCancelEdit = true;

            try
            {

                //'Wurden Änderungen vorgenommen = Speichern
                if (IsModified == true)
                {
                    switch (mclsAppSettings.ExHandler.DlgSaveChanges())
                    {
                        case DialogResult.Yes:

                            //Änderungen Speichern , bei Fehler wird abgebrochen
                            bCancelEdit = DetailsUpdate();

                            break;
                        case DialogResult.No:
                            bCancelEdit = true;
                            break;
                        default:
                            bCancelEdit = false;
                            break;
                    }

                    //'Bearbeitung beenden
                    if (bCancelEdit == true)
                    {
                        DetailsSwitchEditMode(false);
                    }
                }
                return bCancelEdit;
            }
            catch (Exception ex)
            {
                // On an exception the last value of bCancelEdit is returned, which is true unless
                // a branch already set it to false.
                mclsAppSettings.ExHandler.ShowException(ex);
                return bCancelEdit;
            }
        }

        /// <summary>
        /// Rebuilds the banded grid from scratch: existing columns are cleared, five columns are
        /// added to a single band, and a saved layout can then be applied on top.
        /// </summary>
        private void SetupGrid()
        {
            try
            {
                DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView objGridStandardArticles = GridView1;

                //Standard Columns erzeugen
                DevExpress.XtraGrid.Views.BandedGrid.SDGridBand objGroup1;

                objGroup1 = new DevExpress.XtraGrid.Views.BandedGrid.SDGridBand();
                objGroup1.Columns.Clear();

                objGridStandardArticles.Columns.Clear();

                #region Columns
                //Column ID
                DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn ColumnID = AppRoutines.GetDefaultColumn("ID", "ID", "GridColumnIdDoc", false, 70, false);
                ColumnID.AppearanceCell.Options.UseTextOptions = true;
                ColumnID.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
                ZallaFen.SDGridHelper.AddGridColumn((DevExpress.XtraGrid.Views.Grid.GridView)objGridStandardArticles, objGroup1, ColumnID);

                //Column Version
                DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn ColumnVersion = AppRoutines.GetDefaultColumn("Version", "Version", true, 75, false);
                ZallaFen.SDGridHelper.AddGridColumn((DevExpress.XtraGrid.Views.Grid.GridView)objGridStandardArticles, objGroup1, ColumnVersion);

                //Column Grouping
                DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn ColumnGrouping = AppRoutines.GetDefaultColumn("Grouping", "Bereich", true, 70, false);
                ZallaFen.SDGridHelper.AddGridColumn((DevExpress.XtraGrid.Views.Grid.GridView)objGridStandardArticles, objGroup1, ColumnGrouping);

                //Column Description
                DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn ColumnDescription = AppRoutines.GetDefaultColumn("Description", "Beschreibung", true, 180, false);
                ZallaFen.SDGridHelper.AddGridColumn((DevExpress.XtraGrid.Views.Grid.GridView)objGridStandardArticles, objGroup1, ColumnDescription);

                //Column User
                DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn ColumnUser = AppRoutines.GetDefaultColumn("User", "Benutzer", false, 35, false);
                ZallaFen.SDGridHelper.AddGridColumn((DevExpress.XtraGrid.Views.Grid.GridView)objGridStandardArticles, objGroup1, ColumnUser);
                #endregion

                objGridStandardArticles.Bands.Add(objGroup1);

                if (mclsAppSettings.IniValues.ReloadGridLayoutAutomatically)
                {
                    // The layout file is named from grid name, form name and user id, e.g. AppPath
                    // + "\Layout\grdDatas_frmProgrammInfo_7.xml" for user 7; it is restored only
                    // after the columns exist so the layout has columns to apply to.
                    string sPathGridLayout = AppSettings.AppPath + @"\Layout\" + grdDatas.Name + "_" + grdDatas.FindForm().Name.ToString() + "_" + mclsAppSettings.UserId + ".xml";
                    AppRoutines.RestoreGridLayout(grdDatas, sPathGridLayout, false);
                }

            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }

        }

        /// <summary>
        ///'Daten aktuallisieren , wenn Fehler, dann wird abgebrochen
        /// </summary>
        private bool DetailsUpdate()
        {
            try
            {
                IsModified = false;

                return true;
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
                return false;
            }

        }

        /// <summary>
        /// Fills the three header boxes and adds the process bitness to the form title.
        /// </summary>
        private void LoadValues()
        {
            try
            {
                string sVersion = "";
                string sVersion2 = "";
                string sDatabase = "";

                //Programmversion
                System.Version ProgrammVersion = Assembly.GetExecutingAssembly().GetName().Version;

                //Datenbankversion
                Tables.Application dbApplication = new Tables.Application(mclsAppSettings.Connection);
                // The database version comes from the Application table entry DATABASE_VERSION; if
                // the read fails, the box stays empty.
                if (dbApplication.Read("DATABASE_VERSION") == true)
                {
                    sVersion2 = dbApplication.Val.ToString();
                }
                txtVersion.Text = sVersion2;

                #region Datenbanktype
                // Maps the configured database type to a German display label; a type not listed
                // leaves the box empty.
                switch (mclsAppSettings.DatabaseType)
                {
                    case SupportedDatabases.Access:
                        sDatabase = "Access Datenbank";
                        break;
                    case SupportedDatabases.SqlServer:
                        sDatabase = "SQL Datenbank";
                        break;
                    case SupportedDatabases.MySql:
                        sDatabase = "MySQL Datenbank";
                        break;
                    case SupportedDatabases.Oracle:
                        sDatabase = "Oracle Datenbank";
                        break;
                    case SupportedDatabases.SqlAzure:
                        sDatabase = "SQL Azure Datenbank";
                        break;
                    case SupportedDatabases.PostgreSql:
                        sDatabase = "PostgreSql Datenbank";
                        break;
                }
                txtDatabasetype.Text = sDatabase;
                #endregion

                sVersion = ProgrammVersion.Major.ToString() + "." + ProgrammVersion.Minor.ToString() + "." + ProgrammVersion.Build.ToString();

                DateTime LinkerTimestampIni = ZallaFen.AssemblyHelper.GetLinkerTimestamp(Assembly.GetExecutingAssembly().Location);
                // The linker timestamp of the running assembly is converted to an integer by
                // ConvertToInt and formatted with thousands separators after the version, e.g.
                // "2.4.17   -   " followed by that number.
                txtVersionProgramm.Text = sVersion + "   -   " + DataHandler.FormatValue(ZallaFen.DateTimeUtilities.ConvertToInt(LinkerTimestampIni), "#,###");

                // mit Hilfe von Memeber IntPtr.Size bestimmen, ob der Prozess ein 32-Bit oder 64-Bit Prozess ist
                if (IntPtr.Size == 4 || OSInfo.Is32BitProcessOn64BitProcessor() == true)
                {
                    this.Text = this.Text + " - 32 Bit";
                }
                else
                {
                    this.Text = this.Text + " - 64 Bit";
                }

            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }

        }

        /// <summary>
        /// Only records the requested mode; no controls are changed here.
        /// </summary>
        private void DetailsSwitchEditMode(bool bAllowEdit)
        {
            try
            {
                mbEditmode = bAllowEdit;

            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Reads History.txt from the application path line by line with the system default
        /// encoding and adds one row per line after the first.
        /// </summary>
        private void LoadDataTable()
        {
            //Fileobjekt für die History
            StreamReader objFile = null;

            try
            {
                string strZeile;
                int iLine = 0;
                string strTrennzeichen;
                strTrennzeichen = ";";


                DataRow foundRow;
                string sFile = AppSettings.AppPath + "History.txt";

                //Prüfen, ob die History Datei vorhanden ist
                if (File.Exists(sFile) == false)
                {
                    mclsAppSettings.DisplayMessage("Die History Datei wurde nicht gefunden !");
                    return;
                }

                //'Datei wird geöffnet
                objFile = new StreamReader(sFile, System.Text.Encoding.Default);
                // Each line is split on semicolons; fields after the fourth are ignored.
                while ((strZeile = objFile.ReadLine()) != null)
                {
                    string[] sZeilenArray = strZeile.Split(strTrennzeichen.ToCharArray());

                    // A row is created for every line, but the header line's row is never added to
                    // the table.
                    foundRow = dtHistory.NewRow();

                    // Header nicht mitnehmen
                    if (iLine != 0)
                    {
                        foundRow["ID"] = iLine;
                        // A line with fewer than four fields throws here; the catch shows the
                        // exception and stops reading, and the rows already added stay in the
                        // table.
                        foundRow["Version"] = sZeilenArray[0];
                        foundRow["Grouping"] = sZeilenArray[1];
                        foundRow["Description"] = sZeilenArray[2];
                        foundRow["User"] = sZeilenArray[3];

                        //Daten in die Datatable einfügen
                        dtHistory.Rows.Add(foundRow);
                    }

                    iLine = iLine + 1;
                }

                return;

            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
                return;
            }
            finally
            {
                // The reader is closed on every exit path; it is still null when the file did not
                // exist.
                if (objFile != null)
                {
                    objFile.Close();
                }
            }
        }

        /// <summary>
        /// Builds a three-line text: name with bitness, service pack, then the version string.
        /// </summary>
        private void DisplayWindowsInfo()
        {

            string sWindowsInfo = "";

            // For major version 6 with minor above 1, the name comes from OSInfo.NameFromRegistry
            // instead of OSInfo.Name; e.g. 6.2 and 6.3 use the registry name, and 6.1 does not.
            if (OSInfo.MajorVersion == 6 && OSInfo.MinorVersion > 1)
            {
                sWindowsInfo = OSInfo.NameFromRegistry + " - " + OSInfo.Bits.ToString() + " Bit";
            }
            else
            {
                sWindowsInfo = OSInfo.Name + " - " + OSInfo.Bits.ToString() + " Bit";
            }

            sWindowsInfo += Environment.NewLine + OSInfo.ServicePack;

            sWindowsInfo += Environment.NewLine + "Version: " + OSInfo.VersionString;

            memWindowsInfo.Text = sWindowsInfo;

        }

        /// <summary>
        /// Lists the versions of up to three library families found among the assemblies referenced
        /// by the assembly that ReflectionHelper reports for this form.
        /// </summary>
        private void DisplayAssembliesInfo()
        {
            string sUsedInfo = "";

            ReflectionHelper objReflection = new ReflectionHelper(this);

            AssemblyName[] clsAssemblies = objReflection.Assembly.GetReferencedAssemblies();

            bool bDevExpress = false;
            bool bTXTextControl = false;
            bool bRedemption = false;

            // Each family is reported once, using its first matching reference: DevExpress and
            // TXTextControl by name prefix, Redemption anywhere in the name. Families that are not
            // found are left out, so the text can be empty.
            foreach (var assembly in clsAssemblies)
            {
                if (!bDevExpress && assembly.Name.StartsWith("DevExpress"))
                {
                    sUsedInfo += @"DevExpress: " + assembly.Version.ToString() + Environment.NewLine;
                    bDevExpress = true;
                }
                if (!bTXTextControl && assembly.Name.StartsWith("TXTextControl"))
                {
                    sUsedInfo += @"TXTextControl: " + assembly.Version.ToString() + Environment.NewLine;
                    bTXTextControl = true;
                }
                if (!bRedemption && assembly.Name.Contains("Redemption"))
                {
                    sUsedInfo += @"Redemption: " + assembly.Version.ToString() + Environment.NewLine;
                    bRedemption = true;
                }
                // Once all three families are found, the remaining references are not checked.
                if (bRedemption && bTXTextControl && bDevExpress)
                {
                    break;
                }
                
            }

            memUsedAssemblies.Text = sUsedInfo;

        }

        /// <summary>
        /// Shows only the history rows whose Version text equals the selected combo entry.
        /// </summary>
        private void DisplayVersionsHistory()
        {
            try
            {
                string sVersion = cmbVersion.SelectedItem.ToString();

                // The grid is hidden while its data source is swapped and shown again afterwards.
                grdDatas.Visible = false;
                // The filter compares the combo text with the raw file text, so a row matches only
                // when its Version field is written exactly in the combo's three-part form.
                grdDatas.DataSource = ZallaFen.SDTableHelper.Select(dtHistory, "Version='" + sVersion + "'");
                grdDatas.Visible = true;
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Collects the distinct Version values, parses them as System.Version and sorts them
        /// numerically, so "1.9.0" comes before "1.10.0", whereas a string sort would reverse them.
        /// </summary>
        private void FillComboVersion()
        {
            try
            {
                //Unique Versionsnummern ermitteln 
                DataTable dtUniqueVersions = ZallaFen.SDTableHelper.SelectDistinct(dtHistory, "Version");

                List<Version> clsVersion = new List<Version>();

                for (int it = 0; it < dtUniqueVersions.Rows.Count; it++)
                {
                    // A value that System.Version cannot parse throws; the catch shows it and the
                    // combo keeps the entries it had, which are none during Load.
                    clsVersion.Add(new Version(dtUniqueVersions.Rows[it]["Version"].ToString()));
                }

                clsVersion.Sort();

                // Entries are added in ascending order, so the last index is the highest version;
                // each is written as Major.Minor.Build.
                cmbVersion.Properties.Items.Clear();

                for (int it = 0; it < clsVersion.Count; it++)
                {
                    cmbVersion.Properties.Items.Add(clsVersion[it].ToString(3));
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Shows the same text that Load added to the button's tooltip.
        /// </summary>
        private void btnInformation_Click(object sender, EventArgs e)
        {
            mclsAppSettings.DisplayMessage(sDatabaseMessage);
        }

        /// <summary>
        /// Filled once by FillDatabaseMessage during Load; it stays empty if that method fails.
        /// </summary>
        private string sDatabaseMessage = "";
        /// <summary>
        /// Composes a two-line message with the database type label and the server version that
        /// SDDBConnection reports for the connection.
        /// </summary>
        private void FillDatabaseMessage()
        {
            try
            {
                string sDbType = "";

                switch (mclsAppSettings.DatabaseType)
                {
                    case SupportedDatabases.Access:
                        sDbType = "Access Datenbank";
                        break;
                    case SupportedDatabases.SqlServer:
                        sDbType = "SQL Datenbank";
                        break;
                    case SupportedDatabases.MySql:
                        sDbType = "MySQL Datenbank";
                        break;
                    case SupportedDatabases.Oracle:
                        sDbType = "Oracle Datenbank";
                        break;
                    case SupportedDatabases.SqlAzure:
                        sDbType = "SQL Azure Datenbank";
                        break;
                    case SupportedDatabases.PostgreSql:
                        sDbType = "PostgreSql Datenbank";
                        break;
                }
                string sVersionDb = ZallaFen.DBConnection.SDDBConnection.GetServerType(mclsAppSettings.Connection);

                // For Access, the reported version is replaced with the OLE DB provider string of
                // the connection.
                if (mclsAppSettings.DatabaseType == SupportedDatabases.Access)
                {
                    System.Data.OleDb.OleDbConnection clsAccessConnection = mclsAppSettings.Connection as System.Data.OleDb.OleDbConnection;
                    sVersionDb = clsAccessConnection.Provider;
                }

                sDatabaseMessage = "Verwendeter Typ: " + sDbType + Environment.NewLine + "Verwendete Version: " + sVersionDb;

            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }


        #endregion
    }
}
