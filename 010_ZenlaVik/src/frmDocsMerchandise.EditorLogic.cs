/*
 * Drives the document editor. A head is read or started in mclsDocs and its positions are held in
 * the DataTable mdtblPos; every change to that table is followed by PosReNumber, which rewrites
 * Line, PosNr and LinePrice, and PosDisplay, which refreshes sums, text view and position row.
 * Changes stay in memory while mclsDocs is in an edit mode; RecordUpdate stores the head, deletes
 * and rewrites all positions, then reads both back. ChangesUpdated and CancelEdit guard every
 * action that leaves or replaces the current document, and mbEditFlag and mbInlinePending count as
 * unsaved changes next to the head's own flag.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraBars;
using ZallaFen;
using ZenlaVik.Tables;

namespace ZenlaVik
{
    // Constructor, state and handlers of the document editor: the positions of the document are held in
    // mdtblPos (rows of tblDocsMerchandise_Details), shown in grdPos and as text in SDTextControl1, edited in the
    // position forms (frmDocsMerchandise_Details/_Title/_TitleSum/_Loan/_Specifications/_PartInvoice) and saved
    // with the document head.
    public partial class frmDocsMerchandise
    {
        private static class UserControlTypeCodes
        {
            public const int KeepAsIs = 0;
        }

        /// <summary>
        /// Deepest indent level of a position; PosReNumber sizes its level counters with cMaxIndent
        /// + 2 so that index cMaxIndent is valid, and NewPosRow caps an indent bumped below a title
        /// at this value.
        /// </summary>
        private const int cMaxIndent = 6;
        private AppSettings mclsAppSettings;
        /// <summary>
        /// The document head; its edit mode decides IsEditing, and its IdCompany, IdDocType and
        /// IdDoc key the positions in mdtblPos.
        /// </summary>
        private DocsMerchandise mclsDocs;
        /// <summary>
        /// Shared article reader for lookups that only need the current record (assembly, UGL
        /// import, price formula, typed article number); AddArticle uses its own instance instead.
        /// </summary>
        private Articles mclsArticles;
        private int miIdDocType;
        /// <summary>
        /// Field values handed in by the caller; RecordAdd copies those whose names are head fields
        /// into a new document, and InitializeDatas takes IdAdress from it.
        /// </summary>
        private ParamString mpsDefaults;
        /// <summary>
        /// The positions in memory, bound to grdPos; null when no document is shown or after
        /// CancelEdit, which makes RecordDisplay load them again.
        /// </summary>
        private DataTable mdtblPos;
        /// <summary>
        /// mbEditFlag marks changes made in this form, mbInlinePending unsaved typing in the
        /// position row, and mbInlineLoading is set while code fills or recalculates those fields
        /// so that their TextChanged handling does not count as typing; mbShowNetPrice toggles the
        /// total between net and gross.
        /// </summary>
        private bool mbEditFlag, mbShowNetPrice = true, mbInlineLoading, mbInlinePending;
        /// <summary>
        /// The info window, created on first use and hosted as a child control of this form.
        /// </summary>
        private frmDocsInfos mfrmDocInfos;
        /// <summary>
        /// Drag state of the grid: the row index where the left button went down while editing, and
        /// the row handle under the cursor during a drag; -1 means none.
        /// </summary>
        private int miDragRow = -1, miDropRow = -1;
        /// <summary>
        /// Mouse position at button down; a drag starts only once the mouse has moved beyond the
        /// system drag size from here.
        /// </summary>
        private System.Drawing.Point mptDragStart;
        /// <summary>
        /// Convert menu items in display order; index i shows the i-th entry of TargetDocTypes, so
        /// there must be at least as many items as any type has targets (eleven here, at most four
        /// used).
        /// </summary>
        private BarLargeButtonItem[] marrConvertItems;

        /// <summary>
        /// Document to show when the form loads: "new" starts a new document, any other non-empty
        /// value is read as an IdDoc, and an empty value leaves the form clear.
        /// </summary>
        public string DefaultIdDoc = "";
        public int DefaultIdCompany;
        /// <summary>
        /// When true, a new document whose head dialog was confirmed opens an article position at
        /// once.
        /// </summary>
        public bool CashSale_DefaultEditPos;
        /// <summary>
        /// Set by the Shown event, so the Load handler initializes the data only on the first load.
        /// </summary>
        public bool IsFormShown { get; private set; }
        public DocsMerchandise DocsMerchandise { get { return mclsDocs; } }

        /// <summary>
        /// Chains to the full constructor without caller defaults.
        /// </summary>
        public frmDocsMerchandise(AppSettings clsX, int idDocType) : this(clsX, idDocType, null)
        {
        }

        /// <summary>
        /// Settings are applied in steps around InitializeComponent: SetFormValues before the
        /// controls exist, SetupForm and the context menu images after them. The head object is
        /// created for the settings' company and this document type, and that company also becomes
        /// DefaultIdCompany.
        /// </summary>
        public frmDocsMerchandise(AppSettings clsX, int idDocType, ParamString defaults)
        {
            mclsAppSettings = clsX;
            mclsAppSettings.SetFormValues(this);
            InitializeComponent();
            // A quantity, price or rebate typed into the position row is taken into its position when the row is left.
            pnlGridPos.Leave += new EventHandler(pnlGridPos_Leave);
            mclsAppSettings.SetupForm(this);
            mclsAppSettings.AssigneImageToContextMenuStrip(cmnuPosition);
            SDTextControl1.TemplatesPath = AppSettings.TemplatesPath;
            miIdDocType = idDocType;
            mpsDefaults = defaults;
            DefaultIdCompany = DataHandler.CInt(clsX.IdCompany);
            mclsDocs = new DocsMerchandise(clsX.Connection, DefaultIdCompany, idDocType, false);
            // LastUser holds the shortcut that the lists' "nur eigene" filter compares (ADMIN for the administrator).
            mclsDocs.UserId = clsX.UserIsAdmin ? "ADMIN" : clsX.UserShortcut;
            mclsArticles = new Articles(clsX.Connection);
            // The convert items are collected in their numeric order so that ConvertItem can
            // address each by the index of its target type.
            marrConvertItems = new BarLargeButtonItem[] { mnuDoc_Convert_TargetDoc1, mnuDoc_Convert_TargetDoc2, mnuDoc_Convert_TargetDoc3,
                mnuDoc_Convert_TargetDoc4, mnuDoc_Convert_TargetDoc5, mnuDoc_Convert_TargetDoc6, mnuDoc_Convert_TargetDoc7,
                mnuDoc_Convert_TargetDoc8, mnuDoc_Convert_TargetDoc9, mnuDoc_Convert_TargetDoc10, mnuDoc_Convert_TargetDoc11 };
        }

        /// <summary>
        /// The form's values go back through SetIniFormValues whenever mclsAppSettings is set,
        /// before the designer components and the base form are disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (mclsAppSettings != null)
            {
                mclsAppSettings.SetIniFormValues(this);
            }
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Uses the library's form border painter with the platform default font name.
        /// </summary>
        protected override DevExpress.Skins.XtraForm.FormPainter CreateFormBorderPainter()
        {
            return new ZallaFen.XtraFormPainter(this, LookAndFeel, GlobalSettings.WinFormsDefaultFontName);
        }

        #region State

        /// <summary>
        /// Unsaved state counts the head's own flag, changes made in this form and typing still
        /// pending in the position row; setting it writes both mbEditFlag and the head's flag, so
        /// IsModified = false after a save or discard clears both.
        /// </summary>
        private bool IsModified
        {
            get { return mclsDocs.IsModified || mbEditFlag || mbInlinePending; }
            set { mbEditFlag = value; mclsDocs.IsModified = value; }
        }

        /// <summary>
        /// True while a head is loaded and mclsDocs is in add or edit mode; position edits require
        /// it and CanEditPositions enters it on demand.
        /// </summary>
        private bool IsEditing
        {
            get { return !mclsDocs.IsNothing && mclsDocs.EditMode != TableHandler.enuEditModes.EditModeNone; }
        }

        /// <summary>
        /// Index of the focused position in mdtblPos.Rows, not the grid's row handle: the grid
        /// shows the DefaultView sorted by Line, so the code goes through the DataRow. -1 when
        /// there are no positions or no focused data row; setting a negative value does nothing.
        /// </summary>
        private int CurrentRowIndex
        {
            get
            {
                if (mdtblPos == null || mdtblPos.Rows.Count == 0) return -1;
                DataRow dr = GridViewPos.GetFocusedDataRow();
                return dr == null ? -1 : mdtblPos.Rows.IndexOf(dr);
            }
            set
            {
                if (value >= 0) SDGridHelper.SetSelectedRowIndex(grdPos, value);
            }
        }

        /// <summary>
        /// Allowed conversion targets of a document type; the array length decides both whether the
        /// Convert menu is enabled and how many convert items show. Example: 15 yields four
        /// targets, so items 1 to 4 show 21, 25, 30 and 50 in that order; a type not listed yields
        /// an empty array and the Convert menu stays disabled.
        /// </summary>
        private static int[] TargetDocTypes(int idDocType)
        {
            switch (idDocType)
            {
                case 10: return new int[] { 15, 25, 30 };
                case 15: return new int[] { 21, 25, 30, 50 };
                case 20: return new int[] { 25, 30 };
                case 21: return new int[] { 23, 25 };
                case 23: return new int[] { 25, 30 };
                case 25: return new int[] { 30 };
                case 30: return new int[] { 35 };
                case 52: return new int[] { 50 };
                case 50: return new int[] { 57, 59 };
                case 57: return new int[] { 59 };
                case 85: case 86: case 87: return new int[] { 10, 15, 30 };
                default: return new int[0];
            }
        }

        #endregion

        #region Public API

        /// <summary>Reads the defaults of the caller (DefaultIdDoc "new" starts a new document).</summary>
        public void InitializeDatas()
        {
            // FormSetup runs first in every case because it builds the grid columns and position
            // types the display relies on; the branch then starts a new document for the IdAdress
            // default, reads the given IdDoc, or clears the form.
            try
            {
                FormSetup();
                if (DefaultIdDoc == "new")
                {
                    RecordAdd(mpsDefaults == null ? "" : DataHandler.CString(mpsDefaults.GetValue("IdAdress", "")));
                }
                else if (!string.IsNullOrEmpty(DefaultIdDoc))
                {
                    ReadAndDisplayRecord(DefaultIdCompany, DefaultIdDoc);
                }
                else
                {
                    FormClear();
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Reads in the default company with the caller's choice of exception handling; txtSuchfeld
        /// passes ExIgnore so that an unknown number falls through to the search dialog.
        /// </summary>
        public bool ReadAndDisplayRecord(string idDoc, ExHandler.enuExHandling onEx)
        {
            return ReadAndDisplayRecord(DefaultIdCompany, idDoc, onEx);
        }

        public bool ReadAndDisplayRecord(object idCompany, string idDoc)
        {
            return ReadAndDisplayRecord(idCompany, idDoc, ExHandler.enuExHandling.Catch);
        }

        /// <summary>
        /// Returns false without touching the form when the read fails; on success the company read
        /// becomes the default for later searches, moves and new documents, and the result of
        /// RecordDisplay is returned.
        /// </summary>
        public bool ReadAndDisplayRecord(object idCompany, string idDoc, ExHandler.enuExHandling onEx)
        {
            if (!mclsDocs.Read(idDoc, miIdDocType, idCompany, onEx))
            {
                return false;
            }
            DefaultIdCompany = DataHandler.CInt(idCompany);
            return RecordDisplay();
        }

        /// <summary>
        /// Starts a new document without a preset address.
        /// </summary>
        public void RecordAdd()
        {
            RecordAdd("");
        }

        /// <summary>Starts a new document for the address and opens its head data.</summary>
        public void RecordAdd(string idAdress)
        {
            // Order matters: the current document is saved or discarded first, then the head is
            // created with the calculation defaults, the caller's defaults and the address,
            // positions are loaded for the new head, edit mode is switched on and the head dialog
            // opens. If that dialog is cancelled the new head is cancelled and the form cleared.
            try
            {
                if (!ChangesUpdated()) return;
                mclsDocs.Add();
                // Purchase documents carry no surcharge, as in every other new-document path.
                mclsDocs.CalcNetPlusSurcharge = mclsDocs.IsPurchaseDoc() ? 0 : mclsAppSettings.IniValues.DocsDefaultCalculationType;
                mclsDocs.CalcSurchargePercent = mclsDocs.IsPurchaseDoc() ? 0 : mclsAppSettings.IniValues.DocsDefaultSurchargePercent;
                mclsDocs.DocsShowRebatInPiecePrice = mclsAppSettings.IniValues.DocsShowRebatInPiecePrice;
                if (mpsDefaults != null)
                {
                    // Only names that are fields of the head are copied, so extra entries in the
                    // defaults are ignored.
                    foreach (object f in mpsDefaults.Fieldnames)
                    {
                        if (mclsDocs.FieldExists(f.ToString())) mclsDocs.FieldValSet(f.ToString(), mpsDefaults.GetValue(f.ToString()));
                    }
                }
                // The explicit address wins over an IdAdress in the defaults because it is set
                // after them.
                if (!string.IsNullOrEmpty(idAdress)) mclsDocs.IdAdress = idAdress;
                // An empty PriceFormula is stored as 0 so the field always holds a formula number.
                if (mclsDocs.FieldExists("PriceFormula") && DataHandler.CString(mclsDocs.FieldValGet("PriceFormula")) == "")
                {
                    mclsDocs.FieldValSet("PriceFormula", 0);
                }
                LoadPositions();
                SwitchEditMode(true);
                RecordDisplay();
                if (!DatasEdit())
                {
                    mclsDocs.CancelUpdate();
                    FormClear();
                }
                else if (CashSale_DefaultEditPos)
                {
                    PosInsert(-1, "A");
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        public void RecordEdit()
        {
            try
            {
                if (mclsDocs.IsNothing) return;
                // A document marked CompletelyProcessed is only put into edit mode after the user
                // answers Yes; any other answer leaves it read-only.
                if (DataHandler.CBoolean(mclsDocs.FieldValGet("CompletelyProcessed"))
                    && mclsAppSettings.DisplayDialog("Das Dokument ist bereits erledigt. Trotzdem bearbeiten?") != DialogResult.Yes)
                {
                    return;
                }
                // The head goes into edit mode before the controls are unlocked, so IsEditing is
                // true for everything that follows.
                mclsDocs.Edit();
                SwitchEditMode(true);
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>Saves the head, the positions and the sums of the document.</summary>
        public bool RecordUpdate(ExHandler.enuExHandling onEx)
        {
            // Saving runs in a fixed order: edit mode is ensured, the address is checked, pending
            // typing in the position row is taken over, the positions are renumbered so Line,
            // PosNr and LinePrice are current, the head sums are set, the head is stored, and then
            // all stored positions of the document are deleted and written again from mdtblPos.
            // Finally head and positions are read back and the form leaves edit mode.
            try
            {
                if (mclsDocs.IsNothing) return false;
                // Update needs an edit mode, so a head that is not being edited is put into one
                // first.
                if (mclsDocs.EditMode == TableHandler.enuEditModes.EditModeNone) mclsDocs.Edit();
                // Documents of types below 85 that are not purchase documents need an address;
                // purchase documents and types 85 and above are saved without one.
                if (DataHandler.CString(mclsDocs.IdAdress) == "" && !mclsDocs.IsPurchaseDoc() && miIdDocType < 85)
                {
                    mclsAppSettings.ExHandler.ShowException("Bitte eine Adresse angeben.");
                    return false;
                }
                // Values typed into the position row but not yet accepted are written into their
                // position first, so they are part of the sums and the stored rows.
                if (mbInlinePending) InlineAccept();
                PosReNumber();
                // Example with AdditionalRebat -2 and two positions of net 100 and 50 at 19
                // percent VAT: DocNetSum gives 150 × 0.98 = 147, DocVatSum 28.50 × 0.98 = 27.93,
                // so SumInclVAT is 174.93.
                double dNet = DocNetSum(), dVat = DocVatSum();
                SetDocField("SumNet", Math.Round(dNet, 2));
                SetDocField("SumVAT", Math.Round(dVat, 2));
                SetDocField("SumInclVAT", Math.Round(dNet + dVat, 2));
                // The calculation's totals (Bearbeiten > Kalkulation, the reports): the article and service positions' net and purchase
                // (quantity x PurchasePriceMisc), the wage minutes at SalaryPerHour and at the purchase rate, as frmOrderDetails reads them.
                double dMat = 0, dMatPurchase = 0, dWage = 0, dMinutes = 0;
                // Types A and X count as material, A, M and G as wage, so A counts in both.
                // Example: an A position of 2 at 50 with PurchasePriceMisc 30, Minutes 90 and
                // SalaryPerHour 40 adds 100 to dMat, 60 to dMatPurchase, 60 to dWage and 90 to
                // dMinutes. Only the article total is reduced by the document rebate.
                foreach (DataRow dr in mdtblPos.Rows)
                {
                    string sType = DataHandler.CString(dr["PosType"]);
                    if (sType == "A" || sType == "X") { dMat += PosNet(dr); dMatPurchase += DataHandler.CDouble(dr["Quantity"]) * DataHandler.CDouble(dr["PurchasePriceMisc"]); }
                    if (sType == "A" || sType == "M" || sType == "G") { dWage += DataHandler.CDouble(dr["Minutes"]) * DataHandler.CDouble(dr["SalaryPerHour"]) / 60; dMinutes += DataHandler.CDouble(dr["Minutes"]); }
                }
                SetDocField("SalesPriceArticle", Math.Round(dMat * RebatFactor(), 2));
                SetDocField("PurchasePriceArticle", Math.Round(dMatPurchase, 2));
                SetDocField("SalesPriceSalary", Math.Round(dWage, 2));
                SetDocField("PurchasePriceSalary", Math.Round(dMinutes * mclsAppSettings.IniValues.SalaryCostingPerHourPurchase / 60, 2));
                // The head is stored first and its keys are read afterwards, so the positions are
                // written under the keys the head was saved with.
                mclsDocs.Update();
                object c = mclsDocs.IdCompany, t = mclsDocs.IdDocType, d0 = mclsDocs.IdDoc;
                // Positions are not updated row by row: all stored positions of the document are
                // deleted and each row of mdtblPos is added anew, so deleted and moved rows need
                // no separate handling.
                mclsDocs.Details.DeleteAll(c, t, d0);
                foreach (DataRow dr in mdtblPos.Rows)
                {
                    mclsDocs.Details.Add();
                    foreach (DataColumn col in mdtblPos.Columns)
                    {
                        // IdAuto is skipped so every stored position gets a fresh automatic id,
                        // and only columns the details table knows are copied, which drops the
                        // in-memory LinePrice when the table has no such field.
                        if (col.ColumnName != "IdAuto" && mclsDocs.Details.FieldExists(col.ColumnName)) mclsDocs.Details.FieldValSet(col.ColumnName, dr[col]);
                    }
                    // The keys are forced to the head's, overriding whatever the row carried, and
                    // the document's AdditionalRebat is written into every position.
                    mclsDocs.Details.IdCompany = c;
                    mclsDocs.Details.IdDocType = t;
                    mclsDocs.Details.IdDoc = d0;
                    mclsDocs.Details.AdditionalRebat = mclsDocs.AdditionalRebat;
                    mclsDocs.Details.Update();
                }
                // After the save DefaultIdDoc holds the saved number, IsModified = false clears
                // both flags, and head and positions are read back so the form shows what was
                // stored, out of edit mode.
                DefaultIdDoc = DataHandler.CString(d0);
                IsModified = false;
                mclsDocs.Read(d0, t, c, ExHandler.enuExHandling.Catch);
                LoadPositions();
                SwitchEditMode(false);
                RecordDisplay();
                return true;
            }
            catch (Exception ex)
            {
                // The caller decides how a failure is reported; ChangesUpdated and CancelEdit pass
                // Catch and get false back, so they do not go on.
                mclsAppSettings.ExHandler.HandleException(ex, onEx);
                return false;
            }
        }

        /// <summary>Converts the document with frmDocs_Convert and shows the new one.</summary>
        public bool RecordConvertTo(int targetIdDocType)
        {
            // Conversion starts from a stored document: ChangesUpdated saves or discards first,
            // and a cancelled prompt aborts. frmDocs_Convert gets the target type and reports the
            // new number in miReturnNewIdDoc, 0 or less meaning nothing was created.
            try
            {
                if (mclsDocs.IsNothing || !ChangesUpdated()) return false;
                using (frmDocs_Convert frm = new frmDocs_Convert(mclsAppSettings, mclsDocs))
                {
                    frm.miParamTargetIdDocType = targetIdDocType;
                    frm.ShowDialog(this);
                    if (frm.miReturnNewIdDoc <= 0) return false;
                    if (mclsAppSettings.DisplayDialog(mclsDocs.DocText(targetIdDocType) + " " + frm.miReturnNewIdDoc + " anzeigen?") == DialogResult.Yes)
                    {
                        // The new document opens in a new editor of the target type inside the
                        // same MDI parent; its DefaultIdCompany and DefaultIdDoc make its Load
                        // read the new document.
                        frmDocsMerchandise frmNew = new frmDocsMerchandise(mclsAppSettings, targetIdDocType);
                        frmNew.DefaultIdCompany = DataHandler.CInt(mclsDocs.IdCompany);
                        frmNew.DefaultIdDoc = frm.miReturnNewIdDoc.ToString();
                        frmNew.MdiParent = MdiParent;
                        frmNew.Show();
                    }
                }
                // The source document is read again after every successful conversion, whether or
                // not the new one was opened.
                ReadAndDisplayRecord(mclsDocs.IdCompany, DataHandler.CString(mclsDocs.IdDoc));
                return true;
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
                return false;
            }
        }

        #endregion

        #region Document

        private void FormSetup()
        {
            // Builds what does not depend on a document: caption, grid columns, the four priced
            // position types offered in the row panel, no grid data, browse-mode controls and the
            // info window off.
            Text = mclsDocs.DocText(miIdDocType);
            SetupGridPos();
            SetupGridPartInvoices();
            cmbPostype.Items.AddRange(new object[] { "A", "M", "L", "G" });
            grdPos.DataSource = null;
            SwitchEditMode(false);
            mnuOptions_InfoWin.Checked = false;
        }

        // The position columns a person reads on the document, with the captions of the position row; the other fields
        // of mdtblPos stay out of sight.
        private void SetupGridPos()
        {
            // One band without caption holds all columns; Bands and Columns are cleared first, so
            // a second call adds no duplicates. PiecePrice and LinePrice get a two-decimal
            // currency format, and LinePrice is filled by PosReNumber.
            DevExpress.XtraGrid.Views.BandedGrid.SDGridBand band = new DevExpress.XtraGrid.Views.BandedGrid.SDGridBand();
            band.Name = "gridBandPos";
            band.OptionsBand.ShowCaption = false;
            GridViewPos.Bands.Clear();
            GridViewPos.Columns.Clear();
            SDGridHelper.AddGridColumn(GridViewPos, band, AppRoutines.GetDefaultColumn("PosNr", mclsAppSettings.Translate("Pos Nr."), true, 50, false));
            SDGridHelper.AddGridColumn(GridViewPos, band, AppRoutines.GetDefaultColumn("PosType", mclsAppSettings.Translate("Positionstyp"), true, 75, false));
            SDGridHelper.AddGridColumn(GridViewPos, band, AppRoutines.GetDefaultColumn("IdArticle", mclsAppSettings.Translate("Artikelnr."), true, 70, false));
            SDGridHelper.AddGridColumn(GridViewPos, band, AppRoutines.GetDefaultColumn("DescriptionLine1", mclsAppSettings.Translate("Kurztext") + " 1", true, 160, false));
            SDGridHelper.AddGridColumn(GridViewPos, band, AppRoutines.GetDefaultColumn("DescriptionLine2", mclsAppSettings.Translate("Kurztext") + " 2", true, 100, false));
            SDGridHelper.AddGridColumn(GridViewPos, band, AppRoutines.GetDefaultColumn("Quantity", mclsAppSettings.Translate("Menge"), true, 50, false));
            SDGridHelper.AddGridColumn(GridViewPos, band, AppRoutines.GetDefaultColumn("Measure", mclsAppSettings.Translate("Einheit"), true, 50, false));
            AddFormattedColumn(GridViewPos, band, "PiecePrice", "Einzelpreis", "c2");
            AddFormattedColumn(GridViewPos, band, "LinePrice", "Positionspreis", "c2");
            GridViewPos.Bands.Add(band);
        }

        // The part invoices' columns a person reads (PartInvoicesTable), with the captions of the part invoice dialog
        // (frmDocsMerchandise_PartInvoice) and of the VAT amount in the voucher lists.
        private void SetupGridPartInvoices()
        {
            // Same layout as the positions grid: one captionless band, cleared first; the date
            // column uses dd.MM.yyyy and the three money columns c2.
            DevExpress.XtraGrid.Views.BandedGrid.SDGridBand band = new DevExpress.XtraGrid.Views.BandedGrid.SDGridBand();
            band.Name = "gridBandPartInvoices";
            band.OptionsBand.ShowCaption = false;
            GridViewPartInvoices.Bands.Clear();
            GridViewPartInvoices.Columns.Clear();
            SDGridHelper.AddGridColumn(GridViewPartInvoices, band, AppRoutines.GetDefaultColumn("IdDoc", mclsAppSettings.Translate("Rechnungs-Nr."), true, 70, false));
            AddFormattedColumn(GridViewPartInvoices, band, "DocDate", "Datum", "dd.MM.yyyy");
            AddFormattedColumn(GridViewPartInvoices, band, "SumInclRebatExclVat", "Nettosumme", "c2");
            AddFormattedColumn(GridViewPartInvoices, band, "VatAmount", "Mehrwertsteuerbetrag", "c2");
            AddFormattedColumn(GridViewPartInvoices, band, "SumInclRebatInclVat", "Bruttosumme", "c2");
            GridViewPartInvoices.Bands.Add(band);
        }

        // Adds the field's column with its caption and display format: "c2" money (80 wide), else a date pattern (70 wide).
        private void AddFormattedColumn(DevExpress.XtraGrid.Views.BandedGrid.BandedGridView view, DevExpress.XtraGrid.Views.BandedGrid.SDGridBand band, string field, string caption, string format)
        {
            DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn col = AppRoutines.GetDefaultColumn(field, mclsAppSettings.Translate(caption), true, format == "c2" ? 80 : 70, false);
            col.DisplayFormat.FormatType = format == "c2" ? DevExpress.Utils.FormatType.Numeric : DevExpress.Utils.FormatType.DateTime;
            col.DisplayFormat.FormatString = format;
            SDGridHelper.AddGridColumn(view, band, col);
        }

        private void FormClear()
        {
            // Leaves the form with no positions and empty texts; the caption falls back to the
            // document type's text and the controls go to browse mode.
            mdtblPos = null;
            grdPos.DataSource = null;
            lblRecipient.Text = "";
            lblSubject.Text = "";
            lblSum.Text = "";
            lblTotalSum.Text = "";
            SDTextControl1.TextControl.Text = "";
            Text = mclsDocs.DocText(miIdDocType);
            SwitchEditMode(false);
        }

        private void SetDocField(string field, object value)
        {
            // Fields the head lacks are skipped, so the sum and calculation fields set by
            // RecordUpdate are optional in the head table.
            if (mclsDocs.FieldExists(field)) mclsDocs.FieldValSet(field, value);
        }

        private void LoadPositions()
        {
            // Reads the positions stored under the head's company, type and number.
            mdtblPos = mclsDocs.Details.Query(mclsDocs.IdCompany, mclsDocs.IdDocType, DataHandler.CInt(mclsDocs.IdDoc));
            // The line price is not stored with the positions (see frmCashBox); the renumbering fills it.
            if (!mdtblPos.Columns.Contains("LinePrice")) mdtblPos.Columns.Add("LinePrice", typeof(double));
            // The view is sorted by Line; since PosReNumber sets Line to table index + 1, the grid
            // and the text view list the positions in table order.
            mdtblPos.DefaultView.Sort = mdtblPos.Columns.Contains("Line") ? "Line ASC" : "";
            grdPos.DataSource = mdtblPos;
            // Renumbering right after loading fills LinePrice, which is not stored, and the sums.
            PosReNumber();
        }

        private bool RecordDisplay()
        {
            try
            {
                if (mclsDocs.IsNothing)
                {
                    FormClear();
                    return false;
                }
                // Positions are loaded from the database only when none are loaded or the head is
                // not being edited; during editing the table in memory is kept, so a redisplay
                // after a dialog does not throw away unsaved positions.
                if (mdtblPos == null || !IsEditing) LoadPositions();
                Text = mclsDocs.DisplayText(true);
                txtControlID.Text = DataHandler.CString(mclsDocs.IdDoc);
                // Example: an empty CompanyName1 with Zip 1010 and City Wien gives ", 1010 Wien",
                // which the Trim turns into "1010 Wien"; with all three empty the label is empty.
                lblRecipient.Text = (DataHandler.CString(mclsDocs.CompanyName1) + ", " + DataHandler.CString(mclsDocs.Zip) + " " + DataHandler.CString(mclsDocs.City)).Trim(' ', ',');
                lblSubject.Text = DataHandler.CString(mclsDocs.Subject);
                DisplaySums();
                // The part invoices are queried again on every display, with UseDistinctSums as
                // the head holds it.
                grdPartInvoices.DataSource = mclsDocs.PartInvoicesTable(mclsDocs.UseDistinctSums);
                DisplayDocumentText();
                DisplayInfoWindow();
                return true;
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
                return false;
            }
        }

        /// <summary>
        /// Net line value of a priced position; titles, title sums, texts and any other type count
        /// 0. Quantity × PiecePrice is divided by PriceUnit (1 when 0 or less), each
        /// PlusMinusPercent is applied as a factor and the result rounded to two places. Example: 3
        /// × 10 with PriceUnit 1, PlusMinusPercent -10 and PlusMinusPercent2 -5 gives 30 × 0.9 ×
        /// 0.95 = 25.65.
        /// </summary>
        private static double PosNet(DataRow dr)
        {
            string sType = DataHandler.CString(dr["PosType"]);
            if (sType != "A" && sType != "M" && sType != "L" && sType != "G" && sType != "R" && sType != "P" && sType != "X") return 0;
            double dQty = DataHandler.CDouble(dr["Quantity"]);
            double dUnit = DataHandler.CDouble(dr["PriceUnit"]);
            double d = dQty * DataHandler.CDouble(dr["PiecePrice"]) / (dUnit > 0 ? dUnit : 1);
            d *= 1 + DataHandler.CDouble(dr["PlusMinusPercent"]) / 100;
            d *= 1 + DataHandler.CDouble(dr["PlusMinusPercent2"]) / 100;
            return Math.Round(d, 2);
        }

        // The net of the positions less the document's total rebate (AdditionalRebat, stored negative).
        private double DocNetSum()
        {
            // Each position is rounded in PosNet before summing, the total is not rounded here.
            // Example: positions of 100 and 50 with AdditionalRebat -3 give 150 × 0.97 = 145.50.
            double d = 0;
            if (mdtblPos != null) foreach (DataRow dr in mdtblPos.Rows) d += PosNet(dr);
            return d * RebatFactor();
        }

        /// <summary>
        /// VAT is taken per position at that position's IdVAT for the chosen country and the head's
        /// VATSettings, then reduced by the document rebate like the net. Positions with net 0 or
        /// no IdVAT add nothing. Example: net 200 at a rate of 20 adds 40.
        /// </summary>
        private double DocVatSum()
        {
            double dVat = 0;
            // The rate as the position dialog takes it (DisplayVATText): the recipient's country, with a delivery
            // address the delivery country unless the company's country is the doc's.
            string sCountry = DataHandler.CString(mclsDocs.Recipients.IdCountry);
            // The company is read to compare its country with the document's; when that read fails
            // the delivery country is used, just as when the countries differ.
            if (DataHandler.CString(mclsDocs.IdDeliveryAdress) != "" && !(mclsDocs.Companies.Read(DataHandler.CString(mclsDocs.IdCompany), ExHandler.enuExHandling.None)
                && DataHandler.CInt(mclsDocs.Companies.IdCountry) == DataHandler.CInt(mclsDocs.IdCountry)))
                sCountry = DataHandler.CString(mclsDocs.IdDeliveryCountry);
            if (mdtblPos != null) foreach (DataRow dr in mdtblPos.Rows)
            {
                double d = PosNet(dr);
                if (d != 0 && DataHandler.CString(dr["IdVAT"]) != "")
                {
                    dVat += d * mclsAppSettings.GetVATfromIDs(DataHandler.CInt(dr["IdVAT"]), sCountry, DataHandler.CString(mclsDocs.VATSettings)) / 100;
                }
            }
            return dVat * RebatFactor();
        }

        private double RebatFactor()
        {
            // AdditionalRebat is a signed percentage: -5 gives 0.95, 0 gives 1, and a positive
            // value raises the sums, e.g. 2 gives 1.02.
            return (100 + DataHandler.CDouble(mclsDocs.AdditionalRebat)) / 100;
        }

        private void DisplaySums()
        {
            // lblSum always shows the net; lblTotalSum shows net or gross by mbShowNetPrice, gross
            // being net plus DocVatSum, both already reduced by the document rebate.
            double dNet = DocNetSum();
            lblSum.Text = dNet.ToString("#,##0.00");
            lblTotalSum.Text = mbShowNetPrice ? "Netto: " + dNet.ToString("#,##0.00") : "Brutto: " + (dNet + DocVatSum()).ToString("#,##0.00");
        }

        /// <summary>Writes the document (head, positions, sums) as text into the text control.</summary>
        private void DisplayDocumentText()
        {
            // Builds plain text that replaces any content of the text control: head display text,
            // recipient, street and subject, a blank line, one tab-separated line per position in
            // the view's Line order, and the net sum. Priced types A, M, L and G show number,
            // article, text, quantity with measure, piece price and line net, other types only
            // number and text. Example: quantity 2.5 prints as 2.5, quantity 3 as 3.
            StringBuilder sb = new StringBuilder();
            sb.AppendLine(mclsDocs.DisplayText(false));
            sb.AppendLine(lblRecipient.Text);
            sb.AppendLine(DataHandler.CString(mclsDocs.Street));
            sb.AppendLine(lblSubject.Text);
            sb.AppendLine();
            if (mdtblPos != null)
            {
                foreach (DataRowView rv in mdtblPos.DefaultView)
                {
                    DataRow dr = rv.Row;
                    string sType = DataHandler.CString(dr["PosType"]);
                    string sText = DataHandler.CString(dr["DescriptionLine1"]);
                    if (sType == "A" || sType == "M" || sType == "L" || sType == "G")
                    {
                        sb.AppendLine(DataHandler.CString(dr["PosNr"]) + "\t" + DataHandler.CString(dr["IdArticle"]) + "\t" + sText + "\t"
                            + DataHandler.CDouble(dr["Quantity"]).ToString("0.##") + " " + DataHandler.CString(dr["Measure"]) + "\t"
                            + DataHandler.CDouble(dr["PiecePrice"]).ToString("#,##0.00") + "\t" + PosNet(dr).ToString("#,##0.00"));
                    }
                    else
                    {
                        sb.AppendLine(DataHandler.CString(dr["PosNr"]) + "\t" + sText);
                    }
                    // A second description line follows its position on its own indented line.
                    if (DataHandler.CString(dr["DescriptionLine2"]) != "") sb.AppendLine("\t" + DataHandler.CString(dr["DescriptionLine2"]));
                }
            }
            sb.AppendLine();
            sb.AppendLine("Summe netto: " + DocNetSum().ToString("#,##0.00"));
            SDTextControl1.TextControl.Text = sb.ToString();
        }

        private void SwitchEditMode(bool edit)
        {
            // Browse mode (edit false) enables navigation, search, new, delete and send, all but
            // New and Search only with a loaded document; edit mode enables Check, Cancel, saving
            // and the position row panel. Print needs only a document, and the text control is
            // switched along.
            bool boDoc = !mclsDocs.IsNothing;
            btnEdit.Enabled = boDoc && !edit;
            btnDelete.Enabled = boDoc && !edit;
            btnCheck.Enabled = edit;
            // Speichern is enabled here too, so that its shortcut Ctrl+S saves without the Dokument menu opened first.
            mnuDoc_Save.Enabled = edit;
            btnCancel.Enabled = edit;
            btnNew.Enabled = !edit;
            btnSearch.Enabled = !edit;
            btnNext.Enabled = boDoc && !edit;
            btnPrevious.Enabled = boDoc && !edit;
            btnPrint.Enabled = boDoc;
            btnSend.Enabled = boDoc && !edit;
            pnlGridPos.Enabled = edit;
            txtSuchfeld.Enabled = !edit;
            SDTextControl1.SwitchEditMode(edit);
        }

        private bool ChangesUpdated()
        {
            // Answers whether the caller may leave the current document. Nothing is pending
            // without a document or outside edit mode, and an unchanged edit is cancelled
            // silently. Otherwise the user chooses: Yes saves and returns whether saving worked,
            // No cancels the edit and clears the flags, anything else returns false and the caller
            // stops.
            if (mclsDocs.IsNothing || !IsEditing) return true;
            if (!IsModified)
            {
                mclsDocs.CancelUpdate();
                return true;
            }
            switch (mclsAppSettings.ExHandler.DlgFirstSaveChanges())
            {
                case DialogResult.Yes: return RecordUpdate(ExHandler.enuExHandling.Catch);
                case DialogResult.No:
                    mclsDocs.CancelUpdate();
                    IsModified = false;
                    return true;
                default: return false;
            }
        }

        private bool CancelEdit()
        {
            // Used by the Cancel button and on closing, where false keeps the form open. Unlike
            // ChangesUpdated it asks with DlgSaveChanges and, after No or with no changes, also
            // restores the form.
            if (!IsEditing) return true;
            if (IsModified)
            {
                switch (mclsAppSettings.ExHandler.DlgSaveChanges())
                {
                    case DialogResult.Yes: return RecordUpdate(ExHandler.enuExHandling.Catch);
                    case DialogResult.No: break;
                    default: return false;
                }
            }
            // Add mode and keys are taken before CancelUpdate, so they are those of the cancelled
            // edit. A cancelled new document clears the form; an edited one is read again, and
            // mdtblPos = null makes RecordDisplay load the stored positions instead of the edited
            // ones.
            bool boNew = mclsDocs.EditMode == TableHandler.enuEditModes.EditModeAdd;
            object c = mclsDocs.IdCompany, d = mclsDocs.IdDoc;
            mclsDocs.CancelUpdate();
            IsModified = false;
            mdtblPos = null;
            if (boNew) FormClear();
            else ReadAndDisplayRecord(c, DataHandler.CString(d));
            return true;
        }

        private bool DatasEdit()
        {
            bool boOk;
            // Service orders (20) and their templates (86) have their own head screen with the service data.
            if (miIdDocType == 20 || miIdDocType == 86)
            {
                using (frmDocsMerchandise_Service frm = new frmDocsMerchandise_Service(mclsAppSettings, mclsDocs))
                {
                    frm.frmMain = this;
                    frm.ShowDialog(this);
                    boOk = frm.mbOkClicked;
                }
            }
            else
            {
                using (frmDocsMerchandise_Datas frm = new frmDocsMerchandise_Datas(mclsAppSettings, mclsDocs, DataHandler.CString(mclsDocs.IdAdress)))
                {
                    frm.frmMain = this;
                    frm.ShowDialog(this);
                    boOk = frm.mbOkClicked;
                }
            }
            // Only a confirmed dialog marks the document as changed and refreshes the display;
            // RecordAdd drops the new head on a cancel.
            if (boOk)
            {
                mbEditFlag = true;
                RecordDisplay();
            }
            return boOk;
        }

        private void RecordDelete()
        {
            if (mclsDocs.IsNothing) return;
            // Delete(true) reports whether the document was deleted; the form is only cleared
            // then, so a declined or failed delete leaves the document shown.
            if (mclsDocs.Delete(true))
            {
                FormClear();
            }
        }

        private void RecordSearch()
        {
            if (!ChangesUpdated()) return;
            using (frmDocsSearching frm = new frmDocsSearching(mclsAppSettings, false))
            {
                frm.miParamDocType = miIdDocType;
                frm.miParamIdCompany = DefaultIdCompany;
                frm.ShowDialog(this);
                if (!string.IsNullOrEmpty(frm.SelectedID))
                {
                    // The search may return a document of another company; an empty
                    // SelectedIdCompany means the default company.
                    ReadAndDisplayRecord(string.IsNullOrEmpty(frm.SelectedIdCompany) ? (object)DefaultIdCompany : frm.SelectedIdCompany, frm.SelectedID);
                }
            }
        }

        /// <summary>Moves to the next (1) or previous (-1) document of this type.</summary>
        private void RecordMove(int direction)
        {
            // The neighbour is found by number: next is the smallest IdDoc above the current one
            // of the same company and type, previous the largest below. Example: with 101, 105 and
            // 110 stored and 105 shown, next gives 110 and previous 101. At either end the query
            // yields NULL and the form stays on the current document.
            if (mclsDocs.IsNothing || !ChangesUpdated()) return;
            using (IDbCommand cmd = mclsAppSettings.Connection.CreateCommand())
            {
                cmd.CommandText = "SELECT " + (direction > 0 ? "MIN" : "MAX") + "(IdDoc) FROM tblDocs WHERE IdCompany=@p0 AND IdDocType=@p1 AND IdDoc" + (direction > 0 ? ">" : "<") + "@p2";
                object[] arrValues = { DataHandler.CInt(mclsDocs.IdCompany), miIdDocType, DataHandler.CInt(mclsDocs.IdDoc) };
                // The three values are bound as @p0 to @p2 in this order; only MIN or MAX and the
                // comparison operator go into the command text.
                for (int i = 0; i < arrValues.Length; i++)
                {
                    IDbDataParameter p = cmd.CreateParameter();
                    p.ParameterName = "@p" + i;
                    p.Value = arrValues[i];
                    cmd.Parameters.Add(p);
                }
                object o = cmd.ExecuteScalar();
                if (o != null && o != DBNull.Value) ReadAndDisplayRecord(mclsDocs.IdCompany, o.ToString());
            }
        }

        /// <summary>Copies the document with its positions as a new document of the company.</summary>
        private void RecordCopy(int idCompany)
        {
            // Copies the stored state: pending changes are saved or discarded first, the head's
            // values are taken as a ParamString and the positions from mdtblPos, then a new head
            // is added for the target company.
            if (mclsDocs.IsNothing || !ChangesUpdated()) return;
            ParamString ps = mclsDocs.ParamString;
            DataTable dtPos = mdtblPos;
            DocsMerchandise clsNew = new DocsMerchandise(mclsAppSettings.Connection, idCompany, miIdDocType, false);
            clsNew.UserId = mclsDocs.UserId;
            clsNew.Add();
            object oIdDoc = clsNew.IdDoc;
            foreach (object f in ps.Fieldnames)
            {
                string s = f.ToString();
                // Keys, IdAuto, the date and the processing flags keep the values the new head got
                // from Add, so the copy starts unprocessed.
                if (s != "IdDoc" && s != "IdCompany" && s != "IdAuto" && s != "DocDate" && s != "CompletelyProcessed" && s != "StockUpdated" && s != "VoucherGenerated" && s != "PrintoutOk" && clsNew.FieldExists(s)) clsNew.FieldValSet(s, ps.GetValue(s));
            }
            clsNew.Update();
            // Positions get the new company and number; IdDocType comes from the copied row, which
            // matches because the copy keeps this form's document type. IdAuto is skipped so each
            // gets a new id.
            foreach (DataRow dr in dtPos.Rows)
            {
                clsNew.Details.Add();
                foreach (DataColumn col in dtPos.Columns)
                {
                    if (col.ColumnName != "IdAuto" && clsNew.Details.FieldExists(col.ColumnName)) clsNew.Details.FieldValSet(col.ColumnName, dr[col]);
                }
                clsNew.Details.IdCompany = idCompany;
                clsNew.Details.IdDoc = oIdDoc;
                clsNew.Details.Update();
            }
            // The form then shows the copy, which belongs to another company when
            // mnuDoc_Copy_Company was used with a different number.
            ReadAndDisplayRecord(idCompany, DataHandler.CString(oIdDoc));
        }

        /// <summary>Prints the document through its template (preview, a printer, or the print dialog).</summary>
        private bool RecordPrint(bool preview, string templateName, string printerName)
        {
            // Printing works on the stored document, so pending changes are resolved first; an
            // empty templateName uses the overload without a template, and printerName is passed
            // on as it is.
            if (mclsDocs.IsNothing || !ChangesUpdated()) return false;
            if (string.IsNullOrEmpty(templateName)) return AppRoutines.PrintDocument(mclsDocs, preview, printerName, mclsAppSettings);
            return AppRoutines.PrintDocument(mclsDocs, preview, templateName, printerName, mclsAppSettings);
        }

        private string ExportToFile(string filter, string defaultName)
        {
            // Returns the chosen path, or null when the dialog is cancelled; every caller stops on
            // null.
            saveFileDialog1.Filter = filter;
            saveFileDialog1.FileName = defaultName;
            return saveFileDialog1.ShowDialog(this) == DialogResult.OK ? saveFileDialog1.FileName : null;
        }

        /// <summary>Writes the positions (all columns, or the article positions' material columns) as CSV.</summary>
        private void ExportPositions(bool materialList)
        {
            // The CSV uses semicolons; in each value semicolons become commas and line breaks
            // spaces, so every position stays one line with the header's column count. The
            // material list keeps only type A positions and the columns IdArticle,
            // DescriptionLine1, Quantity and Measure, in the table's column order. Rows follow the
            // view's Line order and the file is written as UTF-8.
            if (mclsDocs.IsNothing || mdtblPos == null) return;
            string sFile = ExportToFile("CSV (*.csv)|*.csv", mclsDocs.IdDocFormatted() + (materialList ? "_Material" : "") + ".csv");
            if (sFile == null) return;
            string[] arrCols = materialList ? new string[] { "IdArticle", "DescriptionLine1", "Quantity", "Measure" } : null;
            StringBuilder sb = new StringBuilder();
            List<string> lst = new List<string>();
            foreach (DataColumn col in mdtblPos.Columns) if (arrCols == null || Array.IndexOf(arrCols, col.ColumnName) >= 0) lst.Add(col.ColumnName);
            sb.AppendLine(string.Join(";", lst.ToArray()));
            foreach (DataRowView rv in mdtblPos.DefaultView)
            {
                if (materialList && DataHandler.CString(rv["PosType"]) != "A") continue;
                List<string> vals = new List<string>();
                foreach (string s in lst) vals.Add(DataHandler.CString(rv[s]).Replace(";", ",").Replace("\r", " ").Replace("\n", " "));
                sb.AppendLine(string.Join(";", vals.ToArray()));
            }
            File.WriteAllText(sFile, sb.ToString(), Encoding.UTF8);
        }

        /// <summary>Writes the document's head, address and article positions as a UGL file (UGLFileHandler.Writer); the
        /// fields are cut to their UGL widths.</summary>
        private void ExportUGL()
        {
            // Runs only when DemoLicenceHandler allows UGLExport and a file was chosen; only A and
            // G positions are written, G marked as alternative.
            if (mclsDocs.IsNothing || mdtblPos == null || !mclsAppSettings.DemoLicenceHandler("UGLExport")) return;
            string sFile = ExportToFile("UGL (*.ugl)|*.ugl", mclsDocs.IdDocFormatted() + ".ugl");
            if (sFile == null) return;
            Func<object, int, string> cut = (o, n) => StringUtilities.Truncate(DataHandler.CString(o), n);
            UGLFileHandler.UGLDocument doc = new UGLFileHandler.UGLDocument();
            doc.Kopfdaten = new UGLFileHandler.UGLKopfdaten { Lieferantennummer = cut(mclsDocs.IdAdress, 10), Anfragenummer = cut(mclsDocs.IdDoc, 15),
                Auftragstext = cut(mclsDocs.Subject, 50), Dokumentdatum = DataHandler.CDate(mclsDocs.DocDate),
                Lieferdatum = DataHandler.IsDate(mclsDocs.DeliveryDate) ? DataHandler.CDate(mclsDocs.DeliveryDate) : DateTime.MinValue };
            doc.Adressdaten = new UGLFileHandler.UGLAdressdaten { Name1 = cut(mclsDocs.CompanyName1, 30), Name2 = cut(mclsDocs.CompanyName2, 30),
                Strasse = cut(mclsDocs.Street, 30), Land = cut(mclsDocs.IdCountry, 3), Postleitzahl = cut(mclsDocs.Zip, 6), Ort = cut(mclsDocs.City, 30) };
            foreach (DataRowView rv in mdtblPos.DefaultView)
            {
                DataRow dr = rv.Row;
                string sType = DataHandler.CString(dr["PosType"]);
                if (sType != "A" && sType != "G") continue;
                // Rebates are written positive and surcharges not at all: PlusMinusPercent -10
                // becomes Rabatt1 10, +5 becomes 0. The price unit is at least 1, and a missing
                // delivery date is written as DateTime.MinValue.
                doc.Positionen.Add(new UGLFileHandler.UGLPosition
                {
                    PositionsnummerHW = UGLFileHandler.GetUGLPositionsnummer(DataHandler.CString(dr["PosNr"]), 10, DataHandler.CInt(dr["Line"])),
                    Artikelnummer = cut(dr["IdArticle"], 15), Menge = DataHandler.CDouble(dr["Quantity"]),
                    Artikelbezeichnung1 = cut(dr["DescriptionLine1"], 40), Artikelbezeichnung2 = cut(dr["DescriptionLine2"], 40),
                    EinzelpreisBrutto = DataHandler.CDouble(dr["PiecePrice"]), Preiseinheit = Math.Max(DataHandler.CInt(dr["PriceUnit"]), 1),
                    Rabatt1 = Math.Max(-DataHandler.CDouble(dr["PlusMinusPercent"]), 0), Rabatt2 = Math.Max(-DataHandler.CDouble(dr["PlusMinusPercent2"]), 0),
                    PositionswertNetto = PosNet(dr), Mengeneinheit = cut(dr["Measure"], 3), IstAlternativ = sType == "G"
                });
            }
            doc.Endsatz = new UGLFileHandler.UGLEndsatz();
            new UGLFileHandler.Writer(sFile, doc).WriteFile();
        }

        private void ExportDocument(string ext)
        {
            // Exports through the document's template; ext gives both filter and default name,
            // e.g. pdf gives "PDF (*.pdf)|*.pdf" and the formatted number plus ".pdf".
            if (mclsDocs.IsNothing || !ChangesUpdated()) return;
            string sFile = ExportToFile(ext.ToUpper() + " (*." + ext + ")|*." + ext, mclsDocs.IdDocFormatted() + "." + ext);
            if (sFile != null) AppRoutines.ExportDocument(mclsDocs, DataHandler.CString(mclsDocs.TemplateName), sFile, mclsAppSettings);
        }

        private void ExportZugferd()
        {
            if (mclsDocs.IsNothing || !ChangesUpdated()) return;
            string sFile = ExportToFile("XML (*.xml)|*.xml", mclsDocs.IdDocFormatted() + ".xml");
            if (sFile == null) return;
            s2industries.ZUGFeRD.InvoiceDescriptor desc = ZUGFerdHelper.GenerateInvoice(mclsDocs, mclsAppSettings, ExHandler.enuExHandling.Catch);
            // When GenerateInvoice returns null no file is created, although a path was chosen.
            if (desc != null)
            {
                using (FileStream fs = File.Create(sFile)) desc.Save(fs);
            }
        }

        private void MailAsPdf()
        {
            if (mclsDocs.IsNothing || !ChangesUpdated()) return;
            // The PDF goes to the temp folder under the formatted document number. The mail opens
            // only when the export reports success; the recipient is the address's email, or empty
            // when the address cannot be read.
            string sFile = Path.Combine(Path.GetTempPath(), mclsDocs.IdDocFormatted() + ".pdf");
            if (AppRoutines.ExportDocument(mclsDocs, DataHandler.CString(mclsDocs.TemplateName), sFile, mclsAppSettings))
            {
                string sMail = "";
                Adress clsAdress = new Adress(mclsAppSettings.Connection);
                if (clsAdress.Read(DataHandler.CString(mclsDocs.IdAdress), ExHandler.enuExHandling.ExIgnore)) sMail = DataHandler.CString(clsAdress.Email);
                AppRoutines.SendMailSimpleMapi(sMail, mclsDocs.DisplayText(false), "", new string[] { sFile }, true);
            }
        }

        private void DisplayInfoWindow()
        {
            // The window is hidden, not closed, when the option is off or no document is loaded,
            // so the same window is used again later.
            if (mclsDocs.IsNothing || !mnuOptions_InfoWin.Checked)
            {
                if (mfrmDocInfos != null) mfrmDocInfos.Visible = false;
                return;
            }
            // Created once as a non-top-level form among this form's controls, 10 pixels from the
            // right edge; frmDocsMerchandise_Resize keeps it there.
            if (mfrmDocInfos == null)
            {
                mfrmDocInfos = new frmDocsInfos(mclsAppSettings);
                mfrmDocInfos.TopLevel = false;
                Controls.Add(mfrmDocInfos);
                mfrmDocInfos.Left = Width - (mfrmDocInfos.Width + 10);
                mfrmDocInfos.Show();
            }
            mfrmDocInfos.Visible = true;
            mfrmDocInfos.BringToFront();
            mfrmDocInfos.Text = mclsDocs.DocText();
            // Lists every head field with its value as text, rebuilt on each display.
            DataTable dt = new DataTable();
            dt.Columns.Add("Feld");
            dt.Columns.Add("Wert");
            foreach (object f in mclsDocs.ParamString.Fieldnames) dt.Rows.Add(f.ToString(), DataHandler.CString(mclsDocs.FieldValGet(f.ToString())));
            mfrmDocInfos.DataGridInfos.DataSource = dt;
        }

        private void ShowDialogForm(Form frm)
        {
            // Takes ownership of the form and disposes it after the dialog. The document is read
            // again only when it is not being edited, so unsaved edits are never replaced by the
            // stored state.
            using (frm)
            {
                frm.ShowDialog(this);
            }
            if (!mclsDocs.IsNothing && !IsEditing) ReadAndDisplayRecord(mclsDocs.IdCompany, DataHandler.CString(mclsDocs.IdDoc));
        }

        #endregion

        #region Positions

        private static ParamString Row2ParamString(DataRow dr)
        {
            // Copies every column, so ParamString2Row can write back only what a position dialog
            // returns.
            ParamString ps = new ParamString("");
            foreach (DataColumn col in dr.Table.Columns) ps.SetValue(col.ColumnName, dr[col]);
            return ps;
        }

        private static void ParamString2Row(ParamString ps, DataRow dr)
        {
            // Writes back only writable columns present in the ParamString; GetValue with a null
            // default tells absent names from empty ones. An empty string for a non-string column
            // becomes DBNull, and a value the column rejects, e.g. text for a number, also becomes
            // DBNull instead of failing the whole row.
            foreach (DataColumn col in dr.Table.Columns)
            {
                if (col.ReadOnly || col.AutoIncrement) continue;
                object o = ps.GetValue(col.ColumnName, null);
                if (o == null) continue;
                try
                {
                    dr[col] = (o is string && (string)o == "" && col.DataType != typeof(string)) ? DBNull.Value : o;
                }
                catch (Exception)
                {
                    dr[col] = DBNull.Value;
                }
            }
        }

        private int RowForInsert(bool insert)
        {
            // For an insert the new row goes to the focused row's index, pushing it down, or to 0
            // when nothing is focused; -1 means append at the end.
            return insert ? Math.Max(CurrentRowIndex, 0) : -1;
        }

        private bool CanEditPositions()
        {
            // Enters edit mode on demand; false when no document is loaded or RecordEdit did not
            // switch it on, e.g. after No to the completed-document prompt.
            if (mclsDocs.IsNothing) return false;
            if (!IsEditing) RecordEdit();
            return IsEditing;
        }

        /// <summary>Adds (row -1) or inserts a position of the type and opens its editor; a cancelled new row goes.</summary>
        private void PosInsert(int row, string posType)
        {
            try
            {
                // The new row is inserted and renumbered before its dialog opens, so the dialog
                // gets it with PosNr and Line. Confirming keeps it; cancelling removes it and
                // renumbers, leaving the table as before. Example: with five positions, row -1 or
                // 7 appends at index 5, row 2 inserts before the former third position.
                if (!CanEditPositions()) return;
                // Pending typing belongs to the old focused row and is taken over before the focus
                // moves to the new one.
                if (mbInlinePending) InlineAccept();
                DataRow dr = NewPosRow(posType, row);
                int iNew = row < 0 || row >= mdtblPos.Rows.Count ? mdtblPos.Rows.Count : row;
                mdtblPos.Rows.InsertAt(dr, iNew);
                PosReNumber();
                CurrentRowIndex = iNew;
                if (!PosEdit(iNew))
                {
                    mdtblPos.Rows.Remove(dr);
                    PosReNumber();
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        private DataRow NewPosRow(string posType, int row)
        {
            // Builds a detached row with the head's keys and neutral values; SetCol skips columns
            // the table lacks. Priced types A, M, L and G start with quantity 1, all others with
            // 0.
            DataRow dr = mdtblPos.NewRow();
            SetCol(dr, "IdCompany", mclsDocs.IdCompany);
            SetCol(dr, "IdDocType", mclsDocs.IdDocType);
            SetCol(dr, "IdDoc", mclsDocs.IdDoc);
            SetCol(dr, "PosType", posType);
            SetCol(dr, "PosNr", "");
            SetCol(dr, "Pieces", 1);
            SetCol(dr, "Quantity", posType == "A" || posType == "M" || posType == "L" || posType == "G" ? 1 : 0);
            SetCol(dr, "PiecePrice", 0);
            SetCol(dr, "PriceUnit", 1);
            SetCol(dr, "PlusMinusPercent", 0);
            SetCol(dr, "PlusMinusPercent2", 0);
            SetCol(dr, "Minutes", 0);
            SetCol(dr, "AssemblyVersion", 0);
            // The position calculates as its document does (price plus surcharge or sales price), as frmExchangeIDS hands it on.
            SetCol(dr, "CalcNetPlusSurcharge", mclsDocs.CalcNetPlusSurcharge);
            // The previous row is the one above the insert point, or the last row when appending.
            // A row below a title or main title goes one level deeper than it, capped at
            // cMaxIndent; otherwise it takes the previous row's indent, at least 1. Example: after
            // a title with Indent 1 an article gets 2, and after that article the next one gets 2
            // as well.
            int iPrev = (row < 0 ? mdtblPos.Rows.Count : row) - 1;
            int iIndent = iPrev >= 0 ? Math.Max(DataHandler.CInt(mdtblPos.Rows[iPrev]["Indent"]), 1) : 1;
            if (iPrev >= 0 && (DataHandler.CString(mdtblPos.Rows[iPrev]["PosType"]) == "T" || DataHandler.CString(mdtblPos.Rows[iPrev]["PosType"]) == "H") && posType != "T")
            {
                iIndent = Math.Min(iIndent + 1, cMaxIndent);
            }
            // The main title H (AppRoutines.PosTypes.MainGroup) is level 1, a title T under it level 2; a title sum's Indent is
            // frmDocsMerchandise_TitleSum's choice: 0 the main title's sum, 1 the title's sum.
            int iTitle = 1;
            // A title is level 2 as soon as any main title H stands above the insert point,
            // otherwise level 1; a main title is always 1 and a title sum starts at 0.
            for (int i = 0; i <= iPrev; i++) if (DataHandler.CString(mdtblPos.Rows[i]["PosType"]) == "H") iTitle = 2;
            SetCol(dr, "Indent", posType == "H" ? 1 : posType == "T" ? iTitle : posType == "S" ? 0 : iIndent);
            return dr;
        }

        private static void SetCol(DataRow dr, string col, object value)
        {
            // Null becomes DBNull; absent columns are skipped, so the same code serves tables with
            // fewer fields.
            if (dr.Table.Columns.Contains(col)) dr[col] = value ?? DBNull.Value;
        }

        /// <summary>Opens the editor of the position's type; true when it was confirmed.</summary>
        private bool PosEdit(int row)
        {
            // Out-of-range rows return false. The dialog gets the row's values as a ParamString,
            // and the row changes only when the dialog is confirmed and returns data.
            if (row < 0 || mdtblPos == null || row >= mdtblPos.Rows.Count) return false;
            DataRow dr = mdtblPos.Rows[row];
            ParamString ps = Row2ParamString(dr);
            bool boOk;
            ParamString psResult;
            // T, H and V share the title dialog, S has the title sum dialog, L and X their own,
            // and every other type, A, M and G included, opens the detail dialog.
            switch (DataHandler.CString(dr["PosType"]))
            {
                case "T":
                case "H":
                case "V":
                    using (frmDocsMerchandise_Title frm = new frmDocsMerchandise_Title(mclsAppSettings, mclsDocs, ps))
                    {
                        frm.ShowDialog(this);
                        boOk = frm.OkClicked;
                        psResult = frm.PosDatas;
                    }
                    break;
                case "S":
                    using (frmDocsMerchandise_TitleSum frm = new frmDocsMerchandise_TitleSum(mclsAppSettings, mclsDocs, ps))
                    {
                        frm.ShowDialog(this);
                        boOk = frm.OkClicked;
                        psResult = frm.PosDatas;
                    }
                    break;
                case "L":
                    using (frmDocsMerchandise_Loan frm = new frmDocsMerchandise_Loan(mclsAppSettings, mclsDocs, ps))
                    {
                        frm.ShowDialog(this);
                        boOk = frm.OkClicked;
                        psResult = frm.PosDatas;
                    }
                    break;
                case "X":
                    using (frmDocsMerchandise_Specifications frm = new frmDocsMerchandise_Specifications(mclsAppSettings, mclsDocs, ps))
                    {
                        frm.ShowDialog(this);
                        boOk = frm.OkClicked;
                        psResult = frm.PosDatas;
                    }
                    break;
                default:
                    using (frmDocsMerchandise_Details frm = new frmDocsMerchandise_Details(mclsAppSettings, mclsDocs, ps))
                    {
                        frm.ShowDialog(this);
                        boOk = frm.OkClicked;
                        psResult = frm.PosDatas;
                    }
                    break;
            }
            if (boOk && psResult != null)
            {
                // The returned values go into the same DataRow, so the row keeps its place;
                // renumbering then refreshes the numbers and line prices the dialog may have
                // changed.
                ParamString2Row(psResult, dr);
                mbEditFlag = true;
                PosReNumber();
                PosDisplay();
            }
            return boOk;
        }

        private void PosDelete(IEnumerable<int> rows)
        {
            // Rows are collected as DataRow objects before removal because removing by index would
            // shift the later indices. Invalid indices are skipped, and one confirmation covers
            // all rows, naming the PosNr for one row and the count for several.
            if (!CanEditPositions()) return;
            List<DataRow> lst = new List<DataRow>();
            foreach (int i in rows) if (i >= 0 && i < mdtblPos.Rows.Count) lst.Add(mdtblPos.Rows[i]);
            if (lst.Count == 0) return;
            if (mclsAppSettings.ExHandler.DlgDeleteRecord(lst.Count == 1 ? DataHandler.CString(lst[0]["PosNr"]) : lst.Count.ToString()) != DialogResult.Yes) return;
            foreach (DataRow dr in lst) mdtblPos.Rows.Remove(dr);
            mbEditFlag = true;
            PosReNumber();
            PosDisplay();
        }

        private List<int> SelectedRows()
        {
            // Grid handles are mapped to table indices through their DataRow; with no selection
            // the focused row is used.
            List<int> lst = new List<int>();
            foreach (int h in GridViewPos.GetSelectedRows())
            {
                DataRow dr = GridViewPos.GetDataRow(h);
                if (dr != null) lst.Add(mdtblPos.Rows.IndexOf(dr));
            }
            if (lst.Count == 0 && CurrentRowIndex >= 0) lst.Add(CurrentRowIndex);
            return lst;
        }

        /// <summary>Numbers the lines, and the positions by title (1, 1.1, 1.2, 2 ...); individual numbers stay. Fills the
        /// line prices, a title sum's with the sum since its title as AppRoutines.PosReNumber prints it (Indent 0: since the
        /// main title H if that is not 0).</summary>
        private void PosReNumber()
        {
            // Walks the table in index order and rewrites Line as index + 1. Titles T and H reset
            // the running title sum, main titles also the main sum, and every row adds its PosNet
            // to both. A title sum gets the title sum as LinePrice, or the main sum when its
            // Indent is 0 and that sum is not 0; other rows get their own net. Example: T, A 20, A
            // 30, S with Indent 1 gives the title sum 50.
            if (mdtblPos == null) return;
            bool boIndividual = mnuOptions_IndividualLineNumbers.Checked;
            int[] arrLevel = new int[cMaxIndent + 2];
            double dPosSum = 0, dMainPosSum = 0;
            for (int x = 0; x < mdtblPos.Rows.Count; x++)
            {
                DataRow dr = mdtblPos.Rows[x];
                SetCol(dr, "Line", x + 1);
                string sType = DataHandler.CString(dr["PosType"]);
                if (sType == "H") dMainPosSum = 0;
                if (sType == "T" || sType == "H") dPosSum = 0;
                double dLine = PosNet(dr);
                dPosSum += dLine;
                dMainPosSum += dLine;
                SetCol(dr, "LinePrice", sType != "S" ? dLine : DataHandler.CInt(dr["Indent"]) == 0 && dMainPosSum != 0 ? dMainPosSum : dPosSum);
                // With individual numbers, and always for title sums and text rows, PosNr stays as
                // it is and the row does not count in the levels.
                if (boIndividual || sType == "S" || sType == "V") continue;
                // arrLevel counts per indent level: a row increments its own level, zeroes all
                // deeper ones, then joins levels 1 to its indent, showing 0 as 1. Example: T(1),
                // A(2), A(2), T(1), A(2) are numbered 1, 1.1, 1.2, 2, 2.1; an Indent 3 row
                // directly under a level 1 row gets 1.1.1.
                int iIndent = Math.Min(Math.Max(DataHandler.CInt(dr["Indent"]), 1), cMaxIndent);
                arrLevel[iIndent]++;
                for (int i = iIndent + 1; i < arrLevel.Length; i++) arrLevel[i] = 0;
                List<string> lst = new List<string>();
                for (int i = 1; i <= iIndent; i++) lst.Add(Math.Max(arrLevel[i], 1).ToString());
                SetCol(dr, "PosNr", string.Join(".", lst.ToArray()));
            }
            // The sums are shown after every renumbering, so every caller gets current totals.
            DisplaySums();
        }

        private void PosDisplay()
        {
            // Refreshes everything that depends on the positions: sums, text view and the position
            // row panel, which the focus handler reloads from the focused row when called
            // directly.
            DisplaySums();
            DisplayDocumentText();
            GridViewPos_FocusedRowChanged(GridViewPos, null);
        }

        private void InsertArticles(int row)
        {
            // The article search runs in basket mode and returns the chosen records; a Quantity
            // column is used when the result has one, otherwise each article gets 1.
            if (!CanEditPositions()) return;
            DataTable dtSelected = null;
            using (frmArticlesSearching frm = new frmArticlesSearching(mclsAppSettings, false))
            {
                frm.mbUseBasket = true;
                frm.ShowDialog(this);
                if (frm.mbOkClicked) dtSelected = frm.SelectedRecords;
            }
            if (dtSelected == null) return;
            // iNew advances only for articles that could be read, so the positions keep the
            // basket's order without gaps. Example: three articles inserted at index 2 land at 2,
            // 3 and 4.
            int iNew = row < 0 ? mdtblPos.Rows.Count : row;
            foreach (DataRow drSel in dtSelected.Rows)
            {
                if (AddArticle(iNew, DataHandler.CString(drSel["ID"]), dtSelected.Columns.Contains("Quantity") ? DataHandler.CDouble(drSel["Quantity"]) : 1, "A")) iNew++;
            }
            mbEditFlag = true;
            PosReNumber();
            PosDisplay();
        }

        private void InsertAssembly(int row)
        {
            // Inserts a main title row for the assembly article, then one article position per
            // component below it. A component's quantity is Quantity × Pieces, Pieces at least 1:
            // 2 with Pieces 3 gives 6. Because the first component follows the title, NewPosRow
            // indents the components one level deeper.
            if (!CanEditPositions()) return;
            string sId;
            using (frmArticlesSearching frm = new frmArticlesSearching(mclsAppSettings, false))
            {
                frm.msParamDefaultItem2 = "HasAssembly";
                frm.ShowDialog(this);
                sId = frm.SelectedID;
            }
            if (string.IsNullOrEmpty(sId) || !mclsArticles.Read(sId, ExHandler.enuExHandling.Catch)) return;
            int iNew = row < 0 ? mdtblPos.Rows.Count : row;
            DataRow drTitle = NewPosRow("H", iNew);
            SetCol(drTitle, "IdArticle", mclsArticles.ID);
            SetCol(drTitle, "DescriptionLine1", mclsArticles.DescriptionLine1);
            SetCol(drTitle, "DescriptionLine2", mclsArticles.DescriptionLine2);
            mdtblPos.Rows.InsertAt(drTitle, iNew++);
            DataTable dt = mclsArticles.Assembly.Query(DataHandler.CString(mclsArticles.ID));
            if (dt != null)
            {
                foreach (DataRow drA in dt.Rows)
                {
                    if (AddArticle(iNew, DataHandler.CString(drA["ArticleId"]), DataHandler.CDouble(drA["Quantity"]) * Math.Max(DataHandler.CDouble(drA["Pieces"]), 1), "A")) iNew++;
                }
            }
            mbEditFlag = true;
            PosReNumber();
            PosDisplay();
        }

        /// <summary>Adds an article position with the article's description, measure, price and VAT.</summary>
        private bool AddArticle(int row, string idArticle, double quantity, string posType)
        {
            // Reads the article into its own Articles instance; an unknown article returns false
            // and adds no row. The insert index is capped at the row count, so an index past the
            // end appends.
            Articles clsArticle = new Articles(mclsAppSettings.Connection);
            if (!clsArticle.Read(idArticle, ExHandler.enuExHandling.Catch)) return false;
            DataRow dr = NewPosRow(posType, row);
            FillArticle(dr, clsArticle, quantity);
            mdtblPos.Rows.InsertAt(dr, Math.Min(row, mdtblPos.Rows.Count));
            return true;
        }

        private void FillArticle(DataRow dr, Articles clsArticle, double quantity)
        {
            // Purchase documents take the purchase measure and price unit, and the price of the
            // recipient's supplier entry when there is one; sales documents take the sales measure
            // and price unit. PriceUnit is at least 1 and PiecePrice is rounded to four places.
            bool boPurchase = mclsDocs.IsPurchaseDoc();
            SetCol(dr, "IdArticle", clsArticle.ID);
            SetCol(dr, "DescriptionLine1", clsArticle.DescriptionLine1);
            SetCol(dr, "DescriptionLine2", clsArticle.DescriptionLine2);
            SetCol(dr, "DescriptionDetails", clsArticle.DescriptionDetails);
            SetCol(dr, "Quantity", quantity);
            SetCol(dr, "Measure", boPurchase ? clsArticle.PurchaseMeasure : clsArticle.SalesMeasure);
            SetCol(dr, "PriceUnit", Math.Max(DataHandler.CInt(boPurchase ? clsArticle.PurchasePriceUnit : clsArticle.SalesPriceUnit), 1));
            SetCol(dr, "IdVAT", clsArticle.IdVAT);
            // The article's stock room, as the position editor takes it: the stock bookings of the conversions use the position's.
            SetCol(dr, "IdStockRoom", clsArticle.IdStockRoom);
            SetCol(dr, "PurchasePriceMisc", DataHandler.CDouble(clsArticle.PurchasePrice));
            SetCol(dr, "MaterialWeightKg", DataHandler.CDouble(clsArticle.MaterialWeightKg));
            SetCol(dr, "Minutes", DataHandler.CDouble(clsArticle.MinutesForInstallation));
            double dPrice = DataHandler.CDouble(clsArticle.PurchasePrice);
            if (!boPurchase)
            {
                // The address's alternative sales price (UseAlternateSalesPrice n: SalesPriceAlternate n, when above 0), as AppRoutines.LoadArticle takes it.
                Adress clsAdress = new Adress(mclsAppSettings.Connection);
                int iAlternate = clsAdress.Read(DataHandler.CString(mclsDocs.IdAdress), ExHandler.enuExHandling.DoNotWarn) ? DataHandler.CInt(clsAdress.UseAlternateSalesPrice) : 0;
                dPrice = iAlternate > 0 ? DataHandler.CDouble(clsArticle.FieldValGet("SalesPriceAlternate" + iAlternate)) : 0;
                // Then SalesPriceFixed, then SalesPriceCalculated, then PurchasePrice ×
                // SalesPriceMulti1 with the multiplier at least 1. Example: with only a purchase
                // price of 8 and multiplier 1.25 the piece price is 10; with multiplier 0 it is 8.
                if (dPrice <= 0) dPrice = DataHandler.CDouble(clsArticle.SalesPriceFixed);
                if (dPrice <= 0) dPrice = DataHandler.CDouble(clsArticle.SalesPriceCalculated);
                if (dPrice <= 0) dPrice = DataHandler.CDouble(clsArticle.PurchasePrice) * Math.Max(DataHandler.CDouble(clsArticle.SalesPriceMulti1), 1);
                // The position's sales price, as the position editor takes it: copying the position recalculates its price from it.
                SetCol(dr, "SalesPriceMisc", dPrice);
            }
            else
            {
                // The supplier's own price, measure and price unit, as the position editor takes them.
                DataTable dtSup = clsArticle.Suppliers.Query(DataHandler.CString(clsArticle.ID), DataHandler.CString(mclsDocs.Recipient.IdAdress), ExHandler.enuExHandling.NoHandling);
                // Only the first supplier row is used; without one the article's own purchase
                // price, measure and unit stay.
                if (dtSup != null && dtSup.Rows.Count > 0)
                {
                    dPrice = DataHandler.CDouble(dtSup.Rows[0]["PurchasePrice"]);
                    SetCol(dr, "PurchasePriceMisc", dPrice);
                    SetCol(dr, "Measure", dtSup.Rows[0]["PurchaseMeasure"]);
                    SetCol(dr, "PriceUnit", Math.Max(DataHandler.CInt(dtSup.Rows[0]["PurchasePriceUnit"]), 1));
                }
            }
            SetCol(dr, "PiecePrice", Math.Round(dPrice, 4));
        }

        private void ImportTextFile(int row)
        {
            // The whole file becomes one text position: carriage returns are removed, the split
            // stops at the first line break, the first line goes to DescriptionLine1 and the rest
            // to DescriptionDetails. Example: "Head\r\nA\r\nB" gives "Head" and "A\nB". The file
            // is read with the system's default encoding.
            if (!CanEditPositions()) return;
            openFileDialog1.Filter = "Text (*.txt)|*.txt|*.*|*.*";
            if (openFileDialog1.ShowDialog(this) != DialogResult.OK) return;
            int iNew = row < 0 ? mdtblPos.Rows.Count : row;
            DataRow dr = NewPosRow("V", iNew);
            string sText = File.ReadAllText(openFileDialog1.FileName, Encoding.Default);
            string[] arrLines = sText.Replace("\r", "").Split(new char[] { '\n' }, 2);
            SetCol(dr, "DescriptionLine1", arrLines[0]);
            SetCol(dr, "DescriptionDetails", arrLines.Length > 1 ? arrLines[1] : "");
            mdtblPos.Rows.InsertAt(dr, iNew);
            mbEditFlag = true;
            PosReNumber();
            PosDisplay();
        }

        /// <summary>Inserts the positions of a UGL file (UGLFileHandler.Reader) with article number, quantity, texts, measure, price
        /// and rebates as the file carries them; an article of the master adds its data (VAT, purchase price ...) as the article search does.</summary>
        private void ImportUGL(int row)
        {
            try
            {
                // The licence check comes before CanEditPositions, so a refused licence does not
                // put the document into edit mode.
                if (!mclsAppSettings.DemoLicenceHandler("UGLImport") || !CanEditPositions()) return;
                openFileDialog1.Filter = "UGL (*.ugl)|*.ugl|*.*|*.*";
                if (openFileDialog1.ShowDialog(this) != DialogResult.OK) return;
                int iNew = row < 0 ? mdtblPos.Rows.Count : row;
                foreach (UGLFileHandler.UGLPosition pos in new UGLFileHandler.Reader(openFileDialog1.FileName).Document.Positionen)
                {
                    // File positions are inserted in file order from the insert point,
                    // alternatives as G. When the article exists in the master, FillArticle fills
                    // its data first and the file's values then override it: number, quantity,
                    // non-empty texts and measure, price, price unit at least 1, and rebates
                    // stored negated, so Rabatt1 10 becomes PlusMinusPercent -10.
                    DataRow dr = NewPosRow(pos.IstAlternativ ? "G" : "A", iNew);
                    if (mclsArticles.Read(pos.Artikelnummer, ExHandler.enuExHandling.ExIgnore)) FillArticle(dr, mclsArticles, pos.Menge);
                    SetCol(dr, "IdArticle", pos.Artikelnummer);
                    SetCol(dr, "Quantity", pos.Menge);
                    if (pos.Artikelbezeichnung1 != "") SetCol(dr, "DescriptionLine1", pos.Artikelbezeichnung1);
                    if (pos.Artikelbezeichnung2 != "") SetCol(dr, "DescriptionLine2", pos.Artikelbezeichnung2);
                    if (pos.Texte != null) SetCol(dr, "DescriptionDetails", pos.Texte.InfotextComplete);
                    if (pos.Mengeneinheit != "") SetCol(dr, "Measure", pos.Mengeneinheit);
                    SetCol(dr, "PiecePrice", pos.EinzelpreisBrutto);
                    SetCol(dr, "PriceUnit", Math.Max(pos.Preiseinheit, 1));
                    SetCol(dr, "PlusMinusPercent", -pos.Rabatt1);
                    SetCol(dr, "PlusMinusPercent2", -pos.Rabatt2);
                    mdtblPos.Rows.InsertAt(dr, iNew++);
                }
                mbEditFlag = true;
                PosReNumber();
                PosDisplay();
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>Imports the positions of an ÖNORM A2063 file through its wizard.</summary>
        private void ImportOenorm(int row)
        {
            // The wizard works on mdtblPos itself with the insert index; the form only renumbers
            // and refreshes when the wizard reports OK.
            if (!CanEditPositions()) return;
            using (frmExchangeOenorm frm = new frmExchangeOenorm(mclsAppSettings, miIdDocType, mdtblPos) { mclsDocs = mclsDocs, miInsertAt = row })
            {
                frm.ShowDialog(this);
                if (!frm.mbOkClicked) return;
            }
            mbEditFlag = true;
            PosReNumber();
            PosDisplay();
        }

        /// <summary>Imports the positions of a GAEB tender file through its wizard, as the calculation does; they keep the file's OZ numbers.</summary>
        private void ImportGaeb(int row)
        {
            if (!CanEditPositions()) return;
            using (frmExchangeGAEB1 frm = new frmExchangeGAEB1(mclsAppSettings, miIdDocType, mdtblPos) { miInsertAt = row })
            {
                frm.ShowDialog(this);
                if (!frm.mbOkClicked) return;
            }
            // Switching individual line numbers on for the document and the menu makes PosReNumber
            // leave every PosNr as the wizard set it.
            mclsDocs.IndividualLineNumbers = mnuOptions_IndividualLineNumbers.Checked = true;
            mbEditFlag = true;
            PosReNumber();
            PosDisplay();
        }

        /// <summary>Takes the cart of an IDS shop as positions.</summary>
        private void ImportIDS(int row)
        {
            if (!CanEditPositions()) return;
            // Works on mdtblPos like the other wizards but reports success through mbDataImported.
            using (frmExchangeIDS frm = new frmExchangeIDS(mclsAppSettings, mclsDocs, mdtblPos, null) { miInsertAt = row })
            {
                frm.ShowDialog(this);
                if (!frm.mbDataImported) return;
            }
            mbEditFlag = true;
            PosReNumber();
            PosDisplay();
        }

        private void SetPriceFormula(int formula)
        {
            // Stores the formula on the head and refills every article position whose article
            // still exists in the master, keeping its quantity; descriptions, measure, VAT and
            // prices are taken from the article again.
            if (!CanEditPositions()) return;
            mclsDocs.PriceFormula = formula;
            foreach (DataRow dr in mdtblPos.Rows)
            {
                if (DataHandler.CString(dr["PosType"]) == "A" && mclsArticles.Read(DataHandler.CString(dr["IdArticle"]), ExHandler.enuExHandling.ExIgnore))
                {
                    FillArticle(dr, mclsArticles, DataHandler.CDouble(dr["Quantity"]));
                }
            }
            mbEditFlag = true;
            PosDisplay();
        }

        private void ChangeStockroom()
        {
            if (!CanEditPositions() || !mdtblPos.Columns.Contains("IdStockRoom")) return;
            // The entered text is converted with CInt and set as IdStockRoom of every article
            // position; an empty answer, as Cancel gives, changes nothing.
            string s = Microsoft.VisualBasic.Interaction.InputBox("Lager", Text, "");
            if (s == "") return;
            foreach (DataRow dr in mdtblPos.Rows) if (DataHandler.CString(dr["PosType"]) == "A") dr["IdStockRoom"] = DataHandler.CInt(s);
            mbEditFlag = true;
        }

        private void ShowArticleSums()
        {
            if (mdtblPos == null) return;
            // Adds up the quantities of article positions per article number. Example: two
            // positions of the same article with 2 and 3.5 show one line with 5.5.
            Dictionary<string, double> dic = new Dictionary<string, double>();
            foreach (DataRow dr in mdtblPos.Rows)
            {
                string s = DataHandler.CString(dr["IdArticle"]);
                if (s == "" || DataHandler.CString(dr["PosType"]) != "A") continue;
                dic[s] = (dic.ContainsKey(s) ? dic[s] : 0) + DataHandler.CDouble(dr["Quantity"]);
            }
            StringBuilder sb = new StringBuilder();
            foreach (KeyValuePair<string, double> kv in dic) sb.AppendLine(kv.Key + ": " + kv.Value.ToString("0.##"));
            mclsAppSettings.DisplayDialog(sb.ToString(), Text, MessageBoxButtons.OK);
        }

        /// <summary>Takes the edit fields of the panel into the focused position.</summary>
        private void InlineAccept()
        {
            // Nothing happens while fields are being loaded or outside edit mode. The pending flag
            // is cleared first, then txtArticleNr_Leave runs so a changed article number refills
            // the row from the master before the typed values are written over it; with no focused
            // row that call may add a new position instead.
            if (mbInlineLoading || !IsEditing) return;
            mbInlinePending = false;
            txtArticleNr_Leave(txtArticleNr, EventArgs.Empty);
            if (CurrentRowIndex < 0) return;
            DataRow dr = mdtblPos.Rows[CurrentRowIndex];
            SetCol(dr, "IdArticle", txtArticleNr.Text);
            SetCol(dr, "DescriptionLine1", txtDescriptionLine1.Text);
            SetCol(dr, "Quantity", DataHandler.CDouble(txtQuantity.Text));
            SetCol(dr, "Measure", cmbMeasure.Text);
            SetCol(dr, "PiecePrice", DataHandler.CDouble(txtPiecePrice.Text));
            SetCol(dr, "PriceUnit", Math.Max(DataHandler.CInt(txtPriceUnit.Text), 1));
            // The rebate fields show positive percentages; NegateValue turns them back into the
            // stored negative PlusMinusPercent.
            SetCol(dr, "PlusMinusPercent", DataHandler.NegateValue(txtRebat.Text));
            SetCol(dr, "PlusMinusPercent2", DataHandler.NegateValue(txtRebat2.Text));
            SetCol(dr, "Minutes", DataHandler.CDouble(txtMinutes.Text));
            SetCol(dr, "AdditionalCosts", DataHandler.CDouble(txtAdditionalCosts.Text));
            SetCol(dr, "SurchargePercent", DataHandler.CDouble(txtSurchargePercent.Text));
            SetCol(dr, "Surcharge", DataHandler.CDouble(txtSurcharge.Text));
            SetCol(dr, "PurchasePriceMisc", DataHandler.CDouble(txtPurchasePrice.Text));
            SetCol(dr, "PurchaseRebatMisc", DataHandler.CDouble(txtPurchaseRebat.Text));
            mbEditFlag = true;
            PosReNumber();
        }

        private void InlineRecalc()
        {
            if (mbInlineLoading) return;
            // Preview of the line price from the typed fields with the rebates as positive
            // percentages: 4 × 12.50 with PriceUnit 1 and a 10 percent rebate shows 45.00. The
            // value is written under mbInlineLoading so the TextChanged handling does not take it
            // as typing.
            double dQty = DataHandler.CDouble(txtQuantity.Text), dUnit = Math.Max(DataHandler.CDouble(txtPriceUnit.Text), 1);
            double dPos = dQty * DataHandler.CDouble(txtPiecePrice.Text) / dUnit * (1 - DataHandler.PositiveValue(txtRebat.Text) / 100) * (1 - DataHandler.PositiveValue(txtRebat2.Text) / 100);
            mbInlineLoading = true;
            txtPosPrice.Text = dPos.ToString("#,##0.00");
            mbInlineLoading = false;
        }

        #endregion

        #region Form and buttons

        private void frmDocsMerchandise_Load(object sender, EventArgs e)
        {
            // Data are initialized on the first load only, and the table panel is laid out at
            // once.
            if (!IsFormShown) InitializeDatas();
            pnlTable_Resize(pnlTable, EventArgs.Empty);
        }

        private void frmDocsMerchandise_Shown(object sender, EventArgs e)
        {
            IsFormShown = true;
        }

        private void frmDocsMerchandise_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Closing is cancelled when CancelEdit returns false: Cancel in the save prompt or a
            // failed save.
            e.Cancel = !CancelEdit();
        }

        private void frmDocsMerchandise_Resize(object sender, EventArgs e)
        {
            // Keeps the info window 10 pixels from the right edge.
            if (mfrmDocInfos != null) mfrmDocInfos.Left = Width - (mfrmDocInfos.Width + 10);
        }

        private void frmDocsMerchandise_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            // Maps the document type to its help page; types without a page pass an empty name.
            string s = miIdDocType == 10 ? "angebot.htm" : miIdDocType == 15 ? "auftrag.htm" : miIdDocType == 25 ? "lieferschein.htm"
                : miIdDocType == 30 ? "rechnung.htm" : miIdDocType == 35 ? "gutschrift.htm" : miIdDocType >= 50 && miIdDocType < 70 ? "bestellung.htm" : "";
            AppRoutines.DisplayHelp(this, s);
            hlpevent.Handled = true;
        }

        private void frmDocsMerchandise_KeyDown(object sender, KeyEventArgs e)
        {
            // F2 and F5 act in any state; Insert adds an article position before the focused row
            // and Delete removes the selected positions, both only while editing, and Delete only
            // when the event comes from grdPos.
            switch (e.KeyCode)
            {
                case Keys.F2: mnuEdit_PosDatas_Click(sender, e); break;
                case Keys.Insert: if (IsEditing) PosInsert(RowForInsert(true), "A"); break;
                case Keys.Delete: if (IsEditing && sender == grdPos) PosDelete(SelectedRows()); break;
                case Keys.F5: mnuView_Actualize_ItemClick(sender, e); break;
                default: return;
            }
            e.Handled = true;
        }

        private void btnNew_Click(object sender, EventArgs e) { RecordAdd(""); }
        private void btnEdit_Click(object sender, EventArgs e) { RecordEdit(); }
        private void btnCheck_Click(object sender, EventArgs e) { RecordUpdate(ExHandler.enuExHandling.Catch); }
        private void btnCancel_Click(object sender, EventArgs e) { CancelEdit(); }
        private void btnDelete_Click(object sender, EventArgs e) { RecordDelete(); }
        private void btnSearch_Click(object sender, EventArgs e) { RecordSearch(); }
        private void btnNext_Click(object sender, EventArgs e) { RecordMove(1); }
        private void btnPrevious_Click(object sender, EventArgs e) { RecordMove(-1); }
        private void btnPrint_Click(object sender, EventArgs e) { RecordPrint(false, "", ""); }
        private void btnSend_Click(object sender, EventArgs e) { MailAsPdf(); }

        private void btnShowNetPrice_Click(object sender, EventArgs e)
        {
            // Toggles lblTotalSum between net and gross.
            mbShowNetPrice = !mbShowNetPrice;
            DisplaySums();
        }

        private void txtSuchfeld_KeyPress(object sender, KeyPressEventArgs e)
        {
            // On Enter with a non-empty entry the text is first read as a document number of the
            // default company with ExIgnore; only when that fails does the search dialog open with
            // the text preset. Unresolved pending changes stop both.
            if (e.KeyChar != (char)Keys.Enter || txtSuchfeld.Text.Trim() == "") return;
            e.Handled = true;
            if (ChangesUpdated() && !ReadAndDisplayRecord(DefaultIdCompany, txtSuchfeld.Text.Trim(), ExHandler.enuExHandling.ExIgnore))
            {
                using (frmDocsSearching frm = new frmDocsSearching(mclsAppSettings, true))
                {
                    frm.miParamDocType = miIdDocType;
                    frm.msDefaultValue = txtSuchfeld.Text.Trim();
                    frm.ShowDialog(this);
                    if (!string.IsNullOrEmpty(frm.SelectedID)) ReadAndDisplayRecord(string.IsNullOrEmpty(frm.SelectedIdCompany) ? (object)DefaultIdCompany : frm.SelectedIdCompany, frm.SelectedID);
                }
            }
        }

        private void ShowActivities(bool newActivity)
        {
            if (mclsDocs.IsNothing) return;
            using (frmMyContacts frm = new frmMyContacts(mclsAppSettings))
            {
                frm.ShowDialog(this);
            }
        }

        private void ShowAppointment()
        {
            using (frmAppointment frm = new frmAppointment(mclsAppSettings, mclsAppSettings.UserId))
            {
                frm.ShowDialog(this);
            }
        }

        private void btnActivity_Click(object sender, EventArgs e) { ShowActivities(false); }
        /// <summary>
        /// A right click opens the button's context menu at the click point.
        /// </summary>
        private void btnActivity_MouseUp(object sender, MouseEventArgs e) { if (e.Button == MouseButtons.Right) contextMenuActivity.Show(btnActivity, e.Location); }
        private void cmnu_Activity_Edit_Click(object sender, EventArgs e) { ShowActivities(false); }
        private void cmnu_Activity_New_Click(object sender, EventArgs e) { ShowActivities(true); }
        private void mnuEdit_Activity_ItemClick(object sender, EventArgs e) { ShowActivities(true); }
        private void btnAppointment_Click(object sender, EventArgs e) { ShowAppointment(); }
        private void btnAppointment_MouseUp(object sender, MouseEventArgs e) { if (e.Button == MouseButtons.Right) contextMenuAppointment.Show(btnAppointment, e.Location); }
        private void cmnu_Appointment_Edit_Click(object sender, EventArgs e) { ShowAppointment(); }
        private void cmnu_Appointment_New_Click(object sender, EventArgs e) { ShowAppointment(); }
        private void mnuEdit_Appointment_Click(object sender, EventArgs e) { ShowAppointment(); }

        #endregion

        #region Menu Doc

        private void mnuDoc_Popup(object sender, EventArgs e)
        {
            // Enables the document commands for the current state each time the menu opens;
            // Convert needs at least one target type.
            bool boDoc = !mclsDocs.IsNothing;
            mnuDoc_Edit.Enabled = boDoc && !IsEditing;
            mnuDoc_Save.Enabled = IsEditing;
            mnuDoc_Delete.Enabled = boDoc && !IsEditing;
            mnuDoc_Copy.Enabled = boDoc;
            mnuDoc_Convert.Enabled = boDoc && TargetDocTypes(miIdDocType).Length > 0;
            mnuDoc_Print.Enabled = boDoc;
            mnuDoc_Preview.Enabled = boDoc;
        }

        private void mnuDoc_Convert_Popup(object sender, EventArgs e)
        {
            // Shows one item per target type and hides the rest; a shown item keeps its target in
            // Tag and the type's text as caption. Example: for type 25 only item 1 shows, with Tag
            // 30.
            int[] arr = TargetDocTypes(miIdDocType);
            for (int i = 0; i < marrConvertItems.Length; i++)
            {
                marrConvertItems[i].Visibility = i < arr.Length ? BarItemVisibility.Always : BarItemVisibility.Never;
                if (i < arr.Length)
                {
                    marrConvertItems[i].Tag = arr[i];
                    marrConvertItems[i].Caption = mclsDocs.DocText(arr[i]);
                }
            }
        }

        private void ConvertItem(int index)
        {
            // The popup runs first so that Tag holds the target even when the menu was never
            // opened, e.g. for a shortcut; without a Tag nothing happens.
            mnuDoc_Convert_Popup(this, EventArgs.Empty);
            if (marrConvertItems[index].Tag != null) RecordConvertTo((int)marrConvertItems[index].Tag);
        }

        private void mnuDoc_Convert_TargetDoc1_Click(object sender, EventArgs e) { ConvertItem(0); }
        private void mnuDoc_Convert_TargetDoc2_Click(object sender, EventArgs e) { ConvertItem(1); }
        private void mnuDoc_Convert_TargetDoc3_Click(object sender, EventArgs e) { ConvertItem(2); }
        private void mnuDoc_Convert_TargetDoc4_Click(object sender, EventArgs e) { ConvertItem(3); }
        private void mnuDoc_Convert_TargetDoc5_Click(object sender, EventArgs e) { ConvertItem(4); }
        private void mnuDoc_Convert_TargetDoc6_Click(object sender, EventArgs e) { ConvertItem(5); }
        private void mnuDoc_Convert_TargetDoc7_ItemClick(object sender, EventArgs e) { ConvertItem(6); }
        private void mnuDoc_Convert_TargetDoc8_ItemClick(object sender, EventArgs e) { ConvertItem(7); }
        private void mnuDoc_Convert_TargetDoc9_ItemClick(object sender, EventArgs e) { ConvertItem(8); }
        private void mnuDoc_Convert_TargetDoc10_ItemClick(object sender, EventArgs e) { ConvertItem(9); }
        private void mnuDoc_Convert_TargetDoc11_ItemClick(object sender, EventArgs e) { ConvertItem(10); }

        private void mnuDoc_New_Click(object sender, EventArgs e) { RecordAdd(""); }
        private void mnuDoc_Edit_Click(object sender, EventArgs e) { RecordEdit(); }
        private void mnuDoc_Save_Click(object sender, EventArgs e) { RecordUpdate(ExHandler.enuExHandling.Catch); }
        private void mnuDoc_Delete_Click(object sender, EventArgs e) { RecordDelete(); }
        private void mnuDoc_Search_Click(object sender, EventArgs e) { RecordSearch(); }
        private void mnuDoc_Close_Click(object sender, EventArgs e) { Close(); }
        private void mnuDoc_Copy_Click(object sender, EventArgs e) { RecordCopy(DataHandler.CInt(mclsDocs.IdCompany)); }

        private void mnuDoc_Copy_Company_ItemClick(object sender, EventArgs e)
        {
            // Asks for the target company number, preset with the current one; an empty answer or
            // Cancel copies nothing.
            string s = Microsoft.VisualBasic.Interaction.InputBox("Firma", Text, DataHandler.CString(mclsDocs.IdCompany));
            if (s != "") RecordCopy(DataHandler.CInt(s));
        }

        private void mnuDoc_BookOut_Click(object sender, EventArgs e)
        {
            // Serial numbers are booked on the stored document, so pending changes are resolved
            // first.
            if (mclsDocs.IsNothing || !ChangesUpdated()) return;
            var frm = new frmDocsMerchandise_Serialnumbers(mclsAppSettings, mclsDocs);
            using (frm) frm.ShowDialog(this);
            // Once the serial numbers are booked the doc is processed (stock, voucher) and marked done.
            if (frm.bAllArticlesBooked && mclsDocs.Process(true, false, mclsAppSettings.IniValues.DocsGenerateVouchersSplit, mclsAppSettings.IniValues.Docs_BookingsAssembly))
                mclsDocs.UpdateStatus("CompletelyProcessed", true);
            // The document is read again when not editing, so the status written above shows.
            if (!IsEditing) ReadAndDisplayRecord(mclsDocs.IdCompany, DataHandler.CString(mclsDocs.IdDoc));
        }

        private void mnuDoc_Print_Click(object sender, EventArgs e) { RecordPrint(false, "", ""); }
        private void mnuDoc_Preview_Click(object sender, EventArgs e) { RecordPrint(true, "", ""); }
        private void mnuDoc_Print_DefaultPrinter_ItemClick(object sender, EventArgs e) { RecordPrint(false, "", mclsAppSettings.CurrentPrinter); }

        private void mnuDoc_PrintAs_Click(object sender, EventArgs e)
        {
            // The template dialog starts from the document's template type and name; the chosen
            // template prints without preview.
            string s = SDTextControl1.DlgSelectTemplate(openFileDialog1, DataHandler.CString(mclsDocs.TemplateType), DataHandler.CString(mclsDocs.TemplateName));
            if (!string.IsNullOrEmpty(s)) RecordPrint(false, s, "");
        }

        private void mnuDoc_PrintAs_Materiallist_ItemClick(object sender, EventArgs e)
        {
            // Material lists and labels choose from their own template types and always open as
            // preview.
            string s = SDTextControl1.DlgSelectTemplate(openFileDialog1, "Materialliste", "");
            if (!string.IsNullOrEmpty(s)) RecordPrint(true, s, "");
        }

        private void mnuDoc_PrintLabels_ItemClick(object sender, EventArgs e)
        {
            string s = SDTextControl1.DlgSelectTemplate(openFileDialog1, "Etiketten", "");
            if (!string.IsNullOrEmpty(s)) RecordPrint(true, s, "");
        }

        private void mnuDoc_PageSetup_Click(object sender, EventArgs e) { SDTextControl1.DlgPageSetup(); }
        /// <summary>
        /// Redisplays the document; while editing the positions in memory are kept.
        /// </summary>
        private void mnuDoc_ReloadTemplate_ItemClick(object sender, EventArgs e) { RecordDisplay(); }
        private void mnuDoc_MailAsPdf_Click(object sender, EventArgs e) { MailAsPdf(); }
        private void mnuDoc_Export_Click(object sender, EventArgs e) { ExportDocument("pdf"); }
        private void mnuDoc_ExportPos_ItemClick(object sender, EventArgs e) { ExportPositions(false); }
        private void mnuDoc_ExportMateriallist_ItemClick(object sender, EventArgs e) { ExportPositions(true); }
        private void mnuDoc_ExportUGL_ItemClick(object sender, EventArgs e) { ExportUGL(); }
        private void mnuDoc_ExportEDI_ItemClick(object sender, EventArgs e)
        {
            // The EDI dialog gets the document type and number of the stored document.
            if (mclsDocs.IsNothing || !ChangesUpdated()) return;
            using (frmExchangeEDI frm = new frmExchangeEDI(mclsAppSettings, false, miIdDocType, DataHandler.CInt(mclsDocs.IdDoc))) frm.ShowDialog(this);
        }
        private void mnuDoc_ExportXML_ItemClick(object sender, EventArgs e) { ExportDocument("xml"); }
        private void mnuDoc_XmlInvoice_ItemClick(object sender, EventArgs e) { ExportZugferd(); }
        private void mnuDoc_ZugferdInvoice_ItemClick(object sender, EventArgs e) { ExportZugferd(); }

        private void mnuDoc_GenerateVoucher_ItemClick(object sender, EventArgs e)
        {
            // GenerateVouchers takes a table of document keys; a one-row table with this
            // document's company, type and number limits it to this document, which is read again
            // only on success.
            if (mclsDocs.IsNothing || !ChangesUpdated()) return;
            // The doc's open item (voucher) anew, as the journal check rebuilds it for listed docs.
            DataTable dt = new DataTable();
            foreach (string s in new[] { "IdCompany", "IdDocType", "IdDoc" }) dt.Columns.Add(s);
            dt.Rows.Add(mclsDocs.IdCompany, mclsDocs.IdDocType, mclsDocs.IdDoc);
            if (AppRoutines.GenerateVouchers(dt, mclsAppSettings, ExHandler.enuExHandling.Catch)) ReadAndDisplayRecord(mclsDocs.IdCompany, DataHandler.CString(mclsDocs.IdDoc));
        }

        #endregion

        #region Menu Edit

        private void mnuEdit_Popup(object sender, EventArgs e)
        {
            // Position data can be opened for viewing at any time, deleting needs edit mode and a
            // focused row.
            bool boPos = IsEditing && CurrentRowIndex >= 0;
            mnuEdit_PosDatas.Enabled = CurrentRowIndex >= 0;
            mnuEdit_DeleteLine.Enabled = boPos;
            mnuEdit_DocDatas.Enabled = !mclsDocs.IsNothing;
        }

        private void cmnuPosition_Popup(object sender, System.ComponentModel.CancelEventArgs e)
        {
            bool boDoc = !mclsDocs.IsNothing;
            cmnuEdit_PosDatas.Enabled = boDoc && CurrentRowIndex >= 0;
            cmnuEdit_DeleteLine.Enabled = IsEditing && CurrentRowIndex >= 0;
            cmnuEdit_DocDatas.Enabled = boDoc;
            cmnuDoc_Edit.Enabled = boDoc && !IsEditing;
        }

        private void mnuEdit_DocDatas_Click(object sender, EventArgs e)
        {
            // Enters edit mode first; when that is refused the head dialog does not open.
            if (mclsDocs.IsNothing) return;
            if (!IsEditing) RecordEdit();
            if (IsEditing) DatasEdit();
        }

        private void mnuEdit_OrderDetails_Click(object sender, EventArgs e)
        {
            // Works on the stored document, so changes are resolved first; ShowDialogForm reads it
            // again afterwards.
            if (mclsDocs.IsNothing || !ChangesUpdated()) return;
            ShowDialogForm(new frmOrderDetails(mclsAppSettings, mclsDocs));
        }

        private void mnuEdit_PosDatas_Click(object sender, EventArgs e)
        {
            // F2 and a double click come here; edit mode is entered on demand before the dialog
            // opens.
            if (CurrentRowIndex >= 0 && CanEditPositions()) PosEdit(CurrentRowIndex);
        }

        private void mnuEdit_DeleteLine_Click(object sender, EventArgs e) { PosDelete(new int[] { CurrentRowIndex }); }
        private void mnuEdit_DeleteMultipleLine_ItemClick(object sender, EventArgs e) { PosDelete(SelectedRows()); }

        private void mnuEdit_DeleteAllLine_ItemClick(object sender, EventArgs e)
        {
            // Passes every index, so one prompt with the count removes all positions.
            if (mdtblPos == null) return;
            List<int> lst = new List<int>();
            for (int i = 0; i < mdtblPos.Rows.Count; i++) lst.Add(i);
            PosDelete(lst);
        }

        private void EditObject()
        {
            // Opens the service head dialog for any document type; the document is marked changed
            // and redisplayed whatever the dialog result.
            if (mclsDocs.IsNothing) return;
            if (!IsEditing) RecordEdit();
            if (!IsEditing) return;
            using (frmDocsMerchandise_Service frm = new frmDocsMerchandise_Service(mclsAppSettings, mclsDocs))
            {
                frm.frmMain = this;
                frm.ShowDialog(this);
            }
            mbEditFlag = true;
            RecordDisplay();
        }

        private void mnuEdit_Object_ItemClick(object sender, EventArgs e) { EditObject(); }
        private void cmnuEdit_Object_Click(object sender, EventArgs e) { EditObject(); }
        private void mnuEdit_Cut_Click(object sender, EventArgs e) { SDTextControl1.TextControl.Cut(); }
        private void mnuEdit_Copy_Click(object sender, EventArgs e) { SDTextControl1.TextControl.Copy(); }
        private void mnuEdit_Paste_Click(object sender, EventArgs e) { SDTextControl1.TextControl.Paste(); }
        private void mnuEdit_DataFieldDelete_Click(object sender, EventArgs e) { SDTextControl1.FieldRemove(); }
        private void mnuEdit_FieldProperties_Click(object sender, EventArgs e) { SDTextControl1.DlgFieldProperties(SDTextControl1.FieldIDAtCursorPos); }
        private void mnuEdit_Headers_Click(object sender, EventArgs e) { SDTextControl1.HeadersAndFootersActivate(false); }
        private void mnuEdit_Footers_Click(object sender, EventArgs e) { SDTextControl1.HeadersAndFootersActivate(true); }

        private void mnuEdit_ArticleDispo_ItemClick(object sender, EventArgs e)
        {
            // Opens the article form on the focused position's article; a position without article
            // number does nothing.
            if (CurrentRowIndex < 0) return;
            string s = DataHandler.CString(mdtblPos.Rows[CurrentRowIndex]["IdArticle"]);
            if (s == "") return;
            using (frmArticles frm = new frmArticles(mclsAppSettings))
            {
                frm.mbDefaultIdArticle = s;
                frm.ShowDialog(this);
            }
        }

        private void mnuEdit_ArticleSums_ItemClick(object sender, EventArgs e) { ShowArticleSums(); }
        private void mnuEdit_ChangeStockroom_ItemClick(object sender, EventArgs e) { ChangeStockroom(); }

        private void mnuEdit_AssociatedDatas_ItemClick(object sender, EventArgs e)
        {
            if (!mclsDocs.IsNothing) ShowDialogForm(new frmDocs_AssociatedDatas(mclsAppSettings, mclsDocs));
        }

        private void mnuEdit_DocsWizard_ItemClick(object sender, EventArgs e)
        {
            // After the wizard the document counts as changed and is redisplayed with the
            // positions in memory.
            if (CanEditPositions())
            {
                using (frmDocs_Wizard frm = new frmDocs_Wizard(mclsAppSettings, mclsDocs))
                {
                    frm.ShowDialog(this);
                }
                mbEditFlag = true;
                RecordDisplay();
            }
        }

        #endregion

        #region Menu Insert

        private void mnuInsert_Popup(object sender, EventArgs e)
        {
            // Adding needs a document and inserting also a focused row; edit mode is entered when
            // the command runs.
            bool boEdit = !mclsDocs.IsNothing;
            mnuInsert_AddLine_Article.Enabled = boEdit;
            mnuInsert_InsertLine_Article.Enabled = boEdit && CurrentRowIndex >= 0;
        }

        private void mnuInsert_AddLine_MainTitle_ItemClick(object sender, EventArgs e) { PosInsert(-1, "H"); }
        private void mnuInsert_InsertLine_MainTitle_ItemClick(object sender, EventArgs e) { PosInsert(RowForInsert(true), "H"); }
        private void mnuInsert_AddLine_Title_Click(object sender, EventArgs e) { PosInsert(-1, "T"); }
        private void mnuInsert_InsertLine_Title_Click(object sender, EventArgs e) { PosInsert(RowForInsert(true), "T"); }
        private void mnuInsert_AddLine_Article_Click(object sender, EventArgs e) { PosInsert(-1, "A"); }
        private void mnuInsert_InsertLine_Article_Click(object sender, EventArgs e) { PosInsert(RowForInsert(true), "A"); }
        private void mnuInsert_AddLine_AlternateArticle_Click(object sender, EventArgs e) { PosInsert(-1, "G"); }
        private void mnuInsert_InsertLine_AlternateArticle_Click(object sender, EventArgs e) { PosInsert(RowForInsert(true), "G"); }
        private void mnuInsert_AddLine_Articles_Click(object sender, EventArgs e) { InsertArticles(-1); }
        private void mnuInsert_InsertLine_Articles_Click(object sender, EventArgs e) { InsertArticles(RowForInsert(true)); }
        private void mnuInsert_AddLine_Assembly_Click(object sender, EventArgs e) { InsertAssembly(-1); }
        private void mnuInsert_InsertLine_Assembly_Click(object sender, EventArgs e) { InsertAssembly(RowForInsert(true)); }
        private void mnuInsert_AddLine_Specification_ItemClick(object sender, EventArgs e) { PosInsert(-1, "X"); }
        private void mnuInsert_InsertLine_Specification_ItemClick(object sender, EventArgs e) { PosInsert(RowForInsert(true), "X"); }
        private void mnuInsert_AddLine_TitleSum_Click(object sender, EventArgs e) { PosInsert(-1, "S"); }
        private void mnuInsert_InsertLine_TitleSum_Click(object sender, EventArgs e) { PosInsert(RowForInsert(true), "S"); }
        private void mnuInsert_AddLine_WorkTime_Click(object sender, EventArgs e) { PosInsert(-1, "M"); }
        private void mnuInsert_InsertLine_Worktime_Click(object sender, EventArgs e) { PosInsert(RowForInsert(true), "M"); }
        private void mnuInsert_AddText_ItemClick(object sender, EventArgs e) { PosInsert(-1, "V"); }
        private void mnuInsert_InsertLine_Text_ItemClick(object sender, EventArgs e) { PosInsert(RowForInsert(true), "V"); }
        private void mnuInsert_PartInvoice_Click(object sender, EventArgs e) { PartInvoiceEdit(new ParamString("IdDoc=0")); }

        /// <summary>Links a part invoice (its number in IdDoc, 0 for a new link) to the document and lists the linked ones.</summary>
        private void PartInvoiceEdit(ParamString ps)
        {
            // Needs edit mode; the dialog gets the link data, IdDoc=0 for a new link, and the grid
            // is queried again whatever the result.
            if (!CanEditPositions()) return;
            using (frmDocsMerchandise_PartInvoice frm = new frmDocsMerchandise_PartInvoice(mclsAppSettings, mclsDocs, ps))
            {
                frm.ShowDialog(this);
            }
            grdPartInvoices.DataSource = mclsDocs.PartInvoicesTable(mclsDocs.UseDistinctSums);
        }
        private void cmnuAdd_Loan_Click(object sender, EventArgs e) { PosInsert(-1, "L"); }
        private void cmnuInsert_Loan_Click(object sender, EventArgs e) { PosInsert(RowForInsert(true), "L"); }
        private void cmnuAdd_Specification_Click(object sender, EventArgs e) { PosInsert(-1, "X"); }
        private void cmnuInsert_Specification_Click(object sender, EventArgs e) { PosInsert(RowForInsert(true), "X"); }
        private void cmnuAdd_Text_Click(object sender, EventArgs e) { PosInsert(-1, "V"); }
        private void cmnuInsert_Text_Click(object sender, EventArgs e) { PosInsert(RowForInsert(true), "V"); }
        private void mnuInsert_File_Textfile_Click(object sender, EventArgs e) { ImportTextFile(-1); }
        private void mnuInsert_InsertFile_Textfile_Click(object sender, EventArgs e) { ImportTextFile(RowForInsert(true)); }
        private void mnuInsert_File_GAEB_Click(object sender, EventArgs e) { ImportGaeb(-1); }
        private void mnuInsert_InsertFile_GAEB_Click(object sender, EventArgs e) { ImportGaeb(RowForInsert(true)); }
        private void mnuInsert_File_Oenorm_ItemClick(object sender, EventArgs e) { ImportOenorm(-1); }
        private void mnuInsert_InsertFile_Oenorm_ItemClick(object sender, EventArgs e) { ImportOenorm(RowForInsert(true)); }
        private void mnuInsert_File_UGL_ItemClick(object sender, EventArgs e) { ImportUGL(-1); }
        private void mnuInsert_InsertFile_UGL_ItemClick(object sender, EventArgs e) { ImportUGL(RowForInsert(true)); }
        private void mnuInsert_IDSInterface_ItemClick(object sender, EventArgs e) { ImportIDS(-1); }
        private void mnuInsert_Groups_ItemClick(object sender, EventArgs e) { InsertAssembly(-1); }

        private void mnuInsert_CopyFromDoc_ItemClick(object sender, EventArgs e)
        {
            // The document is saved first and the copy runs only when that succeeds, because the
            // positions are read back from the database afterwards, which would drop unsaved rows.
            if (!CanEditPositions() || !RecordUpdate(ExHandler.enuExHandling.Catch)) return;
            using (frmDocs_GetPositions frm = new frmDocs_GetPositions(mclsAppSettings, mclsDocs))
            {
                frm.ShowDialog(this);
            }
            ReadAndDisplayRecord(mclsDocs.IdCompany, DataHandler.CString(mclsDocs.IdDoc));
        }

        private void mnuInsert_ArticleDetails_ItemClick(object sender, EventArgs e)
        {
            // Replaces the focused position's DescriptionDetails with the article's current long
            // text; nothing changes when the article cannot be read.
            if (CurrentRowIndex < 0 || !CanEditPositions()) return;
            DataRow dr = mdtblPos.Rows[CurrentRowIndex];
            if (mclsArticles.Read(DataHandler.CString(dr["IdArticle"]), ExHandler.enuExHandling.Catch))
            {
                SetCol(dr, "DescriptionDetails", mclsArticles.DescriptionDetails);
                mbEditFlag = true;
                PosDisplay();
            }
        }

        private void mnuInsert_DataField_Click(object sender, EventArgs e)
        {
            // DlgSelectField returns a field id above 0 when one was chosen; otherwise nothing is
            // inserted.
            int i = SDTextControl1.DlgSelectField(true, false, false);
            if (i > 0) SDTextControl1.FieldInsert(i);
        }

        private void mnuInsert_DetailTable_Click(object sender, EventArgs e) { SDTextControl1.DetailTableInsert(); }
        private void mnuInsert_PageBreak_Click(object sender, EventArgs e) { SDTextControl1.InsertFormFeed(); }

        private void InsertImage()
        {
            // The image goes into the text control at the selection start; Image and ImageRef do
            // the same.
            openFileDialog1.Filter = "Bilder (*.bmp;*.jpg;*.png;*.gif)|*.bmp;*.jpg;*.png;*.gif";
            if (openFileDialog1.ShowDialog(this) != DialogResult.OK) return;
            SDTextControl1.TextControl.Images.Add(new TXTextControl.Image(System.Drawing.Image.FromFile(openFileDialog1.FileName)), SDTextControl1.TextControl.Selection.Start);
        }

        private void mnuInsert_Image_Click(object sender, EventArgs e) { InsertImage(); }
        private void mnuInsert_ImageRef_Click(object sender, EventArgs e) { InsertImage(); }

        #endregion

        #region Menu Format, View, Table

        private void mnuFormat_Character_Click(object sender, EventArgs e)
        {
            using (FontDialog dlg = new FontDialog())
            {
                // The dialog starts with the selection's font, or the control font when
                // SelectionFont is null.
                dlg.Font = SDTextControl1.TextControl.SelectionFont ?? SDTextControl1.TextControl.Font;
                if (dlg.ShowDialog(this) == DialogResult.OK) SDTextControl1.TextControl.SelectionFont = dlg.Font;
            }
        }

        private void mnuFormat_Background_ItemClick(object sender, EventArgs e)
        {
            using (ColorDialog dlg = new ColorDialog())
            {
                if (dlg.ShowDialog(this) == DialogResult.OK) SDTextControl1.TextControl.SelectionBackColor = dlg.Color;
            }
        }

        private void mnuFormat_HeadersAndFooters_Click(object sender, EventArgs e) { SDTextControl1.DlgHeaderSettings(); }
        private void mnuView_HeadersAndFooters_Click(object sender, EventArgs e) { SDTextControl1.HeadersAndFootersToggle(); }

        private void mnuView_Popup(object sender, EventArgs e)
        {
            // Normal is checked when the grid panel is hidden, page layout when it is shown.
            mnuView_Normal.Checked = !pnlTable.Visible;
            mnuView_PageLayout.Checked = pnlTable.Visible;
        }

        private void mnuView_Zoom_Popup(object sender, EventArgs e)
        {
            // Only the item equal to the current zoom is checked; any other zoom value checks
            // none.
            int z = SDTextControl1.TextControl.ZoomFactor;
            mnuView_Zoom_25.Checked = z == 25;
            mnuView_Zoom_50.Checked = z == 50;
            mnuView_Zoom_75.Checked = z == 75;
            mnuView_Zoom_100.Checked = z == 100;
            mnuView_Zoom_150.Checked = z == 150;
            mnuView_Zoom_200.Checked = z == 200;
        }

        private void SetView(bool grid)
        {
            // Shows either the grid panel (true) or the text control; the text is rebuilt when
            // switching to it so it matches the positions.
            pnlTable.Visible = grid;
            SDTextControl1.Visible = !grid;
            if (!grid) DisplayDocumentText();
        }

        private void SwitchViewMode(object sender, EventArgs e) { SetView(!pnlTable.Visible); }
        private void mnuView_Normal_Click(object sender, EventArgs e) { SetView(false); }
        private void mnuView_PageLayout_Click(object sender, EventArgs e) { SetView(true); }
        private void mnuView_Zoom_25_Click(object sender, EventArgs e) { SDTextControl1.TextControl.ZoomFactor = 25; }
        private void mnuView_Zoom_50_Click(object sender, EventArgs e) { SDTextControl1.TextControl.ZoomFactor = 50; }
        private void mnuView_Zoom_75_Click(object sender, EventArgs e) { SDTextControl1.TextControl.ZoomFactor = 75; }
        private void mnuView_Zoom_100_Click(object sender, EventArgs e) { SDTextControl1.TextControl.ZoomFactor = 100; }
        private void mnuView_Zoom_150_Click(object sender, EventArgs e) { SDTextControl1.TextControl.ZoomFactor = 150; }
        private void mnuView_Zoom_200_Click(object sender, EventArgs e) { SDTextControl1.TextControl.ZoomFactor = 200; }
        private void mnuView_GoTo_FirstPage_ItemClick(object sender, EventArgs e) { SDTextControl1.CursorHome(); }
        private void mnuView_GoTo_LastPage_ItemClick(object sender, EventArgs e) { SDTextControl1.CursorEnd(); }

        private void mnuView_Actualize_ItemClick(object sender, EventArgs e)
        {
            // While editing only the display is redrawn from memory; otherwise the document is
            // read again from the database.
            if (mclsDocs.IsNothing) return;
            if (IsEditing) PosDisplay();
            else ReadAndDisplayRecord(mclsDocs.IdCompany, DataHandler.CString(mclsDocs.IdDoc));
        }

        private void cmnuView_Actualize_Click(object sender, EventArgs e) { mnuView_Actualize_ItemClick(sender, e); }
        private void mnuTable_Insert_Table_Click(object sender, EventArgs e) { SDTextControl1.DlgInsertTable(); }
        private void mnuTable_Insert_RowAbove_Click(object sender, EventArgs e) { SDTextControl1.TableRowAddAbove(); }
        private void mnuTable_Insert_RowBelow_Click(object sender, EventArgs e) { SDTextControl1.TableRowAddBelow(); }
        private void mnuTable_Insert_ColToTheLeft_Click(object sender, EventArgs e) { SDTextControl1.TableColAddToTheLeft(); }
        private void mnuTable_insert_ColToTheRight_Click(object sender, EventArgs e) { SDTextControl1.TableColAddToTheRight(); }
        private void mnuTable_Delete_Column_Click(object sender, EventArgs e) { SDTextControl1.TableDeleteCol(); }
        private void mnuTable_Delete_Rows_Click(object sender, EventArgs e) { SDTextControl1.TableDeleteRows(); }
        private void mnuTable_Delete_Table_Click(object sender, EventArgs e) { SDTextControl1.TableDelete(); }
        private void mnuTable_Properties_Click(object sender, EventArgs e) { SDTextControl1.TableFormatDialog(); }
        private void mnuTable_Select_Cell_Click(object sender, EventArgs e) { SDTextControl1.TableSelectCell(); }
        private void mnuTable_Select_Row_Click(object sender, EventArgs e) { SDTextControl1.TableSelectRow(); }
        private void mnuTable_Select_Table_Click(object sender, EventArgs e) { SDTextControl1.TableSelect(); }
        private void mnuTable_Split_Above_Click(object sender, EventArgs e) { SDTextControl1.TableSplitAbove(); }
        private void mnuTable_Split_Below_Click(object sender, EventArgs e) { SDTextControl1.TableSplitBelow(); }

        #endregion

        #region Menu Options

        private void mnuOptions_Popup(object sender, EventArgs e)
        {
            // The check mark follows the document's IndividualLineNumbers each time the menu
            // opens.
            mnuOptions_IndividualLineNumbers.Checked = !mclsDocs.IsNothing && DataHandler.CBoolean(mclsDocs.IndividualLineNumbers);
        }

        private void mnuOptions_PriceFormula_Popup(object sender, EventArgs e)
        {
            // The item whose index equals PriceFormula is checked; with no document f is -1 and
            // none is.
            int f = mclsDocs.IsNothing ? -1 : DataHandler.CInt(mclsDocs.PriceFormula);
            BarCheckItem[] arr = { mnuOptions_PriceFormula_0, mnuOptions_PriceFormula_1, mnuOptions_PriceFormula_2, mnuOptions_PriceFormula_3, mnuOptions_PriceFormula_4,
                mnuOptions_PriceFormula_5, mnuOptions_PriceFormula_6, mnuOptions_PriceFormula_7, mnuOptions_PriceFormula_8, mnuOptions_PriceFormula_9 };
            for (int i = 0; i < arr.Length; i++) arr[i].Checked = i == f;
        }

        private void mnuOptions_PriceFormula_0_Click(object sender, EventArgs e) { SetPriceFormula(0); }
        private void mnuOptions_PriceFormula_1_Click(object sender, EventArgs e) { SetPriceFormula(1); }
        private void mnuOptions_PriceFormula_2_Click(object sender, EventArgs e) { SetPriceFormula(2); }
        private void mnuOptions_PriceFormula_3_Click(object sender, EventArgs e) { SetPriceFormula(3); }
        private void mnuOptions_PriceFormula_4_Click(object sender, EventArgs e) { SetPriceFormula(4); }
        private void mnuOptions_PriceFormula_5_Click(object sender, EventArgs e) { SetPriceFormula(5); }
        private void mnuOptions_PriceFormula_6_Click(object sender, EventArgs e) { SetPriceFormula(6); }
        private void mnuOptions_PriceFormula_7_Click(object sender, EventArgs e) { SetPriceFormula(7); }
        private void mnuOptions_PriceFormula_8_Click(object sender, EventArgs e) { SetPriceFormula(8); }
        private void mnuOptions_PriceFormula_9_Click(object sender, EventArgs e) { SetPriceFormula(9); }

        private void mnuOptions_IndividualLineNumbers_Click(object sender, EventArgs e)
        {
            // Stores the item's checked state on the document and renumbers at once; turning it
            // off replaces the individual numbers with the title numbering.
            if (!CanEditPositions()) return;
            mclsDocs.IndividualLineNumbers = mnuOptions_IndividualLineNumbers.Checked;
            PosReNumber();
            PosDisplay();
        }

        private void mnuOptions_InfoWin_Click(object sender, EventArgs e) { DisplayInfoWindow(); }

        private string GridLayoutFile
        {
            // One layout file per form name and document type in the temp folder, e.g.
            // ZenlaVik_frmDocsMerchandise_30.xml for type 30 when Name is frmDocsMerchandise.
            get { return Path.Combine(Path.GetTempPath(), "ZenlaVik_" + Name + "_" + miIdDocType + ".xml"); }
        }

        private void mnuOptions_SaveGridLayout_ItemClick(object sender, EventArgs e) { GridViewPos.SaveLayoutToXml(GridLayoutFile, null); }

        private void mnuOptions_RestoreGridLayout_ItemClick(object sender, EventArgs e)
        {
            // Restore and delete do nothing when no layout was saved.
            if (File.Exists(GridLayoutFile)) GridViewPos.RestoreLayoutFromXml(GridLayoutFile, null);
        }

        private void mnuOptions_DeleteGridLayout_ItemClick(object sender, EventArgs e)
        {
            if (File.Exists(GridLayoutFile)) File.Delete(GridLayoutFile);
        }

        private void mnuOptions_DocOptions_ItemClick(object sender, EventArgs e)
        {
            // Enters edit mode when possible; the document is marked changed only when the dialog
            // is confirmed.
            if (mclsDocs.IsNothing) return;
            if (!IsEditing) RecordEdit();
            using (frmDocsMerchandise_Options frm = new frmDocsMerchandise_Options(mclsAppSettings, mclsDocs))
            {
                frm.ShowDialog(this);
                if (frm.mbOkClicked) mbEditFlag = true;
            }
        }

        private void mnuOptions_DocVersions_ItemClick(object sender, EventArgs e)
        {
            if (!mclsDocs.IsNothing) ShowDialogForm(new frmDocsVersions(mclsAppSettings, mclsDocs));
        }

        /// <summary>
        /// History opens the same versions dialog.
        /// </summary>
        private void mnuOptions_DocHistory_ItemClick(object sender, EventArgs e) { mnuOptions_DocVersions_ItemClick(sender, e); }

        private void mnuOptions_DocTemplateRecurrences_ItemClick(object sender, EventArgs e)
        {
            if (!mclsDocs.IsNothing) ShowDialogForm(new frmDocsMerchandise_Recurrences(mclsAppSettings, mclsDocs));
        }

        private void mnuOptions_DocTemplateDefinition_ItemClick(object sender, EventArgs e)
        {
            // Opens with or without a loaded document; ShowDialogForm reads again only when one is
            // loaded and not being edited.
            ShowDialogForm(new frmDocs_TemplateProcess(mclsAppSettings));
        }

        private void mnuOptions_Fieldlist_ItemClick(object sender, EventArgs e)
        {
            int i = SDTextControl1.DlgSelectField(true, true, true);
            if (i > 0) SDTextControl1.FieldInsert(i);
        }

        #endregion

        #region Grid and inline edit

        private void GridViewPos_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            // Fills the position row panel from the focused row, or empties it when there is none.
            // mbInlineLoading stays set until the finally block so the TextChanged handling does
            // not mark the loaded values as typing, and the new row starts with no pending edit.
            // Rebates are shown positive.
            int i = CurrentRowIndex;
            mbInlineLoading = true;
            mbInlinePending = false;
            try
            {
                DataRow dr = i >= 0 ? mdtblPos.Rows[i] : null;
                cmbPostype.Text = dr == null ? "" : DataHandler.CString(dr["PosType"]);
                txtArticleNr.Text = dr == null ? "" : DataHandler.CString(dr["IdArticle"]);
                txtDescriptionLine1.Text = dr == null ? "" : DataHandler.CString(dr["DescriptionLine1"]);
                txtQuantity.Text = dr == null ? "" : DataHandler.CDouble(dr["Quantity"]).ToString("0.###");
                cmbMeasure.Text = dr == null ? "" : DataHandler.CString(dr["Measure"]);
                txtPiecePrice.Text = dr == null ? "" : DataHandler.CDouble(dr["PiecePrice"]).ToString("#,##0.00");
                txtPriceUnit.Text = dr == null ? "" : DataHandler.CString(dr["PriceUnit"]);
                txtRebat.Text = dr == null ? "" : DataHandler.NegateValue(DataHandler.CString(dr["PlusMinusPercent"])).ToString("0.00");
                txtRebat2.Text = dr == null ? "" : DataHandler.NegateValue(DataHandler.CString(dr["PlusMinusPercent2"])).ToString("0.00");
                txtMinutes.Text = dr == null ? "" : DataHandler.CString(dr["Minutes"]);
                txtidVAT.Text = dr == null ? "" : DataHandler.CString(dr["IdVAT"]);
                // The fields InlineAccept takes back into the position: loaded, so that Enter keeps the purchase price and surcharges.
                txtPurchasePrice.Text = dr == null ? "" : DataHandler.CString(dr["PurchasePriceMisc"]);
                txtPurchaseRebat.Text = dr == null ? "" : DataHandler.CString(dr["PurchaseRebatMisc"]);
                txtSurchargePercent.Text = dr == null ? "" : DataHandler.CString(dr["SurchargePercent"]);
                txtSurcharge.Text = dr == null ? "" : DataHandler.CString(dr["Surcharge"]);
                txtAdditionalCosts.Text = dr == null ? "" : DataHandler.CString(dr["AdditionalCosts"]);
                txtPosPrice.Text = dr == null ? "" : PosNet(dr).ToString("#,##0.00");
            }
            finally
            {
                mbInlineLoading = false;
            }
        }

        private void grdPos_DoubleClick(object sender, EventArgs e) { mnuEdit_PosDatas_Click(sender, e); }
        private void grdPos_Leave(object sender, EventArgs e) { DisplaySums(); }
        /// <summary>Draws the drop line above the row a dragged position would be moved to.</summary>
        private void grdPos_Paint(object sender, PaintEventArgs e)
        {
            // Draws only during a drag when the setting asks for an indicator: a 2-pixel blue line
            // one pixel above the hovered row, across the whole row, or 25 pixels wide when the
            // arrow setting is on.
            if (miDropRow < 0 || !mclsAppSettings.IniValues.DocsShowIndicatorOnDragDrop) return;
            var rowInfo = (GridViewPos.GetViewInfo() as DevExpress.XtraGrid.Views.Grid.ViewInfo.GridViewInfo)?.GetGridRowInfo(miDropRow);
            if (rowInfo == null) return;
            int right = mclsAppSettings.IniValues.DocsShowIndicatorAsArrow ? rowInfo.Bounds.Left + 25 : rowInfo.Bounds.Right;
            using (var pen = new System.Drawing.Pen(System.Drawing.Color.Blue, 2f))
                e.Graphics.DrawLine(pen, rowInfo.Bounds.Left, rowInfo.Bounds.Top - 1, right, rowInfo.Bounds.Top - 1);
        }

        private void grdPos_MouseDown(object sender, MouseEventArgs e)
        {
            // A drag can only start from the focused row, with the left button, while editing.
            miDragRow = e.Button == MouseButtons.Left && IsEditing ? CurrentRowIndex : -1;
            mptDragStart = e.Location;
        }

        private void grdPos_MouseMove(object sender, MouseEventArgs e)
        {
            // The drag starts once the mouse has moved further than the system drag size in either
            // direction from the press point, carrying the row index as an int.
            if (miDragRow < 0 || e.Button != MouseButtons.Left) return;
            System.Drawing.Size sz = SystemInformation.DragSize;
            if (Math.Abs(e.X - mptDragStart.X) > sz.Width || Math.Abs(e.Y - mptDragStart.Y) > sz.Height)
            {
                grdPos.DoDragDrop(miDragRow, DragDropEffects.Move);
            }
        }

        private void grdPos_DragOver(object sender, DragEventArgs e)
        {
            // Moving is allowed only while editing and for int data; the hovered row handle is
            // kept for the drop and the grid is repainted for the indicator.
            e.Effect = e.Data.GetDataPresent(typeof(int)) && IsEditing ? DragDropEffects.Move : DragDropEffects.None;
            miDropRow = GridViewPos.CalcHitInfo(grdPos.PointToClient(new System.Drawing.Point(e.X, e.Y))).RowHandle;
            grdPos.Invalidate();
        }

        /// <summary>
        /// Leaving the grid during a drag clears both rows and removes the indicator.
        /// </summary>
        private void grdPos_DragLeave(object sender, EventArgs e) { miDragRow = miDropRow = -1; grdPos.Invalidate(); }

        /// <summary>Moves the dragged position to the focused row's place.</summary>
        private void grdPos_DragDrop(object sender, DragEventArgs e)
        {
            // The target is the hovered row, or the focused row when none was recorded. The row is
            // removed and a new row with the same values is inserted at the target index, counted
            // after the removal; PosReNumber then rewrites Line so the sorted view shows the new
            // order.
            int iFrom = (int)e.Data.GetData(typeof(int)), iTo = miDropRow >= 0 ? miDropRow : CurrentRowIndex;
            miDragRow = miDropRow = -1;
            grdPos.Invalidate();
            if (iFrom < 0 || iTo < 0 || iFrom == iTo) return;
            DataRow dr = mdtblPos.Rows[iFrom];
            object[] arr = dr.ItemArray;
            mdtblPos.Rows.Remove(dr);
            DataRow drNew = mdtblPos.NewRow();
            drNew.ItemArray = arr;
            mdtblPos.Rows.InsertAt(drNew, iTo);
            mbEditFlag = true;
            PosReNumber();
            PosDisplay();
        }

        private void grdPartInvoices_DoubleClick(object sender, EventArgs e)
        {
            // For type 30 a double click on a linked part invoice edits the link; otherwise the
            // part invoice conversion dialog opens for the loaded document.
            DataRow dr = GridViewPartInvoices.GetFocusedDataRow();
            if (miIdDocType == 30 && dr != null) PartInvoiceEdit(ParamString.FromDataRow(dr));
            else if (!mclsDocs.IsNothing) ShowDialogForm(new frmDocsConvertPartInvoice(mclsAppSettings, mclsDocs));
        }

        private void grdPartInvoices_Leave(object sender, EventArgs e) { DisplaySums(); }

        // The part invoices' grid stands under the positions, above the position row; the positions' grid ends above it.
        private void pnlTable_Resize(object sender, EventArgs e)
        {
            // The part invoices grid sits directly above the position row panel but not above the
            // top of the positions grid, and the positions grid ends where it begins, never with a
            // negative height. Example: grdPos.Top 0, pnlGridPos.Top 400 and a part invoices
            // height of 100 give the part invoices grid top 300 and grdPos height 300.
            grdPartInvoices.SetBounds(grdPos.Left, Math.Max(pnlGridPos.Top - grdPartInvoices.Height, grdPos.Top), grdPos.Width, grdPartInvoices.Height);
            grdPos.Height = Math.Max(grdPartInvoices.Top - grdPos.Top, 0);
        }

        private void cmbPostype_TextChanged(object sender, EventArgs e)
        {
            // The empty row's type is empty: a typed article becomes an "A" position (txtArticleNr_Leave), so its fields stay open.
            bool boPriced = cmbPostype.Text == "" || cmbPostype.Text == "A" || cmbPostype.Text == "M" || cmbPostype.Text == "L" || cmbPostype.Text == "G";
            txtQuantity.Enabled = boPriced;
            txtPiecePrice.Enabled = boPriced;
            cmbMeasure.Enabled = boPriced;
            txtArticleNr.Enabled = boPriced;
        }

        private void txtArticleNr_Leave(object sender, EventArgs e)
        {
            // Runs on leaving the field and from InlineAccept, never while fields are loaded or
            // outside edit mode.
            if (mbInlineLoading || !IsEditing) return;
            // An article typed into the empty position row becomes a position of the chosen type.
            if (CurrentRowIndex < 0)
            {
                // The new position is appended with a quantity of at least 1; an unknown article
                // adds nothing.
                if (txtArticleNr.Text != "" && AddArticle(mdtblPos.Rows.Count, txtArticleNr.Text, Math.Max(DataHandler.CDouble(txtQuantity.Text), 1), cmbPostype.Text == "" ? "A" : cmbPostype.Text))
                {
                    mbEditFlag = true;
                    PosReNumber();
                    PosDisplay();
                }
                return;
            }
            DataRow dr = mdtblPos.Rows[CurrentRowIndex];
            // On a focused row the position is refilled from the master only when the number
            // changed and the article exists; an unknown number stays as typed and InlineAccept
            // writes it into IdArticle. The quantity is at least 1.
            if (txtArticleNr.Text != DataHandler.CString(dr["IdArticle"]) && mclsArticles.Read(txtArticleNr.Text, ExHandler.enuExHandling.ExIgnore))
            {
                FillArticle(dr, mclsArticles, Math.Max(DataHandler.CDouble(txtQuantity.Text), 1));
                mbEditFlag = true;
                PosDisplay();
            }
        }

        private void txtArticleNr_Properties_DoubleClick(object sender, EventArgs e)
        {
            // The chosen article goes into the field and is handled as if the field were left, so
            // it fills or adds a position at once.
            if (!IsEditing) return;
            using (frmArticlesSearching frm = new frmArticlesSearching(mclsAppSettings, false))
            {
                frm.ShowDialog(this);
                if (!string.IsNullOrEmpty(frm.SelectedID))
                {
                    txtArticleNr.Text = frm.SelectedID;
                    txtArticleNr_Leave(sender, e);
                }
            }
        }

        /// <summary>
        /// A typed change, not a load by code, marks the row as pending, and the line price preview
        /// is recalculated.
        /// </summary>
        private void txtEditControl_TextChanged(object sender, EventArgs e) { mbInlinePending |= !mbInlineLoading; InlineRecalc(); }
        private void txtQuantity_Enter(object sender, EventArgs e) { txtQuantity.SelectAll(); }
        /// <summary>
        /// Leaving the additional costs field takes the row over at once.
        /// </summary>
        private void txtAdditionalCosts_Leave(object sender, EventArgs e) { InlineAccept(); }
        private void pnlGridPos_Leave(object sender, EventArgs e) { if (mbInlinePending) { InlineAccept(); PosDisplay(); } }

        private void Alternate_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter takes the position row over and redraws; the key is consumed so it does not
            // reach the control.
            if (e.KeyCode != Keys.Enter) return;
            InlineAccept();
            PosDisplay();
            e.Handled = true;
        }

        #endregion
    }
}
