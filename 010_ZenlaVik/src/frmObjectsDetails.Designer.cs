using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace ZenlaVik
{
    ///*****************************************************************************************
    ///<summary>Formular "Details" des Moduls "Anlagen"</summary>
    ///*****************************************************************************************
    public partial class frmObjectsDetails : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Every BeginInit and SuspendLayout here needs its matching EndInit or ResumeLayout;
        /// fraObjectDetails and the positions tab start hidden.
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
            DevExpress.Utils.SuperToolTip superToolTip9 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem9 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip10 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem10 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip11 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem11 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip12 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem12 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip13 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem13 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip14 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem14 = new DevExpress.Utils.ToolTipTitleItem();
            this.pnlDetails = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnGenerateServiceOrder = new DevExpress.XtraEditors.SimpleButton();
            this.btnNew = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnPrint = new DevExpress.XtraEditors.SimpleButton();
            this.btnCheck = new DevExpress.XtraEditors.SimpleButton();
            this.btnDelete = new DevExpress.XtraEditors.SimpleButton();
            this.btnEdit = new DevExpress.XtraEditors.SimpleButton();
            this.fraReports = new System.Windows.Forms.GroupBox();
            this.btnShowDoc = new DevExpress.XtraEditors.SimpleButton();
            this.dtDateOfReport = new ZallaFen.Controls.SDDateTimePicker();
            this.cmbErrorCode2 = new ZallaFen.Controls.IO.SDCombiBox();
            this.cmbErrorCode1 = new ZallaFen.Controls.IO.SDCombiBox();
            this.lblErrorCodes = new System.Windows.Forms.Label();
            this.btnSearchServiceOrder = new DevExpress.XtraEditors.SimpleButton();
            this.lblIDServiceOrder = new System.Windows.Forms.Label();
            this.xtraTabControlReportDatas = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPageReport = new DevExpress.XtraTab.XtraTabPage();
            this.panelControl4 = new DevExpress.XtraEditors.PanelControl();
            this.ptxtReport = new ZallaFen.Controls.IO.SDMultiLineTextBox(this.components);
            this.xtraTabPageSecurity = new DevExpress.XtraTab.XtraTabPage();
            this.panelSecurity = new DevExpress.XtraEditors.PanelControl();
            this.lblSecurity5 = new DevExpress.XtraEditors.LabelControl();
            this.txtSecurity5 = new ZallaFen.Controls.IO.SDTextBox();
            this.grpQuality = new DevExpress.XtraEditors.GroupControl();
            this.txtQualityRemark = new ZallaFen.Controls.IO.SDMultiLineTextBox(this.components);
            this.lblQualityRemark = new DevExpress.XtraEditors.LabelControl();
            this.chkIsObjectOK = new ZallaFen.Controls.IO.SDCheckBox();
            this.txtSecurity4 = new ZallaFen.Controls.IO.SDTextBox();
            this.lblSecurity4 = new DevExpress.XtraEditors.LabelControl();
            this.txtSecurity3 = new ZallaFen.Controls.IO.SDTextBox();
            this.lblSecurity3 = new DevExpress.XtraEditors.LabelControl();
            this.lblSecurity1 = new DevExpress.XtraEditors.LabelControl();
            this.txtSecurity2 = new ZallaFen.Controls.IO.SDTextBox();
            this.lblSecurity2 = new DevExpress.XtraEditors.LabelControl();
            this.txtSecurity1 = new ZallaFen.Controls.IO.SDTextBox();
            this.xtraTabPageDriving = new DevExpress.XtraTab.XtraTabPage();
            this.panelControl6 = new DevExpress.XtraEditors.PanelControl();
            this.chkDrivingTimeIncluded = new ZallaFen.Controls.IO.SDCheckBox();
            this.ptxtDrivingTime = new ZallaFen.Controls.IO.SDCalcEdit();
            this.lblDrivingTime = new DevExpress.XtraEditors.LabelControl();
            this.txtKMAmount = new ZallaFen.Controls.IO.SDCalcEdit();
            this.lblKMAmount = new DevExpress.XtraEditors.LabelControl();
            this.lblKMStart = new DevExpress.XtraEditors.LabelControl();
            this.txtKMEnd = new ZallaFen.Controls.IO.SDCalcEdit();
            this.lblKMEnd = new DevExpress.XtraEditors.LabelControl();
            this.txtKMStart = new ZallaFen.Controls.IO.SDCalcEdit();
            this.xtraTabPageServiceGeneral = new DevExpress.XtraTab.XtraTabPage();
            this.pnlServiceGeneral = new DevExpress.XtraEditors.PanelControl();
            this.lblServiceSingleField2 = new System.Windows.Forms.Label();
            this.txtServiceSingleField2 = new ZallaFen.Controls.IO.SDCalcEdit();
            this.lblServiceSingleField1 = new System.Windows.Forms.Label();
            this.txtServiceSingleField1 = new ZallaFen.Controls.IO.SDCalcEdit();
            this.lblServiceTextField3 = new System.Windows.Forms.Label();
            this.txtServiceTextField3 = new ZallaFen.Controls.IO.SDTextBox();
            this.lblServiceTextField2 = new System.Windows.Forms.Label();
            this.txtServiceTextField2 = new ZallaFen.Controls.IO.SDTextBox();
            this.lblServiceTextField1 = new System.Windows.Forms.Label();
            this.txtServiceTextField1 = new ZallaFen.Controls.IO.SDTextBox();
            this.pcmbEndsTime = new ZallaFen.Controls.IO.SDComboBox();
            this.pcmbBeginsTime = new ZallaFen.Controls.IO.SDComboBox();
            this.lblEnds = new System.Windows.Forms.Label();
            this.lblBegins = new System.Windows.Forms.Label();
            this.pcbiEmployees1 = new ZallaFen.Controls.IO.SDCombiBox();
            this.lblIdEmployee1 = new System.Windows.Forms.Label();
            this.lblDateOfReport = new System.Windows.Forms.Label();
            this.ptxtIdDocService = new ZallaFen.Controls.IO.SDTextBox();
            this.fraObjectDetails = new System.Windows.Forms.GroupBox();
            this.btnShowAdressAlternate = new DevExpress.XtraEditors.SimpleButton();
            this.btnShowAdress = new DevExpress.XtraEditors.SimpleButton();
            this.xtraTabControlDatas = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabGeneral = new DevExpress.XtraTab.XtraTabPage();
            this.pnlGeneral = new DevExpress.XtraEditors.PanelControl();
            this.ptxtSerialNumber = new ZallaFen.Controls.IO.SDTextBox();
            this.ptxtRemark = new ZallaFen.Controls.IO.SDMultiLineTextBox(this.components);
            this.lblRemark = new System.Windows.Forms.Label();
            this.lblTextField7 = new System.Windows.Forms.Label();
            this.ptxtTextField7 = new ZallaFen.Controls.IO.SDTextBox();
            this.lblTextField6 = new System.Windows.Forms.Label();
            this.ptxtTextField6 = new ZallaFen.Controls.IO.SDTextBox();
            this.dtGuaranteeUntil = new ZallaFen.Controls.SDDateTimePicker();
            this.dtDateOfPuttingIntoOperation = new ZallaFen.Controls.SDDateTimePicker();
            this.lblTitle = new System.Windows.Forms.Label();
            this.lblType = new System.Windows.Forms.Label();
            this.ptxtType = new ZallaFen.Controls.IO.SDTextBox();
            this.lblGuaranteeUntil = new System.Windows.Forms.Label();
            this.lblDateOfPuttingIntoOperation = new System.Windows.Forms.Label();
            this.lblCostCenter = new System.Windows.Forms.Label();
            this.pcmbCostCenter = new ZallaFen.Controls.IO.SDCombiBox();
            this.xtraTabPageMaintenance = new DevExpress.XtraTab.XtraTabPage();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.pdatNextMaintenance = new ZallaFen.Controls.SDDateTimePicker();
            this.pdatLastMaintenance = new ZallaFen.Controls.SDDateTimePicker();
            this.lblCurrencySym1_20 = new System.Windows.Forms.Label();
            this.lblNextMaintenance = new DevExpress.XtraEditors.LabelControl();
            this.lblLastMaintenance = new DevExpress.XtraEditors.LabelControl();
            this.ptxtMaintenanceSum = new ZallaFen.Controls.IO.SDCalcEdit();
            this.lblMaintenanceSum = new DevExpress.XtraEditors.LabelControl();
            this.lblMaintenanceRemark = new DevExpress.XtraEditors.LabelControl();
            this.ptxtMaintenanceRemark = new ZallaFen.Controls.IO.SDMultiLineTextBox(this.components);
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.pchkMaintenance01 = new ZallaFen.Controls.IO.SDCheckBox();
            this.pchkMaintenance02 = new ZallaFen.Controls.IO.SDCheckBox();
            this.pchkMaintenance03 = new ZallaFen.Controls.IO.SDCheckBox();
            this.pchkMaintenance04 = new ZallaFen.Controls.IO.SDCheckBox();
            this.pchkMaintenance05 = new ZallaFen.Controls.IO.SDCheckBox();
            this.pchkMaintenance06 = new ZallaFen.Controls.IO.SDCheckBox();
            this.pchkMaintenance07 = new ZallaFen.Controls.IO.SDCheckBox();
            this.pchkMaintenance12 = new ZallaFen.Controls.IO.SDCheckBox();
            this.pchkMaintenance08 = new ZallaFen.Controls.IO.SDCheckBox();
            this.pchkMaintenance11 = new ZallaFen.Controls.IO.SDCheckBox();
            this.pchkMaintenance09 = new ZallaFen.Controls.IO.SDCheckBox();
            this.pchkMaintenance10 = new ZallaFen.Controls.IO.SDCheckBox();
            this.xtraTabPageDataSheet = new DevExpress.XtraTab.XtraTabPage();
            this.pnlDataSheet = new DevExpress.XtraEditors.PanelControl();
            this.ptxtSingleField5 = new ZallaFen.Controls.IO.SDCalcEdit();
            this.lblSingleField5 = new System.Windows.Forms.Label();
            this.ptxtSingleField4 = new ZallaFen.Controls.IO.SDCalcEdit();
            this.lblSingleField4 = new System.Windows.Forms.Label();
            this.ptxtSingleField3 = new ZallaFen.Controls.IO.SDCalcEdit();
            this.lblSingleField3 = new System.Windows.Forms.Label();
            this.ptxtSingleField2 = new ZallaFen.Controls.IO.SDCalcEdit();
            this.lblSingleField2 = new System.Windows.Forms.Label();
            this.ptxtSingleField1 = new ZallaFen.Controls.IO.SDCalcEdit();
            this.lblSingleField1 = new System.Windows.Forms.Label();
            this.lblTextField5 = new System.Windows.Forms.Label();
            this.ptxtTextField5 = new ZallaFen.Controls.IO.SDTextBox();
            this.lblTextField4 = new System.Windows.Forms.Label();
            this.ptxtTextField4 = new ZallaFen.Controls.IO.SDTextBox();
            this.lblTextField3 = new System.Windows.Forms.Label();
            this.ptxtTextField3 = new ZallaFen.Controls.IO.SDTextBox();
            this.lblTextField2 = new System.Windows.Forms.Label();
            this.lblTextField1 = new System.Windows.Forms.Label();
            this.ptxtTextField2 = new ZallaFen.Controls.IO.SDTextBox();
            this.ptxtTextField1 = new ZallaFen.Controls.IO.SDTextBox();
            this.xtraTabPositions = new DevExpress.XtraTab.XtraTabPage();
            this.xtraTabServiceOrders = new DevExpress.XtraTab.XtraTabPage();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.grdRecords = new DevExpress.XtraGrid.GridControl();
            this.GridView1 = new DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView();
            this.TabPageExternalDocuments = new DevExpress.XtraTab.XtraTabPage();
            this.panelControl5 = new DevExpress.XtraEditors.PanelControl();
            this.btnScanner = new DevExpress.XtraEditors.SimpleButton();
            this.btnDelete1 = new DevExpress.XtraEditors.SimpleButton();
            this.btnEdit1 = new DevExpress.XtraEditors.SimpleButton();
            this.btnNew1 = new DevExpress.XtraEditors.SimpleButton();
            this.grdExternalDocuments = new DevExpress.XtraGrid.GridControl();
            this.GridViewExternal = new DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView();
            this.pnlChanges = new DevExpress.XtraEditors.PanelControl();
            this.ptxtLastUpdated = new ZallaFen.Controls.IO.SDTextBox();
            this.ptxtLastUser = new ZallaFen.Controls.IO.SDTextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtCompanyName2 = new ZallaFen.Controls.IO.SDTextBox();
            this.lblSupplier = new System.Windows.Forms.Label();
            this.grpSpecification = new DevExpress.XtraEditors.GroupControl();
            this.lblObjectGroup = new System.Windows.Forms.Label();
            this.lblObjectType = new System.Windows.Forms.Label();
            this.pcmbIdObjectType = new ZallaFen.Controls.IO.SDCombiBox();
            this.pcmbObjectSubGroup = new ZallaFen.Controls.IO.SDCombiBox();
            this.label1 = new System.Windows.Forms.Label();
            this.pcmbObjectMainGroup = new ZallaFen.Controls.IO.SDCombiBox();
            this.lblProducer = new System.Windows.Forms.Label();
            this.ptxtDescription = new ZallaFen.Controls.IO.SDMultiLineTextBox(this.components);
            this.lblDescription = new System.Windows.Forms.Label();
            this.txtProducerName2 = new ZallaFen.Controls.IO.SDTextBox();
            this.ptxtProducer = new ZallaFen.Controls.IO.SDTextBox();
            this.btnSearchProducer = new DevExpress.XtraEditors.SimpleButton();
            this.ptxtSupplier = new ZallaFen.Controls.IO.SDTextBox();
            this.btnSearchAdress = new DevExpress.XtraEditors.SimpleButton();
            this.ptxtIdSupplier = new ZallaFen.Controls.IO.SDTextBox();
            this.ptxtIdProducer = new ZallaFen.Controls.IO.SDTextBox();
            this.pnlSelection = new System.Windows.Forms.Panel();
            this.tvwDetails = new ZallaFen.Controls.IO.SDTreeList();
            this.splitter1 = new DevExpress.XtraEditors.SplitterControl();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.gridBand1 = new DevExpress.XtraGrid.Views.BandedGrid.SDGridBand();
            this.gridBandExternal = new DevExpress.XtraGrid.Views.BandedGrid.SDGridBand();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.cmItem_copy = new System.Windows.Forms.ToolStripMenuItem();
            this.cmItem_moveto = new System.Windows.Forms.ToolStripMenuItem();
            this.pnlDetails.SuspendLayout();
            this.panel1.SuspendLayout();
            this.fraReports.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dtDateOfReport.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtDateOfReport.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControlReportDatas)).BeginInit();
            this.xtraTabControlReportDatas.SuspendLayout();
            this.xtraTabPageReport.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl4)).BeginInit();
            this.panelControl4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtReport.Properties)).BeginInit();
            this.xtraTabPageSecurity.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelSecurity)).BeginInit();
            this.panelSecurity.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtSecurity5.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpQuality)).BeginInit();
            this.grpQuality.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtQualityRemark.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIsObjectOK.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSecurity4.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSecurity3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSecurity2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSecurity1.Properties)).BeginInit();
            this.xtraTabPageDriving.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl6)).BeginInit();
            this.panelControl6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkDrivingTimeIncluded.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtDrivingTime.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtKMAmount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtKMEnd.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtKMStart.Properties)).BeginInit();
            this.xtraTabPageServiceGeneral.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlServiceGeneral)).BeginInit();
            this.pnlServiceGeneral.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtServiceSingleField2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtServiceSingleField1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtServiceTextField3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtServiceTextField2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtServiceTextField1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pcmbEndsTime.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pcmbBeginsTime.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtIdDocService.Properties)).BeginInit();
            this.fraObjectDetails.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControlDatas)).BeginInit();
            this.xtraTabControlDatas.SuspendLayout();
            this.xtraTabGeneral.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlGeneral)).BeginInit();
            this.pnlGeneral.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtSerialNumber.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtRemark.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtTextField7.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtTextField6.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtGuaranteeUntil.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtGuaranteeUntil.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtDateOfPuttingIntoOperation.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtDateOfPuttingIntoOperation.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtType.Properties)).BeginInit();
            this.xtraTabPageMaintenance.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pdatNextMaintenance.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pdatNextMaintenance.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pdatLastMaintenance.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pdatLastMaintenance.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtMaintenanceSum.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtMaintenanceRemark.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pchkMaintenance01.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pchkMaintenance02.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pchkMaintenance03.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pchkMaintenance04.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pchkMaintenance05.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pchkMaintenance06.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pchkMaintenance07.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pchkMaintenance12.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pchkMaintenance08.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pchkMaintenance11.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pchkMaintenance09.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pchkMaintenance10.Properties)).BeginInit();
            this.xtraTabPageDataSheet.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlDataSheet)).BeginInit();
            this.pnlDataSheet.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtSingleField5.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtSingleField4.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtSingleField3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtSingleField2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtSingleField1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtTextField5.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtTextField4.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtTextField3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtTextField2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtTextField1.Properties)).BeginInit();
            this.xtraTabServiceOrders.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdRecords)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridView1)).BeginInit();
            this.TabPageExternalDocuments.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl5)).BeginInit();
            this.panelControl5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdExternalDocuments)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridViewExternal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlChanges)).BeginInit();
            this.pnlChanges.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtLastUpdated.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtLastUser.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCompanyName2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpSpecification)).BeginInit();
            this.grpSpecification.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtDescription.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtProducerName2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtProducer.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtSupplier.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtIdSupplier.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtIdProducer.Properties)).BeginInit();
            this.pnlSelection.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tvwDetails)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlDetails
            // 
            this.pnlDetails.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlDetails.BackColor = System.Drawing.Color.Transparent;
            this.pnlDetails.Controls.Add(this.panel1);
            this.pnlDetails.Controls.Add(this.fraReports);
            this.pnlDetails.Controls.Add(this.fraObjectDetails);
            this.pnlDetails.Location = new System.Drawing.Point(137, 0);
            this.pnlDetails.Name = "pnlDetails";
            this.pnlDetails.Size = new System.Drawing.Size(607, 651);
            this.pnlDetails.TabIndex = 2;
            this.pnlDetails.Resize += new System.EventHandler(this.pnlDetails_Resize);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Transparent;
            this.panel1.Controls.Add(this.btnGenerateServiceOrder);
            this.panel1.Controls.Add(this.btnNew);
            this.panel1.Controls.Add(this.btnCancel);
            this.panel1.Controls.Add(this.btnPrint);
            this.panel1.Controls.Add(this.btnCheck);
            this.panel1.Controls.Add(this.btnDelete);
            this.panel1.Controls.Add(this.btnEdit);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 603);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(607, 48);
            this.panel1.TabIndex = 2;
            // 
            // btnGenerateServiceOrder
            // 
            this.btnGenerateServiceOrder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnGenerateServiceOrder.Location = new System.Drawing.Point(276, 4);
            this.btnGenerateServiceOrder.Name = "btnGenerateServiceOrder";
            this.btnGenerateServiceOrder.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem1.Text = "Kundendienstauftrag erstellen";
            superToolTip1.Items.Add(toolTipTitleItem1);
            this.btnGenerateServiceOrder.SuperTip = superToolTip1;
            this.btnGenerateServiceOrder.TabIndex = 4;
            this.btnGenerateServiceOrder.Click += new System.EventHandler(this.btnGenerateServiceOrder_Click);
            // 
            // btnNew
            // 
            this.btnNew.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnNew.Location = new System.Drawing.Point(8, 4);
            this.btnNew.Name = "btnNew";
            this.btnNew.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem2.Text = "Neu";
            superToolTip2.Items.Add(toolTipTitleItem2);
            this.btnNew.SuperTip = superToolTip2;
            this.btnNew.TabIndex = 0;
            this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.Location = new System.Drawing.Point(554, 4);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem3.Text = "Abbrechen";
            superToolTip3.Items.Add(toolTipTitleItem3);
            this.btnCancel.SuperTip = superToolTip3;
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnPrint
            // 
            this.btnPrint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnPrint.Location = new System.Drawing.Point(146, 4);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem4.Text = "Auswertungen";
            superToolTip4.Items.Add(toolTipTitleItem4);
            this.btnPrint.SuperTip = superToolTip4;
            this.btnPrint.TabIndex = 3;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // btnCheck
            // 
            this.btnCheck.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCheck.Location = new System.Drawing.Point(508, 4);
            this.btnCheck.Name = "btnCheck";
            this.btnCheck.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem5.Text = "Übernehmen";
            superToolTip5.Items.Add(toolTipTitleItem5);
            this.btnCheck.SuperTip = superToolTip5;
            this.btnCheck.TabIndex = 5;
            this.btnCheck.Click += new System.EventHandler(this.btnCheck_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnDelete.Location = new System.Drawing.Point(100, 4);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem6.Text = "Löschen";
            superToolTip6.Items.Add(toolTipTitleItem6);
            this.btnDelete.SuperTip = superToolTip6;
            this.btnDelete.TabIndex = 2;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnEdit
            // 
            this.btnEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnEdit.Location = new System.Drawing.Point(54, 4);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem7.Text = "Bearbeiten";
            superToolTip7.Items.Add(toolTipTitleItem7);
            this.btnEdit.SuperTip = superToolTip7;
            this.btnEdit.TabIndex = 1;
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // fraReports
            // 
            this.fraReports.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.fraReports.BackColor = System.Drawing.Color.Transparent;
            this.fraReports.Controls.Add(this.btnShowDoc);
            this.fraReports.Controls.Add(this.dtDateOfReport);
            this.fraReports.Controls.Add(this.cmbErrorCode2);
            this.fraReports.Controls.Add(this.cmbErrorCode1);
            this.fraReports.Controls.Add(this.lblErrorCodes);
            this.fraReports.Controls.Add(this.btnSearchServiceOrder);
            this.fraReports.Controls.Add(this.lblIDServiceOrder);
            this.fraReports.Controls.Add(this.xtraTabControlReportDatas);
            this.fraReports.Controls.Add(this.pcmbEndsTime);
            this.fraReports.Controls.Add(this.pcmbBeginsTime);
            this.fraReports.Controls.Add(this.lblEnds);
            this.fraReports.Controls.Add(this.lblBegins);
            this.fraReports.Controls.Add(this.pcbiEmployees1);
            this.fraReports.Controls.Add(this.lblIdEmployee1);
            this.fraReports.Controls.Add(this.lblDateOfReport);
            this.fraReports.Controls.Add(this.ptxtIdDocService);
            this.fraReports.Location = new System.Drawing.Point(8, 305);
            this.fraReports.Name = "fraReports";
            this.fraReports.Size = new System.Drawing.Size(593, 294);
            this.fraReports.TabIndex = 1;
            this.fraReports.TabStop = false;
            this.fraReports.Text = "Bericht";
            // 
            // btnShowDoc
            // 
            this.btnShowDoc.Location = new System.Drawing.Point(362, 18);
            this.btnShowDoc.Name = "btnShowDoc";
            this.btnShowDoc.Size = new System.Drawing.Size(20, 20);
            toolTipTitleItem8.Text = "Dokument anzeigen";
            superToolTip8.Items.Add(toolTipTitleItem8);
            this.btnShowDoc.SuperTip = superToolTip8;
            this.btnShowDoc.TabIndex = 7;
            this.btnShowDoc.TabStop = false;
            this.btnShowDoc.Click += new System.EventHandler(this.btnShowDoc_Click);
            // 
            // dtDateOfReport
            // 
            this.dtDateOfReport.DataField = "";
            this.dtDateOfReport.EditValue = null;
            this.dtDateOfReport.Location = new System.Drawing.Point(94, 18);
            this.dtDateOfReport.Modified = true;
            this.dtDateOfReport.Name = "dtDateOfReport";
            this.dtDateOfReport.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.dtDateOfReport.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dtDateOfReport.Properties.DisplayFormat.FormatString = "dd.MM.yyyy";
            this.dtDateOfReport.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.dtDateOfReport.Properties.EditFormat.FormatString = "dd.MM.yyyy";
            this.dtDateOfReport.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.dtDateOfReport.Properties.Mask.EditMask = "dd.MM.yyyy";
            this.dtDateOfReport.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.dtDateOfReport.Properties.ShowToday = false;
            this.dtDateOfReport.Properties.VistaDisplayMode = DevExpress.Utils.DefaultBoolean.True;
            this.dtDateOfReport.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.dtDateOfReport.ReadOnly = false;
            this.dtDateOfReport.Size = new System.Drawing.Size(104, 20);
            this.dtDateOfReport.TabIndex = 1;
            this.dtDateOfReport.UseParentFont = true;
            // 
            // cmbErrorCode2
            // 
            this.cmbErrorCode2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbErrorCode2.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.cmbErrorCode2.Appearance.Options.UseBackColor = true;
            this.cmbErrorCode2.DataField = "ErrorCode2";
            this.cmbErrorCode2.DataSource = null;
            this.cmbErrorCode2.DisplayMember = "";
            this.cmbErrorCode2.Location = new System.Drawing.Point(294, 68);
            this.cmbErrorCode2.Margin = new System.Windows.Forms.Padding(1);
            this.cmbErrorCode2.Modified = false;
            this.cmbErrorCode2.Name = "cmbErrorCode2";
            this.cmbErrorCode2.ReadOnly = false;
            this.cmbErrorCode2.Size = new System.Drawing.Size(287, 24);
            this.cmbErrorCode2.SizeCombo = ((System.UInt16)(80));
            this.cmbErrorCode2.TabIndex = 14;
            this.cmbErrorCode2.UseParentFont = true;
            this.cmbErrorCode2.ValueMember = "";
            this.cmbErrorCode2.Text_Changed += new System.EventHandler(this.cmbErrorCode2_Text_Changed);
            // 
            // cmbErrorCode1
            // 
            this.cmbErrorCode1.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.cmbErrorCode1.Appearance.Options.UseBackColor = true;
            this.cmbErrorCode1.DataField = "ErrorCode1";
            this.cmbErrorCode1.DataSource = null;
            this.cmbErrorCode1.DisplayMember = "";
            this.cmbErrorCode1.Location = new System.Drawing.Point(94, 68);
            this.cmbErrorCode1.Margin = new System.Windows.Forms.Padding(1);
            this.cmbErrorCode1.Modified = false;
            this.cmbErrorCode1.Name = "cmbErrorCode1";
            this.cmbErrorCode1.ReadOnly = false;
            this.cmbErrorCode1.Size = new System.Drawing.Size(164, 24);
            this.cmbErrorCode1.SizeCombo = ((System.UInt16)(80));
            this.cmbErrorCode1.TabIndex = 13;
            this.cmbErrorCode1.UseParentFont = true;
            this.cmbErrorCode1.ValueMember = "";
            this.cmbErrorCode1.Text_Changed += new System.EventHandler(this.cmbErrorCode1_Text_Changed);
            // 
            // lblErrorCodes
            // 
            this.lblErrorCodes.Location = new System.Drawing.Point(8, 74);
            this.lblErrorCodes.Name = "lblErrorCodes";
            this.lblErrorCodes.Size = new System.Drawing.Size(85, 17);
            this.lblErrorCodes.TabIndex = 12;
            this.lblErrorCodes.Text = "Fehlercodes";
            // 
            // btnSearchServiceOrder
            // 
            this.btnSearchServiceOrder.Location = new System.Drawing.Point(338, 18);
            this.btnSearchServiceOrder.Name = "btnSearchServiceOrder";
            this.btnSearchServiceOrder.Size = new System.Drawing.Size(20, 20);
            this.btnSearchServiceOrder.TabIndex = 6;
            this.btnSearchServiceOrder.Text = "...";
            this.btnSearchServiceOrder.Click += new System.EventHandler(this.btnSearchServiceOrder_Click);
            // 
            // lblIDServiceOrder
            // 
            this.lblIDServiceOrder.Location = new System.Drawing.Point(204, 20);
            this.lblIDServiceOrder.Name = "lblIDServiceOrder";
            this.lblIDServiceOrder.Size = new System.Drawing.Size(59, 17);
            this.lblIDServiceOrder.TabIndex = 2;
            this.lblIDServiceOrder.Text = "Auftrag";
            // 
            // xtraTabControlReportDatas
            // 
            this.xtraTabControlReportDatas.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.xtraTabControlReportDatas.AppearancePage.Header.Options.UseFont = true;
            this.xtraTabControlReportDatas.Location = new System.Drawing.Point(12, 106);
            this.xtraTabControlReportDatas.Name = "xtraTabControlReportDatas";
            this.xtraTabControlReportDatas.SelectedTabPage = this.xtraTabPageReport;
            this.xtraTabControlReportDatas.Size = new System.Drawing.Size(570, 182);
            this.xtraTabControlReportDatas.TabIndex = 15;
            this.xtraTabControlReportDatas.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPageReport,
            this.xtraTabPageSecurity,
            this.xtraTabPageDriving,
            this.xtraTabPageServiceGeneral});
            // 
            // xtraTabPageReport
            // 
            this.xtraTabPageReport.Controls.Add(this.panelControl4);
            this.xtraTabPageReport.Name = "xtraTabPageReport";
            this.xtraTabPageReport.Size = new System.Drawing.Size(563, 153);
            this.xtraTabPageReport.Text = "Text";
            // 
            // panelControl4
            // 
            this.panelControl4.Controls.Add(this.ptxtReport);
            this.panelControl4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl4.Location = new System.Drawing.Point(0, 0);
            this.panelControl4.Name = "panelControl4";
            this.panelControl4.Size = new System.Drawing.Size(563, 153);
            this.panelControl4.TabIndex = 0;
            // 
            // ptxtReport
            // 
            this.ptxtReport.AutoScrollBar = true;
            this.ptxtReport.DataField = "Report";
            this.ptxtReport.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ptxtReport.Location = new System.Drawing.Point(2, 2);
            this.ptxtReport.MaxLength = 0;
            this.ptxtReport.Name = "ptxtReport";
            this.ptxtReport.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtReport.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.ptxtReport.Size = new System.Drawing.Size(559, 149);
            this.ptxtReport.TabIndex = 0;
            this.ptxtReport.TypeCode = 0;
            this.ptxtReport.UseParentFont = true;
            // 
            // xtraTabPageSecurity
            // 
            this.xtraTabPageSecurity.Controls.Add(this.panelSecurity);
            this.xtraTabPageSecurity.Name = "xtraTabPageSecurity";
            this.xtraTabPageSecurity.Size = new System.Drawing.Size(563, 202);
            this.xtraTabPageSecurity.Text = "Prüfung";
            // 
            // panelSecurity
            // 
            this.panelSecurity.Controls.Add(this.lblSecurity5);
            this.panelSecurity.Controls.Add(this.txtSecurity5);
            this.panelSecurity.Controls.Add(this.grpQuality);
            this.panelSecurity.Controls.Add(this.txtSecurity4);
            this.panelSecurity.Controls.Add(this.lblSecurity4);
            this.panelSecurity.Controls.Add(this.txtSecurity3);
            this.panelSecurity.Controls.Add(this.lblSecurity3);
            this.panelSecurity.Controls.Add(this.lblSecurity1);
            this.panelSecurity.Controls.Add(this.txtSecurity2);
            this.panelSecurity.Controls.Add(this.lblSecurity2);
            this.panelSecurity.Controls.Add(this.txtSecurity1);
            this.panelSecurity.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelSecurity.Location = new System.Drawing.Point(0, 0);
            this.panelSecurity.Name = "panelSecurity";
            this.panelSecurity.Size = new System.Drawing.Size(563, 202);
            this.panelSecurity.TabIndex = 0;
            // 
            // lblSecurity5
            // 
            this.lblSecurity5.Appearance.Options.UseFont = true;
            this.lblSecurity5.Location = new System.Drawing.Point(18, 146);
            this.lblSecurity5.Name = "lblSecurity5";
            this.lblSecurity5.Size = new System.Drawing.Size(45, 13);
            this.lblSecurity5.TabIndex = 9;
            this.lblSecurity5.Text = "Security5";
            // 
            // txtSecurity5
            // 
            this.txtSecurity5.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtSecurity5.DataField = "Security5";
            this.txtSecurity5.Location = new System.Drawing.Point(144, 140);
            this.txtSecurity5.MaxLength = 0;
            this.txtSecurity5.Name = "txtSecurity5";
            this.txtSecurity5.Properties.NullValuePromptAlwaysVisible = false;
            this.txtSecurity5.Size = new System.Drawing.Size(190, 20);
            this.txtSecurity5.TabIndex = 10;
            this.txtSecurity5.TypeCode = 0;
            this.txtSecurity5.UseParentFont = true;
            // 
            // grpQuality
            // 
            this.grpQuality.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.grpQuality.AppearanceCaption.Options.UseFont = true;
            this.grpQuality.AppearanceCaption.Options.UseTextOptions = true;
            this.grpQuality.AppearanceCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.grpQuality.Controls.Add(this.txtQualityRemark);
            this.grpQuality.Controls.Add(this.lblQualityRemark);
            this.grpQuality.Controls.Add(this.chkIsObjectOK);
            this.grpQuality.Location = new System.Drawing.Point(357, 13);
            this.grpQuality.Name = "grpQuality";
            this.grpQuality.Size = new System.Drawing.Size(195, 133);
            this.grpQuality.TabIndex = 8;
            this.grpQuality.Text = "Qualität";
            // 
            // txtQualityRemark
            // 
            this.txtQualityRemark.AutoScrollBar = true;
            this.txtQualityRemark.DataField = "QualityRemark";
            this.txtQualityRemark.Location = new System.Drawing.Point(11, 77);
            this.txtQualityRemark.MaxLength = 0;
            this.txtQualityRemark.Name = "txtQualityRemark";
            this.txtQualityRemark.Properties.NullValuePromptAlwaysVisible = false;
            this.txtQualityRemark.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.txtQualityRemark.Size = new System.Drawing.Size(172, 46);
            this.txtQualityRemark.TabIndex = 2;
            this.txtQualityRemark.TypeCode = 0;
            this.txtQualityRemark.UseParentFont = true;
            // 
            // lblQualityRemark
            // 
            this.lblQualityRemark.Appearance.Options.UseFont = true;
            this.lblQualityRemark.Location = new System.Drawing.Point(11, 59);
            this.lblQualityRemark.Name = "lblQualityRemark";
            this.lblQualityRemark.Size = new System.Drawing.Size(53, 13);
            this.lblQualityRemark.TabIndex = 1;
            this.lblQualityRemark.Text = "Bemerkung";
            // 
            // chkIsObjectOK
            // 
            this.chkIsObjectOK.DataField = "IsObjectOk";
            this.chkIsObjectOK.Location = new System.Drawing.Point(9, 34);
            this.chkIsObjectOK.Name = "chkIsObjectOK";
            this.chkIsObjectOK.Properties.Caption = "Ist Gerät in Ordnung";
            this.chkIsObjectOK.Size = new System.Drawing.Size(139, 19);
            this.chkIsObjectOK.TabIndex = 0;
            this.chkIsObjectOK.UseParentFont = true;
            // 
            // txtSecurity4
            // 
            this.txtSecurity4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtSecurity4.DataField = "Security4";
            this.txtSecurity4.Location = new System.Drawing.Point(144, 113);
            this.txtSecurity4.MaxLength = 0;
            this.txtSecurity4.Name = "txtSecurity4";
            this.txtSecurity4.Properties.NullValuePromptAlwaysVisible = false;
            this.txtSecurity4.Size = new System.Drawing.Size(190, 20);
            this.txtSecurity4.TabIndex = 7;
            this.txtSecurity4.TypeCode = 0;
            this.txtSecurity4.UseParentFont = true;
            // 
            // lblSecurity4
            // 
            this.lblSecurity4.Appearance.Options.UseFont = true;
            this.lblSecurity4.Location = new System.Drawing.Point(18, 119);
            this.lblSecurity4.Name = "lblSecurity4";
            this.lblSecurity4.Size = new System.Drawing.Size(45, 13);
            this.lblSecurity4.TabIndex = 6;
            this.lblSecurity4.Text = "Security4";
            // 
            // txtSecurity3
            // 
            this.txtSecurity3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtSecurity3.DataField = "Security3";
            this.txtSecurity3.Location = new System.Drawing.Point(144, 86);
            this.txtSecurity3.MaxLength = 0;
            this.txtSecurity3.Name = "txtSecurity3";
            this.txtSecurity3.Properties.NullValuePromptAlwaysVisible = false;
            this.txtSecurity3.Size = new System.Drawing.Size(190, 20);
            this.txtSecurity3.TabIndex = 5;
            this.txtSecurity3.TypeCode = 0;
            this.txtSecurity3.UseParentFont = true;
            // 
            // lblSecurity3
            // 
            this.lblSecurity3.Appearance.Options.UseFont = true;
            this.lblSecurity3.Location = new System.Drawing.Point(18, 92);
            this.lblSecurity3.Name = "lblSecurity3";
            this.lblSecurity3.Size = new System.Drawing.Size(45, 13);
            this.lblSecurity3.TabIndex = 4;
            this.lblSecurity3.Text = "Security3";
            // 
            // lblSecurity1
            // 
            this.lblSecurity1.Appearance.Options.UseFont = true;
            this.lblSecurity1.Location = new System.Drawing.Point(18, 38);
            this.lblSecurity1.Name = "lblSecurity1";
            this.lblSecurity1.Size = new System.Drawing.Size(45, 13);
            this.lblSecurity1.TabIndex = 0;
            this.lblSecurity1.Text = "Security1";
            // 
            // txtSecurity2
            // 
            this.txtSecurity2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtSecurity2.DataField = "Security2";
            this.txtSecurity2.Location = new System.Drawing.Point(144, 59);
            this.txtSecurity2.MaxLength = 0;
            this.txtSecurity2.Name = "txtSecurity2";
            this.txtSecurity2.Properties.NullValuePromptAlwaysVisible = false;
            this.txtSecurity2.Size = new System.Drawing.Size(190, 20);
            this.txtSecurity2.TabIndex = 3;
            this.txtSecurity2.TypeCode = 0;
            this.txtSecurity2.UseParentFont = true;
            // 
            // lblSecurity2
            // 
            this.lblSecurity2.Appearance.Options.UseFont = true;
            this.lblSecurity2.Location = new System.Drawing.Point(18, 65);
            this.lblSecurity2.Name = "lblSecurity2";
            this.lblSecurity2.Size = new System.Drawing.Size(45, 13);
            this.lblSecurity2.TabIndex = 2;
            this.lblSecurity2.Text = "Security2";
            // 
            // txtSecurity1
            // 
            this.txtSecurity1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtSecurity1.DataField = "Security1";
            this.txtSecurity1.Location = new System.Drawing.Point(144, 32);
            this.txtSecurity1.MaxLength = 15;
            this.txtSecurity1.Name = "txtSecurity1";
            this.txtSecurity1.Properties.MaxLength = 15;
            this.txtSecurity1.Properties.NullValuePromptAlwaysVisible = false;
            this.txtSecurity1.Size = new System.Drawing.Size(190, 20);
            this.txtSecurity1.TabIndex = 1;
            this.txtSecurity1.TypeCode = 0;
            this.txtSecurity1.UseParentFont = true;
            // 
            // xtraTabPageDriving
            // 
            this.xtraTabPageDriving.Controls.Add(this.panelControl6);
            this.xtraTabPageDriving.Name = "xtraTabPageDriving";
            this.xtraTabPageDriving.Size = new System.Drawing.Size(563, 202);
            this.xtraTabPageDriving.Text = "Fahrtkosten";
            // 
            // panelControl6
            // 
            this.panelControl6.Controls.Add(this.chkDrivingTimeIncluded);
            this.panelControl6.Controls.Add(this.ptxtDrivingTime);
            this.panelControl6.Controls.Add(this.lblDrivingTime);
            this.panelControl6.Controls.Add(this.txtKMAmount);
            this.panelControl6.Controls.Add(this.lblKMAmount);
            this.panelControl6.Controls.Add(this.lblKMStart);
            this.panelControl6.Controls.Add(this.txtKMEnd);
            this.panelControl6.Controls.Add(this.lblKMEnd);
            this.panelControl6.Controls.Add(this.txtKMStart);
            this.panelControl6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl6.Location = new System.Drawing.Point(0, 0);
            this.panelControl6.Name = "panelControl6";
            this.panelControl6.Size = new System.Drawing.Size(563, 202);
            this.panelControl6.TabIndex = 0;
            // 
            // chkDrivingTimeIncluded
            // 
            this.chkDrivingTimeIncluded.DataField = "DrivingTimeIncluded";
            this.chkDrivingTimeIncluded.Location = new System.Drawing.Point(250, 28);
            this.chkDrivingTimeIncluded.Name = "chkDrivingTimeIncluded";
            this.chkDrivingTimeIncluded.Properties.Caption = "Fahrtzeit in Gesamtzeit includiert";
            this.chkDrivingTimeIncluded.Size = new System.Drawing.Size(183, 19);
            this.chkDrivingTimeIncluded.TabIndex = 0;
            this.chkDrivingTimeIncluded.UseParentFont = true;
            // 
            // ptxtDrivingTime
            // 
            this.ptxtDrivingTime.DataField = "DrivingTime";
            this.ptxtDrivingTime.Location = new System.Drawing.Point(115, 109);
            this.ptxtDrivingTime.MaxLength = 0;
            this.ptxtDrivingTime.Name = "ptxtDrivingTime";
            this.ptxtDrivingTime.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F11);
            this.ptxtDrivingTime.Size = new System.Drawing.Size(100, 20);
            this.ptxtDrivingTime.TabIndex = 8;
            this.ptxtDrivingTime.TypeCode = 0;
            this.ptxtDrivingTime.UseParentFont = true;
            // 
            // lblDrivingTime
            // 
            this.lblDrivingTime.Appearance.Options.UseFont = true;
            this.lblDrivingTime.Location = new System.Drawing.Point(19, 116);
            this.lblDrivingTime.Name = "lblDrivingTime";
            this.lblDrivingTime.Size = new System.Drawing.Size(66, 13);
            this.lblDrivingTime.TabIndex = 7;
            this.lblDrivingTime.Text = "Fahrtzeit min.";
            // 
            // txtKMAmount
            // 
            this.txtKMAmount.DataField = "KMAmount";
            this.txtKMAmount.Location = new System.Drawing.Point(115, 82);
            this.txtKMAmount.MaxLength = 0;
            this.txtKMAmount.Name = "txtKMAmount";
            this.txtKMAmount.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F11);
            this.txtKMAmount.Size = new System.Drawing.Size(100, 20);
            this.txtKMAmount.TabIndex = 6;
            this.txtKMAmount.TypeCode = 0;
            this.txtKMAmount.UseParentFont = true;
            this.txtKMAmount.Leave += new System.EventHandler(this.txtKMAmount_Leave);
            // 
            // lblKMAmount
            // 
            this.lblKMAmount.Appearance.Options.UseFont = true;
            this.lblKMAmount.Location = new System.Drawing.Point(19, 89);
            this.lblKMAmount.Name = "lblKMAmount";
            this.lblKMAmount.Size = new System.Drawing.Size(67, 13);
            this.lblKMAmount.TabIndex = 5;
            this.lblKMAmount.Text = "gefahrene KM";
            // 
            // lblKMStart
            // 
            this.lblKMStart.Appearance.Options.UseFont = true;
            this.lblKMStart.Location = new System.Drawing.Point(19, 35);
            this.lblKMStart.Name = "lblKMStart";
            this.lblKMStart.Size = new System.Drawing.Size(37, 13);
            this.lblKMStart.TabIndex = 1;
            this.lblKMStart.Text = "Abfahrt";
            // 
            // txtKMEnd
            // 
            this.txtKMEnd.DataField = "KMEnd";
            this.txtKMEnd.Location = new System.Drawing.Point(115, 55);
            this.txtKMEnd.MaxLength = 0;
            this.txtKMEnd.Name = "txtKMEnd";
            this.txtKMEnd.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F11);
            this.txtKMEnd.Size = new System.Drawing.Size(100, 20);
            this.txtKMEnd.TabIndex = 4;
            this.txtKMEnd.TypeCode = 0;
            this.txtKMEnd.UseParentFont = true;
            this.txtKMEnd.Leave += new System.EventHandler(this.txtKMEnd_Leave);
            // 
            // lblKMEnd
            // 
            this.lblKMEnd.Appearance.Options.UseFont = true;
            this.lblKMEnd.Location = new System.Drawing.Point(19, 62);
            this.lblKMEnd.Name = "lblKMEnd";
            this.lblKMEnd.Size = new System.Drawing.Size(38, 13);
            this.lblKMEnd.TabIndex = 3;
            this.lblKMEnd.Text = "Ankunft";
            // 
            // txtKMStart
            // 
            this.txtKMStart.DataField = "KMStart";
            this.txtKMStart.Location = new System.Drawing.Point(115, 28);
            this.txtKMStart.MaxLength = 15;
            this.txtKMStart.Name = "txtKMStart";
            this.txtKMStart.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F11);
            this.txtKMStart.Properties.MaxLength = 15;
            this.txtKMStart.Size = new System.Drawing.Size(100, 20);
            this.txtKMStart.TabIndex = 2;
            this.txtKMStart.TypeCode = 0;
            this.txtKMStart.UseParentFont = true;
            this.txtKMStart.Leave += new System.EventHandler(this.txtKMStart_Leave);
            // 
            // xtraTabPageServiceGeneral
            // 
            this.xtraTabPageServiceGeneral.Controls.Add(this.pnlServiceGeneral);
            this.xtraTabPageServiceGeneral.Name = "xtraTabPageServiceGeneral";
            this.xtraTabPageServiceGeneral.Size = new System.Drawing.Size(563, 202);
            this.xtraTabPageServiceGeneral.Text = "Sonstiges";
            // 
            // pnlServiceGeneral
            // 
            this.pnlServiceGeneral.Controls.Add(this.lblServiceSingleField2);
            this.pnlServiceGeneral.Controls.Add(this.txtServiceSingleField2);
            this.pnlServiceGeneral.Controls.Add(this.lblServiceSingleField1);
            this.pnlServiceGeneral.Controls.Add(this.txtServiceSingleField1);
            this.pnlServiceGeneral.Controls.Add(this.lblServiceTextField3);
            this.pnlServiceGeneral.Controls.Add(this.txtServiceTextField3);
            this.pnlServiceGeneral.Controls.Add(this.lblServiceTextField2);
            this.pnlServiceGeneral.Controls.Add(this.txtServiceTextField2);
            this.pnlServiceGeneral.Controls.Add(this.lblServiceTextField1);
            this.pnlServiceGeneral.Controls.Add(this.txtServiceTextField1);
            this.pnlServiceGeneral.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlServiceGeneral.Location = new System.Drawing.Point(0, 0);
            this.pnlServiceGeneral.Name = "pnlServiceGeneral";
            this.pnlServiceGeneral.Size = new System.Drawing.Size(563, 202);
            this.pnlServiceGeneral.TabIndex = 0;
            // 
            // lblServiceSingleField2
            // 
            this.lblServiceSingleField2.Location = new System.Drawing.Point(8, 144);
            this.lblServiceSingleField2.Name = "lblServiceSingleField2";
            this.lblServiceSingleField2.Size = new System.Drawing.Size(83, 15);
            this.lblServiceSingleField2.TabIndex = 8;
            this.lblServiceSingleField2.Text = "SingleField2";
            // 
            // txtServiceSingleField2
            // 
            this.txtServiceSingleField2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtServiceSingleField2.DataField = "SingleField2";
            this.txtServiceSingleField2.Location = new System.Drawing.Point(178, 142);
            this.txtServiceSingleField2.MaxLength = 0;
            this.txtServiceSingleField2.Name = "txtServiceSingleField2";
            this.txtServiceSingleField2.Properties.Appearance.Options.UseTextOptions = true;
            this.txtServiceSingleField2.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtServiceSingleField2.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F11);
            this.txtServiceSingleField2.Size = new System.Drawing.Size(348, 20);
            this.txtServiceSingleField2.TabIndex = 9;
            this.txtServiceSingleField2.TypeCode = 0;
            this.txtServiceSingleField2.UseParentFont = true;
            // 
            // lblServiceSingleField1
            // 
            this.lblServiceSingleField1.Location = new System.Drawing.Point(8, 113);
            this.lblServiceSingleField1.Name = "lblServiceSingleField1";
            this.lblServiceSingleField1.Size = new System.Drawing.Size(83, 15);
            this.lblServiceSingleField1.TabIndex = 6;
            this.lblServiceSingleField1.Text = "SingleField1";
            // 
            // txtServiceSingleField1
            // 
            this.txtServiceSingleField1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtServiceSingleField1.DataField = "SingleField1";
            this.txtServiceSingleField1.Location = new System.Drawing.Point(178, 111);
            this.txtServiceSingleField1.MaxLength = 0;
            this.txtServiceSingleField1.Name = "txtServiceSingleField1";
            this.txtServiceSingleField1.Properties.Appearance.Options.UseTextOptions = true;
            this.txtServiceSingleField1.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtServiceSingleField1.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F11);
            this.txtServiceSingleField1.Size = new System.Drawing.Size(348, 20);
            this.txtServiceSingleField1.TabIndex = 7;
            this.txtServiceSingleField1.TypeCode = 0;
            this.txtServiceSingleField1.UseParentFont = true;
            // 
            // lblServiceTextField3
            // 
            this.lblServiceTextField3.Location = new System.Drawing.Point(8, 82);
            this.lblServiceTextField3.Name = "lblServiceTextField3";
            this.lblServiceTextField3.Size = new System.Drawing.Size(83, 15);
            this.lblServiceTextField3.TabIndex = 4;
            this.lblServiceTextField3.Text = "TextField3";
            // 
            // txtServiceTextField3
            // 
            this.txtServiceTextField3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtServiceTextField3.DataField = "TextField3";
            this.txtServiceTextField3.Location = new System.Drawing.Point(178, 80);
            this.txtServiceTextField3.MaxLength = 0;
            this.txtServiceTextField3.Name = "txtServiceTextField3";
            this.txtServiceTextField3.Properties.Appearance.Options.UseTextOptions = true;
            this.txtServiceTextField3.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtServiceTextField3.Properties.NullValuePromptAlwaysVisible = false;
            this.txtServiceTextField3.Size = new System.Drawing.Size(348, 20);
            this.txtServiceTextField3.TabIndex = 5;
            this.txtServiceTextField3.TypeCode = 0;
            this.txtServiceTextField3.UseParentFont = true;
            // 
            // lblServiceTextField2
            // 
            this.lblServiceTextField2.Location = new System.Drawing.Point(8, 51);
            this.lblServiceTextField2.Name = "lblServiceTextField2";
            this.lblServiceTextField2.Size = new System.Drawing.Size(83, 15);
            this.lblServiceTextField2.TabIndex = 2;
            this.lblServiceTextField2.Text = "TextField2";
            // 
            // txtServiceTextField2
            // 
            this.txtServiceTextField2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtServiceTextField2.DataField = "TextField2";
            this.txtServiceTextField2.Location = new System.Drawing.Point(178, 49);
            this.txtServiceTextField2.MaxLength = 0;
            this.txtServiceTextField2.Name = "txtServiceTextField2";
            this.txtServiceTextField2.Properties.Appearance.Options.UseTextOptions = true;
            this.txtServiceTextField2.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtServiceTextField2.Properties.NullValuePromptAlwaysVisible = false;
            this.txtServiceTextField2.Size = new System.Drawing.Size(348, 20);
            this.txtServiceTextField2.TabIndex = 3;
            this.txtServiceTextField2.TypeCode = 0;
            this.txtServiceTextField2.UseParentFont = true;
            // 
            // lblServiceTextField1
            // 
            this.lblServiceTextField1.Location = new System.Drawing.Point(8, 20);
            this.lblServiceTextField1.Name = "lblServiceTextField1";
            this.lblServiceTextField1.Size = new System.Drawing.Size(83, 15);
            this.lblServiceTextField1.TabIndex = 0;
            this.lblServiceTextField1.Text = "TextField1";
            // 
            // txtServiceTextField1
            // 
            this.txtServiceTextField1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtServiceTextField1.DataField = "TextField1";
            this.txtServiceTextField1.Location = new System.Drawing.Point(178, 18);
            this.txtServiceTextField1.MaxLength = 0;
            this.txtServiceTextField1.Name = "txtServiceTextField1";
            this.txtServiceTextField1.Properties.Appearance.Options.UseTextOptions = true;
            this.txtServiceTextField1.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtServiceTextField1.Properties.NullValuePromptAlwaysVisible = false;
            this.txtServiceTextField1.Size = new System.Drawing.Size(348, 20);
            this.txtServiceTextField1.TabIndex = 1;
            this.txtServiceTextField1.TypeCode = 0;
            this.txtServiceTextField1.UseParentFont = true;
            // 
            // pcmbEndsTime
            // 
            this.pcmbEndsTime.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pcmbEndsTime.DataField = "";
            this.pcmbEndsTime.DataSource = null;
            this.pcmbEndsTime.DisplayMember = "";
            this.pcmbEndsTime.EditValueAsSelected = false;
            this.pcmbEndsTime.Location = new System.Drawing.Point(523, 43);
            this.pcmbEndsTime.MaxLength = 0;
            this.pcmbEndsTime.Name = "pcmbEndsTime";
            this.pcmbEndsTime.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.pcmbEndsTime.ReadOnly = false;
            this.pcmbEndsTime.Size = new System.Drawing.Size(58, 20);
            this.pcmbEndsTime.TabIndex = 10;
            this.pcmbEndsTime.TypeCode = 0;
            this.pcmbEndsTime.UseParentFont = true;
            this.pcmbEndsTime.ValueMember = "";
            // 
            // pcmbBeginsTime
            // 
            this.pcmbBeginsTime.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pcmbBeginsTime.DataField = "";
            this.pcmbBeginsTime.DataSource = null;
            this.pcmbBeginsTime.DisplayMember = "";
            this.pcmbBeginsTime.EditValueAsSelected = false;
            this.pcmbBeginsTime.Location = new System.Drawing.Point(523, 17);
            this.pcmbBeginsTime.MaxLength = 0;
            this.pcmbBeginsTime.Name = "pcmbBeginsTime";
            this.pcmbBeginsTime.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.pcmbBeginsTime.ReadOnly = false;
            this.pcmbBeginsTime.Size = new System.Drawing.Size(58, 20);
            this.pcmbBeginsTime.TabIndex = 3;
            this.pcmbBeginsTime.TypeCode = 0;
            this.pcmbBeginsTime.UseParentFont = true;
            this.pcmbBeginsTime.ValueMember = "";
            // 
            // lblEnds
            // 
            this.lblEnds.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblEnds.Location = new System.Drawing.Point(465, 43);
            this.lblEnds.Name = "lblEnds";
            this.lblEnds.Size = new System.Drawing.Size(55, 17);
            this.lblEnds.TabIndex = 9;
            this.lblEnds.Text = "Ende";
            this.lblEnds.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // lblBegins
            // 
            this.lblBegins.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblBegins.Location = new System.Drawing.Point(465, 17);
            this.lblBegins.Name = "lblBegins";
            this.lblBegins.Size = new System.Drawing.Size(55, 17);
            this.lblBegins.TabIndex = 0;
            this.lblBegins.Text = "Beginn";
            this.lblBegins.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // pcbiEmployees1
            // 
            this.pcbiEmployees1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pcbiEmployees1.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pcbiEmployees1.Appearance.Options.UseBackColor = true;
            this.pcbiEmployees1.DataField = "IdEmployee1";
            this.pcbiEmployees1.DataSource = null;
            this.pcbiEmployees1.DisplayMember = "";
            this.pcbiEmployees1.Location = new System.Drawing.Point(94, 42);
            this.pcbiEmployees1.Margin = new System.Windows.Forms.Padding(1);
            this.pcbiEmployees1.Modified = false;
            this.pcbiEmployees1.Name = "pcbiEmployees1";
            this.pcbiEmployees1.ReadOnly = false;
            this.pcbiEmployees1.Size = new System.Drawing.Size(360, 24);
            this.pcbiEmployees1.SizeCombo = ((System.UInt16)(80));
            this.pcbiEmployees1.TabIndex = 8;
            this.pcbiEmployees1.UseParentFont = true;
            this.pcbiEmployees1.ValueMember = "";
            // 
            // lblIdEmployee1
            // 
            this.lblIdEmployee1.Location = new System.Drawing.Point(8, 48);
            this.lblIdEmployee1.Name = "lblIdEmployee1";
            this.lblIdEmployee1.Size = new System.Drawing.Size(136, 17);
            this.lblIdEmployee1.TabIndex = 11;
            this.lblIdEmployee1.Text = "Mitarbeiter";
            // 
            // lblDateOfReport
            // 
            this.lblDateOfReport.Location = new System.Drawing.Point(8, 21);
            this.lblDateOfReport.Name = "lblDateOfReport";
            this.lblDateOfReport.Size = new System.Drawing.Size(136, 17);
            this.lblDateOfReport.TabIndex = 4;
            this.lblDateOfReport.Text = "Datum";
            // 
            // ptxtIdDocService
            // 
            this.ptxtIdDocService.DataField = "IdDocService";
            this.ptxtIdDocService.Location = new System.Drawing.Point(269, 18);
            this.ptxtIdDocService.MaxLength = 0;
            this.ptxtIdDocService.Name = "ptxtIdDocService";
            this.ptxtIdDocService.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtIdDocService.Size = new System.Drawing.Size(64, 20);
            this.ptxtIdDocService.TabIndex = 5;
            this.ptxtIdDocService.TypeCode = 0;
            this.ptxtIdDocService.UseParentFont = true;
            // 
            // fraObjectDetails
            // 
            this.fraObjectDetails.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.fraObjectDetails.BackColor = System.Drawing.Color.Transparent;
            this.fraObjectDetails.Controls.Add(this.btnShowAdressAlternate);
            this.fraObjectDetails.Controls.Add(this.btnShowAdress);
            this.fraObjectDetails.Controls.Add(this.xtraTabControlDatas);
            this.fraObjectDetails.Controls.Add(this.pnlChanges);
            this.fraObjectDetails.Controls.Add(this.txtCompanyName2);
            this.fraObjectDetails.Controls.Add(this.lblSupplier);
            this.fraObjectDetails.Controls.Add(this.grpSpecification);
            this.fraObjectDetails.Controls.Add(this.lblProducer);
            this.fraObjectDetails.Controls.Add(this.ptxtDescription);
            this.fraObjectDetails.Controls.Add(this.lblDescription);
            this.fraObjectDetails.Controls.Add(this.txtProducerName2);
            this.fraObjectDetails.Controls.Add(this.ptxtProducer);
            this.fraObjectDetails.Controls.Add(this.btnSearchProducer);
            this.fraObjectDetails.Controls.Add(this.ptxtSupplier);
            this.fraObjectDetails.Controls.Add(this.btnSearchAdress);
            this.fraObjectDetails.Controls.Add(this.ptxtIdSupplier);
            this.fraObjectDetails.Controls.Add(this.ptxtIdProducer);
            this.fraObjectDetails.Location = new System.Drawing.Point(8, 6);
            this.fraObjectDetails.Name = "fraObjectDetails";
            this.fraObjectDetails.Size = new System.Drawing.Size(593, 594);
            this.fraObjectDetails.TabIndex = 0;
            this.fraObjectDetails.TabStop = false;
            this.fraObjectDetails.Text = "Teilobjekt";
            this.fraObjectDetails.Visible = false;
            // 
            // btnShowAdressAlternate
            // 
            this.btnShowAdressAlternate.Location = new System.Drawing.Point(202, 74);
            this.btnShowAdressAlternate.Name = "btnShowAdressAlternate";
            this.btnShowAdressAlternate.Size = new System.Drawing.Size(20, 20);
            toolTipTitleItem9.Text = "Adresse anzeigen";
            superToolTip9.Items.Add(toolTipTitleItem9);
            this.btnShowAdressAlternate.SuperTip = superToolTip9;
            this.btnShowAdressAlternate.TabIndex = 6;
            this.btnShowAdressAlternate.TabStop = false;
            this.btnShowAdressAlternate.Click += new System.EventHandler(this.btnShowAdressAlternate_Click);
            // 
            // btnShowAdress
            // 
            this.btnShowAdress.Location = new System.Drawing.Point(202, 158);
            this.btnShowAdress.Name = "btnShowAdress";
            this.btnShowAdress.Size = new System.Drawing.Size(20, 20);
            toolTipTitleItem10.Text = "Adresse anzeigen";
            superToolTip10.Items.Add(toolTipTitleItem10);
            this.btnShowAdress.SuperTip = superToolTip10;
            this.btnShowAdress.TabIndex = 12;
            this.btnShowAdress.TabStop = false;
            this.btnShowAdress.Click += new System.EventHandler(this.btnShowAdress_Click);
            // 
            // xtraTabControlDatas
            // 
            this.xtraTabControlDatas.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.xtraTabControlDatas.AppearancePage.Header.Options.UseFont = true;
            this.xtraTabControlDatas.Location = new System.Drawing.Point(6, 238);
            this.xtraTabControlDatas.Name = "xtraTabControlDatas";
            this.xtraTabControlDatas.SelectedTabPage = this.xtraTabGeneral;
            this.xtraTabControlDatas.Size = new System.Drawing.Size(576, 344);
            this.xtraTabControlDatas.TabIndex = 16;
            this.xtraTabControlDatas.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabGeneral,
            this.xtraTabPageMaintenance,
            this.xtraTabPageDataSheet,
            this.xtraTabPositions,
            this.xtraTabServiceOrders,
            this.TabPageExternalDocuments});
            // 
            // xtraTabGeneral
            // 
            this.xtraTabGeneral.Controls.Add(this.pnlGeneral);
            this.xtraTabGeneral.Name = "xtraTabGeneral";
            this.xtraTabGeneral.Size = new System.Drawing.Size(569, 315);
            this.xtraTabGeneral.Text = "Allgemein";
            // 
            // pnlGeneral
            // 
            this.pnlGeneral.Controls.Add(this.ptxtSerialNumber);
            this.pnlGeneral.Controls.Add(this.ptxtRemark);
            this.pnlGeneral.Controls.Add(this.lblRemark);
            this.pnlGeneral.Controls.Add(this.lblTextField7);
            this.pnlGeneral.Controls.Add(this.ptxtTextField7);
            this.pnlGeneral.Controls.Add(this.lblTextField6);
            this.pnlGeneral.Controls.Add(this.ptxtTextField6);
            this.pnlGeneral.Controls.Add(this.dtGuaranteeUntil);
            this.pnlGeneral.Controls.Add(this.dtDateOfPuttingIntoOperation);
            this.pnlGeneral.Controls.Add(this.lblTitle);
            this.pnlGeneral.Controls.Add(this.lblType);
            this.pnlGeneral.Controls.Add(this.ptxtType);
            this.pnlGeneral.Controls.Add(this.lblGuaranteeUntil);
            this.pnlGeneral.Controls.Add(this.lblDateOfPuttingIntoOperation);
            this.pnlGeneral.Controls.Add(this.lblCostCenter);
            this.pnlGeneral.Controls.Add(this.pcmbCostCenter);
            this.pnlGeneral.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlGeneral.Location = new System.Drawing.Point(0, 0);
            this.pnlGeneral.Name = "pnlGeneral";
            this.pnlGeneral.Size = new System.Drawing.Size(569, 315);
            this.pnlGeneral.TabIndex = 0;
            // 
            // ptxtSerialNumber
            // 
            this.ptxtSerialNumber.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ptxtSerialNumber.DataField = "SerialNumber";
            this.ptxtSerialNumber.Location = new System.Drawing.Point(104, 11);
            this.ptxtSerialNumber.MaxLength = 0;
            this.ptxtSerialNumber.Name = "ptxtSerialNumber";
            this.ptxtSerialNumber.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtSerialNumber.Size = new System.Drawing.Size(219, 20);
            this.ptxtSerialNumber.TabIndex = 1;
            this.ptxtSerialNumber.TypeCode = 0;
            this.ptxtSerialNumber.UseParentFont = true;
            // 
            // ptxtRemark
            // 
            this.ptxtRemark.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ptxtRemark.AutoScrollBar = true;
            this.ptxtRemark.DataField = "Remark";
            this.ptxtRemark.Location = new System.Drawing.Point(237, 109);
            this.ptxtRemark.MaxLength = 0;
            this.ptxtRemark.Name = "ptxtRemark";
            this.ptxtRemark.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtRemark.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.ptxtRemark.Size = new System.Drawing.Size(314, 200);
            this.ptxtRemark.TabIndex = 15;
            this.ptxtRemark.TypeCode = 0;
            this.ptxtRemark.UseParentFont = true;
            // 
            // lblRemark
            // 
            this.lblRemark.Location = new System.Drawing.Point(233, 91);
            this.lblRemark.Name = "lblRemark";
            this.lblRemark.Size = new System.Drawing.Size(141, 17);
            this.lblRemark.TabIndex = 13;
            this.lblRemark.Text = "Bemerkung";
            // 
            // lblTextField7
            // 
            this.lblTextField7.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTextField7.Location = new System.Drawing.Point(355, 66);
            this.lblTextField7.Name = "lblTextField7";
            this.lblTextField7.Size = new System.Drawing.Size(92, 15);
            this.lblTextField7.TabIndex = 10;
            this.lblTextField7.Text = "TextField7";
            // 
            // ptxtTextField7
            // 
            this.ptxtTextField7.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ptxtTextField7.DataField = "TextField7";
            this.ptxtTextField7.Location = new System.Drawing.Point(452, 63);
            this.ptxtTextField7.MaxLength = 0;
            this.ptxtTextField7.Name = "ptxtTextField7";
            this.ptxtTextField7.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtTextField7.Size = new System.Drawing.Size(97, 20);
            this.ptxtTextField7.TabIndex = 11;
            this.ptxtTextField7.TypeCode = 0;
            this.ptxtTextField7.UseParentFont = true;
            // 
            // lblTextField6
            // 
            this.lblTextField6.Location = new System.Drawing.Point(9, 65);
            this.lblTextField6.Name = "lblTextField6";
            this.lblTextField6.Size = new System.Drawing.Size(94, 15);
            this.lblTextField6.TabIndex = 8;
            this.lblTextField6.Text = "TextField6";
            // 
            // ptxtTextField6
            // 
            this.ptxtTextField6.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ptxtTextField6.DataField = "TextField6";
            this.ptxtTextField6.Location = new System.Drawing.Point(104, 63);
            this.ptxtTextField6.MaxLength = 0;
            this.ptxtTextField6.Name = "ptxtTextField6";
            this.ptxtTextField6.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtTextField6.Size = new System.Drawing.Size(219, 20);
            this.ptxtTextField6.TabIndex = 9;
            this.ptxtTextField6.TypeCode = 0;
            this.ptxtTextField6.UseParentFont = true;
            // 
            // dtGuaranteeUntil
            // 
            this.dtGuaranteeUntil.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.dtGuaranteeUntil.DataField = "GuaranteeUntil";
            this.dtGuaranteeUntil.EditValue = null;
            this.dtGuaranteeUntil.Location = new System.Drawing.Point(452, 37);
            this.dtGuaranteeUntil.Modified = true;
            this.dtGuaranteeUntil.Name = "dtGuaranteeUntil";
            this.dtGuaranteeUntil.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.dtGuaranteeUntil.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dtGuaranteeUntil.Properties.DisplayFormat.FormatString = "dd.MM.yyyy";
            this.dtGuaranteeUntil.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.dtGuaranteeUntil.Properties.EditFormat.FormatString = "dd.MM.yyyy";
            this.dtGuaranteeUntil.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.dtGuaranteeUntil.Properties.Mask.EditMask = "dd.MM.yyyy";
            this.dtGuaranteeUntil.Properties.ShowToday = false;
            this.dtGuaranteeUntil.Properties.VistaDisplayMode = DevExpress.Utils.DefaultBoolean.False;
            this.dtGuaranteeUntil.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.dtGuaranteeUntil.ReadOnly = false;
            this.dtGuaranteeUntil.Size = new System.Drawing.Size(97, 20);
            this.dtGuaranteeUntil.TabIndex = 6;
            this.dtGuaranteeUntil.UseParentFont = true;
            // 
            // dtDateOfPuttingIntoOperation
            // 
            this.dtDateOfPuttingIntoOperation.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.dtDateOfPuttingIntoOperation.DataField = "DateOfPuttingIntoOperation";
            this.dtDateOfPuttingIntoOperation.EditValue = null;
            this.dtDateOfPuttingIntoOperation.Location = new System.Drawing.Point(452, 11);
            this.dtDateOfPuttingIntoOperation.Modified = true;
            this.dtDateOfPuttingIntoOperation.Name = "dtDateOfPuttingIntoOperation";
            this.dtDateOfPuttingIntoOperation.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.dtDateOfPuttingIntoOperation.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dtDateOfPuttingIntoOperation.Properties.DisplayFormat.FormatString = "dd.MM.yyyy";
            this.dtDateOfPuttingIntoOperation.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.dtDateOfPuttingIntoOperation.Properties.EditFormat.FormatString = "dd.MM.yyyy";
            this.dtDateOfPuttingIntoOperation.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.dtDateOfPuttingIntoOperation.Properties.Mask.EditMask = "dd.MM.yyyy";
            this.dtDateOfPuttingIntoOperation.Properties.ShowToday = false;
            this.dtDateOfPuttingIntoOperation.Properties.VistaDisplayMode = DevExpress.Utils.DefaultBoolean.False;
            this.dtDateOfPuttingIntoOperation.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.dtDateOfPuttingIntoOperation.ReadOnly = false;
            this.dtDateOfPuttingIntoOperation.Size = new System.Drawing.Size(97, 20);
            this.dtDateOfPuttingIntoOperation.TabIndex = 3;
            this.dtDateOfPuttingIntoOperation.UseParentFont = true;
            this.dtDateOfPuttingIntoOperation.EditValueChanged += new System.EventHandler(this.dtDateOfPuttingIntoOperation_EditValueChanged);
            // 
            // lblTitle
            // 
            this.lblTitle.Location = new System.Drawing.Point(9, 13);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(94, 17);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "Seriennummer";
            // 
            // lblType
            // 
            this.lblType.Location = new System.Drawing.Point(9, 39);
            this.lblType.Name = "lblType";
            this.lblType.Size = new System.Drawing.Size(75, 17);
            this.lblType.TabIndex = 4;
            this.lblType.Text = "Typ";
            // 
            // ptxtType
            // 
            this.ptxtType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ptxtType.DataField = "Type";
            this.ptxtType.Location = new System.Drawing.Point(104, 37);
            this.ptxtType.MaxLength = 0;
            this.ptxtType.Name = "ptxtType";
            this.ptxtType.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtType.Size = new System.Drawing.Size(219, 20);
            this.ptxtType.TabIndex = 5;
            this.ptxtType.TypeCode = 0;
            this.ptxtType.UseParentFont = true;
            this.ptxtType.TextChanged += new System.EventHandler(this.ptxtType_TextChanged);
            // 
            // lblGuaranteeUntil
            // 
            this.lblGuaranteeUntil.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblGuaranteeUntil.Location = new System.Drawing.Point(355, 40);
            this.lblGuaranteeUntil.Name = "lblGuaranteeUntil";
            this.lblGuaranteeUntil.Size = new System.Drawing.Size(91, 20);
            this.lblGuaranteeUntil.TabIndex = 7;
            this.lblGuaranteeUntil.Text = "Garantie bis";
            // 
            // lblDateOfPuttingIntoOperation
            // 
            this.lblDateOfPuttingIntoOperation.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblDateOfPuttingIntoOperation.Location = new System.Drawing.Point(355, 14);
            this.lblDateOfPuttingIntoOperation.Name = "lblDateOfPuttingIntoOperation";
            this.lblDateOfPuttingIntoOperation.Size = new System.Drawing.Size(91, 17);
            this.lblDateOfPuttingIntoOperation.TabIndex = 2;
            this.lblDateOfPuttingIntoOperation.Text = "Kaufdatum";
            // 
            // lblCostCenter
            // 
            this.lblCostCenter.Location = new System.Drawing.Point(10, 91);
            this.lblCostCenter.Name = "lblCostCenter";
            this.lblCostCenter.Size = new System.Drawing.Size(152, 17);
            this.lblCostCenter.TabIndex = 12;
            this.lblCostCenter.Text = "Kostenstelle";
            // 
            // pcmbCostCenter
            // 
            this.pcmbCostCenter.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pcmbCostCenter.Appearance.Options.UseBackColor = true;
            this.pcmbCostCenter.DataField = "CostCenter";
            this.pcmbCostCenter.DataSource = null;
            this.pcmbCostCenter.DisplayMember = "";
            this.pcmbCostCenter.Location = new System.Drawing.Point(12, 107);
            this.pcmbCostCenter.Margin = new System.Windows.Forms.Padding(1);
            this.pcmbCostCenter.Modified = false;
            this.pcmbCostCenter.Name = "pcmbCostCenter";
            this.pcmbCostCenter.ReadOnly = false;
            this.pcmbCostCenter.Size = new System.Drawing.Size(189, 24);
            this.pcmbCostCenter.SizeCombo = ((System.UInt16)(80));
            this.pcmbCostCenter.TabIndex = 14;
            this.pcmbCostCenter.UseParentFont = true;
            this.pcmbCostCenter.ValueMember = "";
            // 
            // xtraTabPageMaintenance
            // 
            this.xtraTabPageMaintenance.Controls.Add(this.panelControl2);
            this.xtraTabPageMaintenance.Name = "xtraTabPageMaintenance";
            this.xtraTabPageMaintenance.Size = new System.Drawing.Size(569, 315);
            this.xtraTabPageMaintenance.Text = "Wartung";
            // 
            // panelControl2
            // 
            this.panelControl2.Controls.Add(this.pdatNextMaintenance);
            this.panelControl2.Controls.Add(this.pdatLastMaintenance);
            this.panelControl2.Controls.Add(this.lblCurrencySym1_20);
            this.panelControl2.Controls.Add(this.lblNextMaintenance);
            this.panelControl2.Controls.Add(this.lblLastMaintenance);
            this.panelControl2.Controls.Add(this.ptxtMaintenanceSum);
            this.panelControl2.Controls.Add(this.lblMaintenanceSum);
            this.panelControl2.Controls.Add(this.lblMaintenanceRemark);
            this.panelControl2.Controls.Add(this.ptxtMaintenanceRemark);
            this.panelControl2.Controls.Add(this.groupControl1);
            this.panelControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl2.Location = new System.Drawing.Point(0, 0);
            this.panelControl2.Name = "panelControl2";
            this.panelControl2.Size = new System.Drawing.Size(569, 315);
            this.panelControl2.TabIndex = 0;
            // 
            // pdatNextMaintenance
            // 
            this.pdatNextMaintenance.DataField = "NextMaintenance";
            this.pdatNextMaintenance.EditValue = null;
            this.pdatNextMaintenance.Location = new System.Drawing.Point(129, 33);
            this.pdatNextMaintenance.Modified = true;
            this.pdatNextMaintenance.Name = "pdatNextMaintenance";
            this.pdatNextMaintenance.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.pdatNextMaintenance.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.pdatNextMaintenance.Properties.DisplayFormat.FormatString = "dd.MM.yyyy";
            this.pdatNextMaintenance.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.pdatNextMaintenance.Properties.EditFormat.FormatString = "dd.MM.yyyy";
            this.pdatNextMaintenance.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.pdatNextMaintenance.Properties.Mask.EditMask = "dd.MM.yyyy";
            this.pdatNextMaintenance.Properties.ShowToday = false;
            this.pdatNextMaintenance.Properties.VistaDisplayMode = DevExpress.Utils.DefaultBoolean.False;
            this.pdatNextMaintenance.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.pdatNextMaintenance.ReadOnly = false;
            this.pdatNextMaintenance.Size = new System.Drawing.Size(97, 20);
            this.pdatNextMaintenance.TabIndex = 4;
            this.pdatNextMaintenance.UseParentFont = true;
            // 
            // pdatLastMaintenance
            // 
            this.pdatLastMaintenance.DataField = "LastMaintenance";
            this.pdatLastMaintenance.EditValue = null;
            this.pdatLastMaintenance.Location = new System.Drawing.Point(129, 8);
            this.pdatLastMaintenance.Modified = true;
            this.pdatLastMaintenance.Name = "pdatLastMaintenance";
            this.pdatLastMaintenance.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.pdatLastMaintenance.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.pdatLastMaintenance.Properties.DisplayFormat.FormatString = "dd.MM.yyyy";
            this.pdatLastMaintenance.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.pdatLastMaintenance.Properties.EditFormat.FormatString = "dd.MM.yyyy";
            this.pdatLastMaintenance.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.pdatLastMaintenance.Properties.Mask.EditMask = "dd.MM.yyyy";
            this.pdatLastMaintenance.Properties.ShowToday = false;
            this.pdatLastMaintenance.Properties.VistaDisplayMode = DevExpress.Utils.DefaultBoolean.False;
            this.pdatLastMaintenance.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.pdatLastMaintenance.ReadOnly = false;
            this.pdatLastMaintenance.Size = new System.Drawing.Size(97, 20);
            this.pdatLastMaintenance.TabIndex = 1;
            this.pdatLastMaintenance.UseParentFont = true;
            // 
            // lblCurrencySym1_20
            // 
            this.lblCurrencySym1_20.Location = new System.Drawing.Point(201, 58);
            this.lblCurrencySym1_20.Name = "lblCurrencySym1_20";
            this.lblCurrencySym1_20.Size = new System.Drawing.Size(32, 17);
            this.lblCurrencySym1_20.TabIndex = 7;
            this.lblCurrencySym1_20.Text = "EUR";
            this.lblCurrencySym1_20.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblNextMaintenance
            // 
            this.lblNextMaintenance.Appearance.Options.UseFont = true;
            this.lblNextMaintenance.Location = new System.Drawing.Point(18, 36);
            this.lblNextMaintenance.Name = "lblNextMaintenance";
            this.lblNextMaintenance.Size = new System.Drawing.Size(84, 13);
            this.lblNextMaintenance.TabIndex = 3;
            this.lblNextMaintenance.Text = "Nächste Wartung";
            // 
            // lblLastMaintenance
            // 
            this.lblLastMaintenance.Appearance.Options.UseFont = true;
            this.lblLastMaintenance.Location = new System.Drawing.Point(18, 11);
            this.lblLastMaintenance.Name = "lblLastMaintenance";
            this.lblLastMaintenance.Size = new System.Drawing.Size(75, 13);
            this.lblLastMaintenance.TabIndex = 0;
            this.lblLastMaintenance.Text = "Letzte Wartung";
            // 
            // ptxtMaintenanceSum
            // 
            this.ptxtMaintenanceSum.DataField = "MaintenanceSum";
            this.ptxtMaintenanceSum.Location = new System.Drawing.Point(129, 58);
            this.ptxtMaintenanceSum.MaxLength = 0;
            this.ptxtMaintenanceSum.Name = "ptxtMaintenanceSum";
            this.ptxtMaintenanceSum.Properties.Appearance.Options.UseTextOptions = true;
            this.ptxtMaintenanceSum.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.ptxtMaintenanceSum.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F11);
            this.ptxtMaintenanceSum.Size = new System.Drawing.Size(70, 20);
            this.ptxtMaintenanceSum.TabIndex = 6;
            this.ptxtMaintenanceSum.TypeCode = 0;
            this.ptxtMaintenanceSum.UseParentFont = true;
            // 
            // lblMaintenanceSum
            // 
            this.lblMaintenanceSum.Appearance.Options.UseFont = true;
            this.lblMaintenanceSum.Location = new System.Drawing.Point(18, 61);
            this.lblMaintenanceSum.Name = "lblMaintenanceSum";
            this.lblMaintenanceSum.Size = new System.Drawing.Size(79, 13);
            this.lblMaintenanceSum.TabIndex = 5;
            this.lblMaintenanceSum.Text = "Wartungsbetrag";
            // 
            // lblMaintenanceRemark
            // 
            this.lblMaintenanceRemark.Appearance.Options.UseFont = true;
            this.lblMaintenanceRemark.Location = new System.Drawing.Point(243, 6);
            this.lblMaintenanceRemark.Name = "lblMaintenanceRemark";
            this.lblMaintenanceRemark.Size = new System.Drawing.Size(67, 13);
            this.lblMaintenanceRemark.TabIndex = 2;
            this.lblMaintenanceRemark.Text = "WartungsInfo";
            // 
            // ptxtMaintenanceRemark
            // 
            this.ptxtMaintenanceRemark.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ptxtMaintenanceRemark.AutoScrollBar = true;
            this.ptxtMaintenanceRemark.DataField = "MaintenanceRemark";
            this.ptxtMaintenanceRemark.Location = new System.Drawing.Point(240, 26);
            this.ptxtMaintenanceRemark.MaxLength = 0;
            this.ptxtMaintenanceRemark.Name = "ptxtMaintenanceRemark";
            this.ptxtMaintenanceRemark.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtMaintenanceRemark.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.ptxtMaintenanceRemark.Size = new System.Drawing.Size(320, 186);
            this.ptxtMaintenanceRemark.TabIndex = 8;
            this.ptxtMaintenanceRemark.TypeCode = 0;
            this.ptxtMaintenanceRemark.UseParentFont = true;
            // 
            // groupControl1
            // 
            this.groupControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupControl1.AppearanceCaption.Options.UseFont = true;
            this.groupControl1.AppearanceCaption.Options.UseTextOptions = true;
            this.groupControl1.AppearanceCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.groupControl1.Controls.Add(this.pchkMaintenance01);
            this.groupControl1.Controls.Add(this.pchkMaintenance02);
            this.groupControl1.Controls.Add(this.pchkMaintenance03);
            this.groupControl1.Controls.Add(this.pchkMaintenance04);
            this.groupControl1.Controls.Add(this.pchkMaintenance05);
            this.groupControl1.Controls.Add(this.pchkMaintenance06);
            this.groupControl1.Controls.Add(this.pchkMaintenance07);
            this.groupControl1.Controls.Add(this.pchkMaintenance12);
            this.groupControl1.Controls.Add(this.pchkMaintenance08);
            this.groupControl1.Controls.Add(this.pchkMaintenance11);
            this.groupControl1.Controls.Add(this.pchkMaintenance09);
            this.groupControl1.Controls.Add(this.pchkMaintenance10);
            this.groupControl1.Location = new System.Drawing.Point(8, 217);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new System.Drawing.Size(554, 92);
            this.groupControl1.TabIndex = 9;
            this.groupControl1.Text = "Wartungsmonate";
            // 
            // pchkMaintenance01
            // 
            this.pchkMaintenance01.DataField = "";
            this.pchkMaintenance01.Location = new System.Drawing.Point(8, 24);
            this.pchkMaintenance01.Name = "pchkMaintenance01";
            this.pchkMaintenance01.Properties.Caption = "Januar";
            this.pchkMaintenance01.Size = new System.Drawing.Size(72, 19);
            this.pchkMaintenance01.TabIndex = 0;
            this.pchkMaintenance01.UseParentFont = true;
            // 
            // pchkMaintenance02
            // 
            this.pchkMaintenance02.DataField = "";
            this.pchkMaintenance02.Location = new System.Drawing.Point(123, 24);
            this.pchkMaintenance02.Name = "pchkMaintenance02";
            this.pchkMaintenance02.Properties.Caption = "Februar";
            this.pchkMaintenance02.Size = new System.Drawing.Size(72, 19);
            this.pchkMaintenance02.TabIndex = 1;
            this.pchkMaintenance02.UseParentFont = true;
            // 
            // pchkMaintenance03
            // 
            this.pchkMaintenance03.DataField = "";
            this.pchkMaintenance03.Location = new System.Drawing.Point(230, 24);
            this.pchkMaintenance03.Name = "pchkMaintenance03";
            this.pchkMaintenance03.Properties.Caption = "März";
            this.pchkMaintenance03.Size = new System.Drawing.Size(72, 19);
            this.pchkMaintenance03.TabIndex = 2;
            this.pchkMaintenance03.UseParentFont = true;
            // 
            // pchkMaintenance04
            // 
            this.pchkMaintenance04.DataField = "";
            this.pchkMaintenance04.Location = new System.Drawing.Point(345, 24);
            this.pchkMaintenance04.Name = "pchkMaintenance04";
            this.pchkMaintenance04.Properties.Caption = "April";
            this.pchkMaintenance04.Size = new System.Drawing.Size(72, 19);
            this.pchkMaintenance04.TabIndex = 3;
            this.pchkMaintenance04.UseParentFont = true;
            // 
            // pchkMaintenance05
            // 
            this.pchkMaintenance05.DataField = "";
            this.pchkMaintenance05.Location = new System.Drawing.Point(8, 45);
            this.pchkMaintenance05.Name = "pchkMaintenance05";
            this.pchkMaintenance05.Properties.Caption = "Mai";
            this.pchkMaintenance05.Size = new System.Drawing.Size(72, 19);
            this.pchkMaintenance05.TabIndex = 4;
            this.pchkMaintenance05.UseParentFont = true;
            // 
            // pchkMaintenance06
            // 
            this.pchkMaintenance06.DataField = "";
            this.pchkMaintenance06.Location = new System.Drawing.Point(123, 45);
            this.pchkMaintenance06.Name = "pchkMaintenance06";
            this.pchkMaintenance06.Properties.Caption = "Juni";
            this.pchkMaintenance06.Size = new System.Drawing.Size(80, 19);
            this.pchkMaintenance06.TabIndex = 5;
            this.pchkMaintenance06.UseParentFont = true;
            // 
            // pchkMaintenance07
            // 
            this.pchkMaintenance07.DataField = "";
            this.pchkMaintenance07.Location = new System.Drawing.Point(230, 45);
            this.pchkMaintenance07.Name = "pchkMaintenance07";
            this.pchkMaintenance07.Properties.Caption = "Juli";
            this.pchkMaintenance07.Size = new System.Drawing.Size(72, 19);
            this.pchkMaintenance07.TabIndex = 6;
            this.pchkMaintenance07.UseParentFont = true;
            // 
            // pchkMaintenance12
            // 
            this.pchkMaintenance12.DataField = "";
            this.pchkMaintenance12.Location = new System.Drawing.Point(345, 67);
            this.pchkMaintenance12.Name = "pchkMaintenance12";
            this.pchkMaintenance12.Properties.Caption = "Dezember";
            this.pchkMaintenance12.Size = new System.Drawing.Size(80, 19);
            this.pchkMaintenance12.TabIndex = 9;
            this.pchkMaintenance12.UseParentFont = true;
            // 
            // pchkMaintenance08
            // 
            this.pchkMaintenance08.DataField = "";
            this.pchkMaintenance08.Location = new System.Drawing.Point(345, 45);
            this.pchkMaintenance08.Name = "pchkMaintenance08";
            this.pchkMaintenance08.Properties.Caption = "August";
            this.pchkMaintenance08.Size = new System.Drawing.Size(72, 19);
            this.pchkMaintenance08.TabIndex = 7;
            this.pchkMaintenance08.UseParentFont = true;
            // 
            // pchkMaintenance11
            // 
            this.pchkMaintenance11.DataField = "";
            this.pchkMaintenance11.Location = new System.Drawing.Point(230, 68);
            this.pchkMaintenance11.Name = "pchkMaintenance11";
            this.pchkMaintenance11.Properties.Caption = "November";
            this.pchkMaintenance11.Size = new System.Drawing.Size(80, 19);
            this.pchkMaintenance11.TabIndex = 11;
            this.pchkMaintenance11.UseParentFont = true;
            // 
            // pchkMaintenance09
            // 
            this.pchkMaintenance09.DataField = "";
            this.pchkMaintenance09.Location = new System.Drawing.Point(8, 66);
            this.pchkMaintenance09.Name = "pchkMaintenance09";
            this.pchkMaintenance09.Properties.Caption = "September";
            this.pchkMaintenance09.Size = new System.Drawing.Size(98, 19);
            this.pchkMaintenance09.TabIndex = 8;
            this.pchkMaintenance09.UseParentFont = true;
            // 
            // pchkMaintenance10
            // 
            this.pchkMaintenance10.DataField = "";
            this.pchkMaintenance10.Location = new System.Drawing.Point(123, 68);
            this.pchkMaintenance10.Name = "pchkMaintenance10";
            this.pchkMaintenance10.Properties.Caption = "Oktober";
            this.pchkMaintenance10.Size = new System.Drawing.Size(72, 19);
            this.pchkMaintenance10.TabIndex = 10;
            this.pchkMaintenance10.UseParentFont = true;
            // 
            // xtraTabPageDataSheet
            // 
            this.xtraTabPageDataSheet.Controls.Add(this.pnlDataSheet);
            this.xtraTabPageDataSheet.Name = "xtraTabPageDataSheet";
            this.xtraTabPageDataSheet.Size = new System.Drawing.Size(569, 315);
            this.xtraTabPageDataSheet.Text = "Datenblatt";
            // 
            // pnlDataSheet
            // 
            this.pnlDataSheet.Controls.Add(this.ptxtSingleField5);
            this.pnlDataSheet.Controls.Add(this.lblSingleField5);
            this.pnlDataSheet.Controls.Add(this.ptxtSingleField4);
            this.pnlDataSheet.Controls.Add(this.lblSingleField4);
            this.pnlDataSheet.Controls.Add(this.ptxtSingleField3);
            this.pnlDataSheet.Controls.Add(this.lblSingleField3);
            this.pnlDataSheet.Controls.Add(this.ptxtSingleField2);
            this.pnlDataSheet.Controls.Add(this.lblSingleField2);
            this.pnlDataSheet.Controls.Add(this.ptxtSingleField1);
            this.pnlDataSheet.Controls.Add(this.lblSingleField1);
            this.pnlDataSheet.Controls.Add(this.lblTextField5);
            this.pnlDataSheet.Controls.Add(this.ptxtTextField5);
            this.pnlDataSheet.Controls.Add(this.lblTextField4);
            this.pnlDataSheet.Controls.Add(this.ptxtTextField4);
            this.pnlDataSheet.Controls.Add(this.lblTextField3);
            this.pnlDataSheet.Controls.Add(this.ptxtTextField3);
            this.pnlDataSheet.Controls.Add(this.lblTextField2);
            this.pnlDataSheet.Controls.Add(this.lblTextField1);
            this.pnlDataSheet.Controls.Add(this.ptxtTextField2);
            this.pnlDataSheet.Controls.Add(this.ptxtTextField1);
            this.pnlDataSheet.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlDataSheet.Location = new System.Drawing.Point(0, 0);
            this.pnlDataSheet.Name = "pnlDataSheet";
            this.pnlDataSheet.Size = new System.Drawing.Size(569, 315);
            this.pnlDataSheet.TabIndex = 0;
            // 
            // ptxtSingleField5
            // 
            this.ptxtSingleField5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ptxtSingleField5.DataField = "SingleField5";
            this.ptxtSingleField5.Location = new System.Drawing.Point(489, 135);
            this.ptxtSingleField5.MaxLength = 0;
            this.ptxtSingleField5.Name = "ptxtSingleField5";
            this.ptxtSingleField5.Properties.Appearance.Options.UseTextOptions = true;
            this.ptxtSingleField5.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.ptxtSingleField5.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F11);
            this.ptxtSingleField5.Size = new System.Drawing.Size(71, 20);
            this.ptxtSingleField5.TabIndex = 19;
            this.ptxtSingleField5.TypeCode = 0;
            this.ptxtSingleField5.UseParentFont = true;
            // 
            // lblSingleField5
            // 
            this.lblSingleField5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSingleField5.Location = new System.Drawing.Point(395, 138);
            this.lblSingleField5.Name = "lblSingleField5";
            this.lblSingleField5.Size = new System.Drawing.Size(88, 15);
            this.lblSingleField5.TabIndex = 18;
            this.lblSingleField5.Text = "SingleField5";
            // 
            // ptxtSingleField4
            // 
            this.ptxtSingleField4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ptxtSingleField4.DataField = "SingleField4";
            this.ptxtSingleField4.Location = new System.Drawing.Point(489, 105);
            this.ptxtSingleField4.MaxLength = 0;
            this.ptxtSingleField4.Name = "ptxtSingleField4";
            this.ptxtSingleField4.Properties.Appearance.Options.UseTextOptions = true;
            this.ptxtSingleField4.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.ptxtSingleField4.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F11);
            this.ptxtSingleField4.Size = new System.Drawing.Size(71, 20);
            this.ptxtSingleField4.TabIndex = 15;
            this.ptxtSingleField4.TypeCode = 0;
            this.ptxtSingleField4.UseParentFont = true;
            // 
            // lblSingleField4
            // 
            this.lblSingleField4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSingleField4.Location = new System.Drawing.Point(395, 108);
            this.lblSingleField4.Name = "lblSingleField4";
            this.lblSingleField4.Size = new System.Drawing.Size(88, 15);
            this.lblSingleField4.TabIndex = 14;
            this.lblSingleField4.Text = "SingleField4";
            // 
            // ptxtSingleField3
            // 
            this.ptxtSingleField3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ptxtSingleField3.DataField = "SingleField3";
            this.ptxtSingleField3.Location = new System.Drawing.Point(489, 77);
            this.ptxtSingleField3.MaxLength = 0;
            this.ptxtSingleField3.Name = "ptxtSingleField3";
            this.ptxtSingleField3.Properties.Appearance.Options.UseTextOptions = true;
            this.ptxtSingleField3.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.ptxtSingleField3.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F11);
            this.ptxtSingleField3.Size = new System.Drawing.Size(71, 20);
            this.ptxtSingleField3.TabIndex = 11;
            this.ptxtSingleField3.TypeCode = 0;
            this.ptxtSingleField3.UseParentFont = true;
            // 
            // lblSingleField3
            // 
            this.lblSingleField3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSingleField3.Location = new System.Drawing.Point(395, 80);
            this.lblSingleField3.Name = "lblSingleField3";
            this.lblSingleField3.Size = new System.Drawing.Size(88, 15);
            this.lblSingleField3.TabIndex = 10;
            this.lblSingleField3.Text = "SingleField3";
            // 
            // ptxtSingleField2
            // 
            this.ptxtSingleField2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ptxtSingleField2.DataField = "SingleField2";
            this.ptxtSingleField2.Location = new System.Drawing.Point(489, 48);
            this.ptxtSingleField2.MaxLength = 0;
            this.ptxtSingleField2.Name = "ptxtSingleField2";
            this.ptxtSingleField2.Properties.Appearance.Options.UseTextOptions = true;
            this.ptxtSingleField2.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.ptxtSingleField2.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F11);
            this.ptxtSingleField2.Size = new System.Drawing.Size(71, 20);
            this.ptxtSingleField2.TabIndex = 7;
            this.ptxtSingleField2.TypeCode = 0;
            this.ptxtSingleField2.UseParentFont = true;
            // 
            // lblSingleField2
            // 
            this.lblSingleField2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSingleField2.Location = new System.Drawing.Point(395, 51);
            this.lblSingleField2.Name = "lblSingleField2";
            this.lblSingleField2.Size = new System.Drawing.Size(88, 15);
            this.lblSingleField2.TabIndex = 6;
            this.lblSingleField2.Text = "SingleField2";
            // 
            // ptxtSingleField1
            // 
            this.ptxtSingleField1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ptxtSingleField1.DataField = "SingleField1";
            this.ptxtSingleField1.Location = new System.Drawing.Point(489, 20);
            this.ptxtSingleField1.MaxLength = 0;
            this.ptxtSingleField1.Name = "ptxtSingleField1";
            this.ptxtSingleField1.Properties.Appearance.Options.UseTextOptions = true;
            this.ptxtSingleField1.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.ptxtSingleField1.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F11);
            this.ptxtSingleField1.Size = new System.Drawing.Size(71, 20);
            this.ptxtSingleField1.TabIndex = 3;
            this.ptxtSingleField1.TypeCode = 0;
            this.ptxtSingleField1.UseParentFont = true;
            // 
            // lblSingleField1
            // 
            this.lblSingleField1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSingleField1.Location = new System.Drawing.Point(395, 23);
            this.lblSingleField1.Name = "lblSingleField1";
            this.lblSingleField1.Size = new System.Drawing.Size(88, 15);
            this.lblSingleField1.TabIndex = 2;
            this.lblSingleField1.Text = "SingleField1";
            // 
            // lblTextField5
            // 
            this.lblTextField5.Location = new System.Drawing.Point(6, 137);
            this.lblTextField5.Name = "lblTextField5";
            this.lblTextField5.Size = new System.Drawing.Size(83, 15);
            this.lblTextField5.TabIndex = 16;
            this.lblTextField5.Text = "TextField5";
            // 
            // ptxtTextField5
            // 
            this.ptxtTextField5.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ptxtTextField5.DataField = "TextField5";
            this.ptxtTextField5.Location = new System.Drawing.Point(130, 135);
            this.ptxtTextField5.MaxLength = 0;
            this.ptxtTextField5.Name = "ptxtTextField5";
            this.ptxtTextField5.Properties.Appearance.Options.UseTextOptions = true;
            this.ptxtTextField5.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.ptxtTextField5.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtTextField5.Size = new System.Drawing.Size(230, 20);
            this.ptxtTextField5.TabIndex = 17;
            this.ptxtTextField5.TypeCode = 0;
            this.ptxtTextField5.UseParentFont = true;
            // 
            // lblTextField4
            // 
            this.lblTextField4.Location = new System.Drawing.Point(6, 107);
            this.lblTextField4.Name = "lblTextField4";
            this.lblTextField4.Size = new System.Drawing.Size(83, 15);
            this.lblTextField4.TabIndex = 12;
            this.lblTextField4.Text = "TextField4";
            // 
            // ptxtTextField4
            // 
            this.ptxtTextField4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ptxtTextField4.DataField = "TextField4";
            this.ptxtTextField4.Location = new System.Drawing.Point(130, 105);
            this.ptxtTextField4.MaxLength = 0;
            this.ptxtTextField4.Name = "ptxtTextField4";
            this.ptxtTextField4.Properties.Appearance.Options.UseTextOptions = true;
            this.ptxtTextField4.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.ptxtTextField4.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtTextField4.Size = new System.Drawing.Size(230, 20);
            this.ptxtTextField4.TabIndex = 13;
            this.ptxtTextField4.TypeCode = 0;
            this.ptxtTextField4.UseParentFont = true;
            // 
            // lblTextField3
            // 
            this.lblTextField3.Location = new System.Drawing.Point(6, 79);
            this.lblTextField3.Name = "lblTextField3";
            this.lblTextField3.Size = new System.Drawing.Size(83, 15);
            this.lblTextField3.TabIndex = 8;
            this.lblTextField3.Text = "TextField3";
            // 
            // ptxtTextField3
            // 
            this.ptxtTextField3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ptxtTextField3.DataField = "TextField3";
            this.ptxtTextField3.Location = new System.Drawing.Point(130, 77);
            this.ptxtTextField3.MaxLength = 0;
            this.ptxtTextField3.Name = "ptxtTextField3";
            this.ptxtTextField3.Properties.Appearance.Options.UseTextOptions = true;
            this.ptxtTextField3.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.ptxtTextField3.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtTextField3.Size = new System.Drawing.Size(230, 20);
            this.ptxtTextField3.TabIndex = 9;
            this.ptxtTextField3.TypeCode = 0;
            this.ptxtTextField3.UseParentFont = true;
            // 
            // lblTextField2
            // 
            this.lblTextField2.Location = new System.Drawing.Point(6, 50);
            this.lblTextField2.Name = "lblTextField2";
            this.lblTextField2.Size = new System.Drawing.Size(83, 15);
            this.lblTextField2.TabIndex = 4;
            this.lblTextField2.Text = "TextField2";
            // 
            // lblTextField1
            // 
            this.lblTextField1.Location = new System.Drawing.Point(6, 22);
            this.lblTextField1.Name = "lblTextField1";
            this.lblTextField1.Size = new System.Drawing.Size(83, 15);
            this.lblTextField1.TabIndex = 0;
            this.lblTextField1.Text = "TextField1";
            // 
            // ptxtTextField2
            // 
            this.ptxtTextField2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ptxtTextField2.DataField = "TextField2";
            this.ptxtTextField2.Location = new System.Drawing.Point(130, 48);
            this.ptxtTextField2.MaxLength = 0;
            this.ptxtTextField2.Name = "ptxtTextField2";
            this.ptxtTextField2.Properties.Appearance.Options.UseTextOptions = true;
            this.ptxtTextField2.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.ptxtTextField2.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtTextField2.Size = new System.Drawing.Size(230, 20);
            this.ptxtTextField2.TabIndex = 5;
            this.ptxtTextField2.TypeCode = 0;
            this.ptxtTextField2.UseParentFont = true;
            // 
            // ptxtTextField1
            // 
            this.ptxtTextField1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ptxtTextField1.DataField = "TextField1";
            this.ptxtTextField1.Location = new System.Drawing.Point(130, 20);
            this.ptxtTextField1.MaxLength = 0;
            this.ptxtTextField1.Name = "ptxtTextField1";
            this.ptxtTextField1.Properties.Appearance.Options.UseTextOptions = true;
            this.ptxtTextField1.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.ptxtTextField1.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtTextField1.Size = new System.Drawing.Size(230, 20);
            this.ptxtTextField1.TabIndex = 1;
            this.ptxtTextField1.TypeCode = 0;
            this.ptxtTextField1.UseParentFont = true;
            // 
            // xtraTabPositions
            // 
            this.xtraTabPositions.Name = "xtraTabPositions";
            this.xtraTabPositions.PageVisible = false;
            this.xtraTabPositions.Size = new System.Drawing.Size(569, 315);
            this.xtraTabPositions.Text = "Positionen";
            // 
            // xtraTabServiceOrders
            // 
            this.xtraTabServiceOrders.Controls.Add(this.panelControl1);
            this.xtraTabServiceOrders.Name = "xtraTabServiceOrders";
            this.xtraTabServiceOrders.Size = new System.Drawing.Size(569, 315);
            this.xtraTabServiceOrders.Text = "Aktivitäten";
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.grdRecords);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl1.Location = new System.Drawing.Point(0, 0);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(569, 315);
            this.panelControl1.TabIndex = 0;
            // 
            // grdRecords
            // 
            this.grdRecords.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grdRecords.Location = new System.Drawing.Point(6, 6);
            this.grdRecords.MainView = this.GridView1;
            this.grdRecords.Name = "grdRecords";
            this.grdRecords.Size = new System.Drawing.Size(557, 303);
            this.grdRecords.TabIndex = 0;
            this.grdRecords.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.GridView1});
            this.grdRecords.DoubleClick += new System.EventHandler(this.grdRecords_DoubleClick);
            // 
            // GridView1
            // 
            this.GridView1.GridControl = this.grdRecords;
            this.GridView1.Name = "GridView1";
            this.GridView1.OptionsFilter.UseNewCustomFilterDialog = true;
            this.GridView1.OptionsView.ShowBands = false;
            this.GridView1.OptionsView.ShowGroupPanel = false;
            this.GridView1.CustomDrawGroupRow += new DevExpress.XtraGrid.Views.Base.RowObjectCustomDrawEventHandler(this.GridView1_CustomDrawGroupRow);
            this.GridView1.ShowGridMenu += new DevExpress.XtraGrid.Views.Grid.GridMenuEventHandler(this.GridView1_ShowGridMenu);
            // 
            // TabPageExternalDocuments
            // 
            this.TabPageExternalDocuments.Controls.Add(this.panelControl5);
            this.TabPageExternalDocuments.Name = "TabPageExternalDocuments";
            this.TabPageExternalDocuments.Size = new System.Drawing.Size(569, 315);
            this.TabPageExternalDocuments.Text = "Ext. Dokumente";
            // 
            // panelControl5
            // 
            this.panelControl5.Controls.Add(this.btnScanner);
            this.panelControl5.Controls.Add(this.btnDelete1);
            this.panelControl5.Controls.Add(this.btnEdit1);
            this.panelControl5.Controls.Add(this.btnNew1);
            this.panelControl5.Controls.Add(this.grdExternalDocuments);
            this.panelControl5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl5.Location = new System.Drawing.Point(0, 0);
            this.panelControl5.Name = "panelControl5";
            this.panelControl5.Size = new System.Drawing.Size(569, 315);
            this.panelControl5.TabIndex = 0;
            // 
            // btnScanner
            // 
            this.btnScanner.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnScanner.Location = new System.Drawing.Point(480, 289);
            this.btnScanner.Name = "btnScanner";
            this.btnScanner.Size = new System.Drawing.Size(22, 22);
            toolTipTitleItem11.Text = "Neue Datei von Scanner";
            toolTipItem1.LeftIndent = 6;
            toolTipItem1.Text = "wahlweise mit Texterkennung (OCR)";
            superToolTip11.Items.Add(toolTipTitleItem11);
            superToolTip11.Items.Add(toolTipItem1);
            this.btnScanner.SuperTip = superToolTip11;
            this.btnScanner.TabIndex = 2;
            this.btnScanner.TabStop = false;
            this.btnScanner.Click += new System.EventHandler(this.btnScanner_Click);
            // 
            // btnDelete1
            // 
            this.btnDelete1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDelete1.Location = new System.Drawing.Point(536, 289);
            this.btnDelete1.Name = "btnDelete1";
            this.btnDelete1.Size = new System.Drawing.Size(22, 22);
            toolTipTitleItem12.Text = "Löschen";
            superToolTip12.Items.Add(toolTipTitleItem12);
            this.btnDelete1.SuperTip = superToolTip12;
            this.btnDelete1.TabIndex = 4;
            this.btnDelete1.TabStop = false;
            this.btnDelete1.Click += new System.EventHandler(this.btnDelete1_Click);
            // 
            // btnEdit1
            // 
            this.btnEdit1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnEdit1.Location = new System.Drawing.Point(508, 289);
            this.btnEdit1.Name = "btnEdit1";
            this.btnEdit1.Size = new System.Drawing.Size(22, 22);
            toolTipTitleItem13.Text = "Bearbeiten";
            superToolTip13.Items.Add(toolTipTitleItem13);
            this.btnEdit1.SuperTip = superToolTip13;
            this.btnEdit1.TabIndex = 3;
            this.btnEdit1.TabStop = false;
            this.btnEdit1.Click += new System.EventHandler(this.btnEdit1_Click);
            // 
            // btnNew1
            // 
            this.btnNew1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnNew1.Location = new System.Drawing.Point(452, 289);
            this.btnNew1.Name = "btnNew1";
            this.btnNew1.Size = new System.Drawing.Size(22, 22);
            toolTipTitleItem14.Text = "Neu";
            superToolTip14.Items.Add(toolTipTitleItem14);
            this.btnNew1.SuperTip = superToolTip14;
            this.btnNew1.TabIndex = 1;
            this.btnNew1.TabStop = false;
            this.btnNew1.Click += new System.EventHandler(this.btnNew1_Click);
            // 
            // grdExternalDocuments
            // 
            this.grdExternalDocuments.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grdExternalDocuments.Location = new System.Drawing.Point(6, 6);
            this.grdExternalDocuments.MainView = this.GridViewExternal;
            this.grdExternalDocuments.Name = "grdExternalDocuments";
            this.grdExternalDocuments.Size = new System.Drawing.Size(557, 280);
            this.grdExternalDocuments.TabIndex = 0;
            this.grdExternalDocuments.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.GridViewExternal});
            this.grdExternalDocuments.DoubleClick += new System.EventHandler(this.grdExternalDocuments_DoubleClick);
            // 
            // GridViewExternal
            // 
            this.GridViewExternal.GridControl = this.grdExternalDocuments;
            this.GridViewExternal.Name = "GridViewExternal";
            this.GridViewExternal.OptionsFilter.UseNewCustomFilterDialog = true;
            this.GridViewExternal.OptionsView.ShowBands = false;
            this.GridViewExternal.OptionsView.ShowGroupPanel = false;
            // 
            // pnlChanges
            // 
            this.pnlChanges.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlChanges.Controls.Add(this.ptxtLastUpdated);
            this.pnlChanges.Controls.Add(this.ptxtLastUser);
            this.pnlChanges.Controls.Add(this.label2);
            this.pnlChanges.Location = new System.Drawing.Point(439, 13);
            this.pnlChanges.Name = "pnlChanges";
            this.pnlChanges.Size = new System.Drawing.Size(142, 51);
            this.pnlChanges.TabIndex = 2;
            // 
            // ptxtLastUpdated
            // 
            this.ptxtLastUpdated.DataField = "LastUpdated";
            this.ptxtLastUpdated.Location = new System.Drawing.Point(65, 24);
            this.ptxtLastUpdated.MaxLength = 0;
            this.ptxtLastUpdated.Name = "ptxtLastUpdated";
            this.ptxtLastUpdated.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.ptxtLastUpdated.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtLastUpdated.Properties.ReadOnly = true;
            this.ptxtLastUpdated.Size = new System.Drawing.Size(71, 20);
            this.ptxtLastUpdated.TabIndex = 2;
            this.ptxtLastUpdated.TypeCode = 0;
            this.ptxtLastUpdated.UseParentFont = true;
            // 
            // ptxtLastUser
            // 
            this.ptxtLastUser.DataField = "LastUser";
            this.ptxtLastUser.Location = new System.Drawing.Point(8, 24);
            this.ptxtLastUser.MaxLength = 0;
            this.ptxtLastUser.Name = "ptxtLastUser";
            this.ptxtLastUser.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.ptxtLastUser.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtLastUser.Properties.ReadOnly = true;
            this.ptxtLastUser.Size = new System.Drawing.Size(51, 20);
            this.ptxtLastUser.TabIndex = 1;
            this.ptxtLastUser.TypeCode = 0;
            this.ptxtLastUser.UseParentFont = true;
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Location = new System.Drawing.Point(5, 6);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(131, 14);
            this.label2.TabIndex = 0;
            this.label2.Text = "Letzte Änderung";
            // 
            // txtCompanyName2
            // 
            this.txtCompanyName2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtCompanyName2.DataField = "";
            this.txtCompanyName2.Location = new System.Drawing.Point(94, 212);
            this.txtCompanyName2.MaxLength = 0;
            this.txtCompanyName2.Name = "txtCompanyName2";
            this.txtCompanyName2.Properties.NullValuePromptAlwaysVisible = false;
            this.txtCompanyName2.Size = new System.Drawing.Size(288, 20);
            this.txtCompanyName2.TabIndex = 14;
            this.txtCompanyName2.TabStop = false;
            this.txtCompanyName2.TypeCode = 0;
            this.txtCompanyName2.UseParentFont = true;
            // 
            // lblSupplier
            // 
            this.lblSupplier.Location = new System.Drawing.Point(10, 161);
            this.lblSupplier.Name = "lblSupplier";
            this.lblSupplier.Size = new System.Drawing.Size(75, 17);
            this.lblSupplier.TabIndex = 9;
            this.lblSupplier.Text = "Lieferant";
            // 
            // grpSpecification
            // 
            this.grpSpecification.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.grpSpecification.AppearanceCaption.Options.UseFont = true;
            this.grpSpecification.AppearanceCaption.Options.UseTextOptions = true;
            this.grpSpecification.AppearanceCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.grpSpecification.Controls.Add(this.lblObjectGroup);
            this.grpSpecification.Controls.Add(this.lblObjectType);
            this.grpSpecification.Controls.Add(this.pcmbIdObjectType);
            this.grpSpecification.Controls.Add(this.pcmbObjectSubGroup);
            this.grpSpecification.Controls.Add(this.label1);
            this.grpSpecification.Controls.Add(this.pcmbObjectMainGroup);
            this.grpSpecification.Location = new System.Drawing.Point(392, 71);
            this.grpSpecification.Name = "grpSpecification";
            this.grpSpecification.Size = new System.Drawing.Size(190, 161);
            this.grpSpecification.TabIndex = 15;
            this.grpSpecification.Text = "Spezifikation";
            // 
            // lblObjectGroup
            // 
            this.lblObjectGroup.Location = new System.Drawing.Point(7, 68);
            this.lblObjectGroup.Name = "lblObjectGroup";
            this.lblObjectGroup.Size = new System.Drawing.Size(93, 17);
            this.lblObjectGroup.TabIndex = 2;
            this.lblObjectGroup.Text = "Anlagengruppe";
            // 
            // lblObjectType
            // 
            this.lblObjectType.Location = new System.Drawing.Point(7, 25);
            this.lblObjectType.Name = "lblObjectType";
            this.lblObjectType.Size = new System.Drawing.Size(78, 17);
            this.lblObjectType.TabIndex = 0;
            this.lblObjectType.Text = "Anlagenart";
            // 
            // pcmbIdObjectType
            // 
            this.pcmbIdObjectType.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pcmbIdObjectType.Appearance.Options.UseBackColor = true;
            this.pcmbIdObjectType.DataField = "IdObjectType";
            this.pcmbIdObjectType.DataSource = null;
            this.pcmbIdObjectType.DisplayMember = "";
            this.pcmbIdObjectType.Location = new System.Drawing.Point(10, 41);
            this.pcmbIdObjectType.Margin = new System.Windows.Forms.Padding(1);
            this.pcmbIdObjectType.Modified = false;
            this.pcmbIdObjectType.Name = "pcmbIdObjectType";
            this.pcmbIdObjectType.ReadOnly = false;
            this.pcmbIdObjectType.Size = new System.Drawing.Size(173, 24);
            this.pcmbIdObjectType.SizeCombo = ((System.UInt16)(80));
            this.pcmbIdObjectType.TabIndex = 1;
            this.pcmbIdObjectType.UseParentFont = true;
            this.pcmbIdObjectType.ValueMember = "";
            this.pcmbIdObjectType.Text_Changed += new System.EventHandler(this.pcmbIdObjectType_Text_Changed);
            // 
            // pcmbObjectSubGroup
            // 
            this.pcmbObjectSubGroup.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pcmbObjectSubGroup.Appearance.Options.UseBackColor = true;
            this.pcmbObjectSubGroup.DataField = "IdObjectSubGroup";
            this.pcmbObjectSubGroup.DataSource = null;
            this.pcmbObjectSubGroup.DisplayMember = "";
            this.pcmbObjectSubGroup.Location = new System.Drawing.Point(10, 131);
            this.pcmbObjectSubGroup.Margin = new System.Windows.Forms.Padding(1);
            this.pcmbObjectSubGroup.Modified = false;
            this.pcmbObjectSubGroup.Name = "pcmbObjectSubGroup";
            this.pcmbObjectSubGroup.ReadOnly = false;
            this.pcmbObjectSubGroup.Size = new System.Drawing.Size(173, 24);
            this.pcmbObjectSubGroup.SizeCombo = ((System.UInt16)(80));
            this.pcmbObjectSubGroup.TabIndex = 5;
            this.pcmbObjectSubGroup.UseParentFont = true;
            this.pcmbObjectSubGroup.ValueMember = "";
            this.pcmbObjectSubGroup.Text_Changed += new System.EventHandler(this.pcmbObjectSubGroup_Text_Changed);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(7, 115);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(93, 17);
            this.label1.TabIndex = 4;
            this.label1.Text = "Untergruppe";
            // 
            // pcmbObjectMainGroup
            // 
            this.pcmbObjectMainGroup.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pcmbObjectMainGroup.Appearance.Options.UseBackColor = true;
            this.pcmbObjectMainGroup.DataField = "IdObjectMainGroup";
            this.pcmbObjectMainGroup.DataSource = null;
            this.pcmbObjectMainGroup.DisplayMember = "";
            this.pcmbObjectMainGroup.Location = new System.Drawing.Point(10, 85);
            this.pcmbObjectMainGroup.Margin = new System.Windows.Forms.Padding(1);
            this.pcmbObjectMainGroup.Modified = false;
            this.pcmbObjectMainGroup.Name = "pcmbObjectMainGroup";
            this.pcmbObjectMainGroup.ReadOnly = false;
            this.pcmbObjectMainGroup.Size = new System.Drawing.Size(173, 24);
            this.pcmbObjectMainGroup.SizeCombo = ((System.UInt16)(80));
            this.pcmbObjectMainGroup.TabIndex = 3;
            this.pcmbObjectMainGroup.UseParentFont = true;
            this.pcmbObjectMainGroup.ValueMember = "";
            this.pcmbObjectMainGroup.Text_Changed += new System.EventHandler(this.pcmbObjectMainGroup_Text_Changed);
            // 
            // lblProducer
            // 
            this.lblProducer.Location = new System.Drawing.Point(10, 77);
            this.lblProducer.Name = "lblProducer";
            this.lblProducer.Size = new System.Drawing.Size(83, 17);
            this.lblProducer.TabIndex = 3;
            this.lblProducer.Text = "Hersteller";
            // 
            // ptxtDescription
            // 
            this.ptxtDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ptxtDescription.AutoScrollBar = true;
            this.ptxtDescription.DataField = "Description";
            this.ptxtDescription.Location = new System.Drawing.Point(94, 13);
            this.ptxtDescription.MaxLength = 0;
            this.ptxtDescription.Name = "ptxtDescription";
            this.ptxtDescription.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtDescription.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.ptxtDescription.Size = new System.Drawing.Size(339, 51);
            this.ptxtDescription.TabIndex = 0;
            this.ptxtDescription.TypeCode = 0;
            this.ptxtDescription.UseParentFont = true;
            // 
            // lblDescription
            // 
            this.lblDescription.Location = new System.Drawing.Point(10, 19);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(136, 17);
            this.lblDescription.TabIndex = 1;
            this.lblDescription.Text = "Beschreibung";
            // 
            // txtProducerName2
            // 
            this.txtProducerName2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtProducerName2.DataField = "";
            this.txtProducerName2.Location = new System.Drawing.Point(94, 126);
            this.txtProducerName2.MaxLength = 0;
            this.txtProducerName2.Name = "txtProducerName2";
            this.txtProducerName2.Properties.NullValuePromptAlwaysVisible = false;
            this.txtProducerName2.Size = new System.Drawing.Size(288, 20);
            this.txtProducerName2.TabIndex = 8;
            this.txtProducerName2.TabStop = false;
            this.txtProducerName2.TypeCode = 0;
            this.txtProducerName2.UseParentFont = true;
            // 
            // ptxtProducer
            // 
            this.ptxtProducer.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ptxtProducer.DataField = "Producer";
            this.ptxtProducer.Location = new System.Drawing.Point(94, 100);
            this.ptxtProducer.MaxLength = 0;
            this.ptxtProducer.Name = "ptxtProducer";
            this.ptxtProducer.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtProducer.Size = new System.Drawing.Size(288, 20);
            this.ptxtProducer.TabIndex = 7;
            this.ptxtProducer.TypeCode = 0;
            this.ptxtProducer.UseParentFont = true;
            // 
            // btnSearchProducer
            // 
            this.btnSearchProducer.Location = new System.Drawing.Point(176, 74);
            this.btnSearchProducer.Name = "btnSearchProducer";
            this.btnSearchProducer.Size = new System.Drawing.Size(20, 20);
            this.btnSearchProducer.TabIndex = 5;
            this.btnSearchProducer.TabStop = false;
            this.btnSearchProducer.Text = "...";
            this.btnSearchProducer.Click += new System.EventHandler(this.btnSearchProducer_Click);
            // 
            // ptxtSupplier
            // 
            this.ptxtSupplier.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ptxtSupplier.DataField = "Supplier";
            this.ptxtSupplier.Location = new System.Drawing.Point(94, 186);
            this.ptxtSupplier.MaxLength = 0;
            this.ptxtSupplier.Name = "ptxtSupplier";
            this.ptxtSupplier.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtSupplier.Size = new System.Drawing.Size(288, 20);
            this.ptxtSupplier.TabIndex = 13;
            this.ptxtSupplier.TypeCode = 0;
            this.ptxtSupplier.UseParentFont = true;
            // 
            // btnSearchAdress
            // 
            this.btnSearchAdress.Location = new System.Drawing.Point(176, 158);
            this.btnSearchAdress.Name = "btnSearchAdress";
            this.btnSearchAdress.Size = new System.Drawing.Size(20, 20);
            this.btnSearchAdress.TabIndex = 11;
            this.btnSearchAdress.TabStop = false;
            this.btnSearchAdress.Text = "...";
            this.btnSearchAdress.Click += new System.EventHandler(this.btnSearchAdress_Click);
            // 
            // ptxtIdSupplier
            // 
            this.ptxtIdSupplier.DataField = "IdSupplier";
            this.ptxtIdSupplier.Location = new System.Drawing.Point(94, 158);
            this.ptxtIdSupplier.MaxLength = 0;
            this.ptxtIdSupplier.Name = "ptxtIdSupplier";
            this.ptxtIdSupplier.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtIdSupplier.Size = new System.Drawing.Size(76, 20);
            this.ptxtIdSupplier.TabIndex = 10;
            this.ptxtIdSupplier.TypeCode = 0;
            this.ptxtIdSupplier.UseParentFont = true;
            // 
            // ptxtIdProducer
            // 
            this.ptxtIdProducer.DataField = "IdProducer";
            this.ptxtIdProducer.Location = new System.Drawing.Point(94, 74);
            this.ptxtIdProducer.MaxLength = 0;
            this.ptxtIdProducer.Name = "ptxtIdProducer";
            this.ptxtIdProducer.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtIdProducer.Size = new System.Drawing.Size(76, 20);
            this.ptxtIdProducer.TabIndex = 4;
            this.ptxtIdProducer.TypeCode = 0;
            this.ptxtIdProducer.UseParentFont = true;
            // 
            // pnlSelection
            // 
            this.pnlSelection.BackColor = System.Drawing.Color.Transparent;
            this.pnlSelection.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlSelection.Controls.Add(this.tvwDetails);
            this.pnlSelection.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlSelection.Location = new System.Drawing.Point(0, 0);
            this.pnlSelection.Name = "pnlSelection";
            this.pnlSelection.Size = new System.Drawing.Size(136, 651);
            this.pnlSelection.TabIndex = 0;
            // 
            // tvwDetails
            // 
            this.tvwDetails.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tvwDetails.Appearance.Row.Options.UseFont = true;
            this.tvwDetails.Appearance.SelectedRow.BackColor = System.Drawing.Color.SteelBlue;
            this.tvwDetails.Appearance.SelectedRow.ForeColor = System.Drawing.Color.White;
            this.tvwDetails.DisplayColumnFieldName = "";
            this.tvwDetails.HighlightSelectedNode = true;
            this.tvwDetails.Location = new System.Drawing.Point(0, 0);
            this.tvwDetails.Name = "tvwDetails";
            this.tvwDetails.OptionsBehavior.AllowIncrementalSearch = true;
            this.tvwDetails.OptionsBehavior.EnableFiltering = true;
            this.tvwDetails.SelectedNode = null;
            this.tvwDetails.Size = new System.Drawing.Size(134, 646);
            this.tvwDetails.TabIndex = 0;
            this.tvwDetails.AfterFocusNode += new DevExpress.XtraTreeList.NodeEventHandler(this.tvwDetails_AfterFocusNode);
            this.tvwDetails.DoubleClick += new System.EventHandler(this.tvwDetails_DoubleClick);
            // 
            // splitter1
            // 
            this.splitter1.Location = new System.Drawing.Point(136, 0);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(6, 651);
            this.splitter1.TabIndex = 1;
            this.splitter1.TabStop = false;
            this.splitter1.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.splitter1_SplitterMoved);
            // 
            // gridBand1
            // 
            this.gridBand1.Caption = "Aufträge";
            this.gridBand1.Name = "gridBand1";
            this.gridBand1.OptionsBand.ShowCaption = false;
            this.gridBand1.Width = 548;
            // 
            // gridBandExternal
            // 
            this.gridBandExternal.Name = "gridBandExternal";
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmItem_copy,
            this.cmItem_moveto});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(191, 48);
            this.contextMenuStrip1.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip1_Opening);
            // 
            // cmItem_copy
            // 
            this.cmItem_copy.Name = "cmItem_copy";
            this.cmItem_copy.Size = new System.Drawing.Size(190, 22);
            this.cmItem_copy.Text = "Teilobjekt kopieren";
            this.cmItem_copy.Click += new System.EventHandler(this.cmItem_copy_Click);
            // 
            // cmItem_moveto
            // 
            this.cmItem_moveto.Name = "cmItem_moveto";
            this.cmItem_moveto.Size = new System.Drawing.Size(190, 22);
            this.cmItem_moveto.Text = "Teilobjekt verschieben";
            this.cmItem_moveto.Click += new System.EventHandler(this.cmItem_moveto_Click);
            // 
            // frmObjectsDetails
            // 
            this.ClientSize = new System.Drawing.Size(744, 651);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.pnlSelection);
            this.Controls.Add(this.pnlDetails);
            this.KeyPreview = true;
            this.Name = "frmObjectsDetails";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Anlagendetails";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.frmObjectDetails_Closing);
            this.Load += new System.EventHandler(this.frmObjectDetails_Load);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmObjectsDetails_HelpRequested);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmObjectDetails_KeyDown);
            this.Resize += new System.EventHandler(this.frmObjectDetails_Resize);
            this.pnlDetails.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.fraReports.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dtDateOfReport.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtDateOfReport.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControlReportDatas)).EndInit();
            this.xtraTabControlReportDatas.ResumeLayout(false);
            this.xtraTabPageReport.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl4)).EndInit();
            this.panelControl4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ptxtReport.Properties)).EndInit();
            this.xtraTabPageSecurity.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelSecurity)).EndInit();
            this.panelSecurity.ResumeLayout(false);
            this.panelSecurity.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtSecurity5.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpQuality)).EndInit();
            this.grpQuality.ResumeLayout(false);
            this.grpQuality.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtQualityRemark.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIsObjectOK.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSecurity4.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSecurity3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSecurity2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSecurity1.Properties)).EndInit();
            this.xtraTabPageDriving.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl6)).EndInit();
            this.panelControl6.ResumeLayout(false);
            this.panelControl6.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkDrivingTimeIncluded.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtDrivingTime.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtKMAmount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtKMEnd.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtKMStart.Properties)).EndInit();
            this.xtraTabPageServiceGeneral.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlServiceGeneral)).EndInit();
            this.pnlServiceGeneral.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtServiceSingleField2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtServiceSingleField1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtServiceTextField3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtServiceTextField2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtServiceTextField1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pcmbEndsTime.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pcmbBeginsTime.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtIdDocService.Properties)).EndInit();
            this.fraObjectDetails.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControlDatas)).EndInit();
            this.xtraTabControlDatas.ResumeLayout(false);
            this.xtraTabGeneral.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlGeneral)).EndInit();
            this.pnlGeneral.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ptxtSerialNumber.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtRemark.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtTextField7.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtTextField6.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtGuaranteeUntil.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtGuaranteeUntil.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtDateOfPuttingIntoOperation.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtDateOfPuttingIntoOperation.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtType.Properties)).EndInit();
            this.xtraTabPageMaintenance.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            this.panelControl2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pdatNextMaintenance.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pdatNextMaintenance.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pdatLastMaintenance.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pdatLastMaintenance.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtMaintenanceSum.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtMaintenanceRemark.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pchkMaintenance01.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pchkMaintenance02.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pchkMaintenance03.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pchkMaintenance04.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pchkMaintenance05.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pchkMaintenance06.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pchkMaintenance07.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pchkMaintenance12.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pchkMaintenance08.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pchkMaintenance11.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pchkMaintenance09.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pchkMaintenance10.Properties)).EndInit();
            this.xtraTabPageDataSheet.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlDataSheet)).EndInit();
            this.pnlDataSheet.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ptxtSingleField5.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtSingleField4.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtSingleField3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtSingleField2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtSingleField1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtTextField5.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtTextField4.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtTextField3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtTextField2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtTextField1.Properties)).EndInit();
            this.xtraTabServiceOrders.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdRecords)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridView1)).EndInit();
            this.TabPageExternalDocuments.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl5)).EndInit();
            this.panelControl5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdExternalDocuments)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridViewExternal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlChanges)).EndInit();
            this.pnlChanges.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ptxtLastUpdated.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtLastUser.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCompanyName2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpSpecification)).EndInit();
            this.grpSpecification.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ptxtDescription.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtProducerName2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtProducer.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtSupplier.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtIdSupplier.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtIdProducer.Properties)).EndInit();
            this.pnlSelection.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tvwDetails)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
