using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;
using ZallaFen;
using ZenlaVik.Tables;
using static ZallaFen.ExHandler;
using static ZallaFen.DataTypes;
using System.ComponentModel;
using ZallaFen.DBConnection;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraRichEdit;
using DevExpress.XtraEditors.Repository;
using System.Drawing;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;
using static ZallaFen.RoutinesWin32;
using DevExpress.XtraGrid.Views.Base.ViewInfo;


namespace ZenlaVik
{
	/// <summary>
	/// The caller must set the public parameter fields before the form loads, because Load reads
	/// them for the title, the grid columns and the query; it reads miReturnNewIdDoc and
	/// lstGeneratedDocs after the form has closed. A route closes the form itself after it commits,
	/// unless boDontCloseForm asks it to stay open for a following step.
	/// </summary>
	public class frmDocs_Convert : DevExpress.XtraEditors.XtraForm
	{
		#region Public (Export-) properties

		/// <summary>
		/// Type number of the document to create. StartProcess overwrites it while it chains steps,
		/// for example 25 and then 30. The catch blocks of ConvertDocument,
		/// GenerateDeliveryNoteWithSpecification and BuildArticleSums put miOrginalTargetDocType
		/// back, so a retry starts from the requested type. InsertDocHeader treats the value 3014
		/// as a request for a type 30 header.
		/// </summary>
		public int miParamTargetIdDocType;
		/// <summary>
		/// Specification written into every new header as IdDocSpecification. The value 3014 also
		/// flips the sign of the proposed amounts in FillGridRecords and lnkUseOriginalQuantity and
		/// makes ConvertDocument keep negative amounts without asking; 3010 and 3011 steer the
		/// status and specification handling at the end of ConvertDocument.
		/// </summary>
		public int miParamTargetSpecification;
		/// <summary>
		/// Id of the last document created. StartProcess reads it back to find the fresh delivery
		/// note, and BuildArticleSums uses it to reopen the new document; DeliveryEntrance and
		/// Manufactured set it to -1 after booking stock.
		/// </summary>
		public int miReturnNewIdDoc;
		/// <summary>
		/// Ids of the documents created in this run, in creation order; GenerateSupplierOrders and
		/// CreateProductionOrder add one per header, and PrintAndSaveDocs walks this list when
		/// several documents were made.
		/// </summary>
		public List<int> lstGeneratedDocs = new List<int>();

		#endregion

		#region Private properties

		/// <summary>
		/// Copy of miParamTargetIdDocType taken in Load before any route can change it; the catch
		/// blocks restore the parameter from here.
		/// </summary>
		private int miOrginalTargetDocType;

		/// <summary>
		/// When true, a route leaves the form open after it commits so a following step can run, as
		/// StartProcess does for the delivery note before the invoice and before BuildArticleSums;
		/// BuildArticleSums clears it when it has nothing to sum or finds assembly positions.
		/// </summary>
		private bool boDontCloseForm;
		// The delivery note made before the invoice in the same run took the delivered quantities; the invoice adds none again.
		private bool boDeliveryNoteCounted;
		/// <summary>
		/// Set once the user has been asked about the source's completion status in
		/// ConvertDocument; a second ConvertDocument in the same confirmation then skips the
		/// questions asked when the source is not completely done.
		/// </summary>
		private bool bQuestionAsked;

		/// <summary>
		/// Source positions as loaded by FillGridRecords, with the computed columns QDelivery,
		/// Delivery, IdSupplier1 and Status. The grid is bound to this table, so the checks and
		/// edited amounts in the grid are read straight from it by every route.
		/// </summary>
		private DataTable mdtblRecords;
		/// <summary>
		/// Source document; its Details, Articles and Recipients members are used throughout, and
		/// it is the target of the QuantityDelivered and status updates.
		/// </summary>
		private DocsMerchandise mclsDocs;
		/// <summary>
		/// Shared address object: InsertDocHeader and GenerateSupplierOrders position it with Read
		/// or Add, and CheckAccountingID works on whatever record it holds at that moment, so a
		/// call that repositions it must come before CheckAccountingID.
		/// </summary>
		private Adress mclsAdress;
		/// <summary>
		/// Settings object supplying connection, database type, ini values, images and message
		/// dialogs to every member.
		/// </summary>
		private AppSettings mclsAppSettings;

		#endregion

		#region Controls

		private System.Windows.Forms.Panel pnlSetup;
		/// <summary>
		/// Starts checked; when unchecked, the converted positions get an empty DescriptionDetails.
		/// </summary>
		private DevExpress.XtraEditors.CheckEdit chkDescriptionDetails;
		private System.Windows.Forms.LinkLabel lnkSelectTitles;
		private System.Windows.Forms.LinkLabel lnkSelectAll;
		private DevExpress.XtraGrid.GridControl grdRecords;
		private DevExpress.XtraGrid.Views.BandedGrid.SDAdvBandedGridView GridView1;
		private DevExpress.XtraGrid.Views.BandedGrid.SDGridBand gridBand1;
		private DevExpress.XtraEditors.SimpleButton btnCheck;
		private DevExpress.XtraEditors.SimpleButton btnCancel;
		private System.Windows.Forms.LinkLabel lnkSelectArticles;
		private System.Windows.Forms.LinkLabel lnkUseOriginalQuantity;
		private System.Windows.Forms.ContextMenuStrip contextMenuGrid;
		/// <summary>
		/// Read by PrintAndSaveDocs: when checked, the created documents are printed after a
		/// printer has been chosen.
		/// </summary>
		private DevExpress.XtraEditors.CheckEdit chkPrintDocs;
		/// <summary>
		/// Read by PrintAndSaveDocs: when checked, the created documents are exported as PDF into a
		/// chosen folder.
		/// </summary>
		private DevExpress.XtraEditors.CheckEdit chkSaveDocs;
		private System.ComponentModel.IContainer components;

		#endregion

		#region Contructor

		/// <summary>
		/// The settings object is applied in two steps around InitializeComponent: SetFormValues
		/// before the controls exist and SetupForm after. The address object uses the same
		/// connection, so later routes can hand it their transaction.
		/// </summary>
		public frmDocs_Convert(AppSettings clsX, DocsMerchandise clsDocs)
		{
			// Dieser Aufruf ist für den Windows Form-Designer erforderlich.
			mclsAppSettings = clsX;
			mclsAppSettings.SetFormValues(this);
			InitializeComponent();
			mclsAppSettings.SetupForm(this);

			mclsDocs = clsDocs;

			mclsAdress = new Adress(mclsAppSettings.Connection);
		}

		#endregion

		#region DataGridProperties

		/// <summary>
		/// Indexes of the selected grid rows as reported by SDGridHelper.
		/// </summary>
		private int[] SelectedRows
		{
			get { return SDGridHelper.SelectedRowIndex(grdRecords); }
		}

		/// <summary>
		/// First selected row, or -1 when nothing is selected or the lookup throws; ToggleStatus
		/// treats -1 as nothing to do. The setter moves the selection through SDGridHelper.
		/// </summary>
		private int CurrentRowIndex
		{
			get
			{
				try
				{
					return SelectedRows[0];
				}
				catch
				{
					return -1;
				}
			}
			set { SDGridHelper.SetSelectedRowIndex(grdRecords, value); }
		}

		#endregion

		#region Windows Form Designer generated code

