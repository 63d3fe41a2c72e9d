using System.Windows.Forms;

namespace ZenlaVik
{
    using System;
    using System.Collections.Generic;
    using System.Data;

    using DevExpress.Data;
    using DevExpress.Utils;
    using DevExpress.XtraBars;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraGrid.Views.BandedGrid;
    using DevExpress.XtraGrid.Views.Grid;

    using ZallaFen;
    using ZallaFen.Controls.IO;
    using ZallaFen.DBConnection;

    using ZenlaVik.Tables;

    public class frmDocs_TemplateProcess : DevExpress.XtraEditors.XtraForm
    {
        public bool mbOkClicked;
        private System.ComponentModel.IContainer components = null;
        private System.Data.DataTable mdtblRecords;
        private System.Data.DataTable mdtblPositions;
        private System.Data.DataTable mdtblCurrentPositions;
        private DocsMerchandise mclsDocs;
        private DocsTypes mclsDocsTypes;
        private AppSettings mclsAppSettings;
        private System.Windows.Forms.Panel pnlSetup;
        private DevExpress.XtraGrid.GridControl grdPositions;
        private DevExpress.XtraGrid.Views.BandedGrid.SDAdvBandedGridView GridViewPositions;
        private DevExpress.XtraEditors.SimpleButton btnCheck;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraGrid.GridControl grdRecords;
        private DevExpress.XtraGrid.Views.BandedGrid.SDAdvBandedGridView GridViewRecords;
        private DevExpress.XtraEditors.SplitContainerControl splitContainerControlGrids;
        private DevExpress.XtraEditors.LabelControl lblType;
        private DevExpress.XtraGrid.Views.BandedGrid.SDGridBand gridBandRecords;
        private DevExpress.XtraGrid.Views.BandedGrid.SDGridBand gridBandPositions;

        private ZallaFen.Controls.SDDateTimePicker datEndsDate;
        private ZallaFen.Controls.SDDateTimePicker datBeginsDate;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.SimpleButton btnSearch;
        private SDComboBox cmbDocType;
        private System.Data.DataTable mdtblTmpHistory;
        private SDCheckBox chkUseOldDates;
        private SDCheckBox chkShowRowPeriod;
        private System.Windows.Forms.ContextMenuStrip coMenue;

        public frmDocs_TemplateProcess(AppSettings clsX)
        {
            mclsAppSettings = clsX;
            mclsAppSettings.SetFormValues(this);
            InitializeComponent();

            mclsAppSettings.SetupForm(this);

            mclsDocsTypes = new DocsTypes(mclsAppSettings.Connection);
        }

