/*
 * Shows a dialog that links an invoice document, chosen by its ID, to a source merchandise
 * document. The constructor takes the app settings, the source document and a parameter string of
 * position data. On load, those parameter values are shown in the controls. When an invoice ID is
 * typed or picked through the search dialog, it is read into a second DocsMerchandise object,
 * whose date, company and gross sum are then shown. Editing the ID clears the shown values and
 * raises a re-read flag, which the Leave and OK handlers check. On OK, the invoice gets a
 * specification and the source keys, any other invoice named in the position data is unlinked, and
 * the form values are written back into PosDatas for the caller to read together with OkClicked.
 */
using System;
using System.Windows.Forms;

using DevExpress.XtraEditors;

using ZallaFen;
using ZallaFen.Controls;
using ZallaFen.Controls.IO;

using ZenlaVik.Tables;

namespace ZenlaVik
{
	
	public class frmDocsMerchandise_PartInvoice : DevExpress.XtraEditors.XtraForm
	{
		
		#region Fields
		
		private AppSettings mclsAppSettings;
		private DocsMerchandise mclsDocs;
		/// <summary>
		/// Created once in the constructor and reused for every read, edit and update in this form,
		/// so after each call it holds whichever invoice was read last.
		/// </summary>
		private DocsMerchandise mclsPartInvoice;
		/// <summary>
		/// Shown in the controls on Load and replaced with the control values when OK succeeds.
		/// </summary>
		private ParamString mPosDatas;
		/// <summary>
		/// Set only at the end of a successful OK, so the caller sees false after Cancel or after
		/// any failure.
		/// </summary>
		private bool mbOkClicked;
		/// <summary>
		/// True while the shown values may not match the ID text. Load and ptxtIdDoc_TextChanged
		/// set it, and a successful ReadAndDisplayInvoice clears it.
		/// </summary>
		private bool mbReRead;
		private System.Windows.Forms.Label lblKurztext1;
		private DevExpress.XtraEditors.SimpleButton btnOk;
		private DevExpress.XtraEditors.SimpleButton btnCancel;
		private ZallaFen.Controls.IO.SDTextBox ptxtIdDoc;
		private DevExpress.XtraEditors.SimpleButton btnSearchDoc;
		private System.Windows.Forms.Label lblDocDate;
		private ZallaFen.Controls.IO.SDTextBox ptxtSumInclRebatExclVat;
		private System.Windows.Forms.Label lblSumInclRebatExclVat;
		private ZallaFen.Controls.IO.SDTextBox ptxtVatAmount;
		private System.Windows.Forms.Label lblVAT;
		private System.Windows.Forms.Label lblSumInclRebatInclVat;
		private ZallaFen.Controls.IO.SDTextBox ptxtVatPercent;
		private ZallaFen.Controls.IO.SDCalcEdit ptxtSumInclRebatInclVat;
		private System.Windows.Forms.Label lblIdCompany;
		private ZallaFen.Controls.IO.SDTextBox ptxtIdCompany;
		private DevExpress.XtraEditors.GroupControl groupControlDatas;
		private DevExpress.XtraEditors.PanelControl panelControl1;
		private ZallaFen.Controls.SDDateTimePicker ptxtDocDate;
		private DevExpress.XtraEditors.SimpleButton btnShowDoc;
		private System.ComponentModel.IContainer components;
		
		#endregion
		
		#region Constructor

		public frmDocsMerchandise_PartInvoice(AppSettings clsX, DocsMerchandise clsDocs, ParamString PosDatas)
		{
            mclsAppSettings = clsX;
            mclsAppSettings.SetFormValues(this);

            //This call is required by the Windows Form Designer.
            InitializeComponent();

            //Configure the form
            mclsAppSettings.SetupForm(this);

            mclsDocs = clsDocs;
            mPosDatas = PosDatas;
            // Opened for the source document's company and the Invoice document type.
            mclsPartInvoice = new DocsMerchandise(mclsAppSettings.Connection, System.Convert.ToInt32(mclsDocs.IdCompany), (int)enuDocType.Invoice, mclsAppSettings.IniValues.Docs_CalculateDistinctSums);
        }

