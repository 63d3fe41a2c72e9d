/*
 * Sets position, size, captions, anchoring and data field names for the article form's general,
 * purchase-unit, quick-info and sales-price panels, plus the assembly grid. It also wires
 * text-change, key-press and click handlers so price edits and searches reach the form's own
 * methods.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Repository;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraLayout;
using DevExpress.XtraTab;
using SDHelpers;
using AlneZo;
using SDSettings;
using SDDoubleListBox;
using SDControls;
using SDDataHandler;
using ZallaFen.Controls.IO;
using static ZallaFen.Controls.IO.SDTextControl;
using DevExpress.XtraBars;
using DevExpress.XtraTreeList.Nodes;

using BelmeTo;
using ZallaFen.DBConnection;
using ZallaFen.BusinessLogic.Services.ArticleSearchBLogic;
using SDGlobalSettings;

using SDDataHandler.ExtensionMethods;
using ZallaFen.BusinessLogic.Infrastructure;
using ZallaFen.BusinessLogic.Application;
using TorriZa;
using ZenlaVik.ExtensionMethods;
using CalvoLia;
using Newtonsoft.Json;

namespace ZenlaVik
{
    public partial class frmArticles : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Assigns properties only and creates no form fields, so every referenced control,
        /// including gridView1, must already be instantiated before this runs.
        /// </summary>
        private void InitializeComponentPart4()
        {
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
            // label5
            this.label5.Text = "+ Sonstige Kosten";
            // lblCurrencySym1_14
            this.lblCurrencySym1_14.Location = new System.Drawing.Point(241, 120);
            this.lblCurrencySym1_14.Name = "lblCurrencySym1_14";
            this.lblCurrencySym1_14.Size = new System.Drawing.Size(40, 19);
            this.lblCurrencySym1_14.TabIndex = 8;
            this.lblCurrencySym1_14.Text = "EUR";
            this.lblCurrencySym1_14.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // lblPurchaseRebat
            this.lblPurchaseRebat.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblPurchaseRebat.Location = new System.Drawing.Point(165, 118);
            this.lblPurchaseRebat.Name = "lblPurchaseRebat";
            this.lblPurchaseRebat.Size = new System.Drawing.Size(70, 20);
            this.lblPurchaseRebat.TabIndex = 7;
            this.lblPurchaseRebat.Text = "0";
            this.lblPurchaseRebat.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // line2
            this.line2.BackColor = System.Drawing.Color.DimGray;
            this.line2.Location = new System.Drawing.Point(165, 297);
            this.line2.Name = "line2";
            this.line2.Size = new System.Drawing.Size(75, 3);
            this.line2.TabIndex = 26;
            // lblCurrencySym1_13
            this.lblCurrencySym1_13.Location = new System.Drawing.Point(240, 204);
            this.lblCurrencySym1_13.Name = "lblCurrencySym1_13";
            this.lblCurrencySym1_13.Size = new System.Drawing.Size(40, 19);
            this.lblCurrencySym1_13.TabIndex = 19;
            this.lblCurrencySym1_13.Text = "EUR";
            this.lblCurrencySym1_13.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // groupPurchaseMeasures
            this.groupPurchaseMeasures.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupPurchaseMeasures.AppearanceCaption.Options.UseFont = true;
            this.groupPurchaseMeasures.AppearanceCaption.Options.UseTextOptions = true;
            this.groupPurchaseMeasures.AppearanceCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.groupPurchaseMeasures.Controls.Add(this.ptxtPurchaseRemark);
            this.groupPurchaseMeasures.Controls.Add(this.label6);
            this.groupPurchaseMeasures.Controls.Add(this.pcmbPurchaseMeasure);
            this.groupPurchaseMeasures.Controls.Add(this.ptxtPurchasePriceUnit);
            this.groupPurchaseMeasures.Controls.Add(this.lblPurchaseMeasure);
            this.groupPurchaseMeasures.Controls.Add(this.lblPurchasePriceUnit);
            this.groupPurchaseMeasures.Location = new System.Drawing.Point(322, 10);
            this.groupPurchaseMeasures.Name = "groupPurchaseMeasures";
            this.groupPurchaseMeasures.Size = new System.Drawing.Size(294, 215);
            this.groupPurchaseMeasures.TabIndex = 1;
            this.groupPurchaseMeasures.Text = "Einheiten";
            // ptxtPurchaseRemark
            this.ptxtPurchaseRemark.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ptxtPurchaseRemark.AutoScrollBar = true;
            this.ptxtPurchaseRemark.DataField = "RemarkPurchase";
            this.ptxtPurchaseRemark.Location = new System.Drawing.Point(117, 49);
            this.ptxtPurchaseRemark.MaxLength = 0;
            this.ptxtPurchaseRemark.Name = "ptxtPurchaseRemark";
            this.ptxtPurchaseRemark.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtPurchaseRemark.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.ptxtPurchaseRemark.Size = new System.Drawing.Size(160, 153);
            this.ptxtPurchaseRemark.TabIndex = 5;
            this.ptxtPurchaseRemark.TypeCode = 0;
            this.ptxtPurchaseRemark.UseParentFont = true;
            // label6
            this.label6.Location = new System.Drawing.Point(117, 28);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(119, 17);
            this.label6.TabIndex = 1;
            this.label6.Text = "Bemerkung EK";
            // panelControl6
            this.panelControl6.Controls.Add(this.groupControlOthers);
            this.panelControl6.Controls.Add(this.groupControlInfo);
            this.panelControl6.Controls.Add(this.groupControlGeneral);
            this.panelControl6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl6.Location = new System.Drawing.Point(0, 0);
            this.panelControl6.Name = "panelControl6";
            this.panelControl6.Size = new System.Drawing.Size(626, 424);
            this.panelControl6.TabIndex = 0;
            // groupControlOthers
            this.groupControlOthers.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupControlOthers.AppearanceCaption.Options.UseFont = true;
            this.groupControlOthers.AppearanceCaption.Options.UseTextOptions = true;
            this.groupControlOthers.AppearanceCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.groupControlOthers.Controls.Add(this.ptxtEAN2);
            this.groupControlOthers.Controls.Add(this.ptxtEAN);
            this.groupControlOthers.Controls.Add(this.chkIsAlreadyUsed);
            this.groupControlOthers.Controls.Add(this.label16);
            this.groupControlOthers.Controls.Add(this.pcbiIdCountryOfOrigin);
            this.groupControlOthers.Controls.Add(this.pchkIsSerialnumerable);
            this.groupControlOthers.Controls.Add(this.chkIsObstructed);
            this.groupControlOthers.Controls.Add(this.pchkMerchandiseArticle);
            this.groupControlOthers.Controls.Add(this.lblCustomsTariffNumber);
            this.groupControlOthers.Controls.Add(this.ptxtCustomsTariffNumber);
            this.groupControlOthers.Controls.Add(this.lblIdCountryOfOrigin);
            this.groupControlOthers.Controls.Add(this.lblEAN);
            this.groupControlOthers.Location = new System.Drawing.Point(315, 201);
            this.groupControlOthers.Name = "groupControlOthers";
            this.groupControlOthers.Size = new System.Drawing.Size(298, 212);
            this.groupControlOthers.TabIndex = 2;
            this.groupControlOthers.Text = "Sonstiges";
            // chkIsAlreadyUsed
            this.chkIsAlreadyUsed.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.chkIsAlreadyUsed.DataField = "IsAlreadyUsed";
            this.chkIsAlreadyUsed.Location = new System.Drawing.Point(170, 173);
            this.chkIsAlreadyUsed.Name = "chkIsAlreadyUsed";
            this.chkIsAlreadyUsed.Properties.Caption = "  Schnellsuche";
            this.chkIsAlreadyUsed.Size = new System.Drawing.Size(120, 19);
            this.chkIsAlreadyUsed.TabIndex = 11;
            this.chkIsAlreadyUsed.UseParentFont = true;
            // ptxtEAN2
            this.ptxtEAN2.DataField = "EAN2";
            this.ptxtEAN2.Location = new System.Drawing.Point(12, 183);
            this.ptxtEAN2.MaxLength = 0;
            this.ptxtEAN2.Name = "ptxtEAN2";
            this.ptxtEAN2.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtEAN2.Size = new System.Drawing.Size(126, 20);
            this.ptxtEAN2.TabIndex = 10;
            this.ptxtEAN2.TypeCode = 0;
            this.ptxtEAN2.UseParentFont = true;
            // label16
            this.label16.Location = new System.Drawing.Point(11, 165);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(135, 16);
            this.label16.TabIndex = 9;
            this.label16.Text = "EAN alternativ";
            // pchkIsSerialnumerable
            this.pchkIsSerialnumerable.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.pchkIsSerialnumerable.DataField = "IsSerialnumberable";
            this.pchkIsSerialnumerable.Location = new System.Drawing.Point(170, 60);
            this.pchkIsSerialnumerable.Name = "pchkIsSerialnumerable";
            this.pchkIsSerialnumerable.Properties.Caption = "  Seriennummern";
            this.pchkIsSerialnumerable.Size = new System.Drawing.Size(120, 19);
            this.pchkIsSerialnumerable.TabIndex = 3;
            this.pchkIsSerialnumerable.UseParentFont = true;
            // chkIsObstructed
            this.chkIsObstructed.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.chkIsObstructed.DataField = "IsObstructed";
            this.chkIsObstructed.Location = new System.Drawing.Point(170, 148);
            this.chkIsObstructed.Name = "chkIsObstructed";
            this.chkIsObstructed.Properties.Caption = "  gesperrt";
            this.chkIsObstructed.Size = new System.Drawing.Size(120, 19);
            this.chkIsObstructed.TabIndex = 8;
            this.chkIsObstructed.UseParentFont = true;
            // pchkMerchandiseArticle
            this.pchkMerchandiseArticle.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.pchkMerchandiseArticle.DataField = "MerchandiseArticle";
            this.pchkMerchandiseArticle.Location = new System.Drawing.Point(170, 38);
            this.pchkMerchandiseArticle.Name = "pchkMerchandiseArticle";
            this.pchkMerchandiseArticle.Properties.Caption = "  Handel / Kassa";
            this.pchkMerchandiseArticle.Size = new System.Drawing.Size(120, 19);
            toolTipTitleItem1.Text = "Handels - und  Kassenartikel";
            toolTipItem1.LeftIndent = 6;
            superToolTip1.Items.Add(toolTipTitleItem1);
            superToolTip1.Items.Add(toolTipItem1);
            this.pchkMerchandiseArticle.SuperTip = superToolTip1;
            this.pchkMerchandiseArticle.TabIndex = 1;
            this.pchkMerchandiseArticle.UseParentFont = true;
            // groupControlInfo
            this.groupControlInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.groupControlInfo.AppearanceCaption.Options.UseFont = true;
            this.groupControlInfo.AppearanceCaption.Options.UseTextOptions = true;
            this.groupControlInfo.AppearanceCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.groupControlInfo.Controls.Add(this.lblStockAll);
            this.groupControlInfo.Controls.Add(this.ptxtStockAll);
            this.groupControlInfo.Controls.Add(this.ptxtavailableStock);
            this.groupControlInfo.Controls.Add(this.lblavailableStock);
            this.groupControlInfo.Controls.Add(this.lblOnStock);
            this.groupControlInfo.Controls.Add(this.pnlChanges);
            this.groupControlInfo.Controls.Add(this.lblPrices);
            this.groupControlInfo.Controls.Add(this.ptxtMeasureVK);
            this.groupControlInfo.Controls.Add(this.ptxtPricesEK);
            this.groupControlInfo.Controls.Add(this.ptxtPricesVK);
            this.groupControlInfo.Controls.Add(this.lblShortDescription);
            this.groupControlInfo.Controls.Add(this.lblCompanyName1);
            this.groupControlInfo.Controls.Add(this.ptxtMeasureEK);
            this.groupControlInfo.Controls.Add(this.lblIdSupplier1);
            this.groupControlInfo.Location = new System.Drawing.Point(315, 11);
            this.groupControlInfo.Name = "groupControlInfo";
            this.groupControlInfo.Size = new System.Drawing.Size(298, 184);
            this.groupControlInfo.TabIndex = 1;
            this.groupControlInfo.Text = "Schnellinfo";
            // lblStockAll
            this.lblStockAll.BackColor = System.Drawing.Color.Transparent;
            this.lblStockAll.Location = new System.Drawing.Point(141, 138);
            this.lblStockAll.Name = "lblStockAll";
            this.lblStockAll.Size = new System.Drawing.Size(72, 16);
            this.lblStockAll.TabIndex = 10;
            this.lblStockAll.Text = "gesamt";
            // lblOnStock
            this.lblOnStock.BackColor = System.Drawing.Color.Transparent;
            this.lblOnStock.Location = new System.Drawing.Point(9, 159);
            this.lblOnStock.Name = "lblOnStock";
            this.lblOnStock.Size = new System.Drawing.Size(53, 15);
            this.lblOnStock.TabIndex = 12;
            this.lblOnStock.Text = "Lager:";
            // pnlChanges
            this.pnlChanges.Controls.Add(this.ptxtLastUpdated);
            this.pnlChanges.Controls.Add(this.ptxtLastUser);
            this.pnlChanges.Controls.Add(this.label2);
            this.pnlChanges.Location = new System.Drawing.Point(146, 30);
            this.pnlChanges.Name = "pnlChanges";
            this.pnlChanges.Size = new System.Drawing.Size(147, 59);
            this.pnlChanges.TabIndex = 4;
            // ptxtLastUpdated
            this.ptxtLastUpdated.DataField = "LastUpdated";
            this.ptxtLastUpdated.Location = new System.Drawing.Point(65, 29);
            this.ptxtLastUpdated.MaxLength = 0;
            this.ptxtLastUpdated.Name = "ptxtLastUpdated";
            this.ptxtLastUpdated.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.ptxtLastUpdated.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtLastUpdated.Properties.ReadOnly = true;
            this.ptxtLastUpdated.Size = new System.Drawing.Size(76, 20);
            this.ptxtLastUpdated.TabIndex = 2;
            this.ptxtLastUpdated.TypeCode = 0;
            this.ptxtLastUpdated.UseParentFont = true;
            // ptxtLastUser
            this.ptxtLastUser.DataField = "LastUser";
            this.ptxtLastUser.Location = new System.Drawing.Point(8, 29);
            this.ptxtLastUser.MaxLength = 0;
            this.ptxtLastUser.Name = "ptxtLastUser";
            this.ptxtLastUser.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.ptxtLastUser.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtLastUser.Properties.ReadOnly = true;
            this.ptxtLastUser.Size = new System.Drawing.Size(51, 20);
            this.ptxtLastUser.TabIndex = 1;
            this.ptxtLastUser.TypeCode = 0;
            this.ptxtLastUser.UseParentFont = true;
            // label2
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Location = new System.Drawing.Point(5, 6);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(135, 17);
            this.label2.TabIndex = 0;
            this.label2.Text = "Letzte Änderung";
            // groupControlGeneral
            this.groupControlGeneral.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupControlGeneral.AppearanceCaption.Options.UseFont = true;
            this.groupControlGeneral.AppearanceCaption.Options.UseTextOptions = true;
            this.groupControlGeneral.AppearanceCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.groupControlGeneral.Controls.Add(this.ptxtDescriptionLine2);
            this.groupControlGeneral.Controls.Add(this.pcmbGrouping);
            this.groupControlGeneral.Controls.Add(this.pcmbArticleType);
            this.groupControlGeneral.Controls.Add(this.pcmbGroupingSub);
            this.groupControlGeneral.Controls.Add(this.lblGroupingSub);
            this.groupControlGeneral.Controls.Add(this.pnlDatas);
            this.groupControlGeneral.Controls.Add(this.lblArticleType);
            this.groupControlGeneral.Controls.Add(this.lblDescriptionLine2);
            this.groupControlGeneral.Controls.Add(this.lblGrouping);
            this.groupControlGeneral.Controls.Add(this.pcmbIdCategory);
            this.groupControlGeneral.Controls.Add(this.lblCategory);
            this.groupControlGeneral.Location = new System.Drawing.Point(13, 11);
            this.groupControlGeneral.Name = "groupControlGeneral";
            this.groupControlGeneral.Size = new System.Drawing.Size(296, 402);
            this.groupControlGeneral.TabIndex = 0;
            this.groupControlGeneral.Text = "Allgemein";
            // ptxtDescriptionLine2
            this.ptxtDescriptionLine2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ptxtDescriptionLine2.AutoScrollBar = true;
            this.ptxtDescriptionLine2.DataField = "DescriptionLine2";
            this.ptxtDescriptionLine2.Location = new System.Drawing.Point(10, 206);
            this.ptxtDescriptionLine2.MaxLength = 0;
            this.ptxtDescriptionLine2.Name = "ptxtDescriptionLine2";
            this.ptxtDescriptionLine2.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtDescriptionLine2.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.ptxtDescriptionLine2.Size = new System.Drawing.Size(274, 20);
            this.ptxtDescriptionLine2.TabIndex = 2;
            this.ptxtDescriptionLine2.TypeCode = 0;
            this.ptxtDescriptionLine2.UseParentFont = true;
            // pcmbArticleType
            this.pcmbArticleType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pcmbArticleType.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pcmbArticleType.Appearance.Options.UseBackColor = true;
            this.pcmbArticleType.DataField = "ArticleType";
            this.pcmbArticleType.DataSource = null;
            this.pcmbArticleType.DisplayMember = "";
            this.pcmbArticleType.Location = new System.Drawing.Point(12, 246);
            this.pcmbArticleType.Margin = new System.Windows.Forms.Padding(1);
            this.pcmbArticleType.Modified = false;
            this.pcmbArticleType.Name = "pcmbArticleType";
            this.pcmbArticleType.ReadOnly = false;
            this.pcmbArticleType.Size = new System.Drawing.Size(273, 22);
            this.pcmbArticleType.SizeCombo = ((ushort)(85));
            this.pcmbArticleType.TabIndex = 4;
            this.pcmbArticleType.UseParentFont = true;
            this.pcmbArticleType.ValueMember = "";
            // pcmbGroupingSub
            this.pcmbGroupingSub.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pcmbGroupingSub.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pcmbGroupingSub.Appearance.Options.UseBackColor = true;
            this.pcmbGroupingSub.DataField = "GroupingSub";
            this.pcmbGroupingSub.DataSource = null;
            this.pcmbGroupingSub.DisplayMember = "";
            this.pcmbGroupingSub.Location = new System.Drawing.Point(12, 330);
            this.pcmbGroupingSub.Margin = new System.Windows.Forms.Padding(1);
            this.pcmbGroupingSub.Modified = false;
            this.pcmbGroupingSub.Name = "pcmbGroupingSub";
            this.pcmbGroupingSub.ReadOnly = false;
            this.pcmbGroupingSub.Size = new System.Drawing.Size(273, 22);
            this.pcmbGroupingSub.SizeCombo = ((ushort)(85));
            this.pcmbGroupingSub.TabIndex = 8;
            this.pcmbGroupingSub.UseParentFont = true;
            this.pcmbGroupingSub.ValueMember = "";
            this.pcmbGroupingSub.Text_Changed += new System.EventHandler(this.pcmbGroupingSub_Text_Changed);
            // lblGroupingSub
            this.lblGroupingSub.Location = new System.Drawing.Point(12, 313);
            this.lblGroupingSub.Name = "lblGroupingSub";
            this.lblGroupingSub.Size = new System.Drawing.Size(153, 18);
            this.lblGroupingSub.TabIndex = 7;
            this.lblGroupingSub.Text = "Unterwarengruppe";
            // lblArticleType
            this.lblArticleType.Location = new System.Drawing.Point(12, 229);
            this.lblArticleType.Name = "lblArticleType";
            this.lblArticleType.Size = new System.Drawing.Size(109, 18);
            this.lblArticleType.TabIndex = 3;
            this.lblArticleType.Text = "Artikelart";
            // txtSuchfeld
            this.txtSuchfeld.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.txtSuchfeld.DataField = "";
            this.txtSuchfeld.Location = new System.Drawing.Point(6, 481);
            this.txtSuchfeld.MaxLength = 0;
            this.txtSuchfeld.Name = "txtSuchfeld";
            this.txtSuchfeld.Properties.NullValuePromptAlwaysVisible = false;
            this.txtSuchfeld.Size = new System.Drawing.Size(90, 20);
            this.txtSuchfeld.TabIndex = 2;
            this.txtSuchfeld.TypeCode = 0;
            this.txtSuchfeld.UseParentFont = true;
            this.txtSuchfeld.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtSuchfeld_KeyPress);
            // panelControl7
            this.panelControl7.Controls.Add(this.groupControl2);
            this.panelControl7.Controls.Add(this.groupSalesPrice);
            this.panelControl7.Controls.Add(this.groupSalesMeasures);
            this.panelControl7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl7.Location = new System.Drawing.Point(0, 0);
            this.panelControl7.Name = "panelControl7";
            this.panelControl7.Size = new System.Drawing.Size(626, 424);
            this.panelControl7.TabIndex = 0;
            // groupControl2
            this.groupControl2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupControl2.AppearanceCaption.Options.UseFont = true;
            this.groupControl2.AppearanceCaption.Options.UseTextOptions = true;
            this.groupControl2.AppearanceCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.groupControl2.Controls.Add(this.label19);
            this.groupControl2.Controls.Add(this.ptxtSalesPriceAlternate4);
            this.groupControl2.Controls.Add(this.lblCurrencySym1_34);
            this.groupControl2.Controls.Add(this.label17);
            this.groupControl2.Controls.Add(this.ptxtSalesPriceAlternate3);
            this.groupControl2.Controls.Add(this.lblCurrencySym1_33);
            this.groupControl2.Controls.Add(this.label15);
            this.groupControl2.Controls.Add(this.ptxtSalesPriceAlternate2);
            this.groupControl2.Controls.Add(this.lblCurrencySym1_32);
            this.groupControl2.Controls.Add(this.label14);
            this.groupControl2.Controls.Add(this.ptxtSalesPriceAlternate1);
            this.groupControl2.Controls.Add(this.lblCurrencySym1_31);
            this.groupControl2.Location = new System.Drawing.Point(320, 277);
            this.groupControl2.Name = "groupControl2";
            this.groupControl2.Size = new System.Drawing.Size(296, 137);
            this.groupControl2.TabIndex = 2;
            this.groupControl2.Text = "alternative Verkaufspreise";
            // label19
            this.label19.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label19.Location = new System.Drawing.Point(4, 111);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(167, 18);
            this.label19.TabIndex = 11;
            this.label19.Text = "alternativer Verkaufspreis 4";
            // ptxtSalesPriceAlternate4
            this.ptxtSalesPriceAlternate4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ptxtSalesPriceAlternate4.DataField = "SalesPriceAlternate4";
            this.ptxtSalesPriceAlternate4.Location = new System.Drawing.Point(179, 107);
            this.ptxtSalesPriceAlternate4.MaxLength = 0;
            this.ptxtSalesPriceAlternate4.Name = "ptxtSalesPriceAlternate4";
            this.ptxtSalesPriceAlternate4.Properties.Appearance.Options.UseTextOptions = true;
            this.ptxtSalesPriceAlternate4.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.ptxtSalesPriceAlternate4.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F11);
            this.ptxtSalesPriceAlternate4.Size = new System.Drawing.Size(81, 20);
            this.ptxtSalesPriceAlternate4.TabIndex = 9;
            this.ptxtSalesPriceAlternate4.TypeCode = 0;
            this.ptxtSalesPriceAlternate4.UseParentFont = true;
            // lblCurrencySym1_34
            this.lblCurrencySym1_34.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblCurrencySym1_34.Location = new System.Drawing.Point(260, 108);
            this.lblCurrencySym1_34.Name = "lblCurrencySym1_34";
            this.lblCurrencySym1_34.Size = new System.Drawing.Size(32, 18);
            this.lblCurrencySym1_34.TabIndex = 10;
            this.lblCurrencySym1_34.Text = "EUR";
            this.lblCurrencySym1_34.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // label17
            this.label17.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label17.Location = new System.Drawing.Point(4, 84);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(167, 18);
            this.label17.TabIndex = 8;
            this.label17.Text = "alternativer Verkaufspreis 3";
            // ptxtSalesPriceAlternate3
            this.ptxtSalesPriceAlternate3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ptxtSalesPriceAlternate3.DataField = "SalesPriceAlternate3";
            this.ptxtSalesPriceAlternate3.Location = new System.Drawing.Point(179, 80);
            this.ptxtSalesPriceAlternate3.MaxLength = 0;
            this.ptxtSalesPriceAlternate3.Name = "ptxtSalesPriceAlternate3";
            this.ptxtSalesPriceAlternate3.Properties.Appearance.Options.UseTextOptions = true;
            this.ptxtSalesPriceAlternate3.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.ptxtSalesPriceAlternate3.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F11);
            this.ptxtSalesPriceAlternate3.Size = new System.Drawing.Size(81, 20);
            this.ptxtSalesPriceAlternate3.TabIndex = 6;
            this.ptxtSalesPriceAlternate3.TypeCode = 0;
            this.ptxtSalesPriceAlternate3.UseParentFont = true;
            // lblCurrencySym1_33
            this.lblCurrencySym1_33.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblCurrencySym1_33.Location = new System.Drawing.Point(260, 81);
            this.lblCurrencySym1_33.Name = "lblCurrencySym1_33";
            this.lblCurrencySym1_33.Size = new System.Drawing.Size(32, 18);
            this.lblCurrencySym1_33.TabIndex = 7;
            this.lblCurrencySym1_33.Text = "EUR";
            this.lblCurrencySym1_33.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // label15
            this.label15.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label15.Location = new System.Drawing.Point(4, 57);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(167, 18);
            this.label15.TabIndex = 5;
            this.label15.Text = "alternativer Verkaufspreis 2";
            // ptxtSalesPriceAlternate2
            this.ptxtSalesPriceAlternate2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ptxtSalesPriceAlternate2.DataField = "SalesPriceAlternate2";
            this.ptxtSalesPriceAlternate2.Location = new System.Drawing.Point(179, 53);
            this.ptxtSalesPriceAlternate2.MaxLength = 0;
            this.ptxtSalesPriceAlternate2.Name = "ptxtSalesPriceAlternate2";
            this.ptxtSalesPriceAlternate2.Properties.Appearance.Options.UseTextOptions = true;
            this.ptxtSalesPriceAlternate2.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.ptxtSalesPriceAlternate2.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F11);
            this.ptxtSalesPriceAlternate2.Size = new System.Drawing.Size(81, 20);
            this.ptxtSalesPriceAlternate2.TabIndex = 3;
            this.ptxtSalesPriceAlternate2.TypeCode = 0;
            this.ptxtSalesPriceAlternate2.UseParentFont = true;
            // lblCurrencySym1_32
            this.lblCurrencySym1_32.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblCurrencySym1_32.Location = new System.Drawing.Point(260, 54);
            this.lblCurrencySym1_32.Name = "lblCurrencySym1_32";
            this.lblCurrencySym1_32.Size = new System.Drawing.Size(32, 18);
            this.lblCurrencySym1_32.TabIndex = 4;
            this.lblCurrencySym1_32.Text = "EUR";
            this.lblCurrencySym1_32.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // label14
            this.label14.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label14.Location = new System.Drawing.Point(4, 30);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(167, 18);
            this.label14.TabIndex = 2;
            this.label14.Text = "alternativer Verkaufspreis 1";
            // ptxtSalesPriceAlternate1
            this.ptxtSalesPriceAlternate1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ptxtSalesPriceAlternate1.DataField = "SalesPriceAlternate1";
            this.ptxtSalesPriceAlternate1.Location = new System.Drawing.Point(179, 26);
            this.ptxtSalesPriceAlternate1.MaxLength = 0;
            this.ptxtSalesPriceAlternate1.Name = "ptxtSalesPriceAlternate1";
            this.ptxtSalesPriceAlternate1.Properties.Appearance.Options.UseTextOptions = true;
            this.ptxtSalesPriceAlternate1.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.ptxtSalesPriceAlternate1.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F11);
            this.ptxtSalesPriceAlternate1.Size = new System.Drawing.Size(81, 20);
            this.ptxtSalesPriceAlternate1.TabIndex = 0;
            this.ptxtSalesPriceAlternate1.TypeCode = 0;
            this.ptxtSalesPriceAlternate1.UseParentFont = true;
            // lblCurrencySym1_31
            this.lblCurrencySym1_31.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblCurrencySym1_31.Location = new System.Drawing.Point(260, 27);
            this.lblCurrencySym1_31.Name = "lblCurrencySym1_31";
            this.lblCurrencySym1_31.Size = new System.Drawing.Size(32, 18);
            this.lblCurrencySym1_31.TabIndex = 1;
            this.lblCurrencySym1_31.Text = "EUR";
            this.lblCurrencySym1_31.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // groupSalesPrice
            this.groupSalesPrice.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.groupSalesPrice.AppearanceCaption.Options.UseFont = true;
            this.groupSalesPrice.AppearanceCaption.Options.UseTextOptions = true;
            this.groupSalesPrice.AppearanceCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.groupSalesPrice.Controls.Add(this.lblSalesPriceSecondLabel);
            this.groupSalesPrice.Controls.Add(this.ptxtSalesPriceSecond);
            this.groupSalesPrice.Controls.Add(this.lblCurrencySym2_2);
            this.groupSalesPrice.Controls.Add(this.lblVatValue1);
            this.groupSalesPrice.Controls.Add(this.label10);
            this.groupSalesPrice.Controls.Add(this.ptxtSalesPriceInclVat);
            this.groupSalesPrice.Controls.Add(this.lblCurrencySym1_35);
            this.groupSalesPrice.Controls.Add(this.lblCurrencySym1_25);
            this.groupSalesPrice.Controls.Add(this.ptxtSalesFreight);
            this.groupSalesPrice.Controls.Add(this.lblSalesFreight);
            this.groupSalesPrice.Controls.Add(this.lblCurrencySym1_22);
            this.groupSalesPrice.Controls.Add(this.ptxtAdditionalSalesCosts);
            this.groupSalesPrice.Controls.Add(this.lblAdditionalSalesCosts);
            this.groupSalesPrice.Controls.Add(this.ptxtSalesPriceMulti1);
            this.groupSalesPrice.Controls.Add(this.lblCurrencySym1_16);
            this.groupSalesPrice.Controls.Add(this.lblSalesPriceFromRebat);
            this.groupSalesPrice.Controls.Add(this.lblCurrencySym1_6);
            this.groupSalesPrice.Controls.Add(this.lblSalesPriceSurcharges);
            this.groupSalesPrice.Controls.Add(this.label3);
            this.groupSalesPrice.Controls.Add(this.lblSalesPriceFixed);
            this.groupSalesPrice.Controls.Add(this.ptxtSalesPriceFixed);
            this.groupSalesPrice.Controls.Add(this.line1);
            this.groupSalesPrice.Controls.Add(this.lblSalesPriceCalculatedText);
            this.groupSalesPrice.Controls.Add(this.lblPlus2);
            this.groupSalesPrice.Controls.Add(this.pcmbSalesRebatGroup);
            this.groupSalesPrice.Controls.Add(this.lblSalesPriceMulti1);
            this.groupSalesPrice.Controls.Add(this.lblSalesPriceInclSurcharge);
            this.groupSalesPrice.Controls.Add(this.pcmbSalesSurcharges);
            this.groupSalesPrice.Controls.Add(this.lblSalesPriceCalculated);
            this.groupSalesPrice.Controls.Add(this.lblSalesSurcharge);
            this.groupSalesPrice.Controls.Add(this.lblSalesRebatGroup);
            this.groupSalesPrice.Controls.Add(this.lblCurrencySym1_11);
            this.groupSalesPrice.Controls.Add(this.lblCurrencySym1_10);
            this.groupSalesPrice.Controls.Add(this.lblCurrencySym1_2);
            this.groupSalesPrice.Controls.Add(this.lblCurrencySym1_3);
            this.groupSalesPrice.Location = new System.Drawing.Point(10, 10);
            this.groupSalesPrice.Name = "groupSalesPrice";
            this.groupSalesPrice.Size = new System.Drawing.Size(304, 404);
            this.groupSalesPrice.TabIndex = 0;
            this.groupSalesPrice.Text = "Preis";
            // lblSalesPriceSecondLabel
            this.lblSalesPriceSecondLabel.Location = new System.Drawing.Point(10, 375);
            this.lblSalesPriceSecondLabel.Name = "lblSalesPriceSecondLabel";
            this.lblSalesPriceSecondLabel.Size = new System.Drawing.Size(165, 18);
            this.lblSalesPriceSecondLabel.TabIndex = 34;
            this.lblSalesPriceSecondLabel.Text = "VK Preis (Zweitwährung)";
            // ptxtSalesPriceSecond
            this.ptxtSalesPriceSecond.DataField = "";
            this.ptxtSalesPriceSecond.EditValue = "0";
            this.ptxtSalesPriceSecond.Location = new System.Drawing.Point(178, 371);
            this.ptxtSalesPriceSecond.MaxLength = 0;
            this.ptxtSalesPriceSecond.Name = "ptxtSalesPriceSecond";
            this.ptxtSalesPriceSecond.Properties.Appearance.Options.UseTextOptions = true;
            this.ptxtSalesPriceSecond.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.ptxtSalesPriceSecond.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F11);
            this.ptxtSalesPriceSecond.Size = new System.Drawing.Size(81, 20);
            this.ptxtSalesPriceSecond.TabIndex = 32;
            this.ptxtSalesPriceSecond.TypeCode = 0;
            this.ptxtSalesPriceSecond.UseParentFont = true;
            this.ptxtSalesPriceSecond.TextChanged += new System.EventHandler(this.ptxtSalesPriceSecond_TextChanged);
            // lblCurrencySym2_2
            this.lblCurrencySym2_2.Location = new System.Drawing.Point(259, 373);
            this.lblCurrencySym2_2.Name = "lblCurrencySym2_2";
            this.lblCurrencySym2_2.Size = new System.Drawing.Size(37, 17);
            this.lblCurrencySym2_2.TabIndex = 33;
            this.lblCurrencySym2_2.Text = "CHF";
            this.lblCurrencySym2_2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // label10
            this.label10.Location = new System.Drawing.Point(11, 349);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(114, 18);
            this.label10.TabIndex = 31;
            this.label10.Text = "Brutto VK Preis";
            // ptxtSalesPriceInclVat
            this.ptxtSalesPriceInclVat.DataField = "";
            this.ptxtSalesPriceInclVat.Location = new System.Drawing.Point(178, 345);
            this.ptxtSalesPriceInclVat.MaxLength = 0;
            this.ptxtSalesPriceInclVat.Name = "ptxtSalesPriceInclVat";
            this.ptxtSalesPriceInclVat.Properties.Appearance.Options.UseTextOptions = true;
            this.ptxtSalesPriceInclVat.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.ptxtSalesPriceInclVat.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F11);
            this.ptxtSalesPriceInclVat.Size = new System.Drawing.Size(81, 20);
            this.ptxtSalesPriceInclVat.TabIndex = 29;
            this.ptxtSalesPriceInclVat.TypeCode = 0;
            this.ptxtSalesPriceInclVat.UseParentFont = true;
            this.ptxtSalesPriceInclVat.TextChanged += new System.EventHandler(this.ptxtSalesPriceInclVat_TextChanged);
            // lblCurrencySym1_35
            this.lblCurrencySym1_35.Location = new System.Drawing.Point(259, 346);
            this.lblCurrencySym1_35.Name = "lblCurrencySym1_35";
            this.lblCurrencySym1_35.Size = new System.Drawing.Size(37, 18);
            this.lblCurrencySym1_35.TabIndex = 30;
            this.lblCurrencySym1_35.Text = "EUR";
            this.lblCurrencySym1_35.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // lblCurrencySym1_25
            this.lblCurrencySym1_25.Location = new System.Drawing.Point(259, 216);
            this.lblCurrencySym1_25.Name = "lblCurrencySym1_25";
            this.lblCurrencySym1_25.Size = new System.Drawing.Size(37, 17);
            this.lblCurrencySym1_25.TabIndex = 15;
            this.lblCurrencySym1_25.Text = "EUR";
            this.lblCurrencySym1_25.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // ptxtSalesFreight
            this.ptxtSalesFreight.DataField = "SalesFreight";
            this.ptxtSalesFreight.Location = new System.Drawing.Point(184, 215);
            this.ptxtSalesFreight.MaxLength = 0;
            this.ptxtSalesFreight.Name = "ptxtSalesFreight";
            this.ptxtSalesFreight.Properties.Appearance.Options.UseTextOptions = true;
            this.ptxtSalesFreight.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.ptxtSalesFreight.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F11);
            this.ptxtSalesFreight.Size = new System.Drawing.Size(74, 20);
            this.ptxtSalesFreight.TabIndex = 17;
            this.ptxtSalesFreight.TypeCode = 0;
            this.ptxtSalesFreight.UseParentFont = true;
            this.ptxtSalesFreight.TextChanged += new System.EventHandler(this.ptxtSalesFreight_TextChanged);
            // lblSalesFreight
            this.lblSalesFreight.Location = new System.Drawing.Point(11, 218);
            this.lblSalesFreight.Name = "lblSalesFreight";
            this.lblSalesFreight.Size = new System.Drawing.Size(161, 17);
            this.lblSalesFreight.TabIndex = 16;
            this.lblSalesFreight.Text = "+ Fracht";
            // lblCurrencySym1_22
            this.lblCurrencySym1_22.Location = new System.Drawing.Point(259, 188);
            this.lblCurrencySym1_22.Name = "lblCurrencySym1_22";
            this.lblCurrencySym1_22.Size = new System.Drawing.Size(37, 17);
            this.lblCurrencySym1_22.TabIndex = 12;
            this.lblCurrencySym1_22.Text = "EUR";
            this.lblCurrencySym1_22.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // ptxtAdditionalSalesCosts
            this.ptxtAdditionalSalesCosts.DataField = "AdditionalSalesCosts";
            this.ptxtAdditionalSalesCosts.Location = new System.Drawing.Point(184, 187);
            this.ptxtAdditionalSalesCosts.MaxLength = 0;
            this.ptxtAdditionalSalesCosts.Name = "ptxtAdditionalSalesCosts";
            this.ptxtAdditionalSalesCosts.Properties.Appearance.Options.UseTextOptions = true;
            this.ptxtAdditionalSalesCosts.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.ptxtAdditionalSalesCosts.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F11);
            this.ptxtAdditionalSalesCosts.Size = new System.Drawing.Size(73, 20);
            this.ptxtAdditionalSalesCosts.TabIndex = 14;
            this.ptxtAdditionalSalesCosts.TypeCode = 0;
            this.ptxtAdditionalSalesCosts.UseParentFont = true;
            this.ptxtAdditionalSalesCosts.TextChanged += new System.EventHandler(this.ptxtAdditionalSalesCosts_TextChanged);
            // lblAdditionalSalesCosts
            this.lblAdditionalSalesCosts.Location = new System.Drawing.Point(11, 190);
            this.lblAdditionalSalesCosts.Name = "lblAdditionalSalesCosts";
            this.lblAdditionalSalesCosts.Size = new System.Drawing.Size(161, 17);
            this.lblAdditionalSalesCosts.TabIndex = 13;
            this.lblAdditionalSalesCosts.Text = "+ Sonstige Kosten";
            // lblCurrencySym1_16
            this.lblCurrencySym1_16.Location = new System.Drawing.Point(259, 51);
            this.lblCurrencySym1_16.Name = "lblCurrencySym1_16";
            this.lblCurrencySym1_16.Size = new System.Drawing.Size(37, 18);
            this.lblCurrencySym1_16.TabIndex = 3;
            this.lblCurrencySym1_16.Text = "EUR";
            this.lblCurrencySym1_16.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // lblSalesPriceFromRebat
            this.lblSalesPriceFromRebat.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblSalesPriceFromRebat.Location = new System.Drawing.Point(184, 51);
            this.lblSalesPriceFromRebat.Name = "lblSalesPriceFromRebat";
            this.lblSalesPriceFromRebat.Size = new System.Drawing.Size(74, 20);
            this.lblSalesPriceFromRebat.TabIndex = 2;
            this.lblSalesPriceFromRebat.Text = "0";
            this.lblSalesPriceFromRebat.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // lblCurrencySym1_6
            this.lblCurrencySym1_6.Location = new System.Drawing.Point(259, 90);
            this.lblCurrencySym1_6.Name = "lblCurrencySym1_6";
            this.lblCurrencySym1_6.Size = new System.Drawing.Size(37, 18);
            this.lblCurrencySym1_6.TabIndex = 7;
            this.lblCurrencySym1_6.Text = "EUR";
            this.lblCurrencySym1_6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // lblSalesPriceSurcharges
            this.lblSalesPriceSurcharges.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblSalesPriceSurcharges.Location = new System.Drawing.Point(183, 90);
            this.lblSalesPriceSurcharges.Name = "lblSalesPriceSurcharges";
            this.lblSalesPriceSurcharges.Size = new System.Drawing.Size(74, 20);
            this.lblSalesPriceSurcharges.TabIndex = 6;
            this.lblSalesPriceSurcharges.Text = "0";
            this.lblSalesPriceSurcharges.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // label3
            this.label3.Location = new System.Drawing.Point(11, 260);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(165, 18);
            this.label3.TabIndex = 21;
            this.label3.Text = "VK Preis (kalkuliert)";
            // lblCurrencySym1_11
            this.lblCurrencySym1_11.Location = new System.Drawing.Point(259, 257);
            this.lblCurrencySym1_11.Name = "lblCurrencySym1_11";
            this.lblCurrencySym1_11.Size = new System.Drawing.Size(37, 18);
            this.lblCurrencySym1_11.TabIndex = 20;
            this.lblCurrencySym1_11.Text = "EUR";
            this.lblCurrencySym1_11.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // lblCurrencySym1_10
            this.lblCurrencySym1_10.Location = new System.Drawing.Point(259, 146);
            this.lblCurrencySym1_10.Name = "lblCurrencySym1_10";
            this.lblCurrencySym1_10.Size = new System.Drawing.Size(37, 18);
            this.lblCurrencySym1_10.TabIndex = 11;
            this.lblCurrencySym1_10.Text = "EUR";
            this.lblCurrencySym1_10.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // groupSalesMeasures
            this.groupSalesMeasures.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupSalesMeasures.AppearanceCaption.Options.UseFont = true;
            this.groupSalesMeasures.AppearanceCaption.Options.UseTextOptions = true;
            this.groupSalesMeasures.AppearanceCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.groupSalesMeasures.Controls.Add(this.ptxtSalesRemark);
            this.groupSalesMeasures.Controls.Add(this.label7);
            this.groupSalesMeasures.Controls.Add(this.lblSalesMeasure);
            this.groupSalesMeasures.Controls.Add(this.ptxtSalesPriceUnit);
            this.groupSalesMeasures.Controls.Add(this.lblSalesPriceUnit);
            this.groupSalesMeasures.Controls.Add(this.pcmbSalesMeasure);
            this.groupSalesMeasures.Controls.Add(this.lblSalesPriceMulti2);
            this.groupSalesMeasures.Controls.Add(this.ptxtSalesPriceMulti2);
            this.groupSalesMeasures.Location = new System.Drawing.Point(320, 10);
            this.groupSalesMeasures.Name = "groupSalesMeasures";
            this.groupSalesMeasures.Size = new System.Drawing.Size(296, 258);
            this.groupSalesMeasures.TabIndex = 1;
            this.groupSalesMeasures.Text = "Einheiten";
            // ptxtSalesRemark
            this.ptxtSalesRemark.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ptxtSalesRemark.AutoScrollBar = true;
            this.ptxtSalesRemark.DataField = "RemarkSale";
            this.ptxtSalesRemark.Location = new System.Drawing.Point(18, 146);
            this.ptxtSalesRemark.MaxLength = 0;
            this.ptxtSalesRemark.Name = "ptxtSalesRemark";
            this.ptxtSalesRemark.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtSalesRemark.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.ptxtSalesRemark.Size = new System.Drawing.Size(243, 96);
            this.ptxtSalesRemark.TabIndex = 7;
            this.ptxtSalesRemark.TypeCode = 0;
            this.ptxtSalesRemark.UseParentFont = true;
            // label7
            this.label7.Location = new System.Drawing.Point(15, 126);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(166, 17);
            this.label7.TabIndex = 6;
            this.label7.Text = "Bemerkung VK";
            // panelControl8
            this.panelControl8.Controls.Add(this.btnEditAssembly);
            this.panelControl8.Controls.Add(this.grdAssembly);
            this.panelControl8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl8.Location = new System.Drawing.Point(0, 0);
            this.panelControl8.Name = "panelControl8";
            this.panelControl8.Size = new System.Drawing.Size(618, 425);
            this.panelControl8.TabIndex = 0;
            // btnEditAssembly
            this.btnEditAssembly.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnEditAssembly.Location = new System.Drawing.Point(524, 376);
            this.btnEditAssembly.Name = "btnEditAssembly";
            this.btnEditAssembly.Size = new System.Drawing.Size(70, 29);
            this.btnEditAssembly.TabIndex = 1;
            this.btnEditAssembly.Text = "bearbeiten";
            this.btnEditAssembly.Click += new System.EventHandler(this.btnEditAssembly_Click);
            // grdAssembly
            this.grdAssembly.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grdAssembly.Location = new System.Drawing.Point(26, 25);
            this.grdAssembly.MainView = this.gridView1;
            this.grdAssembly.Name = "grdAssembly";
            this.grdAssembly.Size = new System.Drawing.Size(568, 339);
        }
    }
}
