/*
 * Lays out the form's position-entry editors, labels and bottom buttons, then registers every menu
 * item with barManager1 and fills the top bar.
 */
using System;
using System.Collections.Generic;
using System.Resources;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using SDHelpers;
using ZenlaVik01;
using SDControls;
using SDDataHandler;
using AlneZo;
using NORNENIX;
using SDXMLInvoice;
using SDZugFerd;
using CalreZa;
using ZallaFen.OpenStreetMap;
using ZallaFen.Controls.IO;
using SDGlobalSettings;

namespace ZenlaVik
{
	public partial class frmDocsMerchandise : DevExpress.XtraEditors.XtraForm
	{
        /// <summary>
        /// Most price and quantity editors share txtEditControl_TextChanged and Alternate_KeyDown,
        /// so changing either handler affects all of them; txtSurcharge calls
        /// txtEditControl_TextChanged on Leave instead.
        /// </summary>
        private void InitializeComponentPart2()
        {
            // 
            // frmDocsMerchandise - Controls
            //

            #region -- Unterelemente außerhalb von Containern --

            // 
            // txtSalesPrice
            //
            txtSalesPrice.UseParentFont = true;
            txtSalesPrice.Visible = false;

            //
            // txtPurchaseRebat
            //
            txtPurchaseRebat.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            txtPurchaseRebat.DataField = "";
            txtPurchaseRebat.Location = new System.Drawing.Point(168, 111);
            txtPurchaseRebat.MaxLength = 0;
            txtPurchaseRebat.Name = "txtPurchaseRebat";
            txtPurchaseRebat.Properties.Appearance.Options.UseTextOptions = true;
            txtPurchaseRebat.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            txtPurchaseRebat.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F11);
            txtPurchaseRebat.Size = new System.Drawing.Size(48, 20);
            txtPurchaseRebat.TabIndex = 83;
            txtPurchaseRebat.TypeCode = UserControlTypeCodes.KeepAsIs;
            txtPurchaseRebat.UseParentFont = true;
            txtPurchaseRebat.TextChanged += new System.EventHandler(this.txtEditControl_TextChanged);
            // 
            // txtLoanSum
            // 
            this.txtLoanSum.DataField = "";
            this.txtLoanSum.Location = new System.Drawing.Point(55, 68);
            this.txtLoanSum.MaxLength = 0;
            this.txtLoanSum.Name = "txtLoanSum";
            ((RepositoryItemShowNullValuePromptTextEdit)this.txtLoanSum.Properties).NullValuePromptAlwaysVisible = false;
            this.txtLoanSum.Size = new System.Drawing.Size(10, 20);
            this.txtLoanSum.TabIndex = 1046;
            this.txtLoanSum.TabStop = false;
            this.txtLoanSum.TypeCode = UserControlTypeCodes.KeepAsIs;
            this.txtLoanSum.UseParentFont = true;
            this.txtLoanSum.Visible = false;
            //
            // txtAdditionalCosts
            //
            txtAdditionalCosts.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            txtAdditionalCosts.DataField = "";
            txtAdditionalCosts.Location = new System.Drawing.Point(530, 76);
            txtAdditionalCosts.MaxLength = 0;
            txtAdditionalCosts.Name = "txtAdditionalCosts";
            txtAdditionalCosts.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F11);
            txtAdditionalCosts.Size = new System.Drawing.Size(79, 20);
            txtAdditionalCosts.TabIndex = 99;
            txtAdditionalCosts.TypeCode = UserControlTypeCodes.KeepAsIs;
            txtAdditionalCosts.UseParentFont = true;
            txtAdditionalCosts.TextChanged += new System.EventHandler(this.txtEditControl_TextChanged);
            txtAdditionalCosts.KeyDown += new KeyEventHandler(this.Alternate_KeyDown);
            txtAdditionalCosts.Leave += new System.EventHandler(this.txtAdditionalCosts_Leave);

            //
            // lblAdditionalCosts
            //
            lblAdditionalCosts.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            lblAdditionalCosts.Appearance.Options.UseFont = true;
            lblAdditionalCosts.Location = new System.Drawing.Point(438, 79);
            lblAdditionalCosts.Name = "lblAdditionalCosts";
            lblAdditionalCosts.Size = new System.Drawing.Size(56, 13);
            lblAdditionalCosts.TabIndex = 1045;
            lblAdditionalCosts.Text = "Mehrkosten";

            //
            // lblPurchaseRebat
            //
            lblPurchaseRebat.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            lblPurchaseRebat.Appearance.Options.UseFont = true;
            lblPurchaseRebat.Location = new System.Drawing.Point(150, 94);
            lblPurchaseRebat.Name = "lblPurchaseRebat";
            lblPurchaseRebat.Size = new System.Drawing.Size(48, 13);
            lblPurchaseRebat.TabIndex = 1044;
            lblPurchaseRebat.Text = "Rabatt EK";

