/*
 * Runs a wizard that reads an ÖNORM A2063 file, shows its positions in a grouped grid, converts
 * them and writes them either into a document's detail rows or into a specification book. Document
 * mode comes from the constructors that take a position table, and book mode from the one that
 * takes a Specification_Books object; the mode flag decides which pages are hidden and which
 * Finish routine runs. Control moves from btnLoadFile_Click through LoadFile and FillDetailsPage1,
 * which validates the file and unlocks page 1. It goes on to btnLoadPos_Click and LoadPositions,
 * which fill dtOenormRecords and the grid, and to the Next click on page 3, which converts records
 * into dtZenlaVikRecords. Finish then runs StartProcess or StartProcessBook. The reader, the
 * record tables, the file extension and the running flag are shared between these steps, so each
 * step depends on the one before it having succeeded.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.Data.Filtering;

using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Layout;
using DevExpress.XtraGrid.Layout.ViewInfo;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.Utils;
using DevExpress.XtraPrinting;

using ZallaFen;

namespace ZenlaVik
{
    /// <summary>
    /// Summary-Description for frmExchangeOenorm.
    /// </summary>
    public partial class frmExchangeOenorm : DevExpress.XtraEditors.XtraForm
    {
        #region members and properties

        /// <summary>
        /// Application settings that supply the connection, ini values, exception display and
        /// message dialogs; every constructor assigns it before InitializeComponent, because the
        /// following calls use it.
        /// </summary>
        private AppSettings mclsAppSettings;
        /// <summary>
        /// Document type id; it is passed to the conversion routines and checked in StartProcess
        /// (values 5 and 3 prefill salary columns). It is set only in document mode.
        /// </summary>
        private int miIdDocType;

        /// <summary>
        /// Insertion start index for imported rows; -1 appends at the end. It is public so the
        /// caller can set it before Finish, and StartProcess adds the count of rows already
        /// inserted to it.
        /// </summary>
        public int miInsertAt = -1;

        /// <summary>
        /// The document's detail-row table. In document mode it receives the imported rows, its
        /// schema is cloned in LoadPositions, and its row count seeds the line numbering.
        /// </summary>
        private DataTable mdtPos;
        /// <summary>
        /// Optional text control; when it is non-null, StartProcess inserts rows through
        /// DetailRowInsert instead of into mdtPos and hides the control while doing so.
        /// </summary>
        private ZallaFen.Controls.IO.SDTextControl mTextControl;

        /// <summary>
        /// In book mode this is the target book passed by the caller; in document mode it is a new
        /// table object that fills pcmbBooks and is later read for the book chosen for price
        /// matching.
        /// </summary>
        private ZenlaVik.Tables.Specification_Books mclsBooks;
        /// <summary>
        /// Document header read by StartProcess for the doc type, VAT ids and surcharge settings,
        /// and given IdSpecificationBook when book prices are used; the caller must assign it
        /// before Finish in document mode.
        /// </summary>
        public ZenlaVik.Tables.DocsMerchandise mclsDocs;
        /// <summary>
        /// Created on first use in StartProcess; it stores a book position's detail lines against a
        /// row's SpecificationGuid.
        /// </summary>
        private ZenlaVik.Tables.DocsMerchandise_Details_Specifications mclsDocsSpecs;

        /// <summary>
        /// Reader for the currently loaded file; LoadFile replaces it each time, and LoadPositions
        /// does nothing while it is null.
        /// </summary>
        private ZallaFen.Oenorm.Oenorm_A2063_Reader moReader;
        /// <summary>
        /// Converter rebuilt on each PrepareZenlaVikTable call; its Progress event drives
        /// progressBarControl2.
        /// </summary>
        private ZallaFen.Oenorm.Conversions moConversions;

        /// <summary>
        /// Set by FinishClick from the import result and public so the caller can check it; once
        /// true, FormClosing closes without asking.
        /// </summary>
        public bool mbOkClicked = false;
        /// <summary>
        /// True while LoadPositions or PrepareZenlaVikTable runs; FormClosing refuses to close the
        /// form while it is set.
        /// </summary>
        private bool mbIsRunning = false;

        /// <summary>
        /// Extension of the loaded file, set in FillDetailsPage1; it names the XSD schema and
        /// decides between the ONLV and ONLB conversion.
        /// </summary>
        private string msExtension = "";

        /// <summary>
        /// All records returned by the reader, in file order. StartProcessBook walks it, the
        /// conversion reads it, and ExportPositions treats null as "not loaded".
        /// </summary>
        private DataTable dtOenormRecords;
        /// <summary>
        /// Only the rows with Kennung='POS'; this is the grid's data source.
        /// </summary>
        private DataTable dtFilteredRecords;
        /// <summary>
        /// Rows in the document's schema plus an LBPos column. It is created empty in
        /// LoadPositions, replaced by the conversion result, and sorted by Line in StartProcess.
        /// </summary>
        private DataTable dtZenlaVikRecords;

        /// <summary>
        /// Index of the last record handled by StartProcess or StartProcessBook.
        /// </summary>
        private int miRecordsProcessed = 0;
        /// <summary>
        /// Running line number; StartProcess starts it at the current row count of mdtPos and
        /// raises it once per row built.
        /// </summary>
        private int miLine = 0;
        /// <summary>
        /// Mode switch: true for import into a document, false for import into a specification
        /// book.
        /// </summary>
        private bool mbIsDocumentImport = true;
        /// <summary>
        /// Container for designer components; Dispose releases it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraWizard.WizardControl wizardControl1;
        private DevExpress.XtraWizard.WelcomeWizardPage welcomeWizardPage1;
        private DevExpress.XtraWizard.WizardPage wizardPage1;
        private DevExpress.XtraWizard.CompletionWizardPage completionWizardPage1;
        private DevExpress.XtraEditors.SimpleButton btnLoadFile;
        private ZallaFen.Controls.IO.SDTextBox txtFilePath;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.GroupControl groupControlFileDetails;
        private DevExpress.XtraEditors.MarqueeProgressBarControl marqueeProgressBarControl1;
        private DevExpress.XtraEditors.LabelControl labelControl12;
        private ZallaFen.Controls.IO.SDTextBox txtLeistungsgruppen;
        private DevExpress.XtraEditors.LabelControl labelControl11;
        private ZallaFen.Controls.IO.SDTextBox txtObergruppen;
        private DevExpress.XtraEditors.LabelControl labelControl10;
        private ZallaFen.Controls.IO.SDTextBox txtHauptgruppen;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.PanelControl panelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl9;
        private DevExpress.XtraEditors.LabelControl labelControl8;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private ZallaFen.Controls.IO.SDTextBox txtOrginalfile;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private ZallaFen.Controls.IO.SDTextBox txtProgramSystem;
        private DevExpress.XtraEditors.LabelControl labelControl13;
        private ZallaFen.Controls.IO.SDTextBox txtAttributes;
        private ZallaFen.Controls.IO.SDTextBox txtElements;
        private ZallaFen.Controls.IO.SDTextBox txtAnzahlZeilen;
        private ZallaFen.Controls.IO.SDTextBox txtProjekt;
        private ZallaFen.Controls.IO.SDTextBox txtFirma;
        private ZallaFen.Controls.IO.SDTextBox txtVorhaben;
        private ZallaFen.Controls.IO.SDTextBox txtErstelltam;
        /// <summary>
        /// Shows OK in green or FEHLGESCHLAGEN in red after schema validation in FillDetailsPage1.
        /// </summary>
        private DevExpress.XtraEditors.LabelControl lblValidation;
        private DevExpress.XtraEditors.LabelControl labelControl14;
        private DevExpress.XtraWizard.WizardPage wizardPage2;
        private DevExpress.XtraEditors.SimpleButton btnLoadPos;
        private DevExpress.XtraEditors.ProgressBarControl progressBarControl1;
        private DevExpress.XtraWizard.WizardPage wizardPage3;
        private DevExpress.XtraEditors.CheckEdit chkDescriptionDetails;
        private DevExpress.XtraEditors.CheckEdit chkUseGroups;
        private DevExpress.XtraEditors.LabelControl lblCurrentEvent;
        private DevExpress.XtraEditors.ProgressBarControl progressBarControl2;
        private DevExpress.XtraEditors.ProgressBarControl progressBarControl3;
        private DevExpress.XtraEditors.PanelControl panelControl3;
        private ZallaFen.Controls.IO.SDMultiLineTextBox memoEdit1;
        private ZallaFen.Controls.IO.SDMultiLineTextBox memoEdit2;
        private DevExpress.XtraEditors.SimpleButton btnExportPositions;
        private DevExpress.XtraEditors.CheckEdit chkBuildSums;
        private DevExpress.XtraWizard.WizardPage wizardPage4;
        private DevExpress.XtraEditors.CheckEdit pchk_OverwriteTexts;
        /// <summary>
        /// Grid bound to dtFilteredRecords; its banded view is what ExportPositions writes out.
        /// </summary>
        private DevExpress.XtraGrid.GridControl grdRecords;
        private DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView advBandedGridView1;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand gridBand1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView2;
        private DevExpress.XtraEditors.GroupControl groupControl1;
        private DevExpress.XtraEditors.CheckEdit chkUsePrices;
        /// <summary>
        /// List of specification books, filled in Init; it is enabled only while chkUsePrices is
        /// checked.
        /// </summary>
        private ZallaFen.Controls.IO.SDComboBox pcmbBooks;
        private DevExpress.XtraEditors.GroupControl groupControl2;
        private DevExpress.XtraEditors.CheckEdit pchkGroupingSum;
        private DevExpress.XtraEditors.CheckEdit pchkRunningSum;
        private DevExpress.XtraEditors.GroupControl groupControl3;
        private DevExpress.XtraEditors.CheckEdit pchkUseOnlyPricedPos;
        private DevExpress.XtraEditors.GroupControl groupControl4;
        /// <summary>
        /// Paired with pchkUseArticlesPos so that exactly one is checked; when checked,
        /// StartProcess turns A and L rows into R rows.
        /// </summary>
        private DevExpress.XtraEditors.CheckEdit pchkUseSpecificationsPos;
        private DevExpress.XtraEditors.CheckEdit pchkUseArticlesPos;
        private DevExpress.XtraEditors.LabelControl labelControl18;
        private DevExpress.XtraEditors.LabelControl labelControl19;
        /// <summary>
        /// Percentage text read with CDouble for storage and CFloat for the sales-price calculation
        /// in AddSpecificationPosition.
        /// </summary>
        private ZallaFen.Controls.IO.SDTextBox ptxtSurchargeSalary;
        private DevExpress.XtraEditors.LabelControl labelControl17;
        private DevExpress.XtraEditors.LabelControl labelControl16;
        private ZallaFen.Controls.IO.SDTextBox ptxtSurchargeMaterial;
        private DevExpress.XtraEditors.CheckEdit pchk_UseSalesPrice;
        /// <summary>
        /// Copies sales prices from the file into R rows, but only when book price matching is not
        /// in effect.
        /// </summary>
        private DevExpress.XtraEditors.CheckEdit chkPricesDocument;
        #endregion

        /// <summary>
        /// Document import in which the rows go straight into dtPos.
        /// </summary>
        public frmExchangeOenorm(AppSettings clsX, int idDocType, DataTable dtPos)
        {
            Init(clsX, idDocType, dtPos, null);
        }
        /// <summary>
        /// Document import in which the rows go through txControl instead of dtPos.
        /// </summary>
        public frmExchangeOenorm(AppSettings clsX, int idDocType, DataTable dtPos, ZallaFen.Controls.IO.SDTextControl txControl)
        {
            Init(clsX, idDocType, dtPos, txControl);
        }
        /// <summary>
        /// Init imports in Specification Book
        /// </summary>
        /// <param name="clsX">APpsettings Object</param>
        /// <param name="clsBooks">Specification Book</param>
        public frmExchangeOenorm(AppSettings clsX, ZenlaVik.Tables.Specification_Books clsBooks)
        {
            // Book mode keeps the same settings, InitializeComponent and SetupForm order as Init.
            mclsAppSettings = clsX;
            mclsAppSettings.SetFormValues(this);
            InitializeComponent();
            mclsAppSettings.SetupForm(this);
            mclsBooks = clsBooks;

            // This must be set before InitSpecificationBookImport, which acts only when the flag
            // is false.
            mbIsDocumentImport = false;

            this.Icon = AlneZo.GraphicsHelper.GetIconFromImage(SDImages.ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, "0126", true));
            // Hides the document options page and rewrites the completion texts for the book case.
            InitSpecificationBookImport();
        }
        /// <summary>
        /// Shared setup for the document-mode constructors; txControl may be null.
        /// </summary>
        private void Init(AppSettings clsX, int idDocType, DataTable dtPos, ZallaFen.Controls.IO.SDTextControl txControl)
        {
            mclsAppSettings = clsX;
            mclsAppSettings.SetFormValues(this);
            InitializeComponent();
            mclsAppSettings.SetupForm(this);

            mdtPos = dtPos;
            mTextControl = txControl;

            mbIsDocumentImport = true;

            miIdDocType = idDocType;
            // A fresh book table used only to list books and, at Finish, to read the one chosen
            // for price matching.
            mclsBooks = new ZenlaVik.Tables.Specification_Books(mclsAppSettings.Connection);
            mclsBooks.FillListControl(pcmbBooks);

            // SetupForm runs again now that the book list is filled.
            mclsAppSettings.SetupForm(this);

            // The book options page (surcharges, sales prices, overwrite texts) is hidden in
            // document mode.
            wizardPage4.Visible = false;
        }

        #region event handling

        /// <summary>
        /// The path box shows the reader's file name only when LoadFile reports success; otherwise
        /// it is cleared.
        /// </summary>
        private void btnLoadFile_Click(object sender, System.EventArgs e)
        {
            if (LoadFile())
            {
                txtFilePath.Text = moReader.FileName;
            }
            else
            {
                txtFilePath.Text = "";
            }
        }
        /// <summary>
        /// On a failed demo licence check the form is closed; otherwise the details group and
        /// marquee stay hidden until a file is loaded.
        /// </summary>
        private void frmExchangeOenorm_Load(object sender, System.EventArgs e)
        {
            try
            {
                if (!mclsAppSettings.DemoLicenceHandler("Önorm"))
                {
                    this.Close();
                }
                groupControlFileDetails.Visible = false;
                marqueeProgressBarControl1.Visible = false;
                marqueeProgressBarControl1.Properties.Stopped = true;
                lblCurrentEvent.Text = "";
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// The bar is updated only while page 2 is shown. The value is capped at Maximum, which
        /// LoadPositions sets to the file's line count; with Maximum 500 and AktuelleZeile 520 the
        /// bar shows 500.
        /// </summary>
        void moReader_Progress(object sender, System.EventArgs e)
        {
            if (wizardControl1.SelectedPage == wizardPage2)
            {
                if (moReader.AktuelleZeile > progressBarControl1.Properties.Maximum)
                {
                    progressBarControl1.EditValue = progressBarControl1.Properties.Maximum;
                }
                else
                {
                    progressBarControl1.EditValue = moReader.AktuelleZeile;
                }
            }
        }
        /// <summary>
        /// Same capping as moReader_Progress, for page 3; Maximum there is the row count of
        /// dtOenormRecords.
        /// </summary>
        void moConversions_Progress(object sender, System.EventArgs e)
        {
            if (wizardControl1.SelectedPage == wizardPage3)
            {
                if (moConversions.CurrentProgress > progressBarControl2.Properties.Maximum)
                {
                    progressBarControl2.EditValue = progressBarControl2.Properties.Maximum;
                }
                else
                {
                    progressBarControl2.EditValue = moConversions.CurrentProgress;
                }
            }
        }
        /// <summary>
        /// The return value of ExportPositions is not needed here.
        /// </summary>
        private void btnExport_Click(object sender, System.EventArgs e)
        {
            ExportPositions();
        }
        /// <summary>
        /// Page 2 starts with AllowNext false, so the user can only continue after LoadPositions
        /// succeeds.
        /// </summary>
        private void btnLoadPos_Click(object sender, System.EventArgs e)
        {
            wizardPage2.AllowNext = LoadPositions();
        }

        #endregion

        #region wizzard handling

        /// <summary>
        /// Runs when Next is pressed; e.Page is the page being left.
        /// </summary>
        private void wizardControl1_NextClick(object sender, DevExpress.XtraWizard.WizardCommandButtonClickEventArgs e)
        {
            if (e.Page == wizardPage3)
            {
                // If the conversion fails, e.Handled becomes true and the wizard stays on page 3,
                // so Finish never runs against an unconverted table.
                e.Handled = !PrepareZenlaVikTable();
            }
            // Leaving page 2 prepares the book options page before it is shown.
            if (e.Page == wizardPage2)
            {
                if (mbIsDocumentImport)
                {
                    // These controls only apply to the book import.
                    ptxtSurchargeMaterial.Visible = false;
                    ptxtSurchargeSalary.Visible = false;
                    pchk_UseSalesPrice.Visible = false;
                }
                else
                {
                    // The stored ini values prefill the page; FinishClick writes the edited values
                    // back.
                    ptxtSurchargeMaterial.Text = mclsAppSettings.IniValues.OENORM_SurchargeMaterial.ToString();
                    ptxtSurchargeSalary.Text = mclsAppSettings.IniValues.OENORM_SurchargeSalary.ToString();
                    pchk_UseSalesPrice.Checked = mclsAppSettings.IniValues.OENORM_SetSalesPrice;
                }
            }
        }
        /// <summary>
        /// Only a form that is not modal is closed here; closing still goes through the
        /// confirmation in FormClosing.
        /// </summary>
        private void wizardControl1_CancelClick(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (!this.Modal)
            {
                this.Close();
            }
        }

        /// <summary>
        /// Finish runs the actual import; a false result sets e.Cancel so the wizard stays open.
        /// </summary>
        private void wizardControl1_FinishClick(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (mbIsDocumentImport)
            {
                mbOkClicked = StartProcess();
            }
            else
            {
                // The ini values are written before StartProcessBook because
                // AddSpecificationPosition reads OENORM_SetSalesPrice from the ini values, not
                // from the check box.
                mclsAppSettings.IniValues.OENORM_SurchargeMaterial =DataHandler.CDouble(ptxtSurchargeMaterial.Text);
                mclsAppSettings.IniValues.OENORM_SurchargeSalary = DataHandler.CDouble(ptxtSurchargeSalary.Text);
                mclsAppSettings.IniValues.OENORM_SetSalesPrice = pchk_UseSalesPrice.Checked;
                mbOkClicked = StartProcessBook();
            }

            if (!mbOkClicked)
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// After a successful import the form closes freely. During a running step the close is
        /// refused, and otherwise the user must confirm that changes are discarded.
        /// </summary>
        private void frmExchangeOenorm_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            if (!mbOkClicked)
            {
                if (mbIsRunning)
                {
                    mclsAppSettings.DisplayMessage("Der aktuelle Prozess kann nicht abgebrochen werden !");
                    e.Cancel = true;
                }
                else
                {
                    if (mclsAppSettings.DisplayDialog("Wollen Sie den Wizard wirklich verlassen ?" + Environment.NewLine + "Alle Änderungen werden verworfen !") == System.Windows.Forms.DialogResult.No)
                    {
                        e.Cancel = true;
                    }
                }
            }
        }

        private void wizardControl1_SelectedPageChanged(object sender, DevExpress.XtraWizard.WizardPageChangedEventArgs e)
        {

        }
        #endregion

        #region checkbox handling

        /// <summary>
        /// The Focused guard makes only user clicks count; the partner box changed below raises its
        /// own CheckedChanged while it is not focused and returns at once, so the two handlers do
        /// not bounce. The result is that exactly one of the two boxes is checked.
        /// </summary>
        private void pchkUseSpecificationsPos_CheckedChanged(object sender, System.EventArgs e)
        {
            if (!((Control)sender).Focused)
            {
                return;
            }
            if (pchkUseSpecificationsPos.Checked)
            {
                pchkUseArticlesPos.Checked = false;
            }
            else
            {
                pchkUseArticlesPos.Checked = true;
            }
        }
        /// <summary>
        /// Mirror of pchkUseSpecificationsPos_CheckedChanged, with the same Focused guard.
        /// </summary>
        private void pchkUseArticlesPos_CheckedChanged(object sender, System.EventArgs e)
        {
            if (!((Control)sender).Focused)
            {
                return;
            }
            if (pchkUseArticlesPos.Checked)
            {
                pchkUseSpecificationsPos.Checked = false;
            }
            else
            {
                pchkUseSpecificationsPos.Checked = true;
            }
        }

        /// <summary>
        /// The book list can be edited only while price matching is switched on.
        /// </summary>
        private void chkUsePrices_CheckedChanged(object sender, System.EventArgs e)
        {
            ZallaFen.ScreenHandler.SetEditMode(pcmbBooks, chkUsePrices.Checked);
        }

        /// <summary>
        /// Turning groups off also clears chkBuildSums; that change raises
        /// chkBuildSums_CheckedChanged, which disables and clears both sum options in turn.
        /// </summary>
        private void chkUseGroups_CheckedChanged(object sender, System.EventArgs e)
        {
            if (chkUseGroups.Checked)
            {
                chkBuildSums.Enabled = true;
            }
            else
            {
                chkBuildSums.Enabled = false;
                chkBuildSums.Checked = false;
            }
        }

        /// <summary>
        /// Checking sums resets to running sum as the default; unchecking disables and clears both.
        /// The designer starts with grouping sum checked, and that state lasts until this handler
        /// first runs.
        /// </summary>
        private void chkBuildSums_CheckedChanged(object sender, System.EventArgs e)
        {
            if (chkBuildSums.Checked)
            {
                pchkGroupingSum.Enabled = true;
                pchkRunningSum.Enabled = true;
                pchkRunningSum.Checked = true;
                pchkGroupingSum.Checked = false;
            }
            else
            {
                pchkGroupingSum.Enabled = false;
                pchkRunningSum.Enabled = false;
                pchkRunningSum.Checked = false;
                pchkGroupingSum.Checked = false;
            }
        }

        /// <summary>
        /// Same exclusive pairing as the position-type boxes: running sum and grouping sum are
        /// never both checked by a user click.
        /// </summary>
        private void pchkRunningSum_CheckedChanged(object sender, System.EventArgs e)
        {
            if (!((Control)sender).Focused)
            {
                return;
            }
            if (pchkRunningSum.Checked)
            {
                pchkGroupingSum.Checked = false;
            }
            else
            {
                pchkGroupingSum.Checked = true;
            }
        }

        /// <summary>
        /// Mirror of pchkRunningSum_CheckedChanged.
        /// </summary>
        private void pchkGroupingSum_CheckedChanged(object sender, System.EventArgs e)
        {
            if (!((Control)sender).Focused)
            {
                return;
            }
            if (pchkGroupingSum.Checked)
            {
                pchkRunningSum.Checked = false;
            }
            else
            {
                pchkRunningSum.Checked = true;
            }
        }
        #endregion

        #region common routines

        /// <summary>
        /// Opens the ONORM help page and marks the request handled so it goes no further.
        /// </summary>
        private void frmExchangeOenorm_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
        {
            AppRoutines.DisplayHelp(this, "ONORM.htm");
            hlpevent.Handled = true;
        }

        /// <summary>
        /// Draws the form border with the application's painter and default WinForms font.
        /// </summary>
        protected override DevExpress.Skins.XtraForm.FormPainter CreateFormBorderPainter()
        {
            return new ZallaFen.XtraFormPainter(this, this.LookAndFeel, ZallaFen.GlobalSettings.WinFormsDefaultFontName);
        }
        #endregion

        #region import from file
        /// <summary>
        /// Init Specification Book Import
        /// </summary>
        private void InitSpecificationBookImport()
        {
            // In book mode there is no document options page, and the completion texts refer to
            // the specification master instead of the document.
            if (mbIsDocumentImport == false)
            {
                // Pages Visible
                wizardPage3.Visible = false;

                memoEdit1.Text = "Sie haben den Wizard erfolgreich abgeschlossen und können nun zum Leistungsstamm zurückkehren.";
                memoEdit2.Text = "Um den Import abzuschließen und die Daten in den Leistungsstamm zu übernehmen klicken Sie bitte auf Fertigstellen.";
            }
        }
        /// <summary>
        /// Load Önorm File
        /// </summary>
        /// <returns>true=success</returns>
        private bool LoadFile()
        {
            // Returns the result of OpenDocument; exceptions are shown and give false.
            bool functionReturnValue = false;
            try
            {
                // The details group stays hidden until FillDetailsPage1 confirms a file name.
                groupControlFileDetails.Visible = false;

                if (moReader != null)
                {
                    moReader = null;
                }

                // A new reader for each load; its Progress event feeds the page 2 bar.
                moReader = new ZallaFen.Oenorm.Oenorm_A2063_Reader();
                moReader.Progress += moReader_Progress;

                // OpenDocument takes no path; the chosen file comes back through
                // moReader.FileName.
                functionReturnValue = moReader.OpenDocument();

                // Lets the UI repaint before the details are filled and validation starts.
                Application.DoEvents();

                // This is called even when OpenDocument failed; FillDetailsPage1 itself skips work
                // while FileName is empty.
                FillDetailsPage1();
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
            return functionReturnValue;
        }
        #endregion

        #region start processes
        /// <summary>
        /// Start Importprocess to Ledger
        /// </summary>
        /// <returns>true=success</returns>
        private bool StartProcessBook()
        {
            // Walks dtOenormRecords in file order and keeps the current group and subgroup so that
            // each POS row lands under the LG and ULG rows before it. Rows with any other Kennung
            // are skipped.
            bool functionReturnValue = false;

            Cursor.Current = Cursors.WaitCursor;

            try
            {
                DataRow dr;

                ZenlaVik.Tables.Specification_Groups clsGroup = null;
                // Last group that was saved without error; used when a later LG row returned null.
                ZenlaVik.Tables.Specification_Groups clsGroupLast = null;
                // Null until the first ULG row; POS rows seen before that go to the fallback
                // subgroup built below.
                ZenlaVik.Tables.Specification_SubGroups clsSubGroup = null;

                progressBarControl3.EditValue = 0;
                // The bar maximum is the full record count, including the rows that get skipped.
                progressBarControl3.Properties.Maximum = dtOenormRecords.Rows.Count;

                for (int i = 0; i <= dtOenormRecords.Rows.Count - 1; i++)
                {
                    dr = dtOenormRecords.Rows[i];

                    switch (dr["Kennung"].ToString())
                    {
                        case "LG":
                            // AddSpecificationGroup returns mclsBooks.Groups itself, so clsGroup
                            // and clsGroupLast are the same object, positioned on the last group
                            // read or added.
                            clsGroup = AddSpecificationGroup(dr);
                            if (clsGroup != null)
                            {
                                clsGroupLast = clsGroup;
                            }
                            break;
                        case "ULG":
                            // If clsGroup is null, the call throws inside its own try, shows the
                            // error and yields null.
                            clsSubGroup = AddSpecificationSubGroup(dr, clsGroup);
                            break;
                        case "POS":
                            // Without a subgroup, the position goes to a catch-all subgroup "9999"
                            // ("Unbekannte Gruppe") of the current group, or of the last good
                            // group when the current one failed.
                            if (clsSubGroup == null)
                            {
                                if (clsGroup == null)
                                {
                                    clsGroup = clsGroupLast;
                                }
                                // The catch-all subgroup is created only once per group; later
                                // calls find it through Read.
                                if (!clsGroup.SubGroups.Read("9999"))
                                {
                                    clsGroup.SubGroups.Add();
                                    clsSubGroup = clsGroup.SubGroups;

                                    clsSubGroup.DescriptionLine1 = "Unbekannte Gruppe";
                                    clsSubGroup.SubGroupNumber = "9999";
                                    // PosNr is the group number, a space and "9999", for example
                                    // "02 9999".
                                    clsSubGroup.PosNr = DataHandler.CString(clsSubGroup.GroupNumber) + " " + DataHandler.CString(clsSubGroup.SubGroupNumber);

                                    clsSubGroup.Update();
                                }
                                // After Read or Add, SubGroups is positioned on the "9999" record.
                                clsSubGroup = clsGroup.SubGroups;

                            }
                            AddSpecificationPosition(dr, clsSubGroup);

                            break;

                        default:
                            break;
                    }
                    // Progress counts every record, whatever its Kennung.
                    miRecordsProcessed = i;
                    progressBarControl3.EditValue = i;
                    Application.DoEvents();
                }
                // Failures inside the Add methods are shown there and do not stop the loop; only
                // an exception in this loop itself makes the result false.
                functionReturnValue = true;
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
            // The cursor is reset on both the success path and the error path.
            Cursor.Current = Cursors.Default;
            return functionReturnValue;
        }
        /// <summary>
        /// Add Specification Group
        /// </summary>
        /// <param name="dr">Row from Import Table</param>
        /// <returns>Row</returns>
        private ZenlaVik.Tables.Specification_Groups AddSpecificationGroup(DataRow dr)
        {
            // Upserts a group by its Leistungsgruppe number; returns null after showing any
            // exception.
            try
            {
                string sPosNumber = dr["Position"].ToString();
                string sGroupNumber = dr["Leistungsgruppe"].ToString();

                if (mclsBooks.Groups.Read(sGroupNumber))
                {
                    mclsBooks.Groups.Edit();
                }
                else
                {
                    mclsBooks.Groups.Add();
                }


                // New groups always get the texts; existing ones only when pchk_OverwriteTexts is
                // checked.
                bool bOverWrite = false;
                if (mclsBooks.Groups.EditMode == TableHandler.enuEditModes.Add)
                {
                    bOverWrite = true;
                }
                else
                {
                    bOverWrite = pchk_OverwriteTexts.Checked;
                }

                if (bOverWrite == true)
                {
                    // Short texts are cut to the column length read from the table, so long
                    // headings never overflow the field.
                    mclsBooks.Groups.DescriptionLine1 = StringUtilities.Truncate(dr["Ueberschrift"].ToString(), mclsBooks.Groups.FieldMaxLength("DescriptionLine1"));
                    mclsBooks.Groups.DescriptionLine2 = StringUtilities.Truncate(dr["Kurztext"].ToString(),  mclsBooks.Groups.FieldMaxLength("DescriptionLine2"));
                    mclsBooks.Groups.Description = dr["Langtext"];
                    mclsBooks.Groups.Comment = dr["Vorbemerkung"];
                }
                // Number and PosNr are written even when the texts are kept.
                mclsBooks.Groups.GroupNumber = sGroupNumber;
                mclsBooks.Groups.PosNr = sPosNumber;

                mclsBooks.Groups.Update();

                return mclsBooks.Groups;
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
                return null;
            }
        }
        /// <summary>
        /// Add Specification Subgroup
        /// </summary>
        /// <param name="dr">Row from Import Table</param>
        /// <param name="clsGroup">Specification Group</param>
        /// <returns>Row</returns>
        private ZenlaVik.Tables.Specification_SubGroups AddSpecificationSubGroup(DataRow dr, ZenlaVik.Tables.Specification_Groups clsGroup)
        {
            // Upserts a subgroup under clsGroup, first looking it up by the file's Position and
            // then by the Unterleistungsgruppe number; only if both fail is a new one added.
            try
            {
                string sPosNumber = dr["Position"].ToString();
                string sSubGroupNumber = dr["Unterleistungsgruppe"].ToString();

                if ((clsGroup.SubGroups.Read2(sPosNumber)))
                {
                    clsGroup.SubGroups.Edit();
                }
                else if ((clsGroup.SubGroups.Read(sSubGroupNumber)))
                {
                    clsGroup.SubGroups.Edit();
                }
                else
                {
                    clsGroup.SubGroups.Add();
                }

                // The same overwrite rule as for groups: new records always take the texts,
                // existing ones only with pchk_OverwriteTexts.
                bool bOverWrite = false;
                if (clsGroup.SubGroups.EditMode == TableHandler.enuEditModes.Add)
                {
                    bOverWrite = true;
                }
                else
                {
                    bOverWrite = pchk_OverwriteTexts.Checked;
                }

                if (bOverWrite == true)
                {
                    clsGroup.SubGroups.DescriptionLine1 = StringUtilities.Truncate(dr["Ueberschrift"].ToString(), clsGroup.SubGroups.FieldMaxLength("DescriptionLine1"));
                    clsGroup.SubGroups.DescriptionLine2 = StringUtilities.Truncate(dr["Kurztext"].ToString(), clsGroup.SubGroups.FieldMaxLength("DescriptionLine2"));
                    // Unlike the group, the subgroup's long text goes through
                    // ReplaceAllSpecialChars before it is stored.
                    clsGroup.SubGroups.Description = Routines.ReplaceAllSpecialChars(dr["Langtext"].ToString());
                    clsGroup.SubGroups.Comment = dr["Vorbemerkung"];
                }
                clsGroup.SubGroups.SubGroupNumber = sSubGroupNumber;
                clsGroup.SubGroups.PosNr = sPosNumber;

                clsGroup.SubGroups.Update();

                return clsGroup.SubGroups;
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
                return null;
            }
        }
        /// <summary>
        /// Add Specificationg Position
        /// </summary>
        /// <param name="dr">Row from Import Table</param>
        /// <param name="clsSubGroup">Specifcation Subgroup</param>
        /// <returns>Row</returns>
        private ZenlaVik.Tables.Specification_Positions AddSpecificationPosition(DataRow dr, ZenlaVik.Tables.Specification_SubGroups clsSubGroup)
        {
            // Upserts a position under clsSubGroup, matching by Position first and by
            // Positionsnummer second, and fills texts, unit, quantity, prices and PosNr.
            try
            {
                string sPosNumber = dr["Position"].ToString();
                string sPositionNumber = dr["Positionsnummer"].ToString();

                if (clsSubGroup.Positions.Read2(sPosNumber))
                {
                    clsSubGroup.Positions.Edit();
                }
                else if (clsSubGroup.Positions.Read(sPositionNumber))
                {
                    clsSubGroup.Positions.Edit();
                }
                else
                {
                    clsSubGroup.Positions.Add();
                }

                bool bOverWrite = false;
                if (clsSubGroup.Positions.EditMode == TableHandler.enuEditModes.Add)
                {
                    bOverWrite = true;
                }
                else
                {
                    bOverWrite = pchk_OverwriteTexts.Checked;
                }

                if (bOverWrite == true)
                {
                    clsSubGroup.Positions.DescriptionLine1 = StringUtilities.Truncate(dr["Kurztext"].ToString(), clsSubGroup.Positions.FieldMaxLength("DescriptionLine1"));
                    // An empty short text is replaced by a single space, so DescriptionLine1 is
                    // never stored empty.
                    if (clsSubGroup.Positions.DescriptionLine1.ToString() == "")
                    {
                        clsSubGroup.Positions.DescriptionLine1 = " ";
                    }
                    clsSubGroup.Positions.Description = Routines.ReplaceAllSpecialChars(dr["Langtext"].ToString());
                    clsSubGroup.Positions.Comment = dr["Vorbemerkung"];
                }
                clsSubGroup.Positions.PositionNumber = dr["Positionsnummer"];
                clsSubGroup.Positions.Measure = StringUtilities.Truncate(dr["Einheit"].ToString(), clsSubGroup.Positions.FieldMaxLength("Measure"));
                clsSubGroup.Positions.Quantity = dr["Menge"];
                // A quantity of 0 becomes 1.
                if (DataHandler.CDouble(clsSubGroup.Positions.Quantity) == 0)
                {
                    clsSubGroup.Positions.Quantity = 1;
                }

                // Prices are taken only from rows whose table is named "LVPositionen"; rows from
                // any other table have all purchase prices set to 0.
                if (dr.Table.TableName == "LVPositionen")
                {

                    // Preisanteil2 maps to material and Preisanteil1 to salary.
                    clsSubGroup.Positions.MaterialPricePurchase = DataHandler.CDouble(dr["Preisanteil2"]);
                    clsSubGroup.Positions.SalaryPricePurchase = DataHandler.CDouble(dr["Preisanteil1"]);
                    clsSubGroup.Positions.PiecePricePurchase = DataHandler.CDouble(dr["PosPreis"]);
                    // With no position price, the purchase price is the sum of both parts; for
                    // example 0, 12.5 and 7.5 give 20.
                    if (DataHandler.CDouble(clsSubGroup.Positions.PiecePricePurchase) == 0)
                    {
                        clsSubGroup.Positions.PiecePricePurchase = DataHandler.CDouble(dr["Preisanteil1"]) + DataHandler.CDouble(dr["Preisanteil2"]);
                    }

                    // This flag was just written from pchk_UseSalesPrice in FinishClick.
                    if (mclsAppSettings.IniValues.OENORM_SetSalesPrice == true)
                    {
                        clsSubGroup.Positions.SurchargeMaterial = DataHandler.CDouble(ptxtSurchargeMaterial.Text);
                        // Each sales part is its purchase price raised by its own surcharge
                        // percentage through CalcSalesPrice.
                        clsSubGroup.Positions.MaterialPrice = CalcSalesPrice(DataHandler.CDouble(clsSubGroup.Positions.MaterialPricePurchase), DataHandler.CFloat(ptxtSurchargeMaterial.Text));
                        
                        clsSubGroup.Positions.SurchargeSalary = DataHandler.CDouble(ptxtSurchargeSalary.Text);
                        clsSubGroup.Positions.SalaryPrice = CalcSalesPrice(DataHandler.CDouble(clsSubGroup.Positions.SalaryPricePurchase), DataHandler.CFloat(ptxtSurchargeSalary.Text));
                        
                        // The sales piece price is the sum of the two sales parts.
                        clsSubGroup.Positions.PiecePriceSales = DataHandler.CDouble(clsSubGroup.Positions.MaterialPrice) + DataHandler.CDouble(clsSubGroup.Positions.SalaryPrice);
                    }
                }
                else
                {
                    clsSubGroup.Positions.MaterialPricePurchase = 0;
                    clsSubGroup.Positions.SalaryPricePurchase = 0;
                    clsSubGroup.Positions.PiecePricePurchase = 0;
                }

                // PosNr joins group, subgroup and position number with spaces, for example "02 01
                // 0010".
                clsSubGroup.Positions.PosNr = DataHandler.CString(clsSubGroup.Positions.GroupNumber) + " " + DataHandler.CString(clsSubGroup.Positions.SubGroupNumber) + " " + DataHandler.CString(clsSubGroup.Positions.PositionNumber);

                clsSubGroup.Positions.Update();

                return clsSubGroup.Positions;
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
                return null;
            }
        }
        /// <summary>
        /// Calculate Sales Price
        /// </summary>
        /// <param name="dblPurchasePrice">Purchase Price</param>
        /// <param name="fSurcharge">Surcharge</param>
        /// <returns>Sales Price</returns>
        private double CalcSalesPrice(double dblPurchasePrice, float fSurcharge)
        {
            // Delegates to Routines.CalcLinePrice, passing the fixed values 1 and (uint)1 for its
            // other two arguments.
            return Routines.CalcLinePrice((float)1, dblPurchasePrice, fSurcharge, (uint)1);
        }
        
        /// <summary>
        /// Start Importprocess to Document
        /// </summary>
        /// <returns>true=success</returns>
        private bool StartProcess()
        {
            // Builds one new mdtPos row per converted record in Line order. It remaps position
            // types, drops rows according to the options, optionally takes prices from a
            // specification book, and inserts the rows into mdtPos or the text control.
            bool functionReturnValue = false;

            try
            {
                progressBarControl3.EditValue = 0;
                // The maximum is the count before sorting; OrderBy yields the same rows in another
                // order.
                progressBarControl3.Properties.Maximum = dtZenlaVikRecords.Rows.Count;

                ZenlaVik.Tables.Specification_Positions clsPosition = null;

                bool bUsePrices = false;
                // Document prices are used only when book price matching does not apply, because
                // of the else-if further down.
                bool bUsePricesDocument = chkPricesDocument.Checked;

                // Book prices need all three: the box checked, a book selected and a successful
                // read of that book.
                if (chkUsePrices.Checked == true)
                {
                    if ((pcmbBooks.SelectedValue != null))
                    {
                        if (mclsBooks.Read(pcmbBooks.SelectedValue.ToString(), ZallaFen.ExHandler.enuExHandling.ShowMessage))
                        {
                            bUsePrices = true;
                            // One position reader for the chosen book, reused by Read2 for every
                            // row.
                            clsPosition = new ZenlaVik.Tables.Specification_Positions(mclsBooks.ID.ToString(), mclsAppSettings.Connection);
                            // The document is linked to the book whose prices it uses.
                            mclsDocs.IdSpecificationBook = mclsBooks.ID.ToString();
                        }
                    }
                }

                // Numbering continues after the existing rows; with 12 rows the first imported
                // line is 13.
                miLine = mdtPos.Rows.Count;
                bool bInsert = true;
                int iInserted = 0;

                string sPosTypeDetail = "";
                string sPosTypeDetailLast = "";
                // The records are sorted by Line so that rows are inserted in the converted order.
                dtZenlaVikRecords = ZallaFen.SDTableHelper.OrderBy(dtZenlaVikRecords, "Line");

                // The text control is hidden during the insert loop and shown again after it.
                if (mTextControl != null)
                {
                    mTextControl.Visible = false;
                }


                for (int i = 0; i <= dtZenlaVikRecords.Rows.Count - 1; i++)
                {
                    sPosTypeDetail = dtZenlaVikRecords.Rows[i]["PosType"].ToString();
                    // A and L become R when the specification position type is chosen.
                    if (sPosTypeDetail == "A" || sPosTypeDetail == "L")
                    {
                        if (pchkUseSpecificationsPos.Checked)
                        {
                            sPosTypeDetail = "R";
                        }
                    }
                    // For any document type other than 10, L becomes A; for example, with the
                    // specification option off and doc type 5, an L row becomes A.
                    if (mclsDocs.miIdDocType != 10)
                    {
                        if (sPosTypeDetail == "L")
                        {
                            sPosTypeDetail = "A";
                        }
                    }
                    bInsert = true;
                    // Without grouping, T and H rows are skipped entirely and get no line number.
                    if (chkUseGroups.Checked == false)
                    {
                        if ((sPosTypeDetail == "T" || sPosTypeDetail == "H"))
                        {
                            bInsert = false;
                        }
                    }
                    if (bInsert == true)
                    {
                        DataRow dr = mdtPos.NewRow();

                        //Pre default Columns
                        for (int iColumn = 0; iColumn <= dr.Table.Columns.Count - 1; iColumn++)
                        {
                            dr[iColumn] = dr.Table.Columns[iColumn].DefaultValue;
                        }
                        dr["Pieces"] = 1;
                        dr["Quantity"] = 1;
                        dr["PriceUnit"] = 1;
                        // The VAT id is the document's first VAT id when it has any, otherwise the
                        // ini default.
                        if (mclsDocs.VATCount.CInt() > 0)
                        {
                            dr["IdVAT"] = ((int[])mclsDocs.IdVATs)[0];
                        }
                        else
                        {
                            dr["IdVAT"] = mclsAppSettings.IniValues.DocsDefaultVAT;
                        }
                        // For doc types 5 and 3 the salary rate is prefilled, and the sales salary
                        // is rate times MultiSalary; for example 50 times 1.2 gives 60.
                        if (miIdDocType == 5 || miIdDocType == 3)
                        {
                            dr["SalaryPerHour"] = mclsAppSettings.IniValues.SalaryCostingPerHour;
                            dr["SalesPriceSalary"] = mclsAppSettings.IniValues.SalaryCostingPerHour * mclsAppSettings.IniValues.MultiSalary;
                        }

                        //Insert standard values
                        miLine = miLine + 1;
                        dr["Line"] = miLine;
                        // T, H and S rows carry no article id. Other rows get "999999", which R
                        // rows replace with their PosNr below; the book price lookup only runs for
                        // rows with a non-empty id.
                        if (sPosTypeDetail == "T" || sPosTypeDetail == "H" || sPosTypeDetail == "S")
                        {
                            dr["IdArticle"] = "";
                        }
                        else
                        {
                            dr["IdArticle"] = "999999";
                        }
                        dr["DescriptionLine1"] = dtZenlaVikRecords.Rows[i]["DescriptionLine1"];
                        dr["DescriptionLine2"] = dtZenlaVikRecords.Rows[i]["DescriptionLine2"];
                        // The long text is copied only when chkDescriptionDetails is checked.
                        if (chkDescriptionDetails.Checked)
                        {
                            dr["DescriptionDetails"] = dtZenlaVikRecords.Rows[i]["DescriptionDetails"];
                        }

                        dr["PosType"] = sPosTypeDetail;
                        if (sPosTypeDetail == "S")
                        {
                            // With grouping sums, S rows are indented by one level.
                            if (pchkGroupingSum.Checked)
                            {
                                dr["Indent"] = 1;
                            }
                        }

                        dr["Measure"] = dtZenlaVikRecords.Rows[i]["Measure"];
                        dr["PosNr"] = dtZenlaVikRecords.Rows[i]["PosNr"];
                        dr["SpecificationGuid"] = dtZenlaVikRecords.Rows[i]["SpecificationGuid"];

                        dr["SurchargePercent"] = mclsDocs.CalcSurchargePercent;
                        dr["CalcNetPlusSurcharge"] = mclsDocs.CalcNetPlusSurcharge;

                        if (sPosTypeDetail == "R")
                        {
                            dr["IdArticle"] = dr["PosNr"];
                        }
                        // Quantity is taken from the record only for R, A and L rows; all others
                        // keep 1.
                        if (sPosTypeDetail == "R" || sPosTypeDetail == "A" || sPosTypeDetail == "L")
                        {
                            dr["Quantity"] = dtZenlaVikRecords.Rows[i]["Quantity"];
                        }

                        if (bUsePrices == true)
                        {
                            if (dr["IdArticle"].ToString() != "")
                            {
                                // The book position is looked up by the row's PosNr within the
                                // chosen book.
                                if (clsPosition.Read2(mclsBooks.ID.ToString(), dr["PosNr"].ToString()))
                                {
                                    dr["IdSpecificationBook"] = mclsBooks.ID.ToString();
                                    // Purchase and sales misc prices are each the salary part plus
                                    // the material part of the book position.
                                    dr["PurchasePriceMisc"] = DataHandler.CDouble(clsPosition.SalaryPricePurchase) + DataHandler.CDouble(clsPosition.MaterialPricePurchase);
                                    dr["SalesPriceMisc"] = DataHandler.CDouble(clsPosition.SalaryPrice) + DataHandler.CDouble(clsPosition.MaterialPrice);
                                    dr["Minutes"] = clsPosition.Minutes;

                                    DataTable dtDetails = clsPosition.Details.Query();
                                    if (dtDetails != null)
                                    {
                                        // The salary rate is the sum of SalaryCalculated over the
                                        // book position's detail rows.
                                        dr["SalaryPerHour"] = DataHandler.CDouble(dtDetails.Compute("sum(SalaryCalculated)", ""));
                                    }

                                    // The ini flag chooses between CalcPiecePrice and
                                    // CalcPiecePriceP; both get quantity 1, the misc prices, the
                                    // surcharge and the document's net and rebate settings.
                                    if (mclsAppSettings.IniValues.DocsUseOldCalculationType)
                                    {
                                       dr["PiecePrice"] = Routines.CalcPiecePrice((float)(1), DataHandler.CDouble(dr["PurchasePriceMisc"]), DataHandler.CDouble(dr["PurchasePriceMisc"]), DataHandler.CDouble(dr["SalesPriceMisc"]),(uint)(1),                       DataHandler.CDouble(dr["SurchargePercent"]), 0, 0, 0, (Single)0, (Single)0, mclsDocs.CalcNetPlusSurcharge.CInt(), DataHandler.CBoolean(mclsDocs.DocsShowRebatInPiecePrice));
                                    }
                                    else
                                    {
                                        dr["PiecePrice"] = Routines.CalcPiecePriceP((float)(1), DataHandler.CDouble(dr["PurchasePriceMisc"]), DataHandler.CDouble(dr["PurchasePriceMisc"]), DataHandler.CDouble(dr["SalesPriceMisc"]), (uint)(1), DataHandler.CDouble(dr["SurchargePercent"]),  0, 0, 0, (float)0, (float)0, mclsDocs.CalcNetPlusSurcharge.CInt(), DataHandler.CBoolean(mclsDocs.DocsShowRebatInPiecePrice));
                                    }


                                    // A sales price of 0 drops the row only when
                                    // pchkUseOnlyPricedPos is checked.
                                    if (DataHandler.CDouble(dr["SalesPriceMisc"]) == 0)
                                    {
                                        if (pchkUseOnlyPricedPos.Checked)
                                        {
                                            bInsert = false;
                                        }
                                    }
                                    if (bInsert == true)
                                    {
                                        if (sPosTypeDetail == "R")
                                        {

                                            // A row keeps an existing SpecificationGuid; otherwise
                                            // it gets a new one. The copied detail lines are tied
                                            // to that guid.
                                            string sGuid = System.Guid.NewGuid().ToString();
                                            if (dr["SpecificationGuid"].ToString() == "")
                                            {
                                                dr["SpecificationGuid"] = sGuid;
                                            }
                                            else
                                            {
                                                sGuid = dr["SpecificationGuid"].ToString();
                                            }

                                            if (mclsDocsSpecs == null)
                                            {
                                                mclsDocsSpecs = new ZenlaVik.Tables.DocsMerchandise_Details_Specifications(mclsAppSettings.Connection);
                                            }

                                            // Each book detail row is copied with Line numbered
                                            // from 1 to n in its original order.
                                            for (int t = 0; t <= dtDetails.Rows.Count - 1; t++)
                                            {
                                                mclsDocsSpecs.Add(sGuid, dtDetails.Rows[t]);
                                                mclsDocsSpecs.SpecificationGuid = sGuid;
                                                mclsDocsSpecs.Line = t + 1;
                                                mclsDocsSpecs.Update();
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    // A row with no matching book position counts as unpriced and
                                    // is dropped under pchkUseOnlyPricedPos.
                                    if (pchkUseOnlyPricedPos.Checked)
                                    {
                                        bInsert = false;
                                    }
                                }

                            }
                        }
                        else if (bUsePricesDocument == true)
                        {
                            if (bInsert==true)
                            {
                                if (sPosTypeDetail == "R")
                                {
                                    // With document prices, an R row's misc sales price is salary
                                    // plus article; for example 30 and 70 give 100. Its piece
                                    // price is then computed with CalcPiecePriceP.
                                    dr["SalesPriceSalary"] = dtZenlaVikRecords.Rows[i]["SalesPriceSalary"];
                                    dr["SalesPriceArticle"] = dtZenlaVikRecords.Rows[i]["SalesPriceArticle"];
                                    dr["SalesPriceMisc"] = DataHandler.CDouble(dr["SalesPriceSalary"]) + DataHandler.CDouble(dr["SalesPriceArticle"]);
                                    dr["PiecePrice"] = Routines.CalcPiecePriceP((float)(1), DataHandler.CDouble(dr["PurchasePriceMisc"]), DataHandler.CDouble(dr["PurchasePriceMisc"]), DataHandler.CDouble(dr["SalesPriceMisc"]), (uint)(1), DataHandler.CDouble(dr["SurchargePercent"]), 0, 0, 0, (float)0, (float)0, mclsDocs.CalcNetPlusSurcharge.CInt(), DataHandler.CBoolean(mclsDocs.DocsShowRebatInPiecePrice));
                                }
                            }
                        }

                        // A second S row right after an inserted S row is dropped.
                        // sPosTypeDetailLast changes only on insert, so the check compares against
                        // the last row actually inserted.
                        if (sPosTypeDetailLast == "S" && sPosTypeDetail == "S")
                        {
                            bInsert = false;
                        }


                        if (bInsert==true)
                        {
                            if (mTextControl == null)
                            {
                                if (miInsertAt == -1)
                                {
                                    // With miInsertAt at -1 the row is appended to mdtPos.
                                    mdtPos.Rows.Add(dr);
                                }
                                else
                                {
                                    // Rows go in at miInsertAt plus the number of rows already
                                    // inserted, which keeps the imported block in source order
                                    // starting at miInsertAt.
                                    mdtPos.Rows.InsertAt(dr, miInsertAt + iInserted);
                                }
                            }
                            else
                            {
                                // For the text control every column value is passed by name as
                                // parameters.
                                ParamString clsParams =new ParamString("");
                                foreach (DataColumn column in dr.Table.Columns)
                                {
                                    clsParams.SetValue(column.ColumnName, dr[column.ColumnName]);
                                }
                                if (miInsertAt == -1)
                                {
                                    // Without an insert index the row goes in at DetailRowsCount()
                                    // minus 1.
                                    mTextControl.DetailRowInsert((int)mTextControl.DetailRowsCount()-1,AppRoutines.CParamString2TxParamString(clsParams), ZallaFen.Controls.IO.SDTextControl.enuExHandling.ShowMessage);
                                }
                                else
                                {
                                    mTextControl.DetailRowInsert((int)miInsertAt + iInserted, AppRoutines.CParamString2TxParamString(clsParams), ZallaFen.Controls.IO.SDTextControl.enuExHandling.ShowMessage);
                                }
                            }

                            sPosTypeDetailLast = sPosTypeDetail;
                            // iInserted counts inserted rows; it is the offset from miInsertAt for
                            // the next row.
                            iInserted++;
                        }
                       
                        miRecordsProcessed = i;
                    }
                    // Progress counts every record, including the ones skipped.
                    progressBarControl3.EditValue = i;
                    Application.DoEvents();
                }

                if (mTextControl != null)
                {
                    mTextControl.Visible = true;
                }
                // The result is true only when the whole loop finished; an exception shows the
                // error and returns false.
                functionReturnValue = true;
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
            return functionReturnValue;
        }
        #endregion

        #region prepare for import

        /// <summary>
        /// Converts dtOenormRecords into dtZenlaVikRecords and returns false after showing any
        /// exception.
        /// </summary>
        private bool PrepareZenlaVikTable()
        {
            bool functionReturnValue = false;
            try
            {
                if (moConversions != null)
                {
                    moConversions = null;
                }

                // Set while converting so that FormClosing refuses to close; it is cleared on both
                // the success and the error path.
                mbIsRunning = true;

                //Import Datei bearbeiten
                moConversions = new ZallaFen.Oenorm.Conversions();
                moConversions.Progress += moConversions_Progress;

                progressBarControl2.Properties.Minimum = 0;
                // The maximum matches the record count the conversion reports progress against,
                // with overshoot capped in moConversions_Progress.
                progressBarControl2.Properties.Maximum = dtOenormRecords.Rows.Count;

                // The extension is compared in lower case: "onlv" selects the ONLV conversion, and
                // every other extension the ONLB one. The empty table built in LoadPositions is
                // passed in and replaced by the result, and chkBuildSums decides whether sum rows
                // are built.
                if (msExtension.ToLower() == "onlv")
                {
                    dtZenlaVikRecords = moConversions.ConvertONLVToZenlaVikTable(dtOenormRecords, dtZenlaVikRecords, 0, miIdDocType, mclsAppSettings.IdCompany, chkBuildSums.Checked);
                }
                else
                {
                    dtZenlaVikRecords = moConversions.ConvertONLBToZenlaVikTable(dtOenormRecords, dtZenlaVikRecords, 0, miIdDocType, mclsAppSettings.IdCompany, chkBuildSums.Checked);
                }

                mbIsRunning = false;

                functionReturnValue = true;

            }
            catch (Exception ex)
            {
                mbIsRunning = false;
                mclsAppSettings.ExHandler.ShowException(ex);
            }
            return functionReturnValue;
        }
        #endregion

        #region export option
        /// <summary>
        /// Export Results to Filesystem
        /// </summary>
        /// <returns>true=success</returns>
        private bool ExportPositions()
        {
            // Writes the grid's current view to a file in the format given by the chosen
            // extension; it needs dtOenormRecords loaded first.
            bool functionReturnValue = false;

            try
            {
                if (dtOenormRecords != null)
                {
                    SaveFileDialog sDlg = new SaveFileDialog();
                    sDlg.Title = "Önorm Export";
                    sDlg.Filter = "CSV Datei (*.csv)|*.csv|Excel Datei (97-2003)|*.xls|Excel Datei (2007)|*.xlsx|PDF Dokument (*.pdf)|*.pdf|HTML Datei|*.html|Textdatei (*.txt)|*.txt";
                    sDlg.AddExtension = true;
                    sDlg.FileName = "Önorm A2063 Export";

                    // If the dialog is cancelled nothing is written, but the result is still true.
                    if (sDlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        // Text export uses the ini separator and quotes any string that contains
                        // it.
                        if (ZallaFen.Routines.FileExtension(sDlg.FileName) == "txt")
                        {
                            TextExportOptions txtOptions = new TextExportOptions();
                            txtOptions.Separator = mclsAppSettings.IniValues.ExportGridSeperator;
                            txtOptions.QuoteStringsWithSeparators = true;
                            advBandedGridView1.ExportToText(sDlg.FileName, txtOptions);
                        }
                        else if (ZallaFen.Routines.FileExtension(sDlg.FileName) == "pdf")
                        {
                            // PDF and Office formats are written only after the matching demo
                            // licence check passes.
                            if (mclsAppSettings.DemoLicenceHandler("PDFExport"))
                            {
                                advBandedGridView1.ExportToPdf(sDlg.FileName);
                            }
                        }
                        else if (ZallaFen.Routines.FileExtension(sDlg.FileName) == "xls")
                        {
                            if (mclsAppSettings.DemoLicenceHandler("ExportMSOffice"))
                            {
                                XlsExportOptions xlsOptions = new XlsExportOptions();
                                xlsOptions.Suppress256ColumnsWarning = true;
                                xlsOptions.Suppress65536RowsWarning = true;
                                xlsOptions.ShowGridLines = false;
                                xlsOptions.TextExportMode = TextExportMode.Text;
                                xlsOptions.SheetName = "A2063 Export";
                                advBandedGridView1.ExportToXls(sDlg.FileName, xlsOptions);
                            }
                        }
                        else if (ZallaFen.Routines.FileExtension(sDlg.FileName) == "xlsx")
                        {
                            if (mclsAppSettings.DemoLicenceHandler("ExportMSOffice"))
                            {
                                XlsxExportOptions xlsXOptions = new XlsxExportOptions();
                                xlsXOptions.TextExportMode = TextExportMode.Text;
                                xlsXOptions.SheetName = "A2063 Export";
                                xlsXOptions.ShowGridLines = false;
                                advBandedGridView1.ExportToXlsx(sDlg.FileName, xlsXOptions);
                            }
                        }
                        else if (ZallaFen.Routines.FileExtension(sDlg.FileName) == "html")
                        {
                            DevExpress.XtraPrinting.HtmlExportOptions hmlOptions = new DevExpress.XtraPrinting.HtmlExportOptions();
                            hmlOptions.ExportMode = HtmlExportMode.SingleFile;
                            hmlOptions.Title = "A2063 Export";
                            advBandedGridView1.ExportToHtml(sDlg.FileName, hmlOptions);
                        }
                        else if (ZallaFen.Routines.FileExtension(sDlg.FileName) == "csv")
                        {
                            // CSV goes through FilterDataSource of the grid, not the view's own
                            // exporter.
                            Routines.ExportToCSV(sDlg.FileName, SDGridHelper.FilterDataSource(advBandedGridView1.GridControl));
                        }

                    }
                    // An extension matching none of the branches writes nothing and still returns
                    // true.
                    functionReturnValue = true;
                }
                else
                {
                    mclsAppSettings.DisplayMessage("Positionen müssen zuerst geladen werden!");
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
            return functionReturnValue;
        }
        #endregion

        #region views

        /// <summary>
        /// Makes every grid column read-only and non-editable and expands the focused row when it
        /// is a group row.
        /// </summary>
        private void SetupGrid()
        {
            // The columns may not be allowed to edit by accident !
            advBandedGridView1.BeginUpdate();
            for (int i = 0; i <= advBandedGridView1.Columns.Count - 1; i++)
            {
                advBandedGridView1.Columns[i].OptionsColumn.ReadOnly = true;
                advBandedGridView1.Columns[i].OptionsColumn.AllowEdit = false;
            }

            // Expand the focused group row
            if (advBandedGridView1.IsGroupRow(advBandedGridView1.FocusedRowHandle))
            {
                advBandedGridView1.SetRowExpanded(advBandedGridView1.FocusedRowHandle, true);
            }

            advBandedGridView1.EndUpdate();
        }

        #endregion

        #region Loading Files
        /// <summary>
        /// Load Positions from Xml File
        /// </summary>
        /// <returns>true=success</returns>
        private bool LoadPositions()
        {
            // Loads all records from the reader, builds the empty target table for document mode,
            // and binds the POS rows to the grid grouped by the group columns. It returns false
            // while no reader exists.
            bool functionReturnValue = false;
            try
            {
                if (moReader != null)
                {
                    // Marks a running step so that FormClosing refuses to close while records
                    // load.
                    mbIsRunning = true;

                   
                    // The bar maximum is the file's line count, which moReader_Progress caps
                    // against.
                    progressBarControl1.Properties.Maximum = moReader.AnzahlZeilen;
                    progressBarControl1.Properties.Minimum = 0;

                    if (mbIsDocumentImport)
                    {
                       // In document mode the target table takes mdtPos's schema plus an LBPos
                       // string column and starts empty.
                       dtZenlaVikRecords = mdtPos.Clone();
                       DataColumn dcLBPos = new DataColumn("LBPos", System.Type.GetType("System.String"));
                       dtZenlaVikRecords.Columns.Add(dcLBPos);
                    }
                   
                    dtOenormRecords = moReader.Records();

                    // The grid shows only records whose Kennung is POS.
                    dtFilteredRecords = ZallaFen.SDTableHelper.Select(dtOenormRecords, "Kennung='POS'");

                    gridBand1.Caption = moReader.Vorhaben;

                    grdRecords.BeginUpdate();
                    // The updates are batched so the columns are built and grouped in one pass.
                    advBandedGridView1.BeginUpdate();

                    grdRecords.DataSource = dtFilteredRecords;
                    // Columns are generated from the data; the grouping below relies on the record
                    // columns Hauptgruppe, Obergruppe, Leistungsgruppe and Unterleistungsgruppe.
                    advBandedGridView1.PopulateColumns();

                    // Main and upper groups group the grid only when the file has them; otherwise
                    // their columns are hidden.
                    if (moReader.HatHauptgruppen == true)
                    {
                        advBandedGridView1.Columns["Hauptgruppe"].GroupIndex = 1;
                    }
                    else
                    {
                        advBandedGridView1.Columns["Hauptgruppe"].Visible = false;
                    }
                    if (moReader.HatObergruppen == true)
                    {
                        advBandedGridView1.Columns["Obergruppe"].GroupIndex = 2;
                    }
                    else
                    {
                        advBandedGridView1.Columns["Obergruppe"].Visible = false;
                    }

                    // Service group and sub-group always group the grid, at levels 3 and 4.
                    advBandedGridView1.Columns["Leistungsgruppe"].GroupIndex = 3;
                    advBandedGridView1.Columns["Unterleistungsgruppe"].GroupIndex = 4;

                    advBandedGridView1.EndUpdate();
                    grdRecords.EndUpdate();

                    SetupGrid();

                    SDGridHelper.SetFont(grdRecords, ZallaFen.GlobalSettings.WinFormsDefaultFontName, -1f);
                    // The bar is shown full at the end, whatever the last progress value was.
                    progressBarControl1.EditValue = moReader.AnzahlZeilen;
                    mbIsRunning = false;
                    functionReturnValue = true;
                }
            }
            catch (Exception ex)
            {
                mbIsRunning = false;
                mclsAppSettings.ExHandler.ShowException(ex);
            }

            return functionReturnValue;
        }
        /// <summary>
        /// Fill Details to Page 1
        /// </summary>
        private void FillDetailsPage1()
        {
            // Fills the page 1 details from the reader and validates the file against its XSD.
            // Next is enabled only when validation returns an empty message.
            try
            {
                if ((moReader != null)){
                    // An empty file name means nothing was loaded, so the page is left as it is.
                    if (moReader.FileName != "")
                    {

                        //add marqueebar
                        marqueeProgressBarControl1.Visible = true;
                        // The marquee runs during the fill and the validation and is stopped at
                        // the end.
                        marqueeProgressBarControl1.Properties.Stopped = false;
                        Application.DoEvents();
                        lblValidation.Visible = false;
                        groupControlFileDetails.Visible = true;
                        txtAnzahlZeilen.Text = moReader.AnzahlZeilen.ToString();
                        txtAttributes.Text = moReader.AnzahlXmlAttribute.ToString();
                        txtElements.Text = moReader.AnzahlXmlElemente.ToString();
                        txtErstelltam.Text = moReader.ErstelltAm.ToShortDateString();
                        txtProgramSystem.Text = moReader.ProgrammSystem;
                        txtFirma.Text = moReader.Firma;
                        txtHauptgruppen.Text = moReader.Hauptgruppen.Count.ToString();
                        txtLeistungsgruppen.Text = moReader.Leistungsgruppen.Count.ToString();
                        txtObergruppen.Text = moReader.Obergruppen.Count.ToString();
                        txtOrginalfile.Text = moReader.Orginalname;
                        txtProjekt.Text = moReader.Projektname;
                        txtVorhaben.Text = moReader.Vorhaben;
                        Application.DoEvents();

                        //Validate File against Scheme
                        msExtension = ZallaFen.Routines.FileExtension((moReader.FileName));
                        // The schema path is AppPath\Layout\ followed by the extension and ".xsd";
                        // for example, a ".onlv" file is checked against Layout\onlv.xsd.
                        string sXSDFile = ZallaFen.Routines.AddSlashToPath(AppSettings.AppPath, true) + "Layout\\" + msExtension + ".xsd";
                        moReader.ValidateFileAgainstSchema((moReader.FileName), (sXSDFile));
                        // Waits until the reader reports completion, pumping messages so that the
                        // form keeps painting.
                        while (!(moReader.ValidationCompleted))
                        {
                            System.Windows.Forms.Application.DoEvents();
                        }
                        string sValidationMessage = moReader.ValidationMessage;
                        // An empty validation message means the file passed.
                        if (sValidationMessage == "")
                        {
                            wizardPage1.AllowNext = true;
                            lblValidation.Text = "OK";
                            lblValidation.ForeColor = System.Drawing.Color.Green;
                        }
                        else
                        {
                            lblValidation.Text = "FEHLGESCHLAGEN";
                            lblValidation.ForeColor = System.Drawing.Color.Red;
                            mclsAppSettings.DisplayMessage(sValidationMessage);
                            // A failed validation shows the message and keeps the user on page 1.
                            wizardPage1.AllowNext = false;
                        }

                        lblValidation.Visible = true;

                        //Remove marqueebar
                        marqueeProgressBarControl1.Properties.Stopped = true;
                        marqueeProgressBarControl1.Visible = false;

                    }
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