        private void InitializeComponent()
        {
            DevExpress.Utils.SuperToolTip superToolTip7 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem9 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip8 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem10 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip9 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem11 = new DevExpress.Utils.ToolTipTitleItem();
            pnlSetup = new System.Windows.Forms.Panel();
            chkShowRowPeriod = new ZallaFen.Controls.IO.SDCheckBox();
            chkUseOldDates = new ZallaFen.Controls.IO.SDCheckBox();
            btnCancel = new DevExpress.XtraEditors.SimpleButton();
            btnCheck = new DevExpress.XtraEditors.SimpleButton();
            grdPositions = new DevExpress.XtraGrid.GridControl();
            GridViewPositions = new DevExpress.XtraGrid.Views.BandedGrid.SDAdvBandedGridView();
            gridBandPositions = new DevExpress.XtraGrid.Views.BandedGrid.SDGridBand();
            grdRecords = new DevExpress.XtraGrid.GridControl();
            GridViewRecords = new DevExpress.XtraGrid.Views.BandedGrid.SDAdvBandedGridView();
            gridBandRecords = new DevExpress.XtraGrid.Views.BandedGrid.SDGridBand();
            splitContainerControlGrids = new DevExpress.XtraEditors.SplitContainerControl();
            lblType = new DevExpress.XtraEditors.LabelControl();
            datEndsDate = new ZallaFen.Controls.SDDateTimePicker();
            datBeginsDate = new ZallaFen.Controls.SDDateTimePicker();
            labelControl3 = new DevExpress.XtraEditors.LabelControl();
            labelControl4 = new DevExpress.XtraEditors.LabelControl();
            btnSearch = new DevExpress.XtraEditors.SimpleButton();
            cmbDocType = new ZallaFen.Controls.IO.SDComboBox();
            pnlSetup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(chkShowRowPeriod.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(chkUseOldDates.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(grdPositions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(GridViewPositions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(grdRecords)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(GridViewRecords)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(splitContainerControlGrids)).BeginInit();
            splitContainerControlGrids.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(datEndsDate.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(datEndsDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(datBeginsDate.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(datBeginsDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(cmbDocType.Properties)).BeginInit();
            SuspendLayout();
            // 
            // pnlSetup
            // 
            pnlSetup.Controls.Add(chkShowRowPeriod);
            pnlSetup.Controls.Add(chkUseOldDates);
            pnlSetup.Controls.Add(btnCancel);
            pnlSetup.Controls.Add(btnCheck);
            pnlSetup.Dock = System.Windows.Forms.DockStyle.Bottom;
            pnlSetup.Location = new System.Drawing.Point(0, 337);
            pnlSetup.Name = "pnlSetup";
            pnlSetup.Size = new System.Drawing.Size(647, 52);
            pnlSetup.TabIndex = 4;
            // 
            // chkShowRowPeriod
            // 
            chkShowRowPeriod.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            chkShowRowPeriod.DataField = "";
            chkShowRowPeriod.Location = new System.Drawing.Point(12, 29);
            chkShowRowPeriod.Name = "chkShowRowPeriod";
            chkShowRowPeriod.Properties.Caption = "  Zeile Zeitraum anzeigen";
            chkShowRowPeriod.Size = new System.Drawing.Size(270, 19);
            chkShowRowPeriod.TabIndex = 122;
            chkShowRowPeriod.UseParentFont = true;
            // 
            // chkUseOldDates
            // 
            chkUseOldDates.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            chkUseOldDates.DataField = "";
            chkUseOldDates.EditValue = true;
            chkUseOldDates.Location = new System.Drawing.Point(12, 8);
            chkUseOldDates.Name = "chkUseOldDates";
            chkUseOldDates.Properties.Caption = "  ausgelassene Termine nachholen";
            chkUseOldDates.Size = new System.Drawing.Size(270, 19);
            chkUseOldDates.TabIndex = 121;
            chkUseOldDates.UseParentFont = true;
            // 
            // btnCancel
            // 
            btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            btnCancel.Location = new System.Drawing.Point(600, 7);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem9.Text = "Abbrechen";
            superToolTip7.Items.Add(toolTipTitleItem9);
            btnCancel.SuperTip = superToolTip7;
            btnCancel.TabIndex = 6;
            btnCancel.Click += new System.EventHandler(btnCancel_Click);
            // 
            // btnCheck
            // 
            btnCheck.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            btnCheck.Location = new System.Drawing.Point(554, 7);
            btnCheck.Name = "btnCheck";
            btnCheck.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem10.Text = "Übernehmen";
            superToolTip8.Items.Add(toolTipTitleItem10);
            btnCheck.SuperTip = superToolTip8;
            btnCheck.TabIndex = 5;
            btnCheck.Click += new System.EventHandler(btnCheck_Click);
            // 
            // grdPositions
            // 
            grdPositions.Dock = System.Windows.Forms.DockStyle.Fill;
            grdPositions.Location = new System.Drawing.Point(0, 0);
            grdPositions.MainView = GridViewPositions;
            grdPositions.Name = "grdPositions";
            grdPositions.Size = new System.Drawing.Size(647, 125);
            grdPositions.TabIndex = 0;
            grdPositions.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { GridViewPositions });
            // 
            // GridViewPositions
            // 
            GridViewPositions.GridControl = grdPositions;
            GridViewPositions.Name = "GridViewPositions";
            GridViewPositions.OptionsView.ShowGroupPanel = false;
            // 
            // gridBandPositions
            // 
            gridBandPositions.Name = "gridBandPositions";
            // 
            // grdRecords
            // 
            grdRecords.Dock = System.Windows.Forms.DockStyle.Fill;
            grdRecords.Location = new System.Drawing.Point(0, 0);
            grdRecords.MainView = GridViewRecords;
            grdRecords.Name = "grdRecords";
            grdRecords.Size = new System.Drawing.Size(647, 152);
            grdRecords.TabIndex = 25;
            grdRecords.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { GridViewRecords });
            grdRecords.DoubleClick += grdRecords_DoubleClick;
            // 
            // GridViewRecords
            // 
            GridViewRecords.GridControl = grdRecords;
            GridViewRecords.Name = "GridViewRecords";
            GridViewRecords.OptionsFilter.UseNewCustomFilterDialog = true;
            GridViewRecords.OptionsView.ShowBands = false;
            GridViewRecords.OptionsView.ShowGroupPanel = false;
            GridViewRecords.ShowGridMenu += GridViewRecords_ShowGridMenu;
            GridViewRecords.StartSorting += GridViewRecords_StartSorting;
            GridViewRecords.FocusedRowChanged += GridViewRecords_FocusedRowChanged;
            // 
            // gridBandRecords
            // 
            gridBandRecords.Name = "gridBandRecords";
            // 
            // splitContainerControlGrids
            // 
            splitContainerControlGrids.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            splitContainerControlGrids.Horizontal = false;
            splitContainerControlGrids.Location = new System.Drawing.Point(0, 48);
            splitContainerControlGrids.Name = "splitContainerControlGrids";
            // 
            // splitContainerControlGrids.Panel1
            // 
            splitContainerControlGrids.Panel1.Controls.Add(grdRecords);
            splitContainerControlGrids.Panel1.Text = "Panel1";
            // 
            // splitContainerControlGrids.Panel2
            // 
            splitContainerControlGrids.Panel2.Controls.Add(grdPositions);
            splitContainerControlGrids.Panel2.Text = "Panel2";
            splitContainerControlGrids.Size = new System.Drawing.Size(647, 283);
            splitContainerControlGrids.SplitterPosition = 152;
            splitContainerControlGrids.TabIndex = 26;
            splitContainerControlGrids.Text = "splitContainerControl1";
            // 
            // lblType
            // 
            lblType.Appearance.Options.UseFont = true;
            lblType.Location = new System.Drawing.Point(10, 5);
            lblType.Name = "lblType";
            lblType.Size = new System.Drawing.Size(18, 13);
            lblType.TabIndex = 27;
            lblType.Text = "Typ";
            // 
            // datEndsDate
            // 
            datEndsDate.DataField = "";
            datEndsDate.EditValue = null;
            datEndsDate.Location = new System.Drawing.Point(426, 22);
            datEndsDate.Modified = true;
            datEndsDate.Name = "datEndsDate";
            datEndsDate.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            datEndsDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(ButtonPredefines.Combo) });
            datEndsDate.Properties.ShowToday = false;
            datEndsDate.Properties.VistaDisplayMode = DevExpress.Utils.DefaultBoolean.True;
            datEndsDate.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
            datEndsDate.ReadOnly = false;
            datEndsDate.Size = new System.Drawing.Size(86, 20);
            datEndsDate.TabIndex = 80;
            datEndsDate.UseParentFont = true;
            // 
            // datBeginsDate
            // 
            datBeginsDate.DataField = "";
            datBeginsDate.EditValue = null;
            datBeginsDate.Location = new System.Drawing.Point(258, 22);
            datBeginsDate.Modified = true;
            datBeginsDate.Name = "datBeginsDate";
            datBeginsDate.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            datBeginsDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(ButtonPredefines.Combo) });
            datBeginsDate.Properties.ShowToday = false;
            datBeginsDate.Properties.VistaDisplayMode = DevExpress.Utils.DefaultBoolean.True;
            datBeginsDate.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
            datBeginsDate.ReadOnly = false;
            datBeginsDate.Size = new System.Drawing.Size(86, 20);
            datBeginsDate.TabIndex = 79;
            datBeginsDate.UseParentFont = true;
            // 
            // labelControl3
            // 
            labelControl3.Appearance.Options.UseFont = true;
            labelControl3.Location = new System.Drawing.Point(188, 25);
            labelControl3.Name = "labelControl3";
            labelControl3.Size = new System.Drawing.Size(55, 13);
            labelControl3.TabIndex = 77;
            labelControl3.Text = "Von Datum ";
            // 
            // labelControl4
            // 
            labelControl4.Appearance.Options.UseFont = true;
            labelControl4.Location = new System.Drawing.Point(361, 25);
            labelControl4.Name = "labelControl4";
            labelControl4.Size = new System.Drawing.Size(47, 13);
            labelControl4.TabIndex = 78;
            labelControl4.Text = "Bis Datum";
            // 
            // btnSearch
            // 
            btnSearch.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            btnSearch.Location = new System.Drawing.Point(600, 4);
            btnSearch.Name = "btnSearch";
            btnSearch.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem11.Text = "Übernehmen";
            superToolTip9.Items.Add(toolTipTitleItem11);
            btnSearch.SuperTip = superToolTip9;
            btnSearch.TabIndex = 7;
            btnSearch.Click += new System.EventHandler(btnSearch_Click);
            // 
            // cmbDocType
            // 
            cmbDocType.DataField = "";
            cmbDocType.DataSource = null;
            cmbDocType.DisplayMember = "";
            cmbDocType.EditValueAsSelected = false;
            cmbDocType.Location = new System.Drawing.Point(10, 22);
            cmbDocType.MaxLength = 0;
            cmbDocType.Name = "cmbDocType";
            cmbDocType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(ButtonPredefines.Combo) });
            cmbDocType.ReadOnly = false;
            cmbDocType.Size = new System.Drawing.Size(149, 20);
            cmbDocType.TabIndex = 1025;
            cmbDocType.TypeCode = 0;
            cmbDocType.UseParentFont = true;
            cmbDocType.ValueMember = "";
            // 
            // frmDocs_TemplateProcess
            // 
            ClientSize = new System.Drawing.Size(647, 389);
            Controls.Add(cmbDocType);
            Controls.Add(btnSearch);
            Controls.Add(datEndsDate);
            Controls.Add(datBeginsDate);
            Controls.Add(labelControl3);
            Controls.Add(labelControl4);
            Controls.Add(lblType);
            Controls.Add(splitContainerControlGrids);
            Controls.Add(pnlSetup);
            KeyPreview = true;
            Name = "frmDocs_TemplateProcess";
            StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            Text = "Vorlagen verarbeiten";
            Load += frmDocs_TemplateProcess_Load;
            KeyDown += frmDocs_TemplateProcess_KeyDown;
            pnlSetup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(chkShowRowPeriod.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(chkUseOldDates.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(grdPositions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(GridViewPositions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(grdRecords)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(GridViewRecords)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(splitContainerControlGrids)).EndInit();
            splitContainerControlGrids.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(datEndsDate.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(datEndsDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(datBeginsDate.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(datBeginsDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(cmbDocType.Properties)).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        private string GetDocTypeFromCombo
        {
            get
            {
                string psValue = "";

                if (cmbDocType.SelectedValue != null)
                {
                    psValue = cmbDocType.SelectedValue.ToString();
                }

                return psValue;
            }
        }

        private int[] SelectedPosRows
        {
            get { return SDGridHelper.SelectedRowIndex(grdPositions); }
        }

        private int CurrentPosRowIndex
        {
            get
            {
                try
                {
                    return SelectedPosRows[0];
                }
                catch
                {
                    return -1;
                }
            }
            set { SDGridHelper.SetSelectedRowIndex(grdPositions, value); }
        }

        private int[] SelectedRecRows
        {
            get { return SDGridHelper.SelectedRowIndex(grdRecords); }
        }

        private int CurrentRecRowIndex
        {
            get
            {
                try
                {
                    return SelectedRecRows[0];
                }
                catch
                {
                    return -1;
                }
            }
            set { SDGridHelper.SetSelectedRowIndex(grdRecords, value); }
        }

        protected override DevExpress.Skins.XtraForm.FormPainter CreateFormBorderPainter()
        {
            return new ZallaFen.XtraFormPainter(this, LookAndFeel, GlobalSettings.WinFormsDefaultFontName);
        }

        protected override void Dispose(bool disposing)
        {
            mclsAppSettings.SetIniFormValues(this);
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region "Routines"

        private void SortTable()
        {
            try
            {
                int iCount = GridViewRecords.SortedColumns.Count;
                string psColumn = "";
                string psSort = "";

                for (int i = 0; i < iCount; i++)
                {
                    psSort = "";
                    psColumn = GridViewRecords.SortedColumns[i].FieldName;

                    switch (GridViewRecords.SortedColumns[i].SortOrder)
                    {
                        case ColumnSortOrder.Ascending:
                            psSort = psColumn + " ASC";
                            break;
                        case ColumnSortOrder.Descending:
                            psSort = psColumn + " DESC";
                            break;
                        case ColumnSortOrder.None:
                            break;
                    }

                    if (!string.IsNullOrEmpty(psSort))
                    {
                        System.Data.DataTable pSorted = ZallaFen.SDTableHelper.OrderBy(mdtblRecords, psSort);
                        if (!ReferenceEquals(pSorted, mdtblRecords))
                        {
                            mdtblRecords.Rows.Clear();
                            foreach (System.Data.DataRow drSorted in pSorted.Rows)
                            {
                                mdtblRecords.ImportRow(drSorted);
                            }
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        private void ExtendContextMenue()
        {
            try
            {
                ContextMenuStrip conmnu = coMenue;

                ToolStripMenuItem mnu = new ToolStripMenuItem();
                mnu.Name = "mnu_OptionsRecurrence";
                mnu.Text = "Vorlagendefinition";
                mnu.Click += mnu_Options_Click;
                conmnu.Items.Insert(0, mnu);

                mnu = new ToolStripMenuItem();
                mnu.Name = "mnu_OptionsRecurrenceEntries";
                mnu.Text = "Vorlagen Vorgänge";
                mnu.Click += mnu_OptionsEntries_Click;
                conmnu.Items.Insert(1, mnu);

                mnu = new ToolStripMenuItem();
                mnu.Name = "mnu_OptionsHistory";
                mnu.Text = "Dokumentverlauf";
                mnu.Image = SDImages.ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, 28);
                mnu.Click += mnu_OptionsHistory_Click;
                conmnu.Items.Insert(2, mnu);

                mnu = new ToolStripMenuItem();
                mnu.Name = "mnu_ShowDoc";
                mnu.Text = "Dokument anzeigen";
                mnu.Image = SDImages.ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, 76);
                mnu.Click += mnu_ShowDoc_Click;
                conmnu.Items.Insert(3, mnu);

                ToolStripSeparator sep = new ToolStripSeparator();
                sep.Name = "Seperator1";
                conmnu.Items.Insert(4, sep);


            }
            catch (Exception)
            {
            }
        }

        private void FillGridPositions()
        {
            try
            {
                mdtblCurrentPositions.Clear();
                System.Data.DataRow dr;

                if (CurrentRecRowIndex != -1)
                {
                    string psIdDoc = GridViewRecords.GetFocusedRowCellValue("IdDoc").ToString();
                    string psIdDocType = GridViewRecords.GetFocusedRowCellValue("IdDocType").ToString();

                    string psFilter = "IdCompany=" + mclsAppSettings.IdCompany.ToString()
                         + " AND IdDocType=" + psIdDocType
                         + " AND IdDoc=" + psIdDoc;

                    foreach (System.Data.DataRow dr1 in mdtblPositions.Select(psFilter))
                    {
                        dr = mdtblCurrentPositions.NewRow();

                        ZallaFen.ParamString pc = ZallaFen.ParamString.FromDataRow(dr1);

                        mdtblCurrentPositions.Rows.Add(dr);

                        ZallaFen.ParamString.ToDataRow(pc, ref dr);
                    }

                    mdtblCurrentPositions.DefaultView.AllowNew = false;
                    grdPositions.Visible = false;
                    grdPositions.DataSource = mdtblCurrentPositions;
                    grdPositions.Visible = true;
                }

                if (mdtblPositions.Rows.Count > 0)
                {
                    grdPositions.Focus();
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        private void StartProcess()
        {
            try
            {
                if (mclsAppSettings.ExHandler.DlgStartProcess() != DialogResult.Yes)
                {
                    return;
                }

                AddDocuments();

                mbOkClicked = true;
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }

        }

        private void AddDocuments()
        {
            ZallaFen.ProgressForm clsProgress = null;
            System.Data.IDbTransaction tr = null;

            try
            {
                DocsMerchandise clsDocs = null;
                DocsMerchandise clsDocsTarget = null;
                int iStartDoc = 0;
                int iTargetDoc = 0;

                var recurrencesID = new List<int>();

                int iDocuments = 0;
                int iRow = 0;

                int piDocType = ZallaFen.DataHandler.CInt(GetDocTypeFromCombo);
                int iMaxRows = mdtblRecords.Rows.Count;

                foreach (System.Data.DataRow dr in mdtblRecords.Rows)
                {
                    if (iRow == 0 && iMaxRows > 5)
                    {
                        clsProgress = new ZallaFen.ProgressForm("Verarbeite Daten...", "", iMaxRows, 9f);
                        clsProgress.Show();
                    }

                    if (ZallaFen.DataHandler.CBoolean(dr["Status"]))
                    {
                        if (clsDocs == null)
                        {
                            tr = mclsAppSettings.Connection.BeginTransaction();
                            clsDocs = new DocsMerchandise(mclsAppSettings.Connection, tr, mclsAppSettings.IdCompany, piDocType, mclsAppSettings.IniValues.Docs_CalculateDistinctSums);
                        }

                        if (clsDocs.Read(ZallaFen.DataHandler.CString(dr["IdDoc"]), ZallaFen.ExHandler.enuExHandling.StandardExHandling))
                        {
                            iTargetDoc = ConvertTo(clsDocs, clsDocs.TargetDocTypes[0], DataHandler.CDate(dr["FirstDate"]), DataHandler.CDate(dr["LastDate"]), DataHandler.CInt(dr["RecurrenceCount"]));

                            if (iTargetDoc != 0)
                            {
                                if (clsDocsTarget == null)
                                {
                                    clsDocsTarget = new DocsMerchandise(mclsAppSettings.Connection, tr, mclsAppSettings.IdCompany, clsDocs.TargetDocTypes[0], mclsAppSettings.IniValues.Docs_CalculateDistinctSums);
                                }

                                // Set the LastRecurrenceDate
                                clsDocs.UpdateLastRecurrenceDate(datEndsDate.DateTime);

                                clsDocs.Recurrences.UpdateRecurrences(iTargetDoc,
                                         clsDocs.TargetDocTypes[0],
                                         mclsAppSettings.IdCompany,
                                         DataHandler.CInt(dr["FirstIdAuto"]),
                                         DataHandler.CInt(dr["LastIdAuto"]));

                                // update the recurrence status
                                if (clsDocs.Recurrences.CountOpen() == 0)
                                {
                                    clsDocs.UpdateStatus("CompletelyProcessed", true);

                                    recurrencesID.Add(DataHandler.CInt(dr["IdDoc"]));
                                }

                                // Save new Doc
                                if (clsDocsTarget.Read(DataHandler.CString(iTargetDoc), ZallaFen.ExHandler.enuExHandling.StandardExHandling))
                                {
                                    clsDocsTarget.Process(true, false, mclsAppSettings.IniValues.DocsGenerateVouchersSplit, mclsAppSettings.IniValues.Docs_BookingsAssembly);
                                }
                            }

                            if (iDocuments == 0)
                            {
                                iStartDoc = iTargetDoc;
                            }

                            iDocuments++;
                        }
                    }

                    if (tr != null)
                    {
                        tr.Commit();
                        tr = null;
                        clsDocs = null;
                        clsDocsTarget = null;
                    }

                    iRow++;

                    if (clsProgress != null)
                    {
                        clsProgress.StepAndStatus("Zeile " + (iRow + 1).ToString() + " von " + iMaxRows.ToString());
                    }
                }


                if (clsProgress != null)
                {
                    clsProgress.CloseAndDispose();
                }

                mclsAppSettings.DisplayMessage("Es wurden " + iDocuments.ToString()
                    + " Dokumente generiert !" + Environment.NewLine
                    + "Startdokument: " + iStartDoc.ToString() + Environment.NewLine
                   + "Enddokument: " + iTargetDoc.ToString());

                // ---- Anzeige der Dokumente die auslaufen.

                if (recurrencesID.Count > 0)
                {
                    string psTitle = "Folgende Dokumente wurden beendet (letztes Ereignis aufgrund Definition):";
                    string psSql = "SELECT D.IdCompany,D.IdDoc,D.DocDate,R.IdAdress,R.CompanyName1,A.CompanyName2,R.ZIP,R.City,A.Matchcode,D.Ordertext,D.Subject,D.DeliveryYear,D.DeliveryWeek,D.DeliveryDate, D.CompletelyProcessed,D.VoucherGenerated,D.PrintoutOk,D.VAT1,R.LastDateOfShipment,R.FreeTextField1,R.FreeTextField2,R.FreeTextField3, R.FreeTextField4, R.FreeTextField5 ";
                    psSql += " FROM tblDocs D INNER JOIN (tblAdress A INNER JOIN tblDocs_Recipients R ON A.ID = R.IdAdress) ON (D.IdDoc = R.IdDoc) AND (D.IdDocType = R.IdDocType) AND (D.IdCompany = R.IdCompany) ";
                    psSql += " WHERE D.IdCompany=" + mclsAppSettings.IdCompany.ToString()
                               + " AND D.IdDocType=" + piDocType.ToString()
                               + " AND D.IdDoc " + ZallaFen.SDTableHelper.SqlInString(recurrencesID);

                    var dataSetCompany = new DataSet("Daten");
                    ZallaFen.DBConnection.SDDBConnection.GetAdapter(mclsAppSettings.Connection, psSql)
                        .Fill(dataSetCompany);

                    ZallaFen.frmSelectResult.ShowSelectResult(dataSetCompany.Tables[0],
                            Top + 20,
                            Left + 20,
                            Height - 40,
                            Width - 40,
                            psTitle,
                            Handle);

                    dataSetCompany.Dispose();
                }

                Close();

            }
            catch (Exception ex)
            {
                if (tr != null)
                {
                    tr.Rollback();
                }

                mclsAppSettings.ExHandler.ShowException(ex);
            }

        }

        private int ConvertTo(DocsMerchandise clsDocs, int targetDocType, DateTime dtFrom, DateTime dtTo, int iRecurrences)
        {
            int piIdDocType = clsDocs.CIdDocSpecification2IdDocType(targetDocType);
            System.Data.IDbTransaction tr = null;
            bool pbControlledTransaction = false;
            int iEndDocumentID = 0;

            try
            {
                if (clsDocs.Transaction == null)
                {
                    tr = mclsAppSettings.Connection.BeginTransaction();
                    pbControlledTransaction = true;
                }
                else
                {
                    tr = clsDocs.Transaction;
                }


                DocsMerchandise pClsNew
                    = new DocsMerchandise(mclsAppSettings.Connection, tr,
                    ZallaFen.DataHandler.CInt(clsDocs.IdCompany),
                    piIdDocType,
                    ZallaFen.DataHandler.CBoolean(clsDocs.UseDistinctSums));

                pClsNew.AppPath = AppSettings.AppPath;
                pClsNew.Transaction = tr;
                pClsNew.Add();
                //Re-Take values from source table
                for (int i = 0; i < clsDocs.FieldArray.Length; i++)
                {
                    if (!clsDocs.FieldArray[i].PrimaryKey)
                    {
                        pClsNew.FieldValSet(clsDocs.FieldArray[i].Fieldname, clsDocs.FieldArray[i].Val);
                    }
                }

                //Also Re-Take values from sub table
                for (int i = 0; i < clsDocs.Recipients.FieldArray.Length; i++)
                {
                    if (!clsDocs.Recipients.FieldArray[i].PrimaryKey)
                    {
                        pClsNew.FieldValSet(clsDocs.Recipients.FieldArray[i].Fieldname, clsDocs.Recipients.FieldArray[i].Val);
                    }
                }

                pClsNew.SourceIdCompany = clsDocs.IdCompany;
                pClsNew.SourceIdDocType = clsDocs.IdDocType;
                pClsNew.SourceIdDoc = clsDocs.IdDoc;

                pClsNew.FreeStatus1 = false;
                pClsNew.FreeStatus2 = false;
                pClsNew.FreeStatus3 = false;
                pClsNew.CompletelyProcessed = false;
                pClsNew.PrintoutOk = false;
                pClsNew.VoucherGenerated = false;

                string psHeaderText;

                psHeaderText = "Zeitraum: " + dtFrom.ToShortDateString() + " bis " + dtTo.ToShortDateString();

                if (iRecurrences == 1)
                {
                    psHeaderText += Environment.NewLine + iRecurrences.ToString() + " Ereignis";
                }
                else
                {
                    psHeaderText += Environment.NewLine + iRecurrences.ToString() + " Ereignisse";
                }

                pClsNew.DocDate = DateTime.Now;
                pClsNew.Update();

                if (chkShowRowPeriod.Checked)
                {
                    //Add a description row for calling this document easily
                    pClsNew.Details.Add();
                    pClsNew.Details.Line = 1;
                    pClsNew.Details.QuantityDelivered = 0;
                    pClsNew.Details.SourceIdCompany = clsDocs.IdCompany;
                    pClsNew.Details.SourceIdDocType = clsDocs.IdDocType;
                    pClsNew.Details.SourceIdDoc = clsDocs.IdDoc;
                    pClsNew.Details.DescriptionLine1 = psHeaderText;
                    pClsNew.Details.PosType = "V";
                    pClsNew.Details.Update();
                }

                //Query Details table
                System.Data.DataTable dtbl = clsDocs.Details.Query("", "", ZallaFen.ExHandler.enuExHandling.StandardExHandling);

                var row = 2;

                //Take the details values from source table
                foreach (System.Data.DataRow dr in dtbl.Rows)
                {
                    pClsNew.Details.Add();
                    //Re-Take values from source table
                    foreach (System.Data.DataColumn c in dr.Table.Columns)
                    {
                        int fIndex = pClsNew.Details.FieldIndex(c.ColumnName);
                        if (fIndex != -1)
                        {
                            if (!pClsNew.Details.FieldIsPrimaryKey(fIndex))
                            {
                                pClsNew.Details.FieldValSet(fIndex, dr.ItemArray.GetValue(c.Ordinal));
                            }
                        }
                    }

                    ////Update some values for the new row
                    pClsNew.Details.Line = row;
                    pClsNew.Details.QuantityDelivered = 0;
                    pClsNew.Details.Quantity = DataHandler.CDouble(pClsNew.Details.Quantity) * DataHandler.CDouble(iRecurrences);
                    pClsNew.Details.SourceIdCompany = clsDocs.IdCompany;
                    pClsNew.Details.SourceIdDocType = clsDocs.IdDocType;

                    pClsNew.Details.SourceIdDoc = clsDocs.IdDoc;
                    ////Query asgined assembly
                    string psAssemblyVersion = dr["AssemblyVersion"].ToString();
                    if (psAssemblyVersion != "0" && psAssemblyVersion != "")
                    {
                        DocsMerchandise_Details_AssembliesHeader clsSrc
                            = new DocsMerchandise_Details_AssembliesHeader(mclsAppSettings.Connection, tr);

                        DocsMerchandise_Details_AssembliesHeader clsTarget
                            = new DocsMerchandise_Details_AssembliesHeader(mclsAppSettings.Connection, tr);

                        pClsNew.Details.AssemblyVersion = clsSrc.FreeId;

                        if (clsSrc.Read(psAssemblyVersion, ZallaFen.ExHandler.enuExHandling.InternalExHandling))
                        {
                            clsTarget.Add();
                            clsTarget.ParamString = clsSrc.ParamString;
                            clsTarget.AssemblyVersion = pClsNew.Details.AssemblyVersion;
                            clsTarget.Update();

                            System.Data.DataTable dt2 = clsSrc.Assembly.Query("", ZallaFen.ExHandler.enuExHandling.InternalExHandling);

                            for (int iSub = 0; iSub < dt2.Rows.Count; iSub++)
                            {
                                clsTarget.Assembly.Transaction = tr;
                                clsTarget.Assembly.Add();
                                clsTarget.Assembly.dataRow = dt2.Rows[iSub];
                                clsTarget.Assembly.AssemblyVersion = pClsNew.Details.AssemblyVersion;
                                clsTarget.Assembly.Update();
                            }
                        }
                    }


                    ////Query assigned specification
                    string psSpecificationGuid = dr["SpecificationGuid"].ToString();
                    if (psSpecificationGuid != "")
                    {
                        DocsMerchandise_Details_Specifications clsSource
                            = new DocsMerchandise_Details_Specifications(mclsAppSettings.Connection, tr);

                        string ItemGuid = Guid.NewGuid().ToString();
                        pClsNew.Details.SpecificationGuid = ItemGuid;

                        System.Data.DataTable dtbl2 = clsSource.Query(psSpecificationGuid, "", ZallaFen.ExHandler.enuExHandling.InternalExHandling);
                        for (int iSub = 0; iSub < dtbl2.Rows.Count; iSub++)
                        {
                            clsSource.Transaction = tr;
                            clsSource.Add();
                            clsSource.dataRow = dtbl2.Rows[iSub];
                            clsSource.SpecificationGuid = ItemGuid;
                            clsSource.Update();
                        }
                    }

                    //All related details are processed - now we update the details of the new document
                    pClsNew.Details.Update();

                    row += 1;
                }

                //Query Adresses
                System.Data.DataTable tblAdditionAdresses
                    = clsDocs.AdditionAdresses.GetDataTable(DataHandler.CInt(clsDocs.IdDoc),
                        DataHandler.CInt(clsDocs.IdDocType),
                        DataHandler.CInt(clsDocs.IdCompany));

                if (tblAdditionAdresses != null && tblAdditionAdresses.Rows.Count > 0)
                {
                    foreach (System.Data.DataRow dr in tblAdditionAdresses.Rows)
                    {
                        pClsNew.AdditionAdresses.Add();
                        pClsNew.AdditionAdresses.dataRow = dr;
                        pClsNew.AdditionAdresses.IdDoc = pClsNew.IdDoc;
                        pClsNew.AdditionAdresses.IdDocType = pClsNew.IdDocType;
                        pClsNew.AdditionAdresses.IdCompany = pClsNew.IdCompany;
                        pClsNew.AdditionAdresses.Update();
                    }
                }

                if (pbControlledTransaction)
                {
                    tr.Commit();
                }

                //Save last doc id before closing !
                iEndDocumentID = Convert.ToInt32(pClsNew.IdDoc);
            }
            catch (Exception ex)
            {

                if (pbControlledTransaction)
                {
                    tr.Rollback();
                }
                else
                {
                    throw;
                }

                mclsAppSettings.ExHandler.HandleException(ex, ZallaFen.ExHandler.enuExHandling.StandardExHandling);
            }
            finally
            {
                if (pbControlledTransaction)
                {
                    tr = null;
                }
            }

            return iEndDocumentID;
        }

        private void FillTableHistory(string psValues)
        {
            ZallaFen.ParamString pc = new ZallaFen.ParamString(psValues);
            DocsMerchandise tbl = new DocsMerchandise(mclsAppSettings.Connection, mclsAppSettings.IdCompany, DataHandler.CInt(pc.GetValue("IdDocType")), mclsAppSettings.IniValues.Docs_CalculateDistinctSums);
            tbl.Read(DataHandler.CString(pc.GetValue("IdDoc")), ZallaFen.ExHandler.enuExHandling.StandardExHandling);

            mdtblTmpHistory = tbl.DocsHistoryTable(ZallaFen.ExHandler.enuExHandling.NoExHandling);
        }

        private void SearchRecords()
        {
            try
            {
                System.Data.DataSet dataSet2 = new System.Data.DataSet();

                string psSQL = "";
                mdtblRecords.Clear();
                mdtblPositions.Clear();

                string doctype = GetDocTypeFromCombo;

                if (string.IsNullOrEmpty(doctype)) return;

                mdtblRecords = AppRoutines.GetRecurrenceTable(DataHandler.CInt(doctype),
                    datBeginsDate.DateTime,
                    datEndsDate.DateTime,
                    chkUseOldDates.Checked,
                    mclsAppSettings,
                    ZallaFen.ExHandler.enuExHandling.StandardExHandling);

                psSQL = "SELECT P.*, (Quantity * PiecePrice) AS PosPrice, 0 AS Processed, Quantity AS Delivery ";
                psSQL += " FROM tblDocs_Details AS P ";
                psSQL += " WHERE P.IdCompany=" + mclsAppSettings.IdCompany.ToString();
                if (!string.IsNullOrEmpty(GetDocTypeFromCombo))
                {
                    psSQL += " AND P.IdDocType=" + DataHandler.CInt(GetDocTypeFromCombo).ToString();
                }

                ZallaFen.DBConnection.SDDBConnection.GetAdapter(mclsAppSettings.Connection, psSQL).Fill(dataSet2);

                mdtblPositions = dataSet2.Tables[0];
                mdtblCurrentPositions = mdtblPositions.Clone();

                grdRecords.Visible = false;
                grdRecords.DataSource = mdtblRecords;
                grdRecords.Visible = true;

                if (mdtblRecords.Rows.Count > 0)
                {
                    grdRecords.Focus();
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }

        }



        private void ToggleStatus()
        {
            try
            {
                if (CurrentPosRowIndex >= 0)
                {
                    string psValue = GridViewPositions.GetRowCellValue(CurrentPosRowIndex, "Status").ToString();
                    string psIdDoc = GridViewPositions.GetRowCellValue(CurrentPosRowIndex, "IdDoc").ToString();
                    string psIdDocType = GridViewPositions.GetRowCellValue(CurrentPosRowIndex, "IdDocType").ToString();
                    string psLine = GridViewPositions.GetRowCellValue(CurrentPosRowIndex, "Line").ToString();

                    if (DataHandler.CBoolean(psValue))
                    {
                        psValue = "0";
                    }
                    else
                    {
                        psValue = "1";
                    }

                    GridViewPositions.SetRowCellValue(CurrentPosRowIndex, "Status", psValue);

                    string psFilter = "IdCompany=" + mclsAppSettings.IdCompany.ToString()
                         + " AND IdDocType=" + psIdDocType
                         + " AND IdDoc=" + psIdDoc
                         + " AND Line=" + psLine;

                    foreach (System.Data.DataRow dr2 in mdtblPositions.Select(psFilter))
                    {
                        dr2["Status"] = psValue;
                    }
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.HandleInternalException(ex);
            }
        }

        private void ToggleMainStatus()
        {
            try
            {
                if (CurrentRecRowIndex >= 0)
                {
                    string psValue = GridViewRecords.GetRowCellValue(CurrentRecRowIndex, "Status").ToString();

                    if (DataHandler.CBoolean(psValue))
                    {
                        psValue = "0";
                    }
                    else
                    {
                        psValue = "1";
                    }

                    GridViewRecords.SetRowCellValue(CurrentRecRowIndex, "Status", psValue);
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.HandleInternalException(ex);
            }
        }

        private void SetupGridPos()
        {

            try
            {
                gridBandPositions.Name = "gridBand1";
                gridBandPositions.OptionsBand.ShowCaption = false;
                gridBandPositions.OptionsBand.AllowMove = false;

                gridBandPositions.Columns.Clear();
                GridViewPositions.Bands.Clear();
                GridViewPositions.Columns.Clear();
                SDGridHelper.AddGridColumn(GridViewPositions, gridBandPositions, AppRoutines.GetDefaultColumn("IdDoc", "ID", false, 50, false));
                SDGridHelper.AddGridColumn(GridViewPositions, gridBandPositions, AppRoutines.GetDefaultColumn("IdCompany", "Mandant", false, 50, false));
                SDGridHelper.AddGridColumn(GridViewPositions, gridBandPositions, AppRoutines.GetDefaultColumn("IdDocType", "Typ", false, 50, false));
                SDGridHelper.AddGridColumn(GridViewPositions, gridBandPositions, AppRoutines.GetDefaultColumn("Line", "Zeile", true, 50, false));
                SDGridHelper.AddGridColumn(GridViewPositions, gridBandPositions, AppRoutines.GetDefaultColumn("PosNr", "Pos Nr.", true, 50, false));
                SDGridHelper.AddGridColumn(GridViewPositions, gridBandPositions, AppRoutines.GetDefaultColumn("IdArticle", "Artikel Nr.", true, 80, false));
                SDGridHelper.AddGridColumn(GridViewPositions, gridBandPositions, AppRoutines.GetDefaultColumn("DescriptionLine1", "Kurztext 1", true, 180, false));
                SDGridHelper.AddGridColumn(GridViewPositions, gridBandPositions, AppRoutines.GetDefaultColumn("DescriptionLine2", "Kurztext 2", true, 100, false));
                SDGridHelper.AddGridColumn(GridViewPositions, gridBandPositions, AppRoutines.GetDefaultColumn("Quantity", "Menge", true, 50, false));

                //Special Edit Column to edit quantity
                BandedGridColumn col = AppRoutines.GetDefaultColumn("Delivery", "abzurechnende Menge", true, 50, false);

                DevExpress.XtraEditors.Repository.RepositoryItemTextEdit edit = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
                edit.Name = "rep_Delivery";
                grdPositions.RepositoryItems.Add(edit);
                col.ColumnEdit = edit;

                edit.EditValueChanged += textedit_EditValueChanged;

                SDGridHelper.AddGridColumn(GridViewPositions, gridBandPositions, col);

                SDGridHelper.AddGridColumn(GridViewPositions, gridBandPositions, AppRoutines.GetDefaultColumn("Measure", "Einheit", true, 50, false));
                GridViewPositions.Bands.Add(gridBandPositions);

                if (mclsAppSettings.IniValues.ReloadGridLayoutAutomatically)
                {
                    string psLayout = AppSettings.AppPath + "\\Layout\\" + grdPositions.Name + "_" + grdPositions.FindForm().Name.ToString() + "_" + mclsAppSettings.UserId + ".xml";
                    AppRoutines.RestoreGridLayout(grdPositions, psLayout, false);
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }

        }

        private void SetupGrid()
        {

            try
            {
                gridBandRecords.Columns.Clear();
                GridViewRecords.Columns.Clear();
                GridViewRecords.Bands.Clear();

                int stdVisIndex = 1;

                SDGridHelper.AddGridColumn(GridViewRecords, gridBandRecords, AppRoutines.GetDefaultColumn("IdCompany", "Mandant", false, 40, false));

                //Special Status column for setting filter status
                BandedGridColumn se = AppRoutines.GetDefaultColumn("Status", "Auswahl", true, 30, false);

                //Create Statusfield as a checkbox column 
                DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit statedit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
                statedit.Name = "rep_Status";
                grdRecords.RepositoryItems.Add(statedit);

                statedit.PictureChecked = SDImages.ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, 40);
                statedit.PictureUnchecked = SDImages.ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, 15);
                statedit.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.UserDefined;
                statedit.ValueChecked = "1";
                statedit.ValueUnchecked = "0";
                se.ColumnEdit = statedit;
                se.VisibleIndex = stdVisIndex;
                se.OptionsColumn.AllowEdit = true;
                SDGridHelper.AddGridColumn(GridViewRecords, gridBandRecords, se);
                stdVisIndex++;
                BandedGridColumn col;
                col = AppRoutines.GetDefaultColumn("IdDoc", "Nummer", "GridColumnId", true, 75, false);
                col.AppearanceCell.Options.UseTextOptions = true;
                col.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
                col.VisibleIndex = stdVisIndex;
                SDGridHelper.AddGridColumn(GridViewRecords, gridBandRecords, col);
                stdVisIndex++;
                SDGridHelper.AddGridColumn(GridViewRecords, gridBandRecords,AppRoutines.GetDefaultColumn("IdDocType", "DocType", false, 75, false));
                col = AppRoutines.GetDefaultColumn("Subject", "Betreff", true, 100, false);
                col.VisibleIndex = stdVisIndex;
                
                SDGridHelper.AddGridColumn(GridViewRecords, gridBandRecords, col);
                stdVisIndex++;
                col = AppRoutines.GetDefaultColumn("DocDate", "Datum", true, 70, false);
                
                if (mclsAppSettings.mDatabaseType == DataHandler.SupportedDatabases.MySql)
                {
                    col.DisplayFormat.Format = new ZallaFen.SDCustomFormatter();
                    col.DisplayFormat.FormatString = "MySqlDate";
                    col.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
                }
                else
                {
                    col.DisplayFormat.FormatString = "dd.MM.yyyy";
                    col.DisplayFormat.FormatType =DevExpress.Utils.FormatType.DateTime;
                }
                col.VisibleIndex = stdVisIndex;
                SDGridHelper.AddGridColumn(GridViewRecords, gridBandRecords, col);

                stdVisIndex++;
                col = AppRoutines.GetDefaultColumn("IdAdress", "Empfänger", true, 70, false);
                col.VisibleIndex = stdVisIndex;
                SDGridHelper.AddGridColumn(GridViewRecords, gridBandRecords, col);

                stdVisIndex++;
                col = AppRoutines.GetDefaultColumn("CompanyName1", mclsAppSettings.IniValues.AdressCompanyName1, true, 100, false);
                col.VisibleIndex = stdVisIndex;
                SDGridHelper.AddGridColumn(GridViewRecords, gridBandRecords, col);

                stdVisIndex++;
                col = AppRoutines.GetDefaultColumn("CompanyName2", mclsAppSettings.IniValues.AdressCompanyName2, true, 100, false);
                col.VisibleIndex = stdVisIndex;
                SDGridHelper.AddGridColumn(GridViewRecords, gridBandRecords, col);

                stdVisIndex++;
                col = AppRoutines.GetDefaultColumn("Street", "Strasse", true, 70, false);
                col.VisibleIndex = stdVisIndex;
                SDGridHelper.AddGridColumn(GridViewRecords, gridBandRecords, col);

                stdVisIndex++;
                col = AppRoutines.GetDefaultColumn("ZIP", "PLZ", true, 70, false);
                col.VisibleIndex = stdVisIndex;
                SDGridHelper.AddGridColumn(GridViewRecords, gridBandRecords, col);

                stdVisIndex++;
                col = AppRoutines.GetDefaultColumn("City", "Ort", true, 100, false);
                col.VisibleIndex = stdVisIndex;
                SDGridHelper.AddGridColumn(GridViewRecords, gridBandRecords, col);

                stdVisIndex++;
                col = AppRoutines.GetDefaultColumn("RecurrenceInfo", "Vorlagendefinition", false, 100, false);
                col.OptionsColumn.ShowInCustomizationForm = false;
                SDGridHelper.AddGridColumn(GridViewRecords, gridBandRecords, col);

                col = AppRoutines.GetDefaultColumn("LastRecurrenceDate", "Letztes Vorkommen", false, 50, false);
                col.OptionsColumn.ShowInCustomizationForm = false;
                SDGridHelper.AddGridColumn(GridViewRecords, gridBandRecords, col);
                GridViewRecords.Bands.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.GridBand[] { gridBandRecords });

                if (mclsAppSettings.IniValues.ReloadGridLayoutAutomatically)
                {
                    ReloadGridLayout(grdRecords);
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }

        }

        private void ReloadGridLayout(DevExpress.XtraGrid.GridControl grd)
        {
            string psFileName = "";

            try
            {
                //Backup all RepositoryItems to check later whether new columns have been added
                bool pbHasEdits = false;
                BandedGridColumn bc;
                System.Collections.ArrayList psColumn = new System.Collections.ArrayList();

                if (grd.RepositoryItems.Count > 0)
                {
                    pbHasEdits = true;
                    for (int i = 0; i < grd.RepositoryItems.Count; i++)
                    {
                        psColumn.Add(grd.RepositoryItems[i].Name.Split('_')[1]);
                    }
                }

                psFileName = AppSettings.AppPath + "\\Layout\\" + grd.Name + "_" + grd.FindForm().Name.ToString() + "_" + mclsAppSettings.UserId + ".xml";

                if (System.IO.File.Exists(psFileName))
                {
                    AppRoutines.RestoreGridLayout(grd, psFileName, false);

                    if (pbHasEdits)
                    {
                        for (int i = 0; i < grd.RepositoryItems.Count; i++)
                        {
                            //Check whether the repository item is our status field - so we can push a special instance
                            if ((grd.RepositoryItems[0]).GetType().Name == "RepositoryItemCheckEdit")
                            {
                                DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit statedit = (DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit)grd.RepositoryItems[0];
                                grd.RepositoryItems.Remove(statedit);

                                bc = ((SDAdvBandedGridView)grd.DefaultView).Columns[psColumn[i].ToString()];

                                if (bc != null)
                                {
                                    statedit.Name = "rep_" + psColumn[i].ToString();
                                    statedit.ExportMode = DevExpress.XtraEditors.Repository.ExportMode.DisplayText;
                                    bc.ColumnEdit = statedit;
                                    grd.RepositoryItems.Add(statedit);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Exception clsEx = new Exception("Durch die Erweiterung an Spalten muss das Tabellenlayout neu erstellt werden!" + System.Environment.NewLine + ex.Message, ex.InnerException);
                mclsAppSettings.ExHandler.ShowException(clsEx);
            }
        }

        #endregion

        #region "Events"

        private void frmDocs_TemplateProcess_Load(object sender, System.EventArgs e)
        {
            try
            {
                mclsDocsTypes.FillListControlTemplates(cmbDocType, "");

                SetupGrid();
                SetupGridPos();

                SDGridHelper.SetFont(grdRecords, GlobalSettings.WinFormsDefaultFontName, -1f);
                SDGridHelper.SetFont(grdPositions, GlobalSettings.WinFormsDefaultFontName, -1f);

                coMenue = mclsAppSettings.ContextMenue("GridStandard", false, false, true, true);
                ExtendContextMenue();
                grdPositions.ContextMenuStrip = mclsAppSettings.ContextMenue("GridStandard", false, false, true, true);

                mclsDocs = new DocsMerchandise(mclsAppSettings.Connection, mclsAppSettings.IniValues.Docs_CalculateDistinctSums);

                mdtblRecords = new System.Data.DataTable(mclsDocs.Tablename);
                mdtblPositions = new System.Data.DataTable(mclsDocs.Details.Tablename);
                mdtblCurrentPositions = new System.Data.DataTable("Positions");

                datBeginsDate.DateTime = DateTimeUtilities.FirstDayOfMonth(DateTime.Now);
                datEndsDate.DateTime = DateTimeUtilities.LastDayOfMonth(DateTime.Now);

                GridViewRecords.ShowingEditor += GridViewRecords_ShowingEditor;
                GridViewPositions.ShowingEditor += GridViewPositions_ShowingEditor;

                SearchRecords();

                mclsAppSettings.IndivAfterOpen(this, true);

            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }

        }

        private void GridViewPositions_ShowingEditor(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                e.Cancel = true;
                ToggleStatus();
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }

        }

        private void GridViewRecords_ShowingEditor(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                e.Cancel = true;
                ToggleMainStatus();
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }

        }

        private void GridViewRecords_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {

            if (GridViewRecords.IsDataRow(e.FocusedRowHandle))
            {
                FillGridPositions();
            }
        }

        private void GridViewRecords_StartSorting(object sender, System.EventArgs e)
        {

            SortTable();
        }

        private void mnu_Options_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (CurrentRecRowIndex != -1)
                {
                    string psRecurrencestr = GridViewRecords.GetFocusedRowCellValue("RecurrenceInfo").ToString();
                    string psLastDate = GridViewRecords.GetFocusedRowCellValue("LastRecurrenceDate").ToString();

                    CalvoLia.RecurrenceForm dlg = new CalvoLia.RecurrenceForm(psRecurrencestr, true);
                    dlg.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }

        }

        private void mnu_OptionsEntries_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (CurrentRecRowIndex != -1)
                {
                    string psIdDocType = GridViewRecords.GetFocusedRowCellValue("IdDocType").ToString();
                    string psIdDoc = GridViewRecords.GetFocusedRowCellValue("IdDoc").ToString();

                    DocsMerchandise clsDocs = new DocsMerchandise(mclsAppSettings.Connection, mclsAppSettings.IdCompany, DataHandler.CInt(psIdDocType), mclsAppSettings.IniValues.Docs_CalculateDistinctSums);
                    clsDocs.Read(psIdDoc, ZallaFen.ExHandler.enuExHandling.StandardExHandling);

                    if (clsDocs.Recurrences.Count() > 0)
                    {
                        frmDocsMerchandise_Recurrences IFRM = new frmDocsMerchandise_Recurrences(mclsAppSettings, clsDocs);
                        IFRM.ShowDialog();
                        IFRM.Dispose();
                    }
                    else
                    {
                        mclsAppSettings.DisplayMessage("Es wurden noch keine Termine geplant !");
                    }
                }

            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }

        }

        private void mnu_OptionsHistory_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (CurrentRecRowIndex != -1)
                {
                    string psIdDocType = GridViewRecords.GetFocusedRowCellValue("IdDocType").ToString();
                    string psIdDoc = GridViewRecords.GetFocusedRowCellValue("IdDoc").ToString();

                    using (ZallaFen.WaitForm wf = new ZallaFen.WaitForm(FillTableHistory, "IdDoc=" + psIdDoc + "|IdDocType=" + psIdDocType, "Lade Daten ...", LookAndFeel.ActiveSkinName))
                    {
                        wf.ShowDialog(this);
                    }

                    using (frmChartsDocument frm = new frmChartsDocument(mclsAppSettings, mdtblTmpHistory))
                    {
                        frm.ShowDialog();
                    }
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }

        }

        private void mnu_ShowDoc_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (CurrentRecRowIndex != -1)
                {
                    string psIdDocType = GridViewRecords.GetFocusedRowCellValue("IdDocType").ToString();
                    string psIdDoc = GridViewRecords.GetFocusedRowCellValue("IdDoc").ToString();
                    string psIdCompany = GridViewRecords.GetFocusedRowCellValue("IdCompany").ToString();

                    using (frmDocsMerchandise frm = new frmDocsMerchandise(mclsAppSettings, DataHandler.CInt(psIdDocType)))
                    {
                        frm.DefaultIdDoc = psIdDoc;
                        frm.DefaultIdCompany = DataHandler.CInt(psIdCompany);
                        frm.ShowDialog();
                    }
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }

        }

        private void frmDocs_TemplateProcess_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Escape)
                {
                    Close();
                }
            }
            catch
            {
            }
        }

        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            Close();
        }

        private void textedit_EditValueChanged(object sender, System.EventArgs e)
        {
            try
            {
                if (CurrentPosRowIndex >= 0)
                {
                    double pdVal = DataHandler.CDouble(((Control)sender).Text);

                    string psIdDoc = GridViewPositions.GetRowCellValue(CurrentPosRowIndex, "IdDoc").ToString();
                    string psIdDocType = GridViewPositions.GetRowCellValue(CurrentPosRowIndex, "IdDocType").ToString();
                    string psLine = GridViewPositions.GetRowCellValue(CurrentPosRowIndex, "Line").ToString();

                    string psFilter = "IdCompany=" + mclsAppSettings.IdCompany.ToString()
                         + " AND IdDocType=" + psIdDocType
                         + " AND IdDoc=" + psIdDoc
                         + " AND Line=" + psLine;

                    foreach (System.Data.DataRow dr2 in mdtblPositions.Select(psFilter))
                    {
                        dr2["Delivery"] = pdVal;
                    }
                }

            }
            catch (Exception ex)
            {
                mclsAppSettings.HandleInternalException(ex);
            }
        }

        private void btnCheck_Click(object sender, System.EventArgs e)
        {
            StartProcess();
        }

        private void cmbDocType_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Läuft ein programmgesteuerte Änderung (z.B. EditValue)
            if (!cmbDocType.EditorContainsFocus)
            {
                return;
            }

            SearchRecords();
        }

        private void radioGroupStatus_SelectedIndexChanged(object sender, EventArgs e)
        {
            SearchRecords();
        }

        private void grdRecords_DoubleClick(object sender, System.EventArgs e)
        {
            try
            {
                ToggleMainStatus();
            }
            catch
            {
            }

        }

        private void btnSearch_Click(object sender, System.EventArgs e)
        {
            SearchRecords();
        }

        private void GridViewRecords_ShowGridMenu(object sender, DevExpress.XtraGrid.Views.Grid.GridMenuEventArgs e)
        {

            try
            {
                if (e.MenuType == GridMenuType.Row || e.MenuType == GridMenuType.User)
                {
                    mclsAppSettings.SetMenuSource(grdRecords);
                    coMenue.Show(grdRecords, e.HitInfo.HitPoint);
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }
        #endregion
    }
}
