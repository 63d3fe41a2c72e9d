/*
 * A DevExpress form that loads a document's position and calculation-group tables, shows a
 * recalculation panel with a chart, and has tab pages of banded grids for working times, loans,
 * delivery notes, material, invoices, activities and additional documents. The constructor must
 * run before anything else, since it wires the settings object, the form layout and the document
 * and article table objects. Helper properties then read the shared DataTables and the grid
 * selected on the active tab. The flags mbOkClicked and mbModified decide whether CancelEdit asks
 * to save before the form closes.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraCharts;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.BandedGrid;
using SDHelpers;
using ZallaFen;

namespace ZenlaVik
{
	public partial class frmOrderDetails : DevExpress.XtraEditors.XtraForm
	{
		/// <summary>
		/// Supplies the database connection, form setup, context menus and the exception handler
		/// that every catch block in this form reports through.
		/// </summary>
		private AppSettings mclsAppSettings;
		private ZenlaVik.Tables.DocsMerchandise mclsDocs;
		private ZenlaVik.Tables.Articles mclsArticles;
		/// <summary>
		/// PosRowsCount reads this table with no null check and no try/catch, so it must be
		/// assigned before that property is used.
		/// </summary>
		private DataTable mdtblPos;
		/// <summary>
		/// CalcRowsCount reads this table unguarded, while DistributableValues catches a failure
		/// here and returns 0 instead.
		/// </summary>
		private DataTable mdtblCalcGroup;
		private SDLocalizer localizer;
		private bool mbHasLinkedDocs;
		/// <summary>
		/// Public so the code that shows the form can read whether OK was pressed; when true,
		/// CancelEdit closes without asking to save.
		/// </summary>
		public bool mbOkClicked;
		/// <summary>
		/// Only when this is set does CancelEdit offer to save, so edits that never set it are
		/// closed without a prompt.
		/// </summary>
		private bool mbModified;
		private double dblTempSumDifference;
		private DevExpress.XtraEditors.SimpleButton btnOk;
		private DevExpress.XtraEditors.SimpleButton btnCancel;
		private GroupBox fraReCalculation;
		private Label lblSumCaption;
		private ZallaFen.Controls.IO.SDCalcEdit sdtxtSum;
		private Label lblIndeed;
		private Label lblPurchaseArticleIndeed;
		private Label lblArticle;
		private Label lblMisc;
		private ZallaFen.Controls.IO.SDCalcEdit ptxtPurchaseMiscIndeed;
		private Label lblSalary;
		private Label lblPurchaseSalaryIndeed;
		private Label lblTotalAmount;
		private Label lblTotalAmountIndeed;
		private Label lblAcountCover;
		private Label lblAcountCoverIndeed;
		private Label lblHours;
		private Label lblHoursIndeed;
		private ChartControl chartControl1;
		private DevExpress.XtraEditors.RadioGroup GroupSelection;
		private DevExpress.Utils.ToolTipController toolTip1;
		private Label lblManufacturingIndeed;
		private Label lblManufactory;
		private Label lblManufacturingDifference;
		private Label lblPurchaseArticleDifference;
		private Label lblDifference;
		private Label lblPurchaseMiscDifference;
		private Label lblPurchaseSalaryDifference;
		private Label lblHoursDifference;
		private Label lblAcountCoverDifference;
		private Label lblTotalAmountDifference;
		private Label lblSumDifference;
		private DevExpress.XtraEditors.SimpleButton btnChangeSum;
		private DevExpress.XtraEditors.SimpleButton btnCouldbe;
		private ZallaFen.Controls.IO.SDComboBox pcmbDocsGroups;
		private Label lblCalcGroups;
		private DevExpress.XtraEditors.SimpleButton btnNullAll;
		private DevExpress.XtraTab.XtraTabControl TabControlDetails;
		private DevExpress.XtraTab.XtraTabPage TabPageGeneral;
		private DevExpress.XtraTab.XtraTabPage TabPageWorkingTimes;
		private DevExpress.XtraEditors.PanelControl panelControl1;
		private DevExpress.XtraGrid.GridControl grdRecords;
		private AdvBandedGridView GridView1;
		private SDGridBand gridBand1;
		private DevExpress.XtraTab.XtraTabPage TabPageLoan;
		private DevExpress.XtraEditors.PanelControl panelControl2;
		private DevExpress.XtraGrid.GridControl grdLoanRecords;
		private AdvBandedGridView GridViewLoan;
		private SDGridBand gridBandLoan;
		private DevExpress.XtraTab.XtraTabPage TabPageDeliveryNotes;
		private DevExpress.XtraEditors.PanelControl panelControl3;
		private DevExpress.XtraGrid.GridControl grdDeliveryNotes;
		private AdvBandedGridView GridViewDeliveryNotes;
		private SDGridBand gridBandDeliveryNotes;
		private ZallaFen.Controls.IO.SDTextBox txtSum1;
		private ZallaFen.Controls.IO.SDTextBox txtSum2;
		private DevExpress.XtraEditors.LabelControl lblSum1;
		private DevExpress.XtraEditors.LabelControl lblSum2;
		private DevExpress.XtraTab.XtraTabPage TabPageMaterialDelivered;
		private DevExpress.XtraEditors.PanelControl panelControl4;
		private DevExpress.XtraGrid.GridControl grdMaterial;
		private AdvBandedGridView GridViewMaterial;
		private SDGridBand gridBandMaterial;
		private DevExpress.XtraTab.XtraTabPage TabPageInvoices;
		private DevExpress.XtraEditors.PanelControl panelControl5;
		private DevExpress.XtraGrid.GridControl grdInvoices;
		private AdvBandedGridView GridViewInvoices;
		private SDGridBand gridBandInvoices;
		private DevExpress.XtraEditors.SimpleButton btnPrint;
		private ZallaFen.Controls.IO.SDTextBox txtMessage;
		private ZallaFen.Controls.IO.SDTextBox txtSum3;
		private DevExpress.XtraEditors.LabelControl lblSum3;
		private Label lblManufacturingIndeed2;
		private Label lblHoursIndeed2;
		private Label lblAcountCoverIndeed2;
		private Label lblTotalAmountIndeed2;
		private Label lblPurchaseSalaryIndeed2;
		private ZallaFen.Controls.IO.SDCalcEdit ptxtPurchaseMiscIndeed2;
		private Label lblPurchaseArticleIndeed2;
		private Label label7;
		private Label lblSalesArticleIndeed2;
		private Label lblSalesArticleDifference;
		private Label lblSalesArticleIndeed;
		private Label label4;
		private Panel line2;
		private Label lblPurchaseSalaryIndeed3;
		private Label lblPurchaseSalaryDifference2;
		private Label lblPurchaseSalaryIndeed4;
		private Label label5;
		private DevExpress.XtraTab.XtraTabPage TabPageActivities;
		private DevExpress.XtraEditors.PanelControl panelControl6;
		private DevExpress.XtraGrid.GridControl gridControlActivities;
		private AdvBandedGridView GridViewActivities;
		private SDGridBand gridBandActivities;
		private DevExpress.XtraTab.XtraTabPage TabPageAdditionalType;
		private DevExpress.XtraEditors.PanelControl panelControl7;
		private DevExpress.XtraGrid.GridControl grdAdditionalDoc;
		private AdvBandedGridView GridViewAdditionalDoc;
		private SDGridBand gridBandAdditionalDoc;
		private IContainer components;
		private SDCustomFormatter SDFormatter = new SDCustomFormatter();

		/// <summary>
		/// SetFormValues runs before InitializeComponent and SetupForm after it. The chart's
		/// context menu can only be attached once InitializeComponent has created chartControl1.
		/// The article table opens on the same connection the settings object holds.
		/// </summary>
		public frmOrderDetails(AppSettings clsX, ZenlaVik.Tables.DocsMerchandise clsDocs)
		{
			mclsAppSettings = clsX;
			mclsAppSettings.SetFormValues(this);
			InitializeComponent();
			mclsAppSettings.SetupForm(this);
			chartControl1.ContextMenuStrip = mclsAppSettings.ContextMenue("ChartStandard");
			localizer = new SDLocalizer();
			mclsDocs = clsDocs;
			mclsArticles = new ZenlaVik.Tables.Articles(mclsAppSettings.Connection);
		}

		private int CalcRowsCount
		{
			get
			{
				return mdtblCalcGroup.Rows.Count;
			}
		}

		/// <summary>
		/// Counts the calculation-group rows that can receive a share of a sum. Any exception, such
		/// as a missing column or an unassigned table, is shown to the user and reported as 0, so
		/// callers see nothing to distribute.
		/// </summary>
		private int DistributableValues
		{
			get
			{
				try
				{
					// Example: rows (A, qty 2), (M, qty 0), (G, qty 1.5) and (X, qty 4) give a
					// count of 2, because M has zero quantity and X is not one of the three types.
					int iCount = 0;
					int iRows = mdtblCalcGroup.Rows.Count;
					for (int iRow = 0; iRow < iRows; iRow++)
					{
						// The PosType value is read as a string, so "A", "M" and "G", the types
						// DistributeSum gives a share, must match exactly, case included. A row
						// with any other code, or none, or with a quantity of zero, which
						// DistributeSum cannot give a share, is not counted.
						string strPosType = ParamString.FromDataRow(mdtblCalcGroup.Rows[iRow]).GetValue("PosType").ToString();
						if ((strPosType == "A" || strPosType == "M" || strPosType == "G") && DataHandler.CFloat(mdtblCalcGroup.Rows[iRow]["Quantity"]) != 0f)
						{
							iCount++;
						}
					}
					return iCount;
				}
				catch (Exception ex)
				{
					mclsAppSettings.ExHandler.ShowException(ex);
					return 0;
				}
			}
		}

		/// <summary>
		/// Returns the row handle of the first selected row in the grid on the active tab page. The
		/// General tab and any unlisted page give -1. An empty selection makes the [0] index throw,
		/// and the catch turns that into -1 as well.
		/// </summary>
		private int CurrentRowIndex
		{
			get
			{
				try
				{
					int iRowIndex = -1;
					// Tab pages are matched by their Name string, so renaming a page in the
					// designer makes it fall through to -1 without any error.
					switch (TabControlDetails.SelectedTabPage.Name)
					{
						case "TabPageWorkingTimes":
							iRowIndex = ((AdvBandedGridView)grdRecords.DefaultView).GetSelectedRows()[0];
							break;
						case "TabPageLoan":
							iRowIndex = ((AdvBandedGridView)grdLoanRecords.DefaultView).GetSelectedRows()[0];
							break;
						case "TabPageDeliveryNotes":
							iRowIndex = ((AdvBandedGridView)grdDeliveryNotes.DefaultView).GetSelectedRows()[0];
							break;
						case "TabPageMaterialDelivered":
							iRowIndex = ((AdvBandedGridView)grdMaterial.DefaultView).GetSelectedRows()[0];
							break;
						case "TabPageInvoices":
							iRowIndex = ((AdvBandedGridView)grdInvoices.DefaultView).GetSelectedRows()[0];
							break;
						case "TabPageActivities":
							iRowIndex = ((AdvBandedGridView)gridControlActivities.DefaultView).GetSelectedRows()[0];
							break;
						case "TabPageAdditionalType":
							iRowIndex = ((AdvBandedGridView)grdAdditionalDoc.DefaultView).GetSelectedRows()[0];
							break;
						case "TabPageGeneral":
							break;
					}
					return iRowIndex;
				}
				catch
				{
					return -1;
				}
			}
		}

		private int PosRowsCount
		{
			get
			{
				return mdtblPos.Rows.Count;
			}
		}

		/// <summary>
		/// Draws the form border and caption with the application's global default WinForms font
		/// instead of the skin default.
		/// </summary>
		protected override DevExpress.Skins.XtraForm.FormPainter CreateFormBorderPainter()
		{
			return new XtraFormPainter(this, LookAndFeel, GlobalSettings.WinFormsDefaultFontName);
		}

		/// <summary>
		/// Returns true when the form may close. With OK already clicked or nothing modified, it
		/// returns true at once. Yes returns RecordUpdate's result, so a failed save keeps the form
		/// open. No discards and closes, and Cancel or any other answer returns false.
		/// </summary>
		private bool CancelEdit()
		{
			bool bResult = true;
			try
			{
				if (!mbOkClicked && mbModified)
				{
					switch (mclsAppSettings.ExHandler.DlgSaveChanges())
					{
						case DialogResult.Yes:
							if (RecordUpdate())
							{
								bResult = true;
							}
							else
							{
								bResult = false;
							}
							break;
						case DialogResult.No:
							bResult = true;
							break;
						default:
							bResult = false;
							break;
					}
				}
				return bResult;
			}
			catch (Exception ex)
			{
				mclsAppSettings.ExHandler.ShowException(ex);
				return bResult;
			}
		}
	}
}