            //
            // txtSurchargePercent
            //
            txtSurchargePercent.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            txtSurchargePercent.DataField = "";
            txtSurchargePercent.Location = new System.Drawing.Point(295, 111);
            txtSurchargePercent.MaxLength = 0;
            txtSurchargePercent.Name = "txtSurchargePercent";
            txtSurchargePercent.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F11);
            txtSurchargePercent.Size = new System.Drawing.Size(50, 20);
            txtSurchargePercent.TabIndex = 85;
            txtSurchargePercent.TypeCode = UserControlTypeCodes.KeepAsIs;
            txtSurchargePercent.UseParentFont = true;
            txtSurchargePercent.TextChanged += new System.EventHandler(this.txtEditControl_TextChanged);
            txtSurchargePercent.KeyDown += new KeyEventHandler(this.Alternate_KeyDown);
            //
            // lblInfo
            //
            this.lblInfo.Appearance.Options.UseFont = true;
            this.lblInfo.Location = new System.Drawing.Point(18, 52);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(18, 13);
            this.lblInfo.TabIndex = 1042;
            this.lblInfo.Text = "Typ";
            //
            // txtPriceUnit
            // 
            this.txtPriceUnit.DataField = "";
            this.txtPriceUnit.Location = new System.Drawing.Point(23, 67);
            this.txtPriceUnit.MaxLength = 0;
            this.txtPriceUnit.Name = "txtPriceUnit";
            ((RepositoryItemShowNullValuePromptTextEdit)this.txtPriceUnit.Properties).NullValuePromptAlwaysVisible = false;
            this.txtPriceUnit.Size = new System.Drawing.Size(10, 20);
            this.txtPriceUnit.TabIndex = 1041;
            this.txtPriceUnit.TypeCode = UserControlTypeCodes.KeepAsIs;
            this.txtPriceUnit.UseParentFont = true;
            this.txtPriceUnit.Visible = false;
            //
            // txtDescriptionLine1
            // 
            txtDescriptionLine1.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            this.txtDescriptionLine1.AutoScrollBar = false;
            this.txtDescriptionLine1.DataField = "";
            this.txtDescriptionLine1.Location = new System.Drawing.Point(95, 50);
            this.txtDescriptionLine1.MaxLength = 0;
            this.txtDescriptionLine1.Name = "txtDescriptionLine1";
            ((RepositoryItemShowNullValuePromptTextEdit)this.txtDescriptionLine1.Properties).NullValuePromptAlwaysVisible = false;
            this.txtDescriptionLine1.Size = new System.Drawing.Size(252, 37);
            this.txtDescriptionLine1.TabIndex = 82;
            this.txtDescriptionLine1.TypeCode = UserControlTypeCodes.KeepAsIs;
            this.txtDescriptionLine1.UseParentFont = true;
            //
            // lblIdStockRoom
            // 
            lblIdStockRoom.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            this.lblIdStockRoom.Location = new System.Drawing.Point(472, 110);
            this.lblIdStockRoom.Name = "lblIdStockRoom";
            this.lblIdStockRoom.Size = new System.Drawing.Size(44, 15);
            this.lblIdStockRoom.TabIndex = 1039;
            this.lblIdStockRoom.Text = "Lager";
            this.lblIdStockRoom.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            lblIdStockRoom.Visible = false;
            // 
            // txtMinutes
            // 
            txtMinutes.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            this.txtMinutes.DataField = "";
            this.txtMinutes.Location = new System.Drawing.Point(351, 111);
            this.txtMinutes.MaxLength = 0;
            this.txtMinutes.Name = "txtMinutes";
            this.txtMinutes.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F11);
            this.txtMinutes.Size = new System.Drawing.Size(50, 20);
            this.txtMinutes.TabIndex = 96;
            this.txtMinutes.TypeCode = UserControlTypeCodes.KeepAsIs;
            this.txtMinutes.UseParentFont = true;
            this.txtMinutes.TextChanged += new System.EventHandler(this.txtEditControl_TextChanged);
            this.txtMinutes.KeyDown += new KeyEventHandler(this.Alternate_KeyDown);
            //
            // lblMinutes
            // 
            lblMinutes.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            this.lblMinutes.Appearance.Options.UseFont = true;
            this.lblMinutes.Location = new System.Drawing.Point(329, 94);
            this.lblMinutes.Name = "lblMinutes";
            this.lblMinutes.Size = new System.Drawing.Size(39, 13);
            this.lblMinutes.TabIndex = 95;
            this.lblMinutes.Text = "Lohnmin";
            //
            // txtidVAT
            // 
            this.txtidVAT.DataField = "";
            this.txtidVAT.Location = new System.Drawing.Point(7, 67);
            this.txtidVAT.MaxLength = 0;
            this.txtidVAT.Name = "txtidVAT";
            ((RepositoryItemShowNullValuePromptTextEdit)this.txtidVAT.Properties).NullValuePromptAlwaysVisible = false;
            this.txtidVAT.Size = new System.Drawing.Size(13, 20);
            this.txtidVAT.TabIndex = 93;
            this.txtidVAT.TypeCode = UserControlTypeCodes.KeepAsIs;
            this.txtidVAT.UseParentFont = true;
            this.txtidVAT.Visible = false;
            //
            // txtPosPriceInclVAT
            // 
            this.txtPosPriceInclVAT.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
            this.txtPosPriceInclVAT.DataField = "";
            this.txtPosPriceInclVAT.Location = new System.Drawing.Point(369, 23);
            this.txtPosPriceInclVAT.MaxLength = 0;
            this.txtPosPriceInclVAT.Name = "txtPosPriceInclVAT";
            this.txtPosPriceInclVAT.Properties.Appearance.Options.UseTextOptions = true;
            this.txtPosPriceInclVAT.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtPosPriceInclVAT.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F11);
            this.txtPosPriceInclVAT.Size = new System.Drawing.Size(68, 20);
            this.txtPosPriceInclVAT.TabIndex = 81;
            this.txtPosPriceInclVAT.TypeCode = UserControlTypeCodes.KeepAsIs;
            this.txtPosPriceInclVAT.UseParentFont = true;
            this.txtPosPriceInclVAT.Visible = false;
            this.txtPosPriceInclVAT.TextChanged += new System.EventHandler(this.txtEditControl_TextChanged);
            this.txtPosPriceInclVAT.KeyDown += new KeyEventHandler(this.Alternate_KeyDown);
            //
            // btnShowNetPrice 
            // 
            btnShowNetPrice.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
            btnShowNetPrice.Location = new System.Drawing.Point(348, 23);
            btnShowNetPrice.Name = "btnShowNetPrice";
            btnShowNetPrice.Size = new System.Drawing.Size(20, 20);
            btnShowNetPrice.SuperTip = new DevExpress.Utils.SuperToolTip();
            btnShowNetPrice.SuperTip.Items.Add(new ToolTipTitleItem() { Text = "Preis inclusive Mehrwertsteuer eingeben" });
            btnShowNetPrice.TabIndex = 500;
            btnShowNetPrice.TabStop = false;
            btnShowNetPrice.Text = "B";
            btnShowNetPrice.Visible = false;
            btnShowNetPrice.Click += new System.EventHandler(this.btnShowNetPrice_Click);
            //
            // lblPosPriceNet
            // 
            lblPosPriceNet.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            this.lblPosPriceNet.Appearance.Options.UseFont = true;
            this.lblPosPriceNet.Location = new System.Drawing.Point(328, 6);
            this.lblPosPriceNet.Name = "lblPosPriceNet";
            this.lblPosPriceNet.Size = new System.Drawing.Size(78, 13);
            this.lblPosPriceNet.TabIndex = 90;
            this.lblPosPriceNet.Text = "Preis inkl. MWST";
            this.lblPosPriceNet.Visible = false;
            //
            // txtListPrice
            //
            txtListPrice.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            this.txtListPrice.DataField = "";
            this.txtListPrice.Enabled = false;
            this.txtListPrice.Location = new System.Drawing.Point(95, 111);
            this.txtListPrice.MaxLength = 0;
            this.txtListPrice.Name = "txtListPrice";
            this.txtListPrice.Properties.Appearance.Options.UseTextOptions = true;
            this.txtListPrice.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far; ;
            this.txtListPrice.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.Silver;
            this.txtListPrice.Properties.AppearanceDisabled.Options.UseForeColor = true;
            ((RepositoryItemShowNullValuePromptTextEdit)this.txtListPrice.Properties).NullValuePromptAlwaysVisible = false;
            this.txtListPrice.Properties.ReadOnly = true;
            this.txtListPrice.Size = new System.Drawing.Size(68, 20);
            this.txtListPrice.TabIndex = 89;
            this.txtListPrice.TabStop = false;
            this.txtListPrice.TypeCode = UserControlTypeCodes.KeepAsIs;
            this.txtListPrice.UseParentFont = true;
            //
            // lblListPrice
            // 
            lblListPrice.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            this.lblListPrice.Appearance.Options.UseFont = true;
            this.lblListPrice.Location = new System.Drawing.Point(75, 94);
            this.lblListPrice.Name = "lblListPrice";
            this.lblListPrice.Size = new System.Drawing.Size(51, 13);
            this.lblListPrice.TabIndex = 88;
            this.lblListPrice.Text = "Listenpreis";
            //
            // txtSurcharge
            // 
            this.txtSurcharge.DataField = "";
            this.txtSurcharge.Location = new System.Drawing.Point(39, 68);
            this.txtSurcharge.MaxLength = 0;
            this.txtSurcharge.Name = "txtSurcharge";
            this.txtSurcharge.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F11);
            this.txtSurcharge.Size = new System.Drawing.Size(10, 20);
            this.txtSurcharge.TabIndex = 87;
            this.txtSurcharge.TabStop = false;
            this.txtSurcharge.TypeCode = UserControlTypeCodes.KeepAsIs;
            this.txtSurcharge.UseParentFont = true;
            this.txtSurcharge.Visible = false;
            this.txtSurcharge.KeyDown += new KeyEventHandler(this.Alternate_KeyDown);
            this.txtSurcharge.Leave += new System.EventHandler(this.txtEditControl_TextChanged);
            //
            // lblSurcharge
            // 
            this.lblSurcharge.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            this.lblSurcharge.Appearance.Options.UseFont = true;
            this.lblSurcharge.Location = new System.Drawing.Point(272, 94);
            this.lblSurcharge.Name = "lblSurcharge";
            this.lblSurcharge.Size = new System.Drawing.Size(47, 13);
            this.lblSurcharge.TabIndex = 86;
            this.lblSurcharge.Text = "Aufschlag";
            //
            // txtPurchasePrice
            // 
            txtPurchasePrice.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            this.txtPurchasePrice.DataField = "";
            this.txtPurchasePrice.Location = new System.Drawing.Point(222, 111);
            this.txtPurchasePrice.MaxLength = 0;
            this.txtPurchasePrice.Name = "txtPurchasePrice";
            this.txtPurchasePrice.Properties.Appearance.Options.UseTextOptions = true;
            this.txtPurchasePrice.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtPurchasePrice.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F11);
            this.txtPurchasePrice.Size = new System.Drawing.Size(68, 20);
            this.txtPurchasePrice.TabIndex = 84;
            this.txtPurchasePrice.TypeCode = UserControlTypeCodes.KeepAsIs;
            this.txtPurchasePrice.UseParentFont = true;
            this.txtPurchasePrice.TextChanged += new System.EventHandler(this.txtEditControl_TextChanged);
            this.txtPurchasePrice.KeyDown += new KeyEventHandler(this.Alternate_KeyDown);

            //
            // lblPricePurchase
            // 
            lblPricePurchase.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            this.lblPricePurchase.Appearance.Options.UseFont = true;
            this.lblPricePurchase.Location = new System.Drawing.Point(207, 94);
            this.lblPricePurchase.Name = "lblPricePurchase";
            this.lblPricePurchase.Size = new System.Drawing.Size(38, 13);
            this.lblPricePurchase.TabIndex = 84;
            this.lblPricePurchase.Text = "EK Preis";
            //
            // txtRebat
            // 
            txtRebat.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
            this.txtRebat.DataField = "";
            this.txtRebat.Location = new System.Drawing.Point(530, 50);
            this.txtRebat.MaxLength = 0;
            this.txtRebat.Name = "txtRebat";
            this.txtRebat.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F11);
            this.txtRebat.Size = new System.Drawing.Size(48, 20);
            this.txtRebat.TabIndex = 98;
            this.txtRebat.TypeCode = UserControlTypeCodes.KeepAsIs;
            this.txtRebat.UseParentFont = true;
            this.txtRebat.TextChanged += new System.EventHandler(this.txtEditControl_TextChanged);
            this.txtRebat.KeyDown += new KeyEventHandler(this.Alternate_KeyDown);
            //
            // lblRebat
            // 
            lblRebat.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
            this.lblRebat.Appearance.Options.UseFont = true;
            this.lblRebat.Location = new System.Drawing.Point(451, 52);
            this.lblRebat.Name = "lblRebat";
            this.lblRebat.Size = new System.Drawing.Size(33, 13);
            this.lblRebat.TabIndex = 82;
            this.lblRebat.Text = "Rabatt";

            //
            // txtPosPrice
            // 
            txtPosPrice.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            this.txtPosPrice.DataField = "";
            this.txtPosPrice.Enabled = false;
            this.txtPosPrice.Location = new System.Drawing.Point(530, 23);
            this.txtPosPrice.MaxLength = 0;
            this.txtPosPrice.Name = "txtPosPrice";
            this.txtPosPrice.Properties.Appearance.Options.UseTextOptions = true;
            this.txtPosPrice.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtPosPrice.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.Blue;
            this.txtPosPrice.Properties.AppearanceDisabled.Options.UseForeColor = true;
            ((RepositoryItemShowNullValuePromptTextEdit)this.txtPosPrice.Properties).NullValuePromptAlwaysVisible = false;
            this.txtPosPrice.Properties.ReadOnly = true;
            this.txtPosPrice.Size = new System.Drawing.Size(102, 20);
            this.txtPosPrice.TabIndex = 81;
            this.txtPosPrice.TypeCode = UserControlTypeCodes.KeepAsIs;
            this.txtPosPrice.UseParentFont = true;
            //
            // lblPosPrice
            // 
            lblPosPrice.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            this.lblPosPrice.Appearance.Options.UseFont = true;
            this.lblPosPrice.Location = new System.Drawing.Point(501, 6);
            this.lblPosPrice.Name = "lblPosPrice";
            this.lblPosPrice.Size = new System.Drawing.Size(65, 13);
            this.lblPosPrice.TabIndex = 80;
            this.lblPosPrice.Text = "Positionspreis";
            //
            // txtPiecePrice
            // 
            txtPiecePrice.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            this.txtPiecePrice.DataField = "";
            this.txtPiecePrice.Enabled = false;
            this.txtPiecePrice.Location = new System.Drawing.Point(279, 23);
            this.txtPiecePrice.MaxLength = 0;
            this.txtPiecePrice.Name = "txtPiecePrice";
            this.txtPiecePrice.Properties.Appearance.Options.UseTextOptions = true;
            this.txtPiecePrice.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            ((RepositoryItemShowNullValuePromptTextEdit)this.txtPiecePrice.Properties).NullValuePromptAlwaysVisible = false;
            this.txtPiecePrice.Properties.ReadOnly = true;
            this.txtPiecePrice.Size = new System.Drawing.Size(68, 20);
            this.txtPiecePrice.TabIndex = 79;
            this.txtPiecePrice.TabStop = false;
            this.txtPiecePrice.TypeCode = UserControlTypeCodes.KeepAsIs;
            this.txtPiecePrice.UseParentFont = true;
            this.txtPiecePrice.TextChanged += new System.EventHandler(this.txtEditControl_TextChanged);
            //
            // lblPiecePrice
            // 
            lblPiecePrice.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            this.lblPiecePrice.Appearance.Options.UseFont = true;
            this.lblPiecePrice.Location = new System.Drawing.Point(257, 6);
            this.lblPiecePrice.Name = "lblPiecePrice";
            this.lblPiecePrice.Size = new System.Drawing.Size(50, 13);
            this.lblPiecePrice.TabIndex = 78;
            this.lblPiecePrice.Text = "Einzelpreis";
            //
            // cmbMeasure
            // 
            cmbMeasure.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            this.cmbMeasure.DataField = "";
            this.cmbMeasure.DataSource = null;
            this.cmbMeasure.DisplayMember = "";
            this.cmbMeasure.EditValueAsSelected = false;
            this.cmbMeasure.Location = new System.Drawing.Point(210, 23);
            this.cmbMeasure.MaxLength = 0;
            this.cmbMeasure.Name = "cmbMeasure";
            this.cmbMeasure.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbMeasure.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.cmbMeasure.ReadOnly = false;
            this.cmbMeasure.Size = new System.Drawing.Size(63, 20);
            this.cmbMeasure.TabIndex = 77;
            this.cmbMeasure.TypeCode = UserControlTypeCodes.KeepAsIs;
            this.cmbMeasure.UseParentFont = true;
            this.cmbMeasure.ValueMember = "";
            this.cmbMeasure.KeyDown += new KeyEventHandler(this.Alternate_KeyDown);
            //
            // lblMeasure
            // 
            lblMeasure.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            this.lblMeasure.Appearance.Options.UseFont = true;
            this.lblMeasure.Location = new System.Drawing.Point(198, 6);
            this.lblMeasure.Name = "lblMeasure";
            this.lblMeasure.Size = new System.Drawing.Size(32, 13);
            this.lblMeasure.TabIndex = 76;
            this.lblMeasure.Text = "Einheit";
            //
            // txtQuantity
            // 
            txtQuantity.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            this.txtQuantity.DataField = "";
            this.txtQuantity.Location = new System.Drawing.Point(168, 23);
            this.txtQuantity.MaxLength = 0;
            this.txtQuantity.Name = "txtQuantity";
            this.txtQuantity.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F11);
            this.txtQuantity.Size = new System.Drawing.Size(38, 20);
            this.txtQuantity.TabIndex = 75;
            this.txtQuantity.TypeCode = UserControlTypeCodes.KeepAsIs;
            this.txtQuantity.UseParentFont = true;
            this.txtQuantity.TextChanged += new System.EventHandler(this.txtEditControl_TextChanged);
            this.txtQuantity.Enter += new EventHandler(this.txtQuantity_Enter);
            //
            // lblQuantity
            // 
            lblQuantity.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            this.lblQuantity.Appearance.Options.UseFont = true;
            this.lblQuantity.Location = new System.Drawing.Point(159, 6);
            this.lblQuantity.Name = "lblQuantity";
            this.lblQuantity.Size = new System.Drawing.Size(32, 13);
            this.lblQuantity.TabIndex = 74;
            this.lblQuantity.Text = "Menge";
            //
            // txtArticleNr
            // 
            txtArticleNr.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            this.txtArticleNr.DataField = "";
            this.txtArticleNr.Location = new System.Drawing.Point(95, 23);
            this.txtArticleNr.MaxLength = 0;
            this.txtArticleNr.Name = "txtArticleNr";
            ((RepositoryItemShowNullValuePromptTextEdit)this.txtArticleNr.Properties).NullValuePromptAlwaysVisible = false;
            this.txtArticleNr.Properties.DoubleClick += new EventHandler(this.txtArticleNr_Properties_DoubleClick);
            this.txtArticleNr.Size = new System.Drawing.Size(68, 20);
            this.txtArticleNr.TabIndex = 73;
            this.txtArticleNr.TypeCode = UserControlTypeCodes.KeepAsIs;
            this.txtArticleNr.UseParentFont = true;
            this.txtArticleNr.KeyDown += new KeyEventHandler(this.Alternate_KeyDown);
            this.txtArticleNr.Leave += new EventHandler(this.txtArticleNr_Leave);
            //
            // lblArticleNr
            // 
            lblArticleNr.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            this.lblArticleNr.Appearance.Options.UseFont = true;
            this.lblArticleNr.Location = new System.Drawing.Point(76, 6);
            this.lblArticleNr.Name = "lblArticleNr";
            this.lblArticleNr.Size = new System.Drawing.Size(44, 13);
            this.lblArticleNr.TabIndex = 72;
            this.lblArticleNr.Text = "Artikelnr.";
            //
            // cmbPostype
            // 
            cmbPostype.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            this.cmbPostype.DataField = "";
            this.cmbPostype.DataSource = null;
            this.cmbPostype.DisplayMember = "";
            this.cmbPostype.EditValueAsSelected = false;
            this.cmbPostype.Location = new System.Drawing.Point(13, 23);
            this.cmbPostype.MaxLength = 0;
            this.cmbPostype.Name = "cmbPostype";
            this.cmbPostype.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbPostype.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.cmbPostype.ReadOnly = false;
            this.cmbPostype.Size = new System.Drawing.Size(64, 20);
            this.cmbPostype.TabIndex = 71;
            this.cmbPostype.TypeCode = UserControlTypeCodes.KeepAsIs;
            this.cmbPostype.UseParentFont = true;
            this.cmbPostype.ValueMember = "";
            this.cmbPostype.TextChanged += new EventHandler(cmbPostype_TextChanged);
            //
            // lblPosType
            // 
            this.lblPosType.Appearance.Options.UseFont = true;
            this.lblPosType.Location = new System.Drawing.Point(16, 5);
            this.lblPosType.Name = "lblPosType";
            this.lblPosType.Size = new System.Drawing.Size(58, 13);
            this.lblPosType.TabIndex = 10;
            this.lblPosType.Text = "Positionstyp";
            //
            // cmbIdStockRoom
            // 
            cmbIdStockRoom.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            this.cmbIdStockRoom.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.cmbIdStockRoom.Appearance.Options.UseBackColor = true;
            this.cmbIdStockRoom.DataField = "";
            this.cmbIdStockRoom.DataSource = null;
            this.cmbIdStockRoom.DisplayMember = "";
            this.cmbIdStockRoom.Location = new System.Drawing.Point(517, 105);
            this.cmbIdStockRoom.Margin = new System.Windows.Forms.Padding(1);
            this.cmbIdStockRoom.Modified = false;
            this.cmbIdStockRoom.Name = "cmbIdStockRoom";
            this.cmbIdStockRoom.ReadOnly = false;
            this.cmbIdStockRoom.Size = new System.Drawing.Size(156, 24);
            this.cmbIdStockRoom.SizeCombo = 80;
            this.cmbIdStockRoom.TabIndex = 98;
            this.cmbIdStockRoom.UseParentFont = true;
            this.cmbIdStockRoom.ValueMember = "";
            cmbIdStockRoom.Visible = false;
            //
            // btnDelete
            //
            btnDelete.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
            btnDelete.Location = new System.Drawing.Point(618, 7);
            btnDelete.Name = "btnDelete";
            btnDelete.Size = new System.Drawing.Size(40, 40);
            btnDelete.SuperTip = new DevExpress.Utils.SuperToolTip();
            btnDelete.SuperTip.Items.Add(new ToolTipTitleItem() { Text = "Löschen" });
            btnDelete.TabIndex = 840;
            btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            //
            // txtControlID
            // 
            txtControlID.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
            this.txtControlID.DataField = "";
            this.txtControlID.Location = new System.Drawing.Point(85, 4);
            this.txtControlID.MaxLength = 0;
            this.txtControlID.Name = "txtControlID";
            ((RepositoryItemShowNullValuePromptTextEdit)this.txtControlID.Properties).NullValuePromptAlwaysVisible = false;
            this.txtControlID.Size = new System.Drawing.Size(10, 20);
            this.txtControlID.TabIndex = 839;
            this.txtControlID.TypeCode = UserControlTypeCodes.KeepAsIs;
            this.txtControlID.UseParentFont = true;
            this.txtControlID.Visible = false;
            //
            // lblSuchbegriff
            // 
            lblSuchbegriff.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
            this.lblSuchbegriff.Appearance.Options.UseFont = true;
            this.lblSuchbegriff.Location = new System.Drawing.Point(9, 1);
            this.lblSuchbegriff.Name = "lblSuchbegriff";
            this.lblSuchbegriff.Size = new System.Drawing.Size(55, 13);
            this.lblSuchbegriff.TabIndex = 838;
            this.lblSuchbegriff.Text = "Suchbegriff";
            //
            // txtSuchfeld
            // 
            txtSuchfeld.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
            this.txtSuchfeld.DataField = "";
            this.txtSuchfeld.Location = new System.Drawing.Point(5, 23);
            this.txtSuchfeld.MaxLength = 0;
            this.txtSuchfeld.Name = "txtSuchfeld";
            ((RepositoryItemShowNullValuePromptTextEdit)this.txtSuchfeld.Properties).NullValuePromptAlwaysVisible = false;
            this.txtSuchfeld.Size = new System.Drawing.Size(90, 20);
            this.txtSuchfeld.TabIndex = 1;
            this.txtSuchfeld.TypeCode = UserControlTypeCodes.KeepAsIs;
            this.txtSuchfeld.UseParentFont = true;
            this.txtSuchfeld.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtSuchfeld_KeyPress);
            //
            // btnCheck
            //
            btnCheck.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
            btnCheck.Location = new System.Drawing.Point(806, 7);
            btnCheck.Name = "btnCheck";
            btnCheck.Size = new System.Drawing.Size(40, 40);
            btnCheck.SuperTip = new DevExpress.Utils.SuperToolTip();
            btnCheck.SuperTip.Items.Add(new ToolTipTitleItem() { Text = "Übernehmen" });
            btnCheck.TabIndex = 837;
            btnCheck.Click += new System.EventHandler(this.btnCheck_Click);
            //
            // btnNext
            // 
            btnNext.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
            this.btnNext.Location = new System.Drawing.Point(202, 7);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(40, 40);
            this.btnNext.SuperTip = new DevExpress.Utils.SuperToolTip();
            this.btnNext.SuperTip.Items.Add(new ToolTipTitleItem() { Text = "nächster Datensatz" });
            this.btnNext.TabIndex = 836;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            //
            // btnPrevious
            // 
            btnPrevious.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
            this.btnPrevious.Location = new System.Drawing.Point(110, 7);
            this.btnPrevious.Name = "btnPrevious";
            this.btnPrevious.Size = new System.Drawing.Size(40, 40);
            this.btnPrevious.SuperTip = new DevExpress.Utils.SuperToolTip();
            this.btnPrevious.SuperTip.Items.Add(new ToolTipTitleItem() { Text = "vorheriger Datensatz" });
            this.btnPrevious.TabIndex = 835;
            this.btnPrevious.Click += new System.EventHandler(this.btnPrevious_Click);
            //
            // btnNew
            // 
            btnNew.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
            this.btnNew.Location = new System.Drawing.Point(342, 7);
            this.btnNew.Name = "btnNew";
            this.btnNew.Size = new System.Drawing.Size(40, 40);
            this.btnNew.SuperTip = new DevExpress.Utils.SuperToolTip();
            this.btnNew.SuperTip.Items.Add(new ToolTipTitleItem() { Text = "Neu" });
            this.btnNew.TabIndex = 834;
            this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
            //
            // btnSearch
            // 
            btnSearch.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
            this.btnSearch.Location = new System.Drawing.Point(156, 7);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(40, 40);
            this.btnSearch.SuperTip = new DevExpress.Utils.SuperToolTip();
            this.btnSearch.SuperTip.Items.Add(new ToolTipTitleItem() { Text = "Suchen" });
            this.btnSearch.TabIndex = 830;
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            //
            // btnEdit
            // 
            btnEdit.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
            this.btnEdit.Location = new System.Drawing.Point(388, 7);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(40, 40);
            this.btnEdit.SuperTip = new DevExpress.Utils.SuperToolTip();
            this.btnEdit.SuperTip.Items.Add(new ToolTipTitleItem() { Text = "Bearbeiten" });
            this.btnEdit.TabIndex = 833;
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            //
            // btnCancel
            // 
            btnCancel.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
            btnCancel.Location = new System.Drawing.Point(852, 7);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new System.Drawing.Size(40, 40);
            btnCancel.SuperTip = new DevExpress.Utils.SuperToolTip();
            btnCancel.SuperTip.Items.Add(new ToolTipTitleItem() { Text = "Abbrechen" });
            btnCancel.TabIndex = 838;
            btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            //
            // btnPrint
            // 
            btnPrint.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
            this.btnPrint.Location = new System.Drawing.Point(434, 7);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(40, 40);
            this.btnPrint.SuperTip = new DevExpress.Utils.SuperToolTip();
            this.btnPrint.SuperTip.Items.Add(new ToolTipTitleItem() { Text = "Drucken" });
            this.btnPrint.TabIndex = 841;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            //
            // btnAppointment
            // 
            btnAppointment.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
            btnAppointment.Location = new System.Drawing.Point(480, 7);
            btnAppointment.Name = "btnAppointment";
            btnAppointment.Size = new System.Drawing.Size(40, 40);
            btnAppointment.SuperTip = new DevExpress.Utils.SuperToolTip();
            btnAppointment.SuperTip.Items.Add(new ToolTipTitleItem() { Text = "Termin" });
            btnAppointment.TabIndex = 842;
            btnAppointment.Click += new EventHandler(this.btnAppointment_Click);
            btnAppointment.MouseUp += new MouseEventHandler(this.btnAppointment_MouseUp);
            //
            // btnSend
            //
            btnSend.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
            this.btnSend.Location = new System.Drawing.Point(572, 7);
            this.btnSend.Name = "btnSend";
            this.btnSend.Size = new System.Drawing.Size(40, 40);
            this.btnSend.SuperTip = new DevExpress.Utils.SuperToolTip();
            this.btnSend.SuperTip.Items.Add(new ToolTipTitleItem() { Text = "Senden" });
            this.btnSend.TabIndex = 843;
            this.btnSend.Click += new EventHandler(this.btnSend_Click);
            #endregion
            #region -- Menus --
            //
            // barManager1
            // 
            this.barManager1.AllowCustomization = false;
            this.barManager1.AllowQuickCustomization = false;
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] { this.bar1 });
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.DockControls.Add(this.barDockControl1);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] { this.mnuDoc,
            this.mnuView,
            this.mnuEdit,
            this.mnuInsert,
            this.mnuFormat,
            this.mnuTable,
            this.mnuOptions,
            this.mnuDoc_Search,
            this.mnuDoc_New,
            this.mnuDoc_Edit,
            this.mnuDoc_Convert,
            this.mnuDoc_Copy,
            this.mnuDoc_Convert_TargetDoc1,
            this.mnuDoc_Convert_TargetDoc2,
            this.mnuDoc_Convert_TargetDoc3,
            this.mnuDoc_Convert_TargetDoc4,
            this.mnuDoc_Convert_TargetDoc5,
            this.mnuDoc_Convert_TargetDoc6,
            this.mnuDoc_Delete,
            this.mnuDoc_BookOut,
            this.mnuDoc_PageSetup,
            this.mnuDoc_Preview,
            this.mnuDoc_Print,
            this.mnuDoc_PrintAs,
            this.mnuDoc_Save,
            this.mnuDoc_Export,
            this.mnuDoc_MailAsPdf,
            this.mnuDoc_Close,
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
            this.mnuEdit_DocDatas,
            this.mnuEdit_PosDatas,
            this.mnuEdit_OrderDetails,
            this.mnuEdit_Appointment,
            this.mnuEdit_Cut,
            this.mnuEdit_Copy,
            this.mnuEdit_Paste,
            this.mnuEdit_FieldProperties,
            this.mnuEdit_DataFieldDelete,
            this.mnuEdit_DeleteLine,
            this.mnuEdit_Headers,
            this.mnuEdit_Footers,
            this.mnuInstert_AddLine,
            this.mnuInsert_InsertLine,
            this.mnuInsert_AddLine_Title,
            this.mnuInsert_AddLine_Article,
            this.mnuInsert_AddLine_Articles,
            this.mnuInsert_AddLine_TitleSum,
            this.mnuInsert_AddLine_WorkTime,
            this.mnuInsert_AddLine_AlternateArticle,
            this.mnuInsert_AddLine_Assembly,
            this.mnuInsert_InsertLine_Title,
            this.mnuInsert_InsertLine_Article,
            this.mnuInsert_InsertLine_Articles,
            this.mnuInsert_InsertLine_TitleSum,
            this.mnuInsert_InsertLine_Worktime,
            this.mnuInsert_InsertLine_AlternateArticle,
            this.mnuInsert_InsertLine_Assembly,
            this.mnuFormat_Character,
            this.mnuFormat_HeadersAndFooters,
            this.mnuInsert_PartInvoice,
            this.mnuInsert_PageBreak,
            this.mnuInsert_ImageRef,
            this.mnuInsert_Image,
            this.mnuInsert_DataField,
            this.mnuInsert_DetailTable,
            this.mnuInsert_File,
            this.mnuInsert_File_GAEB,
            this.mnuInsert_File_Textfile,
            this.mnuInsert_InsertFile,
            this.mnuInsert_InsertFile_GAEB,
            this.mnuInsert_InsertFile_Textfile,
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
            this.mnuOptions_PriceFormula,
            this.mnuOptions_PriceFormula_0,
            this.mnuOptions_PriceFormula_8,
            this.mnuOptions_InfoWin,
            this.mnuOptions_IndividualLineNumbers,
            this.mnuOptions_PriceFormula_1,
            this.mnuOptions_PriceFormula_2,
            this.mnuOptions_PriceFormula_3,
            this.mnuOptions_PriceFormula_4,
            this.mnuOptions_PriceFormula_9,
            this.mnuOptions_PriceFormula_5,
            this.mnuOptions_PriceFormula_6,
            this.mnuOptions_PriceFormula_7,
            this.mnuOptions_DocOptions,
            this.mnuFormat_Background,
            this.mnuEdit_Object,
            this.mnuView_Actualize,
            this.mnuDoc_GenerateVoucher,
            this.mnuInsert_AddText,
            this.mnuInsert_InsertLine_Text,
            this.mnuInsert_AddLine_MainTitle,
            this.mnuInsert_InsertLine_MainTitle,
            this.mnuInsert_CopyFromDoc,
            this.mnuDoc_ReloadTemplate,
            this.mnuEdit_DocsWizard,
            this.mnuEdit_AssociatedDatas,
            this.mnuOptions_SaveGridLayout,
            this.mnuOptions_Fieldlist,
            this.mnuOptions_RestoreGridLayout,
            this.mnuEdit_Activity,
            this.mnuInsert_File_Oenorm,
            this.mnuInsert_InsertFile_Oenorm,
            this.mnuEdit_DeleteAllLine,
            this.mnuInsert_AddLine_Specification,
            this.mnuInsert_InsertLine_Specification,
            this.mnuDoc_XmlInvoice,
            this.mnuDoc_Convert_TargetDoc7,
            this.mnuOptions_AutoPosReNumber,
            this.mnuOptions_DocVersions,
            this.mnuDoc_Print_DefaultPrinter,
            this.mnuInsert_ArticleDetails,
            this.mnuEdit_ArticleDispo,
            this.mnuDoc_Convert_TargetDoc8,
            this.mnuOptions_DocHistory,
            this.mnuOptions_DocTemplateDefinition,
            this.mnuDoc_Convert_TargetDoc9,
            this.mnuOptions_DocTemplateRecurrences,
            this.mnuDoc_ExportMain,
            this.mnuDoc_ExportPos,
            this.mnuDoc_ExportXML,
            this.mnuInsert_Groups,
            this.mnuDoc_PrintLabels,
            this.mnuDoc_ExportEDI,
            this.mnuInsert_File_UGL,
            this.mnuInsert_InsertFile_UGL,
            this.mnuDoc_ExportUGL,
            this.mnuInsert_IDSInterface,
            this.mnuDoc_Convert_TargetDoc10,
            this.mnuDoc_Convert_TargetDoc11,
            this.mnuOptions_DeleteGridLayout,
            this.mnuDoc_ExportMateriallist,
            this.mnuDoc_PrintAs_Materiallist,
            this.mnuEdit_DeleteMultipleLine,
            this.mnuDoc_Copy_Company,
            this.mnuEdit_ChangeStockroom,
            this.mnuEdit_ArticleSums,
            this.mnuView_GoTo,
            this.mnuView_GoTo_FirstPage,
            this.mnuView_GoTo_LastPage,
            this.mnuDoc_ZugferdInvoice});
            this.barManager1.MaxItemId = 172;
            this.bar1.Appearance.Options.UseFont = true;
            this.bar1.BarName = "Tools";
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] { new DevExpress.XtraBars.LinkPersistInfo(this.mnuDoc),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuEdit),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuView),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuOptions),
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
			#endregion
		}
    }
}