        #endregion

        #region Properties

        public ParamString PosDatas
        {
            get
            {
                return mPosDatas;
            }
        }

        public bool OkClicked
        {
            get
            {
                return mbOkClicked;
            }
        }

        #endregion

        #region Methods

        #region CreateFormBorderPainter

        protected override DevExpress.Skins.XtraForm.FormPainter CreateFormBorderPainter()
        {
            return new XtraFormPainter(this, this.LookAndFeel, GlobalSettings.WinFormsDefaultFontName);
        }

        #endregion

        #region DisplayNetAmount

        /// <summary>
        /// Derives the net sum and the VAT amount from the gross field and the VAT percent field.
        /// The VAT amount is gross minus the base price that Routines.CalcBasePrice returns. For
        /// example, gross 119 with a base price of 100 shows 19.00 as VAT and 100.00 as net.
        /// </summary>
        private void DisplayNetAmount()
        {
            float fVatPercent;
            double dblSumRebatInclVat;
            double dblBasePrice;

            fVatPercent = DataHandler.CFloat(ptxtVatPercent.Text);
            dblSumRebatInclVat = DataHandler.CDouble(ptxtSumInclRebatInclVat.Text);
            dblBasePrice = Routines.CalcBasePrice(dblSumRebatInclVat, fVatPercent);

            ptxtVatAmount.Text = DataHandler.FormatValue(dblSumRebatInclVat - dblBasePrice, "#,##0.00");
            ptxtSumInclRebatExclVat.Text = DataHandler.FormatValue(dblBasePrice, "#,##0.00");
        }

        #endregion

        #region SearchInvoice

