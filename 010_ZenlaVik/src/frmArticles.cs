/*
 * Lays out the article form's stock, units, weight, accounts, free-field and purchase-price
 * panels, binding editors to record columns through DataField and wiring their change handlers.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using DevExpress.XtraPrinting;
using AlneZo;
using SDControls;
using SDDataHandler;
using ZallaFen.DBConnection;
using ZallaFen.FTP;
using TorriZa;
using SDGlobalSettings;
using SDHelpers;
using ZallaFen.IDSConnect;
using SDNotifier;
using BelmeTo;
using ZallaFen.OpenStreetMap;
using NORNENIX;
using CalvoLia;
using ZallaFen.Select;
using ZallaFen.Select.SelectResult;
using ZallaFen.Controls.IO.SqlParser;
using SDXMLInvoice;
using SDZugFerd;
namespace ZenlaVik
{
    public partial class frmArticles : DevExpress.XtraEditors.XtraForm
    {

        /// <summary>
        /// Only configures existing controls, so every referenced field must already be
        /// instantiated; the three tooltips become the delete, edit and new buttons' SuperTips.
        /// </summary>
        private void InitializeComponentPart3()
        {
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem2 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip3 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem3 = new DevExpress.Utils.ToolTipTitleItem();
      // 
      // panelControl3
      // 
      this.panelControl3.Controls.Add(this.btnEdit1);
      this.panelControl3.Controls.Add(this.btnNew1);
      this.panelControl3.Controls.Add(this.grdMeasures);
      this.panelControl3.Controls.Add(this.lblMeasuresFactors);
      this.panelControl3.Controls.Add(this.lblMeasures);
      this.panelControl3.Controls.Add(this.ptxtMinimumOrderAmount);
      this.panelControl3.Controls.Add(this.lblMinimumOrderAmount);
      this.panelControl3.Controls.Add(this.pchkMustHaveStock);
      this.panelControl3.Controls.Add(this.txtMinimumStock);
      this.panelControl3.Controls.Add(this.lblMinimumStock);
      this.panelControl3.Controls.Add(this.cmbIdStockRoom);
      this.panelControl3.Controls.Add(this.lblIdStockRoom);
      this.panelControl3.Controls.Add(this.lblStockX);
      this.panelControl3.Controls.Add(this.lblStock);
      this.panelControl3.Controls.Add(this.lblAllocatedStockX);
      this.panelControl3.Controls.Add(this.lblOrderedStock);
      this.panelControl3.Controls.Add(this.lblAllocatedStock);
      this.panelControl3.Controls.Add(this.lblOrderedStockX);
      this.panelControl3.Dock = System.Windows.Forms.DockStyle.Fill;
      this.panelControl3.Location = new System.Drawing.Point(0, 0);
      this.panelControl3.Name = "panelControl3";
      this.panelControl3.Size = new System.Drawing.Size(631, 424);
      this.panelControl3.TabIndex = 0;
      // 
      // btnDelete1
      // 
      this.btnDelete1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.btnDelete1.Location = new System.Drawing.Point(323, 384);
      this.btnDelete1.Name = "btnDelete1";
      this.btnDelete1.Size = new System.Drawing.Size(22, 22);
      toolTipTitleItem1.Text = "Löschen";
      superToolTip1.Items.Add(toolTipTitleItem1);
      this.btnDelete1.SuperTip = superToolTip1;
      this.btnDelete1.TabIndex = 18;
      this.btnDelete1.TabStop = false;
      this.btnDelete1.Click += new System.EventHandler(this.btnDelete1_Click);
      // 
      // btnEdit1
      // 
      this.btnEdit1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.btnEdit1.Location = new System.Drawing.Point(295, 384);
      this.btnEdit1.Name = "btnEdit1";
      this.btnEdit1.Size = new System.Drawing.Size(22, 22);
      toolTipTitleItem2.Text = "Bearbeiten";
      superToolTip2.Items.Add(toolTipTitleItem2);
      this.btnEdit1.SuperTip = superToolTip2;
      this.btnEdit1.TabIndex = 17;
      this.btnEdit1.TabStop = false;
      this.btnEdit1.Click += new System.EventHandler(this.btnEdit1_Click);
      // 
      // btnNew1
      // 
      this.btnNew1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.btnNew1.Location = new System.Drawing.Point(268, 384);
      this.btnNew1.Name = "btnNew1";
      this.btnNew1.Size = new System.Drawing.Size(22, 22);
      toolTipTitleItem3.Text = "Neu";
      superToolTip3.Items.Add(toolTipTitleItem3);
      this.btnNew1.SuperTip = superToolTip3;
      this.btnNew1.TabIndex = 16;
      this.btnNew1.TabStop = false;
      this.btnNew1.Click += new System.EventHandler(this.btnNew1_Click);
      // 
      // grdMeasures
      // 
      this.grdMeasures.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.grdMeasures.Location = new System.Drawing.Point(268, 203);
      this.grdMeasures.MainView = this.gridView2;
      this.grdMeasures.Name = "grdMeasures";
      this.grdMeasures.Size = new System.Drawing.Size(340, 175);
      this.grdMeasures.TabIndex = 15;
      this.grdMeasures.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView2});
            this.grdMeasures.DoubleClick += new System.EventHandler(this.grdMeasures_DoubleClick);
      // 
      // gridView2
      // 
      this.gridView2.GridControl = this.grdMeasures;
      this.gridView2.Name = "gridView2";
      this.gridView2.OptionsFilter.UseNewCustomFilterDialog = true;
      this.gridView2.OptionsView.ShowBands = false;
      this.gridView2.OptionsView.ShowGroupPanel = false;
      // 
      // lblMeasuresFactors
      // 
      this.lblMeasuresFactors.Location = new System.Drawing.Point(261, 169);
      this.lblMeasuresFactors.Name = "lblMeasuresFactors";
      this.lblMeasuresFactors.Size = new System.Drawing.Size(279, 18);
      this.lblMeasuresFactors.TabIndex = 13;
      this.lblMeasuresFactors.Text = "Lagerumrechnungen";
      this.lblMeasuresFactors.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
      // 
      // lblMeasures
      // 
      this.lblMeasures.Location = new System.Drawing.Point(261, 146);
      this.lblMeasures.Name = "lblMeasures";
      this.lblMeasures.Size = new System.Drawing.Size(279, 18);
      this.lblMeasures.TabIndex = 11;
      this.lblMeasures.Text = "Lagereinheit";
      this.lblMeasures.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
      // 
      // ptxtMinimumOrderAmount
      // 
      this.ptxtMinimumOrderAmount.DataField = "MinimumOrderAmount";
      this.ptxtMinimumOrderAmount.Location = new System.Drawing.Point(26, 166);
      this.ptxtMinimumOrderAmount.MaxLength = 0;
      this.ptxtMinimumOrderAmount.Name = "ptxtMinimumOrderAmount";
      this.ptxtMinimumOrderAmount.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
      this.ptxtMinimumOrderAmount.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F11);
      this.ptxtMinimumOrderAmount.Size = new System.Drawing.Size(66, 20);
      this.ptxtMinimumOrderAmount.TabIndex = 12;
      this.ptxtMinimumOrderAmount.TypeCode = 0;
      this.ptxtMinimumOrderAmount.UseParentFont = true;
      // 
      // lblMinimumOrderAmount
      // 
      this.lblMinimumOrderAmount.Location = new System.Drawing.Point(23, 146);
      this.lblMinimumOrderAmount.Name = "lblMinimumOrderAmount";
      this.lblMinimumOrderAmount.Size = new System.Drawing.Size(155, 17);
      this.lblMinimumOrderAmount.TabIndex = 10;
      this.lblMinimumOrderAmount.Text = "min. Bestellmenge";
      this.lblMinimumOrderAmount.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // pchkMustHaveStock
      // 
      this.pchkMustHaveStock.DataField = "MustHaveStock";
      this.pchkMustHaveStock.Location = new System.Drawing.Point(24, 197);
      this.pchkMustHaveStock.Name = "pchkMustHaveStock";
      this.pchkMustHaveStock.Properties.Caption = "  lagerfähig";
      this.pchkMustHaveStock.Size = new System.Drawing.Size(154, 19);
      this.pchkMustHaveStock.TabIndex = 14;
      this.pchkMustHaveStock.UseParentFont = true;
      // 
      // txtMinimumStock
      // 
      this.txtMinimumStock.DataField = "MinimumStock";
      this.txtMinimumStock.Location = new System.Drawing.Point(26, 116);
      this.txtMinimumStock.MaxLength = 0;
      this.txtMinimumStock.Name = "txtMinimumStock";
      this.txtMinimumStock.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
      this.txtMinimumStock.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F11);
      this.txtMinimumStock.Size = new System.Drawing.Size(66, 20);
      this.txtMinimumStock.TabIndex = 9;
      this.txtMinimumStock.TypeCode = 0;
      this.txtMinimumStock.UseParentFont = true;
      // 
      // lblMinimumStock
      // 
      this.lblMinimumStock.Location = new System.Drawing.Point(23, 96);
      this.lblMinimumStock.Name = "lblMinimumStock";
      this.lblMinimumStock.Size = new System.Drawing.Size(111, 17);
      this.lblMinimumStock.TabIndex = 7;
      this.lblMinimumStock.Text = "min. Bestand";
      this.lblMinimumStock.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // cmbIdStockRoom
      // 
      this.cmbIdStockRoom.Appearance.BackColor = System.Drawing.Color.Transparent;
      this.cmbIdStockRoom.Appearance.Options.UseBackColor = true;
      this.cmbIdStockRoom.DataField = "IdStockRoom";
      this.cmbIdStockRoom.DataSource = null;
      this.cmbIdStockRoom.DisplayMember = "";
      this.cmbIdStockRoom.Location = new System.Drawing.Point(26, 51);
      this.cmbIdStockRoom.Margin = new System.Windows.Forms.Padding(1);
      this.cmbIdStockRoom.Modified = false;
      this.cmbIdStockRoom.Name = "cmbIdStockRoom";
      this.cmbIdStockRoom.ReadOnly = false;
      this.cmbIdStockRoom.Size = new System.Drawing.Size(201, 24);
      this.cmbIdStockRoom.SizeCombo = ((ushort)(85));
      this.cmbIdStockRoom.TabIndex = 3;
      this.cmbIdStockRoom.UseParentFont = true;
      this.cmbIdStockRoom.ValueMember = "";
      // 
      // lblIdStockRoom
      // 
      this.lblIdStockRoom.Location = new System.Drawing.Point(23, 29);
      this.lblIdStockRoom.Name = "lblIdStockRoom";
      this.lblIdStockRoom.Size = new System.Drawing.Size(127, 17);
      this.lblIdStockRoom.TabIndex = 0;
      this.lblIdStockRoom.Text = "Lager";
      this.lblIdStockRoom.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // panelControl4
      // 
      this.panelControl4.Controls.Add(this.grpFreeFields);
      this.panelControl4.Controls.Add(this.groupAccounts);
      this.panelControl4.Controls.Add(this.groupControl1);
      this.panelControl4.Controls.Add(this.groupWeight);
      this.panelControl4.Dock = System.Windows.Forms.DockStyle.Fill;
      this.panelControl4.Location = new System.Drawing.Point(0, 0);
      this.panelControl4.Name = "panelControl4";
      this.panelControl4.Size = new System.Drawing.Size(631, 424);
      this.panelControl4.TabIndex = 0;
      // 
      // grpFreeFields
      // 
      this.grpFreeFields.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.grpFreeFields.AppearanceCaption.Options.UseFont = true;
      this.grpFreeFields.Controls.Add(this.lblFreeTextField5);
      this.grpFreeFields.Controls.Add(this.sdFreeField5);
      this.grpFreeFields.Controls.Add(this.lblFreeTextField4);
      this.grpFreeFields.Controls.Add(this.sdFreeField4);
      this.grpFreeFields.Controls.Add(this.lblFreeTextField3);
      this.grpFreeFields.Controls.Add(this.sdFreeField3);
      this.grpFreeFields.Controls.Add(this.lblFreeTextField2);
      this.grpFreeFields.Controls.Add(this.sdFreeField2);
      this.grpFreeFields.Controls.Add(this.lblFreeTextField1);
      this.grpFreeFields.Controls.Add(this.sdFreeField1);
      this.grpFreeFields.Location = new System.Drawing.Point(314, 252);
      this.grpFreeFields.Name = "grpFreeFields";
      this.grpFreeFields.Size = new System.Drawing.Size(307, 163);
      this.grpFreeFields.TabIndex = 3;
      this.grpFreeFields.Text = "Freie Felder";
      // 
      // lblFreeTextField5
      // 
      this.lblFreeTextField5.Location = new System.Drawing.Point(7, 131);
      this.lblFreeTextField5.Name = "lblFreeTextField5";
      this.lblFreeTextField5.Size = new System.Drawing.Size(86, 18);
      this.lblFreeTextField5.TabIndex = 8;
      this.lblFreeTextField5.Text = "Freies Feld 5";
      this.lblFreeTextField5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // sdFreeField5
      // 
      this.sdFreeField5.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.sdFreeField5.DataField = "FreeTextField5";
      this.sdFreeField5.Location = new System.Drawing.Point(138, 132);
      this.sdFreeField5.MaxLength = 0;
      this.sdFreeField5.Name = "sdFreeField5";
      this.sdFreeField5.Properties.Appearance.Options.UseTextOptions = true;
      this.sdFreeField5.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
      this.sdFreeField5.Properties.NullValuePromptAlwaysVisible = false;
      this.sdFreeField5.Size = new System.Drawing.Size(154, 20);
      this.sdFreeField5.TabIndex = 9;
      this.sdFreeField5.TypeCode = 0;
      this.sdFreeField5.UseParentFont = true;
      // 
      // lblFreeTextField4
      // 
      this.lblFreeTextField4.Location = new System.Drawing.Point(7, 106);
      this.lblFreeTextField4.Name = "lblFreeTextField4";
      this.lblFreeTextField4.Size = new System.Drawing.Size(86, 18);
      this.lblFreeTextField4.TabIndex = 6;
      this.lblFreeTextField4.Text = "Freies Feld 4";
      this.lblFreeTextField4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // sdFreeField4
      // 
      this.sdFreeField4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.sdFreeField4.DataField = "FreeTextField4";
      this.sdFreeField4.Location = new System.Drawing.Point(138, 107);
      this.sdFreeField4.MaxLength = 0;
      this.sdFreeField4.Name = "sdFreeField4";
      this.sdFreeField4.Properties.Appearance.Options.UseTextOptions = true;
      this.sdFreeField4.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
      this.sdFreeField4.Properties.NullValuePromptAlwaysVisible = false;
      this.sdFreeField4.Size = new System.Drawing.Size(154, 20);
      this.sdFreeField4.TabIndex = 7;
      this.sdFreeField4.TypeCode = 0;
      this.sdFreeField4.UseParentFont = true;
      // 
      // lblFreeTextField3
      // 
      this.lblFreeTextField3.Location = new System.Drawing.Point(7, 81);
      this.lblFreeTextField3.Name = "lblFreeTextField3";
      this.lblFreeTextField3.Size = new System.Drawing.Size(86, 18);
      this.lblFreeTextField3.TabIndex = 4;
      this.lblFreeTextField3.Text = "Freies Feld 3";
      this.lblFreeTextField3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // sdFreeField3
      // 
      this.sdFreeField3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.sdFreeField3.DataField = "FreeTextField3";
      this.sdFreeField3.Location = new System.Drawing.Point(138, 82);
      this.sdFreeField3.MaxLength = 0;
      this.sdFreeField3.Name = "sdFreeField3";
      this.sdFreeField3.Properties.Appearance.Options.UseTextOptions = true;
      this.sdFreeField3.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
      this.sdFreeField3.Properties.NullValuePromptAlwaysVisible = false;
      this.sdFreeField3.Size = new System.Drawing.Size(154, 20);
      this.sdFreeField3.TabIndex = 5;
      this.sdFreeField3.TypeCode = 0;
      this.sdFreeField3.UseParentFont = true;
      // 
      // lblFreeTextField2
      // 
      this.lblFreeTextField2.Location = new System.Drawing.Point(7, 56);
      this.lblFreeTextField2.Name = "lblFreeTextField2";
      this.lblFreeTextField2.Size = new System.Drawing.Size(86, 18);
      this.lblFreeTextField2.TabIndex = 2;
      this.lblFreeTextField2.Text = "Freies Feld 2";
      this.lblFreeTextField2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // sdFreeField2
      // 
      this.sdFreeField2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.sdFreeField2.DataField = "FreeTextField2";
      this.sdFreeField2.Location = new System.Drawing.Point(138, 57);
      this.sdFreeField2.MaxLength = 0;
      this.sdFreeField2.Name = "sdFreeField2";
      this.sdFreeField2.Properties.Appearance.Options.UseTextOptions = true;
      this.sdFreeField2.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
      this.sdFreeField2.Properties.NullValuePromptAlwaysVisible = false;
      this.sdFreeField2.Size = new System.Drawing.Size(154, 20);
      this.sdFreeField2.TabIndex = 3;
      this.sdFreeField2.TypeCode = 0;
      this.sdFreeField2.UseParentFont = true;
      // 
      // lblFreeTextField1
      // 
      this.lblFreeTextField1.Location = new System.Drawing.Point(7, 31);
      this.lblFreeTextField1.Name = "lblFreeTextField1";
      this.lblFreeTextField1.Size = new System.Drawing.Size(86, 18);
      this.lblFreeTextField1.TabIndex = 0;
      this.lblFreeTextField1.Text = "Freies Feld 1";
      this.lblFreeTextField1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // sdFreeField1
      // 
      this.sdFreeField1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.sdFreeField1.DataField = "FreeTextField1";
      this.sdFreeField1.Location = new System.Drawing.Point(138, 32);
      this.sdFreeField1.MaxLength = 0;
      this.sdFreeField1.Name = "sdFreeField1";
      this.sdFreeField1.Properties.Appearance.Options.UseTextOptions = true;
      this.sdFreeField1.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
      this.sdFreeField1.Properties.NullValuePromptAlwaysVisible = false;
      this.sdFreeField1.Size = new System.Drawing.Size(154, 20);
      this.sdFreeField1.TabIndex = 1;
      this.sdFreeField1.TypeCode = 0;
      this.sdFreeField1.UseParentFont = true;
      // 
      // groupAccounts
      // 
      this.groupAccounts.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.groupAccounts.AppearanceCaption.Options.UseFont = true;
      this.groupAccounts.AppearanceCaption.Options.UseTextOptions = true;
      this.groupAccounts.AppearanceCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
      this.groupAccounts.Controls.Add(this.lblVatValue);
      this.groupAccounts.Controls.Add(this.pcmbVAT);
      this.groupAccounts.Controls.Add(this.lblVAT);
      this.groupAccounts.Controls.Add(this.pcbiIdSalesAccount);
      this.groupAccounts.Controls.Add(this.lblSalesAccount);
      this.groupAccounts.Controls.Add(this.pcbiIdPurchaseAccount);
      this.groupAccounts.Controls.Add(this.lblPurchaseAccount);
      this.groupAccounts.Location = new System.Drawing.Point(8, 252);
      this.groupAccounts.Name = "groupAccounts";
      this.groupAccounts.Size = new System.Drawing.Size(300, 163);
      this.groupAccounts.TabIndex = 2;
      this.groupAccounts.Text = "Konten";
      // 
      // pcmbVAT
      // 
      this.pcmbVAT.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.pcmbVAT.DataField = "IdVAT";
      this.pcmbVAT.DataSource = null;
      this.pcmbVAT.DisplayMember = "";
      this.pcmbVAT.EditValueAsSelected = false;
      this.pcmbVAT.Location = new System.Drawing.Point(23, 134);
      this.pcmbVAT.MaxLength = 0;
      this.pcmbVAT.Name = "pcmbVAT";
      this.pcmbVAT.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
      this.pcmbVAT.ReadOnly = false;
      this.pcmbVAT.Size = new System.Drawing.Size(78, 20);
      this.pcmbVAT.TabIndex = 5;
      this.pcmbVAT.TypeCode = 0;
      this.pcmbVAT.UseParentFont = true;
      this.pcmbVAT.ValueMember = "";
      this.pcmbVAT.SelectedIndexChanged += new System.EventHandler(this.pcmbVAT_SelectedIndexChanged);
      // 
      // lblVAT
      // 
      this.lblVAT.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.lblVAT.Location = new System.Drawing.Point(20, 116);
      this.lblVAT.Name = "lblVAT";
      this.lblVAT.Size = new System.Drawing.Size(82, 18);
      this.lblVAT.TabIndex = 4;
      this.lblVAT.Text = "MWST";
      // 
      // pcbiIdSalesAccount
      // 
      this.pcbiIdSalesAccount.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.pcbiIdSalesAccount.Appearance.BackColor = System.Drawing.Color.Transparent;
      this.pcbiIdSalesAccount.Appearance.Options.UseBackColor = true;
      this.pcbiIdSalesAccount.DataField = "IdSalesAccount";
      this.pcbiIdSalesAccount.DataSource = null;
      this.pcbiIdSalesAccount.DisplayMember = "";
      this.pcbiIdSalesAccount.Location = new System.Drawing.Point(23, 88);
      this.pcbiIdSalesAccount.Margin = new System.Windows.Forms.Padding(1);
      this.pcbiIdSalesAccount.Modified = false;
      this.pcbiIdSalesAccount.Name = "pcbiIdSalesAccount";
      this.pcbiIdSalesAccount.ReadOnly = false;
      this.pcbiIdSalesAccount.Size = new System.Drawing.Size(229, 22);
      this.pcbiIdSalesAccount.SizeCombo = ((ushort)(85));
      this.pcbiIdSalesAccount.TabIndex = 3;
      this.pcbiIdSalesAccount.UseParentFont = true;
      this.pcbiIdSalesAccount.ValueMember = "";
      // 
      // lblSalesAccount
      // 
      this.lblSalesAccount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.lblSalesAccount.Location = new System.Drawing.Point(20, 69);
      this.lblSalesAccount.Name = "lblSalesAccount";
      this.lblSalesAccount.Size = new System.Drawing.Size(85, 18);
      this.lblSalesAccount.TabIndex = 2;
      this.lblSalesAccount.Text = "Erlöskonto";
      // 
      // pcbiIdPurchaseAccount
      // 
      this.pcbiIdPurchaseAccount.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.pcbiIdPurchaseAccount.Appearance.BackColor = System.Drawing.Color.Transparent;
      this.pcbiIdPurchaseAccount.Appearance.Options.UseBackColor = true;
      this.pcbiIdPurchaseAccount.DataField = "IdPurchaseAccount";
      this.pcbiIdPurchaseAccount.DataSource = null;
      this.pcbiIdPurchaseAccount.DisplayMember = "";
      this.pcbiIdPurchaseAccount.Location = new System.Drawing.Point(23, 42);
      this.pcbiIdPurchaseAccount.Margin = new System.Windows.Forms.Padding(1);
      this.pcbiIdPurchaseAccount.Modified = false;
      this.pcbiIdPurchaseAccount.Name = "pcbiIdPurchaseAccount";
      this.pcbiIdPurchaseAccount.ReadOnly = false;
      this.pcbiIdPurchaseAccount.Size = new System.Drawing.Size(229, 23);
      this.pcbiIdPurchaseAccount.SizeCombo = ((ushort)(85));
      this.pcbiIdPurchaseAccount.TabIndex = 1;
      this.pcbiIdPurchaseAccount.UseParentFont = true;
      this.pcbiIdPurchaseAccount.ValueMember = "";
      // 
      // lblPurchaseAccount
      // 
      this.lblPurchaseAccount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.lblPurchaseAccount.Location = new System.Drawing.Point(20, 25);
      this.lblPurchaseAccount.Name = "lblPurchaseAccount";
      this.lblPurchaseAccount.Size = new System.Drawing.Size(85, 18);
      this.lblPurchaseAccount.TabIndex = 0;
      this.lblPurchaseAccount.Text = "Warenkonto";
      // 
      // groupControl1
      // 
      this.groupControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.groupControl1.AppearanceCaption.Options.UseFont = true;
      this.groupControl1.AppearanceCaption.Options.UseTextOptions = true;
      this.groupControl1.AppearanceCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
      this.groupControl1.Controls.Add(this.label13);
      this.groupControl1.Controls.Add(this.ptxtVolume);
      this.groupControl1.Controls.Add(this.lblSurfaceQm);
      this.groupControl1.Controls.Add(this.lblSurfaceUnit);
      this.groupControl1.Controls.Add(this.ptxtMinutesForInstallation);
      this.groupControl1.Controls.Add(this.lblMinutesForInstallation);
      this.groupControl1.Controls.Add(this.ptxtHeightMM);
      this.groupControl1.Controls.Add(this.lblSizeMMUnit);
      this.groupControl1.Controls.Add(this.ptxtWidthMM);
      this.groupControl1.Controls.Add(this.ptxtSurfaceQm);
      this.groupControl1.Controls.Add(this.ptxtLengthMM);
      this.groupControl1.Controls.Add(this.lblSizeMM);
      this.groupControl1.Location = new System.Drawing.Point(314, 10);
      this.groupControl1.Name = "groupControl1";
      this.groupControl1.Size = new System.Drawing.Size(307, 236);
      this.groupControl1.TabIndex = 1;
      this.groupControl1.Text = "Einheiten";
      // 
      // label13
      // 
      this.label13.Location = new System.Drawing.Point(135, 143);
      this.label13.Name = "label13";
      this.label13.Size = new System.Drawing.Size(89, 17);
      this.label13.TabIndex = 9;
      this.label13.Text = "Volumen";
      this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // ptxtVolume
      // 
      this.ptxtVolume.DataField = "Volume";
      this.ptxtVolume.Location = new System.Drawing.Point(138, 165);
      this.ptxtVolume.MaxLength = 0;
      this.ptxtVolume.Name = "ptxtVolume";
      this.ptxtVolume.Properties.Appearance.Options.UseTextOptions = true;
      this.ptxtVolume.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
      this.ptxtVolume.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F11);
      this.ptxtVolume.Size = new System.Drawing.Size(77, 20);
      this.ptxtVolume.TabIndex = 11;
      this.ptxtVolume.TypeCode = 0;
      this.ptxtVolume.UseParentFont = true;
      // 
      // groupWeight
      // 
      this.groupWeight.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
      this.groupWeight.AppearanceCaption.Options.UseFont = true;
      this.groupWeight.AppearanceCaption.Options.UseTextOptions = true;
      this.groupWeight.AppearanceCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
      this.groupWeight.Controls.Add(this.lblNetWeightKgUnit);
      this.groupWeight.Controls.Add(this.lblGrossWeightKgUnit);
      this.groupWeight.Controls.Add(this.ptxtMaterialWeight);
      this.groupWeight.Controls.Add(this.lblNetWeightKg);
      this.groupWeight.Controls.Add(this.lblGrossWeightKg);
      this.groupWeight.Controls.Add(this.lblMaterialUnit);
      this.groupWeight.Controls.Add(this.lblMaterialWeight);
      this.groupWeight.Controls.Add(this.pcmbMaterials);
      this.groupWeight.Controls.Add(this.ptxtNetWeightKg);
      this.groupWeight.Controls.Add(this.ptxtGrossWeightKg);
      this.groupWeight.Location = new System.Drawing.Point(10, 10);
      this.groupWeight.Name = "groupWeight";
      this.groupWeight.Size = new System.Drawing.Size(298, 236);
      this.groupWeight.TabIndex = 0;
      this.groupWeight.Text = "Gewicht";
      // 
      // panelControl5
      // 
      this.panelControl5.Controls.Add(this.groupControlSuppliersPurchase);
      this.panelControl5.Controls.Add(this.groupPurchasePrice);
      this.panelControl5.Controls.Add(this.groupPurchaseMeasures);
      this.panelControl5.Dock = System.Windows.Forms.DockStyle.Fill;
      this.panelControl5.Location = new System.Drawing.Point(0, 0);
      this.panelControl5.Name = "panelControl5";
      this.panelControl5.Size = new System.Drawing.Size(626, 424);
      this.panelControl5.TabIndex = 0;
      // 
      // groupControlSuppliersPurchase
      // 
      this.groupControlSuppliersPurchase.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.groupControlSuppliersPurchase.AppearanceCaption.Options.UseFont = true;
      this.groupControlSuppliersPurchase.AppearanceCaption.Options.UseTextOptions = true;
      this.groupControlSuppliersPurchase.AppearanceCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
      this.groupControlSuppliersPurchase.Controls.Add(this.lblSupplierName2);
      this.groupControlSuppliersPurchase.Controls.Add(this.lblSupplierName1);
      this.groupControlSuppliersPurchase.Controls.Add(this.lblSupplierID2);
      this.groupControlSuppliersPurchase.Controls.Add(this.ptxtIdSupplier1);
      this.groupControlSuppliersPurchase.Controls.Add(this.btnSearchAdress);
      this.groupControlSuppliersPurchase.Location = new System.Drawing.Point(322, 231);
      this.groupControlSuppliersPurchase.Name = "groupControlSuppliersPurchase";
      this.groupControlSuppliersPurchase.Size = new System.Drawing.Size(294, 184);
      this.groupControlSuppliersPurchase.TabIndex = 2;
      this.groupControlSuppliersPurchase.Text = "Lieferanten";
      // 
      // lblSupplierName2
      // 
      this.lblSupplierName2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.lblSupplierName2.BackColor = System.Drawing.Color.Transparent;
      this.lblSupplierName2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.lblSupplierName2.Location = new System.Drawing.Point(18, 102);
      this.lblSupplierName2.Name = "lblSupplierName2";
      this.lblSupplierName2.Size = new System.Drawing.Size(259, 19);
      this.lblSupplierName2.TabIndex = 4;
      // 
      // lblSupplierName1
      // 
      this.lblSupplierName1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.lblSupplierName1.BackColor = System.Drawing.Color.Transparent;
      this.lblSupplierName1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.lblSupplierName1.Location = new System.Drawing.Point(18, 79);
      this.lblSupplierName1.Name = "lblSupplierName1";
      this.lblSupplierName1.Size = new System.Drawing.Size(259, 19);
      this.lblSupplierName1.TabIndex = 3;
      // 
      // lblSupplierID2
      // 
      this.lblSupplierID2.BackColor = System.Drawing.Color.Transparent;
      this.lblSupplierID2.Location = new System.Drawing.Point(17, 27);
      this.lblSupplierID2.Name = "lblSupplierID2";
      this.lblSupplierID2.Size = new System.Drawing.Size(174, 18);
      this.lblSupplierID2.TabIndex = 0;
      this.lblSupplierID2.Text = "Standard Lieferant";
      // 
      // groupPurchasePrice
      // 
      this.groupPurchasePrice.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
      this.groupPurchasePrice.AppearanceCaption.Options.UseFont = true;
      this.groupPurchasePrice.AppearanceCaption.Options.UseTextOptions = true;
      this.groupPurchasePrice.AppearanceCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
      this.groupPurchasePrice.Controls.Add(this.pcmbPurchaseSurcharges);
      this.groupPurchasePrice.Controls.Add(this.pcmbPurchaseRebatGroup);
      this.groupPurchasePrice.Controls.Add(this.ptxtListPriceSecond);
      this.groupPurchasePrice.Controls.Add(this.lblCurrencySym2_4);
      this.groupPurchasePrice.Controls.Add(this.lblCurrencySym2_1);
      this.groupPurchasePrice.Controls.Add(this.ptxtPurchasePriceSecond);
      this.groupPurchasePrice.Controls.Add(this.ptxtPurchaseRebat3);
      this.groupPurchasePrice.Controls.Add(this.label12);
      this.groupPurchasePrice.Controls.Add(this.ptxtPurchaseRebat2);
      this.groupPurchasePrice.Controls.Add(this.label11);
      this.groupPurchasePrice.Controls.Add(this.label9);
      this.groupPurchasePrice.Controls.Add(this.lblPurchasePriceCalculated);
      this.groupPurchasePrice.Controls.Add(this.lblCurrencySym1_29);
      this.groupPurchasePrice.Controls.Add(this.lblCurrencySym1_21);
      this.groupPurchasePrice.Controls.Add(this.ptxtPurchaseFreight);
      this.groupPurchasePrice.Controls.Add(this.lblPurchaseFreight);
      this.groupPurchasePrice.Controls.Add(this.lblCurrencySym1_20);
      this.groupPurchasePrice.Controls.Add(this.ptxtAdditionalPurchaseCosts);
      this.groupPurchasePrice.Controls.Add(this.label5);
      this.groupPurchasePrice.Controls.Add(this.lblCurrencySym1_14);
      this.groupPurchasePrice.Controls.Add(this.lblPurchaseRebat);
      this.groupPurchasePrice.Controls.Add(this.line2);
      this.groupPurchasePrice.Controls.Add(this.lblCurrencySym1_13);
      this.groupPurchasePrice.Controls.Add(this.ptxtListPrice);
      this.groupPurchasePrice.Controls.Add(this.lblPlus1);
      this.groupPurchasePrice.Controls.Add(this.lblListPrice);
      this.groupPurchasePrice.Controls.Add(this.lblPurchasePrice);
      this.groupPurchasePrice.Controls.Add(this.lblPurchaseRebatGroup);
      this.groupPurchasePrice.Controls.Add(this.lblPurchaseRebatText);
      this.groupPurchasePrice.Controls.Add(this.lblPurchaseSurcharge);
      this.groupPurchasePrice.Controls.Add(this.lblCurrencySym1_0);
      this.groupPurchasePrice.Controls.Add(this.lblCurrencySym1_1);
      this.groupPurchasePrice.Controls.Add(this.ptxtPurchaseRebat);
      this.groupPurchasePrice.Controls.Add(this.ptxtPurchasePrice);
      this.groupPurchasePrice.Controls.Add(this.label1);
      this.groupPurchasePrice.Location = new System.Drawing.Point(10, 10);
      this.groupPurchasePrice.Name = "groupPurchasePrice";
      this.groupPurchasePrice.Size = new System.Drawing.Size(306, 405);
      this.groupPurchasePrice.TabIndex = 0;
      this.groupPurchasePrice.Text = "Preis";
      // 
      // pcmbPurchaseSurcharges
      // 
      this.pcmbPurchaseSurcharges.DataField = "IdPurchaseSurcharge";
      this.pcmbPurchaseSurcharges.DataSource = null;
      this.pcmbPurchaseSurcharges.DisplayMember = "";
      this.pcmbPurchaseSurcharges.EditValueAsSelected = false;
      this.pcmbPurchaseSurcharges.Location = new System.Drawing.Point(24, 201);
      this.pcmbPurchaseSurcharges.MaxLength = 0;
      this.pcmbPurchaseSurcharges.Name = "pcmbPurchaseSurcharges";
      this.pcmbPurchaseSurcharges.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
      this.pcmbPurchaseSurcharges.ReadOnly = false;
      this.pcmbPurchaseSurcharges.Size = new System.Drawing.Size(127, 20);
      this.pcmbPurchaseSurcharges.TabIndex = 17;
      this.pcmbPurchaseSurcharges.TypeCode = 0;
      this.pcmbPurchaseSurcharges.UseParentFont = true;
      this.pcmbPurchaseSurcharges.ValueMember = "";
      this.pcmbPurchaseSurcharges.SelectedValueChanged += new System.EventHandler(this.RecalcPurchaseSurcharge);
      // 
      // pcmbPurchaseRebatGroup
      // 
      this.pcmbPurchaseRebatGroup.DataField = "PurchaseRebatGroup";
      this.pcmbPurchaseRebatGroup.DataSource = null;
      this.pcmbPurchaseRebatGroup.DisplayMember = "";
      this.pcmbPurchaseRebatGroup.EditValueAsSelected = false;
      this.pcmbPurchaseRebatGroup.Location = new System.Drawing.Point(24, 85);
      this.pcmbPurchaseRebatGroup.MaxLength = 0;
      this.pcmbPurchaseRebatGroup.Name = "pcmbPurchaseRebatGroup";
      this.pcmbPurchaseRebatGroup.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
      this.pcmbPurchaseRebatGroup.ReadOnly = false;
      this.pcmbPurchaseRebatGroup.Size = new System.Drawing.Size(127, 20);
      this.pcmbPurchaseRebatGroup.TabIndex = 6;
      this.pcmbPurchaseRebatGroup.TypeCode = 0;
      this.pcmbPurchaseRebatGroup.UseParentFont = true;
      this.pcmbPurchaseRebatGroup.ValueMember = "";
      this.pcmbPurchaseRebatGroup.SelectedValueChanged += new System.EventHandler(this.pcmbPurchaseRebatGroup_SelectedValueChanged);
      // 
      // ptxtListPriceSecond
      // 
      this.ptxtListPriceSecond.DataField = "";
      this.ptxtListPriceSecond.EditValue = "0";
      this.ptxtListPriceSecond.Location = new System.Drawing.Point(164, 56);
      this.ptxtListPriceSecond.MaxLength = 0;
      this.ptxtListPriceSecond.Name = "ptxtListPriceSecond";
      this.ptxtListPriceSecond.Properties.Appearance.Options.UseTextOptions = true;
      this.ptxtListPriceSecond.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
      this.ptxtListPriceSecond.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F11);
      this.ptxtListPriceSecond.Size = new System.Drawing.Size(70, 20);
      this.ptxtListPriceSecond.TabIndex = 3;
      this.ptxtListPriceSecond.TypeCode = 0;
      this.ptxtListPriceSecond.UseParentFont = true;
      this.ptxtListPriceSecond.TextChanged += new System.EventHandler(this.ptxtListPriceSecond_TextChanged);
      // 
      // lblCurrencySym2_4
      // 
      this.lblCurrencySym2_4.Location = new System.Drawing.Point(238, 57);
      this.lblCurrencySym2_4.Name = "lblCurrencySym2_4";
      this.lblCurrencySym2_4.Size = new System.Drawing.Size(40, 19);
      this.lblCurrencySym2_4.TabIndex = 4;
      this.lblCurrencySym2_4.Text = "CHF";
      this.lblCurrencySym2_4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // lblCurrencySym2_1
      // 
      this.lblCurrencySym2_1.Location = new System.Drawing.Point(239, 368);
      this.lblCurrencySym2_1.Name = "lblCurrencySym2_1";
      this.lblCurrencySym2_1.Size = new System.Drawing.Size(40, 19);
      this.lblCurrencySym2_1.TabIndex = 34;
      this.lblCurrencySym2_1.Text = "CHF";
      this.lblCurrencySym2_1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // ptxtPurchasePriceSecond
      // 
      this.ptxtPurchasePriceSecond.DataField = "";
      this.ptxtPurchasePriceSecond.EditValue = "0";
      this.ptxtPurchasePriceSecond.Location = new System.Drawing.Point(164, 366);
      this.ptxtPurchasePriceSecond.MaxLength = 0;
      this.ptxtPurchasePriceSecond.Name = "ptxtPurchasePriceSecond";
      this.ptxtPurchasePriceSecond.Properties.Appearance.Options.UseTextOptions = true;
      this.ptxtPurchasePriceSecond.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
      this.ptxtPurchasePriceSecond.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F11);
      this.ptxtPurchasePriceSecond.Size = new System.Drawing.Size(70, 20);
      this.ptxtPurchasePriceSecond.TabIndex = 33;
      this.ptxtPurchasePriceSecond.TypeCode = 0;
      this.ptxtPurchasePriceSecond.UseParentFont = true;
      this.ptxtPurchasePriceSecond.TextChanged += new System.EventHandler(this.ptxtPurchasePriceSecond_TextChanged);
      // 
      // ptxtPurchaseRebat3
      // 
      this.ptxtPurchaseRebat3.DataField = "PurchaseRebat3";
      this.ptxtPurchaseRebat3.Location = new System.Drawing.Point(181, 148);
      this.ptxtPurchaseRebat3.MaxLength = 0;
      this.ptxtPurchaseRebat3.Name = "ptxtPurchaseRebat3";
      this.ptxtPurchaseRebat3.Properties.Appearance.Options.UseTextOptions = true;
      this.ptxtPurchaseRebat3.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
      this.ptxtPurchaseRebat3.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F11);
      this.ptxtPurchaseRebat3.Size = new System.Drawing.Size(53, 20);
      this.ptxtPurchaseRebat3.TabIndex = 14;
      this.ptxtPurchaseRebat3.TypeCode = 0;
      this.ptxtPurchaseRebat3.UseParentFont = true;
      this.ptxtPurchaseRebat3.TextChanged += new System.EventHandler(this.ptxtPurchaseRebat3_TextChanged);
      // 
      // label12
      // 
      this.label12.Location = new System.Drawing.Point(239, 149);
      this.label12.Name = "label12";
      this.label12.Size = new System.Drawing.Size(24, 20);
      this.label12.TabIndex = 15;
      this.label12.Text = "%";
      this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // ptxtPurchaseRebat2
      // 
      this.ptxtPurchaseRebat2.DataField = "PurchaseRebat2";
      this.ptxtPurchaseRebat2.Location = new System.Drawing.Point(104, 147);
      this.ptxtPurchaseRebat2.MaxLength = 0;
      this.ptxtPurchaseRebat2.Name = "ptxtPurchaseRebat2";
      this.ptxtPurchaseRebat2.Properties.Appearance.Options.UseTextOptions = true;
      this.ptxtPurchaseRebat2.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
      this.ptxtPurchaseRebat2.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F11);
      this.ptxtPurchaseRebat2.Size = new System.Drawing.Size(53, 20);
      this.ptxtPurchaseRebat2.TabIndex = 12;
      this.ptxtPurchaseRebat2.TypeCode = 0;
      this.ptxtPurchaseRebat2.UseParentFont = true;
      this.ptxtPurchaseRebat2.TextChanged += new System.EventHandler(this.ptxtPurchaseRebat2_TextChanged);
      // 
      // label11
      // 
      this.label11.Location = new System.Drawing.Point(160, 148);
      this.label11.Name = "label11";
      this.label11.Size = new System.Drawing.Size(16, 18);
      this.label11.TabIndex = 13;
      this.label11.Text = "%";
      this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // label9
      // 
      this.label9.Location = new System.Drawing.Point(21, 308);
      this.label9.Name = "label9";
      this.label9.Size = new System.Drawing.Size(130, 33);
      this.label9.TabIndex = 27;
      this.label9.Text = "EK Preis Stückliste (kalkuliert)";
      // 
      // lblPurchasePriceCalculated
      // 
      this.lblPurchasePriceCalculated.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.lblPurchasePriceCalculated.Location = new System.Drawing.Point(164, 310);
      this.lblPurchasePriceCalculated.Name = "lblPurchasePriceCalculated";
      this.lblPurchasePriceCalculated.Size = new System.Drawing.Size(70, 20);
      this.lblPurchasePriceCalculated.TabIndex = 28;
      this.lblPurchasePriceCalculated.Text = "0";
      this.lblPurchasePriceCalculated.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // lblCurrencySym1_29
      // 
      this.lblCurrencySym1_29.Location = new System.Drawing.Point(240, 311);
      this.lblCurrencySym1_29.Name = "lblCurrencySym1_29";
      this.lblCurrencySym1_29.Size = new System.Drawing.Size(40, 20);
      this.lblCurrencySym1_29.TabIndex = 29;
      this.lblCurrencySym1_29.Text = "EUR";
      this.lblCurrencySym1_29.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // lblCurrencySym1_21
      // 
      this.lblCurrencySym1_21.Location = new System.Drawing.Point(240, 268);
      this.lblCurrencySym1_21.Name = "lblCurrencySym1_21";
      this.lblCurrencySym1_21.Size = new System.Drawing.Size(40, 19);
      this.lblCurrencySym1_21.TabIndex = 25;
      this.lblCurrencySym1_21.Text = "EUR";
      this.lblCurrencySym1_21.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // ptxtPurchaseFreight
      // 
      this.ptxtPurchaseFreight.DataField = "PurchaseFreight";
      this.ptxtPurchaseFreight.Location = new System.Drawing.Point(164, 267);
      this.ptxtPurchaseFreight.MaxLength = 0;
      this.ptxtPurchaseFreight.Name = "ptxtPurchaseFreight";
      this.ptxtPurchaseFreight.Properties.Appearance.Options.UseTextOptions = true;
      this.ptxtPurchaseFreight.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
      this.ptxtPurchaseFreight.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F11);
      this.ptxtPurchaseFreight.Size = new System.Drawing.Size(70, 20);
      this.ptxtPurchaseFreight.TabIndex = 24;
      this.ptxtPurchaseFreight.TypeCode = 0;
      this.ptxtPurchaseFreight.UseParentFont = true;
      this.ptxtPurchaseFreight.TextChanged += new System.EventHandler(this.ptxtPurchaseFreight_TextChanged);
      // 
      // lblPurchaseFreight
      // 
      this.lblPurchaseFreight.Location = new System.Drawing.Point(21, 270);
      this.lblPurchaseFreight.Name = "lblPurchaseFreight";
      this.lblPurchaseFreight.Size = new System.Drawing.Size(104, 17);
      this.lblPurchaseFreight.TabIndex = 23;
      this.lblPurchaseFreight.Text = "+ Fracht";
      // 
      // lblCurrencySym1_20
      // 
      this.lblCurrencySym1_20.Location = new System.Drawing.Point(240, 240);
      this.lblCurrencySym1_20.Name = "lblCurrencySym1_20";
      this.lblCurrencySym1_20.Size = new System.Drawing.Size(40, 19);
      this.lblCurrencySym1_20.TabIndex = 22;
      this.lblCurrencySym1_20.Text = "EUR";
      this.lblCurrencySym1_20.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // ptxtAdditionalPurchaseCosts
      // 
      this.ptxtAdditionalPurchaseCosts.DataField = "AdditionalPurchaseCosts";
      this.ptxtAdditionalPurchaseCosts.Location = new System.Drawing.Point(165, 239);
      this.ptxtAdditionalPurchaseCosts.MaxLength = 0;
      this.ptxtAdditionalPurchaseCosts.Name = "ptxtAdditionalPurchaseCosts";
      this.ptxtAdditionalPurchaseCosts.Properties.Appearance.Options.UseTextOptions = true;
      this.ptxtAdditionalPurchaseCosts.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
      this.ptxtAdditionalPurchaseCosts.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F11);
      this.ptxtAdditionalPurchaseCosts.Size = new System.Drawing.Size(70, 20);
      this.ptxtAdditionalPurchaseCosts.TabIndex = 21;
      this.ptxtAdditionalPurchaseCosts.TypeCode = 0;
      this.ptxtAdditionalPurchaseCosts.UseParentFont = true;
      this.ptxtAdditionalPurchaseCosts.TextChanged += new System.EventHandler(this.ptxtAdditionalPurchaseCosts_TextChanged);
      // 
      // label5
      // 
      this.label5.Location = new System.Drawing.Point(21, 242);
      this.label5.Name = "label5";
      this.label5.Size = new System.Drawing.Size(130, 17);
      this.label5.TabIndex = 20;
    }
  }
}