		/// <summary>
		/// Designer-built layout: the grid fills the form above a bottom panel with the selection
		/// links, the option checks and the confirm and cancel buttons. KeyPreview plus the KeyDown
		/// wiring on the grid send Escape and Return to frmDocs_Convert_KeyDown.
		/// </summary>
		private void InitializeComponent()
		{
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem2 = new DevExpress.Utils.ToolTipTitleItem();
            this.pnlSetup = new System.Windows.Forms.Panel();
            this.chkSaveDocs = new DevExpress.XtraEditors.CheckEdit();
            this.chkPrintDocs = new DevExpress.XtraEditors.CheckEdit();
            this.lnkUseOriginalQuantity = new System.Windows.Forms.LinkLabel();
            this.lnkSelectArticles = new System.Windows.Forms.LinkLabel();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnCheck = new DevExpress.XtraEditors.SimpleButton();
            this.lnkSelectAll = new System.Windows.Forms.LinkLabel();
            this.lnkSelectTitles = new System.Windows.Forms.LinkLabel();
            this.chkDescriptionDetails = new DevExpress.XtraEditors.CheckEdit();
            this.grdRecords = new DevExpress.XtraGrid.GridControl();
            this.contextMenuGrid = new System.Windows.Forms.ContextMenuStrip();
            this.GridView1 = new DevExpress.XtraGrid.Views.BandedGrid.SDAdvBandedGridView();
            this.gridBand1 = new DevExpress.XtraGrid.Views.BandedGrid.SDGridBand();
            this.pnlSetup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkSaveDocs.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkPrintDocs.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkDescriptionDetails.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdRecords)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlSetup
            // 
            this.pnlSetup.Controls.Add(this.chkDescriptionDetails);
            this.pnlSetup.Controls.Add(this.chkSaveDocs);
            this.pnlSetup.Controls.Add(this.chkPrintDocs);
            this.pnlSetup.Controls.Add(this.lnkUseOriginalQuantity);
            this.pnlSetup.Controls.Add(this.lnkSelectArticles);
            this.pnlSetup.Controls.Add(this.btnCancel);
            this.pnlSetup.Controls.Add(this.btnCheck);
            this.pnlSetup.Controls.Add(this.lnkSelectAll);
            this.pnlSetup.Controls.Add(this.lnkSelectTitles);
            this.pnlSetup.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlSetup.Location = new System.Drawing.Point(0, 176);
            this.pnlSetup.Name = "pnlSetup";
            this.pnlSetup.Size = new System.Drawing.Size(617, 72);
            this.pnlSetup.TabIndex = 4;
            // 
            // chkSaveDocs
            // 
            this.chkSaveDocs.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.chkSaveDocs.Location = new System.Drawing.Point(363, 7);
            this.chkSaveDocs.Name = "chkSaveDocs";
            this.chkSaveDocs.Properties.Appearance.Options.UseFont = true;
            this.chkSaveDocs.Properties.Caption = "Dokumente speichern";
            this.chkSaveDocs.Size = new System.Drawing.Size(155, 19);
            this.chkSaveDocs.TabIndex = 10;
            // 
            // chkPrintDocs
            // 
            this.chkPrintDocs.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.chkPrintDocs.Location = new System.Drawing.Point(363, 26);
            this.chkPrintDocs.Name = "chkPrintDocs";
            this.chkPrintDocs.Properties.Appearance.Options.UseFont = true;
            this.chkPrintDocs.Properties.Caption = "Dokumente drucken";
            this.chkPrintDocs.Size = new System.Drawing.Size(155, 19);
            this.chkPrintDocs.TabIndex = 9;
            // 
            // lnkUseOriginalQuantity
            // 
            this.lnkUseOriginalQuantity.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lnkUseOriginalQuantity.LinkColor = System.Drawing.Color.DarkBlue;
            this.lnkUseOriginalQuantity.Location = new System.Drawing.Point(174, 10);
            this.lnkUseOriginalQuantity.Name = "lnkUseOriginalQuantity";
            this.lnkUseOriginalQuantity.Size = new System.Drawing.Size(157, 17);
            this.lnkUseOriginalQuantity.TabIndex = 8;
            this.lnkUseOriginalQuantity.TabStop = true;
            this.lnkUseOriginalQuantity.Text = "Originalmengen verwenden";
            this.lnkUseOriginalQuantity.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkUseOriginalQuantity_LinkClicked);
            // 
            // lnkSelectArticles
            // 
            this.lnkSelectArticles.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lnkSelectArticles.LinkColor = System.Drawing.Color.DarkBlue;
            this.lnkSelectArticles.Location = new System.Drawing.Point(12, 29);
            this.lnkSelectArticles.Name = "lnkSelectArticles";
            this.lnkSelectArticles.Size = new System.Drawing.Size(165, 17);
            this.lnkSelectArticles.TabIndex = 7;
            this.lnkSelectArticles.TabStop = true;
            this.lnkSelectArticles.Text = "Nur Artikel auswählen";
            this.lnkSelectArticles.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkSelectArticles_LinkClicked);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.Location = new System.Drawing.Point(570, 27);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem1.Text = "Abbrechen";
            superToolTip1.Items.Add(toolTipTitleItem1);
            this.btnCancel.SuperTip = superToolTip1;
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnCheck
            // 
            this.btnCheck.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCheck.Location = new System.Drawing.Point(524, 27);
            this.btnCheck.Name = "btnCheck";
            this.btnCheck.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem2.Text = "Übernehmen";
            superToolTip2.Items.Add(toolTipTitleItem2);
            this.btnCheck.SuperTip = superToolTip2;
            this.btnCheck.TabIndex = 5;
            this.btnCheck.Click += new System.EventHandler(this.btnCheck_Click);
            // 
            // lnkSelectAll
            // 
            this.lnkSelectAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lnkSelectAll.LinkColor = System.Drawing.Color.DarkBlue;
            this.lnkSelectAll.Location = new System.Drawing.Point(12, 10);
            this.lnkSelectAll.Name = "lnkSelectAll";
            this.lnkSelectAll.Size = new System.Drawing.Size(176, 19);
            this.lnkSelectAll.TabIndex = 4;
            this.lnkSelectAll.TabStop = true;
            this.lnkSelectAll.Text = "Alle Zeilen an- /abwählen";
            this.lnkSelectAll.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkSelectAll_LinkClicked);
            // 
            // lnkSelectTitles
            // 
            this.lnkSelectTitles.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lnkSelectTitles.LinkColor = System.Drawing.Color.DarkBlue;
            this.lnkSelectTitles.Location = new System.Drawing.Point(12, 48);
            this.lnkSelectTitles.Name = "lnkSelectTitles";
            this.lnkSelectTitles.Size = new System.Drawing.Size(165, 17);
            this.lnkSelectTitles.TabIndex = 3;
            this.lnkSelectTitles.TabStop = true;
            this.lnkSelectTitles.Text = "Nur Gruppen auswählen";
            this.lnkSelectTitles.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkSelectTitles_LinkClicked);
            // 
            // chkDescriptionDetails
            // 
            this.chkDescriptionDetails.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.chkDescriptionDetails.EditValue = true;
            this.chkDescriptionDetails.Location = new System.Drawing.Point(175, 45);
            this.chkDescriptionDetails.Name = "chkDescriptionDetails";
            this.chkDescriptionDetails.Properties.Appearance.Options.UseFont = true;
            this.chkDescriptionDetails.Properties.Caption = "Langtexte mitübernehmen";
            this.chkDescriptionDetails.Size = new System.Drawing.Size(179, 19);
            this.chkDescriptionDetails.TabIndex = 2;
            // 
            // grdRecords
            // 
            this.grdRecords.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grdRecords.ContextMenuStrip = this.contextMenuGrid;
            this.grdRecords.Location = new System.Drawing.Point(0, 1);
            this.grdRecords.MainView = this.GridView1;
            this.grdRecords.Name = "grdRecords";
            this.grdRecords.Size = new System.Drawing.Size(617, 172);
            this.grdRecords.TabIndex = 0;
            this.grdRecords.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.GridView1});
            this.grdRecords.DoubleClick += new System.EventHandler(this.grdRecords_DoubleClick);
            this.grdRecords.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmDocs_Convert_KeyDown);
            // 
            // contextMenuGrid
            // 
            this.contextMenuGrid.Name = "contextMenuGrid";
            this.contextMenuGrid.Size = new System.Drawing.Size(61, 4);
            // 
            // GridView1
            // 
            this.GridView1.GridControl = this.grdRecords;
            this.GridView1.Name = "GridView1";
            this.GridView1.OptionsView.ShowGroupPanel = false;
            this.GridView1.ShowGridMenu += new DevExpress.XtraGrid.Views.Grid.GridMenuEventHandler(this.GridView1_ShowGridMenu);
            // 
            // gridBand1
            // 
            this.gridBand1.Caption = "Selektieren Sie die gewünschten Positionen und korrigieren Sie ggf. die Menge";
            this.gridBand1.Name = "gridBand1";
            this.gridBand1.OptionsBand.AllowMove = false;
            // 
            // frmDocs_Convert
            // 
            this.ClientSize = new System.Drawing.Size(617, 248);
            this.Controls.Add(this.grdRecords);
            this.Controls.Add(this.pnlSetup);
            this.KeyPreview = true;
            this.MinimumSize = new System.Drawing.Size(507, 254);
            this.Name = "frmDocs_Convert";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Load += new System.EventHandler(this.frmDocs_Convert_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmDocs_Convert_KeyDown);
            this.pnlSetup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkSaveDocs.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkPrintDocs.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkDescriptionDetails.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdRecords)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridView1)).EndInit();
            this.ResumeLayout(false);

		}

		#endregion

		protected override DevExpress.Skins.XtraForm.FormPainter CreateFormBorderPainter()
		{
			//Overridden procedure to set the non-client font
			return new XtraFormPainter(this, LookAndFeel, GlobalSettings.WinFormsDefaultFontName);
		}

		/// <summary>
		/// SetIniFormValues runs on each Dispose call, before the components and the base form are
		/// released.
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
		
		#region Functions

		/// <summary>
		/// Reloads mdtblRecords from the database for the source document and binds it to the grid.
		/// mdtblRecords must exist before the first call because the method begins with Clear; Load
		/// creates an empty table for that. Errors are shown, and the grid keeps its earlier
		/// binding.
		/// </summary>
		private void FillGridRecords()
		{
			try
			{
				mdtblRecords.Clear();
				string strSQL;
				// The Status rule depends on whether the source header reports any delivered
				// quantity. Delivery is the same in all four queries: the open amount Quantity -
				// QuantityDelivered when positive, the same difference when Quantity itself is
				// negative, and 0 otherwise. Quantity 10, delivered 4 gives 6; Quantity 10,
				// delivered 12 gives 0; Quantity -5, delivered 0 gives -5.
				if (ZallaFen.DataHandler.CDouble(mclsDocs.QuantityDelivered) == 0)
				{
					// Access form with IIF, which can refer to the alias QDelivery inside the same
					// select list; here Status is '0' for 'L' rows and '1' for all others.
					if (mclsAppSettings.mDatabaseType == DataHandler.SupportedDatabases.Access)
					{
						strSQL =
							"SELECT P.*" +
							 ",(Quantity - QuantityDelivered) AS QDelivery" +
							 ",IIF(QDelivery > 0,QDelivery,(IIF(Quantity < 0, QDelivery, 0))) AS Delivery" +
							 ",(Select IdSupplier1 From tblArticles AS A WHERE A.ID = P.IdArticle) AS IdSupplier1" +
							 ",IIF (PosType='L', '0','1') AS Status" +
							"\tFROM " + mclsDocs.Details.Tablename + " P WHERE IdCompany=" + mclsDocs.IdCompany + " AND IdDocType=" +
							mclsDocs.IdDocType + " AND IdDoc=" + mclsDocs.IdDoc;
					}
					else
					{
						// Same query with CASE, repeating the difference instead of the alias; it
						// reads tblDocs_Details by name, while the Access query takes the table
						// name from mclsDocs.Details.
						strSQL =
							"SELECT P.*" +
							 ",(Quantity - QuantityDelivered) AS QDelivery" +
							 ", CASE WHEN (Quantity - QuantityDelivered) > 0 THEN (Quantity - QuantityDelivered) ELSE (CASE WHEN Quantity < 0 THEN Quantity - QuantityDelivered ELSE 0 END) END AS Delivery" +
							 ",(Select IdSupplier1 From tblArticles AS A WHERE A.ID = P.IdArticle) AS IdSupplier1" +
							 ", CASE WHEN PosType = 'L' THEN '0' ELSE '1' END AS Status" +
							" FROM tblDocs_Details P WHERE IdCompany=" + mclsDocs.IdCompany + " AND IdDocType=" + mclsDocs.IdDocType +
							" AND IdDoc=" + mclsDocs.IdDoc;
					}
				}
				else
				{
					// Access form for a partly delivered source: Status comes from nested IIF over
					// QDelivery, Quantity and QuantityDelivered, and rows with nothing open get
					// '0'.
					if (mclsAppSettings.mDatabaseType == DataHandler.SupportedDatabases.Access)
					{
						strSQL =
							"SELECT P.*" +
							 ",(Quantity - QuantityDelivered) AS QDelivery" +
							 ",IIF(QDelivery > 0,QDelivery,(IIF(Quantity < 0, QDelivery, 0))) AS Delivery" +
							 ",(Select IdSupplier1 From tblArticles AS A WHERE A.ID = P.IdArticle) AS IdSupplier1" +
							 ",IIF(QDelivery <> 0,(IIF(Quantity > 0 AND QuantityDelivered < Quantity, '0','1')),'0') AS Status " +
							" FROM " + mclsDocs.Details.Tablename + " P WHERE IdCompany=" + mclsDocs.IdCompany + " AND IdDocType=" +
							mclsDocs.IdDocType + " AND IdDoc=" + mclsDocs.IdDoc;
					}
					else
					{
						// Rule here: 'L' rows get an empty Status, rows still open on a positive
						// line (Quantity > 0 and QuantityDelivered < Quantity) get '1', all others
						// '0'. Quantity 10, delivered 4 gives '1'; delivered 10 gives '0'.
						strSQL =
							"SELECT P.*" +
							 ",(Quantity - QuantityDelivered) AS QDelivery" +
							 ", CASE WHEN (Quantity - QuantityDelivered) > 0 THEN (Quantity - QuantityDelivered) ELSE (CASE WHEN Quantity < 0 THEN Quantity - QuantityDelivered ELSE 0 END) END AS Delivery" +
							 ",(Select IdSupplier1 From tblArticles AS A WHERE A.ID = P.IdArticle) AS IdSupplier1" +
							 ", CASE WHEN PosType = 'L' THEN '' WHEN (Quantity - QuantityDelivered) <> 0 THEN " +
							 " CASE WHEN Quantity > 0 AND QuantityDelivered < Quantity THEN '1' ELSE '0' END " +
							 " ELSE '0' END AS Status" +
							" FROM tblDocs_Details P WHERE IdCompany=" + mclsDocs.IdCompany + " AND IdDocType=" + mclsDocs.IdDocType +
							" AND IdDoc=" + mclsDocs.IdDoc;
					}
				}
				// For source types 50 and 21 only article rows (PosType 'A') are listed.
				if ((int)mclsDocs.IdDocType == 50 || (int)mclsDocs.IdDocType == 21) {
					strSQL += " AND P.PosType='A'";
				}
				// Ordering by Line keeps the grid in document order, which ToggleStatus relies on
				// when it spreads a header's check to the rows below it.
				strSQL +=
					" ORDER BY Line ASC";

				DataSet dsRecords = new DataSet();
				// The adapter fills a new DataSet, so mdtblRecords is replaced by a fresh table
				// instead of being refilled.
				SDDBConnection.GetAdapter(mclsAppSettings.Connection, strSQL).Fill(dsRecords);
				mdtblRecords = dsRecords.Tables[0];

				//1.Status Not Null verhindert Anzeigefehler im Gridcontrol
				if (mclsAppSettings.ConnectionType == SDDBConnection.DBConnectionType.MySQLDotNetConnector)
				{
					mdtblRecords = SDTableHelper.Transform_MySqlTable(mdtblRecords);
				}

				//2.Status für aufbauende Stücklistenartikel auf 1 setzten
				if (this.miParamTargetIdDocType == 21)
				{
					// For target type 21, Status is set from the article master: rows whose
					// article has an assembly are checked and all others unchecked; rows whose
					// article cannot be read keep the value from the query.
					for (int x = 0; x < mdtblRecords.Rows.Count; x++)
					{
                        if(mclsDocs.Articles.Read(mdtblRecords.Rows[x]["IdArticle"].ToString(), enuExHandling.Ignore))                        
                        {
                            if (ZallaFen.DataHandler.CBoolean(mclsDocs.Articles.HasAssembly))
                            {
                                mdtblRecords.Rows[x]["Status"] = "1";
                            }
                            else
                            {
                                mdtblRecords.Rows[x]["Status"] = "0";
                            }
                        }
					}
				}

				//3.Alle Zahlen negieren wenn 'Bestand bei Gutschrift erhöhen' Y/N
				if (this.miParamTargetSpecification == 3014)
				{
					// Only rows of types A, M, G and R are negated; other rows keep their
					// Delivery. An open amount of 4 becomes -4.
					for (int i = 0; i < mdtblRecords.Rows.Count; i++)
					{
						string strPosType = DataHandler.CString(mdtblRecords.Rows[i]["PosType"]);
						if (strPosType == "A" || strPosType == "M" || strPosType == "G" || strPosType == "R")
						{
							mdtblRecords.Rows[i]["Delivery"] = DataHandler.CDouble(mdtblRecords.Rows[i]["Delivery"]) * -1;
						}
					}
				}

				// The grid is hidden while its data source is swapped and shown again afterwards.
				grdRecords.Visible = false;
				grdRecords.DataSource = mdtblRecords;
				grdRecords.Visible = true;

				// Focus moves to the grid only when there is a row to work on.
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
		
		//Prüft Option im Adress.ini ob und in welcher Weise FIBU-NR automatisch erstellt werden soll. Neue FIBU-NR ins Ini aktuallisieren
		private void CheckAccountingID()
		{
			// Works on the record mclsAdress currently holds, so the caller must have read the
			// recipient's address first, as InsertDocHeader does. Errors are shown here and do not
			// reach the calling conversion.
			try
			{
				//Nur prüfen wenn das FIBU-NR Feld leer ist
				if (mclsAppSettings.IniValues.Adress_AutoAssignFIBUID &&
					string.IsNullOrEmpty(mclsAdress.IdAccounting.ToString()))
				{
					// NextFreeIdAccounting starts from the counter kept in the ini values; the id
					// it returns is saved on the current address record and then stored back as
					// the new counter.
					int intNextFreeID = mclsAdress.NextFreeIdAccounting(mclsAppSettings.IniValues.Adress_NextFIBUID);
					mclsAdress.Edit();
					mclsAdress.IdAccounting = intNextFreeID;
					mclsAdress.Update();

					mclsAppSettings.IniValues.Adress_NextFIBUID = intNextFreeID;
				}
			}
			catch (System.Exception ex)
			{
				mclsAppSettings.ExHandler.ShowException(ex);
			}
		}

		//Hauptfunktion welche entscheidet welche der Várianten (Lieferung od Nachkalulation u.s.w.) abläuft
		private void StartProcess()
		{
			// No data is touched before the confirmation from DlgStartProcess; any answer other
			// than Yes returns at once.
			try
			{
				//Vorsichtsnachfrage
				if (mclsAppSettings.ExHandler.DlgStartProcess() != DialogResult.Yes)
				{
					return;
				}

				bool boGenerateInvoice;
				// Offers (15) branch further on the target type, production orders (21) are
				// reported as manufactured, and every other source type goes through
				// ConvertDocument.
				switch ((int)mclsDocs.IdDocType)
				{
					case 15: //Angebot
						boGenerateInvoice = true; //Aus Angebot werden Lieferschein und Rechnung erstellt also auch true
						// For a type 45 target the invoice step below keeps type 45 instead of
						// switching to 30.
						if (this.miParamTargetIdDocType == 45 )
						{
							boGenerateInvoice = false;
						}
						if (miParamTargetIdDocType == 30 || miParamTargetIdDocType == 45) //Rechnung oder Rechnung mit BAR
						{
							// With the delivery-note option, ConvertDocument first makes a type 25
							// delivery note while boDontCloseForm keeps the form open;
							// boDeliveryNoteCounted then stops the invoice conversion from adding
							// the delivered quantities to the offer a second time.
							if (mclsAppSettings.IniValues.Docs_GenerateDeliveryNoteWhenConvertingOrder)
							{
								//a)Lieferung instanzieren
								boDontCloseForm = true;
								this.miParamTargetIdDocType = 25;
								this.ConvertDocument();
								boDeliveryNoteCounted = true;

								//b)Lieferung übernehmen & EInstellungen berücksichtigen
								DocsMerchandise clsDeliveryNote = new DocsMerchandise(mclsAppSettings.Connection,
								DataHandler.CInt(mclsDocs.IdCompany), 25, mclsAppSettings.IniValues.Docs_CalculateDistinctSums);
								// miReturnNewIdDoc now holds the delivery note's id. The note is
								// reopened outside any transaction, marked as printed, processed
								// and marked completely processed; Read is told to raise on
								// failure, so a missing note lands in the catch and no invoice is
								// created.
								if (clsDeliveryNote.Read(miReturnNewIdDoc.ToString(), enuExHandling.Exception))
								{
									clsDeliveryNote.UpdateStatus("PrintoutOk", true);
									clsDeliveryNote.Process(true, false,
										mclsAppSettings.IniValues.DocsGenerateVouchersSplit, mclsAppSettings.IniValues.Docs_BookingsAssembly);
									clsDeliveryNote.UpdateStatus("CompletelyProcessed", true);
									// The order's stock went out with its delivery note: the invoice takes the flag from the order and books none again
									// (only in memory: the order's next delivery note books its own goods).
									mclsDocs.StockUpdated = true;
								}
							}

							//c)Rechnung instanzieren
							boDontCloseForm = false;
							// boDontCloseForm was cleared just before this, so the invoice
							// conversion closes the form after it commits.
							if (boGenerateInvoice)
							{
								this.miParamTargetIdDocType = 30;
							}
							else
							{
								this.miParamTargetIdDocType = 45;
							}
							this.ConvertDocument();
						}
						else if (this.miParamTargetIdDocType == 25 && mclsAppSettings.IniValues.Docs_ResolveSpecificationsOnGenerationDeliveryNote)
						{
							//Angebot -> Lieferschein unter Berücksichtigung Artikeldispo und Stücklisten
							if (mclsAppSettings.IniValues.Docs_BuildArticleSums)
							{
								// With article sums enabled the delivery-note route must leave the
								// form open, because BuildArticleSums reopens and rewrites the
								// note just created and then closes the form itself.
								boDontCloseForm = true;
							}
							this.GenerateDeliveryNoteWithSpecification();
							if (mclsAppSettings.IniValues.Docs_BuildArticleSums)
							{
								this.BuildArticleSums();
							}
						}
						else if (this.miParamTargetIdDocType == 50)
						{
							this.GenerateSupplierOrders(); //Angebot -> Bestellung unter Berücksichtigung Lieferanten
						}
						else if (this.miParamTargetIdDocType == 21) {
							this.CreateProductionOrder(); //Angebot -> Produktionsauftrag
						}
						else
						{
							this.ConvertDocument(); //Angebot -> AB, Lieferschein, Mahnung, Bestellung(Standard)
						}
						break;
					case 21: //Produktionsauftrag -> Fertigungsmeldung
						this.Manufactured();
						break;
					default:
						this.ConvertDocument(); //'Default Schritt alles was übernommen wird außer die hier definierten
						break;
				}
			}
			catch (Exception ex)
			{
				mclsAppSettings.ExHandler.ShowException(ex);
			}
		}

		//Erstellt Summensätze für Artikel im Zieldokument, die alle Artikel des Quelldokumentes beinhalten ('alle Artikel addieren')
		//+ ACHTUNG: Muss aufgerufen werden bevor das Transaction bei EInlesen der Be-/Abwälzungspositionen wieder Null gestzt wird
		private void BuildArticleSums()
		{
			// trans stays null until the checks below pass, so the early close path writes nothing
			// and the catch only rolls back a transaction that was started.
			IDbTransaction trans = null;
			try
			{
				// With miReturnNewIdDoc at 0 nothing happens and the form stays open.
				if (miReturnNewIdDoc != 0)
				{
					DocsMerchandise clsNewDoc = new DocsMerchandise(mclsAppSettings.Connection, trans,
						mclsAppSettings.IdCompany, this.miParamTargetIdDocType, mclsAppSettings.IniValues.Docs_CalculateDistinctSums);
					clsNewDoc.Read(miReturnNewIdDoc.ToString(), enuExHandling.Exception);

					//Datenbasis
					char[] arrPoTypes = { 'A', 'M', 'G', 'L', 'R' };
					// Positions of types A, M, G, L and R of the new document are the basis of the
					// sums; DeleteAll below then removes every position before the sums are
					// written.
					DataTable dtbl = clsNewDoc.Details.Query("", arrPoTypes, enuExHandling.Exception);
					// An empty basis, or any position with an assembly version above 0, cancels
					// the summing: boDontCloseForm is cleared and the form closes with the
					// document as it was created.
					if (dtbl.Rows.Count == 0)
					{
						boDontCloseForm = false;
					}
					if (dtbl.Select("AssemblyVersion > 0").Length != 0)
					{
						boDontCloseForm = false;
					}
					if (!boDontCloseForm)
					{
						this.Close();
						return;
					}

					trans = mclsAppSettings.Connection.BeginTransaction();
					clsNewDoc.Transaction = trans;

					// GroupBy collapses rows with the same IdArticle, DescriptionLine1 and
					// Measure, summing Quantity, PiecePrice and SalesPriceMisc and counting rows.
					// Two rows of one article, 2 at 10 and 3 at 14, give TQuantity 5, TPiecePrice
					// 24 and TCount 2.
					string[] arrFields = { "TQuantity", "TPiecePrice", "TSalesPriceMisc", "TCount" };
					string[] arrExpression = { "sum(Quantity)", "sum(PiecePrice)", "sum(SalesPriceMisc)", "count(IdArticle)" };
					Type[] arrDataType = { typeof(decimal), typeof(decimal), typeof(decimal), typeof(int) };
					string[] arrNotGroupedFields = { "IdArticle", "DescriptionLine1", "Measure" };
					DataTable dtblGrouped = SDTableHelper.GroupBy(dtbl, arrFields, arrExpression, arrDataType, arrNotGroupedFields);

					//Neue Dokumentsätze erstellen
					int intLine = 1;
					int intPositions = 0;
					if (dtblGrouped.Rows.Count > 0)
					{
						// The old positions are deleted inside the transaction, so a failure while
						// adding the sums rolls the delete back as well.
						clsNewDoc.Details.DeleteAll();
						foreach(DataRow row in dtblGrouped.Rows)
						{
							clsNewDoc.Details.Add();
							clsNewDoc.Details.Line = intLine;
							// Lines are renumbered from 1, with PosNr '1.', '2.' and so on, and
							// every sum row becomes type 'A'.
							clsNewDoc.Details.PosNr = intLine + ".";
							clsNewDoc.Details.PosType = "A";
							clsNewDoc.Details.IdArticle = row["IdArticle"].ToString();
							clsNewDoc.Details.DescriptionLine1 = row["DescriptionLine1"].ToString();
							clsNewDoc.Details.Measure = row["Measure"].ToString();
							// The price is the average of the grouped piece prices, not weighted
							// by quantity: 24 / 2 = 12 in the example above, with quantity 5.
							clsNewDoc.Details.PiecePrice = DataHandler.CFloat(row["TPiecePrice"]) / DataHandler.CFloat(row["TCount"]);
							clsNewDoc.Details.SalesPriceMisc = clsNewDoc.Details.PiecePrice;
							clsNewDoc.Details.Quantity = DataHandler.CFloat(row["TQuantity"]);
							clsNewDoc.Details.CalcNetPlusSurcharge = 1; //'Netto-Preise
							// When the article master can be read, its second description line,
							// purchase price, VAT id and sales price unit are set on the sum row;
							// otherwise these fields are not set here.
							if (clsNewDoc.Details.Articles.Read(row["IdArticle"].ToString(), enuExHandling.Ignore))
							{
								//Stammdaten der Artikel abgleichen
								clsNewDoc.Details.DescriptionLine2 = clsNewDoc.Details.Articles.DescriptionLine2;
								clsNewDoc.Details.PurchasePriceMisc = clsNewDoc.Details.Articles.PurchasePrice;
								clsNewDoc.Details.IdVAT = clsNewDoc.Details.Articles.IdVAT;
								clsNewDoc.Details.PriceUnit = clsNewDoc.Details.Articles.SalesPriceUnit;
							}
							clsNewDoc.Details.Update();
							intLine++;
							intPositions++;
						}
					}

					// Every path that reaches this point has started trans, so the commit runs;
					// trans is nulled so the catch cannot roll back a committed transaction.
					if (trans != null)
					{
						trans.Commit();
						this.miReturnNewIdDoc = Convert.ToInt32(clsNewDoc.IdDoc);
						trans = null;
					}
					this.Close();
				}
			}
			catch (Exception ex)
			{
				miParamTargetIdDocType = miOrginalTargetDocType;
				if (trans != null)
				{
					trans.Rollback();
				}
				mclsAppSettings.ExHandler.ShowException(ex);
			}
		}

		//ACHTUNG: DocSpecification ist sowas wie eine Berichtsvariante z.B. 'Auftrag mit Spezifikation'
		//Es handelt sich um eine Spezialvariante für die Erstellung von Lieferschein mit Spezifikation aus einem Angebot
		private void GenerateDeliveryNoteWithSpecification()
		{
			// One delivery note collects all checked rows: InsertDocHeader creates the header and
			// the transaction on the first checked row and returns true only that once, so the
			// command for the source updates is also built once. Whether the catch-all address
			// '99999' exists is passed on for InsertDocHeader's sales-to-purchase case.
			IDbTransaction trans = null;
			try
			{
				DocsMerchandise clsTargetDoc = null;
				IDbCommand command = null;
				int intPositions = 0;

				//Status Dokumenten instanzieren
				bool cRecordExits = mclsAdress.Exists("99999", enuExHandling.Ignore);
				int intSelectedRowsCount = 0;
				foreach (DataRow row in mdtblRecords.Rows)
				{
					if (DataHandler.CBoolean(row["Status"]))
					{
						//Plausibilität prüfen
						DataHandler.CheckValue(row["Delivery"], enuSDTypeCodes.Float, 0, "", enuExHandling.Exception);

						//a) wird nur erstellt für den  Fall das die Liefermenge > 0 ist
						if (InsertDocHeader(ref trans, ref clsTargetDoc, cRecordExits))
						{
							command = mclsAppSettings.Connection.CreateCommand();
							command.Transaction = trans;
						}

						// Rows without a specification are copied as single positions; rows with a
						// SpecificationGuid are expanded into one position per specification line
						// in the else branch.
						if (string.IsNullOrEmpty(DataHandler.CString(row["SpecificationGuid"])))
						{
							//b)Normal einlesen
							clsTargetDoc.Details.Add();
							// The position is filled from the grid row through dataRow, then line,
							// amounts and source references are set for the new document.
							clsTargetDoc.Details.dataRow = row;
							if (!chkDescriptionDetails.Checked)
							{
								clsTargetDoc.Details.DescriptionDetails = "";
							}
							intPositions++;
							clsTargetDoc.Details.Line = intPositions;

							//Quantities Update
							float fltQty = DataHandler.CFloat(row["Delivery"]);
							clsTargetDoc.Details.Quantity = fltQty;
							// The new position starts with nothing delivered and points back to
							// the source document through its three Source fields.
							clsTargetDoc.Details.QuantityDelivered = 0;
							clsTargetDoc.Details.SourceIdDoc = mclsDocs.IdDoc;
							clsTargetDoc.Details.SourceIdDocType = mclsDocs.IdDocType;
							clsTargetDoc.Details.SourceIdCompany = mclsDocs.IdCompany;
							//x) Assemblies beachten
							string strAssemblyVersion = row["AssemblyVersion"].ToString();
							// A row whose assembly version is neither empty nor '0' gets its own
							// copy: the new version number comes from FreeId, the source header's
							// ParamString is stored under it, and each assembly row read from the
							// source is added with that version, all within the transaction.
							if (strAssemblyVersion != "0" && !string.IsNullOrEmpty(strAssemblyVersion))
							{
								DocsMerchandise_Details_AssembliesHeader clsSourceAssemblies =
									new DocsMerchandise_Details_AssembliesHeader(mclsAppSettings.Connection, trans);
								DocsMerchandise_Details_AssembliesHeader clsNewAssemblies =
									new DocsMerchandise_Details_AssembliesHeader(mclsAppSettings.Connection, trans);
								clsTargetDoc.Details.AssemblyVersion = clsSourceAssemblies.FreeId;
								if (clsSourceAssemblies.Read(strAssemblyVersion, enuExHandling.Resume))
								{
									clsNewAssemblies.Add();
									clsNewAssemblies.ParamString = clsSourceAssemblies.ParamString;
									clsNewAssemblies.AssemblyVersion = clsTargetDoc.Details.AssemblyVersion;
									clsNewAssemblies.Update();

									DataTable dt = clsSourceAssemblies.Assembly.Query("", enuExHandling.Resume);
									for (int i = 0; i < dt.Rows.Count; i++)
									{
										clsNewAssemblies.Assembly.Transaction = trans;
										clsNewAssemblies.Assembly.Add();
										clsNewAssemblies.Assembly.ParamString = ParamString.FromDataRow(dt.Rows[i]);
										clsNewAssemblies.Assembly.AssemblyVersion = clsTargetDoc.Details.AssemblyVersion;
										clsNewAssemblies.Assembly.Update();
									}
								}
							}
							clsTargetDoc.Details.Update();

							//Lieferungen auf Quelldokument zuweisen
							string strSql = "UPDATE " + mclsDocs.Details.Tablename + " SET QuantityDelivered=QuantityDelivered + " +
								DataHandler.CSqlVal(fltQty, enuSDTypeCodes.Float, mclsAppSettings.mDatabaseType) + " WHERE IdCompany=" + mclsDocs.IdCompany +
								" AND IdDocType=" + mclsDocs.IdDocType + " AND IdDoc=" + mclsDocs.IdDoc + " AND Line=" + row["Line"];
							// The source line's QuantityDelivered grows by the amount put on the
							// note, inside the same transaction, so the next conversion proposes
							// only what is still open: delivered 4 plus 6 gives 10.
							command.Transaction = trans;
							command.CommandText = strSql;
							command.ExecuteNonQuery();
						}
						else
						{
							//c)Gruppenangebote mit Spezifikationen aus Artikelliste und vorgegebene Menge
							DataTable dtblSpecification = new
								DocsMerchandise_Details_Specifications(mclsAppSettings.Connection, trans)
								.Query(DataHandler.CString(row["SpecificationGuid"]), "", enuExHandling.Exception);

							// Each specification line becomes its own article position; long text
							// and specification link are cleared, so the note lists plain
							// articles.
							for (int n = 0; n < dtblSpecification.Rows.Count; n++)
							{
								bool boReadSpecificationRow = true;
								// With Docs_ResolveOnlyMaterial, lines whose article is a loan
								// article are left out; lines whose article cannot be read are
								// kept.
								if (mclsAppSettings.IniValues.Docs_ResolveOnlyMaterial)
								{
									string strIdArticle = DataHandler.CString(dtblSpecification.Rows[n]["IdArticle"]);
									if (clsTargetDoc.Details.Articles.Read(strIdArticle, enuExHandling.Ignore) && ZallaFen.DataHandler.CBoolean(clsTargetDoc.Details.Articles.IsLoanArticle))
									{
										boReadSpecificationRow = false;
									}
								}
								if (boReadSpecificationRow)
								{
									clsTargetDoc.Details.Add();
									clsTargetDoc.Details.dataRow = row;
									intPositions++;
									clsTargetDoc.Details.Line = intPositions;
									clsTargetDoc.Details.SpecificationGuid = "";
									clsTargetDoc.Details.DescriptionDetails = "";
									clsTargetDoc.Details.PosType = "A";
									clsTargetDoc.Details.DescriptionLine1 = DataHandler.CString(dtblSpecification.Rows[n]["DescriptionLine1"]);
									clsTargetDoc.Details.DescriptionLine2 = DataHandler.CString(dtblSpecification.Rows[n]["DescriptionLine2"]);
									clsTargetDoc.Details.PiecePrice = DataHandler.CFloat(dtblSpecification.Rows[n]["PiecePrice"]);
									clsTargetDoc.Details.SalesPriceMisc = DataHandler.CFloat(dtblSpecification.Rows[n]["PiecePrice"]);
									clsTargetDoc.Details.PriceUnit = DataHandler.CInt(dtblSpecification.Rows[n]["PriceUnit"]);
									clsTargetDoc.Details.Minutes = DataHandler.CFloat(dtblSpecification.Rows[n]["Minutes"]);
									clsTargetDoc.Details.CalcNetPlusSurcharge = 1;
									clsTargetDoc.Details.Measure = DataHandler.CString(dtblSpecification.Rows[n]["Measure"]);
									clsTargetDoc.Details.IdArticle = DataHandler.CString(dtblSpecification.Rows[n]["IdArticle"]);

									//Quantities Update
									float fltQty = DataHandler.CFloat(row["Delivery"]) * DataHandler.CFloat(dtblSpecification.Rows[n]["Quantity"]);
									// The amount is the row's Delivery times the specification
									// quantity per unit: 3 units of a group holding 2 pieces of an
									// article give 6.
									clsTargetDoc.Details.Quantity = fltQty;
									clsTargetDoc.Details.QuantityDelivered = 0;
									clsTargetDoc.Details.SourceIdDoc = mclsDocs.IdDoc;
									clsTargetDoc.Details.SourceIdDocType = mclsDocs.IdDocType;
									clsTargetDoc.Details.SourceIdCompany = mclsDocs.IdCompany;
									clsTargetDoc.Details.Update();
								}
							}

							//Lieferungen auf Quelldokument zuweisen
							string strSql = "UPDATE " + mclsDocs.Details.Tablename + " SET QuantityDelivered=QuantityDelivered + " +
								DataHandler.CSqlVal(DataHandler.CFloat(row["Delivery"]), enuSDTypeCodes.Float, mclsAppSettings.mDatabaseType) +
								" WHERE IdCompany=" + mclsDocs.IdCompany + " AND IdDocType=" + mclsDocs.IdDocType + " AND IdDoc=" +
								mclsDocs.IdDoc + " AND Line=" + row["Line"];
							// The source line is credited with the group amount (Delivery), not
							// with the expanded article amounts.
							command.Transaction = trans;
							command.CommandText = strSql;
							command.ExecuteNonQuery();
						}

						intSelectedRowsCount++;
					}
				}

				// trans is null when no row was checked; then nothing is committed and
				// miReturnNewIdDoc keeps its earlier value.
				if (trans != null)
				{
					trans.Commit();
					this.miReturnNewIdDoc = Convert.ToInt32(clsTargetDoc.IdDoc);
					lstGeneratedDocs.Add(miReturnNewIdDoc);
					trans = null;
				}

                //Drucken & Speichern von PDF anstossen
				PrintAndSaveDocs(miReturnNewIdDoc, clsTargetDoc);

				// When StartProcess set boDontCloseForm the form stays open so BuildArticleSums
				// can follow.
				if (!boDontCloseForm)
				{
					this.Close();
				}
			}
			catch (System.Exception ex)
			{
				// The target type is restored, and everything written for this note, including the
				// source's delivered quantities, is rolled back.
				miParamTargetIdDocType = miOrginalTargetDocType;
				if (trans != null)
				{
					trans.Rollback();
				}
				mclsAppSettings.ExHandler.ShowException(ex);
			}
		}
		
		private void CreateProductionOrder()
		{
			// Each checked row becomes its own production order, but all orders share one
			// transaction, so an error on a later row also discards the orders already built.
			IDbTransaction trans = null;
			try
			{
				DocsMerchandise clsTargetDoc = null;

				//Vorgangsdaten als Datatable
				int intselectedRowsCount = 0;
				int intPositions = 0;
				bool boRecordExits = mclsAdress.Exists("99999", enuExHandling.Ignore);
				foreach (DataRow row in mdtblRecords.Rows)
				{
					if (DataHandler.CBoolean(row["Status"]))
					{
						//a)Plausibilität prüfen
						DataHandler.CheckValue(row["Delivery"], enuSDTypeCodes.Float, 0, "", enuExHandling.Exception);

						// Clearing the target before InsertDocHeader forces a new header for this
						// row; the transaction passed by ref is started on the first row and
						// reused for the others.
						clsTargetDoc = null;
						if (InsertDocHeader(ref trans, ref clsTargetDoc, boRecordExits))
						{
							IDbCommand command = mclsAppSettings.Connection.CreateCommand();
							command.Transaction = trans;
						}

						if (clsTargetDoc != null)
						{
							//b) 'Produktionsaufträge: Artikel und Menge einspielen
							clsTargetDoc.Edit();
							// The header records the article to produce and how many: the row's
							// article and its Delivery amount.
							clsTargetDoc.FieldValSet("IdArticleProduction", row["IdArticle"].ToString());
							clsTargetDoc.FieldValSet("QuantityProduction", row["Delivery"]);

							//c) 'Referenzdatum übernehmen
							clsTargetDoc.StartText = row["DescriptionDetails"];
							// A deviant delivery date from the grid replaces the copied delivery
							// date and clears delivery year and week; without one the copied
							// values stay.
							if (DataHandler.CString(row["DeviantDeliveryDate"]) != "")
							{
								clsTargetDoc.DeliveryDate = row["DeviantDeliveryDate"];
								clsTargetDoc.DeliveryYear = 0;
								clsTargetDoc.DeliveryWeek = 0;
							}

							//d)Benutzerfelder Artikelstamm in Dokument füllen
							for (int intField = 1; intField < 6; intField++)
							{
								// FreeTextField1 to FreeTextField5: a header field is filled from
								// the same-named column of the position row only when the copied
								// header value is empty.
								string strBenutzerFeld = "FreeTextField" + intField;
								if (string.IsNullOrEmpty(DataHandler.CString(clsTargetDoc.FieldValGet(strBenutzerFeld))))
								{
									clsTargetDoc.FieldValSet(strBenutzerFeld, DataHandler.CString(row[strBenutzerFeld]));
								}
							}
							clsTargetDoc.Update();
							// The id is collected right after the header update, so
							// lstGeneratedDocs lists every order of the run even though they are
							// committed together at the end.
							miReturnNewIdDoc = Convert.ToInt32(clsTargetDoc.IdDoc);
							lstGeneratedDocs.Add(miReturnNewIdDoc);

							//Artikel (Aufbauende Baugruppe) einlesen
							//1.Datenquelle mit Positionen lesen
							clsTargetDoc.Articles.Read(row["IdArticle"].ToString(), enuExHandling.Exception);
							// The order's positions are the bill of materials of the article to
							// produce; each entry is looked up in a separate Articles instance
							// bound to the transaction.
							DataTable dtbl = clsTargetDoc.Articles.Assembly.Query("", enuExHandling.Resume);
							//2.Lokale Instanz mit Artikelstamm
							Articles clsAssArticle = new Articles(mclsAppSettings.Connection, trans);

							//Stücklistenartikel Einlesen
							intPositions = 1;
							foreach (DataRow rowAssArticle in dtbl.Rows)
							{
								clsAssArticle.Read(rowAssArticle["ArticleId"].ToString(), enuExHandling.Exception);
								clsTargetDoc.Details.Add();
								// Position numbering starts at 1 for every order, with PosNr '1.',
								// '2.' and so on.
								clsTargetDoc.Details.PosNr = intPositions + ".";
								clsTargetDoc.Details.Line = intPositions;
								clsTargetDoc.Details.PosType = "A";
								clsTargetDoc.Details.CalcNetPlusSurcharge = clsTargetDoc.CalcNetPlusSurcharge;
								clsTargetDoc.Details.IdArticle = clsAssArticle.ID;
								clsTargetDoc.Details.DescriptionLine1 = clsAssArticle.DescriptionLine1;
								clsTargetDoc.Details.DescriptionLine2 = clsAssArticle.DescriptionLine2;
								clsTargetDoc.Details.DescriptionDetails = clsAssArticle.DescriptionDetails;
								// Quantity and pieces come from the bill-of-materials row
								// unchanged; they are not multiplied by the production amount.
								clsTargetDoc.Details.Quantity = DataHandler.CDouble(rowAssArticle["Quantity"]);
								clsTargetDoc.Details.Pieces = DataHandler.CDouble(rowAssArticle["Pieces"]);
								// Prices and measure come from the purchase side of the
								// component's master data, except PiecePrice, which is its fixed
								// sales price.
								clsTargetDoc.Details.PurchasePriceMisc = clsAssArticle.PurchasePrice;
								clsTargetDoc.Details.PriceUnit = clsAssArticle.PurchasePriceUnit;
								clsTargetDoc.Details.PiecePrice = clsAssArticle.SalesPriceFixed;
								clsTargetDoc.Details.PurchaseRebatMisc = clsAssArticle.PurchaseRebat;
								clsTargetDoc.Details.MaterialWeightKg = clsAssArticle.MaterialWeightKg;
								clsTargetDoc.Details.Measure = clsAssArticle.PurchaseMeasure;
								clsTargetDoc.Details.FieldValSet("IdKindOfBusiness", clsAssArticle.FieldValGet("IdKindOfBusiness")); //'Geschäftsfall
								clsTargetDoc.Details.FieldValSet("IdKindOfTransport", clsAssArticle.FieldValGet("IdKindOfTransport")); // 'Verkehrszweig
								clsTargetDoc.Details.FieldValSet("IdStatisticExport", clsAssArticle.FieldValGet("IdStatisticExport"));
								clsTargetDoc.Details.FieldValSet("IdStatisticImport", clsAssArticle.FieldValGet("IdStatisticImport"));
								clsTargetDoc.Details.FieldValSet("IdStockRoom", clsAssArticle.IdStockRoom);

								//Steuerschlüssel Artikel/Doc eintragen
								string strVATSettingsDoc = clsTargetDoc.VATSettings.ToString();
								// The VAT id is resolved through GetIdVATfromIDs from the
								// component's VAT id and the order's VAT settings; an empty result
								// leaves IdVAT unchanged.
								clsTargetDoc.Details.Articles.Transaction = trans;
                                if (clsTargetDoc.Details.Articles.Read(clsTargetDoc.Details.IdArticle.ToString(), enuExHandling.Ignore))
								{
                                    string strIdVAT = DataHandler.CString(mclsAppSettings.GetIdVATfromIDs(DataHandler.CInt(clsTargetDoc.Details.Articles.IdVAT), strVATSettingsDoc, trans));
									if (!string.IsNullOrEmpty(strIdVAT))
									{
										clsTargetDoc.Details.IdVAT = strIdVAT;
									}
								}
								clsTargetDoc.Details.Update();

								intPositions++;
							}
						}

						intselectedRowsCount++;
						intPositions = 1;
						clsTargetDoc = null;
					}
					intPositions++;
				}

				//Erfassung ohne gewählte Artikel?
				if (intselectedRowsCount == 0)
				{
					// With no checked row the user may still create one empty order header;
					// answering No leaves trans null and nothing is written.
					string strMsg = "Es wurden keine Positionen selektiert ! Wollen Sie das Dokument dennoch übernehmen ?";
					if (mclsAppSettings.DisplayDialog(strMsg) == DialogResult.Yes)
					{
						InsertDocHeader(ref trans, ref clsTargetDoc, boRecordExits);
					}
				}

                //Commit Transcation wenn ersstellt + öffne PDF wenn übergeben
				mclsDocs.Transaction = trans;
				// miReturnNewIdDoc becomes the last order created; clsTargetDoc is non-null here
				// only when the empty-header path above ran.
				if (trans != null)
				{
					trans.Commit();

                    //Die Rückgabe der 'ReturnId wird nur für die Nutzung desAuftrages als PDF benötigt
                    if (clsTargetDoc != null)
                    {
                        miReturnNewIdDoc = Convert.ToInt32(clsTargetDoc.IdDoc);
                    }
                    else if (lstGeneratedDocs.Count > 0)
                    {
                        miReturnNewIdDoc = lstGeneratedDocs[lstGeneratedDocs.Count - 1];
                    }

					trans = null;
				}

                // All orders of the run are printed or exported together.
                PrintAndSaveDocs(lstGeneratedDocs, clsTargetDoc);
                if (!boDontCloseForm)
                {
                    Close();
                }
            }
			catch (Exception ex)
			{
				if (trans != null)
				{
					trans.Rollback();
					trans = null;
				}
				mclsAppSettings.ExHandler.ShowException(ex);
			}
		}

		/// <summary>
		/// Opens the availability dialog for the distinct articles of the checked rows of types A,
		/// M, G and R, passed as an SQL IN list together with the recipient's address id.
		/// </summary>
		private void ShowArticleDispo()
		{
			try
			{
				//1 Alle Artikel der Selektion in einen Datentable stellen mit Eliminierung der Doubletten
				DataTable dtbl = SDTableHelper.Select(mdtblRecords, "Status=1 AND PosType IN ('A','M','G','R')");
				dtbl = SDTableHelper.SelectDistinct(dtbl, "IdArticle");
				string strIN = "";
				if (dtbl.Rows.Count == 0)
				{
					mclsAppSettings.DisplayMessage("In diesem Dokument sind keine Artikel vorhanden !");
				}
				else
				{
					// Single quotes inside article ids are doubled, so the ids A1 and B'2 give "
					// IN ('A1', 'B''2')".
					strIN = " IN (";
					for (int i = 0; i < dtbl.Rows.Count; i++)
					{
						strIN += "'" + dtbl.Rows[i][0].ToString().Replace("'", "''") + "'";
						if (i < dtbl.Rows.Count - 1)
							strIN += ", ";
					}
					strIN += ")";

					//Dialog instanzieren
					frmArticleDispo articlesDispo = new frmArticleDispo(mclsAppSettings);
					articlesDispo.msArticlesInSQL = strIN;
					articlesDispo.msIdAdress = mclsDocs.Recipient.IdAdress.ToString();
					articlesDispo.ShowDialog();
					articlesDispo.Dispose();
				}
			}
			catch (Exception ex)
			{
				mclsAppSettings.ExHandler.ShowException(ex);
			}
		}

		//Artikeldispo für den in Gridcontrols selektierten Artikel
		private void ShowArticleDispoCurrentLine()
		{
			try
			{
				// Uses the first selected grid row; a row without an article id opens nothing.
				if (GridView1.SelectedRowsCount > 0)
				{
					string strIdArticle = DataHandler.CString(GridView1.GetRowCellValue(GridView1.GetSelectedRows()[0], "IdArticle"));
					if (!string.IsNullOrEmpty(strIdArticle))
					{
						frmArticleDispo_Details dialogSwitch = new frmArticleDispo_Details(mclsAppSettings, strIdArticle);
						dialogSwitch.ShowDialog();
						dialogSwitch.Dispose();
					}
				}
			}
			catch (Exception ex)
			{
				mclsAppSettings.ExHandler.ShowException(ex);
			}
		}

        //Kontextmenü um die Artikeldispo und die Layoutaktionen erweitern
		private void ExtendContextMenue()
		{
			// Adds two availability entries and a separator at the top of contextMenuGrid, both
			// handled by mnuShowDispoItem_Click, which tells them apart by Name. It then detaches
			// SaveLayout, RestoreLayout and DeleteLayout from the shared settings handler and
			// attaches this form's handlers, choosing the supplier-order set for target type 50.
			try
			{
				ContextMenuStrip c = contextMenuGrid;
				//'1.Artikeldispo-------------------------------------------------------------------------------------------------
				ToolStripMenuItem mnuArticleDispoItem;
				ToolStripSeparator mnuArticleDispoSep;
				Image imgArticleDispo = SDImages.ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, 119);
                mnuArticleDispoItem = new ToolStripMenuItem { Name = "mnuShowDispoCurrentRow", Text = "Artikel Dispo (aktuelle Zeile)", Image = imgArticleDispo };
				mnuArticleDispoItem.Click += mnuShowDispoItem_Click;
				c.Items.Insert(0, mnuArticleDispoItem); //grp0
                mnuArticleDispoItem = new ToolStripMenuItem { Name = "mnuShowDispoCurrentSelection", Text = "Artikel Dispo (Selektion)", Image = imgArticleDispo };
				mnuArticleDispoItem.Click += mnuShowDispoItem_Click;
				c.Items.Insert(1, mnuArticleDispoItem); //grp0

				mnuArticleDispoSep = new ToolStripSeparator() { Name = "Seperator1" };
				c.Items.Insert(2, mnuArticleDispoSep); //grp0

				//'99.Layout Aktionen----------------------------------------------------------------------------------------------
				if (this.miParamTargetIdDocType == 50) {
					// These items must already exist in the menu from ContextMenue; a missing one
					// raises in the cast or the event access and ends up in the silent catch.
					mnuArticleDispoItem = (ToolStripMenuItem)c.Items["SaveLayout"];
					mnuArticleDispoItem.Click -= mclsAppSettings.ToolStripMenuItem_Click;
					mnuArticleDispoItem.Click += new System.EventHandler(SaveLayoutConvertSupplierOrder);

					mnuArticleDispoItem = (ToolStripMenuItem)c.Items["RestoreLayout"];
					mnuArticleDispoItem.Click -= mclsAppSettings.ToolStripMenuItem_Click;
					mnuArticleDispoItem.Click += new System.EventHandler(RestoreLayoutConvertSupplierOrder);
					
					mnuArticleDispoItem = (ToolStripMenuItem)c.Items["DeleteLayout"];
					mnuArticleDispoItem.Click -= mclsAppSettings.ToolStripMenuItem_Click;
					mnuArticleDispoItem.Click += new System.EventHandler(DeleteLayoutSupplierOrder);
				} else {
					mnuArticleDispoItem = (ToolStripMenuItem)c.Items["SaveLayout"];
					mnuArticleDispoItem.Click -= mclsAppSettings.ToolStripMenuItem_Click;
					mnuArticleDispoItem.Click += new System.EventHandler(SaveLayoutDefault);

					mnuArticleDispoItem = (ToolStripMenuItem)c.Items["RestoreLayout"];
					mnuArticleDispoItem.Click -= mclsAppSettings.ToolStripMenuItem_Click;
					mnuArticleDispoItem.Click += new System.EventHandler(RestoreLayoutDefault);

					mnuArticleDispoItem = (ToolStripMenuItem)c.Items["DeleteLayout"];
					mnuArticleDispoItem.Click -= mclsAppSettings.ToolStripMenuItem_Click;
					mnuArticleDispoItem.Click += new System.EventHandler(DeleteLayoutDefault);
				}
			}
			catch (Exception)
			{
                //Sollte ein Event nicht hinterlegt werden können, darf es nicht zum Programmabsturz kommen
            }
		}

		
		//#####################################Gridlayout Funktionen für Konvertierung Bestellung#################################
		//Neu Definiert um spätere Erweiterbarkeit redundante Controls (minimal abweichende Spalten) zu berücksichtigen
		private string GetLayoutPath(bool bSupplierOrder)
		{
			// Path of the layout file in the application's Layout folder, built from grid name,
			// form name and user id: for target type 50 it is
			// '...\Layout\grdRecords_frmDocs_Convert_SupplierOrder_<UserId>.xml', otherwise
			// '...\Layout\grdRecords_frmDocs_Convert_<UserId>.xml'. The supplier-order grid has an
			// extra supplier column, so its layout is stored apart.
			string strPath = "";
			if (this.miParamTargetIdDocType == 50 ) {
				strPath = AppSettings.AppPath + @"\Layout\" + grdRecords.Name + "_" + this.Name.ToString() + "_SupplierOrder_" +
					mclsAppSettings.UserId + ".xml";
			}
            else
            {
				strPath = AppSettings.AppPath + @"\Layout\" + grdRecords.Name + "_" + grdRecords.FindForm().Name.ToString() + "_" +
					mclsAppSettings.UserId + ".xml";
            }
			return strPath;
		}

		//Gridlayout speziefisch: Bestellung
		private void SaveLayoutConvertSupplierOrder(object sender, System.EventArgs e)
		{
			try
			{
				// Saving, restoring or deleting a layout shows any error and leaves the form
				// running.
				AppRoutines.SaveGridLayout(grdRecords, GetLayoutPath(true));
			}
			catch (Exception ex)
			{
				mclsAppSettings.ExHandler.ShowException(ex);
			}
		}

		//Gridlayout standard
		private void SaveLayoutDefault(object sender, System.EventArgs e)
		{
			try
			{
				AppRoutines.SaveGridLayout(grdRecords, GetLayoutPath(false));
			}
			catch (Exception ex)
			{
				mclsAppSettings.ExHandler.ShowException(ex);
			}
		}

		//Gridlayout speziefisch: Bestellung
		private void RestoreLayoutConvertSupplierOrder(object sender, System.EventArgs e)
		{
			try
			{
				// The restored layout does not reattach the column editors; ReloadGridLayout does
				// that extra work when it is used instead.
				AppRoutines.RestoreGridLayout(grdRecords, GetLayoutPath(true), false);
			}
			catch (Exception ex)
			{
				mclsAppSettings.ExHandler.ShowException(ex);
			}
		}

		//Gridlayout standard
		private void RestoreLayoutDefault(object sender, System.EventArgs e)
		{
			try
			{
				AppRoutines.RestoreGridLayout(grdRecords, GetLayoutPath(false), false);
			}
			catch (Exception ex)
			{
				mclsAppSettings.ExHandler.ShowException(ex);
			}
		}

		private void DeleteLayoutSupplierOrder(object sender, System.EventArgs e)
		{
			try
			{
				string strPath = GetLayoutPath(true);
				// Deleting a layout that does not exist does nothing.
				if (File.Exists(strPath))
				{
					File.Delete(strPath);
				}
			}
			catch (Exception ex)
			{
				mclsAppSettings.ExHandler.ShowException(ex);
			}
		}

		//Gridlayout standard
		private void DeleteLayoutDefault(object sender, System.EventArgs e)
		{
			try
			{
				string strPath = GetLayoutPath(false);
				if (File.Exists(strPath))
				{
					File.Delete(strPath);
				}
			}
			catch (Exception ex)
			{
				mclsAppSettings.ExHandler.ShowException(ex);
			}
		}

		private void GenerateSupplierOrders()
		{
			IDbTransaction trans = null;
			try
			{
				// Distinct suppliers of the checked rows of types A, M, G and R; one supplier
				// order is made per entry, all inside one transaction that is started for the
				// first supplier.
				DataTable dt = SDTableHelper.Select(mdtblRecords, "Status=1 AND PosType IN ('A','M','G','R')");
				dt = SDTableHelper.SelectDistinct(dt, "IdSupplier1");

				DocsMerchandise clsTargetDoc = null;
				int intPositions = 0;
				int intSelectedRows = 0;
				int intSelectedRowsCount = 0;
				bool boHeaderInserted = false;

				for (int g = 0; g < dt.Rows.Count; g++)
				{
					clsTargetDoc = null;
					boHeaderInserted = false;
					intPositions = 0;
					if (trans == null)
					{
						trans = mclsAppSettings.Connection.BeginTransaction();
					}

					mclsAdress.Transaction = trans;
					// A supplier found as an address supplies the header's address, terms and VAT
					// settings; otherwise the header falls back to the catch-all address '99999',
					// which InsertDocHeader creates first if it is missing in its
					// sales-to-purchase case.
					if (mclsAdress.Read(DataHandler.CString(dt.Rows[g]["IdSupplier1"]), enuExHandling.Ignore))
					{
						//Bereitet Insert in Adresstabelle vor - Lieferant
						boHeaderInserted = InsertDocHeader(ref trans, ref clsTargetDoc, true, mclsAdress);
					}
					else
					{
						//Bereitet Insert in Adresstabelle vor - '99Diverse
						boHeaderInserted = InsertDocHeader(ref trans, ref clsTargetDoc, mclsAdress.Exists("99999", enuExHandling.Ignore));
					}
					if (boHeaderInserted)
					{
						mclsAppSettings.Connection.CreateCommand().Transaction = trans; //'DB-Transaction instanzieren

						// Each order's id is recorded as soon as its header exists, so the print
						// and export step gets one entry per supplier.
						miReturnNewIdDoc = Convert.ToInt32(clsTargetDoc.IdDoc); //'1.Open
						lstGeneratedDocs.Add(miReturnNewIdDoc); //2.Drucken & Speichern als PDF
					}

					//Normalen Artikel einlesen
					DataTable dtRecords = null;
					// With a single supplier every row of that supplier is taken whatever its
					// type, so titles and text rows come along; with several suppliers only rows
					// of types A, M, G and R are split among them.
					if (dt.Rows.Count == 1) //Alle ohne Ansehen PosType einlesen bei einem Lieferanten
					{
						dtRecords = SDTableHelper.Select(mdtblRecords,
							"IdSupplier1='" + DataHandler.CString(dt.Rows[g]["IdSupplier1"]) + "'");
					}
					else
					{
						dtRecords = SDTableHelper.Select(mdtblRecords,
							"IdSupplier1='" + DataHandler.CString(dt.Rows[g]["IdSupplier1"]) + "' AND PosType IN ('A','M','G','R')");
					}
					foreach (DataRow row in dtRecords.Rows)
					{
						// Only checked rows are written to the order.
						if (DataHandler.CBoolean(row["Status"]))
						{
							//Plausibilität prüfen
							DataHandler.CheckValue(row["Delivery"], enuSDTypeCodes.Float, 0, "", enuExHandling.Exception);

							//Normal einlesen
							if (string.IsNullOrEmpty(DataHandler.CString(row["SpecificationGuid"])))
							{
								clsTargetDoc.Details.Add();
								clsTargetDoc.Details.dataRow = row;
								if (!chkDescriptionDetails.Checked)
								{
									clsTargetDoc.Details.DescriptionDetails = "";
								}
								intPositions++;
								clsTargetDoc.Details.Line = intPositions;

								//Quantities Update
								float fltQty = DataHandler.CFloat(row["Delivery"]);
								clsTargetDoc.Details.Quantity = fltQty;
								clsTargetDoc.Details.QuantityDelivered = 0;
								clsTargetDoc.Details.SourceIdDoc = mclsDocs.IdDoc;
								clsTargetDoc.Details.SourceIdDocType = mclsDocs.IdDocType;
								clsTargetDoc.Details.SourceIdCompany = mclsDocs.IdCompany;

								//In die Bestellung wird als Rabatt '0' eingefügt
								clsTargetDoc.Details.PlusMinusPercent = 0;
								clsTargetDoc.Details.PlusMinusPercent2 = 0;

								//ack-Option: 'Vorrangig Bestelldatum = EK für Bestellvorschlag
								if (clsTargetDoc.Details.Articles.Read(row["IdArticle"].ToString(), enuExHandling.Ignore))
								{
									// The piece price is the article's current purchase price, or
									// the row's stamped purchase price when the article cannot be
									// read; a zero result falls back to the stamped price when
									// that is not zero.
									clsTargetDoc.Details.PiecePrice = clsTargetDoc.Details.Articles.PurchasePrice;
								}
								else
								{
									clsTargetDoc.Details.PiecePrice = clsTargetDoc.Details.PurchasePriceMisc;
								}
								clsTargetDoc.Details.SalesPriceMisc = clsTargetDoc.Details.PiecePrice;

								//Falls kein aktueller EK vorhanden ist
								if (DataHandler.CDouble(clsTargetDoc.Details.PiecePrice) == 0 && DataHandler.CDouble(clsTargetDoc.Details.PurchasePriceMisc) != 0)
								{
									//übernimmt den Stempelpreis
									clsTargetDoc.Details.PiecePrice = clsTargetDoc.Details.PurchasePriceMisc;
									clsTargetDoc.Details.SalesPriceMisc = clsTargetDoc.Details.PiecePrice;
								}

								//Optional auf Bezugspreis setzen je nach Staffelung des Lieferanten
								if (mclsAppSettings.IsBulkPricesInstalled && !mclsDocs.IsPurchaseDoc()
									&& this.miParamTargetIdDocType == 50)
								{
									// With bulk prices installed, a sales source and target type
									// 50, the supplier's graduated price for this quantity,
									// address and document date replaces piece, sales and purchase
									// price when it is above 0.
									double dblGetBulkPrice = clsTargetDoc.Details.Articles.BulkPrices.GetBulkPrice(true, DataHandler.CDouble(clsTargetDoc.Details.Quantity), clsTargetDoc.IdAdress.ToString(), DataHandler.CDate(clsTargetDoc.DocDate));
									if (dblGetBulkPrice > 0)
									{
										clsTargetDoc.Details.PiecePrice = dblGetBulkPrice;
										clsTargetDoc.Details.SalesPriceMisc = clsTargetDoc.Details.PiecePrice;
										clsTargetDoc.Details.PurchasePriceMisc = clsTargetDoc.Details.PiecePrice;
									}
								}

								//Assemblies beachten
								string strAssemblyVersion = row["AssemblyVersion"].ToString();
								// The assembly copy works as in
								// GenerateDeliveryNoteWithSpecification: a new version from
								// FreeId, then the header ParamString and each assembly row stored
								// under it.
								if (strAssemblyVersion != "0" && !string.IsNullOrEmpty(strAssemblyVersion))
								{
									DocsMerchandise_Details_AssembliesHeader clsSourceAssemblies =
										new DocsMerchandise_Details_AssembliesHeader(mclsAppSettings.Connection, trans);
									DocsMerchandise_Details_AssembliesHeader clsNewAssemblies =
										new DocsMerchandise_Details_AssembliesHeader(mclsAppSettings.Connection, trans);
									clsTargetDoc.Details.AssemblyVersion = clsSourceAssemblies.FreeId;
									if (clsSourceAssemblies.Read(strAssemblyVersion, enuExHandling.Resume))
									{
										clsNewAssemblies.Add();
										clsNewAssemblies.ParamString = clsSourceAssemblies.ParamString;
										clsNewAssemblies.AssemblyVersion = clsTargetDoc.Details.AssemblyVersion;
										clsNewAssemblies.Update();

										DataTable dt2 = clsSourceAssemblies.Assembly.Query("", enuExHandling.Resume);
										for (int i = 0; i < dt2.Rows.Count; i++)
										{
											clsNewAssemblies.Assembly.Transaction = trans;
											clsNewAssemblies.Assembly.Add();
											clsNewAssemblies.Assembly.ParamString = ParamString.FromDataRow(dt2.Rows[i]);
											clsNewAssemblies.Assembly.AssemblyVersion = clsTargetDoc.Details.AssemblyVersion;
											clsNewAssemblies.Assembly.Update();
										}
									}
								}
								clsTargetDoc.Details.Update();
							}
							//Artikelgruppe (Spezifikation) auflösen
							else
							{
								// Specification groups are expanded as for the delivery note:
								// amount = Delivery times the specification quantity, loan
								// articles left out under Docs_ResolveOnlyMaterial.
								DataTable dtblSpecification = new
									DocsMerchandise_Details_Specifications(mclsAppSettings.Connection, trans)
									.Query(DataHandler.CString(row["SpecificationGuid"]), "", enuExHandling.Exception);

								for (int n = 0; n < dtblSpecification.Rows.Count; n++)
								{
									bool boReadSpecificationRow = true;
									if (mclsAppSettings.IniValues.Docs_ResolveOnlyMaterial)
									{
										string strIdArticle = DataHandler.CString(dtblSpecification.Rows[n]["IdArticle"]);
										if (clsTargetDoc.Details.Articles.Read(strIdArticle, enuExHandling.Ignore) && ZallaFen.DataHandler.CBoolean(clsTargetDoc.Details.Articles.IsLoanArticle))
										{
											boReadSpecificationRow = false;
										}
									}
									if (boReadSpecificationRow)
									{
										clsTargetDoc.Details.Add();
										clsTargetDoc.Details.dataRow = row;
										intPositions++;
										clsTargetDoc.Details.Line = intPositions;
										clsTargetDoc.Details.SpecificationGuid = "";
										clsTargetDoc.Details.DescriptionDetails = "";
										clsTargetDoc.Details.PosType = "A";
										clsTargetDoc.Details.DescriptionLine1 = DataHandler.CString(dtblSpecification.Rows[n]["DescriptionLine1"]);
										clsTargetDoc.Details.DescriptionLine2 = DataHandler.CString(dtblSpecification.Rows[n]["DescriptionLine2"]);
										clsTargetDoc.Details.PiecePrice = DataHandler.CFloat(dtblSpecification.Rows[n]["PiecePrice"]);
										clsTargetDoc.Details.SalesPriceMisc = DataHandler.CFloat(dtblSpecification.Rows[n]["PiecePrice"]);
										clsTargetDoc.Details.PriceUnit = DataHandler.CInt(dtblSpecification.Rows[n]["PriceUnit"]);
										clsTargetDoc.Details.Minutes = DataHandler.CFloat(dtblSpecification.Rows[n]["Minutes"]);
										clsTargetDoc.Details.CalcNetPlusSurcharge = 1;
										clsTargetDoc.Details.Measure = DataHandler.CString(dtblSpecification.Rows[n]["Measure"]);
										clsTargetDoc.Details.IdArticle = DataHandler.CString(dtblSpecification.Rows[n]["IdArticle"]);

										//Quantities Update
										float fltQty = DataHandler.CFloat(row["Delivery"]) * DataHandler.CFloat(dtblSpecification.Rows[n]["Quantity"]);
										clsTargetDoc.Details.Quantity = fltQty;
										clsTargetDoc.Details.QuantityDelivered = 0;
										clsTargetDoc.Details.SourceIdDoc = mclsDocs.IdDoc;
										clsTargetDoc.Details.SourceIdDocType = mclsDocs.IdDocType;
										clsTargetDoc.Details.SourceIdCompany = mclsDocs.IdCompany;
										clsTargetDoc.Details.Update();
									}
								}
							}
						}

						intSelectedRows++;
						intSelectedRowsCount++;
					}
				}

				//Erfassung ohne gewählte Artikel?
				if (intSelectedRowsCount == 0)
				{
					// Reached when the supplier loop found no rows at all; Yes creates a single
					// header on the catch-all address.
					string strMsg = "Es wurden keine Positionen selektiert ! Wollen Sie das Dokument dennoch übernehmen ?";
					if (mclsAppSettings.DisplayDialog(strMsg) == DialogResult.Yes)
					{
						InsertDocHeader(ref trans, ref clsTargetDoc, mclsAdress.Exists("99999", enuExHandling.Ignore));
					}
				}

				mclsDocs.Transaction = trans;
				if (trans != null)
				{
					trans.Commit();
					if (lstGeneratedDocs.Count > 0)
					{
						// The last supplier order becomes miReturnNewIdDoc. This route changes no
						// QuantityDelivered on the source.
						miReturnNewIdDoc = lstGeneratedDocs[lstGeneratedDocs.Count - 1];
					}
					trans = null;
				}

                PrintAndSaveDocs(lstGeneratedDocs, clsTargetDoc);

                if (!boDontCloseForm)
                {
                    Close();
                }
            }
			catch (Exception ex)
			{
				if (trans != null)
				{
					trans.Rollback();
					trans = null;
				}
				mclsAppSettings.ExHandler.ShowException(ex);
			}
		}

		/// <summary>
		/// Wraps a single id in a list for the list overload.
		/// </summary>
		private void PrintAndSaveDocs(int iCreatedDoc, DocsMerchandise clsTargetDoc)
		{
			List<int> lstArray = new List<int>();
			lstArray.Add(iCreatedDoc);
			this.PrintAndSaveDocs(lstArray, clsTargetDoc);
		}

		/// <summary>
		/// Prints and exports the given ids as chosen by the two check boxes; each id is read into
		/// clsTargetDoc with its document type before output, so the passed object ends up on the
		/// last document handled.
		/// </summary>
		private void PrintAndSaveDocs(List<int> lstCreatedDocs, DocsMerchandise clsTargetDoc)
		{
			try
			{
				// When the caller has no document object, as after CreateProductionOrder clears
				// its own, one is built for the current target type and the source's company.
				if (clsTargetDoc == null && lstCreatedDocs.Count > 0 && (chkPrintDocs.Checked || chkSaveDocs.Checked))
				{
					clsTargetDoc = new DocsMerchandise(mclsAppSettings.Connection, DataHandler.CInt(mclsDocs.IdCompany),
						miParamTargetIdDocType, mclsAppSettings.IniValues.Docs_CalculateDistinctSums);
				}

				if (chkPrintDocs.Checked && lstCreatedDocs.Count > 0)
				{
                    //1.Drucker auswählen
					PrintDialog printDialog = new PrintDialog();
					// The printer is chosen once for all documents, with the extended dialog on
					// 64-bit systems; Cancel skips printing but not the export.
					printDialog.AllowSomePages = true;
					if (OSInfo.Bits == 64)
					{
						printDialog.UseEXDialog = true;
					}
					if (printDialog.ShowDialog() == DialogResult.OK)
					{
						string strPrinter = printDialog.PrinterSettings.PrinterName;
						printDialog.Dispose();

						//2.Dokument(e) drucken
						for (int i = 0; i < lstCreatedDocs.Count; i++)
						{
							if (clsTargetDoc.Read(lstCreatedDocs[i].ToString(), clsTargetDoc.IdDocType.ToString(), enuExHandling.Exception))
							{
								AppRoutines.PrintDocument(clsTargetDoc, false, ZallaFen.DataHandler.CString(clsTargetDoc.TemplateName), strPrinter,
									clsTargetDoc.Filename.ToString(), mclsAppSettings);
							}
						}
					}
				}

                //3.Dokument(e) speichern als PDF
				if (chkSaveDocs.Checked && lstCreatedDocs.Count > 0)
				{
					// One folder for all exports; each PDF name is the document's stored file name
					// with its last three characters cut off and '.pdf' appended.
					FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog(); //'Pfad der Datei wählen
					if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
					{
						for (int i = 0; i < lstCreatedDocs.Count; i++)
						{
							if (clsTargetDoc.Read(lstCreatedDocs[i].ToString(), clsTargetDoc.IdDocType.ToString(), enuExHandling.Exception))
							{
								string strOriginalFilename = clsTargetDoc.Filename.ToString();
								AppRoutines.ExportDocument(clsTargetDoc, ZallaFen.DataHandler.CString(clsTargetDoc.TemplateName), Routines.AddSlashToPath(folderBrowserDialog.SelectedPath, true) +
									strOriginalFilename.Substring(0, strOriginalFilename.Length - 3) + ".pdf", mclsAppSettings);
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				// Errors are shown; ids already printed or exported stay done.
				mclsAppSettings.ExHandler.ShowException(ex);
			}
		}

		//Diese Funktion wird für das eigentliche Konvertieren verwendet
		private void ConvertDocument()
		{
			// General conversion: all checked rows go into one new document of type
			// miParamTargetIdDocType, in one transaction that also carries the source's delivered
			// quantities, status changes and bookings and is committed only at the end.
			IDbTransaction trans = null;
			try
			{
				DocsMerchandise clsTargetDoc = null;
				IDbCommand command = null;
				int intPositions = 0;
				int intSelectedRows = 0;
				int intSelectedRowsCount = 0;

				bool boRecordExits = mclsAdress.Exists("99999", enuExHandling.Ignore);
				bool boSelectNegatives = false;
				bool boQuestionOnThis = false;
				string strText = "";
				string strSql = "";

				//Menge prüfen
				foreach (DataRow row in mdtblRecords.Rows)
				{
					if (DataHandler.CBoolean(row["Status"]))
					{
						//1.Rückwärtskonvertierung*******************
						//Negative Menge prüfen
						if (this.miParamTargetSpecification != 3014)
						{
							// The negative-amount question is asked at most once per call, on the
							// first checked row whose Delivery fails the check against 0 while its
							// Quantity is positive; the answer applies to all later rows. With
							// specification 3014 negative amounts are kept without asking.
							if (!boQuestionOnThis && !DataHandler.CheckValue(row["Delivery"], enuSDTypeCodes.Float, 0, "", enuExHandling.Ignore)
								&& DataHandler.CDouble(row["Quantity"]) > 0)
							{
								strText = "Es existieren negative Mengen." + Environment.NewLine +
									"Wollen Sie diese übernehmen (Ja) oder auf 0 stellen (Nein) ?";
								if (mclsAppSettings.DisplayDialog(strText) == DialogResult.Yes)
								{
									boSelectNegatives = true;
								}
								boQuestionOnThis = true;
							}
						}
						else
						{
							boSelectNegatives = true;
						}

						//2.Normales Konvertieren******************
						//a)Trans-Instanz erstellen
						if (InsertDocHeader(ref trans, ref clsTargetDoc, boRecordExits))
						{
							// Header and transaction come into being on the first checked row; the
							// command for the source updates is built then and reused for the
							// remaining rows.
							command = mclsAppSettings.Connection.CreateCommand();
							command.Transaction = trans;
						}

						//b)Normal einlesen
						clsTargetDoc.Details.Add();
						clsTargetDoc.Details.dataRow = row;
						if (!chkDescriptionDetails.Checked)
						{
							clsTargetDoc.Details.DescriptionDetails = "";
						}
						intPositions++;
						clsTargetDoc.Details.Line = intPositions;

						//Quantities Update
						float fltQty = DataHandler.CFloat(row["Delivery"]);
						// A negative amount on a positive line becomes 0 unless the user chose to
						// keep negatives: Quantity 10, Delivery -2, answer No gives 0. Lines whose
						// Quantity is negative keep their amount.
						if (fltQty < 0 && !boSelectNegatives && DataHandler.CDouble(row["Quantity"]) > 0)
						{
							fltQty = 0;
						}
						// Positions of type 'L' become articles ('A') in every target except type
						// 50, where they stay 'L'.
						if (clsTargetDoc.Details.PosType.ToString() == "L" && this.miParamTargetIdDocType != 50) {
                            clsTargetDoc.Details.PosType = "A";
                        }
						clsTargetDoc.Details.Quantity = fltQty;
						clsTargetDoc.Details.QuantityDelivered = 0;
						clsTargetDoc.Details.SourceIdDoc = mclsDocs.IdDoc;
						clsTargetDoc.Details.SourceIdDocType = mclsDocs.IdDocType;
						clsTargetDoc.Details.SourceIdCompany = mclsDocs.IdCompany;

						//Alle 'Artikel als Preis : Packungsgrößen' Umrechnung auszuschalten
						if (miParamTargetIdDocType == 50 && !mclsDocs.IsPurchaseDoc())
						{
							// A sales document turned into type 50 gets no discounts and the
							// purchase price as piece price, from the article master or from the
							// row's stamped purchase price.
							clsTargetDoc.Details.PlusMinusPercent = 0;
							clsTargetDoc.Details.PlusMinusPercent2 = 0;

							//ack-Option: 'Vorrangig Bestelldatum = EK für Bestellvorschlag
							if (clsTargetDoc.Details.Articles.Read(row["IdArticle"].ToString(), enuExHandling.Ignore))
							{
								clsTargetDoc.Details.PiecePrice = clsTargetDoc.Details.Articles.PurchasePrice;
							}
							else
							{
								clsTargetDoc.Details.PiecePrice = clsTargetDoc.Details.PurchasePriceMisc;
							}
							clsTargetDoc.Details.SalesPriceMisc = clsTargetDoc.Details.PiecePrice;
						}

						//c)Kalkualtionsschema-->Bestimmen welche Positionen berücksichtigt werden => wird über PosType(P) geregelt
						if (miParamTargetIdDocType == 15 && mclsDocs.IsPurchaseDoc())
						{
							//Neue FK Einstellungen verwenden
							clsTargetDoc.Details.CalcNetPlusSurcharge = mclsAppSettings.IniValues.DocsDefaultCalculationType;
							// A purchase document turned into type 15 takes the configured default
							// calculation; with calculation type 0 the default surcharge percent
							// is set as well, and the piece price becomes the article's fixed
							// sales price when the article can be read.
							if (DataHandler.CInt(clsTargetDoc.Details.CalcNetPlusSurcharge) == 0)
							{
								clsTargetDoc.Details.SurchargePercent = mclsAppSettings.IniValues.DocsDefaultSurchargePercent;
							}

							//ack-Option: 'Vorrangig Bestelldatum = EK für Bestellvorschlag
							if (clsTargetDoc.Details.Articles.Read(row["IdArticle"].ToString(), enuExHandling.Ignore))
							{
								clsTargetDoc.Details.PiecePrice = clsTargetDoc.Details.Articles.SalesPriceFixed;
							}
							clsTargetDoc.Details.SalesPriceMisc = clsTargetDoc.Details.PiecePrice;
						}

						//d)Artikel Bezugspreis neu berechnen, falls gewünscht
						if (mclsAppSettings.IsBulkPricesInstalled && !mclsDocs.IsPurchaseDoc()
							&& this.miParamTargetIdDocType == 50)
						{
							// Same graduated-price override as in GenerateSupplierOrders, used
							// only for a sales source with target type 50.
							double dblGetBulkPrice = clsTargetDoc.Details.Articles.BulkPrices.GetBulkPrice(true, DataHandler.CDouble(clsTargetDoc.Details.Quantity), clsTargetDoc.IdAdress.ToString(), DataHandler.CDate(clsTargetDoc.DocDate));
							if (dblGetBulkPrice > 0)
							{
								clsTargetDoc.Details.PiecePrice = dblGetBulkPrice;
								clsTargetDoc.Details.SalesPriceMisc = clsTargetDoc.Details.PiecePrice;
								clsTargetDoc.Details.PurchasePriceMisc = clsTargetDoc.Details.PiecePrice;
							}
						}

                        //Assemblies beachten
						string strAssemblyVersion = row["AssemblyVersion"].ToString();
						// Assembly copy as in the other routes, except that assembly rows are
						// taken over through dataRow instead of ParamString.FromDataRow.
						if (strAssemblyVersion != "0" && !string.IsNullOrEmpty(strAssemblyVersion))
						{
							DocsMerchandise_Details_AssembliesHeader clsSourceAssemblies =
								new DocsMerchandise_Details_AssembliesHeader(mclsAppSettings.Connection, trans);
							DocsMerchandise_Details_AssembliesHeader clsNewAssemblies =
								new DocsMerchandise_Details_AssembliesHeader(mclsAppSettings.Connection, trans);
							clsTargetDoc.Details.AssemblyVersion = clsSourceAssemblies.FreeId;
							if (clsSourceAssemblies.Read(strAssemblyVersion, enuExHandling.Resume))
							{
								clsNewAssemblies.Add();
								clsNewAssemblies.ParamString = clsSourceAssemblies.ParamString;
								clsNewAssemblies.AssemblyVersion = clsTargetDoc.Details.AssemblyVersion;
								clsNewAssemblies.Update();

								DataTable dt = clsSourceAssemblies.Assembly.Query("", enuExHandling.Resume);
								for (int i = 0; i < dt.Rows.Count; i++)
								{
									clsNewAssemblies.Assembly.Transaction = trans;
									clsNewAssemblies.Assembly.Add();
									clsNewAssemblies.Assembly.dataRow = dt.Rows[i];
									clsNewAssemblies.Assembly.AssemblyVersion = clsTargetDoc.Details.AssemblyVersion;
									clsNewAssemblies.Assembly.Update();
								}
							}
						}

                        //SpecificationGuid
						string strGuidfromDoc = row["SpecificationGuid"].ToString();
						// Specification rows are duplicated under a fresh GUID, so the source and
						// the target position do not share specification rows.
						if (!string.IsNullOrEmpty(strGuidfromDoc))
						{
							string strGuidtoDoc = Guid.NewGuid().ToString(); //'Neue GUID
							clsTargetDoc.Details.SpecificationGuid = strGuidtoDoc;
							DocsMerchandise_Details_Specifications clsSpecs =
								new DocsMerchandise_Details_Specifications(mclsAppSettings.Connection, trans);
							DataTable dt2 = clsSpecs.Query(strGuidfromDoc, "", enuExHandling.Exception);
							for (int n = 0; n < dt2.Rows.Count; n++)
							{
								clsSpecs.Add();
								clsSpecs.dataRow = dt2.Rows[n];
								clsSpecs.SpecificationGuid = strGuidtoDoc;
								clsSpecs.Update();
							}
						}

						clsTargetDoc.Details.Update();

						//3)Quantity Defined in Source-Document (Wiederspiegelt die bereits übernommene Gesamtmenge)
						if ((miParamTargetIdDocType == 15 || miParamTargetIdDocType == 25 || miParamTargetIdDocType == 30
							|| miParamTargetIdDocType == 50 || miParamTargetIdDocType == 57 || miParamTargetIdDocType == 59
							|| miParamTargetIdDocType == 45) && !boDeliveryNoteCounted)
						{
							// The source line's delivered quantity is updated only for the listed
							// target types, only when no delivery note of this run has already
							// done so, and not when a sales document becomes a purchase document.
							if (DocsMerchandise.IsPurchaseDoc(DataHandler.CInt(mclsDocs.IdDocType))
								|| !DocsMerchandise.IsPurchaseDoc(DataHandler.CInt(clsTargetDoc.IdDocType)))
							{
								// On a positive line the converted amount is added, with a NULL
								// QuantityDelivered counted as 0: delivered 4 plus 6 gives 10. On
								// a zero or negative line QuantityDelivered is set to the
								// converted amount instead, so -5 becomes -5.
								strSql = "UPDATE " + mclsDocs.Details.Tablename + (DataHandler.CDouble(row["Quantity"]) > 0 ? " SET QuantityDelivered= " + DataHandler.IsNullCondition("QuantityDelivered", "0", mclsAppSettings.mDatabaseType) + " + " : " SET QuantityDelivered = ") +
									DataHandler.CSqlVal(fltQty, enuSDTypeCodes.Float, mclsAppSettings.mDatabaseType) + " WHERE IdCompany=" + mclsDocs.IdCompany + " AND IdDocType=" + mclsDocs.IdDocType +
									" AND IdDoc=" + mclsDocs.IdDoc + " AND Line=" + row["Line"];
								command.Transaction = trans;
								command.CommandText = strSql;
								command.ExecuteNonQuery();
							}
						}

						intSelectedRowsCount++;
					}
					intSelectedRows++;
				}

                //Erfassung ohne gewählte Artikel?
				if (intSelectedRowsCount == 0)
				{
					// With no checked row the user may create a document with just a header; No
					// leaves trans and clsTargetDoc null.
					string strMsg = "Es wurden keine Positionen selektiert ! Wollen Sie das Dokument dennoch übernehmen ?";
					if (mclsAppSettings.DisplayDialog(strMsg) == DialogResult.Yes)
					{
						InsertDocHeader(ref trans, ref clsTargetDoc, boRecordExits);
					}
				}

				// From here the source's status changes run inside the same transaction as the
				// conversion.
				mclsDocs.Transaction = trans;
				// Source completely delivered: offer to type 50 leaves the offer's status alone;
				// offer to type 25 sets it only with DocsConvertOfferToDeliveryNoteStatus,
				// otherwise it asks; offer to type 30 always sets it; any other pair sets it
				// unless the target specification is 3010 or 3011.
				if (ZallaFen.DataHandler.CBoolean(mclsDocs.IsCompletelyDelivered))
				{
					//Angebot -> Bestellung setzt den Status des Angebots nicht
					if (!(DataHandler.CInt(mclsDocs.IdDocType) == 15 && miParamTargetIdDocType == 50))
					{
						if (DataHandler.CInt(mclsDocs.IdDocType) == 15
							&& miParamTargetIdDocType == 25)
                        {
							if (mclsAppSettings.IniValues.DocsConvertOfferToDeliveryNoteStatus) {
								mclsDocs.UpdateStatus("CompletelyProcessed", true);
							}
							else
							{
								strText = "Das Dokument (" + mclsDocs.DocText() + " " + mclsDocs.IdDoc + ") wurde komplett erledigt, der Status aber nicht gesetzt !" + Environment.NewLine +
								   "Wollen Sie den Status nun dennoch auf komplett erledigt setzen ?";
								if (mclsAppSettings.DisplayDialog(strText) == DialogResult.Yes)
								{
									mclsDocs.UpdateStatus("CompletelyProcessed", true);
								}
								bQuestionAsked = true;
							}
						}
						else
						{
							if (!(DataHandler.CInt(mclsDocs.IdDocType) == 15 && DataHandler.CInt(clsTargetDoc.IdDocType) == 30))
							{
								//CreditAdvice sollte wenn Erledigt = TRUE auf Credited & CompletelyProcessed = TRUE setzen...
								if (!(this.miParamTargetSpecification == 3010 || this.miParamTargetSpecification == 3011)) {
									mclsDocs.UpdateStatus("CompletelyProcessed", true);
								}
							}
							if (DataHandler.CInt(mclsDocs.IdDocType) == 15 && DataHandler.CInt(clsTargetDoc.IdDocType) == 30)
							{
								mclsDocs.UpdateStatus("CompletelyProcessed", true);
							}
						}
					}
				}
				else if (!bQuestionAsked)
				{
                    //Rückfrage ob der Status gesetzt werden soll, falls erchte Menge nicht erreicht ist (ausser beim Kassenbeleg = Statistik der Lagerabgänge)
                    //Ansonsten wird ein und dasselbe Dokument immer wieder als Rückfrage bei der Stat der Lagerabgänge angeboten bzw. versändert den Status
					if (DataHandler.CInt(mclsDocs.IdDocType) != 45)
					{
						// Not completely delivered and not yet asked in this run: the user may
						// still mark the source as done, except for type 45 sources, as the
						// comment above explains.
						strText = "Das Dokument (" + mclsDocs.DocText() + " " + mclsDocs.IdDoc + ") wurde nicht komplett erledigt !" + Environment.NewLine +
							"Wollen Sie den Status dennoch auf komplett erledigt setzen ?";
						if (mclsAppSettings.DisplayDialog(strText) == DialogResult.Yes)
						{
							mclsDocs.UpdateStatus("CompletelyProcessed", true);
						}
						bQuestionAsked = true;
					}
					if (DataHandler.CInt(mclsDocs.IdDocType) == 30)
					{
						// A type 30 source carrying specification 3010 or 3011 offers to clear
						// that specification now that it has been taken over as a credit.
						if (DataHandler.CInt(mclsDocs.IdDocSpecification) == 3010 || DataHandler.CInt(mclsDocs.IdDocSpecification) == 3011)
						{
							strText = "Das Dokument (" + mclsDocs.DocText() + " " + mclsDocs.IdDoc + ") wurde als Gutschrift übernommen !" + Environment.NewLine +
							   "Wollen Sie die Spezifizierung " + mclsDocs.DocSpecificationText(DataHandler.CInt(mclsDocs.IdDocSpecification)) + " entfernen ?";
							if (mclsAppSettings.DisplayDialog(strText) == DialogResult.Yes)
							{
								mclsDocs.ClearDocSpecification();
							}
							bQuestionAsked = true;
						}
					}
					if (DataHandler.CInt(mclsDocs.IdDocType) == 30
						&& DataHandler.CInt(miParamTargetIdDocType) == 45)
					{
						// The source invoice's voucher is set to amount 0 and paid today, inside
						// the transaction.
						strSql = "UPDATE tblVouchers SET AmountOfPayment=0, DateOfPayment=" + DataHandler.CSqlDate(System.DateTime.Today, mclsAppSettings.mDatabaseType) +
							 " WHERE IdCompany=" + mclsDocs.IdCompany.ToString() + " AND IdDocType=" + 30 +
							 " AND IdDoc='" + mclsDocs.IdDoc + "'"; //Für die Rechnung wird ein Nachkonvertiern verhindert, dies ging sonst nicht durch
												  // die Statusänderung ab. Es erfolgt aber immer noch eine Buchung als Bar
						IDbCommand command2 = mclsAppSettings.Connection.CreateCommand();
						command2.Transaction = trans;
						command2.CommandText = strSql;
						command2.ExecuteNonQuery();
					}
				}

				// With bookings on save the new document is processed right away within the
				// transaction; for type 35 the first argument comes from
				// Docs_CorrectStockOnCreditAdvice, otherwise it is true. The voucher search value
				// is read from the header field named in DocsUseDataFieldForVouchers, or left
				// empty when none is named.
				if (mclsAppSettings.IniValues.Docs_BookingsOnSave)
				{
					string strValToSearchInVouchers = "";
					if (!string.IsNullOrEmpty(mclsAppSettings.IniValues.DocsUseDataFieldForVouchers))
					{
						strValToSearchInVouchers = DataHandler.CString(clsTargetDoc.FieldValGet(mclsAppSettings.IniValues.DocsUseDataFieldForVouchers));
					}
					if ((int)clsTargetDoc.IdDocType == 35)
					{
						clsTargetDoc.Process(mclsAppSettings.IniValues.Docs_CorrectStockOnCreditAdvice, false,
							mclsAppSettings.IniValues.DocsGenerateVouchersSplit, mclsAppSettings.IniValues.Docs_BookingsAssembly, strValToSearchInVouchers, mclsAppSettings.IniValues.AccountsSalesStartsWith.ToString()); //'Steuert Rückbuchung des Bestands
					}
					else
					{
						clsTargetDoc.Process(true,
							false, mclsAppSettings.IniValues.DocsGenerateVouchersSplit, mclsAppSettings.IniValues.Docs_BookingsAssembly, strValToSearchInVouchers, mclsAppSettings.IniValues.AccountsSalesStartsWith.ToString()); //'Zubuchung Lagerbestand nach Sichern von Rechnung/Verkauf aktuallisieren
					}
				}

				//Gutschrift beachten
				if (DataHandler.CInt(mclsDocs.IdDocType) == 15)
				{
					// An offer converted to a type 30 document with specification 3010 or 3011
					// gets that specification written onto the header once more after the booking
					// step.
					if (this.miParamTargetSpecification == 3010 || this.miParamTargetSpecification == 3011)
					{
						if (DataHandler.CInt(clsTargetDoc.IdDocType) == 30)
						{
							clsTargetDoc.Edit();
							clsTargetDoc.IdDocSpecification = miParamTargetSpecification;
							clsTargetDoc.Update();
						}
					}
				}

				//Wiederholungsdatum setzen
				if (DataHandler.CInt(mclsDocs.IdDocType) == 87
				   || DataHandler.CInt(mclsDocs.IdDocType) == 85
				   || DataHandler.CInt(mclsDocs.IdDocType) == 86)
				{
					// Sources of types 85, 86 and 87 get their last recurrence date set to now
					// before the commit.
					mclsDocs.UpdateLastRecurrenceDate(DateTime.Now);
				}

				if (trans != null)
				{
					trans.Commit();
					// The id is read after commit and added to lstGeneratedDocs, so a delivery
					// note and an invoice made in one confirmation both appear there.
					miReturnNewIdDoc = Convert.ToInt32(clsTargetDoc.IdDoc);
					lstGeneratedDocs.Add(miReturnNewIdDoc);
					trans = null;
				}

				PrintAndSaveDocs(miReturnNewIdDoc, clsTargetDoc);

				if (!boDontCloseForm)
				{
					this.Close();
				}
			}
			catch (System.Exception ex)
			{
				// The target type is restored, and all writes of this conversion, including source
				// quantities and statuses, are rolled back.
				miParamTargetIdDocType = miOrginalTargetDocType;
				if (trans != null)
				{
					trans.Rollback();
				}
				mclsAppSettings.ExHandler.ShowException(ex);
			}
		}

        //Fügt in Headertabelle des Eingangsbelegs dieEckdaten(im Dokument gekässichert) vom Quelldokument ein
		private bool InsertDocHeader(ref IDbTransaction transaction, ref DocsMerchandise clsTargetDoc, Adress clsAdress)
		{
			// Variant with a known address: the record-exists flag is passed as true, so the
			// catch-all address is never created, and the given address fills the header.
			return this.InsertDocHeader(ref transaction, ref clsTargetDoc, true, clsAdress);
		}

		private bool InsertDocHeader(ref IDbTransaction transaction, ref DocsMerchandise clsTargetDoc, bool boRecordExits)
		{
            // Variant without an address: a sales-to-purchase conversion falls back to the
            // catch-all address '99999'.
            return this.InsertDocHeader(ref transaction, ref clsTargetDoc, boRecordExits, null);
        }

		//Hauptfunktion die Eckdaten einfügt
		//=> 'Wird True gesetzt falls eine Konvertierung erfolgte
		private bool InsertDocHeader(ref IDbTransaction transaction, ref DocsMerchandise clsTargetDoc, bool boRecordExits, Adress clsAdress)
		{
			// Returns false and does nothing when clsTargetDoc already exists, so loops can call
			// it for every row and only the first call builds a header; callers use the true
			// result to set up their command.
			bool boHeaderInserted = false;
			if (clsTargetDoc == null)
			{
				// A target type of 3014 produces a type 30 header; any other value is used as the
				// type itself.
				if (this.miParamTargetIdDocType == 3014) {
					clsTargetDoc = new DocsMerchandise(mclsAppSettings.Connection, transaction,
						DataHandler.CInt(mclsDocs.IdCompany), 30,
						mclsAppSettings.IniValues.Docs_CalculateDistinctSums);
				}
				else
				{
					clsTargetDoc = new DocsMerchandise(mclsAppSettings.Connection, transaction,
						DataHandler.CInt(mclsDocs.IdCompany), this.miParamTargetIdDocType,
						mclsAppSettings.IniValues.Docs_CalculateDistinctSums);
				}
				// A transaction passed in is reused, so several headers in one route share it;
				// otherwise a new one is started and handed back through the ref parameter.
				if (transaction == null)
				{
					transaction = mclsAppSettings.Connection.BeginTransaction();
				}
				clsTargetDoc.Transaction = transaction;
				clsTargetDoc.Add();

                //Übergibt die Eckdaten
				for (int i = 0; i < mclsDocs.FieldArray.Length; i++)
				{
					// Each non-key header field and then each non-key recipient field of the
					// source is copied by name, leaving the key fields to the new record.
					if (!mclsDocs.FieldArray[i].PrimaryKey)
					{
						clsTargetDoc.FieldValSet(mclsDocs.FieldArray[i].Fieldname, mclsDocs.FieldArray[i].Val);
					}
				}
				//Kompressionsdefinition für Adressbezeichnung
				for (int i = 0; i < mclsDocs.Recipients.FieldArray.Length; i++)
				{
					if (!mclsDocs.Recipients.FieldArray[i].PrimaryKey)
					{
						clsTargetDoc.FieldValSet(mclsDocs.Recipients.FieldArray[i].Fieldname, mclsDocs.Recipients.FieldArray[i].Val);
					}
				}

				//a)Felder Bereinigen, da diese Werte oftmals über die Vorlagen eingestellt werden sollen
				clsTargetDoc.SourceIdCompany = mclsDocs.IdCompany;
				clsTargetDoc.SourceIdDocType = mclsDocs.IdDocType;
				clsTargetDoc.SourceIdDoc = mclsDocs.IdDoc;
				// After the copy the header is reset to a fresh document: source references,
				// current user as clerk, all status flags off and the requested specification.
				clsTargetDoc.IdClerk = mclsAppSettings.UserId;
				clsTargetDoc.FreeStatus1 = false;
				clsTargetDoc.FreeStatus2 = false;
				clsTargetDoc.FreeStatus3 = false;
				clsTargetDoc.PrintoutOk = false;
				clsTargetDoc.CompletelyProcessed = false;
				clsTargetDoc.VoucherGenerated = false;
				clsTargetDoc.SentAsMail = false;
				clsTargetDoc.IdDocSpecification = miParamTargetSpecification;
				// A credit note books its goods back in itself: the source's booked stock is not its own.
				if (DataHandler.CInt(clsTargetDoc.IdDocType) == 35) clsTargetDoc.StockUpdated = false;

                //b)Verkaufsdokument in Eingangsbeleg überführen
				if (!mclsDocs.IsPurchaseDoc() && clsTargetDoc.IsPurchaseDoc())
				{
					// Sales to purchase: an empty subject takes the copied company name, which at
					// this point is still the customer's.
					if (string.IsNullOrEmpty(DataHandler.CString(clsTargetDoc.Subject)))
					{
						clsTargetDoc.Subject = clsTargetDoc.CompanyName1;
					}

                    //Bezug über Kundenadresse übernehmen und setzen der Diversen
					if (!(mclsAppSettings.IniValues.DocsUseSalesAdressInPurchase &&
						DataHandler.CInt(clsTargetDoc.IdDocType) == 57))
					{
                        //'clsAdress wird für interne oder externe RW-Konvertierungverwendet
                        //'=> bool boRecordExits reagiert auf interne Diverse (=> False = Add, True = Update(if exists))
                        //'=> Nur für Zusatzoption diverse Konvertierung in Bestellung mit Aufhebung des Bezuges zum Kundenauftrag/Angebot
						if (!boRecordExits && clsAdress == null)
						{
							// The catch-all address '99999' is created inside the transaction with
							// defaults from the ini values when it does not exist and no address
							// was given.
							mclsAdress.Transaction = transaction;
							mclsAdress.Add("99999");
							mclsAdress.CompanyName1 = "Diverse Kunden + Lieferanten";
							mclsAdress.Matchcode = "Diverse";
							mclsAdress.IdCountry = mclsAppSettings.IniValues.Adress_DefaultCountry;
							mclsAdress.IdAccount = mclsAppSettings.IniValues.Adress_DefaultAccount;
							mclsAdress.IsClient = true; //'Kunde
							mclsAdress.IsSupplier = true; //'Lieferant
							mclsAdress.PaymentDiscount = mclsAppSettings.IniValues.Adress_DefaultPaymentDiscount;
							mclsAdress.PaymentDiscountDays = mclsAppSettings.IniValues.Adress_DefaultPaymentDiscountDays;
							mclsAdress.PaymentDays = mclsAppSettings.IniValues.Adress_DefaultPaymentDays;
							mclsAdress.IdTermsOfPayment = mclsAppSettings.IniValues.Adress_DefaultPaymentTerms;
							mclsAdress.IdTermsOfPaymentInvoice = mclsAppSettings.IniValues.Adress_DefaultPaymentTermsInvoice;
							mclsAdress.IdVAT = mclsAppSettings.GetVATSettingFromCountry(DataHandler.CString(mclsAdress.IdCountry), transaction);
							mclsAdress.Update();
						}
						if (clsAdress == null)
						{
							// Without a supplier address the header points at '99999' and the
							// customer's name and address lines are blanked.
							clsTargetDoc.IdAdress = "99999";
							clsTargetDoc.CompanyName1 = "Diverse Kunden + Lieferanten";
							clsTargetDoc.CompanyName2 = "";
							clsTargetDoc.Street = "";
							clsTargetDoc.Zip = "";
							clsTargetDoc.City = "";
							clsTargetDoc.AttentionTo = "";
							clsTargetDoc.Salutation = "";
						}
						else
						{
							// With a supplier address its id, names, country, terms, street,
							// salutation and VAT settings replace the copied customer data.
							clsTargetDoc.IdAdress = clsAdress.ID;
							clsTargetDoc.CompanyName1 = clsAdress.CompanyName1;
							clsTargetDoc.CompanyName2 = clsAdress.CompanyName2;
							clsTargetDoc.IdCountry = clsAdress.IdCountry;
							clsTargetDoc.TermsOfDelivery = clsAdress.IdTermsOfDelivery;
							clsTargetDoc.TermsOfPayment = clsAdress.IdTermsOfPayment;
							clsTargetDoc.Street = clsAdress.Street;
							clsTargetDoc.Zip = clsAdress.Zip;
							clsTargetDoc.City = clsAdress.City;
							clsTargetDoc.AttentionTo = "";
							clsTargetDoc.Salutation = clsAdress.Salutation;
							clsTargetDoc.VATSettings = clsAdress.IdVAT; //WICHTIG
						}
					}
				}

                //Eingangsbeleg in Verkaufsdokument überführen
				if (mclsDocs.IsPurchaseDoc() && !clsTargetDoc.IsPurchaseDoc())
				{
					// Purchase to sales: the new document takes the default calculation type and
					// surcharge percent.
					clsTargetDoc.CalcNetPlusSurcharge = mclsAppSettings.IniValues.DocsDefaultCalculationType;
					clsTargetDoc.CalcSurchargePercent = mclsAppSettings.IniValues.DocsDefaultSurchargePercent;
				}

				if (!clsTargetDoc.IsPurchaseDoc())
				{
                    //Fibu-Id
					mclsAdress.Transaction = transaction;
					if (mclsAdress.Read(mclsDocs.Recipients.IdAdress.ToString(), enuExHandling.Ignore))
					{
						CheckAccountingID();
					}
				}
				// The document date is today as a short date string. For type 15 the delivery week
				// is that date plus DeliveryTimeInDays (14 days after a date in week 10 gives week
				// 12), while the year is taken from the document date itself.
				clsTargetDoc.DocDate = DateTime.Now.ToShortDateString(); // 'Datum des Dokumentes anpassen
				clsTargetDoc.IndividualLineNumbers = mclsAppSettings.IniValues.DocsConvert_UseManuelNumbering;
				if ((int)clsTargetDoc.IdDocType == 15)
				{
					DateTime dtDate = Convert.ToDateTime(clsTargetDoc.DocDate); //Liefertermin reagiert auf Anzahl Tage
					clsTargetDoc.DeliveryYear = dtDate.Year;
					clsTargetDoc.DeliveryWeek = DateTimeUtilities.Week(dtDate.AddDays(DataHandler.CInt(clsTargetDoc.DeliveryTimeInDays)));
				}
				if ((int)clsTargetDoc.IdDocType == 45)
				{
					// Type 45 documents are tied to the current cash box.
					clsTargetDoc.IdCashBox = DataHandler.CInt(mclsAppSettings.CurrentIDCashBox);
				}
				// An account id not found in Accounts is replaced by the default account.
				if (!clsTargetDoc.Accounts.Exists(DataHandler.CString(clsTargetDoc.IdAccount), enuExHandling.Ignore))
				{
					clsTargetDoc.IdAccount = mclsAppSettings.IniValues.DocsDefaultAccount;
				}

				// The header is written within the transaction; the caller adds the positions
				// afterwards.
				clsTargetDoc.Update();
				boHeaderInserted = true;

			}
			return boHeaderInserted;
		}

		//Funktion 'Wareneingang'
		private void DeliveryEntrance()
		{
			// Books the checked rows as received goods: stock rises by Delivery, a purchase
			// movement is written per row and the source line's QuantityDelivered grows, all in
			// one transaction started on the first checked row.
			IDbTransaction trans = null;
			try
			{
				Articles clsArticles = null;
				IDbCommand command = null;
				int intPositions = 0;

				//DatenBank
				foreach (DataRow row in mdtblRecords.Rows)
				{
					if (DataHandler.CBoolean(row["Status"]))
					{
						//Plausibilität prüfen
						DataHandler.CheckValue(row["Delivery"], enuSDTypeCodes.Float, 0, "", enuExHandling.Exception);
						
						if (trans == null)
						{
							trans = mclsAppSettings.Connection.BeginTransaction();
							command = mclsAppSettings.Connection.CreateCommand();
							command.Transaction = trans;
							clsArticles = new Articles(mclsAppSettings.Connection, trans);
						}

						//1.Stocks Update
						if (!clsArticles.Stock.Read(Convert.ToInt32(row["IdCompany"]), row["IdArticle"].ToString(), row["IdStockRoom"], enuExHandling.Ignore))
						{
							clsArticles.Stock.Add();
							clsArticles.Stock.IdCompany = row["IdCompany"];
							clsArticles.Stock.IdArticle = row["IdArticle"];
							clsArticles.Stock.IdStockRoom = row["IdStockRoom"];
							clsArticles.Stock.Stock = 0;
						}
						else
						{
							clsArticles.Stock.Edit();
						}
						float fltQty = DataHandler.CFloat(row["Delivery"]);
						clsArticles.Stock.Stock = Convert.ToSingle(clsArticles.Stock.Stock) + fltQty;
						clsArticles.Stock.Update();

						//2.Stocks Movement erstellen
						clsArticles.Movements.Add();
						clsArticles.Movements.IdCompany = row["IdCompany"];
						clsArticles.Movements.IdAdress = mclsDocs.IdAdress;
						clsArticles.Movements.IdDocType = row["IdDocType"];
						clsArticles.Movements.IdDoc = row["IdDoc"];
						clsArticles.Movements.IdClerk = mclsAppSettings.UserId;
						if (mclsAppSettings.IsDemoversion)
						{
							clsArticles.Movements.DateOfMovement = new DateTime(1980, 12, 31); //Spezielles Datum für Demo
						}
						else
						{
							clsArticles.Movements.DateOfMovement = DateTime.Today; //Normales Datum
						}
						clsArticles.Movements.IdArticle = row["IdArticle"];
						clsArticles.Movements.DescriptionLine1 = row["DescriptionLine1"];
						clsArticles.Movements.DescriptionLine2 = row["DescriptionLine2"];
						clsArticles.Movements.Quantity = fltQty;
						clsArticles.Movements.Measure = row["Measure"];
						clsArticles.Movements.PiecePrice = row["PiecePrice"];
						clsArticles.Movements.PlusMinusPercent = row["PlusMinusPercent"];
						clsArticles.Movements.PlusMinusPercent2 = row["PlusMinusPercent2"];
						clsArticles.Movements.PriceUnit = row["PriceUnit"];
						// Additional rebate and account come from the source header; the rest of
						// the movement comes from the row.
						clsArticles.Movements.AdditionalRebat = this.mclsDocs.AdditionalRebat;
						//'Lagerbuchungszusatzfelder
						clsArticles.Movements.IdAccount = this.mclsDocs.IdAccount;
						clsArticles.Movements.IsPurchase = 1;
						clsArticles.Movements.FieldValSet("IdStockRoom", row["IdStockRoom"]);
						clsArticles.Movements.Update();

                        //3.Update Quantity-Delivered Quelldokument
						string strSql = "UPDATE " + mclsDocs.Details.Tablename + " SET QuantityDelivered=QuantityDelivered + " +
							DataHandler.CSqlVal(fltQty, enuSDTypeCodes.Float, mclsAppSettings.mDatabaseType) + " WHERE IdCompany=" + mclsDocs.IdCompany +
							" AND IdDocType=" + mclsDocs.IdDocType + " AND IdDoc=" + mclsDocs.IdDoc + " AND Line=" + row["Line"];
						command.CommandText = strSql;
						command.ExecuteNonQuery();

						intPositions++;
					}
				}
				// ThrowException is called with NoRowMarked when no row was checked; no
				// transaction has been started in that case.
				if (intPositions == 0)
				{
					mclsAppSettings.ExHandler.ThrowException(enuMsgNoPs.NoRowMarked);
				}

				if (trans != null)
				{
					// Status updates share the transaction: StockUpdated always,
					// CompletelyProcessed only when the source reports itself completely
					// delivered.
					mclsDocs.Transaction = trans;
					mclsDocs.UpdateStatus("StockUpdated", true);
					if (ZallaFen.DataHandler.CBoolean(mclsDocs.IsCompletelyDelivered))
					{
						mclsDocs.UpdateStatus("CompletelyProcessed", true);
					}

					trans.Commit();
					trans = null;
					miReturnNewIdDoc = -1; //Verhindert 'Open After Create'
				}

				//'Close and Open new Document
				this.Close();
			}
			catch (System.Exception ex)
			{
				if (trans != null)
				{
					trans.Rollback();
				}
				mclsAppSettings.ExHandler.ShowException(ex);
			}
		}

		//Artikel welche in x Teile aufgespalten werden
		private void Manufactured()
		{
			// Reports a production order as finished in two passes over the checked rows: first
			// serial numbers are collected for articles that need them, then delivered quantities
			// and component stock are booked, and finally the produced article is added to stock.
			// All of it runs in one transaction, and cancelling a serial-number prompt rolls
			// everything back.
			IDbTransaction trans = null;
			try
			{
				Articles clsArticles = null;
				IDbCommand command = null;
				int intPositions = 0;
				string strDocText = mclsDocs.DocText();
				string strSql = "";

				//Seriennummern vergeben
				foreach (DataRow row in mdtblRecords.Rows)
				{
					if (DataHandler.CBoolean(row["Status"]))
					{
						//a)Plausibilität prüfen
						DataHandler.CheckValue(row["Delivery"], enuSDTypeCodes.Float, 0, "", enuExHandling.Exception);
						
						if (trans == null)
						{
							trans = mclsAppSettings.Connection.BeginTransaction();
							command = mclsAppSettings.Connection.CreateCommand();
							command.Transaction = trans;
							clsArticles = new Articles(mclsAppSettings.Connection, trans);
						}
						clsArticles.Read(DataHandler.CString(row["IdArticle"]), enuExHandling.Exception);
						
						// One prompt per serial-numbered row; inputBox_Validating rejects blank
						// input before the prompt can be confirmed.
						if (DataHandler.CBoolean(clsArticles.IsSerialnumberable))
						{
							//Dialog aufrufen und auf gedrückte Button prüfen
							string strSerialnumber = "";
							InputBoxResult result;

							result = frmInputBox.Show("Seriennummer eintragen:", DataHandler.CString(row["IdArticle"])
								+ " - " + row["DescriptionLine1"].ToString().Replace(Environment.NewLine,
								" "), "", inputBox_Validating);
						
							// Cancel or an empty entry rolls back and returns with the form still
							// open.
							if (!result.OK)
							{
								trans.Rollback();
								trans = null;
								return;
							}

							if (string.IsNullOrEmpty(result.Text))
							{
								mclsAppSettings.DisplayMessage("Ohne Eingabe der Seriennummer kann der Artikel nicht zugebucht werden!");
								trans.Rollback();
								trans = null;
								return;
							}

							strSerialnumber = result.Text;

							//Anhängig der Quantity die Seriennummer erfassen
							int intQty = DataHandler.CInt(row["Delivery"]);
							for (int i = 0; i < intQty; i++)
							{
								clsArticles.Serialnumbers.Add();
								clsArticles.Serialnumbers.IdArticle = DataHandler.CString(row["IdArticle"]);
								clsArticles.Serialnumbers.Serialnumber = strSerialnumber + " - " + (i + 1);
								clsArticles.Serialnumbers.DescriptionPurchase = strDocText + ": " + mclsDocs.IdDoc;
								clsArticles.Serialnumbers.PosNrPurchase = row["PosNr"].ToString();
								clsArticles.Serialnumbers.IdCompanyPurchase = DataHandler.CInt(mclsDocs.IdCompany);
								clsArticles.Serialnumbers.IdDocPurchase = mclsDocs.IdDoc.ToString();
								clsArticles.Serialnumbers.IdDocTypePurchase = mclsDocs.IdDocType.ToString();
								clsArticles.Serialnumbers.LinePurchase = row["Line"].ToString();
								clsArticles.Serialnumbers.Update();
							}
						}
					}
				}

				//Fertigung einlesen
				foreach (DataRow row in mdtblRecords.Rows)
				{
					if (DataHandler.CBoolean(row["Status"]))
					{
						//a)Plausibilität prüfen
						DataHandler.CheckValue(row["Delivery"], enuSDTypeCodes.Float, 0, "", enuExHandling.Exception);
						
						if (trans == null)
						{
							trans = mclsAppSettings.Connection.BeginTransaction();
							command = mclsAppSettings.Connection.CreateCommand();
							command.Transaction = trans;
							clsArticles = new Articles(mclsAppSettings.Connection, trans);
						}
						// Each checked row raises the source line's QuantityDelivered by its
						// Delivery.
						float fltQty = DataHandler.CFloat(row["Delivery"]);

						//1.Update Quantity-Delivered aktuallisieren (Aufträge)
						strSql = "UPDATE " + mclsDocs.Details.Tablename + " SET QuantityDelivered=QuantityDelivered + " +
							DataHandler.CSqlVal(fltQty, enuSDTypeCodes.Float, mclsAppSettings.mDatabaseType) + " WHERE IdCompany=" + mclsDocs.IdCompany +
							" AND IdDocType=" + mclsDocs.IdDocType + " AND IdDoc=" + mclsDocs.IdDoc + " AND Line=" + row["Line"];
						command.CommandText = strSql;
						command.ExecuteNonQuery();

						//2.Bestandsbewegung--------------------------------------------------------------
						//a)Gefertige Artikel aus Artikelliste
						clsArticles.Read(DataHandler.CString(row["IdArticle"]), enuExHandling.Exception);
						if (!clsArticles.Stock.Read(Convert.ToInt32(row["IdCompany"]), row["IdArticle"].ToString(), row["IdStockRoom"], enuExHandling.Ignore))
						{
							clsArticles.Stock.Add();
							clsArticles.Stock.IdCompany = row["IdCompany"];
							clsArticles.Stock.IdArticle = row["IdArticle"];
							clsArticles.Stock.IdStockRoom = row["IdStockRoom"];
							clsArticles.Stock.Stock = 0;
						}
						else
						{
							clsArticles.Stock.Edit();
						}
						// Component stock drops by Delivery times the order's QuantityProduction:
						// 2 per unit for 5 units takes 10 out, and the movement records -10.
						float fltQtyCalculated = fltQty * DataHandler.CFloat(mclsDocs.FieldValGet("QuantityProduction"));
						clsArticles.Stock.Stock = Convert.ToSingle(clsArticles.Stock.Stock) - fltQtyCalculated;
						clsArticles.Stock.Update();

						//b)Stocks Movement erstellen
						clsArticles.Movements.Add();
						clsArticles.Movements.IdCompany = row["IdCompany"];
						clsArticles.Movements.IdAdress = mclsDocs.IdAdress;
						clsArticles.Movements.IdDocType = row["IdDocType"];
						clsArticles.Movements.IdDoc = row["IdDoc"];
						clsArticles.Movements.IdClerk = mclsAppSettings.UserId;
						clsArticles.Movements.DateOfMovement = DateTime.Today;
						clsArticles.Movements.IdArticle = row["IdArticle"];
						clsArticles.Movements.DescriptionLine1 = row["DescriptionLine1"];
						clsArticles.Movements.DescriptionLine2 = clsArticles.DescriptionLine2;
						clsArticles.Movements.Quantity = fltQtyCalculated * -1;
						clsArticles.Movements.Measure = clsArticles.SalesMeasure;
						clsArticles.Movements.IsPurchase = 0; //'Aussenname
						clsArticles.Movements.FieldValSet("IdStockRoom", row["IdStockRoom"]);
						clsArticles.Movements.Update();
						intPositions++;
					}
				}
				// ThrowException is called with NoRowMarked when no row was booked; the produced
				// article below is only reached with at least one booked row.
				if (intPositions == 0)
				{
					mclsAppSettings.ExHandler.ThrowException(enuMsgNoPs.NoRowMarked);
				}
								
				//'Produktionsbestand (2Tabellen aktuallisieren)
				string strIdArticle = mclsDocs.FieldValGet("IdArticleProduction").ToString();
				clsArticles.Read(strIdArticle, enuExHandling.Exception);
				if (!clsArticles.Stock.Read(mclsAppSettings.IdCompany, strIdArticle, clsArticles.IdStockRoom.ToString(), enuExHandling.Ignore))
				{
					clsArticles.Stock.Add();
					clsArticles.Stock.IdCompany = mclsAppSettings.IdCompany;
					clsArticles.Stock.IdArticle = strIdArticle;
					clsArticles.Stock.IdStockRoom = clsArticles.IdStockRoom;
					clsArticles.Stock.Stock = 0;
				}
				else
				{
					clsArticles.Stock.Edit();
				}
				clsArticles.Stock.Stock = Convert.ToSingle(clsArticles.Stock.Stock) + DataHandler.CFloat(mclsDocs.FieldValGet("QuantityProduction"));
				clsArticles.Stock.Update();					

				//b)Stocks Movement erstellen
				clsArticles.Movements.Add();
				clsArticles.Movements.IdCompany = mclsDocs.IdCompany;
				clsArticles.Movements.IdAdress = mclsDocs.IdAdress;
				clsArticles.Movements.IdDocType = mclsDocs.IdDocType;
				clsArticles.Movements.IdDoc = mclsDocs.IdDoc;
				clsArticles.Movements.IdClerk = mclsAppSettings.UserId;
				clsArticles.Movements.DateOfMovement = DateTime.Today;
				clsArticles.Movements.IdArticle = strIdArticle;
				clsArticles.Movements.DescriptionLine1 = clsArticles.DescriptionLine1;
				clsArticles.Movements.DescriptionLine2 = clsArticles.DescriptionLine2;
				clsArticles.Movements.Quantity = DataHandler.CFloat(mclsDocs.FieldValGet("QuantityProduction"));
				clsArticles.Movements.Measure = clsArticles.SalesMeasure;
				clsArticles.Movements.IsPurchase = 0; //'Aussenname
				clsArticles.Movements.FieldValSet("IdStockRoom", clsArticles.IdStockRoom);
				clsArticles.Movements.Update();
				
				// Status updates share the transaction: StockUpdated always, CompletelyProcessed
				// only when the order reports itself completely delivered.
				if (trans != null)
				{
					mclsDocs.Transaction = trans;
					mclsDocs.UpdateStatus("StockUpdated", true);
					if (ZallaFen.DataHandler.CBoolean(mclsDocs.IsCompletelyDelivered))
					{
						mclsDocs.UpdateStatus("CompletelyProcessed", true);
					}

					trans.Commit();
					trans = null;
					miReturnNewIdDoc = -1; //'Verhindert 'Open After Create'
				}

				//'Close and Open new Document
				this.Close();
			}
			catch (Exception ex)
			{
				if (trans != null)
				{
					trans.Rollback();
				}
				mclsAppSettings.ExHandler.ShowException(ex);
			}
		}
		
        #endregion
		
        #region Abstract Handling
		
        //Spalten erstellen
        private void SetupGrid()
		{
			// Rebuilds all columns of the banded view. The Status editor stores '1' and '0' as
			// strings, matching the values the query produces; only Delivery and the optional date
			// and supplier columns take input, as GridView1_ShowingEditor enforces.
			try
			{
                //Reset
				gridBand1.Columns.Clear();
				GridView1.Columns.Clear();

				//mnuStatus
				BandedGridColumn colStatus = AppRoutines.GetDefaultColumn("Status", "Auswahl", true, 30, false);
				RepositoryItemCheckEdit repStatus = new RepositoryItemCheckEdit();
				// Repository items are named 'rep_<column>'; ReloadGridLayout splits that name at
				// '_' to find the column again after a layout has been restored.
				repStatus.Name = "rep_Status";
                grdRecords.RepositoryItems.Add(repStatus);
				repStatus.PictureChecked = SDImages.ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, 40);
				repStatus.PictureUnchecked = SDImages.ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, 15);
				repStatus.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.UserDefined;
				repStatus.ValueChecked = "1";
				repStatus.ValueUnchecked = "0";
				colStatus.ColumnEdit = repStatus;
				colStatus.OptionsColumn.AllowEdit = true;
				SDGridHelper.AddGridColumn(GridView1, gridBand1, colStatus);
				
                //mnuLine
				SDGridHelper.AddGridColumn(GridView1, gridBand1, AppRoutines.GetDefaultColumn("Line", "Zeile", true, 30, false));

				//mnuPosNr
				SDGridHelper.AddGridColumn(GridView1, gridBand1, AppRoutines.GetDefaultColumn("PosNr", "Pos Nr.", true, 50, false));

				//mnuIdArticle
				SDGridHelper.AddGridColumn(GridView1, gridBand1, AppRoutines.GetDefaultColumn("IdArticle", "Artikel Nr.", true, 60, false));

				//mnuDescriptionLine1
				SDGridHelper.AddGridColumn(GridView1, gridBand1, AppRoutines.GetDefaultColumn("DescriptionLine1", "Kurztext 1", true, 100, false));

				//mnuDescriptionLine2
				SDGridHelper.AddGridColumn(GridView1, gridBand1, AppRoutines.GetDefaultColumn("DescriptionLine2", "Kurztext 2", true, 80, false));

				//mnuQuantity
				SDGridHelper.AddGridColumn(GridView1, gridBand1, AppRoutines.GetDefaultColumn("Quantity", "Menge", true, 50, false));

				//mnuQuantityDelivered
				SDGridHelper.AddGridColumn(GridView1, gridBand1, AppRoutines.GetDefaultColumn("QuantityDelivered", "bereits geliefert", true, 50, false));

				//mnuDelivery
				BandedGridColumn colDelivery = AppRoutines.GetDefaultColumn("Delivery", "Menge", true, true, 80, false);
				// Delivery gets a calculator editor; it is the amount every route converts.
				RepositoryItemCalcEdit repDelivery = new RepositoryItemCalcEdit();
				repDelivery.Name = "rep_Delivery";
                grdRecords.RepositoryItems.Add(repDelivery);
				colDelivery.ColumnEdit = repDelivery;
				SDGridHelper.AddGridColumn(GridView1, gridBand1, colDelivery);

				//mnuMeasure
				SDGridHelper.AddGridColumn(GridView1, gridBand1, AppRoutines.GetDefaultColumn("Measure", "Einheit", true, 30, false));

				//Produktionsauftrag
				if (this.miParamTargetIdDocType == 21)
				{
					// Production orders get an editable deviant delivery date, which
					// CreateProductionOrder copies to each order.
					colDelivery = AppRoutines.GetDefaultColumn("DeviantDeliveryDate", "abw. Liefertermin", true, true, 90, false);
					RepositoryItemDateEdit repDate = new RepositoryItemDateEdit();
					repDate.Name = "rep_DeviantDeliveryDate";
					AssigneDateEditDefaultValues(repDate);
					grdRecords.RepositoryItems.Add(repDate);
					colDelivery.ColumnEdit = repDate;
					SDGridHelper.AddGridColumn(GridView1, gridBand1, colDelivery);
				}
                //SupplierOrder
                if (this.miParamTargetIdDocType == 50)
                {
                    // Supplier orders get a lookup over the address list showing CompanyName1 and
                    // storing ID; changing it moves the row to another supplier's order, since
                    // GenerateSupplierOrders groups by IdSupplier1.
                    colDelivery = AppRoutines.GetDefaultColumn("IdSupplier1", "Lieferant", "GridColumnsSupplierName", true, true, 130, false);
                    RepositoryItemLookUpEdit repLook = new RepositoryItemLookUpEdit();
                    repLook.Name = "rep_IdSupplier1";
                    repLook.DataSource = mclsAdress.Query(false, false);
                    repLook.DisplayMember = "CompanyName1";
                    repLook.ValueMember = "ID";
                    repLook.NullText = "";
                    repLook.QueryPopUp += combX_QueryPopUp;
                    grdRecords.RepositoryItems.Add(repLook);
                    colDelivery.ColumnEdit = repLook;
                    SDGridHelper.AddGridColumn(GridView1, gridBand1, colDelivery);
                }

				GridView1.Bands.Add(gridBand1);

				// A saved layout is applied at once only when ReloadGridLayoutAutomatically is
				// set.
				if (mclsAppSettings.IniValues.ReloadGridLayoutAutomatically) {
					this.ReloadGridLayout(grdRecords);
				}
			}
			catch (Exception ex)
			{
				mclsAppSettings.ExHandler.ShowException(ex);
			}
		}

        //ACHTUNG: Anapssaung, da bei Erweiterung/Änderung Exception verurschacht wird: Da es sich umBand + Gid handelt
        //sind diese beiden objects immer mit anzupassen
        //ACHTUNG-2=> 'NUR FALLS RepositoryItems Vorhanden sind!!!!
        private void ReloadGridLayout(DevExpress.XtraGrid.GridControl grd)
        {
            // Column names are collected from the repository item names before the layout is
            // restored, because the editors are recreated and reattached to their columns by name
            // afterwards.
            string strPath = "";
            try
            {
                bool boRepositoryUsed = false;
                BandedGridColumn col;
                System.Collections.ArrayList arrRepTypes = new System.Collections.ArrayList();
                if (grd.RepositoryItems.Count > 0) {
                    boRepositoryUsed = true;
                    for (int i = 0; i < grd.RepositoryItems.Count; i++)
                    {
                        arrRepTypes.Add(grd.RepositoryItems[i].Name.Split('_')[1]);
                    }
                }

                if (this.miParamTargetIdDocType == 50)
                {
                    strPath = GetLayoutPath(true);
                }
                else
                {
                    strPath = GetLayoutPath(false);
                }
                if (File.Exists(strPath))
                {
                    AppRoutines.RestoreGridLayout(grd, strPath, false);

                    //GridViwColumn.ColumnEdit-Eigenschaften neu zuordnen (entfernt bei SaveLayout...()
                    if (boRepositoryUsed)
                    {
                        for (int i = 0; i < grd.RepositoryItems.Count; i++)
                        {
                           // The loop always takes the first repository item, removes it and
                           // appends a replacement at the end, so successive passes reach the
                           // original items in order while arrRepTypes[i] supplies the matching
                           // column name.
                           string strType = grd.RepositoryItems[0].GetType().Name;
                            switch (strType)
                            {
                                case "RepositoryItemRichTextEdit":
                                    RepositoryItemRichTextEdit repRichText = (RepositoryItemRichTextEdit)grd.RepositoryItems[0];
                                    grd.RepositoryItems.Remove(repRichText);
                                    col = ((BandedGridView)grd.DefaultView).Columns[arrRepTypes[i].ToString()];
                                    if (col != null)
                                    {
                                        RepositoryItemRichTextEdit repRichTextNew = grd.RepositoryItems.Add("RichTextEdit") as RepositoryItemRichTextEdit;
                                        repRichTextNew.Name = "rep_" + arrRepTypes[i].ToString();
                                        repRichTextNew.ExportMode = DevExpress.XtraEditors.Repository.ExportMode.Value;
                                        repRichTextNew.DocumentFormat = DocumentFormat.Rtf;
                                        col.ColumnEdit = repRichTextNew;
                                        grd.RepositoryItems.Add(repRichTextNew);
                                    }
                                    break;
                                case "RepositoryItemCheckEdit":
                                    RepositoryItemCheckEdit cheedit = (RepositoryItemCheckEdit)grd.RepositoryItems[0];
                                    grd.RepositoryItems.Remove(cheedit);
                                    col = ((BandedGridView)grd.DefaultView).Columns[arrRepTypes[i].ToString()];
                                    if (col != null)
                                    {
                                        RepositoryItemCheckEdit repCheckEdit = new RepositoryItemCheckEdit();
                                        repCheckEdit.Name = ("rep_" + arrRepTypes[i].ToString());
                                        repCheckEdit.ExportMode = DevExpress.XtraEditors.Repository.ExportMode.Value;
                                        col.ColumnEdit = repCheckEdit;

                                        // The Status editor gets its images and its '1'/'0' values
                                        // back; other check edits get a plain editor.
                                        if (repCheckEdit.Name == "rep_Status")
                                        {
                                            repCheckEdit.PictureChecked = SDImages.ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, 40);
                                            repCheckEdit.PictureUnchecked = SDImages.ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, 15);
                                            repCheckEdit.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.UserDefined;
                                            repCheckEdit.ValueChecked = "1";
                                            repCheckEdit.ValueUnchecked = "0";
                                        }
                                        grd.RepositoryItems.Add(repCheckEdit);
                                    }
                                    break;
                                case "RepositoryItemCalcEdit":
                                    RepositoryItemCalcEdit calcedit = (RepositoryItemCalcEdit)grd.RepositoryItems[0];
                                    grd.RepositoryItems.Remove(calcedit);
                                    col = ((BandedGridView)grd.DefaultView).Columns[arrRepTypes[i].ToString()];
                                    if (col != null)
                                    {
                                        RepositoryItemCalcEdit repCalcEditNew = grd.RepositoryItems.Add("CalcEdit") as RepositoryItemCalcEdit;
                                        repCalcEditNew.Name = ("rep_" + arrRepTypes[i].ToString());
                                        repCalcEditNew.ExportMode = DevExpress.XtraEditors.Repository.ExportMode.Value;
                                        col.ColumnEdit = repCalcEditNew;
                                        grd.RepositoryItems.Add(repCalcEditNew);
                                    }
                                    break;
                                case "RepositoryItemDateEdit":
                                    RepositoryItemDateEdit repDate = (RepositoryItemDateEdit)grd.RepositoryItems[0];
                                    grd.RepositoryItems.Remove(repDate);
                                    col = ((BandedGridView)grd.DefaultView).Columns[arrRepTypes[i].ToString()];
                                    if (col != null)
                                    {
                                        RepositoryItemDateEdit repDateNew = grd.RepositoryItems.Add("DateEdit") as RepositoryItemDateEdit;
                                        repDateNew.Name = ("rep_" + arrRepTypes[i].ToString());
                                        repDateNew.ExportMode = DevExpress.XtraEditors.Repository.ExportMode.Value;
                                        AssigneDateEditDefaultValues(repDateNew);
                                        col.ColumnEdit = repDateNew;
                                        grd.RepositoryItems.Add(repDateNew);
                                    }
                                    break;
                                case "RepositoryItemLookUpEdit":
                                    RepositoryItemLookUpEdit repLook = (RepositoryItemLookUpEdit)grd.RepositoryItems[0];
                                    grd.RepositoryItems.Remove(repLook);
                                    col = ((BandedGridView)grd.DefaultView).Columns[arrRepTypes[i].ToString()];
                                    if (col != null)
                                    {
                                        RepositoryItemLookUpEdit repLookNew = new RepositoryItemLookUpEdit();
                                        repLookNew.Name = ("rep_" + arrRepTypes[i].ToString());
                                        repLookNew.ExportMode = DevExpress.XtraEditors.Repository.ExportMode.Value;
                                        col.ColumnEdit = repLookNew;
                                        // The supplier lookup gets its address data source,
                                        // display and value members and QueryPopUp filter again.
                                        if (repLookNew.Name == "rep_IdSupplier1")
                                        {
                                            repLookNew.Name = "rep_IdSupplier1";
                                            repLookNew.DataSource = mclsAdress.Query(false, false);
                                            repLookNew.DisplayMember = "CompanyName1";
                                            repLookNew.ValueMember = "ID";
                                            repLookNew.NullText = "";
                                            repLookNew.QueryPopUp += combX_QueryPopUp;
                                        }
                                        grd.RepositoryItems.Add(repLookNew);
                                    }
                                    break;
                            }
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
				// Any failure is reported as a hint that the table layout has to be built anew,
				// with the original message appended.
				Exception exNew = new Exception("Durch die Erweiterung an Spalten muss das Tabellenlayout neu erstellt werden!" +
					Environment.NewLine + ex.Message, ex.InnerException);
				mclsAppSettings.ExHandler.ShowException(exNew);
			}
		}
		
        //RepEdit-Datums-Control setzen
		private void AssigneDateEditDefaultValues(RepositoryItemDateEdit datX)
		{
			// Display, edit format and mask all use day.month.four-digit-year with the current
			// thread's culture; BeginUpdate and EndUpdate group the changes.
			string strFormat = "dd.MM.yyyy";
			
            datX.BeginUpdate();
			datX.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
			datX.DisplayFormat.FormatString = strFormat;
			datX.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
			datX.EditFormat.FormatString = strFormat;
			datX.EditMask = strFormat;
			datX.Mask.Culture = System.Threading.Thread.CurrentThread.CurrentCulture;
			datX.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.DateTime;
			datX.Mask.EditMask = strFormat;
			datX.Mask.UseMaskAsDisplayFormat = true;
			datX.VistaDisplayMode = DevExpress.Utils.DefaultBoolean.False;
			datX.VistaEditTime = DevExpress.Utils.DefaultBoolean.False;
			datX.EndUpdate();
		}

		//Umstellen des Status
		private void ToggleStatus()
		{
			try
			{
				// Flips the Status of the current row; for group rows the new value also spreads
				// to the rows below it.
				int intIndex = CurrentRowIndex;
				if (intIndex >= 0)
				{
					string strStatus = GridView1.GetRowCellValue(intIndex, "Status").ToString();
					string strPosType = GridView1.GetRowCellValue(intIndex, "PosType").ToString();
					if (DataHandler.CBoolean(strStatus))
						strStatus = "0";
					else
						strStatus = "1";

					//Pos-Typen A,M,G,R sind Einzelpositionen, H,T stehen für alles andere
					if (strPosType == "A" || strPosType == "M" || strPosType == "G" || strPosType == "R" ||
						strPosType == "S" || strPosType == "V" || strPosType == "L")
					{
						// Single positions (A, M, G, R) and the types S, V and L change only their
						// own row.
						GridView1.SetRowCellValue(intIndex, "Status", strStatus);
					}
					else
					{
						// Other types, such as headers (H) and totals (T), push the new value down
						// the table until a stop: the next header, the next total when a total was
						// clicked, or a subtotal (S) with Indent 0 when the clicked row is not a
						// header. Checking a header at row 3 checks rows 4, 5 and on up to the
						// next header.
						DataTable dtbl = (DataTable)grdRecords.DataSource;
						int intRowCount = dtbl.Rows.Count;
						for (int n = intIndex; n < intRowCount; n++)
						{
							if (n == intIndex) //Aktuelle Zeile zuweisen
							{
								GridView1.SetRowCellValue(n, "Status", strStatus);
							}
							else //Nachfolgende Zeilen zuweisen bis Ende, Headertext, Zwischensumme oder Summe
							{
								string strStatusRow = DataHandler.CString(dtbl.Rows[n]["PosType"]);
								//NUR 'H=HeaderText' & 'T=Summenzeile de selektierten Stufe zuweisen
								if (strStatusRow == "H" || (strStatusRow == "T" && strPosType == "T"))
								{
									break;
								}
								//Subtotal der gleichen Indent-Stufe (und des selektierten Haubtaufbaus) zuweisen
								else if (strStatusRow == "S")
								{
									//Trifft nur auf die selketierte Indentstufe bzw das Baugruppenkonzept zu
									if (DataHandler.CInt(dtbl.Rows[n]["Indent"]) == 0 && strPosType != "H")
									{
										break;
									}
									GridView1.SetRowCellValue(n, "Status", strStatus);
								}
								else
								{
									GridView1.SetRowCellValue(n, "Status", strStatus);
								}
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				// Errors go to HandleInternalException.
				mclsAppSettings.HandleInternalException(ex);
			}
		}
		
        //Init der Form
		private void frmDocs_Convert_Load(object sender, System.EventArgs e)
		{
			try
			{
				// Print and save options are visible by default and hidden again for production
				// reports.
				this.chkPrintDocs.Visible = true;
				this.chkSaveDocs.Visible = true;

				switch (DataHandler.CInt(mclsDocs.IdDocType))
				{
					case 21: //Produktionsauftrag
						this.Text = "Fertigungsmeldung";
						lnkSelectAll.Visible = false;
						lnkSelectArticles.Visible = false;
						lnkUseOriginalQuantity.Visible = false;
						lnkSelectTitles.Visible = false;
						chkDescriptionDetails.Visible = false;
						chkPrintDocs.Visible = false;
						chkSaveDocs.Visible = false;
						break;
					case 15: //'Angebot
					case 30: //'Rechnung
						// Without a specification the title names the target type; with one it
						// names the specification.
						if (miParamTargetSpecification == 0)
						{
							this.Text = mclsDocs.DocText(miParamTargetIdDocType) + " erstellen";
						}
						else
						{
							this.Text = mclsDocs.DocSpecificationText(miParamTargetSpecification) + " erstellen";
						}

                        break;
					default:
						this.Text = mclsDocs.DocText(miParamTargetIdDocType) + " erstellen";
						break;
				}

				// The requested target is captured before any route can change
				// miParamTargetIdDocType.
				miOrginalTargetDocType = miParamTargetIdDocType;
				
                // Columns must exist before data is bound, and the empty table must exist because
                // FillGridRecords begins with Clear.
                SetupGrid();
				SDGridHelper.SetFont(grdRecords, GlobalSettings.WinFormsDefaultFontName, -1f);
				
                //Datenbasis
				mdtblRecords = new DataTable(mclsDocs.Tablename);
				FillGridRecords();

                // Attached after binding; it turns clicks on non-editable cells into status
                // toggles.
                GridView1.ShowingEditor += GridView1_ShowingEditor;
					
                //Menu: Als als letzten Menüpunkt durchführen, da sonst gleich fange Events angehengt werden
				contextMenuGrid = mclsAppSettings.ContextMenue("GridStandard", false, false, true, true);
				ExtendContextMenue();

				//Kundenspezifische Einrichtung
				mclsAppSettings.IndivAfterOpen(this, true);

			}
			catch (Exception ex)
			{
				mclsAppSettings.ExHandler.ShowException(ex);
			}
		}

		//SQL LookUp-Event anhängen um die ValueMember/ResultColumns zu filtern
		private void combX_QueryPopUp(object sender, CancelEventArgs e)
		{
			// Before the lookup opens, its columns are regenerated from the data source and all
			// but the display and value columns are hidden; those two get translated captions.
			DevExpress.XtraEditors.LookUpEdit combX = sender as DevExpress.XtraEditors.LookUpEdit;
			combX.Properties.PopulateColumns();
			for (int i = 0; i < combX.Properties.Columns.Count; i++)
			{
				if (combX.Properties.Columns[i].FieldName != combX.Properties.DisplayMember &&
					combX.Properties.Columns[i].FieldName != combX.Properties.ValueMember)
				{
					combX.Properties.Columns[i].Visible = false;
				}
				else
				{
					combX.Properties.Columns[i].Caption = mclsAppSettings.Translate(combX.Properties.Columns[i].FieldName);
				}
			}
		}

		//Seriennummer für zu buchende Ware nicht leer==>Zubuchung ohne Seriennummer nicht möglich
		private static void inputBox_Validating(object sender, InputBoxValidatingArgs e)
		{
			// Blank or whitespace-only input cancels the confirmation with the message 'Required'.
			if (e.Text.Trim().Length == 0)
			{
				e.Cancel = true;
				e.Message = "Required";
			}
		}
		
        #endregion

		#region Control_Events
		
        //Defaultfunktion
		private void frmDocs_Convert_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Escape closes; Return starts the conversion unless a LookUpEdit has focus, so Enter
			// in the supplier lookup only confirms the choice. Errors here are swallowed.
			try
			{
                //Programm schließen mit der Escapetaste
				if (e.KeyCode == Keys.Escape)
				{
					this.Close();
                }
                else
                {
                    //Programm ausführen mit der Return-Taste
                    if (e.KeyCode == Keys.Return && base.ActiveControl.GetType().Name != "LookUpEdit")
                    {
                        StartProcess();
                    }
                }
			}
			catch (Exception)
			{
            }
		}

		//Close Form
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			// Closes without converting; miReturnNewIdDoc keeps whatever value it had.
			this.Close();
		}

		//Statusumstellung
		private void checkEdit1_CheckedChanged(object sender, System.EventArgs e)
		{
			// Flips the current row's Status; errors are ignored.
			try
			{
				ToggleStatus();
			}
			catch (Exception)
			{
            }
		}

		//mnuStatus toggle
		private void grdRecords_DoubleClick(object sender, System.EventArgs e)
		{
			// A double-click flips the current row's Status through ToggleStatus; errors are
			// ignored.
			try
			{
				ToggleStatus();
			}
			catch (Exception)
			{
            }
		}

		//mnuStatus
		private void lnkSelectTitles_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			try
			{
				// Checks only title and header rows (T and H) and unchecks all others, writing
				// straight into the bound table.
				DataTable dtbl = (DataTable)grdRecords.DataSource;
				foreach (DataRow row in dtbl.Rows)
				{
					string strPosTyp = row["PosType"].ToString();
					if (strPosTyp == "T" || strPosTyp == "H")
					{
						row["Status"] = 1;
					}
					else
					{
						row["Status"] = 0;
					}
				}
			}
			catch (Exception)
			{
            }
		}

		//mnuStatus
		private void lnkSelectArticles_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			try
			{
				// Checks only rows of types A and M and unchecks all others.
				DataTable dtbl = (DataTable)grdRecords.DataSource;
				foreach (DataRow row in dtbl.Rows)
				{
					string strPosTyp = row["PosType"].ToString();
					if (strPosTyp == "A" || strPosTyp == "M")
					{
						row["Status"] = 1;
					}
					else
					{
						row["Status"] = 0;
					}
				}
			}
			catch (Exception)
			{
            }
		}

		//mnu Select Toggle Status
		private void lnkSelectAll_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			try
			{
				// The first row decides the direction: its Status inverted is written to every
				// row, so when row 0 is checked all rows are unchecked, otherwise all are checked.
				DataTable dtbl = (DataTable)grdRecords.DataSource;
				int intStatus = 1;
				for (int i = 0; i < dtbl.Rows.Count; i++)
				{
					if (i == 0)
					{
						intStatus = DataHandler.CInt(dtbl.Rows[i]["Status"]);
						if (intStatus == 1)
						{
							intStatus = 0;
						}
						else
						{
							intStatus = 1;
						}
					}

					dtbl.Rows[i]["Status"] = intStatus;
				}
			}
			catch (Exception)
			{
            }
		}
	
        //Dispatch
		private void btnCheck_Click(object sender, System.EventArgs e)
		{
			// Same entry point as Return in frmDocs_Convert_KeyDown.
			StartProcess();
		}

		//Zuweisen der Line-Quantity in SD-Selected-Line
		private void lnkUseOriginalQuantity_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			try
			{
				// Resets every row's Delivery to the full line Quantity, negated for specification
				// 3014 as in FillGridRecords, dropping both the edits and the already delivered
				// part.
				DataTable dtbl = (DataTable)grdRecords.DataSource;
				foreach (DataRow row in dtbl.Rows)
				{
					if (this.miParamTargetSpecification == 3014)
					{
						row["Delivery"] = DataHandler.NegateValue(row["Quantity"]);
					}
					else
					{
						row["Delivery"] = row["Quantity"];
					}
				}
			}
			catch (Exception)
			{
            }
		}

		//Dispolist
		private void mnuShowDispoItem_Click(object sender, System.EventArgs e)
		{
			// Both availability menu items share this handler and are told apart by their Name.
			try
			{
                //Optionen: 'a) 'Artikeldispo aktuelle Zeile & b) 'Artikeldispo Selektion
				switch ((sender as ToolStripMenuItem).Name)
				{
					case "mnuShowDispoCurrentRow":
						ShowArticleDispoCurrentLine();
						break;
					case "mnuShowDispoCurrentSelection":
						ShowArticleDispo();
						break;
				}
			}
			catch (Exception ex)
			{
				mclsAppSettings.ExHandler.ShowException(ex);
			}
		}
		
		//mnuStatus
		private void GridView1_ShowingEditor(object sender, CancelEventArgs e)
		{
			// Only IdSupplier1, DeviantDeliveryDate and Delivery open an editor; a click on any
			// other cell cancels the editor and flips the row's Status instead.
			try
			{
                //Editierbar sind nur IdSupplier1, DeviantDeliveryDate und Delivery, sonst Status umschalten
                if (GridView1.FocusedColumn.FieldName != "IdSupplier1"
					&& GridView1.FocusedColumn.FieldName != "DeviantDeliveryDate"
					&& GridView1.FocusedColumn.FieldName != "Delivery")
				{
					e.Cancel = true;
					ToggleStatus();
				}
			}
			catch (System.Exception ex)
			{
				mclsAppSettings.ExHandler.ShowException(ex);
			}
		}
		
		//Show the context menu...
		private void GridView1_ShowGridMenu(object sender, GridMenuEventArgs e)
		{
			try
			{
				// For row and user menus, SetMenuSource is told which grid the menu serves and
				// contextMenuGrid is shown at the click point.
				if (e.MenuType == GridMenuType.Row || e.MenuType == GridMenuType.User)
				{
					mclsAppSettings.SetMenuSource(grdRecords);
					contextMenuGrid.Show(grdRecords, e.HitInfo.HitPoint);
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
