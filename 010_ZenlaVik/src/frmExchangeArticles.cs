/*
 * Imports or exports DATANORM article data, with the direction fixed by the constructor flag that
 * ResizeControls, StartProcess and the Load handler read. On import, ImportDatanorm opens the
 * chosen file and asks for confirmation using the header record. It then passes each line to
 * ImportV5Record or ImportV4Record, which branch on the first character and write articles,
 * article groups and purchase rebate groups through the shared Articles and RebatGroups table
 * objects. On export, ExportDatanorm reads the database and writes an article file plus group,
 * rebate and optional price-change files into the target file's folder. Both loops share the
 * record counters and mbIsRunning, which CancelProcess clears to stop them between records.
 */
using System;
using System.IO;
using System.Data;
using System.Data.Common;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Printing;
using ZallaFen;
using ZenlaVik.Tables;

namespace ZenlaVik
{
	/// <summary>
	/// Dialog form serving both DATANORM directions; a single instance only ever runs the direction
	/// passed to its constructor.
	/// </summary>
	public class frmExchangeArticles : DevExpress.XtraEditors.XtraForm
	{
		/// <summary>
		/// Supplies the library's own border painter so the title bar uses the global default
		/// WinForms font name and the current skin.
		/// </summary>
		protected override DevExpress.Skins.XtraForm.FormPainter CreateFormBorderPainter()
		{
			return new ZallaFen.XtraFormPainter(this, (DevExpress.Skins.ISkinProvider)this.LookAndFeel, ZallaFen.GlobalSettings.WinFormsDefaultFontName);
		} // CreateFormBorderPainter

		/// <summary>
		/// Application context passed in by the caller; it provides the connection, ini values,
		/// translations and the exception handler used throughout.
		/// </summary>
		private AppSettings mclsAppSettings;
		/// <summary>
		/// Single article table object shared by every import branch, so each record type reads,
		/// edits and updates the current article through it.
		/// </summary>
		private Articles mclsArticles;
		/// <summary>
		/// Rebate group table object used only by the R records, separate from the RebatGroups
		/// lookup that hangs off mclsArticles.
		/// </summary>
		private RebatGroups mclsRebatGroups;
		
		/// <summary>
		/// Chosen in the constructor; true shows the export panel and routes StartProcess to
		/// ExportDatanorm, false shows the import panel and runs ImportDatanorm.
		/// </summary>
		private bool mbExport;
		/// <summary>
		/// True while an import or export loop runs; the loops test it before each record, and
		/// CancelProcess or CheckForSimilarIds set it false to stop them.
		/// </summary>
		private bool mbIsRunning;
		/// <summary>
		/// During import, counts lines read and supplies the number shown in front of each error;
		/// during export, serves as the row index into the current table and restarts at zero for
		/// each file.
		/// </summary>
		private int miRecordsRead;
		/// <summary>
		/// Counts records that were actually applied or written; in export it is not reset between
		/// files, so the final message totals all files.
		/// </summary>
		private int miRecordsProcessed;
		/// <summary>
		/// Ensures the similar-id check runs once per import, at the first A record; ImportDatanorm
		/// resets it and CheckForSimilarIds sets it in its finally block.
		/// </summary>
		private bool mbCheckedForSimilarIds;
		
		/// <summary>
		/// Buffer for long text from T records whose article does not exist yet, keyed IdArticle
		/// and Description; created on first need and applied by the A record for that id.
		/// </summary>
		private ZallaFen.ParamString psArtikelLangtext;
		private ZallaFen.Controls.IO.SDListBox lstFiles;
		private System.Windows.Forms.OpenFileDialog openFileDialog1;
		private ZallaFen.Controls.IO.SDListBox lstErrors;
		private System.Windows.Forms.Label lblFiles;
		private ZallaFen.Controls.IO.SDTextBox ptxtPrefix;
		private System.Windows.Forms.Label lblPrefix;
		private System.Windows.Forms.Label lblFileId;
		private System.Windows.Forms.Panel pnlImport;
		private System.Windows.Forms.Label lblPriceFormula;
		private ZallaFen.Controls.IO.SDTextBox ptxtCopyright;
		private ZallaFen.Controls.IO.SDTextBox ptxtDateninhaltsbeschreibung;
		private System.Windows.Forms.Panel pnlExport;
		private System.Windows.Forms.SaveFileDialog saveFileDialog1;
		private System.Windows.Forms.Panel pnlInfo;
		private DevExpress.XtraEditors.ProgressBarControl progressBar1;
		private System.Windows.Forms.Label lblInfo;
		private DevExpress.XtraEditors.SimpleButton btnSearchExportFile;
		private DevExpress.XtraEditors.SimpleButton btnSearchImportFile;
		private System.Windows.Forms.Label lblExportCopyright;
		private System.Windows.Forms.Label lblExportContent;
		private System.Windows.Forms.Label lblExportFileId;
		private DevExpress.XtraEditors.CheckEdit chkUsePurchaseDatas;
		private DevExpress.XtraEditors.SimpleButton btnCheck;
		private DevExpress.XtraEditors.SimpleButton btnCancel;
		private DevExpress.XtraEditors.SimpleButton btnSearchSupplier;
		private System.Windows.Forms.Label lblSupplier;
		private DevExpress.XtraEditors.RadioGroup grpSetSalesPrice;
		private DevExpress.XtraEditors.CheckEdit chkOverwriteText;
		private ZallaFen.Controls.IO.SDTextBox ptxtSupplierName1;
		private ZallaFen.Controls.IO.SDTextBox ptxtIdSupplier;
		private ZallaFen.Controls.IO.SDTextBox txtImportFileId;
		private ZallaFen.Controls.IO.SDTextBox txtExportFileId;
		private ZallaFen.Controls.IO.SDComboBox cmbPriceFormulas;
		private ZallaFen.Controls.IO.SDTextBox ptxtSupplierName2;
		private DevExpress.XtraEditors.RadioGroup radioGroupCodePage;
		private Label label1;
		/// <summary>
		/// Designer container; Dispose releases it when present.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Builds the form for import or export; export=true selects the export layout and process.
		/// </summary>
		public frmExchangeArticles(AppSettings clsX, bool export)
		{
			try
			{
				this.mclsAppSettings = clsX;
				// Applies the stored form values before the controls exist, while SetupForm below
				// runs after InitializeComponent so it can reach the created controls.
				this.mclsAppSettings.SetFormValues(this);
				
				InitializeComponent();

				this.mclsAppSettings.SetupForm(this);
				
				//globale Icons
				this.Icon = AlneZo.GraphicsHelper.GetIconFromImage(SDImages.ImageLoader.GetImageFromList(this.mclsAppSettings.ImageList16, "0125", true));

				//Tabellenklassen
				//########################################################################################
				this.mclsArticles = new Articles(this.mclsAppSettings.Connection);
				// Both table objects share the application connection, so article and rebate group
				// writes go through the same database link.
				this.mclsRebatGroups = new RebatGroups(this.mclsAppSettings.Connection);
				
				//Status
				//########################################################################################
				this.lstErrors.Visible = this.mclsAppSettings.IniValues.ShowErrorsOnDATANORMImport;
				// Set last in the try block, so if an earlier step throws the flag keeps its
				// default false and the form behaves as an import form.
				this.mbExport = export;
			}
			catch (Exception ex)
			{
				// Errors are shown rather than rethrown, so the caller still receives a form
				// instance.
				this.mclsAppSettings.ExHandler.ShowException(ex);
			}// try-catch
		} // frmExchangeArticles

