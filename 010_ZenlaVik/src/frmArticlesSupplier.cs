/*
 * Shows and edits the supplier rows of one article in a DevExpress grid bound to a local
 * DataTable, which is loaded by joining tblArticles_Supplier with tblAdress for the article's ID.
 * Insert, edit and delete change only that table; edits go through a modal
 * frmArticlesSupplierDetails dialog that receives and returns the row as a ParamString. PosSave
 * writes the table back by calling DeleteAll on the article's Suppliers object and then adding and
 * updating one record per row. mbIsModified records unsaved work so that closing the form asks
 * whether to save. The standard-supplier button copies the focused row's IdAdress into the
 * optional ctlX control and asks frmX to redisplay the address.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using ZenlaVik.Tables;
using ZallaFen;

namespace ZenlaVik
{
    public class frmArticlesSupplier : DevExpress.XtraEditors.XtraForm
    {
        #region Felder/Eigenschaften

        /// <summary>
        /// Supplies the company id, database connection, exception handler and ini captions;
        /// Dispose also uses it to store the form's values.
        /// </summary>
        private AppSettings mclsAppSettings;

        /// <summary>
        /// The article whose ID filters the query and stamps new rows, and whose Suppliers object
        /// receives the saved rows.
        /// </summary>
        private ZenlaVik.Tables.Articles mclsArticles;
        /// <summary>
        /// Working copy of the supplier rows that the grid is bound to; grid row indices from
        /// CurrentRowIndex are used directly as indices into its Rows.
        /// </summary>
        private DataTable mdtblSuppliers;

        /// <summary>
        /// Scratch holder for one row's values; PosEdit and every PosSave iteration overwrite it,
        /// so it reflects the last row touched.
        /// </summary>
        private ParamString mPosDatas;

        /// <summary>
        /// Optional target control; when set, the standard-supplier button writes the chosen
        /// IdAdress into its Text.
        /// </summary>
        public Control ctlX;
        /// <summary>
        /// Optional article form that is asked to reread the address, but only when ctlX is also
        /// set.
        /// </summary>
        public frmArticles frmX;

        /// <summary>
        /// Set by every PosEdit call, even a cancelled one, and by each deletion; cleared only by
        /// btnCheck, and checked by CancelEdit when the form closes.
        /// </summary>
        bool mbIsModified;
        #endregion
        // Konstruktor
        public frmArticlesSupplier(AppSettings clsX, Articles clsArticles)
        {
            try
            {
                // Assigned first because the catch block below needs the exception handler from
                // these settings.
                this.mclsAppSettings = clsX;
                mclsAppSettings.SetFormValues(this);
                InitializeComponent();
                mclsAppSettings.SetupForm(this);

                mclsArticles = clsArticles;
                // Gives the Suppliers object the current company before any record is added in
                // PosSave.
                mclsArticles.Suppliers.IdCompany = mclsAppSettings.IdCompany;
                // Empty placeholder so RowsCount and the grid handlers work before RecordSearch
                // replaces it with the filled table.
                mdtblSuppliers = new System.Data.DataTable(mclsArticles.Suppliers.Tablename);
            }
            catch (Exception ex)
            {
                // Constructor errors are only logged to file, so the form may still open partly
                // set up.
                mclsAppSettings.ExHandler.HandleException(ex, ExHandler.enuExHandling.File);
            }
        }

        public ParamString PosDatas
        {
            get
            {
                return mPosDatas;
            }
            set
            {
                mPosDatas = value;
            }
        }

        /// <summary>
        /// Reads from PosDatas, which is null until an edit or save has run.
        /// </summary>
        public object IdArticle
        {
            get
            {
                return PosDatas.GetValue("IdArticle");
            }
        }

        public object IdAdress
        {
            get
            {
                return PosDatas.GetValue("IdAdress");
            }
        }

        /// <summary>
        /// Stays empty until the standard-supplier button is clicked on a selected row.
        /// </summary>
        string sIdStandardSupplier = "";
        public string IdStandardSupplier
        {
            get { return sIdStandardSupplier; }
            set { sIdStandardSupplier = value; }
        }
        /// <summary>
        /// Prüft, ob Änderungen stattgefunden haben und fragt ggf ab, ob gespeichert werden soll
        /// </summary>
        private bool CancelEdit()
        {
            // Starts at true, so a failure while asking or saving still lets the form close.
            bool bRetVal = true;
            try
            {
                if (mbIsModified)
                {
                    switch (mclsAppSettings.ExHandler.DlgSaveChanges())
                    {
                        case DialogResult.Yes:
                            // Yes saves before closing; PosSave does not reset mbIsModified, but
                            // the form closes right after.
                            PosSave();
                            bRetVal = true;
                            break;
                        case DialogResult.No:
                            bRetVal = true;
                            break;
                        // Any other answer, such as Cancel, returns false, and the Closing handler
                        // then keeps the form open.
                        default:
                            bRetVal = false;
                            break;
                    };
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
            return bRetVal;
        }
        private int CurrentRowIndex
        {
            get
            {
                try
                {
                    // The first selected row; no selection or any error from the helper gives -1,
                    // which callers treat as "nothing selected".
                    return ZallaFen.SDGridHelper.SelectedRowIndex(grdSuppliers)[0];
                }
                catch
                {
                    return -1;
                }
            }
            set
            {
                ZallaFen.SDGridHelper.SetSelectedRowIndex(grdSuppliers, value);
            }
        }
        private int RowsCount
        {
            get
            {
                return mdtblSuppliers.Rows.Count;
            }
        }

        private DevExpress.XtraEditors.SimpleButton btnCheck;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraGrid.GridControl grdSuppliers;
        private DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView GridView1;
        private DevExpress.XtraEditors.SimpleButton btnNew;
        private DevExpress.XtraEditors.SimpleButton btnEdit;
        private DevExpress.XtraEditors.SimpleButton btnDelete;
        private DevExpress.XtraEditors.SimpleButton btnStandardSupplier;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Designer layout: the grid's KeyDown and the form's KeyDown, with KeyPreview on, are both
        /// wired to frmArticlesSupplier_KeyDown.
        /// </summary>
        private void InitializeComponent()
        {
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem2 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip3 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem3 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip4 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem4 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip5 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem5 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip6 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem6 = new DevExpress.Utils.ToolTipTitleItem();
            this.btnCheck = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.grdSuppliers = new DevExpress.XtraGrid.GridControl();
            this.GridView1 = new DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView();
            this.btnNew = new DevExpress.XtraEditors.SimpleButton();
            this.btnEdit = new DevExpress.XtraEditors.SimpleButton();
            this.btnDelete = new DevExpress.XtraEditors.SimpleButton();
            this.btnStandardSupplier = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.grdSuppliers)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // btnCheck
            // 
            this.btnCheck.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right))));
            this.btnCheck.Location = new System.Drawing.Point(327, 203);
            this.btnCheck.Name = "btnCheck";
            this.btnCheck.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem1.Text = "Übernehmen";
            superToolTip1.Items.Add(toolTipTitleItem1);
            this.btnCheck.SuperTip = superToolTip1;
            this.btnCheck.TabIndex = 7;
            this.btnCheck.Click += new System.EventHandler(this.btnCheck_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right))));
            this.btnCancel.Location = new System.Drawing.Point(373, 203);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem2.Text = "Abbrechen";
            superToolTip2.Items.Add(toolTipTitleItem2);
            this.btnCancel.SuperTip = superToolTip2;
            this.btnCancel.TabIndex = 8;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // grdSuppliers
            // 
            this.grdSuppliers.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                        | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.grdSuppliers.Location = new System.Drawing.Point(0, 0);
            this.grdSuppliers.MainView = this.GridView1;
            this.grdSuppliers.Name = "grdSuppliers";
            this.grdSuppliers.Size = new System.Drawing.Size(424, 196);
            this.grdSuppliers.TabIndex = 19;
            this.grdSuppliers.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.GridView1});
            this.grdSuppliers.DoubleClick += new System.EventHandler(this.grdSuppliers_DoubleClick);
            this.grdSuppliers.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmArticlesSupplier_KeyDown);
            // 
            // GridView1
            // 
            this.GridView1.GridControl = this.grdSuppliers;
            this.GridView1.Name = "GridView1";
            this.GridView1.OptionsFilter.UseNewCustomFilterDialog = true;
            this.GridView1.OptionsView.ShowBands = false;
            this.GridView1.OptionsView.ShowGroupPanel = false;
            // 
            // btnNew
            // 
            this.btnNew.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left))));
            this.btnNew.Location = new System.Drawing.Point(12, 203);
            this.btnNew.Name = "btnNew";
            this.btnNew.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem3.Text = "Neuer Lieferant";
            superToolTip3.Items.Add(toolTipTitleItem3);
            this.btnNew.SuperTip = superToolTip3;
            this.btnNew.TabIndex = 20;
            this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
            // 
            // btnEdit
            // 
            this.btnEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left))));
            this.btnEdit.Location = new System.Drawing.Point(58, 203);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem4.Text = "Bearbeiten";
            superToolTip4.Items.Add(toolTipTitleItem4);
            this.btnEdit.SuperTip = superToolTip4;
            this.btnEdit.TabIndex = 21;
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left))));
            this.btnDelete.Location = new System.Drawing.Point(104, 203);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem5.Text = "Löschen";
            superToolTip5.Items.Add(toolTipTitleItem5);
            this.btnDelete.SuperTip = superToolTip5;
            this.btnDelete.TabIndex = 22;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnStandardSupplier
            // 
            this.btnStandardSupplier.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left))));
            this.btnStandardSupplier.Location = new System.Drawing.Point(161, 203);
            this.btnStandardSupplier.Name = "btnStandardSupplier";
            this.btnStandardSupplier.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem6.Text = "Lieferanten als Standardlieferant übernehmen";
            superToolTip6.Items.Add(toolTipTitleItem6);
            this.btnStandardSupplier.SuperTip = superToolTip6;
            this.btnStandardSupplier.TabIndex = 1040;
            this.btnStandardSupplier.Click += new System.EventHandler(this.btnStandardSupplier_Click);
            // 
            // frmArticlesSupplier
            // 
            this.ClientSize = new System.Drawing.Size(422, 249);
            this.Controls.Add(this.btnStandardSupplier);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.btnEdit);
            this.Controls.Add(this.btnNew);
            this.Controls.Add(this.grdSuppliers);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnCheck);
            this.KeyPreview = true;
            this.Name = "frmArticlesSupplier";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Lieferanten";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.frmArticlesSupplier_Closing);
            this.Load += new System.EventHandler(this.frmArticlesSupplier_Load);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmArticlesSupplier_HelpRequested);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmArticlesSupplier_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.grdSuppliers)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridView1)).EndInit();
            this.ResumeLayout(false);

        }
        protected override DevExpress.Skins.XtraForm.FormPainter CreateFormBorderPainter()
        {
            // Draws the form border with the application's default WinForms font.
            return new ZallaFen.XtraFormPainter(this, this.LookAndFeel, GlobalSettings.WinFormsDefaultFontName);
        }
        protected override void Dispose(bool disposing)
        {
            // Saves the form's settings before disposing; this runs whether or not disposing is
            // true.
            mclsAppSettings.SetIniFormValues(this);

            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region PosHandling

        /// <summary>
        /// Row -1 appends; any other value inserts at that index. With 3 rows, -1 gives newRowIndex
        /// 3, while 0 puts the new row first. The row is then selected and opened in the detail
        /// dialog.
        /// </summary>
        private void PosInsert(int Row)
        {
            try
            {
                // Read-only articles get no new row, and nothing tells the user.
                if (!mclsArticles.IsUpdateable)
                {
                    return;
                }
                DataRow newRow = mdtblSuppliers.NewRow();
                newRow["IdArticle"] = mclsArticles.ID;
                newRow["IdCompany"] = mclsAppSettings.IdCompany;
                // Preset to 1, so a new row starts with a price unit of one.
                newRow["PurchasePriceUnit"] = 1;
                int newRowIndex;
                if (Row == -1)
                {
                    mdtblSuppliers.Rows.Add(newRow);
                    newRowIndex = mdtblSuppliers.Rows.Count - 1;
                }
                else
                {
                    mdtblSuppliers.Rows.InsertAt(newRow, Row);
                    newRowIndex = Row;
                }
                // Rebinds the grid so the inserted row appears before it is selected.
                this.grdSuppliers.DataSource = mdtblSuppliers;
                CurrentRowIndex = newRowIndex;
                PosEdit(newRowIndex, true);
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        private void PosEdit(int row, bool IsNewRow)
        {
            int iRow = -1;
            try
            {
                // -1 means "use the grid selection"; if nothing is selected as well, no dialog
                // opens, but the form is still marked modified.
                if (row == -1)
                {
                    iRow = CurrentRowIndex;
                }
                else
                {
                    iRow = row;
                }
                if (iRow != -1)
                {
                    PosDatas = ParamString.FromDataRow(this.mdtblSuppliers.Rows[iRow]);

                    frmArticlesSupplierDetails frmDetails = new frmArticlesSupplierDetails(mclsAppSettings, PosDatas);
                    frmDetails.ShowDialog();
                    bool bCancel = !frmDetails.OkClicked;
                    // Taken back from the dialog on OK and on cancel, because the cancel branch
                    // still reads IdAdress from it.
                    PosDatas = frmDetails.PosDatas;
                    frmDetails.Dispose();

                    if (!bCancel)
                    {
                        // Wertübergabe von PosDatas auf DataRow
                        DetailRowSet(iRow, PosDatas);
                    }
                    else
                    {
                        // On cancel, a row with an empty IdAdress, as a fresh row from PosInsert
                        // has, is removed so that no supplier without an address stays in the
                        // table.
                        if (string.Compare(PosDatas.GetValue("IdAdress").ToString(), "") == 0)
                        {
                            // Zeile löschen, wenn keine IdAdress gesetzt ist
                            PosDelete(iRow);
                        }
                    }

                }
                mbIsModified = true;
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }
        /// <summary>
        /// Removes the row at once with no confirmation; -1 means the selected row, and no
        /// selection does nothing.
        /// </summary>
        private void PosDelete(int row)
        {
            try
            {
                int iRow = -1;
                if (row == -1)
                {
                    iRow = CurrentRowIndex;
                }
                else
                {
                    iRow = row;
                }
                if (iRow != -1)
                {
                    mdtblSuppliers.Rows.RemoveAt(iRow);
                    mbIsModified = true;
                    this.grdSuppliers.DataSource = mdtblSuppliers;
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }
        /// <summary>
        /// Replaces all supplier records: DeleteAll first, then Add, ParamString and Update for
        /// each table row in order. An empty table leaves only the DeleteAll. If one row fails, the
        /// loop stops and later rows are not written.
        /// </summary>
        private void PosSave()
        {
            try
            {
                mclsArticles.Suppliers.DeleteAll();
                for (int i = 0; i < RowsCount; i++)
                {
                    PosDatas = ParamString.FromDataRow(mdtblSuppliers.Rows[i]);
                    mclsArticles.Suppliers.Add();
                    mclsArticles.Suppliers.ParamString = PosDatas;
                    mclsArticles.Suppliers.Update();
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Copies the dialog values into the existing DataRow, then fills the joined name columns
        /// that the dialog does not return.
        /// </summary>
        private void DetailRowSet(int row, ParamString posDatas)
        {
            try
            {
                DataRow dr = mdtblSuppliers.Rows[row];
                ParamString.ToDataRow(posDatas, ref dr);
                // Werte der Lieferanten Adresse übertragen
                if (mclsArticles.Suppliers.Adress.Read(posDatas.GetValue("IdAdress").ToString(), ExHandler.enuExHandling.Standard))
                {
                    dr["CompanyName1"] = mclsArticles.Suppliers.Adress.CompanyName1.ToString();
                    dr["CompanyName2"] = mclsArticles.Suppliers.Adress.CompanyName2.ToString();
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }
        #endregion

        private void RecordSearch()
        {
            try
            {
                // Empties the old table; the query result then replaces it as a new table.
                mdtblSuppliers.Clear();

                string sSQLCmd = "SELECT tblArticles_Supplier.*, tblAdress.CompanyName1, tblAdress.CompanyName2";
                // LEFT JOIN keeps supplier rows whose address is missing; their name columns come
                // back as null.
                sSQLCmd = sSQLCmd + " FROM tblArticles_Supplier LEFT JOIN tblAdress ON tblArticles_Supplier.IdAdress = tblAdress.ID ";
                // Single quotes in the ID are doubled so the value stays inside the string
                // literal.
                sSQLCmd = sSQLCmd + "WHERE tblArticles_Supplier.IdArticle='" + mclsArticles.ID.ToString().Replace("'", "''") + "'";
                sSQLCmd = sSQLCmd + " ORDER BY tblArticles_Supplier.IdAdress ASC";
                DataSet dstSuppliers = new DataSet();
                ZallaFen.DBConnection.SDDBConnection.GetAdapter(mclsAppSettings.Connection, sSQLCmd).Fill(dstSuppliers);
                // From here on, mdtblSuppliers refers to the adapter's table and not to the
                // placeholder built in the constructor.
                mdtblSuppliers = dstSuppliers.Tables[0];

                // The grid is hidden while it is rebound and shown again afterwards.
                grdSuppliers.Visible = false;
                this.grdSuppliers.DataSource = mdtblSuppliers;
                grdSuppliers.Visible = true;
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Rebuilds the column layout from scratch each time: it clears the band, bands and
        /// columns, adds the fixed columns in display order, and adds the band last.
        /// </summary>
        private void SetupGrid()
        {
            try
            {
                DevExpress.XtraGrid.Views.BandedGrid.SDGridBand gridBand1 = new DevExpress.XtraGrid.Views.BandedGrid.SDGridBand();
                gridBand1.Caption = "Lieferanten";
                gridBand1.Name = "gridBand1";
                gridBand1.OptionsBand.ShowCaption = false;

                gridBand1.Columns.Clear();
                GridView1.Bands.Clear();
                GridView1.Columns.Clear();

                SDGridHelper.AddGridColumn(GridView1, gridBand1, AppRoutines.GetDefaultColumn("IdAdress", "Nummer", true, 50, false));
                // Captions for the two name columns come from the ini values, not fixed text.
                SDGridHelper.AddGridColumn(GridView1, gridBand1, AppRoutines.GetDefaultColumn("CompanyName1", mclsAppSettings.IniValues.AdressCompanyName1, true, 120, false));
                SDGridHelper.AddGridColumn(GridView1, gridBand1, AppRoutines.GetDefaultColumn("CompanyName2", mclsAppSettings.IniValues.AdressCompanyName2, true, 120, false));
                SDGridHelper.AddGridColumn(GridView1, gridBand1, AppRoutines.GetDefaultColumn("SupplierArticleNr", "Artikel Nr.", true, 50, false));
                SDGridHelper.AddGridColumn(GridView1, gridBand1, AppRoutines.GetDefaultColumn("PurchaseMeasure", "Einheit", true, 50, false));
                SDGridHelper.AddGridColumn(GridView1, gridBand1, AppRoutines.GetDefaultColumn("PurchasePriceUnit", "Preiseinheit", true, 50, false));
                DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn col = AppRoutines.GetDefaultColumn("PurchasePrice", "Preis", true, 50, false);
                col.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
                col.AppearanceCell.Options.UseTextOptions = true;
                // Shows the price as a right-aligned currency with two decimals, using the "c2"
                // format.
                col.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                col.DisplayFormat.FormatString = "c2";
                SDGridHelper.AddGridColumn(GridView1, gridBand1, col);
                SDGridHelper.AddGridColumn(GridView1, gridBand1, AppRoutines.GetDefaultColumn("PurchaseRebatGroup", "Rabattgruppe", true, 50, false));
                SDGridHelper.AddGridColumn(GridView1, gridBand1, AppRoutines.GetDefaultColumn("PurchaseRebat", "Rabatt %", true, 50, false));
                GridView1.Bands.Add(gridBand1);
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        #region Events

        private void frmArticlesSupplier_Load(object sender, EventArgs e)
        {
            try
            {
                // The columns are built before RecordSearch binds data, and the grid font is set
                // in between.
                this.SetupGrid();
                SDGridHelper.SetFont(grdSuppliers, GlobalSettings.WinFormsDefaultFontName, -1f);
                this.RecordSearch();
                mclsAppSettings.IndivAfterOpen(this, true);
            }
            catch (Exception ex)
            {
                // Load errors are handled silently, so the form can open with an empty grid.
                mclsAppSettings.ExHandler.HandleException(ex, ExHandler.enuExHandling.Silent);
            }
        }
        private void btnNew_Click(object sender, EventArgs e)
        {
            // Always appends at the end of the table.
            PosInsert(-1);
        }
        private void btnEdit_Click(object sender, EventArgs e)
        {
            try
            {
                // Guards against having no selection before opening the detail dialog.
                if (CurrentRowIndex >= 0)
                {
                    PosEdit(-1, false);
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }
        private void btnDelete_Click(object sender, EventArgs e)
        {
            // Deletes the selected row, if there is one.
            PosDelete(-1);
        }

        private void btnStandardSupplier_Click(object sender, EventArgs e)
        {
            try
            {
                if (CurrentRowIndex < 0)
                {
                    return;
                }

                // Takes the value from the focused row, which can differ from the first selected
                // row that CurrentRowIndex checks.
                object iValue = this.GridView1.GetFocusedRowCellValue("IdAdress");
                IdStandardSupplier = iValue.ToString();
                // Without ctlX the id is only kept in IdStandardSupplier, and frmX is not asked to
                // refresh.
                if (ctlX != null)
                {
                    ctlX.Text = IdStandardSupplier;
                    if (frmX != null)
                    {
                        frmX.AdressReadAndDisplay(ExHandler.enuExHandling.Silent);
                    }
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        private void frmArticlesSupplier_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            // Opens the help page for this form and marks the request handled so it is not passed
            // on.
            AppRoutines.DisplayHelp(this, "Artikel_Lieferanten.htm");
            hlpevent.Handled = true;
        }
        private void frmArticlesSupplier_Closing(object sender, CancelEventArgs e)
        {
            // Keeps the form open when the user cancels the save prompt.
            e.Cancel = !this.CancelEdit();
        }

        private void frmArticlesSupplier_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Escape closes through the normal Closing path, so unsaved changes still trigger
                // the save prompt.
                if (e.KeyCode == Keys.Escape)
                {
                    e.Handled = true;
                    this.Close();
                    return;
                }
                // Return outside the grid saves and closes; inside the grid it opens the editor
                // below instead.
                if (e.KeyCode == Keys.Return && !this.grdSuppliers.Focused)
                {
                    PosSave();
                    this.Close();
                    return;
                }

                // filtern
                if (e.Control && e.KeyCode == Keys.F)
                {
                    // Ctrl+F opens the grid's filter search.
                    SDGridHelper.FilterSearch(this.grdSuppliers);
                    e.Handled = true;
                }

                if (this.grdSuppliers.Focused)
                {
                    // Delete and Return act on the selected grid row only while the grid has
                    // focus.
                    if (e.KeyCode == Keys.Delete)
                    {
                        e.Handled = true;
                        PosDelete(-1);
                    }
                    if (e.KeyCode == Keys.Return)
                    {
                        e.Handled = true;
                        PosEdit(-1, false);
                    }
                }
            }
            catch
            { }
        }

        private void btnCheck_Click(object sender, System.EventArgs e)
        {
            try
            {
                PosSave();
                // Cleared after saving so that Close does not ask again in CancelEdit.
                mbIsModified = false;
                this.Close();
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Close runs the Closing handler, which asks to save if anything was changed.
                this.Close();
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }
        private void grdSuppliers_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                // A double click with no selected row does nothing.
                if (this.CurrentRowIndex >= 0)
                {
                    PosEdit(-1, false);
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
