/*
 * Hosts a rich-text editor control in a DevExpress form for editing a report template and sending
 * it out by saving, printing, previewing or mailing it as PDF. The constructor stores the template
 * name and type, and InitForm may replace both through a selection dialog. The Load event then
 * adds four toolbars, the context menu and the spell checker. Nearly every menu and toolbar
 * handler hands its work to SDTextControl1. When the template type is "dunning", a successful
 * save, print or mail ends in DunningUpdateLevel, which raises reminder counters in the database.
 * Closing the form goes through CancelEdit, which can offer to save changes first.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;

using DevExpress.XtraEditors;
using DevExpress.XtraBars;
using DevExpress.Utils;


namespace ZenlaVik
{
	public class frmReportsEditor : DevExpress.XtraEditors.XtraForm
	{
		/// <summary>
		/// Shared settings object supplying the connection, ini values, images and exception
		/// handler. It must be set before anything else because even Dispose uses it.
		/// </summary>
		private AppSettings mclsAppSettings;
		private string msTemplateName = "";
		/// <summary>
		/// Serves two purposes: it is the file extension when TemplateLoad builds a path, and a
		/// case-insensitive match with "dunning" turns on reminder updates after output.
		/// </summary>
		private string msTemplateType = "";
		/// <summary>
		/// A non-empty value makes InitForm show the template selection dialog, whatever the
		/// template name is.
		/// </summary>
		private string msAdditionalTemplateType = "";

		/// <summary>
		/// Context menu fetched in the Load handler and swapped in for the editor's own menu by
		/// TextControl_TextContextMenuOpening.
		/// </summary>
		private ContextMenuStrip cmnuTmp;
		/// <summary>
		/// Read by CancelEdit: while true, answering No to the save prompt keeps the form open
		/// instead of discarding changes.
		/// </summary>
		private bool mLoading;	
		/// <summary>
		/// Set only by the Closing handler, and only when the close was not cancelled.
		/// </summary>
		private bool mClosed;	
		private System.Windows.Forms.SaveFileDialog saveFileDialog1;
		/// <summary>
		/// The editor control that every document operation in this form works through.
		/// </summary>
		private ZallaFen.Controls.IO.SDTextControl SDTextControl1;
		private System.Windows.Forms.OpenFileDialog openFileDialog1;
		private BarManager barManager1;
		private Bar bar1;
		private BarSubItem mnuDoc;
		private BarLargeButtonItem mnuDoc_PageSetup;
		private BarLargeButtonItem mnuDoc_Preview;
		private BarLargeButtonItem mnuDoc_Print;
		private BarDockControl barDockControlTop;
		private BarDockControl barDockControlBottom;
		private BarDockControl barDockControlLeft;
		private BarDockControl barDockControlRight;
		private BarLargeButtonItem mnuDoc_Export;
		private BarLargeButtonItem mnuDoc_MailAsPdf;
		private BarLargeButtonItem mnuDoc_Close;
		private BarSubItem mnuView;
		private BarCheckItem mnuView_Normal;
		private BarCheckItem mnuView_PageLayout;
		private BarCheckItem mnuView_HeadersAndFooters;
		private BarSubItem mnuView_Zoom;
		private BarCheckItem mnuView_Zoom_25;
		private BarCheckItem mnuView_Zoom_50;
		private BarCheckItem mnuView_Zoom_75;
		private BarCheckItem mnuView_Zoom_100;
		private BarCheckItem mnuView_Zoom_150;
		private BarCheckItem mnuView_Zoom_200;
		private BarSubItem mnuEdit;
		private BarCheckItem mnuEdit_Headers;
		private BarCheckItem mnuEdit_Footers;
		private BarSubItem mnuInsert;
		private BarLargeButtonItem mnuInsert_PageBreak;
		private BarLargeButtonItem mnuInsert_ImageAsCharacter;
		private BarSubItem mnuFormat;
		private BarLargeButtonItem mnuFormat_Character;
		private BarLargeButtonItem mnuFormat_HeadersAndFooters;
		private BarSubItem mnuTable;
		private BarSubItem mnuTable_Insert;
		private BarSubItem mnuTable_Delete;
		private BarSubItem mnuTable_Split;
        private BarSubItem mnuTable_Select;
		private BarLargeButtonItem mnuTable_Properties;
		private BarLargeButtonItem mnuTable_Insert_Table;
		private BarLargeButtonItem mnuTable_Insert_ColToTheLeft;
		private BarLargeButtonItem mnuTable_insert_ColToTheRight;
		private BarLargeButtonItem mnuTable_Insert_RowAbove;
		private BarLargeButtonItem mnuTable_Insert_RowBelow;
		private BarLargeButtonItem mnuTable_Delete_Table;
		private BarLargeButtonItem mnuTable_Delete_Column;
		private BarLargeButtonItem mnuTable_Delete_Rows;
		private BarLargeButtonItem mnuTable_Split_Above;
		private BarLargeButtonItem mnuTable_Split_Below;
		private BarLargeButtonItem mnuTable_Select_Table;
		private BarLargeButtonItem mnuTable_Select_Row;
		private BarLargeButtonItem mnuTable_Select_Cell;
		private BarLargeButtonItem mnuFormat_Background;
		private System.ComponentModel.IContainer components = null;

		#region Constructors und so
		/// <summary>
		/// The order is required: SetFormValues runs before InitializeComponent and SetupForm after
		/// it. The template fields are stored before InitForm, because InitForm reads and may
		/// overwrite them.
		/// </summary>
		public frmReportsEditor(AppSettings clsX, string sTemplateType, string sTemplateName, string sAdditionalTemlateType)
		{
			mclsAppSettings = clsX;
			mclsAppSettings.SetFormValues(this);
			InitializeComponent();
			mclsAppSettings.SetupForm(this);
			
			msTemplateType = sTemplateType;
			msTemplateName = sTemplateName;
			msAdditionalTemplateType = sAdditionalTemlateType;

			InitForm();
		}

		/// <summary>
		/// Same sequence as the four-argument constructor, but the additional type stays "".
		/// InitForm therefore shows the selection dialog only when sTemplateName is "?".
		/// </summary>
		public frmReportsEditor(AppSettings clsX, string sTemplateType, string sTemplateName)
		{
			mclsAppSettings = clsX;
			mclsAppSettings.SetFormValues(this);
			InitializeComponent();
			mclsAppSettings.SetupForm(this);
			
			msTemplateType = sTemplateType;
			msTemplateName = sTemplateName;

			InitForm();
		}

		/// <summary>
		/// Prepares the editor once the controls exist: it sets the icon, the page view, the
		/// template and field paths, makes the detail table editable and applies the skin colours.
		/// It then settles which template applies, and disposes the form when none does.
		/// </summary>
		private void InitForm()
		{
			this.Icon = AlneZo.GraphicsHelper.GetIconFromImage(SDImages.ImageLoader.GetImageFromList(
				mclsAppSettings.ImageList16, "0046", true));

            SDTextControl1.TextControl.ViewMode = TXTextControl.ViewMode.PageView;
            // These static paths replace the designer defaults "Templates\\" and
            // "Templates\\Fields\\".
            SDTextControl1.TemplatesPath = AppSettings.TemplatesPath;
            SDTextControl1.FieldsPath = AppSettings.FieldsPath;
			// Overrides the false value set in InitializeComponent.
			SDTextControl1.DetailTableEditable = true;
            
			AppRoutines.ColorizeSDTextControl(new ZallaFen.SkinHelper(mclsAppSettings.OpticalStyle), SDTextControl1);
			
            // "?" works as a placeholder meaning "ask the user". The dialog returns a path, and
            // the template name and type are both taken from it, so the type becomes whatever
            // extension the chosen file has.
            if (msTemplateName == "?" || !String.IsNullOrEmpty(msAdditionalTemplateType))
			{
                // AndLike case
                // msTemplateType and msAdditionalTemplateType are provided
                // select and open appropriate template
				string sA = SDTextControl1.DlgSelectTemplate(openFileDialog1, msTemplateType, msAdditionalTemplateType, "default");
				msTemplateName = ZallaFen.Routines.FileName(sA, false);
				msTemplateType = ZallaFen.Routines.FileExtension(sA);
			}

			// Covers an empty name that was passed in and a selection that produced none. The form
			// disposes itself while still inside the constructor, and that dispose also runs the
			// override that writes the form values back to the ini settings.
			if (String.IsNullOrEmpty(msTemplateName))
			{
				Dispose(true);
			}
		}

		public bool IsModified
		{
			// Passes straight through to the editor. CancelEdit reads it, and DocumentExport
			// clears it after a successful save.
			get {return SDTextControl1.IsModified;}
			set {SDTextControl1.IsModified = value;}
		}

		public bool IsClosed
		{
			get {return mClosed;}
		}

		public string TemplateName
		{
			// Changing this changes which file the parameterless TemplateLoad opens.
			get {return msTemplateName;}
			set {msTemplateName = value;}
		}

		public string TemplateType
		{
			// Also decides whether the dunning follow-up runs after save, print or mail.
			get {return msTemplateType;}
			set {msTemplateType = value;}
		}

		public bool Loading
		{
			// Only stored here. Its effect is in CancelEdit's handling of the No answer.
			get {return mLoading;}
			set {mLoading = value;}
		}

        public ZallaFen.Controls.IO.SDTextControl SDTextControl
        {
            // Returns the hosted control instance itself.
            get { return SDTextControl1;}
        }
        
        protected override DevExpress.Skins.XtraForm.FormPainter CreateFormBorderPainter()
		{
			// Uses a custom border painter so the title bar uses the global default font name.
			return new ZallaFen.XtraFormPainter(this, base.LookAndFeel, ZallaFen.GlobalSettings.WinFormsDefaultFontName);
		}

        #endregion

        #region Save oder nicht
        /// <summary>
        /// Returns true when the form may close. An unmodified document closes without a prompt.
        /// Yes returns the result of DocumentExport, so a save that produced no file keeps the form
        /// open. No allows closing unless Loading is set. Any other answer blocks the close. If an
        /// exception occurs before a branch assigns the result, the initial true stands and the
        /// form closes.
        /// </summary>
        private bool CancelEdit()
		{
			bool boReturn = true;

			try
			{
				if (IsModified) 
				{
					switch (mclsAppSettings.ExHandler.DlgSaveChanges())
					{
						case DialogResult.Yes:
							boReturn = DocumentExport();
							break;
	
						case DialogResult.No:
							if (!this.Loading)
							{
								boReturn = true;
							}
							else
							{
								boReturn = false;
							}
							break;

						default:
							boReturn = false;
							break;
					}
				}
			}
			catch (Exception exc)
			{
				mclsAppSettings.ExHandler.ShowException(exc);
			}

			return boReturn;
		}
		#endregion

		/// <summary>
		/// Shows the export dialog and returns true only when it hands back a non-empty file path.
		/// In that case IsModified is cleared, which stops CancelEdit from prompting again.
		/// </summary>
		private bool DocumentExport()
		{
            bool boReturn = false;
            
            try
			{
                String sFilePath = "";
                String sSubject = "";

                // Only dunning templates get a pre-filled subject; for every other type an empty
                // subject is passed.
                if (msTemplateType.ToLower() == "dunning")
                {
                    ZenlaVik.Tables.DocsTypes clsDocsTypes = new ZenlaVik.Tables.DocsTypes(mclsAppSettings.Connection);
                    // NoHandling means a failed read just leaves the subject empty without any
                    // message.
                    if (clsDocsTypes.Read("40", ZallaFen.ExHandler.enuExHandling.NoHandling))
                    {
                        sSubject = ZallaFen.DataHandler.CString(clsDocsTypes.DocTextAccountancy);
                    }
                }

				// The four branches cover every combination of the two module flags, so exactly
				// one dialog call runs. With both modules installed the overload without flags is
				// used; otherwise the three flags change with the combination.
				if (mclsAppSettings.IsExporttoOfficeModulInstalled && mclsAppSettings.IsPDFExportModulInstalled)
				{
					sFilePath = SDTextControl1.DlgDocumentExport(saveFileDialog1, sSubject);
				}
				else
				{
					if (mclsAppSettings.IsExporttoOfficeModulInstalled && !mclsAppSettings.IsPDFExportModulInstalled) 
					{
						sFilePath = SDTextControl1.DlgDocumentExport(saveFileDialog1, sSubject, false, true, false);
					}

					if (!mclsAppSettings.IsExporttoOfficeModulInstalled && mclsAppSettings.IsPDFExportModulInstalled) 
					{
						sFilePath = SDTextControl1.DlgDocumentExport(saveFileDialog1, sSubject, true, false, false);
					}

					if (!mclsAppSettings.IsExporttoOfficeModulInstalled && !mclsAppSettings.IsPDFExportModulInstalled) 
					{
						sFilePath = SDTextControl1.DlgDocumentExport(saveFileDialog1, sSubject, false, false, false);
					}
				}

                // Only a non-empty path counts as success. Otherwise the method returns false and
                // the document stays marked as modified.
                if (!String.IsNullOrEmpty(sFilePath))
                {
                    SDTextControl1.IsModified = false;
                    boReturn = true;
                }
                
                // 12.06.2012
                // And wenn gültige Mahnungsdaten vorhanden sind 
                if (boReturn && msTemplateType.ToLower() == "dunning" && !String.IsNullOrEmpty(sFilePath))    
                {
                    DunningUpdateLevel();
                }
            }
			catch (Exception exc)
			{
				mclsAppSettings.ExHandler.ShowException(exc);
			}

            return boReturn;
        }

        /// <summary>
        /// A preview ignores the print result and never touches printer settings or dunning data. A
        /// real print stores the printer that was used and, for dunning templates, offers the level
        /// update, but only when printing reported success.
        /// </summary>
        public void DocumentPrint(bool Preview)
		{
            try
			{
                if(Preview)
                {
                    SDTextControl1.DocumentPrint(this.Text, Preview, mclsAppSettings.IniValues.Program_PrintingUsePageSize);
                }
                else
                {
                    bool bResult = SDTextControl1.DocumentPrint(this.Text, Preview, mclsAppSettings.IniValues.Program_PrintingUsePageSize);
                    if (bResult)
                    {
                        // Kept on the shared settings object so other code can reuse the printer
                        // chosen here.
                        mclsAppSettings.CurrentPrinter = SDTextControl1.UsedPrinter;
                    }

                    if (bResult && msTemplateType.ToLower() == "dunning")
                    {
                        DunningUpdateLevel();
                    }
                }
            }
			catch (Exception exc)
			{
				mclsAppSettings.ExHandler.ShowException(exc);
			}
		}

        /// <summary>
        /// Prints straight to the Windows default printer with no preview, then applies the same
        /// follow-up as a successful real print in DocumentPrint.
        /// </summary>
        public void DocumentPrintDefault()
        {
            try
            {
                bool bResult = SDTextControl1.DocumentPrint(this.Text, false, mclsAppSettings.IniValues.Program_PrintingUsePageSize, ZallaFen.RoutinesWin32.WindowsDefaultPrinter);
                if (bResult)
                {
                    mclsAppSettings.CurrentPrinter = SDTextControl1.UsedPrinter;
                }

                if (bResult && msTemplateType.ToLower() == "dunning")
                {
                    DunningUpdateLevel();
                }
            }
            catch (Exception exc)
            {
                mclsAppSettings.ExHandler.ShowException(exc);
            }
        }

        /// <summary>
        /// Writes the document as a PDF and either sends it directly or opens the e-mail form with
        /// the PDF attached. Dunning templates then get the level update. Any exception is shown,
        /// and the steps after the failing one are skipped.
        /// </summary>
        private void DocumentMailAsPdf()
        {
            try
            {
                // Returns early when the licence check for "PDFExport" refuses.
                if (!mclsAppSettings.DemoLicenceHandler("PDFExport"))
                {
                    return;
                }

                string sTmpPath = "";

                // use TempPath unless files are stored in the app directory
                if (!mclsAppSettings.IniValues.Program_StoreFilesInAppDirectory)
                {
                    // The TEMP environment variable, with a trailing separator added so the file
                    // name can be appended directly.
                    sTmpPath = ZallaFen.Routines.AddSlashToPath(System.Environment.GetEnvironmentVariable("TEMP"), true);
                }
                else
                {
                    DateTime dt = DateTime.Now;
                    // The folder name is built from a timestamp: year, two-digit month, day, "_",
                    // two-digit hour, minute. Day and minute are not zero-padded, so day 5 and
                    // minute 7 contribute "5" and "7". The created folder comes back through
                    // sTmpPath.
                    mclsAppSettings.CreateDocFolder("OPListe", dt.Year.ToString() + dt.Month.ToString("00") + dt.Day.ToString() 
                                                         + "_" + dt.Hour.ToString("00") + dt.Minute.ToString(), out sTmpPath);
                }

                
                // The same fixed file name is used on every call within a folder. Dunning
                // templates use OPListe.PDF instead.
                string sFile = sTmpPath + "ZenlaVik.PDF";
                if (msTemplateType.ToLower() == "dunning")
                {
                    sFile = sTmpPath + "OPListe.PDF";
                }

                // Attachment added?
                bool bAttachmentWasAdded = false;

                // Field 91 is set from the editor's current page count right before the PDF is
                // written.
                SDTextControl1.FieldTextSetF(91, SDTextControl1.TextControl.Pages);

                // A status message is shown while the file is being written and cleared
                // afterwards.
                SDTextControl1.DisplayInfo(sFile + " wird erstellt ...");
                SDTextControl1.TextControl.Save(sFile, TXTextControl.StreamType.AdobePDF);
                SDTextControl1.DisplayInfo("");

                // 08.06.2012
                // Thunderbird, mapi & consolidate without email dlg if selected 
                if ((mclsAppSettings.IniValues.Email_UseThunderbird && mclsAppSettings.IniValues.Email_ThunderbirdDirectSend) 
                     || (mclsAppSettings.IniValues.Email_UseSimpleMapi && mclsAppSettings.IniValues.Email_MapiDirectSend)
                     || (mclsAppSettings.IniValues.Email_UseConsolidate && mclsAppSettings.IniValues.Email_ConsolidateDirectSend))
                {
                    // The attachment array holds exactly one entry: the PDF just written.
                    string[] sAttch = new string[1];
                    sAttch.SetValue(sFile, 0);
                    // Thunderbird is tried first, then Consolidate, then Simple MAPI, and
                    // whichever is enabled first wins. Each call passes the subject "offene
                    // Posten" and leaves the recipient empty.
                    if (mclsAppSettings.IniValues.Email_UseThunderbird)
                    { 
                        ZallaFen.Thunderbird.SendMail("", "", "", "offene Posten", "", sAttch, true, true); 
                    }
                    else if (mclsAppSettings.IniValues.Email_UseConsolidate)
                    { 
                        ZallaFen.Consolidate.SendMail("", "", "", "offene Posten", "", sAttch);
                    }
                    else
                    { 
                        AppRoutines.SendMailSimpleMapi("", "offene Posten", "", sAttch, true);
                    }
                    bAttachmentWasAdded = true;
                }
                else
                {
                    // Opens the e-mail form without blocking, adds a new record with the fixed
                    // address id "99999" and empty fields, and attaches the PDF. Dunning templates
                    // replace these defaults below.
                    frmEMails frm = new frmEMails(mclsAppSettings, 95);
                    frm.Show();
                    ZallaFen.ScreenHandler.BringOpenFormToFront(frm);

                    string sIdAdress = "99999";
                    string sSubject = "";
                    string sEmail = "";
                    string sSalutation = "";

                    // 10.06.2012
                    // And only if mahnung
                    if (msTemplateType.ToLower() == "dunning" && !String.IsNullOrEmpty(sTmpPath))
                    {
                        sSubject = "offene Posten";
                        if (SDTextControl1.PosDatas.Count > 0)
                        {
                            ZallaFen.ParamString clsParamString = AppRoutines.CTxParamString2ParamString(SDTextControl1.DetailRowGet(0));
                            sIdAdress = ZallaFen.DataHandler.CString(clsParamString.GetValue("IdAdress"));

                            if (mclsAppSettings.Companies.Adress.Read(sIdAdress, ZallaFen.ExHandler.enuExHandling.NoHandling))
                            {
                                sEmail = ZallaFen.DataHandler.CString(mclsAppSettings.Companies.Adress.Email);
                                sSalutation = ZallaFen.DataHandler.CString(mclsAppSettings.Companies.Adress.Salutation);
                            }
                        }
                    }

                    // The order matters: the document record is added and filled, RecordAdd runs,
                    // and only then is the attachment added to the form's list.
                    frm.Doc.Add();
                    frm.Doc.IdAdress = sIdAdress;
                    frm.Doc.Subject = sSubject;
                    frm.Doc.Salutation = sSalutation;
                    frm.Doc.Recipient.Email = sEmail;
                    frm.RecordAdd();
                    frm.ListViewAttachmentsAddItem(sFile, "");

                    bAttachmentWasAdded = true;
                }

                // 13.06.2012
                // update if all ok
                if (bAttachmentWasAdded && msTemplateType.ToLower() == "dunning" && !String.IsNullOrEmpty(sTmpPath))
                {                    
                   DunningUpdateLevel();
                }

            }
            catch (Exception exc)
            {
                mclsAppSettings.ExHandler.ShowException(exc);
            }
        }
 
        /// <summary>
        /// Writes the form values back to the ini settings before the normal dispose. This also
        /// runs when InitForm disposes the form early.
        /// </summary>
        protected override void Dispose(bool disposing)
		{
			mclsAppSettings.SetIniFormValues(this);

			if(disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Turns on spell checking, language detection and hyphenation and assigns the shared
		/// checker, but only when the ini option is set. On an exception it retries once with
		/// bFirstTry false. A second failure is only logged, never shown to the user.
		/// </summary>
		private void SetSpellChecker(bool bFirstTry)
		{
			try
			{
				if (mclsAppSettings.IniValues.Program_UseSpellChecking)
				{
					SDTextControl1.TextControl.IsSpellCheckingEnabled = true;
					SDTextControl1.TextControl.IsLanguageDetectionEnabled = true;
					SDTextControl1.TextControl.IsHyphenationEnabled = true;
                    SDTextControl1.TextControl.SpellChecker = mclsAppSettings.SDTXSpellChecker;
                }
            }
            catch (Exception exc)
            {
                if (bFirstTry)
                {
                    SetSpellChecker(false);
                }
                else
                {
                    mclsAppSettings.ExHandler.WriteException(exc);
                }
            }
		}

		public void TemplateLoad()
		{
			// Loads the template currently held in msTemplateName.
			TemplateLoad(msTemplateName);
		}

		public void TemplateLoad (string TemplateName)
		{
			try
			{
                // An argument that is an existing file path is used as it is. Otherwise the path
                // is built as TemplatesPath + name + "." + type, so "Letter" with type "tx"
                // becomes TemplatesPath + "Letter.tx".
                string sFilePath = System.IO.File.Exists(TemplateName) ? TemplateName : AppSettings.TemplatesPath +  TemplateName + "." + msTemplateType;
                SDTextControl1.DocumentLoad(sFilePath, msTemplateType, ZallaFen.Controls.IO.SDTextControl.enuExHandling.MsgBox);

                // 31.05.2010
                // clear detail table
                SDTextControl1.DetailTableFieldRowClear();

			}
			catch (Exception exc)
			{
				// Load errors are shown in a message box, and the previous document stays in the
				// editor.
				mclsAppSettings.ExHandler.HandleException(exc, ZallaFen.ExHandler.enuExHandling.MsgBox);
			}
		}

		public string DlgSelectTemplate(string defaultTemplate)
		{
            // Returns the dialog's result without changing msTemplateName or msTemplateType,
            // unlike the selection made in InitForm.
            return SDTextControl1.DlgSelectTemplate(openFileDialog1, msTemplateType, defaultTemplate);
		}

        #region Mahnungen
        /// <summary>
        /// After a Yes to the confirmation question, updates one tblVouchers row per detail row
        /// inside a single transaction and with one reused command. Each update raises
        /// NoOfOverdueNotices and stamps the matching DateOfOverdueNotice column. Any failure rolls
        /// back all the rows, and the exception is rethrown to the caller's own handler.
        /// </summary>
        public void DunningUpdateLevel()
        {
            System.Data.IDbTransaction clsDbTransaction = null;
            IDbCommand clsDbCmd = null;

            try
            {
                if (mclsAppSettings.Question("QstIncreaseDunningLevels") == System.Windows.Forms.DialogResult.Yes)
                {
                    // Doch Transactions, weil es mit ohne Transaction Probleme gab 
                    // darum ausserhalb des foreach die Transaction starten 
                    clsDbTransaction = mclsAppSettings.Connection.BeginTransaction();
                    clsDbCmd = mclsAppSettings.Connection.CreateCommand();
                    clsDbCmd.Transaction = clsDbTransaction;

                    // Every entry counted in PosDatas is read back by index through DetailRowGet
                    // and converted to a ParamString.
                    for (int iCntPos = 0; iCntPos < SDTextControl1.PosDatas.Count; iCntPos++)
                    {
                        ZallaFen.ParamString oParamString = AppRoutines.CTxParamString2ParamString(SDTextControl1.DetailRowGet(iCntPos));

                        int iIdCompany = ZallaFen.DataHandler.CInt(oParamString.GetValue("IdCompany"));
                        int iIdDocType = ZallaFen.DataHandler.CInt(oParamString.GetValue("IdDocType"));
                        string sIdDoc = ZallaFen.DataHandler.CString(oParamString.GetValue("IdDoc"));
                        
                        // Mahnungen und sonstige
                        string sSql = "UPDATE tblVouchers SET NoOfOverdueNotices=NoOfOverdueNotices+1";

                        // 06.06.2012
                        // #0064 Anzahl Mahnungen statt Mahnstufenhoch
                        int iDunningLevel = ZallaFen.DataHandler.CInt(oParamString.GetValue("DunningLevel"));
                        // The level goes up only when CheckValue accepts it against the bounds 0
                        // and 2. Traced: 0 becomes 1, 1 becomes 2 and 2 becomes 3, while 3 stays
                        // 3. A value above 3 is cut back to 3 by the clamp below.
                        if (ZallaFen.DataHandler.CheckValue(iDunningLevel, ZallaFen.DataTypes.enuSDTypeCodes.Integer, 0, 2, ZallaFen.ExHandler.enuExHandling.NoHandling))
                        {
                            iDunningLevel++;
                        }

                        if (iDunningLevel > 3)
                        {
                            iDunningLevel = 3;
                        }

                        // DateOfOverdueNotice<X>
                        sSql = sSql + ", DateOfOverdueNotice" + iDunningLevel.ToString() + "=" + 
                               ZallaFen.DataHandler.CSqlVal(DateTime.Now, ZallaFen.DataTypes.enuSDTypeCodes.DateTime, mclsAppSettings.mDatabaseType);

                        // The row is matched on company, document type and document id. Single
                        // quotes in the id are doubled before it goes into the quoted literal.
                        sSql = sSql + " WHERE IdCompany=" + iIdCompany.ToString() + 
                                      " AND IdDocType=" + iIdDocType.ToString() + 
                                      " AND IdDoc='" + sIdDoc.Replace("'", "''") + "'";

                        clsDbCmd.CommandText = sSql;
                        clsDbCmd.ExecuteNonQuery();
                    }

                    // Transaction committen
                    clsDbTransaction.Commit();
                }
            }
            catch (Exception exc)
            {
                // The transaction is null when the user answered No or when BeginTransaction
                // itself failed, so only a started transaction is rolled back.
                if (clsDbTransaction != null)
                {
                    clsDbTransaction.Rollback();
                }

                // Rethrow passes the error on to the callers, which catch and show it themselves.
                mclsAppSettings.ExHandler.HandleException(exc, ZallaFen.ExHandler.enuExHandling.Rethrow);
            }
            finally
            {
                if (clsDbCmd != null)
                {
                    // Runs on every path, including when no command was created.
                    clsDbCmd.Cancel();
                }
            }      
        }
        #endregion   

		/// <summary>
		/// Builds one of four extra toolbars chosen by name; any other name adds nothing. Each bar
		/// docks on row 1 with column 0 to 3 in call order, below the main bar on row 0. Every
		/// button is added to both the bar and barManager1.Items, and reuses a menu click handler.
		/// </summary>
		private void AddBar(string sBarType)
		{
			try
			{
				switch(sBarType)
				{
					case "Standard":
						
						#region "  Fileszigerl  "

						Bar barPicture = new Bar();					
						barPicture.BarName = "PictureBar";
						barPicture.Text = "Standard";
						barPicture.OptionsBar.AllowQuickCustomization = false;
						barPicture.OptionsBar.DisableClose = false;
						barPicture.OptionsBar.DrawDragBorder = true;
						barPicture.OptionsBar.MultiLine = false;
						barPicture.OptionsBar.UseWholeRow = false;
						barPicture.Manager = this.barManager1;
						barPicture.DockRow = 1;
						barPicture.DockCol = 0;
						barPicture.DockStyle = BarDockStyle.Top;
		
						BarLargeButtonItem btnItem1 = new BarLargeButtonItem();
						btnItem1.Name = "bSave";
						btnItem1.ImageIndex = SDImages.ImageLoader.GetImageIndexFromList(mclsAppSettings.ImageList16, 49);
						AddBarItemTooltip(btnItem1, "Speichern");
						btnItem1.ItemClick += new ItemClickEventHandler(mnuDoc_Export_Click);
						barPicture.AddItem(btnItem1);
						this.barManager1.Items.Add(btnItem1);

						BarLargeButtonItem btnItem2 = new BarLargeButtonItem();
						btnItem2.Name = "bPrint";
						btnItem2.ImageIndex = SDImages.ImageLoader.GetImageIndexFromList(mclsAppSettings.ImageList16, 45);
						AddBarItemTooltip(btnItem2, "Drucken");
						btnItem2.ItemClick += new ItemClickEventHandler(mnuDoc_Print_Click);
						barPicture.AddItem(btnItem2);
						this.barManager1.Items.Add(btnItem2);

						BarLargeButtonItem btnItem3 = new BarLargeButtonItem();
						btnItem3.Name = "bPreview";
						btnItem3.ImageIndex = SDImages.ImageLoader.GetImageIndexFromList(mclsAppSettings.ImageList16, 76);
						AddBarItemTooltip(btnItem3, "Seitenvorschau");
						btnItem3.ItemClick += new ItemClickEventHandler(mnuDoc_Preview_Click);
						barPicture.AddItem(btnItem3);
						this.barManager1.Items.Add(btnItem3);

						BarLargeButtonItem btnItem4 = new BarLargeButtonItem();
						btnItem4.Name = "bLayout";
						btnItem4.ImageIndex = SDImages.ImageLoader.GetImageIndexFromList(mclsAppSettings.ImageList16, 35);
						AddBarItemTooltip(btnItem4, "Seite einrichten");
						btnItem4.ItemClick += new ItemClickEventHandler(mnuDoc_PageSetup_Click);
						barPicture.AddItem(btnItem4);
						this.barManager1.Items.Add(btnItem4);

						barManager1.Bars.Add(barPicture);

						#endregion
						
						break;
                    
                    case "Tabelle":

						#region "  Tabelle  "

						Bar barPicture2 = new Bar();					
						barPicture2.BarName = "PictureBar2";
						barPicture2.Text = "Tabelle";
						barPicture2.OptionsBar.AllowQuickCustomization = false;
						barPicture2.OptionsBar.DisableClose = false;
						barPicture2.OptionsBar.DrawDragBorder = true;
						barPicture2.OptionsBar.MultiLine = false;
						barPicture2.OptionsBar.UseWholeRow = false;
						barPicture2.Manager = this.barManager1;
						barPicture2.DockRow = 1;
						barPicture2.DockCol = 1;
						barPicture2.DockStyle = BarDockStyle.Top;
		
						BarLargeButtonItem btnItem5 = new BarLargeButtonItem();
						btnItem5.Name = "bInsertTable";
						btnItem5.ImageIndex = SDImages.ImageLoader.GetImageIndexFromList(mclsAppSettings.ImageList16, 32);
						AddBarItemTooltip(btnItem5, "Tabelle einfügen");
						btnItem5.ItemClick += new ItemClickEventHandler(mnuTable_Insert_Table_Click);
						barPicture2.AddItem(btnItem5);
						this.barManager1.Items.Add(btnItem5);

						BarLargeButtonItem btnItem6 = new BarLargeButtonItem();
						btnItem6.Name = "bInsertRow";
						btnItem6.ImageIndex = SDImages.ImageLoader.GetImageIndexFromList(mclsAppSettings.ImageList16, 89);
						AddBarItemTooltip(btnItem6, "Spalte anfügen");
						btnItem6.ItemClick += new ItemClickEventHandler(mnuTable_Insert_RowBelow_Click);
						barPicture2.AddItem(btnItem6);
						this.barManager1.Items.Add(btnItem6);
						

						BarLargeButtonItem btnItem7 = new BarLargeButtonItem();
						btnItem7.Name = "bTableProperties";
						btnItem7.ImageIndex = SDImages.ImageLoader.GetImageIndexFromList(mclsAppSettings.ImageList16, 73);
						AddBarItemTooltip(btnItem7, "Tabelleneigenschaften");
						btnItem7.ItemClick += new ItemClickEventHandler(mnuTable_Properties_Click);
						barPicture2.AddItem(btnItem7);
						this.barManager1.Items.Add(btnItem7);
						
						barManager1.Bars.Add(barPicture2);
						// Starts a new group at the third link, the table properties button, which
						// puts a separator in front of it.
						barManager1.Bars["PictureBar2"].LinksPersistInfo[2].Link.BeginGroup = true;	// als Abtrennung

						#endregion
						
						break;

					case "Einfügen":

						#region "  Einfügen  "

						Bar barPicture3 = new Bar();					
						barPicture3.BarName = "PictureBar3";
						barPicture3.Text = "Einfügen";
						barPicture3.OptionsBar.AllowQuickCustomization = false;
						barPicture3.OptionsBar.DisableClose = false;
						barPicture3.OptionsBar.DrawDragBorder = true;
						barPicture3.OptionsBar.MultiLine = false;
						barPicture3.OptionsBar.UseWholeRow = false;
						barPicture3.Manager = this.barManager1;
						barPicture3.DockRow = 1;
						barPicture3.DockCol = 2;
						barPicture3.DockStyle = BarDockStyle.Top;
		
						BarLargeButtonItem btnItem8 = new BarLargeButtonItem();
						btnItem8.Name = "bPageBreak";
						btnItem8.ImageIndex = SDImages.ImageLoader.GetImageIndexFromList(mclsAppSettings.ImageList16, 89);
						AddBarItemTooltip(btnItem8, "Seitenumbruch einfügen");
						btnItem8.ItemClick += new ItemClickEventHandler(mnuInsert_PageBreak_Click);
						barPicture3.AddItem(btnItem8);
						this.barManager1.Items.Add(btnItem8);

						BarLargeButtonItem btnItem9 = new BarLargeButtonItem();
						btnItem9.Name = "bInsertImage";
						btnItem9.ImageIndex = SDImages.ImageLoader.GetImageIndexFromList(mclsAppSettings.ImageList16, 91);
						AddBarItemTooltip(btnItem9, "Bild einfügen");
						btnItem9.ItemClick += new ItemClickEventHandler(mnuInsert_ImageAsCharacter_Click);
						barPicture3.AddItem(btnItem9);
						this.barManager1.Items.Add(btnItem9);
						
						barManager1.Bars.Add(barPicture3);
						// Starts a new group at the second link, the image button.
						barManager1.Bars["PictureBar3"].LinksPersistInfo[1].Link.BeginGroup = true;	// als Abtrennung

						#endregion
						
						break;

					case "Format":
						
						#region "  Format  "

						Bar barPicture4 = new Bar();					
						barPicture4.BarName = "PictureBar4";
						barPicture4.Text = "Format";
						barPicture4.OptionsBar.AllowQuickCustomization = false;
						barPicture4.OptionsBar.DisableClose = false;
						barPicture4.OptionsBar.DrawDragBorder = true;
						barPicture4.OptionsBar.MultiLine = false;
						barPicture4.OptionsBar.UseWholeRow = false;
						barPicture4.Manager = this.barManager1;
						barPicture4.DockRow = 1;
						barPicture4.DockCol = 3;
						barPicture4.DockStyle = BarDockStyle.Top;

						BarLargeButtonItem btnItemTxt = new BarLargeButtonItem();
						btnItemTxt.Name = "bTextColor";
						btnItemTxt.ImageIndex = SDImages.ImageLoader.GetImageIndexFromList(mclsAppSettings.ImageList16, 97);
						AddBarItemTooltip(btnItemTxt, "Textfarbe");
						btnItemTxt.ItemClick += new ItemClickEventHandler(mnuFormat_Character_Click);
						barPicture4.AddItem(btnItemTxt);
						this.barManager1.Items.Add(btnItemTxt);

						BarLargeButtonItem btnItemBg = new BarLargeButtonItem();
						btnItemBg.Name = "bBackground";
						btnItemBg.ImageIndex = SDImages.ImageLoader.GetImageIndexFromList(mclsAppSettings.ImageList16, 99);
						AddBarItemTooltip(btnItemBg, "Hintergrundfarbe");
						btnItemBg.ItemClick += new ItemClickEventHandler(mnuFormat_Background_ItemClick);
						barPicture4.AddItem(btnItemBg);
						this.barManager1.Items.Add(btnItemBg);
						
						barManager1.Bars.Add(barPicture4);

						#endregion
						
						break;
				}
			}
			catch (Exception ex)
			{
				mclsAppSettings.ExHandler.ShowException(ex);
				return;
			}
		}

		/// <summary>
		/// Wraps the text in a SuperToolTip with a single title item.
		/// </summary>
		private void AddBarItemTooltip(BarButtonItem bItem, string sTip)
		{
			try
			{
				DevExpress.Utils.SuperToolTip sTooltip = new DevExpress.Utils.SuperToolTip();
				DevExpress.Utils.ToolTipTitleItem sTitleItem = new DevExpress.Utils.ToolTipTitleItem();
				sTitleItem.Text =  sTip;
				sTooltip.Items.Add(sTitleItem);
				
				bItem.SuperTip = sTooltip;
			}
			catch (Exception ex)
			{
				mclsAppSettings.ExHandler.ShowException(ex);
			}
		}

        /// <summary>
        /// The same tooltip construction as the overload above, for edit items.
        /// </summary>
        private void AddBarItemTooltip(BarEditItem bItem, string sTip)
        {
            try
            {
                DevExpress.Utils.SuperToolTip sTooltip = new DevExpress.Utils.SuperToolTip();
                DevExpress.Utils.ToolTipTitleItem sTitleItem = new DevExpress.Utils.ToolTipTitleItem();
                sTitleItem.Text = sTip;
                sTooltip.Items.Add(sTitleItem);

                bItem.SuperTip = sTooltip;
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Applies the colour from a bar edit item to the selection. The item's Name picks
        /// background or text colour, and any other name is ignored.
        /// </summary>
        private void colEdit1_ColorChanged(object sender, EventArgs e)
		{
			try
			{
				BarEditItem editItem = sender as BarEditItem;
				string sEditValue = editItem.EditValue.ToString();
    
				switch(editItem.Name)
				{
					case "bBackgroundColor":
						SDTextControl1.TextControl.Selection.TextBackColor = SelectedColor(sEditValue, true);
						break;
		
					case "bTextColor":
						SDTextControl1.TextControl.Selection.ForeColor = SelectedColor(sEditValue, false);
						break;
				}
			}
			catch (Exception ex)
			{
				mclsAppSettings.ExHandler.ShowException(ex);
				return;
			}
		}
		
		/// <summary>
		/// Parses the ToString form of a Color into four ARGB numbers, falling back to white for
		/// backgrounds or black for text. For "Color [A=255, R=10, G=20, B=30]", the stripping
		/// leaves "255, 10, 20, 30", which gives FromArgb(255,10,20,30). A named colour such as
		/// "Color [Red]" does not parse, so the fallback is returned.
		/// </summary>
		private Color SelectedColor(string sEditValue, bool boWhite)
		{

            Color clr;
            clr = new Color();

			if(boWhite)
			{
				clr = Color.White;
			}		
			else
			{
				clr = Color.Black;
			}

			try
			{
                string[] Rgb = sEditValue.Replace("Color", "").Replace("]", "").Replace("[", "")
                         .Replace("A", "").Replace("R", "")
						 .Replace("G", "").Replace("B", "").Replace("=", "").Split(",".ToCharArray());

				clr = Color.FromArgb(Convert.ToInt32(Rgb[0]), Convert.ToInt32(Rgb[1]), Convert.ToInt32(Rgb[2]), Convert.ToInt32(Rgb[3]));
				return clr;
			}
			catch 
			{
				return clr;
			}
		}

		/// <summary>
		/// Designer code. It builds the main bar "Tools" on dock row 0 across the whole row with
		/// six submenus, wires every item's ItemClick to the handlers below, and attaches the
		/// Closing and Load events.
		/// </summary>
		private void InitializeComponent()
		{
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.SDTextControl1 = new ZallaFen.Controls.IO.SDTextControl();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.barManager1 = new DevExpress.XtraBars.BarManager();
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.mnuDoc = new DevExpress.XtraBars.BarSubItem();
            this.mnuDoc_PageSetup = new DevExpress.XtraBars.BarLargeButtonItem();
            this.mnuDoc_Preview = new DevExpress.XtraBars.BarLargeButtonItem();
            this.mnuDoc_Print = new DevExpress.XtraBars.BarLargeButtonItem();
            this.mnuDoc_Export = new DevExpress.XtraBars.BarLargeButtonItem();
            this.mnuDoc_MailAsPdf = new DevExpress.XtraBars.BarLargeButtonItem();
            this.mnuDoc_Close = new DevExpress.XtraBars.BarLargeButtonItem();
            this.mnuEdit = new DevExpress.XtraBars.BarSubItem();
            this.mnuEdit_Headers = new DevExpress.XtraBars.BarCheckItem();
            this.mnuEdit_Footers = new DevExpress.XtraBars.BarCheckItem();
            this.mnuView = new DevExpress.XtraBars.BarSubItem();
            this.mnuView_Normal = new DevExpress.XtraBars.BarCheckItem();
            this.mnuView_PageLayout = new DevExpress.XtraBars.BarCheckItem();
            this.mnuView_HeadersAndFooters = new DevExpress.XtraBars.BarCheckItem();
            this.mnuView_Zoom = new DevExpress.XtraBars.BarSubItem();
            this.mnuView_Zoom_25 = new DevExpress.XtraBars.BarCheckItem();
            this.mnuView_Zoom_50 = new DevExpress.XtraBars.BarCheckItem();
            this.mnuView_Zoom_75 = new DevExpress.XtraBars.BarCheckItem();
            this.mnuView_Zoom_100 = new DevExpress.XtraBars.BarCheckItem();
            this.mnuView_Zoom_150 = new DevExpress.XtraBars.BarCheckItem();
            this.mnuView_Zoom_200 = new DevExpress.XtraBars.BarCheckItem();
            this.mnuInsert = new DevExpress.XtraBars.BarSubItem();
            this.mnuInsert_PageBreak = new DevExpress.XtraBars.BarLargeButtonItem();
            this.mnuInsert_ImageAsCharacter = new DevExpress.XtraBars.BarLargeButtonItem();
            this.mnuFormat = new DevExpress.XtraBars.BarSubItem();
            this.mnuFormat_Character = new DevExpress.XtraBars.BarLargeButtonItem();
            this.mnuFormat_Background = new DevExpress.XtraBars.BarLargeButtonItem();
            this.mnuFormat_HeadersAndFooters = new DevExpress.XtraBars.BarLargeButtonItem();
            this.mnuTable = new DevExpress.XtraBars.BarSubItem();
            this.mnuTable_Insert = new DevExpress.XtraBars.BarSubItem();
            this.mnuTable_Insert_Table = new DevExpress.XtraBars.BarLargeButtonItem();
            this.mnuTable_Insert_ColToTheLeft = new DevExpress.XtraBars.BarLargeButtonItem();
            this.mnuTable_insert_ColToTheRight = new DevExpress.XtraBars.BarLargeButtonItem();
            this.mnuTable_Insert_RowAbove = new DevExpress.XtraBars.BarLargeButtonItem();
            this.mnuTable_Insert_RowBelow = new DevExpress.XtraBars.BarLargeButtonItem();
            this.mnuTable_Delete = new DevExpress.XtraBars.BarSubItem();
            this.mnuTable_Delete_Table = new DevExpress.XtraBars.BarLargeButtonItem();
            this.mnuTable_Delete_Column = new DevExpress.XtraBars.BarLargeButtonItem();
            this.mnuTable_Delete_Rows = new DevExpress.XtraBars.BarLargeButtonItem();
            this.mnuTable_Split = new DevExpress.XtraBars.BarSubItem();
            this.mnuTable_Split_Above = new DevExpress.XtraBars.BarLargeButtonItem();
            this.mnuTable_Split_Below = new DevExpress.XtraBars.BarLargeButtonItem();
            this.mnuTable_Select = new DevExpress.XtraBars.BarSubItem();
            this.mnuTable_Select_Table = new DevExpress.XtraBars.BarLargeButtonItem();
            this.mnuTable_Select_Row = new DevExpress.XtraBars.BarLargeButtonItem();
            this.mnuTable_Select_Cell = new DevExpress.XtraBars.BarLargeButtonItem();
            this.mnuTable_Properties = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            this.SuspendLayout();
            // 
            // SDTextControl1
            // 
            this.SDTextControl1.AdvancedErrorMessages = false;
            this.SDTextControl1.AllowUndo = true;
            this.SDTextControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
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
            this.SDTextControl1.Location = new System.Drawing.Point(0, 30);
            this.SDTextControl1.Name = "SDTextControl1";
            this.SDTextControl1.PosDatas = null;
            this.SDTextControl1.RowAllowPageBreak = true;
            this.SDTextControl1.Size = new System.Drawing.Size(616, 466);
            this.SDTextControl1.SpellChecker = null;
            this.SDTextControl1.TabIndex = 0;
            this.SDTextControl1.TemplatesName = null;
            this.SDTextControl1.TemplatesPath = "Templates\\";
            this.SDTextControl1.UsedPrinter = null;
            // 
            // barManager1
            // 
            this.barManager1.AllowCustomization = false;
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar1});
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.mnuDoc,
            this.mnuDoc_PageSetup,
            this.mnuDoc_Preview,
            this.mnuDoc_Print,
            this.mnuDoc_Export,
            this.mnuDoc_MailAsPdf,
            this.mnuDoc_Close,
            this.mnuView,
            this.mnuView_Normal,
            this.mnuView_PageLayout,
            this.mnuView_HeadersAndFooters,
            this.mnuView_Zoom,
            this.mnuView_Zoom_25,
            this.mnuView_Zoom_50,
            this.mnuView_Zoom_75,
            this.mnuView_Zoom_100,
            this.mnuView_Zoom_150,
            this.mnuView_Zoom_200,
            this.mnuEdit,
            this.mnuEdit_Headers,
            this.mnuEdit_Footers,
            this.mnuInsert,
            this.mnuInsert_PageBreak,
            this.mnuInsert_ImageAsCharacter,
            this.mnuFormat,
            this.mnuFormat_Character,
            this.mnuFormat_HeadersAndFooters,
            this.mnuTable,
            this.mnuTable_Insert,
            this.mnuTable_Delete,
            this.mnuTable_Split,
            this.mnuTable_Select,
            this.mnuTable_Properties,
            this.mnuTable_Insert_Table,
            this.mnuTable_Insert_ColToTheLeft,
            this.mnuTable_insert_ColToTheRight,
            this.mnuTable_Insert_RowAbove,
            this.mnuTable_Insert_RowBelow,
            this.mnuTable_Delete_Table,
            this.mnuTable_Delete_Column,
            this.mnuTable_Delete_Rows,
            this.mnuTable_Split_Above,
            this.mnuTable_Split_Below,
            this.mnuTable_Select_Table,
            this.mnuTable_Select_Row,
            this.mnuTable_Select_Cell,
            this.mnuFormat_Background});
            this.barManager1.MaxItemId = 51;
            // 
            // bar1
            // 
            this.bar1.Appearance.Options.UseFont = true;
            this.bar1.BarName = "Tools";
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuDoc),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuEdit),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuView),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuInsert),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuFormat),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuTable)});
            this.bar1.OptionsBar.AllowQuickCustomization = false;
            this.bar1.OptionsBar.DisableClose = true;
            this.bar1.OptionsBar.DisableCustomization = true;
            this.bar1.OptionsBar.DrawDragBorder = false;
            this.bar1.OptionsBar.UseWholeRow = true;
            this.bar1.Text = "Main";
            // 
            // mnuDoc
            // 
            this.mnuDoc.Caption = "Dokument";
            this.mnuDoc.Id = 0;
            this.mnuDoc.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuDoc_PageSetup),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuDoc_Preview),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuDoc_Print),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuDoc_Export, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuDoc_MailAsPdf),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuDoc_Close, true)});
            this.mnuDoc.Name = "mnuDoc";
            // 
            // mnuDoc_PageSetup
            // 
            this.mnuDoc_PageSetup.Appearance.Options.UseFont = true;
            this.mnuDoc_PageSetup.Caption = "Seite einrichten";
            this.mnuDoc_PageSetup.Id = 1;
            this.mnuDoc_PageSetup.Name = "mnuDoc_PageSetup";
            this.mnuDoc_PageSetup.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuDoc_PageSetup_Click);
            // 
            // mnuDoc_Preview
            // 
            this.mnuDoc_Preview.Appearance.Options.UseFont = true;
            this.mnuDoc_Preview.Caption = "Seitenvorschau";
            this.mnuDoc_Preview.Id = 2;
            this.mnuDoc_Preview.Name = "mnuDoc_Preview";
            this.mnuDoc_Preview.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuDoc_Preview_Click);
            // 
            // mnuDoc_Print
            // 
            this.mnuDoc_Print.Appearance.Options.UseFont = true;
            this.mnuDoc_Print.Caption = "Drucken";
            this.mnuDoc_Print.Id = 3;
            this.mnuDoc_Print.Name = "mnuDoc_Print";
            this.mnuDoc_Print.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuDoc_Print_Click);
            // 
            // mnuDoc_Export
            // 
            this.mnuDoc_Export.Appearance.Options.UseFont = true;
            this.mnuDoc_Export.Caption = "Speichern unter";
            this.mnuDoc_Export.Id = 5;
            this.mnuDoc_Export.Name = "mnuDoc_Export";
            this.mnuDoc_Export.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuDoc_Export_Click);
            // 
            // mnuDoc_MailAsPdf
            // 
            this.mnuDoc_MailAsPdf.Appearance.Options.UseFont = true;
            this.mnuDoc_MailAsPdf.Caption = "Als PDF mailen";
            this.mnuDoc_MailAsPdf.Id = 6;
            this.mnuDoc_MailAsPdf.Name = "mnuDoc_MailAsPdf";
            this.mnuDoc_MailAsPdf.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuDoc_MailAsPdf_Click);
            // 
            // mnuDoc_Close
            // 
            this.mnuDoc_Close.Appearance.Options.UseFont = true;
            this.mnuDoc_Close.Caption = "Schliessen";
            this.mnuDoc_Close.Id = 7;
            this.mnuDoc_Close.Name = "mnuDoc_Close";
            this.mnuDoc_Close.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuDoc_Close_Click);
            // 
            // mnuEdit
            // 
            this.mnuEdit.Caption = "Bearbeiten";
            this.mnuEdit.Id = 19;
            this.mnuEdit.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuEdit_Headers),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuEdit_Footers)});
            this.mnuEdit.Name = "mnuEdit";
            this.mnuEdit.Popup += new System.EventHandler(this.mnuEdit_Popup);
            // 
            // mnuEdit_Headers
            // 
            this.mnuEdit_Headers.Appearance.Options.UseFont = true;
            this.mnuEdit_Headers.Caption = "Kopfzeile";
            this.mnuEdit_Headers.Id = 20;
            this.mnuEdit_Headers.Name = "mnuEdit_Headers";
            this.mnuEdit_Headers.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuEdit_Headers_Click);
            // 
            // mnuEdit_Footers
            // 
            this.mnuEdit_Footers.Appearance.Options.UseFont = true;
            this.mnuEdit_Footers.Caption = "Fusszeile";
            this.mnuEdit_Footers.Id = 21;
            this.mnuEdit_Footers.Name = "mnuEdit_Footers";
            this.mnuEdit_Footers.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuEdit_Footers_Click);
            // 
            // mnuView
            // 
            this.mnuView.Caption = "Ansicht";
            this.mnuView.Id = 8;
            this.mnuView.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuView_Normal),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuView_PageLayout),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuView_HeadersAndFooters),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuView_Zoom, true)});
            this.mnuView.Name = "mnuView";
            this.mnuView.Popup += new System.EventHandler(this.mnuView_Popup);
            // 
            // mnuView_Normal
            // 
            this.mnuView_Normal.Appearance.Options.UseFont = true;
            this.mnuView_Normal.Caption = "Normal";
            this.mnuView_Normal.Id = 9;
            this.mnuView_Normal.Name = "mnuView_Normal";
            this.mnuView_Normal.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuView_Normal_Click);
            // 
            // mnuView_PageLayout
            // 
            this.mnuView_PageLayout.Appearance.Options.UseFont = true;
            this.mnuView_PageLayout.Caption = "Seitenlayout";
            this.mnuView_PageLayout.Id = 10;
            this.mnuView_PageLayout.Name = "mnuView_PageLayout";
            this.mnuView_PageLayout.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuView_PageLayout_Click);
            // 
            // mnuView_HeadersAndFooters
            // 
            this.mnuView_HeadersAndFooters.Appearance.Options.UseFont = true;
            this.mnuView_HeadersAndFooters.Caption = "Kopf- und Fusszeilen";
            this.mnuView_HeadersAndFooters.Id = 11;
            this.mnuView_HeadersAndFooters.Name = "mnuView_HeadersAndFooters";
            this.mnuView_HeadersAndFooters.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuView_HeadersAndFooters_Click);
            // 
            // mnuView_Zoom
            // 
            this.mnuView_Zoom.Appearance.Options.UseFont = true;
            this.mnuView_Zoom.Caption = "Zoom";
            this.mnuView_Zoom.Id = 12;
            this.mnuView_Zoom.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuView_Zoom_25),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuView_Zoom_50),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuView_Zoom_75),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuView_Zoom_100),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuView_Zoom_150),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuView_Zoom_200)});
            this.mnuView_Zoom.Name = "mnuView_Zoom";
            this.mnuView_Zoom.Popup += new System.EventHandler(this.mnuView_Zoom_Click);
            // 
            // mnuView_Zoom_25
            // 
            this.mnuView_Zoom_25.Appearance.Options.UseFont = true;
            this.mnuView_Zoom_25.Caption = "25%";
            this.mnuView_Zoom_25.Id = 13;
            this.mnuView_Zoom_25.Name = "mnuView_Zoom_25";
            this.mnuView_Zoom_25.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuView_Zoom_25_Click);
            // 
            // mnuView_Zoom_50
            // 
            this.mnuView_Zoom_50.Appearance.Options.UseFont = true;
            this.mnuView_Zoom_50.Caption = "50%";
            this.mnuView_Zoom_50.Id = 14;
            this.mnuView_Zoom_50.Name = "mnuView_Zoom_50";
            this.mnuView_Zoom_50.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuView_Zoom_50_Click);
            // 
            // mnuView_Zoom_75
            // 
            this.mnuView_Zoom_75.Appearance.Options.UseFont = true;
            this.mnuView_Zoom_75.Caption = "75%";
            this.mnuView_Zoom_75.Id = 15;
            this.mnuView_Zoom_75.Name = "mnuView_Zoom_75";
            this.mnuView_Zoom_75.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuView_Zoom_75_Click);
            // 
            // mnuView_Zoom_100
            // 
            this.mnuView_Zoom_100.Appearance.Options.UseFont = true;
            this.mnuView_Zoom_100.Caption = "100%";
            this.mnuView_Zoom_100.Id = 16;
            this.mnuView_Zoom_100.Name = "mnuView_Zoom_100";
            this.mnuView_Zoom_100.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuView_Zoom_100_Click);
            // 
            // mnuView_Zoom_150
            // 
            this.mnuView_Zoom_150.Appearance.Options.UseFont = true;
            this.mnuView_Zoom_150.Caption = "150%";
            this.mnuView_Zoom_150.Id = 17;
            this.mnuView_Zoom_150.Name = "mnuView_Zoom_150";
            this.mnuView_Zoom_150.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuView_Zoom_150_Click);
            // 
            // mnuView_Zoom_200
            // 
            this.mnuView_Zoom_200.Appearance.Options.UseFont = true;
            this.mnuView_Zoom_200.Caption = "200%";
            this.mnuView_Zoom_200.Id = 18;
            this.mnuView_Zoom_200.Name = "mnuView_Zoom_200";
            this.mnuView_Zoom_200.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuView_Zoom_200_Click);
            // 
            // mnuInsert
            // 
            this.mnuInsert.Appearance.Options.UseFont = true;
            this.mnuInsert.Caption = "Einfügen";
            this.mnuInsert.Id = 23;
            this.mnuInsert.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuInsert_PageBreak),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuInsert_ImageAsCharacter, true)});
            this.mnuInsert.Name = "mnuInsert";
            // 
            // mnuInsert_PageBreak
            // 
            this.mnuInsert_PageBreak.Appearance.Options.UseFont = true;
            this.mnuInsert_PageBreak.Caption = "Seitenvorschub";
            this.mnuInsert_PageBreak.Id = 24;
            this.mnuInsert_PageBreak.Name = "mnuInsert_PageBreak";
            this.mnuInsert_PageBreak.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuInsert_PageBreak_Click);
            // 
            // mnuInsert_ImageAsCharacter
            // 
            this.mnuInsert_ImageAsCharacter.Appearance.Options.UseFont = true;
            this.mnuInsert_ImageAsCharacter.Caption = "Grafik";
            this.mnuInsert_ImageAsCharacter.Id = 25;
            this.mnuInsert_ImageAsCharacter.Name = "mnuInsert_ImageAsCharacter";
            this.mnuInsert_ImageAsCharacter.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuInsert_ImageAsCharacter_Click);
            // 
            // mnuFormat
            // 
            this.mnuFormat.Appearance.Options.UseFont = true;
            this.mnuFormat.Caption = "Format";
            this.mnuFormat.Id = 28;
            this.mnuFormat.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuFormat_Character),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuFormat_Background),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuFormat_HeadersAndFooters, true)});
            this.mnuFormat.Name = "mnuFormat";
            // 
            // mnuFormat_Character
            // 
            this.mnuFormat_Character.Appearance.Options.UseFont = true;
            this.mnuFormat_Character.Caption = "Zeichen";
            this.mnuFormat_Character.Id = 29;
            this.mnuFormat_Character.Name = "mnuFormat_Character";
            this.mnuFormat_Character.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuFormat_Character_Click);
            // 
            // mnuFormat_Background
            // 
            this.mnuFormat_Background.Appearance.Options.UseFont = true;
            this.mnuFormat_Background.Caption = "Hintergrund";
            this.mnuFormat_Background.Id = 50;
            this.mnuFormat_Background.Name = "mnuFormat_Background";
            this.mnuFormat_Background.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuFormat_Background_ItemClick);
            // 
            // mnuFormat_HeadersAndFooters
            // 
            this.mnuFormat_HeadersAndFooters.Appearance.Options.UseFont = true;
            this.mnuFormat_HeadersAndFooters.Caption = "Kopf- und Fusszeilen";
            this.mnuFormat_HeadersAndFooters.Id = 30;
            this.mnuFormat_HeadersAndFooters.Name = "mnuFormat_HeadersAndFooters";
            this.mnuFormat_HeadersAndFooters.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuFormat_HeadersAndFooters_Click);
            // 
            // mnuTable
            // 
            this.mnuTable.Appearance.Options.UseFont = true;
            this.mnuTable.Caption = "Tabelle";
            this.mnuTable.Id = 31;
            this.mnuTable.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuTable_Insert),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuTable_Delete),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuTable_Split),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuTable_Select),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuTable_Properties)});
            this.mnuTable.Name = "mnuTable";
            // 
            // mnuTable_Insert
            // 
            this.mnuTable_Insert.Appearance.Options.UseFont = true;
            this.mnuTable_Insert.Caption = "Einfügen";
            this.mnuTable_Insert.Id = 80;
            this.mnuTable_Insert.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuTable_Insert_Table),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuTable_Insert_ColToTheLeft, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuTable_insert_ColToTheRight),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuTable_Insert_RowAbove, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuTable_Insert_RowBelow)});
            this.mnuTable_Insert.Name = "mnuTable_Insert";
            // 
            // mnuTable_Insert_Table
            // 
            this.mnuTable_Insert_Table.Appearance.Options.UseFont = true;
            this.mnuTable_Insert_Table.Caption = "Tabelle";
            this.mnuTable_Insert_Table.Id = 86;
            this.mnuTable_Insert_Table.Name = "mnuTable_Insert_Table";
            this.mnuTable_Insert_Table.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuTable_Insert_Table_Click);
            // 
            // mnuTable_Insert_ColToTheLeft
            // 
            this.mnuTable_Insert_ColToTheLeft.Appearance.Options.UseFont = true;
            this.mnuTable_Insert_ColToTheLeft.Caption = "Spalte links";
            this.mnuTable_Insert_ColToTheLeft.Id = 87;
            this.mnuTable_Insert_ColToTheLeft.Name = "mnuTable_Insert_ColToTheLeft";
            this.mnuTable_Insert_ColToTheLeft.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuTable_Insert_ColToTheLeft_Click);
            // 
            // mnuTable_insert_ColToTheRight
            // 
            this.mnuTable_insert_ColToTheRight.Appearance.Options.UseFont = true;
            this.mnuTable_insert_ColToTheRight.Caption = "Spalte rechts";
            this.mnuTable_insert_ColToTheRight.Id = 88;
            this.mnuTable_insert_ColToTheRight.Name = "mnuTable_insert_ColToTheRight";
            this.mnuTable_insert_ColToTheRight.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuTable_insert_ColToTheRight_Click);
            // 
            // mnuTable_Insert_RowAbove
            // 
            this.mnuTable_Insert_RowAbove.Appearance.Options.UseFont = true;
            this.mnuTable_Insert_RowAbove.Caption = "Zeile oben";
            this.mnuTable_Insert_RowAbove.Id = 89;
            this.mnuTable_Insert_RowAbove.Name = "mnuTable_Insert_RowAbove";
            this.mnuTable_Insert_RowAbove.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuTable_Insert_RowAbove_Click);
            // 
            // mnuTable_Insert_RowBelow
            // 
            this.mnuTable_Insert_RowBelow.Appearance.Options.UseFont = true;
            this.mnuTable_Insert_RowBelow.Caption = "Zeile unten";
            this.mnuTable_Insert_RowBelow.Id = 90;
            this.mnuTable_Insert_RowBelow.Name = "mnuTable_Insert_RowBelow";
            this.mnuTable_Insert_RowBelow.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuTable_Insert_RowBelow_Click);
            // 
            // mnuTable_Delete
            // 
            this.mnuTable_Delete.Appearance.Options.UseFont = true;
            this.mnuTable_Delete.Caption = "Löschen";
            this.mnuTable_Delete.Id = 81;
            this.mnuTable_Delete.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuTable_Delete_Table),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuTable_Delete_Column),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuTable_Delete_Rows)});
            this.mnuTable_Delete.Name = "mnuTable_Delete";
            // 
            // mnuTable_Delete_Table
            // 
            this.mnuTable_Delete_Table.Appearance.Options.UseFont = true;
            this.mnuTable_Delete_Table.Caption = "Tabelle";
            this.mnuTable_Delete_Table.Id = 91;
            this.mnuTable_Delete_Table.Name = "mnuTable_Delete_Table";
            this.mnuTable_Delete_Table.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuTable_Delete_Table_Click);
            // 
            // mnuTable_Delete_Column
            // 
            this.mnuTable_Delete_Column.Appearance.Options.UseFont = true;
            this.mnuTable_Delete_Column.Caption = "Spalte";
            this.mnuTable_Delete_Column.Id = 92;
            this.mnuTable_Delete_Column.Name = "mnuTable_Delete_Column";
            this.mnuTable_Delete_Column.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuTable_Delete_Column_Click);
            // 
            // mnuTable_Delete_Rows
            // 
            this.mnuTable_Delete_Rows.Appearance.Options.UseFont = true;
            this.mnuTable_Delete_Rows.Caption = "Zeile";
            this.mnuTable_Delete_Rows.Id = 93;
            this.mnuTable_Delete_Rows.Name = "mnuTable_Delete_Rows";
            this.mnuTable_Delete_Rows.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuTable_Delete_Rows_Click);
            // 
            // mnuTable_Split
            // 
            this.mnuTable_Split.Appearance.Options.UseFont = true;
            this.mnuTable_Split.Caption = "Trennen";
            this.mnuTable_Split.Id = 83;
            this.mnuTable_Split.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuTable_Split_Above),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuTable_Split_Below)});
            this.mnuTable_Split.Name = "mnuTable_Split";
            // 
            // mnuTable_Split_Above
            // 
            this.mnuTable_Split_Above.Appearance.Options.UseFont = true;
            this.mnuTable_Split_Above.Caption = "Oberhalb";
            this.mnuTable_Split_Above.Id = 94;
            this.mnuTable_Split_Above.Name = "mnuTable_Split_Above";
            this.mnuTable_Split_Above.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuTable_Split_Above_Click);
            // 
            // mnuTable_Split_Below
            // 
            this.mnuTable_Split_Below.Appearance.Options.UseFont = true;
            this.mnuTable_Split_Below.Caption = "Unterhalb";
            this.mnuTable_Split_Below.Id = 95;
            this.mnuTable_Split_Below.Name = "mnuTable_Split_Below";
            this.mnuTable_Split_Below.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuTable_Split_Below_Click);
            // 
            // mnuTable_Select
            // 
            this.mnuTable_Select.Appearance.Options.UseFont = true;
            this.mnuTable_Select.Caption = "Auswählen";
            this.mnuTable_Select.Id = 84;
            this.mnuTable_Select.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuTable_Select_Table),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuTable_Select_Row),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuTable_Select_Cell)});
            this.mnuTable_Select.Name = "mnuTable_Select";
            // 
            // mnuTable_Select_Table
            // 
            this.mnuTable_Select_Table.Appearance.Options.UseFont = true;
            this.mnuTable_Select_Table.Caption = "Tabelle";
            this.mnuTable_Select_Table.Id = 96;
            this.mnuTable_Select_Table.Name = "mnuTable_Select_Table";
            this.mnuTable_Select_Table.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuTable_Select_Table_Click);
            // 
            // mnuTable_Select_Row
            // 
            this.mnuTable_Select_Row.Appearance.Options.UseFont = true;
            this.mnuTable_Select_Row.Caption = "Zeile";
            this.mnuTable_Select_Row.Id = 97;
            this.mnuTable_Select_Row.Name = "mnuTable_Select_Row";
            this.mnuTable_Select_Row.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuTable_Select_Row_Click);
            // 
            // mnuTable_Select_Cell
            // 
            this.mnuTable_Select_Cell.Appearance.Options.UseFont = true;
            this.mnuTable_Select_Cell.Caption = "Zelle";
            this.mnuTable_Select_Cell.Id = 98;
            this.mnuTable_Select_Cell.Name = "mnuTable_Select_Cell";
            this.mnuTable_Select_Cell.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuTable_Select_Cell_Click);
            // 
            // mnuTable_Properties
            // 
            this.mnuTable_Properties.Appearance.Options.UseFont = true;
            this.mnuTable_Properties.Caption = "Eigenschaften";
            this.mnuTable_Properties.Id = 85;
            this.mnuTable_Properties.Name = "mnuTable_Properties";
            this.mnuTable_Properties.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuTable_Properties_Click);
            // 
            // frmReportsEditor
            // 
            this.ClientSize = new System.Drawing.Size(616, 498);
            this.Controls.Add(this.SDTextControl1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "frmReportsEditor";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Tag = "LoadDevExSpellChecker=False";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.frmReportsEditor_Closing);
            this.Load += new System.EventHandler(this.frmReportsEditor_Load);
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            this.ResumeLayout(false);
        }

		/// <summary>
		/// A close is blocked whenever CancelEdit returns false. Only a close that goes ahead sets
		/// IsClosed.
		/// </summary>
		private void frmReportsEditor_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			e.Cancel = !CancelEdit();

			if (!e.Cancel)
			{
				mClosed = true;
			}
		}

		/// <summary>
		/// ForceInitialize runs before AddBar so the bar manager is ready to take new bars. The
		/// call order of the four AddBar calls gives their dock columns. The spell checker is set
		/// up last, after the event hooks.
		/// </summary>
		private void frmReportsEditor_Load(object sender, System.EventArgs e)
		{
			try
			{
				barManager1.ForceInitialize();
				AddBar("Standard");
				AddBar("Tabelle");
				AddBar("Einfügen");
				AddBar("Format");
		
				// Fill docking replaces the designer's anchors and fixed location.
				SDTextControl1.Dock = DockStyle.Fill;

                cmnuTmp = mclsAppSettings.ContextMenue("TextControl");

				AppRoutines.ColorizeSDTextControl(new ZallaFen.SkinHelper(mclsAppSettings.OpticalStyle), SDTextControl1);

                // 07.06.2012
                // custom font
                if (ZallaFen.GlobalSettings.WinFormsDefaultFontName != "Tahoma"
                     || ZallaFen.GlobalSettings.WinFormsDefaultFontSize != 8.25F)
                {
                    ZallaFen.ScreenHandler.AssignFontToContextMenuStrip(cmnuTmp,
                                            ZallaFen.GlobalSettings.WinFormsDefaultFontName, ZallaFen.GlobalSettings.WinFormsDefaultFontSize);
                    SDTextControl1.SetControlFont(ZallaFen.GlobalSettings.WinFormsDefaultFontName);
                }

				// The formatting printer comes from the ini values, replacing the designer value
				// "Standard".
				SDTextControl1.FormattingPrinter = mclsAppSettings.IniValues.DocsFormatting_UsedFormattingPrinter;
				
				SDTextControl1.TextControl.TextContextMenuOpening += new TXTextControl.TextContextMenuEventHandler(TextControl_TextContextMenuOpening);
				SDTextControl1.TextControl.InputPositionChanged += new System.EventHandler(TextControl_InputPositionChanged);

				SetSpellChecker(true);
			}
			catch (Exception ex)
			{
				mclsAppSettings.ExHandler.ShowException(ex);
				return;
			}
		}

		/// <summary>
		/// Refreshes the status information only while the form is visible.
		/// </summary>
		private void TextControl_InputPositionChanged(object sender, EventArgs e)
		{
			try
			{
				if (this.Visible)
				{
					SDTextControl1.DisplayInfo();
				}
			}
			catch(Exception exc)
			{
				mclsAppSettings.ExHandler.ShowException(exc);
			}
		}

		/// <summary>
		/// Swaps in the application's own context menu unless spell checking is on and the menu
		/// about to open is the spell-check menu, which is left in place. SetMenuSource is told
		/// which editor the menu belongs to. Errors are only logged.
		/// </summary>
		private void TextControl_TextContextMenuOpening(object sender, TXTextControl.TextContextMenuEventArgs e)
		{
            try
            {
                bool bShowCustomContext = true;

                if (mclsAppSettings.IniValues.Program_UseSpellChecking)
                {
                    if (AppRoutines.IsSpellCheckContextMenu(e.TextContextMenu))
                    {
                        bShowCustomContext = false;
                    }
                }

                if (bShowCustomContext)
                {
                    e.TextContextMenu = this.cmnuTmp;
                    mclsAppSettings.SetMenuSource(SDTextControl1);
                }
            }
            catch (Exception exc)
            {
                mclsAppSettings.ExHandler.WriteException(exc);
            }
		}

		private void mnuDoc_Preview_Click(object sender, System.EventArgs e)
		{
			this.DocumentPrint(true);
		}

		private void mnuDoc_PageSetup_Click(object sender, System.EventArgs e)
		{
			SDTextControl1.DlgPageSetup();
		}

		private void mnuDoc_Print_Click(object sender, System.EventArgs e)
		{
			this.DocumentPrint(false);
		}

		private void mnuView_Normal_Click(object sender, System.EventArgs e)
		{
			SDTextControl1.TextControl.ViewMode = TXTextControl.ViewMode.NormalView;
		}

		private void mnuView_PageLayout_Click(object sender, System.EventArgs e)
		{
			SDTextControl1.TextControl.ViewMode = TXTextControl.ViewMode.PageView;
		}

		/// <summary>
		/// Toggles header and footer editing: it activates when none is active and deactivates
		/// otherwise. Exceptions are swallowed.
		/// </summary>
		private void mnuView_HeadersAndFooters_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (SDTextControl1.ActiveHeaderFooter == null) 
				{
					SDTextControl1.HeadersAndFootersActivate();
				}
				else
				{
					SDTextControl1.ActiveHeaderFooter.Deactivate();
				}
			}
			catch 
			{
			}
		}

		/// <summary>
		/// Runs when the zoom submenu opens and checks the entry matching the current zoom. A
		/// factor other than the six listed leaves every entry unchecked.
		/// </summary>
		private void mnuView_Zoom_Click(object sender, System.EventArgs e)
		{
			mnuView_Zoom_25.Checked = SDTextControl1.TextControl.ZoomFactor == 25;
			mnuView_Zoom_50.Checked = SDTextControl1.TextControl.ZoomFactor == 50;
			mnuView_Zoom_75.Checked = SDTextControl1.TextControl.ZoomFactor == 75;
			mnuView_Zoom_100.Checked = SDTextControl1.TextControl.ZoomFactor == 100;
			mnuView_Zoom_150.Checked = SDTextControl1.TextControl.ZoomFactor == 150;
			mnuView_Zoom_200.Checked = SDTextControl1.TextControl.ZoomFactor == 200;
		}

		private void mnuView_Zoom_25_Click(object sender, System.EventArgs e)
		{
			SDTextControl1.TextControl.ZoomFactor = 25;
		}

		private void mnuView_Zoom_50_Click(object sender, System.EventArgs e)
		{
			SDTextControl1.TextControl.ZoomFactor = 50;
		}

		private void mnuView_Zoom_75_Click(object sender, System.EventArgs e)
		{
			SDTextControl1.TextControl.ZoomFactor = 75;
		}

		private void mnuView_Zoom_100_Click(object sender, System.EventArgs e)
		{
			SDTextControl1.TextControl.ZoomFactor = 100;
		}

		private void mnuView_Zoom_150_Click(object sender, System.EventArgs e)
		{
			SDTextControl1.TextControl.ZoomFactor = 150;
		}

		private void mnuView_Zoom_200_Click(object sender, System.EventArgs e)
		{
			SDTextControl1.TextControl.ZoomFactor = 200;
		}

		private void mnuInsert_PageBreak_Click(object sender, System.EventArgs e)
		{
			SDTextControl1.InsertFormFeed();
		}

		private void mnuInsert_ImageAsCharacter_Click(object sender, System.EventArgs e)
		{
			SDTextControl1.TextControl.Images.Add();
		}

		private void mnuFormat_Character_Click(object sender, System.EventArgs e)
		{
			SDTextControl1.TextControl.FontDialog();
		}

		/// <summary>
		/// Cancelling the dialog leaves the selection unchanged. The dialog is disposed in both
		/// cases.
		/// </summary>
		private void mnuFormat_Background_ItemClick(object sender, ItemClickEventArgs e)
		{
			ColorDialog cd = new ColorDialog();
			if( cd.ShowDialog() != DialogResult.Cancel )
				SDTextControl1.TextControl.Selection.TextBackColor = cd.Color;
			cd.Dispose();
		}

		private void mnuFormat_HeadersAndFooters_Click(object sender, System.EventArgs e)
		{
			SDTextControl1.DlgHeaderSettings();
		}

		/// <summary>
		/// When Tables.GetItem() returns null, the table format dialog is skipped.
		/// </summary>
		private void mnuTable_Properties_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (SDTextControl1.TextControl.Tables.GetItem() == null) 
				{
					return;
				}
		
				SDTextControl1.TableFormatDialog();
			}
			catch (Exception exc)
			{
				mclsAppSettings.HandleInternalException(exc);
			}
		}

		private void mnuTable_Insert_Table_Click(object sender, System.EventArgs e)
		{
			SDTextControl1.DlgInsertTable();
		}

		private void mnuTable_Insert_ColToTheLeft_Click(object sender, System.EventArgs e)
		{
			SDTextControl1.TableColAddToTheLeft();
		}

		private void mnuTable_insert_ColToTheRight_Click(object sender, System.EventArgs e)
		{
			SDTextControl1.TableColAddToTheRight();
		}

		private void mnuTable_Insert_RowAbove_Click(object sender, System.EventArgs e)
		{
			 SDTextControl1.TableRowAddAbove();
		}

		private void mnuTable_Insert_RowBelow_Click(object sender, System.EventArgs e)
		{
			SDTextControl1.TableRowAddBelow();
		}

		/// <summary>
		/// Errors from deleting a table are shown to the user.
		/// </summary>
		private void mnuTable_Delete_Table_Click(object sender, System.EventArgs e)
		{
			try
			{
				SDTextControl1.TableDelete();
			}
			catch (Exception exc)
			{
				mclsAppSettings.ExHandler.ShowException(exc);
			}
		}

		private void mnuTable_Delete_Column_Click(object sender, System.EventArgs e)
		{
			SDTextControl1.TableDeleteCol();
		}

		private void mnuTable_Delete_Rows_Click(object sender, System.EventArgs e)
		{
			SDTextControl1.TableDeleteRows();
		}

		private void mnuTable_Split_Above_Click(object sender, System.EventArgs e)
		{
			SDTextControl1.TableSplitAbove();
		}

		private void mnuTable_Split_Below_Click(object sender, System.EventArgs e)
		{
			SDTextControl1.TableSplitBelow();
		}

		private void mnuTable_Select_Table_Click(object sender, System.EventArgs e)
		{
			SDTextControl1.TableSelect();
		}

		/// <summary>
		/// Runs when the Edit menu opens and checks Headers or Footers to match the active section,
		/// or neither when none is active.
		/// </summary>
		private void mnuEdit_Popup(object sender, System.EventArgs e)
		{
			try
			{
				if (SDTextControl1.ActiveHeaderFooter == null) 
				{
					this.mnuEdit_Footers.Checked = false;
					this.mnuEdit_Headers.Checked = false;
				}
				else 
				{
					mnuEdit_Footers.Checked = SDTextControl1.ActiveHeaderFooter.Type == TXTextControl.HeaderFooterType.Footer;
					mnuEdit_Headers.Checked = SDTextControl1.ActiveHeaderFooter.Type == TXTextControl.HeaderFooterType.Header;
				}
			}
			catch 
			{
			}
		}

		/// <summary>
		/// Activates when nothing is active and switches over when a footer is active. If a header
		/// is already active, nothing happens.
		/// </summary>
		private void mnuEdit_Headers_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (SDTextControl1.ActiveHeaderFooter == null) 
				{
					SDTextControl1.HeadersAndFootersActivate();
				}
				else if (SDTextControl1.ActiveHeaderFooter.Type == TXTextControl.HeaderFooterType.Footer) 
				{
					SDTextControl1.HeadersAndFootersToggle();
				}
			}
			catch (Exception exc)
			{
				mclsAppSettings.HandleInternalException(exc);
			}
		}

		/// <summary>
		/// Activates with the argument true when nothing is active and switches over when a header
		/// is active. If a footer is already active, nothing happens.
		/// </summary>
		private void mnuEdit_Footers_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (SDTextControl1.ActiveHeaderFooter == null) 
				{
					SDTextControl1.HeadersAndFootersActivate(true);
				}
				else if (SDTextControl1.ActiveHeaderFooter.Type == TXTextControl.HeaderFooterType.Header) 
				{
					SDTextControl1.HeadersAndFootersToggle();
				}
			}
			catch (Exception exc)
			{
				mclsAppSettings.HandleInternalException(exc);
			}
		}

		private void mnuTable_Select_Row_Click(object sender, System.EventArgs e)
		{
			SDTextControl1.TableSelectRow();
		}

		private void mnuTable_Select_Cell_Click(object sender, System.EventArgs e)
		{
			SDTextControl1.TableSelectCell();
		}
 
		private void mnuDoc_Close_Click(object sender, System.EventArgs e)
		{
			// Close raises Closing, so a modified document still goes through CancelEdit.
			this.Close();
		}

		private void mnuDoc_Export_Click(object sender, System.EventArgs e)
		{
			// The result is ignored here. A successful save still clears IsModified and may offer
			// the dunning update.
			DocumentExport();
		}

        private void mnuDoc_MailAsPdf_Click(object sender, EventArgs e)
        {
            DocumentMailAsPdf();
        }
		/// <summary>
		/// Runs when the View menu opens and syncs the check marks with the header/footer state and
		/// the current view mode. Exceptions are swallowed.
		/// </summary>
		private void mnuView_Popup(object sender, EventArgs e)
		{
			try
			{
				this.mnuView_HeadersAndFooters.Checked = SDTextControl1.ActiveHeaderFooter != null;
				this.mnuView_Normal.Checked = SDTextControl1.TextControl.ViewMode == TXTextControl.ViewMode.NormalView;
				this.mnuView_PageLayout.Checked = SDTextControl1.TextControl.ViewMode == TXTextControl.ViewMode.PageView;
			}
			catch 
			{
			}
		}
        
    }
}
