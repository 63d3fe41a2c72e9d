/*
 * Lets the user pick an IDS web shop, optionally send the current document's article positions to
 * it, and import the positions the shop returns back into the document. The shop combo is filled
 * on load. The check button (or Ctrl+S) loads the chosen shop record and starts an IDS request. If
 * existing positions are to be sent and any pass the filter, the request is an order carrying
 * those positions; otherwise it only asks for articles. When the handler raises its completion
 * event, each returned position becomes a row through AddRecord. That row is either added to the
 * shared positions table or inserted into the text control, and the XML or raw response can be
 * saved before the form closes.
 */
using System;
using System.IO;
using System.Data;
using System.Xml;
using System.Windows.Forms;

using ZallaFen;
using ZenlaVik;
using ZallaFen.Controls.IO;
using ZenlaVik.Tables;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;

namespace ZenlaVik
{
	public class frmExchangeIDS : XtraForm
	{
		#region Button'sings and whistles
		private DevExpress.XtraEditors.LabelControl lblCompany;
		private DevExpress.XtraEditors.SimpleButton btnCancel;
		private DevExpress.XtraEditors.SimpleButton btnCheck;
		private SDComboBox cmbShops;
        private System.ComponentModel.IContainer components;
        private SDCheckBox pchkUseDocArticles;
        private SDCheckBox pchkAddNewArticles;
        private SDCheckBox pchkCheckArticles;
        private SDCheckBox pchkUseOnlySuppliersArticle;
        private SDCheckBox pchkUseDocSurcharge;
        private SDCheckBox chkSaveXMLResponse;
		#endregion

		#region declarations, constructor
		private AppSettings mclsAppSettings;
		private Tables.DocsMerchandise mclsDocs;
		/// <summary>
		/// Positions table of the document: the source of rows to send when no text control is
		/// given, the target for imported rows, and the schema every new row is built from.
		/// </summary>
		private System.Data.DataTable mdtPos;
		/// <summary>
		/// When not null, positions are read from its PosDatas and imported rows go through
		/// DetailRowInsert instead of into mdtPos.
		/// </summary>
		private SDTextControl mSDTextControl;
		/// <summary>
		/// Holds the shop record that GetShopFromCombo loads: the URLs and user data for the
		/// request, and IdAdress, which is used for the supplier filter, the article number prefix
		/// and new articles.
		/// </summary>
		private IDS_Shops mclsShops;
		/// <summary>
		/// Only filled when the response carries no order; SaveRawWebResponse then offers it as a
		/// text file.
		/// </summary>
		private string sRawWebResponse = "";
		private XmlDocument mordersDoc;
		/// <summary>
		/// Set only in the XML branch of the completion handler, so the raw-response save dialog
		/// starts from its initial empty value.
		/// </summary>
		private string msdefaultFilename = "";
		/// <summary>
		/// Counts rows actually inserted; it is added to miInsertAt so consecutive imports keep
		/// their order and numbering.
		/// </summary>
		public int miRecordsProcessed = 0;
		public bool mbDataImported = false;
		/// <summary>
		/// -1 appends imported rows; any other value is the zero-based index of the first inserted
		/// row. Example: miInsertAt 4 with two rows already processed inserts at index 6 and
		/// numbers the row "7.".
		/// </summary>
		public int miInsertAt = -1;

        public frmExchangeIDS(AppSettings clsX, Tables.DocsMerchandise clsDocs, DataTable dtPos, SDTextControl txControl)
        {
            this.mclsAppSettings = clsX;
            // Form values are applied before InitializeComponent and the form setup after it, so
            // this order must be kept when adding controls.
            this.mclsAppSettings.SetFormValues(this);

            this.InitializeComponent();

            mclsAppSettings.SetupForm(this);
            this.Icon = AlneZo.GraphicsHelper.GetIconFromImage(SDImages.ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, "0127", true));

            mclsDocs = clsDocs;
            mdtPos = dtPos;
            mSDTextControl = txControl;

            // The surcharge option is shown only for documents whose CalcNetPlusSurcharge is 0.
            // AddRecord checks this visibility before recalculating prices.
            if (mclsDocs.CalcNetPlusSurcharge.CInt() == 0)
            {
                this.pchkUseDocSurcharge.Visible = true;
            }
            else
            {
                this.pchkUseDocSurcharge.Visible = false;
            }

            mclsShops = new IDS_Shops(mclsAppSettings.Connection);
        }

		#endregion
		
