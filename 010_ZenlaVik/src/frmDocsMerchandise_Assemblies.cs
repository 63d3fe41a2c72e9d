/*
 * Edits the parts list (assembly) of one article version: a header record held in
 * mclsDocsAssemblies and position rows held in the DataTable mdtblPos, which is bound to the grid
 * grdPos. RecordDisplay loads the rows through a SQL join with the article table, then sets salary
 * and material prices per row from each article. Inserting, editing, deleting and indenting rows
 * all end in PosReNumber, which renumbers Line, recomputes those prices and refreshes the sums.
 * RecordUpdate writes the header and replaces all stored lines inside one transaction.
 * SwitchEditMode, CancelEdit and ChangesUpdated keep edit state and ask to save before a record is
 * left, printed or calculated. On confirm, the form leaves mbOkClicked, dblSumPurchase and
 * dblSumSales in public fields.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using SDImages;
using ZallaFen;
using ZallaFen.DBConnection;
using ZallaFen.Controls.IO;
using ZallaFen.Helpers;
using ZenlaVik.Tables;
using ExHandling = ZallaFen.ExHandler.enuExHandling;

namespace ZenlaVik
{
	public class frmDocsMerchandise_Assemblies : DevExpress.XtraEditors.XtraForm
	{
		/// <summary>
		/// Shared application context that supplies the connection, the exception handler, the INI
		/// values and the helpers for form setup and layout.
		/// </summary>
		private AppSettings mclsAppSettings;

		/// <summary>
		/// Position rows shown in grdPos, one DataRow per line. RecordDisplay replaces this
		/// reference with a copy of the query result and rebinds the grid, so code must not keep an
		/// older reference to the table.
		/// </summary>
		private DataTable mdtblPos;

		/// <summary>
		/// Deepest indent level. PosIndent caps Indent at the same value 6, and PosReNumber keeps
		/// one counter for each of the 6 levels.
		/// </summary>
		private const int cMaxIndent = 6;

		/// <summary>
		/// Set by row operations (delete, edit, indent) so IsModified reports changes that happen
		/// in the grid rather than in the screen controls.
		/// </summary>
		private bool mbEditFlag;

		/// <summary>
		/// Chosen in Init and applied in the Load handler, where it enables the calculation and
		/// delete-line menu items.
		/// </summary>
		private bool mbWithCalculation;

		/// <summary>
		/// Set in btnCheck_Click when the user confirms and picks Yes or No in the update prompt;
		/// the Cancel choice there resets it to false.
		/// </summary>
		public bool mbOkClicked;

		/// <summary>
		/// Purchase sum handed back after confirm: taken from the sum box on No, or from
		/// PurchasePriceIncludingAssemblies on Yes.
		/// </summary>
		public double dblSumPurchase;

		/// <summary>
		/// Sales sum handed back after confirm: taken from the sum box on No, or from
		/// CalcSalesPrice on Yes.
		/// </summary>
		public double dblSumSales;

		/// <summary>
		/// Base window caption captured in the Load handler; FormDisplayTitle appends the record
		/// key to it.
		/// </summary>
		private string msTitle = "";

		/// <summary>
		/// Read in the Load handler: empty opens no record, "new" creates one with defaults, and
		/// any other value is passed as the version to ReadAndDisplayRecord.
		/// </summary>
		public string msDefaultValue = "";

		/// <summary>
		/// Version key of the shown record as a string. Reads, navigation, deletion and printing
		/// pass it on, and RecordUpdate refreshes it after a save that may have assigned a new
		/// version.
		/// </summary>
		public string sAssemblyVersion = "0";

		/// <summary>
		/// Header record of the assembly; its Assembly member holds the line records that
		/// RecordUpdate and RecordDelete write.
		/// </summary>
		private DocsMerchandise_Details_AssembliesHeader mclsDocsAssemblies;

		/// <summary>
		/// Article lookup reused for every row: each Read overwrites its fields, so values must be
		/// taken right after the Read that loaded them.
		/// </summary>
		private Articles mclsArticles;

		/// <summary>
		/// Parameter set from the caller: RecordAdd reads IdArticle from it, and RecordUpdate
		/// writes back an AssemblyVersion when it assigns one.
		/// </summary>
		private ZallaFen.ParamString psDocs_Details;

		private Panel panel1;

		private Panel pnlDatas;

		private System.Windows.Forms.Label lblDescriptionLine2;

		private SDTextBox ptxtDescriptionLine1;

		private System.Windows.Forms.Label lblDescriptionLine1;

		private SDTextBox ptxtMatchcode;

		private System.Windows.Forms.Label lblMatchcode;

		private SDTextBox ptxtDescriptionLine2;

		private GridControl grdPos;

		private AdvBandedGridView GridView1;

		private SDTextBox ptxtId;

		private System.Windows.Forms.Label lblId;

		private ContextMenuStrip cmnuPosition;

		private ToolStripMenuItem cmnuEdit_PosDatas;

		private ToolStripMenuItem cmnuEdit_DeleteLine;

		private ToolStripMenuItem cmnuAdd_Article;

		private ToolStripMenuItem cmnuInsert_Article;

		private SimpleButton btnDelete;

		private SimpleButton btnCheck;

		private SimpleButton btnEdit;

		private SimpleButton btnCancel;

		private DevExpress.XtraBars.BarManager barManager1;

		private DevExpress.XtraBars.Bar bar1;

		private DevExpress.XtraBars.BarSubItem mnuDoc;

		private DevExpress.XtraBars.BarDockControl barDockControlTop;

		private DevExpress.XtraBars.BarDockControl barDockControlBottom;

		private DevExpress.XtraBars.BarDockControl barDockControlLeft;

		private DevExpress.XtraBars.BarDockControl barDockControlRight;

		private DevExpress.XtraBars.BarSubItem mnuEdit;

		private DevExpress.XtraBars.BarLargeButtonItem mnuDoc_Edit;

		private DevExpress.XtraBars.BarLargeButtonItem mnuDoc_Delete;

		private DevExpress.XtraBars.BarLargeButtonItem mnuDoc_Preview;

		private DevExpress.XtraBars.BarLargeButtonItem mnuDoc_Print;

		private DevExpress.XtraBars.BarLargeButtonItem mnuDoc_Save;

		private DevExpress.XtraBars.BarLargeButtonItem mnuDoc_Close;

		private DevExpress.XtraBars.BarLargeButtonItem mnuEdit_Calculation;

		private DevExpress.XtraBars.BarSubItem mnuEdit_AddLine;

		private DevExpress.XtraBars.BarLargeButtonItem mnuEdit_AddLine_Title;

		private DevExpress.XtraBars.BarLargeButtonItem mnuEdit_AddLine_Article;

		private DevExpress.XtraBars.BarSubItem mnuEdit_InsertLine;

		private DevExpress.XtraBars.BarLargeButtonItem mnuEdit_InsertLine_Title;

		private DevExpress.XtraBars.BarLargeButtonItem mnuEdit_InsertLine_Article;

		private DevExpress.XtraBars.BarLargeButtonItem mnuEdit_DeleteLine;

		private DevExpress.XtraBars.BarLargeButtonItem mnuEdit_IndentDecrease_Line;

		private DevExpress.XtraBars.BarLargeButtonItem mnuEdit_IndentIncrease_Line;

		private ToolStripMenuItem cmnuDocEdit;

		private ToolStripSeparator toolStripSeparator2;

		private ToolStripSeparator toolStripSeparator1;

		private ToolStripSeparator toolStripSeparator3;

		private ToolStripMenuItem cmnuPos_IndentDecrease_Line;

		private ToolStripMenuItem cmnuPos_IndentIncrease_Line;

		private SDMultiLineTextBox ptxtDescriptionDetails;

		private System.Windows.Forms.Label lblDescription;

		private SDTextBox txtSalesSum;

		private SDTextBox txtPurchaseSum;

		private System.Windows.Forms.Label lblSumSales;

		private System.Windows.Forms.Label lblSumPurchase;

		private System.ComponentModel.IContainer components;

		/// <summary>
		/// True when either a grid operation set mbEditFlag or ScreenHandler sees changed controls.
		/// The setter only changes mbEditFlag, so RecordUpdate also calls
		/// ScreenHandler.ClearModifiedFlag to reset both sources.
		/// </summary>
		private bool IsModified
		{
			get
			{
				return mbEditFlag || ScreenHandler.IsModified(this);
			}
			set
			{
				mbEditFlag = value;
			}
		}

		/// <summary>
		/// Index of the first selected grid row. Any failure of the selection lookup, such as an
		/// empty selection, yields -1, which the row methods treat as "no row".
		/// </summary>
		private int CurrentRowIndex
		{
			get
			{
				try
				{
					return SDGridHelper.SelectedRowIndex(grdPos)[0];
				}
				catch
				{
					return -1;
				}
			}
			set
			{
				SDGridHelper.SetSelectedRowIndex(grdPos, value);
			}
		}

		/// <summary>
		/// True when the assemblies module is not installed; it marks the title and is passed to
		/// the article-line dialog.
		/// </summary>
		private bool RunsInDemoMode
		{
			get
			{
				if (!mclsAppSettings.IsArticleAssembliesModulInstalled)
				{
					return true;
				}
				return false;
			}
		}

		/// <summary>
		/// The order is needed: SetFormValues runs before the controls exist, SetupForm after
		/// InitializeComponent has built them, and Init then creates the data objects on the shared
		/// connection with calculation enabled.
		/// </summary>
		public frmDocsMerchandise_Assemblies(AppSettings clsX, ZallaFen.ParamString details)
		{
			mclsAppSettings = clsX;
			mclsAppSettings.SetFormValues(this);
			InitializeComponent();
			mclsAppSettings.SetupForm(this);
			psDocs_Details = details;
			Init(clsX, withCalculation: true);
		}

		/// <summary>
		/// Creates the header and article objects on the shared connection. The grid table itself
		/// is built later in the Load handler.
		/// </summary>
		private void Init(AppSettings clsX, bool withCalculation)
		{
			mclsAppSettings.AssigneImageToContextMenuStrip(cmnuPosition);
			mbWithCalculation = withCalculation;
			mclsDocsAssemblies = new DocsMerchandise_Details_AssembliesHeader(mclsAppSettings.Connection);
			mclsArticles = new Articles(mclsAppSettings.Connection);
		}

		/// <summary>
		/// Builds the border painter with the form's look and feel and the application's default
		/// font name.
		/// </summary>
		protected override DevExpress.Skins.XtraForm.FormPainter CreateFormBorderPainter()
		{
			return new XtraFormPainter(this, (base.LookAndFeel != null) ? base.LookAndFeel : null, GlobalSettings.WinFormsDefaultFontName);
		}

		/// <summary>
		/// Inserts a new article line above the selected row, so nothing happens when no row is
		/// selected. Any error is swallowed.
		/// </summary>
		private void InsertLine_Article()
		{
			try
			{
				if (CurrentRowIndex >= 0)
				{
					PosInsert(CurrentRowIndex, "A");
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Returns whether the caller may go on. With unsaved changes the user chooses: Yes saves,
		/// and only a successful save lets it continue; No discards; any other answer returns false
		/// and keeps the form in edit mode. On success a record in Add mode is cleared, and any
		/// other record goes back to display mode. When the record is not updateable it returns
		/// true and changes nothing.
		/// </summary>
		private bool CancelEdit()
		{
			bool result = true;
			try
			{
				if (mclsDocsAssemblies.IsUpdateable)
				{
					if (IsModified)
					{
						switch (mclsAppSettings.ExHandler.DlgSaveChanges())
						{
						case DialogResult.Yes:
							result = RecordUpdate(ExHandling.Show);
							break;
						case DialogResult.No:
							result = true;
							break;
						default:
							result = false;
							break;
						}
					}
					if (result)
					{
						if (mclsDocsAssemblies.EditMode == TableHandler.enuEditModes.Add)
						{
							FormClear();
						}
						else
						{
							SwitchEditMode(bAllowEdit: false);
						}
					}
				}
				return result;
			}
			catch (Exception ex)
			{
				mclsAppSettings.ExHandler.ShowException(ex);
				return result;
			}
		}

		/// <summary>
		/// Adds layout save, restore and delete and the column chooser to the grid's context menu.
		/// All four items share one handler in AppSettings and differ only by Name, Text and image,
		/// so the Name strings must stay as they are. Errors are ignored.
		/// </summary>
		private void ExtendContextMenue()
		{
			try
			{
				ToolStripSeparator toolStripSeparator = new ToolStripSeparator();
				toolStripSeparator.Name = "Seperator2";
				cmnuPosition.Items.Add(toolStripSeparator);
				ToolStripMenuItem toolStripMenuItem = new ToolStripMenuItem();
				toolStripMenuItem.Name = "SaveLayout";
				toolStripMenuItem.Text = "Layout speichern";
				toolStripMenuItem.Image = SDImages.ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, 35);
				toolStripMenuItem.Click += mclsAppSettings.ToolStripMenuItem_Click;
				cmnuPosition.Items.Add(toolStripMenuItem);
				toolStripMenuItem = new ToolStripMenuItem();
				toolStripMenuItem.Name = "RestoreLayout";
				toolStripMenuItem.Text = "Layout wiederherstellen";
				toolStripMenuItem.Image = SDImages.ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, 30);
				toolStripMenuItem.Click += mclsAppSettings.ToolStripMenuItem_Click;
				cmnuPosition.Items.Add(toolStripMenuItem);
				toolStripMenuItem = new ToolStripMenuItem();
				toolStripMenuItem.Name = "DeleteLayout";
				toolStripMenuItem.Text = "Layout löschen";
				toolStripMenuItem.Image = SDImages.ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, 56);
				toolStripMenuItem.Click += mclsAppSettings.ToolStripMenuItem_Click;
				cmnuPosition.Items.Add(toolStripMenuItem);
				toolStripSeparator = new ToolStripSeparator();
				toolStripSeparator.Name = "Seperator3";
				cmnuPosition.Items.Add(toolStripSeparator);
				toolStripMenuItem = new ToolStripMenuItem();
				toolStripMenuItem.Name = "FieldList";
				toolStripMenuItem.Text = "Spaltenauswahl";
				toolStripMenuItem.Click += mclsAppSettings.ToolStripMenuItem_Click;
				cmnuPosition.Items.Add(toolStripMenuItem);
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Totals the position prices with DataTable.Compute, for example rows of 24 and 6 give a
		/// purchase sum of 30. An empty table shows formatted zeros instead.
		/// </summary>
		public void DisplaySums()
		{
			try
			{
				if (mdtblPos.Rows.Count > 0)
				{
					txtPurchaseSum.EditValue = DataHandler.CDouble(DataHandler.FormatValue(mdtblPos.Compute("sum(PurchasePosPrice)", ""), DataTypes.enuSDTypeCodes.SDDouble));
					txtSalesSum.EditValue = DataHandler.CDouble(DataHandler.FormatValue(mdtblPos.Compute("sum(SalesPosPrice)", ""), DataTypes.enuSDTypeCodes.SDDouble));
				}
				else
				{
					txtPurchaseSum.EditValue = DataHandler.CDouble(DataHandler.FormatValue(0, DataTypes.enuSDTypeCodes.SDDouble));
					txtSalesSum.EditValue = DataHandler.CDouble(DataHandler.FormatValue(0, DataTypes.enuSDTypeCodes.SDDouble));
				}
			}
			catch (Exception exception)
			{
				mclsAppSettings.ExHandler.ShowException(exception);
			}
		}

		/// <summary>
		/// Rebuilds the grid's single band and all its columns from scratch, so calling it again
		/// does not duplicate columns. The price columns are shown as currency with two decimals
		/// and are tinted with the purchase or sales list colour.
		/// </summary>
		private void SetupGrid()
		{
			try
			{
				SDGridBand sDGridBand = new SDGridBand();
				sDGridBand.Caption = "Kalkulation";
				sDGridBand.Name = "gridBand1";
				sDGridBand.OptionsBand.ShowCaption = false;
				sDGridBand.Columns.Clear();
				GridView1.Bands.Clear();
				GridView1.Columns.Clear();
				SDGridHelper.AddGridColumn(GridView1, sDGridBand, AppRoutines.GetDefaultColumn("Line", "Zeile", true, 20, false));
				SDGridHelper.AddGridColumn(GridView1, sDGridBand, AppRoutines.GetDefaultColumn("PosType", "Art", true, 20, false));
				SDGridHelper.AddGridColumn(GridView1, sDGridBand, AppRoutines.GetDefaultColumn("ArticleId", "Artikel Nr.", true, 50, false));
				SDGridHelper.AddGridColumn(GridView1, sDGridBand, AppRoutines.GetDefaultColumn("DescriptionLine1", "Kurztext 1", true, 100, false));
				SDGridHelper.AddGridColumn(GridView1, sDGridBand, AppRoutines.GetDefaultColumn("DescriptionLine2", "Kurztext 2", true, 100, false));
				SDGridHelper.AddGridColumn(GridView1, sDGridBand, AppRoutines.GetDefaultColumn("Pieces", "Anzahl Teile", false, 60, false));
				SDGridHelper.AddGridColumn(GridView1, sDGridBand, AppRoutines.GetDefaultColumn("Quantity", "Menge", true, 60, false));
				SDGridHelper.AddGridColumn(GridView1, sDGridBand, AppRoutines.GetDefaultColumn("PurchasePriceUnit", "Preiseinheit", true, 40, false));
				SDGridHelper.AddGridColumn(GridView1, sDGridBand, AppRoutines.GetDefaultColumn("Measure", "Einheit", true, 40, false));
				BandedGridColumn defaultColumn = AppRoutines.GetDefaultColumn("PurchasePrice", "EK Preis", true, 60, false);
				defaultColumn.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
				defaultColumn.DisplayFormat.FormatString = "c2";
				defaultColumn.AppearanceCell.BackColor = mclsAppSettings.ListColor_PurchasePrice;
				defaultColumn.AppearanceCell.Options.UseBackColor = true;
				SDGridHelper.AddGridColumn(GridView1, sDGridBand, defaultColumn);
				defaultColumn = AppRoutines.GetDefaultColumn("PurchasePosPrice", "EK Pos Preis", true, 60, false);
				defaultColumn.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
				defaultColumn.DisplayFormat.FormatString = "c2";
				defaultColumn.AppearanceCell.BackColor = mclsAppSettings.ListColor_PurchasePrice;
				defaultColumn.AppearanceCell.Options.UseBackColor = true;
				SDGridHelper.AddGridColumn(GridView1, sDGridBand, defaultColumn);
				defaultColumn = AppRoutines.GetDefaultColumn("SalesPrice", "VK Preis", true, 60, false);
				defaultColumn.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
				defaultColumn.DisplayFormat.FormatString = "c2";
				defaultColumn.AppearanceCell.BackColor = mclsAppSettings.ListColor_SalesPrice;
				defaultColumn.AppearanceCell.Options.UseBackColor = true;
				SDGridHelper.AddGridColumn(GridView1, sDGridBand, defaultColumn);
				defaultColumn = AppRoutines.GetDefaultColumn("SalesPosPrice", "VK Pos Preis", true, 60, false);
				defaultColumn.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
				defaultColumn.DisplayFormat.FormatString = "c2";
				defaultColumn.AppearanceCell.BackColor = mclsAppSettings.ListColor_SalesPrice;
				defaultColumn.AppearanceCell.Options.UseBackColor = true;
				SDGridHelper.AddGridColumn(GridView1, sDGridBand, defaultColumn);
				defaultColumn = AppRoutines.GetDefaultColumn("PurchasePriceSalary", "EK Lohn", false, 60, false);
				defaultColumn.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
				defaultColumn.DisplayFormat.FormatString = "c2";
				defaultColumn.AppearanceCell.BackColor = mclsAppSettings.ListColor_PurchasePrice;
				defaultColumn.AppearanceCell.Options.UseBackColor = true;
				SDGridHelper.AddGridColumn(GridView1, sDGridBand, defaultColumn);
				defaultColumn = AppRoutines.GetDefaultColumn("SalesPriceSalary", "VK Lohn", false, 60, false);
				defaultColumn.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
				defaultColumn.DisplayFormat.FormatString = "c2";
				defaultColumn.AppearanceCell.BackColor = mclsAppSettings.ListColor_SalesPrice;
				defaultColumn.AppearanceCell.Options.UseBackColor = true;
				SDGridHelper.AddGridColumn(GridView1, sDGridBand, defaultColumn);
				defaultColumn = AppRoutines.GetDefaultColumn("PurchasePriceMaterial", "EK Material", false, 60, false);
				defaultColumn.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
				defaultColumn.DisplayFormat.FormatString = "c2";
				defaultColumn.AppearanceCell.BackColor = mclsAppSettings.ListColor_PurchasePrice;
				defaultColumn.AppearanceCell.Options.UseBackColor = true;
				SDGridHelper.AddGridColumn(GridView1, sDGridBand, defaultColumn);
				defaultColumn = AppRoutines.GetDefaultColumn("SalesPriceMaterial", "VK Material", false, 60, false);
				defaultColumn.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
				defaultColumn.DisplayFormat.FormatString = "c2";
				defaultColumn.AppearanceCell.BackColor = mclsAppSettings.ListColor_SalesPrice;
				defaultColumn.AppearanceCell.Options.UseBackColor = true;
				SDGridHelper.AddGridColumn(GridView1, sDGridBand, defaultColumn);
				SDGridHelper.AddGridColumn(GridView1, sDGridBand, AppRoutines.GetDefaultColumn("AssemblyCount", "Anzahl Atikel", false, 40, false));
				// Any row whose AssemblyCount is above 0 is drawn with red text; per the query in
				// RecordDisplay, that count is how many assembly lines the row's article has of
				// its own.
				StyleFormatCondition styleFormatCondition = new StyleFormatCondition();
				styleFormatCondition.Tag = "frmDocs_Assemblies_AssemblyCount";
				styleFormatCondition.Appearance.ForeColor = Color.Red;
				styleFormatCondition.Appearance.Options.UseForeColor = true;
				styleFormatCondition.ApplyToRow = true;
				styleFormatCondition.Column = GridView1.Columns["AssemblyCount"];
				styleFormatCondition.Condition = FormatConditionEnum.Greater;
				styleFormatCondition.Value1 = 0;
				GridView1.FormatConditions.Add(styleFormatCondition);
				// The band is added only after all its columns exist.
				GridView1.Bands.Add(sDGridBand);
				// Loads a per-user layout file named after the grid, the form and the user id, so
				// saved layouts stay separate per user and form.
				if (mclsAppSettings.IniValues.ReloadGridLayoutAutomatically)
				{
					string fileName = AppSettings.AppPath + "\\Layout\\" + grdPos.Name + "_" + grdPos.FindForm().Name.ToString() + "_" + mclsAppSettings.UserId + ".xml";
					AppRoutines.RestoreGridLayout(grdPos, fileName, false);
				}
			}
			catch (Exception exception)
			{
				mclsAppSettings.ExHandler.ShowException(exception);
			}
		}

		/// <summary>
		/// Asks to save before an action that needs the stored state. It returns true when nothing
		/// is pending or the save succeeded. Answering No also returns false, so the calling action
		/// stops.
		/// </summary>
		private bool ChangesUpdated()
		{
			bool result = true;
			try
			{
				if (mclsDocsAssemblies.IsUpdateable && (mclsDocsAssemblies.EditMode == TableHandler.enuEditModes.Add || IsModified))
				{
					if (mclsAppSettings.ExHandler.DlgSaveChanges() == DialogResult.Yes)
					{
						// Throw mode sends a failed save into the catch below, which makes the
						// method return false.
						RecordUpdate(ExHandling.Throw);
					}
					else
					{
						result = false;
					}
				}
			}
			catch (Exception exception)
			{
				result = false;
				mclsAppSettings.ExHandler.ShowException(exception);
			}
			return result;
		}

		/// <summary>
		/// Shows the header fields. The article id always comes from the header, while the
		/// descriptions and match code come from the article and are left unchanged when the
		/// article cannot be read.
		/// </summary>
		private void DatasDisplay()
		{
			try
			{
				ptxtId.Text = mclsDocsAssemblies.IdArticle.ToString();
				if (mclsArticles.Read(mclsDocsAssemblies.IdArticle.ToString(), ExHandling.Ignore))
				{
					ptxtDescriptionLine1.Text = mclsArticles.DescriptionLine1.ToString();
					ptxtDescriptionLine2.Text = mclsArticles.DescriptionLine2.ToString();
					ptxtMatchcode.Text = mclsArticles.Matchcode.ToString();
					ptxtDescriptionDetails.Text = mclsArticles.DescriptionDetails.ToString();
				}
			}
			catch (Exception exception)
			{
				mclsAppSettings.ExHandler.ShowException(exception);
			}
		}

		/// <summary>
		/// Stores the form values through AppSettings before the components are released.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			mclsAppSettings.SetIniFormValues(this);
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Opens the calculation dialog for the header. It loads the current version if no record
		/// is shown, requires pending changes to be saved, and checks the demo licence before the
		/// header is put into edit mode.
		/// </summary>
		private void EditCalculation()
		{
			try
			{
				if (mclsDocsAssemblies.IsNothing)
				{
					ReadAndDisplayRecord(sAssemblyVersion, ExHandling.Throw);
				}
				if (!ChangesUpdated())
				{
					return;
				}
				if (!mclsAppSettings.DemoLicenceHandler("Kalkulation"))
				{
					return;
				}
				mclsDocsAssemblies.Edit();
				frmCalc_Sum frmCalc_Sum = new frmCalc_Sum(mclsAppSettings, mclsDocsAssemblies);
				frmCalc_Sum.ShowDialog();
				_ = frmCalc_Sum.mbOkClicked;
				frmCalc_Sum.Dispose();
			}
			catch (Exception exception)
			{
				mclsAppSettings.ExHandler.ShowException(exception);
			}
		}

		/// <summary>
		/// Fills the calculation fields of a new header: first the manufacturing defaults from the
		/// INI values, then, when the article can be read, the article's own values, which
		/// overwrite the defaults. IdArticle must be set before this runs.
		/// </summary>
		private void LoadDefaultValues()
		{
			mclsDocsAssemblies.AdditionalMaterialPc = (float)mclsAppSettings.IniValues.Manufacturing_AdditionalMaterialPc;
			mclsDocsAssemblies.OverheadExpensePc = (float)mclsAppSettings.IniValues.Manufacturing_OverheadExpensePc;
			mclsDocsAssemblies.Department1Text = mclsAppSettings.IniValues.Manufacturing_Department1Text;
			mclsDocsAssemblies.Department1CostingPerHour = (float)mclsAppSettings.IniValues.Manufacturing_Department1CostingPerHour;
			mclsDocsAssemblies.Department2Text = mclsAppSettings.IniValues.Manufacturing_Department2Text;
			mclsDocsAssemblies.Department2CostingPerHour = (float)mclsAppSettings.IniValues.Manufacturing_Department2CostingPerHour;
			mclsDocsAssemblies.ManufacturingExpensePc = (float)mclsAppSettings.IniValues.Manufacturing_ManufacturingExpensePc;
			mclsDocsAssemblies.ExtraExpense1Text = mclsAppSettings.IniValues.Manufacturing_ExtraExpense1Text;
			mclsDocsAssemblies.ExtraExpense1CostingPerHour = (float)mclsAppSettings.IniValues.Manufacturing_ExtraExpense1CostingPerHour;
			mclsDocsAssemblies.AdministrationPc = (float)mclsAppSettings.IniValues.Manufacturing_AdministrationPc;
			mclsDocsAssemblies.DistributionPc = (float)mclsAppSettings.IniValues.Manufacturing_DistributionPc;
			mclsDocsAssemblies.ProfitPc = (float)mclsAppSettings.IniValues.Manufacturing_ProfitPc;
			mclsDocsAssemblies.CommissionPc = (float)mclsAppSettings.IniValues.Manufacturing_CommissionPc;
			mclsDocsAssemblies.AdditionalExpense1Text = mclsAppSettings.IniValues.Manufacturing_AdditionalExpense1Text;
			mclsDocsAssemblies.AdditionalExpense2Text = mclsAppSettings.IniValues.Manufacturing_AdditionalExpense2Text;
			mclsDocsAssemblies.DiscountPc = (float)mclsAppSettings.IniValues.Manufacturing_DiscountPc;
			if (mclsArticles.Read(mclsDocsAssemblies.IdArticle.ToString(), ExHandling.Ignore))
			{
				mclsDocsAssemblies.AdditionalMaterialPc = mclsArticles.AdditionalMaterialPc;
				mclsDocsAssemblies.AdditionalMaterial = mclsArticles.AdditionalMaterial;
				mclsDocsAssemblies.OverheadExpensePc = mclsArticles.OverheadExpensePc;
				mclsDocsAssemblies.Department1Text = mclsArticles.Department1Text;
				mclsDocsAssemblies.Department1Hours = mclsArticles.Department1Hours;
				mclsDocsAssemblies.Department1CostingPerHour = mclsArticles.Department1CostingPerHour;
				mclsDocsAssemblies.Department2Text = mclsArticles.Department2Text;
				mclsDocsAssemblies.Department2Hours = mclsArticles.Department2Hours;
				mclsDocsAssemblies.Department2CostingPerHour = mclsArticles.Department2CostingPerHour;
				mclsDocsAssemblies.Department3Text = mclsArticles.Department3Text;
				mclsDocsAssemblies.Department3Hours = mclsArticles.Department3Hours;
				mclsDocsAssemblies.Department3CostingPerHour = mclsArticles.Department3CostingPerHour;
				mclsDocsAssemblies.Department4Text = mclsArticles.Department4Text;
				mclsDocsAssemblies.Department4Hours = mclsArticles.Department4Hours;
				mclsDocsAssemblies.Department4CostingPerHour = mclsArticles.Department4CostingPerHour;
				mclsDocsAssemblies.ManufacturingExpensePc = mclsArticles.ManufacturingExpensePc;
				mclsDocsAssemblies.ExtraExpense1Text = mclsArticles.ExtraExpense1Text;
				mclsDocsAssemblies.ExtraExpense1Hours = mclsArticles.ExtraExpense1Hours;
				mclsDocsAssemblies.ExtraExpense1CostingPerHour = mclsArticles.ExtraExpense1CostingPerHour;
				mclsDocsAssemblies.ExtraExpense2Text = mclsArticles.ExtraExpense2Text;
				mclsDocsAssemblies.ExtraExpense2Hours = mclsArticles.ExtraExpense2Hours;
				mclsDocsAssemblies.ExtraExpense2CostingPerHour = mclsArticles.ExtraExpense2CostingPerHour;
				mclsDocsAssemblies.ExtraExpense3Text = mclsArticles.ExtraExpense3Text;
				mclsDocsAssemblies.ExtraExpense3Hours = mclsArticles.ExtraExpense3Hours;
				mclsDocsAssemblies.ExtraExpense3CostingPerHour = mclsArticles.ExtraExpense3CostingPerHour;
				mclsDocsAssemblies.ExtraExpense4Text = mclsArticles.ExtraExpense4Text;
				mclsDocsAssemblies.ExtraExpense4 = mclsArticles.ExtraExpense4;
				mclsDocsAssemblies.AdministrationPc = mclsArticles.AdministrationPc;
				mclsDocsAssemblies.DistributionPc = mclsArticles.DistributionPc;
				mclsDocsAssemblies.ProfitPc = mclsArticles.ProfitPc;
				mclsDocsAssemblies.CommissionPc = mclsArticles.CommissionPc;
				mclsDocsAssemblies.AdditionalExpense1Text = mclsArticles.AdditionalExpense1Text;
				mclsDocsAssemblies.AdditionalExpense1 = mclsArticles.AdditionalExpense1;
				mclsDocsAssemblies.AdditionalExpense2Text = mclsArticles.AdditionalExpense2Text;
				mclsDocsAssemblies.AdditionalExpense2 = mclsArticles.AdditionalExpense2;
				mclsDocsAssemblies.AdditionalExpense3Text = mclsArticles.AdditionalExpense3Text;
				mclsDocsAssemblies.AdditionalExpense3 = mclsArticles.AdditionalExpense3;
				mclsDocsAssemblies.AdditionalExpense4Text = mclsArticles.AdditionalExpense4Text;
				mclsDocsAssemblies.AdditionalExpense4Pc = mclsArticles.AdditionalExpense4Pc;
				mclsDocsAssemblies.DiscountPc = mclsArticles.DiscountPc;
				mclsDocsAssemblies.AdditionalRebat = mclsArticles.AdditionalRebat;
			}
		}

		/// <summary>
		/// Removes the given row, or the selected row when row is -1, then renumbers and
		/// recalculates. Only an updateable record allows this.
		/// </summary>
		private void PosDelete(int row)
		{
			try
			{
				if (mclsDocsAssemblies.IsUpdateable)
				{
					int num = -1;
					num = ((row != -1) ? row : CurrentRowIndex);
					if (num != -1)
					{
						mdtblPos.Rows.RemoveAt(num);
						PosReNumber();
						mbEditFlag = true;
					}
				}
			}
			catch (Exception exception)
			{
				mclsAppSettings.ExHandler.ShowException(exception);
			}
		}

		/// <summary>
		/// Opens the article-line dialog for a row of type "A"; rows of other types get no dialog
		/// and are only renumbered. The dialog's PosDatas values are copied into the row by column
		/// index, so they must follow mdtblPos's column order.
		/// </summary>
		private void PosEdit(int row, bool IsNewRow)
		{
			bool flag = false;
			int num = -1;
			try
			{
				num = ((row != -1) ? row : CurrentRowIndex);
				if (num == -1)
				{
					return;
				}
				switch (mdtblPos.Rows[num]["PosType"].ToString())
				{
				case "A":
				{
					frmAssemblies_Article frmAssemblies_Article = new frmAssemblies_Article(mclsAppSettings, mclsDocsAssemblies, mdtblPos.Rows[num]);
					frmAssemblies_Article.mbRunsInDemoMode = RunsInDemoMode;
					frmAssemblies_Article.ShowDialog();
					// flag is true when the dialog was cancelled; the finally block uses it to
					// discard an unsaved new row.
					flag = !frmAssemblies_Article.OkClicked;
					if (!flag)
					{
						for (int i = 0; i < mdtblPos.Columns.Count; i++)
						{
							mdtblPos.Rows[num][i] = frmAssemblies_Article.PosDatas[i];
						}
						mbEditFlag = true;
					}
					frmAssemblies_Article.Dispose();
					break;
				}
				}
				PosReNumber();
			}
			catch (Exception exception)
			{
				mclsAppSettings.ExHandler.ShowException(exception);
			}
			finally
			{
				// Runs even after an exception, so a new row whose dialog was cancelled is always
				// taken out of the table again.
				if (IsNewRow && flag)
				{
					mdtblPos.Rows.RemoveAt(num);
				}
			}
		}

		/// <summary>
		/// Creates a row with Indent, Pieces and Quantity set to 1 and the prices set to 0, and
		/// appends it (Row -1) or inserts it at Row. It then numbers all lines, sets the indent
		/// from the row above, selects the row and opens PosEdit as a new row.
		/// </summary>
		private void PosInsert(int Row, string PosType)
		{
			try
			{
				if (mclsDocsAssemblies.IsUpdateable)
				{
					DataRow dataRow = mdtblPos.NewRow();
					dataRow["IdArticle"] = mclsDocsAssemblies.IdArticle.ToString();
					dataRow["PosType"] = PosType;
					dataRow["Indent"] = 1;
					dataRow["Pieces"] = 1;
					dataRow["Quantity"] = 1;
					// Adds the SalesPriceFixed column when the table lacks it, so the assignment
					// below cannot fail.
					if (!dataRow.Table.Columns.Contains("SalesPriceFixed"))
					{
						DataColumn dataColumn = new DataColumn();
						dataColumn.DataType = Type.GetType("System.Decimal");
						dataColumn.ColumnName = "SalesPriceFixed";
						mdtblPos.Columns.Add(dataColumn);
					}
					dataRow["SalesPriceFixed"] = 0;
					dataRow["PurchasePrice"] = 0;
					int num;
					if (Row == -1)
					{
						mdtblPos.Rows.Add(dataRow);
						num = mdtblPos.Rows.Count - 1;
					}
					else
					{
						mdtblPos.Rows.InsertAt(dataRow, Row);
						num = Row;
					}
					// Lines are renumbered 1..n straight away so the sort by Line keeps the
					// inserted row at its place.
					for (int i = 0; i < mdtblPos.Rows.Count; i++)
					{
						mdtblPos.Rows[i]["Line"] = i + 1;
					}
					mdtblPos.DefaultView.Sort = "Line ASC";
					// A title copies the indent of the row above. An article copies it only when
					// the row above is also an article; otherwise it goes one level deeper, for
					// example an article under a title at indent 2 gets indent 3. The first row
					// keeps indent 1.
					if (num > 0 && (PosType == "T" || PosType == "A"))
					{
						if (PosType == "T" || (PosType == "A" && mdtblPos.Rows[num - 1]["PosType"].ToString() == "A"))
						{
							mdtblPos.Rows[num]["Indent"] = mdtblPos.Rows[num - 1]["Indent"];
						}
						else
						{
							mdtblPos.Rows[num]["Indent"] = Convert.ToInt32(mdtblPos.Rows[num - 1]["Indent"]) + 1;
						}
					}
					CurrentRowIndex = num;
					PosEdit(num, IsNewRow: true);
				}
			}
			catch (Exception exception)
			{
				mclsAppSettings.ExHandler.ShowException(exception);
			}
		}

		/// <summary>
		/// Moves a row one level left ("-") or right (any other value) while keeping Indent between
		/// 1 and 6. Only a change sets the edit flag, but the row is renumbered and recalculated
		/// either way.
		/// </summary>
		private void PosIndent(int row, string direction)
		{
			try
			{
				int num;
				if (row == -1)
				{
					num = CurrentRowIndex;
				}
				else
				{
					num = row;
				}
				if (num >= 0)
				{
					int num2 = Convert.ToInt16(mdtblPos.Rows[num]["Indent"]);
					if (direction == "-")
					{
						if (num2 > 1)
						{
							num2--;
							mdtblPos.Rows[num]["Indent"] = num2;
							mbEditFlag = true;
						}
					}
					else if (num2 < 6)
					{
						num2++;
						mdtblPos.Rows[num]["Indent"] = num2;
						mbEditFlag = true;
					}
					PosReNumber();
				}
			}
			catch (Exception exception)
			{
				mclsAppSettings.ExHandler.ShowException(exception);
			}
		}

		/// <summary>
		/// Renumbers Line as 1..n and recalculates the salary and material prices per row. Indent
		/// must be between 1 and 6, because it indexes the array of six level counters.
		/// </summary>
		private void PosReNumber()
		{
			try
			{
				int[] array = new int[6];
				for (int i = 0; i < array.Length; i++)
				{
					array[i] = 0;
				}
				for (int j = 0; j < mdtblPos.Rows.Count; j++)
				{
					mdtblPos.Rows[j]["Line"] = j + 1;
					_ = mdtblPos.Rows[j]["PosType"];
					int num = Convert.ToInt32(mdtblPos.Rows[j]["Indent"]);
					for (int k = num; k < array.Length; k++)
					{
						array[k] = 0;
					}
					array[num - 1]++;
					StringBuilder stringBuilder = new StringBuilder("");
					for (int l = 0; l < array.Length; l++)
					{
						if (array[l] != 0)
						{
							stringBuilder.Append(array[l] + ".");
						}
					}
					double num2 = 0.0;
					// Reads the row's article; Throw mode sends a missing article to the catch,
					// which stops the loop for the rows after it.
					mclsArticles.Read(mdtblPos.Rows[j]["ArticleId"].ToString(), ExHandling.Throw);
					// Scales the article price by quantity per price unit, for example Quantity 10
					// with PurchasePriceUnit 100 gives 0.1, so a purchase price of 50 yields 5.
					num2 = DataHandler.CDouble(mdtblPos.Rows[j]["Quantity"]) / DataHandler.CDouble(mdtblPos.Rows[j]["PurchasePriceUnit"]);
					// An article with its own assembly takes salary and material from that
					// assembly, a loan article puts its prices into the salary columns, and any
					// other article puts them into the material columns; the other pair is zeroed.
					if (ZallaFen.DataHandler.CBoolean(mclsArticles.HasAssembly))
					{
						mdtblPos.Rows[j]["PurchasePriceSalary"] = DataHandler.CDouble(mclsArticles.Assembly.PurchasePriceAssemblySalary()) * num2;
						mdtblPos.Rows[j]["SalesPriceSalary"] = DataHandler.CDouble(mclsArticles.Assembly.SalesPriceAssemblySalary()) * num2;
						mdtblPos.Rows[j]["PurchasePriceMaterial"] = DataHandler.CDouble(mclsArticles.Assembly.CalcAssemblyMaterial(bPurchasePrice: true)) * num2;
						mdtblPos.Rows[j]["SalesPriceMaterial"] = DataHandler.CDouble(mclsArticles.Assembly.CalcAssemblyMaterial(bPurchasePrice: false)) * num2;
					}
					else if (ZallaFen.DataHandler.CBoolean(mclsArticles.IsLoanArticle))
					{
						mdtblPos.Rows[j]["PurchasePriceSalary"] = DataHandler.CDouble(mclsArticles.PurchasePrice) * num2;
						mdtblPos.Rows[j]["SalesPriceSalary"] = DataHandler.CDouble(mclsArticles.SalesPriceFixed) * num2;
						mdtblPos.Rows[j]["PurchasePriceMaterial"] = 0;
						mdtblPos.Rows[j]["SalesPriceMaterial"] = 0;
					}
					else
					{
						mdtblPos.Rows[j]["PurchasePriceMaterial"] = DataHandler.CDouble(mclsArticles.PurchasePrice) * num2;
						mdtblPos.Rows[j]["SalesPriceMaterial"] = DataHandler.CDouble(mclsArticles.SalesPriceFixed) * num2;
						mdtblPos.Rows[j]["PurchasePriceSalary"] = 0;
						mdtblPos.Rows[j]["SalesPriceSalary"] = 0;
					}
				}
				grdPos.Refresh();
				DisplaySums();
			}
			catch (Exception exception)
			{
				mclsAppSettings.ExHandler.ShowException(exception);
			}
		}

		/// <summary>
		/// Resets the header, marks it as empty, clears the fields and rows, and returns to display
		/// mode. The grid stays bound to the same table.
		/// </summary>
		private void FormClear()
		{
			try
			{
				mclsDocsAssemblies.CancelUpdate();
				mclsDocsAssemblies.IsNothing = true;
				ptxtId.Text = "";
				ptxtDescriptionLine1.Text = "";
				ptxtDescriptionLine2.Text = "";
				ptxtDescriptionDetails.Text = "";
				ptxtMatchcode.Text = "";
				mdtblPos.Rows.Clear();
				FormDisplayTitle();
				SwitchEditMode(bAllowEdit: false);
			}
			catch (Exception exception)
			{
				mclsAppSettings.ExHandler.ShowException(exception);
			}
		}

		/// <summary>
		/// Shows the base title, plus "[id - version]" for a stored record or "[]" while adding,
		/// and marks demo mode.
		/// </summary>
		private void FormDisplayTitle()
		{
			string text = msTitle;
			if (!mclsDocsAssemblies.IsNothing)
			{
				text += " [";
				if (mclsDocsAssemblies.EditMode != TableHandler.enuEditModes.Add)
				{
					text = text + mclsDocsAssemblies.IdArticle.ToString() + " - " + mclsDocsAssemblies.AssemblyVersion.ToString();
				}
				text += "]";
			}
			Text = text;
			if (RunsInDemoMode)
			{
				AppRoutines.AddDemo2FormText(this);
			}
		}

		/// <summary>
		/// True when the next row is indented deeper than this one; the last row never has
		/// sub-items.
		/// </summary>
		private bool HasSubItems(int row)
		{
			if (row < mdtblPos.Rows.Count - 1)
			{
				if (Convert.ToInt16(mdtblPos.Rows[row + 1]["Indent"]) > Convert.ToInt16(mdtblPos.Rows[row]["Indent"]))
				{
					return true;
				}
				return false;
			}
			return false;
		}

		/// <summary>
		/// Reads the header by version, then shows it. Errors are handled by the given mode and
		/// reported as false.
		/// </summary>
		public bool ReadAndDisplayRecord(string id, ExHandling OnEx)
		{
			try
			{
				mclsDocsAssemblies.Read(id, ExHandling.Throw);
				RecordDisplay();
				return true;
			}
			catch (Exception exception)
			{
				mclsAppSettings.ExHandler.HandleException(exception, OnEx);
				return false;
			}
		}

		/// <summary>
		/// Asks for confirmation with the article id and version. It then deletes the stored lines
		/// through the header's Assembly object and clears the form.
		/// </summary>
		private void RecordDelete()
		{
			try
			{
				if (mclsDocsAssemblies.IsNothing)
				{
					ReadAndDisplayRecord(sAssemblyVersion, ExHandling.Throw);
				}
				if (mclsAppSettings.ExHandler.DlgDeleteRecord(mclsAppSettings.Translate("Stückliste zu Artikel") + " " + mclsDocsAssemblies.IdArticle + " Version: " + mclsDocsAssemblies.AssemblyVersion) == DialogResult.Yes)
				{
					mclsDocsAssemblies.Assembly.DeleteAll();
					FormClear();
				}
			}
			catch (Exception exception)
			{
				mclsAppSettings.ExHandler.ShowException(exception);
			}
		}

		/// <summary>
		/// Loads the lines of the shown header. The query joins each line with its article for
		/// descriptions, price unit, prices and unit, and computes position prices as Pieces ×
		/// Quantity / PurchasePriceUnit × price, for example 2 × 3 / 1 × 4 = 24.
		/// </summary>
		private bool RecordDisplay()
		{
			try
			{
				sAssemblyVersion = mclsDocsAssemblies.AssemblyVersion.ToString();
				FormDisplayTitle();
				DatasDisplay();
				// Literal put into the query for the four salary and material columns, which the
				// loop below then fills per row.
				string text = "0.0001";
				mdtblPos.Rows.Clear();
				// The article id is placed inside a quoted SQL literal with its single quotes
				// doubled, and the version is converted to an int before it is concatenated.
				string sqlCommandText = "SELECT B.*,A.DescriptionLine1,A.DescriptionLine2,A.PurchasePriceUnit,A.SalesPriceFixed AS SalesPrice,A.PurchasePrice,A.SalesMeasure AS Measure, " + text + " AS PurchasePriceSalary, " + text + " AS PurchasePriceMaterial," + text + " AS SalesPriceSalary, " + text + " AS SalesPriceMaterial," + " ((B.Pieces * B.Quantity / A.PurchasePriceUnit) * A.PurchasePrice) AS PurchasePosPrice, ((B.Pieces * B.Quantity / A.PurchasePriceUnit) * A.SalesPriceFixed) AS SalesPosPrice, (SELECT COUNT(*) AS Anzahl FROM tblArticles_Assemblies WHERE (IdArticle = B.ArticleId)) AS AssemblyCount FROM " + mclsDocsAssemblies.Assembly.Tablename + " B LEFT JOIN tblArticles A  ON A.ID=B.ArticleId " + "WHERE B.IdArticle='" + mclsDocsAssemblies.IdArticle.ToString().Replace("'", "''") + "' AND AssemblyVersion=" + DataHandler.CInt(sAssemblyVersion) + " ORDER BY Line ASC";
				IDataAdapter adapter = SDDBConnection.GetAdapter(mclsAppSettings.Connection, sqlCommandText);
				DataSet dataSet = new DataSet();
				adapter.Fill(dataSet);
				// Copies the filled table so the DataSet can be disposed; the grid is then bound
				// to this new table.
				mdtblPos = dataSet.Tables[0].Copy();
				dataSet.Dispose();
				double num = 0.0;
				for (int i = 0; i < mdtblPos.Rows.Count; i++)
				{
					// Same article lookup and scaling as in PosReNumber, done here once at load
					// time.
					mclsArticles.Read(mdtblPos.Rows[i]["ArticleId"].ToString(), ExHandling.Throw);
					num = DataHandler.CDouble(mdtblPos.Rows[i]["Quantity"]) / DataHandler.CDouble(mdtblPos.Rows[i]["PurchasePriceUnit"]);
					if (ZallaFen.DataHandler.CBoolean(mclsArticles.HasAssembly))
					{
						mdtblPos.Rows[i]["PurchasePriceSalary"] = DataHandler.CDouble(mclsArticles.Assembly.PurchasePriceAssemblySalary()) * num;
						mdtblPos.Rows[i]["SalesPriceSalary"] = DataHandler.CDouble(mclsArticles.Assembly.SalesPriceAssemblySalary()) * num;
						mdtblPos.Rows[i]["PurchasePriceMaterial"] = DataHandler.CDouble(mclsArticles.Assembly.CalcAssemblyMaterial(bPurchasePrice: true)) * num;
						mdtblPos.Rows[i]["SalesPriceMaterial"] = DataHandler.CDouble(mclsArticles.Assembly.CalcAssemblyMaterial(bPurchasePrice: false)) * num;
					}
					else if (ZallaFen.DataHandler.CBoolean(mclsArticles.IsLoanArticle))
					{
						mdtblPos.Rows[i]["PurchasePriceSalary"] = DataHandler.CDouble(mclsArticles.PurchasePrice) * num;
						mdtblPos.Rows[i]["SalesPriceSalary"] = DataHandler.CDouble(mclsArticles.SalesPriceFixed) * num;
					}
					else
					{
						mdtblPos.Rows[i]["PurchasePriceMaterial"] = DataHandler.CDouble(mclsArticles.PurchasePrice) * num;
						mdtblPos.Rows[i]["SalesPriceMaterial"] = DataHandler.CDouble(mclsArticles.SalesPriceFixed) * num;
					}
				}
				grdPos.DataSource = mdtblPos;
				DisplaySums();
				return true;
			}
			catch (Exception exception)
			{
				mclsAppSettings.ExHandler.ShowException(exception);
				return false;
			}
		}

		/// <summary>
		/// Reloads the current version from the database, so the rows start from the stored state,
		/// and enters edit mode only when the display succeeded.
		/// </summary>
		private void RecordEdit()
		{
			try
			{
				mclsDocsAssemblies.Read(sAssemblyVersion, ExHandling.Throw);
				if (RecordDisplay())
				{
					mclsDocsAssemblies.Edit();
					IsModified = false;
					SwitchEditMode(bAllowEdit: true);
				}
			}
			catch (Exception exception)
			{
				mclsAppSettings.ExHandler.ShowException(exception);
			}
		}

		/// <summary>
		/// Creates a header with the next free version and the article id from the caller's
		/// parameters, and puts it into edit mode.
		/// </summary>
		private void RecordAdd()
		{
			try
			{
				mclsDocsAssemblies.Add();
				mclsDocsAssemblies.AssemblyVersion = mclsDocsAssemblies.FreeId;
				mclsDocsAssemblies.IdArticle = psDocs_Details.GetValue("IdArticle");
				mclsDocsAssemblies.Edit();
				IsModified = false;
				SwitchEditMode(bAllowEdit: true);
			}
			catch (Exception exception)
			{
				mclsAppSettings.ExHandler.ShowException(exception);
			}
		}

		/// <summary>
		/// Fills the "assembly" report template in a hidden, minimized editor and then either
		/// prints it and disposes the editor, or shows it as a preview with its original window
		/// state restored.
		/// </summary>
		private bool RecordPrint(bool preview)
		{
			bool result = false;
			try
			{
				if (mclsDocsAssemblies.IsNothing)
				{
					ReadAndDisplayRecord(sAssemblyVersion, ExHandling.Throw);
				}
				if (!ChangesUpdated())
				{
					return false;
				}
				FormWindowState windowState = FormWindowState.Normal;
				frmReportsEditor frmReportsEditor = new frmReportsEditor(mclsAppSettings, "assembly", "?");
				if (frmReportsEditor.IsDisposed)
				{
					return false;
				}
				windowState = frmReportsEditor.WindowState;
				frmReportsEditor.Text = Text;
				frmReportsEditor.WindowState = FormWindowState.Minimized;
				frmReportsEditor.Show();
				frmReportsEditor.Visible = false;
				frmReportsEditor.TemplateLoad();
				Cursor.Current = Cursors.WaitCursor;
				// When the template has a header, the loop runs twice: the first pass fills the
				// fields in the activated header, and the second fills the body. Without a header,
				// or when activation fails, it runs once.
				TXTextControl.HeaderFooter headerFooter = frmReportsEditor.SDTextControl.TextControl.HeadersAndFooters.GetItem(TXTextControl.HeaderFooterType.Header);
				bool flag = false;
				while (!flag)
				{
					if (headerFooter != null && !headerFooter.Activate())
					{
						headerFooter = null;
					}
					frmReportsEditor.SDTextControl.FieldTextSet(AppRoutines.CParamString2TxParamString(mclsDocsAssemblies.ParamString));
					// Field 99 receives the current date and time.
					frmReportsEditor.SDTextControl.FieldTextSetF(99, DateTime.Now);
					if (headerFooter != null)
					{
						headerFooter.Deactivate();
						headerFooter = null;
					}
					else
					{
						flag = true;
					}
				}
				// Each row becomes a detail line of "key=value|" pairs. TotalQuantity is Pieces ×
				// Quantity, for example 3 × 2.5 gives "7.50".
				for (int i = 0; i < mdtblPos.Rows.Count; i++)
				{
					StringBuilder stringBuilder = new StringBuilder();
					stringBuilder.Append("Line=" + mdtblPos.Rows[i]["Line"]?.ToString() + "|");
					stringBuilder.Append("ArticleId=" + mdtblPos.Rows[i]["ArticleId"]?.ToString() + "|");
					stringBuilder.Append("DetailsDescriptionLine1=" + mdtblPos.Rows[i]["DescriptionLine1"]?.ToString() + "|");
					stringBuilder.Append("DetailsDescriptionLine2=" + mdtblPos.Rows[i]["DescriptionLine2"]?.ToString() + "|");
					stringBuilder.Append("Pieces=" + mdtblPos.Rows[i]["Pieces"]?.ToString() + "|");
					stringBuilder.Append("Quantity=" + DataHandler.FormatValue(mdtblPos.Rows[i]["Quantity"], "#,##0.00") + "|");
					stringBuilder.Append("Measure=" + mdtblPos.Rows[i]["Measure"]?.ToString() + "|");
					stringBuilder.Append("TotalQuantity=" + (DataHandler.CInt(mdtblPos.Rows[i]["Pieces"]) * DataHandler.CFloat(mdtblPos.Rows[i]["Quantity"])).ToString("#,##0.00") + "|");
					ZallaFen.ParamString paramString = new ZallaFen.ParamString(stringBuilder.ToString());
					frmReportsEditor.SDTextControl.DetailRowInsert(i, AppRoutines.CParamString2TxParamString(paramString), ZallaFen.Controls.IO.SDTextControl.enuExHandling.Throw);
				}
				// Cleared so closing the editor does not ask to save the generated document.
				frmReportsEditor.IsModified = false;
				if (!preview)
				{
					frmReportsEditor.DocumentPrint(false);
					frmReportsEditor.Dispose();
				}
				else
				{
					frmReportsEditor.SDTextControl.CursorHome();
					frmReportsEditor.Visible = true;
					frmReportsEditor.WindowState = windowState;
				}
			}
			catch (Exception exception)
			{
				mclsAppSettings.ExHandler.ShowException(exception);
			}
			finally
			{
				Cursor.Current = Cursors.Default;
			}
			return result;
		}

		private bool RecordUpdate(ExHandling OnEx)
		{
			IDbCommand dbCommand = null;
			IDbTransaction dbTransaction = null;
			bool result = false;
			TableHandler.enuEditModes editMode = mclsDocsAssemblies.EditMode;
			try
			{
				if (mclsDocsAssemblies.EditMode == TableHandler.enuEditModes.Add)
				{
					// A new header takes its article id from the id box.
					mclsDocsAssemblies.IdArticle = ptxtId.Text;
				}
				dbTransaction = mclsAppSettings.Connection.BeginTransaction();
				dbCommand = mclsAppSettings.Connection.CreateCommand();
				dbCommand.Transaction = dbTransaction;
				mclsDocsAssemblies.Transaction = dbTransaction;
				// Version 0 means none has been assigned yet; the next free id is taken and passed
				// back to the caller's parameters.
				if (DataHandler.CInt(mclsDocsAssemblies.AssemblyVersion) == 0)
				{
					mclsDocsAssemblies.AssemblyVersion = mclsDocsAssemblies.FreeId;
					psDocs_Details.SetValue("AssemblyVersion", mclsDocsAssemblies.AssemblyVersion);
				}
				mclsDocsAssemblies.Update();
				mclsDocsAssemblies.DeleteAll();
				for (int i = 0; i < mdtblPos.Rows.Count; i++)
				{
					mclsDocsAssemblies.Assembly.Add();
					mclsDocsAssemblies.Assembly.Line = i + 1;
					mclsDocsAssemblies.Assembly.dataRow = mdtblPos.Rows[i];
					mclsDocsAssemblies.Assembly.Update();
				}
				dbTransaction.Commit();
				// Keeps sAssemblyVersion in step with the saved header, which may have a newly
				// assigned version.
				sAssemblyVersion = mclsDocsAssemblies.AssemblyVersion.ToString();
				FormDisplayTitle();
				if (mclsAppSettings.IniValues.ReloadGridLayoutAutomatically)
				{
					string fileName = AppSettings.AppPath + "\\Layout\\" + grdPos.Name + "_" + grdPos.FindForm().Name.ToString() + "_" + mclsAppSettings.UserId + ".xml";
					AppRoutines.RestoreGridLayout(grdPos, fileName, false);
				}
				IsModified = false;
				ScreenHandler.ClearModifiedFlag(this);
				result = true;
				return result;
			}
			catch (Exception exception)
			{
				if (dbTransaction != null)
				{
					dbTransaction.Rollback();
				}
				mclsDocsAssemblies.EditMode = editMode;
				mclsAppSettings.ExHandler.HandleException(exception, OnEx);
				return result;
			}
			finally
			{
				// The command and the header's transaction link are released on every path.
				if (dbCommand != null)
				{
					dbCommand.Cancel();
				}
				mclsDocsAssemblies.Transaction = null;
			}
		}

		/// <summary>
		/// Sets the buttons and menus for edit or display mode. The header panel is given
		/// bAllowEdit false in both modes. Leaving edit mode cancels any pending update on the
		/// header.
		/// </summary>
		private void SwitchEditMode(bool bAllowEdit)
		{
			btnCancel.Enabled = true;
			btnCheck.Enabled = bAllowEdit;
			btnEdit.Enabled = !bAllowEdit;
			ScreenHandler.SetEditMode(pnlDatas, bAllowEdit: false);
			mnuDoc_Edit.Enabled = !bAllowEdit;
			mnuDoc_Save.Enabled = bAllowEdit;
			mnuEdit_AddLine.Enabled = bAllowEdit;
			mnuEdit_InsertLine.Enabled = bAllowEdit;
			mnuEdit_DeleteLine.Enabled = bAllowEdit;
			if (bAllowEdit)
			{
				IsModified = false;
			}
			else
			{
				mclsDocsAssemblies.CancelUpdate();
			}
		}

		/// <summary>
		/// Builds the controls: the grid with its context menu, the header panel with sum boxes,
		/// four buttons and a bar menu. Context items share handlers with the bar items, the title
		/// items are hidden, and KeyPreview lets the form's KeyDown handler see keys first.
		/// </summary>
		private void InitializeComponent()
		{
			DevExpress.Utils.SuperToolTip superTip = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.SuperToolTip superTip2 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem2 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.SuperToolTip superTip3 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem3 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.SuperToolTip superTip4 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem4 = new DevExpress.Utils.ToolTipTitleItem();
			this.panel1 = new System.Windows.Forms.Panel();
			this.grdPos = new DevExpress.XtraGrid.GridControl();
			this.cmnuPosition = new System.Windows.Forms.ContextMenuStrip();
			this.cmnuDocEdit = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.cmnuEdit_PosDatas = new System.Windows.Forms.ToolStripMenuItem();
			this.cmnuEdit_DeleteLine = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.cmnuAdd_Article = new System.Windows.Forms.ToolStripMenuItem();
			this.cmnuInsert_Article = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.cmnuPos_IndentDecrease_Line = new System.Windows.Forms.ToolStripMenuItem();
			this.cmnuPos_IndentIncrease_Line = new System.Windows.Forms.ToolStripMenuItem();
			this.GridView1 = new DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView();
			this.pnlDatas = new System.Windows.Forms.Panel();
			this.txtSalesSum = new ZallaFen.Controls.IO.SDTextBox();
			this.txtPurchaseSum = new ZallaFen.Controls.IO.SDTextBox();
			this.lblSumSales = new System.Windows.Forms.Label();
			this.lblSumPurchase = new System.Windows.Forms.Label();
			this.ptxtDescriptionDetails = new ZallaFen.Controls.IO.SDMultiLineTextBox();
			this.lblDescription = new System.Windows.Forms.Label();
			this.ptxtId = new ZallaFen.Controls.IO.SDTextBox();
			this.lblId = new System.Windows.Forms.Label();
			this.ptxtMatchcode = new ZallaFen.Controls.IO.SDTextBox();
			this.lblMatchcode = new System.Windows.Forms.Label();
			this.ptxtDescriptionLine2 = new ZallaFen.Controls.IO.SDTextBox();
			this.lblDescriptionLine2 = new System.Windows.Forms.Label();
			this.ptxtDescriptionLine1 = new ZallaFen.Controls.IO.SDTextBox();
			this.lblDescriptionLine1 = new System.Windows.Forms.Label();
			this.btnDelete = new DevExpress.XtraEditors.SimpleButton();
			this.btnCheck = new DevExpress.XtraEditors.SimpleButton();
			this.btnEdit = new DevExpress.XtraEditors.SimpleButton();
			this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
			this.barManager1 = new DevExpress.XtraBars.BarManager();
			this.bar1 = new DevExpress.XtraBars.Bar();
			this.mnuDoc = new DevExpress.XtraBars.BarSubItem();
			this.mnuDoc_Edit = new DevExpress.XtraBars.BarLargeButtonItem();
			this.mnuDoc_Delete = new DevExpress.XtraBars.BarLargeButtonItem();
			this.mnuDoc_Preview = new DevExpress.XtraBars.BarLargeButtonItem();
			this.mnuDoc_Print = new DevExpress.XtraBars.BarLargeButtonItem();
			this.mnuDoc_Save = new DevExpress.XtraBars.BarLargeButtonItem();
			this.mnuDoc_Close = new DevExpress.XtraBars.BarLargeButtonItem();
			this.mnuEdit = new DevExpress.XtraBars.BarSubItem();
			this.mnuEdit_Calculation = new DevExpress.XtraBars.BarLargeButtonItem();
			this.mnuEdit_AddLine = new DevExpress.XtraBars.BarSubItem();
			this.mnuEdit_AddLine_Title = new DevExpress.XtraBars.BarLargeButtonItem();
			this.mnuEdit_AddLine_Article = new DevExpress.XtraBars.BarLargeButtonItem();
			this.mnuEdit_InsertLine = new DevExpress.XtraBars.BarSubItem();
			this.mnuEdit_InsertLine_Title = new DevExpress.XtraBars.BarLargeButtonItem();
			this.mnuEdit_InsertLine_Article = new DevExpress.XtraBars.BarLargeButtonItem();
			this.mnuEdit_DeleteLine = new DevExpress.XtraBars.BarLargeButtonItem();
			this.mnuEdit_IndentDecrease_Line = new DevExpress.XtraBars.BarLargeButtonItem();
			this.mnuEdit_IndentIncrease_Line = new DevExpress.XtraBars.BarLargeButtonItem();
			this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.grdPos).BeginInit();
			this.cmnuPosition.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.GridView1).BeginInit();
			this.pnlDatas.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.txtSalesSum.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.txtPurchaseSum.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.ptxtDescriptionDetails.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.ptxtId.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.ptxtMatchcode.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.ptxtDescriptionLine2.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.ptxtDescriptionLine1.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.barManager1).BeginInit();
			base.SuspendLayout();
			this.panel1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.panel1.Controls.Add(this.grdPos);
			this.panel1.Location = new System.Drawing.Point(0, 26);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(481, 200);
			this.panel1.TabIndex = 6;
			this.grdPos.ContextMenuStrip = this.cmnuPosition;
			this.grdPos.Dock = System.Windows.Forms.DockStyle.Fill;
			this.grdPos.Location = new System.Drawing.Point(0, 0);
			this.grdPos.MainView = this.GridView1;
			this.grdPos.Name = "grdPos";
			this.grdPos.Size = new System.Drawing.Size(481, 200);
			this.grdPos.TabIndex = 5;
			this.grdPos.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { this.GridView1 });
			this.grdPos.DoubleClick += new System.EventHandler(grdPos_DoubleClick);
			this.grdPos.KeyDown += new System.Windows.Forms.KeyEventHandler(frmArticlesAssemblies_KeyDown);
			this.grdPos.Leave += new System.EventHandler(grdPos_Leave);
			this.cmnuPosition.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.cmnuDocEdit, this.toolStripSeparator2, this.cmnuEdit_PosDatas, this.cmnuEdit_DeleteLine, this.toolStripSeparator1, this.cmnuAdd_Article, this.cmnuInsert_Article, this.toolStripSeparator3, this.cmnuPos_IndentDecrease_Line, this.cmnuPos_IndentIncrease_Line });
			this.cmnuPosition.Name = "cmnuPosition";
			this.cmnuPosition.Size = new System.Drawing.Size(211, 176);
			this.cmnuPosition.Opened += new System.EventHandler(cmnuPosition_Popup);
			this.cmnuDocEdit.Name = "cmnuDocEdit";
			this.cmnuDocEdit.Size = new System.Drawing.Size(210, 22);
			this.cmnuDocEdit.Text = "Stückliste bearbeiten";
			this.cmnuDocEdit.Click += new System.EventHandler(mnuDoc_Edit_Click);
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new System.Drawing.Size(207, 6);
			this.cmnuEdit_PosDatas.Name = "cmnuEdit_PosDatas";
			this.cmnuEdit_PosDatas.Size = new System.Drawing.Size(210, 22);
			this.cmnuEdit_PosDatas.Text = "Zeile anzeigen/bearbeiten";
			this.cmnuEdit_PosDatas.Click += new System.EventHandler(grdPos_DoubleClick);
			this.cmnuEdit_DeleteLine.Name = "cmnuEdit_DeleteLine";
			this.cmnuEdit_DeleteLine.Size = new System.Drawing.Size(210, 22);
			this.cmnuEdit_DeleteLine.Text = "Zeile entfernen";
			this.cmnuEdit_DeleteLine.Click += new System.EventHandler(mnuEdit_DeleteLine_Click);
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(207, 6);
			this.cmnuAdd_Article.Name = "cmnuAdd_Article";
			this.cmnuAdd_Article.Size = new System.Drawing.Size(210, 22);
			this.cmnuAdd_Article.Text = "Artikel anfügen";
			this.cmnuAdd_Article.Click += new System.EventHandler(mnuEdit_AddLine_Article_Click);
			this.cmnuInsert_Article.Name = "cmnuInsert_Article";
			this.cmnuInsert_Article.Size = new System.Drawing.Size(210, 22);
			this.cmnuInsert_Article.Text = "Artikel einfügen";
			this.cmnuInsert_Article.Click += new System.EventHandler(mnuEdit_InsertLine_Article_Click);
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			this.toolStripSeparator3.Size = new System.Drawing.Size(207, 6);
			this.cmnuPos_IndentDecrease_Line.Name = "cmnuPos_IndentDecrease_Line";
			this.cmnuPos_IndentDecrease_Line.Size = new System.Drawing.Size(210, 22);
			this.cmnuPos_IndentDecrease_Line.Text = "Zeile einrücken <--";
			this.cmnuPos_IndentDecrease_Line.Click += new System.EventHandler(mnuEdit_IndentDecrease_Line_Click);
			this.cmnuPos_IndentIncrease_Line.Name = "cmnuPos_IndentIncrease_Line";
			this.cmnuPos_IndentIncrease_Line.Size = new System.Drawing.Size(210, 22);
			this.cmnuPos_IndentIncrease_Line.Text = "Zeile einrücken -->";
			this.cmnuPos_IndentIncrease_Line.Click += new System.EventHandler(mnuEdit_IndentIncrease_Line_Click);
			this.GridView1.GridControl = this.grdPos;
			this.GridView1.Name = "GridView1";
			this.GridView1.OptionsFilter.UseNewCustomFilterDialog = true;
			((DevExpress.XtraGrid.Views.Grid.GridView)this.GridView1).OptionsMenu.ShowGroupSummaryEditorItem = true;
			((DevExpress.XtraGrid.Views.BandedGrid.BandedGridOptionsView)this.GridView1.OptionsView).ShowBands = false;
			((DevExpress.XtraGrid.Views.Grid.GridOptionsView)this.GridView1.OptionsView).ShowGroupPanel = false;
			this.pnlDatas.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.pnlDatas.Controls.Add(this.txtSalesSum);
			this.pnlDatas.Controls.Add(this.txtPurchaseSum);
			this.pnlDatas.Controls.Add(this.lblSumSales);
			this.pnlDatas.Controls.Add(this.lblSumPurchase);
			this.pnlDatas.Controls.Add(this.ptxtDescriptionDetails);
			this.pnlDatas.Controls.Add(this.lblDescription);
			this.pnlDatas.Controls.Add(this.ptxtId);
			this.pnlDatas.Controls.Add(this.lblId);
			this.pnlDatas.Controls.Add(this.ptxtMatchcode);
			this.pnlDatas.Controls.Add(this.lblMatchcode);
			this.pnlDatas.Controls.Add(this.ptxtDescriptionLine2);
			this.pnlDatas.Controls.Add(this.lblDescriptionLine2);
			this.pnlDatas.Controls.Add(this.ptxtDescriptionLine1);
			this.pnlDatas.Controls.Add(this.lblDescriptionLine1);
			this.pnlDatas.Location = new System.Drawing.Point(0, 226);
			this.pnlDatas.Name = "pnlDatas";
			this.pnlDatas.Size = new System.Drawing.Size(481, 100);
			this.pnlDatas.TabIndex = 800;
			this.txtSalesSum.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.txtSalesSum.DataField = "";
			this.txtSalesSum.Enabled = false;
			this.txtSalesSum.Location = new System.Drawing.Point(398, 77);
			this.txtSalesSum.MaxLength = 0;
			this.txtSalesSum.Name = "txtSalesSum";
			this.txtSalesSum.Properties.Appearance.Options.UseFont = true;
			this.txtSalesSum.Properties.AppearanceDisabled.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Bold);
			this.txtSalesSum.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.Black;
			this.txtSalesSum.Properties.AppearanceDisabled.Options.UseFont = true;
			this.txtSalesSum.Properties.AppearanceDisabled.Options.UseForeColor = true;
			this.txtSalesSum.Properties.AppearanceDisabled.Options.UseTextOptions = true;
			this.txtSalesSum.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.txtSalesSum.Properties.NullValuePromptAlwaysVisible = false;
			this.txtSalesSum.Size = new System.Drawing.Size(67, 21);
			this.txtSalesSum.TabIndex = 1035;
			this.txtSalesSum.TypeCode = DataTypes.enuSDTypeCodes.Unknown;
			this.txtPurchaseSum.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.txtPurchaseSum.DataField = "";
			this.txtPurchaseSum.Enabled = false;
			this.txtPurchaseSum.Location = new System.Drawing.Point(398, 55);
			this.txtPurchaseSum.MaxLength = 0;
			this.txtPurchaseSum.Name = "txtPurchaseSum";
			this.txtPurchaseSum.Properties.Appearance.Options.UseFont = true;
			this.txtPurchaseSum.Properties.AppearanceDisabled.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Bold);
			this.txtPurchaseSum.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.Black;
			this.txtPurchaseSum.Properties.AppearanceDisabled.Options.UseFont = true;
			this.txtPurchaseSum.Properties.AppearanceDisabled.Options.UseForeColor = true;
			this.txtPurchaseSum.Properties.AppearanceDisabled.Options.UseTextOptions = true;
			this.txtPurchaseSum.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.txtPurchaseSum.Properties.NullValuePromptAlwaysVisible = false;
			this.txtPurchaseSum.Size = new System.Drawing.Size(67, 21);
			this.txtPurchaseSum.TabIndex = 1034;
			this.txtPurchaseSum.TypeCode = DataTypes.enuSDTypeCodes.Unknown;
			this.lblSumSales.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.lblSumSales.Location = new System.Drawing.Point(318, 80);
			this.lblSumSales.Name = "lblSumSales";
			this.lblSumSales.Size = new System.Drawing.Size(87, 17);
			this.lblSumSales.TabIndex = 1037;
			this.lblSumSales.Text = "Summe VK:";
			this.lblSumPurchase.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.lblSumPurchase.Location = new System.Drawing.Point(318, 58);
			this.lblSumPurchase.Name = "lblSumPurchase";
			this.lblSumPurchase.Size = new System.Drawing.Size(87, 17);
			this.lblSumPurchase.TabIndex = 1036;
			this.lblSumPurchase.Text = "Summe EK:";
			this.ptxtDescriptionDetails.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.ptxtDescriptionDetails.AutoScrollBar = true;
			this.ptxtDescriptionDetails.DataField = "DescriptionDetails";
			this.ptxtDescriptionDetails.Location = new System.Drawing.Point(86, 57);
			this.ptxtDescriptionDetails.MaxLength = 0;
			this.ptxtDescriptionDetails.Name = "ptxtDescriptionDetails";
			this.ptxtDescriptionDetails.Properties.Appearance.Options.UseFont = true;
			this.ptxtDescriptionDetails.Properties.NullValuePromptAlwaysVisible = false;
			this.ptxtDescriptionDetails.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
			this.ptxtDescriptionDetails.Size = new System.Drawing.Size(226, 40);
			this.ptxtDescriptionDetails.TabIndex = 803;
			this.ptxtDescriptionDetails.TypeCode = DataTypes.enuSDTypeCodes.Unknown;
			this.lblDescription.Location = new System.Drawing.Point(8, 59);
			this.lblDescription.Name = "lblDescription";
			this.lblDescription.Size = new System.Drawing.Size(72, 18);
			this.lblDescription.TabIndex = 802;
			this.lblDescription.Text = "Langtext";
			this.ptxtId.DataField = "";
			this.ptxtId.Location = new System.Drawing.Point(86, 6);
			this.ptxtId.MaxLength = 15;
			this.ptxtId.Name = "ptxtId";
			this.ptxtId.Properties.Appearance.Options.UseFont = true;
			this.ptxtId.Properties.MaxLength = 15;
			this.ptxtId.Properties.NullValuePromptAlwaysVisible = false;
			this.ptxtId.Size = new System.Drawing.Size(81, 21);
			this.ptxtId.TabIndex = 1;
			this.ptxtId.TypeCode = DataTypes.enuSDTypeCodes.Unknown;
			this.lblId.Location = new System.Drawing.Point(8, 7);
			this.lblId.Name = "lblId";
			this.lblId.Size = new System.Drawing.Size(72, 17);
			this.lblId.TabIndex = 23;
			this.lblId.Text = "Artikel - ID";
			this.lblId.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.ptxtMatchcode.DataField = "Matchcode";
			this.ptxtMatchcode.Location = new System.Drawing.Point(86, 31);
			this.ptxtMatchcode.MaxLength = 0;
			this.ptxtMatchcode.Name = "ptxtMatchcode";
			this.ptxtMatchcode.Properties.Appearance.Options.UseFont = true;
			this.ptxtMatchcode.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.ptxtMatchcode.Properties.NullValuePromptAlwaysVisible = false;
			this.ptxtMatchcode.Size = new System.Drawing.Size(81, 21);
			this.ptxtMatchcode.TabIndex = 2;
			this.ptxtMatchcode.TypeCode = DataTypes.enuSDTypeCodes.Unknown;
			this.lblMatchcode.Location = new System.Drawing.Point(8, 34);
			this.lblMatchcode.Name = "lblMatchcode";
			this.lblMatchcode.Size = new System.Drawing.Size(72, 18);
			this.lblMatchcode.TabIndex = 18;
			this.lblMatchcode.Text = "Suchbegriff";
			this.ptxtDescriptionLine2.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.ptxtDescriptionLine2.DataField = "DescriptionLine2";
			this.ptxtDescriptionLine2.Location = new System.Drawing.Point(265, 31);
			this.ptxtDescriptionLine2.MaxLength = 0;
			this.ptxtDescriptionLine2.Name = "ptxtDescriptionLine2";
			this.ptxtDescriptionLine2.Properties.Appearance.Options.UseFont = true;
			this.ptxtDescriptionLine2.Properties.NullValuePromptAlwaysVisible = false;
			this.ptxtDescriptionLine2.Size = new System.Drawing.Size(200, 21);
			this.ptxtDescriptionLine2.TabIndex = 4;
			this.ptxtDescriptionLine2.TypeCode = DataTypes.enuSDTypeCodes.Unknown;
			this.lblDescriptionLine2.Location = new System.Drawing.Point(192, 34);
			this.lblDescriptionLine2.Name = "lblDescriptionLine2";
			this.lblDescriptionLine2.Size = new System.Drawing.Size(67, 18);
			this.lblDescriptionLine2.TabIndex = 16;
			this.lblDescriptionLine2.Text = "Kurztext 2";
			this.ptxtDescriptionLine1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.ptxtDescriptionLine1.DataField = "DescriptionLine1";
			this.ptxtDescriptionLine1.Location = new System.Drawing.Point(265, 6);
			this.ptxtDescriptionLine1.MaxLength = 0;
			this.ptxtDescriptionLine1.Name = "ptxtDescriptionLine1";
			this.ptxtDescriptionLine1.Properties.Appearance.Options.UseFont = true;
			this.ptxtDescriptionLine1.Properties.NullValuePromptAlwaysVisible = false;
			this.ptxtDescriptionLine1.Size = new System.Drawing.Size(200, 21);
			this.ptxtDescriptionLine1.TabIndex = 3;
			this.ptxtDescriptionLine1.TypeCode = DataTypes.enuSDTypeCodes.Unknown;
			this.lblDescriptionLine1.Location = new System.Drawing.Point(192, 9);
			this.lblDescriptionLine1.Name = "lblDescriptionLine1";
			this.lblDescriptionLine1.Size = new System.Drawing.Size(67, 17);
			this.lblDescriptionLine1.TabIndex = 14;
			this.lblDescriptionLine1.Text = "Kurztext 1";
			this.btnDelete.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.btnDelete.Location = new System.Drawing.Point(329, 332);
			this.btnDelete.Name = "btnDelete";
			this.btnDelete.Size = new System.Drawing.Size(40, 40);
			toolTipTitleItem.Text = "Löschen";
			superTip.Items.Add(toolTipTitleItem);
			this.btnDelete.SuperTip = superTip;
			this.btnDelete.TabIndex = 827;
			this.btnDelete.Click += new System.EventHandler(btnDelete_Click);
			this.btnCheck.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.btnCheck.Location = new System.Drawing.Point(385, 332);
			this.btnCheck.Name = "btnCheck";
			this.btnCheck.Size = new System.Drawing.Size(40, 40);
			toolTipTitleItem2.Text = "Übernehmen";
			superTip2.Items.Add(toolTipTitleItem2);
			this.btnCheck.SuperTip = superTip2;
			this.btnCheck.TabIndex = 824;
			this.btnCheck.Click += new System.EventHandler(btnCheck_Click);
			this.btnEdit.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.btnEdit.Location = new System.Drawing.Point(283, 332);
			this.btnEdit.Name = "btnEdit";
			this.btnEdit.Size = new System.Drawing.Size(40, 40);
			toolTipTitleItem3.Text = "Bearbeiten";
			superTip3.Items.Add(toolTipTitleItem3);
			this.btnEdit.SuperTip = superTip3;
			this.btnEdit.TabIndex = 820;
			this.btnEdit.Click += new System.EventHandler(btnEdit_Click);
			this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.btnCancel.Location = new System.Drawing.Point(431, 332);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(40, 40);
			toolTipTitleItem4.Text = "Abbrechen";
			superTip4.Items.Add(toolTipTitleItem4);
			this.btnCancel.SuperTip = superTip4;
			this.btnCancel.TabIndex = 818;
			this.btnCancel.Click += new System.EventHandler(btnCancel_Click);
			this.barManager1.AllowCustomization = false;
			this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] { this.bar1 });
			this.barManager1.DockControls.Add(this.barDockControlTop);
			this.barManager1.DockControls.Add(this.barDockControlBottom);
			this.barManager1.DockControls.Add(this.barDockControlLeft);
			this.barManager1.DockControls.Add(this.barDockControlRight);
			this.barManager1.Form = this;
			this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] { this.mnuDoc, this.mnuEdit, this.mnuDoc_Edit, this.mnuDoc_Delete, this.mnuDoc_Preview, this.mnuDoc_Print, this.mnuDoc_Save, this.mnuDoc_Close, this.mnuEdit_Calculation, this.mnuEdit_AddLine, this.mnuEdit_AddLine_Title, this.mnuEdit_AddLine_Article, this.mnuEdit_InsertLine, this.mnuEdit_InsertLine_Title, this.mnuEdit_InsertLine_Article, this.mnuEdit_DeleteLine, this.mnuEdit_IndentDecrease_Line, this.mnuEdit_IndentIncrease_Line });
			this.barManager1.MaxItemId = 21;
			this.bar1.Appearance.Options.UseFont = true;
			this.bar1.BarName = "Tools";
			this.bar1.DockCol = 0;
			this.bar1.DockRow = 0;
			this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
			this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] { new DevExpress.XtraBars.LinkPersistInfo(this.mnuDoc), new DevExpress.XtraBars.LinkPersistInfo(this.mnuEdit) });
			this.bar1.OptionsBar.AllowQuickCustomization = false;
			this.bar1.OptionsBar.DisableClose = true;
			this.bar1.OptionsBar.DisableCustomization = true;
			this.bar1.OptionsBar.DrawDragBorder = false;
			this.bar1.OptionsBar.RotateWhenVertical = false;
			this.bar1.OptionsBar.UseWholeRow = true;
			this.bar1.Text = "Tools";
			this.mnuDoc.Caption = "Datensatz";
			this.mnuDoc.Id = 0;
			this.mnuDoc.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] { new DevExpress.XtraBars.LinkPersistInfo(this.mnuDoc_Edit), new DevExpress.XtraBars.LinkPersistInfo(this.mnuDoc_Delete), new DevExpress.XtraBars.LinkPersistInfo(this.mnuDoc_Preview, true), new DevExpress.XtraBars.LinkPersistInfo(this.mnuDoc_Print), new DevExpress.XtraBars.LinkPersistInfo(this.mnuDoc_Save, true), new DevExpress.XtraBars.LinkPersistInfo(this.mnuDoc_Close, true) });
			this.mnuDoc.Name = "mnuDoc";
			this.mnuDoc_Edit.Appearance.Options.UseFont = true;
			this.mnuDoc_Edit.Caption = "Bearbeiten";
			this.mnuDoc_Edit.Id = 4;
			this.mnuDoc_Edit.Name = "mnuDoc_Edit";
			this.mnuDoc_Edit.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(mnuDoc_Edit_Click);
			this.mnuDoc_Delete.Appearance.Options.UseFont = true;
			this.mnuDoc_Delete.Caption = "Löschen";
			this.mnuDoc_Delete.Id = 6;
			this.mnuDoc_Delete.Name = "mnuDoc_Delete";
			this.mnuDoc_Delete.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(mnuDoc_Delete_Click);
			this.mnuDoc_Preview.Appearance.Options.UseFont = true;
			this.mnuDoc_Preview.Caption = "Seitenvorschau";
			this.mnuDoc_Preview.Id = 7;
			this.mnuDoc_Preview.Name = "mnuDoc_Preview";
			this.mnuDoc_Preview.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(mnuDoc_Preview_Click);
			this.mnuDoc_Print.Appearance.Options.UseFont = true;
			this.mnuDoc_Print.Caption = "Drucken";
			this.mnuDoc_Print.Id = 8;
			this.mnuDoc_Print.Name = "mnuDoc_Print";
			this.mnuDoc_Print.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(mnuDoc_Print_Click);
			this.mnuDoc_Save.Appearance.Options.UseFont = true;
			this.mnuDoc_Save.Caption = "Speichern";
			this.mnuDoc_Save.Id = 9;
			this.mnuDoc_Save.Name = "mnuDoc_Save";
			this.mnuDoc_Save.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(mnuDoc_Save_Click);
			this.mnuDoc_Close.Appearance.Options.UseFont = true;
			this.mnuDoc_Close.Caption = "Schliessen";
			this.mnuDoc_Close.Id = 10;
			this.mnuDoc_Close.Name = "mnuDoc_Close";
			this.mnuDoc_Close.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(mnuDoc_Close_Click);
			this.mnuEdit.Appearance.Options.UseFont = true;
			this.mnuEdit.Caption = "Bearbeiten";
			this.mnuEdit.Id = 1;
			this.mnuEdit.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] { new DevExpress.XtraBars.LinkPersistInfo(this.mnuEdit_Calculation), new DevExpress.XtraBars.LinkPersistInfo(this.mnuEdit_AddLine, true), new DevExpress.XtraBars.LinkPersistInfo(this.mnuEdit_InsertLine), new DevExpress.XtraBars.LinkPersistInfo(this.mnuEdit_DeleteLine, true), new DevExpress.XtraBars.LinkPersistInfo(this.mnuEdit_IndentDecrease_Line, true), new DevExpress.XtraBars.LinkPersistInfo(this.mnuEdit_IndentIncrease_Line) });
			this.mnuEdit.Name = "mnuEdit";
			this.mnuEdit_Calculation.Appearance.Options.UseFont = true;
			this.mnuEdit_Calculation.Caption = "Kalkulation";
			this.mnuEdit_Calculation.Id = 11;
			this.mnuEdit_Calculation.Name = "mnuEdit_Calculation";
			this.mnuEdit_Calculation.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(mnuEdit_Calculation_Click);
			this.mnuEdit_AddLine.Appearance.Options.UseFont = true;
			this.mnuEdit_AddLine.Caption = "Zeile anfügen";
			this.mnuEdit_AddLine.Id = 12;
			this.mnuEdit_AddLine.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] { new DevExpress.XtraBars.LinkPersistInfo(this.mnuEdit_AddLine_Title), new DevExpress.XtraBars.LinkPersistInfo(this.mnuEdit_AddLine_Article) });
			this.mnuEdit_AddLine.Name = "mnuEdit_AddLine";
			this.mnuEdit_AddLine_Title.Appearance.Options.UseFont = true;
			this.mnuEdit_AddLine_Title.Caption = "Titel";
			this.mnuEdit_AddLine_Title.Id = 13;
			this.mnuEdit_AddLine_Title.Name = "mnuEdit_AddLine_Title";
			this.mnuEdit_AddLine_Title.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
			this.mnuEdit_AddLine_Title.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(mnuEdit_AddLine_Title_Click);
			this.mnuEdit_AddLine_Article.Appearance.Options.UseFont = true;
			this.mnuEdit_AddLine_Article.Caption = "Artikel";
			this.mnuEdit_AddLine_Article.Id = 14;
			this.mnuEdit_AddLine_Article.Name = "mnuEdit_AddLine_Article";
			this.mnuEdit_AddLine_Article.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(mnuEdit_AddLine_Article_Click);
			this.mnuEdit_InsertLine.Appearance.Options.UseFont = true;
			this.mnuEdit_InsertLine.Caption = "Zeile einrücken";
			this.mnuEdit_InsertLine.Id = 15;
			this.mnuEdit_InsertLine.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] { new DevExpress.XtraBars.LinkPersistInfo(this.mnuEdit_InsertLine_Title), new DevExpress.XtraBars.LinkPersistInfo(this.mnuEdit_InsertLine_Article) });
			this.mnuEdit_InsertLine.Name = "mnuEdit_InsertLine";
			this.mnuEdit_InsertLine_Title.Appearance.Options.UseFont = true;
			this.mnuEdit_InsertLine_Title.Caption = "Titel";
			this.mnuEdit_InsertLine_Title.Id = 16;
			this.mnuEdit_InsertLine_Title.Name = "mnuEdit_InsertLine_Title";
			this.mnuEdit_InsertLine_Title.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
			this.mnuEdit_InsertLine_Title.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(mnuEdit_InsertLine_Title_Click);
			this.mnuEdit_InsertLine_Article.Appearance.Options.UseFont = true;
			this.mnuEdit_InsertLine_Article.Caption = "Artikel";
			this.mnuEdit_InsertLine_Article.Id = 17;
			this.mnuEdit_InsertLine_Article.Name = "mnuEdit_InsertLine_Article";
			this.mnuEdit_InsertLine_Article.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(mnuEdit_InsertLine_Article_Click);
			this.mnuEdit_DeleteLine.Appearance.Options.UseFont = true;
			this.mnuEdit_DeleteLine.Caption = "Zeile entfernen";
			this.mnuEdit_DeleteLine.Id = 18;
			this.mnuEdit_DeleteLine.Name = "mnuEdit_DeleteLine";
			this.mnuEdit_DeleteLine.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(mnuEdit_DeleteLine_Click);
			this.mnuEdit_IndentDecrease_Line.Appearance.Options.UseFont = true;
			this.mnuEdit_IndentDecrease_Line.Caption = "Zeile einrücken <--";
			this.mnuEdit_IndentDecrease_Line.Id = 19;
			this.mnuEdit_IndentDecrease_Line.Name = "mnuEdit_IndentDecrease_Line";
			this.mnuEdit_IndentDecrease_Line.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(mnuEdit_IndentDecrease_Line_Click);
			this.mnuEdit_IndentIncrease_Line.Appearance.Options.UseFont = true;
			this.mnuEdit_IndentIncrease_Line.Caption = "Zeile einrücken -->";
			this.mnuEdit_IndentIncrease_Line.Id = 20;
			this.mnuEdit_IndentIncrease_Line.Name = "mnuEdit_IndentIncrease_Line";
			this.mnuEdit_IndentIncrease_Line.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(mnuEdit_IndentIncrease_Line_Click);
			base.ClientSize = new System.Drawing.Size(481, 378);
			base.Controls.Add(this.pnlDatas);
			base.Controls.Add(this.panel1);
			base.Controls.Add(this.btnDelete);
			base.Controls.Add(this.btnCancel);
			base.Controls.Add(this.btnEdit);
			base.Controls.Add(this.btnCheck);
			base.Controls.Add(this.barDockControlLeft);
			base.Controls.Add(this.barDockControlRight);
			base.Controls.Add(this.barDockControlBottom);
			base.Controls.Add(this.barDockControlTop);
			base.KeyPreview = true;
			base.Name = "frmDocsMerchandise_Assemblies";
			base.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "Stückliste";
			base.Closing += new System.ComponentModel.CancelEventHandler(frmArticlesAssemblies_Closing);
			base.Load += new System.EventHandler(frmArticlesAssemblies_Load);
			base.HelpRequested += new System.Windows.Forms.HelpEventHandler(frmArticlesAssemblies_HelpRequested);
			base.KeyDown += new System.Windows.Forms.KeyEventHandler(frmArticlesAssemblies_KeyDown);
			this.panel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)this.grdPos).EndInit();
			this.cmnuPosition.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)this.GridView1).EndInit();
			this.pnlDatas.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)this.txtSalesSum.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)this.txtPurchaseSum.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)this.ptxtDescriptionDetails.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)this.ptxtId.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)this.ptxtMatchcode.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)this.ptxtDescriptionLine2.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)this.ptxtDescriptionLine1.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)this.barManager1).EndInit();
			base.ResumeLayout(false);
		}

		/// <summary>
		/// Sets up the grid and its table, clears the form and then opens a record as
		/// msDefaultValue asks.
		/// </summary>
		private void frmArticlesAssemblies_Load(object sender, EventArgs e)
		{
			try
			{
				msTitle = Text;
				mnuEdit_Calculation.Enabled = mbWithCalculation;
				mnuEdit_DeleteLine.Enabled = mbWithCalculation;
				SetupGrid();
				// The table is built from the schema of the assembly lines plus the joined article columns, so
				// the grid has every column to bind to before any record is loaded.
				mdtblPos = new DataTable("Pos");
				foreach (DataColumn column in mclsDocsAssemblies.Assembly.DataSchema.Columns)
				{
					DataColumn dataColumn = new DataColumn();
					dataColumn.DataType = column.DataType;
					dataColumn.ColumnName = column.ColumnName;
					dataColumn.DefaultValue = column.DefaultValue;
					mdtblPos.Columns.Add(dataColumn);
				}
				// Adds the joined article columns and the position price columns that the assembly
				// line schema lacks, so the grid and DisplaySums find them before a query runs.
				DataColumn dataColumn2 = new DataColumn();
				dataColumn2.DataType = Type.GetType("System.String");
				dataColumn2.ColumnName = "DescriptionLine1";
				mdtblPos.Columns.Add(dataColumn2);
				dataColumn2 = new DataColumn();
				dataColumn2.DataType = Type.GetType("System.String");
				dataColumn2.ColumnName = "DescriptionLine2";
				mdtblPos.Columns.Add(dataColumn2);
				dataColumn2 = new DataColumn();
				dataColumn2.DataType = Type.GetType("System.String");
				dataColumn2.ColumnName = "Measure";
				mdtblPos.Columns.Add(dataColumn2);
				dataColumn2 = new DataColumn();
				dataColumn2.DataType = Type.GetType("System.Int32");
				dataColumn2.ColumnName = "PurchasePriceUnit";
				mdtblPos.Columns.Add(dataColumn2);
				dataColumn2 = new DataColumn();
				dataColumn2.DataType = Type.GetType("System.Decimal");
				dataColumn2.ColumnName = "PurchasePrice";
				mdtblPos.Columns.Add(dataColumn2);
				dataColumn2 = new DataColumn();
				dataColumn2.DataType = Type.GetType("System.Decimal");
				dataColumn2.ColumnName = "SalesPriceFixed";
				mdtblPos.Columns.Add(dataColumn2);
				dataColumn2 = new DataColumn();
				dataColumn2.DataType = Type.GetType("System.Decimal");
				dataColumn2.ColumnName = "PurchasePosPrice";
				mdtblPos.Columns.Add(dataColumn2);
				dataColumn2 = new DataColumn();
				dataColumn2.DataType = Type.GetType("System.Decimal");
				dataColumn2.ColumnName = "SalesPosPrice";
				mdtblPos.Columns.Add(dataColumn2);
				grdPos.DataSource = mdtblPos;
				ExtendContextMenue();
				FormClear();
				SwitchEditMode(bAllowEdit: false);
				if (msDefaultValue != "")
				{
					if (msDefaultValue == "new")
					{
						// A new record is created, given defaults, stored once in Add mode, and
						// then read back by its version so the form shows what is stored.
						RecordAdd();
						LoadDefaultValues();
						mclsDocsAssemblies.EditMode = TableHandler.enuEditModes.Add;
						mclsDocsAssemblies.Update();
						mclsDocsAssemblies.LoadAssembly();
						ReadAndDisplayRecord(mclsDocsAssemblies.AssemblyVersion.ToString(), ExHandling.Throw);
					}
					else
					{
						ReadAndDisplayRecord(msDefaultValue, ExHandling.Show);
					}
				}
				mclsAppSettings.IndivAfterOpen(this, true);
			}
			catch (Exception exception)
			{
				mclsAppSettings.ExHandler.ShowException(exception);
			}
		}

		private void btnAddArticle_Click(object sender, EventArgs e)
		{
			PosInsert(-1, "A");
		}

		private void btnExit_Click(object sender, EventArgs e)
		{
			Close();
		}

		private void btnDelete_Click(object sender, EventArgs e)
		{
			RecordDelete();
		}

		private void btnEdit_Click(object sender, EventArgs e)
		{
			RecordEdit();
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			if (mclsDocsAssemblies.IsUpdateable)
			{
				CancelEdit();
			}
			else
			{
				Close();
			}
		}

		/// <summary>
		/// Saves, leaves edit mode and asks how the calling position should be updated. Yes takes
		/// the purchase price including assemblies and a sales price calculated from the
		/// manufacturing costing and the difference between the purchase and sales totals, No takes
		/// the displayed sums, and Cancel resets mbOkClicked. The form closes in every case once
		/// the save succeeded.
		/// </summary>
		private void btnCheck_Click(object sender, EventArgs e)
		{
			if (!RecordUpdate(ExHandling.Show))
			{
				return;
			}
			CancelEdit();
			mbOkClicked = true;
			switch (SDMessageBox.Show("Wollen Sie die Position mit den Werten der Stückliste updaten ?" + Environment.NewLine + "Ja: Position wird mit Stücklistenkalkulation aktualisiert" + Environment.NewLine + "Nein: Position wird mit Summe EK und VK aktualisiert" + Environment.NewLine + "Abbrechen: Kein Update", mclsAppSettings.AppDisplayName, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1))
			{
			case DialogResult.No:
				dblSumPurchase = DataHandler.CDouble(txtPurchaseSum.Text);
				dblSumSales = DataHandler.CDouble(txtSalesSum.Text);
				break;
			case DialogResult.Yes:
			{
				double num = mclsDocsAssemblies.PurchasePriceIncludingAssemblies(bPurchase: true);
				double manufacturingCosting = ZallaFen.DataHandler.CDouble(mclsDocsAssemblies.ManufacturingCosting);
				double num2 = mclsDocsAssemblies.PurchasePriceIncludingAssemblies(bPurchase: false);
				double num3 = mclsDocsAssemblies.CalcSalesPrice(manufacturingCosting, num - num2);
				dblSumPurchase = num;
				dblSumSales = num3;
				break;
			}
			default:
				mbOkClicked = false;
				break;
			}
			Close();
		}

		private void frmArticlesAssemblies_HelpRequested(object sender, HelpEventArgs hlpevent)
		{
			AppRoutines.DisplayHelp(this, "stamm_stuecklisten.htm");
			hlpevent.Handled = true;
		}

		/// <summary>
		/// Closing is cancelled when CancelEdit returns false, for example when the user cancels
		/// the save prompt.
		/// </summary>
		private void frmArticlesAssemblies_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			e.Cancel = !CancelEdit();
		}

		/// <summary>
		/// Escape cancels editing or closes the form. Left and Right browse versions only in
		/// display mode, Ctrl+S confirms, and Tab and Return act on the grid. The row shortcuts
		/// after that need an updateable record: Ctrl+Shift+A inserts above the selection, Ctrl+A
		/// or A appends, and Delete removes the row. Errors are swallowed.
		/// </summary>
		private void frmArticlesAssemblies_KeyDown(object sender, KeyEventArgs e)
		{
			try
			{
				if (e.KeyCode == Keys.Escape)
				{
					e.Handled = true;
					if (mclsDocsAssemblies.IsUpdateable)
					{
						CancelEdit();
					}
					else
					{
						mdtblPos.Rows.Clear();
						Close();
					}
				}
				else
				{
					if (e.KeyCode == Keys.Left && mclsDocsAssemblies.EditMode == TableHandler.enuEditModes.Display)
					{
						e.Handled = true;
						if (mclsDocsAssemblies.MovePrevious(sAssemblyVersion, ExHandling.Show))
						{
							RecordDisplay();
						}
					}
					if (e.KeyCode == Keys.Right && mclsDocsAssemblies.EditMode == TableHandler.enuEditModes.Display)
					{
						e.Handled = true;
						if (mclsDocsAssemblies.MoveNext(sAssemblyVersion, ExHandling.Show))
						{
							RecordDisplay();
						}
					}
					if (e.KeyCode == Keys.S && e.Control)
					{
						btnCheck.PerformClick();
						e.Handled = true;
					}
					if (e.KeyCode == Keys.Tab && grdPos.Focused)
					{
						e.Handled = true;
						SelectNextControl(grdPos, forward: true, tabStopOnly: true, nested: false, wrap: true);
					}
					if (e.KeyCode == Keys.Return && grdPos.Focused)
					{
						e.Handled = true;
						PosEdit(-1, IsNewRow: false);
					}
					if (!mclsDocsAssemblies.IsUpdateable)
					{
						return;
					}
					if (e.Control && e.KeyCode == Keys.S)
					{
						e.Handled = true;
						RecordUpdate(ExHandling.Show);
					}
					// Ctrl+Shift+A is checked before Ctrl+A, because the Ctrl+A test would also
					// match it.
					if (e.Control && e.Shift && e.KeyCode == Keys.A)
					{
						e.Handled = true;
						InsertLine_Article();
					}
					else if (e.Control && e.KeyCode == Keys.A)
					{
						e.Handled = true;
						PosInsert(-1, "A");
					}
					else
					{
						// Plain A and Delete act only while the grid has focus, so typing in other
						// controls is unaffected.
						if (!grdPos.Focused)
						{
							return;
						}
						if (e.KeyCode == Keys.A)
						{
							e.Handled = true;
							PosInsert(-1, "A");
						}
						if (e.KeyCode == Keys.Delete)
						{
							e.Handled = true;
							PosDelete(-1);
						}
					}
				}
			}
			catch
			{
			}
		}

		private void grdPos_DoubleClick(object sender, EventArgs e)
		{
			if (CurrentRowIndex >= 0)
			{
				PosEdit(-1, IsNewRow: false);
			}
		}

		/// <summary>
		/// Clears the row highlight when focus leaves the grid; errors are ignored.
		/// </summary>
		private void grdPos_Leave(object sender, EventArgs e)
		{
			try
			{
				if (CurrentRowIndex != -1)
				{
					GridView1.UnselectRow(CurrentRowIndex);
				}
			}
			catch
			{
			}
		}

		private void mnuEdit_AddLine_Article_Click(object sender, EventArgs e)
		{
			PosInsert(-1, "A");
		}

		private void mnuEdit_InsertLine_Article_Click(object sender, EventArgs e)
		{
			InsertLine_Article();
		}

		private void mnuEdit_IndentIncrease_Line_Click(object sender, EventArgs e)
		{
			PosIndent(-1, "+");
		}

		private void mnuEdit_IndentDecrease_Line_Click(object sender, EventArgs e)
		{
			PosIndent(-1, "-");
		}

		private void mnuEdit_AddLine_Title_Click(object sender, EventArgs e)
		{
			PosInsert(-1, "T");
		}

		/// <summary>
		/// Inserts a title above the selected row; nothing happens when no row is selected.
		/// </summary>
		private void mnuEdit_InsertLine_Title_Click(object sender, EventArgs e)
		{
			if (CurrentRowIndex >= 0)
			{
				PosInsert(CurrentRowIndex, "T");
			}
		}

		private void mnuEdit_Calculation_Click(object sender, EventArgs e)
		{
			EditCalculation();
		}

		private void mnuDoc_Save_Click(object sender, EventArgs e)
		{
			RecordUpdate(ExHandling.Show);
		}

		private void mnuDoc_Edit_Click(object sender, EventArgs e)
		{
			RecordEdit();
		}

		private void mnuDoc_Delete_Click(object sender, EventArgs e)
		{
			RecordDelete();
		}

		private void mnuDoc_Preview_Click(object sender, EventArgs e)
		{
			RecordPrint(preview: true);
		}

		private void mnuDoc_Print_Click(object sender, EventArgs e)
		{
			RecordPrint(preview: false);
		}

		private void mnuDoc_Close_Click(object sender, EventArgs e)
		{
			Close();
		}

		private void mnuEdit_DeleteLine_Click(object sender, EventArgs e)
		{
			PosDelete(-1);
		}

		/// <summary>
		/// Enables the context items for the current state: editing the record needs one shown but
		/// not updateable, showing a line needs a record, and the row operations need an updateable
		/// record.
		/// </summary>
		private void cmnuPosition_Popup(object sender, EventArgs e)
		{
			try
			{
				cmnuDocEdit.Enabled = !mclsDocsAssemblies.IsNothing && !mclsDocsAssemblies.IsUpdateable;
				cmnuEdit_PosDatas.Enabled = !mclsDocsAssemblies.IsNothing;
				cmnuEdit_DeleteLine.Enabled = mclsDocsAssemblies.IsUpdateable;
				cmnuAdd_Article.Enabled = mclsDocsAssemblies.IsUpdateable;
				cmnuInsert_Article.Enabled = mclsDocsAssemblies.IsUpdateable;
				cmnuPos_IndentDecrease_Line.Enabled = mclsDocsAssemblies.IsUpdateable;
				cmnuPos_IndentIncrease_Line.Enabled = mclsDocsAssemblies.IsUpdateable;
			}
			catch
			{
			}
		}
	}
}