		/// <summary>
		/// True only when a supplier id is entered and an address with that id can be read; an
		/// empty box yields false.
		/// </summary>
		private bool IsCorrectSupplier
		{
			get
			{
				// Defaults to false so both an empty id and a failed read report "not correct".
				bool bIsCorrect = false;
				if (this.ptxtIdSupplier.Text != "")
				{
					// A fresh Adress object per call; its loaded data is discarded, only the
					// success of Read matters.
					if (new Adress(this.mclsAppSettings.Connection).Read(this.ptxtIdSupplier.Text))
					{
						bIsCorrect = true;
					}
				}
				return bIsCorrect;
			}
		} // IsCorrectSupplier
		#region Vom Windows Form Designer generierter Code
		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung. Der Inhalt der Methode
		/// muss nicht mit der Methode geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
			DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.SuperToolTip superToolTip3 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem3 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.SuperToolTip superToolTip5 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem5 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.SuperToolTip superToolTip7 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem7 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.SuperToolTip superToolTip9 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem9 = new DevExpress.Utils.ToolTipTitleItem();
			this.lstFiles = new ZallaFen.Controls.IO.SDListBox();
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			this.lstErrors = new ZallaFen.Controls.IO.SDListBox();
			this.lblFiles = new System.Windows.Forms.Label();
			this.pnlImport = new System.Windows.Forms.Panel();
			this.label1 = new System.Windows.Forms.Label();
			this.radioGroupCodePage = new DevExpress.XtraEditors.RadioGroup();
			this.ptxtSupplierName2 = new ZallaFen.Controls.IO.SDTextBox();
			this.ptxtSupplierName1 = new ZallaFen.Controls.IO.SDTextBox();
			this.ptxtIdSupplier = new ZallaFen.Controls.IO.SDTextBox();
			this.txtImportFileId = new ZallaFen.Controls.IO.SDTextBox();
			this.chkOverwriteText = new DevExpress.XtraEditors.CheckEdit();
			this.grpSetSalesPrice = new DevExpress.XtraEditors.RadioGroup();
			this.btnSearchSupplier = new DevExpress.XtraEditors.SimpleButton();
			this.lblSupplier = new System.Windows.Forms.Label();
			this.ptxtPrefix = new ZallaFen.Controls.IO.SDTextBox();
			this.lblPrefix = new System.Windows.Forms.Label();
			this.btnSearchImportFile = new DevExpress.XtraEditors.SimpleButton();
			this.lblFileId = new System.Windows.Forms.Label();
			this.pnlExport = new System.Windows.Forms.Panel();
			this.txtExportFileId = new ZallaFen.Controls.IO.SDTextBox();
			this.cmbPriceFormulas = new ZallaFen.Controls.IO.SDComboBox();
			this.chkUsePurchaseDatas = new DevExpress.XtraEditors.CheckEdit();
			this.ptxtCopyright = new ZallaFen.Controls.IO.SDTextBox();
			this.ptxtDateninhaltsbeschreibung = new ZallaFen.Controls.IO.SDTextBox();
			this.lblExportCopyright = new System.Windows.Forms.Label();
			this.lblExportContent = new System.Windows.Forms.Label();
			this.btnSearchExportFile = new DevExpress.XtraEditors.SimpleButton();
			this.lblExportFileId = new System.Windows.Forms.Label();
			this.lblPriceFormula = new System.Windows.Forms.Label();
			this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
			this.pnlInfo = new System.Windows.Forms.Panel();
			this.progressBar1 = new DevExpress.XtraEditors.ProgressBarControl();
			this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
			this.lblInfo = new System.Windows.Forms.Label();
			this.btnCheck = new DevExpress.XtraEditors.SimpleButton();
			((System.ComponentModel.ISupportInitialize)(this.lstFiles)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lstErrors)).BeginInit();
			this.pnlImport.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.radioGroupCodePage.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtSupplierName2.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtSupplierName1.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtIdSupplier.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtImportFileId.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkOverwriteText.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.grpSetSalesPrice.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtPrefix.Properties)).BeginInit();
			this.pnlExport.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtExportFileId.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cmbPriceFormulas.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkUsePurchaseDatas.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtCopyright.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtDateninhaltsbeschreibung.Properties)).BeginInit();
			this.pnlInfo.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.progressBar1.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// lstFiles
			// 
			this.lstFiles.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.lstFiles.Appearance.Options.UseFont = true;
			this.lstFiles.AutoItemSize = false;
			this.lstFiles.HighlightedItemStyle = DevExpress.XtraEditors.HighlightStyle.Skinned;
			this.lstFiles.HotTrackSelectMode = DevExpress.XtraEditors.HotTrackSelectMode.SelectItemOnHotTrackEx;
			this.lstFiles.Location = new System.Drawing.Point(0, 215);
			this.lstFiles.Name = "lstFiles";
			this.lstFiles.SelectionMode = System.Windows.Forms.SelectionMode.None;
			this.lstFiles.Size = new System.Drawing.Size(584, 55);
			this.lstFiles.TabIndex = 6;
			this.lstFiles.TabStop = false;
			// 
			// lstErrors
			// 
			this.lstErrors.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right);
			this.lstErrors.Appearance.Options.UseFont = true;
			this.lstErrors.AutoItemSize = false;
			this.lstErrors.HighlightedItemStyle = DevExpress.XtraEditors.HighlightStyle.Skinned;
			this.lstErrors.HotTrackSelectMode = DevExpress.XtraEditors.HotTrackSelectMode.SelectItemOnHotTrackEx;
			this.lstErrors.Location = new System.Drawing.Point(0, 276);
			this.lstErrors.Name = "lstErrors";
			this.lstErrors.Size = new System.Drawing.Size(584, 66);
			this.lstErrors.TabIndex = 14;
			// 
			// lblFiles
			// 
			this.lblFiles.Location = new System.Drawing.Point(3, 196);
			this.lblFiles.Name = "lblFiles";
			this.lblFiles.Size = new System.Drawing.Size(183, 17);
			this.lblFiles.TabIndex = 15;
			this.lblFiles.Text = "Eingelesene Dateien :";
			// 
			// pnlImport
			// 
			this.pnlImport.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.pnlImport.Controls.Add(this.label1);
			this.pnlImport.Controls.Add(this.radioGroupCodePage);
			this.pnlImport.Controls.Add(this.ptxtSupplierName2);
			this.pnlImport.Controls.Add(this.ptxtSupplierName1);
			this.pnlImport.Controls.Add(this.ptxtIdSupplier);
			this.pnlImport.Controls.Add(this.txtImportFileId);
			this.pnlImport.Controls.Add(this.chkOverwriteText);
			this.pnlImport.Controls.Add(this.grpSetSalesPrice);
			this.pnlImport.Controls.Add(this.btnSearchSupplier);
			this.pnlImport.Controls.Add(this.lblSupplier);
			this.pnlImport.Controls.Add(this.ptxtPrefix);
			this.pnlImport.Controls.Add(this.lblPrefix);
			this.pnlImport.Controls.Add(this.btnSearchImportFile);
			this.pnlImport.Controls.Add(this.lblFileId);
			this.pnlImport.Location = new System.Drawing.Point(313, 1);
			this.pnlImport.Name = "pnlImport";
			this.pnlImport.Size = new System.Drawing.Size(266, 191);
			this.pnlImport.TabIndex = 19;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(5, 162);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(101, 19);
			this.label1.TabIndex = 107;
			this.label1.Text = "Zeichensatz";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// radioGroupCodePage
			// 
			this.radioGroupCodePage.EditValue = 0;
			this.radioGroupCodePage.Location = new System.Drawing.Point(176, 161);
			this.radioGroupCodePage.Name = "radioGroupCodePage";
			this.radioGroupCodePage.Properties.Appearance.Options.UseFont = true;
			this.radioGroupCodePage.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(0, "Windows"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(1, "DOS")});
			this.radioGroupCodePage.Size = new System.Drawing.Size(80, 21);
			this.radioGroupCodePage.TabIndex = 22;
			// 
			// ptxtSupplierName2
			// 
			this.ptxtSupplierName2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.ptxtSupplierName2.DataField = "";
			this.ptxtSupplierName2.Location = new System.Drawing.Point(176, 112);
			this.ptxtSupplierName2.MaxLength = 0;
			this.ptxtSupplierName2.Name = "ptxtSupplierName2";
			this.ptxtSupplierName2.Properties.NullValuePromptAlwaysVisible = false;
			this.ptxtSupplierName2.Size = new System.Drawing.Size(58, 20);
			this.ptxtSupplierName2.TabIndex = 22;
			this.ptxtSupplierName2.TypeCode = ZallaFen.FieldType.Char;
			this.ptxtSupplierName2.UseParentFont = true;
			// 
			// ptxtSupplierName1
			// 
			this.ptxtSupplierName1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.ptxtSupplierName1.DataField = "";
			this.ptxtSupplierName1.Location = new System.Drawing.Point(176, 86);
			this.ptxtSupplierName1.MaxLength = 0;
			this.ptxtSupplierName1.Name = "ptxtSupplierName1";
			this.ptxtSupplierName1.Properties.NullValuePromptAlwaysVisible = false;
			this.ptxtSupplierName1.Size = new System.Drawing.Size(58, 20);
			this.ptxtSupplierName1.TabIndex = 22;
			this.ptxtSupplierName1.TypeCode = ZallaFen.FieldType.Char;
			this.ptxtSupplierName1.UseParentFont = true;
			// 
			// ptxtIdSupplier
			// 
			this.ptxtIdSupplier.DataField = "";
			this.ptxtIdSupplier.Location = new System.Drawing.Point(176, 60);
			this.ptxtIdSupplier.MaxLength = 0;
			this.ptxtIdSupplier.Name = "ptxtIdSupplier";
			this.ptxtIdSupplier.Properties.NullValuePromptAlwaysVisible = false;
			this.ptxtIdSupplier.Size = new System.Drawing.Size(58, 20);
			this.ptxtIdSupplier.TabIndex = 22;
			this.ptxtIdSupplier.TypeCode = ZallaFen.FieldType.Char;
			this.ptxtIdSupplier.UseParentFont = true;
			// 
			// txtImportFileId
			// 
			this.txtImportFileId.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.txtImportFileId.DataField = "";
			this.txtImportFileId.Location = new System.Drawing.Point(176, 9);
			this.txtImportFileId.MaxLength = 0;
			this.txtImportFileId.Name = "txtImportFileId";
			this.txtImportFileId.Properties.NullValuePromptAlwaysVisible = false;
			this.txtImportFileId.Size = new System.Drawing.Size(58, 20);
			this.txtImportFileId.TabIndex = 1;
			this.txtImportFileId.TypeCode = ZallaFen.FieldType.Char;
			this.txtImportFileId.UseParentFont = true;
			// 
			// chkOverwriteText
			// 
			this.chkOverwriteText.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.chkOverwriteText.EditValue = true;
			this.chkOverwriteText.Location = new System.Drawing.Point(174, 137);
			this.chkOverwriteText.Name = "chkOverwriteText";
			this.chkOverwriteText.Properties.Appearance.Options.UseFont = true;
			this.chkOverwriteText.Properties.Caption = "  Artikeltexte bei Update überschreiben";
			this.chkOverwriteText.Size = new System.Drawing.Size(85, 19);
			this.chkOverwriteText.TabIndex = 106;
			// 
			// grpSetSalesPrice
			// 
			this.grpSetSalesPrice.EditValue = 0;
			this.grpSetSalesPrice.Location = new System.Drawing.Point(8, 89);
			this.grpSetSalesPrice.Name = "grpSetSalesPrice";
			this.grpSetSalesPrice.Properties.Appearance.Options.UseFont = true;
			this.grpSetSalesPrice.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(0, " VK Preis = Listenpreis"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(1, " VK Preis = EK Preis"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(2, " VK Preis berechnen")});
			this.grpSetSalesPrice.Size = new System.Drawing.Size(162, 64);
			this.grpSetSalesPrice.TabIndex = 22;
			// 
			// btnSearchSupplier
			// 
			this.btnSearchSupplier.Location = new System.Drawing.Point(236, 61);
			this.btnSearchSupplier.Name = "btnSearchSupplier";
			this.btnSearchSupplier.Size = new System.Drawing.Size(20, 20);
			toolTipTitleItem1.Text = "Datei suchen";
			superToolTip1.Items.Add(toolTipTitleItem1);
			this.btnSearchSupplier.SuperTip = superToolTip1;
			this.btnSearchSupplier.TabIndex = 21;
			this.btnSearchSupplier.Text = "...";
			this.btnSearchSupplier.Click += new System.EventHandler(this.btnSearchSupplier_Click);
			// 
			// lblSupplier
			// 
			this.lblSupplier.Location = new System.Drawing.Point(5, 60);
			this.lblSupplier.Name = "lblSupplier";
			this.lblSupplier.Size = new System.Drawing.Size(101, 19);
			this.lblSupplier.TabIndex = 19;
			this.lblSupplier.Text = "Lieferant";
			this.lblSupplier.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// ptxtPrefix
			// 
			this.ptxtPrefix.DataField = "";
			this.ptxtPrefix.Location = new System.Drawing.Point(176, 34);
			this.ptxtPrefix.MaxLength = 10;
			this.ptxtPrefix.Name = "ptxtPrefix";
			this.ptxtPrefix.Properties.Appearance.Options.UseTextOptions = true;
			this.ptxtPrefix.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.ptxtPrefix.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.ptxtPrefix.Properties.MaxLength = 10;
			this.ptxtPrefix.Properties.NullValuePromptAlwaysVisible = false;
			this.ptxtPrefix.Size = new System.Drawing.Size(34, 20);
			this.ptxtPrefix.TabIndex = 2;
			this.ptxtPrefix.TypeCode = ZallaFen.FieldType.Char;
			this.ptxtPrefix.UseParentFont = true;
			// 
			// lblPrefix
			// 
			this.lblPrefix.Location = new System.Drawing.Point(5, 32);
			this.lblPrefix.Name = "lblPrefix";
			this.lblPrefix.Size = new System.Drawing.Size(152, 23);
			this.lblPrefix.TabIndex = 18;
			this.lblPrefix.Text = "Präfix";
			this.lblPrefix.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// btnSearchImportFile
			// 
			this.btnSearchImportFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnSearchImportFile.Location = new System.Drawing.Point(236, 9);
			this.btnSearchImportFile.Name = "btnSearchImportFile";
			this.btnSearchImportFile.Size = new System.Drawing.Size(20, 20);
			toolTipTitleItem3.Text = "Datei suchen";
			superToolTip3.Items.Add(toolTipTitleItem3);
			this.btnSearchImportFile.SuperTip = superToolTip3;
			this.btnSearchImportFile.TabIndex = 1;
			this.btnSearchImportFile.Text = "...";
			this.btnSearchImportFile.Click += new System.EventHandler(this.btnSearchImportFile_Click);
			// 
			// lblFileId
			// 
			this.lblFileId.Location = new System.Drawing.Point(5, 7);
			this.lblFileId.Name = "lblFileId";
			this.lblFileId.Size = new System.Drawing.Size(152, 23);
			this.lblFileId.TabIndex = 14;
			this.lblFileId.Text = "Dateiname";
			this.lblFileId.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// pnlExport
			// 
			this.pnlExport.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.pnlExport.Controls.Add(this.txtExportFileId);
			this.pnlExport.Controls.Add(this.cmbPriceFormulas);
			this.pnlExport.Controls.Add(this.chkUsePurchaseDatas);
			this.pnlExport.Controls.Add(this.ptxtCopyright);
			this.pnlExport.Controls.Add(this.ptxtDateninhaltsbeschreibung);
			this.pnlExport.Controls.Add(this.lblExportCopyright);
			this.pnlExport.Controls.Add(this.lblExportContent);
			this.pnlExport.Controls.Add(this.btnSearchExportFile);
			this.pnlExport.Controls.Add(this.lblExportFileId);
			this.pnlExport.Controls.Add(this.lblPriceFormula);
			this.pnlExport.Location = new System.Drawing.Point(2, 3);
			this.pnlExport.Name = "pnlExport";
			this.pnlExport.Size = new System.Drawing.Size(305, 152);
			this.pnlExport.TabIndex = 20;
			// 
			// txtExportFileId
			// 
			this.txtExportFileId.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.txtExportFileId.DataField = "";
			this.txtExportFileId.Location = new System.Drawing.Point(132, 9);
			this.txtExportFileId.MaxLength = 0;
			this.txtExportFileId.Name = "txtExportFileId";
			this.txtExportFileId.Properties.NullValuePromptAlwaysVisible = false;
			this.txtExportFileId.Size = new System.Drawing.Size(136, 20);
			this.txtExportFileId.TabIndex = 24;
			this.txtExportFileId.TypeCode = ZallaFen.FieldType.Char;
			this.txtExportFileId.UseParentFont = true;
			// 
			// cmbPriceFormulas
			// 
			this.cmbPriceFormulas.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.cmbPriceFormulas.DataField = "";
			this.cmbPriceFormulas.DataSource = null;
			this.cmbPriceFormulas.DisplayMember = "";
			this.cmbPriceFormulas.EditValueAsSelected = false;
			this.cmbPriceFormulas.Location = new System.Drawing.Point(132, 87);
			this.cmbPriceFormulas.MaxLength = 0;
			this.cmbPriceFormulas.Name = "cmbPriceFormulas";
			this.cmbPriceFormulas.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.cmbPriceFormulas.ReadOnly = false;
			this.cmbPriceFormulas.Size = new System.Drawing.Size(162, 20);
			this.cmbPriceFormulas.TabIndex = 104;
			this.cmbPriceFormulas.TypeCode = ZallaFen.FieldType.Char;
			this.cmbPriceFormulas.UseParentFont = true;
			this.cmbPriceFormulas.ValueMember = "";
			// 
			// chkUsePurchaseDatas
			// 
			this.chkUsePurchaseDatas.EditValue = true;
			this.chkUsePurchaseDatas.Location = new System.Drawing.Point(4, 113);
			this.chkUsePurchaseDatas.Name = "chkUsePurchaseDatas";
			this.chkUsePurchaseDatas.Properties.Appearance.Options.UseFont = true;
			this.chkUsePurchaseDatas.Properties.Caption = "  Einkaufspreise ausgeben";
			this.chkUsePurchaseDatas.Size = new System.Drawing.Size(192, 19);
			this.chkUsePurchaseDatas.TabIndex = 105;
			// 
			// ptxtCopyright
			// 
			this.ptxtCopyright.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.ptxtCopyright.DataField = "";
			this.ptxtCopyright.Location = new System.Drawing.Point(132, 61);
			this.ptxtCopyright.MaxLength = 40;
			this.ptxtCopyright.Name = "ptxtCopyright";
			this.ptxtCopyright.Properties.MaxLength = 40;
			this.ptxtCopyright.Properties.NullValuePromptAlwaysVisible = false;
			this.ptxtCopyright.Size = new System.Drawing.Size(162, 20);
			this.ptxtCopyright.TabIndex = 103;
			this.ptxtCopyright.TypeCode = ZallaFen.FieldType.Char;
			this.ptxtCopyright.UseParentFont = true;
			// 
			// ptxtDateninhaltsbeschreibung
			// 
			this.ptxtDateninhaltsbeschreibung.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.ptxtDateninhaltsbeschreibung.DataField = "";
			this.ptxtDateninhaltsbeschreibung.Location = new System.Drawing.Point(132, 35);
			this.ptxtDateninhaltsbeschreibung.MaxLength = 40;
			this.ptxtDateninhaltsbeschreibung.Name = "ptxtDateninhaltsbeschreibung";
			this.ptxtDateninhaltsbeschreibung.Properties.MaxLength = 40;
			this.ptxtDateninhaltsbeschreibung.Properties.NullValuePromptAlwaysVisible = false;
			this.ptxtDateninhaltsbeschreibung.Size = new System.Drawing.Size(162, 20);
			this.ptxtDateninhaltsbeschreibung.TabIndex = 102;
			this.ptxtDateninhaltsbeschreibung.TypeCode = ZallaFen.FieldType.Char;
			this.ptxtDateninhaltsbeschreibung.UseParentFont = true;
			// 
			// lblExportCopyright
			// 
			this.lblExportCopyright.Location = new System.Drawing.Point(4, 61);
			this.lblExportCopyright.Name = "lblExportCopyright";
			this.lblExportCopyright.Size = new System.Drawing.Size(131, 18);
			this.lblExportCopyright.TabIndex = 31;
			this.lblExportCopyright.Text = "Copyright-Mitteilung";
			this.lblExportCopyright.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// lblExportContent
			// 
			this.lblExportContent.Location = new System.Drawing.Point(4, 35);
			this.lblExportContent.Name = "lblExportContent";
			this.lblExportContent.Size = new System.Drawing.Size(131, 18);
			this.lblExportContent.TabIndex = 29;
			this.lblExportContent.Text = "Inhaltsbeschreibung";
			this.lblExportContent.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// btnSearchExportFile
			// 
			this.btnSearchExportFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnSearchExportFile.Location = new System.Drawing.Point(274, 9);
			this.btnSearchExportFile.Name = "btnSearchExportFile";
			this.btnSearchExportFile.Size = new System.Drawing.Size(20, 20);
			toolTipTitleItem5.Text = "Datei suchen";
			superToolTip5.Items.Add(toolTipTitleItem5);
			this.btnSearchExportFile.SuperTip = superToolTip5;
			this.btnSearchExportFile.TabIndex = 101;
			this.btnSearchExportFile.Text = "...";
			this.btnSearchExportFile.Click += new System.EventHandler(this.btnSearchExportFile_Click);
			// 
			// lblExportFileId
			// 
			this.lblExportFileId.Location = new System.Drawing.Point(4, 9);
			this.lblExportFileId.Name = "lblExportFileId";
			this.lblExportFileId.Size = new System.Drawing.Size(131, 17);
			this.lblExportFileId.TabIndex = 26;
			this.lblExportFileId.Text = "Zieldatei";
			this.lblExportFileId.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// lblPriceFormula
			// 
			this.lblPriceFormula.Location = new System.Drawing.Point(5, 87);
			this.lblPriceFormula.Name = "lblPriceFormula";
			this.lblPriceFormula.Size = new System.Drawing.Size(156, 17);
			this.lblPriceFormula.TabIndex = 34;
			this.lblPriceFormula.Text = "Verkaufspreisformel :";
			this.lblPriceFormula.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// pnlInfo
			// 
			this.pnlInfo.Controls.Add(this.progressBar1);
			this.pnlInfo.Controls.Add(this.btnCancel);
			this.pnlInfo.Controls.Add(this.lblInfo);
			this.pnlInfo.Controls.Add(this.btnCheck);
			this.pnlInfo.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlInfo.Location = new System.Drawing.Point(0, 341);
			this.pnlInfo.Name = "pnlInfo";
			this.pnlInfo.Size = new System.Drawing.Size(584, 79);
			this.pnlInfo.TabIndex = 21;
			// 
			// progressBar1
			// 
			this.progressBar1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.progressBar1.Location = new System.Drawing.Point(0, 25);
			this.progressBar1.Name = "progressBar1";
			this.progressBar1.Size = new System.Drawing.Size(584, 8);
			this.progressBar1.TabIndex = 17;
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCancel.Location = new System.Drawing.Point(538, 35);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(40, 40);
			toolTipTitleItem7.Text = "Abbrechen";
			superToolTip7.Items.Add(toolTipTitleItem7);
			this.btnCancel.SuperTip = superToolTip7;
			this.btnCancel.TabIndex = 23;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// lblInfo
			// 
			this.lblInfo.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblInfo.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblInfo.Location = new System.Drawing.Point(0, 0);
			this.lblInfo.Name = "lblInfo";
			this.lblInfo.Size = new System.Drawing.Size(584, 22);
			this.lblInfo.TabIndex = 18;
			// 
			// btnCheck
			// 
			this.btnCheck.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCheck.Location = new System.Drawing.Point(492, 35);
			this.btnCheck.Name = "btnCheck";
			this.btnCheck.Size = new System.Drawing.Size(40, 40);
			toolTipTitleItem9.Text = "Übernehmen";
			superToolTip9.Items.Add(toolTipTitleItem9);
			this.btnCheck.SuperTip = superToolTip9;
			this.btnCheck.TabIndex = 22;
			this.btnCheck.Click += new System.EventHandler(this.btnCheck_Click);
			// 
			// frmExchangeArticles
			// 
			this.ClientSize = new System.Drawing.Size(584, 420);
			this.Controls.Add(this.pnlImport);
			this.Controls.Add(this.pnlInfo);
			this.Controls.Add(this.pnlExport);
			this.Controls.Add(this.lblFiles);
			this.Controls.Add(this.lstErrors);
			this.Controls.Add(this.lstFiles);
			this.KeyPreview = true;
			this.Name = "frmExchangeArticles";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Tag = "LoadDevExSpellChecker=False";
			this.Text = "Artikelimport DATANORM";
			this.Load += new System.EventHandler(this.frmExchangeArticles_Load);
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmExchangeArticles_HelpRequested);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmExchangeArticles_KeyDown);
			this.Resize += new System.EventHandler(this.frmExchangeArticles_Resize);
			((System.ComponentModel.ISupportInitialize)(this.lstFiles)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lstErrors)).EndInit();
			this.pnlImport.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.radioGroupCodePage.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtSupplierName2.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtSupplierName1.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtIdSupplier.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtImportFileId.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkOverwriteText.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.grpSetSalesPrice.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtPrefix.Properties)).EndInit();
			this.pnlExport.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.txtExportFileId.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cmbPriceFormulas.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkUsePurchaseDatas.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtCopyright.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtDateninhaltsbeschreibung.Properties)).EndInit();
			this.pnlInfo.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.progressBar1.Properties)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// Computes the selling price for an exported article row from the chosen price formula;
		/// returns 0 when no formula is selected or the calculation throws.
		/// </summary>
		private double CalcSalesPrice(DataRow dr)
		{
			try
			{
				// An empty selection in the formula combo means no sales prices are wanted, so the
				// caller writes a zero price.
				if (ZallaFen.ScreenHandler.AcceptFromComboBox(this.cmbPriceFormulas) == "") return 0;
				
				float fRebat;
				// The article's own purchase rebate wins; only when it is zero does the rebate of
				// its purchase rebate group, delivered by the export query as PurchaseRebat2, take
				// its place.
				if (ZallaFen.DataHandler.CFloat(dr["PurchaseRebat"]) == 0)
				{
					 fRebat = ZallaFen.DataHandler.CFloat(dr["PurchaseRebat2"]);
				}
				else
				{
					fRebat = ZallaFen.DataHandler.CFloat(dr["PurchaseRebat"]);
				}
				double dPrice;
				// First derives the purchase price from list price, rebate and stored purchase
				// price, then feeds it to the sales formula.
				dPrice = ZallaFen.Routines.ArticleCalcPurchasePrice(
					ZallaFen.DataHandler.CDouble(dr["ListPrice"]),
					fRebat,
					ZallaFen.DataHandler.CDouble(dr["PurchasePrice"]));
				// Sales price comes from list price, derived purchase price, fixed sales price,
				// the selected formula id and the article's two multipliers, with the ini defaults
				// passed in as well.
				dPrice = ZallaFen.Routines.ArticleCalcSalesPrice(
					ZallaFen.DataHandler.CDouble(dr["ListPrice"]),
					dPrice,
					ZallaFen.DataHandler.CDouble(dr["SalesPriceFixed"]),
					ZallaFen.DataHandler.CInt(this.cmbPriceFormulas.SelectedValue),
					ZallaFen.DataHandler.CFloat(dr["SalesPriceMulti1"]),
					ZallaFen.DataHandler.CFloat(dr["SalesPriceMulti2"]),
					this.mclsAppSettings.IniValues.DefaultMulti1,
					this.mclsAppSettings.IniValues.DefaultMulti2);
				return dPrice;
			}
			catch(Exception ex)
			{
				// Logged as an internal error instead of shown, so one bad row does not interrupt
				// the export loop with a dialog.
				this.mclsAppSettings.HandleInternalException(ex);
				return 0;
			}			
		} // CalcSalesPrice

		/// <summary>
		/// Appends a message to the error list, prefixed with the current record count padded to
		/// five digits, and scrolls it into view.
		/// </summary>
		private void Add2ErrorList(string msg)
		{
			try
			{
				// Example: at the 42nd record the line starts "00042 : ", which lets the user find
				// the source line in the file.
				this.lstErrors.Items.Add(this.miRecordsRead.ToString("00000") + " : " + msg);
				// Keeps the newest entry visible while the loop is filling the list.
				this.lstErrors.TopIndex = this.lstErrors.Items.Count-1;
			}
			catch
			{
			}
		} // Add2ErrorList

		/// <summary>
		/// Used by both the Escape key and the cancel button: it stops a running process after
		/// confirmation, otherwise it closes the form.
		/// </summary>
		private void CancelProcess()
		{
			if (this.mbIsRunning)
			{
				// Only a Yes answer clears the flag; the running loop then stops at its next
				// check, after finishing the current record.
				if (this.mclsAppSettings.ExHandler.DlgQuestion(
					ZallaFen.ExHandler.enuMsgNoPs.MsgDefQuestionNo, "", "", false) == DialogResult.Yes)
				{
					this.mbIsRunning = false;
				}
			}
			else
			{
				// With nothing running, cancel simply closes the dialog.
				this.Close();
			}
		} // CancelProcess


		/// <summary>
		/// setzt die verwendeten Ressourcen frei.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Stores the form's values to the ini before the controls are disposed, while they can
			// still be read.
			this.mclsAppSettings.SetIniFormValues(this);
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		} // Dispose

		/// <summary>
		/// Shows the panel for the current direction, hides the other, and stacks the file list and
		/// error list beneath it down to the bottom info panel.
		/// </summary>
		private void ResizeControls()
		{
			try
			{
				System.Windows.Forms.Panel curpnl = null;

				if (this.mbExport)
				{
					this.pnlImport.Visible = false;
					curpnl = this.pnlExport;
					// In export mode the file list shows the files written, so the caption changes
					// to match.
					this.lblFiles.Text = this.mclsAppSettings.Translate("Erzeugte Dateien") + " :";
				}
				else
				{
					this.pnlExport.Visible = false;
					curpnl = this.pnlImport;
					// Widens the code page radio group so both options fit in the import panel.
					this.radioGroupCodePage.Width = 150;
					this.lblFiles.Text = this.mclsAppSettings.Translate("Eingelesene Dateien") + " :";
				}
				curpnl.Visible = true;
				curpnl.Left = 0;
				curpnl.Top = 2;
				// With Left at 0 the panel spans the full form width.
				curpnl.Width = this.Width - (2 * curpnl.Left);
				this.lblFiles.Left = 4;
				// Each control is placed below the previous one, so a panel height change moves
				// everything under it.
				this.lblFiles.Top = curpnl.Top + curpnl.Height;

				this.lstFiles.Left = 0;
				this.lstFiles.Top = this.lblFiles.Top + this.lblFiles.Height;
				this.lstFiles.Width = curpnl.Width - 5;

				this.lstErrors.Left = 0;
				this.lstErrors.Top = this.lstFiles.Top + this.lstFiles.Height + 3;
				this.lstErrors.Width = curpnl.Width;
				// The error list takes the remaining height; example with the import panel height
				// 191: label at 193, file list at 210, error list at 268, so with pnlInfo at 341
				// it gets 341 - 271 = 70.
				this.lstErrors.Height = this.pnlInfo.Top - (this.lstErrors.Top + 3);
			}
			catch (Exception ex)
			{
				this.mclsAppSettings.ExHandler.ShowException(ex);
			}
		} // ResizeControls

		/// <summary>
		/// Starts the import or export chosen at construction, triggered by the check button or the
		/// Enter key.
		/// </summary>
		private void StartProcess()
		{
			try
			{
				// Guards against re-entry, because Application.DoEvents inside the loops lets the
				// Enter key or button fire StartProcess again.
				if (this.mbIsRunning) return;

				//Iniwerte zum speichern vorbelegen
				//########################################################################################
				this.mclsAppSettings.IniValues.GrpDatanormImportSelectedIndex = this.grpSetSalesPrice.SelectedIndex;
				this.mclsAppSettings.IniValues.UpdateTextsonDATANORMRecords = this.chkOverwriteText.Checked;
				
				if (this.mbExport)
				{
					this.ExportDatanorm();
				}
				else
				{
					this.ImportDatanorm();
				}
				// Clears progress and status after either process, whether it finished, was
				// cancelled or threw.
				this.progressBar1.Position = 0;
				this.lblInfo.Text = "";
			}
			catch (Exception ex)
			{
				this.mclsAppSettings.ExHandler.ShowException(ex);
			}
		} // StartProcess

		/// <summary>
		/// Reads a DATANORM file line by line and applies each record to the database, then reports
		/// how many lines were read and processed.
		/// </summary>
		private void ImportDatanorm()
		{
			ZallaFen.Datanorm.Reader drRead = null;
			this.miRecordsRead = 0;
			this.miRecordsProcessed = 0;
			// Resetting this makes the first A record of this run check for similar ids again.
			this.mbCheckedForSimilarIds = false;
			this.progressBar1.Properties.Minimum = 0;
			this.progressBar1.Properties.Step = 1;
			this.progressBar1.Properties.PercentView = true;

			// An empty supplier is allowed; only a non-empty id that cannot be read stops the
			// import, before any file is opened.
			if (!this.IsCorrectSupplier && !string.IsNullOrEmpty(this.ptxtIdSupplier.Text))
			{
				this.mclsAppSettings.DisplayMessage("Bitte wählen sie einen korrekten Lieferanten aus!");
				return;
			}

			try
			{
				// Option 0 uses the reader's default encoding, option 1 reads the file as code
				// page 437.
				if (ZallaFen.DataHandler.CInt(this.radioGroupCodePage.EditValue) == 0)
				{
					drRead = new ZallaFen.Datanorm.Reader(this.txtImportFileId.Text);
				}
				else
				{
					drRead = new ZallaFen.Datanorm.Reader(this.txtImportFileId.Text, ZallaFen.AnsiFileHandler.enuCodepages.cp437);
				}
				//Verarbeitung nach Datanorm Version aufteilen
				string sTitle = "";
				// Version 5 is handled by the V5 classes; any other version reported by the reader
				// is treated as version 4.
				if (drRead.Version == 5)
				{
					ZallaFen.Datanorm.V5.RecordTypeV clsV = new ZallaFen.Datanorm.V5.RecordTypeV(drRead.Vorlaufsatz);
					sTitle = clsV.Dateninhaltsbeschreibung + "\n" + clsV.CopyrightMitteilung + "\nStand : " + clsV.DatumErstellung.ToShortDateString();
				}
				else
				{
					ZallaFen.Datanorm.V4.RecordTypeV clsV = new ZallaFen.Datanorm.V4.RecordTypeV(drRead.Vorlaufsatz);
					sTitle = clsV.Informationstext1 + "\n" + clsV.Informationstext2 + "\nStand : " + clsV.Datum.ToShortDateString();
				}
				// Declining returns through the finally block, which still shows the summary;
				// mbIsRunning is still false then, so the summary carries the cancel note.
				if (this.mclsAppSettings.Question("QstImportDatas", sTitle, "", false) != DialogResult.Yes)
				{
					return;
				}

				// The file is listed as read as soon as the user confirms, before any record is
				// processed.
				this.lstFiles.Items.Add(this.txtImportFileId.Text);
				this.lstErrors.Items.Clear();
				this.progressBar1.Position = 0;
				// Set only here, after confirmation, so CancelProcess asks before stopping and
				// closes the form before this point.
				this.mbIsRunning = true;

				//Artikelsätze einlesen
				int iTotalBytes = 0;
				int iAverageBytes = 0;
				string record;
				// The reader returns null at end of file, which ends the loop.
				while ((record = drRead.ReadLine()) != null)
				{
					// Leaves the loop when CancelProcess or CheckForSimilarIds cleared the flag
					// during the previous record or DoEvents.
					if (!this.mbIsRunning) break;
					this.miRecordsRead++;
					iTotalBytes += record.Length;
					// Running average line length, used to estimate the number of lines since the
					// reader only provides the file length.
					iAverageBytes = iTotalBytes / this.miRecordsRead;
					// Estimated line count, e.g. a 100000-byte file whose first 10 lines total
					// 1280 characters gives 100000 / 128 = 781 as the bar maximum.
					this.progressBar1.Properties.Maximum = (int) drRead.FileLength / iAverageBytes;
					// The estimate can fall below the lines already read, so the position is only
					// set while it stays within the maximum.
					if (this.miRecordsRead <= this.progressBar1.Properties.Maximum)
						this.progressBar1.Position = this.miRecordsRead;
					// Shows the raw line being processed in the status label.
					this.lblInfo.Text = record;
					if (drRead.Version == 5)
					{
						// The ini option decides whether field values are cut to the column
						// lengths before being stored.
						this.ImportV5Record(record, this.mclsAppSettings.IniValues.TruncateDATANORMRecords);
					}
					else
					{
						this.ImportV4Record(record, this.mclsAppSettings.IniValues.TruncateDATANORMRecords);
					}
					// Lets the form repaint and handle Escape or the cancel button between
					// records.
					Application.DoEvents();
				}
				// Fills the bar at the end since the estimated maximum rarely matches the real
				// count.
				this.progressBar1.Position = this.progressBar1.Properties.Maximum;
				return;
			}  
			catch (Exception ex)
			{
				this.mclsAppSettings.ExHandler.ShowException(ex);
				return;
			}  
			finally
			{
				// The reader is disposed on every path, including the early return after declining
				// and any exception.
				if (drRead != null)
					drRead.Dispose();
				drRead = null;
				string sInfo = "Gelesen : " + this.miRecordsRead.ToString() + "\nVerarbeitet : " + this.miRecordsProcessed.ToString();
				// A cleared flag at this point means the loop was stopped or never started, so the
				// summary adds the translated cancel note.
				if (!this.mbIsRunning)
					sInfo += "\n\n" + this.mclsAppSettings.Translate("Verarbeitung wurde abgebrochen !");
				// Cleared after reading it so a finished run and a cancelled run both leave the
				// form idle.
				this.mbIsRunning = false;
				ZallaFen.SDMessageBox.Show(sInfo, this.mclsAppSettings.AppDisplayName,
					MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		} // ImportDatanorm

		/// <summary>
		/// Applies one DATANORM version 5 line, chosen by its first character; unknown types are
		/// logged and skipped.
		/// </summary>
		private void ImportV5Record(string record, bool truncate)
		{
			try
			{
				string sId;
				// The record type is the first character; an empty line makes Substring throw,
				// which lands in the catch below.
				string sRecord = record.Substring(0, 1);
				// The prefix is prepended to every article, group and rebate group id, e.g. prefix
				// "AB" and article number 4711 give "AB4711", so catalogues from different
				// suppliers can coexist.
				string sPrefix = this.ptxtPrefix.Text.Trim();
				switch (sRecord)
				{
					case "A":
						//Artikelstammsatz
						ZallaFen.Datanorm.V5.RecordTypeA clsA = new ZallaFen.Datanorm.V5.RecordTypeA(record);
						// Only the first article record of a run checks for similar ids; if the
						// user chose to stop, this record is skipped and the loop ends at its next
						// check.
						if (!this.mbCheckedForSimilarIds)
						{
							this.CheckForSimilarIds(clsA.ArtikelNr.ToString());
							if (!this.mbIsRunning)
								return;
						}
						// Only list prices with rebate (Preis1) and net prices (Preis2) are
						// accepted in the article record; other price flags are logged and the
						// record is skipped.
						if (clsA.Preiskennzeichen != ZallaFen.Datanorm.V5.enuPreiskennzeichen.Preis1 &&
							clsA.Preiskennzeichen != ZallaFen.Datanorm.V5.enuPreiskennzeichen.Preis2)
						{
							this.Add2ErrorList("Artikel " + clsA.ArtikelNr + " - Preiskennzeichen wird nicht unterstützt ...");
							return;
						}
						sId = sPrefix + clsA.ArtikelNr;
						// A new article gets the default type, VAT code and accounts from the ini
						// plus its short texts; an existing one is switched to edit mode instead.
						if (!this.mclsArticles.Read(sId))
						{
							this.mclsArticles.Add(sId);
							this.mclsArticles.ArticleType = this.mclsAppSettings.IniValues.Article_DefaultArticleType;
							this.mclsArticles.IdVAT = this.mclsAppSettings.IniValues.ArticleStandardVAT;
							this.mclsArticles.IdPurchaseAccount = this.mclsAppSettings.IniValues.Article_DefaultPurchaseAccount;
							this.mclsArticles.IdSalesAccount = this.mclsAppSettings.IniValues.Article_DefaultSalesAccount;
							// Without truncation the texts are stored as delivered; with it they
							// are cut to the column length and a missing second line is left
							// unset.
							if (!truncate)
							{
								this.mclsArticles.DescriptionLine1 = ZallaFen.DataHandler.CString(clsA.Kurztext1);
								this.mclsArticles.DescriptionLine2 = ZallaFen.DataHandler.CString(clsA.Kurztext2);
							}
							else
							{
								this.mclsArticles.DescriptionLine1 = ZallaFen.StringUtilities.Truncate(
									ZallaFen.DataHandler.CString(clsA.Kurztext1), this.mclsArticles.FieldMaxLength("DescriptionLine1"));
								if (clsA.Kurztext2 != null)
								{
									this.mclsArticles.DescriptionLine2 = ZallaFen.StringUtilities.Truncate(
										ZallaFen.DataHandler.CString(clsA.Kurztext2), this.mclsArticles.FieldMaxLength("DescriptionLine2"));
								}
							}
						}
						else
						{
							this.mclsArticles.Edit();
						}
						// Texts of existing articles are replaced only when the overwrite checkbox
						// is set; new articles received them above, so they are not written twice.
						if (!truncate)
						{
							if (this.mclsArticles.EditMode == ZallaFen.TableHandler.enuEditModes.Edit &&
								this.chkOverwriteText.Checked)
							{
								this.mclsArticles.DescriptionLine1 = ZallaFen.DataHandler.CString(clsA.Kurztext1);
								this.mclsArticles.DescriptionLine2 = ZallaFen.DataHandler.CString(clsA.Kurztext2);
							}
							this.mclsArticles.SalesMeasure = ZallaFen.DataHandler.CString(clsA.Mengeneinheit);
							// The purchase unit of measure always copies the sales unit, since the
							// record carries only one.
							this.mclsArticles.PurchaseMeasure = this.mclsArticles.SalesMeasure;
						}
						else
						{
							if (this.mclsArticles.EditMode == ZallaFen.TableHandler.enuEditModes.Edit &&
								this.chkOverwriteText.Checked)
							{
								this.mclsArticles.DescriptionLine1 = ZallaFen.StringUtilities.Truncate(
								ZallaFen.DataHandler.CString(clsA.Kurztext1), this.mclsArticles.FieldMaxLength("DescriptionLine1"));
								if (clsA.Kurztext2 != null)
								{
									this.mclsArticles.DescriptionLine2 = ZallaFen.StringUtilities.Truncate(
													 ZallaFen.DataHandler.CString(clsA.Kurztext2), this.mclsArticles.FieldMaxLength("DescriptionLine2"));
								}
							}
							// In truncate mode a missing unit leaves the stored sales unit as it
							// is, and the purchase unit still copies it.
							if (clsA.Mengeneinheit != null)
							{
								this.mclsArticles.SalesMeasure = ZallaFen.StringUtilities.Truncate
										(ZallaFen.DataHandler.CString(clsA.Mengeneinheit), this.mclsArticles.FieldMaxLength("SalesMeasure"));
							}
							this.mclsArticles.PurchaseMeasure = this.mclsArticles.SalesMeasure;
						}
						// Preis1 carries a list price and a rebate group: the rebate comes from
						// the purchase rebate group with the prefixed name, or 0 when that group
						// is unknown.
						if (clsA.Preiskennzeichen == ZallaFen.Datanorm.V5.enuPreiskennzeichen.Preis1)
						{
							this.mclsArticles.PurchaseRebatGroup = sPrefix + clsA.Rabattgruppe;
							if (this.mclsArticles.RebatGroups.Read(this.mclsArticles.RebatGroups.TypePurchase, this.mclsArticles.PurchaseRebatGroup.ToString()))
							{
								this.mclsArticles.PurchaseRebat = this.mclsArticles.RebatGroups.Amount;
							}
							else
							{
								this.mclsArticles.PurchaseRebat = 0;
							}
							// Reset before the price check so an article without a price does not
							// keep an old purchase price.
							this.mclsArticles.PurchasePrice = 0;
							if (clsA.Preis != null)
							{
								// Prices are in hundredths, e.g. "12345" becomes 123.45, and the
								// purchase price is then derived from that list price and the
								// rebate.
								this.mclsArticles.ListPrice = ZallaFen.DataHandler.CDouble(clsA.Preis) / 100;
								this.mclsArticles.PurchasePrice = this.mclsArticles.CalcPurchasePrice();
							}
						}
						// Preis2 is a net purchase price, so any rebate and rebate group are
						// cleared; the ini option also makes it the list price.
						if (clsA.Preiskennzeichen == ZallaFen.Datanorm.V5.enuPreiskennzeichen.Preis2)
						{
							this.mclsArticles.PurchaseRebat = 0;
							this.mclsArticles.PurchaseRebatGroup = "";
							if (clsA.Preis != null)
							{
								this.mclsArticles.PurchasePrice = ZallaFen.DataHandler.CDouble(clsA.Preis) / 100;
								if (this.mclsAppSettings.IniValues.SetListPriceOnNetPriceDATANORM)
								{
									this.mclsArticles.ListPrice = this.mclsArticles.PurchasePrice;
								}
							}
						}
						
						// One price unit from the record serves both sales and purchase pricing.
						this.mclsArticles.SalesPriceUnit = clsA.Preiseinheit;
						this.mclsArticles.PurchasePriceUnit = clsA.Preiseinheit;
						this.mclsArticles.EAN = clsA.EAN;
						string sIdGroupSub = "";
						if (!truncate)
						{
							// Main group id is prefix plus main group; the sub group uses the
							// plain prefixed id when such a group exists under that main group,
							// otherwise the combined prefix+main+prefix+sub id that S records
							// create when the plain id is already taken.
							this.mclsArticles.Grouping = sPrefix + clsA.Hauptwarengruppe;
							if (clsA.Warengruppe != null)
							{
								sIdGroupSub = sPrefix + clsA.Warengruppe;
								if (this.mclsArticles.Groups.Read2(sIdGroupSub, this.mclsArticles.Grouping.ToString()))
								{
									this.mclsArticles.GroupingSub = sIdGroupSub;
								}
								else
								{
									this.mclsArticles.GroupingSub = sPrefix + clsA.Hauptwarengruppe + sIdGroupSub;
								}
							}
							// Matchcodes are stored upper-case and only overwritten when the text
							// overwrite option is set.
							if (clsA.Matchcode != null && this.chkOverwriteText.Checked)
							{
								this.mclsArticles.Matchcode = ZallaFen.DataHandler.CString(clsA.Matchcode).ToUpper();
							}
						}
						else
						{
							// In truncate mode every group id is cut to its column length, and a
							// missing main group leaves the stored grouping untouched.
							if (clsA.Hauptwarengruppe != null)
							{
								this.mclsArticles.Grouping = ZallaFen.StringUtilities.Truncate(
									sPrefix + clsA.Hauptwarengruppe, this.mclsArticles.FieldMaxLength("Grouping"));
							}
							if (clsA.Warengruppe != null)
							{
								sIdGroupSub = ZallaFen.StringUtilities.Truncate(sPrefix + clsA.Warengruppe,
									this.mclsArticles.FieldMaxLength("GroupingSub"));
								if (this.mclsArticles.Groups.Read2(sIdGroupSub, this.mclsArticles.Grouping.ToString()))
								{
									this.mclsArticles.GroupingSub = sIdGroupSub;
								}
								else
								{
									this.mclsArticles.GroupingSub = ZallaFen.StringUtilities.Truncate(sPrefix
										+ clsA.Hauptwarengruppe + sIdGroupSub, this.mclsArticles.FieldMaxLength("GroupingSub"));
								}
							}
							if (clsA.Matchcode != null && this.chkOverwriteText.Checked)
							{
								this.mclsArticles.Matchcode =
									ZallaFen.StringUtilities.Truncate(ZallaFen.DataHandler.CString(clsA.Matchcode).ToUpper(),
									this.mclsArticles.FieldMaxLength("Matchcode"));
							}
						}

						// Long text buffered from earlier T records is applied only if it was
						// collected for this article id and text overwrite is on.
						if (this.psArtikelLangtext != null && this.chkOverwriteText.Checked)
						{
							if (sId == this.psArtikelLangtext.GetValue("IdArticle").ToString())
							{
								this.mclsArticles.DescriptionDetails = this.psArtikelLangtext.GetValue("Description");
							}
						}
						// Option 0 takes the list price as the fixed selling price, option 1 the
						// purchase price, and any other value the article's calculated selling
						// price.
						switch (this.grpSetSalesPrice.SelectedIndex)
						{
							case 0:
								// Preisvorgabe über Listeneinkaufspreis
								this.mclsArticles.SalesPriceFixed = this.mclsArticles.ListPrice;
								break;
							case 1:
								// Preisvorgabe über Einkaufspreis
								this.mclsArticles.SalesPriceFixed = this.mclsArticles.PurchasePrice;
								break;
							default:
								// Verkaufspreis auf Aufklapppreis bzw. Formel holen
								this.mclsArticles.SalesPriceFixed = this.mclsArticles.SalesPriceCalculated;
								break;
						}
						// Every imported article gets the supplier from the form, which may be
						// empty.
						this.mclsArticles.IdSupplier1 = this.ptxtIdSupplier.Text;
						this.mclsArticles.Update();
						this.miRecordsProcessed++;
						break;
					// B records here are delete instructions; only the "L" marker is handled and
					// others are logged.
					case "B":
						ZallaFen.Datanorm.V5.RecordTypeB clsB = new ZallaFen.Datanorm.V5.RecordTypeB(record);
						if (clsB.Verarbeitungsmerker != "L")
						{
							this.Add2ErrorList("Verarbeitungsmerker " + clsB.Verarbeitungsmerker + " wird noch nicht unterstützt ...");
							return;
						}

						sId = sPrefix + clsB.ArtikelNr;
						// Articles that do not exist are skipped silently and not counted.
						if (this.mclsArticles.Read(sId))
						{
							// The ini option selects which of the two Delete modes is used.
							if (this.mclsAppSettings.IniValues.DatanormUseDeleteDialog)
							{
								this.mclsArticles.Delete(false);
							}
							else
							{
								this.mclsArticles.Delete(true);
							}
							// If the article can still be read after Delete, it is kept and
							// flagged as obstructed instead; the log entry reports it as deleted
							// in both cases.
							if (this.mclsArticles.Read(sId))
							{
								this.mclsArticles.Edit();
								this.mclsArticles.IsObstructed = true;
								this.mclsArticles.Update();
							}
							this.Add2ErrorList("Artikel " + sId + " wurde gelöscht ...");
							this.miRecordsProcessed++;
						}
						break;
					// E records are counted as processed without changing any data.
					case "E":
						this.miRecordsProcessed++;
						break;
					// P records change prices of articles that must already exist; unknown
					// articles are logged and skipped.
					case "P":
						//Preisänderungssatz
						ZallaFen.Datanorm.V5.RecordTypeP clsP = new ZallaFen.Datanorm.V5.RecordTypeP(record);
						sId = sPrefix + clsP.ArtikelNr;
						if (!this.mclsArticles.Read(sId))
						{
							this.Add2ErrorList("Artikel " + sId + " nicht vorhanden - Preisänderung nicht möglich !");
							return;
						}
						this.mclsArticles.Edit();
						// A missing price unit keeps the article's current purchase price unit.
						if (clsP.Preiseinheit != null)
						{
							this.mclsArticles.PurchasePriceUnit = clsP.Preiseinheit;
						}
						switch (clsP.Preiskennzeichen)
						{
							// For Preis1 the rebate kind decides how the purchase rebate is found
							// before the purchase price is recalculated.
							case ZallaFen.Datanorm.V5.enuPreiskennzeichen.Preis1:  			  //Preiskennzeichen 1
							
								switch (clsP.Rabattkennzeichen_1)
								{
									case ZallaFen.Datanorm.V5.enuRabattkennzeichen.Multi:			//Rabattkennzeichen 1 - Multi%
										this.mclsArticles.PurchaseRebatGroup = "";
										// Multi in percent with two decimals, e.g. "2500" gives a
										// rebate of 25.
										this.mclsArticles.PurchaseRebat = (ZallaFen.DataHandler.CFloat(clsP.RabattMulti_1) / 100);
										this.mclsArticles.PurchasePrice = this.mclsArticles.CalcPurchasePrice();
										break;	
									case ZallaFen.Datanorm.V5.enuRabattkennzeichen.MultiPer1000:	//Rabattkennzeichen 1 - Multi per 1000
										this.mclsArticles.PurchaseRebatGroup = "";
										// Multiplier per thousand converted to a rebate
										// percentage, e.g. "0750" gives (1 - 0.75) * 100 = 25.
										this.mclsArticles.PurchaseRebat = ((1 - ZallaFen.DataHandler.CFloat(clsP.RabattMulti_1) / 1000) * 100);
										this.mclsArticles.PurchasePrice = this.mclsArticles.CalcPurchasePrice();
										break;
									case ZallaFen.Datanorm.V5.enuRabattkennzeichen.Teuerungszuschlag:	//Rabattkennzeichen 1 - Teuerungszuschlag
										// Surcharges are only logged; the loop falls out of the
										// switch and the article is still updated and counted.
										this.Add2ErrorList("Artikel " + sId + " - Teuerungszuschläge werden noch nicht unterstützt ...");
										break;
									// Any other rebate kind uses the record's rebate group, looked
									// up as a purchase group with the prefix; an unknown group
									// yields 0.
									default:
										this.mclsArticles.PurchaseRebatGroup = sPrefix + clsP.Rabattgruppe;
										if (this.mclsArticles.RebatGroups.Read(this.mclsArticles.RebatGroups.TypePurchase, this.mclsArticles.PurchaseRebatGroup.ToString()))
										{
											this.mclsArticles.PurchaseRebat = this.mclsArticles.RebatGroups.Amount;
										}
										else
										{
											this.mclsArticles.PurchaseRebat = 0;
										}
										this.mclsArticles.PurchasePrice = this.mclsArticles.CalcPurchasePrice();
										break;
								}
								break;
							case ZallaFen.Datanorm.V5.enuPreiskennzeichen.Preis2: // Preiskennzeichen 2
								this.mclsArticles.PurchaseRebat = 0;
								this.mclsArticles.PurchaseRebatGroup = "";
								// Net price, so rebate and group are cleared and the price in
								// hundredths becomes the purchase price.
								this.mclsArticles.PurchasePrice = ZallaFen.DataHandler.CDouble(clsP.Preis) / 100;
								break;
							case ZallaFen.Datanorm.V5.enuPreiskennzeichen.PreisS: 			  // Preiskennzeichen S
								// The S price sets the fixed selling price directly.
								this.mclsArticles.SalesPriceFixed = ZallaFen.DataHandler.CDouble(clsP.Preis)/100;
								break;
							case ZallaFen.Datanorm.V5.enuPreiskennzeichen.PreisR:      	 	  // Preiskennzeichen R
								// This and the following unsupported cases return before Update,
								// so the article opened for editing above is not saved.
								this.Add2ErrorList(sId + ": Richtpreise werden nicht unterstützt !");
								return;
							case ZallaFen.Datanorm.V5.enuPreiskennzeichen.PreisW: 		  // Preiskennzeichen W
								this.Add2ErrorList(sId + ": Streckenpreise werden nicht unterstützt !");
								return;		
							default:
								this.Add2ErrorList(sId + ": Unbekanntes Preiskennzeichen !");
								return;
						}
						this.mclsArticles.Update();
						this.miRecordsProcessed++;
						break;
					// S records define article groups; a non-empty sub group builds a sub group
					// below its main group, otherwise the main group itself is created or renamed.
					case "S":
						//Warengruppenstammsatz
						ZallaFen.Datanorm.V5.RecordTypeS clsS = new ZallaFen.Datanorm.V5.RecordTypeS(record);
						if (ZallaFen.DataHandler.CString(clsS.Warengruppe).Trim() != "")
						{
							// Looks for the sub group under its main group first; a hit edits it
							// in place.
							if (!this.mclsArticles.Groups.Read2(sPrefix + clsS.Warengruppe,
								sPrefix + clsS.Hauptwarengruppe))
							{
								this.mclsArticles.Groups.Add();
								string IdGroup = sPrefix + clsS.Warengruppe;
								if (!truncate)
								{
									// When the plain prefixed id is already used by another group,
									// the id becomes prefix+main+prefix+sub so both can coexist.
									if (this.mclsArticles.Groups.Exists(sPrefix + clsS.Warengruppe))
									{
										IdGroup = sPrefix + clsS.Hauptwarengruppe + sPrefix + clsS.Warengruppe;
									}
									// The combined id may itself exist from an earlier import, in
									// which case that group is edited instead of added.
									if (this.mclsArticles.Groups.Read2(IdGroup, sPrefix + clsS.Hauptwarengruppe))
									{
										this.mclsArticles.Groups.Edit();
									}
									else
									{
										this.mclsArticles.Groups.ID = IdGroup;
										this.mclsArticles.Groups.Grouping = sPrefix + clsS.Hauptwarengruppe;
									}
								}
								else
								{
									// In truncate mode the id is cut to the ID column length
									// before the existence check; the combined fallback id is
									// built from the untruncated parts.
									if (clsS.Warengruppe != null)
									{
										IdGroup = ZallaFen.StringUtilities.Truncate(sPrefix + clsS.Warengruppe,
											this.mclsArticles.Groups.FieldMaxLength("ID"));
										if (this.mclsArticles.Groups.Exists(IdGroup))
										{
											IdGroup = sPrefix + clsS.Hauptwarengruppe + sPrefix + clsS.Warengruppe;
										}
										if (this.mclsArticles.Groups.Read2(IdGroup, sPrefix + clsS.Hauptwarengruppe))
										{
											this.mclsArticles.Groups.Edit();
										}
										else
										{
											this.mclsArticles.Groups.ID = IdGroup;
										}
									}
									if (clsS.Hauptwarengruppe != null)
									{
										this.mclsArticles.Groups.Grouping = ZallaFen.StringUtilities.Truncate(
											sPrefix + clsS.Hauptwarengruppe, this.mclsArticles.Groups.FieldMaxLength("Grouping"));
									}
								}
							}
							else
							{
								this.mclsArticles.Groups.Edit();
							}
							// Without truncation the group name is stored as delivered; with it, a
							// missing name leaves the stored one and a present one is cut to the
							// column length.
							if (!truncate)
							{
								this.mclsArticles.Groups.Lettering = clsS.Bezeichnung;
							}
							else
							{
								if (clsS.Bezeichnung != null)
								{
									this.mclsArticles.Groups.Lettering = ZallaFen.StringUtilities.Truncate
										(clsS.Bezeichnung.ToString(), this.mclsArticles.Groups.FieldMaxLength("Lettering"));
								}
							}
							this.mclsArticles.Groups.Update();
						}
						else
						{
							// Main groups are looked up by their prefixed id alone.
							if (!this.mclsArticles.Groups.Read(sPrefix + clsS.Hauptwarengruppe.ToString().Trim()))
							{
								this.mclsArticles.Groups.Add();
								if (!truncate)
								{
									this.mclsArticles.Groups.ID = sPrefix + clsS.Hauptwarengruppe;
								}
								else
								{
									if (clsS.Hauptwarengruppe != null)
									{
										this.mclsArticles.Groups.ID = ZallaFen.StringUtilities.Truncate(
											sPrefix + clsS.Hauptwarengruppe.ToString().Trim(), this.mclsArticles.Groups.FieldMaxLength("ID"));
									}
								}
							}
							else
							{
								this.mclsArticles.Groups.Edit();
							}
							if (!truncate)
							{
								this.mclsArticles.Groups.Lettering = clsS.Bezeichnung;
							}
							else
							{
								if (clsS.Bezeichnung != null)
								{
									this.mclsArticles.Groups.Lettering = ZallaFen.StringUtilities.Truncate(clsS.Bezeichnung.ToString()
										,this.mclsArticles.Groups.FieldMaxLength("Lettering"));
								}
							}
							this.mclsArticles.Groups.Update();
						}
						this.miRecordsProcessed++;
						break;
					// T records collect long text line by line, appended with a single space
					// between lines.
					case "T":
						//Textsatz
						ZallaFen.Datanorm.V5.RecordTypeT clsT = new ZallaFen.Datanorm.V5.RecordTypeT(record);
						sId = sPrefix + clsT.TextNr;
						if (this.mclsArticles.Read(sId))
						{
							this.mclsArticles.Edit();
							if ((ZallaFen.DataHandler.CInt(clsT.ZeilenNr) == 1 && 
								!ZallaFen.DataHandler.IsNumeric(clsT.Unterkennzeichen)) ||
								(ZallaFen.DataHandler.CInt(clsT.ZeilenNr) == 1
								&& ZallaFen.DataHandler.CInt(clsT.Unterkennzeichen) == 1))
							{
								this.mclsArticles.DescriptionDetails = "";
							}
							// Empty text lines do not trigger an update.
							if (!string.IsNullOrEmpty(ZallaFen.DataHandler.CString(clsT.Textzeile)))
							{
								if (!string.IsNullOrEmpty(this.mclsArticles.DescriptionDetails.ToString()))
								{
									this.mclsArticles.DescriptionDetails = this.mclsArticles.DescriptionDetails.ToString()
										+ " " + ZallaFen.DataHandler.CString(clsT.Textzeile);
								}
								else
								{
									this.mclsArticles.DescriptionDetails = ZallaFen.DataHandler.CString(clsT.Textzeile);
								}
								this.mclsArticles.Update();
							}
						}
						else
						{
							// Text for an article not yet imported goes into the buffer, which
							// holds one article id at a time; the A record applies it later.
							string sText = "";
							if (this.psArtikelLangtext == null)
								this.psArtikelLangtext = new ZallaFen.ParamString("");
							if (this.psArtikelLangtext.GetValue("IdArticle").ToString() != sId)
							{
								this.psArtikelLangtext.SetValue("IdArticle", sId);
							}
							if ((ZallaFen.DataHandler.CInt(clsT.ZeilenNr) == 1 && 
								!ZallaFen.DataHandler.IsNumeric(clsT.Unterkennzeichen)) ||
								(ZallaFen.DataHandler.CInt(clsT.ZeilenNr) == 1
								&& ZallaFen.DataHandler.CInt(clsT.Unterkennzeichen) == 1))
							{
								this.psArtikelLangtext.SetValue("Description", "");
							}
							if (!string.IsNullOrEmpty(ZallaFen.DataHandler.CString(clsT.Textzeile)))
							{
								sText = this.psArtikelLangtext.GetValue("Description", "").ToString();
								if (!string.IsNullOrEmpty(sText))
								{
									sText += " ";
								}
								sText += ZallaFen.DataHandler.CString(clsT.Textzeile);
								this.psArtikelLangtext.SetValue("Description", sText);
							}
						}
						this.miRecordsProcessed++;
						break;
					// R records create or update purchase rebate groups; only percent and
					// per-thousand multipliers are supported.
					case "R":
						//Rabattstamm (inkl. Teuerungszuschlag)
						ZallaFen.Datanorm.V5.RecordTypeR clsR = new ZallaFen.Datanorm.V5.RecordTypeR(record);
						if (clsR.Rabattkennzeichen != ZallaFen.Datanorm.V5.enuRabattkennzeichen.Multi
							&& clsR.Rabattkennzeichen != ZallaFen.Datanorm.V5.enuRabattkennzeichen.MultiPer1000)
						{
							// The group code is logged when present, otherwise the group's
							// description.
							if (clsR.Rabattgruppe != null)
							{
								this.Add2ErrorList(clsR.Rabattgruppe + " - Teuerungszuschlag wird noch nicht unterstützt !");
							}
							else
							{
								this.Add2ErrorList(clsR.Rabattgruppenbezeichnung + " - Teuerungszuschlag wird noch nicht unterstützt !");
							}
							return;
						}
						// Groups are stored with the prefixed name and type purchase, so article
						// records can find them by their prefixed rebate group.
						if (!this.mclsRebatGroups.Read(this.mclsRebatGroups.TypePurchase, sPrefix + clsR.Rabattgruppe))
						{
							this.mclsRebatGroups.Add();
							this.mclsRebatGroups.Type = this.mclsRebatGroups.TypePurchase;
							this.mclsRebatGroups.Groupname = sPrefix + clsR.Rabattgruppe;
						}
						else
						{
							this.mclsRebatGroups.Edit();
						}
						if (clsR.Rabattkennzeichen == ZallaFen.Datanorm.V5.enuRabattkennzeichen.Multi)
						{
							 // Rabattkennzeichen 1 - Multi in %
							this.mclsRebatGroups.Amount = (ZallaFen.DataHandler.CFloat(clsR.RabattMultiZuschlag) / 100);
						}
						else
						{// Rabattkennzeichen 2 - Multi in per 1000
							// Per-thousand multiplier turned into a percentage, e.g. 750 gives 25,
							// the same conversion P records use.
							this.mclsRebatGroups.Amount = ((1 - ZallaFen.DataHandler.CFloat(clsR.RabattMultiZuschlag) / 1000) * 100);
						}
						this.mclsRebatGroups.Description = clsR.Rabattgruppenbezeichnung;
						this.mclsRebatGroups.Update();
						this.miRecordsProcessed++;
						break;
					// Z records attach a raw material to an article; only the B2 and B3 markers
					// are processed, others are logged.
					case "Z":
						//Anschlussstammsatz
						ZallaFen.Datanorm.V5.RecordTypeZ clsZ = new ZallaFen.Datanorm.V5.RecordTypeZ(record);
						string sMat_C;

						if (clsZ.Bearbeitungsmerker == ZallaFen.Datanorm.V5.enuBearbeitungsmerker.B2ohneVPE ||
							clsZ.Bearbeitungsmerker == ZallaFen.Datanorm.V5.enuBearbeitungsmerker.B3mitVPE)
						{
							sId = sPrefix + clsZ.ArtikelNr;
							if (this.mclsArticles.Read(sId))
							{
								// The material id is looked up by the material text; an empty
								// result means the material is unknown and is logged.
								sMat_C = this.GetMaterialIdFromText(clsZ.Rohstoffmerker_B2_B3.ToString());
								if (sMat_C != "")
								{
									this.mclsArticles.Edit();
									this.mclsArticles.IdMaterial = sMat_C;
									this.mclsArticles.IdSalesSurcharge = "999";
									this.mclsArticles.IdPurchaseSurcharge = "999";
									switch (clsZ.Bearbeitungsmerker)
									{
										case ZallaFen.Datanorm.V5.enuBearbeitungsmerker.B2ohneVPE:
											// Weight per price unit: share in hundredths times
											// factor in thousandths divided by the price unit,
											// e.g. 5000, 1000 and unit 100 give 50 * 1 / 100 = 0.5
											// kg.
											this.mclsArticles.MaterialWeightKg = (ZallaFen.DataHandler.CDouble(clsZ.Gewichtsanteil_B2) / 100) *
												((ZallaFen.DataHandler.CDouble(clsZ.Umrechnungsfaktor2_B2) / 1000) / ZallaFen.DataHandler.CDouble(this.mclsArticles.PurchasePriceUnit));
											break;
										case ZallaFen.Datanorm.V5.enuBearbeitungsmerker.B3mitVPE:
											this.mclsArticles.MaterialWeightKg = (ZallaFen.DataHandler.CDouble(clsZ.Gewichtsanteil_B3) / 100) *
												((ZallaFen.DataHandler.CDouble(clsZ.Umrechnungsfaktor2_B3) / 1000) / ZallaFen.DataHandler.CDouble(this.mclsArticles.PurchasePriceUnit));
											break;
									}
									// Purchase price is recalculated with the new material weight
									// before the selling price is chosen.
									this.mclsArticles.PurchasePrice = this.mclsArticles.CalcPurchasePrice(false);
									switch (this.grpSetSalesPrice.SelectedIndex)
									{
										case 0:
											// Preisvorgabe über Listeneinkaufspreis
											this.mclsArticles.SalesPriceFixed = this.mclsArticles.ListPrice;
											break;
										case 1:
											// Preisvorgabe über Einkaufspreis
											this.mclsArticles.SalesPriceFixed = this.mclsArticles.PurchasePrice;
											break;
										default:
											// Verkaufspreis auf Aufklapppreis bzw. Formel holen
											this.mclsArticles.SalesPriceFixed = this.mclsArticles.CalcSalesPrice();
											break;
									}
									this.mclsArticles.Update();
								}
								else
								{
									this.Add2ErrorList("Fehler bei Satzart '" + sRecord + "' mit Bearbeitungsmerker '"
										+ (int) clsZ.Bearbeitungsmerker + "' (" + ZallaFen.DataHandler.GetEnumName(typeof(ZallaFen.Datanorm.V5.enuBearbeitungsmerker), clsZ.Bearbeitungsmerker) + "): Metall "
										+ clsZ.Rohstoffmerker_B2_B3.ToString() + " im System nicht gefunden ...");
								}
							}
							// Counted whenever the marker is B2 or B3, even when the article or
							// material was not found.
							this.miRecordsProcessed++;
						}
						else
						{
							this.Add2ErrorList("Satzart '" + sRecord + "' mit Bearbeitungsmerker '"
								+ (int) clsZ.Bearbeitungsmerker + "' (" + ZallaFen.DataHandler.GetEnumName(typeof(ZallaFen.Datanorm.V5.enuBearbeitungsmerker), clsZ.Bearbeitungsmerker) + ") wird noch nicht verarbeitet ...");
						}
						break;
					// C records supply article weights; only the Leistungssatz purpose is
					// processed.
					case "C":
						//Artikel-Ergänzungssatz
						ZallaFen.Datanorm.V5.RecordTypeC clsC = new ZallaFen.Datanorm.V5.RecordTypeC(record);
						if (clsC.Verwendungszweck == ZallaFen.Datanorm.V5.enuLeistungssatz.Leistungssatz)	//Verarbeitungsmerker 1 - Leistungssatz
						{
							
							sId = sPrefix + clsC.ArtikelNr;
							if (this.mclsArticles.Read(sId))
							{
								this.mclsArticles.Edit();
								// Starts from the stored weight so that a record without weights
								// leaves it unchanged.
								double dWeight = ZallaFen.DataHandler.CDouble(this.mclsArticles.MaterialWeightKg);
								// Handelsgewicht
								if (clsC.HandelsGewichtInKg != null)
								{
									// Trade weight in hundredths of a kilogram, e.g. "250" becomes
									// 2.5 kg.
									dWeight = (ZallaFen.DataHandler.CDouble(clsC.HandelsGewichtInKg) / 100);
								}
								// Sonst DIN-Gewicht
								if (dWeight == 0 && clsC.DINGewichtInKg != null)
								{
									dWeight = (ZallaFen.DataHandler.CDouble(clsC.DINGewichtInKg) / 100);
								}
								this.mclsArticles.MaterialWeightKg = dWeight;
								this.mclsArticles.Update();
							}
							else
							{
								this.Add2ErrorList("Artikel " + sId + " im System nicht gefunden ...");
							}
							// Counted even when the article is missing; the miss is only logged.
							this.miRecordsProcessed++;
						}
						else
						{
							this.Add2ErrorList("Satzart '" + sRecord + "' mit Bearbeitungsmerker '"
								+ (int) clsC.Verwendungszweck + "' (" + ZallaFen.DataHandler.GetEnumName(typeof(ZallaFen.Datanorm.V5.enuLeistungssatz), clsC.Verwendungszweck) + ") wird noch nicht verarbeitet ...");
						}
						break;
					default:
						// Record types without a case are logged with their letter and otherwise
						// ignored.
						this.Add2ErrorList("Satzart '" + sRecord + "' wird noch nicht verarbeitet ...");
						break;
				}
			}
			catch (Exception ex)
			{
				// The user decides per failing record: Abort hands a cancel error to the exception
				// handler, Retry runs this line again from the start, and Ignore drops it and
				// continues.
				DialogResult dlgAns = this.mclsAppSettings.ExHandler.ShowException(ex, MessageBoxButtons.AbortRetryIgnore);
				if (dlgAns == DialogResult.Abort)
				{
					this.mclsAppSettings.ExHandler.ThrowException(ZallaFen.ExHandler.enuMsgNoPs.MsgErrCancel);
				}
				else if (dlgAns == DialogResult.Retry)
				{
					this.ImportV5Record(record, this.mclsAppSettings.IniValues.TruncateDATANORMRecords);
				}
			}
		} // ImportV5Record

		/// <summary>
		/// Applies one DATANORM version 4 line; mirrors ImportV5Record but with the V4 record
		/// layouts and fewer record types.
		/// </summary>
		private void ImportV4Record(string record, bool truncate)
		{
			try
			{
				string sId;
				// First character is the record type; the prefix rule matches the V5 import.
				string sRecord = record.Substring(0, 1);
				string sPrefix = this.ptxtPrefix.Text.Trim();
				switch (sRecord)
				{
					case "A":
						//Artikelstammsatz
						ZallaFen.Datanorm.V4.RecordTypeA clsA = new ZallaFen.Datanorm.V4.RecordTypeA(record);						
						// Same one-time similar-id check as in the V5 import, triggered by the
						// first article record.
						if (!this.mbCheckedForSimilarIds)
						{
							this.CheckForSimilarIds(clsA.ArtikelNr.ToString());
							if (!this.mbIsRunning)
								return;
						}
						sId = sPrefix + clsA.ArtikelNr;
						// New articles get the ini defaults and short texts; existing ones are
						// edited, with texts replaced only under the overwrite option.
						if (!this.mclsArticles.Read(sId))
						{
							this.mclsArticles.Add(sId);
							this.mclsArticles.ArticleType = this.mclsAppSettings.IniValues.Article_DefaultArticleType;
							this.mclsArticles.IdVAT = this.mclsAppSettings.IniValues.ArticleStandardVAT;
							this.mclsArticles.IdPurchaseAccount = this.mclsAppSettings.IniValues.Article_DefaultPurchaseAccount;
							this.mclsArticles.IdSalesAccount = this.mclsAppSettings.IniValues.Article_DefaultSalesAccount;
							if (!truncate)
							{
								this.mclsArticles.DescriptionLine1 = ZallaFen.DataHandler.CString(clsA.Kurztext1);
								this.mclsArticles.DescriptionLine2 = ZallaFen.DataHandler.CString(clsA.Kurztext2);
							}
							else
							{
								this.mclsArticles.DescriptionLine1 = ZallaFen.StringUtilities.Truncate(
									ZallaFen.DataHandler.CString(clsA.Kurztext1), this.mclsArticles.FieldMaxLength("DescriptionLine1"));
								
								if (clsA.Kurztext2 != null)
								{
									this.mclsArticles.DescriptionLine2 = ZallaFen.StringUtilities.Truncate(
										ZallaFen.DataHandler.CString(clsA.Kurztext2), this.mclsArticles.FieldMaxLength("DescriptionLine2"));
								}
							}
						}
						else
						{
							this.mclsArticles.Edit();
						}
						if (!truncate)
						{
							if (this.mclsArticles.EditMode == ZallaFen.TableHandler.enuEditModes.Edit &&
								this.chkOverwriteText.Checked)
							{
								this.mclsArticles.DescriptionLine1 = ZallaFen.DataHandler.CString(clsA.Kurztext1);
								this.mclsArticles.DescriptionLine2 = ZallaFen.DataHandler.CString(clsA.Kurztext2);
							}
							// Without truncation the unit is stored as delivered and copied to the
							// purchase unit.
							this.mclsArticles.SalesMeasure = clsA.Mengeneinheit;
							this.mclsArticles.PurchaseMeasure = this.mclsArticles.SalesMeasure;
						}
						else
						{
							if (this.mclsArticles.EditMode == ZallaFen.TableHandler.enuEditModes.Edit &&
								this.chkOverwriteText.Checked)
							{
								if (clsA.Kurztext1 != null)
								{
									this.mclsArticles.DescriptionLine1 = ZallaFen.StringUtilities.Truncate(
									ZallaFen.DataHandler.CString(clsA.Kurztext1), this.mclsArticles.FieldMaxLength("DescriptionLine1"));
								}
								if (clsA.Kurztext2 != null)
								{
									this.mclsArticles.DescriptionLine2 = ZallaFen.StringUtilities.Truncate(
										ZallaFen.DataHandler.CString(clsA.Kurztext2), this.mclsArticles.FieldMaxLength("DescriptionLine2"));
								}
							}
							if (clsA.Mengeneinheit != null)
							{
								this.mclsArticles.SalesMeasure = ZallaFen.StringUtilities.Truncate
									(ZallaFen.DataHandler.CString(clsA.Mengeneinheit), this.mclsArticles.FieldMaxLength("SalesMeasure"));
							}
							this.mclsArticles.PurchaseMeasure = this.mclsArticles.SalesMeasure;
						}
						// In V4 the supplier is set before the prices; the stored result is the
						// same.
						this.mclsArticles.IdSupplier1 = this.ptxtIdSupplier.Text;
						// Preis1: list price with prefixed purchase rebate group, rebate 0 when
						// the group is unknown, and a purchase price derived from both.
						if (clsA.Preiskennzeichen == ZallaFen.Datanorm.V4.enuPreiskennzeichen.Preis1)
						{
							this.mclsArticles.PurchaseRebatGroup = sPrefix + clsA.Rabattgruppe;
							if (this.mclsArticles.RebatGroups.Read(this.mclsArticles.RebatGroups.TypePurchase, this.mclsArticles.PurchaseRebatGroup.ToString()))
							{
								this.mclsArticles.PurchaseRebat = this.mclsArticles.RebatGroups.Amount;
							}
							else
							{
								this.mclsArticles.PurchaseRebat = 0;
							}
							this.mclsArticles.PurchasePrice = 0;
							if (clsA.Preis != null)
							{
								this.mclsArticles.ListPrice = ZallaFen.DataHandler.CDouble(clsA.Preis) / 100;
								this.mclsArticles.PurchasePrice = this.mclsArticles.CalcPurchasePrice();
							}
						}
						// Preis2: net purchase price in hundredths, rebate cleared, and list price
						// copied when the ini option says so.
						if (clsA.Preiskennzeichen == ZallaFen.Datanorm.V4.enuPreiskennzeichen.Preis2)
						{
							this.mclsArticles.PurchaseRebat = 0;
							this.mclsArticles.PurchaseRebatGroup = "";
							if (clsA.Preis != null)
							{
								this.mclsArticles.PurchasePrice = ZallaFen.DataHandler.CDouble(clsA.Preis) / 100;
								if (this.mclsAppSettings.IniValues.SetListPriceOnNetPriceDATANORM)
								{
									this.mclsArticles.ListPrice = this.mclsArticles.PurchasePrice;
								}
							}
						}
						this.mclsArticles.SalesPriceUnit = clsA.Preiseinheit;
						this.mclsArticles.PurchasePriceUnit = clsA.Preiseinheit;
						// V4 article records carry only a main group, so no sub group is assigned
						// here.
						if (!truncate)
						{
							this.mclsArticles.Grouping = sPrefix + clsA.Hauptwarengruppe;
						}
						else
						{
							if (clsA.Hauptwarengruppe != null)
							{
								this.mclsArticles.Grouping = ZallaFen.StringUtilities.Truncate(
									sPrefix + clsA.Hauptwarengruppe, this.mclsArticles.FieldMaxLength("Grouping"));
							}
						}
						// Applies long text buffered from T records read before this article,
						// under the same conditions as in V5.
						if (this.psArtikelLangtext != null && this.chkOverwriteText.Checked)
						{
							if (sId == this.psArtikelLangtext.GetValue("IdArticle").ToString())
							{
								this.mclsArticles.DescriptionDetails = this.psArtikelLangtext.GetValue("Description");
							}
						}
						// Same three sales-price options as in the V5 article record.
						switch (this.grpSetSalesPrice.SelectedIndex)
						{
							case 0:
								// Preisvorgabe über Listeneinkaufspreis
								this.mclsArticles.SalesPriceFixed = this.mclsArticles.ListPrice;
								break;
							case 1:
								// Preisvorgabe über Einkaufspreis
								this.mclsArticles.SalesPriceFixed = this.mclsArticles.PurchasePrice;
								break;
							default:
								// Verkaufspreis auf Aufklapppreis bzw. Formel holen
								this.mclsArticles.SalesPriceFixed = this.mclsArticles.SalesPriceCalculated;
								break;
						}
						this.mclsArticles.Update();
						this.miRecordsProcessed++;
						break;
					// B records carry extra data or instructions for an article already imported.
					case "B":
						//Artikelzusatzsatz
						ZallaFen.Datanorm.V4.RecordTypeB clsB = new ZallaFen.Datanorm.V4.RecordTypeB(record);
						sId = sPrefix + clsB.ArtikelNr;
						// Reading is skipped when the loaded article already has this id, which is
						// the usual case right after its A record.
						if (this.mclsArticles.IsNothing || this.mclsArticles.ID.ToString() != sId)
						{
							if (!this.mclsArticles.Read(sId))
							{
								this.Add2ErrorList("Artikel " + sId + " fehlt - B-Satz kann nicht verarbeitet werden !");
								return;
							}
							this.mclsArticles.Edit();
						}
                        switch (clsB.Verarbeitungskennzeichen)
						{
							// Number changes are logged and the record is skipped without saving.
							case "X":
								// Artikelnummer ändern
								this.Add2ErrorList("Artikel " + clsB.ArtikelNr + " - Nummeränderungen werden noch nicht unterstützt ...");
								return;
							case "L":
								// Artikel löschen
								if (this.mclsAppSettings.IniValues.DatanormUseDeleteDialog)
								{
									this.mclsArticles.Delete(false);
								}
								else
								{
									this.mclsArticles.Delete(true);
								}
								if (this.mclsArticles.Read(sId))
								{
									this.mclsArticles.Edit();
									this.mclsArticles.IsObstructed = true;
									this.mclsArticles.Update();
								}
								this.Add2ErrorList("Artikel " + sId + " wurde gelöscht ...");
								this.miRecordsProcessed++;
								return;
							case "N": // neuer Artikel
							// New and existing article markers both set the matchcode, which is
							// stored as delivered here, not upper-cased.
							case "A": // alter Artikel
								if (!truncate)
								{
									this.mclsArticles.Matchcode = clsB.Matchcode;
								}
								else
								{
									if (clsB.Matchcode != null)
									{
										this.mclsArticles.Matchcode = ZallaFen.StringUtilities.Truncate(
											clsB.Matchcode.ToString(), this.mclsArticles.FieldMaxLength("Matchcode"));
									}
								}
								break;
							default:
								this.Add2ErrorList("Verarbeitungskennzeichen " + clsB.Verarbeitungskennzeichen + " unbekannt !");
								return;
						}
						this.mclsArticles.Update();
						this.miRecordsProcessed++;
						break;
					// A V4 price change line can carry up to three articles; only the first one
					// counts towards the processed total.
					case "P":
						//Preisänderungssatz
						ZallaFen.Datanorm.V4.RecordTypeP clsP = new ZallaFen.Datanorm.V4.RecordTypeP(record);
						sId = sPrefix + clsP.ArtikelNr_1;
						if (this.ImportV4RecordP(sId, clsP.Preiskennzeichen_1, clsP.Rabattkennzeichen_1_1, clsP.Preis_1, clsP.RabattMulti_1_1))
						{
							this.miRecordsProcessed++;
						}
						// The second and third slots are only used when they hold an article
						// number.
						if (clsP.ArtikelNr_2 != null)
						{
							sId = sPrefix + clsP.ArtikelNr_2;
							this.ImportV4RecordP(sId, clsP.Preiskennzeichen_2, clsP.Rabattkennzeichen_2_1, clsP.Preis_2, clsP.RabattMulti_2_1);
						}
						if (clsP.ArtikelNr_3 != null)
						{
							sId = sPrefix + clsP.ArtikelNr_3;
							this.ImportV4RecordP(sId, clsP.Preiskennzeichen_3, clsP.Rabattkennzeichen_3_1, clsP.Preis_3, clsP.RabattMulti_3_1);
						}
						break;
					case "S":
						//Warengruppenstammsatz
						ZallaFen.Datanorm.V4.RecordTypeS clsS = new ZallaFen.Datanorm.V4.RecordTypeS(record);
						// Non-empty sub group builds a sub group under its main group, following
						// the same id rules as the V5 S record.
						if (ZallaFen.DataHandler.CString(clsS.Warengruppe) != "")
						{
							if (!this.mclsArticles.Groups.Read2(sPrefix + clsS.Warengruppe,
								sPrefix + clsS.Hauptwarengruppe))
							{
								this.mclsArticles.Groups.Add();
								string IdGroup = sPrefix + clsS.Warengruppe;
								if (!truncate)
								{
									if (this.mclsArticles.Groups.Exists(sPrefix + clsS.Warengruppe))
									{
										IdGroup = sPrefix + clsS.Hauptwarengruppe + sPrefix + clsS.Warengruppe;
									}
									if (this.mclsArticles.Groups.Read2(IdGroup, sPrefix + clsS.Hauptwarengruppe))
									{
										this.mclsArticles.Groups.Edit();
									}
									else
									{
										this.mclsArticles.Groups.ID = IdGroup;
										this.mclsArticles.Groups.Grouping = sPrefix + clsS.Hauptwarengruppe;
									}
								}
								else
								{
									if (clsS.Warengruppe != null)
									{
										IdGroup = ZallaFen.StringUtilities.Truncate(sPrefix + clsS.Warengruppe,
											this.mclsArticles.Groups.FieldMaxLength("ID"));
										if (this.mclsArticles.Groups.Exists(IdGroup))
										{
											IdGroup = sPrefix + clsS.Hauptwarengruppe + sPrefix + clsS.Warengruppe;
										}
										if (this.mclsArticles.Groups.Read2(IdGroup, sPrefix + clsS.Hauptwarengruppe))
										{
											this.mclsArticles.Groups.Edit();
										}
										else
										{
											this.mclsArticles.Groups.ID = IdGroup;
										}
									}
									if (clsS.Hauptwarengruppe != null)
									{
										this.mclsArticles.Groups.Grouping = ZallaFen.StringUtilities.Truncate(
											sPrefix + clsS.Hauptwarengruppe, this.mclsArticles.Groups.FieldMaxLength("Grouping"));
									}
								}
							}
							else
							{
								this.mclsArticles.Groups.Edit();
							}
							if (!truncate)
							{
								// The V4 layout names sub group and main group descriptions
								// separately.
								this.mclsArticles.Groups.Lettering = clsS.WgrBezeichnung;
							}
							else
							{
								if (clsS.WgrBezeichnung != null)
								{
									this.mclsArticles.Groups.Lettering = ZallaFen.StringUtilities.Truncate(clsS.WgrBezeichnung.ToString()
																, this.mclsArticles.Groups.FieldMaxLength("Lettering"));
								}
							}
							this.mclsArticles.Groups.Update();
						}
						else
						{
							if (!this.mclsArticles.Groups.Read(sPrefix + clsS.Hauptwarengruppe))
							{
								this.mclsArticles.Groups.Add();
								if (!truncate)
								{
									this.mclsArticles.Groups.ID = sPrefix + clsS.Hauptwarengruppe;
								}
								else
								{
									if (clsS.Hauptwarengruppe != null)
									{
										this.mclsArticles.Groups.ID = ZallaFen.StringUtilities.Truncate(
											sPrefix + clsS.Hauptwarengruppe, this.mclsArticles.Groups.FieldMaxLength("ID"));
									}
								}
							}
							else
							{
								this.mclsArticles.Groups.Edit();
							}
							if (!truncate)
							{
								this.mclsArticles.Groups.Lettering = clsS.HauptWgrBezeichnung;
							}
							else
							{
								if (clsS.HauptWgrBezeichnung != null)
								{
									this.mclsArticles.Groups.Lettering = ZallaFen.StringUtilities.Truncate(
										clsS.HauptWgrBezeichnung.ToString(), this.mclsArticles.Groups.FieldMaxLength("Lettering"));
								}
							}
							this.mclsArticles.Groups.Update();
						}
						this.miRecordsProcessed++;
						break;
					// V4 text lines start a fresh text at line "1" and otherwise append with a
					// space, buffering text for articles not yet imported.
					case "T":
						//Textsatz
						ZallaFen.Datanorm.V4.RecordTypeT clsT = new ZallaFen.Datanorm.V4.RecordTypeT(record);
						sId = sPrefix + clsT.ArtikelNr_1;
						if (this.mclsArticles.Read(sId))
						{
							this.mclsArticles.Edit();
							if (clsT.Zeile != null && clsT.Zeile.ToString() == "1")
							{
								this.mclsArticles.DescriptionDetails = "";
							}
							if (!string.IsNullOrEmpty(clsT.TextFull))
							{
								if (!string.IsNullOrEmpty(this.mclsArticles.DescriptionDetails.ToString()))
								{
									this.mclsArticles.DescriptionDetails = this.mclsArticles.DescriptionDetails.ToString() + " " + clsT.TextFull;
								}
								else
								{
									this.mclsArticles.DescriptionDetails = clsT.TextFull;
								}
								this.mclsArticles.Update();
							}
						}
						else
						{
							string sText = "";
							if (this.psArtikelLangtext == null)
								this.psArtikelLangtext = new ZallaFen.ParamString("");
							if (this.psArtikelLangtext.GetValue("IdArticle").ToString() != sId)
							{
								this.psArtikelLangtext.SetValue("IdArticle", sId);
							}
							if (clsT.Zeile != null && clsT.Zeile.ToString() == "1")
							{
								this.psArtikelLangtext.SetValue("Description", "");
							}
							if (!string.IsNullOrEmpty(clsT.TextFull))
							{
								sText = this.psArtikelLangtext.GetValue("Description", "").ToString();
								if (!string.IsNullOrEmpty(sText))
								{
									sText += " ";
								}
								sText += clsT.TextFull;
								this.psArtikelLangtext.SetValue("Description", sText);
							}
						}
						this.miRecordsProcessed++;
						break;
					// Rebate groups as in V5; any rebate kind other than percent or per-thousand
					// is logged as unknown.
					case "R":
						//Rabattstamm
						ZallaFen.Datanorm.V4.RecordTypeR clsR = new ZallaFen.Datanorm.V4.RecordTypeR(record);
						if (clsR.Rabattkennzeichen != ZallaFen.Datanorm.V4.enuRabattkennzeichen.Multi
							&& clsR.Rabattkennzeichen != ZallaFen.Datanorm.V4.enuRabattkennzeichen.MultiPer1000)
						{//Verarbeitungsmerker 3 - Teuerungszuschlag wird noch nicht unterstützt
							this.Add2ErrorList("Rabattkennzeichen unbekannt !");
							return;
						}

						// The group code is trimmed before the prefix is added, so padding in the
						// fixed-width field does not end up in the name.
						if (!this.mclsRebatGroups.Read(this.mclsRebatGroups.TypePurchase, sPrefix + clsR.Rabattgruppe.CString().Trim()))
						{
							this.mclsRebatGroups.Add();
							this.mclsRebatGroups.Type = this.mclsRebatGroups.TypePurchase;
							this.mclsRebatGroups.Groupname = sPrefix + clsR.Rabattgruppe.CString().Trim();
						}
						else
						{
							this.mclsRebatGroups.Edit();
						}
						if (clsR.Rabattkennzeichen == ZallaFen.Datanorm.V4.enuRabattkennzeichen.Multi)//Rabattkennzeichen 1 - Multi%
						{
							this.mclsRebatGroups.Amount = (ZallaFen.DataHandler.CFloat(clsR.RabattMulti) / 100);
						}
						else//Rabattkennzeichen 2 - Multi per 1000
						{
							this.mclsRebatGroups.Amount = ((1 - ZallaFen.DataHandler.CFloat(clsR.RabattMulti) / 1000) * 100);
						}
						this.mclsRebatGroups.Description = ZallaFen.DataHandler.CString(clsR.Rabattgruppenbezeichnung).Trim();
						this.mclsRebatGroups.Update();
						this.miRecordsProcessed++;
						break;
					// V4 Z records attach material data; only customer-material and material
					// markers are processed.
					case "Z":
						//Zusatzstammsatz
						ZallaFen.Datanorm.V4.RecordTypeZ clsZ = new ZallaFen.Datanorm.V4.RecordTypeZ(record);
						string sMat_C;

						if (clsZ.Bearbeitungsmerker == ZallaFen.Datanorm.V4.enuBearbeitungsmerker.KundenmaterialVPE ||
							clsZ.Bearbeitungsmerker == ZallaFen.Datanorm.V4.enuBearbeitungsmerker.MaterialVPE)
						{
							sId = sPrefix + clsZ.ArtikelNr;
							if (this.mclsArticles.Read(sId))
							{
								sMat_C = this.GetMaterialIdFromText(clsZ.Rohstoffmerker_B3_B4_B6.ToString());
								if (sMat_C != "")
								{
									this.mclsArticles.Edit();
									this.mclsArticles.IdMaterial = sMat_C;
									this.mclsArticles.IdSalesSurcharge = "999";
									this.mclsArticles.IdPurchaseSurcharge = "999";
									switch (clsZ.Bearbeitungsmerker)
									{
										case ZallaFen.Datanorm.V4.enuBearbeitungsmerker.KundenmaterialVPE:
											// Same weight formula as in V5, using the B4 share and
											// factor.
											this.mclsArticles.MaterialWeightKg = (ZallaFen.DataHandler.CDouble(clsZ.Gewicht_B4) / 100) *
												((ZallaFen.DataHandler.CDouble(clsZ.UmrechnungsfaktorGewicht_B4) / 1000) /
												ZallaFen.DataHandler.CDouble(this.mclsArticles.PurchasePriceUnit));
											break;
										case ZallaFen.Datanorm.V4.enuBearbeitungsmerker.MaterialVPE:
											// Same formula with the B6 share and factor.
											this.mclsArticles.MaterialWeightKg = (ZallaFen.DataHandler.CDouble(clsZ.Gewicht_B6) / 100) *
												((ZallaFen.DataHandler.CDouble(clsZ.UmrechnungsfaktorGewicht_B6) / 1000) /
												ZallaFen.DataHandler.CDouble(this.mclsArticles.PurchasePriceUnit));
											break;
									}
									this.mclsArticles.PurchasePrice = this.mclsArticles.CalcPurchasePrice(false);
									switch (this.grpSetSalesPrice.SelectedIndex)
									{
										case 0:
											// Preisvorgabe über Listeneinkaufspreis
											this.mclsArticles.SalesPriceFixed = this.mclsArticles.ListPrice;
											break;
										case 1:
											// Preisvorgabe über Einkaufspreis
											this.mclsArticles.SalesPriceFixed = this.mclsArticles.PurchasePrice;
											break;
										default:
											// Verkaufspreis auf Aufklapppreis bzw. Formel holen
											this.mclsArticles.SalesPriceFixed = this.mclsArticles.CalcSalesPrice();
											break;
									}
									this.mclsArticles.Update();
								}
								else
								{
									this.Add2ErrorList("Fehler bei Satzart '" + sRecord + "' mit Bearbeitungsmerker '"
										+ (int) clsZ.Bearbeitungsmerker + "' (" + ZallaFen.DataHandler.GetEnumName(typeof(ZallaFen.Datanorm.V4.enuBearbeitungsmerker), clsZ.Bearbeitungsmerker) + "): Metall "
										+ clsZ.Rohstoffmerker_B3_B4_B6.ToString() + " im System nicht gefunden ...");
								}
							}
							// Counted whenever the marker is one of the two handled ones, even if
							// nothing was found.
							this.miRecordsProcessed++;
						}
						else
						{
							this.Add2ErrorList("Satzart '" + sRecord + "' mit Bearbeitungsmerker '" + 
								(int) clsZ.Bearbeitungsmerker + "' (" + ZallaFen.DataHandler.GetEnumName(typeof(ZallaFen.Datanorm.V4.enuBearbeitungsmerker), clsZ.Bearbeitungsmerker) + ") wird noch nicht verarbeitet ...");
						}
						break;
					default:
						this.Add2ErrorList("Satzart '" + sRecord + "' wird noch nicht verarbeitet ...");
						break;
				}
			}
			catch (Exception ex)
			{
				// Same Abort, Retry and Ignore choice as in the V5 import.
				DialogResult dlgAns = this.mclsAppSettings.ExHandler.ShowException(ex, MessageBoxButtons.AbortRetryIgnore);
				if (dlgAns == DialogResult.Abort)
				{
					this.mclsAppSettings.ExHandler.ThrowException(ZallaFen.ExHandler.enuMsgNoPs.MsgErrCancel);
				}
				else if (dlgAns == DialogResult.Retry)
				{
					this.ImportV4Record(record, this.mclsAppSettings.IniValues.TruncateDATANORMRecords);
				}
			}
		} // ImportV4Record

		/// <summary>
		/// Looks up a material id by its description, trying the details column first.
		/// </summary>
		private string GetMaterialIdFromText(string MaterialText)
		{
			return this.GetMaterialIdFromText(MaterialText, true);
		} // GetMaterialIdFromText

		/// <summary>
		/// Returns the Nr of the MATERIALS constant whose Details match the text, or with
		/// bUseDetails false whose Lettering equals it; returns "" when neither is found.
		/// </summary>
		private string GetMaterialIdFromText(string MaterialText, bool bUseDetails)
		{
			string sReturn = "";
			try
			{
				string sSql = "";
				if (bUseDetails)
				{
					// LIKE without added wildcards, so only patterns contained in the text itself
					// widen the match.
					sSql = "Select Nr From tblConstants Where Grouping='MATERIALS' " +
						"AND Details LIKE " + ZallaFen.DataHandler.CSqlString(MaterialText, this.mclsAppSettings.mDatabaseType);
				}
				else
				{
					sSql = "Select Nr From tblConstants Where Grouping='MATERIALS' " +
						"AND Lettering=" + ZallaFen.DataHandler.CSqlString(MaterialText, this.mclsAppSettings.mDatabaseType);
				}
				// Konstantenliste einlesen
				IDbCommand cCommand = this.mclsAppSettings.Connection.CreateCommand();
				cCommand.CommandText = sSql;
				// ExecuteScalar yields null when no row matches, and calling ToString on it
				// throws, which sends the lookup to the catch below.
				sReturn = cCommand.ExecuteScalar().ToString();
			}
			catch (Exception)
			{
				// Suche nach der Metallbezeichnung im Folgepreis
				if (bUseDetails)
				{
					// A failed details lookup falls back once to an exact lettering match; a
					// failure there ends the recursion with "".
					return this.GetMaterialIdFromText(MaterialText, false);
				}
				else
				{
					return "";
				}
			}
			return sReturn;
		} // GetMaterialIdFromText

		/// <summary>
		/// Applies one article slot of a V4 price change line; returns false when the id is empty
		/// or the article is missing, otherwise saves and returns true.
		/// </summary>
		private bool ImportV4RecordP(string artikelNr, ZallaFen.Datanorm.V4.enuPreiskennzeichen preisKz, ZallaFen.Datanorm.V4.enuRabattkennzeichen rabattKz, object preis, object rabattMulti)
		{
			// Empty slots produce an empty id and are ignored without a log entry.
			if (artikelNr == "") return false;
			if (!this.mclsArticles.Read(artikelNr))
			{
				this.Add2ErrorList("Artikel " + artikelNr + " nicht vorhanden - Preisänderung nicht möglich !");
				return false;
			}
			this.mclsArticles.Edit();
			switch (preisKz)
			{
				case ZallaFen.Datanorm.V4.enuPreiskennzeichen.Preis1:		//Preiskennzeichen 1
					// Preis1 sets the list price in hundredths and clears the purchase price until
					// the rebate branch recalculates it.
					this.mclsArticles.ListPrice = (ZallaFen.DataHandler.CDouble(preis) / 100);
					this.mclsArticles.PurchasePrice = 0;
					switch (rabattKz)
					{
						case ZallaFen.Datanorm.V4.enuRabattkennzeichen.Rabattgruppe:		//Rabattkennzeichen 0 - Rabattgruppe
							// For a rebate group the record's value is stored as the group name as
							// it stands, without the prefix, and looked up as a purchase group.
							this.mclsArticles.PurchaseRebatGroup = rabattMulti;
							if (this.mclsArticles.RebatGroups.Read(this.mclsArticles.RebatGroups.TypePurchase, this.mclsArticles.PurchaseRebatGroup.ToString()))
							{
								this.mclsArticles.PurchaseRebat = this.mclsArticles.RebatGroups.Amount;
							}
							else
							{
								this.mclsArticles.PurchaseRebat = 0;
							}
							this.mclsArticles.PurchasePrice = this.mclsArticles.CalcPurchasePrice();
							break;
						case ZallaFen.Datanorm.V4.enuRabattkennzeichen.Multi:			//Rabattkennzeichen 1 - Multi%
							this.mclsArticles.PurchaseRebatGroup = "";
							this.mclsArticles.PurchaseRebat = ZallaFen.DataHandler.CFloat(rabattMulti) / 100;
							this.mclsArticles.PurchasePrice = this.mclsArticles.CalcPurchasePrice();
							break;
						case ZallaFen.Datanorm.V4.enuRabattkennzeichen.MultiPer1000:	//Rabattkennzeichen 2 - Multi per 1000
							this.mclsArticles.PurchaseRebatGroup = "";
							// Per-thousand multiplier to percent, e.g. 750 gives 25.
							this.mclsArticles.PurchaseRebat = (1 - ZallaFen.DataHandler.CFloat(rabattMulti) / 1000) * 100;
							this.mclsArticles.PurchasePrice = this.mclsArticles.CalcPurchasePrice();
							break;
						case ZallaFen.Datanorm.V4.enuRabattkennzeichen.Teuerungszuschlag:	//Rabattkennzeichen 3 - Teuerungszuschlag
							// Surcharges and unknown rebate kinds are only logged; the purchase
							// price then stays at 0 from above and the article is still saved.
							this.Add2ErrorList("Artikel " + artikelNr + " - Teuerungszuschläge werden noch nicht unterstützt ...");
							break;
						default:
							this.Add2ErrorList("Artikel " + artikelNr + " - Unbekanntes Rabattkennzeichen !");
							break;
					}
					break;
				case ZallaFen.Datanorm.V4.enuPreiskennzeichen.Preis2: // Preiskennzeichen 2
					this.mclsArticles.PurchaseRebat = 0;
					this.mclsArticles.PurchaseRebatGroup = "";
					// Preis2 is a net price, so rebate fields are cleared.
					this.mclsArticles.PurchasePrice = (ZallaFen.DataHandler.CDouble(preis) / 100);
					break;
				default:
					this.Add2ErrorList("Artikel " + artikelNr + " - Unbekanntes Preiskennzeichen !");
					break;
			}
			// Only the list-price and purchase-price options update the fixed selling price here;
			// the calculated option leaves it unchanged.
			switch (this.grpSetSalesPrice.SelectedIndex)
			{
				case 0:
					// Preisvorgabe über Listeneinkaufspreis
					this.mclsArticles.SalesPriceFixed = this.mclsArticles.ListPrice;
					break;
				case 1:
					// Preisvorgabe über Einkaufspreis
					this.mclsArticles.SalesPriceFixed = this.mclsArticles.PurchasePrice;
					break;
			}
			this.mclsArticles.Update();
			// Reports success even when an unsupported price or rebate flag was logged.
			return true;
		} // ImportV4RecordP

		/// <summary>
		/// Warns once per import when the database holds an article whose id ends with the incoming
		/// number but does not equal the prefixed id, e.g. "X4711" for number 4711 with an empty
		/// prefix.
		/// </summary>
		private void CheckForSimilarIds(string idArticle)
		{
			IDataReader dataSet = null;
			try
			{
				//Statement aufbauen
				string sql = "SELECT ID FROM tblArticles WHERE ID LIKE " + 
					ZallaFen.DataHandler.CSqlString("%" + idArticle, this.mclsAppSettings.mDatabaseType);
				
				//Datensätze selektieren
				IDbCommand cmdSql = this.mclsAppSettings.Connection.CreateCommand();
				// The pattern is "%" plus the number, so any id ending with it matches, whatever
				// precedes it.
				cmdSql.CommandText = sql;
				dataSet = cmdSql.ExecuteReader();

				// No matching article at all means nothing to warn about.
				if (!dataSet.Read()) return;
				// Only the first row returned is compared; if it is the exact prefixed id, no
				// question is asked.
				if (dataSet["ID"].ToString() != this.ptxtPrefix.Text.Trim() + idArticle)
				{
					// A Yes answer stops the import by clearing the running flag.
					if (this.mclsAppSettings.Question("QstSimilarArticles") == System.Windows.Forms.DialogResult.Yes)
					{
						this.mbIsRunning = false;
					}
				}
			}
			catch
			{
			} 
			finally
			{
				// Marked as checked in every case, so the question is never asked twice in one
				// run.
				this.mbCheckedForSimilarIds = true;
				if (dataSet != null)
				{
					dataSet.Close();
				}
			}
		} // CheckForSimilarIds

		/// <summary>
		/// Writes a DATANORM version 5 export: an article file at the chosen path, then
		/// price-change, group and rebate group files in the same folder.
		/// </summary>
		private void ExportDatanorm()
		{
			ZallaFen.Datanorm.Writer drWrite = null;
			this.miRecordsRead = 0;
			this.miRecordsProcessed = 0;

			try
			{
				//Datei für Artikel schreiben
				//########################################################################################
				string sql = "SELECT A.*, " +
					"(SELECT tblRebatGroups.Amount FROM tblRebatGroups WHERE tblRebatGroups.Type='P'" +
					" AND tblRebatGroups.Groupname=A.PurchaseRebatGroup) AS PurchaseRebat2 FROM tblArticles AS A";
				// The ini option limits the export to merchandise articles.
				if (this.mclsAppSettings.IniValues.DatanormUseOnlyMerchandiseArticles)
				{
					sql = sql + " WHERE MerchandiseArticle=" + 
						ZallaFen.DataHandler.CSqlBool(true, this.mclsAppSettings.mDatabaseType);
				}
				sql = sql + " ORDER BY ID ASC";
				DataSet dsSelect = new DataSet();
                IDataAdapter adapter = ZallaFen.DBConnection.SDDBConnection.GetAdapter(this.mclsAppSettings.Connection, sql);
                adapter.Fill(dsSelect);
				
				string sFileName = this.txtExportFileId.Text;
				this.lblInfo.Text = "Artikeldatei " + sFileName + " wird erstellt ...";
				//Datei anlegen
				drWrite = new ZallaFen.Datanorm.Writer(sFileName);
				FileInfo clsFI = new FileInfo(sFileName);
				// Folder of the target file with a trailing separator; the other files are written
				// there under fixed names.
				string sDir = ZallaFen.Routines.AddSlashToPath(clsFI.DirectoryName, true);
				
				#region Vorlaufsatz

				// One header record object is reused for all files, only its data marker changes
				// from A to P, S and R.
				ZallaFen.Datanorm.V5.RecordTypeV clsRecord = new ZallaFen.Datanorm.V5.RecordTypeV();
				// Variablen initialisieren
				this.lstErrors.Items.Clear();
				this.progressBar1.Position = 0;
				this.progressBar1.Properties.Maximum = dsSelect.Tables[0].Rows.Count;
				this.mbIsRunning = true;
				// Artikelvorlaufsatz
				clsRecord.Datenkennzeichen = "A";
				clsRecord.DatumErstellung = DateTime.Now;
				// Both texts are cut to 40 characters, matching their input boxes.
				clsRecord.Dateninhaltsbeschreibung = ZallaFen.StringUtilities.Truncate(
					this.ptxtDateninhaltsbeschreibung.Text, 40);
				clsRecord.CopyrightMitteilung = ZallaFen.StringUtilities.Truncate(
					this.ptxtCopyright.Text, 40);
				clsRecord.Waehrungskennzeichen = this.mclsAppSettings.IniValues.CurrencySymbol1;
				drWrite.WriteLine(clsRecord.ToString());

				#endregion

				double dValue;

				#region Artikelstammsatz

				// Rows are written in id order until all are done or the user cancels.
				while (this.miRecordsRead < dsSelect.Tables[0].Rows.Count && this.mbIsRunning)
				{
					DataRow dr = dsSelect.Tables[0].Rows[this.miRecordsRead];
					this.lblInfo.Text = dr["ID"].ToString();
					ZallaFen.Datanorm.V5.RecordTypeA clsA = new ZallaFen.Datanorm.V5.RecordTypeA();
					// Every article is written with marker "N", and line breaks in the short texts
					// become spaces so each record stays on one line.
					clsA.Verarbeitungsmerker = "N";
					clsA.ArtikelNr = dr["ID"];
					clsA.Kurztext1 = ZallaFen.DataHandler.CString(dr["DescriptionLine1"]).Replace(System.Environment.NewLine, " ");
					clsA.Kurztext2 = ZallaFen.DataHandler.CString(dr["DescriptionLine2"]).Replace(System.Environment.NewLine, " ");
					
					clsA.EAN = dr["EAN"];
					clsA.Hauptwarengruppe = dr["Grouping"];
					clsA.Warengruppe = dr["GroupingSub"];
					clsA.Matchcode = dr["Matchcode"];
					if (this.chkUsePurchaseDatas.Checked)
					{
						// With purchase data, the list price goes out in hundredths, e.g. 12.34
						// becomes 1234, with purchase unit, price unit and purchase rebate group.
						dValue = ZallaFen.DataHandler.CDouble(dr["ListPrice"]) * 100;
						clsA.Mengeneinheit = ZallaFen .DataHandler.CString(dr["PurchaseMeasure"]);
						clsA.Preiseinheit = dr["PurchasePriceUnit"];
						clsA.Rabattgruppe = dr["PurchaseRebatGroup"];
					}
					else
					{
						// Without purchase data, the formula selling price is written with the
						// sales unit and sales rebate group; with no formula chosen the price is
						// 0.
						dValue = this.CalcSalesPrice(dr) * 100;
						clsA.Mengeneinheit = ZallaFen.DataHandler.CString(dr["SalesMeasure"]);
						clsA.Preiseinheit = dr["SalesPriceUnit"];
						clsA.Rabattgruppe = dr["SalesRebatGroup"];
					}
					clsA.Preis = dValue.ToString("0");
					// Each article is flagged as price kind 1 and text flag 0.
					clsA.PreiskennzeichenAsObject = 1;
					clsA.TextkennzeichenAsObject = 0;
					drWrite.WriteLine(clsA.ToString());
					// Position is set before the index advances, so the bar shows the previous
					// row.
					this.progressBar1.Position = this.miRecordsRead;
					this.miRecordsRead++;
					this.miRecordsProcessed++;
					Application.DoEvents();
				}
				// The end record is written and the file closed even when the loop stopped on
				// cancel.
				drWrite.WriteEofRecord();
				drWrite.Dispose();
				this.lstFiles.Items.Add(sFileName);

				#endregion
				
				#region Artikelpreisänderungssatz

				// The price-change file is written only when purchase data are exported.
				if (chkUsePurchaseDatas.Checked)
				{
					sFileName = sDir + "DATPREIS.001";
					this.lblInfo.Text = "Preisänderungsdatei " + sFileName + " wird erstellt ...";
					drWrite = new ZallaFen.Datanorm.Writer(sFileName);
					clsRecord.Datenkennzeichen = "P";
					drWrite.WriteLine(clsRecord.ToString());

					this.progressBar1.Position = 0;
					this.progressBar1.Properties.Maximum = dsSelect.Tables[0].Rows.Count;
					this.miRecordsRead = 0;
					while (this.miRecordsRead < dsSelect.Tables[0].Rows.Count && this.mbIsRunning)
					{
						DataRow dr = dsSelect.Tables[0].Rows[this.miRecordsRead];
						this.lblInfo.Text = dr["ID"].ToString();
						ZallaFen.Datanorm.V5.RecordTypeP clsP = new ZallaFen.Datanorm.V5.RecordTypeP();
						clsP.ArtikelNr = dr["ID"];
						clsP.Preiseinheit = dr["PurchasePriceUnit"];
						//Ohne Rabattgruppe und Rabatt und saubere EK-Preise
						if (ZallaFen.DataHandler.CString(dr["PurchaseRebatGroup"]) == "")
						{
							// Without any rebate the purchase price goes out as a net price (kind
							// 2); otherwise the list price with kind 1 and the rebate in
							// hundredths, e.g. 25 becomes "2500".
							if (ZallaFen.DataHandler.CFloat(dr["PurchaseRebat"])  == 0)
							{
								dValue = (ZallaFen.DataHandler.CDouble(dr["PurchasePrice"]) * 100);
								clsP.Preis = dValue;
								clsP.PreiskennzeichenAsObject = 2;
							}
							else
							{
								dValue = (ZallaFen.DataHandler.CDouble(dr["ListPrice"]) * 100);
								clsP.Preis = dValue;
								clsP.PreiskennzeichenAsObject = 1;
								clsP.Rabattkennzeichen_1_AsObject = 1;
								float fRebat = ZallaFen.DataHandler.CFloat(dr["PurchaseRebat"]) * 100;
								clsP.RabattMulti_1 = fRebat.ToString("0");
							}
							drWrite.WriteLine(clsP.ToString());
							this.miRecordsProcessed++;
						}
						
						// When a formula is chosen, a second line for the same article carries the
						// selling price with kind 4, reusing this record object so fields set
						// above stay on it.
						if (ZallaFen.ScreenHandler.AcceptFromComboBox(this.cmbPriceFormulas) != "")
						{
							dValue = this.CalcSalesPrice(dr) * 100;
							clsP.PreiskennzeichenAsObject = 4;
							clsP.Preis = dValue.ToString("0");
							drWrite.WriteLine(clsP.ToString());
							// Counted per line written, so one article can add two.
							this.miRecordsProcessed++;
						}
						this.progressBar1.Position = this.miRecordsRead;
						this.miRecordsRead++;
						Application.DoEvents();
					}
					drWrite.WriteEofRecord();
					drWrite.Dispose();
					this.lstFiles.Items.Add(sFileName);
				}

				#endregion

				#region Warengruppenstammsatz

				sql = "SELECT * FROM tblArticles_Groups ORDER BY ID ASC";
				dsSelect = new DataSet();
				adapter = ZallaFen.DBConnection.SDDBConnection.GetAdapter(this.mclsAppSettings.Connection, sql);
				adapter.Fill(dsSelect);

				sFileName = sDir + "DATANORM.WRG";
				this.lblInfo.Text = "Warengruppendatei " + sFileName + " wird erstellt ...";
				drWrite = new ZallaFen.Datanorm.Writer(sFileName);
				clsRecord.Datenkennzeichen = "S";
				drWrite.WriteLine(clsRecord.ToString());

				this.progressBar1.Position = 0;
				this.progressBar1.Properties.Maximum = dsSelect.Tables[0].Rows.Count;
				this.miRecordsRead = 0;
				while (this.miRecordsRead < dsSelect.Tables[0].Rows.Count && this.mbIsRunning)
				{
					DataRow dr = dsSelect.Tables[0].Rows[this.miRecordsRead];
					this.lblInfo.Text = dr["ID"].ToString();
					ZallaFen.Datanorm.V5.RecordTypeS clsS = new ZallaFen.Datanorm.V5.RecordTypeS();
					// Groups without a parent are written as main groups; the others as sub groups
					// with their parent's id.
					if (ZallaFen.DataHandler.CString(dr["Grouping"]) == "")
					{
						clsS.Hauptwarengruppe = dr["ID"];
						clsS.Bezeichnung = dr["Lettering"];
						drWrite.WriteLine(clsS.ToString());
					}
					else
					{
						clsS.Hauptwarengruppe = dr["Grouping"];
						clsS.Warengruppe = dr["ID"];
						clsS.Bezeichnung = dr["Lettering"];
						drWrite.WriteLine(clsS.ToString());
					}
					this.progressBar1.Position = this.miRecordsRead;
					this.miRecordsRead++;
					this.miRecordsProcessed++;
					Application.DoEvents();
				}
				drWrite.WriteEofRecord();
				drWrite.Dispose();
				this.lstFiles.Items.Add(sFileName);

				#endregion

				#region Rabattgruppenstammsatz

				// Purchase rebate groups go with purchase data, sales rebate groups otherwise.
				if (chkUsePurchaseDatas.Checked)
				{
					sql = "SELECT * FROM tblRebatGroups WHERE Type='P' ORDER BY Groupname ASC";
				}
				else
				{
					sql = "SELECT * FROM tblRebatGroups WHERE Type='S' ORDER BY Groupname ASC";
				}
				dsSelect = new DataSet();
                adapter = ZallaFen.DBConnection.SDDBConnection.GetAdapter(this.mclsAppSettings.Connection, sql);
				adapter.Fill(dsSelect);

				sFileName = sDir + "DATANORM.RAB";
				this.lblInfo.Text = "Rabattgruppendatei " + sFileName + " wird erstellt ...";
				drWrite = new ZallaFen.Datanorm.Writer(sFileName);
				clsRecord.Datenkennzeichen = "R";
				drWrite.WriteLine(clsRecord.ToString());

				this.progressBar1.Position = 0;
				this.progressBar1.Properties.Maximum = dsSelect.Tables[0].Rows.Count;
				this.miRecordsRead = 0;
				while (this.miRecordsRead < dsSelect.Tables[0].Rows.Count && this.mbIsRunning)
				{
					DataRow dr = dsSelect.Tables[0].Rows[this.miRecordsRead];
					this.lblInfo.Text = dr["Groupname"].ToString();
					ZallaFen.Datanorm.V5.RecordTypeR clsR = new ZallaFen.Datanorm.V5.RecordTypeR();
					clsR.Rabattgruppe = dr["Groupname"];
					// Multi in %
					if (ZallaFen.DataHandler.CInt(dr["KindOfRebat"]) <= 1)
					{
						clsR.RabattkennzeichenAsObject = 1;
						dValue = ZallaFen.DataHandler.CFloat(dr["Amount"]) * 100;
						clsR.RabattMultiZuschlag = dValue.ToString("0");
					}
					else // Multi in per 1000
					{
						// Other kinds keep their own marker and the amount is written in
						// thousandths.
						clsR.RabattkennzeichenAsObject = dr["KindOfRebat"];
						dValue = ZallaFen.DataHandler.CFloat(dr["Amount"]) * 1000;
						clsR.RabattMultiZuschlag = dValue.ToString("0");
					}

					clsR.Rabattgruppenbezeichnung = dr["Description"];
					drWrite.WriteLine(clsR.ToString());

					this.progressBar1.Position = this.miRecordsRead;
					this.miRecordsRead++;
					this.miRecordsProcessed++;
					Application.DoEvents();
				}
				drWrite.WriteEofRecord();
				drWrite.Dispose();
				this.lstFiles.Items.Add(sFileName);

				#endregion

				// Fills the bar once all four files are done.
				this.progressBar1.Position = this.progressBar1.Properties.Maximum;
			}  
			catch (Exception ex)
			{
				this.mclsAppSettings.ExHandler.ShowException(ex);
				// An error counts as cancelled, so the summary says the output was aborted.
				this.mbIsRunning = false;
			}  
			finally
			{
				// Disposes the writer still open when an error or cancel interrupted a file.
				if (drWrite != null)
					drWrite.Dispose();
				drWrite = null;
				string sInfo;
				// The flag is still set only when no cancel or error occurred, which selects the
				// finished or aborted text.
				if (this.mbIsRunning)
					sInfo = "Ausgabe beendet ...";
				else
					sInfo = "Ausgabe abgebrochen !";
				sInfo += "\n" + this.miRecordsProcessed + " "
					+ this.mclsAppSettings.Translate("Datensätze wurden geschrieben") + ".";
				this.mbIsRunning = false;
				ZallaFen.SDMessageBox.Show(sInfo, this.mclsAppSettings.AppDisplayName,
					MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}// ExportDatanorm


		#region Event-Handler

		/// <summary>
		/// Lets the user choose the DATANORM file to import; the filters list the usual file names
		/// for articles, rebates, groups and price changes.
		/// </summary>
		private void btnSearchImportFile_Click(object sender, System.EventArgs e)
		{
			try
			{
				this.openFileDialog1.Title = "DATANORM Datei öffnen";
				this.openFileDialog1.Filter = "Artikelstamm (DATANORM.*)|DATANORM.*"
					+ "|Rabattgruppen (DATANORM.RAB)|DATANORM.RAB"
					+ "|Warengruppen (DATANORM.WRG)|DATANORM.WRG"
					+ "|Preisänderungen (DATPREIS.*)|DATPREIS.*"
					+ "|Alle Dateien (*.*)|*.*";
				this.openFileDialog1.AddExtension = false;
				if (this.openFileDialog1.ShowDialog() == DialogResult.OK)
				{
					this.txtImportFileId.Text = this.openFileDialog1.FileName;
				}
			}
			catch (Exception ex)
			{
				this.mclsAppSettings.ExHandler.HandleException(ex, ZallaFen.ExHandler.enuExHandling.Show);
			}
		}

		/// <summary>
		/// Lets the user choose the target article file, proposing "DATANORM.001"; the other export
		/// files go into its folder.
		/// </summary>
		private void btnSearchExportFile_Click(object sender, System.EventArgs e)
		{
			try
			{
				this.saveFileDialog1.Title = "DATANORM Datei erstellen";
				this.saveFileDialog1.Filter = "Artikelstamm (DATANORM.*)|DATANORM.*";
				this.saveFileDialog1.AddExtension = false;
				this.saveFileDialog1.FileName = "DATANORM.001";
				if (this.saveFileDialog1.ShowDialog() == DialogResult.OK)
				{
					this.txtExportFileId.Text = this.saveFileDialog1.FileName;
				}
			}
			catch (Exception ex)
			{
				this.mclsAppSettings.ExHandler.HandleException(ex, ZallaFen.ExHandler.enuExHandling.Show);
			}
		}

		/// <summary>
		/// Checks the licence for the chosen direction, lays out the controls and restores the last
		/// import options.
		/// </summary>
		private void frmExchangeArticles_Load(object sender, System.EventArgs e)
		{
			try
			{
				bool bLicence;
				if (this.mbExport)
				{
					bLicence = this.mclsAppSettings.DemoLicenceHandler("DatanormExport");
					// Without a licence the form is closed.
					if (!bLicence)
						this.Close();
					// A missing module marks the title as a demo while the form stays usable.
					if (!this.mclsAppSettings.IsDatanormExportModulInstalled)
						this.Text += " (DEMO)";
				}
				else
				{
					bLicence = this.mclsAppSettings.DemoLicenceHandler("DatanormImport");
					if (!bLicence)
						this.Close();
					if (!this.mclsAppSettings.IsDatanormImportModulInstalled)
						this.Text += " (DEMO)";
				}
				
				//Controls positionieren
				//#########################################################################################
				this.ResizeControls();

				//Controls initialisieren
				//#########################################################################################
				if (this.mbExport)
				{
					// Preisformel in Combobox laden
					this.mclsAppSettings.FillListPriceFormulas(this.cmbPriceFormulas, "Keine Verkaufspreise ausgeben");
				}

				// Werte auf letzte Einstellungen setzen
				this.grpSetSalesPrice.SelectedIndex = 
					this.mclsAppSettings.IniValues.GrpDatanormImportSelectedIndex;
				this.chkOverwriteText.Checked =
					this.mclsAppSettings.IniValues.UpdateTextsonDATANORMRecords;

				// AfterOpen Individualisierung
				this.mclsAppSettings.IndivAfterOpen(this, true);
			}
			catch (Exception ex)
			{
				this.mclsAppSettings.ExHandler.ShowException(ex);
			}
		}

		/// <summary>
		/// Relays out the controls on every size change.
		/// </summary>
		private void frmExchangeArticles_Resize(object sender, System.EventArgs e)
		{
			this.ResizeControls();
		}

		/// <summary>
		/// Both directions open the same help page; marking the event handled stops default help
		/// handling.
		/// </summary>
		private void frmExchangeArticles_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
		{
			if (this.mbExport)
			{
				AppRoutines.DisplayHelp(this, "Datanorm_Import_Export.htm");
			}
			else
			{
				AppRoutines.DisplayHelp(this, "Datanorm_Import_Export.htm");
			}
			hlpevent.Handled = true;
		}

		/// <summary>
		/// KeyPreview lets the form see these keys first: Escape cancels or closes, Enter starts
		/// the process.
		/// </summary>
		private void frmExchangeArticles_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			try
			{
				//Escape-Event - Abbruch
				if (e.KeyCode == System.Windows.Forms.Keys.Escape)
				{
					this.CancelProcess();
					e.Handled = true;
				}
				//Return-Event - Prozess ausführen
				else if (e.KeyCode == System.Windows.Forms.Keys.Return)
				{
					this.StartProcess();
					e.Handled = true;
				}
			}
			catch
			{
			}
		} // frmExchangeArticles_KeyDown

		/// <summary>
		/// Starts the import or export; StartProcess ignores the click while a run is active.
		/// </summary>
		private void btnCheck_Click(object sender, System.EventArgs e)
		{
			this.StartProcess();
		} // btnCheck_Click

		/// <summary>
		/// Asks to stop a running process or closes the form.
		/// </summary>
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			this.CancelProcess();
		} // btnCancel_Click

		#endregion

		/// <summary>
		/// Opens the address search limited by the IsSupplier parameter, prefilled with the current
		/// id, and copies the chosen supplier into the form.
		/// </summary>
		private void btnSearchSupplier_Click(object sender, System.EventArgs e)
		{
			try
			{
				//Suchen-Klasse mit allen P-Parameter initialisieren
				frmAdressSearching clsS = new frmAdressSearching(this.mclsAppSettings, true);
				clsS.msParamDefaultItem2 = "IsSupplier";
				
				//wenn Suchkriterien bekannt sind
				clsS.msSearchValue = this.ptxtIdSupplier.Text;
				clsS.ShowDialog();
				// The id is read before the dialog is disposed; an empty id means nothing was
				// chosen.
				string sSelId = clsS.SelectedID;
				clsS.Dispose();

				//neuen Datensatz lesen wenn eine ID zurück kam
				if (sSelId != "")
				{
					Adress record = new Adress(this.mclsAppSettings.Connection);
					if (record.Read(sSelId, ZallaFen.ExHandler.enuExHandling.ShowAndLog))
					{
						this.ptxtIdSupplier.Text = record.ID.ToString();
						this.ptxtSupplierName1.Text = record.CompanyName1.ToString();
						this.ptxtSupplierName2.Text = record.CompanyName2.ToString();
						// The supplier's stored DATANORM prefix replaces any prefix typed by hand,
						// so later imports use that supplier's prefix.
						this.ptxtPrefix.Text = record.DatanormPraefix.ToString();
					}
				}
			}
			catch (Exception ex)
			{
				this.mclsAppSettings.ExHandler.ShowException(ex);
			}
		} // btnSearchSupplier_Click
	} // frmExchangeArticles
} // ZenlaVik
