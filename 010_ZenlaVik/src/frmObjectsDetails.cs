/*
 * Shows one object's detail records in a tree and offers copying, moving, service-order creation
 * and label import from a data-sheet file for them. FillTreeview rebuilds the tree from
 * mclsObject.Details: each detail gets a top-level node, its history reports become child nodes,
 * and "<>" placeholder nodes are added for new entries. Every node's Tag holds a pipe-separated
 * parameter string such as "NodeType=0|IdCompany=1|IdDocType=20|IdDoc=5|Line=3".
 * GenerateServiceOrder, CopyDetailObject, DetailObjectMoveTo and TreeviewSelectNode read that
 * string back through ParamString. Copy and move call FillTreeview afterwards, and
 * mbIgnoreAfterSelect is true only while a rebuild runs.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using System.Data;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraTreeList.Nodes;
using TXTextControl.DocumentServer;
using DevExpress.XtraScheduler.Drawing;
using DevExpress.XtraPrinting;
using ZallaFen.XML;
using ZallaFen;
using ZenlaVik.Tables;

namespace ZenlaVik
{
	public partial class frmObjectsDetails : DevExpress.XtraEditors.XtraForm
	{
		/// <summary>
		/// Details eines Objekts
		/// </summary>
		/// <remarks>1002</remarks>
		private bool mbIgnoreAfterSelect;
		public bool mbDefaultAdd = false;
		/// <summary>
		/// Node type written into each Tag as "NodeType=0"; marks a top-level detail node, and only
		/// these nodes are accepted by copy, move and service-order creation.
		/// </summary>
		private const short cNodeTypeObjectDetail = 0;
		/// <summary>
		/// Node type 1 marks a history report node under a detail, including the per-detail
		/// "&lt;&gt;" placeholder.
		/// </summary>
		private const short cNodeTypeDetailReport = 1;
		/// <summary>
		/// Display text of the placeholder nodes; FillTreeview appends one under every detail and
		/// one at the end of the top level.
		/// </summary>
		private const string mcNewItem = "<>";
		private bool mbEditmode;
		private Control mfraDetails;
		private AppSettings mclsAppSettings;
		private ZenlaVik.Tables.Objects mclsObject;
		private Tables.FileAttachments mclsFileAttachments;
		private Error_Groups mclsErrorGroups;
		public string sIdDocService = "";
		public string sLine = "";

		private System.ComponentModel.IContainer components;
		private DevExpress.XtraEditors.SimpleButton btnCancel;
		private DevExpress.XtraEditors.SimpleButton btnCheck;
		private DevExpress.XtraEditors.SimpleButton btnDelete;
		private DevExpress.XtraEditors.SimpleButton btnEdit;
		private DevExpress.XtraEditors.SimpleButton btnNew;
		private DevExpress.XtraEditors.SimpleButton btnPrint;
		private DevExpress.XtraEditors.SimpleButton btnGenerateServiceOrder;
		private DevExpress.XtraEditors.SimpleButton btnSearchAdress;
		private DevExpress.XtraTab.XtraTabControl xtraTabControlDatas;
		private DevExpress.XtraTab.XtraTabPage xtraTabGeneral;
		private DevExpress.XtraEditors.PanelControl pnlGeneral;
		private DevExpress.XtraEditors.SimpleButton btnSearchProducer;
		private DevExpress.XtraTab.XtraTabPage xtraTabPageDataSheet;
		private DevExpress.XtraEditors.PanelControl pnlDataSheet;
		private DevExpress.XtraTab.XtraTabControl xtraTabControlReportDatas;
		private DevExpress.XtraTab.XtraTabPage xtraTabPageReport;
		private DevExpress.XtraTab.XtraTabPage xtraTabPageSecurity;
		private DevExpress.XtraEditors.PanelControl panelControl4;
		private DevExpress.XtraEditors.PanelControl panelSecurity;
		private DevExpress.XtraEditors.GroupControl grpQuality;
		private DevExpress.XtraTab.XtraTabPage xtraTabPageDriving;
		private DevExpress.XtraEditors.PanelControl panelControl6;
		private DevExpress.XtraEditors.SimpleButton btnSearchServiceOrder;
		private DevExpress.XtraTab.XtraTabPage xtraTabPositions;
		private DevExpress.XtraTab.XtraTabPage xtraTabServiceOrders;
		private DevExpress.XtraEditors.PanelControl panelControl1;
		private DevExpress.XtraGrid.GridControl grdRecords;
		private DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView GridView1;
		private DevExpress.XtraGrid.Views.BandedGrid.SDGridBand gridBand1;
		private DevExpress.XtraTab.XtraTabPage TabPageExternalDocuments;
		private DevExpress.XtraEditors.PanelControl panelControl5;
		private DevExpress.XtraGrid.GridControl grdExternalDocuments;
		private DevExpress.XtraGrid.Views.BandedGrid.SDGridBand gridBandExternal;
		private DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView GridViewExternal;
		private DevExpress.XtraEditors.SimpleButton btnNew1;
		private DevExpress.XtraEditors.SimpleButton btnDelete1;
		private DevExpress.XtraEditors.SimpleButton btnEdit1;
		private DevExpress.XtraTab.XtraTabPage xtraTabPageServiceGeneral;
		private DevExpress.XtraEditors.PanelControl pnlServiceGeneral;
		private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
		private System.Windows.Forms.ToolStripMenuItem cmItem_copy;
		private System.Windows.Forms.ToolStripMenuItem cmItem_moveto;
		private DevExpress.XtraEditors.SimpleButton btnShowDoc;
		private DevExpress.XtraEditors.SimpleButton btnShowAdress;
		private DevExpress.XtraEditors.SimpleButton btnShowAdressAlternate;
		private DevExpress.XtraEditors.SimpleButton btnScanner;
		private System.Windows.Forms.Panel pnlDetails;
		private System.Windows.Forms.Label lblTitle;
		private System.Windows.Forms.Panel pnlSelection;
		private DevExpress.XtraEditors.SplitterControl splitter1;
		private ZallaFen.Controls.IO.SDTreeList tvwDetails;
		private System.Windows.Forms.OpenFileDialog openFileDialog1;
		private ZallaFen.Controls.IO.SDTextBox ptxtSerialNumber;
		private System.Windows.Forms.Label lblGuaranteeUntil;
		private ZallaFen.Controls.IO.SDMultiLineTextBox ptxtDescription;
		private System.Windows.Forms.Label lblDateOfPuttingIntoOperation;
		private System.Windows.Forms.Label lblDescription;
		private System.Windows.Forms.Label lblObjectType;
		private System.Windows.Forms.Label lblObjectGroup;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.GroupBox fraObjectDetails;
		private ZallaFen.Controls.IO.SDCombiBox pcmbObjectSubGroup;
		private ZallaFen.Controls.IO.SDCombiBox pcmbObjectMainGroup;
		private ZallaFen.Controls.IO.SDCombiBox pcmbIdObjectType;
		private System.Windows.Forms.GroupBox fraReports;
		private System.Windows.Forms.Label lblDateOfReport;
		private ZallaFen.Controls.IO.SDMultiLineTextBox ptxtReport;
		private ZallaFen.Controls.IO.SDCombiBox pcbiEmployees1;
		private System.Windows.Forms.Label lblIdEmployee1;
		private ZallaFen.Controls.IO.SDTextBox ptxtIdProducer;
		private System.Windows.Forms.Label lblProducer;
		private System.Windows.Forms.Label lblCostCenter;
		private ZallaFen.Controls.IO.SDTextBox ptxtType;
		private System.Windows.Forms.Label lblType;
		private System.Windows.Forms.Label lblEnds;
		private System.Windows.Forms.Label lblBegins;
		private ZallaFen.Controls.IO.SDComboBox pcmbEndsTime;
		private ZallaFen.Controls.IO.SDComboBox pcmbBeginsTime;
		private System.Windows.Forms.Panel panel1;
		private DevExpress.XtraEditors.GroupControl grpSpecification;
		private System.Windows.Forms.Label lblSupplier;
		private ZallaFen.Controls.IO.SDTextBox ptxtIdSupplier;
		private ZallaFen.Controls.IO.SDCombiBox pcmbCostCenter;
		private ZallaFen.Controls.IO.SDTextBox txtCompanyName2;
		private ZallaFen.Controls.IO.SDTextBox ptxtSupplier;
		private ZallaFen.Controls.IO.SDTextBox ptxtProducer;
		private ZallaFen.Controls.IO.SDTextBox txtProducerName2;
		private DevExpress.XtraTab.XtraTabPage xtraTabPageMaintenance;
		private DevExpress.XtraEditors.PanelControl panelControl2;
		private DevExpress.XtraEditors.GroupControl groupControl1;
		private ZallaFen.Controls.IO.SDCheckBox pchkMaintenance01;
		private ZallaFen.Controls.IO.SDCheckBox pchkMaintenance02;
		private ZallaFen.Controls.IO.SDCheckBox pchkMaintenance03;
		private ZallaFen.Controls.IO.SDCheckBox pchkMaintenance04;
		private ZallaFen.Controls.IO.SDCheckBox pchkMaintenance05;
		private ZallaFen.Controls.IO.SDCheckBox pchkMaintenance06;
		private ZallaFen.Controls.IO.SDCheckBox pchkMaintenance07;
		private ZallaFen.Controls.IO.SDCheckBox pchkMaintenance12;
		private ZallaFen.Controls.IO.SDCheckBox pchkMaintenance08;
		private ZallaFen.Controls.IO.SDCheckBox pchkMaintenance11;
		private ZallaFen.Controls.IO.SDCheckBox pchkMaintenance09;
		private ZallaFen.Controls.IO.SDCheckBox pchkMaintenance10;
		private ZallaFen.Controls.IO.SDCalcEdit ptxtSingleField5;
		private System.Windows.Forms.Label lblSingleField5;
		private ZallaFen.Controls.IO.SDCalcEdit ptxtSingleField4;
		private System.Windows.Forms.Label lblSingleField4;
		private ZallaFen.Controls.IO.SDCalcEdit ptxtSingleField3;
		private System.Windows.Forms.Label lblSingleField3;
		private ZallaFen.Controls.IO.SDCalcEdit ptxtSingleField2;
		private System.Windows.Forms.Label lblSingleField2;
		private ZallaFen.Controls.IO.SDCalcEdit ptxtSingleField1;
		private System.Windows.Forms.Label lblSingleField1;
		private System.Windows.Forms.Label lblTextField5;
		private ZallaFen.Controls.IO.SDTextBox ptxtTextField5;
		private System.Windows.Forms.Label lblTextField4;
		private ZallaFen.Controls.IO.SDTextBox ptxtTextField4;
		private System.Windows.Forms.Label lblTextField3;
		private ZallaFen.Controls.IO.SDTextBox ptxtTextField3;
		private System.Windows.Forms.Label lblTextField2;
		private System.Windows.Forms.Label lblTextField1;
		private ZallaFen.Controls.IO.SDTextBox ptxtTextField2;
		private ZallaFen.Controls.IO.SDTextBox ptxtTextField1;
		private ZallaFen.Controls.IO.SDMultiLineTextBox ptxtMaintenanceRemark;
		private DevExpress.XtraEditors.LabelControl lblMaintenanceRemark;
		private DevExpress.XtraEditors.LabelControl lblNextMaintenance;
		private DevExpress.XtraEditors.LabelControl lblLastMaintenance;
		private ZallaFen.Controls.IO.SDCalcEdit ptxtMaintenanceSum;
		private DevExpress.XtraEditors.LabelControl lblMaintenanceSum;
		private System.Windows.Forms.Label lblCurrencySym1_20;
		private ZallaFen.Controls.SDDateTimePicker dtDateOfPuttingIntoOperation;
		private ZallaFen.Controls.SDDateTimePicker dtGuaranteeUntil;
		private ZallaFen.Controls.IO.SDTextBox txtSecurity4;
		private DevExpress.XtraEditors.LabelControl lblSecurity4;
		private ZallaFen.Controls.IO.SDTextBox txtSecurity3;
		private DevExpress.XtraEditors.LabelControl lblSecurity3;
		private DevExpress.XtraEditors.LabelControl lblSecurity1;
		private ZallaFen.Controls.IO.SDTextBox txtSecurity2;
		private DevExpress.XtraEditors.LabelControl lblSecurity2;
		private ZallaFen.Controls.IO.SDTextBox txtSecurity1;
		private ZallaFen.Controls.IO.SDMultiLineTextBox txtQualityRemark;
		private DevExpress.XtraEditors.LabelControl lblQualityRemark;
		private ZallaFen.Controls.IO.SDCheckBox chkIsObjectOK;
		private ZallaFen.Controls.IO.SDCheckBox chkDrivingTimeIncluded;
		private ZallaFen.Controls.IO.SDCalcEdit ptxtDrivingTime;
		private DevExpress.XtraEditors.LabelControl lblDrivingTime;
		private ZallaFen.Controls.IO.SDCalcEdit txtKMAmount;
		private DevExpress.XtraEditors.LabelControl lblKMAmount;
		private DevExpress.XtraEditors.LabelControl lblKMStart;
		private ZallaFen.Controls.IO.SDCalcEdit txtKMEnd;
		private DevExpress.XtraEditors.LabelControl lblKMEnd;
		private ZallaFen.Controls.IO.SDCalcEdit txtKMStart;
		private DevExpress.XtraEditors.LabelControl lblSecurity5;
		private ZallaFen.Controls.IO.SDTextBox txtSecurity5;
		private System.Windows.Forms.Label lblIDServiceOrder;
		private ZallaFen.Controls.IO.SDTextBox ptxtIdDocService;
		private ZallaFen.Controls.IO.SDCombiBox cmbErrorCode2;
		private ZallaFen.Controls.IO.SDCombiBox cmbErrorCode1;
		private System.Windows.Forms.Label lblErrorCodes;
		private System.Windows.Forms.Label lblTextField6;
		private ZallaFen.Controls.IO.SDTextBox ptxtTextField6;
		private System.Windows.Forms.Label lblTextField7;
		private ZallaFen.Controls.IO.SDTextBox ptxtTextField7;
		private ZallaFen.Controls.IO.SDMultiLineTextBox ptxtRemark;
		private System.Windows.Forms.Label lblRemark;
		private System.Windows.Forms.Label lblServiceTextField1;
		private ZallaFen.Controls.IO.SDTextBox txtServiceTextField1;
		private System.Windows.Forms.Label lblServiceSingleField1;
		private ZallaFen.Controls.IO.SDCalcEdit txtServiceSingleField1;
		private System.Windows.Forms.Label lblServiceTextField3;
		private ZallaFen.Controls.IO.SDTextBox txtServiceTextField3;
		private System.Windows.Forms.Label lblServiceTextField2;
		private ZallaFen.Controls.IO.SDTextBox txtServiceTextField2;
		private System.Windows.Forms.Label lblServiceSingleField2;
		private ZallaFen.Controls.IO.SDCalcEdit txtServiceSingleField2;
		private DevExpress.XtraEditors.PanelControl pnlChanges;
		private ZallaFen.Controls.IO.SDTextBox ptxtLastUpdated;
		private ZallaFen.Controls.IO.SDTextBox ptxtLastUser;
		private System.Windows.Forms.Label label2;
		private ZallaFen.Controls.SDDateTimePicker dtDateOfReport;
		private ZallaFen.Controls.SDDateTimePicker pdatNextMaintenance;
		private ZallaFen.Controls.SDDateTimePicker pdatLastMaintenance;
		
		/// <summary>
		/// Stores the settings and the object whose Details fill the tree. The settings are applied
		/// to the form twice: SetFormValues runs before the designer controls are created and
		/// SetupForm after. Keep that order when changing this constructor. The error-group and
		/// file-attachment tables both use the settings' connection.
		/// </summary>
		public frmObjectsDetails(AppSettings clsX, ZenlaVik.Tables.Objects clsObject)
		{
			mclsAppSettings = clsX;
			mclsAppSettings.SetFormValues(this);
			InitializeComponent();
			mclsAppSettings.SetupForm(this);
			mclsObject = clsObject;
			mclsErrorGroups = new Error_Groups(mclsAppSettings.Connection);
			mclsFileAttachments = new FileAttachments(mclsAppSettings.Connection);
		}
		
		#region "Properties"

		/// <summary>
		/// Delegates the check to ScreenHandler for the whole form rather than tracking changes in
		/// a field here.
		/// </summary>
		private bool IsModified
		{
			get
			{
				return ZallaFen.ScreenHandler.IsModified(this);
			}
		}
		
		/// <summary>
		/// Row handles of all selected rows in the records grid, as reported by the DevExpress
		/// view.
		/// </summary>
		private int[] SelectedRows
		{
			get
			{
				return GridView1.GetSelectedRows();
			}
		}

		/// <summary>
		/// Same as SelectedRows, but for the external-documents grid.
		/// </summary>
		private int[] SelectedRowsExternal
		{
			get
			{
				return GridViewExternal.GetSelectedRows();
			}
		}
		
		/// <summary>
		/// First selected row of the records grid. If the helper throws for any reason, the result
		/// is -1; indexing [0] on an empty result array is one such case.
		/// </summary>
		private int CurrentRow
		{
			get
			{
				try
				{
					return SDGridHelper.SelectedRowIndex(grdRecords)[0];
				}
				catch {
					return -1;
				}
			}
			// The setter passes the index straight to the helper, with no range check here.
			set
			{
				SDGridHelper.SetSelectedRowIndex(grdRecords, value);
			}
		}
		
		/// <summary>
		/// Same as CurrentRow, but for the external-documents grid; any exception yields -1.
		/// </summary>
		private int CurrentRowExternal
		{
			get
			{
				try
				{
					return SDGridHelper.SelectedRowIndex(grdExternalDocuments)[0];
				}
				catch
				{
					return -1;
				}
			}
			set
			{
				SDGridHelper.SetSelectedRowIndex(grdExternalDocuments, value);
			}
		}

		/// <summary>
		/// Returns the Details table held by mclsObject, so callers work on the same table this
		/// form uses to build its tree.
		/// </summary>
		public ZenlaVik.Tables.Objects_Details Details
		{
			get
			{
                return mclsObject.Details;
			}
		}

		#endregion
		
		/// <summary>
		/// Draws the form border with the library painter, using the global default WinForms font
		/// name.
		/// </summary>
		protected override DevExpress.Skins.XtraForm.FormPainter CreateFormBorderPainter() {
            return new ZallaFen.XtraFormPainter(this, base.LookAndFeel, ZallaFen.GlobalSettings.WinFormsDefaultFontName);
        }
		private void FillTreeview(DevExpress.XtraTreeList.Nodes.TreeListNode selectNode)
		{
			/// <summary>
			/// Baumansicht füllen
			/// </summary>
			try {
				// Stays true for the whole rebuild; the finally block resets it even when a query
				// throws and the catch shows the exception.
				mbIgnoreAfterSelect = true;
				tvwDetails.BeginUpdate();
				tvwDetails.BeginUnboundLoad();
				tvwDetails.Nodes.Clear();
				DevExpress.XtraTreeList.Nodes.TreeListNode oDetail;
				// Throw handling makes a failed detail query jump to the catch block, so the tree
				// is left cleared.
				foreach (DataRow el in mclsObject.Details.Query("", ZallaFen.ExHandler.enuExHandling.Throw).Rows) {
					string sParams = "|IdCompany=" + el["IdCompany"].ToString() + "|IdDocType=" + el["IdDocType"].ToString() + "|IdDoc=" + el["IdDoc"].ToString() + "|Line=" + el["Line"].ToString();
					// CR/LF pairs become spaces so a multi-line description fits on one tree row.
					string sDescription = DataHandler.CString(el["Description"]).Replace("\r\n", " ");
					oDetail = tvwDetails.AddNode(el["Line"].ToString(), sDescription);
					oDetail.Tag = "NodeType=" + cNodeTypeObjectDetail + sParams;
					// Details.Line is set to this row before History.Query runs. After the loop it
					// still holds the Line of the last detail row.
					mclsObject.Details.Line = el["Line"];
					foreach (DataRow oHistoryDatas in mclsObject.Details.History.Query(null, ZallaFen.ExHandler.enuExHandling.Throw).Rows) {
						// The formatted date is used for both node columns and as the DateOfReport
						// value in the tag, so a report node is identified by its displayed date.
						string sDateOfReport = DataHandler.FormatValue(oHistoryDatas["DateOfReport"], ZallaFen.DataTypes.enuSDTypeCodes.SDDate);
						DevExpress.XtraTreeList.Nodes.TreeListNode oHistory = tvwDetails.AppendNode(new object[]{sDateOfReport, sDateOfReport}, oDetail);
						oHistory.Tag = "NodeType=" + cNodeTypeDetailReport + sParams + "|DateOfReport=" + sDateOfReport;
					}
					// Placeholder for a new report: its first column is empty and its tag ends
					// with an empty "DateOfReport=".
					DevExpress.XtraTreeList.Nodes.TreeListNode oNewHistory = tvwDetails.AppendNode(new object[]{"", mcNewItem}, oDetail);
					oNewHistory.Tag = "NodeType="+ cNodeTypeDetailReport + sParams + "|DateOfReport=" ;
				}
				// The top-level placeholder's tag has no Line. GetValue("Line", -1) therefore
				// yields -1, and copy, move and service-order creation ignore this node.
				oDetail = tvwDetails.AddNode("", mcNewItem);
				oDetail.Tag = "NodeType=" + cNodeTypeObjectDetail;
				tvwDetails.EndUnboundLoad();
				tvwDetails.EndUpdate();
				// Nodes are expanded only when the ini setting asks for it; otherwise the tree
				// stays collapsed after each rebuild.
				if (mclsAppSettings.IniValues.ObjectDetailTreeViewExpandNodes) {
					tvwDetails.ExpandAll();
				}
				if (selectNode != null) {
					// The old node object no longer belongs to the tree after Clear, so the
					// matching node is found again by its Tag string. This works because the tags
					// are rebuilt from the same data.
					tvwDetails.FocusedNode = tvwDetails.FindNodeByTag(selectNode.Tag);
				}
			}
			catch (Exception Ex) {
				mclsAppSettings.ExHandler.ShowException(Ex);
			}
			finally {
				mbIgnoreAfterSelect = false;
			}
		}
		
		/// <summary>
		/// Opens a merchandise document of type 20, prefilled from the selected detail and the
		/// object's address. It returns true only after the form has been shown. It returns false
		/// when nothing is selected, when the node is not a detail with a Line, when the address
		/// cannot be read (read quietly, without a message), or when an exception occurs before
		/// Show.
		/// </summary>
		private bool GenerateServiceOrder()
		{
			bool result = false;
			try {
				DevExpress.XtraTreeList.Nodes.TreeListNode oNode = tvwDetails.SelectedNode;
				if (oNode == null) return false;
				ZallaFen.ParamString clsParam = new ZallaFen.ParamString(oNode.Tag.ToString());
				int iNodeType = System.Convert.ToInt32(clsParam.GetValue("NodeType", -1));
				int iLine = System.Convert.ToInt32(clsParam.GetValue("Line", -1));
				// Comparing with -1 excludes the top-level "<>" node, whose tag has no Line;
				// report nodes fail the node-type test.
				if (iNodeType == DataHandler.CInt(cNodeTypeObjectDetail) && iLine != -1 && mclsObject.Adress.Read(mclsObject.IdAdress.ToString(), ZallaFen.ExHandler.enuExHandling.Quiet))
				{
					int iIdCompany = System.Convert.ToInt32(clsParam.GetValue("IdCompany", 0));
					int iIdDocType = System.Convert.ToInt32(clsParam.GetValue("IdDocType", 0));
					int iDocNumber = System.Convert.ToInt32(clsParam.GetValue("IdDoc", 0));
					// Takes the default parameters of a type-20 document for the application's
					// company; the IdCompany value is then replaced by the one from the node's
					// tag.
					ZallaFen.ParamString cstrParam = new DocsMerchandise(mclsAppSettings.Connection, mclsAppSettings.IdCompany, 20, mclsAppSettings.IniValues.Docs_CalculateDistinctSums).DefaultParamString;
					cstrParam.SetValue("IdCompany", iIdCompany.ToString());
					cstrParam.SetValue("IdAdress", mclsObject.IdAdress.ToString());
					cstrParam.SetValue("IdObject", mclsObject.IdDoc.ToString());
					// Both Line and IdLine receive the detail's line number, so the new document
					// refers to this detail.
					cstrParam.SetValue("Line", iLine.ToString());
					cstrParam.SetValue("IdLine", iLine.ToString());
					cstrParam.SetValue("CompanyName1", mclsObject.Adress.CompanyName1.ToString());
					cstrParam.SetValue("CompanyName2", mclsObject.Adress.CompanyName2.ToString());
					cstrParam.SetValue("Street", mclsObject.Adress.Street.ToString());
					cstrParam.SetValue("Zip", mclsObject.Adress.Zip.ToString());
					cstrParam.SetValue("IdCountry", mclsObject.Adress.IdCountry.ToString());
					cstrParam.SetValue("City", mclsObject.Adress.City.ToString());
					// The form is opened non-modally with the same document type 20 and the filled
					// parameters; this method does not wait for it.
					frmDocsMerchandise frm = new frmDocsMerchandise(mclsAppSettings, 20, cstrParam);
					frm.Show();
					result = true;
				}
				return result;
			}
			catch (Exception Ex) {
				mclsAppSettings.ExHandler.ShowException(Ex);
				return result;
			}
		}

		/// <summary>
		/// Selects the top-level node whose tag has the given Line. Only the direct children of the
		/// tree are scanned, so report nodes are never matched, and the first match wins. An empty
		/// or null sLine does nothing, and any exception is swallowed, leaving the selection as it
		/// was.
		/// </summary>
		private void TreeviewSelectNode(string sLine)
		{
			/// <summary>
			/// Treeview-Knoten anhand der des Lfd. Nr. des Detailobjektes markieren
			/// </summary>
			try {
				if (!string.IsNullOrEmpty(sLine)) {
					foreach (DevExpress.XtraTreeList.Nodes.TreeListNode oNode in tvwDetails.Nodes) {
						ZallaFen.ParamString clsParamString = new ZallaFen.ParamString(Convert.ToString(oNode.Tag));
						if (clsParamString.GetValue("Line").ToString() == sLine)
						{
							tvwDetails.SelectedNode = oNode;
							break;
						}
					}
				}
			}
			catch {
			}
		}
		
		/// <summary>
		/// Reads a data-sheet XML file and uses its element names to relabel and show controls on
		/// four panels. A label whose Name equals a child element of a DataSheet node gets that
		/// element's Description attribute as its text and is made visible. For example, an element
		/// lblTextField1 with Description "Colour" turns the label lblTextField1 into "Colour".
		/// Labels are only ever shown here, never hidden, so labels shown by an earlier import stay
		/// visible.
		/// </summary>
		private void ImportFieldNames(string sFilePath)
		{
			/// <summary>
			/// Zuordung von Steuernamen invokativ aus der Datenblatt-Datei entnehmen
			/// </summary>
			/// <param name="sFilePath"></param>
			try {
				// A path without a colon is treated as relative and prefixed with the application
				// path by plain string concatenation.
				if (sFilePath.IndexOf(":") < 0) {
					sFilePath = AppSettings.AppPath + sFilePath;
				}
				if (!File.Exists(sFilePath)) {
					mclsAppSettings.DisplayMessage("Zugeordnete Datei wurde nicht gefunden!" + "\r\n" + sFilePath);
					return;
				}
				ZallaFen.XML.SDXML oXml = new ZallaFen.XML.SDXML(sFilePath);
				// Files that are not ZenlaVik XML documents are skipped without any message.
				if (oXml.IsZenlaVikXmlDocument) {
					oXml.GetDocument();
						// A null node list means the document has no usable DataSheet content, and
						// the user gets the wrong-document-type message at the else branch.
						XmlNodeList NodeList = oXml.NodeList("DataSheet");
						if (NodeList != null) {
							for (int i = 0; i < NodeList.Count; i++) {
								if (NodeList[i].Name == "DataSheet") {
									ZallaFen.ParamString cstr;
									for (int j = 0; j < NodeList[i].ChildNodes.Count; j++) {
										// Controls are matched by their exact runtime type name
										// ("Label", "LabelControl", "SDTextBox"). Subclasses and
										// other editor types, such as the SDCalcEdit single-field
										// editors, are neither relabelled nor shown by these
										// loops.
										foreach (Control obj in pnlDataSheet.Controls) {
											if (obj.GetType().Name == "Label") {
												cstr = oXml.GetAttributes(NodeList[i].ChildNodes[j]);
												if (NodeList[i].ChildNodes[j].Name == obj.Name) {
													obj.Text = cstr.GetValue("Description").ToString();
													obj.Visible = true;
												}
											}
											// Every SDTextBox on the data-sheet panel is shown,
											// whether or not the file names it.
											if (obj.GetType().Name == "SDTextBox") {
												obj.Visible = true;
											}
										}
										foreach (Control obj in panelSecurity.Controls) {
											// The security panel is matched on "LabelControl"
											// instead of "Label", so only DevExpress label
											// controls there are relabelled.
											if (obj.GetType().Name == "LabelControl") {
												cstr = oXml.GetAttributes(NodeList[i].ChildNodes[j]);
												if (NodeList[i].ChildNodes[j].Name == obj.Name) {
													obj.Text = cstr.GetValue("Description").ToString();
													obj.Visible = true;
												}
											}
											if (obj.GetType().Name == "SDTextBox") {
												obj.Visible = true;
											}
										}
										foreach (Control obj in pnlGeneral.Controls) {
											if (obj.GetType().Name == "Label") {
												// On the general panels only names containing
												// "TextField" or "SingleField" after the first
												// character qualify. "lblTextField1" matches at
												// index 3, but a name starting with "TextField"
												// gives index 0 and is skipped.
												if (obj.Name.IndexOf("TextField") > 0 | obj.Name.IndexOf("SingleField") > 0) {
													cstr = oXml.GetAttributes(NodeList[i].ChildNodes[j]);
													if (NodeList[i].ChildNodes[j].Name == obj.Name) {
														obj.Text = cstr.GetValue("Description").ToString();
														obj.Visible = true;
													}
												}
											}
											if (obj.GetType().Name == "SDTextBox") {
												if (obj.Name.IndexOf("TextField") > 0 | obj.Name.IndexOf("SingleField") > 0) {
													obj.Visible = true;
												}
											}
										}
										foreach (Control obj in pnlServiceGeneral.Controls) {
											if (obj.GetType().Name == "Label") {
												if (obj.Name.IndexOf("TextField") > 0 | obj.Name.IndexOf("SingleField") > 0) {
													cstr = oXml.GetAttributes(NodeList[i].ChildNodes[j]);
													if (NodeList[i].ChildNodes[j].Name == obj.Name) {
														obj.Text = cstr.GetValue("Description").ToString();
														obj.Visible = true;
													}
												}
											}
											if (obj.GetType().Name == "SDTextBox") {
												if (obj.Name.IndexOf("TextField") > 0 | obj.Name.IndexOf("SingleField") > 0) {
													obj.Visible = true;
												}
											}
										}
									}
								}
							}
						}
						else {
							mclsAppSettings.DisplayMessage("Falscher Dokumenttyp!");
						}
					}
				}
				catch (Exception ex) {
					mclsAppSettings.ExHandler.ShowException(ex);
				}
		}
		
		/// <summary>
		/// Copies the selected detail and selects the copy. This only happens when Details is
		/// loaded, the selected node is a detail node, and its Line is positive. The detail is read
		/// first so that Copy works on the selected line. Copy's result is used as the new line
		/// number, and 0 means nothing was copied, so the tree is left unchanged.
		/// </summary>
		private void CopyDetailObject()
		{
			/// <summary>
			/// Detailobjekt kopieren
			/// </summary>
			/// <remarks>1002</remarks>
			try {
				if (!mclsObject.Details.IsNothing) {
					DevExpress.XtraTreeList.Nodes.TreeListNode node = tvwDetails.SelectedNode;
					if (node == null) {
						return;
					}
					ZallaFen.ParamString clsParam = new ZallaFen.ParamString(node.Tag.ToString());
					int iNodeType = System.Convert.ToInt32(clsParam.GetValue("NodeType", -1));
					int iIdCompany = System.Convert.ToInt32(clsParam.GetValue("IdCompany", 0));
					int iIdDocType = System.Convert.ToInt32(clsParam.GetValue("IdDocType", 0));
					int iIdDoc = System.Convert.ToInt32(clsParam.GetValue("IdDoc", 0));
					int iLine = System.Convert.ToInt32(clsParam.GetValue("Line", -1));
					if (iNodeType == cNodeTypeObjectDetail && iLine > 0) {
                        int iNewLineNumber = 0;
						mclsObject.Details.Read(iLine.ToString(), ZallaFen.ExHandler.enuExHandling.Show);
                        iNewLineNumber = mclsObject.Details.Copy();
						if (iNewLineNumber != 0) {
							// The tree is rebuilt without reselecting the old node, so the copy's
							// top-level node can be selected by its new line number instead.
							FillTreeview(null);
							TreeviewSelectNode(iNewLineNumber.ToString());
						}
					}
				}
			}
			catch (Exception Ex) {
				mclsAppSettings.ExHandler.ShowException(Ex);
			}
		}
		
		/// <summary>
		/// Moves the selected detail to another object that the user picks in a search dialog. The
		/// search is limited to this object's document type, and the dialog title comes from
		/// DocText. The move needs the same preconditions as copying, a non-empty selection from
		/// the dialog, and a Yes to the confirmation question. When MoveToObject returns non-zero,
		/// the tree is rebuilt and the first node is selected, and the form leaves edit mode with
		/// focus on the tree.
		/// </summary>
		private void DetailObjectMoveTo()
		{
			/// <summary>
			/// Detailobjekt verschieben
			/// </summary>
			try {
				if (!mclsObject.Details.IsNothing) {
					DevExpress.XtraTreeList.Nodes.TreeListNode node = tvwDetails.SelectedNode;
					if (node == null) {
						return;
					}
					ZallaFen.ParamString clsParam = new ZallaFen.ParamString(node.Tag.ToString());
					int iNodeType = System.Convert.ToInt32(clsParam.GetValue("NodeType", -1));
					int iIdCompany = System.Convert.ToInt32(clsParam.GetValue("IdCompany", 0));
					int iIdDocType = System.Convert.ToInt32(clsParam.GetValue("IdDocType", 0));
					int iIdDoc = System.Convert.ToInt32(clsParam.GetValue("IdDoc", 0));
					int iLine = System.Convert.ToInt32(clsParam.GetValue("Line", -1));
					if (iNodeType == cNodeTypeObjectDetail && iLine > 0) {
						mclsObject.Details.Read(iLine.ToString(), ZallaFen.ExHandler.enuExHandling.Show);
						string sNewObject = "";
						// SelectedID is read inside the using block, before the modal search form
						// is disposed; an empty ID ends the method without a question.
						using (frmObjectsSearching frm = new frmObjectsSearching(mclsAppSettings, false)) {
							frm.miParamDocType = DataHandler.CInt(mclsObject.IdDocType);
							frm.Text = mclsObject.DocText(DataHandler.CInt(mclsObject.IdDocType));
							frm.ShowDialog();
							sNewObject = frm.SelectedID;
						}
						if (!string.IsNullOrEmpty(sNewObject)) {
							string sQuestion = "Wollen Sie das aktuelle Detailobjekt (" + mclsObject.Details.Description + ") wirklich auf das gewählte Objekt verschieben ?";
							if (mclsAppSettings.DisplayDialog(sQuestion) == DialogResult.Yes) {
								// A return value of 0 from MoveToObject leaves the tree and edit
								// mode untouched.
								if (mclsObject.Details.MoveToObject(sNewObject) != 0) {
									FillTreeview(null);
									if (tvwDetails.Nodes.Count > 0) {
										tvwDetails.SelectedNode = tvwDetails.Nodes[0];
									}
									DetailsSwitchEditMode(false);
									tvwDetails.Focus();
								}
							}
						}
					}
				}
			}
			catch (Exception Ex) {
				mclsAppSettings.ExHandler.ShowException(Ex);
			}
		}
	}
}
