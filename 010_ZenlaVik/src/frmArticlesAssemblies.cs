/*
 * Shows and edits the component positions of one article record: the article's header texts sit
 * above a banded grid of positions, with purchase and sales totals below. mclsArticles is the
 * shared cursor onto the article table. Search, navigation and RecordAdd move it, RecordDisplay
 * reloads mdtblPos from a join of positions and component articles, and RecordUpdate rewrites the
 * article and every position inside one transaction. Position commands (PosInsert, PosEdit,
 * PosDelete, PosIndent) change only the in-memory mdtblPos and set mbEditFlag, then renumber lines
 * and refresh the sums through PosReNumber. Leaving a record goes through CancelEdit or
 * ChangesUpdated, which offer to save; when the form was opened from an article, UpdateArticle can
 * then write the computed prices back to that article once. Printing fills a report template from
 * the article and its positions, temporarily reading component articles into mclsArticles and
 * reading the assembly article again afterwards.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Text;
using System.Drawing;
using DevExpress.Utils;
using DevExpress.Skins;
using DevExpress.Utils.Drawing;
using DevExpress.Utils.Menu;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Menu;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using ZallaFen;
using ZallaFen.Reporting;
using ZallaFen.DBConnection;
using ZenlaVik.Tables;
using ZenlaVik.ControlLib;
using ZenlaVik.ReportRoutines;
using ZallaFen.Controls.IO;
using SDGridHelper = ZallaFen.SDGridHelper;

namespace ZenlaVik
{
	//########################################################################################
	//   Stueckliste Artikel
	//########################################################################################

	public class frmArticlesAssemblies : DevExpress.XtraEditors.XtraForm
	{
		// Objekte
		private AppSettings mclsAppSettings;
		/// <summary>
		/// Grid data source for the positions. Load builds it with an explicit schema, but
		/// RecordDisplay replaces it with a copy of its query result and rebinds the grid, so after
		/// the first display the columns are those of the query.
		/// </summary>
		private DataTable mdtblPos;												// Datatabelle für die Positionen
		/// <summary>
		/// Upper bound PosIndent allows for a row's Indent; it matches the six counter slots in
		/// PosReNumber, which only cover indents 1 to 6.
		/// </summary>
		private const int cMaxIndent = 6;
		/// <summary>
		/// Set by position edits that live only in mdtblPos; IsModified ORs it with the
		/// control-level change tracking of ScreenHandler.
		/// </summary>
		private bool mbEditFlag;													// EditFlag Änderung Längentext, Umsatzsteuer etc; noch nicht gesichert!
        /// <summary>
        /// Comes from the constructor and is read only in Load to enable the calculation and
        /// delete-line menu items; SwitchEditMode later sets the delete-line item by edit mode
        /// instead.
        /// </summary>
        private bool mbWithCalculation;
		/// <summary>
		/// Set by the caller; only when true does UpdateArticle offer to write the list's prices
		/// back into the article.
		/// </summary>
		public bool mbComingFromArticle;
		/// <summary>
		/// Output for the caller: true after UpdateArticle wrote new prices into the article, false
		/// when the user declined the update.
		/// </summary>
		public bool mbReReadArticleFromUpdate;
		/// <summary>
		/// Makes UpdateArticle prompt at most once per form instance; every branch of its dialog
		/// sets it, including Cancel.
		/// </summary>
		private bool mbIsArticleUpdated;
		/// <summary>
		/// The single table object for the displayed assembly article; its Assembly member holds
		/// the position table used for schema, delete and insert.
		/// </summary>
		private ZenlaVik.Tables.Articles mclsArticles;

		// Steuerelemente
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel pnlDatas;
		private System.Windows.Forms.Label lblDescriptionLine2;
		private SDTextBox ptxtDescriptionLine1;
		private System.Windows.Forms.Label lblDescriptionLine1;
		private SDTextBox ptxtMatchcode;
		private System.Windows.Forms.Label lblMatchcode;
		private SDTextBox ptxtDescriptionLine2;
		private DevExpress.XtraGrid.GridControl grdPos;
		private DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView GridView1;
		private SDTextBox ptxtId;
		private System.Windows.Forms.Label lblId;
		private System.Windows.Forms.ContextMenuStrip cmnuPosition;
		private System.Windows.Forms.ToolStripMenuItem cmnuEdit_PosDatas;
		private System.Windows.Forms.ToolStripMenuItem cmnuEdit_DeleteLine;
		private System.Windows.Forms.ToolStripMenuItem cmnuAdd_Article;
		private System.Windows.Forms.ToolStripMenuItem cmnuInsert_Article;
		private DevExpress.XtraEditors.SimpleButton btnDelete;
		private DevExpress.XtraEditors.LabelControl labelControl1;
		private SDTextBox txtSuchfeld;
		private DevExpress.XtraEditors.SimpleButton btnCheck;
		private DevExpress.XtraEditors.SimpleButton btnNext;
		private DevExpress.XtraEditors.SimpleButton btnPrevious;
		private DevExpress.XtraEditors.SimpleButton btnNew;
		private DevExpress.XtraEditors.SimpleButton btnSearch;
		private DevExpress.XtraEditors.SimpleButton btnEdit;
		private DevExpress.XtraEditors.SimpleButton btnCancel;
		private DevExpress.XtraBars.BarManager barManager1;
		private DevExpress.XtraBars.Bar bar1;
		private DevExpress.XtraBars.BarSubItem mnuDoc;
		private DevExpress.XtraBars.BarDockControl barDockControlTop;
		private DevExpress.XtraBars.BarDockControl barDockControlBottom;
		private DevExpress.XtraBars.BarDockControl barDockControlLeft;
		private DevExpress.XtraBars.BarDockControl barDockControlRight;
		private DevExpress.XtraBars.BarSubItem mnuEdit;
		private DevExpress.XtraBars.BarLargeButtonItem mnuDoc_Search;
		private DevExpress.XtraBars.BarLargeButtonItem mnuDoc_New;
		private DevExpress.XtraBars.BarLargeButtonItem mnuDoc_Edit;
		private DevExpress.XtraBars.BarLargeButtonItem mnuDoc_Copy;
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
		private System.Windows.Forms.ToolStripMenuItem cmnuDocEdit;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
		private System.Windows.Forms.ToolStripMenuItem cmnuPos_IndentDecrease_Line;
		private System.Windows.Forms.ToolStripMenuItem cmnuPos_IndentIncrease_Line;
		private SDMultiLineTextBox ptxtDescriptionDetails;
		private System.Windows.Forms.Label lblDescription;
		private DevExpress.XtraEditors.RadioGroup radioGroupArticleGroup;
		private SDTextBox txtSalesSum;
		private SDTextBox txtPurchaseSum;
		private System.Windows.Forms.Label lblSumSales;
		private System.Windows.Forms.Label lblSumPurchase;
		private DevExpress.XtraBars.BarLargeButtonItem mnuDoc_Preview_All;
		private DevExpress.XtraBars.BarLargeButtonItem mnuDoc_Print_All;
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Base caption, captured in Load before FormDisplayTitle appends the bracketed
		/// description, so the title can be rebuilt from scratch each time.
		/// </summary>
		private string msTitle = "";
		/// <summary>
		/// When not empty at Load, the article with this ID is read and displayed immediately, with
		/// read errors ignored.
		/// </summary>
		public string msDefaultValue = "";
		/// <summary>
		/// ID of the article whose list is shown, used to reposition mclsArticles for navigation,
		/// printing and re-reading. RecordDisplay sets it to "" while a new record is in Add mode,
		/// and RecordUpdate sets it to the saved ID after commit.
		/// </summary>
		private string sAssemblyID = "0";

		// ========================================================================================
		// Properties
		// ========================================================================================
        private bool IsModified
        {
            // True when either a position command flagged a change or ScreenHandler reports edited
            // controls. The setter writes only mbEditFlag, so RecordUpdate clears the control
            // flags separately with ScreenHandler.ClearModifiedFlag.
            get { return (this.mbEditFlag || ScreenHandler.IsModified(this)); }
            set { this.mbEditFlag = value; }
        }

		private int CurrentRowIndex
		{
			get 
			{
				// Returns the first selected grid row; any exception while reading the selection
				// becomes -1, which every caller treats as no row.
				try { return (SDGridHelper.SelectedRowIndex(grdPos)[0]); }
				catch { return -1; }
			}
			// Selects the given row in grdPos; PosInsert uses this to put the cursor on the line
			// it just created.
			set { SDGridHelper.SetSelectedRowIndex(grdPos, value); }
		}

		private bool RunsInDemoMode
		{
			get
			{
				// True whenever the assemblies module is not installed; passed to the position
				// dialog and used by FormDisplayTitle to mark the caption.
				if (!mclsAppSettings.IsArticleAssembliesModulInstalled)
					return true;

				return false;
			}

		}
		private string sWhere
		{
			get
			{
				string srtn = "";
				// SQL fragment for MoveNextX and MovePreviousX, chosen by the radio group, which
				// starts at item 1. Index 1 keeps only articles that have at least one row in
				// tblArticles_Assemblies, index 2 only those with none, and index 0 adds nothing.
				// The fragment starts with " AND ", so it must be appended to an existing
				// condition.
				switch (this.radioGroupArticleGroup.SelectedIndex)
				{
					case 1: srtn += " AND (SELECT COUNT(*) FROM tblArticles_Assemblies WHERE IdArticle=tblArticles.ID) > 0"; break;
					case 2: srtn += " AND (SELECT COUNT(*) FROM tblArticles_Assemblies WHERE IdArticle=tblArticles.ID) = 0"; break;
					default: break;
				}
				return srtn;
			}
		}
       
        // ========================================================================================
        public frmArticlesAssemblies(AppSettings clsX, bool withCalculation)
		{
			// Lets the caller enable the calculation menu; the other constructor passes false.
			Init(clsX, withCalculation);
		}
		//-----------------------------------------------------------------------------------------
        public frmArticlesAssemblies(AppSettings clsX)
		{
			// Same as the two-argument constructor with calculation disabled.
			Init(clsX, false);
		}
		//-----------------------------------------------------------------------------------------
		private void Init(AppSettings clsX, bool withCalculation)
		{
			// The settings object is stored first because every later step reads it. SetFormValues
			// runs before the controls exist, while SetupForm runs after InitializeComponent and
			// so sees them.
			mclsAppSettings = clsX;
			mclsAppSettings.SetFormValues(this);
			//
			InitializeComponent();
			mclsAppSettings.SetupForm(this);
			// Contextmenu notwendig (50x50=2500 Bilder ==> wird nur auf Anforderung zugewießen)
			mclsAppSettings.AssigneImageToContextMenuStrip(cmnuPosition);
            // Stored only here and read once, in the Load handler.
            mbWithCalculation = withCalculation;
			// Datenbank-Tabellenobjekt anlegen
			mclsArticles = new ZenlaVik.Tables.Articles(mclsAppSettings.Connection);
		}
		//-----------------------------------------------------------------------------------------
		protected override DevExpress.Skins.XtraForm.FormPainter CreateFormBorderPainter()
		{
			// Replaces the border painter so the frame uses the application's global WinForms
			// font.
			return new ZallaFen.XtraFormPainter(this, this.LookAndFeel, ZallaFen.GlobalSettings.WinFormsDefaultFontName);
		}
		//-----------------------------------------------------------------------------------------
		private void SearchVisibility()
		{
			try
			{
				// Ties the search box to btnNext, which SwitchEditMode enables only outside
				// editing, so the search field is hidden while a record is being edited; any
				// exception is ignored.
				if (!this.btnNext.Enabled)
				{
					this.txtSuchfeld.Visible = false;
					this.labelControl1.Visible = false;
				}
				else
				{
					this.txtSuchfeld.Visible = true;
					this.labelControl1.Visible = true;
				}
			}
			catch { };

		}
		//========================================================================================
		// CONTEXTMENÜ automatisch erweitern
		//========================================================================================
		private void ExtendContextMenue()
		{
			try
			{
				// Appends layout commands to the position context menu. Called once from Load;
				// each further call would add the same items again. All four items share
				// mclsAppSettings.ToolStripMenuItem_Click and differ only in Name, Text and image.
				System.Windows.Forms.ToolStripSeparator dxsep2 = new System.Windows.Forms.ToolStripSeparator();
				dxsep2.Name = "Seperator2";
				cmnuPosition.Items.Add(dxsep2);
				
				System.Windows.Forms.ToolStripMenuItem item1;
				// Menue erweitern
				item1 = new System.Windows.Forms.ToolStripMenuItem();
				item1.Name = "SaveLayout";
				item1.Text = "Layout speichern";
				item1.Image = SDImages.ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, 35);
				item1.Click += new EventHandler(mclsAppSettings.ToolStripMenuItem_Click);
				cmnuPosition.Items.Add(item1);

				item1 = new System.Windows.Forms.ToolStripMenuItem();
				item1.Name = "RestoreLayout";
				item1.Text = "Layout wiederherstellen";
				item1.Image = SDImages.ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, 30);
				item1.Click += new EventHandler(mclsAppSettings.ToolStripMenuItem_Click);
				cmnuPosition.Items.Add(item1);

				item1 = new System.Windows.Forms.ToolStripMenuItem();
				item1.Name = "DeleteLayout";
				item1.Text = "Layout löschen";
				item1.Image = SDImages.ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, 56);
				item1.Click += new EventHandler(mclsAppSettings.ToolStripMenuItem_Click);
				cmnuPosition.Items.Add(item1);

				dxsep2 = new System.Windows.Forms.ToolStripSeparator();
                dxsep2.Name = "Seperator3";
				cmnuPosition.Items.Add(dxsep2);

				item1 = new System.Windows.Forms.ToolStripMenuItem();
				item1.Name = "FieldList";
				item1.Text = "Spaltenauswahl";
				item1.Click += new EventHandler(mclsAppSettings.ToolStripMenuItem_Click);
				cmnuPosition.Items.Add(item1);
			}
			catch (Exception) { };
		}


		//========================================================================================
		// Records in einer Bearbeitung können nur verlassen werden, wenn Änderung übernommen bzw. Bearbeitung aufgehoben wird
		//========================================================================================
		private bool CancelEdit()
		{
			// Returns true when the form may leave the current record. For a modified updateable
			// record, Yes saves and returns the save result, No discards, and any other answer
			// keeps editing. An exception returns whatever had been decided up to that point.
			bool blnreturn = true;

			try
			{
				if (mclsArticles.IsUpdateable)
				{
					// Daten wurden geändert, aber Bearbeitung wurde noch nicht beendet
					if (IsModified)
					{
						switch (mclsAppSettings.ExHandler.DlgSaveChanges())
						{
							case DialogResult.Yes:
								// A failed save returns false, so the caller (closing, search, new
								// record) stays on the record being edited.
								blnreturn = RecordUpdate( ExHandler.enuExHandling.Ignore);
								break;
							case DialogResult.No:
								blnreturn = true;
								break;
							default:
								blnreturn = false;
								break;
						}
					}
					if (blnreturn)
					{
						// An Add-mode record is cleared from the form, while any other record
						// drops back to display mode, which also discards pending table changes
						// through CancelUpdate.
						if (mclsArticles.EditMode == ZallaFen.TableHandler.enuEditModes.Add)
							this.FormClear();
						else
							SwitchEditMode(false);

                        // Runs after every successful leave of an updateable record; it returns at
                        // once unless the form came from an article and has not asked yet.
                        UpdateArticle();
					}

				}
				else
					SwitchEditMode(false);

				// Non-updateable records always return true after display mode is restored.
				return (blnreturn);
			}
			catch (Exception ex)
			{
				mclsAppSettings.ExHandler.ShowException(ex);
				return blnreturn;
			}
		}
		//-----------------------------------------------------------------------------------------
        private void UpdateArticle()
        {
            // Guard: only for forms opened from an article, and only for the first qualifying
            // leave.
            if (!mbComingFromArticle || mbIsArticleUpdated)
                return;

            try
            {
                // Three outcomes. Yes writes the article's calculated sales price and its purchase
                // price including assemblies, No writes the two totals shown below the grid, and
                // Cancel writes nothing. Both writing branches zero ListPrice and round to two
                // places with Math.Round's default to-even midpoint rule, so 2.125 becomes 2.12.
                switch (ZallaFen.SDMessageBox.Show("Wollen Sie den Artikel " + mclsArticles.ID.ToString() + " mit den Werten der Stückliste updaten ?" + Environment.NewLine + "Ja: Artikel wird mit Stücklistenkalkulation aktualisiert" + Environment.NewLine + "Nein: Artikel wird mit Summe EK und VK aktualisiert" + Environment.NewLine + "Abbrechen: Kein Update",
                                                        mclsAppSettings.AppDisplayName,
                                                        MessageBoxButtons.YesNoCancel,
                                                        MessageBoxIcon.Question,
                                                        MessageBoxDefaultButton.Button1))
                {
                    case DialogResult.Yes:
                        mclsArticles.Edit();
                        mclsArticles.ListPrice = 0;
                        // Uses the article's own calculation values rather than the grid totals.
                        mclsArticles.SalesPriceFixed = Math.Round(mclsArticles.SalesPriceCalculated.CDouble(), 2);
                        mclsArticles.PurchasePrice = Math.Round(mclsArticles.PurchasePriceIncludingAssemblies(true), 2);
                        mclsArticles.Update();
                        mbReReadArticleFromUpdate = true;
                        mbIsArticleUpdated = true;
                        break;
                    case DialogResult.No:
                        mclsArticles.Edit();
                        mclsArticles.ListPrice = 0;
                        // Takes the totals from the two sum boxes filled by DisplaySums rather
                        // than recomputing them from mdtblPos.
                        mclsArticles.SalesPriceFixed = Math.Round(DataHandler.CDouble(txtSalesSum.EditValue), 2);
                        mclsArticles.PurchasePrice = Math.Round(DataHandler.CDouble(txtPurchaseSum.EditValue), 2);
                        mclsArticles.Update();
                        mbReReadArticleFromUpdate = true;
                        mbIsArticleUpdated = true;
                        break;
                    default:
                        // Cancel still sets mbIsArticleUpdated, so the question is not repeated on
                        // the next leave.
                        mbReReadArticleFromUpdate = false;
                        mbIsArticleUpdated = true;
                        break;
                }
            }
            catch (Exception ex)
            {
                // Errors are handled with UserEscape; the flags keep whatever values were set
                // before the failure.
                mclsAppSettings.ExHandler.HandleException(ex, ExHandler.enuExHandling.UserEscape);
            }
        }
		//========================================================================================
		// Prüft ob der aktuelle Datensatz geändert werden soll bzw. Änderungen vorgenommen 
        // wurden. Falls Änderungen vorgenommen wurden und nicht gespeichert werden sollen, wird
        // der Datensatz noch mal eingelesen.
		//========================================================================================
		private bool ChangesUpdated()
		{
			// Gate used before calculation and printing. Unlike CancelEdit, a No answer returns
			// false as well, so the caller aborts instead of continuing with unsaved data.
			// Add-mode records always trigger the question, even if nothing was typed.
			bool blnreturn = true;

			try
			{
				if (mclsArticles.IsUpdateable)
				{
					if ((mclsArticles.EditMode == ZallaFen.TableHandler.enuEditModes.Add) || IsModified)
					{
						// Only Yes saves; any other answer makes the caller stop.
						if (mclsAppSettings.ExHandler.DlgSaveChanges() == DialogResult.Yes)
							RecordUpdate( ExHandler.enuExHandling.UserEscape);
						else
						{
							blnreturn = false;
						}
					}
				}

				return blnreturn;
			}
			catch (Exception ex)
			{
				// Errors also stop the caller.
				blnreturn = false;
				mclsAppSettings.ExHandler.ShowException(ex);
				return blnreturn;
			}
		}
		//-----------------------------------------------------------------------------------------
		private void DatasDisplay()
		{
			// Copies the five header fields from the current table record into their text boxes
			// via ToString.
			try
			{
				ptxtId.Text = mclsArticles.ID.ToString();
				ptxtDescriptionLine1.Text = mclsArticles.DescriptionLine1.ToString();
				ptxtDescriptionLine2.Text = mclsArticles.DescriptionLine2.ToString();
				ptxtMatchcode.Text = mclsArticles.Matchcode.ToString();
				ptxtDescriptionDetails.Text = mclsArticles.DescriptionDetails.ToString();
			}
			catch (Exception err)
			{
				mclsAppSettings.ExHandler.ShowException(err);
			}

		}		
		//-----------------------------------------------------------------------------------------
		protected override void Dispose(bool disposing)
		{
			// Formulardaten in INI-Datei schreiben, wenn INI-Schreibschutz nicht aktiviert ist
			mclsAppSettings.SetIniFormValues(this);

			// Form values go to the INI file before the components are disposed.
			if (disposing && (components != null)) { components.Dispose(); }
			base.Dispose(disposing);
		}

        //========================================================================================
        // Kalkulation
        //========================================================================================
        private void EditCalculation()
        {
            // Opens the cost calculation for the shown article. If no record is loaded, the
            // article from sAssemblyID is read first, and then unsaved changes must be saved. The
            // calculation dialog works on the same mclsArticles object, so on OK a full
            // RecordUpdate writes its values together with all positions.
            try
            {
                if (mclsArticles.IsNothing)
                {
                    // Re-reads the last shown article when the table object was cleared.
                    this.ReadAndDisplayRecord(sAssemblyID, ExHandler.enuExHandling.UserEscape);
                }

                if (!ChangesUpdated())
                    return;

                // Demo-Kopierschutz
                if (!mclsAppSettings.DemoLicenceHandler("Kalkulation"))
                    return;

                // Same table instance as this form, so values edited in the dialog are what
                // RecordUpdate writes.
                ZenlaVik.frmCalc_Sum frmSum = new frmCalc_Sum(mclsAppSettings, mclsArticles);
                frmSum.ShowDialog();
                // Wenn Sie aud OK geklickt wurde, dann die Änderungen schreiben
                if (frmSum.mbOkClicked)
                {
                    // Save runs only when OK was clicked; otherwise the dialog's changes stay in
                    // the table object until the next CancelUpdate.
                    RecordUpdate(ExHandler.enuExHandling.UserEscape);
                }
                frmSum.Dispose();
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

		#region "Windows Form Designer generated code"
		/// <summary>
		/// Creates and lays out the controls and wires their events. grdPos.KeyDown uses the same
		/// handler as the form's KeyDown, and KeyPreview is on. The article-group radio starts at
		/// item 1, so navigation initially uses the "with assembly" filter.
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
			this.grdPos = new DevExpress.XtraGrid.GridControl();
			this.cmnuPosition = new System.Windows.Forms.ContextMenuStrip(this.components);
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
			this.txtSalesSum = new SDTextBox();
			this.txtPurchaseSum = new SDTextBox();
			this.lblSumSales = new System.Windows.Forms.Label();
			this.lblSumPurchase = new System.Windows.Forms.Label();
			this.ptxtDescriptionDetails = new SDMultiLineTextBox(this.components);
			this.lblDescription = new System.Windows.Forms.Label();
			this.ptxtId = new SDTextBox();
			this.lblId = new System.Windows.Forms.Label();
			this.ptxtMatchcode = new SDTextBox();
			this.lblMatchcode = new System.Windows.Forms.Label();
			this.ptxtDescriptionLine2 = new SDTextBox();
			this.lblDescriptionLine2 = new System.Windows.Forms.Label();
			this.ptxtDescriptionLine1 = new SDTextBox();
			this.lblDescriptionLine1 = new System.Windows.Forms.Label();
			this.btnDelete = new DevExpress.XtraEditors.SimpleButton();
			this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
			this.txtSuchfeld = new SDTextBox();
			this.btnCheck = new DevExpress.XtraEditors.SimpleButton();
			this.btnNext = new DevExpress.XtraEditors.SimpleButton();
			this.btnPrevious = new DevExpress.XtraEditors.SimpleButton();
			this.btnNew = new DevExpress.XtraEditors.SimpleButton();
			this.btnSearch = new DevExpress.XtraEditors.SimpleButton();
			this.btnEdit = new DevExpress.XtraEditors.SimpleButton();
			this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
			this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
			this.bar1 = new DevExpress.XtraBars.Bar();
			this.mnuDoc = new DevExpress.XtraBars.BarSubItem();
			this.mnuDoc_Search = new DevExpress.XtraBars.BarLargeButtonItem();
			this.mnuDoc_New = new DevExpress.XtraBars.BarLargeButtonItem();
			this.mnuDoc_Edit = new DevExpress.XtraBars.BarLargeButtonItem();
			this.mnuDoc_Copy = new DevExpress.XtraBars.BarLargeButtonItem();
			this.mnuDoc_Delete = new DevExpress.XtraBars.BarLargeButtonItem();
			this.mnuDoc_Preview = new DevExpress.XtraBars.BarLargeButtonItem();
			this.mnuDoc_Preview_All = new DevExpress.XtraBars.BarLargeButtonItem();
			this.mnuDoc_Print = new DevExpress.XtraBars.BarLargeButtonItem();
			this.mnuDoc_Print_All = new DevExpress.XtraBars.BarLargeButtonItem();
			this.mnuDoc_Save = new DevExpress.XtraBars.BarLargeButtonItem();
			this.mnuDoc_Close = new DevExpress.XtraBars.BarLargeButtonItem();
			this.mnuEdit = new DevExpress.XtraBars.BarSubItem();
			this.mnuEdit_Calculation = new DevExpress.XtraBars.BarLargeButtonItem();
			this.mnuEdit_AddLine_Article = new DevExpress.XtraBars.BarLargeButtonItem();
			this.mnuEdit_AddLine = new DevExpress.XtraBars.BarSubItem();
			this.mnuEdit_AddLine_Title = new DevExpress.XtraBars.BarLargeButtonItem();
			this.mnuEdit_InsertLine = new DevExpress.XtraBars.BarSubItem();
			this.mnuEdit_InsertLine_Article = new DevExpress.XtraBars.BarLargeButtonItem();
			this.mnuEdit_InsertLine_Title = new DevExpress.XtraBars.BarLargeButtonItem();
			this.mnuEdit_DeleteLine = new DevExpress.XtraBars.BarLargeButtonItem();
			this.mnuEdit_IndentDecrease_Line = new DevExpress.XtraBars.BarLargeButtonItem();
			this.mnuEdit_IndentIncrease_Line = new DevExpress.XtraBars.BarLargeButtonItem();
			this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
			this.radioGroupArticleGroup = new DevExpress.XtraEditors.RadioGroup();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.grdPos)).BeginInit();
			this.cmnuPosition.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.GridView1)).BeginInit();
			this.pnlDatas.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtSalesSum.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtPurchaseSum.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtDescriptionDetails.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtId.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtMatchcode.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtDescriptionLine2.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtDescriptionLine1.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtSuchfeld.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.radioGroupArticleGroup.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.panel1.Controls.Add(this.grdPos);
			this.panel1.Location = new System.Drawing.Point(0, 26);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(645, 210);
			this.panel1.TabIndex = 6;
			// 
			// grdPos
			// 
			this.grdPos.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.grdPos.ContextMenuStrip = this.cmnuPosition;
			this.grdPos.Location = new System.Drawing.Point(0, 0);
			this.grdPos.MainView = this.GridView1;
			this.grdPos.Name = "grdPos";
			this.grdPos.Size = new System.Drawing.Size(645, 193);
			this.grdPos.TabIndex = 5;
			this.grdPos.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { this.GridView1 });
			this.grdPos.DoubleClick += new System.EventHandler(this.grdPos_DoubleClick);
			this.grdPos.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmArticlesAssemblies_KeyDown);
			this.grdPos.Leave += new System.EventHandler(this.grdPos_Leave);
			// 
			// cmnuPosition
			// 
			this.cmnuPosition.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.cmnuDocEdit,
				this.toolStripSeparator2,
				this.cmnuEdit_PosDatas,
				this.cmnuEdit_DeleteLine,
				this.toolStripSeparator1,
				this.cmnuAdd_Article,
				this.cmnuInsert_Article,
				this.toolStripSeparator3,
				this.cmnuPos_IndentDecrease_Line,
				this.cmnuPos_IndentIncrease_Line});
			this.cmnuPosition.Name = "cmnuPosition";
			this.cmnuPosition.Size = new System.Drawing.Size(211, 176);
			this.cmnuPosition.Opened += new System.EventHandler(this.cmnuPosition_Popup);
			// 
			// cmnuDocEdit
			// 
			this.cmnuDocEdit.Name = "cmnuDocEdit";
			this.cmnuDocEdit.Size = new System.Drawing.Size(210, 22);
			this.cmnuDocEdit.Text = "Stückliste bearbeiten";
			this.cmnuDocEdit.Click += new System.EventHandler(this.mnuDoc_Edit_Click);
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new System.Drawing.Size(207, 6);
			// 
			// cmnuEdit_PosDatas
			// 
			this.cmnuEdit_PosDatas.Name = "cmnuEdit_PosDatas";
			this.cmnuEdit_PosDatas.Size = new System.Drawing.Size(210, 22);
			this.cmnuEdit_PosDatas.Text = "Zeile anzeigen/bearbeiten";
			this.cmnuEdit_PosDatas.Click += new System.EventHandler(this.grdPos_DoubleClick);
			// 
			// cmnuEdit_DeleteLine
			// 
			this.cmnuEdit_DeleteLine.Name = "cmnuEdit_DeleteLine";
			this.cmnuEdit_DeleteLine.Size = new System.Drawing.Size(210, 22);
			this.cmnuEdit_DeleteLine.Text = "Zeile entfernen";
			this.cmnuEdit_DeleteLine.Click += new System.EventHandler(this.mnuEdit_DeleteLine_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(207, 6);
			// 
			// cmnuAdd_Article
			// 
			this.cmnuAdd_Article.Name = "cmnuAdd_Article";
			this.cmnuAdd_Article.Size = new System.Drawing.Size(210, 22);
			this.cmnuAdd_Article.Text = "Artikel anfügen";
			this.cmnuAdd_Article.Click += new System.EventHandler(this.mnuEdit_AddLine_Article_Click);
			// 
			// cmnuInsert_Article
			// 
			this.cmnuInsert_Article.Name = "cmnuInsert_Article";
			this.cmnuInsert_Article.Size = new System.Drawing.Size(210, 22);
			this.cmnuInsert_Article.Text = "Artikel einfügen";
			this.cmnuInsert_Article.Click += new System.EventHandler(this.mnuEdit_InsertLine_Article_Click);
			// 
			// toolStripSeparator3
			// 
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			this.toolStripSeparator3.Size = new System.Drawing.Size(207, 6);
			// 
			// cmnuPos_IndentDecrease_Line
			// 
			this.cmnuPos_IndentDecrease_Line.Name = "cmnuPos_IndentDecrease_Line";
			this.cmnuPos_IndentDecrease_Line.Size = new System.Drawing.Size(210, 22);
			this.cmnuPos_IndentDecrease_Line.Text = "Zeile einrücken <--";
			this.cmnuPos_IndentDecrease_Line.Click += new System.EventHandler(this.mnuEdit_IndentDecrease_Line_Click);
			// 
			// cmnuPos_IndentIncrease_Line
			// 
			this.cmnuPos_IndentIncrease_Line.Name = "cmnuPos_IndentIncrease_Line";
			this.cmnuPos_IndentIncrease_Line.Size = new System.Drawing.Size(210, 22);
			this.cmnuPos_IndentIncrease_Line.Text = "Zeile einrücken -->";
			this.cmnuPos_IndentIncrease_Line.Click += new System.EventHandler(this.mnuEdit_IndentIncrease_Line_Click);
			// 
			// GridView1
			// 
			this.GridView1.GridControl = this.grdPos;
			this.GridView1.Name = "GridView1";
			this.GridView1.OptionsFilter.UseNewCustomFilterDialog = true;
			this.GridView1.OptionsView.ShowBands = false;
			this.GridView1.OptionsView.ShowGroupPanel = false;
			// 
			// pnlDatas
			// 
			this.pnlDatas.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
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
			this.pnlDatas.Location = new System.Drawing.Point(0, 219);
			this.pnlDatas.Name = "pnlDatas";
			this.pnlDatas.Size = new System.Drawing.Size(645, 105);
			this.pnlDatas.TabIndex = 800;
			// 
			// txtSalesSum
			// 
			this.txtSalesSum.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.txtSalesSum.DataField = "";
			this.txtSalesSum.Enabled = false;
			this.txtSalesSum.Location = new System.Drawing.Point(562, 79);
			this.txtSalesSum.MaxLength = 0;
			this.txtSalesSum.Name = "txtSalesSum";
			this.txtSalesSum.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.Black;
			this.txtSalesSum.Properties.AppearanceDisabled.Options.UseFont = true;
			this.txtSalesSum.Properties.AppearanceDisabled.Options.UseForeColor = true;
			this.txtSalesSum.Properties.AppearanceDisabled.Options.UseTextOptions = true;
			this.txtSalesSum.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.txtSalesSum.Properties.NullValuePromptAlwaysVisible = false;
			this.txtSalesSum.Size = new System.Drawing.Size(67, 20);
			this.txtSalesSum.TabIndex = 1031;
			this.txtSalesSum.TypeCode = 0;
			this.txtSalesSum.UseParentFont = true;
			// 
			// txtPurchaseSum
			// 
			this.txtPurchaseSum.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.txtPurchaseSum.DataField = "";
			this.txtPurchaseSum.Enabled = false;
			this.txtPurchaseSum.Location = new System.Drawing.Point(562, 57);
			this.txtPurchaseSum.MaxLength = 0;
			this.txtPurchaseSum.Name = "txtPurchaseSum";
			this.txtPurchaseSum.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.Black;
			this.txtPurchaseSum.Properties.AppearanceDisabled.Options.UseFont = true;
			this.txtPurchaseSum.Properties.AppearanceDisabled.Options.UseForeColor = true;
			this.txtPurchaseSum.Properties.AppearanceDisabled.Options.UseTextOptions = true;
			this.txtPurchaseSum.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.txtPurchaseSum.Properties.NullValuePromptAlwaysVisible = false;
			this.txtPurchaseSum.Size = new System.Drawing.Size(67, 20);
			this.txtPurchaseSum.TabIndex = 1030;
			this.txtPurchaseSum.TypeCode = 0;
			this.txtPurchaseSum.UseParentFont = true;
			// 
			// lblSumSales
			// 
			this.lblSumSales.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.lblSumSales.Location = new System.Drawing.Point(476, 82);
			this.lblSumSales.Name = "lblSumSales";
			this.lblSumSales.Size = new System.Drawing.Size(83, 17);
			this.lblSumSales.TabIndex = 1033;
			this.lblSumSales.Text = "Summe VK:";
			// 
			// lblSumPurchase
			// 
			this.lblSumPurchase.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.lblSumPurchase.Location = new System.Drawing.Point(476, 60);
			this.lblSumPurchase.Name = "lblSumPurchase";
			this.lblSumPurchase.Size = new System.Drawing.Size(83, 17);
			this.lblSumPurchase.TabIndex = 1032;
			this.lblSumPurchase.Text = "Summe EK:";
			// 
			// ptxtDescriptionDetails
			// 
			this.ptxtDescriptionDetails.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.ptxtDescriptionDetails.AutoScrollBar = true;
			this.ptxtDescriptionDetails.DataField = "DescriptionDetails";
			this.ptxtDescriptionDetails.Location = new System.Drawing.Point(86, 57);
			this.ptxtDescriptionDetails.MaxLength = 0;
			this.ptxtDescriptionDetails.Name = "ptxtDescriptionDetails";
			this.ptxtDescriptionDetails.Properties.NullValuePromptAlwaysVisible = false;
			this.ptxtDescriptionDetails.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
			this.ptxtDescriptionDetails.Size = new System.Drawing.Size(387, 42);
			this.ptxtDescriptionDetails.TabIndex = 803;
			this.ptxtDescriptionDetails.TypeCode = 0;
			this.ptxtDescriptionDetails.UseParentFont = true;
			// 
			// lblDescription
			// 
			this.lblDescription.Location = new System.Drawing.Point(8, 59);
			this.lblDescription.Name = "lblDescription";
			this.lblDescription.Size = new System.Drawing.Size(75, 18);
			this.lblDescription.TabIndex = 802;
			this.lblDescription.Text = "Langtext";
			// 
			// ptxtId
			// 
			this.ptxtId.DataField = "";
			this.ptxtId.Location = new System.Drawing.Point(86, 6);
			this.ptxtId.MaxLength = 15;
			this.ptxtId.Name = "ptxtId";
			((RepositoryItemTextEdit)this.ptxtId.Properties).MaxLength = 15;
			this.ptxtId.Properties.NullValuePromptAlwaysVisible = false;
			this.ptxtId.Size = new System.Drawing.Size(81, 20);
			this.ptxtId.TabIndex = 1;
			this.ptxtId.TypeCode = 0;
			this.ptxtId.UseParentFont = true;
			// 
			// lblId
			// 
			this.lblId.Location = new System.Drawing.Point(8, 7);
			this.lblId.Name = "lblId";
			this.lblId.Size = new System.Drawing.Size(75, 17);
			this.lblId.TabIndex = 23;
			this.lblId.Text = "Artikel - ID";
			this.lblId.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// ptxtMatchcode
			// 
			this.ptxtMatchcode.DataField = "Matchcode";
			this.ptxtMatchcode.Location = new System.Drawing.Point(86, 31);
			this.ptxtMatchcode.MaxLength = 0;
			this.ptxtMatchcode.Name = "ptxtMatchcode";
			this.ptxtMatchcode.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.ptxtMatchcode.Properties.NullValuePromptAlwaysVisible = false;
			this.ptxtMatchcode.Size = new System.Drawing.Size(81, 20);
			this.ptxtMatchcode.TabIndex = 2;
			this.ptxtMatchcode.TypeCode = 0;
			this.ptxtMatchcode.UseParentFont = true;
			// 
			// lblMatchcode
			// 
			this.lblMatchcode.Location = new System.Drawing.Point(8, 34);
			this.lblMatchcode.Name = "lblMatchcode";
			this.lblMatchcode.Size = new System.Drawing.Size(74, 18);
			this.lblMatchcode.TabIndex = 18;
			this.lblMatchcode.Text = "Suchbegriff";
			// 
			// ptxtDescriptionLine2
			// 
			this.ptxtDescriptionLine2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.ptxtDescriptionLine2.DataField = "DescriptionLine2";
			this.ptxtDescriptionLine2.Location = new System.Drawing.Point(265, 31);
			this.ptxtDescriptionLine2.MaxLength = 0;
			this.ptxtDescriptionLine2.Name = "ptxtDescriptionLine2";
			this.ptxtDescriptionLine2.Properties.NullValuePromptAlwaysVisible = false;
			this.ptxtDescriptionLine2.Size = new System.Drawing.Size(364, 20);
			this.ptxtDescriptionLine2.TabIndex = 4;
			this.ptxtDescriptionLine2.TypeCode = 0;
			this.ptxtDescriptionLine2.UseParentFont = true;
			// 
			// lblDescriptionLine2
			// 
			this.lblDescriptionLine2.Location = new System.Drawing.Point(184, 34);
			this.lblDescriptionLine2.Name = "lblDescriptionLine2";
			this.lblDescriptionLine2.Size = new System.Drawing.Size(77, 18);
			this.lblDescriptionLine2.TabIndex = 16;
			this.lblDescriptionLine2.Text = "Kurztext 2";
			// 
			// ptxtDescriptionLine1
			// 
			this.ptxtDescriptionLine1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.ptxtDescriptionLine1.DataField = "DescriptionLine1";
			this.ptxtDescriptionLine1.Location = new System.Drawing.Point(265, 6);
			this.ptxtDescriptionLine1.MaxLength = 0;
			this.ptxtDescriptionLine1.Name = "ptxtDescriptionLine1";
			this.ptxtDescriptionLine1.Properties.NullValuePromptAlwaysVisible = false;
			this.ptxtDescriptionLine1.Size = new System.Drawing.Size(364, 20);
			this.ptxtDescriptionLine1.TabIndex = 3;
			this.ptxtDescriptionLine1.TypeCode = 0;
			this.ptxtDescriptionLine1.UseParentFont = true;
			// 
			// lblDescriptionLine1
			// 
			this.lblDescriptionLine1.Location = new System.Drawing.Point(184, 9);
			this.lblDescriptionLine1.Name = "lblDescriptionLine1";
			this.lblDescriptionLine1.Size = new System.Drawing.Size(77, 17);
			this.lblDescriptionLine1.TabIndex = 14;
			this.lblDescriptionLine1.Text = "Kurztext 1";
			// 
			// btnDelete
			// 
			this.btnDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnDelete.Location = new System.Drawing.Point(493, 342);
			this.btnDelete.Name = "btnDelete";
			this.btnDelete.Size = new System.Drawing.Size(40, 40);
			toolTipTitleItem1.Text = "Löschen";
			superToolTip1.Items.Add(toolTipTitleItem1);
			this.btnDelete.SuperTip = superToolTip1;
			this.btnDelete.TabIndex = 827;
			this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
			// 
			// labelControl1
			// 
			this.labelControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.labelControl1.Appearance.Options.UseFont = true;
			this.labelControl1.Location = new System.Drawing.Point(4, 343);
			this.labelControl1.Name = "labelControl1";
			this.labelControl1.Size = new System.Drawing.Size(55, 13);
			this.labelControl1.TabIndex = 825;
			this.labelControl1.Text = "Suchbegriff";
			// 
			// txtSuchfeld
			// 
			this.txtSuchfeld.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.txtSuchfeld.DataField = "";
			this.txtSuchfeld.Location = new System.Drawing.Point(2, 362);
			this.txtSuchfeld.MaxLength = 0;
			this.txtSuchfeld.Name = "txtSuchfeld";
			this.txtSuchfeld.Properties.NullValuePromptAlwaysVisible = false;
			this.txtSuchfeld.Size = new System.Drawing.Size(124, 20);
			this.txtSuchfeld.TabIndex = 1;
			this.txtSuchfeld.TypeCode = 0;
			this.txtSuchfeld.UseParentFont = true;
			this.txtSuchfeld.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtSuchfeld_KeyPress);
			// 
			// btnCheck
			// 
			this.btnCheck.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCheck.Location = new System.Drawing.Point(549, 342);
			this.btnCheck.Name = "btnCheck";
			this.btnCheck.Size = new System.Drawing.Size(40, 40);
			toolTipTitleItem2.Text = "Übernehmen";
			superToolTip2.Items.Add(toolTipTitleItem2);
			this.btnCheck.SuperTip = superToolTip2;
			this.btnCheck.TabIndex = 824;
			this.btnCheck.Click += new System.EventHandler(this.btnCheck_Click);
			// 
			// btnNext
			// 
			this.btnNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnNext.Location = new System.Drawing.Point(351, 342);
			this.btnNext.Name = "btnNext";
			this.btnNext.Size = new System.Drawing.Size(40, 40);
			toolTipTitleItem3.Text = "nächster Datensatz";
			superToolTip3.Items.Add(toolTipTitleItem3);
			this.btnNext.SuperTip = superToolTip3;
			this.btnNext.TabIndex = 823;
			this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
			// 
			// btnPrevious
			// 
			this.btnPrevious.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnPrevious.Location = new System.Drawing.Point(259, 342);
			this.btnPrevious.Name = "btnPrevious";
			this.btnPrevious.Size = new System.Drawing.Size(40, 40);
			toolTipTitleItem4.Text = "vorheriger Datensatz";
			superToolTip4.Items.Add(toolTipTitleItem4);
			this.btnPrevious.SuperTip = superToolTip4;
			this.btnPrevious.TabIndex = 822;
			this.btnPrevious.Click += new System.EventHandler(this.btnPrevious_Click);
			// 
			// btnNew
			// 
			this.btnNew.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnNew.Location = new System.Drawing.Point(401, 342);
			this.btnNew.Name = "btnNew";
			this.btnNew.Size = new System.Drawing.Size(40, 40);
			toolTipTitleItem5.Text = "Neu";
			superToolTip5.Items.Add(toolTipTitleItem5);
			this.btnNew.SuperTip = superToolTip5;
			this.btnNew.TabIndex = 821;
			this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
			// 
			// btnSearch
			// 
			this.btnSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnSearch.Location = new System.Drawing.Point(305, 342);
			this.btnSearch.Name = "btnSearch";
			this.btnSearch.Size = new System.Drawing.Size(40, 40);
			toolTipTitleItem6.Text = "Suchen";
			superToolTip6.Items.Add(toolTipTitleItem6);
			this.btnSearch.SuperTip = superToolTip6;
			this.btnSearch.TabIndex = 817;
			this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
			// 
			// btnEdit
			// 
			this.btnEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnEdit.Location = new System.Drawing.Point(447, 342);
			this.btnEdit.Name = "btnEdit";
			this.btnEdit.Size = new System.Drawing.Size(40, 40);
			toolTipTitleItem7.Text = "Bearbeiten";
			superToolTip7.Items.Add(toolTipTitleItem7);
			this.btnEdit.SuperTip = superToolTip7;
			this.btnEdit.TabIndex = 820;
			this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCancel.Location = new System.Drawing.Point(595, 342);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(40, 40);
			toolTipTitleItem8.Text = "Abbrechen";
			superToolTip8.Items.Add(toolTipTitleItem8);
			this.btnCancel.SuperTip = superToolTip8;
			this.btnCancel.TabIndex = 818;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// barManager1
			// 
			this.barManager1.AllowCustomization = false;
			this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] { this.bar1 });
			this.barManager1.DockControls.Add(this.barDockControlTop);
			this.barManager1.DockControls.Add(this.barDockControlBottom);
			this.barManager1.DockControls.Add(this.barDockControlLeft);
			this.barManager1.DockControls.Add(this.barDockControlRight);
			this.barManager1.Form = this;
			this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
				this.mnuDoc,
				this.mnuEdit,
				this.mnuDoc_Search,
				this.mnuDoc_New,
				this.mnuDoc_Edit,
				this.mnuDoc_Copy,
				this.mnuDoc_Delete,
				this.mnuDoc_Preview,
				this.mnuDoc_Print,
				this.mnuDoc_Save,
				this.mnuDoc_Close,
				this.mnuEdit_Calculation,
				this.mnuEdit_AddLine,
				this.mnuEdit_AddLine_Title,
				this.mnuEdit_AddLine_Article,
				this.mnuEdit_InsertLine,
				this.mnuEdit_InsertLine_Title,
				this.mnuEdit_InsertLine_Article,
				this.mnuEdit_DeleteLine,
				this.mnuEdit_IndentDecrease_Line,
				this.mnuEdit_IndentIncrease_Line,
				this.mnuDoc_Preview_All,
				this.mnuDoc_Print_All});
			this.barManager1.MaxItemId = 23;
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
				new DevExpress.XtraBars.LinkPersistInfo(this.mnuEdit)});
			this.bar1.OptionsBar.AllowQuickCustomization = false;
			this.bar1.OptionsBar.DisableClose = true;
			this.bar1.OptionsBar.DisableCustomization = true;
			this.bar1.OptionsBar.DrawDragBorder = false;
			this.bar1.OptionsBar.RotateWhenVertical = false;
			this.bar1.OptionsBar.UseWholeRow = true;
			this.bar1.Text = "Tools";
			// 
			// mnuDoc
			// 
			this.mnuDoc.Appearance.Options.UseFont = true;
			this.mnuDoc.Caption = "Datensatz";
			this.mnuDoc.Id = 0;
			this.mnuDoc.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
				new DevExpress.XtraBars.LinkPersistInfo(this.mnuDoc_Search),
				new DevExpress.XtraBars.LinkPersistInfo(this.mnuDoc_New),
				new DevExpress.XtraBars.LinkPersistInfo(this.mnuDoc_Edit),
				new DevExpress.XtraBars.LinkPersistInfo(this.mnuDoc_Copy, true),
				new DevExpress.XtraBars.LinkPersistInfo(this.mnuDoc_Delete),
				new DevExpress.XtraBars.LinkPersistInfo(this.mnuDoc_Preview, true),
				new DevExpress.XtraBars.LinkPersistInfo(this.mnuDoc_Preview_All),
				new DevExpress.XtraBars.LinkPersistInfo(this.mnuDoc_Print),
				new DevExpress.XtraBars.LinkPersistInfo(this.mnuDoc_Print_All),
				new DevExpress.XtraBars.LinkPersistInfo(this.mnuDoc_Save, true),
				new DevExpress.XtraBars.LinkPersistInfo(this.mnuDoc_Close, true)});
			this.mnuDoc.Name = "mnuDoc";
			// 
			// mnuDoc_Search
			// 
			this.mnuDoc_Search.Appearance.Options.UseFont = true;
			this.mnuDoc_Search.Caption = "Suchen";
			this.mnuDoc_Search.Id = 2;
			this.mnuDoc_Search.Name = "mnuDoc_Search";
			this.mnuDoc_Search.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuDoc_Search_Click);
			// 
			// mnuDoc_New
			// 
			this.mnuDoc_New.Appearance.Options.UseFont = true;
			this.mnuDoc_New.Caption = "Neu";
			this.mnuDoc_New.Id = 3;
			this.mnuDoc_New.Name = "mnuDoc_New";
			this.mnuDoc_New.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuDoc_New_Click);
			// 
			// mnuDoc_Edit
			// 
			this.mnuDoc_Edit.Appearance.Options.UseFont = true;
			this.mnuDoc_Edit.Caption = "Bearbeiten";
			this.mnuDoc_Edit.Id = 4;
			this.mnuDoc_Edit.Name = "mnuDoc_Edit";
			this.mnuDoc_Edit.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuDoc_Edit_Click);
			// 
			// mnuDoc_Copy
			// 
			this.mnuDoc_Copy.Appearance.Options.UseFont = true;
			this.mnuDoc_Copy.Caption = "Kopieren";
			this.mnuDoc_Copy.Id = 5;
			this.mnuDoc_Copy.Name = "mnuDoc_Copy";
			this.mnuDoc_Copy.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuDoc_Copy_Click);
			// 
			// mnuDoc_Delete
			// 
			this.mnuDoc_Delete.Appearance.Options.UseFont = true;
			this.mnuDoc_Delete.Caption = "Löschen";
			this.mnuDoc_Delete.Id = 6;
			this.mnuDoc_Delete.Name = "mnuDoc_Delete";
			this.mnuDoc_Delete.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuDoc_Delete_Click);
			// 
			// mnuDoc_Preview
			// 
			this.mnuDoc_Preview.Appearance.Options.UseFont = true;
			this.mnuDoc_Preview.Caption = "Seitenvorschau (aktuelle Ebene)";
			this.mnuDoc_Preview.Id = 7;
			this.mnuDoc_Preview.Name = "mnuDoc_Preview";
			this.mnuDoc_Preview.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuDoc_Preview_Click);
			// 
			// mnuDoc_Preview_All
			// 
			this.mnuDoc_Preview_All.Appearance.Options.UseFont = true;
			this.mnuDoc_Preview_All.Caption = "Seitenvorschau (alle Ebenen)";
			this.mnuDoc_Preview_All.Id = 21;
			this.mnuDoc_Preview_All.Name = "mnuDoc_Preview_All";
			this.mnuDoc_Preview_All.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuDoc_Preview_All_ItemClick);
			// 
			// mnuDoc_Print
			// 
			this.mnuDoc_Print.Appearance.Options.UseFont = true;
			this.mnuDoc_Print.Caption = "Drucken (aktuelle Ebene)";
			this.mnuDoc_Print.Id = 8;
			this.mnuDoc_Print.Name = "mnuDoc_Print";
			this.mnuDoc_Print.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuDoc_Print_Click);
			// 
			// mnuDoc_Print_All
			// 
			this.mnuDoc_Print_All.Appearance.Options.UseFont = true;
			this.mnuDoc_Print_All.Caption = "Drucken (alle Ebenen)";
			this.mnuDoc_Print_All.Id = 22;
			this.mnuDoc_Print_All.Name = "mnuDoc_Print_All";
			this.mnuDoc_Print_All.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuDoc_Print_All_ItemClick);
			// 
			// mnuDoc_Save
			// 
			this.mnuDoc_Save.Appearance.Options.UseFont = true;
			this.mnuDoc_Save.Caption = "Speichern";
			this.mnuDoc_Save.Id = 9;
			this.mnuDoc_Save.Name = "mnuDoc_Save";
			this.mnuDoc_Save.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuDoc_Save_Click);
			// 
			// mnuDoc_Close
			// 
			this.mnuDoc_Close.Appearance.Options.UseFont = true;
			this.mnuDoc_Close.Caption = "Schliessen";
			this.mnuDoc_Close.Id = 10;
			this.mnuDoc_Close.Name = "mnuDoc_Close";
			this.mnuDoc_Close.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuDoc_Close_Click);
			// 
			// mnuEdit
			// 
			this.mnuEdit.Appearance.Options.UseFont = true;
			this.mnuEdit.Caption = "Bearbeiten";
			this.mnuEdit.Id = 1;
			this.mnuEdit.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
				new DevExpress.XtraBars.LinkPersistInfo(this.mnuEdit_Calculation),
				new DevExpress.XtraBars.LinkPersistInfo(this.mnuEdit_AddLine_Article, true),
				new DevExpress.XtraBars.LinkPersistInfo(this.mnuEdit_AddLine),
				new DevExpress.XtraBars.LinkPersistInfo(this.mnuEdit_InsertLine),
				new DevExpress.XtraBars.LinkPersistInfo(this.mnuEdit_DeleteLine, true),
				new DevExpress.XtraBars.LinkPersistInfo(this.mnuEdit_IndentDecrease_Line, true),
				new DevExpress.XtraBars.LinkPersistInfo(this.mnuEdit_IndentIncrease_Line)});
			this.mnuEdit.Name = "mnuEdit";
			// 
			// mnuEdit_Calculation
			// 
			this.mnuEdit_Calculation.Appearance.Options.UseFont = true;
			this.mnuEdit_Calculation.Caption = "Kalkulation";
			this.mnuEdit_Calculation.Id = 11;
			this.mnuEdit_Calculation.Name = "mnuEdit_Calculation";
			this.mnuEdit_Calculation.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuEdit_Calculation_Click);
			// 
			// mnuEdit_AddLine_Article
			// 
			this.mnuEdit_AddLine_Article.Appearance.Options.UseFont = true;
			this.mnuEdit_AddLine_Article.Caption = "Artikel anfügen";
			this.mnuEdit_AddLine_Article.Id = 14;
			this.mnuEdit_AddLine_Article.Name = "mnuEdit_AddLine_Article";
			this.mnuEdit_AddLine_Article.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuEdit_AddLine_Article_Click);
			// 
			// mnuEdit_AddLine
			// 
			this.mnuEdit_AddLine.Appearance.Options.UseFont = true;
			this.mnuEdit_AddLine.Caption = "Zeile anfügen";
			this.mnuEdit_AddLine.Id = 12;
			this.mnuEdit_AddLine.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
				new DevExpress.XtraBars.LinkPersistInfo(this.mnuEdit_AddLine_Title)});
			this.mnuEdit_AddLine.Name = "mnuEdit_AddLine";
			this.mnuEdit_AddLine.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
			// 
			// mnuEdit_AddLine_Title
			// 
			this.mnuEdit_AddLine_Title.Appearance.Options.UseFont = true;
			this.mnuEdit_AddLine_Title.Caption = "Titel";
			this.mnuEdit_AddLine_Title.Id = 13;
			this.mnuEdit_AddLine_Title.Name = "mnuEdit_AddLine_Title";
			this.mnuEdit_AddLine_Title.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
			this.mnuEdit_AddLine_Title.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuEdit_AddLine_Title_Click);
			// 
			// mnuEdit_InsertLine
			// 
			this.mnuEdit_InsertLine.Appearance.Options.UseFont = true;
			this.mnuEdit_InsertLine.Caption = "Zeile einrücken";
			this.mnuEdit_InsertLine.Id = 15;
			this.mnuEdit_InsertLine.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
				new DevExpress.XtraBars.LinkPersistInfo(this.mnuEdit_InsertLine_Article),
				new DevExpress.XtraBars.LinkPersistInfo(this.mnuEdit_InsertLine_Title)});
			this.mnuEdit_InsertLine.Name = "mnuEdit_InsertLine";
			this.mnuEdit_InsertLine.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
			// 
			// mnuEdit_InsertLine_Article
			// 
			this.mnuEdit_InsertLine_Article.Appearance.Options.UseFont = true;
			this.mnuEdit_InsertLine_Article.Caption = "Artikel";
			this.mnuEdit_InsertLine_Article.Id = 17;
			this.mnuEdit_InsertLine_Article.Name = "mnuEdit_InsertLine_Article";
			this.mnuEdit_InsertLine_Article.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuEdit_InsertLine_Article_Click);
			// 
			// mnuEdit_InsertLine_Title
			// 
			this.mnuEdit_InsertLine_Title.Appearance.Options.UseFont = true;
			this.mnuEdit_InsertLine_Title.Caption = "Titel";
			this.mnuEdit_InsertLine_Title.Id = 16;
			this.mnuEdit_InsertLine_Title.Name = "mnuEdit_InsertLine_Title";
			this.mnuEdit_InsertLine_Title.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
			this.mnuEdit_InsertLine_Title.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuEdit_InsertLine_Title_Click);
			// 
			// mnuEdit_DeleteLine
			// 
			this.mnuEdit_DeleteLine.Appearance.Options.UseFont = true;
			this.mnuEdit_DeleteLine.Caption = "Zeile entfernen";
			this.mnuEdit_DeleteLine.Id = 18;
			this.mnuEdit_DeleteLine.Name = "mnuEdit_DeleteLine";
			this.mnuEdit_DeleteLine.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuEdit_DeleteLine_Click);
			// 
			// mnuEdit_IndentDecrease_Line
			// 
			this.mnuEdit_IndentDecrease_Line.Appearance.Options.UseFont = true;
			this.mnuEdit_IndentDecrease_Line.Caption = "Zeile einrücken <--";
			this.mnuEdit_IndentDecrease_Line.Id = 19;
			this.mnuEdit_IndentDecrease_Line.Name = "mnuEdit_IndentDecrease_Line";
			this.mnuEdit_IndentDecrease_Line.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuEdit_IndentDecrease_Line_Click);
			// 
			// mnuEdit_IndentIncrease_Line
			// 
			this.mnuEdit_IndentIncrease_Line.Appearance.Options.UseFont = true;
			this.mnuEdit_IndentIncrease_Line.Caption = "Zeile einrücken -->";
			this.mnuEdit_IndentIncrease_Line.Id = 20;
			this.mnuEdit_IndentIncrease_Line.Name = "mnuEdit_IndentIncrease_Line";
			this.mnuEdit_IndentIncrease_Line.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuEdit_IndentIncrease_Line_Click);
			// 
			// radioGroupArticleGroup
			// 
			this.radioGroupArticleGroup.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.radioGroupArticleGroup.EditValue = 1;
			this.radioGroupArticleGroup.Location = new System.Drawing.Point(132, 327);
			this.radioGroupArticleGroup.Name = "radioGroupArticleGroup";
			this.radioGroupArticleGroup.Properties.Appearance.Options.UseFont = true;
			this.radioGroupArticleGroup.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
				new DevExpress.XtraEditors.Controls.RadioGroupItem(0, "  Alle"),
				new DevExpress.XtraEditors.Controls.RadioGroupItem(1, "  mit Stückliste"),
				new DevExpress.XtraEditors.Controls.RadioGroupItem(2, "  ohne Stückliste")});
			this.radioGroupArticleGroup.Size = new System.Drawing.Size(121, 58);
			this.radioGroupArticleGroup.TabIndex = 828;
			// 
			// frmArticlesAssemblies
			// 
			this.ClientSize = new System.Drawing.Size(645, 388);
			this.Controls.Add(this.radioGroupArticleGroup);
			this.Controls.Add(this.pnlDatas);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.labelControl1);
			this.Controls.Add(this.btnDelete);
			this.Controls.Add(this.btnNext);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnPrevious);
			this.Controls.Add(this.btnEdit);
			this.Controls.Add(this.btnNew);
			this.Controls.Add(this.btnCheck);
			this.Controls.Add(this.btnSearch);
			this.Controls.Add(this.txtSuchfeld);
			this.Controls.Add(this.barDockControlLeft);
			this.Controls.Add(this.barDockControlRight);
			this.Controls.Add(this.barDockControlBottom);
			this.Controls.Add(this.barDockControlTop);
			this.KeyPreview = true;
			this.Name = "frmArticlesAssemblies";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "Stückliste";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.frmArticlesAssemblies_Closing);
			this.Load += new System.EventHandler(this.frmArticlesAssemblies_Load);
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmArticlesAssemblies_HelpRequested);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmArticlesAssemblies_KeyDown);
			this.panel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.grdPos)).EndInit();
			this.cmnuPosition.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.GridView1)).EndInit();
			this.pnlDatas.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.txtSalesSum.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtPurchaseSum.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtDescriptionDetails.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtId.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtMatchcode.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtDescriptionLine2.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtDescriptionLine1.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtSuchfeld.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.radioGroupArticleGroup.Properties)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		#region "Events"

		/// <summary>
		/// Set-up order matters: the grid columns come first, then the position table is bound,
		/// then the form is cleared and locked, and only then is an optional start record read. The
		/// demo licence check runs last and closes the form if it fails.
		/// </summary>
		private void frmArticlesAssemblies_Load(object sender, System.EventArgs e)
		{
			try
			{
				// Captured before FormDisplayTitle or AddDemo2FormText change the caption.
				msTitle = this.Text;
                // Both items follow the constructor flag; SwitchEditMode later sets the
                // delete-line item by edit mode.
                this.mnuEdit_Calculation.Enabled = mbWithCalculation;
                this.mnuEdit_DeleteLine.Enabled = mbWithCalculation;

				// Moneysetting
				this.txtPurchaseSum.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
				// Standard .NET currency format with two decimals.
				this.txtPurchaseSum.Properties.DisplayFormat.FormatString = "c2";
				this.txtSalesSum.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
				this.txtSalesSum.Properties.DisplayFormat.FormatString = "c2";
				// Grid-DataGrid
				this.SetupGrid();

				// Initial position table used until RecordDisplay replaces it with a query result;
				// BeginInit and EndInit bracket the column set-up.
				mdtblPos = new DataTable("Pos");
				mdtblPos.BeginInit();

				// Positionsdatentabelle zusammenstellen
				DataColumn dc;
				// Copies type, name and default value of each column of the position table's
				// schema, so NewRow in PosInsert picks up the database defaults.
				foreach (DataColumn dataCol in mclsArticles.Assembly.DataSchema.Columns)
				{
					dc = new DataColumn();

					dc.DataType = dataCol.DataType;
					dc.ColumnName = dataCol.ColumnName;
					dc.DefaultValue = dataCol.DefaultValue;

					mdtblPos.Columns.Add(dc);
				}

				// The eight extra columns mirror the fields the display query joins in from the
				// component article, so an empty form has the same grid columns as a loaded one.
				dc = new DataColumn();
				dc.DataType = System.Type.GetType("System.String");
				dc.ColumnName = "DescriptionLine1";
				mdtblPos.Columns.Add(dc);

				dc = new DataColumn();
				dc.DataType = System.Type.GetType("System.String");
				dc.ColumnName = "DescriptionLine2";
				mdtblPos.Columns.Add(dc);

				dc = new DataColumn();
				dc.DataType = System.Type.GetType("System.String");
				dc.ColumnName = "Measure";
				mdtblPos.Columns.Add(dc);

                dc = new DataColumn();
                dc.DataType = System.Type.GetType("System.Int32");
                dc.ColumnName = "PurchasePriceUnit";
                mdtblPos.Columns.Add(dc);

				dc = new DataColumn();
				dc.DataType = System.Type.GetType("System.Decimal");
				dc.ColumnName = "PurchasePrice";
				mdtblPos.Columns.Add(dc);

                dc = new DataColumn();
                dc.DataType = System.Type.GetType("System.Decimal");
                dc.ColumnName = "SalesPriceFixed";
                mdtblPos.Columns.Add(dc);

                dc = new DataColumn();
                dc.DataType = System.Type.GetType("System.Decimal");
                dc.ColumnName = "PurchasePosPrice";
                mdtblPos.Columns.Add(dc);

				dc = new DataColumn();
				dc.DataType = System.Type.GetType("System.Decimal");
				dc.ColumnName = "SalesPosPrice";
				mdtblPos.Columns.Add(dc);

				// Ends the initialisation started by BeginInit before the table is bound to the
				// grid.
				mdtblPos.EndInit();

				// Grid-Datenquelle als DatenView des hier erzeugten DataSets
				grdPos.DataSource = mdtblPos;

				// Grenzen für Eingabefelder setzen
				int FieldSize = mclsArticles.FieldMaxLength("ID");
				// The ID box is limited to the database column length, set on both the control and
				// its repository item.
				ptxtId.MaxLength = FieldSize;
                ((RepositoryItemTextEdit)ptxtId.Properties).MaxLength = FieldSize;

				// Form löschen
				FormClear();
				// Locks the fields again after FormClear, which already switched to display mode.
				SwitchEditMode(false);

				// Context-Menü erweitern
				ExtendContextMenue();

				// Anzuzeigender Datensatz
				if (this.msDefaultValue != "")
				{
					// The start record is read with exceptions ignored, so an unknown ID just
					// leaves the form empty.
					this.ReadAndDisplayRecord(this.msDefaultValue, ExHandler.enuExHandling.Ignore);
				}
				// Zusätzliche Programmanweisungen
				mclsAppSettings.IndivAfterOpen(this, true);

				// DEMO-Kopierschutz
				if (!mclsAppSettings.DemoLicenceHandler("Stueckliste"))
					this.Close();
			}
			catch (Exception err)
			{
					// Any failure during set-up is shown but does not close the form.
					mclsAppSettings.ExHandler.ShowException(err);
			}

		}
        //========================================================================================
		private void frmArticlesAssemblies_HelpRequested(System.Object sender, System.Windows.Forms.HelpEventArgs hlpevent)
		{
            // Case-sensitive test on the current caption, which FormDisplayTitle builds from
            // msTitle plus the article's description, so a description containing this word also
            // selects the calculation help page.
            if (this.Text.Contains("kalkulation"))
			    AppRoutines.DisplayHelp(this, "Stuecklistenkalkulation.htm");
            else
                AppRoutines.DisplayHelp(this, "stuecklisten.htm");

			// Marks the request handled so no further help processing takes place.
			hlpevent.Handled = true;
		}
        //========================================================================================
		private void frmArticlesAssemblies_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Closing is cancelled whenever CancelEdit says the record may not be left, for
			// example after Cancel in the save dialog or a failed save.
			e.Cancel = (!this.CancelEdit());
		}
        //========================================================================================
		private void frmArticlesAssemblies_KeyDown(object sender, KeyEventArgs e)
		{
			// Central keyboard handler for the form and the grid; every exception is swallowed.
			// Escape, arrows, Tab and Return work in any mode, while the save and insert shortcuts
			// need an updateable record, and plain A and Delete also need grid focus.
			try
			{
				// ESCAPE CLICKED
				if ((e.KeyCode == Keys.Escape))
				{
					// Escape cancels editing when a record is updateable; otherwise it empties the
					// positions and closes the form.
					e.Handled = true;
					if (mclsArticles.IsUpdateable)
						this.CancelEdit();
					else
					{
						mdtblPos.Rows.Clear();
						this.Close();
					}
					return;
				}
				// Rückwärts
				if (e.KeyCode == Keys.Left)
				{
					// Arrow navigation only in Display mode, so the keys keep their normal caret
					// behaviour while editing.
					if (mclsArticles.EditMode == ZallaFen.TableHandler.enuEditModes.Display)
					{
						e.Handled = true;
                        // Keyboard navigation moves relative to sAssemblyID without the
                        // radio-group filter, unlike the buttons, which pass sWhere.
                        if (mclsArticles.MovePrevious(sAssemblyID, ExHandler.enuExHandling.Ignore))
                            this.RecordDisplay();
					}
				}
				// Vorwärts
				if (e.KeyCode == Keys.Right)
				{
					if (mclsArticles.EditMode == ZallaFen.TableHandler.enuEditModes.Display)
					{
						e.Handled = true;
                        if (mclsArticles.MoveNext(sAssemblyID, ExHandler.enuExHandling.Ignore))
                            this.RecordDisplay();
					}
				}
				// Tabulator-Reihenfolge im Grid wird überschrieben, ist sonst zu kompliziert wg. EditBox in Band-Grid
				if (e.KeyCode == Keys.Tab)
				{
					// Tab leaves the grid for the next control instead of moving between cells.
					if (grdPos.Focused)
					{
						e.Handled = true;
						this.SelectNextControl(grdPos, true, true, false, true);
					}
				}
				// Positionsdetails eingeben
				if (e.KeyCode == Keys.Return)
				{
					if (grdPos.Focused)
					{
						e.Handled = true;
						// Return opens the position dialog for the selected row.
						this.PosEdit(-1, false);
					}
				}
				// Everything below changes data, so it needs an editable record.
				if ( ! mclsArticles.IsUpdateable)
					return;

                // Speichern
                if (e.Control && e.KeyCode == Keys.S)
				{
					// Ctrl+S saves without leaving edit mode.
					e.Handled = true;
					// Datensatz aktualisieren
					this.RecordUpdate(ExHandler.enuExHandling.Ignore);
				}
                // Artikel anfügen
                if (e.Control && e.Shift && e.KeyCode == Keys.A)
                {
                    // Checked before plain Ctrl+A because that test would also match with Shift
                    // held; this inserts before the selected row.
                    e.Handled = true;
                    InsertLine_Article();
                    return;
                }
				// Artikel anfügen
                if (e.Control && e.KeyCode == Keys.A)
				{
					// Ctrl+A appends a new article position at the end.
					e.Handled = true;
					PosInsert(-1, "A");
					return;
				}
				// Plain keys act only when the grid has focus, so typing A in a text box is not
				// taken as a command.
				if (grdPos.Focused == false)	// Alle Funktionstasten zuende sind bei Cursor Grid
					return;
				
				// Artikel einfügen
				if (e.KeyCode == Keys.A)
				{
					// Row -1 makes PosInsert append; any modifier other than Ctrl also reaches
					// this test.
					e.Handled = true;
					PosInsert(-1, "A");
				}
				// Position löschen
				if (e.KeyCode == Keys.Delete)
				{
					// Removes the selected row from mdtblPos only; the database changes on the
					// next save.
					e.Handled = true;
					PosDelete(-1);
				}
			}
			catch
			{
			}

		}
		//-----------------------------------------------------------------------------------------
        private void grdPos_DoubleClick(object sender, System.EventArgs e)
		{
            // The context-menu item for showing a row shares this handler, so both require a
            // selected row.
            if (this.CurrentRowIndex >= 0)
                this.PosEdit(-1, false);
		}
		//-----------------------------------------------------------------------------------------
        private void grdPos_Leave(object sender, EventArgs e)
		{
			try
			{
				// Clears the row selection when focus leaves the grid, so a later CurrentRowIndex
				// reflects a fresh selection.
				if (this.CurrentRowIndex != -1)
					this.GridView1.UnselectRow(CurrentRowIndex);
			}
			catch { };
		}
		//-----------------------------------------------------------------------------------------
        private void mnuEdit_AddLine_Article_Click(object sender, System.EventArgs e)
		{
			// Appends at the end; this handler is shared by the menu and the context menu.
			PosInsert(-1, "A");
		}
        /// <summary>
        /// Shared by the menu item and the context menu; the Ctrl+Shift+A shortcut calls the same
        /// helper.
        /// </summary>
        private void mnuEdit_InsertLine_Article_Click(object sender, System.EventArgs e)
        {
            InsertLine_Article();
        }
        private void InsertLine_Article()
        {
            try
            {
                // Inserts before the selected row; with no selection nothing happens.
                if (this.CurrentRowIndex >= 0)
                    this.PosInsert(this.CurrentRowIndex, "A");
            }
            catch { }
        }
		//-----------------------------------------------------------------------------------------
        private void mnuEdit_IndentIncrease_Line_Click(object sender, System.EventArgs e)
		{
			// Any direction other than "-" increases the indent.
			PosIndent(-1, "+");
		}
		//-----------------------------------------------------------------------------------------
        private void mnuEdit_IndentDecrease_Line_Click(object sender, System.EventArgs e)
		{
			// Moves the selected row one level towards the left margin, not below 1.
			PosIndent(-1, "-");
		}
		//-----------------------------------------------------------------------------------------
		private void mnuDoc_New_Click(object sender, System.EventArgs e)
		{
			// New record via the menu; same path as the New button.
			RecordAdd();
		}
		//-----------------------------------------------------------------------------------------
		private void mnuEdit_AddLine_Title_Click(object sender, System.EventArgs e)
		{
			// Appends a title position; its menu items are hidden in the designer.
			PosInsert(-1, "T");
		}
        //-----------------------------------------------------------------------------------------
        private void mnuEdit_InsertLine_Title_Click(object sender, System.EventArgs e)
        {
            // Inserts a title before the selected row only when one is selected.
            if (this.CurrentRowIndex >= 0)
                PosInsert(CurrentRowIndex, "T");
        }
		//-----------------------------------------------------------------------------------------
        private void mnuEdit_Calculation_Click(object sender, EventArgs e)
        {
            // Menu entry for the cost calculation dialog.
            this.EditCalculation();
        }
		//-----------------------------------------------------------------------------------------
		private void mnuDoc_Save_Click(object sender, System.EventArgs e)
		{
			// Datensatz aktualisieren
			this.RecordUpdate( ExHandler.enuExHandling.Ignore);
		}
		//-----------------------------------------------------------------------------------------
		private void mnuDoc_Search_Click(object sender, System.EventArgs e)
		{
			// Opens the article search; the chosen article replaces the shown one.
			this.RecordSearch();
		}
		//-----------------------------------------------------------------------------------------
		private void mnuDoc_Edit_Click(object sender, System.EventArgs e)
		{
			// Also reached from the context menu entry for editing the list.
			this.RecordEdit();
		}
		//-----------------------------------------------------------------------------------------
		private void mnuDoc_Copy_Click(object sender, System.EventArgs e)
		{
			// Menu entry for copying the record.
			this.RecordCopy();
		}
        //-----------------------------------------------------------------------------------------
        private void mnuDoc_Delete_Click(object sender, EventArgs e)
        {
            // Deletes the positions of the shown article after confirmation.
            this.RecordDelete();
        }
		//-----------------------------------------------------------------------------------------
		private void mnuDoc_Preview_Click(object sender, System.EventArgs e)
		{
			// Preview of the direct positions only.
			this.RecordPrint(true, true);
		}
		//-----------------------------------------------------------------------------------------
		private void mnuDoc_Print_Click(object sender, System.EventArgs e)
		{
			// Prints the direct positions only.
			this.RecordPrint(false, true);
		}
        //-----------------------------------------------------------------------------------------
        private void mnuDoc_Preview_All_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Preview with the positions of all sub-levels resolved.
            this.RecordPrint(true, false);
        }
        //-----------------------------------------------------------------------------------------
        private void mnuDoc_Print_All_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Prints with all sub-levels resolved.
            this.RecordPrint(false, false);
        }
		//-----------------------------------------------------------------------------------------
		private void mnuDoc_Close_Click(object sender, System.EventArgs e)
		{
			// Closing runs the Closing handler, which can cancel it.
			this.Close();
		}
		//-----------------------------------------------------------------------------------------
		private void mnuEdit_DeleteLine_Click(object sender, System.EventArgs e)
		{
			// Removes the selected row, if any.
			PosDelete(-1);
		}
		//-----------------------------------------------------------------------------------------
		private void txtSuchfeld_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			try
			{
				// Enter in the search box starts the search and marks the key handled so it does
				// not reach the text box.
				if (e.KeyChar == '\r')
				{
					RecordSearch();
					e.Handled = true;
				}
			}
			catch (Exception ex)
			{
				mclsAppSettings.ExHandler.ShowException(ex);
			}
		}
		//-----------------------------------------------------------------------------------------
		private void btnAddArticle_Click(object sender, System.EventArgs e)
		{
			PosInsert(-1, "A");
		}
		//-----------------------------------------------------------------------------------------
		private void btnExit_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
		//-----------------------------------------------------------------------------------------
		private void btnNext_Click(object sender, System.EventArgs e)
		{
			// Nächsten Datensatz anzeigen
			if (this.mclsArticles.MoveNextX(sAssemblyID, this.sWhere, ExHandler.enuExHandling.Ignore))
				this.RecordDisplay();
			else
				this.txtSuchfeld.Focus();
		}
		//-----------------------------------------------------------------------------------------
		private void btnSearch_Click(object sender, System.EventArgs e)
		{
			// Datensatz suchen
			this.RecordSearch();
		}
		//-----------------------------------------------------------------------------------------
		private void btnPrevious_Click(object sender, System.EventArgs e)
		{
			// Vorherigen Datensatz anzeigen
			if (this.mclsArticles.MovePreviousX(sAssemblyID, this.sWhere, ExHandler.enuExHandling.Ignore))
				this.RecordDisplay();
			else
				this.txtSuchfeld.Focus();
		}
		//-----------------------------------------------------------------------------------------
		private void btnDelete_Click(object sender, System.EventArgs e)
		{
			// Datensatz löschen
			this.RecordDelete();
		}
		//-----------------------------------------------------------------------------------------
		private void btnEdit_Click(object sender, System.EventArgs e)
		{
			// Datensatz editieren
			this.RecordEdit();

		}
		//-----------------------------------------------------------------------------------------
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			// Datensatz editieren
			if (mclsArticles.IsUpdateable)
				this.CancelEdit();
			else
				// Erfassung und Bearbeitung beenden
				this.Close();

		}
		//-----------------------------------------------------------------------------------------
		private void btnCheck_Click(object sender, System.EventArgs e)
		{
			// Datensatz aktualisieren
			if (this.RecordUpdate(ExHandler.enuExHandling.Ignore))
			{
				// Datensatzänderung beenden, da nur noch Anzeige erwünscht
				CancelEdit();
			}

		}
		//-----------------------------------------------------------------------------------------
		private void btnNew_Click(object sender, System.EventArgs e)
		{
			// New record via the button; same path as the menu.
			RecordAdd();
		}
		//-----------------------------------------------------------------------------------------
        private void cmnuPosition_Popup(object sender, System.EventArgs e)
		{
			try
			{
				// Editing the list is offered only for a shown record that is not yet in edit
				// mode; viewing a row needs any loaded record, and every row-changing item needs
				// an updateable record.
				cmnuDocEdit.Enabled = (!mclsArticles.IsNothing) && (!mclsArticles.IsUpdateable);

				cmnuEdit_PosDatas.Enabled = (!mclsArticles.IsNothing);
				cmnuEdit_DeleteLine.Enabled = (mclsArticles.IsUpdateable);
				cmnuAdd_Article.Enabled = (mclsArticles.IsUpdateable);
				cmnuInsert_Article.Enabled = (mclsArticles.IsUpdateable);
				cmnuPos_IndentDecrease_Line.Enabled = (mclsArticles.IsUpdateable);
				cmnuPos_IndentIncrease_Line.Enabled = (mclsArticles.IsUpdateable);
			}
			catch
			{ };
		}


		#endregion

		#region "Hilfsoutinen"
		/// <summary>
		/// Removes one position from mdtblPos; row -1 means the selected row. Nothing is written to
		/// the database here, because RecordUpdate deletes and rewrites all positions on save.
		/// </summary>
		private void PosDelete(int row)
		{
			// löscht eine Position
			try
			{
				if (!mclsArticles.IsUpdateable)
					return;

				int idx = -1;
				if (row == -1)
					idx = this.CurrentRowIndex;
				else
					idx = row;

				// With no selection nothing is removed and the edit flag is left alone.
				if (idx != -1)
				{
					// Zeile in der Datenquelle löschen
					mdtblPos.Rows.RemoveAt(idx);
					// gesamte Zeilen bzw. TxSeitenEditorPos-Datensätze neu nummerieren
					PosReNumber();
					// Datensatz wurde geändert
					mbEditFlag = true;
				}
			}
			catch (Exception ex)
			{
				mclsAppSettings.ExHandler.ShowException(ex);
			}

		}
		//-----------------------------------------------------------------------------------------
		private void PosEdit(int row, bool IsNewRow)
		{
			// ändert eine Positionszeile
			bool bDelRow = false;
			// Edits one position; row -1 means the selected row. The position type decides the
			// editor: article rows open the position dialog, while title and sum rows have no
			// editor. IsNewRow lets a row just created by PosInsert be removed again when its
			// dialog is cancelled.
			int myrow = -1;

			try
			{
				if (row == -1)
					myrow = this.CurrentRowIndex;
				else
					myrow = row;

				// No selected row means nothing to edit.
				if (myrow == -1)
					return;

				// Datensatz / Position richtig lesen ?
				string type = mdtblPos.Rows[myrow]["PosType"].ToString();

				frmAssemblies_Article frmArtikel;

				switch (type)
				{
					//
					// Position ist Artikel
					//
					case "A":
						// The dialog gets the table object and the live DataRow.
						frmArtikel = new frmAssemblies_Article(mclsAppSettings, mclsArticles, mdtblPos.Rows[myrow]);
						// Passes the module state on so the dialog can restrict itself the same
						// way.
						frmArtikel.mbRunsInDemoMode = RunsInDemoMode;
						frmArtikel.ShowDialog();
						// Cancel is recorded so the finally block can drop a newly inserted row.
						bDelRow = !frmArtikel.OkClicked;
                        if (bDelRow)
                        {
                            frmArtikel.Dispose();
                            break;
                        }

						// Copies the dialog's values back by column index, so PosDatas must list
						// its values in the same column order as mdtblPos.
						for (int i = 0; i < mdtblPos.Columns.Count; i++)
						{
							mdtblPos.Rows[myrow][i] = frmArtikel.PosDatas[i];
						}
						// Änderung melden
						mbEditFlag = true;
						frmArtikel.Dispose();
						break;
					//
					// Position ist Titel
					//
					case "T":
						break;
                    //
                    // Position ist Summe
                    //
					case "S":
						break;
					//
					//
					//
					default:
						break;
				}

				// Positionen neu Nummerieren
				PosReNumber();

			}
			catch (Exception ex)
			{
				mclsAppSettings.ExHandler.ShowException(ex);
			}
			finally
			{
				// Runs after renumbering, including after an exception; only a new row whose
				// dialog was cancelled is removed.
				if (IsNewRow)
				{
					if (bDelRow)
					{
						mdtblPos.Rows.RemoveAt(myrow);
					}
				}
			}
		}
		//-----------------------------------------------------------------------------------------
		//
		// Zeile einrücken -->( wenn Zeile markiert ==> Zeile einrücken ) <-- PosInsert(-1, "T") ==> Am Ende anhängen
		//
		private void PosInsert(int Row, string PosType)
		{
			// Fügt eine neue Position ein
			try
			{
				// Creates a position of the given type; Row -1 appends, any other value inserts
				// before that index. The new row starts with indent 1, one piece, quantity 1 and
				// zero prices, then is numbered, indented and opened in PosEdit as a new row.
				if (!mclsArticles.IsUpdateable)
					return;

				DataRow dr = mdtblPos.NewRow();
				dr["IdArticle"] = mclsArticles.ID;
				dr["PosType"] = PosType;
				// Default level; the block below may change it from the previous row.
				dr["Indent"] = 1;
				dr["Pieces"] = 1;
				dr["Quantity"] = 1;

                // The display query delivers the fixed sales price under the alias SalesPrice, so
                // a table loaded by RecordDisplay may lack this column; it is added on first
                // insert.
                if (!dr.Table.Columns.Contains("SalesPriceFixed"))
                {
                    DataColumn col = new DataColumn();
                    col.DataType = System.Type.GetType("System.Decimal");
                    col.ColumnName = "SalesPriceFixed";
                    mdtblPos.Columns.Add(col);
                }
                dr["SalesPriceFixed"] = 0;

				dr["PurchasePrice"] = 0;

				// Datenzeilen an Zeilen - Ende anfügen
				int idx;
				// Row -1 appends at the end; otherwise InsertAt shifts the row at that index and
				// all later ones down by one.
				if (Row == -1)
				{
                    // ist -1: ==> am Ende anfügen
					mdtblPos.Rows.Add(dr);
					idx = mdtblPos.Rows.Count - 1;
				}
				else
				{
                    // ansonsten: ==> an umgebende Zeile (vor der kursierten Zeile) anfügen
					mdtblPos.Rows.InsertAt(dr, Row);
					idx = Row;
				}

				// gesamte Zeilen neu nummerieren
				for (int i = 0; i < mdtblPos.Rows.Count; i++)
				{
					mdtblPos.Rows[i]["Line"] = i + 1;
				}
				// Keeps the default view ordered by the fresh line numbers.
				mdtblPos.DefaultView.Sort = "Line ASC";

				// insert row,  kann nur beim neuen Datensatz vorkommen 
				if (idx > 0)
				{
                    // Indent is inherited from the row above. A title, or an article below another
                    // article, gets the same level; an article below a title goes one level
                    // deeper. For example, a title at indent 1 followed by a new article gives the
                    // article indent 2. Row 0 keeps indent 1.
                    if (PosType == "T" || PosType == "A")
                    {
                        if (PosType == "T" || (PosType == "A" && mdtblPos.Rows[idx - 1]["PosType"].ToString() == "A"))
                        {
                            // Titelrow gleiche Einrückung voherige Position
                            mdtblPos.Rows[idx]["Indent"] = mdtblPos.Rows[idx - 1]["Indent"];
                        }
                        else
                        {
                            // One level deeper than the preceding non-article row.
                            mdtblPos.Rows[idx]["Indent"] = Convert.ToInt32(mdtblPos.Rows[idx - 1]["Indent"]) + 1;
                        }
                    }
				}

				// aktuelle Zeile
				this.CurrentRowIndex = idx;

				// Position editieren
				PosEdit(idx, true);
			}
			catch (Exception ex)
			{
				mclsAppSettings.ExHandler.ShowException(ex);
			}

		}
		//-----------------------------------------------------------------------------------------
		private void PosIndent(int row, string direction)
		{
			// setzt / entfernt die Indentierung einer Position
			try
			{
				// Row -1 means the selected row; no selection does nothing.
				int idx;
				if (row == -1)
					idx = this.CurrentRowIndex;
				else
					idx = row;

				if (idx >= 0)
				{
					// Reads the level as a 16-bit value, widened to int for the comparison.
					int lvl = Convert.ToInt16(mdtblPos.Rows[idx]["Indent"]);
					// "-" lowers the level down to 1 and any other direction raises it up to
					// cMaxIndent; at a limit the row and edit flag stay unchanged, for example
					// indent 6 with "+" remains 6.
					if (direction == "-")
					{
						if (lvl > 1)
						{
							// Indentierung heruntersetzen
							lvl--;
							// The edit flag is set only when the level really changed.
							mdtblPos.Rows[idx]["Indent"] = lvl;
							mbEditFlag = true;
						}
					}
					else
					{
						if (lvl < cMaxIndent)
						{
							// Indentierung erhöhen
							lvl++;
							// Raising is capped at cMaxIndent, matching PosReNumber's six
							// counters.
							mdtblPos.Rows[idx]["Indent"] = lvl;
							mbEditFlag = true;
						}
					}
					// PosId neu setzen
					PosReNumber();
				}
			}
			catch (Exception ex)
			{
				mclsAppSettings.ExHandler.ShowException(ex);
			}

		}
		//-----------------------------------------------------------------------------------------
		private void PosReNumber()
		{
			// gesamte Position neu durchnummerieren, eingefügte Werte werden mit "0" initialisiert (nicht relevant für replib, da immer durchnummeriert wird)
			try
			{
				// Renumbers Line from 1 and keeps one counter per indent level, 1 to 6. Each row
				// resets the counters from its own level downward and then increments its level,
				// so indents 1,2,2,1 yield the outlines 1., 1.1., 1.2., 2.; afterwards the grid is
				// refreshed and the totals are recomputed.
				int[] intArray = new int[6];
				for (int i = 0; i < intArray.Length; i++)
				{
					intArray[i] = 0;
				}


				int idx;
				// Walks rows in table order, which is also the order RecordUpdate saves.
				for (int i = 0; i < mdtblPos.Rows.Count; i++)
				{
					// Zeilen Nummer
					mdtblPos.Rows[i]["Line"] = i + 1;
					// Artikel oder Titel
					string posType = mdtblPos.Rows[i]["PosType"].ToString();
					// Indentierung der Zeile
					idx = Convert.ToInt32(mdtblPos.Rows[i]["Indent"]); 

					// alle Nummern, unter dieser Indentierung auf "0" setzen
					for (int j = idx; j < intArray.Length; j++)
					{
						// Clears the counters of deeper levels so a new parent restarts its
						// children at 1.
						intArray[j] = 0;
					}

					// 1 bis 6 ==> "xx.xx.xx.xx.xx.xx.xx.xx.xx.xx"
					intArray[idx - 1] ++;

					// Only non-zero counters are joined, so a jump from indent 1 to indent 3 gives
					// "1.1.", because the empty middle level is skipped.
					StringBuilder sbPosNr = new StringBuilder("");
					for (int j = 0; j < intArray.Length; j++)
					{
						if (intArray[j] != 0)
							sbPosNr.Append(intArray[j].ToString() + ".");
					}
				}
				// neue Positionen darstellen
				grdPos.Refresh();
				
				// Summen berechnen
				DisplaySums();
			}
			catch (Exception ex )
			{
				mclsAppSettings.ExHandler.ShowException(ex);
			}
		}
        #endregion

		#region "Datensatzmethoden"
		//-----------------------------------------------------------------------------------------
        private void FormClear()
		{
			// Returns the form to its empty state: pending table changes are cancelled, the table
			// object is marked empty, fields and positions are cleared, the caption is reset and
			// the fields are locked.
			try
			{
				// Vorgang abbrechen
				this.mclsArticles.CancelUpdate();

				// Datensatz löschen
				this.mclsArticles.IsNothing = true;

				// Steuerelemente löschen
				this.ptxtId.Text = "";

				this.ptxtDescriptionLine1.Text = "";
				this.ptxtDescriptionLine2.Text = "";
				this.ptxtDescriptionDetails.Text = "";
				this.ptxtMatchcode.Text = "";

                // Clears the rows of whatever table is currently bound, without replacing it.
                mdtblPos.Rows.Clear();

				// Form-Text setzen
				FormDisplayTitle();

				// Datenfelder sperren
				this.SwitchEditMode(false);
			}
			catch ( Exception ex )
			{
				mclsAppSettings.ExHandler.ShowException(ex);
			}


		}
		//-----------------------------------------------------------------------------------------
		private void FormDisplayTitle()
		{
			// Caption is msTitle alone when no record is loaded; otherwise the description is
			// appended in brackets, for example base "Stückliste" with description "X" gives
			// "Stückliste [X]", and Add mode gives empty brackets.
			string sTitle = msTitle;
			if (!this.mclsArticles.IsNothing)
			{
				sTitle += " [";
				if (this.mclsArticles.EditMode != ZallaFen.TableHandler.enuEditModes.Add)
				{
					sTitle += this.mclsArticles.DescriptionLine1.ToString();
				}
				sTitle += "]";
			}
			this.Text = sTitle;

            // In demo mode a marker is added to the finished caption.
            if (RunsInDemoMode)
            {
                AppRoutines.AddDemo2FormText(this);
            }

		}
		//-----------------------------------------------------------------------------------------
		private void SetupGrid()
		{
			try
			{
                // Builds a single band with a hidden caption. Bands and columns are cleared first,
                // so another call replaces rather than duplicates them.
                DevExpress.XtraGrid.Views.BandedGrid.SDGridBand gb1 = new DevExpress.XtraGrid.Views.BandedGrid.SDGridBand();
                gb1.Caption = "Stückliste";
                gb1.Name = "gridBand1";
                
                gb1.OptionsBand.ShowCaption = false;

                gb1.Columns.Clear();
                GridView1.Bands.Clear();
                GridView1.Columns.Clear();
                
                // Column field names must match the column names of mdtblPos, both from Load and
                // from the display query.
                SDGridHelper.AddGridColumn(GridView1, gb1, AppRoutines.GetDefaultColumn("Line", "Zeile", true, 20, false));
                SDGridHelper.AddGridColumn(GridView1, gb1, AppRoutines.GetDefaultColumn("PosType", "Art", true, 20, false));
                SDGridHelper.AddGridColumn(GridView1, gb1, AppRoutines.GetDefaultColumn("ArticleId", "Artikel Nr.", true, 50, false));
                SDGridHelper.AddGridColumn(GridView1, gb1, AppRoutines.GetDefaultColumn("DescriptionLine1", "Kurztext 1", true, 100, false));
				SDGridHelper.AddGridColumn(GridView1, gb1, AppRoutines.GetDefaultColumn("DescriptionLine2", "Kurztext 2", true, 100, false));
				SDGridHelper.AddGridColumn(GridView1, gb1, AppRoutines.GetDefaultColumn("Pieces", "Anzahl Teile", false, 60, false));
				SDGridHelper.AddGridColumn(GridView1, gb1, AppRoutines.GetDefaultColumn("Quantity", "Menge", true, 60, false));
				SDGridHelper.AddGridColumn(GridView1, gb1, AppRoutines.GetDefaultColumn("PurchasePriceUnit", "Preiseinheit", true, 40, false));
				SDGridHelper.AddGridColumn(GridView1, gb1, AppRoutines.GetDefaultColumn("Measure", "Einheit", true, 40, false));

                // Money columns are right-aligned, shown in currency format with two decimals and
                // tinted with the purchase-price list colour.
                DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn col = AppRoutines.GetDefaultColumn("PurchasePrice", "EK Preis", true, 60, false);
                col.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
                col.AppearanceCell.Options.UseTextOptions = true;
                col.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                col.DisplayFormat.FormatString = "c2";
                col.AppearanceCell.BackColor = mclsAppSettings.ListColor_PurchasePrice;
                col.AppearanceCell.Options.UseBackColor = true;
                SDGridHelper.AddGridColumn(GridView1, gb1, col);

                // Position total: quantity divided by price unit, times the price, as computed in
                // the display query.
                col = AppRoutines.GetDefaultColumn("PurchasePosPrice", "EK Pos Preis", true, 60, false);
                col.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
                col.AppearanceCell.Options.UseTextOptions = true;
                col.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                col.DisplayFormat.FormatString = "c2";
                col.AppearanceCell.BackColor = mclsAppSettings.ListColor_PurchasePrice;
                col.AppearanceCell.Options.UseBackColor = true;
                SDGridHelper.AddGridColumn(GridView1, gb1, col);

                // Field name matches the SalesPrice alias of the display query.
                col = AppRoutines.GetDefaultColumn("SalesPrice", "VK Preis", true, 60, false);
                col.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
                col.AppearanceCell.Options.UseTextOptions = true;
                col.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                col.DisplayFormat.FormatString = "c2";
                col.AppearanceCell.BackColor = mclsAppSettings.ListColor_SalesPrice;
                col.AppearanceCell.Options.UseBackColor = true;
                SDGridHelper.AddGridColumn(GridView1, gb1, col);

                // Sales counterpart of the purchase position total; DisplaySums adds these up.
                col = AppRoutines.GetDefaultColumn("SalesPosPrice", "VK Pos Preis", true, 60, false);
                col.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
                col.AppearanceCell.Options.UseTextOptions = true;
                col.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                col.DisplayFormat.FormatString = "c2";
                col.AppearanceCell.BackColor = mclsAppSettings.ListColor_SalesPrice;
                col.AppearanceCell.Options.UseBackColor = true;
                SDGridHelper.AddGridColumn(GridView1, gb1, col);

                // Salary and material columns are filled by the per-row loop in RecordDisplay.
                col = AppRoutines.GetDefaultColumn("PurchasePriceSalary", "EK Lohn", false, 60, false);
                col.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
                col.AppearanceCell.Options.UseTextOptions = true;
                col.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                col.DisplayFormat.FormatString = "c2";
                col.AppearanceCell.BackColor = mclsAppSettings.ListColor_PurchasePrice;
                col.AppearanceCell.Options.UseBackColor = true;
                SDGridHelper.AddGridColumn(GridView1, gb1, col);

                col = AppRoutines.GetDefaultColumn("SalesPriceSalary", "VK Lohn", false, 60, false);
                col.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
                col.AppearanceCell.Options.UseTextOptions = true;
                col.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                col.DisplayFormat.FormatString = "c2";
                col.AppearanceCell.BackColor = mclsAppSettings.ListColor_SalesPrice;
                col.AppearanceCell.Options.UseBackColor = true;
                SDGridHelper.AddGridColumn(GridView1, gb1, col);
 
                col = AppRoutines.GetDefaultColumn("PurchasePriceMaterial", "EK Material", false, 60, false);
                col.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
                col.AppearanceCell.Options.UseTextOptions = true;
                col.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                col.DisplayFormat.FormatString = "c2";
                col.AppearanceCell.BackColor = mclsAppSettings.ListColor_PurchasePrice;
                col.AppearanceCell.Options.UseBackColor = true;
                SDGridHelper.AddGridColumn(GridView1, gb1, col);

                col = AppRoutines.GetDefaultColumn("SalesPriceMaterial", "VK Material", false, 60, false);
                col.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
                col.AppearanceCell.Options.UseTextOptions = true;
                col.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                col.DisplayFormat.FormatString = "c2";
                col.AppearanceCell.BackColor = mclsAppSettings.ListColor_SalesPrice;
                col.AppearanceCell.Options.UseBackColor = true;
                SDGridHelper.AddGridColumn(GridView1, gb1, col);

                // Number of positions the component article itself has, from a subquery in the
                // display query.
                col = AppRoutines.GetDefaultColumn("AssemblyCount", "Anzahl Artikel", false, 40, false);
                SDGridHelper.AddGridColumn(GridView1, gb1, col);
                
                // Zeilen mit Unterstückliste hervorheben
                StyleFormatCondition sfc = new StyleFormatCondition();
                // Colours a whole row red when AssemblyCount is above 0, that is when the
                // component has its own list; col still refers to the AssemblyCount column here.
                sfc.Tag = "frmArticlesAssemblies_AssemblyCount";
                sfc.Appearance.ForeColor = System.Drawing.Color.Red;
                sfc.Appearance.Options.UseForeColor = true;
                sfc.ApplyToRow = true;
                sfc.Column = col;
                sfc.Condition = DevExpress.XtraGrid.FormatConditionEnum.Greater;
                sfc.Value1 = 0;
                this.GridView1.FormatConditions.Add(sfc);

				// The band is added only after all its columns are in place.
				GridView1.Bands.Add(gb1);

                // A saved layout is restored per user and per form, using a file name built from
                // the application path, grid name, form name and user ID.
                if (mclsAppSettings.IniValues.ReloadGridLayoutAutomatically)
                {
                    string layoutName = AppSettings.AppPath + "\\Layout\\" + grdPos.Name + "_" + grdPos.FindForm().Name.ToString() + "_" + mclsAppSettings.UserId + ".xml";
                    AppRoutines.RestoreGridLayout(grdPos, layoutName, false);
                }
			}
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
		}
		//-----------------------------------------------------------------------------------------
		private bool HasSubItems(int row)
		{
			// Prüft ob eine Position weitere Unterposition hat
			if (row < mdtblPos.Rows.Count - 1)
			{
				// ist nächste Positionszeile höher eingerückt als aktuell, dann true
				if (Convert.ToInt16(mdtblPos.Rows[row+1]["Indent"]) > Convert.ToInt16(mdtblPos.Rows[row]["Indent"]))
					return true;
				else
					return false;
			}
			else
				return false;
		}
        //-----------------------------------------------------------------------------------------
        public bool ReadAndDisplayRecord(string id, ExHandler.enuExHandling OnEx)
        {
            // Reads the article and shows it; returns false only when the read or the display
            // throws. The read itself always uses UserEscape, while OnEx controls how this method
            // reports the failure.
            try
            {
                mclsArticles.Read(id, ExHandler.enuExHandling.UserEscape);

                RecordDisplay();

                return true;

            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.HandleException(ex, OnEx);
                return false;
            }
        }
        //-----------------------------------------------------------------------------------------
        public void DisplaySums()
        {
            // Sums the position totals of all rows and shows them as number plus currency symbol.
            // Compute over zero rows yields DBNull, which is why the empty case formats a literal
            // 0; rows with a null total, for example a position without a matching article, do not
            // count.
            try
            {
                if (mdtblPos.Rows.Count > 0)
                {
                    object obj = mdtblPos.Compute("sum(PurchasePosPrice)", "");
                    // Formats with a decimal point before the text is converted back to a number.
                    object rtn = DataHandler.FormatValue( obj, DataTypes.enuSDTypeCodes.CurrDecDot );
                    txtPurchaseSum.EditValue = DataHandler.CDouble( rtn ).ToString() + " " + mclsAppSettings.IniValues.CurrencySymbol1;
                    
                    obj = mdtblPos.Compute("sum(SalesPosPrice)", "");
                    rtn = DataHandler.FormatValue(obj, DataTypes.enuSDTypeCodes.CurrDecDot);
                    txtSalesSum.EditValue = DataHandler.CDouble(rtn).ToString() + " " + mclsAppSettings.IniValues.CurrencySymbol1; ;
                }
                else
                {
                    // Empty list: both boxes show 0 with the currency symbol.
                    txtPurchaseSum.EditValue = DataHandler.CDouble(DataHandler.FormatValue(0, DataTypes.enuSDTypeCodes.CurrDecDot)).ToString() + " " + mclsAppSettings.IniValues.CurrencySymbol1;
                    txtSalesSum.EditValue = DataHandler.CDouble(DataHandler.FormatValue(0, DataTypes.enuSDTypeCodes.CurrDecDot)).ToString() + " " + mclsAppSettings.IniValues.CurrencySymbol1; ;
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }
        //========================================================================================
        // Datensatz hinzufügen
        //========================================================================================
		public void RecordAdd()
		{
            // Starts a new record after the current one has been left through CancelEdit. The ID
            // is sAssemblyID when that ID passes CheckId and is still unused; otherwise the next
            // free ID below 999999 is used. Defaults are loaded and the record is displayed before
            // Add mode is set again, because SwitchEditMode reads EditMode to unlock the ID box.
            try
            {
                // Aktuellen Datensatzänderungsvorgang beenden. Falls angebrochen automatisch gelöscht (OK) oder speichern (YES)
                if (!CancelEdit())
                    return;

                SwitchEditMode(false);

                // Neuer Datensatz
                mclsArticles.Add();
                // Suppress keeps a failed check silent; it just falls through to the next free ID.
                if (mclsArticles.CheckId(sAssemblyID, ZallaFen.ExHandler.enuExHandling.Suppress))
                {
                    if (mclsArticles.Exists(sAssemblyID, ZallaFen.ExHandler.enuExHandling.Suppress))
                    {
                        mclsArticles.ID = mclsArticles.NextFreeId(999999);
                    }
                    else
                    {
                        mclsArticles.ID = sAssemblyID;
                    }
                }
                else
                {
                    mclsArticles.ID = mclsArticles.NextFreeId(999999);
                }

                LoadDefaultValues();
                RecordDisplay();
                // Set after RecordDisplay so that SwitchEditMode, which unlocks ptxtId only in Add
                // mode, sees it.
                mclsArticles.EditMode = TableHandler.enuEditModes.Add;
                SwitchEditMode(true);
                // Clears the position flag so the defaults alone do not count as a user change.
                IsModified = false;
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
		}
        /// <summary>
        /// Copies the manufacturing defaults from the INI settings into the article's calculation
        /// fields, casting numbers to float. Used for new records and when editing an article that
        /// has no list yet.
        /// </summary>
        private void LoadDefaultValues()
        {
			mclsArticles.AdditionalMaterialPc = (float)mclsAppSettings.IniValues.Manufacturing_AdditionalMaterialPc;
            mclsArticles.OverheadExpensePc = (float)mclsAppSettings.IniValues.Manufacturing_OverheadExpensePc;
            mclsArticles.Department1Text = mclsAppSettings.IniValues.Manufacturing_Department1Text;
            mclsArticles.Department1CostingPerHour = (float)mclsAppSettings.IniValues.Manufacturing_Department1CostingPerHour;
            mclsArticles.Department2Text = mclsAppSettings.IniValues.Manufacturing_Department2Text;
            mclsArticles.Department2CostingPerHour = (float)mclsAppSettings.IniValues.Manufacturing_Department2CostingPerHour;
            mclsArticles.ManufacturingExpensePc = (float)mclsAppSettings.IniValues.Manufacturing_ManufacturingExpensePc;
            mclsArticles.ExtraExpense1Text = mclsAppSettings.IniValues.Manufacturing_ExtraExpense1Text;
            mclsArticles.ExtraExpense1CostingPerHour = (float)mclsAppSettings.IniValues.Manufacturing_ExtraExpense1CostingPerHour;
            mclsArticles.AdministrationPc = (float)mclsAppSettings.IniValues.Manufacturing_AdministrationPc;
            mclsArticles.DistributionPc = (float)mclsAppSettings.IniValues.Manufacturing_DistributionPc;
            mclsArticles.ProfitPc = (float)mclsAppSettings.IniValues.Manufacturing_ProfitPc;
            mclsArticles.CommissionPc = (float)mclsAppSettings.IniValues.Manufacturing_CommissionPc;
            mclsArticles.AdditionalExpense1Text = mclsAppSettings.IniValues.Manufacturing_AdditionalExpense1Text;
            mclsArticles.AdditionalExpense2Text = mclsAppSettings.IniValues.Manufacturing_AdditionalExpense2Text;
            mclsArticles.DiscountPc = (float)mclsAppSettings.IniValues.Manufacturing_DiscountPc;
        }
        //========================================================================================
        // Datensatz kopieren
        //========================================================================================
		private void RecordCopy()
		{

		}
        //========================================================================================
        // Datensatz löschen
        //========================================================================================
		private void RecordDelete()
		{
			// Deletes all positions of the shown article after confirmation; the article record
			// itself stays. With no record loaded, the last shown article is read first.
			try
			{
				if (mclsArticles.IsNothing)
				{
					ReadAndDisplayRecord(sAssemblyID, ZallaFen.ExHandler.enuExHandling.UserEscape);
				}

				if (mclsAppSettings.ExHandler.DlgDeleteRecord(mclsAppSettings.Translate("Stückliste zu Artikel") + " " + mclsArticles.ID.ToString()) == System.Windows.Forms.DialogResult.Yes)
				{
					// Deletes only rows of the position table, then clears the form.
					mclsArticles.Assembly.DeleteAll();
					// Anzeige zurücksetzen
					FormClear();
				}
			}
			catch (Exception ex)
			{
				mclsAppSettings.ExHandler.ShowException(ex);
			}

		}
        //========================================================================================
        // Daten anzeigen
        //========================================================================================
        private bool RecordDisplay()
		{
			// Shows the current article and reloads its positions. The table of positions is
			// replaced by a join with the component articles, then wage and material shares are
			// computed per row before the grid is rebound and the totals updated. Returns false on
			// any error; the search box always gets focus at the end.
			try
			{
                this.ptxtId.Focus();

                // Aktuellen Ident retten
				if (this.mclsArticles.EditMode == ZallaFen.TableHandler.enuEditModes.Add)
                {
                    // A record in Add mode has no saved ID yet; RecordUpdate fills sAssemblyID
                    // after commit.
                    sAssemblyID = "";
                }
                else
                {
                    sAssemblyID = mclsArticles.ID.ToString();
                }

                this.txtSuchfeld.Focus();

                FormDisplayTitle();

                // Datensatzinhalte anzeigen
				this.DatasDisplay();

                // PosTabelle löschen
				this.mdtblPos.Rows.Clear();
				//
				// Artikelpositionen in DataTabelle einladen
				string cal = "0.0001";
				// B is the position table and A the component article; the left join keeps
				// positions whose article is missing, with null article columns.
				string sqlCmd = "SELECT B.*,A.DescriptionLine1,A.DescriptionLine2,A.PurchasePriceUnit,A.PurchasePrice,A.SalesMeasure AS Measure,";
				// The four salary and material columns are selected as the literal 0.0001 and
				// overwritten by the loop below. Rows that take neither branch for a column keep
				// this value, for example ordinary articles in the salary columns.
				sqlCmd += cal + " AS PurchasePriceSalary, " + cal + " AS PurchasePriceMaterial,";
				sqlCmd += cal + " AS SalesPriceSalary, " + cal + " AS SalesPriceMaterial,";

                // Falls ein TempControl für MS-Access verwendet wird:
                // Format vernünftig machen (sonst keine Summenkalkulation über Dataset möglich)
                // ACHTUNG! Es muß mit Punkt / Dot (.) gearbeitet werden!!! Deshalb Format-Funktionen verwenden..!
                if (mclsAppSettings.mDatabaseType == ZallaFen.DataHandler.SupportedDatabases.MsAccess)
                {
                    // Position totals are quantity divided by price unit, times the price, rounded
                    // to two places. For example quantity 200, unit 100 and price 12.00 give
                    // 24.00.
                    sqlCmd += "CDbl(Format(A.SalesPriceFixed, '0.00')) AS SalesPrice,";
                    sqlCmd += "CDbl(Format(A.PurchasePrice, '0.00')) AS PurchasePrice,";
                    sqlCmd += "CDbl(Format((B.Quantity / A.PurchasePriceUnit) * A.PurchasePrice, '0.00')) AS PurchasePosPrice,";
                    sqlCmd += "CDbl(Format((B.Quantity / A.PurchasePriceUnit) * A.SalesPriceFixed, '0.00')) AS SalesPosPrice,";
                 }
                else
                {
                    sqlCmd += "Round(A.SalesPriceFixed, 2) AS SalesPrice,";
                    sqlCmd += "Round(A.PurchasePrice, 2) AS PurchasePrice,";
                    sqlCmd += "Round((B.Quantity / A.PurchasePriceUnit) * A.PurchasePrice, 2) AS PurchasePosPrice,";
                    sqlCmd += "Round((B.Quantity / A.PurchasePriceUnit) * A.SalesPriceFixed, 2) AS SalesPosPrice,";
                }

                // Counts the rows whose IdArticle is the component's ID, that is how many
                // positions the component itself has; SetupGrid colours such rows.
                sqlCmd += " (SELECT COUNT(*) AS Anzahl FROM tblArticles_Assemblies WHERE (IdArticle = B.ArticleId)) AS AssemblyCount FROM " + mclsArticles.Assembly.Tablename + " B LEFT JOIN tblArticles A ";
				sqlCmd += " ON A.ID=B.ArticleId ";
				// Single quotes in the ID are doubled for the SQL literal, so 12'A becomes
				// '12''A'.
				sqlCmd += "WHERE B.IdArticle='" + mclsArticles.ID.ToString().Replace("'", "''") + "' ORDER BY Line ASC";
				IDataAdapter myCommand = SDDBConnection.GetAdapter(mclsAppSettings.Connection, sqlCmd);
				DataSet ds = new DataSet();
				myCommand.Fill(ds);
				// Replaces mdtblPos with a copy of the result table, so anything holding the
				// previous table no longer sees the grid's data.
				mdtblPos = ds.Tables[0].Copy();
				ds.Dispose();
				//
				// Lohn- und Materialanteile je Position
				//
				double pric;
				for (int i = 0; i < mdtblPos.Rows.Count; i++)
				{
					// Reads each component by its ArticleId before its shares are computed.
					mclsArticles.Assembly.Articles.Read(mdtblPos.Rows[i]["ArticleId"].ToString(), ExHandler.enuExHandling.UserEscape);

                    // Quantity per price unit; for example 200 over 100 gives 2. This is double
                    // division, so a price unit of 0 gives an infinite factor rather than an
                    // exception.
                    pric = DataHandler.CDouble(mdtblPos.Rows[i]["Quantity"]) / DataHandler.CDouble(mdtblPos.Rows[i]["PurchasePriceUnit"]);

					// Articles with their own list take wage and material from the list
					// calculations, loan articles put their prices into the salary columns, and
					// all others put them into the material columns.
					if (mclsArticles.HasAssembly.CBoolean())
					{
                        mdtblPos.Rows[i]["PurchasePriceSalary"] = DataHandler.CDouble(mclsArticles.Assembly.PurchasePriceAssemblySalary()) * pric;
						mdtblPos.Rows[i]["SalesPriceSalary"] = DataHandler.CDouble(mclsArticles.Assembly.SalesPriceAssemblySalary()) * pric;

						mdtblPos.Rows[i]["PurchasePriceMaterial"] = DataHandler.CDouble(mclsArticles.Assembly.CalcAssemblyMaterial(true)) * pric;
						mdtblPos.Rows[i]["SalesPriceMaterial"] = DataHandler.CDouble(mclsArticles.Assembly.CalcAssemblyMaterial(false)) * pric;
					}
                    else if (mclsArticles.IsLoanArticle.CBoolean())
                    {
                        mdtblPos.Rows[i]["PurchasePriceSalary"] = DataHandler.CDouble(mclsArticles.PurchasePrice) * pric;
                        mdtblPos.Rows[i]["SalesPriceSalary"] = DataHandler.CDouble(mclsArticles.SalesPriceFixed) * pric;
                    }
					else
					{
						mdtblPos.Rows[i]["PurchasePriceMaterial"] = DataHandler.CDouble(mclsArticles.PurchasePrice) * pric;
						mdtblPos.Rows[i]["SalesPriceMaterial"] = DataHandler.CDouble(mclsArticles.SalesPriceFixed) * pric;
					}
				}

                // Grid-Datenquelle als DatenView des hier erzeugten DataSets
                grdPos.DataSource = mdtblPos;

                // Summen berechnen
                DisplaySums();

				// Returns true only after the grid is rebound and the totals updated.
				return true;
			}
			catch ( Exception ex )
			{
				mclsAppSettings.ExHandler.ShowException(ex);
				return false;
			}
			finally
			{
				// Runs even on failure, so focus always ends in the search box.
				this.txtSuchfeld.Focus();
			}

		}
		//-----------------------------------------------------------------------------------------
		private void RecordEdit()
		{
			// EditModus einschalten
			try
			{
                        // Angezeigter Datensatz schon richtig im Update?
                        this.mclsArticles.Read(sAssemblyID, ZallaFen.ExHandler.enuExHandling.UserEscape);

                        // Daten anzeigen
				if (!RecordDisplay())
					return;
				// Datensatz zum Ändern freigeben (bei störungsfreier Ausführung werden Änderungen mit DataTable.Affected übernommen)
				mclsArticles.Edit();

                // Articles without their own list get the manufacturing defaults when editing
                // starts.
                if (!mclsArticles.HasAssembly.CBoolean())
                {
                    // Default-Werte für Neuanlage setzen
                    this.LoadDefaultValues();
                }

				// Resets the position flag after the defaults so they do not trigger a save
				// prompt.
				IsModified = false;

				// Datenfelder entsperren
				SwitchEditMode(true);
			}
			catch ( Exception ex )
			{
				mclsAppSettings.ExHandler.ShowException(ex);
			}
		}
		//-----------------------------------------------------------------------------------------
		private bool RecordPrint(bool preview, bool currentLevel)
		{
			// Fills the report template named assembly with the article and its positions. The
			// editor is shown minimised and hidden while fields are filled, then either printed
			// and disposed or made visible as a preview. currentLevel chooses between the rows of
			// mdtblPos and the flattened list from ResolveAssembly.
			bool bretValue = false;
            try 
            {
				// With no record loaded, the last shown article is read first.
				if (mclsArticles.IsNothing)
				{
                    ReadAndDisplayRecord(sAssemblyID, ZallaFen.ExHandler.enuExHandling.UserEscape);
				}

                // Unsaved changes must be saved before printing, otherwise printing is aborted.
                if (!ChangesUpdated())
                    return false;

                // Fallback state; replaced by the editor's own state and restored when the preview
                // is shown.
                FormWindowState frmState = System.Windows.Forms.FormWindowState.Normal;

				// The editor may dispose itself when no template is loaded, hence the IsDisposed
				// test below.
				frmReportsEditor frmEditor = new frmReportsEditor(mclsAppSettings, "assembly", "?");
				{
					// Vorlage geladen bzw. geladen werden kann. Bei Abbruch wird frmEditor disposed, deshalb neuer Test
					if (frmEditor.IsDisposed)
						return false;

                    // Remembers the editor's window state before it is minimised for filling.
                    frmState = frmEditor.WindowState;

					frmEditor.Text = this.Text;
                    frmEditor.WindowState = System.Windows.Forms.FormWindowState.Minimized;

					// The editor is shown so it exists as a window, then hidden while fields are
					// filled.
					frmEditor.Show();
					frmEditor.Visible = false;

					// Vorlage laden
					frmEditor.TemplateLoad();

					// Wait cursor during filling; the finally block restores the default.
					Cursor.Current = Cursors.WaitCursor;

					// Ablaufsteuerung für mehrfache Überschriften
					TXTextControl.ServerTextControl sc = frmEditor.SDTextControl.ServerControl;
					// Datensatz neu lesen, sonst Gesamt-Summen-Felder falsch
					mclsArticles.Read(sAssemblyID, ExHandler.enuExHandling.UserEscape);
					// The loop fills merge fields at most twice: first in the activated header,
					// then in the body. Without a header, or when Activate fails, hf is null and
					// the first pass fills the body and ends the loop.
					TXTextControl.HeaderFooter hf = sc.HeadersAndFooters.GetItem(TXTextControl.HeaderFooterType.Header);
					bool isdone = false;
					while (!isdone)
					{
						if (hf != null)
						{
							if (!hf.Activate())
							{
								hf = null;
							}
						}

						// Merge-Felder füllen
						ZallaFen.Controls.IO.SDTextControlFunctions.FieldTextSet(sc, AppRoutines.CParamString2TxParamString(mclsArticles.ParamString));
						// Field number 99 receives the current date and time.
						frmEditor.SDTextControl.FieldTextSetF(sc, 99, System.DateTime.Now); // Zeit

						if (hf != null)
						{
							hf.Deactivate();
							hf = null;
						}
						else
						{
							isdone = true;
						}
					}

					// Current level uses the rows in the grid, numbered 1 to n, with TotalQuantity
					// equal to Quantity.
					if (currentLevel)
					{
						for (int i = 0; i < mdtblPos.Rows.Count; i++)
						{
							System.Text.StringBuilder sb = new StringBuilder();

							sb.Append("Line=" + mdtblPos.Rows[i]["Line"].ToString() + "|");
							sb.Append("PosNr=" + (i + 1).ToString() + "|");
							sb.Append("ArticleId=" + mdtblPos.Rows[i]["ArticleId"].ToString() + "|");
							sb.Append("DetailsDescriptionLine1=" + mdtblPos.Rows[i]["DescriptionLine1"].ToString() + "|");
							sb.Append("DetailsDescriptionLine2=" + mdtblPos.Rows[i]["DescriptionLine2"].ToString() + "|");
							sb.Append("Quantity=" + DataHandler.FormatValue(mdtblPos.Rows[i]["Quantity"], "#,##0.00") + "|");
							sb.Append("Measure=" + mdtblPos.Rows[i]["Measure"].ToString() + "|");
							// On one level the total quantity is the position quantity itself.
							float TotalQuantity = DataHandler.CFloat(mdtblPos.Rows[i]["Quantity"]);
							sb.Append("TotalQuantity=" + TotalQuantity.ToString("#,##0.00") + "|");


							// Each Read moves mclsArticles to the component being printed. The
							// parent article is read again after the loops.
							if (mclsArticles.Read(mdtblPos.Rows[i]["ArticleId"].ToString(), ExHandler.enuExHandling.Ignore))
							{
								// Dimensions are added only when the component article can be
								// read.
								sb.Append("LengthMM=" + mclsArticles.LengthMM.ToString() + "|");
								sb.Append("WidthMM=" + mclsArticles.WidthMM.ToString() + "|");
								sb.Append("HeightMM=" + mclsArticles.HeightMM.ToString() + "|");
							}

							// Builds the row's merge values from the pipe-separated name=value
							// list and inserts it as detail row i.
							ParamString ps = new ParamString(sb.ToString());
							frmEditor.SDTextControl.DetailRowInsert(sc, i, AppRoutines.CParamString2TxParamString(ps), false, ZallaFen.Controls.IO.SDTextControl.enuExHandling.Continue);
						}
					}
					else
					{
						// All levels come from the flattened table, which brings its own PosNr,
						// total quantity and purchase measure.
						DataTable rdt = mclsArticles.ResolveAssembly();
						for (int i = 0; i < rdt.Rows.Count; i++)
						{
							System.Text.StringBuilder sb = new StringBuilder();

							sb.Append("Line=" + rdt.Rows[i]["Line"].ToString() + "|");
							sb.Append("PosNr=" + rdt.Rows[i]["PosNr"].ToString() + "|");
							sb.Append("ArticleId=" + rdt.Rows[i]["IdArticle"].ToString() + "|");
							sb.Append("DetailsDescriptionLine1=" + rdt.Rows[i]["DescriptionLine1"].ToString() + "|");
							sb.Append("DetailsDescriptionLine2=" + rdt.Rows[i]["DescriptionLine2"].ToString() + "|");
							sb.Append("Quantity=" + DataHandler.FormatValue(rdt.Rows[i]["Quantity"], "#,##0.00") + "|");
							sb.Append("Measure=" + rdt.Rows[i]["PurchaseMeasure"].ToString() + "|");
							sb.Append("TotalQuantity=" + DataHandler.FormatValue(rdt.Rows[i]["TotalQuantity"], "#,##0.00") + "|");

							// Reading each component moves mclsArticles away from the assembly
							// article; it is read back after the loop.
							if (mclsArticles.Read(rdt.Rows[i]["IdArticle"].ToString(), ExHandler.enuExHandling.Ignore))
							{
								sb.Append("LengthMM=" + mclsArticles.LengthMM.ToString() + "|");
								sb.Append("WidthMM=" + mclsArticles.WidthMM.ToString() + "|");
								sb.Append("HeightMM=" + mclsArticles.HeightMM.ToString() + "|");
							}

							ParamString ps = new ParamString(sb.ToString());
							frmEditor.SDTextControl.DetailRowInsert(sc, i, AppRoutines.CParamString2TxParamString(ps), false, ZallaFen.Controls.IO.SDTextControl.enuExHandling.Continue);
						}
					}

					// Datensatz wieder auf den Stücklistenartikel setzen
					mclsArticles.Read(sAssemblyID, ExHandler.enuExHandling.UserEscape);

					// Takes the filled document from the server control into the visible editor
					// and marks it unmodified.
					frmEditor.SDTextControl.AcceptFromServerControl();
                    frmEditor.IsModified = false;

					// Print sends the document and disposes the editor; preview leaves it open,
					// with the cursor at the start and its window state restored.
					if (!preview)
					{
						frmEditor.DocumentPrint( false );
						frmEditor.Dispose();
					}
					else
					{
						frmEditor.SDTextControl.CursorHome();
						frmEditor.Visible = true;
                        frmEditor.WindowState = frmState;
					}
				}
			}
            catch (Exception ex)
            {
				mclsAppSettings.ExHandler.ShowException(ex);
            }

            finally
            {
				// Resets the wait cursor on every path, including early returns.
				Cursor.Current = Cursors.Default;
            }

			// This value is never set to true in this method.
			return bretValue;
		}
		//-----------------------------------------------------------------------------------------
		private void RecordSearch()
		{
			// Suchfelder definieren

			try
			{
				// The search box text becomes the initial search value, and the second default
				// item passed is HasAssembly.
				frmArticlesSearching frmSearch = new frmArticlesSearching(mclsAppSettings, true);
				
				frmSearch.msDefaultValue = txtSuchfeld.Text;
				frmSearch.msParamDefaultItem2 = "HasAssembly";
				frmSearch.ShowDialog();

				// An empty ID means nothing was chosen; the current record is then left untouched.
				string Id = frmSearch.SelectedID;
				frmSearch.Dispose();

				// CancelEdit runs only after a selection, so cancelling the search keeps an
				// ongoing edit.
				if (Id != "")
				{
					// Neuen Datensatz Anzeigen
					if (!CancelEdit())
						return;

					this.ReadAndDisplayRecord(Id, ExHandler.enuExHandling.UserEscape);
				}
			}
			catch ( Exception ex )
			{
				mclsAppSettings.ExHandler.ShowException(ex);
			}
		}
		//-----------------------------------------------------------------------------------------
        private bool RecordUpdate( ExHandler.enuExHandling OnEx)
		{
			// Saves the article and all its positions in one transaction. The current edit mode is
			// kept so it can be restored if anything fails, leaving the user in the same mode to
			// retry. Returns true only after commit.
			IDbCommand dbCmd = null;
			IDbTransaction dbTrans = null;
			bool bRetValue = false;
			// Remembered so a failed save does not leave mclsArticles in another mode.
			TableHandler.enuEditModes editMode = mclsArticles.EditMode;

			try
			{
				if (mclsArticles.EditMode == ZallaFen.TableHandler.enuEditModes.Add)
				{
					// Only a new record takes its ID from the ID box; existing records keep
					// theirs.
					mclsArticles.ID = this.ptxtId.Text;
				}

                // Transaktion initialisieren
                dbTrans = mclsAppSettings.Connection.BeginTransaction();
                // The command is created only to hold the transaction and is cancelled in finally.
                dbCmd = mclsAppSettings.Connection.CreateCommand();

                dbCmd.Transaction = dbTrans;
                // Table operations below run inside this transaction through the table object.
                mclsArticles.Transaction = dbTrans;

                // Erfassungsfelder in Tabelle schreiben
				mclsArticles.AcceptFromForm(this);

				// Datensatz aktualisieren
				mclsArticles.Update();

				mclsArticles.Assembly.DeleteAll();

				for (int i = 0; i < mdtblPos.Rows.Count; i++)
				{
					mclsArticles.Assembly.Add();
					// Line is taken from the table order, not from the row's Line column.
					mclsArticles.Assembly.Line = i + 1;
					mclsArticles.Assembly.dataRow = this.mdtblPos.Rows[i];
					mclsArticles.Assembly.Update();
				}

                // Daten aktualisieren
				dbTrans.Commit();
                
                // im Formtext mitaufnehmen
                sAssemblyID = mclsArticles.ID.ToString();

				// Refreshes the caption with the saved article.
				FormDisplayTitle();


                // Aktuellen Flag ZURÜCKSETZEN!

                IsModified = false;
						// damit  formChanged false wird, sonst Abfrage
				// Auf das gesamte Frame bezogen
				ScreenHandler.ClearModifiedFlag(this);
				// Success is reported only after commit and flag reset.
				bRetValue = true;
			}
            catch (Exception ex)
            {
                // Rolls back the article update and the position rewrite together.
                if (dbTrans != null)
                {
                    dbTrans.Rollback();
                }
                // Restores the mode held before the save so the form stays in the same edit state.
                mclsArticles.EditMode = editMode;
                mclsAppSettings.ExHandler.HandleException(ex, OnEx);
			}
            finally
            {
                if (dbCmd != null)
                {
                    dbCmd.Cancel();
                }
                // Detaches the transaction from the table object whether commit or rollback
                // happened.
                mclsArticles.Transaction = null;
                
            }
			// False after any error, which callers use to stay in edit mode.
			return bRetValue;
		}
        //========================================================================================
        // Datenfelder sperren bzw. freigeben
        //========================================================================================
		private void SwitchEditMode( bool bAllowEdit )
		{
			// Switches the form between display and editing: buttons, menus, data fields and the
			// ID box follow bAllowEdit. Leaving edit mode also cancels pending table changes, so
			// unsaved edits are discarded there.
			btnCancel.Enabled = true;
			btnCheck.Enabled = bAllowEdit;
			btnEdit.Enabled = !bAllowEdit;
			btnNew.Enabled = !bAllowEdit;
			btnNext.Enabled = !bAllowEdit;
			btnPrevious.Enabled = !bAllowEdit;
			btnSearch.Enabled = !bAllowEdit;

			// Felder sperren bzw. freigeben
            ZallaFen.ScreenHandler.SetEditMode(pnlDatas, bAllowEdit);

			//
			// Menüpunkte sperren
			this.mnuDoc_Search.Enabled = ! bAllowEdit;
			// Search, New and Edit are only offered outside editing, while Save is only offered
			// inside it.
			this.mnuDoc_New.Enabled = ! bAllowEdit;
			this.mnuDoc_Edit.Enabled = ! bAllowEdit;
			// Save only makes sense while the fields are editable.
			this.mnuDoc_Save.Enabled = bAllowEdit;
			// Suchbegriff sichtbar
			SearchVisibility();
			// Zeilenbearbeitung
			this.mnuEdit_AddLine.Enabled = bAllowEdit;
			// Position menus follow edit mode; the insert submenu is hidden in the designer.
			this.mnuEdit_InsertLine.Enabled = bAllowEdit;
			this.mnuEdit_DeleteLine.Enabled = bAllowEdit;

			// Ausgegrauter Schlüssel bei weiteren Belegen
            ZallaFen.ScreenHandler.SetEditMode(ptxtId, bAllowEdit && mclsArticles.EditMode == ZallaFen.TableHandler.enuEditModes.Add);

			// Entering edit mode focuses the match code and clears the position flag; leaving it
			// discards pending table changes and returns focus to the search box.
			if (bAllowEdit)
			{
				this.ptxtMatchcode.Focus();

				// Bearbeitungsende setzen
				this.IsModified = false;
			}
			else
			{
				// Durchgeführte Änderungen verwerfen !?
				this.mclsArticles.CancelUpdate();

				// Suchfeld Eingabe aktivieren
				this.txtSuchfeld.Focus();
			}
		}
		#endregion

    }
}