        /// <summary>
        /// Edit mode is requested only when an ID is already entered, and that ID is passed as the
        /// search default. The search form is disposed before its selection is used. An empty
        /// selection leaves the field unchanged. Read errors are thrown and then shown here.
        /// </summary>
        private void SearchInvoice()
        {
            try
            {   
                string strId = ptxtIdDoc.Text;
                bool bEditMode = (string.IsNullOrEmpty(strId) ? false : true);
                frmDocsSearching frm = new frmDocsSearching(mclsAppSettings, bEditMode);

                // Parametrisieren
                frm.miParamDocType = (int)enuDocType.Invoice;
                frm.msDefaultValue = strId;
                frm.Text = mclsPartInvoice.DocText((int)enuDocType.Invoice);
                frm.ShowDialog();

                string strID = frm.SelectedID;
                frm.Dispose();

                if (!string.IsNullOrEmpty(strID))
                {
                    // The text is set before the read, so any clearing by ptxtIdDoc_TextChanged
                    // happens before the read fills the fields and resets mbReRead.
                    ptxtIdDoc.Text = strID;
                    ReadAndDisplayInvoice(ZallaFen.ExHandler.enuExHandling.ThrowException);
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        #endregion

        #region Dispose

        protected override void Dispose(bool disposing)
        {
            // Form values are saved through the settings before the components are released.
            mclsAppSettings.SetIniFormValues(this);
            if (disposing && components != null)
			{
				components.Dispose();
			}
			
			base.Dispose(disposing);
		}

        #endregion

        #region ReadAndDisplayInvoice

        /// <summary>
        /// Read is always called with ThrowException, so every failure reaches the catch, where
        /// iOnEx decides the handling. Returns true on success and false when an exception was
        /// handled.
        /// </summary>
        private bool ReadAndDisplayInvoice(ZallaFen.ExHandler.enuExHandling iOnEx)
		{
			
			try
			{
				mclsPartInvoice.Read(ptxtIdDoc.Text, ExHandler.enuExHandling.ThrowException);
				

				ptxtIdCompany.Text = mclsPartInvoice.IdCompany.ToString();
				ptxtDocDate.Text = DataHandler.FormatValue(mclsPartInvoice.DocDate, DataTypes.enuSDTypeCodes.DateTime);

                float fVatPercent = 0;
                double[] dblArrSumIdVat = mclsPartInvoice.Sums((int)DocsMerchandise.enuSums.SumIdVat);

                // The VAT percent comes from the ratio of the second sum to the first. For
                // example, sums of 100 and 119 give (1.19 - 1) * 100 = 19.
                fVatPercent = (DataHandler.CFloat(dblArrSumIdVat[1] / dblArrSumIdVat[0]) - 1) * 100;

                ptxtDocDate.DateTime = DataHandler.CDate(mclsPartInvoice.DocDate);
                // The VAT percent is set before the gross text because setting the gross fires
                // ptxtSumInclRebatInclVat_TextChanged, which recalculates the net amount from the
                // percent already in the field.
                ptxtVatPercent.Text = DataHandler.FormatValue(fVatPercent, DataTypes.enuSDTypeCodes.Decimal_w);
                ptxtSumInclRebatInclVat.Text = DataHandler.FormatValue(dblArrSumIdVat[1], DataTypes.enuSDTypeCodes.Decimal_w);

              
				mbReRead = false;
				return true;
			}
			catch (Exception Exc)
			{
				mclsAppSettings.ExHandler.HandleException(Exc, iOnEx);
				return false;
			}
		}
		
		#endregion
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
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
            this.btnOk = new DevExpress.XtraEditors.SimpleButton();
            this.lblKurztext1 = new System.Windows.Forms.Label();
            this.ptxtIdDoc = new ZallaFen.Controls.IO.SDTextBox();
            this.btnSearchDoc = new DevExpress.XtraEditors.SimpleButton();
            this.lblDocDate = new System.Windows.Forms.Label();
            this.ptxtSumInclRebatExclVat = new ZallaFen.Controls.IO.SDTextBox();
            this.lblSumInclRebatExclVat = new System.Windows.Forms.Label();
            this.ptxtVatAmount = new ZallaFen.Controls.IO.SDTextBox();
            this.lblVAT = new System.Windows.Forms.Label();
            this.lblSumInclRebatInclVat = new System.Windows.Forms.Label();
            this.ptxtVatPercent = new ZallaFen.Controls.IO.SDTextBox();
            this.ptxtSumInclRebatInclVat = new ZallaFen.Controls.IO.SDCalcEdit();
            this.ptxtIdCompany = new ZallaFen.Controls.IO.SDTextBox();
            this.lblIdCompany = new System.Windows.Forms.Label();
            this.groupControlDatas = new DevExpress.XtraEditors.GroupControl();
            this.btnShowDoc = new DevExpress.XtraEditors.SimpleButton();
            this.ptxtDocDate = new ZallaFen.Controls.SDDateTimePicker();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtIdDoc.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtSumInclRebatExclVat.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtVatAmount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtVatPercent.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtSumInclRebatInclVat.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtIdCompany.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlDatas)).BeginInit();
            this.groupControlDatas.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtDocDate.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtDocDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(225, 218);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem1.Text = "Abbrechen";
            superToolTip1.Items.Add(toolTipTitleItem1);
            this.btnCancel.SuperTip = superToolTip1;
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOk.Location = new System.Drawing.Point(179, 218);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem2.Text = "Übernehmen";
            superToolTip2.Items.Add(toolTipTitleItem2);
            this.btnOk.SuperTip = superToolTip2;
            this.btnOk.TabIndex = 1;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // lblKurztext1
            // 
            this.lblKurztext1.Location = new System.Drawing.Point(7, 27);
            this.lblKurztext1.Name = "lblKurztext1";
            this.lblKurztext1.Size = new System.Drawing.Size(177, 17);
            this.lblKurztext1.TabIndex = 0;
            this.lblKurztext1.Text = "Rechnungs-Nr.";
            // 
            // ptxtIdDoc
            // 
            this.ptxtIdDoc.DataField = "IdDoc";
            this.ptxtIdDoc.Location = new System.Drawing.Point(7, 44);
            this.ptxtIdDoc.MaxLength = 0;
            this.ptxtIdDoc.Name = "ptxtIdDoc";
            this.ptxtIdDoc.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtIdDoc.Size = new System.Drawing.Size(104, 20);
            this.ptxtIdDoc.TabIndex = 1;
            this.ptxtIdDoc.TypeCode = ZallaFen.DataTypes.enuSDTypeCodes.None;
            this.ptxtIdDoc.UseParentFont = true;
            this.ptxtIdDoc.TextChanged += new System.EventHandler(this.ptxtIdDoc_TextChanged);
            this.ptxtIdDoc.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ptxtIdDoc_KeyPress);
            this.ptxtIdDoc.Leave += new System.EventHandler(this.ptxtIdDoc_Leave);
            // 
            // btnSearchDoc
            // 
            this.btnSearchDoc.Location = new System.Drawing.Point(117, 44);
            this.btnSearchDoc.Name = "btnSearchDoc";
            this.btnSearchDoc.Size = new System.Drawing.Size(20, 20);
            this.btnSearchDoc.TabIndex = 2;
            this.btnSearchDoc.Text = "...";
            this.btnSearchDoc.Click += new System.EventHandler(this.btnSearchDoc_Click);
            // 
            // lblDocDate
            // 
            this.lblDocDate.Location = new System.Drawing.Point(7, 155);
            this.lblDocDate.Name = "lblDocDate";
            this.lblDocDate.Size = new System.Drawing.Size(70, 20);
            this.lblDocDate.TabIndex = 11;
            this.lblDocDate.Text = "Datum";
            this.lblDocDate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ptxtSumInclRebatExclVat
            // 
            this.ptxtSumInclRebatExclVat.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.ptxtSumInclRebatExclVat.DataField = "SumInclRebatExclVat";
            this.ptxtSumInclRebatExclVat.Location = new System.Drawing.Point(139, 87);
            this.ptxtSumInclRebatExclVat.MaxLength = 0;
            this.ptxtSumInclRebatExclVat.Name = "ptxtSumInclRebatExclVat";
            this.ptxtSumInclRebatExclVat.Properties.Appearance.Options.UseTextOptions = true;
            this.ptxtSumInclRebatExclVat.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.ptxtSumInclRebatExclVat.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtSumInclRebatExclVat.Properties.ReadOnly = true;
            this.ptxtSumInclRebatExclVat.Size = new System.Drawing.Size(112, 20);
            this.ptxtSumInclRebatExclVat.TabIndex = 7;
            this.ptxtSumInclRebatExclVat.TypeCode = ZallaFen.DataTypes.enuSDTypeCodes.None;
            this.ptxtSumInclRebatExclVat.UseParentFont = true;
            // 
            // lblSumInclRebatExclVat
            // 
            this.lblSumInclRebatExclVat.Location = new System.Drawing.Point(136, 67);
            this.lblSumInclRebatExclVat.Name = "lblSumInclRebatExclVat";
            this.lblSumInclRebatExclVat.Size = new System.Drawing.Size(100, 16);
            this.lblSumInclRebatExclVat.TabIndex = 5;
            this.lblSumInclRebatExclVat.Text = "Nettosumme";
            this.lblSumInclRebatExclVat.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ptxtVatAmount
            // 
            this.ptxtVatAmount.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.ptxtVatAmount.DataField = "VatAmount";
            this.ptxtVatAmount.Location = new System.Drawing.Point(77, 131);
            this.ptxtVatAmount.MaxLength = 0;
            this.ptxtVatAmount.Name = "ptxtVatAmount";
            this.ptxtVatAmount.Properties.Appearance.Options.UseTextOptions = true;
            this.ptxtVatAmount.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.ptxtVatAmount.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtVatAmount.Properties.ReadOnly = true;
            this.ptxtVatAmount.Size = new System.Drawing.Size(174, 20);
            this.ptxtVatAmount.TabIndex = 10;
            this.ptxtVatAmount.TypeCode = ZallaFen.DataTypes.enuSDTypeCodes.None;
            this.ptxtVatAmount.UseParentFont = true;
            // 
            // lblVAT
            // 
            this.lblVAT.Location = new System.Drawing.Point(7, 110);
            this.lblVAT.Name = "lblVAT";
            this.lblVAT.Size = new System.Drawing.Size(146, 18);
            this.lblVAT.TabIndex = 8;
            this.lblVAT.Text = "Mwst. %";
            this.lblVAT.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblSumInclRebatInclVat
            // 
            this.lblSumInclRebatInclVat.Location = new System.Drawing.Point(7, 67);
            this.lblSumInclRebatInclVat.Name = "lblSumInclRebatInclVat";
            this.lblSumInclRebatInclVat.Size = new System.Drawing.Size(114, 16);
            this.lblSumInclRebatInclVat.TabIndex = 4;
            this.lblSumInclRebatInclVat.Text = "Bruttosumme";
            this.lblSumInclRebatInclVat.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ptxtVatPercent
            // 
            this.ptxtVatPercent.DataField = "VatPercent";
            this.ptxtVatPercent.Location = new System.Drawing.Point(7, 130);
            this.ptxtVatPercent.MaxLength = 0;
            this.ptxtVatPercent.Name = "ptxtVatPercent";
            this.ptxtVatPercent.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtVatPercent.Properties.ReadOnly = true;
            this.ptxtVatPercent.Size = new System.Drawing.Size(64, 20);
            this.ptxtVatPercent.TabIndex = 9;
            this.ptxtVatPercent.TypeCode = ZallaFen.DataTypes.enuSDTypeCodes.None;
            this.ptxtVatPercent.UseParentFont = true;
            // 
            // ptxtSumInclRebatInclVat
            // 
            this.ptxtSumInclRebatInclVat.DataField = "SumInclRebatInclVat";
            this.ptxtSumInclRebatInclVat.Location = new System.Drawing.Point(7, 86);
            this.ptxtSumInclRebatInclVat.MaxLength = 0;
            this.ptxtSumInclRebatInclVat.Name = "ptxtSumInclRebatInclVat";
            this.ptxtSumInclRebatInclVat.Properties.Appearance.Options.UseTextOptions = true;
            this.ptxtSumInclRebatInclVat.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.ptxtSumInclRebatInclVat.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F11);
            this.ptxtSumInclRebatInclVat.Size = new System.Drawing.Size(104, 20);
            this.ptxtSumInclRebatInclVat.TabIndex = 6;
            this.ptxtSumInclRebatInclVat.TypeCode = ZallaFen.DataTypes.enuSDTypeCodes.None;
            this.ptxtSumInclRebatInclVat.UseParentFont = true;
            this.ptxtSumInclRebatInclVat.TextChanged += new System.EventHandler(this.ptxtSumInclRebatInclVat_TextChanged);
            // 
            // ptxtIdCompany
            // 
            this.ptxtIdCompany.DataField = "IdCompany";
            this.ptxtIdCompany.Location = new System.Drawing.Point(77, 181);
            this.ptxtIdCompany.MaxLength = 0;
            this.ptxtIdCompany.Name = "ptxtIdCompany";
            this.ptxtIdCompany.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtIdCompany.Properties.ReadOnly = true;
            this.ptxtIdCompany.Size = new System.Drawing.Size(34, 20);
            this.ptxtIdCompany.TabIndex = 13;
            this.ptxtIdCompany.TypeCode = ZallaFen.DataTypes.enuSDTypeCodes.None;
            this.ptxtIdCompany.UseParentFont = true;
            // 
            // lblIdCompany
            // 
            this.lblIdCompany.Location = new System.Drawing.Point(7, 182);
            this.lblIdCompany.Name = "lblIdCompany";
            this.lblIdCompany.Size = new System.Drawing.Size(88, 17);
            this.lblIdCompany.TabIndex = 14;
            this.lblIdCompany.Text = "Mandant";
            this.lblIdCompany.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // groupControlDatas
            // 
            this.groupControlDatas.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.groupControlDatas.AppearanceCaption.Options.UseFont = true;
            this.groupControlDatas.AppearanceCaption.Options.UseTextOptions = true;
            this.groupControlDatas.AppearanceCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.groupControlDatas.Controls.Add(this.btnShowDoc);
            this.groupControlDatas.Controls.Add(this.ptxtDocDate);
            this.groupControlDatas.Controls.Add(this.ptxtIdDoc);
            this.groupControlDatas.Controls.Add(this.lblKurztext1);
            this.groupControlDatas.Controls.Add(this.ptxtIdCompany);
            this.groupControlDatas.Controls.Add(this.ptxtVatAmount);
            this.groupControlDatas.Controls.Add(this.lblDocDate);
            this.groupControlDatas.Controls.Add(this.ptxtVatPercent);
            this.groupControlDatas.Controls.Add(this.ptxtSumInclRebatInclVat);
            this.groupControlDatas.Controls.Add(this.btnSearchDoc);
            this.groupControlDatas.Controls.Add(this.ptxtSumInclRebatExclVat);
            this.groupControlDatas.Controls.Add(this.lblVAT);
            this.groupControlDatas.Controls.Add(this.lblIdCompany);
            this.groupControlDatas.Controls.Add(this.lblSumInclRebatInclVat);
            this.groupControlDatas.Controls.Add(this.lblSumInclRebatExclVat);
            this.groupControlDatas.Location = new System.Drawing.Point(6, 5);
            this.groupControlDatas.Name = "groupControlDatas";
            this.groupControlDatas.Size = new System.Drawing.Size(262, 208);
            this.groupControlDatas.TabIndex = 0;
            this.groupControlDatas.Text = "Daten";
            // 
            // btnShowDoc
            // 
            this.btnShowDoc.Location = new System.Drawing.Point(143, 44);
            this.btnShowDoc.Name = "btnShowDoc";
            this.btnShowDoc.Size = new System.Drawing.Size(20, 20);
            toolTipTitleItem3.Text = "Dokument anzeigen";
            superToolTip3.Items.Add(toolTipTitleItem3);
            this.btnShowDoc.SuperTip = superToolTip3;
            this.btnShowDoc.TabIndex = 3;
            this.btnShowDoc.TabStop = false;
            this.btnShowDoc.Click += new System.EventHandler(this.btnShowDoc_Click);
            // 
            // ptxtDocDate
            // 
            this.ptxtDocDate.DataField = "DocDate";
            this.ptxtDocDate.EditValue = new System.DateTime(((long)(0)));
            this.ptxtDocDate.Location = new System.Drawing.Point(77, 156);
            this.ptxtDocDate.Modified = true;
            this.ptxtDocDate.Name = "ptxtDocDate";
            this.ptxtDocDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)});
            this.ptxtDocDate.Properties.Mask.EditMask = "";
            this.ptxtDocDate.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.ptxtDocDate.Properties.NullDate = new System.DateTime(((long)(0)));
            this.ptxtDocDate.Properties.ReadOnly = true;
            this.ptxtDocDate.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.ptxtDocDate.ReadOnly = true;
            this.ptxtDocDate.Size = new System.Drawing.Size(89, 20);
            this.ptxtDocDate.TabIndex = 12;
            this.ptxtDocDate.UseParentFont = true;
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.groupControlDatas);
            this.panelControl1.Controls.Add(this.btnCancel);
            this.panelControl1.Controls.Add(this.btnOk);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl1.Location = new System.Drawing.Point(0, 0);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(273, 265);
            this.panelControl1.TabIndex = 0;
            // 
            // frmDocsMerchandise_PartInvoice
            // 
            this.ClientSize = new System.Drawing.Size(273, 265);
            this.Controls.Add(this.panelControl1);
            this.Name = "frmDocsMerchandise_PartInvoice";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Teilrechnung";
            this.Load += new System.EventHandler(this.frmDocsMerchandise_PartInvoice_Load);
            ((System.ComponentModel.ISupportInitialize)(this.ptxtIdDoc.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtSumInclRebatExclVat.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtVatAmount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtVatPercent.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtSumInclRebatInclVat.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtIdCompany.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlDatas)).EndInit();
            this.groupControlDatas.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ptxtDocDate.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtDocDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		
		#region Event handlers
		
		/// <summary>
		/// The parameter values are displayed first, then the net amount is computed, then the VAT
		/// percent field is set from the "VatPercent" parameter, passing 0 as the fallback
		/// argument.
		/// </summary>
		private void frmDocsMerchandise_PartInvoice_Load(object sender, System.EventArgs e)
		{
			try
			{
				ScreenHandler.DisplayParamStringAtForm(this, mPosDatas);
				
				DisplayNetAmount();
				ptxtVatPercent.Text = DataHandler.FormatValue(mPosDatas.GetValue("VatPercent", 0), DataTypes.enuSDTypeCodes.Decimal_w);
				
				// For an updatable source document with no invoice ID yet (the ID text converts to
				// 0), the flag is set so that OK reads the invoice instead of relying on the shown
				// fields.
				if (mclsDocs.IsUpdateable == true)
				{
					if (DataHandler.CInt(ptxtIdDoc.Text) == 0)
					{
						mbReRead = true;
					}
				}
				else
				{
					//Mode readonly
					ScreenHandler.SetEditMode(ptxtIdDoc, false);
					ScreenHandler.SetEditMode(ptxtSumInclRebatInclVat, false);
					// In read-only mode, the ID and gross fields are locked and OK is hidden, so
					// the dialog can only be viewed and cancelled.
					btnOk.Visible = false;
				}
				
				mclsAppSettings.IndivAfterOpen(this, true);
			}
			catch (Exception Exc)
			{
				mclsAppSettings.ExHandler.HandleException(Exc, ZallaFen.ExHandler.enuExHandling.AllowContinue);
			}
		}
		
		private void btnOk_Click(object sender, System.EventArgs e)
		{
			try
			{
				// When the flag is set, the invoice is read and redisplayed. Otherwise the fields
				// already match the ID and a plain read is enough.
				if (mbReRead == true)
				{
					ReadAndDisplayInvoice(ZallaFen.ExHandler.enuExHandling.ThrowException);
				}
				else
				{
					//Checks have already been performed
					mclsPartInvoice.Read(ptxtIdDoc.Text, ExHandler.enuExHandling.ThrowException);
				}

				mclsPartInvoice.Edit();

				mclsPartInvoice.IdDocSpecification = (int)enuDocSpecification.PartInvoice;
				// The invoice is marked as PartInvoice, unless the source document is an
				// AdvanceInvoice, in which case it gets that specification.
				if (DataHandler.CInt(mclsDocs.IdDocSpecification) == (int)enuDocSpecification.AdvanceInvoice)
				{
					mclsPartInvoice.IdDocSpecification = (int)enuDocSpecification.AdvanceInvoice;
				}

                // The source keys record which document this invoice belongs to.
                mclsPartInvoice.SourceIdCompany = (object)mclsDocs.IdCompany;
                mclsPartInvoice.SourceIdDoc = (object)mclsDocs.IdDoc;
                mclsPartInvoice.SourceIdDocType = (object)mclsDocs.IdDocType;

                mclsPartInvoice.Update();

                //IdDoc der Ursprungsrechnung aktualisieren
                if (mPosDatas.GetValue("IdDoc").ToString() != "0" && mPosDatas.GetValue("IdDoc").ToString() != ptxtIdDoc.Text)
                {
                    mclsPartInvoice.Read(mPosDatas.GetValue("IdDoc").ToString(), ExHandler.enuExHandling.ThrowException);
                    mclsPartInvoice.Edit();
                    mclsPartInvoice.IdDocSpecification = "0";

                    mclsPartInvoice.SourceIdCompany = (object)"0";
                    mclsPartInvoice.SourceIdDoc = (object)"0";
                    mclsPartInvoice.SourceIdDocType = (object)"0";

                    mclsPartInvoice.Update();
                }

				mPosDatas = ScreenHandler.AcceptParamStringFromForm(this, mPosDatas);
				mPosDatas.SetValue("IdDocType", (int)enuDocType.Invoice);
                // A payment amount already present in the position data is kept. Only an empty one
                // is filled from the invoice object.
                if (string.IsNullOrEmpty(DataHandler.CString(mPosDatas.GetValue("AmountOfPayment"))))
                {
                    mPosDatas.SetValue("AmountOfPayment", mclsPartInvoice.AmountOfPayment);
                }

				mbOkClicked = true;

				//Close
				this.Close();
			}
			catch (Exception Exc)
			{
				mclsAppSettings.ExHandler.ShowException(Exc);
			}
		}
		
		/// <summary>
		/// Reads the invoice by the entered ID and prints it through a fresh DocsMerchandise built
		/// from that invoice's company and type. Non-numeric IDs only produce a message.
		/// </summary>
		private void btnShowDoc_Click(object sender, System.EventArgs e)
		{
			try
			{
				mclsPartInvoice.Read(ptxtIdDoc.Text, ExHandler.enuExHandling.ThrowException);

				int iIdDocType = DataHandler.CInt(mclsPartInvoice.IdDocType);
				string strIdDoc = DataHandler.CString(mclsPartInvoice.IdDoc);
				string strIdCompany = DataHandler.CString(mclsPartInvoice.IdCompany);

				if (DataHandler.IsNumeric(strIdDoc))
				{
					DocsMerchandise clsDocsPrint = new DocsMerchandise(mclsAppSettings.Connection, DataHandler.CInt(strIdCompany), iIdDocType, mclsAppSettings.IniValues.Docs_CalculateDistinctSums);
					clsDocsPrint.AppPath = AppSettings.AppPath;

					clsDocsPrint.Read(strIdDoc, ExHandler.enuExHandling.ThrowException);

                    AppRoutines.PrintDocument(clsDocsPrint, true, "", mclsAppSettings);
				}
				else
				{
					mclsAppSettings.DisplayMessage("Es können nur interne Dokumente angezeigt werden !");
				}
			}
			catch (Exception Exc)
			{
				mclsAppSettings.ExHandler.ShowException(Exc);
			}
		}
		
		/// <summary>
		/// Closes without setting mbOkClicked, so OkClicked stays false and PosDatas stays
		/// unchanged.
		/// </summary>
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			this.Close();
        }

        private void ptxtIdDoc_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Enter opens the search, and marking the key handled stops further processing of
                // it.
                if (e.KeyChar == (char)Keys.Enter)
                {
                    SearchInvoice();
                    e.Handled = true;
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        private void btnSearchDoc_Click(object sender, EventArgs e)
        {
            SearchInvoice();
        }

        private void ptxtIdDoc_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // Only changes made while the field has focus clear the values and set the flag.
                // Text set while it lacks focus, such as the values shown on Load, leaves them
                // alone.
                if (ptxtIdDoc.Focused == true)
                {
                    ptxtDocDate.Text = "";
                    ptxtSumInclRebatExclVat.Text = "";
                    ptxtSumInclRebatInclVat.Text = "";
                    ptxtVatAmount.Text = "";
                    ptxtVatPercent.Text = "";
                    mbReRead = true;
                }
            }
            catch (Exception Exc)
            {
                mclsAppSettings.ExHandler.HandleException(Exc, ZallaFen.ExHandler.enuExHandling.Silent);
            }
        }

        private void ptxtIdDoc_Leave(object sender, EventArgs e)
        {
            if (mbReRead == true)
            {
                // The re-read passes the enum's default value as its exception handling mode.
                ReadAndDisplayInvoice(default(ExHandler.enuExHandling));
            }
        }

		private void ptxtSumInclRebatInclVat_TextChanged(object sender, System.EventArgs e)
		{
			// Runs on every gross change, including those made by ReadAndDisplayInvoice and by the
			// clearing in ptxtIdDoc_TextChanged, so the net and VAT fields follow the gross field.
			DisplayNetAmount();	
		}

        #endregion

        #endregion
    }
}
