/*
 * Edits one company record at a time together with its per-document-type settings. The company's
 * lettering, country and linked address sit in text fields, and each document type appears as a
 * grid row that joins the document-type table with that company's document ID row. The hidden
 * txtControlID box holds the current company number, which navigation, search, reading, copying
 * and saving all key on. RecordDisplay refills the fields and rebuilds the grid's DataTable from
 * the database, and RecordUpdate writes the company and every grid row back in a single
 * transaction. SwitchEditMode flips the buttons between browsing and editing, and CancelEdit gates
 * the search box, the search dialog and closing the form.
 */
using System;
using DevExpress.XtraEditors;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.BandedGrid;
using ZallaFen;
using System.Data;
using ZenlaVik.Tables;
using DevExpress.XtraEditors.Repository;
using SDImages;


namespace ZenlaVik
{
	public class frmSetupDocs : DevExpress.XtraEditors.XtraForm
	{

		/// <summary>
		/// Read through IsModified and checked by CancelEdit; while it is false, CancelEdit lets
		/// searching or closing go ahead without the save prompt.
		/// </summary>
		bool mbEditFlag;

		private System.Windows.Forms.Label lblCompany;
		private ZallaFen.Controls.IO.SDTextBox ptxtCompany;
		private DevExpress.XtraGrid.GridControl grdRecords;
		private DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView GridView1;
		private DevExpress.XtraGrid.Views.BandedGrid.SDGridBand gridBand1;
		private DevExpress.XtraEditors.SimpleButton btnDelete;
		/// <summary>
		/// Hidden field holding the current company number as text; MoveNext, MovePrevious,
		/// Companies.Read, the grid query and the saved document ID rows all take their key from
		/// it.
		/// </summary>
		private ZallaFen.Controls.IO.SDTextBox txtControlID;
		private DevExpress.XtraEditors.LabelControl labelControl1;
		private ZallaFen.Controls.IO.SDTextBox txtSuchfeld;
		private DevExpress.XtraEditors.SimpleButton btnCheck;
		private DevExpress.XtraEditors.SimpleButton btnNext;
		private DevExpress.XtraEditors.SimpleButton btnPrevious;
		private DevExpress.XtraEditors.SimpleButton btnNew;
		private DevExpress.XtraEditors.SimpleButton btnSearch;
		private DevExpress.XtraEditors.SimpleButton btnEdit;
		private DevExpress.XtraEditors.SimpleButton btnCancel;
		private System.Windows.Forms.Label lblCountry;
		private ZallaFen.Controls.IO.SDCombiBox pcbiIdCountryOfOrigin;
		private System.Windows.Forms.Label label1;
		private ZallaFen.Controls.IO.SDTextBox ptxtIdAdress;
		private DevExpress.XtraEditors.SimpleButton btnShowAdress;
		private DevExpress.XtraEditors.SimpleButton btnSearchSpecification;
		private System.Windows.Forms.Label lblCompanyName1;
		private DevExpress.XtraEditors.SimpleButton btnCopy;
		private System.ComponentModel.IContainer components;

		AppSettings mclsAppSettings;
		/// <summary>
		/// Rows of the document-type grid for the current company; RecordDisplay replaces it with a
		/// fresh table on each display, and RecordUpdate walks its rows to save them.
		/// </summary>
		private DataTable mdtblRecords;
		/// <summary>
		/// Table object for the per-company document ID rows, bound to the shared connection;
		/// RecordDelete and RecordUpdate attach it to their transaction and detach it in finally.
		/// </summary>
		private DocsIds mclsDocsIds;

		bool IsModified
		{
			get
			{
				return this.mbEditFlag;
			}
		}

		/// <summary>
		/// SetFormValues runs before InitializeComponent and SetupForm after it, so only SetupForm
		/// can reach the created controls; DocsIds is built last, on the connection the settings
		/// object holds.
		/// </summary>
		public frmSetupDocs( AppSettings clsX )
		{
			this.mclsAppSettings = clsX;
			this.mclsAppSettings.SetFormValues( this );

			this.InitializeComponent();
            this.mclsAppSettings.SetupForm(this);

			this.mclsDocsIds = new DocsIds(this.mclsAppSettings.Connection);
		}

		/// <summary>
		/// Replaces the default border painter with one that uses the application-wide default font
		/// name.
		/// </summary>
		protected override DevExpress.Skins.XtraForm.FormPainter CreateFormBorderPainter()
		{
			return new ZallaFen.XtraFormPainter(this, this.LookAndFeel, ZallaFen.GlobalSettings.WinFormsDefaultFontName);
		}

