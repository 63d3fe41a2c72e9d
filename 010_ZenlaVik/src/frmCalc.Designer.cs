using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Printing;

using SDTextLayouter;

using AlneZo;
using SDDataHandler;
using ZallaFen.GAEB;
using SDXMLInvoice;
using ZenlaVik;
using SDControls;
using SDHelpers;
using CalvoLia;
using NORNENIX;
using TXTextControl;


using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Card;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraPivotGrid;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Repository;

namespace ZenlaVik
{
    public partial class frmCalc : XtraForm
    {
        /// <summary>
        /// Item Ids run up to 54, so new bar items need MaxItemId raised above their Id. The indent
        /// shortcuts' key-flag sums equal Ctrl+Left and Ctrl+Right, and grid keys reach
        /// frmCalc_KeyDown.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem2 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip3 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem3 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip4 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem4 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip5 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem5 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip6 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem6 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip7 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem7 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip8 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem8 = new DevExpress.Utils.ToolTipTitleItem();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblSubject = new System.Windows.Forms.Label();
            this.lblClient = new System.Windows.Forms.Label();
            this.btnCheck = new DevExpress.XtraEditors.SimpleButton();
            this.btnDelete = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnPrevious = new DevExpress.XtraEditors.SimpleButton();
            this.btnSearch = new DevExpress.XtraEditors.SimpleButton();
            this.btnNext = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.txtSuchfeld = new ZallaFen.Controls.IO.SDTextBox();
            this.btnNew = new DevExpress.XtraEditors.SimpleButton();
            this.btnEdit = new DevExpress.XtraEditors.SimpleButton();
            this.grdPos = new DevExpress.XtraGrid.GridControl();
            this.cmnuPosition = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.cmnuDoc_Edit = new System.Windows.Forms.ToolStripMenuItem();
            this.cmnuEdit_DocDatas = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.cmnuEdit_PosDatas = new System.Windows.Forms.ToolStripMenuItem();
            this.cmnuEdit_DeleteLine = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.cmnuAdd_Title = new System.Windows.Forms.ToolStripMenuItem();
            this.cmnuAdd_Article = new System.Windows.Forms.ToolStripMenuItem();
            this.cmnuAdd_Assembly = new System.Windows.Forms.ToolStripMenuItem();
            this.cmnuAdd_Articles = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.cmnuInsert_Title = new System.Windows.Forms.ToolStripMenuItem();
            this.cmnuInsert_Article = new System.Windows.Forms.ToolStripMenuItem();
            this.cmnuInsert_Assembly = new System.Windows.Forms.ToolStripMenuItem();
            this.cmnuInsert_Articles = new System.Windows.Forms.ToolStripMenuItem();
            this.GridView1 = new DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.mnuDoc = new DevExpress.XtraBars.BarSubItem();
            this.mnuDoc_Show = new DevExpress.XtraBars.BarLargeButtonItem();
            this.mnuDoc_Search = new DevExpress.XtraBars.BarLargeButtonItem();
            this.mnuDoc_New = new DevExpress.XtraBars.BarLargeButtonItem();
            this.mnuDoc_Edit = new DevExpress.XtraBars.BarLargeButtonItem();
            this.mnuDoc_Convert = new DevExpress.XtraBars.BarSubItem();
            this.mnuDoc_Convert_Offer = new DevExpress.XtraBars.BarLargeButtonItem();
            this.mnuDoc_Convert_Order = new DevExpress.XtraBars.BarLargeButtonItem();
            this.mnuDoc_Convert_Invoice = new DevExpress.XtraBars.BarLargeButtonItem();
            this.mnuDoc_Copy = new DevExpress.XtraBars.BarLargeButtonItem();
            this.mnuDoc_Delete = new DevExpress.XtraBars.BarLargeButtonItem();
            this.mnuDoc_BookOut = new DevExpress.XtraBars.BarLargeButtonItem();
            this.mnuDoc_Preview = new DevExpress.XtraBars.BarLargeButtonItem();
            this.mnuDoc_Print = new DevExpress.XtraBars.BarLargeButtonItem();
            this.mnuDoc_Save = new DevExpress.XtraBars.BarLargeButtonItem();
            this.mnuDoc_Close = new DevExpress.XtraBars.BarLargeButtonItem();
            this.mnuEdit = new DevExpress.XtraBars.BarSubItem();
            this.mnuEdit_DocDatas = new DevExpress.XtraBars.BarLargeButtonItem();
            this.mnuEdit_Calculation = new DevExpress.XtraBars.BarLargeButtonItem();
            this.mnuEdit_PosDatas = new DevExpress.XtraBars.BarLargeButtonItem();
            this.mnuEdit_AddLine = new DevExpress.XtraBars.BarSubItem();
            this.mnuEdit_AddLine_Title = new DevExpress.XtraBars.BarLargeButtonItem();
            this.mnuEdit_AddLine_Article = new DevExpress.XtraBars.BarLargeButtonItem();
            this.mnuEdit_AddLine_Articles = new DevExpress.XtraBars.BarLargeButtonItem();
            this.mnuEdit_AddLine_Assembly = new DevExpress.XtraBars.BarLargeButtonItem();
            this.mnuEdit_InsertLine = new DevExpress.XtraBars.BarSubItem();
            this.mnuEdit_InsertLine_Title = new DevExpress.XtraBars.BarLargeButtonItem();
            this.mnuEdit_InsertLine_Article = new DevExpress.XtraBars.BarLargeButtonItem();
            this.mnuEdit_InsertLine_Articles = new DevExpress.XtraBars.BarLargeButtonItem();
            this.mnuEdit_InsertLine_Assembly = new DevExpress.XtraBars.BarLargeButtonItem();
            this.mnuEdit_DeleteLine = new DevExpress.XtraBars.BarLargeButtonItem();
            this.mnuEdit_IndentDecrease_Line = new DevExpress.XtraBars.BarLargeButtonItem();
            this.mnuEdit_IndentIncrease_Line = new DevExpress.XtraBars.BarLargeButtonItem();
            this.mnuEdit_PosSwitch = new DevExpress.XtraBars.BarLargeButtonItem();
            this.mnuEdit_AddFile = new DevExpress.XtraBars.BarSubItem();
            this.mnuEdit_AddFile_GAEB = new DevExpress.XtraBars.BarLargeButtonItem();
            this.mnuEdit_AddFile_Textfile = new DevExpress.XtraBars.BarLargeButtonItem();
            this.mnuEdit_InsertFile = new DevExpress.XtraBars.BarSubItem();
            this.mnuEdit_InsertFile_GAEB = new DevExpress.XtraBars.BarLargeButtonItem();
            this.mnuEdit_InsertFile_Textfile = new DevExpress.XtraBars.BarLargeButtonItem();
            this.mnuOptions = new DevExpress.XtraBars.BarSubItem();
            this.mnuOptions_PriceFormula = new DevExpress.XtraBars.BarSubItem();
            this.mnuOptions_PriceFormula_0 = new DevExpress.XtraBars.BarCheckItem();
            this.mnuOptions_PriceFormula_8 = new DevExpress.XtraBars.BarCheckItem();
            this.mnuOptions_PriceFormula_1 = new DevExpress.XtraBars.BarCheckItem();
            this.mnuOptions_PriceFormula_2 = new DevExpress.XtraBars.BarCheckItem();
            this.mnuOptions_PriceFormula_3 = new DevExpress.XtraBars.BarCheckItem();
            this.mnuOptions_PriceFormula_4 = new DevExpress.XtraBars.BarCheckItem();
            this.mnuOptions_PriceFormula_9 = new DevExpress.XtraBars.BarCheckItem();
            this.mnuOptions_PriceFormula_5 = new DevExpress.XtraBars.BarCheckItem();
            this.mnuOptions_PriceFormula_6 = new DevExpress.XtraBars.BarCheckItem();
            this.mnuOptions_PriceFormula_7 = new DevExpress.XtraBars.BarCheckItem();
            this.mnuOptions_InfoWin = new DevExpress.XtraBars.BarCheckItem();
            this.mnuOptions_IndividualLineNumbers = new DevExpress.XtraBars.BarCheckItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtSuchfeld.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdPos)).BeginInit();
            this.cmnuPosition.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right));
            this.panel1.Controls.Add(this.lblSubject);
            this.panel1.Controls.Add(this.lblClient);
            this.panel1.Controls.Add(this.btnCheck);
            this.panel1.Controls.Add(this.btnDelete);
            this.panel1.Controls.Add(this.btnCancel);
            this.panel1.Controls.Add(this.btnPrevious);
            this.panel1.Controls.Add(this.btnSearch);
            this.panel1.Controls.Add(this.btnNext);
            this.panel1.Controls.Add(this.labelControl1);
            this.panel1.Controls.Add(this.txtSuchfeld);
            this.panel1.Controls.Add(this.btnNew);
            this.panel1.Controls.Add(this.btnEdit);
            this.panel1.Location = new System.Drawing.Point(0, 302);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(664, 97);
            this.panel1.TabIndex = 1;
            // 
            // lblSubject
            // 
            this.lblSubject.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSubject.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblSubject.Location = new System.Drawing.Point(0, 22);
            this.lblSubject.Name = "lblSubject";
            this.lblSubject.Size = new System.Drawing.Size(664, 20);
            this.lblSubject.TabIndex = 6;
            // 
            // lblClient
            // 
            this.lblClient.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblClient.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblClient.Location = new System.Drawing.Point(0, 3);
            this.lblClient.Name = "lblClient";
            this.lblClient.Size = new System.Drawing.Size(664, 20);
            this.lblClient.TabIndex = 800;
            // 
            // btnCheck
            // 
            this.btnCheck.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCheck.Location = new System.Drawing.Point(566, 49);
            this.btnCheck.Name = "btnCheck";
            this.btnCheck.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem1.Text = "Übernehmen";
            superToolTip1.Items.Add(toolTipTitleItem1);
            this.btnCheck.SuperTip = superToolTip1;
            this.btnCheck.TabIndex = 825;
            this.btnCheck.Click += new System.EventHandler(this.btnCheck_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnDelete.Location = new System.Drawing.Point(353, 49);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem2.Text = "Löschen";
            superToolTip2.Items.Add(toolTipTitleItem2);
            this.btnDelete.SuperTip = superToolTip2;
            this.btnDelete.TabIndex = 828;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.Location = new System.Drawing.Point(610, 49);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem3.Text = "Abbrechen";
            superToolTip3.Items.Add(toolTipTitleItem3);
            this.btnCancel.SuperTip = superToolTip3;
            this.btnCancel.TabIndex = 818;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnPrevious
            // 
            this.btnPrevious.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnPrevious.Location = new System.Drawing.Point(112, 49);
            this.btnPrevious.Name = "btnPrevious";
            this.btnPrevious.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem4.Text = "vorheriger Datensatz";
            superToolTip4.Items.Add(toolTipTitleItem4);
            this.btnPrevious.SuperTip = superToolTip4;
            this.btnPrevious.TabIndex = 823;
            this.btnPrevious.Click += new System.EventHandler(this.btnPrevious_Click);
            // 
            // btnSearch
            // 
            this.btnSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnSearch.Location = new System.Drawing.Point(155, 49);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem5.Text = "Suchen";
            superToolTip5.Items.Add(toolTipTitleItem5);
            this.btnSearch.SuperTip = superToolTip5;
            this.btnSearch.TabIndex = 817;
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // btnNext
            // 
            this.btnNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnNext.Location = new System.Drawing.Point(198, 49);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem6.Text = "nächster Datensatz";
            superToolTip6.Items.Add(toolTipTitleItem6);
            this.btnNext.SuperTip = superToolTip6;
            this.btnNext.TabIndex = 824;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // labelControl1
            // 
            this.labelControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelControl1.Appearance.Options.UseFont = true;
            this.labelControl1.Location = new System.Drawing.Point(11, 50);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(55, 13);
            this.labelControl1.TabIndex = 826;
            this.labelControl1.Text = "Suchbegriff";
            // 
            // txtSuchfeld
            // 
            this.txtSuchfeld.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.txtSuchfeld.DataField = "";
            this.txtSuchfeld.Location = new System.Drawing.Point(8, 69);
            this.txtSuchfeld.MaxLength = 0;
            this.txtSuchfeld.Name = "txtSuchfeld";
            this.txtSuchfeld.Properties.NullValuePromptAlwaysVisible = false;
            this.txtSuchfeld.Size = new System.Drawing.Size(90, 20);
            this.txtSuchfeld.TabIndex = 2;
            this.txtSuchfeld.TypeCode = ZallaFen.Controls.IO.SDTextBox.SDTypeCode.None;
            this.txtSuchfeld.UseParentFont = true;
            this.txtSuchfeld.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtSuchfeld_KeyPress);
            // 
            // btnNew
            // 
            this.btnNew.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnNew.Location = new System.Drawing.Point(265, 49);
            this.btnNew.Name = "btnNew";
            this.btnNew.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem7.Text = "Neu";
            superToolTip7.Items.Add(toolTipTitleItem7);
            this.btnNew.SuperTip = superToolTip7;
            this.btnNew.TabIndex = 822;
            this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
            // 
            // btnEdit
            // 
            this.btnEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnEdit.Location = new System.Drawing.Point(309, 49);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem8.Text = "Bearbeiten";
            superToolTip8.Items.Add(toolTipTitleItem8);
            this.btnEdit.SuperTip = superToolTip8;
            this.btnEdit.TabIndex = 821;
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // grdPos
            // 
            this.grdPos.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grdPos.ContextMenuStrip = this.cmnuPosition;
            this.grdPos.Location = new System.Drawing.Point(0, 26);
            this.grdPos.MainView = this.GridView1;
            this.grdPos.Name = "grdPos";
            this.grdPos.Size = new System.Drawing.Size(664, 276);
            this.grdPos.TabIndex = 1;
            this.grdPos.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.GridView1});
            this.grdPos.DragDrop += new System.Windows.Forms.DragEventHandler(this.grdPos_DragDrop);
            this.grdPos.DragOver += new System.Windows.Forms.DragEventHandler(this.grdPos_DragOver);
            this.grdPos.DragLeave += new System.EventHandler(this.grdPos_DragLeave);
            this.grdPos.Paint += new System.Windows.Forms.PaintEventHandler(this.grdPos_Paint);
            this.grdPos.DoubleClick += new System.EventHandler(this.grdPos_DoubleClick);
            this.grdPos.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmCalc_KeyDown);
            this.grdPos.Leave += new System.EventHandler(this.grdPos_Leave);
            this.grdPos.MouseDown += new System.Windows.Forms.MouseEventHandler(this.grdPos_MouseDown);
            this.grdPos.MouseMove += new System.Windows.Forms.MouseEventHandler(this.grdPos_MouseMove);
            // 
            // cmnuPosition
            // 
            this.cmnuPosition.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmnuDoc_Edit,
            this.cmnuEdit_DocDatas,
            this.toolStripSeparator1,
            this.cmnuEdit_PosDatas,
            this.cmnuEdit_DeleteLine,
            this.toolStripSeparator2,
            this.cmnuAdd_Title,
            this.cmnuAdd_Article,
            this.cmnuAdd_Assembly,
            this.cmnuAdd_Articles,
            this.toolStripSeparator3,
            this.cmnuInsert_Title,
            this.cmnuInsert_Article,
            this.cmnuInsert_Assembly,
            this.cmnuInsert_Articles});
            this.cmnuPosition.Name = "cmnuPosition";
            this.cmnuPosition.Size = new System.Drawing.Size(241, 286);
            this.cmnuPosition.Opened += new System.EventHandler(this.cmnuPosition_Popup);
            // 
            // cmnuDoc_Edit
            // 
            this.cmnuDoc_Edit.Name = "cmnuDoc_Edit";
            this.cmnuDoc_Edit.Size = new System.Drawing.Size(240, 22);
            this.cmnuDoc_Edit.Text = "Dokument bearbeiten";
            this.cmnuDoc_Edit.Click += new System.EventHandler(this.mnuDoc_Edit_Click);
            // 
            // cmnuEdit_DocDatas
            // 
            this.cmnuEdit_DocDatas.Name = "cmnuEdit_DocDatas";
            this.cmnuEdit_DocDatas.Size = new System.Drawing.Size(240, 22);
            this.cmnuEdit_DocDatas.Text = "Kopfdaten anzeigen/bearbeiten";
            this.cmnuEdit_DocDatas.Click += new System.EventHandler(this.mnuEdit_DocDatas_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(237, 6);
            // 
            // cmnuEdit_PosDatas
            // 
            this.cmnuEdit_PosDatas.Name = "cmnuEdit_PosDatas";
            this.cmnuEdit_PosDatas.Size = new System.Drawing.Size(240, 22);
            this.cmnuEdit_PosDatas.Text = "Zeile anzeigen/bearbeiten";
            this.cmnuEdit_PosDatas.Click += new System.EventHandler(this.mnuEdit_PosDatas_Click);
            // 
            // cmnuEdit_DeleteLine
            // 
            this.cmnuEdit_DeleteLine.Name = "cmnuEdit_DeleteLine";
            this.cmnuEdit_DeleteLine.Size = new System.Drawing.Size(240, 22);
            this.cmnuEdit_DeleteLine.Text = "Zeile entfernen";
            this.cmnuEdit_DeleteLine.Click += new System.EventHandler(this.mnuEdit_DeleteLine_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(237, 6);
            // 
            // cmnuAdd_Title
            // 
            this.cmnuAdd_Title.Name = "cmnuAdd_Title";
            this.cmnuAdd_Title.Size = new System.Drawing.Size(240, 22);
            this.cmnuAdd_Title.Text = "Titel anfügen";
            this.cmnuAdd_Title.Click += new System.EventHandler(this.mnuEdit_AddLine_Title_Click);
            // 
            // cmnuAdd_Article
            // 
            this.cmnuAdd_Article.Name = "cmnuAdd_Article";
            this.cmnuAdd_Article.Size = new System.Drawing.Size(240, 22);
            this.cmnuAdd_Article.Text = "Artikel anfügen";
            this.cmnuAdd_Article.Click += new System.EventHandler(this.mnuEdit_AddLine_Article_Click);
            // 
            // cmnuAdd_Assembly
            // 
            this.cmnuAdd_Assembly.Name = "cmnuAdd_Assembly";
            this.cmnuAdd_Assembly.Size = new System.Drawing.Size(240, 22);
            this.cmnuAdd_Assembly.Text = "Stückliste anfügen";
            this.cmnuAdd_Assembly.Click += new System.EventHandler(this.mnuEdit_AddLine_Assembly_Click);
            // 
            // cmnuAdd_Articles
            // 
            this.cmnuAdd_Articles.Name = "cmnuAdd_Articles";
            this.cmnuAdd_Articles.Size = new System.Drawing.Size(240, 22);
            this.cmnuAdd_Articles.Text = "Artikel (mehrere) anfügen";
            this.cmnuAdd_Articles.Click += new System.EventHandler(this.mnuEdit_AddLine_Articles_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(237, 6);
            // 
            // cmnuInsert_Title
            // 
            this.cmnuInsert_Title.Name = "cmnuInsert_Title";
            this.cmnuInsert_Title.Size = new System.Drawing.Size(240, 22);
            this.cmnuInsert_Title.Text = "Titel einfügen";
            this.cmnuInsert_Title.Click += new System.EventHandler(this.mnuEdit_InsertLine_Title_Click);
            // 
            // cmnuInsert_Article
            // 
            this.cmnuInsert_Article.Name = "cmnuInsert_Article";
            this.cmnuInsert_Article.Size = new System.Drawing.Size(240, 22);
            this.cmnuInsert_Article.Text = "Artikel einfügen";
            this.cmnuInsert_Article.Click += new System.EventHandler(this.mnuEdit_InsertLine_Article_Click);
            // 
            // cmnuInsert_Assembly
            // 
            this.cmnuInsert_Assembly.Name = "cmnuInsert_Assembly";
            this.cmnuInsert_Assembly.Size = new System.Drawing.Size(240, 22);
            this.cmnuInsert_Assembly.Text = "Stückliste einfügen";
            this.cmnuInsert_Assembly.Click += new System.EventHandler(this.mnuEdit_InsertLine_Assembly_Click);
            // 
            // cmnuInsert_Articles
            // 
            this.cmnuInsert_Articles.Name = "cmnuInsert_Articles";
            this.cmnuInsert_Articles.Size = new System.Drawing.Size(240, 22);
            this.cmnuInsert_Articles.Text = "Artikel (mehrere) einfügen";
            this.cmnuInsert_Articles.Click += new System.EventHandler(this.mnuEdit_InsertLine_Articles_Click);
            // 
            // GridView1
            // 
            this.GridView1.ActiveFilterEnabled = false;
            this.GridView1.GridControl = this.grdPos;
            this.GridView1.Name = "GridView1";
            this.GridView1.OptionsFilter.AllowColumnMRUFilterList = false;
            this.GridView1.OptionsFilter.AllowFilterEditor = false;
            this.GridView1.OptionsFilter.AllowMRUFilterList = false;
            this.GridView1.OptionsMenu.EnableColumnMenu = false;
            this.GridView1.OptionsMenu.EnableGroupPanelMenu = false;
            this.GridView1.OptionsView.ShowBands = false;
            this.GridView1.OptionsView.ShowGroupPanel = false;
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.DefaultExt = "txt";
            this.openFileDialog1.Filter = "Positions-Dateien (GAEB, TXT, CSV, XML)|*.x8*;*.001;*.002;*.txt;*.csv;*.xml|Alle D" +
                "ateien (*.*)|*.*";
            this.openFileDialog1.Title = "Datei wählen";
            // 
            // barManager1
            // 
            this.barManager1.AllowCustomization = false;
            this.barManager1.AllowQuickCustomization = false;
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar1});
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.mnuDoc,
            this.mnuEdit,
            this.mnuOptions,
            this.mnuDoc_Show,
            this.mnuDoc_Search,
            this.mnuDoc_New,
            this.mnuDoc_Edit,
            this.mnuDoc_Convert,
            this.mnuDoc_Convert_Order,
            this.mnuDoc_Convert_Offer,
            this.mnuDoc_Copy,
            this.mnuDoc_Delete,
            this.mnuDoc_BookOut,
            this.mnuDoc_Preview,
            this.mnuDoc_Print,
            this.mnuDoc_Save,
            this.mnuDoc_Close,
            this.mnuEdit_DocDatas,
            this.mnuEdit_Calculation,
            this.mnuEdit_PosDatas,
            this.mnuEdit_AddLine,
            this.mnuEdit_AddLine_Title,
            this.mnuEdit_AddLine_Article,
            this.mnuEdit_AddLine_Assembly,
            this.mnuEdit_AddLine_Articles,
            this.mnuEdit_InsertLine,
            this.mnuEdit_InsertLine_Title,
            this.mnuEdit_InsertLine_Article,
            this.mnuEdit_InsertLine_Articles,
            this.mnuEdit_InsertLine_Assembly,
            this.mnuEdit_DeleteLine,
            this.mnuEdit_IndentDecrease_Line,
            this.mnuEdit_IndentIncrease_Line,
            this.mnuEdit_PosSwitch,
            this.mnuEdit_AddFile,
            this.mnuEdit_AddFile_GAEB,
            this.mnuEdit_AddFile_Textfile,
            this.mnuEdit_InsertFile,
            this.mnuEdit_InsertFile_GAEB,
            this.mnuEdit_InsertFile_Textfile,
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
            this.mnuDoc_Convert_Invoice});
            this.barManager1.MaxItemId = 55;
            // 
            // bar1
            // 
            this.bar1.Appearance.Options.UseFont = true;
            this.bar1.BarName = "Tools";
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuDoc),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuEdit),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuOptions)});
            this.bar1.OptionsBar.AllowQuickCustomization = false;
            this.bar1.OptionsBar.DisableClose = true;
            this.bar1.OptionsBar.DisableCustomization = true;
            this.bar1.OptionsBar.DrawDragBorder = false;
            this.bar1.OptionsBar.UseWholeRow = true;
            this.bar1.Text = "Tools";
            // 
            // mnuDoc
            // 
            this.mnuDoc.Caption = "Dokument";
            this.mnuDoc.Id = 1;
            this.mnuDoc.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuDoc_Show),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuDoc_Search),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuDoc_New),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuDoc_Edit),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuDoc_Convert, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuDoc_Copy),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuDoc_Delete),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuDoc_BookOut),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuDoc_Preview, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuDoc_Print),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuDoc_Save, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuDoc_Close, true)});
            this.mnuDoc.Name = "mnuDoc";
            this.mnuDoc.Popup += new System.EventHandler(this.mnuDoc_Popup);
            // 
            // mnuDoc_Show
            // 
            this.mnuDoc_Show.Appearance.Options.UseFont = true;
            this.mnuDoc_Show.Caption = "Anzeigen";
            this.mnuDoc_Show.Id = 4;
            this.mnuDoc_Show.Name = "mnuDoc_Show";
            this.mnuDoc_Show.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuDoc_Show_Click);
            // 
            // mnuDoc_Search
            // 
            this.mnuDoc_Search.Appearance.Options.UseFont = true;
            this.mnuDoc_Search.Caption = "Suchen";
            this.mnuDoc_Search.Id = 5;
            this.mnuDoc_Search.ItemShortcut = new DevExpress.XtraBars.BarShortcut(((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.F))));
            this.mnuDoc_Search.Name = "mnuDoc_Search";
            this.mnuDoc_Search.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuDoc_Search_Click);
            // 
            // mnuDoc_New
            // 
            this.mnuDoc_New.Appearance.Options.UseFont = true;
            this.mnuDoc_New.Caption = "Neu";
            this.mnuDoc_New.Id = 6;
            this.mnuDoc_New.ItemShortcut = new DevExpress.XtraBars.BarShortcut(((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.N))));
            this.mnuDoc_New.Name = "mnuDoc_New";
            this.mnuDoc_New.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuDoc_New_Click);
            // 
            // mnuDoc_Edit
            // 
            this.mnuDoc_Edit.Appearance.Options.UseFont = true;
            this.mnuDoc_Edit.Caption = "Bearbeiten";
            this.mnuDoc_Edit.Id = 7;
            this.mnuDoc_Edit.ItemShortcut = new DevExpress.XtraBars.BarShortcut(((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.E))));
            this.mnuDoc_Edit.Name = "mnuDoc_Edit";
            this.mnuDoc_Edit.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuDoc_Edit_Click);
            // 
            // mnuDoc_Convert
            // 
            this.mnuDoc_Convert.Appearance.Options.UseFont = true;
            this.mnuDoc_Convert.Caption = "Übernehmen";
            this.mnuDoc_Convert.Id = 8;
            this.mnuDoc_Convert.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuDoc_Convert_Offer),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuDoc_Convert_Order),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuDoc_Convert_Invoice)});
            this.mnuDoc_Convert.Name = "mnuDoc_Convert";
            // 
            // mnuDoc_Convert_Offer
            // 
            this.mnuDoc_Convert_Offer.Appearance.Options.UseFont = true;
            this.mnuDoc_Convert_Offer.Caption = "Angebot";
            this.mnuDoc_Convert_Offer.Id = 10;
            this.mnuDoc_Convert_Offer.Name = "mnuDoc_Convert_Offer";
            this.mnuDoc_Convert_Offer.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuDoc_Convert_Offer_Click);
            // 
            // mnuDoc_Convert_Order
            // 
            this.mnuDoc_Convert_Order.Appearance.Options.UseFont = true;
            this.mnuDoc_Convert_Order.Caption = "Auftrag";
            this.mnuDoc_Convert_Order.Id = 9;
            this.mnuDoc_Convert_Order.Name = "mnuDoc_Convert_Order";
            this.mnuDoc_Convert_Order.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuDoc_Convert_Order_Click);
            // 
            // mnuDoc_Convert_Invoice
            // 
            this.mnuDoc_Convert_Invoice.Appearance.Options.UseFont = true;
            this.mnuDoc_Convert_Invoice.Caption = "Rechnung";
            this.mnuDoc_Convert_Invoice.Id = 54;
            this.mnuDoc_Convert_Invoice.Name = "mnuDoc_Convert_Invoice";
            this.mnuDoc_Convert_Invoice.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuDoc_Convert_Invoice_ItemClick);
            // 
            // mnuDoc_Copy
            // 
            this.mnuDoc_Copy.Appearance.Options.UseFont = true;
            this.mnuDoc_Copy.Caption = "Kopieren";
            this.mnuDoc_Copy.Id = 11;
            this.mnuDoc_Copy.Name = "mnuDoc_Copy";
            this.mnuDoc_Copy.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuDoc_Copy_Click);
            // 
            // mnuDoc_Delete
            // 
            this.mnuDoc_Delete.Appearance.Options.UseFont = true;
            this.mnuDoc_Delete.Caption = "Löschen";
            this.mnuDoc_Delete.Id = 12;
            this.mnuDoc_Delete.ItemShortcut = new DevExpress.XtraBars.BarShortcut(((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.D))));
            this.mnuDoc_Delete.Name = "mnuDoc_Delete";
            this.mnuDoc_Delete.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuDoc_Delete_Click);
            // 
            // mnuDoc_BookOut
            // 
            this.mnuDoc_BookOut.Appearance.Options.UseFont = true;
            this.mnuDoc_BookOut.Caption = "Als erledigt kennzeichnen";
            this.mnuDoc_BookOut.Id = 13;
            this.mnuDoc_BookOut.Name = "mnuDoc_BookOut";
            this.mnuDoc_BookOut.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuDoc_BookOut_Click);
            // 
            // mnuDoc_Preview
            // 
            this.mnuDoc_Preview.Appearance.Options.UseFont = true;
            this.mnuDoc_Preview.Caption = "Seitenvorschau";
            this.mnuDoc_Preview.Id = 14;
            this.mnuDoc_Preview.Name = "mnuDoc_Preview";
            this.mnuDoc_Preview.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuDoc_Preview_Click);
            // 
            // mnuDoc_Print
            // 
            this.mnuDoc_Print.Appearance.Options.UseFont = true;
            this.mnuDoc_Print.Caption = "Drucken";
            this.mnuDoc_Print.Id = 15;
            this.mnuDoc_Print.ItemShortcut = new DevExpress.XtraBars.BarShortcut(((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.P))));
            this.mnuDoc_Print.Name = "mnuDoc_Print";
            this.mnuDoc_Print.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuDoc_Print_Click);
            // 
            // mnuDoc_Save
            // 
            this.mnuDoc_Save.Appearance.Options.UseFont = true;
            this.mnuDoc_Save.Caption = "Speichern";
            this.mnuDoc_Save.Id = 16;
            this.mnuDoc_Save.ItemShortcut = new DevExpress.XtraBars.BarShortcut(((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S))));
            this.mnuDoc_Save.Name = "mnuDoc_Save";
            this.mnuDoc_Save.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuDoc_Save_Click);
            // 
            // mnuDoc_Close
            // 
            this.mnuDoc_Close.Appearance.Options.UseFont = true;
            this.mnuDoc_Close.Caption = "Schliessen";
            this.mnuDoc_Close.Id = 17;
            this.mnuDoc_Close.Name = "mnuDoc_Close";
            this.mnuDoc_Close.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuDoc_Close_Click);
            // 
            // mnuEdit
            // 
            this.mnuEdit.Caption = "Bearbeiten";
            this.mnuEdit.Id = 2;
            this.mnuEdit.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuEdit_DocDatas),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuEdit_Calculation),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuEdit_PosDatas),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuEdit_AddLine, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuEdit_InsertLine),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuEdit_DeleteLine, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuEdit_IndentDecrease_Line, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuEdit_IndentIncrease_Line),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuEdit_PosSwitch, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuEdit_AddFile, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuEdit_InsertFile)});
            this.mnuEdit.Name = "mnuEdit";
            this.mnuEdit.Popup += new System.EventHandler(this.mnuEdit_Popup);
            // 
            // mnuEdit_DocDatas
            // 
            this.mnuEdit_DocDatas.Appearance.Options.UseFont = true;
            this.mnuEdit_DocDatas.Caption = "Kopfdaten";
            this.mnuEdit_DocDatas.Id = 18;
            this.mnuEdit_DocDatas.ItemShortcut = new DevExpress.XtraBars.BarShortcut(((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.K))));
            this.mnuEdit_DocDatas.Name = "mnuEdit_DocDatas";
            this.mnuEdit_DocDatas.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuEdit_DocDatas_Click);
            // 
            // mnuEdit_Calculation
            // 
            this.mnuEdit_Calculation.Appearance.Options.UseFont = true;
            this.mnuEdit_Calculation.Caption = "Kalkulation";
            this.mnuEdit_Calculation.Id = 19;
            this.mnuEdit_Calculation.Name = "mnuEdit_Calculation";
            this.mnuEdit_Calculation.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuEdit_Calculation_Click);
            // 
            // mnuEdit_PosDatas
            // 
            this.mnuEdit_PosDatas.Appearance.Options.UseFont = true;
            this.mnuEdit_PosDatas.Caption = "Zeile";
            this.mnuEdit_PosDatas.Id = 20;
            this.mnuEdit_PosDatas.Name = "mnuEdit_PosDatas";
            this.mnuEdit_PosDatas.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuEdit_PosDatas_Click);
            // 
            // mnuEdit_AddLine
            // 
            this.mnuEdit_AddLine.Appearance.Options.UseFont = true;
            this.mnuEdit_AddLine.Caption = "Zeile anfügen";
            this.mnuEdit_AddLine.Id = 21;
            this.mnuEdit_AddLine.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuEdit_AddLine_Title),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuEdit_AddLine_Article),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuEdit_AddLine_Articles),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuEdit_AddLine_Assembly)});
            this.mnuEdit_AddLine.Name = "mnuEdit_AddLine";
            // 
            // mnuEdit_AddLine_Title
            // 
            this.mnuEdit_AddLine_Title.Appearance.Options.UseFont = true;
            this.mnuEdit_AddLine_Title.Caption = "Titel";
            this.mnuEdit_AddLine_Title.Id = 22;
            this.mnuEdit_AddLine_Title.Name = "mnuEdit_AddLine_Title";
            this.mnuEdit_AddLine_Title.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuEdit_AddLine_Title_Click);
            // 
            // mnuEdit_AddLine_Article
            // 
            this.mnuEdit_AddLine_Article.Appearance.Options.UseFont = true;
            this.mnuEdit_AddLine_Article.Caption = "Artikel";
            this.mnuEdit_AddLine_Article.Id = 23;
            this.mnuEdit_AddLine_Article.Name = "mnuEdit_AddLine_Article";
            this.mnuEdit_AddLine_Article.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuEdit_AddLine_Article_Click);
            // 
            // mnuEdit_AddLine_Articles
            // 
            this.mnuEdit_AddLine_Articles.Appearance.Options.UseFont = true;
            this.mnuEdit_AddLine_Articles.Caption = "Artikel (mehrere)";
            this.mnuEdit_AddLine_Articles.Id = 25;
            this.mnuEdit_AddLine_Articles.Name = "mnuEdit_AddLine_Articles";
            this.mnuEdit_AddLine_Articles.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuEdit_AddLine_Articles_Click);
            // 
            // mnuEdit_AddLine_Assembly
            // 
            this.mnuEdit_AddLine_Assembly.Appearance.Options.UseFont = true;
            this.mnuEdit_AddLine_Assembly.Caption = "Stückliste";
            this.mnuEdit_AddLine_Assembly.Id = 24;
            this.mnuEdit_AddLine_Assembly.Name = "mnuEdit_AddLine_Assembly";
            this.mnuEdit_AddLine_Assembly.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuEdit_AddLine_Assembly_Click);
            // 
            // mnuEdit_InsertLine
            // 
            this.mnuEdit_InsertLine.Appearance.Options.UseFont = true;
            this.mnuEdit_InsertLine.Caption = "Zeile einfügen";
            this.mnuEdit_InsertLine.Id = 26;
            this.mnuEdit_InsertLine.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuEdit_InsertLine_Title),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuEdit_InsertLine_Article),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuEdit_InsertLine_Articles),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuEdit_InsertLine_Assembly)});
            this.mnuEdit_InsertLine.Name = "mnuEdit_InsertLine";
            // 
            // mnuEdit_InsertLine_Title
            // 
            this.mnuEdit_InsertLine_Title.Appearance.Options.UseFont = true;
            this.mnuEdit_InsertLine_Title.Caption = "Titel";
            this.mnuEdit_InsertLine_Title.Id = 27;
            this.mnuEdit_InsertLine_Title.Name = "mnuEdit_InsertLine_Title";
            this.mnuEdit_InsertLine_Title.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuEdit_InsertLine_Title_Click);
            // 
            // mnuEdit_InsertLine_Article
            // 
            this.mnuEdit_InsertLine_Article.Appearance.Options.UseFont = true;
            this.mnuEdit_InsertLine_Article.Caption = "Artikel";
            this.mnuEdit_InsertLine_Article.Id = 28;
            this.mnuEdit_InsertLine_Article.Name = "mnuEdit_InsertLine_Article";
            this.mnuEdit_InsertLine_Article.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuEdit_InsertLine_Article_Click);
            // 
            // mnuEdit_InsertLine_Articles
            // 
            this.mnuEdit_InsertLine_Articles.Appearance.Options.UseFont = true;
            this.mnuEdit_InsertLine_Articles.Caption = "Artikel (mehrere)";
            this.mnuEdit_InsertLine_Articles.Id = 29;
            this.mnuEdit_InsertLine_Articles.Name = "mnuEdit_InsertLine_Articles";
            this.mnuEdit_InsertLine_Articles.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuEdit_InsertLine_Articles_Click);
            // 
            // mnuEdit_InsertLine_Assembly
            // 
            this.mnuEdit_InsertLine_Assembly.Appearance.Options.UseFont = true;
            this.mnuEdit_InsertLine_Assembly.Caption = "Stückliste";
            this.mnuEdit_InsertLine_Assembly.Id = 30;
            this.mnuEdit_InsertLine_Assembly.Name = "mnuEdit_InsertLine_Assembly";
            this.mnuEdit_InsertLine_Assembly.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuEdit_InsertLine_Assembly_Click);
            // 
            // mnuEdit_DeleteLine
            // 
            this.mnuEdit_DeleteLine.Appearance.Options.UseFont = true;
            this.mnuEdit_DeleteLine.Caption = "Zeile entfernen";
            this.mnuEdit_DeleteLine.Id = 31;
            this.mnuEdit_DeleteLine.Name = "mnuEdit_DeleteLine";
            this.mnuEdit_DeleteLine.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuEdit_DeleteLine_Click);
            // 
            // mnuEdit_IndentDecrease_Line
            // 
            this.mnuEdit_IndentDecrease_Line.Appearance.Options.UseFont = true;
            this.mnuEdit_IndentDecrease_Line.Caption = "Zeile einrücken <--";
            this.mnuEdit_IndentDecrease_Line.Id = 32;
            this.mnuEdit_IndentDecrease_Line.ItemShortcut = new DevExpress.XtraBars.BarShortcut(((System.Windows.Forms.Keys)((((System.Windows.Forms.Keys.LButton | System.Windows.Forms.Keys.MButton)
            | System.Windows.Forms.Keys.Space)
            | System.Windows.Forms.Keys.Control))));
            this.mnuEdit_IndentDecrease_Line.Name = "mnuEdit_IndentDecrease_Line";
            this.mnuEdit_IndentDecrease_Line.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuEdit_IndentDecrease_Line_Click);
            // 
            // mnuEdit_IndentIncrease_Line
            // 
            this.mnuEdit_IndentIncrease_Line.Appearance.Options.UseFont = true;
            this.mnuEdit_IndentIncrease_Line.Caption = "Zeile einrücken -->";
            this.mnuEdit_IndentIncrease_Line.Id = 33;
            this.mnuEdit_IndentIncrease_Line.ItemShortcut = new DevExpress.XtraBars.BarShortcut(((System.Windows.Forms.Keys)(((((System.Windows.Forms.Keys.LButton | System.Windows.Forms.Keys.RButton) 
            | System.Windows.Forms.Keys.MButton) 
            | System.Windows.Forms.Keys.Space)
            | System.Windows.Forms.Keys.Control))));
            this.mnuEdit_IndentIncrease_Line.Name = "mnuEdit_IndentIncrease_Line";
            this.mnuEdit_IndentIncrease_Line.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuEdit_IndentIncrease_Line_Click);
            // 
            // mnuEdit_PosSwitch
            // 
            this.mnuEdit_PosSwitch.Appearance.Options.UseFont = true;
            this.mnuEdit_PosSwitch.Caption = "Position umwandeln";
            this.mnuEdit_PosSwitch.Id = 34;
            this.mnuEdit_PosSwitch.Name = "mnuEdit_PosSwitch";
            this.mnuEdit_PosSwitch.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuEdit_PosSwitch_Click);
            // 
            // mnuEdit_AddFile
            // 
            this.mnuEdit_AddFile.Appearance.Options.UseFont = true;
            this.mnuEdit_AddFile.Caption = "Externe Datei anfügen";
            this.mnuEdit_AddFile.Id = 35;
            this.mnuEdit_AddFile.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuEdit_AddFile_GAEB),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuEdit_AddFile_Textfile)});
            this.mnuEdit_AddFile.Name = "mnuEdit_AddFile";
            // 
            // mnuEdit_AddFile_GAEB
            // 
            this.mnuEdit_AddFile_GAEB.Appearance.Options.UseFont = true;
            this.mnuEdit_AddFile_GAEB.Caption = "GAEB";
            this.mnuEdit_AddFile_GAEB.Id = 36;
            this.mnuEdit_AddFile_GAEB.Name = "mnuEdit_AddFile_GAEB";
            this.mnuEdit_AddFile_GAEB.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuEdit_AddFile_GAEB_Click);
            // 
            // mnuEdit_AddFile_Textfile
            // 
            this.mnuEdit_AddFile_Textfile.Appearance.Options.UseFont = true;
            this.mnuEdit_AddFile_Textfile.Caption = "Universalimport";
            this.mnuEdit_AddFile_Textfile.Id = 37;
            this.mnuEdit_AddFile_Textfile.Name = "mnuEdit_AddFile_Textfile";
            this.mnuEdit_AddFile_Textfile.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuEdit_AddFile_Textfile_Click);
            // 
            // mnuEdit_InsertFile
            // 
            this.mnuEdit_InsertFile.Appearance.Options.UseFont = true;
            this.mnuEdit_InsertFile.Caption = "Externe Datei einfügen";
            this.mnuEdit_InsertFile.Id = 38;
            this.mnuEdit_InsertFile.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuEdit_InsertFile_GAEB),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuEdit_InsertFile_Textfile)});
            this.mnuEdit_InsertFile.Name = "mnuEdit_InsertFile";
            // 
            // mnuEdit_InsertFile_GAEB
            // 
            this.mnuEdit_InsertFile_GAEB.Appearance.Options.UseFont = true;
            this.mnuEdit_InsertFile_GAEB.Caption = "GAEB";
            this.mnuEdit_InsertFile_GAEB.Id = 39;
            this.mnuEdit_InsertFile_GAEB.Name = "mnuEdit_InsertFile_GAEB";
            this.mnuEdit_InsertFile_GAEB.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuEdit_InsertFile_GAEB_Click);
            // 
            // mnuEdit_InsertFile_Textfile
            // 
            this.mnuEdit_InsertFile_Textfile.Appearance.Options.UseFont = true;
            this.mnuEdit_InsertFile_Textfile.Caption = "Universalimport";
            this.mnuEdit_InsertFile_Textfile.Id = 40;
            this.mnuEdit_InsertFile_Textfile.Name = "mnuEdit_InsertFile_Textfile";
            this.mnuEdit_InsertFile_Textfile.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuEdit_InsertFile_Textfile_Click);
            // 
            // mnuOptions
            // 
            this.mnuOptions.Appearance.Options.UseFont = true;
            this.mnuOptions.Caption = "Einstellungen";
            this.mnuOptions.Id = 3;
            this.mnuOptions.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuOptions_PriceFormula),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuOptions_InfoWin),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuOptions_IndividualLineNumbers)});
            this.mnuOptions.Name = "mnuOptions";
            this.mnuOptions.Popup += new System.EventHandler(this.mnuOptions_Popup);
            // 
            // mnuOptions_PriceFormula
            // 
            this.mnuOptions_PriceFormula.Appearance.Options.UseFont = true;
            this.mnuOptions_PriceFormula.Caption = "Verkaufspreisermittlung";
            this.mnuOptions_PriceFormula.Id = 41;
            this.mnuOptions_PriceFormula.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuOptions_PriceFormula_0),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuOptions_PriceFormula_8),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuOptions_PriceFormula_1),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuOptions_PriceFormula_2),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuOptions_PriceFormula_3),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuOptions_PriceFormula_4),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuOptions_PriceFormula_9),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuOptions_PriceFormula_5),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuOptions_PriceFormula_6),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuOptions_PriceFormula_7)});
            this.mnuOptions_PriceFormula.Name = "mnuOptions_PriceFormula";
            this.mnuOptions_PriceFormula.Popup += new System.EventHandler(this.mnuOptions_PriceFormula_Popup);
            // 
            // mnuOptions_PriceFormula_0
            // 
            this.mnuOptions_PriceFormula_0.Appearance.Options.UseFont = true;
            this.mnuOptions_PriceFormula_0.Caption = "Einkaufspreis x Standardmulti 1";
            this.mnuOptions_PriceFormula_0.Id = 42;
            this.mnuOptions_PriceFormula_0.Name = "mnuOptions_PriceFormula_0";
            this.mnuOptions_PriceFormula_0.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuOptions_PriceFormula_0_Click);
            // 
            // mnuOptions_PriceFormula_8
            // 
            this.mnuOptions_PriceFormula_8.Appearance.Options.UseFont = true;
            this.mnuOptions_PriceFormula_8.Caption = "Einkaufspreis x Standardmulti 2";
            this.mnuOptions_PriceFormula_8.Id = 43;
            this.mnuOptions_PriceFormula_8.Name = "mnuOptions_PriceFormula_8";
            this.mnuOptions_PriceFormula_8.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuOptions_PriceFormula_8_Click);
            // 
            // mnuOptions_PriceFormula_1
            // 
            this.mnuOptions_PriceFormula_1.Appearance.Options.UseFont = true;
            this.mnuOptions_PriceFormula_1.Caption = "Einkaufspreis x Artikelmulti 1";
            this.mnuOptions_PriceFormula_1.Id = 46;
            this.mnuOptions_PriceFormula_1.Name = "mnuOptions_PriceFormula_1";
            this.mnuOptions_PriceFormula_1.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuOptions_PriceFormula_1_Click);
            // 
            // mnuOptions_PriceFormula_2
            // 
            this.mnuOptions_PriceFormula_2.Appearance.Options.UseFont = true;
            this.mnuOptions_PriceFormula_2.Caption = "Einkaufspreis x Artikelmulti 2";
            this.mnuOptions_PriceFormula_2.Id = 47;
            this.mnuOptions_PriceFormula_2.Name = "mnuOptions_PriceFormula_2";
            this.mnuOptions_PriceFormula_2.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuOptions_PriceFormula_2_Click);
            // 
            // mnuOptions_PriceFormula_3
            // 
            this.mnuOptions_PriceFormula_3.Appearance.Options.UseFont = true;
            this.mnuOptions_PriceFormula_3.Caption = "Listenpreis";
            this.mnuOptions_PriceFormula_3.Id = 48;
            this.mnuOptions_PriceFormula_3.Name = "mnuOptions_PriceFormula_3";
            this.mnuOptions_PriceFormula_3.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuOptions_PriceFormula_3_Click);
            // 
            // mnuOptions_PriceFormula_4
            // 
            this.mnuOptions_PriceFormula_4.Appearance.Options.UseFont = true;
            this.mnuOptions_PriceFormula_4.Caption = "Listenpreis x Standardmulti 1";
            this.mnuOptions_PriceFormula_4.Id = 49;
            this.mnuOptions_PriceFormula_4.Name = "mnuOptions_PriceFormula_4";
            this.mnuOptions_PriceFormula_4.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuOptions_PriceFormula_4_Click);
            // 
            // mnuOptions_PriceFormula_9
            // 
            this.mnuOptions_PriceFormula_9.Appearance.Options.UseFont = true;
            this.mnuOptions_PriceFormula_9.Caption = "Listenpreis x Standardmulti 2";
            this.mnuOptions_PriceFormula_9.Id = 50;
            this.mnuOptions_PriceFormula_9.Name = "mnuOptions_PriceFormula_9";
            this.mnuOptions_PriceFormula_9.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuOptions_PriceFormula_9_Click);
            // 
            // mnuOptions_PriceFormula_5
            // 
            this.mnuOptions_PriceFormula_5.Appearance.Options.UseFont = true;
            this.mnuOptions_PriceFormula_5.Caption = "Listenpreis x Artikelmulti 1";
            this.mnuOptions_PriceFormula_5.Id = 51;
            this.mnuOptions_PriceFormula_5.Name = "mnuOptions_PriceFormula_5";
            this.mnuOptions_PriceFormula_5.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuOptions_PriceFormula_5_Click);
            // 
            // mnuOptions_PriceFormula_6
            // 
            this.mnuOptions_PriceFormula_6.Appearance.Options.UseFont = true;
            this.mnuOptions_PriceFormula_6.Caption = "Listenpreis x Artikelmulti 2";
            this.mnuOptions_PriceFormula_6.Id = 52;
            this.mnuOptions_PriceFormula_6.Name = "mnuOptions_PriceFormula_6";
            this.mnuOptions_PriceFormula_6.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuOptions_PriceFormula_6_Click);
            // 
            // mnuOptions_PriceFormula_7
            // 
            this.mnuOptions_PriceFormula_7.Appearance.Options.UseFont = true;
            this.mnuOptions_PriceFormula_7.Caption = "Verkaufspreis";
            this.mnuOptions_PriceFormula_7.Id = 53;
            this.mnuOptions_PriceFormula_7.Name = "mnuOptions_PriceFormula_7";
            this.mnuOptions_PriceFormula_7.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuOptions_PriceFormula_7_Click);
            // 
            // mnuOptions_InfoWin
            // 
            this.mnuOptions_InfoWin.Appearance.Options.UseFont = true;
            this.mnuOptions_InfoWin.Caption = "Info Fenster";
            this.mnuOptions_InfoWin.Checked = true;
            this.mnuOptions_InfoWin.Id = 44;
            this.mnuOptions_InfoWin.Name = "mnuOptions_InfoWin";
            this.mnuOptions_InfoWin.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuOptions_InfoWin_Click);
            // 
            // mnuOptions_IndividualLineNumbers
            // 
            this.mnuOptions_IndividualLineNumbers.Appearance.Options.UseFont = true;
            this.mnuOptions_IndividualLineNumbers.Caption = "manuelle Positionsnummerierung";
            this.mnuOptions_IndividualLineNumbers.Id = 45;
            this.mnuOptions_IndividualLineNumbers.Name = "mnuOptions_IndividualLineNumbers";
            this.mnuOptions_IndividualLineNumbers.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuOptions_IndividualLineNumbers_Click);
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Manager = this.barManager1;
            this.barDockControlTop.Size = new System.Drawing.Size(664, 26);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 399);
            this.barDockControlBottom.Manager = this.barManager1;
            this.barDockControlBottom.Size = new System.Drawing.Size(664, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 26);
            this.barDockControlLeft.Manager = this.barManager1;
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 373);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(664, 26);
            this.barDockControlRight.Manager = this.barManager1;
            this.barDockControlRight.Size = new System.Drawing.Size(0, 373);
            // 
            // frmCalc
            // 
            this.ClientSize = new System.Drawing.Size(664, 399);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.grdPos);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.KeyPreview = true;
            this.Name = "frmCalc";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Tag = "LoadDevExSpellChecker=False";
            this.Text = "Kalkulation";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.frmCalc_Closing);
            this.Load += new System.EventHandler(this.frmCalc_Load);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmCalc_HelpRequested);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmCalc_KeyDown);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtSuchfeld.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdPos)).EndInit();
            this.cmnuPosition.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.GridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
