/*
 * Dialog form that edits the service data of a merchandise document passed in as a DocsMerchandise
 * record, along with its linked external files and its additional addresses. The constructor
 * stores the shared AppSettings, builds the designer controls and opens address, account and
 * object tables on the same connection. External files come from a file dialog or a scanner and
 * are stored under the composite key IdDoc|IdDocType|IdCompany. FillGrid reloads the attachment
 * grid by that same key after each change. A document whose IdDoc is still "0" is first saved
 * through RecordUpdate here and on the owning frmMain before anything is linked.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using SDImages;
using SDScanner;
using ZallaFen;
using ZallaFen.Controls;
using ZallaFen.Controls.IO;
using ZallaFen.DBConnection;
using ZenlaVik.Tables;

namespace ZenlaVik
{
    /// <summary>
    /// Zusammenfassung für frmDocsMerchandise.
    /// </summary>
    public partial class frmDocsMerchandise_Service : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Shared settings object from the caller; it supplies the connection, exception handler,
        /// ini values, image list and DMS flag used throughout the form.
        /// </summary>
        AppSettings mclsAppSettings;
        /// <summary>
        /// Document record handed in by the caller, not created here; its IdDoc, IdDocType,
        /// IdCompany, Tablename and ParamString decide which attachments and addresses the grids
        /// show.
        /// </summary>
        Tables.DocsMerchandise mclsDocs;
        Tables.Adress mclsAdress;
        Tables.Accounts mclsAccounts;
        /// <summary>
        /// Objects table opened for the document's company; AddNewObject adds and saves rows
        /// through it.
        /// </summary>
        Tables.Objects mclsObject;

        /// <summary>
        /// Public flags that start false; code outside the form can read or set them.
        /// </summary>
        public bool mbOkClicked = false, mbRecalcVat = false;

        /// <summary>
        /// Only mbIsFormLoaded is initialised explicitly; the other two fields start false by C#
        /// default.
        /// </summary>
        bool mbReRead, mbReReadDeliveryAdress, mbIsFormLoaded = false;
        /// <summary>
        /// Owning main form. When it is null, an unsaved document cannot be linked, because the
        /// second save step in LinkExternalFiles and LinkFromScanner is then skipped.
        /// </summary>
        public frmDocsMerchandise frmMain;

        /// <summary>
        /// Public tab index; it defaults to the first tab, 0.
        /// </summary>
        public int iSelectedTab = 0;

        /// <summary>
        /// Index of the first selected row in the external documents grid. Any exception, including
        /// indexing an empty selection result, is turned into -1, which callers treat as "no row".
        /// </summary>
        private int CurrentRowExternal
        {
            get
            {
                try { return ZallaFen.SDGridHelper.SelectedRowIndex(grdExternalDocuments)[0]; } catch { return -1; }
            }
            set
            {
                ZallaFen.SDGridHelper.SetSelectedRowIndex(grdExternalDocuments, value);
            }
        }

        /// <summary>
        /// Same pattern as CurrentRowExternal for the additional addresses grid: the first selected
        /// index, or -1 when the lookup throws.
        /// </summary>
        private int CurrentRowAdditionalAdress
        {
            get
            {
                try { return ZallaFen.SDGridHelper.SelectedRowIndex(grdAdditionalAdresses)[0]; } catch { return -1; }
            }
            set
            {
                ZallaFen.SDGridHelper.SetSelectedRowIndex(grdAdditionalAdresses, value);
            }
        }

		/// <summary>
		/// SetFormValues runs before InitializeComponent and SetupForm after it, so SetupForm sees
		/// the controls the designer code has created.
		/// </summary>
		public frmDocsMerchandise_Service(AppSettings clsX, Tables.DocsMerchandise clsDocs)
		{
			mclsAppSettings = clsX;
			mclsAppSettings.SetFormValues(this);
			//
			//
			InitializeComponent();
			//
			mclsAppSettings.SetupForm(this);
            this.pcbiAccount.SizeCombo = 80;
			//
            mclsDocs = clsDocs;
			// All three helper tables share the caller's connection instead of opening their own.
			mclsAdress = new Adress(mclsAppSettings.Connection);
			mclsAccounts = new Accounts(mclsAppSettings.Connection);
            // The object table is scoped to the document's company, converted with CInt, so
            // IdCompany must be set before the form is built.
            mclsObject = new Objects(mclsAppSettings.Connection, DataHandler.CInt(mclsDocs.IdCompany), 70);
        }

        /// <summary>
        /// Replaces the default XtraForm border painter with the library painter, using the global
        /// default WinForms font name.
        /// </summary>
        protected override DevExpress.Skins.XtraForm.FormPainter CreateFormBorderPainter() { return new ZallaFen.XtraFormPainter(this, LookAndFeel, ZallaFen.GlobalSettings.WinFormsDefaultFontName); }

        /// <summary>
        /// Creates an object for the address typed in ptxtIdAdress. If that address cannot be read,
        /// it returns without a message.
        /// </summary>
        private void AddNewObject()
        {
            if (!mclsAdress.Read(ptxtIdAdress.Text))
                return;

            // The new row gets its address id and default name from the ini values and is saved
            // with Update before the details dialog opens in default-add mode, so the dialog works
            // on a stored record.
            mclsObject.Add();
            mclsObject.IdAdress = mclsAdress.ID;
            mclsObject.ObjectName = mclsAppSettings.IniValues.ObjectsDefaultName;
            mclsObject.Update();

            frmObjectsDetails frmDetail = new frmObjectsDetails(mclsAppSettings, mclsObject) { mbDefaultAdd = true };
            frmDetail.ShowDialog();
            // Forms shown with ShowDialog are not disposed when they close, so the dialog is
            // disposed here explicitly.
            frmDetail.Dispose();
        }

        /// <summary>
        /// Adds DMS entries to the external grid's existing context menu when the DMS module is
        /// installed: two items at positions 0 and 1 and a separator at 2, so they sit above the
        /// designer items. Each call inserts them again and hooks Opening again, so it should run
        /// once per form.
        /// </summary>
        private void CorrectContextMenue()
        {
            try
            {
                ContextMenuStrip cm = grdExternalDocuments.ContextMenuStrip;

                if (mclsAppSettings.IsDMSModulInstalled)
                {
                    // The Opening handler is hooked only in DMS mode; without DMS the menu keeps
                    // only its designer items.
                    cm.Opening += new System.ComponentModel.CancelEventHandler(strip_Opening);
                    ToolStripMenuItem t = new ToolStripMenuItem();
                    t.Name = "mnu_ShowAttachment_Details";
                    t.Text = "DMS - Dateianhang";
                    t.Font = cm.Font;
                    t.Image = ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, 128);
                    t.Click += new System.EventHandler(mnu_ShowAttachment_Details_Click);
                    cm.Items.Insert(0, t);

                    t = new ToolStripMenuItem();
                    t.Name = "mnu_FreeAttachment";
                    t.Text = "Datei freigeben";
                    t.Font = cm.Font;
                    t.Image = ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, 36);
                    t.Click += new System.EventHandler(mnu_FreeAttachment_Click);
                    cm.Items.Insert(1, t);


                    ToolStripSeparator tst = new ToolStripSeparator();
                    tst.Name = "Seperator2";
                    cm.Items.Insert(2, tst);
                }

            }
            catch (Exception ex)
            {
                // An exception is shown to the user; any items already inserted stay in the menu.
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        #region Externe Dokumente
        /// <summary>
        /// Opens the DMS details dialog for the attachment in the focused row. The grid is reloaded
        /// only when that dialog reports OK.
        /// </summary>
        private void DisplayExternalFileDetails()
        {
            try
            {

                // -1 comes from CurrentRowExternal when no row is selected; then nothing happens.
                if (CurrentRowExternal != -1)
                {
                    FileAttachments clsFile = new FileAttachments(this.mclsAppSettings.Connection);
                    // IdAuto from the focused row is the key used to read the attachment; reading
                    // it with NoMessage suppresses the library's own error message.
                    string sIdAutox = GridViewExternal.GetFocusedRowCellValue("IdAuto").ToString();
                    clsFile.Read(sIdAutox, ZallaFen.ExHandler.enuExHandling.NoMessage);
                    bool bPaid = false;
                    // The using block disposes the details dialog, and its OK flag is copied out
                    // before that.
                    using (FENTEVO.frmFileAttachments_Details frmFADetails = new FENTEVO.frmFileAttachments_Details(AppRoutines.GetDMSSettings(mclsAppSettings), clsFile))
                    {
                        frmFADetails.ShowDialog();
                        bPaid = frmFADetails.mbOkClicked;
                    }
                    if (bPaid)
                    {
                        FillGrid(mclsDocs.ParamString);
                    }
                }


            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Builds the next recurrence text from the document's RecurrenceInfo, its
        /// CompletelyProcessed flag and LastRecurrenceDate, converted with CString and CBoolean,
        /// and writes it to memSeriesInfo.
        /// </summary>
        private void DisplayRecurrenceInfo()
        {
            try
            {
                memSeriesInfo.Text = AppRoutines.GetNextRecurrenceDate(DataHandler.CString(mclsDocs.FieldValGet("RecurrenceInfo")), ZallaFen.DataHandler.CBoolean(mclsDocs.CompletelyProcessed), DataHandler.CString(mclsDocs.FieldValGet("LastRecurrenceDate")));
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Fills the plain-text payment terms and both due dates. The discount amount passed in is
        /// computed from the net sum, rounded to the default decimal places, and the discount
        /// percentage.
        /// </summary>
        private void DisplayTermsofPayment()
        {
            try
            {
                // The text uses mclsDocs.DocDate, but the due dates below are based on the
                // ptxtDocDate control, so the two can differ while the date is being edited.
                txtTermsofPaymentClearText.Text = ZenlaVik.Tables.Constants.ReplaceVarsPayment(pcmbTermsOfPayment.Text, DataHandler.CInt(ptxtPaymentDays.Text),
                                                                                        DataHandler.CInt(ptxtPaymentDiscountDays.Text), Convert.ToSingle(ptxtPaymentDiscount.Text),
                                                                                        Convert.ToDateTime(mclsDocs.DocDate), ZallaFen.Routines.CalcRebat(mclsDocs.SumNet(mclsAppSettings.IniValues.DocsDefaultDecimalPlaces), Convert.ToSingle(ptxtPaymentDiscount.Text)));
                // Each due date is the document date plus its day count. For example, 14 discount
                // days and 30 payment days give dates 14 and 30 days after the document date.
                System.DateTime dtm = ptxtDocDate.DateTime;
                pdatPaymentDiscountDate.EditValue = dtm.AddDays(DataHandler.CInt(ptxtPaymentDiscountDays.EditValue));
                pdatPaymentDate.EditValue = dtm.AddDays(DataHandler.CInt(ptxtPaymentDays.EditValue));

            }
            catch
            {
                // Any conversion failure, such as Convert.ToSingle on an empty discount field,
                // clears the text. Date fields not reached before the failure keep their earlier
                // values.
                txtTermsofPaymentClearText.Text = "";
            }
        }

        /// <summary>
        /// Opens, or with bEdit edits, the attachment in the focused row through AppRoutines. The
        /// grid is reloaded afterwards only when the DMS module is installed.
        /// </summary>
        private void DisplayExternalFile(bool bEdit)
        {
            try
            {

                if (CurrentRowExternal != -1)
                {
                    FileAttachments clsFile = new FileAttachments(this.mclsAppSettings.Connection);
                    string sIdAutox = GridViewExternal.GetFocusedRowCellValue("IdAuto").ToString();
                    clsFile.Read(sIdAutox, ZallaFen.ExHandler.enuExHandling.NoMessage);
                   
                    AppRoutines.EditExternalFile(this.mclsAppSettings, clsFile, mclsAppSettings.IsDMSModulInstalled, bEdit);
                    if (mclsAppSettings.IsDMSModulInstalled)
                    {
                        FillGrid(mclsDocs.ParamString);
                    }
                }


            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Links one or more files chosen in the file dialog to this document, then reloads the
        /// grid.
        /// </summary>
        private void LinkExternalFiles()
        {
            try
            {
                // IdDoc "0" marks a document that has no id yet, which sends control to the save
                // branch below.
                if (mclsDocs.IdDoc.ToString() != "0")
                {
                    // The shared dialog is reset on every call so settings from an earlier use
                    // don't carry over; FileName is cleared and several files may be chosen.
                    openFileDialog1.Title = "Externe Datei";
                    openFileDialog1.Filter = "Alle Dateien (*.*)|*.*";
                    openFileDialog1.CheckFileExists = true;
                    openFileDialog1.Multiselect = true;
                    openFileDialog1.FileName = "";
                    if (openFileDialog1.ShowDialog() == DialogResult.OK)
                    {
                        // A single FileAttachments instance is reused for all selected files.
                        FileAttachments clsFile = new FileAttachments(mclsAppSettings.Connection);

                        for (int i = 0; i < openFileDialog1.FileNames.Length; i++)
                        {
                            // The source key joins the three ids with "|". For example, IdDoc 15,
                            // IdDocType 3 and IdCompany 1 give "15|3|1", which is the form
                            // FillGrid filters on. FillGrid filters on the literal 'tblDocs', so
                            // the links appear there only when Tablename has that value.
                            AppRoutines.LinkExternalFile(this.mclsAppSettings, clsFile, openFileDialog1.FileNames[i], mclsDocs.Tablename, "IdDoc|IdDocType|IdCompany", mclsDocs.IdDoc.ToString() + "|" + mclsDocs.IdDocType.ToString() + "|" + mclsDocs.IdCompany.ToString(), "Docs");
                        }
                        FillGrid(mclsDocs.ParamString);
                    }
                }
                else
                {
                    // The document is saved here and then by frmMain, both with their results
                    // checked, before the method re-enters itself. The link step runs only if
                    // IdDoc no longer reads "0" after the saves.
                    bool bok = false;
                    if (RecordUpdate())
                    {
                        if (frmMain != null && frmMain.RecordUpdate(ZallaFen.ExHandler.enuExHandling.NoMessage))
                        {
                            bok = true;
                            LinkExternalFiles();
                        }
                    }
                    if (!bok)
                    {
                        // Shown when either save fails or frmMain is missing.
                        mclsAppSettings.DisplayMessage("Bitte Dokument speichern, bevor Dokumente verlinkt werden!");
                    }
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Same flow as LinkExternalFiles, but the files come from the scanner. The call stops
        /// early when the demo licence check for document management returns false.
        /// </summary>
        private void LinkFromScanner()
        {
            try
            {
                if (!mclsAppSettings.DemoLicenceHandler("Dokumentenmanagement"))
                {
                    return;
                }
                if (mclsDocs.IdDoc.ToString() != "0")
                {
                   // An empty scan list links nothing and leaves the grid as it is.
                   List<ScanFile> lfScanFiles= AppRoutines.GetScanFiles(mclsAppSettings.OpticalStyle);
                    if (lfScanFiles .Count >0)
                    {
                        FileAttachments clsFile = new FileAttachments(mclsAppSettings.Connection);

                        for (int i = 0; i < lfScanFiles.Count; i++)
                        {
                            // Scanned files get the same IdDoc|IdDocType|IdCompany source key as
                            // files from the dialog.
                            AppRoutines.LinkExternalFile(this.mclsAppSettings, clsFile, lfScanFiles[i], mclsDocs.Tablename, "IdDoc|IdDocType|IdCompany", mclsDocs.IdDoc.ToString() + "|" + mclsDocs.IdDocType.ToString() + "|" + mclsDocs.IdCompany.ToString(), "Docs");
                        }
                        FillGrid(mclsDocs.ParamString);
                    }
                }
                else
                {
                    // An unsaved document goes through the same two-step save and re-entry as in
                    // LinkExternalFiles.
                    bool bok = false;
                    if (RecordUpdate())
                    {
                        if (frmMain != null && frmMain.RecordUpdate(ZallaFen.ExHandler.enuExHandling.NoMessage))
                        {
                            bok = true;
                            LinkFromScanner();
                        }
                    }
                    if (!bok)
                    {
                        mclsAppSettings.DisplayMessage("Bitte Dokument speichern, bevor Dokumente verlinkt werden!");
                    }
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }
        #endregion

        #region Additional Adresses

        /// <summary>
        /// Loads the additional addresses of the document named in ps. The call returns at once
        /// when IdDoc in ps is an empty string.
        /// </summary>
        private void FillGridAdresses(ZallaFen.ParamString ps)
        {
            try
            {
                if (ps.GetValue("IdDoc").ToString() == "")
                    return;

                // The grid is hidden while its DataSource is replaced and shown again after the
                // new table is bound.
                grdAdditionalAdresses.Visible = false;
                // Each id is converted with CInt before it is passed to GetDataTable.
                grdAdditionalAdresses.DataSource = mclsDocs.AdditionAdresses.GetDataTable(DataHandler.CInt(ps.GetValue("IdDoc")),
                                                                                                DataHandler.CInt(ps.GetValue("IdDocType")),
                                                                                                DataHandler.CInt(ps.GetValue("IdCompany")));
                grdAdditionalAdresses.Visible = true;
            }
            catch (Exception e)
            {
                mclsAppSettings.ExHandler.ShowException(e);
            }
        }
        #endregion

        /// <summary>
        /// Reloads the attachment grid for the document in ps, matching the source table, field
        /// list and composite id that the link methods write.
        /// </summary>
        private void FillGrid(ZallaFen.ParamString ps)
        {
            try
            {
                // An empty IdDoc means there is nothing to load, and the grid keeps its old
                // contents.
                if (ps.GetValue("IdDoc").ToString() == "")
                    return;

                string lSql = FileAttachments.GetSqlSelect(false, mclsAppSettings.mDatabaseType);
                // Each part is passed through CInt, so the SourceId literal holds only integer
                // text, such as '15|3|1'.
                lSql = lSql + "\tWHERE SourceTable='tblDocs' AND SourceField='IdDoc|IdDocType|IdCompany' AND SourceId='" + DataHandler.CInt(ps.GetValue("IdDoc")).ToString() + "|" + DataHandler.CInt(ps.GetValue("IdDocType")).ToString() + "|" + DataHandler.CInt(ps.GetValue("IdCompany")).ToString() + "'";

                IDataAdapter lDataAdapter = SDDBConnection.GetAdapter(mclsAppSettings.Connection, lSql);
                DataSet pDataSet = new DataSet();
                // The adapter fills a new DataSet, and the first table in it becomes the grid's
                // data source.
                lDataAdapter.Fill(pDataSet);
                // The grid is hidden during rebinding, like grdAdditionalAdresses.
                grdExternalDocuments.Visible = false;
                grdExternalDocuments.DataSource = pDataSet.Tables[0];
                grdExternalDocuments.Visible = true;
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }
        #region Designer generated code



        private DevExpress.XtraEditors.SimpleButton btnOk;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.Utils.ToolTipController toolTip1;
        private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage1;
        private DevExpress.XtraEditors.PanelControl panelControl3;
        private DevExpress.XtraEditors.PanelControl panelControl2;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private SDCombiBox pcbiIdCountry;
		private System.Windows.Forms.Label lblIdCountry;
        private SDTextBox ptxtCity;
        private SDTextBox ptxtZip;
        private System.Windows.Forms.Label lblZipCity;
        private SDTextBox ptxtStreet;
        private System.Windows.Forms.Label lblStreet;
        private DevExpress.XtraEditors.SimpleButton btnSearchAdress;
        private SDTextBox ptxtCompanyName2;
        private SDTextBox ptxtCompanyName1;
        private System.Windows.Forms.Label lblCompanyName2;
        private System.Windows.Forms.Label lblCompanyName1;
        /// <summary>
        /// AddNewObject reads this address id before it creates an object.
        /// </summary>
        private SDTextBox ptxtIdAdress;
        private System.Windows.Forms.Label lblIdAdress;
        private System.Windows.Forms.Label lblClerkShortcut;
        private SDComboBox pcmbClerkShortcuts;
        private System.Windows.Forms.Label lblDocDate;
        private SDComboBox pcmbAttentionTo;
        private System.Windows.Forms.Label lblAttentionTo;
        private DevExpress.XtraEditors.SimpleButton btnSearchDeliveryAdress;
        private SDTextBox ptxtIdDeliveryAdress;
        private System.Windows.Forms.Label label6;
        private SDTextBox ptxtDeliveryAdress2;
        private SDTextBox ptxtDeliveryAdress1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private SDTextBox ptxtContactPhone;
        private System.Windows.Forms.Label lblContactPhone;
        private SDCombiBox pcbiIdDeliveryCountry;
        private System.Windows.Forms.Label label3;
        private SDTextBox ptxtDeliveryCity;
        private SDTextBox ptxtDeliveryZip;
        private System.Windows.Forms.Label label4;
        private SDTextBox ptxtDeliveryStreet;
        private System.Windows.Forms.Label label5;
        private SDComboBox pcmbIdEmployee;
        private System.Windows.Forms.Label lblIdEmployee;
        private SDTextBox ptxtTermTime;
        private System.Windows.Forms.Label lblTermTime;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label lblDateOfOrder;
        private System.Windows.Forms.Label lblDescription;
        private SDMultiLineTextBox ptxtDescription;
        private SDCombiBox pcbiIdAccounting;
        private SDCombiBox pcbiIdKindOfService;
        private System.Windows.Forms.Label lblIdAcounting;
        private System.Windows.Forms.Label lblIdKindOfService;
        private SDTextBox ptxtOrdertext;
        private System.Windows.Forms.Label lblOrdertext;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage3;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage4;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage5;
		private DevExpress.XtraEditors.PanelControl panelControl4;
		private DevExpress.XtraEditors.GroupControl grpAccountingDatas;
		private DevExpress.XtraEditors.GroupControl grpConditions;
		private DevExpress.XtraTab.XtraTabPage TabPageCalculation;
		private DevExpress.XtraEditors.PanelControl panelControl5;
		private DevExpress.XtraEditors.LabelControl lblSurchargePercent;
		private SDCalcEdit ptxtSurchargePercent;
		private DevExpress.XtraEditors.GroupControl grpCalculation;
		private SDCheckBox chkNetPricePlusSurcharge;
		private SDCheckBox chkSalesPrice;
		private DevExpress.XtraTab.XtraTabPage xtraTabPage2;
		private DevExpress.XtraEditors.PanelControl panelControl6;
		private DevExpress.XtraEditors.GroupControl groupControl1;
		private DevExpress.XtraEditors.SimpleButton btnShowObject;
		private SDTextBox txtObjectInfo2;
		private SDTextBox txtObjectInfo1;
		private DevExpress.XtraEditors.SimpleButton btnSearchObjectDetails;
		private System.Windows.Forms.Label lblObjectDetail;
		private SDTextBox ptxtLine;
		private System.Windows.Forms.Label lblIdObject;
		private DevExpress.XtraEditors.SimpleButton btnSearchObject;
		private SDTextBox ptxtIdObject;
		private DevExpress.XtraEditors.SimpleButton btnNewObject;
        /// <summary>
        /// Receives the text built by DisplayTermsofPayment, or an empty string when that fails.
        /// </summary>
        private SDMultiLineTextBox txtTermsofPaymentClearText;
		private System.Windows.Forms.Label label7;
		private SDComboBox pcmbTermsOfPayment;
		private DevExpress.XtraTab.XtraTabPage TabPageOthers;
		private DevExpress.XtraEditors.PanelControl panelControl7;
		private DevExpress.XtraEditors.GroupControl grpFreeFields;
		private System.Windows.Forms.Label lblFreeTextField5;
		private SDTextBox sdFreeField5;
		private System.Windows.Forms.Label lblFreeTextField4;
		private SDTextBox sdFreeField4;
		private System.Windows.Forms.Label lblFreeTextField3;
		private SDTextBox sdFreeField3;
		private System.Windows.Forms.Label lblFreeTextField2;
		private SDTextBox sdFreeField2;
		private System.Windows.Forms.Label lblFreeTextField1;
		private SDTextBox sdFreeField1;
		private SDCombiBox pcmbVATSetting;
        /// <summary>
        /// Account combo whose SizeCombo is set to 80 in the constructor after form setup.
        /// </summary>
        private SDCombiBox pcbiAccount;
		private System.Windows.Forms.Label lblAccount;
		private System.Windows.Forms.Label lblVAT1;
		private DevExpress.XtraEditors.SimpleButton btnShowAdress;
		private DevExpress.XtraEditors.SimpleButton btnShowAlternateAdress;
        private DevExpress.XtraTab.XtraTabPage TabPageTexts;
        private ZallaFen.Controls.IO.SDCheckBox pchkMerchandiseArticle;
		private DevExpress.XtraEditors.PanelControl panelControl8;
		private DevExpress.XtraTab.XtraTabPage TabPageExternal;
		private DevExpress.XtraEditors.PanelControl panelControl9;
		private DevExpress.XtraEditors.SimpleButton btnDelete1;
		private DevExpress.XtraEditors.SimpleButton btnEdit1;
		private DevExpress.XtraEditors.SimpleButton btnNew1;
		/// <summary>
		/// Attachment grid: FillGrid binds it, CorrectContextMenue extends its context menu, and
		/// CurrentRowExternal reads its selection.
		/// </summary>
		private DevExpress.XtraGrid.GridControl grdExternalDocuments;
		/// <summary>
		/// View of the attachment grid. Its focused row's IdAuto value chooses the attachment to
		/// open or show in detail.
		/// </summary>
		private DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView GridViewExternal;
		private DevExpress.XtraGrid.Views.BandedGrid.SDGridBand gridBandExternal;
        /// <summary>
        /// Shared by every LinkExternalFiles call, which resets its title, filter and options each
        /// time.
        /// </summary>
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private ZallaFen.Controls.IO.SDMultiLineTextBox ptxtSubject;
        private System.Windows.Forms.Label lblSubject;
        private ZallaFen.Controls.IO.SDCheckBox pchkPositionAllowPageBreak;
        private DevExpress.XtraGrid.Views.BandedGrid.SDGridBand gridBandAdditionalAdresses;
        private DevExpress.XtraTab.XtraTabPage TabPageAdditionalAdresses;
        private DevExpress.XtraEditors.PanelControl panelControl10;
        private DevExpress.XtraEditors.SimpleButton btnDelete2;
        private DevExpress.XtraEditors.SimpleButton btnEdit2;
        private DevExpress.XtraEditors.SimpleButton btnNew2;
        /// <summary>
        /// Additional addresses grid that FillGridAdresses fills and CurrentRowAdditionalAdress
        /// reads.
        /// </summary>
        private DevExpress.XtraGrid.GridControl grdAdditionalAdresses;
        private DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView GridViewAdditionalAdresses;
        private DevExpress.XtraEditors.SplitContainerControl splitContainerControl1;
        private ZallaFen.Controls.IO.SDMultiLineTextBox ptxtStartText;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label lblEndText;
        private ZallaFen.Controls.IO.SDMultiLineTextBox ptxtEndText;
		private DevExpress.XtraEditors.SimpleButton btnTemplateDefinition;
        /// <summary>
        /// Shows the recurrence text set by DisplayRecurrenceInfo.
        /// </summary>
        private SDMultiLineTextBox memSeriesInfo;
        /// <summary>
        /// Base date for the payment and discount due dates in DisplayTermsofPayment.
        /// </summary>
        private ZallaFen.Controls.SDDateTimePicker ptxtDocDate;
        private ZallaFen.Controls.SDDateTimePicker pdatDateOfOrder;
        private ZallaFen.Controls.SDDateTimePicker pdatTermDate;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Label label11;
		/// <summary>
		/// Set to the document date plus the discount days.
		/// </summary>
		private ZallaFen.Controls.SDDateTimePicker pdatPaymentDiscountDate;
		/// <summary>
		/// Set to the document date plus the payment days.
		/// </summary>
		private ZallaFen.Controls.SDDateTimePicker pdatPaymentDate;
		private SDCalcEdit ptxtPaymentDays;
		private System.Windows.Forms.Label lblPaymentDays;
		private System.Windows.Forms.Label lblPaymentDiscountDays;
		private System.Windows.Forms.Label lblPaymentDiscount;
		private SDCalcEdit ptxtPaymentDiscountDays;
		/// <summary>
		/// Discount percentage, read with Convert.ToSingle for both the terms text and the discount
		/// amount.
		/// </summary>
		private SDCalcEdit ptxtPaymentDiscount;
		private System.Windows.Forms.Label lblAdditionalRebat;
		private SDCalcEdit ptxtAdditionalRebat;
		private DevExpress.XtraEditors.LabelControl lblCurrencyRate;
		private SDCalcEdit pCalcCurrencyRate;
        private DevExpress.XtraEditors.SimpleButton btnScanner;
		private DevExpress.XtraEditors.LabelControl lblIdPriceList;
		private SDCombiBox pcbiIdPriceList;
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        #endregion
    }
}
