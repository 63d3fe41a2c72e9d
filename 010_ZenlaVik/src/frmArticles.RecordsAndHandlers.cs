/*
 * Runs the article master form: it loads an article into the controls, moves between view, edit
 * and add modes, saves or deletes the article with its measures, bulk prices and assemblies, and
 * recalculates prices as fields change. The mclsArticles table object holds the current record and
 * its edit mode, which the record routines, display routines and handlers all share. mbLoading is
 * set while values are written into controls, so that the change handlers do not recalculate or
 * overwrite anything. msIdArticle holds the last saved or displayed ID, which later rereads and
 * the Previous and Next moves go by. Pictures are kept as file attachments and are loaded only
 * when the pictures tab is selected.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using ZallaFen;
using ZenlaVik.Tables;

namespace ZenlaVik
{
    // Constructor, record routines and the wired handlers of the article master form.
    public partial class frmArticles
    {
        /// <summary>
        /// Settings object passed to the constructor; it supplies the connection, the exception
        /// handler, translations and configuration values used throughout the form.
        /// </summary>
        private AppSettings mclsAppSettings;
        /// <summary>
        /// Table object of the current article; its IsNothing, EditMode and IsUpdateable values
        /// decide which routines and keys act.
        /// </summary>
        private ZenlaVik.Tables.Articles mclsArticles;
        /// <summary>
        /// Attachment table object that points at the picture currently shown; its IdAuto and edit
        /// mode drive picture navigation.
        /// </summary>
        private FileAttachments mclsFileAttachments;
        /// <summary>
        /// Set through IsModified; the getter ORs it with the screen-level modified flags.
        /// </summary>
        private bool mbEditFlag;
        /// <summary>
        /// True while RecordDisplay or FormClear writes into controls; the recalculation and group
        /// handlers return early while it is set.
        /// </summary>
        private bool mbLoading;
        /// <summary>
        /// Set when a picture was picked but not yet stored; RecordUpdate then calls PictureSave
        /// after committing.
        /// </summary>
        private bool mbHasUnsavedPicture;
        /// <summary>
        /// ID of the record last displayed or saved, empty in add mode; CancelEdit, the Previous
        /// and Next buttons and the sub-form handlers reread by it.
        /// </summary>
        private string msIdArticle = "";

        /// <summary>
        /// Set by a caller before the form loads: an ID to open, or the default ID for a new
        /// article when boDefaultAddFromSearching is true.
        /// </summary>
        public string mbDefaultIdArticle = "";
        public bool boDefaultAddFromSearching;
        /// <summary>
        /// Filled after every successful save, so a caller can read which article was stored.
        /// </summary>
        public string sSelectedIdArticle = "";

        public frmArticles(AppSettings clsX)
        {
            // SetFormValues runs before InitializeComponent and SetupForm after it, when the
            // controls already exist.
            mclsAppSettings = clsX;
            mclsAppSettings.SetFormValues(this);
            InitializeComponent();
            mclsAppSettings.SetupForm(this);
            mclsArticles = new ZenlaVik.Tables.Articles(mclsAppSettings.Connection);
            // The user ID is passed to the table object before any record is read or written.
            mclsArticles.UserId = mclsAppSettings.UserId;
            mclsFileAttachments = new FileAttachments(mclsAppSettings.Connection);
        }

        public ZenlaVik.Tables.Articles Articles
        {
            get { return mclsArticles; }
        }

        protected override void Dispose(bool disposing)
        {
            // Standard disposal pattern: the designer's components container is disposed only when
            // called from Dispose rather than from a finalizer.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private bool IsModified
        {
            // Counts as modified if the flag is set or either the data panel or the tab control
            // reports a change.
            get { return mbEditFlag || ScreenHandler.IsModified(pnlDatas) || ScreenHandler.IsModified(xtraTabControlMain); }
            set
            {
                mbEditFlag = value;
                // Only false has a side effect: clearing the modified flags of all controls, so
                // the screen and the flag agree again. Setting true only sets the flag.
                if (!value)
                {
                    ScreenHandler.ClearModifiedFlag(this);
                }
            }
        }

        private string IdArticle
        {
            // Always read from the table object, so it changes as soon as mclsArticles.ID is
            // reassigned.
            get { return DataHandler.CString(mclsArticles.ID); }
        }

        #region Routines
        /// <summary>
        /// Ends editing and returns false only if the user chooses to stay. Outside edit mode it
        /// returns true at once. Yes saves, No discards, any other answer returns false. A new
        /// unsaved record is dropped by clearing the form; an existing one leaves edit mode and is
        /// reread by msIdArticle, so the controls again show the stored values. If an exception
        /// occurs, bRet keeps whatever value it had when the exception was thrown.
        /// </summary>
        private bool CancelEdit()
        {
            bool bRet = true;
            try
            {
                if (!mclsArticles.IsUpdateable)
                {
                    return true;
                }
                if (IsModified)
                {
                    switch (mclsAppSettings.ExHandler.DlgSaveChanges())
                    {
                        case DialogResult.Yes:
                            bRet = RecordUpdate(ExHandler.enuExHandling.Anyway);
                            break;
                        case DialogResult.No:
                            bRet = true;
                            break;
                        default:
                            bRet = false;
                            break;
                    }
                }
                // Reached also when nothing was modified, so the form still leaves edit mode.
                if (bRet)
                {
                    if (mclsArticles.EditMode == TableHandler.enuEditModes.EditModeAdd)
                    {
                        FormClear();
                    }
                    else
                    {
                        SwitchEditMode(false);
                        if (!mclsArticles.IsNothing) ReadAndDisplayRecord(msIdArticle, ExHandler.enuExHandling.Anyway);
                    }
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
            return bRet;
        }

        // Saves pending changes after asking; false when the user keeps editing.
        private bool ChangesUpdated()
        {
            if (!mclsArticles.IsUpdateable || !IsModified)
            {
                return true;
            }
            switch (mclsAppSettings.ExHandler.DlgSaveChanges())
            {
                case DialogResult.Yes:
                    return RecordUpdate(ExHandler.enuExHandling.Anyway);
                case DialogResult.No:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Fills every list control from constants, rebate groups, groups, types, accounts and
        /// countries. It must run before SetupForm and FormClear at load, so that the combos have
        /// their entries when values are displayed.
        /// </summary>
        private void FillLists()
        {
            Constants c = mclsAppSettings.Constants;
            c.FillListControl(c.TypeMeasures, pcmbSalesMeasure);
            c.FillListControl(c.TypeMeasures, pcmbPurchaseMeasure);
            c.FillListControl(c.TypeMaterials, pcmbMaterials, "", false);
            c.FillListControl("ARTSURCHARGE", pcmbSalesSurcharges, "", false);
            c.FillListControl("ARTSURCHARGE", pcmbPurchaseSurcharges, "", false);
            c.FillListControl(c.TypeArticleClassification, pcmbIdCategory, "", false);
            c.FillListControl(c.TypeStockRooms, cmbIdStockRoom, "", false);
            mclsArticles.RebatGroups.FillListControl(mclsArticles.RebatGroups.TypeSales, pcmbSalesRebatGroup);
            mclsArticles.RebatGroups.FillListControl(mclsArticles.RebatGroups.TypePurchase, pcmbPurchaseRebatGroup);
            mclsArticles.Groups.FillListControlOnlyMain(pcmbGrouping, "");
            mclsArticles.Types.FillListControl(pcmbArticleType, "");
            Accounts clsAccounts = new Accounts(mclsAppSettings.Connection);
            clsAccounts.FillListControl(pcbiIdSalesAccount, "");
            clsAccounts.FillListControl(pcbiIdPurchaseAccount, "");
            mclsAppSettings.Countries.FillListControl(pcbiIdCountryOfOrigin, "");
            mclsAppSettings.Countries.FillListControl(cmbIdCountryOfOrigin1, "");

            // VAT codes 1..4 of the article; the rate shown is the one of the own country.
            DataTable dtVat = new DataTable();
            dtVat.Columns.Add("ID", typeof(int));
            dtVat.Columns.Add("Description", typeof(string));
            // Each row shows the code and its rate formatted with "0.##". For example, code 2 with
            // a rate of 7 becomes "2 - 7 %", and a rate of 7.5 becomes "2 - 7.5 %".
            for (int i = 1; i <= 4; i++)
            {
                dtVat.Rows.Add(i, i + " - " + VatOfCode(i).ToString("0.##") + " %");
            }
            ScreenHandler.ListControlFill(pcmbVAT, dtVat, "Description", "ID");
            // Runs last, after all combos have their data sources.
            mclsAppSettings.TranslateSDCombiBoxColumns(this);
        }

        /// <summary>
        /// Resets the form to the state with no article: pending table edits are cancelled,
        /// IsNothing is set, all controls and grids are emptied and the buttons are set for view
        /// mode. mbLoading suppresses the change handlers while the controls are cleared, and the
        /// finally block resets it even when an error is shown.
        /// </summary>
        private void FormClear()
        {
            try
            {
                mbLoading = true;
                mclsArticles.CancelUpdate();
                mclsArticles.IsNothing = true;
                msIdArticle = "";
                ScreenHandler.ControlClear(this);
                grdMeasures.DataSource = null;
                grdBulkPrices.DataSource = null;
                grdAssembly.DataSource = null;
                psPictureBox1.Image = null;
                FormDisplayTitle();
                SwitchEditMode(false);
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
            finally
            {
                mbLoading = false;
            }
        }

        /// <summary>
        /// Builds the window caption. With no record it is the translated caption alone; in add
        /// mode an empty "[]" follows; otherwise ID and first description line follow, e.g.
        /// "caption [1051 Screw M6]".
        /// </summary>
        private void FormDisplayTitle()
        {
            string s = mclsAppSettings.Translate("Artikel");
            if (!mclsArticles.IsNothing)
            {
                s += " [";
                if (mclsArticles.EditMode != TableHandler.enuEditModes.EditModeAdd)
                {
                    s += IdArticle + " " + DataHandler.CString(mclsArticles.DescriptionLine1);
                }
                s += "]";
            }
            Text = s;
        }

        /// <summary>
        /// Reading with ThrowException sends every read error to the catch block, where onEx
        /// decides how it is reported. A record that simply is not found returns false without a
        /// message.
        /// </summary>
        public bool ReadAndDisplayRecord(string id, ExHandler.enuExHandling onEx)
        {
            try
            {
                if (!mclsArticles.Read(id, ExHandler.enuExHandling.ThrowException))
                {
                    return false;
                }
                return RecordDisplay();
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.HandleException(ex, onEx);
                return false;
            }
        }

        /// <summary>
        /// Offers whatever is typed in the ID box as the default ID of the new article.
        /// </summary>
        private void RecordAdd()
        {
            RecordAdd(ptxtId.Text);
        }

        /// <summary>
        /// Starts a new article after ending any current edit. A default ID is used only if CheckId
        /// accepts it and no article with it exists. Otherwise the highest numeric ID plus one is
        /// taken; with a maximum of 1050 the new ID is "1051".
        /// </summary>
        private void RecordAdd(string sDefaultId)
        {
            try
            {
                if (!CancelEdit()) return;
                // Cancels any pending table edit before Add, since SwitchEditMode(false) calls
                // CancelUpdate.
                SwitchEditMode(false);
                mclsArticles.Add();
                if (mclsArticles.CheckId(sDefaultId, ExHandler.enuExHandling.Silent) && !mclsArticles.Exists(sDefaultId, ExHandler.enuExHandling.Silent))
                {
                    mclsArticles.ID = sDefaultId;
                }
                else
                {
                    mclsArticles.ID = (mclsArticles.MaxNumericId() + 1).ToString();
                }
                // Defaults for a new article: VAT code 1, price units of 1, and the "Nr" of the
                // first stock-room constant if there is any.
                mclsArticles.IdVAT = 1;
                mclsArticles.PurchasePriceUnit = 1;
                mclsArticles.SalesPriceUnit = 1;
                DataTable dtRooms = mclsAppSettings.Constants.GetDataTable(mclsAppSettings.Constants.TypeStockRooms);
                if (dtRooms.Rows.Count > 0) mclsArticles.IdStockRoom = dtRooms.Rows[0]["Nr"];
                RecordDisplay();
                SwitchEditMode(true);
                ScreenHandler.SetEditMode(ptxtId, true);
                // Cleared last, so the default values count as unchanged; cancelling without
                // typing then discards the record without asking.
                IsModified = false;
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Copies the current article under an ID the user enters, after pending changes are saved.
        /// An existing target ID throws, so nothing is written. Of the child rows only the measures
        /// are copied; bulk prices and assemblies are not. The copy is then read and opened in edit
        /// mode.
        /// </summary>
        private void RecordCopy()
        {
            try
            {
                if (mclsArticles.IsNothing || !ChangesUpdated()) return;
                InputBoxResult res = AppSettings.DialogCopyRecord();
                if (!res.OK || res.Text == "") return;
                if (mclsArticles.Exists(res.Text, ExHandler.enuExHandling.Silent))
                {
                    mclsAppSettings.ExHandler.ThrowException(ExHandler.enuMsgNoPs.ErrItemAlreadyExists, res.Text, mclsArticles.Tablename);
                }
                // Measures are read before Duplicate and the ID change, because IdArticle returns
                // the new ID once mclsArticles.ID is reassigned.
                DataTable dtMeasures = mclsArticles.Measures.GetTable("SELECT * FROM tblArticles_Measures WHERE IdArticle=@p0", IdArticle);
                mclsArticles.Duplicate();
                mclsArticles.ID = res.Text;
                mclsArticles.Update();
                // Measure rows are inserted only after Update has stored the new article.
                foreach (DataRow dr in dtMeasures.Rows)
                {
                    mclsArticles.Measures.Exec("INSERT INTO tblArticles_Measures (IdArticle, Measure, Factor) VALUES (@p0, @p1, @p2)", res.Text, dr["Measure"], dr["Factor"]);
                }
                ReadAndDisplayRecord(res.Text, ExHandler.enuExHandling.ThrowException);
                RecordEdit();
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Deletes the article after confirmation. Its measures, bulk prices and assemblies are
        /// deleted first, inside the same transaction as the article row, so either all of them go
        /// or none.
        /// </summary>
        private void RecordDelete()
        {
            IDbTransaction trans = null;
            try
            {
                if (mclsArticles.IsNothing || !ChangesUpdated()) return;
                if (mclsAppSettings.ExHandler.DlgDeleteRecord(mclsAppSettings.Translate("Artikel") + " " + IdArticle) != DialogResult.Yes) return;
                trans = mclsAppSettings.Connection.BeginTransaction();
                mclsArticles.Transaction = trans;
                mclsArticles.Exec("DELETE FROM tblArticles_Measures WHERE IdArticle=@p0", IdArticle);
                mclsArticles.Exec("DELETE FROM tblArticles_BulkPrices WHERE IdArticle=@p0", IdArticle);
                mclsArticles.Exec("DELETE FROM tblArticles_Assemblies WHERE IdArticle=@p0", IdArticle);
                mclsArticles.Delete(false);
                trans.Commit();
                // Cleared after commit, so the catch block never tries to roll back a transaction
                // that is already committed.
                trans = null;
                FormClear();
            }
            catch (Exception ex)
            {
                if (trans != null) trans.Rollback();
                mclsAppSettings.ExHandler.ShowException(ex);
            }
            finally
            {
                // Detaches the finished transaction from the table object, so later statements do
                // not run in it.
                mclsArticles.Transaction = null;
            }
        }

        /// <summary>
        /// Writes the loaded record into every control and the dependent grids, labels and stock
        /// figures, then recalculates prices. It returns false if any step throws.
        /// </summary>
        private bool RecordDisplay()
        {
            try
            {
                mbLoading = true;
                // New records keep msIdArticle empty, so a cancel does not reread some other
                // record.
                msIdArticle = mclsArticles.EditMode == TableHandler.enuEditModes.EditModeAdd ? "" : IdArticle;
                // The sub-group list is filled for the stored group before DisplayAtForm sets the
                // values, so the sub-group combo has its entries when its value is set.
                if (!string.IsNullOrEmpty(DataHandler.CString(mclsArticles.Grouping)))
                {
                    mclsArticles.Groups.FillListControlOnlySub(pcmbGroupingSub, DataHandler.CString(mclsArticles.Grouping), "", "Description");
                }
                mclsArticles.DisplayAtForm(this);
                ptxtId.Text = IdArticle;
                string sLast = DataHandler.CString(mclsArticles.LastUpdated);
                // Only the date part of the last update is shown; an empty value leaves the box
                // empty.
                ptxtLastUpdated.Text = sLast == "" ? "" : DataHandler.CDateOnly(sLast).ToShortDateString();
                FormDisplayTitle();
                AdressReadAndDisplay(ExHandler.enuExHandling.Silent);
                DisplayPriceSecond();
                DisplayMeasures();
                DisplayBulkPrices();
                DisplayAssembly();
                DisplayStock();
                DisplayInfo();
                mclsArticles.IsNothing = false;
                // mbLoading must be false before the recalculations, because they return early
                // while it is set.
                mbLoading = false;
                RecalcPurchaseSurcharge(this, EventArgs.Empty);
                RecalcSalesPrice(this, EventArgs.Empty);
                // Pictures are loaded only when the pictures tab is open; otherwise the tab change
                // handler loads them later.
                if (xtraTabControlMain.SelectedTabPage == xtraTabPagePictures)
                {
                    MovePicture(TableHandler.enuMoveDirections.MoveFirst);
                }
                // Reset last, so the values written while displaying do not count as user edits.
                IsModified = false;
                return true;
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
                return false;
            }
            finally
            {
                mbLoading = false;
            }
        }

        /// <summary>
        /// Puts the current article in edit mode after pending changes are handled.
        /// SwitchEditMode(false) first cancels any earlier table edit, so Edit starts from a clean
        /// state.
        /// </summary>
        private void RecordEdit()
        {
            try
            {
                if (mclsArticles.IsNothing || !ChangesUpdated()) return;
                SwitchEditMode(false);
                mclsArticles.Edit();
                SwitchEditMode(true);
                IsModified = false;
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Opens the search dialog with sValue as its default text. The current edit is ended only
        /// if an article was picked, so closing the search without a choice leaves the form as it
        /// was.
        /// </summary>
        private void RecordSearch(string sValue)
        {
            try
            {
                frmArticlesSearching frm = new frmArticlesSearching(mclsAppSettings, sValue != "");
                frm.msDefaultValue = sValue;
                frm.ShowDialog();
                // SelectedID is read before Dispose.
                string id = frm.SelectedID;
                frm.Dispose();
                if (!string.IsNullOrEmpty(id))
                {
                    if (!CancelEdit()) return;
                    ReadAndDisplayRecord(id, ExHandler.enuExHandling.ThrowException);
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Saves the record inside a transaction and returns true on success. On failure the
        /// transaction is rolled back, the edit mode from before the call is restored so the form
        /// stays in edit or add mode, and onEx decides how the error is reported.
        /// </summary>
        private bool RecordUpdate(ExHandler.enuExHandling onEx)
        {
            IDbTransaction trans = null;
            TableHandler.enuEditModes oldMode = mclsArticles.EditMode;
            try
            {
                if (mclsArticles.EditMode == TableHandler.enuEditModes.EditModeAdd)
                {
                    // In add mode an ID that CheckId rejects throws the "required" message with
                    // the ID label's text.
                    if (!mclsArticles.CheckId(ptxtId.Text, ExHandler.enuExHandling.ThrowException))
                    {
                        mclsAppSettings.ExHandler.ThrowException(ExHandler.enuMsgNoPs.ErrRequired, lblId.Text, "");
                    }
                    mclsArticles.ID = ptxtId.Text;
                }
                ScreenHandler.CheckInput(this);
                mclsArticles.AcceptFromForm(this);
                // The calculated sales price comes from the label that RecalcSalesSurcharge fills,
                // not from a stored field.
                mclsArticles.SalesPriceCalculated = DataHandler.CDouble(lblSalesPriceInclSurcharge.Text);
                trans = mclsAppSettings.Connection.BeginTransaction();
                mclsArticles.Transaction = trans;
                mclsArticles.Update();
                trans.Commit();
                // Cleared after commit, so the catch block never rolls back a committed
                // transaction.
                trans = null;
                msIdArticle = IdArticle;
                sSelectedIdArticle = msIdArticle;
                IsModified = false;
                // A picture picked during the edit is stored only after the article row exists.
                if (mbHasUnsavedPicture)
                {
                    PictureSave();
                }
                SwitchEditMode(false);
                // The reread leaves edit mode and shows the stored values, including those filled
                // in by the database.
                ReadAndDisplayRecord(msIdArticle, onEx);
                return true;
            }
            catch (Exception ex)
            {
                if (trans != null) trans.Rollback();
                mclsArticles.EditMode = oldMode;
                mclsAppSettings.ExHandler.HandleException(ex, onEx);
                return false;
            }
            finally
            {
                mclsArticles.Transaction = null;
            }
        }

        /// <summary>
        /// Sets the buttons and controls for edit mode (true) or view mode (false). The record
        /// buttons and search field are usable only outside edit mode, save and the supplier search
        /// only inside it, and cancel whenever editing or a record is shown. The ID box is editable
        /// only while adding, and the changes panel is never editable.
        /// </summary>
        private void SwitchEditMode(bool bAllowEdit)
        {
            try
            {
                btnCancel.Enabled = bAllowEdit || !mclsArticles.IsNothing;
                btnCheck.Enabled = bAllowEdit;
                btnEdit.Enabled = !bAllowEdit;
                btnCopy.Enabled = !bAllowEdit;
                btnCopy2.Enabled = !bAllowEdit;
                btnNew.Enabled = !bAllowEdit;
                btnNext.Enabled = !bAllowEdit;
                btnPrevious.Enabled = !bAllowEdit;
                btnSearch.Enabled = !bAllowEdit;
                btnDelete.Enabled = !bAllowEdit;
                btnSearchAdress.Enabled = bAllowEdit;
                ScreenHandler.SetEditMode(pnlDatas, bAllowEdit, mclsAppSettings.IniValues.AllowCopyInDisabledMode);
                ScreenHandler.SetEditMode(xtraTabControlMain, bAllowEdit, mclsAppSettings.IniValues.AllowCopyInDisabledMode);
                ScreenHandler.SetEditMode(ptxtId, bAllowEdit && mclsArticles.EditMode == TableHandler.enuEditModes.EditModeAdd);
                ScreenHandler.SetEditMode(pnlChanges, false);
                txtSuchfeld.Visible = !bAllowEdit;
                labelControl1.Visible = !bAllowEdit;
                // Entering edit mode clears the modified state; leaving it cancels any pending
                // table edit and moves focus to the search field.
                if (bAllowEdit)
                {
                    IsModified = false;
                    ptxtMatchcode.Focus();
                }
                else
                {
                    mclsArticles.CancelUpdate();
                    txtSuchfeld.Focus();
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.HandleException(ex, ExHandler.enuExHandling.StayOpen);
            }
        }
        #endregion

        #region Displays
        // Reads the standard supplier typed in ptxtIdSupplier1 and shows its name.
        public void AdressReadAndDisplay(ExHandler.enuExHandling onEx)
        {
            // The labels are cleared first, so an empty or unknown supplier ID leaves them blank.
            try
            {
                lblCompanyName1.Text = "";
                lblSupplierName1.Text = "";
                lblSupplierName2.Text = "";
                if (ptxtIdSupplier1.Text == "") return;
                Adress clsAdress = new Adress(mclsAppSettings.Connection);
                if (clsAdress.Read(ptxtIdSupplier1.Text, onEx))
                {
                    lblSupplierName1.Text = DataHandler.CString(clsAdress.CompanyName1);
                    lblSupplierName2.Text = DataHandler.CString(clsAdress.CompanyName2);
                    // The company label repeats the first supplier name.
                    lblCompanyName1.Text = lblSupplierName1.Text;
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.HandleException(ex, onEx);
            }
        }

        /// <summary>
        /// Shows or hides the second-currency fields according to the setting and, when shown,
        /// fills them from the list, purchase and fixed sales prices using the configured divisor.
        /// </summary>
        private void DisplayPriceSecond()
        {
            bool bSecond = mclsAppSettings.IniValues.CurrencyShowSecond;
            foreach (Control c in new Control[] { ptxtListPriceSecond, ptxtPurchasePriceSecond, ptxtSalesPriceSecond, lblCurrencySym2_1, lblCurrencySym2_2, lblCurrencySym2_4, lblSalesPriceSecondLabel })
            {
                c.Visible = bSecond;
            }
            if (!bSecond) return;
            float fDiv = DataHandler.CFloat(mclsAppSettings.IniValues.CurrencyDivisor);
            ptxtListPriceSecond.Text = DataHandler.FormatValue(Routines.ConvertCurrency(DataHandler.CDouble(ptxtListPrice.Text), fDiv), "0.00");
            ptxtPurchasePriceSecond.Text = DataHandler.FormatValue(Routines.ConvertCurrency(DataHandler.CDouble(ptxtPurchasePrice.Text), fDiv), "0.00");
            ptxtSalesPriceSecond.Text = DataHandler.FormatValue(Routines.ConvertCurrency(DataHandler.CDouble(ptxtSalesPriceFixed.Text), fDiv), "0.00");
        }

        /// <summary>
        /// IdAuto is selected so the measure edit and delete routines can identify the focused row.
        /// </summary>
        private void DisplayMeasures()
        {
            grdMeasures.DataSource = mclsArticles.Measures.GetTable("SELECT IdAuto, Measure, Factor FROM tblArticles_Measures WHERE IdArticle=@p0 ORDER BY Measure", IdArticle);
        }

        /// <summary>
        /// Sorted by use for sale, then address, then starting quantity, so the tiers of one price
        /// list stay together.
        /// </summary>
        private void DisplayBulkPrices()
        {
            grdBulkPrices.DataSource = mclsArticles.BulkPrices.GetTable("SELECT * FROM tblArticles_BulkPrices WHERE IdArticle=@p0 ORDER BY UseForSale, IdAdress, QuantityFrom", IdArticle);
        }

        /// <summary>
        /// Also shows the purchase and sales prices computed from the assembly parts.
        /// </summary>
        private void DisplayAssembly()
        {
            grdAssembly.DataSource = mclsArticles.Assembly.Query(IdArticle);
            lblPurchasePriceCalculated.Text = DataHandler.FormatValue(mclsArticles.Assembly.PurchasePriceAssembly(IdArticle), "0.00");
            lblSalesPriceCalculated.Text = DataHandler.FormatValue(mclsArticles.Assembly.SalesPriceAssembly(IdArticle), "0.00");
        }

        /// <summary>
        /// Shows the stock of the selected stock room and the company-wide totals. All figures stay
        /// 0 when there is no article, no stock row or no summary row. Values are formatted with
        /// "0.##", so 12.5 shows "12.5" and 3.0 shows "3".
        /// </summary>
        private void DisplayStock()
        {
            double dRoom = 0, dAll = 0, dDisp = 0, dOrders = 0, dPOrders = 0;
            if (IdArticle != "")
            {
                if (mclsArticles.Stock.Read(mclsAppSettings.IdCompany, IdArticle, cmbIdStockRoom.Text, ExHandler.enuExHandling.Silent))
                {
                    dRoom = DataHandler.CDouble(mclsArticles.Stock.Stock);
                }
                // Only the first row of the summary table is used.
                DataTable dt = mclsArticles.DispoTable(IdArticle, mclsAppSettings.IdCompany.ToString());
                if (dt.Rows.Count > 0)
                {
                    dAll = DataHandler.CDouble(dt.Rows[0]["SumStock"]);
                    dDisp = DataHandler.CDouble(dt.Rows[0]["DispStock"]);
                    dOrders = DataHandler.CDouble(dt.Rows[0]["SumOrders"]);
                    dPOrders = DataHandler.CDouble(dt.Rows[0]["SumPOrders"]);
                }
            }
            lblStock.Text = dRoom.ToString("0.##");
            lblAllocatedStock.Text = dOrders.ToString("0.##");
            lblOrderedStock.Text = dPOrders.ToString("0.##");
            ptxtStockAll.Text = dAll.ToString("0.##");
            ptxtavailableStock.Text = dDisp.ToString("0.##");
        }

        private void DisplayInfo()
        {
            ptxtPricesEK.Text = DataHandler.FormatValue(DataHandler.CDouble(mclsArticles.PurchasePrice), "0.00");
            ptxtPricesVK.Text = DataHandler.FormatValue(DataHandler.CDouble(mclsArticles.SalesPriceFixed), "0.00");
            ptxtMeasureEK.Text = DataHandler.CString(mclsArticles.PurchaseMeasure);
            ptxtMeasureVK.Text = DataHandler.CString(mclsArticles.SalesMeasure);
        }

        // Surcharge amount of an ARTSURCHARGE constant for this article's values.
        private double Surcharge(object idSurcharge)
        {
            // A surcharge ID that is not found yields 0; ExHandler.enuExHandling.None is passed
            // for that read.
            if (!mclsAppSettings.Constants.Read("ARTSURCHARGE", DataHandler.CInt(idSurcharge), ExHandler.enuExHandling.None))
            {
                return 0;
            }
            // The assembly surcharge counts only when an article is loaded.
            double dAssembly = mclsArticles.IsNothing ? 0 : DataHandler.CDouble(mclsArticles.SurchargeIncludingAssemblies);
            // The values come from the controls rather than the record, so unsaved edits take
            // part. The sales price unit is clamped to at least 1 before the uint cast, so 0 or -3
            // both become 1.
            return mclsArticles.Surcharge(DataHandler.CString(mclsAppSettings.Constants.Details), 1f, DataHandler.CDouble(ptxtListPrice.Text),
                DataHandler.CDouble(ptxtPurchasePrice.Text), DataHandler.CDouble(ptxtSalesPriceFixed.Text), (uint)Math.Max(1, DataHandler.CInt(ptxtSalesPriceUnit.Text)),
                DataHandler.CFloat(ptxtMaterialWeight.Text), dAssembly, DataHandler.CDouble(ptxtLengthMM.Text), DataHandler.CDouble(ptxtWidthMM.Text),
                DataHandler.CDouble(ptxtHeightMM.Text), DataHandler.CInt(pcmbMaterials.SelectedValue));
        }

        /// <summary>
        /// Returns the amount of the rebate group of the given type, or 0 for an empty group name
        /// or one that is not found.
        /// </summary>
        private double RebatPercent(string sType, string sGroup)
        {
            if (sGroup == "" || !mclsArticles.RebatGroups.Read(sType, sGroup, ExHandler.enuExHandling.None)) return 0;
            return DataHandler.CDouble(mclsArticles.RebatGroups.Amount);
        }

        // Net purchase price: list price less the three rebates (or the rebate group), plus freight and costs.
        private void RecalcPurchaseSurcharge(object sender, EventArgs e)
        {
            // Skipped while the form is loading, as are all the recalculations.
            if (mbLoading) return;
            try
            {
                double dList = DataHandler.CDouble(ptxtListPrice.Text);
                double dR1 = DataHandler.CDouble(ptxtPurchaseRebat.Text);
                // A first rebate of 0 is replaced by the purchase rebate group's percentage.
                if (dR1 == 0) dR1 = RebatPercent(mclsArticles.RebatGroups.TypePurchase, pcmbPurchaseRebatGroup.Text);
                // The rebates are applied one after the other. With list price 100 and rebates 10,
                // 5 and 0: 100 × 0.90 = 90, × 0.95 = 85.5, × 1 = 85.5, so the rebate label shows
                // 14.50.
                double dNet = dList * (100 - dR1) / 100 * (100 - DataHandler.CDouble(ptxtPurchaseRebat2.Text)) / 100 * (100 - DataHandler.CDouble(ptxtPurchaseRebat3.Text)) / 100;
                lblPurchaseRebat.Text = DataHandler.FormatValue(dList - dNet, "0.00");
                double dSur = Surcharge(pcmbPurchaseSurcharges.SelectedValue);
                lblPurchaseSurcharge.Text = DataHandler.FormatValue(dSur, "0.00");
                // The purchase price is overwritten only when the user is typing in a
                // purchase-side control that is not the purchase price itself and a list price is
                // set. A display or a direct edit of the purchase price therefore keeps its value.
                // With net 85.5, surcharge 2, freight 3 and costs 0, it becomes 90.50.
                if (dList != 0 && (sender is Control) && ((Control)sender).Focused && sender != ptxtPurchasePrice)
                {
                    ptxtPurchasePrice.EditValue = Math.Round(dNet + dSur + DataHandler.CDouble(ptxtPurchaseFreight.Text) + DataHandler.CDouble(ptxtAdditionalPurchaseCosts.Text), 2);
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        // Calculated sales price: purchase price plus surcharge %, multipliers, surcharges, freight and costs; gross with VAT.
        private void RecalcSalesPrice(object sender, EventArgs e)
        {
            if (mbLoading) return;
            try
            {
                // Surcharge 1 is a percentage and multiplier 2 a factor, where 0 means 1. Purchase
                // 50 with 20 % gives 60; with multiplier 1.5 it gives 90.
                double dPurchase = DataHandler.CDouble(ptxtPurchasePrice.Text);
                double dMulti1 = DataHandler.CDouble(ptxtSalesPriceMulti1.Text);
                double dMulti2 = DataHandler.CDouble(ptxtSalesPriceMulti2.Text);
                double dPrice = dPurchase * (100 + dMulti1) / 100 * (dMulti2 == 0 ? 1 : dMulti2);
                lblSalesPriceFromRebat.Text = DataHandler.FormatValue(dPrice, "0.00");
                // The sales surcharge and VAT steps follow, so one call refreshes the whole sales
                // side.
                RecalcSalesSurcharge(sender, e);
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Adds the sales surcharge, freight and costs to the price from RecalcSalesPrice and shows
        /// the total in two labels. For example 60 + 2 + 1.5 + 0 = 63.50. RecordUpdate later stores
        /// this label's value as the calculated sales price.
        /// </summary>
        private void RecalcSalesSurcharge(object sender, EventArgs e)
        {
            if (mbLoading) return;
            try
            {
                double dSur = Surcharge(pcmbSalesSurcharges.SelectedValue);
                lblSalesSurcharge.Text = DataHandler.FormatValue(dSur, "0.00");
                double dCalc = DataHandler.CDouble(lblSalesPriceFromRebat.Text) + dSur + DataHandler.CDouble(ptxtSalesFreight.Text) + DataHandler.CDouble(ptxtAdditionalSalesCosts.Text);
                lblSalesPriceInclSurcharge.Text = DataHandler.FormatValue(dCalc, "0.00");
                lblSalesPriceSurcharges.Text = DataHandler.FormatValue(dCalc, "0.00");
                DisplayVat();
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Rate of the VAT code currently selected in the combo.
        /// </summary>
        private double VatPercent()
        {
            return VatOfCode(DataHandler.CInt(pcmbVAT.SelectedValue));
        }

        /// <summary>Rate of a VAT code in the own company's country, as the article lists' gross prices take it.</summary>
        private float VatOfCode(int code)
        {
            // If the company cannot be read, country ID "0" is used for the lookup.
            string sIdCountry = mclsAppSettings.Companies.Read(mclsAppSettings.IdCompany.ToString(), ExHandler.enuExHandling.NoMessage) ? mclsAppSettings.Companies.IdCountry.ToString() : "0";
            return mclsAppSettings.GetVATfromIDs(code, sIdCountry, mclsAppSettings.GetVATSettingFromCountry(sIdCountry));
        }

        /// <summary>
        /// Shows the selected rate and the gross price of the fixed net sales price. With net 100
        /// and a rate of 19 the gross is 119.00.
        /// </summary>
        private void DisplayVat()
        {
            double dVat = VatPercent();
            lblVatValue.Text = dVat.ToString("0.##") + " %";
            lblVatValue1.Text = lblVatValue.Text;
            // The gross field is not rewritten while it has focus, so a value being typed there is
            // not overwritten.
            if (!ptxtSalesPriceInclVat.Focused)
            {
                ptxtSalesPriceInclVat.Text = DataHandler.FormatValue(DataHandler.CDouble(ptxtSalesPriceFixed.Text) * (100 + dVat) / 100, "0.00");
            }
        }
        #endregion

        #region Pictures
        /// <summary>
        /// Moves to a picture of the current article. With no picture or a new unsaved one, iAuto
        /// is 0 and there is no current position, so Next starts at the first picture and Previous
        /// at the last.
        /// </summary>
        private void MovePicture(TableHandler.enuMoveDirections dir)
        {
            if (mclsArticles.IsNothing) return;
            int iAuto = (mclsFileAttachments.IsNothing || mclsFileAttachments.EditMode == TableHandler.enuEditModes.EditModeAdd) ? 0 : DataHandler.CInt(mclsFileAttachments.IdAuto);
            if (iAuto == 0 && dir == TableHandler.enuMoveDirections.MoveNext) dir = TableHandler.enuMoveDirections.MoveFirst;
            if (iAuto == 0 && dir == TableHandler.enuMoveDirections.MovePrevious) dir = TableHandler.enuMoveDirections.MoveLast;
            mclsFileAttachments.Locate(iAuto, mclsArticles.Tablename, "Picture", IdArticle, dir, ExHandler.enuExHandling.None);
            DisplayPicture();
        }

        private void DisplayPicture()
        {
            // Everything is cleared first, so a missing attachment or a file that no longer exists
            // leaves an empty box.
            psPictureBox1.Image = null;
            lblPicturePath.Text = "";
            ptxtPictureDescription.Text = "";
            if (!mclsFileAttachments.IsNothing && mclsFileAttachments.EditMode != TableHandler.enuEditModes.EditModeAdd)
            {
                ptxtPictureDescription.Text = DataHandler.CString(mclsFileAttachments.Details);
                lblPicturePath.Text = Routines.AddSlashToPath(DataHandler.CString(mclsFileAttachments.FilePath), true) + DataHandler.CString(mclsFileAttachments.FileName);
                if (File.Exists(lblPicturePath.Text))
                {
                    psPictureBox1.Image = Routines.LoadImageFromFile(lblPicturePath.Text);
                }
            }
            // The position label counts the article's pictures whose IdAuto is not greater than
            // the current one. The second of three shows "2 von 3"; a new unsaved picture shows
            // count plus one, e.g. "4 von 3".
            int iCount = DataHandler.CInt(mclsFileAttachments.Scalar("SELECT COUNT(*) FROM tblFileAttachments WHERE SourceTable=@p0 AND SourceField='Picture' AND SourceId=@p1", mclsArticles.Tablename, IdArticle));
            int iIndex = 0;
            if (mclsFileAttachments.EditMode == TableHandler.enuEditModes.EditModeAdd) iIndex = iCount + 1;
            else if (!mclsFileAttachments.IsNothing)
                iIndex = DataHandler.CInt(mclsFileAttachments.Scalar("SELECT COUNT(*) FROM tblFileAttachments WHERE SourceTable=@p0 AND SourceField='Picture' AND SourceId=@p1 AND IdAuto<=@p2", mclsArticles.Tablename, IdArticle, mclsFileAttachments.IdAuto));
            lblPictureIndex.Text = iIndex + " von " + iCount;
        }

        /// <summary>
        /// Stores the picked picture as an attachment of the article and returns true on success.
        /// Nothing happens without an article, a path or an image. A new article is saved first,
        /// and if that save fails the picture is not stored.
        /// </summary>
        private bool PictureSave()
        {
            try
            {
                if (mclsArticles.IsNothing || lblPicturePath.Text == "" || psPictureBox1.Image == null) return false;
                if (mclsArticles.EditMode == TableHandler.enuEditModes.EditModeAdd && !RecordUpdate(ExHandler.enuExHandling.Anyway)) return false;
                // The mode is taken before Edit changes it, so that afterwards a newly added
                // picture can be recognised and shown.
                TableHandler.enuEditModes mode = mclsFileAttachments.EditMode;
                if (mode == TableHandler.enuEditModes.EditModeNone && !mclsFileAttachments.IsNothing) mclsFileAttachments.Edit();
                FileInfo fi = new FileInfo(lblPicturePath.Text);
                // With the in-app setting the file is copied into the article's picture folder and
                // the copy's path is stored; if no copy is returned, the original path is kept.
                if (mclsAppSettings.IniValues.Program_StoreFilesInAppDirectory)
                {
                    FileInfo fiCopy = mclsAppSettings.CreateDocFolderAndCopyFile("Articles", IdArticle + "_pics", fi.FullName);
                    if (fiCopy != null) fi = fiCopy;
                }
                mclsFileAttachments.SourceTable = mclsArticles.Tablename;
                mclsFileAttachments.SourceField = "Picture";
                mclsFileAttachments.SourceId = IdArticle;
                mclsFileAttachments.FilePath = fi.DirectoryName;
                mclsFileAttachments.FileName = fi.Name;
                mclsFileAttachments.Details = ptxtPictureDescription.Text;
                mclsFileAttachments.Update();
                // Cleared, so the next save of the article does not store the same picture again.
                mbHasUnsavedPicture = false;
                if (mode == TableHandler.enuEditModes.EditModeAdd) MovePicture(TableHandler.enuMoveDirections.MoveLast);
                return true;
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
                return false;
            }
        }
        #endregion

        #region Sub forms
        /// <summary>
        /// Sub-forms need a saved article: with none, or with a new unsaved one, a message is
        /// shown. Otherwise pending changes must be saved or discarded first.
        /// </summary>
        private bool ArticleReadyForDetails()
        {
            if (mclsArticles.IsNothing || mclsArticles.EditMode == TableHandler.enuEditModes.EditModeAdd)
            {
                mclsAppSettings.DisplayMessage(mclsAppSettings.Translate("Bitte zuerst einen Artikel auswählen bzw. speichern!"));
                return false;
            }
            return ChangesUpdated();
        }

        /// <summary>
        /// Opens the measure dialog on a new row or on the focused grid row. A new row gets the
        /// article ID and factor 1. CancelUpdate afterwards leaves the shared Measures object
        /// without a pending edit whatever the dialog did, and the grid is reloaded.
        /// </summary>
        private void MeasureEdit(bool bNew)
        {
            if (!ArticleReadyForDetails()) return;
            Articles_Measures clsM = mclsArticles.Measures;
            if (bNew)
            {
                clsM.Add();
                clsM.IdArticle = IdArticle;
                clsM.Factor = 1;
            }
            else
            {
                object o = gridView2.GetFocusedRowCellValue("IdAuto");
                if (o == null || !clsM.Read(DataHandler.CString(o), ExHandler.enuExHandling.Display)) return;
                clsM.Edit();
            }
            using (frmArticles_Measures frm = new frmArticles_Measures(mclsAppSettings, mclsArticles, clsM))
            {
                frm.ShowDialog();
            }
            clsM.CancelUpdate();
            DisplayMeasures();
        }

        /// <summary>
        /// Deletes the focused measure row directly by IdAuto after confirmation; unlike editing,
        /// it does not save the article's pending changes first.
        /// </summary>
        private void MeasureDelete()
        {
            object o = gridView2.GetFocusedRowCellValue("IdAuto");
            if (o == null || mclsArticles.IsNothing) return;
            if (mclsAppSettings.ExHandler.DlgDeleteRecord(DataHandler.CString(gridView2.GetFocusedRowCellValue("Measure"))) != DialogResult.Yes) return;
            mclsArticles.Measures.Exec("DELETE FROM tblArticles_Measures WHERE IdAuto=@p0", o);
            DisplayMeasures();
        }

        /// <summary>
        /// Same flow as MeasureEdit for bulk prices; a new tier starts at quantity 1.
        /// </summary>
        private void BulkPriceEdit(bool bNew)
        {
            if (!ArticleReadyForDetails()) return;
            Articles_BulkPrices clsB = mclsArticles.BulkPrices;
            if (bNew)
            {
                clsB.Add();
                clsB.IdArticle = IdArticle;
                clsB.QuantityFrom = 1;
            }
            else
            {
                object o = gridView3.GetFocusedRowCellValue("IdAuto");
                if (o == null || !clsB.Read(DataHandler.CString(o), ExHandler.enuExHandling.Display)) return;
                clsB.Edit();
            }
            using (frmArticles_BulkPrices frm = new frmArticles_BulkPrices(mclsAppSettings, mclsArticles, clsB))
            {
                frm.ShowDialog();
            }
            clsB.CancelUpdate();
            DisplayBulkPrices();
        }

        /// <summary>
        /// Deletes the focused bulk price row by IdAuto after confirmation.
        /// </summary>
        private void BulkPriceDelete()
        {
            object o = gridView3.GetFocusedRowCellValue("IdAuto");
            if (o == null || mclsArticles.IsNothing) return;
            if (mclsAppSettings.ExHandler.DlgDeleteRecord(mclsAppSettings.Translate("Staffelpreis") + " " + DataHandler.CString(gridView3.GetFocusedRowCellValue("QuantityFrom"))) != DialogResult.Yes) return;
            mclsArticles.BulkPrices.Exec("DELETE FROM tblArticles_BulkPrices WHERE IdAuto=@p0", o);
            DisplayBulkPrices();
        }

        /// <summary>
        /// Opens the details form at the given node and refreshes the stock figures afterwards,
        /// since they may have changed there.
        /// </summary>
        private void ShowArticleDetails(int iNode)
        {
            if (!ArticleReadyForDetails()) return;
            using (frmArticlesDetails frm = new frmArticlesDetails(mclsAppSettings, mclsArticles))
            {
                frm.miDefaultNode = iNode;
                frm.ShowDialog();
            }
            DisplayStock();
        }
        #endregion

        #region Handlers
        /// <summary>
        /// Lists are filled before SetupForm and the clear, so values can be displayed in them. A
        /// caller can then make the form start a new article with a default ID or open a given
        /// article.
        /// </summary>
        private void frmArticles_Load(object sender, EventArgs e)
        {
            try
            {
                FillLists();
                mclsArticles.SetupForm(this);
                FormClear();
                if (boDefaultAddFromSearching)
                {
                    RecordAdd(mbDefaultIdArticle);
                }
                else if (!string.IsNullOrEmpty(mbDefaultIdArticle))
                {
                    ReadAndDisplayRecord(mbDefaultIdArticle, ExHandler.enuExHandling.Display);
                }
                mclsAppSettings.IndivAfterOpen(this, true);
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Closing is stopped if the user chooses to keep editing.
        /// </summary>
        private void frmArticles_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            e.Cancel = !CancelEdit();
        }

        private void frmArticles_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            AppRoutines.DisplayHelp(this, "stamm_artikel.htm");
            hlpevent.Handled = true;
        }

        /// <summary>
        /// Escape cancels an edit, or closes the form outside edit mode. While editing only Ctrl+S
        /// (save) is handled; all browse keys are ignored. Outside edit mode F2 edits, Ctrl+N adds,
        /// F3 searches and Ctrl+PageUp or Ctrl+PageDown move to the previous or next article.
        /// </summary>
        private void frmArticles_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Escape)
                {
                    e.Handled = true;
                    if (mclsArticles.IsUpdateable) CancelEdit();
                    else Close();
                    return;
                }
                if (mclsArticles.IsUpdateable)
                {
                    if (e.Control && e.KeyCode == Keys.S)
                    {
                        e.Handled = true;
                        RecordUpdate(ExHandler.enuExHandling.Anyway);
                    }
                    return;
                }
                if (e.KeyCode == Keys.F2) { e.Handled = true; RecordEdit(); }
                else if (e.Control && e.KeyCode == Keys.N) { e.Handled = true; RecordAdd(); }
                else if (e.KeyCode == Keys.F3) { e.Handled = true; RecordSearch(txtSuchfeld.Text); }
                else if (e.KeyCode == Keys.PageUp && e.Control) { e.Handled = true; btnPrevious_Click(sender, e); }
                else if (e.KeyCode == Keys.PageDown && e.Control) { e.Handled = true; btnNext_Click(sender, e); }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Ctrl+Enter saves; it is handled on key up and only in edit mode.
        /// </summary>
        private void frmArticles_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return && e.Control && mclsArticles.IsUpdateable)
            {
                e.Handled = true;
                RecordUpdate(ExHandler.enuExHandling.Anyway);
            }
        }

        private void txtSuchfeld_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only Enter acts; it is marked handled so the text box does not process it.
            if (e.KeyChar != '\r') return;
            e.Handled = true;
            if (!CancelEdit()) return;
            // An exact ID or EAN opens the article at once; anything else goes to the search.
            string s = txtSuchfeld.Text.Trim();
            // When s is not an existing ID, the ID read is IdArticle, taken from mclsArticles
            // after the EAN lookup.
            if (s != "" && (mclsArticles.Exists(s, ExHandler.enuExHandling.Silent) || mclsArticles.ReadEAN(s, ExHandler.enuExHandling.Silent)))
            {
                ReadAndDisplayRecord(mclsArticles.Exists(s, ExHandler.enuExHandling.Silent) ? s : IdArticle, ExHandler.enuExHandling.Display);
                return;
            }
            RecordSearch(s);
        }

        private void btnNew_Click(object sender, EventArgs e) { RecordAdd(); }
        private void btnEdit_Click(object sender, EventArgs e) { RecordEdit(); }
        private void btnDelete_Click(object sender, EventArgs e) { RecordDelete(); }
        private void btnCopy_Click(object sender, EventArgs e) { RecordCopy(); }
        private void btnCopy2_Click(object sender, EventArgs e) { RecordCopy(); }
        private void btnSearch_Click(object sender, EventArgs e) { RecordSearch(txtSuchfeld.Text); }
        private void btnCancel_Click(object sender, EventArgs e)
        {
            if (mclsArticles.IsUpdateable) CancelEdit();
            else Close();
        }

        /// <summary>
        /// When the form was opened to add an article from a search, it closes after a successful
        /// save.
        /// </summary>
        private void btnCheck_Click(object sender, EventArgs e)
        {
            if (RecordUpdate(ExHandler.enuExHandling.Anyway) && boDefaultAddFromSearching)
            {
                Close();
            }
        }

        /// <summary>
        /// Moves relative to the last displayed ID; at the start of the list focus goes back to the
        /// search field.
        /// </summary>
        private void btnPrevious_Click(object sender, EventArgs e)
        {
            if (!CancelEdit()) return;
            if (mclsArticles.MovePrevious(msIdArticle, ExHandler.enuExHandling.None)) RecordDisplay();
            else txtSuchfeld.Focus();
        }

        /// <summary>
        /// Same as previous, in the other direction.
        /// </summary>
        private void btnNext_Click(object sender, EventArgs e)
        {
            if (!CancelEdit()) return;
            if (mclsArticles.MoveNext(msIdArticle, ExHandler.enuExHandling.None)) RecordDisplay();
            else txtSuchfeld.Focus();
        }

        private void btnInfo_Click(object sender, EventArgs e)
        {
            btnInfo.ShowDropDown();
        }

        private void btnSearchAdress_Click(object sender, EventArgs e)
        {
            try
            {
                // Supplier search is available only in edit mode.
                if (!mclsArticles.IsUpdateable) return;
                frmAdressSearching frm = new frmAdressSearching(mclsAppSettings, true);
                frm.msSearchValue = ptxtIdSupplier1.Text;
                frm.ShowDialog();
                string sId = frm.SelectedID;
                // The dialog is disposed after its selection is read; an empty selection changes
                // nothing.
                frm.Dispose();
                if (sId != "")
                {
                    ptxtIdSupplier1.Text = sId;
                    AdressReadAndDisplay(ExHandler.enuExHandling.Display);
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Reacts only to changes made while the box has no focus, e.g. by another form. Typed
        /// changes are handled on Leave, so no lookup runs on every keystroke.
        /// </summary>
        private void ptxtIdSupplier1_EditValueChanged(object sender, EventArgs e)
        {
            if (!mbLoading && !ptxtIdSupplier1.Focused) AdressReadAndDisplay(ExHandler.enuExHandling.Silent);
        }

        private void ptxtIdSupplier1_Leave(object sender, EventArgs e)
        {
            if (mclsArticles.IsUpdateable) AdressReadAndDisplay(ExHandler.enuExHandling.Display);
        }

        /// <summary>
        /// The supplier form gets the supplier box and this form only in edit mode, so only then
        /// can it write a supplier back.
        /// </summary>
        private void barItemSuppliers_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (!ArticleReadyForDetails()) return;
            using (frmArticlesSupplier frm = new frmArticlesSupplier(mclsAppSettings, mclsArticles))
            {
                if (mclsArticles.IsUpdateable)
                {
                    frm.ctlX = ptxtIdSupplier1;
                    frm.frmX = this;
                }
                frm.ShowDialog();
            }
        }

        private void barItemStock_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) { ShowArticleDetails(0); }

        /// <summary>
        /// Opens the disposition view for this article and refreshes stock afterwards.
        /// </summary>
        private void barItemDispo_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (!ArticleReadyForDetails()) return;
            using (frmArticleDispo frm = new frmArticleDispo(mclsAppSettings))
            {
                frm.msDefaultValue = IdArticle;
                frm.ShowDialog();
            }
            DisplayStock();
        }

        /// <summary>
        /// The record is reread after the matrix dialog, since it works on the same article object.
        /// </summary>
        private void barItemMatrix_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (!ArticleReadyForDetails()) return;
            using (frmArticles_Matrix frm = new frmArticles_Matrix(mclsAppSettings, mclsArticles))
            {
                frm.ShowDialog();
            }
            ReadAndDisplayRecord(msIdArticle, ExHandler.enuExHandling.Display);
        }

        // Copies a link that opens this article into the clipboard.
        private void barItemDeeplink_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The ID is escaped for use in the link, so a space becomes %20 and a slash %2F.
            if (mclsArticles.IsNothing) return;
            Clipboard.SetText("zenlavik://frmArticles/" + Uri.EscapeDataString(IdArticle));
            mclsAppSettings.DisplayMessage(mclsAppSettings.Translate("Link wurde in die Zwischenablage kopiert."));
        }

        /// <summary>
        /// After the assembly form the article is reread, so assembly prices and the grid are
        /// current.
        /// </summary>
        private void btnEditAssembly_Click(object sender, EventArgs e)
        {
            if (!ArticleReadyForDetails()) return;
            using (frmArticlesAssemblies frm = new frmArticlesAssemblies(mclsAppSettings, true))
            {
                frm.mbComingFromArticle = true;
                frm.msDefaultValue = IdArticle;
                frm.ShowDialog();
            }
            ReadAndDisplayRecord(msIdArticle, ExHandler.enuExHandling.Display);
        }

        private void btnNew1_Click(object sender, EventArgs e) { MeasureEdit(true); }
        private void btnEdit1_Click(object sender, EventArgs e) { MeasureEdit(false); }
        private void btnDelete1_Click(object sender, EventArgs e) { MeasureDelete(); }
        private void grdMeasures_DoubleClick(object sender, EventArgs e) { MeasureEdit(false); }
        private void btnNew2_Click(object sender, EventArgs e) { BulkPriceEdit(true); }
        private void btnEdit2_Click(object sender, EventArgs e) { BulkPriceEdit(false); }
        private void btnDelete2_Click(object sender, EventArgs e) { BulkPriceDelete(); }
        private void gridView3_DoubleClick(object sender, EventArgs e) { BulkPriceEdit(false); }

        /// <summary>
        /// Shows the standard grid menu only on rows or on the empty area, not on headers or other
        /// parts.
        /// </summary>
        private void ShowGridMenu(DevExpress.XtraGrid.GridControl grd, DevExpress.XtraGrid.Views.Grid.GridMenuEventArgs e)
        {
            if (e.MenuType == DevExpress.XtraGrid.Views.Grid.GridMenuType.Row || e.MenuType == DevExpress.XtraGrid.Views.Grid.GridMenuType.User)
            {
                mclsAppSettings.SetMenuSource(grd);
                mclsAppSettings.ContextMenue("GridStandard", false, false, true).Show(grd, e.HitInfo.HitPoint);
            }
        }

        private void gridView1_ShowGridMenu(object sender, DevExpress.XtraGrid.Views.Grid.GridMenuEventArgs e) { ShowGridMenu(grdAssembly, e); }
        private void gridView3_ShowGridMenu(object sender, DevExpress.XtraGrid.Views.Grid.GridMenuEventArgs e) { ShowGridMenu(grdBulkPrices, e); }

        /// <summary>
        /// Pictures load lazily when their tab opens; the stock tab refreshes its figures.
        /// </summary>
        private void tabDatas_SelectedIndexChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e)
        {
            if (e.Page == xtraTabPagePictures && !mclsArticles.IsNothing) MovePicture(TableHandler.enuMoveDirections.MoveFirst);
            else if (e.Page == xtraTabPageStock && !mclsArticles.IsNothing) DisplayStock();
        }

        /// <summary>
        /// Picks an image file and shows it as a new, unsaved attachment; it is written when the
        /// picture or the article is saved. The index label shows "+" until then.
        /// </summary>
        private void cmdAddPicture_Click(object sender, EventArgs e)
        {
            try
            {
                if (mclsArticles.IsNothing) return;
                openFileDialog1.Title = "Bild hinzufügen";
                openFileDialog1.Filter = "Grafikdateien (*.gif;*.bmp;*.jpg;*.png)|*.gif;*.bmp;*.jpg;*.png";
                openFileDialog1.CheckFileExists = true;
                openFileDialog1.FileName = "";
                if (openFileDialog1.ShowDialog() != DialogResult.OK) return;
                psPictureBox1.Image = Routines.LoadImageFromFile(openFileDialog1.FileName);
                ptxtPictureDescription.Text = "";
                lblPicturePath.Text = openFileDialog1.FileName;
                mclsFileAttachments.Add();
                mbHasUnsavedPicture = true;
                lblPictureIndex.Text = "+";
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Only an already stored picture can be removed. Setting IsNothing makes MovePicture treat
        /// the position as empty, so it starts again at the first remaining picture.
        /// </summary>
        private void cmdRemovePicture_Click(object sender, EventArgs e)
        {
            if (mclsFileAttachments.IsNothing || mclsFileAttachments.EditMode == TableHandler.enuEditModes.EditModeAdd) return;
            if (mclsAppSettings.ExHandler.DlgDeleteRecord(lblPicturePath.Text) != DialogResult.Yes) return;
            mclsFileAttachments.Delete(false);
            mclsFileAttachments.IsNothing = true;
            MovePicture(TableHandler.enuMoveDirections.MoveFirst);
        }

        private void cmdSavePicture_Click(object sender, EventArgs e) { PictureSave(); }
        private void cmdNextPicture_Click(object sender, EventArgs e) { MovePicture(TableHandler.enuMoveDirections.MoveNext); }
        private void cmdPreviousPicture_Click(object sender, EventArgs e) { MovePicture(TableHandler.enuMoveDirections.MovePrevious); }

        private void chkFitToPicture_CheckedChanged(object sender, EventArgs e)
        {
            psPictureBox1.ImageSizeMode = chkFitToPicture.Checked ? PictureBoxSizeMode.StretchImage : PictureBoxSizeMode.Normal;
        }

        /// <summary>
        /// A new main group reloads and clears the sub-group list, then takes the group's accounts.
        /// </summary>
        private void pcmbGrouping_Text_Changed(object sender, EventArgs e)
        {
            if (mbLoading) return;
            mclsArticles.Groups.FillListControlOnlySub(pcmbGroupingSub, pcmbGrouping.Text, "", "Description");
            pcmbGroupingSub.Text = "";
            GroupAccountsTake(pcmbGrouping.Text, "");
        }

        private void pcmbGroupingSub_Text_Changed(object sender, EventArgs e)
        {
            if (!mbLoading) GroupAccountsTake(pcmbGrouping.Text, pcmbGroupingSub.Text);
        }

        // A chosen group brings its sales and purchase accounts along.
        private void GroupAccountsTake(string sGroup, string sSub)
        {
            if (!mclsArticles.IsUpdateable || sGroup == "" || !mclsArticles.Groups.Read2(sGroup, sSub)) return;
            if (DataHandler.CString(mclsArticles.Groups.IdSalesAccount) != "") pcbiIdSalesAccount.Text = DataHandler.CString(mclsArticles.Groups.IdSalesAccount);
            if (DataHandler.CString(mclsArticles.Groups.IdPurchaseAccount) != "") pcbiIdPurchaseAccount.Text = DataHandler.CString(mclsArticles.Groups.IdPurchaseAccount);
        }

        // The two country boxes (weights tab and Intrastat tab) show the same field.
        private void pcbiIdCountryOfOrigin_Text_Changed(object sender, EventArgs e)
        {
            // The inequality check stops the two handlers from setting each other in an endless
            // loop.
            if (cmbIdCountryOfOrigin1.Text != pcbiIdCountryOfOrigin.Text) cmbIdCountryOfOrigin1.Text = pcbiIdCountryOfOrigin.Text;
        }

        private void cmbIdCountryOfOrigin1_Text_Changed(object sender, EventArgs e)
        {
            if (pcbiIdCountryOfOrigin.Text != cmbIdCountryOfOrigin1.Text) pcbiIdCountryOfOrigin.Text = cmbIdCountryOfOrigin1.Text;
        }

        private void pcmbPurchaseMeasure_SelectedIndexChanged(object sender, EventArgs e)
        {
            ptxtMeasureEK.Text = pcmbPurchaseMeasure.Text;
            // While editing, an empty sales measure takes the purchase measure as its default.
            if (!mbLoading && mclsArticles.IsUpdateable && pcmbSalesMeasure.Text == "") ScreenHandler.ComboLocate(pcmbSalesMeasure, pcmbPurchaseMeasure.Text);
        }

        private void pcmbSalesMeasure_SelectedIndexChanged(object sender, EventArgs e)
        {
            ptxtMeasureVK.Text = pcmbSalesMeasure.Text;
        }

        private void pcmbSalesMeasure_SelectedValueChanged(object sender, EventArgs e)
        {
            ptxtMeasureVK.Text = pcmbSalesMeasure.Text;
        }

        private void pcmbPurchaseRebatGroup_SelectedValueChanged(object sender, EventArgs e) { RecalcPurchaseSurcharge(sender, e); }
        private void pcmbSalesRebatGroup_SelectedIndexChanged(object sender, EventArgs e) { RecalcSalesPrice(sender, e); }
        /// <summary>
        /// Only the VAT display depends on the code, so the other recalculations are skipped.
        /// </summary>
        private void pcmbVAT_SelectedIndexChanged(object sender, EventArgs e) { if (!mbLoading) DisplayVat(); }
        private void ptxtAdditionalPurchaseCosts_TextChanged(object sender, EventArgs e) { RecalcPurchaseSurcharge(sender, e); }
        private void ptxtPurchaseFreight_TextChanged(object sender, EventArgs e) { RecalcPurchaseSurcharge(sender, e); }
        private void ptxtPurchaseRebat_TextChanged(object sender, EventArgs e) { RecalcPurchaseSurcharge(sender, e); }
        private void ptxtPurchaseRebat2_TextChanged(object sender, EventArgs e) { RecalcPurchaseSurcharge(sender, e); }
        private void ptxtPurchaseRebat3_TextChanged(object sender, EventArgs e) { RecalcPurchaseSurcharge(sender, e); }
        /// <summary>
        /// Weight enters both surcharges, so both sides are recalculated.
        /// </summary>
        private void ptxtMaterialWeight_TextChanged(object sender, EventArgs e) { RecalcPurchaseSurcharge(sender, e); RecalcSalesSurcharge(sender, e); }
        private void ptxtAdditionalSalesCosts_TextChanged(object sender, EventArgs e) { RecalcSalesSurcharge(sender, e); }
        private void ptxtSalesFreight_TextChanged(object sender, EventArgs e) { RecalcSalesSurcharge(sender, e); }

        private void ptxtListPrice_TextChanged(object sender, EventArgs e)
        {
            RecalcPurchaseSurcharge(sender, e);
            // The second-currency fields are refreshed only when the user types, not during
            // display.
            if (!mbLoading && ptxtListPrice.Focused) DisplayPriceSecond();
        }

        private void ptxtPurchasePrice_TextChanged(object sender, EventArgs e)
        {
            if (mbLoading) return;
            // The sales side follows a changed purchase price; the purchase recalculation does not
            // run here, since it does not write back into the field that sent the change.
            RecalcSalesPrice(sender, e);
            if (ptxtPurchasePrice.Focused) DisplayPriceSecond();
        }

        // Entries in the second currency are converted back into the main price fields.
        private void SecondToMain(Control ctlSecond, ZallaFen.Controls.IO.SDCalcEdit ctlMain)
        {
            // Converts back only user input, using the reciprocal of the divisor that
            // DisplayPriceSecond uses.
            if (mbLoading || !ctlSecond.Focused) return;
            ctlMain.Text = DataHandler.FormatValue(Routines.ConvertCurrency(DataHandler.CDouble(ctlSecond.Text), 1f / DataHandler.CFloat(mclsAppSettings.IniValues.CurrencyDivisor)), "0.00");
        }

        private void ptxtListPriceSecond_TextChanged(object sender, EventArgs e) { SecondToMain(ptxtListPriceSecond, ptxtListPrice); }
        private void ptxtPurchasePriceSecond_TextChanged(object sender, EventArgs e) { SecondToMain(ptxtPurchasePriceSecond, ptxtPurchasePrice); }
        private void ptxtSalesPriceSecond_TextChanged(object sender, EventArgs e) { SecondToMain(ptxtSalesPriceSecond, ptxtSalesPriceFixed); }

        // A gross price typed in sets the net sales price.
        private void ptxtSalesPriceInclVat_TextChanged(object sender, EventArgs e)
        {
            // Only typed input counts, so the value DisplayVat writes here does not feed back.
            if (mbLoading || !ptxtSalesPriceInclVat.Focused) return;
            // The net price is gross × 100 / (100 + rate): 119 with a rate of 19 gives 100.00.
            ptxtSalesPriceFixed.Text = DataHandler.FormatValue(DataHandler.CDouble(ptxtSalesPriceInclVat.Text) * 100 / (100 + VatPercent()), "0.00");
        }
        #endregion
    }
}
