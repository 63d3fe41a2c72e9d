/*
 * Shows one merchandise document's status flags as checkboxes, lets a user with permission unlock
 * them, and writes them back to the DocsMerchandise object passed in. The constructor hands the
 * form to that object for display. The Load handler then checks the permission, fills two
 * read-only info boxes, picks which optional checkboxes appear, labels the three free-status boxes
 * from an XML file, and locks the form. Edit unlocks the boxes and marks the form modified, and
 * the check button saves through DetailsUpdate and closes. Every Close raises the Closing handler,
 * which offers to save pending edits and can keep the form open; IsModified is the state these
 * handlers share.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using ZallaFen;
using ZallaFen.Controls.IO;
using ZallaFen.Controls;
using ZallaFen.XML;
using NORNENIX;
using ZenlaVik.Tables;


namespace ZenlaVik
{
    /// <summary>
    /// Zusammenfassung für frmDocsMerchandise_Options.
    /// </summary>
    public class frmDocsMerchandise_Options : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Settings object used for the permission check, INI values, the exception dialog and the
        /// save prompt; every handler depends on it, so it must not be null.
        /// </summary>
        private AppSettings mclsAppSettings;
        /// <summary>
        /// Document record being shown and edited; DetailsUpdate writes the checkbox states into it
        /// and saves it.
        /// </summary>
        private ZenlaVik.Tables.DocsMerchandise mclsDocs;
        /// <summary>
        /// Optional text control whose field and image counts fill memoTemplateInfo; the
        /// two-argument constructor leaves it null, which makes Load hide that box.
        /// </summary>
        private SDTextControl sdTextcontrol1;

        /// <summary>
        /// Holds the mode last passed to DetailsSwitchEditMode: true while the checkboxes are
        /// unlocked.
        /// </summary>
        private bool mbEditmode;
        /// <summary>
        /// Backing field of IsModified, which decides whether closing prompts to save.
        /// </summary>
        private bool mbEditFlag;
        /// <summary>
        /// Set true after a successful save, either from the check button or from choosing Yes at
        /// the save prompt.
        /// </summary>
        public bool mbOkClicked;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.SimpleButton btnCheck;
        private DevExpress.XtraEditors.SimpleButton btnEdit;
        /// <summary>
        /// Each checkbox's DataField in InitializeComponent names the document property of the same
        /// name that DetailsUpdate assigns from it.
        /// </summary>
        private SDCheckBox pchkVoucherGenerated;
		private SDCheckBox pchkCompletelyProcessed;
		private SDCheckBox pchkPrintoutOk;
		private SDMultiLineTextBox memDocInfo;
		private DevExpress.XtraEditors.LabelControl lblDocInfo;
		private DevExpress.XtraEditors.PanelControl pnlDetails;
        private SDCheckBox pchkFreeStatus3;
        private SDCheckBox pchkFreeStatus2;
        private SDCheckBox pchkFreeStatus1;
        private SDCheckBox pchkXMLExported;
		private SDCheckBox pchkDocsUseArticleDetails;
        private SDCheckBox pchkDocsUseGroups;
        private SDMultiLineTextBox memoTemplateInfo;
        private SDCheckBox pchkSentAsMail;
        private SDCheckBox pchkHasInvoice;
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.Container components = null;


        /// <summary>
        /// Builds the form without a text control, so the template info box is hidden on load.
        /// </summary>
        public frmDocsMerchandise_Options(AppSettings clsX, DocsMerchandise clsDocs)
		{
			// IMPORTANT !!!!!!!!!!	Must be called before InitializeComponent();

			mclsAppSettings = clsX;
			// Called before InitializeComponent, as the note above requires; SetupForm is then
			// applied to the finished controls.
			mclsAppSettings.SetFormValues(this);
			InitializeComponent();
			mclsAppSettings.SetupForm(this);

			mclsDocs = clsDocs;

			// Runs after InitializeComponent so the controls on the form it receives already
			// exist.
			mclsDocs.DisplayAtForm(this);

		}
        /// <summary>
        /// Same as the other constructor, but also keeps a text control so Load can show its field
        /// and image counts.
        /// </summary>
        public frmDocsMerchandise_Options(AppSettings clsX, DocsMerchandise clsDocs, SDTextControl ctlX)
        {
            // IMPORTANT !!!!!!!!!!	Must be called before InitializeComponent();

            mclsAppSettings = clsX;
            mclsAppSettings.SetFormValues(this);
            InitializeComponent();
            mclsAppSettings.SetupForm(this);

            mclsDocs = clsDocs;
            // Stored before DisplayAtForm and before Load runs, which is where it is first read.
            sdTextcontrol1 = ctlX;

            mclsDocs.DisplayAtForm(this);

        }


        /// <summary>
        /// True while unsaved edits may exist; DetailsSwitchEditMode(true) sets it even before any
        /// box is changed, so entering edit mode alone is enough to trigger the save prompt on
        /// close.
        /// </summary>
        private Boolean IsModified
		{
			set { mbEditFlag = value; }
			get { return mbEditFlag; }
		}

		/// <summary>
		/// Lays out three 40×40 buttons along the bottom edge and a panel of checkboxes in two
		/// columns at x=5 and x=144, spaced 25 pixels apart, plus two read-only memo boxes; it also
		/// wires the Load and Closing handlers.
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
            this.btnEdit = new DevExpress.XtraEditors.SimpleButton();
            this.pchkVoucherGenerated = new ZallaFen.Controls.IO.SDCheckBox();
            this.pchkCompletelyProcessed = new ZallaFen.Controls.IO.SDCheckBox();
            this.pchkPrintoutOk = new ZallaFen.Controls.IO.SDCheckBox();
            this.memDocInfo = new ZallaFen.Controls.IO.SDMultiLineTextBox();
            this.lblDocInfo = new DevExpress.XtraEditors.LabelControl();
            this.pnlDetails = new DevExpress.XtraEditors.PanelControl();
            this.pchkHasInvoice = new ZallaFen.Controls.IO.SDCheckBox();
            this.pchkSentAsMail = new ZallaFen.Controls.IO.SDCheckBox();
            this.pchkDocsUseGroups = new ZallaFen.Controls.IO.SDCheckBox();
            this.pchkDocsUseArticleDetails = new ZallaFen.Controls.IO.SDCheckBox();
            this.pchkXMLExported = new ZallaFen.Controls.IO.SDCheckBox();
            this.pchkFreeStatus3 = new ZallaFen.Controls.IO.SDCheckBox();
            this.pchkFreeStatus2 = new ZallaFen.Controls.IO.SDCheckBox();
            this.pchkFreeStatus1 = new ZallaFen.Controls.IO.SDCheckBox();
            this.memoTemplateInfo = new ZallaFen.Controls.IO.SDMultiLineTextBox();
            ((System.ComponentModel.ISupportInitialize)(this.pchkVoucherGenerated.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pchkCompletelyProcessed.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pchkPrintoutOk.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.memDocInfo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlDetails)).BeginInit();
            this.pnlDetails.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pchkHasInvoice.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pchkSentAsMail.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pchkDocsUseGroups.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pchkDocsUseArticleDetails.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pchkXMLExported.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pchkFreeStatus3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pchkFreeStatus2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pchkFreeStatus1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoTemplateInfo.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.Location = new System.Drawing.Point(292, 303);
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
            this.btnCheck.Location = new System.Drawing.Point(246, 303);
            this.btnCheck.Name = "btnCheck";
            this.btnCheck.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem2.Text = "Übernehmen";
            superToolTip2.Items.Add(toolTipTitleItem2);
            this.btnCheck.SuperTip = superToolTip2;
            this.btnCheck.TabIndex = 12;
            this.btnCheck.Click += new System.EventHandler(this.btnCheck_Click);
            // 
            // btnEdit
            // 
            this.btnEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnEdit.Location = new System.Drawing.Point(12, 303);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem3.Text = "Bearbeiten";
            superToolTip3.Items.Add(toolTipTitleItem3);
            this.btnEdit.SuperTip = superToolTip3;
            this.btnEdit.TabIndex = 14;
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // pchkVoucherGenerated
            // 
            this.pchkVoucherGenerated.DataField = "VoucherGenerated";
            this.pchkVoucherGenerated.Location = new System.Drawing.Point(5, 5);
            this.pchkVoucherGenerated.Name = "pchkVoucherGenerated";
            this.pchkVoucherGenerated.Properties.Appearance.Options.UseFont = true;
            this.pchkVoucherGenerated.Properties.Caption = "  Zahlung erstellt";
            this.pchkVoucherGenerated.Size = new System.Drawing.Size(133, 19);
            this.pchkVoucherGenerated.TabIndex = 120;
            // 
            // pchkCompletelyProcessed
            // 
            this.pchkCompletelyProcessed.DataField = "CompletelyProcessed";
            this.pchkCompletelyProcessed.Location = new System.Drawing.Point(5, 30);
            this.pchkCompletelyProcessed.Name = "pchkCompletelyProcessed";
            this.pchkCompletelyProcessed.Properties.Appearance.Options.UseFont = true;
            this.pchkCompletelyProcessed.Properties.Caption = "  Komplett erledigt";
            this.pchkCompletelyProcessed.Size = new System.Drawing.Size(133, 19);
            this.pchkCompletelyProcessed.TabIndex = 121;
            // 
            // pchkPrintoutOk
            // 
            this.pchkPrintoutOk.DataField = "PrintoutOk";
            this.pchkPrintoutOk.Location = new System.Drawing.Point(5, 55);
            this.pchkPrintoutOk.Name = "pchkPrintoutOk";
            this.pchkPrintoutOk.Properties.Appearance.Options.UseFont = true;
            this.pchkPrintoutOk.Properties.Caption = "  Gedruckt";
            this.pchkPrintoutOk.Size = new System.Drawing.Size(133, 19);
            this.pchkPrintoutOk.TabIndex = 122;
            // 
            // memDocInfo
            // 
            this.memDocInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.memDocInfo.AutoScrollBar = false;
            this.memDocInfo.DataField = "";
            this.memDocInfo.Location = new System.Drawing.Point(15, 25);
            this.memDocInfo.MaxLength = 0;
            this.memDocInfo.Name = "memDocInfo";
            this.memDocInfo.Properties.Appearance.Options.UseFont = true;
            this.memDocInfo.Properties.NullValuePromptAlwaysVisible = false;
            this.memDocInfo.Properties.ReadOnly = true;
            this.memDocInfo.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.memDocInfo.Size = new System.Drawing.Size(311, 39);
            this.memDocInfo.TabIndex = 123;
            this.memDocInfo.TypeCode = 0;
            // 
            // lblDocInfo
            // 
            this.lblDocInfo.Appearance.Options.UseFont = true;
            this.lblDocInfo.Location = new System.Drawing.Point(18, 8);
            this.lblDocInfo.Name = "lblDocInfo";
            this.lblDocInfo.Size = new System.Drawing.Size(63, 14);
            this.lblDocInfo.TabIndex = 124;
            this.lblDocInfo.Text = "Information";
            // 
            // pnlDetails
            // 
            this.pnlDetails.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlDetails.Controls.Add(this.pchkHasInvoice);
            this.pnlDetails.Controls.Add(this.pchkSentAsMail);
            this.pnlDetails.Controls.Add(this.pchkDocsUseGroups);
            this.pnlDetails.Controls.Add(this.pchkDocsUseArticleDetails);
            this.pnlDetails.Controls.Add(this.pchkXMLExported);
            this.pnlDetails.Controls.Add(this.pchkFreeStatus3);
            this.pnlDetails.Controls.Add(this.pchkFreeStatus2);
            this.pnlDetails.Controls.Add(this.pchkFreeStatus1);
            this.pnlDetails.Controls.Add(this.pchkVoucherGenerated);
            this.pnlDetails.Controls.Add(this.pchkCompletelyProcessed);
            this.pnlDetails.Controls.Add(this.pchkPrintoutOk);
            this.pnlDetails.Location = new System.Drawing.Point(15, 70);
            this.pnlDetails.Name = "pnlDetails";
            this.pnlDetails.Size = new System.Drawing.Size(311, 158);
            this.pnlDetails.TabIndex = 125;
            // 
            // pchkHasInvoice
            // 
            this.pchkHasInvoice.DataField = "HasInvoice";
            this.pchkHasInvoice.Location = new System.Drawing.Point(5, 130);
            this.pchkHasInvoice.Name = "pchkHasInvoice";
            this.pchkHasInvoice.Properties.Appearance.Options.UseFont = true;
            this.pchkHasInvoice.Properties.Caption = "  hat Rechnung";
            this.pchkHasInvoice.Size = new System.Drawing.Size(133, 19);
            this.pchkHasInvoice.TabIndex = 130;
            // 
            // pchkSentAsMail
            // 
            this.pchkSentAsMail.DataField = "SentAsMail";
            this.pchkSentAsMail.Location = new System.Drawing.Point(5, 105);
            this.pchkSentAsMail.Name = "pchkSentAsMail";
            this.pchkSentAsMail.Properties.Appearance.Options.UseFont = true;
            this.pchkSentAsMail.Properties.Caption = "  als Mail gesendet";
            this.pchkSentAsMail.Size = new System.Drawing.Size(133, 19);
            this.pchkSentAsMail.TabIndex = 129;
            // 
            // pchkDocsUseGroups
            // 
            this.pchkDocsUseGroups.DataField = "DocsUseGroups";
            this.pchkDocsUseGroups.Location = new System.Drawing.Point(144, 130);
            this.pchkDocsUseGroups.Name = "pchkDocsUseGroups";
            this.pchkDocsUseGroups.Properties.Appearance.Options.UseFont = true;
            this.pchkDocsUseGroups.Properties.Caption = "Gruppenzusammenst.";
            this.pchkDocsUseGroups.Size = new System.Drawing.Size(140, 19);
            this.pchkDocsUseGroups.TabIndex = 128;
            // 
            // pchkDocsUseArticleDetails
            // 
            this.pchkDocsUseArticleDetails.DataField = "DocsUseArticleDetails";
            this.pchkDocsUseArticleDetails.Location = new System.Drawing.Point(144, 105);
            this.pchkDocsUseArticleDetails.Name = "pchkDocsUseArticleDetails";
            this.pchkDocsUseArticleDetails.Properties.Appearance.Options.UseFont = true;
            this.pchkDocsUseArticleDetails.Properties.Caption = "Artikelzusammenst.";
            this.pchkDocsUseArticleDetails.Size = new System.Drawing.Size(140, 19);
            this.pchkDocsUseArticleDetails.TabIndex = 127;
            // 
            // pchkXMLExported
            // 
            this.pchkXMLExported.DataField = "XMLExported";
            this.pchkXMLExported.Location = new System.Drawing.Point(5, 80);
            this.pchkXMLExported.Name = "pchkXMLExported";
            this.pchkXMLExported.Properties.Appearance.Options.UseFont = true;
            this.pchkXMLExported.Properties.Caption = "  Exportiert";
            this.pchkXMLExported.Size = new System.Drawing.Size(133, 19);
            this.pchkXMLExported.TabIndex = 126;
            // 
            // pchkFreeStatus3
            // 
            this.pchkFreeStatus3.DataField = "FreeStatus3";
            this.pchkFreeStatus3.Location = new System.Drawing.Point(144, 55);
            this.pchkFreeStatus3.Name = "pchkFreeStatus3";
            this.pchkFreeStatus3.Properties.Appearance.Options.UseFont = true;
            this.pchkFreeStatus3.Properties.Caption = "FreeStatus3";
            this.pchkFreeStatus3.Size = new System.Drawing.Size(150, 19);
            this.pchkFreeStatus3.TabIndex = 125;
            // 
            // pchkFreeStatus2
            // 
            this.pchkFreeStatus2.DataField = "FreeStatus2";
            this.pchkFreeStatus2.Location = new System.Drawing.Point(144, 30);
            this.pchkFreeStatus2.Name = "pchkFreeStatus2";
            this.pchkFreeStatus2.Properties.Appearance.Options.UseFont = true;
            this.pchkFreeStatus2.Properties.Caption = "FreeStatus2";
            this.pchkFreeStatus2.Size = new System.Drawing.Size(150, 19);
            this.pchkFreeStatus2.TabIndex = 124;
            // 
            // pchkFreeStatus1
            // 
            this.pchkFreeStatus1.DataField = "FreeStatus1";
            this.pchkFreeStatus1.Location = new System.Drawing.Point(144, 5);
            this.pchkFreeStatus1.Name = "pchkFreeStatus1";
            this.pchkFreeStatus1.Properties.Appearance.Options.UseFont = true;
            this.pchkFreeStatus1.Properties.Caption = "FreeStatus1";
            this.pchkFreeStatus1.Size = new System.Drawing.Size(150, 19);
            this.pchkFreeStatus1.TabIndex = 123;
            // 
            // memoTemplateInfo
            // 
            this.memoTemplateInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.memoTemplateInfo.AutoScrollBar = false;
            this.memoTemplateInfo.DataField = "";
            this.memoTemplateInfo.Location = new System.Drawing.Point(15, 234);
            this.memoTemplateInfo.MaxLength = 0;
            this.memoTemplateInfo.Name = "memoTemplateInfo";
            this.memoTemplateInfo.Properties.Appearance.Options.UseFont = true;
            this.memoTemplateInfo.Properties.NullValuePromptAlwaysVisible = false;
            this.memoTemplateInfo.Properties.ReadOnly = true;
            this.memoTemplateInfo.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.memoTemplateInfo.Size = new System.Drawing.Size(311, 54);
            this.memoTemplateInfo.TabIndex = 129;
            this.memoTemplateInfo.TypeCode = 0;
            // 
            // frmDocsMerchandise_Options
            // 
            this.Appearance.ForeColor = System.Drawing.SystemColors.Control;
            this.Appearance.Options.UseForeColor = true;
            this.ClientSize = new System.Drawing.Size(338, 348);
            this.Controls.Add(this.memoTemplateInfo);
            this.Controls.Add(this.pnlDetails);
            this.Controls.Add(this.lblDocInfo);
            this.Controls.Add(this.memDocInfo);
            this.Controls.Add(this.btnEdit);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnCheck);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Name = "frmDocsMerchandise_Options";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Tag = "RestoreFormMeasures=False";
            this.Text = "Dokument Einstellungen";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.frmDocsMerchandise_Options_Closing);
            this.Load += new System.EventHandler(this.frmDocsMerchandise_Options_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pchkVoucherGenerated.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pchkCompletelyProcessed.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pchkPrintoutOk.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.memDocInfo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlDetails)).EndInit();
            this.pnlDetails.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pchkHasInvoice.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pchkSentAsMail.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pchkDocsUseGroups.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pchkDocsUseArticleDetails.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pchkXMLExported.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pchkFreeStatus3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pchkFreeStatus2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pchkFreeStatus1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoTemplateInfo.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        /// <summary>
        /// Replaces the default border painter so the title bar uses the application's default font
        /// name.
        /// </summary>
        protected override DevExpress.Skins.XtraForm.FormPainter CreateFormBorderPainter()
        {
            return new XtraFormPainter(this, this.LookAndFeel, GlobalSettings.WinFormsDefaultFontName);
        }

		/// <summary>
		/// Returns whether the form may close: true when nothing is modified, when the user
		/// declines to save, or when the save succeeds; false when the prompt is cancelled or the
		/// save fails.
		/// </summary>
		private bool CancelEdit()
		{
			// Starts true so an unmodified form skips the prompt and closes.
			Boolean boRet = true;	
	
			try
			{
				if (IsModified)
				{
					switch (mclsAppSettings.ExHandler.DlgSaveChanges())
					{
						case DialogResult.Yes:
							// The result of the save decides the return value, so a failed save
							// keeps the form open with its edits.
							boRet = DetailsUpdate();
							// Marks the document as saved here as well, matching what the check
							// button does.
							mbOkClicked = true;
							break;
						case DialogResult.No:
							boRet = true;
							break;
						default:
							// Any answer other than Yes or No keeps the form open and the
							// checkboxes unlocked.
							boRet = false;					// Cancel pressed
							break;
					}
					if (boRet)
					{
						// Locks the boxes again only when closing will go ahead; this call does
						// not clear IsModified, which DetailsUpdate does itself on Yes.
						DetailsSwitchEditMode(false);
					}
				}
				return boRet ;
			}
			catch (Exception excep)
			{
				mclsAppSettings.ExHandler.ShowException(excep);
				// On an exception the value reached so far is returned, so a failure before the
				// prompt still lets the form close.
				return boRet;
			}
		}


		/// <summary>
		/// Copies the checkbox states into the document, saves it and runs Process; returns true on
		/// success and false after showing the exception, in which case IsModified stays set.
		/// </summary>
		private bool DetailsUpdate()
		{
			try
			{

				// Puts the record into edit mode only if it is not already in one, so a record
				// that is already being edited is not switched again.
				if (mclsDocs.EditMode == TableHandler.enuEditModes.None)
				{
					mclsDocs.Edit();
				}  
				mclsDocs.PrintoutOk = pchkPrintoutOk.Checked;
                mclsDocs.VoucherGenerated = pchkVoucherGenerated.Checked;
                mclsDocs.XMLExported = pchkXMLExported.Checked;
                mclsDocs.DocsUseArticleDetails = pchkDocsUseArticleDetails.Checked;
                mclsDocs.DocsUseGroups = pchkDocsUseGroups.Checked;
                mclsDocs.SentAsMail = pchkSentAsMail.Checked;
                // HasInvoice is written only for document types 15 and 20; for other types the
                // stored value is left as it was.
                if (mclsDocs.IdDocType.CInt() == 15 || mclsDocs.IdDocType.CInt() == 20)
                {
                    mclsDocs.HasInvoice = pchkHasInvoice.Checked;
                }
                mclsDocs.FreeStatus1 = pchkFreeStatus1.Checked;
                mclsDocs.FreeStatus2 = pchkFreeStatus2.Checked;
                mclsDocs.FreeStatus3 = pchkFreeStatus3.Checked;
                // For type 45 the completely-processed flag is never written, matching
                // DetailsSwitchEditMode, which keeps that box locked for this type.
                if (mclsDocs.IdDocType.CInt() != 45)
                {
                    mclsDocs.CompletelyProcessed = pchkCompletelyProcessed.Checked;
                }
                // Update must come before Process so Process runs against the saved values; the
                // last two Process arguments come from the INI settings.
                mclsDocs.Update();
                mclsDocs.Process(true, false, mclsAppSettings.IniValues.DocsGenerateVouchersSplit, mclsAppSettings.IniValues.Docs_BookingsAssembly);
                // CompletelyProcessed is read through CBoolean after Process, so a value that
                // Process sets is also seen here; when it is true the record is returned to no
                // edit mode.
                if (ZallaFen.DataHandler.CBoolean(mclsDocs.CompletelyProcessed))
                {
                    mclsDocs.EditMode = TableHandler.enuEditModes.None;
                }
                // Cleared only after Update and Process both succeed, so a following Close passes
                // CancelEdit without a prompt.
                IsModified = false;
				return true;
			}				

			catch (Exception excep)
			{
				mclsAppSettings.ExHandler.ShowException(excep);
				return false;
			}

		}


		/// <summary>
		/// Locks or unlocks every status checkbox together and toggles the buttons so that Edit is
		/// available only while locked and the check button only while unlocked.
		/// </summary>
		private void DetailsSwitchEditMode(Boolean bAllowEdit)
		{
			try
			{
				// Disabled first so that for type 45 it stays locked in both modes; for other
				// types the line below sets it to the requested mode.
				pchkCompletelyProcessed.Enabled = false;
  				pchkVoucherGenerated.Enabled = bAllowEdit;
				pchkPrintoutOk.Enabled = bAllowEdit;
                if (mclsDocs.IdDocType.CInt() != 45)
                {
                    pchkCompletelyProcessed.Enabled = bAllowEdit;
                }
                pchkXMLExported.Enabled = bAllowEdit;
                pchkFreeStatus1.Enabled = bAllowEdit;
                pchkFreeStatus2.Enabled = bAllowEdit;
                pchkFreeStatus3.Enabled = bAllowEdit;
                pchkDocsUseArticleDetails.Enabled = bAllowEdit;
                pchkDocsUseGroups.Enabled = bAllowEdit;
                pchkHasInvoice.Enabled = bAllowEdit;
                pchkSentAsMail.Enabled = bAllowEdit;
                btnEdit.Enabled = !bAllowEdit;
				btnCheck.Enabled = bAllowEdit;

				// Unlocking marks the form modified; locking leaves the flag alone, so callers
				// clear it themselves, as Load does.
				if (bAllowEdit)
				{
					IsModified = true;
				}
				mbEditmode = bAllowEdit;				
			}
			catch (Exception excep)
			{
				mclsAppSettings.ExHandler.ShowException(excep);
			}
		}
		
		/// <summary>
		/// Die verwendeten Ressourcen bereinigen.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Releases designer components only on an explicit dispose, not from a finalizer.
			if( disposing )
			{
				if( components != null ) 
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Sets the captions of the three free-status checkboxes from the XML file named in the INI
		/// settings, choosing entries by the document's DocText.
		/// </summary>
		private void ImportFreeStatus()
		{
            try
            {
                // With no path configured all three free-status boxes are hidden.
                if (!string.IsNullOrEmpty(mclsAppSettings.IniValues.PathForDocumentStatus))
                {
                    if (File.Exists(mclsAppSettings.IniValues.PathForDocumentStatus))
                    {
                        SDXML objXml = new SDXML(mclsAppSettings.IniValues.PathForDocumentStatus);
                        // A file that exists but is not recognised as this application's XML
                        // document also hides all three boxes.
                        if (objXml.IsZenlaVikXmlDocument)
                        {
                            // GetDocument is called before NodeList so the node list is read from
                            // the loaded document.
                            objXml.GetDocument();
                            XmlNodeList objNodeList = objXml.NodeList("StatusSheet");
                            if (objNodeList != null)
                            {
                                // Each StatusSheet node is scanned, and later nodes overwrite
                                // captions set by earlier ones, so with several sheets or repeated
                                // children the last matching entry wins.
                                for (int i= 0; i < objNodeList.Count; i++)
                                {
                                    if(objNodeList[i].Name == "StatusSheet")
                                    {
                                        for(int j = 0; j < objNodeList[i].ChildNodes.Count; j++)
                                        {
                                            // Attributes are read for each child whether or not
                                            // its name matches; only the Description value is
                                            // used.
                                            ParamString objAttributes = objXml.GetAttributes(objNodeList[i].ChildNodes[j]);

                                            // DocText selects a prefix; a child named prefix plus
                                            // FreeStatus1, 2 or 3 sets the matching box. For
                                            // example, with text Auftrag, a child OrderFreeStatus2
                                            // with Description X makes the second caption " X".
                                            // Texts not listed here change no caption.
                                            switch (mclsDocs.DocText())
                                            {
                                                case "Angebot":
                                                    if (objNodeList[i].ChildNodes[j].Name == "OfferFreeStatus1")
                                                    {
                                                        pchkFreeStatus1.Text = " " + objAttributes.GetValue("Description").ToString();
                                                    }
                                                    if (objNodeList[i].ChildNodes[j].Name == "OfferFreeStatus2")
                                                    {
                                                        pchkFreeStatus2.Text = " " + objAttributes.GetValue("Description").ToString();
                                                    }
                                                    if (objNodeList[i].ChildNodes[j].Name == "OfferFreeStatus3")
                                                    {
                                                        pchkFreeStatus3.Text = " " + objAttributes.GetValue("Description").ToString();
                                                    }
                                                    break;
                                                case "Auftrag":
                                                    if (objNodeList[i].ChildNodes[j].Name == "OrderFreeStatus1")
                                                    {
                                                        pchkFreeStatus1.Text = " " + objAttributes.GetValue("Description").ToString();
                                                    }
                                                    if (objNodeList[i].ChildNodes[j].Name == "OrderFreeStatus2")
                                                    {
                                                        pchkFreeStatus2.Text = " " + objAttributes.GetValue("Description").ToString();
                                                    }
                                                    if (objNodeList[i].ChildNodes[j].Name == "OrderFreeStatus3")
                                                    {
                                                        pchkFreeStatus3.Text = " " + objAttributes.GetValue("Description").ToString();
                                                    }
                                                    break;
                                                case "Lieferschein":
                                                    if (objNodeList[i].ChildNodes[j].Name == "DeliveryFreeStatus1")
                                                    {
                                                        pchkFreeStatus1.Text = " " + objAttributes.GetValue("Description").ToString();
                                                    }
                                                    if (objNodeList[i].ChildNodes[j].Name == "DeliveryFreeStatus2")
                                                    {
                                                        pchkFreeStatus2.Text = " " + objAttributes.GetValue("Description").ToString();
                                                    }
                                                    if (objNodeList[i].ChildNodes[j].Name == "DeliveryFreeStatus3")
                                                    {
                                                        pchkFreeStatus3.Text = " " + objAttributes.GetValue("Description").ToString();
                                                    }
                                                    break;
                                                case "Rechnung":
                                                    if (objNodeList[i].ChildNodes[j].Name == "InvoiceFreeStatus1")
                                                    {
                                                        pchkFreeStatus1.Text = " " + objAttributes.GetValue("Description").ToString();
                                                    }
                                                    if (objNodeList[i].ChildNodes[j].Name == "InvoiceFreeStatus2")
                                                    {
                                                        pchkFreeStatus2.Text = " " + objAttributes.GetValue("Description").ToString();
                                                    }
                                                    if (objNodeList[i].ChildNodes[j].Name == "InvoiceFreeStatus3")
                                                    {
                                                        pchkFreeStatus3.Text = " " + objAttributes.GetValue("Description").ToString();
                                                    }
                                                    break;
                                                case "Kundendienstauftrag":
                                                    if (objNodeList[i].ChildNodes[j].Name == "ServiceOrderFreeStatus1")
                                                    {
                                                        pchkFreeStatus1.Text = " " + objAttributes.GetValue("Description").ToString();
                                                    }
                                                    if (objNodeList[i].ChildNodes[j].Name == "ServiceOrderFreeStatus2")
                                                    {
                                                        pchkFreeStatus2.Text = " " + objAttributes.GetValue("Description").ToString();
                                                    }
                                                    if (objNodeList[i].ChildNodes[j].Name == "ServiceOrderFreeStatus3")
                                                    {
                                                        pchkFreeStatus3.Text = " " + objAttributes.GetValue("Description").ToString();
                                                    }
                                                    break;
                                                case "Gutschrift":
                                                    if (objNodeList[i].ChildNodes[j].Name == "CreditAdviceFreeStatus1")
                                                    {
                                                        pchkFreeStatus1.Text = " " + objAttributes.GetValue("Description").ToString();
                                                    }
                                                    if (objNodeList[i].ChildNodes[j].Name == "CreditAdviceFreeStatus2")
                                                    {
                                                        pchkFreeStatus2.Text = " " + objAttributes.GetValue("Description").ToString();
                                                    }
                                                    if (objNodeList[i].ChildNodes[j].Name == "CreditAdviceFreeStatus3")
                                                    {
                                                        pchkFreeStatus3.Text = " " + objAttributes.GetValue("Description").ToString();
                                                    }
                                                    break;
                                                case "Barverkauf":
                                                    if (objNodeList[i].ChildNodes[j].Name == "CashSaleFreeStatus1")
                                                    {
                                                        pchkFreeStatus1.Text = " " + objAttributes.GetValue("Description").ToString();
                                                    }
                                                    if (objNodeList[i].ChildNodes[j].Name == "CashSaleFreeStatus2")
                                                    {
                                                        pchkFreeStatus2.Text = " " + objAttributes.GetValue("Description").ToString();
                                                    }
                                                    if (objNodeList[i].ChildNodes[j].Name == "CashSaleFreeStatus3")
                                                    {
                                                        pchkFreeStatus3.Text = " " + objAttributes.GetValue("Description").ToString();
                                                    }
                                                    break;
                                                case "Preisanfrage":
                                                    if (objNodeList[i].ChildNodes[j].Name == "PriceRequestFreeStatus1")
                                                    {
                                                        pchkFreeStatus1.Text = " " + objAttributes.GetValue("Description").ToString();
                                                    }
                                                    if (objNodeList[i].ChildNodes[j].Name == "PriceRequestFreeStatus2")
                                                    {
                                                        pchkFreeStatus2.Text = " " + objAttributes.GetValue("Description").ToString();
                                                    }
                                                    if (objNodeList[i].ChildNodes[j].Name == "PriceRequestFreeStatus3")
                                                    {
                                                        pchkFreeStatus3.Text = " " + objAttributes.GetValue("Description").ToString();
                                                    }
                                                    break;
                                                case "Bestellung":
                                                    if (objNodeList[i].ChildNodes[j].Name == "SupplierOrderFreeStatus1")
                                                    {
                                                        pchkFreeStatus1.Text = " " + objAttributes.GetValue("Description").ToString();
                                                    }
                                                    if (objNodeList[i].ChildNodes[j].Name == "SupplierOrderFreeStatus2")
                                                    {
                                                        pchkFreeStatus2.Text = " " + objAttributes.GetValue("Description").ToString();
                                                    }
                                                    if (objNodeList[i].ChildNodes[j].Name == "SupplierOrderFreeStatus3")
                                                    {
                                                        pchkFreeStatus3.Text = " " + objAttributes.GetValue("Description").ToString();
                                                    }
                                                    break;
                                                case "Eingangslieferschein":
                                                    if (objNodeList[i].ChildNodes[j].Name == "SupplierDeliveryFreeStatus1")
                                                    {
                                                        pchkFreeStatus1.Text = " " + objAttributes.GetValue("Description").ToString();
                                                    }
                                                    if (objNodeList[i].ChildNodes[j].Name == "SupplierDeliveryFreeStatus2")
                                                    {
                                                        pchkFreeStatus2.Text = " " + objAttributes.GetValue("Description").ToString();
                                                    }
                                                    if (objNodeList[i].ChildNodes[j].Name == "SupplierDeliveryFreeStatus3")
                                                    {
                                                        pchkFreeStatus3.Text = " " + objAttributes.GetValue("Description").ToString();
                                                    }
                                                    break;
                                            }
                                        }
                                        // Runs once per StatusSheet after its children are read,
                                        // showing the boxes whose captions are non-blank. When no
                                        // StatusSheet is found this is not reached and visibility
                                        // stays as it was.
                                        SetFreeStatusVisible(true);
                                    }
                                }
                            }
                        }
                        else
                        {
                            SetFreeStatusVisible(false);
                        }
                    }
                }
                else
                {
                    SetFreeStatusVisible(false);
                }
            }
            catch (Exception excep)
			{
				mclsAppSettings.ExHandler.ShowException(excep);	
			}
		}


        /// <summary>
        /// Shows or hides all three free-status boxes. When showing, a box whose text is empty or a
        /// single space stays hidden.
        /// </summary>
        private void SetFreeStatusVisible(Boolean boValue)
        {
            try
            {
                pchkFreeStatus1.Visible = boValue;
                pchkFreeStatus2.Visible = boValue;
                pchkFreeStatus3.Visible = boValue;

                if (boValue)
                {
                    // A single space is also treated as blank because ImportFreeStatus puts a
                    // space in front of each Description, so an empty Description yields " ".
                    if (pchkFreeStatus1.Text == "" || pchkFreeStatus1.Text == " ")
                    {
                        pchkFreeStatus1.Visible = false;
                    }
                    if (pchkFreeStatus2.Text == "" || pchkFreeStatus2.Text == " ")
                    {
                        pchkFreeStatus2.Visible = false;
                    }
                    if (pchkFreeStatus3.Text == "" || pchkFreeStatus3.Text == " ")
                    {
                        pchkFreeStatus3.Visible = false;
                    }
                }
            }
            catch (Exception excep)
            {
                mclsAppSettings.ExHandler.ShowException(excep);
            }
        }


        /// <summary>
        /// Prepares the dialog once it has been shown: permission check, info texts, optional
        /// boxes, free-status captions, then read-only mode.
        /// </summary>
        private void frmDocsMerchandise_Options_Load(object sender, System.EventArgs e)
		{
			try
			{
				// Without the document-options edit right a message is shown and Close is
				// requested.
				if (!mclsAppSettings.UserHasPermission("DOCS", "Document_Options_Edit"))
				{
					mclsAppSettings.DisplayMessage("Keine Berechtigung zum Ausführen dieser Option !");
					this.Close();
				}

				String strInfo = "";
				// First info line: document text, number and date. Second line: last user and last
				// update date. Both dates are formatted as short dates in the current culture.
				strInfo = strInfo + mclsDocs.DocText() + " Nr. " + mclsDocs.IdDoc + ", vom " + mclsDocs.DocDate.CDate().ToShortDateString() + Environment.NewLine;
				strInfo = strInfo + "Letzte Bearbeitung: " + mclsDocs.LastUser + ", am " + mclsDocs.LastUpdated.CDate().ToShortDateString();
				memDocInfo.Text = strInfo;

                if (sdTextcontrol1 != null)
                {
                    // Three lines with the counts of text fields, application fields and images
                    // taken from the text control.
                    strInfo = "Anzahl Datenfelder: " + sdTextcontrol1.TextControl.TextFields.Count + Environment.NewLine;
                    strInfo = strInfo + "Anzahl ApplicationFelder: " + sdTextcontrol1.TextControl.ApplicationFields.Count + Environment.NewLine;
                    strInfo = strInfo + "Anzahl Bilder: " + sdTextcontrol1.TextControl.Images.Count;
                    memoTemplateInfo.Text = strInfo;
                }
                else
                {
                    memoTemplateInfo.Visible = false;
                }

                // The invoice box appears only for document type 15, even though DetailsUpdate
                // also writes it for type 20.
                if(mclsDocs.IdDocType.CInt() == 15)
                {
                    pchkHasInvoice.Visible = true;
                }
                else
                {
                    pchkHasInvoice.Visible = false;
                }

                // Run before DetailsSwitchEditMode so the free-status boxes already have their
                // captions and visibility when they are locked.
                ImportFreeStatus();

				DetailsSwitchEditMode(false);
				// Cleared last, so opening the form and looking at it never triggers the save
				// prompt.
				IsModified = false;
			}

			catch (Exception excep)
			{
				mclsAppSettings.ExHandler.ShowException(excep);			
			}
		
		}

		private void frmDocsMerchandise_Options_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Cancelling at the save prompt, or a failed save, sets Cancel and keeps the form
			// open.
			e.Cancel = !CancelEdit();
		}

		private void btnEdit_Click(object sender, System.EventArgs e)
		{
			// Unlocks the boxes and sets IsModified, so from here on closing asks whether to save.
			DetailsSwitchEditMode(true);
		}

		private void btnCheck_Click(object sender, System.EventArgs e)
		{
			// On failure the form stays open in edit mode; on success IsModified is already false,
			// so the Close below passes the Closing handler without a prompt.
			if (DetailsUpdate())
			{
				mbOkClicked = true;
	
				this.Close();
			}
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			// Does not discard anything itself: Close raises the Closing handler, which prompts
			// whenever IsModified is set.
			this.Close();
		}
	}
}