		#region "Windows Form Designer generated code"

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Runs before any component is disposed, so the settings object still receives the
			// form with all its controls intact.
			this.mclsAppSettings.SetIniFormValues( this );
			if( disposing )
			{
				if ( this.components != null )
				{
					this.components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
  
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			DevExpress.Utils.SuperToolTip superToolTip43 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem43 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.SuperToolTip superToolTip44 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem44 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.SuperToolTip superToolTip45 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem45 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.SuperToolTip superToolTip46 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem46 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.SuperToolTip superToolTip47 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem47 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.SuperToolTip superToolTip48 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem48 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.SuperToolTip superToolTip49 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem49 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.SuperToolTip superToolTip50 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem50 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.SuperToolTip superToolTip51 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem51 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.SuperToolTip superToolTip52 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem52 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.SuperToolTip superToolTip53 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem53 = new DevExpress.Utils.ToolTipTitleItem();
			this.lblCompany = new System.Windows.Forms.Label();
			this.ptxtCompany = new ZallaFen.Controls.IO.SDTextBox();
			this.grdRecords = new DevExpress.XtraGrid.GridControl();
			this.GridView1 = new DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView();
			this.gridBand1 = new DevExpress.XtraGrid.Views.BandedGrid.SDGridBand();
			this.btnDelete = new DevExpress.XtraEditors.SimpleButton();
			this.txtControlID = new ZallaFen.Controls.IO.SDTextBox();
			this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
			this.txtSuchfeld = new ZallaFen.Controls.IO.SDTextBox();
			this.btnCheck = new DevExpress.XtraEditors.SimpleButton();
			this.btnNext = new DevExpress.XtraEditors.SimpleButton();
			this.btnPrevious = new DevExpress.XtraEditors.SimpleButton();
			this.btnNew = new DevExpress.XtraEditors.SimpleButton();
			this.btnSearch = new DevExpress.XtraEditors.SimpleButton();
			this.btnEdit = new DevExpress.XtraEditors.SimpleButton();
			this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
			this.lblCountry = new System.Windows.Forms.Label();
			this.pcbiIdCountryOfOrigin = new ZallaFen.Controls.IO.SDCombiBox();
			this.label1 = new System.Windows.Forms.Label();
			this.ptxtIdAdress = new ZallaFen.Controls.IO.SDTextBox();
			this.btnShowAdress = new DevExpress.XtraEditors.SimpleButton();
			this.btnSearchSpecification = new DevExpress.XtraEditors.SimpleButton();
			this.lblCompanyName1 = new System.Windows.Forms.Label();
			this.btnCopy = new DevExpress.XtraEditors.SimpleButton();
			((System.ComponentModel.ISupportInitialize)(this.ptxtCompany.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.grdRecords)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.GridView1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtControlID.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtSuchfeld.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtIdAdress.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// lblCompany
			// 
			this.lblCompany.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.lblCompany.Location = new System.Drawing.Point(4, 270);
			this.lblCompany.Name = "lblCompany";
			this.lblCompany.Size = new System.Drawing.Size(90, 17);
			this.lblCompany.TabIndex = 2;
			this.lblCompany.Text = "Beschriftung";
			// 
			// ptxtCompany
			// 
			this.ptxtCompany.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.ptxtCompany.DataField = "";
			this.ptxtCompany.Location = new System.Drawing.Point(90, 267);
			this.ptxtCompany.MaxLength = 20;
			this.ptxtCompany.Name = "ptxtCompany";
			this.ptxtCompany.Properties.Appearance.Options.UseFont = true;
			this.ptxtCompany.Properties.MaxLength = 20;
			this.ptxtCompany.Properties.NullValuePromptAlwaysVisible = false;
			this.ptxtCompany.Size = new System.Drawing.Size(200, 21);
			this.ptxtCompany.TabIndex = 3;
			this.ptxtCompany.TypeCode = 0;
			// 
			// grdRecords
			// 
			this.grdRecords.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
| System.Windows.Forms.AnchorStyles.Left)
| System.Windows.Forms.AnchorStyles.Right)));
			this.grdRecords.Location = new System.Drawing.Point(0, 0);
			this.grdRecords.MainView = this.GridView1;
			this.grdRecords.Name = "grdRecords";
			this.grdRecords.Size = new System.Drawing.Size(500, 261);
			this.grdRecords.TabIndex = 4;
			this.grdRecords.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.GridView1});
			// 
			// GridView1
			// 
			this.GridView1.ActiveFilterEnabled = false;
			this.GridView1.GridControl = this.grdRecords;
			this.GridView1.Name = "GridView1";
			this.GridView1.OptionsFilter.AllowColumnMRUFilterList = false;
			this.GridView1.OptionsFilter.AllowFilterEditor = false;
			this.GridView1.OptionsFilter.AllowMRUFilterList = false;
			this.GridView1.OptionsMenu.EnableColumnMenu = false;
			this.GridView1.OptionsMenu.EnableGroupPanelMenu = false;
			this.GridView1.OptionsView.ShowBands = false;
			this.GridView1.OptionsView.ShowGroupPanel = false;
			// 
			// gridBand1
			// 
			this.gridBand1.Caption = "Mandanten/Dokumente";
			this.gridBand1.Name = "gridBand1";
			this.gridBand1.OptionsBand.ShowCaption = false;
			this.gridBand1.Width = 548;
			// 
			// btnDelete
			// 
			this.btnDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnDelete.Location = new System.Drawing.Point(368, 342);
			this.btnDelete.Name = "btnDelete";
			this.btnDelete.Size = new System.Drawing.Size(40, 40);
			toolTipTitleItem43.Text = "Löschen";
			superToolTip43.Items.Add(toolTipTitleItem43);
			this.btnDelete.SuperTip = superToolTip43;
			this.btnDelete.TabIndex = 903;
			this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
			// 
			// txtControlID
			// 
			this.txtControlID.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.txtControlID.DataField = "";
			this.txtControlID.Location = new System.Drawing.Point(76, 342);
			this.txtControlID.MaxLength = 0;
			this.txtControlID.Name = "txtControlID";
			this.txtControlID.Properties.NullValuePromptAlwaysVisible = false;
			this.txtControlID.Size = new System.Drawing.Size(11, 20);
			this.txtControlID.TabIndex = 902;
			this.txtControlID.TypeCode = 0;
			this.txtControlID.Visible = false;
			// 
			// labelControl1
			// 
			this.labelControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.labelControl1.Appearance.Options.UseFont = true;
			this.labelControl1.Location = new System.Drawing.Point(7, 346);
			this.labelControl1.Name = "labelControl1";
			this.labelControl1.Size = new System.Drawing.Size(62, 14);
			this.labelControl1.TabIndex = 901;
			this.labelControl1.Text = "Suchbegriff";
			// 
			// txtSuchfeld
			// 
			this.txtSuchfeld.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.txtSuchfeld.DataField = "";
			this.txtSuchfeld.Location = new System.Drawing.Point(4, 362);
			this.txtSuchfeld.MaxLength = 0;
			this.txtSuchfeld.Name = "txtSuchfeld";
			this.txtSuchfeld.Properties.Appearance.Options.UseFont = true;
			this.txtSuchfeld.Properties.NullValuePromptAlwaysVisible = false;
			this.txtSuchfeld.Size = new System.Drawing.Size(90, 21);
			this.txtSuchfeld.TabIndex = 1;
			this.txtSuchfeld.TypeCode = 0;
			this.txtSuchfeld.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtSuchfeld_KeyPress);
			// 
			// btnCheck
			// 
			this.btnCheck.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCheck.Location = new System.Drawing.Point(411, 342);
			this.btnCheck.Name = "btnCheck";
			this.btnCheck.Size = new System.Drawing.Size(40, 40);
			toolTipTitleItem44.Text = "Übernehmen";
			superToolTip44.Items.Add(toolTipTitleItem44);
			this.btnCheck.SuperTip = superToolTip44;
			this.btnCheck.TabIndex = 900;
			this.btnCheck.Click += new System.EventHandler(this.btnCheck_Click);
			// 
			// btnNext
			// 
			this.btnNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnNext.Location = new System.Drawing.Point(186, 342);
			this.btnNext.Name = "btnNext";
			this.btnNext.Size = new System.Drawing.Size(40, 40);
			toolTipTitleItem45.Text = "nächster Datensatz";
			superToolTip45.Items.Add(toolTipTitleItem45);
			this.btnNext.SuperTip = superToolTip45;
			this.btnNext.TabIndex = 899;
			this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
			// 
			// btnPrevious
			// 
			this.btnPrevious.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnPrevious.Location = new System.Drawing.Point(100, 342);
			this.btnPrevious.Name = "btnPrevious";
			this.btnPrevious.Size = new System.Drawing.Size(40, 40);
			toolTipTitleItem46.Text = "vorheriger Datensatz";
			superToolTip46.Items.Add(toolTipTitleItem46);
			this.btnPrevious.SuperTip = superToolTip46;
			this.btnPrevious.TabIndex = 898;
			this.btnPrevious.Click += new System.EventHandler(this.btnPrevious_Click);
			// 
			// btnNew
			// 
			this.btnNew.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnNew.Location = new System.Drawing.Point(239, 342);
			this.btnNew.Name = "btnNew";
			this.btnNew.Size = new System.Drawing.Size(40, 40);
			toolTipTitleItem47.Text = "Neu";
			superToolTip47.Items.Add(toolTipTitleItem47);
			this.btnNew.SuperTip = superToolTip47;
			this.btnNew.TabIndex = 897;
			this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
			// 
			// btnSearch
			// 
			this.btnSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnSearch.Location = new System.Drawing.Point(143, 342);
			this.btnSearch.Name = "btnSearch";
			this.btnSearch.Size = new System.Drawing.Size(40, 40);
			toolTipTitleItem48.Text = "Suchen";
			superToolTip48.Items.Add(toolTipTitleItem48);
			this.btnSearch.SuperTip = superToolTip48;
			this.btnSearch.TabIndex = 893;
			this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
			// 
			// btnEdit
			// 
			this.btnEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnEdit.Location = new System.Drawing.Point(282, 342);
			this.btnEdit.Name = "btnEdit";
			this.btnEdit.Size = new System.Drawing.Size(40, 40);
			toolTipTitleItem49.Text = "Bearbeiten";
			superToolTip49.Items.Add(toolTipTitleItem49);
			this.btnEdit.SuperTip = superToolTip49;
			this.btnEdit.TabIndex = 896;
			this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCancel.Location = new System.Drawing.Point(454, 342);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(40, 40);
			toolTipTitleItem50.Text = "Abbrechen";
			superToolTip50.Items.Add(toolTipTitleItem50);
			this.btnCancel.SuperTip = superToolTip50;
			this.btnCancel.TabIndex = 894;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// lblCountry
			// 
			this.lblCountry.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.lblCountry.Location = new System.Drawing.Point(296, 270);
			this.lblCountry.Name = "lblCountry";
			this.lblCountry.Size = new System.Drawing.Size(43, 17);
			this.lblCountry.TabIndex = 904;
			this.lblCountry.Text = "Land";
			// 
			// pcbiIdCountryOfOrigin
			// 
			this.pcbiIdCountryOfOrigin.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