		#region Dispose 
		protected override void Dispose( bool disposing )
		{
			// Form values are written back on every Dispose call, whether or not disposing is
			// true.
			this.mclsAppSettings.SetIniFormValues(this);
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Initializecomponent
        private void InitializeComponent()
        {
            DevExpress.Utils.SuperToolTip superToolTip6 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem9 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip7 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem10 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip8 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem11 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip9 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem12 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem2 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip10 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem13 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem3 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip11 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem14 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem4 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip12 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem15 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem5 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip13 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem16 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem6 = new DevExpress.Utils.ToolTipItem();
            this.lblCompany = new DevExpress.XtraEditors.LabelControl();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnCheck = new DevExpress.XtraEditors.SimpleButton();
            this.cmbShops = new ZallaFen.Controls.IO.SDComboBox();
            this.pchkUseDocArticles = new ZallaFen.Controls.IO.SDCheckBox();
            this.pchkAddNewArticles = new ZallaFen.Controls.IO.SDCheckBox();
            this.pchkCheckArticles = new ZallaFen.Controls.IO.SDCheckBox();
            this.pchkUseOnlySuppliersArticle = new ZallaFen.Controls.IO.SDCheckBox();
            this.pchkUseDocSurcharge = new ZallaFen.Controls.IO.SDCheckBox();
            this.chkSaveXMLResponse = new ZallaFen.Controls.IO.SDCheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.cmbShops.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pchkUseDocArticles.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pchkAddNewArticles.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pchkCheckArticles.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pchkUseOnlySuppliersArticle.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pchkUseDocSurcharge.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkSaveXMLResponse.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // lblCompany
            // 
            this.lblCompany.Appearance.Options.UseFont = true;
            this.lblCompany.Location = new System.Drawing.Point(14, 12);
            this.lblCompany.Name = "lblCompany";
            this.lblCompany.Size = new System.Drawing.Size(78, 13);
            this.lblCompany.TabIndex = 8;
            this.lblCompany.Text = "Shop auswählen";
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnCancel.Location = new System.Drawing.Point(291, 228);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem9.Text = "Abbrechen";
            superToolTip6.Items.Add(toolTipTitleItem9);
            this.btnCancel.SuperTip = superToolTip6;
            this.btnCancel.TabIndex = 13;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnCheck
            // 
            this.btnCheck.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnCheck.Location = new System.Drawing.Point(245, 228);
            this.btnCheck.Name = "btnCheck";
            this.btnCheck.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem10.Text = "Übernehmen";
            superToolTip7.Items.Add(toolTipTitleItem10);
            this.btnCheck.SuperTip = superToolTip7;
            this.btnCheck.TabIndex = 12;
            this.btnCheck.Click += new System.EventHandler(this.btnCheck_Click);
            // 
            // cmbShops
            // 
            this.cmbShops.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbShops.DataField = "";
            this.cmbShops.DataSource = null;
            this.cmbShops.DisplayMember = "";
            this.cmbShops.EditValueAsSelected = false;
            this.cmbShops.Location = new System.Drawing.Point(12, 32);
            this.cmbShops.MaxLength = 0;
            this.cmbShops.Name = "cmbShops";
            this.cmbShops.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbShops.ReadOnly = false;
            this.cmbShops.Size = new System.Drawing.Size(319, 20);
            this.cmbShops.TabIndex = 15;
            this.cmbShops.TypeCode = 0;
            this.cmbShops.UseParentFont = true;
            this.cmbShops.ValueMember = "";
            // 
            // pchkUseDocArticles
            // 
            this.pchkUseDocArticles.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pchkUseDocArticles.DataField = "MerchandiseArticle";
            this.pchkUseDocArticles.Location = new System.Drawing.Point(10, 61);
            this.pchkUseDocArticles.Name = "pchkUseDocArticles";
            this.pchkUseDocArticles.Properties.Caption = "  bestehende Positionen in Shop übernehmen";
            this.pchkUseDocArticles.Size = new System.Drawing.Size(299, 19);
            toolTipTitleItem11.Text = "bestehende Positionen übernehmen";
            toolTipItem1.LeftIndent = 6;
            toolTipItem1.Text = "wenn ausgewählt, dann werden alle Positionen des bestehenden Dokumentes versucht " +
                "in den Shop zu übernehmen\r\n\r\nwenn nicht, dann werden die bestehenden Positione" +
                "n ignoriert";
            superToolTip8.Items.Add(toolTipTitleItem11);
            superToolTip8.Items.Add(toolTipItem1);
            this.pchkUseDocArticles.SuperTip = superToolTip8;
            this.pchkUseDocArticles.TabIndex = 121;
            this.pchkUseDocArticles.UseParentFont = true;
            // 
            // pchkAddNewArticles
            // 
            this.pchkAddNewArticles.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pchkAddNewArticles.DataField = "";
            this.pchkAddNewArticles.Location = new System.Drawing.Point(10, 142);
            this.pchkAddNewArticles.Name = "pchkAddNewArticles";
            this.pchkAddNewArticles.Properties.Caption = "  neue Artikel im Stamm anlegen";
            this.pchkAddNewArticles.Size = new System.Drawing.Size(299, 19);
            toolTipTitleItem12.Text = "neue Artikel im Stamm anlegen";
            toolTipItem2.LeftIndent = 6;
            toolTipItem2.Text = "sollen nicht vorhandene Artikel im Artikelstamm mit den aktuellen Konditionen ang" +
                "elegt werden";
            superToolTip9.Items.Add(toolTipTitleItem12);
            superToolTip9.Items.Add(toolTipItem2);
            this.pchkAddNewArticles.SuperTip = superToolTip9;
            this.pchkAddNewArticles.TabIndex = 1053;
            this.pchkAddNewArticles.UseParentFont = true;
            // 
            // pchkCheckArticles
            // 
            this.pchkCheckArticles.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pchkCheckArticles.DataField = "";
            this.pchkCheckArticles.EditValue = true;
            this.pchkCheckArticles.Location = new System.Drawing.Point(10, 115);
            this.pchkCheckArticles.Name = "pchkCheckArticles";
            this.pchkCheckArticles.Properties.Caption = "  vorhandene Artikel mit Stamm abgleichen";
            this.pchkCheckArticles.Size = new System.Drawing.Size(299, 19);
            toolTipTitleItem13.Text = "vorhandene Artikel abgleichen";
            toolTipItem3.LeftIndent = 6;
            toolTipItem3.Text = "sollen vorhandene Artikel mit dem Stamm und den aktuellen Konditionen und Preisen" +
                " abgeglichen werden. Bei Nein werden die Preise aus dem UGL Dokument übernommen." +
                "";
            superToolTip10.Items.Add(toolTipTitleItem13);
            superToolTip10.Items.Add(toolTipItem3);
            this.pchkCheckArticles.SuperTip = superToolTip10;
            this.pchkCheckArticles.TabIndex = 1052;
            this.pchkCheckArticles.UseParentFont = true;
            // 
            // pchkUseOnlySuppliersArticle
            // 
            this.pchkUseOnlySuppliersArticle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pchkUseOnlySuppliersArticle.DataField = "MerchandiseArticle";
            this.pchkUseOnlySuppliersArticle.Location = new System.Drawing.Point(10, 88);
            this.pchkUseOnlySuppliersArticle.Name = "pchkUseOnlySuppliersArticle";
            this.pchkUseOnlySuppliersArticle.Properties.Caption = "  nur Artikel des ausgewählten Lieferanten";
            this.pchkUseOnlySuppliersArticle.Size = new System.Drawing.Size(299, 19);
            toolTipTitleItem14.Text = "nur Artikel des ausgewählten Lieferanten übertragen";
            toolTipItem4.LeftIndent = 6;
            toolTipItem4.Text = "andere Artikel, eigene und dergleichen werden dann ignoriert";
            superToolTip11.Items.Add(toolTipTitleItem14);
            superToolTip11.Items.Add(toolTipItem4);
            this.pchkUseOnlySuppliersArticle.SuperTip = superToolTip11;
            this.pchkUseOnlySuppliersArticle.TabIndex = 1054;
            this.pchkUseOnlySuppliersArticle.UseParentFont = true;
            // 
            // pchkUseDocSurcharge
            // 
            this.pchkUseDocSurcharge.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pchkUseDocSurcharge.DataField = "";
            this.pchkUseDocSurcharge.Location = new System.Drawing.Point(10, 169);
            this.pchkUseDocSurcharge.Name = "pchkUseDocSurcharge";
            this.pchkUseDocSurcharge.Properties.Caption = "  Positionen beaufschlagen";
            this.pchkUseDocSurcharge.Size = new System.Drawing.Size(189, 19);
            toolTipTitleItem15.Text = "Positionen beaufschlagen";
            toolTipItem5.LeftIndent = 6;
            toolTipItem5.Text = "Aufschlag des aktuellen Dokumentes verwenden und die Positionen neu berechnen.";
            superToolTip12.Items.Add(toolTipTitleItem15);
            superToolTip12.Items.Add(toolTipItem5);
            this.pchkUseDocSurcharge.SuperTip = superToolTip12;
            this.pchkUseDocSurcharge.TabIndex = 1055;
            this.pchkUseDocSurcharge.UseParentFont = true;
            this.pchkUseDocSurcharge.Visible = false;
            // 
            // chkSaveXMLResponse
            // 
            this.chkSaveXMLResponse.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.chkSaveXMLResponse.DataField = "";
            this.chkSaveXMLResponse.Location = new System.Drawing.Point(10, 194);
            this.chkSaveXMLResponse.Name = "chkSaveXMLResponse";
            this.chkSaveXMLResponse.Properties.Caption = "  XML Response als Datei speichern";
            this.chkSaveXMLResponse.Size = new System.Drawing.Size(218, 19);
            toolTipTitleItem16.Text = "Response im Dateisystem speichern";
            toolTipItem6.LeftIndent = 6;
            toolTipItem6.Text = "Die Antwort des Wobshops kann als XML Datei zur Überprüfung der Daten im Dateisys" +
                "tem abgelegt werden";
            superToolTip13.Items.Add(toolTipTitleItem16);
            superToolTip13.Items.Add(toolTipItem6);
            this.chkSaveXMLResponse.SuperTip = superToolTip13;
            this.chkSaveXMLResponse.TabIndex = 1056;
            this.chkSaveXMLResponse.UseParentFont = true;
            // 
            // frmExchangeIDS
            // 
            this.Appearance.ForeColor = System.Drawing.SystemColors.Control;
            this.Appearance.Options.UseForeColor = true;
            this.ClientSize = new System.Drawing.Size(337, 273);
            this.Controls.Add(this.chkSaveXMLResponse);
            this.Controls.Add(this.pchkUseDocSurcharge);
            this.Controls.Add(this.pchkUseOnlySuppliersArticle);
            this.Controls.Add(this.pchkAddNewArticles);
            this.Controls.Add(this.pchkCheckArticles);
            this.Controls.Add(this.pchkUseDocArticles);
            this.Controls.Add(this.cmbShops);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnCheck);
            this.Controls.Add(this.lblCompany);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Name = "frmExchangeIDS";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Tag = "LoadDevExSpellChecker=False";
            this.Text = "IDS Schnittstelle";
            this.Load += new System.EventHandler(this.frmExchangeIDS_Load);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmExchangeIDS_HelpRequested);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmExchangeIDS_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.cmbShops.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pchkUseDocArticles.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pchkAddNewArticles.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pchkCheckArticles.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pchkUseOnlySuppliersArticle.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pchkUseDocSurcharge.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkSaveXMLResponse.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}


		#endregion

		#region Form Events
		private void frmExchangeIDS_Load(object sender, System.EventArgs e)
		{
			// The first shop is preselected here, so the check button can be used without touching
			// the combo.
			this.ComboShopsFill();
		}

		private void frmExchangeIDS_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
		{
			AppRoutines.DisplayHelp(this, "ids_schnittstelle.htm");
			hlpevent.Handled = true;
		}

		private void btnCheck_Click(object sender, System.EventArgs e)
		{
			// Closes only if the request could be started; the completion handler also closes the
			// form once the import is done.
			if (this.StartProcess())
			{
				this.CloseForm();
			}
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			this.CloseForm();
		}

		private void frmExchangeIDS_KeyDown(object sender, KeyEventArgs e)
		{
			// Ctrl+S runs the same path as the check button.
			if (e.KeyCode == Keys.S && e.Control)
			{
				btnCheck.PerformClick();
				e.Handled = true;
			}
		}
		#endregion

		#region Painter
		protected override DevExpress.Skins.XtraForm.FormPainter CreateFormBorderPainter()
		{
			return new XtraFormPainter(this, this.LookAndFeel, GlobalSettings.WinFormsDefaultFontName);
		}
		#endregion

		#region Business Logic

		#region IDS connections
		/// <summary>
		/// Returns false when no shop record can be loaded or any step throws. Returns true once
		/// the request has been started, not when its data has arrived.
		/// </summary>
		private bool StartProcess()
		{
			try
			{
				// das gewählte Element ermitteln
				if (this.GetShopFromCombo() == false)
				{
					mclsAppSettings.DisplayMessage("Es konnte kein Shop ermittelt werden !" + Environment.NewLine + "Bitte auswählen. ");
					return false;
				}

				ZallaFen.IDSConnect.IDSShop	myShop		= new ZallaFen.IDSConnect.IDSShop(mclsShops.IDSShopUrl.ToString(), mclsShops.WebShopUrl.ToString(), mclsShops.Description.ToString());
				ZallaFen.IDSConnect.IDSUser	myUser		= new ZallaFen.IDSConnect.IDSUser(mclsShops.Users.UserName.ToString(), mclsShops.Users.Password.ToString(), mclsShops.Users.CustomerId.ToString());
				ZallaFen.IDSConnect.IDSHandler myHandler  = null;

				if (pchkUseDocArticles.Checked)
				{
					// PrepareTable is evaluated once for the count and again for the order, so
					// both calls must return the same rows. An empty filtered table falls back to
					// an article request, because sending an empty order would throw.
					if (PrepareTable().Rows.Count > 0)
					{
						myHandler = new ZallaFen.IDSConnect.IDSHandler(myShop, myUser, ZallaFen.IDSConnect.IDSAction.ActionSendOrderAndGetData);
						myHandler.Order = new ZallaFen.IDSConnect.IDSOrder(ZallaFen.IDSConnect.IDSAction.ActionSendOrderAndGetData, PrepareTable());
						// The document id is passed to the shop as the order's part number.
						myHandler.Order.PartNumber = mclsDocs.IdDoc.ToString();
					}
					else
					{
						//Nur Lesen da es sonst eine Exception geben würde!
						myHandler = new ZallaFen.IDSConnect.IDSHandler(myShop, myUser, ZallaFen.IDSConnect.IDSAction.ActionSendOwArticlesRequest);
					}
				}
				else
				{
					myHandler = new ZallaFen.IDSConnect.IDSHandler(myShop, myUser, ZallaFen.IDSConnect.IDSAction.ActionSendOwArticlesRequest);
				}

				myHandler.ShowAsDialog = true;
				// The completion handler is attached before StartRequest; it performs the whole
				// import and closes the form.
				myHandler.Request_Completed += new EventHandler(handler_Request_Completed);
				myHandler.StartRequest();

				return true;
			}
			catch (System.Exception exc)
			{
				mclsAppSettings.ExHandler.ShowException(exc);
				return false;
			}
		}
		
		private void handler_Request_Completed(object sender, EventArgs e)
		{
			try
			{
				// The sender must be the IDSHandler created in StartProcess; any other sender
				// fails the cast and is reported by the catch.
				ZallaFen.IDSConnect.IDSHandler myIDSHandler = (ZallaFen.IDSConnect.IDSHandler) sender;
				ZallaFen.IDSConnect.IDSOrder   myIDSOrder   = myIDSHandler.Order;
                
				if (myIDSOrder != null)
				{
					// Each returned position is imported for real (test is false), in shop order.
					// An Abort choice inside AddRecord throws out of this loop, so the form then
					// stays open.
					for (int i = 0; i < myIDSOrder.Positions.Count; i++)
					{
						AddRecord((ZallaFen.IDSConnect.IDSOrderItem)myIDSOrder.Positions[i], false, myIDSOrder);
					}
					// Marks the import as done even when the order has no positions.
					this.mbDataImported = true;

					if (chkSaveXMLResponse.Checked)
					{
						mordersDoc = myIDSOrder.OrderAsXml;
						msdefaultFilename = myIDSOrder.OfferNumber + ".xml";
						SaveXmlFile();
					}
				}
				else
				{
					// A missing order means the response could not be read as one, so the raw text
					// is offered for saving instead.
					sRawWebResponse = myIDSHandler.RawWebResponse;
					SaveRawWebResponse();
				}

				this.CloseForm();
			}
			catch (System.Exception exc)
			{
				mclsAppSettings.ExHandler.ShowException(exc);
			}
		}

		private delegate void ThreadSafeClose();
		/// <summary>
		/// The completion event may arrive on another thread. Invoke re-enters this method on the
		/// UI thread before closing, and failures are rethrown through the exception handler.
		/// </summary>
		private void CloseForm()
		{
			try
			{
				if (this.InvokeRequired)
				{
					ThreadSafeClose delegateMethod = new ThreadSafeClose(CloseForm);
					this.Invoke(delegateMethod);
				}
				else
				{
					this.Close();
				}
			}
			catch (Exception exc)
			{
				mclsAppSettings.ExHandler.HandleException(exc, ExHandler.enuExHandling.Throw);
			}
		}

		private delegate void ThreadSafeSaveXmlFile();
		/// <summary>
		/// Uses the same UI-thread pattern as CloseForm. The save dialog is prefilled with the
		/// offer number plus ".xml", and an empty filename from a cancelled dialog skips the save.
		/// </summary>
		private void SaveXmlFile()
		{
			try
			{
				if (this.InvokeRequired)
				{
					ThreadSafeSaveXmlFile delegateMethod = new ThreadSafeSaveXmlFile(SaveXmlFile);
					this.Invoke(delegateMethod);
				}
				else
				{
					if (mordersDoc != null)
					{
						string filename = Routines.FileSaveDialog("XML Datei (*.xml)|*.xml", msdefaultFilename);
						if (!string.IsNullOrEmpty(filename))
						{
							mordersDoc.Save(filename);
						}
					}
				}
			}
			catch (Exception exc)
			{
				mclsAppSettings.ExHandler.HandleException(exc, ExHandler.enuExHandling.Throw);
			}
		}

		private void SaveRawWebResponse()
		{
			try
			{
				if (this.InvokeRequired)
				{
					// Reuses the XML-save delegate type because both methods take no arguments and
					// return nothing.
					ThreadSafeSaveXmlFile delegateMethod = new ThreadSafeSaveXmlFile(SaveRawWebResponse);
					this.Invoke(delegateMethod);
				}
				else
				{
					if (!string.IsNullOrEmpty(sRawWebResponse))
					{
						string filename = Routines.FileSaveDialog("TXT Datei (*.txt)|*.txt", msdefaultFilename);
						if (!string.IsNullOrEmpty(filename))
						{
							System.IO.File.WriteAllText(filename, sRawWebResponse);
						}
					}
				}
			}
			catch (Exception exc)
			{
				mclsAppSettings.ExHandler.HandleException(exc, ExHandler.enuExHandling.Throw);
			}
		}

		#endregion
		
		#region Add\Edit
		/// <summary>
		/// Builds one position row from a shop item, reconciles it with the article master, and
		/// unless test is true inserts it into mdtPos or the text control. Errors are offered as
		/// Abort, Retry or Ignore.
		/// </summary>
		private void AddRecord(ZallaFen.IDSConnect.IDSOrderItem pos, bool test, ZallaFen.IDSConnect.IDSOrder order)
		{
			try
			{
				// The row takes mdtPos's schema but is not attached to any table until the insert
				// step at the end.
				DataRow row = mdtPos.NewRow();
				
				#region Clear
				// Every column starts from its schema default, so columns not set below keep that
				// value.
				for (int i = 0; i < row.Table.Columns.Count; i++)
				{
                    row[i] = row.Table.Columns[i].DefaultValue;
				}
				#endregion
				#region Init
				// Counts rows currently in mdtPos, even when rows are actually written into the
				// text control.
				row["Line"] = mdtPos.Rows.Count + 1;
				row["PosType"]			= "A";
				row["PosNr"]			= "";
				row["Indent"]			= 1;
				// Stays "999999" unless the article is found in the master or newly created there.
				row["IdArticle"]		= "999999";
				row["Pieces"]			= 1;
				row["Quantity"]			= 1;
				row["PriceUnit"]		= 1;
				row["CalcNetPlusSurcharge"]	= mclsDocs.CalcNetPlusSurcharge;
				row["SurchargePercent"]	= mclsDocs.CalcSurchargePercent;
				// Document types 5 and 3 get salary values: for example 50 per hour with
				// multiplier 1.2 gives a sales salary of 60.
				if (mclsDocs.miIdDocType == 5 || mclsDocs.miIdDocType == 3)
				{
					row["SalaryPerHour"]	= mclsAppSettings.IniValues.SalaryCostingPerHour;
					row["SalesPriceSalary"]	= mclsAppSettings.IniValues.SalaryCostingPerHour * mclsAppSettings.IniValues.MultiSalary;
				}
                #endregion

                // A zero net price falls back to the shop's offer price.
                double netPrice = ZallaFen.DataHandler.CDouble(pos.NetPrice);
				if (netPrice == 0)
				{
					netPrice = ZallaFen.DataHandler.CDouble(pos.OfferPrice);
				}

				row["DescriptionLine1"]				= pos.DescriptionLine1;
                row["Quantity"]                     = pos.Quantity;
				// Prices below are stored per single piece, which is why the price unit is fixed
				// at 1.
				row["PriceUnit"]					= 1;								// muss immer 1 sein, sonst falsche Berechnung !!

				// The shop price is for the whole quantity, so it is divided down: 120 for
				// quantity 4 gives 30. A zero quantity yields infinity or NaN, which is reset to
				// 0.
				double dPiecePrice			        = netPrice / pos.Quantity;    // wegen Preiseinheit Rechnung
				if (Double.IsNaN(dPiecePrice) || Double.IsInfinity(dPiecePrice))
				{
					dPiecePrice = 0;
				}
				row["SalesPriceArticle"]		    = dPiecePrice;
				row["SalesPriceMisc"]				= row["SalesPriceArticle"];
				row["Measure"]						= pos.Einheit;
				
				// In this calculation mode the surcharge is cleared unless the user chose to apply
				// the document surcharge, and the per-piece shop price also becomes the purchase
				// price.
				if (ZallaFen.DataHandler.CInt(mclsDocs.CalcNetPlusSurcharge) == 0)
				{
					if (!pchkUseDocSurcharge.Checked)
					{
						row["SurchargePercent"]		    = 0;
					}
					row["PurchasePriceMisc"]	    = row["SalesPriceArticle"];
				}

				// Default piece price; only the two CalcPiecePriceP branches below replace it.
				row["PiecePrice"]					= ZallaFen.DataHandler.CDouble(row["SalesPriceArticle"]);

				#region Position high-/deleting
				// For document type 10, items the shop marks "alternate" get position type "L".
				if (mclsDocs.miIdDocType == 10 && pos.ItemChara == "alternate")
				{
					row["PosNr"]	= "Alt.";
					row["PosType"]	= "L";
				}
				#endregion
				
				#region Reruntrough Article data from dataprocessing tool
				row["DescriptionDetails"] = pos.DescriptionDetails;

				// Passed to both VAT lookups below.
				string dataNorm				= mclsDocs.VATSettings.ToString();
				string sArticleNumber	= pos.ArticleNumber;

				#region Remove Datanormprefix 
				// Loads the shop's address. If that supplier has a Datanorm prefix it is stripped
				// before the master lookup, e.g. prefix "AB" turns "AB1234" into "1234".
				if (mclsDocs.Recipients.Adress.Read(mclsShops.IdAdress.ToString()))
				{
					string dnPrefix = mclsDocs.Recipients.Adress.DatanormPraefix.ToString().Trim();
					if (dnPrefix.Length > 0)
					{
						if (sArticleNumber.StartsWith(dnPrefix))
						{
							sArticleNumber = sArticleNumber.Substring(dnPrefix.Length);
						}
					}
				}
				#endregion

				// Reading the article also loads it into mclsDocs.Articles, which the branches
				// below read from or overwrite.
				if (mclsDocs.Articles.Read(sArticleNumber))
				{
					row["IdArticle"] = sArticleNumber;

					// Without this option a known article keeps the shop's description and prices
					// and only gets its id.
					if (this.pchkCheckArticles.Checked)
					{
						row["DescriptionLine1"] = mclsDocs.Articles.DescriptionLine1;
						row["DescriptionLine2"] = mclsDocs.Articles.DescriptionLine2;

						// The shop's detail text wins unless it is empty.
						if (string.IsNullOrEmpty(ZallaFen.DataHandler.CString(row["DescriptionDetails"])))
						{
							row["DescriptionDetails"]    =	mclsDocs.Articles.DescriptionDetails;
						}

						row["PurchasePriceMisc"]	= mclsDocs.Articles.PurchasePrice;
						row["PurchaseRebatMisc"]	= mclsDocs.Articles.PurchaseRebat;
						row["IdVat"]				= mclsAppSettings.GetIdVATfromIDs(ZallaFen.DataHandler.CInt(mclsDocs.Articles.IdVAT), dataNorm, null);

                        int useAlternateSalesPrice = 0;
                        // The document's own recipient address, not the shop's, chooses the sales
                        // price tier. 0, an unreadable address or any value outside 1 to 4 uses
                        // the fixed sales price.
                        if (this.mclsDocs.Recipient.Adress.Read(this.mclsDocs.IdAdress.ToString()))
                        {
                            useAlternateSalesPrice = ZallaFen.DataHandler.CInt(this.mclsDocs.Recipient.Adress.UseAlternateSalesPrice);
                        }

                        switch (useAlternateSalesPrice)
                        {
                            case 0:
                                row["SalesPriceMisc"] = mclsDocs.Articles.SalesPriceFixed;
                                break;
                            case 1:
                                row["SalesPriceMisc"] = mclsDocs.Articles.SalesPriceAlternate1;
                                break;
                            case 2:
                                row["SalesPriceMisc"] = mclsDocs.Articles.SalesPriceAlternate2;
                                break;
                            case 3:
                                row["SalesPriceMisc"] = mclsDocs.Articles.SalesPriceAlternate3;
                                break;
                            case 4:
                                row["SalesPriceMisc"] = mclsDocs.Articles.SalesPriceAlternate4;
                                break;
                            default:
                                row["SalesPriceMisc"] = mclsDocs.Articles.SalesPriceFixed;
                                break;
                        }
						
						// The piece price is recalculated from master purchase, list and sales
						// prices with the row's surcharge; carriage and loading are zero for a
						// position.
						row["PiecePrice"]           = ZallaFen.Routines.CalcPiecePriceP(
							ZallaFen.DataHandler.CFloat(row["Quantity"]),
							ZallaFen.DataHandler.CDouble(row["PurchasePriceMisc"]),
							ZallaFen.DataHandler.CDouble(mclsDocs.Articles.ListPrice),
							ZallaFen.DataHandler.CDouble(row["SalesPriceMisc"]),
							ZallaFen.DataHandler.CUInt(row["PriceUnit"]),
							ZallaFen.DataHandler.CDouble(row["SurchargePercent"]),
							ZallaFen.DataHandler.CDouble(row["SalesPriceSalary"]),
							0, 0, 0f, 0f,       // Carriage, Loading - nothing for Position
							ZallaFen.DataHandler.CInt(row["CalcNetPlusSurcharge"]),
							ZallaFen.DataHandler.CBoolean(mclsDocs.DocsShowRebatInPiecePrice));
					}
				}
				else
				{
					// ArtikelNr nicht vorhanden, dann ggf anlegen
					if (this.pchkAddNewArticles.Checked)
					{
                        // Creates a master article from the ini defaults and then overlays the
                        // shop data. The sales price is first zeroed and then set to the per-piece
                        // shop price.
                        mclsDocs.Articles.Add();
						mclsDocs.Articles.ArticleType				= mclsAppSettings.IniValues.Article_DefaultArticleType;
						mclsDocs.Articles.IdCountryOfOrigin			= mclsAppSettings.IniValues.Adress_DefaultCountry;
						mclsDocs.Articles.IdVAT						= mclsAppSettings.IniValues.ArticleStandardVAT;
						mclsDocs.Articles.MustHaveStock				= mclsAppSettings.IniValues.ArticleMustHaveStock;
						mclsDocs.Articles.IdStockRoom				= mclsAppSettings.IniValues.ArticleDefaultIdStockroom;
						mclsDocs.Articles.IdPurchaseAccount			= mclsAppSettings.IniValues.Article_DefaultPurchaseAccount;
						mclsDocs.Articles.IdSalesAccount			= mclsAppSettings.IniValues.Article_DefaultSalesAccount;
						mclsDocs.Articles.SalesPriceMulti1			= mclsAppSettings.IniValues.Article_DefaultSalesSurcharge;
						mclsDocs.Articles.PurchasePrice				= 0;
						mclsDocs.Articles.SalesPriceFixed			= 0;

						mclsDocs.Articles.ID						= sArticleNumber;
						mclsDocs.Articles.DescriptionLine1			= pos.DescriptionLine1;
						mclsDocs.Articles.DescriptionDetails		= pos.DescriptionDetails;
						mclsDocs.Articles.IdSupplier1				= mclsShops.IdAdress;
						mclsDocs.Articles.PurchasePriceUnit			= 1;
						mclsDocs.Articles.SalesPriceUnit			= 1;
						mclsDocs.Articles.PurchaseMeasure			= pos.Einheit;
						mclsDocs.Articles.SalesMeasure				= pos.Einheit;

						// In welche Felder soll der Preis kopiert werden?														
                        mclsDocs.Articles.SalesPriceFixed           = dPiecePrice;

						// Purchase price per piece uses the offer price, not the net price; a zero
						// quantity again leads to 0.
						double dPurchasePrice                       = pos.OfferPrice / pos.Quantity;    // wegen Preiseinheit Rechnung
						if (Double.IsNaN(dPurchasePrice) || Double.IsInfinity(dPurchasePrice))
						{
							dPurchasePrice = 0;
						}
						mclsDocs.Articles.PurchasePrice             = dPurchasePrice;
						mclsDocs.Articles.Update();

						row["IdArticle"]			= sArticleNumber;
					}
					// Unknown articles always get the standard VAT, whether or not they were
					// created in the master.
					row["IdVat"] = mclsAppSettings.GetIdVATfromIDs(mclsAppSettings.IniValues.ArticleStandardVAT, dataNorm, null);

					// Recalculates only when the surcharge option is both visible and checked,
					// i.e. the document's CalcNetPlusSurcharge is 0. The list price is 0 because
					// no master data exists.
					if (pchkUseDocSurcharge.Checked && pchkUseDocSurcharge.Visible)
					{
						row["PiecePrice"] = ZallaFen.Routines.CalcPiecePriceP(
							ZallaFen.DataHandler.CFloat(row["Quantity"]), 
							ZallaFen.DataHandler.CDouble(row["PurchasePriceMisc"]), 
							0,
							ZallaFen.DataHandler.CDouble(row["SalesPriceMisc"]), 
							ZallaFen.DataHandler.CUInt(row["PriceUnit"]), 
							ZallaFen.DataHandler.CDouble(row["SurchargePercent"]),
							ZallaFen.DataHandler.CDouble(row["SalesPriceSalary"]),
							0, 0, 0f, 0f,       // Carriage, Loading - nothing for Position
							ZallaFen.DataHandler.CInt(row["CalcNetPlusSurcharge"]), 
							ZallaFen.DataHandler.CBoolean(mclsDocs.DocsShowRebatInPiecePrice)
							);
					}
				}
				#endregion
                
				// The position number follows the insert slot, so it depends on miInsertAt and on
				// how many rows were already inserted.
				row["PosNr"] = (this.miInsertAt + this.miRecordsProcessed + 1).ToString() + ".";
				// In test mode the row is built but neither inserted nor counted.
				if (!test)
				{
					if (mSDTextControl == null)
					{
						if (this.miInsertAt == -1)
						{
							mdtPos.Rows.Add(row);
						}
						else
						{
							mdtPos.Rows.InsertAt(row, this.miInsertAt + this.miRecordsProcessed);
						}
					}
					else
					{
						// TXTextControl Implementation
						ParamString ps = new ParamString("");
						// Every column is copied by name so the text control receives the full
						// row.
						foreach (DataColumn col in row.Table.Columns)
						{
							ps.SetValue(col.ColumnName, row[col.ColumnName]);
						}
						if (miInsertAt == -1)
						{
							// Appending places the row before the last existing detail row of the
							// text control.
							mSDTextControl.DetailRowInsert(mSDTextControl.DetailRowsCount()-1, AppRoutines.CParamString2TxParamString(ps),
								SDTextControl.enuExHandling.Retry);
						}
						else
						{
							mSDTextControl.DetailRowInsert(miInsertAt + miRecordsProcessed, AppRoutines.CParamString2TxParamString(ps),
								SDTextControl.enuExHandling.Retry);
						}
					}
					// Counted only after a successful insert, so ignored or failed rows do not
					// shift later insert positions.
					this.miRecordsProcessed += 1;
				}
			}
			catch (Exception exc)
			{
				// The failing position is appended to the message. Abort raises the import error
				// out of this method, Retry rebuilds the row from scratch in a nested call, and
				// Ignore drops this position.
				System.Exception exc1 = new Exception("Fehler: " + exc.Message + Environment.NewLine +
					"------------------------" + Environment.NewLine + "Position: " + pos.ToString(), exc);
				DialogResult result = mclsAppSettings.ExHandler.ShowException(exc1, MessageBoxButtons.AbortRetryIgnore);

				switch (result)
				{
					case DialogResult.Abort:
						mclsAppSettings.ExHandler.ThrowException(ExHandler.enuMsgNoPs.ImportOfArticles);
						break;

					case DialogResult.Retry:
						this.AddRecord(pos, test, order);
						break;

					case DialogResult.Ignore:
						break;
				}
			}
		}

		/// <summary>
		/// Returns an mdtPos-shaped table of the positions to send; it is empty when existing
		/// positions are not to be used. Only rows of type "A" are taken. With the supplier-only
		/// option, an article must also exist in the master with the shop's address as its first
		/// supplier.
		/// </summary>
		private System.Data.DataTable PrepareTable()
		{
			System.Data.DataTable controlledTable = mdtPos.Clone();

			bool Fill = false;
			string Key = "";
            string posType = "";

			ParamString ps = null;

			if (pchkUseDocArticles.Checked)
			{
				int rowCount = 0;
				if (this.mSDTextControl == null)
				{
					rowCount = mdtPos.Rows.Count;
				}
				else
				{
					rowCount = mSDTextControl.PosDatas.Count;
				}

				for (int i = 0; i < rowCount; i++)
				{
					Fill = false;
					Key = "";
                    posType = "";

					if (mSDTextControl != null)
					{
                        // Text-control positions are parsed from their string form, so mdtPos is
                        // not read in this mode.
                        ps = new ParamString(mSDTextControl.PosDatas[i].ToString());
					}

					if (mSDTextControl == null)
					{
						posType = ZallaFen.DataHandler.CString(mdtPos.Rows[i]["PosType"]);
					}
					else
					{
						posType = ps.GetValue("PosType").ToString();
					}

					if (posType == "A")
					{
						if (pchkUseOnlySuppliersArticle.Checked)
						{
							if (mSDTextControl == null)
							{
								Key = ZallaFen.DataHandler.CString(mdtPos.Rows[i]["IdArticle"]);
							}
							else
							{
								Key = ps.GetValue("IdArticle").ToString();
							}

							// This read also reloads mclsDocs.Articles, replacing whatever article
							// it held.
							if (this.mclsDocs.Articles.Read(Key) && ZallaFen.DataHandler.CString(this.mclsDocs.Articles.IdSupplier1) == ZallaFen.DataHandler.CString(this.mclsShops.IdAdress))
							{
								Fill = true;
							}
						}
						else
						{
							Fill = true;
						}
					}

					if (Fill)
					{
						DataRow controlledRow = controlledTable.NewRow();
						if (mSDTextControl == null)
						{
							// Values are copied rather than the row being moved, so mdtPos is left
							// unchanged.
							controlledRow.ItemArray = mdtPos.Rows[i].ItemArray;
						}
						else
						{
							ParamString.ToDataRow(ps, ref controlledRow);
						}

						controlledTable.Rows.Add(controlledRow);
					}
				}
			}
			return controlledTable;
		}

        #endregion
			
		#region Combos
		/// <summary>
		/// Must succeed before StartProcess uses mclsShops. It returns false when nothing is
		/// selected or no shop record matches the selected value.
		/// </summary>
		private bool GetShopFromCombo()
		{
			bool result = false;
			string sId = ZallaFen.DataHandler.CString(cmbShops.SelectedValue);
			if (mclsShops.Read(sId))
			{
				result = true;
			}
			return result;
		}

		private void ComboShopsFill()
		{
			try
			{
                // Load errors are shown to the user and not rethrown, leaving an empty combo that
                // StartProcess then rejects.
                this.mclsShops.FillListControl(this.cmbShops);
				if (cmbShops.Properties.Items.Count > 0)
				{
					cmbShops.SelectedIndex = 0;
				}
			}
			catch (Exception exc)
			{
					mclsAppSettings.ExHandler.ShowException(exc);
			}
		}
		#endregion

		#endregion
	}
}
