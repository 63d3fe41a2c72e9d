/*
 * Finishes building the article form: lays out the Intrastat fields, tab pages and bottom buttons,
 * wires their events, then ends initialization and resumes layout on every container.
 */
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Grid;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.IO.Compression;
using DevExpress.XtraPivotGrid;
using SDGlobalSettings;
using TorriZa;

namespace ZenlaVik
{
    public partial class frmArticles : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// EndInit and ResumeLayout come last so all property values above take effect together
        /// before PerformLayout positions the controls.
        /// </summary>
        private void InitializeComponentPart5()
        {
			DevExpress.Utils.SuperToolTip superToolTip7 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem7 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.SuperToolTip superToolTip8 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem8 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.SuperToolTip superToolTip9 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem9 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.SuperToolTip superToolTip10 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem10 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.SuperToolTip superToolTip4 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem4 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.SuperToolTip superToolTip5 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem5 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.SuperToolTip superToolTip6 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem6 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem2 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.SuperToolTip superToolTip3 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem3 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.SuperToolTip superToolTip11 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem11 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.SuperToolTip superToolTip12 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem12 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.SuperToolTip superToolTip13 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem13 = new DevExpress.Utils.ToolTipTitleItem();
			this.grdAssembly.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
			this.grdAssembly.TabIndex = 0;
			// 
			// gridView1
			// 
			this.gridView1.GridControl = this.grdAssembly;
			this.gridView1.Name = "gridView1";
			this.gridView1.OptionsFilter.UseNewCustomFilterDialog = true;
			this.gridView1.OptionsView.ShowBands = false;
			this.gridView1.OptionsView.ShowGroupPanel = false;
			this.gridView1.ShowGridMenu += new DevExpress.XtraGrid.Views.Grid.GridMenuEventHandler(this.gridView1_ShowGridMenu);
			//
			// panelControl9
			//
			this.panelControl9.Controls.Add(this.groupControlIntrastat);
			this.panelControl9.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelControl9.Location = new System.Drawing.Point(0, 0);
			this.panelControl9.Name = "panelControl9";
			this.panelControl9.Size = new System.Drawing.Size(618, 425);
			this.panelControl9.TabIndex = 0;
			// 
			// groupControlIntrastat
			// 
			this.groupControlIntrastat.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right));
			this.groupControlIntrastat.AppearanceCaption.Options.UseFont = true;
			this.groupControlIntrastat.AppearanceCaption.Options.UseTextOptions = true;
			this.groupControlIntrastat.AppearanceCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.groupControlIntrastat.Controls.Add(this.chkNotForIntrastat);
			this.groupControlIntrastat.Controls.Add(this.lblCountryOfOrigin);
			this.groupControlIntrastat.Controls.Add(this.cmbIdCountryOfOrigin1);
			this.groupControlIntrastat.Controls.Add(this.lblKindOfTransport);
			this.groupControlIntrastat.Controls.Add(this.cmbKindOfTransport);
			this.groupControlIntrastat.Controls.Add(this.lblStatisticalValue);
			this.groupControlIntrastat.Controls.Add(this.ptxtStatisticalValue);
			this.groupControlIntrastat.Controls.Add(this.lblStatExport);
			this.groupControlIntrastat.Controls.Add(this.cmbStatisticExport);
			this.groupControlIntrastat.Controls.Add(this.lblStatImport);
			this.groupControlIntrastat.Controls.Add(this.cmbStatisticImport);
			this.groupControlIntrastat.Controls.Add(this.lblKindOfBusiness);
			this.groupControlIntrastat.Controls.Add(this.cmbKindOfBusiness);
			this.groupControlIntrastat.Controls.Add(this.lblKN8);
			this.groupControlIntrastat.Controls.Add(this.ptxtKN8);
			this.groupControlIntrastat.Location = new System.Drawing.Point(13, 11);
			this.groupControlIntrastat.Name = "groupControlIntrastat";
			this.groupControlIntrastat.Size = new System.Drawing.Size(594, 403);
			this.groupControlIntrastat.TabIndex = 0;
			this.groupControlIntrastat.Text = "Basiswerte";
			//
			//chkNotForIntrastat
			//
			this.chkNotForIntrastat.DataField = "NotForIntrastat";
			this.chkNotForIntrastat.Location = new System.Drawing.Point(216, 272);
			this.chkNotForIntrastat.Name = "chkNotForIntrastat";
			this.chkNotForIntrastat.Properties.Caption = "  in der Intrastat Meldung nicht verwenden";
			this.chkNotForIntrastat.Size = new System.Drawing.Size(337, 19);
			this.chkNotForIntrastat.TabIndex = 14;
			this.chkNotForIntrastat.UseParentFont = true;
			//
			// lblCountryOfOrigin
			//
			this.lblCountryOfOrigin.Location = new System.Drawing.Point(21, 231);
			this.lblCountryOfOrigin.Name = "lblCountryOfOrigin";
			this.lblCountryOfOrigin.Size = new System.Drawing.Size(146, 18);
			this.lblCountryOfOrigin.TabIndex = 12;
			this.lblCountryOfOrigin.Text = "Ursprungsland";
			// 
			// cmbIdCountryOfOrigin1
			// 
			this.cmbIdCountryOfOrigin1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right));
			this.cmbIdCountryOfOrigin1.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.cmbIdCountryOfOrigin1.Appearance.Options.UseBackColor = true;
			this.cmbIdCountryOfOrigin1.DataField = "IdCountryOfOrigin";
			this.cmbIdCountryOfOrigin1.DataSource = null;
			this.cmbIdCountryOfOrigin1.DisplayMember = "";
			this.cmbIdCountryOfOrigin1.Location = new System.Drawing.Point(218, 228);
			this.cmbIdCountryOfOrigin1.Margin = new System.Windows.Forms.Padding(1);
			this.cmbIdCountryOfOrigin1.Modified = false;
			this.cmbIdCountryOfOrigin1.Name = "cmbIdCountryOfOrigin1";
			this.cmbIdCountryOfOrigin1.ReadOnly = false;
			this.cmbIdCountryOfOrigin1.Size = new System.Drawing.Size(335, 24);
			this.cmbIdCountryOfOrigin1.SizeCombo = ((ushort)(90));
			this.cmbIdCountryOfOrigin1.TabIndex = 13;
			this.cmbIdCountryOfOrigin1.UseParentFont = true;
			this.cmbIdCountryOfOrigin1.ValueMember = "";
			this.cmbIdCountryOfOrigin1.Text_Changed += new System.EventHandler(this.cmbIdCountryOfOrigin1_Text_Changed);
			// 
			// lblKindOfTransport
			// 
			this.lblKindOfTransport.Location = new System.Drawing.Point(19, 201);
			this.lblKindOfTransport.Name = "lblKindOfTransport";
			this.lblKindOfTransport.Size = new System.Drawing.Size(195, 18);
			this.lblKindOfTransport.TabIndex = 10;
			this.lblKindOfTransport.Text = "Verkehrszweig";
			// 
			// cmbKindOfTransport
			// 
			this.cmbKindOfTransport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right));
			this.cmbKindOfTransport.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.cmbKindOfTransport.Appearance.Options.UseBackColor = true;
			this.cmbKindOfTransport.DataField = "IdKindOfTransport";
			this.cmbKindOfTransport.DataSource = null;
			this.cmbKindOfTransport.DisplayMember = "";
			this.cmbKindOfTransport.Location = new System.Drawing.Point(218, 195);
			this.cmbKindOfTransport.Margin = new System.Windows.Forms.Padding(1);
			this.cmbKindOfTransport.Modified = false;
			this.cmbKindOfTransport.Name = "cmbKindOfTransport";
			this.cmbKindOfTransport.ReadOnly = false;
			this.cmbKindOfTransport.Size = new System.Drawing.Size(335, 24);
			this.cmbKindOfTransport.SizeCombo = ((ushort)(90));
			this.cmbKindOfTransport.TabIndex = 11;
			this.cmbKindOfTransport.UseParentFont = true;
			this.cmbKindOfTransport.ValueMember = "";
			// 
			// lblStatisticalValue
			// 
			this.lblStatisticalValue.BackColor = System.Drawing.Color.Transparent;
			this.lblStatisticalValue.Location = new System.Drawing.Point(19, 170);
			this.lblStatisticalValue.Name = "lblStatisticalValue";
			this.lblStatisticalValue.Size = new System.Drawing.Size(176, 17);
			this.lblStatisticalValue.TabIndex = 9;
			this.lblStatisticalValue.Text = "Statistischer Wert in %";
			// 
			// ptxtStatisticalValue
			// 
			this.ptxtStatisticalValue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right));
			this.ptxtStatisticalValue.DataField = "StatisticalValue";
			this.ptxtStatisticalValue.Location = new System.Drawing.Point(218, 166);
			this.ptxtStatisticalValue.MaxLength = 0;
			this.ptxtStatisticalValue.Name = "ptxtStatisticalValue";
			this.ptxtStatisticalValue.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F11);
			this.ptxtStatisticalValue.Size = new System.Drawing.Size(67, 20);
			this.ptxtStatisticalValue.TabIndex = 8;
			this.ptxtStatisticalValue.TypeCode = 0;
			this.ptxtStatisticalValue.UseParentFont = true;
			// 
			// lblStatExport
			// 
			this.lblStatExport.Location = new System.Drawing.Point(19, 138);
			this.lblStatExport.Name = "lblStatExport";
			this.lblStatExport.Size = new System.Drawing.Size(195, 18);
			this.lblStatExport.TabIndex = 6;
			this.lblStatExport.Text = "Statistisches Verfahren - Export";
			// 
			// cmbStatisticExport
			// 
			this.cmbStatisticExport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right));
			this.cmbStatisticExport.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.cmbStatisticExport.Appearance.Options.UseBackColor = true;
			this.cmbStatisticExport.DataField = "IdStatisticExport";
			this.cmbStatisticExport.DataSource = null;
			this.cmbStatisticExport.DisplayMember = "";
			this.cmbStatisticExport.Location = new System.Drawing.Point(218, 131);
			this.cmbStatisticExport.Margin = new System.Windows.Forms.Padding(1);
			this.cmbStatisticExport.Modified = false;
			this.cmbStatisticExport.Name = "cmbStatisticExport";
			this.cmbStatisticExport.ReadOnly = false;
			this.cmbStatisticExport.Size = new System.Drawing.Size(335, 24);
			this.cmbStatisticExport.SizeCombo = ((ushort)(90));
			this.cmbStatisticExport.TabIndex = 7;
			this.cmbStatisticExport.UseParentFont = true;
			this.cmbStatisticExport.ValueMember = "";
			// 
			// lblStatImport
			// 
			this.lblStatImport.Location = new System.Drawing.Point(19, 106);
			this.lblStatImport.Name = "lblStatImport";
			this.lblStatImport.Size = new System.Drawing.Size(195, 18);
			this.lblStatImport.TabIndex = 4;
			this.lblStatImport.Text = "Statistisches Verfahren - Import";
			// 
			// cmbStatisticImport
			// 
			this.cmbStatisticImport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right));
			this.cmbStatisticImport.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.cmbStatisticImport.Appearance.Options.UseBackColor = true;
			this.cmbStatisticImport.DataField = "IdStatisticImport";
			this.cmbStatisticImport.DataSource = null;
			this.cmbStatisticImport.DisplayMember = "";
			this.cmbStatisticImport.Location = new System.Drawing.Point(218, 99);
			this.cmbStatisticImport.Margin = new System.Windows.Forms.Padding(1);
			this.cmbStatisticImport.Modified = false;
			this.cmbStatisticImport.Name = "cmbStatisticImport";
			this.cmbStatisticImport.ReadOnly = false;
			this.cmbStatisticImport.Size = new System.Drawing.Size(335, 24);
			this.cmbStatisticImport.SizeCombo = ((ushort)(90));
			this.cmbStatisticImport.TabIndex = 5;
			this.cmbStatisticImport.UseParentFont = true;
			this.cmbStatisticImport.ValueMember = "";
			// 
			// lblKindOfBusiness
			// 
			this.lblKindOfBusiness.Location = new System.Drawing.Point(19, 74);
			this.lblKindOfBusiness.Name = "lblKindOfBusiness";
			this.lblKindOfBusiness.Size = new System.Drawing.Size(132, 18);
			this.lblKindOfBusiness.TabIndex = 3;
			this.lblKindOfBusiness.Text = "Art des Geschäftes";
			// 
			// cmbKindOfBusiness
			// 
			this.cmbKindOfBusiness.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right));
			this.cmbKindOfBusiness.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.cmbKindOfBusiness.Appearance.Options.UseBackColor = true;
			this.cmbKindOfBusiness.DataField = "IdKindOfBusiness";
			this.cmbKindOfBusiness.DataSource = null;
			this.cmbKindOfBusiness.DisplayMember = "";
			this.cmbKindOfBusiness.Location = new System.Drawing.Point(218, 66);
			this.cmbKindOfBusiness.Margin = new System.Windows.Forms.Padding(1);
			this.cmbKindOfBusiness.Modified = false;
			this.cmbKindOfBusiness.Name = "cmbKindOfBusiness";
			this.cmbKindOfBusiness.ReadOnly = false;
			this.cmbKindOfBusiness.Size = new System.Drawing.Size(335, 24);
			this.cmbKindOfBusiness.SizeCombo = ((ushort)(90));
			this.cmbKindOfBusiness.TabIndex = 2;
			this.cmbKindOfBusiness.UseParentFont = true;
			this.cmbKindOfBusiness.ValueMember = "";
			// 
			// lblKN8
			// 
			this.lblKN8.BackColor = System.Drawing.Color.Transparent;
			this.lblKN8.Location = new System.Drawing.Point(19, 43);
			this.lblKN8.Name = "lblKN8";
			this.lblKN8.Size = new System.Drawing.Size(86, 17);
			this.lblKN8.TabIndex = 1;
			this.lblKN8.Text = "KN8 Code";
			// 
			// ptxtKN8
			// 
			this.ptxtKN8.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right));
			this.ptxtKN8.DataField = "KN8";
			this.ptxtKN8.Location = new System.Drawing.Point(218, 39);
			this.ptxtKN8.MaxLength = 0;
			this.ptxtKN8.Name = "ptxtKN8";
			this.ptxtKN8.Properties.NullValuePromptAlwaysVisible = false;
			this.ptxtKN8.Size = new System.Drawing.Size(116, 20);
			this.ptxtKN8.TabIndex = 0;
			this.ptxtKN8.TypeCode = 0;
			this.ptxtKN8.UseParentFont = true;
			// 
			// xtraTabControlMain
			// 
			this.xtraTabControlMain.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.xtraTabControlMain.AppearancePage.Header.Options.UseFont = true;
			this.xtraTabControlMain.Location = new System.Drawing.Point(6, 3);
			this.xtraTabControlMain.Name = "xtraTabControlMain";
			this.xtraTabControlMain.SelectedTabPage = this.xtraTabPageGeneral;
			this.xtraTabControlMain.Size = new System.Drawing.Size(638, 453);
			this.xtraTabControlMain.TabIndex = 0;
			this.xtraTabControlMain.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPageGeneral,
            this.xtraTabPagePurchase,
            this.xtraTabPageSales,
            this.xtraTabPageBulkPrices,
            this.xtraTabPageDetails,
            this.xtraTabPageStock,
            this.xtraTabPageText,
            this.xtraTabPagePictures,
            this.xtraTabPageAssemblies,
						this.TabPageIntrastat
						});
			this.xtraTabControlMain.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.tabDatas_SelectedIndexChanged);
			// 
			// xtraTabPageGeneral
			// 
			this.xtraTabPageGeneral.Controls.Add(this.panelControl6);
			this.xtraTabPageGeneral.Name = "xtraTabPageGeneral";
			this.xtraTabPageGeneral.Size = new System.Drawing.Size(626, 424);
			this.xtraTabPageGeneral.Text = "Artikel";
			// 
			// xtraTabPagePurchase
			// 
			this.xtraTabPagePurchase.Controls.Add(this.panelControl5);
			this.xtraTabPagePurchase.Name = "xtraTabPagePurchase";
			this.xtraTabPagePurchase.Size = new System.Drawing.Size(626, 424);
			this.xtraTabPagePurchase.Text = "Einkauf";
			// 
			// xtraTabPageSales
			// 
			this.xtraTabPageSales.Controls.Add(this.panelControl7);
			this.xtraTabPageSales.Name = "xtraTabPageSales";
			this.xtraTabPageSales.Size = new System.Drawing.Size(626, 424);
			this.xtraTabPageSales.Text = "Verkauf";
			// 
			// xtraTabPageBulkPrices
			// 
			this.xtraTabPageBulkPrices.Controls.Add(this.panelControl10);
			this.xtraTabPageBulkPrices.Name = "xtraTabPageBulkPrices";
			this.xtraTabPageBulkPrices.Size = new System.Drawing.Size(618, 425);
			this.xtraTabPageBulkPrices.Text = "Staffelpreise";
			// 
			// panelControl10
			// 
			this.panelControl10.Controls.Add(this.btnCopy2);
			this.panelControl10.Controls.Add(this.btnDelete2);
			this.panelControl10.Controls.Add(this.btnEdit2);
			this.panelControl10.Controls.Add(this.btnNew2);
			this.panelControl10.Controls.Add(this.grdBulkPrices);
			this.panelControl10.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelControl10.Location = new System.Drawing.Point(0, 0);
			this.panelControl10.Name = "panelControl10";
			this.panelControl10.Size = new System.Drawing.Size(618, 425);
			this.panelControl10.TabIndex = 0;
			// 
			// btnCopy2
			// 
			this.btnCopy2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCopy2.Location = new System.Drawing.Point(543, 379);
			this.btnCopy2.Name = "btnCopy2";
			this.btnCopy2.Size = new System.Drawing.Size(22, 22);
			toolTipTitleItem7.Text = "Kopieren";
			superToolTip7.Items.Add(toolTipTitleItem7);
			this.btnCopy2.SuperTip = superToolTip7;
			this.btnCopy2.TabIndex = 3;
			this.btnCopy2.TabStop = false;
			this.btnCopy2.Click += new System.EventHandler(this.btnCopy2_Click);
			// 
			// btnDelete2
			// 
			this.btnDelete2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnDelete2.Location = new System.Drawing.Point(571, 379);
			this.btnDelete2.Name = "btnDelete2";
			this.btnDelete2.Size = new System.Drawing.Size(22, 22);
			toolTipTitleItem8.Text = "Löschen";
			superToolTip8.Items.Add(toolTipTitleItem8);
			this.btnDelete2.SuperTip = superToolTip8;
			this.btnDelete2.TabIndex = 4;
			this.btnDelete2.TabStop = false;
			this.btnDelete2.Click += new System.EventHandler(this.btnDelete2_Click);
			// 
			// btnEdit2
			// 
			this.btnEdit2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnEdit2.Location = new System.Drawing.Point(515, 379);
			this.btnEdit2.Name = "btnEdit2";
			this.btnEdit2.Size = new System.Drawing.Size(22, 22);
			toolTipTitleItem9.Text = "Bearbeiten";
			superToolTip9.Items.Add(toolTipTitleItem9);
			this.btnEdit2.SuperTip = superToolTip9;
			this.btnEdit2.TabIndex = 2;
			this.btnEdit2.TabStop = false;
			this.btnEdit2.Click += new System.EventHandler(this.btnEdit2_Click);
			// 
			// btnNew2
			// 
			this.btnNew2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnNew2.Location = new System.Drawing.Point(487, 379);
			this.btnNew2.Name = "btnNew2";
			this.btnNew2.Size = new System.Drawing.Size(22, 22);
			toolTipTitleItem10.Text = "Neu";
			superToolTip10.Items.Add(toolTipTitleItem10);
			this.btnNew2.SuperTip = superToolTip10;
			this.btnNew2.TabIndex = 1;
			this.btnNew2.TabStop = false;
			this.btnNew2.Click += new System.EventHandler(this.btnNew2_Click);
			// 
			// grdBulkPrices
			// 
			this.grdBulkPrices.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
								| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.grdBulkPrices.Location = new System.Drawing.Point(26, 25);
			this.grdBulkPrices.MainView = this.gridView3;
			this.grdBulkPrices.Name = "grdBulkPrices";
			this.grdBulkPrices.Size = new System.Drawing.Size(568, 339);
			this.grdBulkPrices.TabIndex = 0;
			this.grdBulkPrices.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView3});
			// 
			// gridView3
			// 
			this.gridView3.GridControl = this.grdBulkPrices;
			this.gridView3.Name = "gridView3";
			this.gridView3.OptionsView.ShowGroupPanel = false;
			this.gridView3.OptionsFilter.UseNewCustomFilterDialog = true;
			this.gridView3.OptionsView.ShowBands = false;
			this.gridView3.ShowGridMenu += new DevExpress.XtraGrid.Views.Grid.GridMenuEventHandler(this.gridView3_ShowGridMenu);
			this.gridView3.DoubleClick += new System.EventHandler(this.gridView3_DoubleClick);
			// 
			// xtraTabPageDetails
			// 
			this.xtraTabPageDetails.Controls.Add(this.panelControl4);
			this.xtraTabPageDetails.Name = "xtraTabPageDetails";
			this.xtraTabPageDetails.Size = new System.Drawing.Size(631, 424);
			this.xtraTabPageDetails.Text = "Details";
			// 
			// xtraTabPageStock
			// 
			this.xtraTabPageStock.Controls.Add(this.panelControl3);
			this.xtraTabPageStock.Name = "xtraTabPageStock";
			this.xtraTabPageStock.Size = new System.Drawing.Size(631, 424);
			this.xtraTabPageStock.Text = "Lager";
			// 
			// xtraTabPageText
			// 
			this.xtraTabPageText.Controls.Add(this.panelControl2);
			this.xtraTabPageText.Name = "xtraTabPageText";
			this.xtraTabPageText.Size = new System.Drawing.Size(618, 425);
			this.xtraTabPageText.Text = "Langtext";
			// 
			// xtraTabPagePictures
			// 
			this.xtraTabPagePictures.Controls.Add(this.panelControl1);
			this.xtraTabPagePictures.Name = "xtraTabPagePictures";
			this.xtraTabPagePictures.Size = new System.Drawing.Size(618, 425);
			this.xtraTabPagePictures.Text = "Bilder";
			// 
			// xtraTabPageAssemblies
			// 
			this.xtraTabPageAssemblies.Controls.Add(this.panelControl8);
			this.xtraTabPageAssemblies.Name = "xtraTabPageAssemblies";
			this.xtraTabPageAssemblies.Size = new System.Drawing.Size(618, 425);
			this.xtraTabPageAssemblies.Text = "Stückliste";
			//
			//TabPageIntrastat
			//
			this.TabPageIntrastat.Controls.Add(this.panelControl9);
			this.TabPageIntrastat.Name = "TabPageIntrastat";
			this.TabPageIntrastat.Size = new System.Drawing.Size(618, 425);
			this.TabPageIntrastat.Text = "Intrastat";
			// 
			// btnDelete
			// 
			this.btnDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnDelete.Location = new System.Drawing.Point(403, 462);
			this.btnDelete.Name = "btnDelete";
			this.btnDelete.Size = new System.Drawing.Size(40, 40);
			toolTipTitleItem1.Text = "Löschen";
			superToolTip1.Items.Add(toolTipTitleItem1);
			this.btnDelete.SuperTip = superToolTip1;
			this.btnDelete.TabIndex = 9;
			this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
			// 
			// btnCheck
			// 
			this.btnCheck.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCheck.Location = new System.Drawing.Point(552, 462);
			this.btnCheck.Name = "btnCheck";
			this.btnCheck.Size = new System.Drawing.Size(40, 40);
			toolTipTitleItem4.Text = "Übernehmen";
			superToolTip4.Items.Add(toolTipTitleItem4);
			this.btnCheck.SuperTip = superToolTip4;
			this.btnCheck.TabIndex = 11;
			this.btnCheck.Click += new System.EventHandler(this.btnCheck_Click);
			// 
			// btnNext
			// 
			this.btnNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnNext.Location = new System.Drawing.Point(190, 462);
			this.btnNext.Name = "btnNext";
			this.btnNext.Size = new System.Drawing.Size(40, 40);
			toolTipTitleItem5.Text = "nächster Datensatz";
			superToolTip5.Items.Add(toolTipTitleItem5);
			this.btnNext.SuperTip = superToolTip5;
			this.btnNext.TabIndex = 5;
			this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
			// 
			// btnPrevious
			// 
			this.btnPrevious.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnPrevious.Location = new System.Drawing.Point(102, 462);
			this.btnPrevious.Name = "btnPrevious";
			this.btnPrevious.Size = new System.Drawing.Size(40, 40);
			toolTipTitleItem6.Text = "vorheriger Datensatz";
			superToolTip6.Items.Add(toolTipTitleItem6);
			this.btnPrevious.SuperTip = superToolTip6;
			this.btnPrevious.TabIndex = 3;
			this.btnPrevious.Click += new System.EventHandler(this.btnPrevious_Click);
			// 
			// btnNew
			// 
			this.btnNew.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnNew.Location = new System.Drawing.Point(268, 462);
			this.btnNew.Name = "btnNew";
			this.btnNew.Size = new System.Drawing.Size(40, 40);
			toolTipTitleItem2.Text = "Neu";
			superToolTip2.Items.Add(toolTipTitleItem2);
			this.btnNew.SuperTip = superToolTip2;
			this.btnNew.TabIndex = 6;
			this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
			// 
			// btnSearch
			// 
			this.btnSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnSearch.Location = new System.Drawing.Point(146, 462);
			this.btnSearch.Name = "btnSearch";
			this.btnSearch.Size = new System.Drawing.Size(40, 40);
			toolTipTitleItem3.Text = "Suchen";
			superToolTip3.Items.Add(toolTipTitleItem3);
			this.btnSearch.SuperTip = superToolTip3;
			this.btnSearch.TabIndex = 4;
			this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
			// 
			// btnEdit
			// 
			this.btnEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnEdit.Location = new System.Drawing.Point(313, 462);
			this.btnEdit.Name = "btnEdit";
			this.btnEdit.Size = new System.Drawing.Size(40, 40);
			toolTipTitleItem11.Text = "Bearbeiten";
			superToolTip11.Items.Add(toolTipTitleItem11);
			this.btnEdit.SuperTip = superToolTip11;
			this.btnEdit.TabIndex = 7;
			this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCancel.Location = new System.Drawing.Point(596, 462);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(40, 40);
			toolTipTitleItem12.Text = "Abbrechen";
			superToolTip12.Items.Add(toolTipTitleItem12);
			this.btnCancel.SuperTip = superToolTip12;
			this.btnCancel.TabIndex = 12;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// labelControl1
			// 
			this.labelControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.labelControl1.Appearance.Options.UseFont = true;
			this.labelControl1.Location = new System.Drawing.Point(9, 464);
			this.labelControl1.Name = "labelControl1";
			this.labelControl1.Size = new System.Drawing.Size(55, 13);
			this.labelControl1.TabIndex = 1;
			this.labelControl1.Text = "Suchbegriff";
			// 
			// btnCopy
			// 
			this.btnCopy.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnCopy.Location = new System.Drawing.Point(358, 462);
			this.btnCopy.Name = "btnCopy";
			this.btnCopy.Size = new System.Drawing.Size(40, 40);
			toolTipTitleItem13.Text = "Kopieren";
			superToolTip13.Items.Add(toolTipTitleItem13);
			this.btnCopy.SuperTip = superToolTip13;
			this.btnCopy.TabIndex = 8;
			this.btnCopy.Click += new System.EventHandler(this.btnCopy_Click);
			//
			//gridBand1
			//
			this.gridBand1.Caption = "Stückliste";
			this.gridBand1.Name = "gridBand1";
			this.gridBand1.OptionsBand.ShowCaption = false;
			//
			//gridband2
			//
			this.gridBand2.Caption = "Einheiten";
			this.gridBand2.Name = "gridBand2";
			this.gridBand2.OptionsBand.ShowCaption = false;
			//
			//gridband3
			//
			this.gridBand3.Caption = "Staffelpreise";
			this.gridBand3.Name = "gridBand3";
			this.gridBand3.OptionsBand.ShowCaption = false;
			// 
			// frmArticles
			// 
			this.ClientSize = new System.Drawing.Size(644, 509);
			this.Controls.Add(this.btnInfo);
			this.Controls.Add(this.btnCopy);
			this.Controls.Add(this.btnDelete);
			this.Controls.Add(this.labelControl1);
			this.Controls.Add(this.btnCheck);
			this.Controls.Add(this.btnNext);
			this.Controls.Add(this.txtSuchfeld);
			this.Controls.Add(this.xtraTabControlMain);
			this.Controls.Add(this.btnPrevious);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnNew);
			this.Controls.Add(this.btnSearch);
			this.Controls.Add(this.btnEdit);
			this.Controls.Add(this.barDockControlLeft);
			this.Controls.Add(this.barDockControlRight);
			this.Controls.Add(this.barDockControlBottom);
			this.Controls.Add(this.barDockControlTop);
			this.HelpButton = true;
			this.KeyPreview = true;
			this.Name = "frmArticles";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "Artikel";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.frmArticles_Closing);
			this.Load += new System.EventHandler(this.frmArticles_Load);
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmArticles_HelpRequested);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmArticles_KeyDown);
			this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.frmArticles_KeyUp);
			((System.ComponentModel.ISupportInitialize)(this.pnlDatas)).EndInit();
			this.pnlDatas.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ptxtId.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtMatchcode.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtDescriptionLine1.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.popupMenuAdditionalFunctions)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.barManagerAdditionalFunctions)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtIdSupplier1.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pcmbSalesMeasure.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtPurchasePriceUnit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtSalesPriceUnit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pcmbPurchaseMeasure.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pcmbSalesSurcharges.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pcmbSalesRebatGroup.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtSalesPriceMulti2.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtSalesPriceMulti1.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtSalesPriceFixed.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtPurchasePrice.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtPurchaseRebat.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtListPrice.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtMaterialWeight.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtEAN.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtHeightMM.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtWidthMM.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtLengthMM.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtGrossWeightKg.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtSurfaceQm.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtCustomsTariffNumber.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtNetWeightKg.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtMinutesForInstallation.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pcmbMaterials.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtDescriptionDetails.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtPictureDescription.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
			this.panelControl1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.chkFitToPicture.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
			this.panelControl2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.panelControl3)).EndInit();
			this.panelControl3.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.grdMeasures)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtMinimumOrderAmount.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pchkMustHaveStock.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtMinimumStock.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControl4)).EndInit();
			this.panelControl4.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.grpFreeFields)).EndInit();
			this.grpFreeFields.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.sdFreeField5.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sdFreeField4.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sdFreeField3.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sdFreeField2.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sdFreeField1.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.groupAccounts)).EndInit();
			this.groupAccounts.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pcmbVAT.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
			this.groupControl1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ptxtVolume.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.groupWeight)).EndInit();
			this.groupWeight.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.panelControl5)).EndInit();
			this.panelControl5.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.groupControlSuppliersPurchase)).EndInit();
			this.groupControlSuppliersPurchase.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.groupPurchasePrice)).EndInit();
			this.groupPurchasePrice.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pcmbPurchaseSurcharges.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pcmbPurchaseRebatGroup.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtListPriceSecond.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtPurchasePriceSecond.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtPurchaseRebat3.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtPurchaseRebat2.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtPurchaseFreight.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtAdditionalPurchaseCosts.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.groupPurchaseMeasures)).EndInit();
			this.groupPurchaseMeasures.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ptxtPurchaseRemark.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControl6)).EndInit();
			this.panelControl6.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.groupControlOthers)).EndInit();
			this.groupControlOthers.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.chkIsAlreadyUsed.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtEAN2.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pchkIsSerialnumerable.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkIsObstructed.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pchkMerchandiseArticle.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.groupControlInfo)).EndInit();
			this.groupControlInfo.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pnlChanges)).EndInit();
			this.pnlChanges.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ptxtLastUpdated.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtLastUser.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.groupControlGeneral)).EndInit();
			this.groupControlGeneral.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ptxtDescriptionLine2.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtSuchfeld.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControl7)).EndInit();
			this.panelControl7.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.groupControl2)).EndInit();
			this.groupControl2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ptxtSalesPriceAlternate4.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtSalesPriceAlternate3.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtSalesPriceAlternate2.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtSalesPriceAlternate1.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.groupSalesPrice)).EndInit();
			this.groupSalesPrice.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ptxtSalesPriceSecond.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtSalesPriceInclVat.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtSalesFreight.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtAdditionalSalesCosts.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.groupSalesMeasures)).EndInit();
			this.groupSalesMeasures.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ptxtSalesRemark.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControl8)).EndInit();
			this.panelControl8.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.grdAssembly)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControl9)).EndInit();
			this.panelControl9.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.groupControlIntrastat)).EndInit();
			this.groupControlIntrastat.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.chkNotForIntrastat.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtStatisticalValue.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtKN8.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.xtraTabControlMain)).EndInit();
			this.xtraTabControlMain.ResumeLayout(false);
			this.xtraTabPageGeneral.ResumeLayout(false);
			this.xtraTabPagePurchase.ResumeLayout(false);
			this.xtraTabPageSales.ResumeLayout(false);
			this.xtraTabPageBulkPrices.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.panelControl10)).EndInit();
			this.panelControl10.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.grdBulkPrices)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView3)).EndInit();
			this.xtraTabPageDetails.ResumeLayout(false);
			this.xtraTabPageStock.ResumeLayout(false);
			this.xtraTabPageText.ResumeLayout(false);
			this.xtraTabPagePictures.ResumeLayout(false);
			this.xtraTabPageAssemblies.ResumeLayout(false);
			this.TabPageIntrastat.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
        }
    }
}
