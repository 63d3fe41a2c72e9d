/*
 * Shows the recurrence entries of a merchandise document in a banded grid, with a summary of
 * total, done and open entries. On load the grid columns are built and, if the settings ask for
 * it, a per-user saved layout is restored. The recurrences are then queried through the document
 * object, converted when the connection is MySQL, bound to the grid, and counted. The context-menu
 * item clears the document link of the focused entry through the same Recurrences object, then
 * reloads data and counts. Form values are written back through AppSettings when the form is
 * disposed.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.ComponentModel;

using ZallaFen;
using static ZallaFen.DataHandler;

using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.Utils;
using DevExpress.Skins.XtraForm;

using ZenlaVik.Tables;

using SDTableHelper = ZallaFen.SDTableHelper;
using SDGridHelper = ZallaFen.SDGridHelper;

namespace ZenlaVik
{
	#region FORM: Dokument - Verlauf
	public class frmDocsMerchandise_Recurrences : DevExpress.XtraEditors.XtraForm
    {
		private AppSettings mclsAppSettings;
		/// <summary>
		/// Document handed to the constructor; every query and edit of recurrence entries goes
		/// through its Recurrences member.
		/// </summary>
		private DocsMerchandise mclsDocs;
		private DocsMerchandise mclsDocsTmp;

        /// <summary>
        /// Table bound to the grid and counted by ShowConlusion, so InitData must fill it first; it
        /// stays null when the document IsNothing, and ShowConlusion skips that case too.
        /// </summary>
        private DataTable dtRecords;

        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraGrid.GridControl grdRecords;
        private DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView GridView1;
        private DevExpress.XtraGrid.Views.BandedGrid.SDGridBand gridBand1;
        private ContextMenuStrip contextMenuDocs;
        private ToolStripMenuItem ItemDeleteEntry;
        private DevExpress.XtraEditors.GroupControl groupControl1;
        private ZallaFen.Controls.IO.SDTextBox ptxtEntriesOpenCount;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private ZallaFen.Controls.IO.SDTextBox ptxtEntriesDoneCount;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private ZallaFen.Controls.IO.SDTextBox ptxtEntriesCount;
        private DevExpress.XtraEditors.LabelControl lblEntriesCount;
        private System.ComponentModel.IContainer components = null;
		
        /// <summary>
        /// SetFormValues runs before InitializeComponent, which the inline comment ties to hotkeys,
        /// and SetupForm runs after the controls exist; mclsDocs is only read later in the Load
        /// handler.
        /// </summary>
        public frmDocsMerchandise_Recurrences(AppSettings clsX, DocsMerchandise clsDocs)
		{
			mclsAppSettings = clsX;
			mclsAppSettings.SetFormValues(this); //wichtig für HotKeys
			InitializeComponent();
			mclsAppSettings.SetupForm(this);

			mclsDocs = clsDocs;
		}

		/// <summary>
		/// Replaces the border painter so the form frame draws with the application's default
		/// WinForms font.
		/// </summary>
		protected override DevExpress.Skins.XtraForm.FormPainter CreateFormBorderPainter()
		{
			return new ZallaFen.XtraFormPainter(this, base.LookAndFeel, GlobalSettings.WinFormsDefaultFontName);
		}

		/// <summary>
		/// SetIniFormValues is called before the disposing check, so it runs whether disposing is
		/// true or false.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
            mclsAppSettings.SetIniFormValues(this);
            
            if (disposing && (components != null))
			{
                components.Dispose();
			}
			
            base.Dispose(disposing);
		}

        #region Form-Routines
        /// <summary>
        /// Returns the first selected row index; any exception from the helper or the [0] indexing
        /// maps to -1, which callers treat as "no row".
        /// </summary>
        private int CurrentRowIndex
        {
            get
            {
                try
                {
                    return SDGridHelper.SelectedRowIndex(grdRecords)[0];
                }
                catch { return -1; }
            }
            set
            {
                SDGridHelper.SetSelectedRowIndex(grdRecords, value);
            }
        }
		
		/// <summary>
		/// Re-queries the whole recurrence list and rebinds it; BeginUpdate/EndUpdate wrap the swap
		/// so the grid refreshes once. On an exception the error is shown and the previous table
		/// stays bound.
		/// </summary>
		private void InitData()
        {
            try
            {
                if (!mclsDocs.IsNothing)
                {
                    dtRecords = mclsDocs.Recurrences.Query(false);
                    if (mclsAppSettings.ConnectionType == ZallaFen.DBConnection.SDDBConnection.DBConnectionType.MySQL)
                        dtRecords = SDTableHelper.Transform_MySqlTable(dtRecords);

                    grdRecords.BeginUpdate();
                    grdRecords.DataSource = dtRecords;
                    grdRecords.EndUpdate();
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Done entries are rows whose GeneratedOn is not null; open is total minus done, parsed
        /// back from the two text boxes. Example: 12 rows, 5 with a GeneratedOn date, shows 12, 5
        /// and 7.
        /// </summary>
        private void ShowConlusion()
        {
            try
            {
                if (!mclsDocs.IsNothing)
                {
                    ptxtEntriesCount.Text = dtRecords.Rows.Count.ToString();
                    ptxtEntriesDoneCount.Text = (SDTableHelper.Select(dtRecords,"GeneratedOn Is Not Null").Rows.Count).ToString();
                    ptxtEntriesOpenCount.Text = (CInt(ptxtEntriesCount.Text) - CInt(ptxtEntriesDoneCount.Text)).ToString();
                }
            }
            catch(Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }
		
		/// <summary>
		/// Clearing band and view columns first lets this run again without duplicating columns.
		/// </summary>
		private void SetupGrid()
		{
			try
			{
                gridBand1.Columns.Clear();
                GridView1.Columns.Clear();

                SDGridHelper.AddGridColumn(GridView1, gridBand1, AppRoutines.GetDefaultColumn(
                    "IdAuto"
                    , "IdAuto", false, 40));

                BandedGridColumn gridColumn = AppRoutines.GetDefaultColumn("PlanedDate", "geplanter Termin", true, 70);
                gridColumn.DisplayFormat.FormatString = "dd.MM.yyyy";
                gridColumn.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
                SDGridHelper.AddGridColumn(GridView1, gridBand1, gridColumn);

                gridColumn = AppRoutines.GetDefaultColumn("GeneratedOn", "durchgeführt", true, 70);
                gridColumn.DisplayFormat.FormatString = "dd.MM.yyyy";
                gridColumn.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
                SDGridHelper.AddGridColumn(GridView1, gridBand1, gridColumn);

                gridColumn = AppRoutines.GetDefaultColumn("DocText", "Dokumenttext", true, 80);
                gridColumn.AppearanceCell.Options.UseTextOptions = true;
                gridColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
                SDGridHelper.AddGridColumn(GridView1, gridBand1, gridColumn);

                gridColumn = AppRoutines.GetDefaultColumn("RecurrenceIdDoc", "Dokument", true, 80);
                gridColumn.AppearanceCell.Options.UseTextOptions = true;
                gridColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
                SDGridHelper.AddGridColumn(GridView1, gridBand1, gridColumn);

                gridColumn = AppRoutines.GetDefaultColumn("IdDocType", "Dokumentart", false, 40);
                gridColumn.AppearanceCell.Options.UseTextOptions = true;
                gridColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
                SDGridHelper.AddGridColumn(GridView1, gridBand1, gridColumn);

                // The clerk column is rendered through SDCustomFormatter with the given format
                // string instead of the raw value.
                gridColumn = AppRoutines.GetDefaultColumn("GeneratedIdClerk", "User", true, 50);
                gridColumn.DisplayFormat.Format = new SDCustomFormatter();
                gridColumn.DisplayFormat.FormatString = "ADMIN";
                gridColumn.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
                SDGridHelper.AddGridColumn(GridView1, gridBand1, gridColumn);

                if (mclsAppSettings.IniValues.ReloadGridLayoutAutomatically == true)
                {
                    // Example: for user 7 the path is
                    // AppPath\Layout\grdRecords_frmDocsMerchandise_Recurrences_7.xml, so each user
                    // and form has its own layout file.
                    string layoutPath = AppSettings.AppPath + "\\Layout\\" + grdRecords.Name + "_" + grdRecords.FindForm().Name.ToString() + "_" + mclsAppSettings.UserId + ".xml";
                    AppRoutines.RestoreGridLayout(grdRecords, layoutPath,false);
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }            
        }
        #endregion

        #region Form-Events "frmDocsMerchandise_Recurrences"
        /// <summary>
        /// Columns must exist before data is bound, and the counts need dtRecords, so ShowConlusion
        /// comes last.
        /// </summary>
        private void frmDocsMerchandise_Recurrences_Load(object sender, EventArgs e)
		{
            SetupGrid();
            SDGridHelper.SetFont(grdRecords, GlobalSettings.WinFormsDefaultFontName);
            InitData();
            ShowConlusion();
		}

		private void frmDocsMerchandise_Recurrences_Closing(object sender, CancelEventArgs e)
		{

		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
            this.Close();
		}
        #endregion

        #region Grid-Events
        /// <summary>
        /// Acts only when a row is focused and its RecurrenceIdDoc is non-zero, i.e. the entry is
        /// linked to a generated document. The record is read by IdAuto; company, doc type and doc
        /// ids are reset to 0, clerk and GeneratedOn are cleared, and Update saves it. A failed
        /// Read changes nothing. A null cell value makes ToString throw, which lands in the catch.
        /// </summary>
        private void ItemDeleteEntry_Click(object sender, EventArgs e)
        {
            try
            {
                if ((CurrentRowIndex != -1)&&(CInt(GridView1.GetFocusedRowCellValue("RecurrenceIdDoc").ToString()) != 0))
                {
                    string id_doc = GridView1.GetFocusedRowCellValue("IdAuto").ToString();

                    if (mclsDocs.Recurrences.Read(id_doc))
                    {
                        mclsDocs.Recurrences.Edit();
                        mclsDocs.Recurrences.RecurrenceIdCompany = 0;
                        mclsDocs.Recurrences.RecurrenceIdDocType = 0;
                        mclsDocs.Recurrences.RecurrenceIdDoc = 0;
                        mclsDocs.Recurrences.GeneratedIdClerk = DBNull.Value;
                        mclsDocs.Recurrences.GeneratedOn = null;
                        mclsDocs.Recurrences.Update();

                        InitData();
                        ShowConlusion();
                    }
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Enables the delete item when a row is selected; the event is never cancelled, and the
        /// click handler rechecks both the row and the linked document id.
        /// </summary>
        private void contextMenuDocs_Opening(object sender, CancelEventArgs e)
        {
            try
            {
                if (CurrentRowIndex != -1)
                    ItemDeleteEntry.Enabled = true;
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }
        #endregion

        #region Designer generated code
		/// <summary>
		/// Builds the grid, the context menu with its delete item, the summary group with three
		/// read-only count boxes, and the close button, and wires the Load, Closing, Click and
		/// Opening handlers used above.
		/// </summary>
		private void InitializeComponent()
		{
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.grdRecords = new DevExpress.XtraGrid.GridControl();
            this.contextMenuDocs = new System.Windows.Forms.ContextMenuStrip();
            this.ItemDeleteEntry = new System.Windows.Forms.ToolStripMenuItem();
            this.GridView1 = new DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView();
            this.gridBand1 = new DevExpress.XtraGrid.Views.BandedGrid.SDGridBand();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.ptxtEntriesOpenCount = new ZallaFen.Controls.IO.SDTextBox();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.ptxtEntriesDoneCount = new ZallaFen.Controls.IO.SDTextBox();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.ptxtEntriesCount = new ZallaFen.Controls.IO.SDTextBox();
            this.lblEntriesCount = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.grdRecords)).BeginInit();
            this.contextMenuDocs.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtEntriesOpenCount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtEntriesDoneCount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtEntriesCount.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnCancel.Location = new System.Drawing.Point(367, 340);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem1.Text = "Abbrechen";
            superToolTip1.Items.Add(toolTipTitleItem1);
            this.btnCancel.SuperTip = superToolTip1;
            this.btnCancel.TabIndex = 13;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // grdRecords
            // 
            this.grdRecords.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.grdRecords.ContextMenuStrip = this.contextMenuDocs;
            this.grdRecords.Location = new System.Drawing.Point(3, 3);
            this.grdRecords.MainView = this.GridView1;
            this.grdRecords.Name = "grdRecords";
            this.grdRecords.Size = new System.Drawing.Size(413, 272);
            this.grdRecords.TabIndex = 14;
            this.grdRecords.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.GridView1});
            // 
            // contextMenuDocs
            // 
            this.contextMenuDocs.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ItemDeleteEntry});
            this.contextMenuDocs.Name = "contextMenuDocs";
            this.contextMenuDocs.Size = new System.Drawing.Size(179, 26);
            this.contextMenuDocs.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuDocs_Opening);
            // 
            // ItemDeleteEntry
            // 
            this.ItemDeleteEntry.Name = "ItemDeleteEntry";
            this.ItemDeleteEntry.Size = new System.Drawing.Size(178, 22);
            this.ItemDeleteEntry.Text = "Zuordnung löschen";
            this.ItemDeleteEntry.Click += new System.EventHandler(this.ItemDeleteEntry_Click);
            // 
            // GridView1
            // 
            this.GridView1.GridControl = this.grdRecords;
            this.GridView1.Name = "GridView1";
            this.GridView1.OptionsMenu.ShowGroupSummaryEditorItem = true;
            this.GridView1.OptionsView.ShowBands = false;
            this.GridView1.OptionsView.ShowGroupPanel = false;
            // 
            // gridBand1
            // 
            this.gridBand1.Caption = "Daten";
            this.gridBand1.Name = "gridBand1";
            this.gridBand1.OptionsBand.ShowCaption = false;
            this.gridBand1.Width = 548;
            // 
            // groupControl1
            // 
            this.groupControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.groupControl1.AppearanceCaption.Options.UseFont = true;
            this.groupControl1.Controls.Add(this.ptxtEntriesOpenCount);
            this.groupControl1.Controls.Add(this.labelControl2);
            this.groupControl1.Controls.Add(this.ptxtEntriesDoneCount);
            this.groupControl1.Controls.Add(this.labelControl1);
            this.groupControl1.Controls.Add(this.ptxtEntriesCount);
            this.groupControl1.Controls.Add(this.lblEntriesCount);
            this.groupControl1.Location = new System.Drawing.Point(3, 281);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new System.Drawing.Size(348, 99);
            this.groupControl1.TabIndex = 15;
            this.groupControl1.Text = "Zusammenfassung";
            // 
            // ptxtEntriesOpenCount
            // 
            this.ptxtEntriesOpenCount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ptxtEntriesOpenCount.DataField = "";
            this.ptxtEntriesOpenCount.Location = new System.Drawing.Point(260, 74);
            this.ptxtEntriesOpenCount.MaxLength = 0;
            this.ptxtEntriesOpenCount.Name = "ptxtEntriesOpenCount";
            this.ptxtEntriesOpenCount.Properties.Appearance.Options.UseFont = true;
            this.ptxtEntriesOpenCount.Properties.Appearance.Options.UseTextOptions = true;
            this.ptxtEntriesOpenCount.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.ptxtEntriesOpenCount.Properties.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.ptxtEntriesOpenCount.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.ptxtEntriesOpenCount.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.ptxtEntriesOpenCount.Properties.AppearanceReadOnly.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.ptxtEntriesOpenCount.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtEntriesOpenCount.Properties.ReadOnly = true;
            this.ptxtEntriesOpenCount.Size = new System.Drawing.Size(70, 21);
            this.ptxtEntriesOpenCount.TabIndex = 11;
            this.ptxtEntriesOpenCount.TypeCode = ZallaFen.Controls.IO.ControlTypes.None;
            // 
            // labelControl2
            // 
            this.labelControl2.Appearance.Options.UseFont = true;
            this.labelControl2.Location = new System.Drawing.Point(9, 77);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(211, 14);
            this.labelControl2.TabIndex = 10;
            this.labelControl2.Text = "Anzahl der offenen Einträge / Termine";
            // 
            // ptxtEntriesDoneCount
            // 
            this.ptxtEntriesDoneCount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ptxtEntriesDoneCount.DataField = "";
            this.ptxtEntriesDoneCount.Location = new System.Drawing.Point(260, 50);
            this.ptxtEntriesDoneCount.MaxLength = 0;
            this.ptxtEntriesDoneCount.Name = "ptxtEntriesDoneCount";
            this.ptxtEntriesDoneCount.Properties.Appearance.Options.UseFont = true;
            this.ptxtEntriesDoneCount.Properties.Appearance.Options.UseTextOptions = true;
            this.ptxtEntriesDoneCount.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.ptxtEntriesDoneCount.Properties.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.ptxtEntriesDoneCount.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.ptxtEntriesDoneCount.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.ptxtEntriesDoneCount.Properties.AppearanceReadOnly.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.ptxtEntriesDoneCount.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtEntriesDoneCount.Properties.ReadOnly = true;
            this.ptxtEntriesDoneCount.Size = new System.Drawing.Size(70, 21);
            this.ptxtEntriesDoneCount.TabIndex = 9;
            this.ptxtEntriesDoneCount.TypeCode = ZallaFen.Controls.IO.ControlTypes.None;
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Options.UseFont = true;
            this.labelControl1.Location = new System.Drawing.Point(9, 53);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(223, 14);
            this.labelControl1.TabIndex = 8;
            this.labelControl1.Text = "Anzahl der erledigten Einträge / Termine";
            // 
            // ptxtEntriesCount
            // 
            this.ptxtEntriesCount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ptxtEntriesCount.DataField = "";
            this.ptxtEntriesCount.Location = new System.Drawing.Point(260, 26);
            this.ptxtEntriesCount.MaxLength = 0;
            this.ptxtEntriesCount.Name = "ptxtEntriesCount";
            this.ptxtEntriesCount.Properties.Appearance.Options.UseFont = true;
            this.ptxtEntriesCount.Properties.Appearance.Options.UseTextOptions = true;
            this.ptxtEntriesCount.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.ptxtEntriesCount.Properties.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.ptxtEntriesCount.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.ptxtEntriesCount.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.ptxtEntriesCount.Properties.AppearanceReadOnly.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.ptxtEntriesCount.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtEntriesCount.Properties.ReadOnly = true;
            this.ptxtEntriesCount.Size = new System.Drawing.Size(70, 21);
            this.ptxtEntriesCount.TabIndex = 7;
            this.ptxtEntriesCount.TypeCode = ZallaFen.Controls.IO.ControlTypes.None;
            // 
            // lblEntriesCount
            // 
            this.lblEntriesCount.Appearance.Options.UseFont = true;
            this.lblEntriesCount.Location = new System.Drawing.Point(9, 29);
            this.lblEntriesCount.Name = "lblEntriesCount";
            this.lblEntriesCount.Size = new System.Drawing.Size(164, 14);
            this.lblEntriesCount.TabIndex = 6;
            this.lblEntriesCount.Text = "Anzahl der Einträge / Termine";
            // 
            // frmDocsMerchandise_Recurrences
            // 
            this.Appearance.ForeColor = System.Drawing.SystemColors.Control;
            this.Appearance.Options.UseForeColor = true;
            this.ClientSize = new System.Drawing.Size(419, 385);
            this.Controls.Add(this.groupControl1);
            this.Controls.Add(this.grdRecords);
            this.Controls.Add(this.btnCancel);
            this.Name = "frmDocsMerchandise_Recurrences";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Dokument Verlauf";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.frmDocsMerchandise_Recurrences_Closing);
            this.Load += new System.EventHandler(this.frmDocsMerchandise_Recurrences_Load);
            ((System.ComponentModel.ISupportInitialize)(this.grdRecords)).EndInit();
            this.contextMenuDocs.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.GridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            this.groupControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtEntriesOpenCount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtEntriesDoneCount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtEntriesCount.Properties)).EndInit();
            this.ResumeLayout(false);

		}
        #endregion
    }
	#endregion
}