| System.Windows.Forms.AnchorStyles.Right)));
			this.pcbiIdCountryOfOrigin.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.pcbiIdCountryOfOrigin.Appearance.Options.UseBackColor = true;
			this.pcbiIdCountryOfOrigin.Appearance.Options.UseFont = true;
			this.pcbiIdCountryOfOrigin.DataField = "";
			this.pcbiIdCountryOfOrigin.DataSource = null;
			this.pcbiIdCountryOfOrigin.DisplayMember = "";
			this.pcbiIdCountryOfOrigin.Location = new System.Drawing.Point(331, 265);
			this.pcbiIdCountryOfOrigin.Margin = new System.Windows.Forms.Padding(1);
			this.pcbiIdCountryOfOrigin.Modified = false;
			this.pcbiIdCountryOfOrigin.Name = "pcbiIdCountryOfOrigin";
			this.pcbiIdCountryOfOrigin.ReadOnly = false;
			this.pcbiIdCountryOfOrigin.Size = new System.Drawing.Size(164, 26);
			this.pcbiIdCountryOfOrigin.SizeCombo = ((ushort)(80));
			this.pcbiIdCountryOfOrigin.TabIndex = 905;
			this.pcbiIdCountryOfOrigin.ValueMember = "";
			// 
			// label1
			// 
			this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.label1.Location = new System.Drawing.Point(201, 294);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(128, 17);
			this.label1.TabIndex = 906;
			this.label1.Text = "verknüpfte  Adresse";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// ptxtIdAdress
			// 
			this.ptxtIdAdress.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
									| System.Windows.Forms.AnchorStyles.Right)));
			this.ptxtIdAdress.DataField = "IdAdress";
			this.ptxtIdAdress.Location = new System.Drawing.Point(331, 291);
			this.ptxtIdAdress.MaxLength = 20;
			this.ptxtIdAdress.Name = "ptxtIdAdress";
			this.ptxtIdAdress.Properties.Appearance.Options.UseFont = true;
			this.ptxtIdAdress.Properties.MaxLength = 20;
			this.ptxtIdAdress.Properties.NullValuePromptAlwaysVisible = false;
			this.ptxtIdAdress.Size = new System.Drawing.Size(112, 21);
			this.ptxtIdAdress.TabIndex = 907;
			this.ptxtIdAdress.TypeCode = 0;
			// 
			// btnShowAdress
			// 
            this.btnShowAdress.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnShowAdress.Location = new System.Drawing.Point(475, 292);
			this.btnShowAdress.Name = "btnShowAdress";
			this.btnShowAdress.Size = new System.Drawing.Size(20, 20);
			toolTipTitleItem51.Text = "Adresse anzeigen";
			superToolTip51.Items.Add(toolTipTitleItem51);
			this.btnShowAdress.SuperTip = superToolTip51;
            this.btnShowAdress.TabIndex = 2025;
            this.btnShowAdress.TabStop = false;
			this.btnShowAdress.Click += new System.EventHandler(this.btnShowAdress_Click);
			// 
			// btnSearchSpecification
			// 
            this.btnSearchSpecification.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnSearchSpecification.Location = new System.Drawing.Point(449, 292);
			this.btnSearchSpecification.Name = "btnSearchSpecification";
			this.btnSearchSpecification.Size = new System.Drawing.Size(20, 20);
			toolTipTitleItem52.Text = "Adresse suchen";
			superToolTip52.Items.Add(toolTipTitleItem52);
			this.btnSearchSpecification.SuperTip = superToolTip52;
            this.btnSearchSpecification.TabIndex = 2024;
            this.btnSearchSpecification.TabStop = false;
			this.btnSearchSpecification.Text = "...";
			this.btnSearchSpecification.Click += new System.EventHandler(this.btnSearchSpecification_Click);
			// 
			// lblCompanyName1
			// 
			this.lblCompanyName1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
									| System.Windows.Forms.AnchorStyles.Right)));
			this.lblCompanyName1.BackColor = System.Drawing.Color.Transparent;
			this.lblCompanyName1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblCompanyName1.Location = new System.Drawing.Point(331, 314);
			this.lblCompanyName1.Name = "lblCompanyName1";
			this.lblCompanyName1.Size = new System.Drawing.Size(112, 17);
			this.lblCompanyName1.TabIndex = 2026;
			// 
			// btnCopy
			// 
			this.btnCopy.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCopy.Location = new System.Drawing.Point(325, 342);
			this.btnCopy.Name = "btnCopy";
			this.btnCopy.Size = new System.Drawing.Size(40, 40);
			toolTipTitleItem53.Text = "Kopieren";
			superToolTip53.Items.Add(toolTipTitleItem53);
			this.btnCopy.SuperTip = superToolTip53;
			this.btnCopy.TabIndex = 2817;
			this.btnCopy.Click += new System.EventHandler(this.btnCopy_Click);
			// 
			// frmSetupDocs
			// 
			this.ClientSize = new System.Drawing.Size(500, 390);
			this.Controls.Add(this.btnCopy);
			this.Controls.Add(this.lblCompanyName1);
			this.Controls.Add(this.btnShowAdress);
			this.Controls.Add(this.btnSearchSpecification);
			this.Controls.Add(this.ptxtIdAdress);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.pcbiIdCountryOfOrigin);
			this.Controls.Add(this.lblCountry);
			this.Controls.Add(this.btnDelete);
			this.Controls.Add(this.txtControlID);
			this.Controls.Add(this.labelControl1);
			this.Controls.Add(this.txtSuchfeld);
			this.Controls.Add(this.btnCheck);
			this.Controls.Add(this.btnNext);
			this.Controls.Add(this.btnPrevious);
			this.Controls.Add(this.btnNew);
			this.Controls.Add(this.btnSearch);
			this.Controls.Add(this.btnEdit);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.grdRecords);
			this.Controls.Add(this.ptxtCompany);
			this.Controls.Add(this.lblCompany);
			this.Name = "frmSetupDocs";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Tag = "LoadDevExSpellChecker=False";
			this.Text = "Dokumente";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.frmSetupDocs_Closing);
			this.Load += new System.EventHandler(this.frmSetupDocs_Load);
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmSetupDocs_HelpRequested);
			((System.ComponentModel.ISupportInitialize)(this.ptxtCompany.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.grdRecords)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.GridView1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtControlID.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtSuchfeld.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtIdAdress.Properties)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		#region "Methoden"

		private void frmSetupDocs_Load( object sender, System.EventArgs e )
		{
			try
			{
				// Order matters here: SetupGrid must create the columns before RecordDisplay binds
				// data, and SwitchEditMode indexes Columns[0] and Columns[1], which only exist
				// after SetupGrid.
				this.SetupGrid();
				this.mclsAppSettings.Countries.FillListControl( pcbiIdCountryOfOrigin, "" );
                this.mclsAppSettings.TranslateSDCombiBoxColumns(this);

				// An empty table is created up front because RecordDisplay begins by clearing
				// mdtblRecords; without it, the first display would hit a null table and end
				// inside its catch block.
				this.mdtblRecords = new DataTable(mclsDocsIds.Tablename);
                ZallaFen.SDGridHelper.SetFont(this.grdRecords, ZallaFen.GlobalSettings.WinFormsDefaultFontName, -1.0f);

				// When no company can be reached, nothing is displayed and the form opens empty in
				// browse mode.
				if( this.mclsAppSettings.Companies.MoveFirst( ExHandler.enuExHandling.ExWithMessage ) == true )
				{
					this.RecordDisplay();
				}

				this.SwitchEditMode( false );
			}
			catch ( System.Exception ex )
			{
				mclsAppSettings.ExHandler.ShowException(ex);
			}
		}

		private void btnShowAdress_Click( object sender, System.EventArgs e )
		{
			this.ShowAdress();
		}

		/// <summary>
		/// Handles the button inside an AdditionalFiles grid cell. Each chosen path is appended to
		/// the row's current value, followed by a semicolon. For example, an existing "a.pdf;" plus
		/// picks b.pdf and c.pdf gives "a.pdf;b.pdf;c.pdf;". With no selected row,
		/// GetSelectedRows()[0] throws, and the exception is shown.
		/// </summary>
		private void buttonEdit_Click( object sender, System.EventArgs e )
		{
			try
			{
				string sFiles = DataHandler.CString(this.GridView1.GetRowCellValue(this.GridView1.GetSelectedRows()[ 0 ], "AdditionalFiles"));
				OpenFileDialog dialog = new OpenFileDialog();
				dialog.Title = "zusätzliche Dateien suchen";
				dialog.Multiselect = true;
				dialog.AddExtension = true;
				dialog.CheckFileExists = true;
				dialog.FileName = "";
				if( dialog.ShowDialog() == DialogResult.OK && !string.IsNullOrEmpty(dialog.FileName) )
				{
					for( int ind = 0; ind < dialog.FileNames.Length; ind++ )
					{
						if( string.IsNullOrEmpty(sFiles) )
							sFiles = dialog.FileNames[ ind ] + ";";
						else
							sFiles = sFiles + dialog.FileNames[ ind ] + ";";
					}
					this.GridView1.SetRowCellValue(this.GridView1.GetSelectedRows()[ 0 ], "AdditionalFiles", sFiles);
				}
				dialog.Dispose();
			}
			catch ( System.Exception ex )
			{
				mclsAppSettings.ExHandler.ShowException(ex);
			}
		}

		/// <summary>
		/// Every key press first runs CancelEdit, so typing into the search box while editing
		/// brings up the unsaved-changes question, and the key is ignored if the user chooses to
		/// stay.
		/// </summary>
		private void txtSuchfeld_KeyPress( object sender, System.Windows.Forms.KeyPressEventArgs e )
		{
			try
			{
				if( !this.CancelEdit() )
					return;

				// Only Enter opens the search dialog, seeded with the typed text; it is then
				// marked handled, while other keys pass through to the box.
				if( e.KeyChar == '\r' )
				{
					frmSetupSearching frmTemp = new frmSetupSearching(this.mclsAppSettings, true );
					frmTemp.msDefaultValue = txtSuchfeld.Text;
					frmTemp.ShowDialog();

					string sID = frmTemp.SelectedID;
					frmTemp.Dispose();

					if( !string.IsNullOrEmpty(sID) )
					{
						if( !this.CancelEdit() )
							return;

						txtControlID.Text = sID;
						this.ReadAndDisplayRecord( ExHandler.enuExHandling.ReturnOnEx );
					}

					e.Handled = true;
				}
			}
			catch ( System.Exception ex )
			{
				mclsAppSettings.ExHandler.ShowException(ex);
			}
		}

		private void frmSetupDocs_Closing( object sender, System.ComponentModel.CancelEventArgs e )
		{
			// Closing is blocked whenever CancelEdit reports that the user chose to stay or that
			// saving failed.
			e.Cancel = !this.CancelEdit();
		}

		private void frmSetupDocs_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
		{
            AppRoutines.DisplayHelp(this, "dokumente.htm");
			// Marked handled so the help request is not passed on to a parent control.
			hlpevent.Handled = true;
		}

		private void btnNext_Click( object sender, System.EventArgs e )
		{
			// MoveNext steps from the company whose number is in txtControlID; on a false result
			// the current display stays as it is.
			if( this.mclsAppSettings.Companies.MoveNext( this.txtControlID.Text, ExHandler.enuExHandling.ExWithMessage ) == true )
			{
				this.RecordDisplay();
			}
		}

		private void btnSearch_Click( object sender, System.EventArgs e )
		{
			this.RecordSearch();
		}

		private void btnPrevious_Click( object sender, System.EventArgs e )
		{
			// Same as btnNext_Click, stepping backwards from the number in txtControlID.
			if( this.mclsAppSettings.Companies.MovePrevious( this.txtControlID.Text, ExHandler.enuExHandling.ExWithMessage ) == true )
			{
				this.RecordDisplay();
			}
		}

		private void btnDelete_Click( object sender, System.EventArgs e )
		{
			this.RecordDelete();
		}

		private void btnEdit_Click( object sender, System.EventArgs e )
		{
			this.RecordEdit();
		}

		private void btnCopy_Click( object sender, System.EventArgs e )
		{
			this.RecordCopy();
		}

		private void btnNew_Click( object sender, System.EventArgs e )
		{
			this.RecordAdd();
		}

		private void btnCancel_Click( object sender, System.EventArgs e )
		{
			this.CancelEdit();
		}

		private void btnCheck_Click( object sender, System.EventArgs e )
		{
			this.RecordUpdate();
		}

		/// <summary>
		/// This button is enabled only in edit mode. A chosen address ID replaces the field, and
		/// the name label is refreshed from that address record.
		/// </summary>
		private void btnSearchSpecification_Click( object sender, System.EventArgs e )
		{
			try
			{
				frmAdressSearching frmTemp = new frmAdressSearching(this.mclsAppSettings, true );
				frmTemp.msSearchValue = this.ptxtIdAdress.Text;
				frmTemp.ShowDialog();

				string sID = frmTemp.SelectedID;
				frmTemp.Dispose();

				if( !string.IsNullOrEmpty(sID) )
				{
					this.ptxtIdAdress.Text = sID;
					this.AdressReadAndDisplay( ExHandler.enuExHandling.ReturnOnEx );
				}
			}
			catch ( System.Exception ex )
			{
				mclsAppSettings.ExHandler.ShowException(ex);
			}
		}

		/// <summary>
		/// Reads the address whose ID is in ptxtIdAdress and shows its first company name in the
		/// label. The read itself always uses ReturnOnEx; the caller's iOnEx only decides how a
		/// thrown exception is handled, and in that case the result is false.
		/// </summary>
		public bool AdressReadAndDisplay( ExHandler.enuExHandling iOnEx )
		{
			try
			{
				this.mclsAppSettings.Companies.Adress.Read( ptxtIdAdress.Text, ExHandler.enuExHandling.ReturnOnEx );
				lblCompanyName1.Text = mclsAppSettings.Companies.Adress.CompanyName1.ToString();
				return ( true );
			}
			catch ( System.Exception ex )
			{
				mclsAppSettings.ExHandler.HandleException( ex, iOnEx );
				return ( false );
			}
		}

		private void ShowAdress()
		{
			try
			{
				string sID = "";
				sID = this.ptxtIdAdress.Text;

				// The address form opens only if the ID can be read; a missing record gives no
				// message and nothing opens.
				if( this.mclsAppSettings.Companies.Adress.Read( sID, ExHandler.enuExHandling.NoRecordNoMessage ) == true )
				{
					using ( frmAdress frmTemp = new frmAdress(this.mclsAppSettings) )
					{
						frmTemp.mbDefaultIdAdress = sID;
						frmTemp.ShowInTaskbar = false;
						frmTemp.ShowDialog();
					}
				}
			}
			catch ( System.Exception ex )
			{
				mclsAppSettings.ExHandler.ShowException( ex );
			}
		}

		/// <summary>
		/// Returns true when the caller may leave the current record, which is always so outside
		/// edit mode. With the edit flag set, the user is asked: Yes saves and returns the save
		/// result, No discards, and Cancel or any other answer keeps the record open. A true result
		/// also switches back to browse mode, and on an exception the value reached so far is
		/// returned.
		/// </summary>
		private bool CancelEdit()
		{
			System.Windows.Forms.DialogResult iAnswer = default(System.Windows.Forms.DialogResult);
			bool bCancel = true;

			try
			{
				if( this.mbEditFlag == true )
				{
					if( this.IsModified == true )
					{
						iAnswer = this.mclsAppSettings.ExHandler.DlgSaveChanges();

						switch ( iAnswer )
						{
							case System.Windows.Forms.DialogResult.Yes:
								bCancel = this.RecordUpdate();
								break;
							case System.Windows.Forms.DialogResult.No:
								bCancel = true;
								break;
							default:
							case System.Windows.Forms.DialogResult.Cancel:
								bCancel = false;
								break;
						}
					}
					if( bCancel == true )
					{
						this.SwitchEditMode( false );
					}
				}
				else
				{
					bCancel = true;
				}
				return ( bCancel );
			}
			catch ( System.Exception ex )
			{
				mclsAppSettings.ExHandler.ShowException( ex );
				return ( bCancel );
			}
		}

		/// <summary>
		/// On MySQL, the check editor's checked and unchecked values are set to unsigned longs 1
		/// and 0, so the AllowWYSIWYGMode cells are compared against those values; other databases
		/// keep the editor defaults.
		/// </summary>
		private void ExtendMySQlCheckEdit( RepositoryItemCheckEdit edit )
		{
			if( mclsAppSettings.mDatabaseType == DataHandler.SupportedDatabases.MySQL )
			{
				edit.ValueChecked = 1ul;
				edit.ValueUnchecked = 0ul;
			}
		}

		/// <summary>
		/// Rebuilds the grid columns; clearing first keeps repeated calls from stacking duplicates.
		/// Each column is added to both the band and the view, and the order fixes the indices
		/// SwitchEditMode relies on: ID is column 0 and DocText is column 1. Several columns share
		/// one SDCustomFormatter and are told apart by their format strings.
		/// </summary>
		private void SetupGrid()
		{
			try
			{
				this.gridBand1.Columns.Clear();
				this.GridView1.Columns.Clear();

				SDCustomFormatter dc = new SDCustomFormatter();

				DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn gridField = default(DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn);
				gridField = AppRoutines.GetDefaultColumn("ID", "ID", true, 20);
				this.gridBand1.Columns.Add(gridField);
				this.GridView1.Columns.Add(gridField);

				gridField = AppRoutines.GetDefaultColumn("DocText", "Bezeichnung", true, 100);
				this.gridBand1.Columns.Add(gridField);
				this.GridView1.Columns.Add(gridField);

				gridField = AppRoutines.GetDefaultColumn("DocPath", "Dokument Pfad", true, 120);
				gridField.DisplayFormat.Format = dc;
				gridField.DisplayFormat.FormatString = "DocPath";
				gridField.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
				this.gridBand1.Columns.Add(gridField);
				this.GridView1.Columns.Add(gridField);

				gridField = AppRoutines.GetDefaultColumn("Template", "Formularname", true, 120);
				gridField.DisplayFormat.Format = dc;
				gridField.DisplayFormat.FormatString = "Template";
				gridField.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
				this.gridBand1.Columns.Add(gridField);
				this.GridView1.Columns.Add(gridField);

				gridField = AppRoutines.GetDefaultColumn("NextDocId", "Nächste Belegnr.", true, 50);
				gridField.DisplayFormat.Format = dc;
				gridField.DisplayFormat.FormatString = "NextID";
				gridField.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
				this.gridBand1.Columns.Add(gridField);
				this.GridView1.Columns.Add(gridField);

				gridField = AppRoutines.GetDefaultColumn("Increment", "Erhöhung", true, 50);
				gridField.DisplayFormat.Format = dc;
				gridField.DisplayFormat.FormatString = "NextID";
				gridField.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
				this.gridBand1.Columns.Add(gridField);
				this.GridView1.Columns.Add(gridField);

				gridField = AppRoutines.GetDefaultColumn("UseNextDocIdFrom", "Nummernkreis von", true, 50);
				gridField.DisplayFormat.Format = dc;
				gridField.DisplayFormat.FormatString = "0";
				gridField.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
				this.gridBand1.Columns.Add(gridField);
				this.GridView1.Columns.Add(gridField);

				gridField = AppRoutines.GetDefaultColumn("AllowWYSIWYGMode", "Direkteditor", true, 30);
				// The check editor draws its two states with images taken from the application's
				// ImageList16.
				RepositoryItemCheckEdit check = this.grdRecords.RepositoryItems.Add("CheckEdit") as RepositoryItemCheckEdit;
				check.PictureChecked = ImageLoader.GetImageFromList(this.mclsAppSettings.ImageList16, 40);
				check.PictureUnchecked = ImageLoader.GetImageFromList(this.mclsAppSettings.ImageList16, 93);
				check.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Style16;
				this.ExtendMySQlCheckEdit(check);
				gridField.ColumnEdit = check;
				this.gridBand1.Columns.Add(gridField);
				this.GridView1.Columns.Add(gridField);

				gridField = AppRoutines.GetDefaultColumn("TemplateForMail", "Formularname Email", true, 120);
				gridField.DisplayFormat.Format = dc;
				gridField.DisplayFormat.FormatString = "Template";
				gridField.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
				this.gridBand1.Columns.Add(gridField);
				this.GridView1.Columns.Add(gridField);

				gridField = AppRoutines.GetDefaultColumn("DocTextAccountancy", "Buchungstext", true, 120);
				this.gridBand1.Columns.Add(gridField);
				this.GridView1.Columns.Add(gridField);

				gridField = AppRoutines.GetDefaultColumn("IdForAccounting", "ID für FIBU", true, 50);
				gridField.DisplayFormat.Format = dc;
				gridField.DisplayFormat.FormatString = "0";
				gridField.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
				this.gridBand1.Columns.Add(gridField);
				this.GridView1.Columns.Add(gridField);

				gridField = AppRoutines.GetDefaultColumn("AdditionalFiles", "zusätzliche Dateien", true, 150);
				this.gridBand1.Columns.Add(gridField);
				this.GridView1.Columns.Add(gridField);

				// The AdditionalFiles column gets a text editor with a button, whose ButtonClick
				// runs buttonEdit_Click to append picked files to the cell.
				RepositoryItemButtonEdit buttonEdit = this.grdRecords.RepositoryItems.Add("ButtonEdit") as RepositoryItemButtonEdit;
				buttonEdit.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
				buttonEdit.ButtonsStyle = DevExpress.XtraEditors.Controls.BorderStyles.Default;
				buttonEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.buttonEdit_Click);
				gridField.ColumnEdit = buttonEdit;

				// The band is attached only after it holds all the columns.
				this.GridView1.Bands.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.GridBand[] {
				this.gridBand1});
			}
			catch ( System.Exception ex )
			{
				mclsAppSettings.ExHandler.ShowException(ex);
			}
		}

		/// <summary>
		/// Loads the company numbered in txtControlID and redisplays it. An exception from the read
		/// skips the display, is handled per iOnEx and gives false.
		/// </summary>
		private bool ReadAndDisplayRecord( ExHandler.enuExHandling iOnEx )
		{
			try
			{
				this.mclsAppSettings.Companies.Read( this.txtControlID.Text, ExHandler.enuExHandling.ReturnOnEx );
			   
				this.RecordDisplay();
				this.mclsAppSettings.Companies.IsNothing = false;
				return ( true );
			}
			catch ( System.Exception ex )
			{
				mclsAppSettings.ExHandler.HandleException( ex, iOnEx );
				return ( false );
			}
		}

		private void RecordAdd()
		{
			try
			{
				int iID;

				// Once at least one company exists, adding more requires the companies module;
				// otherwise the authentication code dialog is shown and nothing is added.
				if ( this.mclsAppSettings.Companies.Count() >= 1 && !this.mclsAppSettings.IsCompaniesModulInstalled )
				{
					this.mclsAppSettings.DialogInputAuthentificationCode();
					return;
				}

				// ID für neuen Datensatz suchen
				iID = 1;
				// Takes the lowest free number counting up from 1, so numbers freed by deletions
				// are reused: with companies 1, 2 and 4, the loop stops at 3.
				while (this.mclsAppSettings.Companies.Exists( iID.ToString(), ExHandler.enuExHandling.NoRecordNoMessage ) )
				{
					iID++;
				}

				this.mclsAppSettings.Companies.Add( iID );

				this.RecordDisplay();
				this.SwitchEditMode( true );
			}
			catch ( System.Exception ex )
			{
				mclsAppSettings.ExHandler.ShowException(ex);
			}
		}

		/// <summary>
		/// Rereads the current company first, so the prompt and both deletes use the number in
		/// txtControlID.
		/// </summary>
		private void RecordDelete()
		{
			System.Data.IDbTransaction trans = null;
	   
			try
			{
				this.ReadAndDisplayRecord( ExHandler.enuExHandling.ReturnOnEx );

				if( this.mclsAppSettings.ExHandler.DlgDeleteRecord( this.mclsAppSettings.Companies.Nr.ToString() ) == System.Windows.Forms.DialogResult.Yes )
				{
					// The document ID rows and then the company are deleted in one transaction, so
					// either both are removed or neither is.
					trans = mclsAppSettings.Connection.BeginTransaction();
					mclsAppSettings.Companies.Transaction = trans;
					mclsDocsIds.Transaction = trans;

					this.mclsDocsIds.Delete( mclsAppSettings.Companies.Nr );
					mclsAppSettings.Companies.Delete( false );

					trans.Commit();
					// Cleared after the commit, so the catch block only rolls back a transaction
					// that was never committed.
					trans = null;
				}
		   }
		   catch ( System.Exception ex )
		   {
				if( trans != null )
				{
					trans.Rollback();
				}
				mclsAppSettings.ExHandler.ShowException(ex);
		   }
		   finally
		   {
				// Both table objects are detached on every path, so later calls do not run on a
				// finished transaction.
				mclsAppSettings.Companies.Transaction = null;
				mclsDocsIds.Transaction = null;

		   }
		}

		/// <summary>
		/// Duplicates the current company under the lowest free number, using the same module check
		/// as RecordAdd, and then copies its document ID rows.
		/// </summary>
		private void RecordCopy()
		{
			try
			{
				this.ReadAndDisplayRecord( ExHandler.enuExHandling.ReturnOnEx );

				int iOldId = DataHandler.CInt(this.mclsAppSettings.Companies.Nr);
				int iID = 1;

				if ( this.mclsAppSettings.Companies.Count() >= 1 && !this.mclsAppSettings.IsCompaniesModulInstalled )
				{
					this.mclsAppSettings.DialogInputAuthentificationCode();
				}
				else
				{
					if ( this.mclsAppSettings.DisplayDialog("Wollen Sie den aktuellen Mandanten wirklich kopieren ?") == DialogResult.Yes )
					{

						// ID für neuen Datensatz suchen
						while (this.mclsAppSettings.Companies.Exists( iID.ToString(), ExHandler.enuExHandling.NoRecordNoMessage ) )
						{
							iID++;
						}

						this.mclsAppSettings.Companies.Add( iID );
						this.mclsAppSettings.Companies.Lettering = "neuer Mandant";
						// The new company is written outside any transaction before the rows are
						// copied, so a failing copy leaves the company without document rows.
						this.mclsAppSettings.Companies.Update();

						// Copies the old company's rows by INSERT ... SELECT, changing only
						// IdCompany; both IDs are integers, so only digits are concatenated into
						// the SQL at those points.
						string sSql = "Insert Into tblDocs_Ids (IdCompany, IdDocType, NextDocId, Increment, DocPath, Template, UseNextDocIdFrom, AllowWYSIWYGMode, TemplateForMail) SELECT " + iID.ToString() + ", IdDocType, NextDocId, Increment, DocPath, Template, UseNextDocIdFrom, AllowWYSIWYGMode, TemplateForMail From tblDocs_Ids Where IdCompany=" + iOldId.ToString();
						System.Data.IDbCommand DBCmd = mclsAppSettings.Connection.CreateCommand();
						DBCmd.CommandText = sSql;
						DBCmd.ExecuteNonQuery();
						DBCmd.Dispose();

						// The new number goes into txtControlID, so RecordEdit loads and opens the
						// copy rather than the original.
						this.txtControlID.Text = iID.ToString();
						this.RecordEdit();
						this.SwitchEditMode( true );
					}
				}
			}
			catch ( System.Exception ex )
			{
				mclsAppSettings.ExHandler.ShowException(ex);
			}
		}

		/// <summary>
		/// Shows the company currently loaded in Companies and rebuilds the grid for it from the
		/// database.
		/// </summary>
		private void RecordDisplay()
		{
			try
			{
				this.mdtblRecords.Clear();

				// Cleared first, so a failed address read leaves the label empty instead of
				// showing the previous company's name.
				this.lblCompanyName1.Text = "";
				this.txtControlID.Text = this.mclsAppSettings.Companies.Nr.ToString();
				this.ptxtCompany.Text = this.mclsAppSettings.Companies.Lettering.ToString();
				this.pcbiIdCountryOfOrigin.Text = this.mclsAppSettings.Companies.IdCountry.ToString();
				this.ptxtIdAdress.Text = this.mclsAppSettings.Companies.IdAdress.ToString();
				this.AdressReadAndDisplay( ExHandler.enuExHandling.NoRecordNoMessage );

				// The LEFT JOIN yields one row per listed document type even when the company has
				// no document ID row yet; such rows carry DBNull in the D columns, and
				// RecordUpdate adds them as new rows. Type 40 is listed even when ShowInDocsIds is
				// zero. The company number passes through CInt, so only an integer enters the SQL.
				string sSQL = "SELECT T.*,D.* FROM tblDocs_Types T LEFT JOIN " + mclsDocsIds.Tablename +
								   " D ON (T.ID = D.IdDocType AND D.IdCompany=" + DataHandler.CInt(this.txtControlID.Text).ToString() + ") WHERE T.ID > 0 " +
								   "AND (T.ShowInDocsIds<>0 OR ID=40) ORDER BY T.ID ASC";

				DataSet ds = new DataSet();
				mclsAppSettings.Connection.GetAdapter(sSQL).Fill(ds);
				this.mdtblRecords = ds.Tables[0];
				// Turns off the grid's new-item row, so rows come only from the document types.
				this.mdtblRecords.DefaultView.AllowNew = false;

				grdRecords.Visible = false;
				grdRecords.DataSource = this.mdtblRecords;
				grdRecords.Visible = true;

				if( mdtblRecords.Rows.Count > 0 )
				grdRecords.Focus();
			}
			catch ( System.Exception ex )
			{
				mclsAppSettings.ExHandler.ShowException(ex);
			}
		}

		/// <summary>
		/// Unlike pressing Enter in the search box, the dialog opens without preset text, and
		/// CancelEdit runs only once an ID has been chosen.
		/// </summary>
		private void RecordSearch()
		{
			try
			{
				frmSetupSearching frmTemp = new frmSetupSearching(this.mclsAppSettings, false);
				frmTemp.ShowDialog();

				string sID = frmTemp.SelectedID;
				frmTemp.Dispose();

				if( !string.IsNullOrEmpty(sID) )
				{
					if( !this.CancelEdit() )
						return;

					txtControlID.Text = sID;
					this.ReadAndDisplayRecord( ExHandler.enuExHandling.ReturnOnEx );
				}
			}
			catch ( System.Exception ex )
			{
				mclsAppSettings.ExHandler.ShowException(ex);
			}
		}

		/// <summary>
		/// Reloads the company before Companies.Edit, so editing starts from the stored values, and
		/// then unlocks the fields.
		/// </summary>
		private void RecordEdit()
		{
			try
			{
				this.ReadAndDisplayRecord( ExHandler.enuExHandling.ReturnOnEx );
				this.RecordDisplay();
				this.mclsAppSettings.Companies.Edit();

				this.SwitchEditMode( true );
			}
			catch ( System.Exception ex )
			{
				mclsAppSettings.ExHandler.ShowException(ex);
			}
		}

		/// <summary>
		/// Save and cancel are enabled only while editing, and navigation, search, new, copy, edit
		/// and delete only while browsing. While editing, the record is therefore left through
		/// save, cancel or paths that call CancelEdit.
		/// </summary>
		private void SwitchEditMode( bool bAllowEdit )
		{
			this.btnCancel.Enabled = bAllowEdit;
			this.btnCheck.Enabled = bAllowEdit;
			this.btnEdit.Enabled = !bAllowEdit;
			this.btnNew.Enabled = !bAllowEdit;
			this.btnCopy.Enabled = !bAllowEdit;
			this.btnNext.Enabled = !bAllowEdit;
			this.btnPrevious.Enabled = !bAllowEdit;
			this.btnSearch.Enabled = !bAllowEdit;
			this.btnDelete.Enabled = !bAllowEdit;
			this.btnSearchSpecification.Enabled = bAllowEdit;

			ScreenHandler.SetEditMode( (Control) this.ptxtCompany, bAllowEdit );
			ScreenHandler.SetEditMode( (Control) this.pcbiIdCountryOfOrigin, bAllowEdit );
			ScreenHandler.SetEditMode( (Control) this.ptxtIdAdress, bAllowEdit );
			SDGridHelper.SetEditModeOfDataGrids( grdRecords, bAllowEdit );
			// Set after the grid-wide edit mode, so the ID and DocText columns stay locked even
			// while editing; this relies on SetupGrid adding them first.
			this.GridView1.Columns[0].OptionsColumn.AllowEdit = false;
			this.GridView1.Columns[0].OptionsColumn.ReadOnly = true;
			this.GridView1.Columns[1].OptionsColumn.AllowEdit = false;
			this.GridView1.Columns[1].OptionsColumn.ReadOnly = true;

            if (bAllowEdit == true)
                ptxtCompany.Focus();
            else
                this.txtSuchfeld.Focus(); 

		}

		/// <summary>
		/// überträgt die Angaben des aktuellen Datensatzes auf die Datenbank
		/// </summary>
		/// <returns>True, wenn die Daten erfolgreich eingetragen wurden, sonst False</returns>
		private bool RecordUpdate()
		{
			System.Data.IDbTransaction trans = null;
			DocsTypes clsDocTypes = null;

			try
			{
				// One transaction covers the company fields, each document ID row and each
				// document type's accounting fields.
				trans = mclsAppSettings.Connection.BeginTransaction();

				clsDocTypes = new DocsTypes(mclsAppSettings.Connection, trans);

				mclsAppSettings.Companies.Transaction = trans;
				this.mclsDocsIds.Transaction = trans;

				this.mclsAppSettings.Companies.Lettering = this.ptxtCompany.Text;
				this.mclsAppSettings.Companies.IdCountry = this.pcbiIdCountryOfOrigin.Text;
				this.mclsAppSettings.Companies.IdAdress = this.ptxtIdAdress.Text;
				mclsAppSettings.Companies.Update();

				foreach (DataRow row in mdtblRecords.Rows)
				{
					// Each row is looked up by company and document type. Absent rows, the DBNull
					// side of the display's LEFT JOIN, are added with both keys, and present rows
					// are edited.
					if( !mclsDocsIds.Read( this.txtControlID.Text, row["ID"], ExHandler.enuExHandling.NoRecordNoMessage ) )
					{
						this.mclsDocsIds.Add();
						this.mclsDocsIds.IdCompany = this.txtControlID.Text;
						this.mclsDocsIds.IdDocType = row["ID"];
					}
					else
					{
						this.mclsDocsIds.Edit();
					}

					this.mclsDocsIds.NextDocId = row["NextDocId"];
					this.mclsDocsIds.Increment = row["Increment"];

					// DBNull leaves these four fields as they are, so an edited row keeps its
					// stored path, templates and files when the grid cell is empty.
					if( !System.Convert.IsDBNull( row[ "DocPath" ]) ) 
						mclsDocsIds.DocPath = row[ "DocPath" ];

					if( !System.Convert.IsDBNull( row[ "Template" ]) ) 
						mclsDocsIds.Template = row[ "Template" ];

					if( !System.Convert.IsDBNull( row[ "TemplateForMail" ]) ) 
						mclsDocsIds.TemplateForMail = row[ "TemplateForMail" ];

					if( !System.Convert.IsDBNull( row[ "AdditionalFiles" ]) ) 
						mclsDocsIds.AdditionalFiles = row[ "AdditionalFiles" ];

					this.mclsDocsIds.UseNextDocIdFrom = row["UseNextDocIdFrom"];
					this.mclsDocsIds.AllowWYSIWYGMode = DataHandler.CBoolean( row["AllowWYSIWYGMode"] );
					// The UseNextDocIdFrom value is checked against the document types only when
					// it is not empty.
					if( DataHandler.CString( row["UseNextDocIdFrom"] ) != "" )
						clsDocTypes.Exists(row["UseNextDocIdFrom"], ExHandler.enuExHandling.ReturnOnEx);

					mclsDocsIds.Update();
			
					// The accounting text and ID are written to the document type record, keyed
					// only by type ID, so the change applies to that type regardless of company.
					if( clsDocTypes.Read(row["ID"].ToString(), ExHandler.enuExHandling.NoRecordNoMessage) == true )
					{
						clsDocTypes.Edit();
						clsDocTypes.FieldValSet("IdForAccounting", row["IdForAccounting"]);
						clsDocTypes.FieldValSet("DocTextAccountancy", row["DocTextAccountancy"]);
						clsDocTypes.Update();
					}
				}

				// Edit mode ends only after a successful commit; on failure, the form stays in
				// edit mode and false is returned, so CancelEdit keeps the record open.
				trans.Commit();
				this.SwitchEditMode( false );

				return ( true );
			}
			catch ( System.Exception ex )
			{
				// Any failure at any step rolls back the company update and every row written so
				// far.
				if( trans != null )
				{
					trans.Rollback();
				}
				mclsAppSettings.ExHandler.ShowException(ex);
				return ( false );
			}
			finally
			{
				// Both table objects are detached from the committed or rolled back transaction.
				mclsAppSettings.Companies.Transaction = null;
				mclsDocsIds.Transaction = null;
			}
		}
		#endregion
	}
}
