/*
 * Edits the positions of one document in a banded grid. The positions are title rows ("T") and
 * article rows ("A") held in the DataTable mdtblPos. New rows come from blank title or article
 * lines, from articles picked in a search dialog with a basket, or from the components of an
 * assembly article. Editing, indenting and deleting work on the Rows index, which is also the grid
 * row index that CurrentRowIndex reads and sets. Each change of the rows ends with PosReNumber,
 * and each insertion also rewrites the "Line" column. Changes are tracked through mbEditFlag
 * together with mclsDocs.IsModified, and the cancel and close paths ask about saving before they
 * leave the record.
 */
using System;
using System.Data;
using System.Windows.Forms;

using ZallaFen;
using ZenlaVik.Tables;
using TXTextControl.DocumentServer;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace ZenlaVik
{
    public partial class frmCalc : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Settings object passed to the constructor. It supplies the connection, company, user,
        /// ini values, licence flags and the exception handler used in every catch block.
        /// </summary>
        private AppSettings mclsAppSettings;
        /// <summary>
        /// Position rows of the open document. Each row index is used directly as the grid row
        /// index, and the insert methods keep the "Line" column equal to index + 1.
        /// </summary>
        private DataTable mdtblPos;
        /// <summary>
        /// Upper limit that PosIndent enforces for a row's Indent. The lower limit there is 1.
        /// </summary>
        private const int cMaxIndent = 6;
        private bool boCanDragDrop;
        private GridHitInfo hitInfo;
        /// <summary>
        /// Document type id from the constructor. RunsInDemoMode compares it with 5 and 3 to decide
        /// which licence module applies.
        /// </summary>
        private int miIdDocType;
        /// <summary>
        /// Form-level change flag, set by the position methods. It is combined with
        /// mclsDocs.IsModified in IsModified.
        /// </summary>
        private bool mbEditFlag;
        /// <summary>
        /// Record handler for the document. It is built in the constructor for the given document
        /// type and holds edit mode, address, subject and price formula.
        /// </summary>
        private Calculations mclsDocs;
        /// <summary>
        /// Article handler. PosInsert uses it only to check whether a title's article id exists.
        /// </summary>
        private Articles mclsArticles;
        /// <summary>
        /// Info child window. It stays null until DisplayInfoWindow first creates it, and the same
        /// instance is reused after that.
        /// </summary>
        private frmDocsInfos mfrmDocInfos;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.Label lblClient;
        private System.Windows.Forms.Label lblSubject;
        private DevExpress.XtraGrid.GridControl grdPos;
        private DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView GridView1;
        private System.Windows.Forms.ContextMenuStrip cmnuPosition;
        private System.Windows.Forms.ToolStripMenuItem cmnuDoc_Edit;
        private System.Windows.Forms.ToolStripMenuItem cmnuEdit_DocDatas;
        private System.Windows.Forms.ToolStripMenuItem cmnuEdit_PosDatas;
        private System.Windows.Forms.ToolStripMenuItem cmnuEdit_DeleteLine;
        private System.Windows.Forms.ToolStripMenuItem cmnuInsert_Title;
        private System.Windows.Forms.ToolStripMenuItem cmnuInsert_Article;
        private System.Windows.Forms.ToolStripMenuItem cmnuInsert_Assembly;
        private System.Windows.Forms.ToolStripMenuItem cmnuAdd_Title;
        private System.Windows.Forms.ToolStripMenuItem cmnuAdd_Article;
        private System.Windows.Forms.ToolStripMenuItem cmnuAdd_Assembly;
        private System.Windows.Forms.ToolStripMenuItem cmnuAdd_Articles;
        private System.Windows.Forms.ToolStripMenuItem cmnuInsert_Articles;
        private DevExpress.XtraEditors.SimpleButton btnDelete;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private ZallaFen.Controls.IO.SDTextBox txtSuchfeld;
        private DevExpress.XtraEditors.SimpleButton btnCheck;
        private DevExpress.XtraEditors.SimpleButton btnNext;
        private DevExpress.XtraEditors.SimpleButton btnPrevious;
        private DevExpress.XtraEditors.SimpleButton btnNew;
        private DevExpress.XtraEditors.SimpleButton btnSearch;
        private DevExpress.XtraEditors.SimpleButton btnEdit;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarSubItem mnuDoc;
        private DevExpress.XtraBars.BarSubItem mnuEdit;
        private DevExpress.XtraBars.BarSubItem mnuOptions;
        private DevExpress.XtraBars.BarLargeButtonItem mnuDoc_Show;
        private DevExpress.XtraBars.BarLargeButtonItem mnuDoc_Search;
        private DevExpress.XtraBars.BarLargeButtonItem mnuDoc_New;
        private DevExpress.XtraBars.BarLargeButtonItem mnuDoc_Edit;
        private DevExpress.XtraBars.BarSubItem mnuDoc_Convert;
        private DevExpress.XtraBars.BarLargeButtonItem mnuDoc_Convert_Order;
        private DevExpress.XtraBars.BarLargeButtonItem mnuDoc_Convert_Offer;
        private DevExpress.XtraBars.BarLargeButtonItem mnuDoc_Copy;
        private DevExpress.XtraBars.BarLargeButtonItem mnuDoc_Delete;
        private DevExpress.XtraBars.BarLargeButtonItem mnuDoc_BookOut;
        private DevExpress.XtraBars.BarLargeButtonItem mnuDoc_Preview;
        private DevExpress.XtraBars.BarLargeButtonItem mnuDoc_Print;
        private DevExpress.XtraBars.BarLargeButtonItem mnuDoc_Save;
        private DevExpress.XtraBars.BarLargeButtonItem mnuDoc_Close;
        private DevExpress.XtraBars.BarLargeButtonItem mnuEdit_DocDatas;
        private DevExpress.XtraBars.BarLargeButtonItem mnuEdit_Calculation;
        private DevExpress.XtraBars.BarLargeButtonItem mnuEdit_PosDatas;
        private DevExpress.XtraBars.BarSubItem mnuEdit_AddLine;
        private DevExpress.XtraBars.BarLargeButtonItem mnuEdit_AddLine_Title;
        private DevExpress.XtraBars.BarLargeButtonItem mnuEdit_AddLine_Article;
        private DevExpress.XtraBars.BarLargeButtonItem mnuEdit_AddLine_Articles;
        private DevExpress.XtraBars.BarLargeButtonItem mnuEdit_AddLine_Assembly;
        private DevExpress.XtraBars.BarSubItem mnuEdit_InsertLine;
        private DevExpress.XtraBars.BarLargeButtonItem mnuEdit_InsertLine_Title;
        private DevExpress.XtraBars.BarLargeButtonItem mnuEdit_InsertLine_Article;
        private DevExpress.XtraBars.BarLargeButtonItem mnuEdit_InsertLine_Articles;
        private DevExpress.XtraBars.BarLargeButtonItem mnuEdit_InsertLine_Assembly;
        private DevExpress.XtraBars.BarLargeButtonItem mnuEdit_DeleteLine;
        private DevExpress.XtraBars.BarLargeButtonItem mnuEdit_IndentDecrease_Line;
        private DevExpress.XtraBars.BarLargeButtonItem mnuEdit_IndentIncrease_Line;
        private DevExpress.XtraBars.BarLargeButtonItem mnuEdit_PosSwitch;
        private DevExpress.XtraBars.BarSubItem mnuEdit_AddFile;
        private DevExpress.XtraBars.BarLargeButtonItem mnuEdit_AddFile_GAEB;
        private DevExpress.XtraBars.BarLargeButtonItem mnuEdit_AddFile_Textfile;
        private DevExpress.XtraBars.BarSubItem mnuEdit_InsertFile;
        private DevExpress.XtraBars.BarLargeButtonItem mnuEdit_InsertFile_GAEB;
        private DevExpress.XtraBars.BarLargeButtonItem mnuEdit_InsertFile_Textfile;
        private DevExpress.XtraBars.BarSubItem mnuOptions_PriceFormula;
        private DevExpress.XtraBars.BarCheckItem mnuOptions_PriceFormula_0;
        private DevExpress.XtraBars.BarCheckItem mnuOptions_PriceFormula_8;
        private DevExpress.XtraBars.BarCheckItem mnuOptions_InfoWin;
        private DevExpress.XtraBars.BarCheckItem mnuOptions_IndividualLineNumbers;
        private DevExpress.XtraBars.BarCheckItem mnuOptions_PriceFormula_1;
        private DevExpress.XtraBars.BarCheckItem mnuOptions_PriceFormula_2;
        private DevExpress.XtraBars.BarCheckItem mnuOptions_PriceFormula_3;
        private DevExpress.XtraBars.BarCheckItem mnuOptions_PriceFormula_4;
        private DevExpress.XtraBars.BarCheckItem mnuOptions_PriceFormula_9;
        private DevExpress.XtraBars.BarCheckItem mnuOptions_PriceFormula_5;
        private DevExpress.XtraBars.BarCheckItem mnuOptions_PriceFormula_6;
        private DevExpress.XtraBars.BarCheckItem mnuOptions_PriceFormula_7;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private DevExpress.XtraBars.BarLargeButtonItem mnuDoc_Convert_Invoice;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Record id that CancelEdit and EditCalculation pass to ReadAndDisplayRecord. It starts as
        /// "0".
        /// </summary>
        private string sCalcID = "0";
        private int dropTargetRowHandle = -1;

        /// <summary>
        /// Builds the form for one document type. SetFormValues runs before InitializeComponent.
        /// SetupForm and the image assignment run after it, because cmnuPosition and the other
        /// controls exist only once InitializeComponent has created them.
        /// </summary>
        public frmCalc(AppSettings clsX, int IdDocType)
        {
            mclsAppSettings = clsX;
            mclsAppSettings.SetFormValues(this);

            InitializeComponent();
            mclsAppSettings.SetupForm(this);

            mclsAppSettings.AssigneImageToContextMenuStrip(cmnuPosition);

            // Initialisierungen
            miIdDocType = IdDocType;
            // The document handler is bound to the connection, the current company and the
            // document type, and then receives the user id, so records it writes can carry that
            // user.
            mclsDocs = new Calculations(mclsAppSettings.Connection, mclsAppSettings.IdCompany, IdDocType);
            mclsArticles = new Articles(mclsAppSettings.Connection);
            mclsDocs.UserId = mclsAppSettings.UserId;
        }

        /// <summary>
        /// Flag, ob ein Datensatz geändert wurde.
        /// </summary>
        private bool IsModified
        {
            get { return (mclsDocs.IsModified || mbEditFlag); }
            set { mbEditFlag = value; mclsDocs.IsModified = value; }
        }

        /// <summary>Index der markierten Zeile.</summary>
        private int CurrentRowIndex
        {
            get
            {
                try { return (SDGridHelper.SelectedRowIndex(grdPos)[0]); }
                catch { return -1; }
            }
            set { SDGridHelper.SetSelectedRowIndex(grdPos, value); }
        }

        /// <summary>
        /// True for a demo installation, for document type 5 when the calculation module is
        /// missing, or for type 3 when the manufacturing module is missing. For example, type 5
        /// without the calculation module gives true even in a full version.
        /// </summary>
        private bool RunsInDemoMode
        {
            get { return (mclsAppSettings.IsDemoversion || (miIdDocType == 5 && !mclsAppSettings.IsCalculationModulInstalled) || (miIdDocType == 3 && !mclsAppSettings.IsManufacturingModulInstalled)); }
        }

        /// <summary>
        /// Replaces the default border painter with one that uses the form's look-and-feel and the
        /// application's default font.
        /// </summary>
        protected override DevExpress.Skins.XtraForm.FormPainter CreateFormBorderPainter()
        {
            return (new ZallaFen.XtraFormPainter(this, base.LookAndFeel, GlobalSettings.WinFormsDefaultFontName));
        }

        /// <summary>
        /// Suchmaske ein- bzw. ausblenden.
        /// </summary>
        private void SearchVisibility()
        {
            try
            {
                if (!btnNext.Enabled)
                {
                    txtSuchfeld.Visible = false;
                    labelControl1.Visible = false;
                }
                else
                {
                    txtSuchfeld.Visible = true;
                    labelControl1.Visible = true;
                }
            }
            catch { }
        }

        /// <summary>
        /// Fügt an der aktuell markierten Zeile eine Artikelposition ein.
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
            catch { }
        }

        /// <summary>
        /// Datensatz ed i tieren oder zurück zur Liste.
        /// </summary>
        private bool CancelEdit()
        {
            bool boSuccess = true;

            try
            {
                if (mclsDocs.IsUpdateable)
                {
                    if (IsModified)
                    {
                        switch (mclsAppSettings.ExHandler.DlgSaveChanges())
                        {
                            case System.Windows.Forms.DialogResult.Yes:
                                boSuccess = RecordUpdate(ZallaFen.ExHandler.enuExHandling.Ask);
                                break;
                            case System.Windows.Forms.DialogResult.No:
                                boSuccess = true;
                                break;
                            default:
                                boSuccess = false;
                                break;
                        }
                    }
                    // A failed save or a cancelled dialog skips the clearing and reloading, so the
                    // user's unsaved input stays on screen.
                    if (boSuccess)
                    {
                        if (mclsDocs.EditMode == TableHandler.enuEditModes.New)
                        {
                            FormClear();
                        }
                        else
                        {
                            SwitchEditMode(false);
                            // CancelUpdate only leaves the edit mode: the stored record is shown again.
                            ReadAndDisplayRecord(sCalcID, ExHandler.enuExHandling.Catch);
                        }
                    }
                }
                return (boSuccess);
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
                return (boSuccess);
            }
        }

        /// <summary>
        /// Falls Datensatz editiert wird, fragen ob Änderungen gespeichert werden sollen.
        /// </summary>
        /// <returns>True, falls der Datensatz gespeichert wurde bzw. nicht geändert wurde!</returns>
        private bool ChangesUpdated()
        {
            try
            {
                if (mclsDocs.IsNothing || !mclsDocs.IsUpdateable)
                {
                    return (true);
                }
                if (!IsModified && mclsDocs.EditMode == TableHandler.enuEditModes.View)
                {
                    return (true);
                }
                if (mclsAppSettings.ExHandler.DlgFirstSaveChanges() == System.Windows.Forms.DialogResult.Yes)
                {
                    return (RecordUpdate(ZallaFen.ExHandler.enuExHandling.Catch));
                }
                // Every answer other than Yes ends here, so the caller stops its action and the
                // record stays as it is.
                return (false);
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
                return (false);
            }
        }

        /// <summary>
        /// Anzeige der Kundendaten.
        /// </summary>
        private void DatasDisplay()
        {
            try
            {
                if (mclsDocs.Adress.Read(ZallaFen.DataHandler.CString(mclsDocs.IdAdress), ZallaFen.ExHandler.enuExHandling.Suppress))
                {
                    lblClient.Text = mclsDocs.Adress.CompanyName1 + ", " + mclsDocs.Adress.Zip + " " + mclsDocs.Adress.City;
                }
                else
                {
                    lblClient.Text = "";
                }
                lblSubject.Text = mclsDocs.Subject.ToString();
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Eingabemaske für Kalkulation aufrufen.
        /// </summary>
        private void EditCalculation()
        {
            try
            {
                if (mclsDocs.IsNothing)
                {
                    ReadAndDisplayRecord(sCalcID, ZallaFen.ExHandler.enuExHandling.Catch);
                }
                if (!ChangesUpdated())
                {
                    return;
                }
                if (!mclsAppSettings.DemoLicenceHandler("Kalkulation"))
                {
                    return;
                }
                {
                    frmCalc_Sum frmEdit = new frmCalc_Sum(mclsAppSettings, mclsDocs);
                    frmEdit.ShowDialog();
                    bool boOK = frmEdit.mbOkClicked;
                    frmEdit.Dispose();
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Daten ändern.
        /// </summary>
        private void DatasEdit()
        {
            try
            {
                string strIdAdress = "";
                if (string.Compare(mclsDocs.IdAdress.ToString(), "", false) != 0)
                {
                    strIdAdress = mclsDocs.IdAdress.ToString();
                }
                frmCalc_Datas frmEdit = new frmCalc_Datas(mclsAppSettings, mclsDocs, strIdAdress);
                frmEdit.ShowDialog();
                if (frmEdit.mbOkClicked)
                {
                    DatasDisplay();
                }
                frmEdit.Dispose();
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Infofenster anzeigen.
        /// </summary>
        private void DisplayInfoWindow()
        {
            try
            {
                if (mclsDocs.IsNothing)
                {
                    HideInfoWindow();
                    return;
                }
                if (!mnuOptions_InfoWin.Checked)
                {
                    return;
                }
                if (mfrmDocInfos == null)
                {
                    mfrmDocInfos = new frmDocsInfos(mclsAppSettings);
                    mfrmDocInfos.TopLevel = false;
                    this.Controls.Add(mfrmDocInfos);
                    mfrmDocInfos.Left = this.Width - (mfrmDocInfos.Width + 10);
                    mfrmDocInfos.Top = 150;
                    mfrmDocInfos.Show();
                }
                mfrmDocInfos.Visible = true;
                ScreenHandler.BringOpenFormToFront(mfrmDocInfos);
                mfrmDocInfos.Text = this.mclsDocs.DocText();
                mclsDocs.FillIntoGrid(mfrmDocInfos.DataGridInfos, true);
                SDGridHelper.SetFont(mfrmDocInfos.DataGridInfos, GlobalSettings.WinFormsDefaultFontName, -1f);
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Stores the form values in the ini settings before the components are released, while the
        /// form's values can still be read.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            mclsAppSettings.SetIniFormValues(this);

            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Infofenster ausblenden.
        /// </summary>
        private void HideInfoWindow()
        {
            try
            {
                if (mfrmDocInfos != null)
                {
                    mfrmDocInfos.Visible = false;
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Position einfügen. Falls Row=-1, dann am Ende des jeweils angezeigten Positionsteils.
        /// </summary>
        private void PosInsert(int Row, string PosType)
        {
            try
            {
                DataRow dtrw = mdtblPos.NewRow();
                dtrw["PosType"] = PosType;
                dtrw["PosNr"] = "";
                dtrw["Indent"] = 1;
                dtrw["Pieces"] = 1;
                dtrw["Quantity"] = 1;
                dtrw["PiecePrice"] = 0;
                dtrw["PriceUnit"] = 1;
                dtrw["SalesPriceArticle"] = 0;
                dtrw["Minutes"] = 0;
                dtrw["SalaryPerHour"] = mclsAppSettings.IniValues.SalaryCostingPerHour;
                dtrw["SalesPriceSalary"] = mclsAppSettings.IniValues.SalaryCostingPerHour * mclsAppSettings.IniValues.MultiSalary;
                dtrw["PurchasePriceMisc"] = 0;
                dtrw["SalesPriceMisc"] = 0;

                // A title row gets the six-digit article id when that article exists, and the
                // five-digit id otherwise.
                if (PosType == "T")
                {
                    if (mclsArticles.Exists("999999", ExHandler.enuExHandling.Suppress))
                    {
                        dtrw["IdArticle"] = "999999";
                    }
                    else
                    {
                        dtrw["IdArticle"] = "99999";
                    }
                }

                int NewRow;
                if (Row == -1)
                {
                    mdtblPos.Rows.Add(dtrw);
                    // When the row is appended, it is the last one, so its index is the count
                    // minus one.
                    NewRow = mdtblPos.Rows.Count - 1;
                }
                else
                {
                    mdtblPos.Rows.InsertAt(dtrw, Row);
                    NewRow = Row;
                }
                for (int x = 0; x < mdtblPos.Rows.Count; x++)
                {
                    mdtblPos.Rows[x]["Line"] = x + 1;
                }
                mdtblPos.DefaultView.Sort = "Line ASC";

                // The indent is taken from the row above. A title, or an article below another
                // article, keeps that indent. An article below a title goes one level deeper; for
                // example, a title at indent 2 gives the article indent 3. A row at index 0 keeps
                // indent 1.
                if (NewRow > 0)
                {
                    if (PosType == "T" || PosType == "A")
                    {
                        if (PosType == "T" || (PosType == "A" && mdtblPos.Rows[NewRow - 1]["PosType"].ToString() == "A"))
                        {
                            mdtblPos.Rows[NewRow]["Indent"] = mdtblPos.Rows[NewRow - 1]["Indent"];
                        }
                        else
                        {
                            mdtblPos.Rows[NewRow]["Indent"] = Convert.ToInt32(mdtblPos.Rows[NewRow - 1]["Indent"]) + 1;
                        }
                    }
                }

                // Selects the new row and opens it as a new row. If the dialog is cancelled,
                // PosEdit's finally block removes the row again.
                CurrentRowIndex = NewRow;
                PosEdit(NewRow, true);
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Artikelpositionen einfügen.
        /// </summary>
        private void InsertArticles(int row)
        {
            try
            {
                if (!mclsDocs.IsUpdateable)
                {
                    return;
                }
                int NewRow;
                if (row == -1)
                {
                    // -1 stands for the end, so the first article is placed after the last
                    // existing row.
                    NewRow = mdtblPos.Rows.Count;
                }
                else
                {
                    NewRow = row;
                }
                if (NewRow < 0)
                {
                    return;
                }
                DataTable dtblSelected = null;
                frmArticlesSearching frmSelecting = new frmArticlesSearching(mclsAppSettings, false);
                frmSelecting.mbUseBasket = true;
                frmSelecting.ShowDialog();
                if (frmSelecting.mbOkClicked)
                {
                    dtblSelected = frmSelecting.SelectedRecords;
                }
                frmSelecting.Dispose();

                // Abbruch?
                if (dtblSelected == null)
                {
                    return;
                }
                int Indent;
                if (NewRow > 0)
                {
                    // Below a title the articles go one level deeper, as PosInsert places them.
                    Indent = Convert.ToInt32(mdtblPos.Rows[NewRow - 1]["Indent"]) + (mdtblPos.Rows[NewRow - 1]["PosType"].ToString() == "T" ? 1 : 0);
                }
                else
                {
                    Indent = 1;
                }
                // The index moves on only when AddArticle actually inserted a row, so an article
                // that cannot be read leaves no gap. For example, three articles inserted at index
                // 2 land at indexes 2, 3 and 4.
                foreach (DataRow dtrw in dtblSelected.Rows)
                {
                    if (AddArticle(NewRow, dtrw["ID"].ToString(), Indent, 1, DataHandler.CFloat(dtrw["Quantity"])))
                    {
                        NewRow++;
                    }
                }
                for (int x = 0; x < mdtblPos.Rows.Count; x++)
                {
                    mdtblPos.Rows[x]["Line"] = x + 1;
                }
                mdtblPos.DefaultView.Sort = "Line ASC";
                PosReNumber();
                mbEditFlag = true;
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Stücklistenposition einfügen.
        /// </summary>
        private void InsertAssembly(int row)
        {
            try
            {
                if (!mclsDocs.IsUpdateable)
                {
                    return;
                }
                int NewRow;
                if (row == -1)
                {
                    NewRow = mdtblPos.Rows.Count;
                }
                else
                {
                    NewRow = row;
                }
                if (NewRow < 0)
                {
                    return;
                }
                string strID;
                {
                    frmArticlesSearching frmSelecting = new frmArticlesSearching(mclsAppSettings, false);
                    // This parameter limits the search dialog to articles marked "HasAssembly", so
                    // only assembly articles can be chosen.
                    frmSelecting.msParamDefaultItem2 = "HasAssembly";
                    frmSelecting.ShowDialog();
                    strID = frmSelecting.SelectedID;
                    frmSelecting.Dispose();
                }
                // Abbruch?
                if (String.IsNullOrEmpty(strID))
                {
                    return;
                }

                Articles clsAssembly = new Articles(mclsAppSettings.Connection);
                clsAssembly.Read(strID, ZallaFen.ExHandler.enuExHandling.Catch);

                DataRow dtrw = mdtblPos.NewRow();
                dtrw["PosType"] = "T";
                dtrw["PosNr"] = "";
                int NewIndent;
                if (NewRow > 0)
                {
                    NewIndent = Convert.ToInt32(mdtblPos.Rows[NewRow - 1]["Indent"]);
                }
                else
                {
                    NewIndent = 1;
                }
                dtrw["Indent"] = NewIndent;
                dtrw["DescriptionLine1"] = clsAssembly.DescriptionLine1;
                dtrw["DescriptionLine2"] = clsAssembly.DescriptionLine2;
                dtrw["Pieces"] = 1;
                dtrw["Quantity"] = 1;
                dtrw["Measure"] = clsAssembly.PurchaseMeasure;
                dtrw["PiecePrice"] = 0;
                dtrw["PriceUnit"] = 1;
                dtrw["SalesPriceArticle"] = 0;
                dtrw["Minutes"] = 0;
                dtrw["SalaryPerHour"] = mclsAppSettings.IniValues.SalaryCostingPerHour;
                // Unlike PosInsert, the title row of an assembly gets a zero salary sales price,
                // while the hourly rate is still filled in.
                dtrw["SalesPriceSalary"] = 0;
                dtrw["PurchasePriceMisc"] = 0;
                dtrw["SalesPriceMisc"] = 0;
                dtrw["IdArticle"] = clsAssembly.ID.ToString();
                mdtblPos.Rows.InsertAt(dtrw, NewRow);

                // Erfassen der Positionen der gewählten Stückliste.
                DataTable dtblSelected = clsAssembly.Assembly.Query("", ExHandler.enuExHandling.Ask);

                // Components sit one level below the title and start directly after it. For
                // example, a title inserted at index 5 with indent 2 gives components at index 6,
                // 7 and so on, each with indent 3.
                NewIndent++;
                NewRow++;
                foreach (DataRow dtrwX in dtblSelected.Rows)
                {
                    if (AddArticle(NewRow, dtrwX["ArticleId"].ToString(), NewIndent, DataHandler.CInt(dtrwX["Pieces"]), DataHandler.CFloat(dtrwX["Quantity"])))
                    {
                        NewRow++;
                    }
                }
                for (int x = 0; x < mdtblPos.Rows.Count; x++)
                {
                    mdtblPos.Rows[x]["Line"] = x + 1;
                }
                mdtblPos.DefaultView.Sort = "Line ASC";
                PosReNumber();
                mbEditFlag = true;
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Neue Artikelposition einfügen und Feldwerte übertragen.
        /// </summary>
        private bool AddArticle(int row, string id, int indent, int pieces, float quantity)
        {
            try
            {
                if (!mclsDocs.IsUpdateable)
                {
                    return (false);
                }
                if (row < 0)
                {
                    return (false);
                }
                Articles clsArticle = new Articles(mclsAppSettings.Connection);
                if (!clsArticle.Read(id, ZallaFen.ExHandler.enuExHandling.Ask))
                {
                    return (false);
                }

                DataRow dtrw = mdtblPos.NewRow();
                dtrw["Indent"] = indent;

                dtrw["PosType"] = "A";
                dtrw["PosNr"] = "";
                dtrw["IdArticle"] = clsArticle.ID;
                dtrw["Pieces"] = pieces;
                dtrw["Quantity"] = quantity;
                // Only document type 5 gets the salary rate, the salary sales price, the article
                // sales price and the installation minutes. Other types leave these columns at
                // their defaults.
                if (ZallaFen.DataHandler.CInt(mclsDocs.IdDocType) == 5)
                {
                    dtrw["SalaryPerHour"] = mclsAppSettings.IniValues.SalaryCostingPerHour;
                    dtrw["SalesPriceSalary"] = mclsAppSettings.IniValues.SalaryCostingPerHour * mclsAppSettings.IniValues.MultiSalary;
                }
                dtrw["PurchasePriceMisc"] = 0;
                dtrw["SalesPriceMisc"] = 0;

                dtrw["DescriptionLine1"] = clsArticle.DescriptionLine1;
                dtrw["DescriptionLine2"] = clsArticle.DescriptionLine2;
                dtrw["DescriptionDetails"] = clsArticle.DescriptionDetails;
                dtrw["Measure"] = clsArticle.PurchaseMeasure;
                dtrw["PiecePrice"] = clsArticle.PurchasePrice;
                dtrw["PriceUnit"] = clsArticle.PurchasePriceUnit;
                if (ZallaFen.DataHandler.CInt(mclsDocs.IdDocType) == 5)
                {
                    double salesPrice;
                    // A fixed sales price is used when the settings prefer it and it is above
                    // zero. Otherwise the price comes from the document's price formula and the
                    // two default multipliers.
                    if (mclsAppSettings.IniValues.PreferSalesPriceFixed && DataHandler.CDouble(clsArticle.SalesPriceFixed) > 0.0)
                    {
                        salesPrice = DataHandler.CDouble(clsArticle.SalesPriceFixed);
                    }
                    else
                    {
                        salesPrice = clsArticle.CalcSalesPrice(Convert.ToInt32(mclsDocs.PriceFormula), mclsAppSettings.IniValues.DefaultMulti1, mclsAppSettings.IniValues.DefaultMulti2);
                    }
                    if (mclsAppSettings.IsEnterpriseVersion)
                    {
                        PriceLists pl = new PriceLists(mclsAppSettings.Connection);
                        bool boPriceFound = false;
                        int iSource = 0;
                        float rebate;
                        // In the enterprise version a price-list lookup runs. If a list price is
                        // found, its value replaces the sales price. If none is found and the
                        // source is 0, the value is used as a rebate through CalcNetPrice. Any
                        // other source leaves the price unchanged.
                        rebate = (float)pl.Rebat(mclsDocs.IdAdress.ToString(), clsArticle.ID.ToString(), ref boPriceFound, ref iSource);
                        if (boPriceFound)
                        {
                            salesPrice = rebate; // Preisliste überschreibt alles
                        }
                        else
                        {
                            if (iSource == 0)
                            {
                                salesPrice = Routines.CalcNetPrice(salesPrice, rebate);
                            }
                        }
                    }
                    dtrw["SalesPriceArticle"] = salesPrice;
                    dtrw["Minutes"] = clsArticle.MinutesForInstallation;
                }
                // Only document type 3 records whether the article is a merchandise article.
                if (ZallaFen.DataHandler.CInt(mclsDocs.IdDocType) == 3)
                {
                    dtrw["MerchandiseArticle"] = DataHandler.CBoolean(clsArticle.MerchandiseArticle);
                }
                dtrw["IdMaterial"] = DataHandler.CInt(clsArticle.IdMaterial);
                dtrw["MaterialWeightKg"] = DataHandler.CFloat(clsArticle.MaterialWeightKg);
                dtrw["SurfaceQm"] = DataHandler.CFloat(clsArticle.SurfaceQm);
                // The surcharge is computed only when the article's surcharge id is not empty
                // after Zero2Space. Its quantity is Pieces × Quantity; for example, 2 pieces of
                // 3.5 give 7. The surcharge value is set only if the "ARTSURCHARGE" constant can
                // be read.
                if (DataHandler.Zero2Space(clsArticle.IdPurchaseSurcharge) != "")
                {
                    dtrw["IdSurcharge"] = clsArticle.IdPurchaseSurcharge;
                    if (mclsAppSettings.Constants.Read("ARTSURCHARGE", Convert.ToInt32(clsArticle.IdPurchaseSurcharge), ExHandler.enuExHandling.Ask))
                    {
                        dtrw["Surcharge"] = clsArticle.Surcharge(DataHandler.CString(mclsAppSettings.Constants.Details), DataHandler.CFloat(dtrw["Pieces"]) * DataHandler.CFloat(dtrw["Quantity"]), DataHandler.CDouble(clsArticle.PurchasePrice), DataHandler.CDouble(clsArticle.PurchasePrice), DataHandler.CDouble(clsArticle.ListPrice), (uint)DataHandler.CInt(clsArticle.PurchasePriceUnit), DataHandler.CFloat(clsArticle.MaterialWeightKg), clsArticle.SurchargeIncludingAssemblies);
                    }
                }
                // Line values are not rewritten here. Callers renumber after all their insertions,
                // so the view's Line order is correct only after that step.
                mdtblPos.Rows.InsertAt(dtrw, row);
                return true;
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
                return false;
            }
        }

        /// <summary>
        /// Position entfernen.
        /// </summary>
        private void PosDelete(int row)
        {
            try
            {
                if (!mclsDocs.IsUpdateable)
                {
                    return;
                }
                int CurrentRow = -1;
                if (row == -1)
                {
                    CurrentRow = CurrentRowIndex;
                }
                else
                {
                    CurrentRow = row;
                }
                if (CurrentRow != -1)
                {
                    mdtblPos.Rows.RemoveAt(CurrentRow);
                    PosReNumber();
                    mbEditFlag = true;
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Position bearbeiten. Row gibt die markierte Zeile an, default -1 (aktuelle Zeile).
        /// </summary>
        private void PosEdit(int row, bool IsNewRow)
        {
            bool boNewCanceled = false;
            int CurrentRow = -1;
            try
            {
                // When the record is not updateable, only the editing of a new row is blocked.
                // Existing rows can still be opened.
                if (!mclsDocs.IsUpdateable)
                {
                    if (IsNewRow)
                    {
                        return;
                    }
                }
                if (row == -1)
                {
                    CurrentRow = CurrentRowIndex;
                }
                else
                {
                    CurrentRow = row;
                }
                if (CurrentRow != -1)
                {
                    string psTyp = mdtblPos.Rows[CurrentRow]["PosType"].ToString();
                    switch (psTyp)
                    {
                        case "T":
                            frmCalc_Title frmTitle = new frmCalc_Title(mclsAppSettings, mclsDocs, mdtblPos.Rows[CurrentRow]);
                            frmTitle.ShowDialog();
                            boNewCanceled = !frmTitle.OkClicked;
                            if (!boNewCanceled)
                            {
                                // The copy goes by column index, not by name, so each value must
                                // sit at the same position as in the DataTable.
                                for (int x = 0; x < mdtblPos.Columns.Count; x++)
                                {
                                    mdtblPos.Rows[CurrentRow][x] = frmTitle.PosDatas[x];
                                }
                                mbEditFlag = true;
                            }
                            frmTitle.Dispose();
                            break;
                        case "A":
                            frmCalc_Article frmArticle = new frmCalc_Article(mclsAppSettings, mclsDocs, mdtblPos.Rows[CurrentRow]);
                            frmArticle.ShowDialog();
                            boNewCanceled = !frmArticle.OkClicked;
                            if (!boNewCanceled)
                            {
                                for (int x = 0; x < mdtblPos.Columns.Count; x++)
                                {
                                    mdtblPos.Rows[CurrentRow][x] = frmArticle.PosDatas[x];
                                }
                                mbEditFlag = true;
                            }
                            frmArticle.Dispose();
                            break;
                    }
                    PosReNumber();
                }
                return;
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
                return;
            }
            finally
            {
                if (IsNewRow)
                {
                    if (boNewCanceled)
                    {
                        mdtblPos.Rows.RemoveAt(CurrentRow);
                        PosReNumber();
                    }
                }
            }
        }

        /// <summary>
        /// Einrückung  einer  Position  verändern.  Falls  row=-1,  dann  werden  alle markierten Positionen geändert.
        /// </summary>
        private void PosIndent(int row, string direction)
        {
            try
            {
                if (!mclsDocs.IsUpdateable)
                {
                    return;
                }
                int x0;
                int x1;
                if (row == -1)
                {
                    x0 = 0;
                    // The upper bound is exclusive. For -1 it covers all rows; for a single row it
                    // is row + 1, so the loop runs once.
                    x1 = mdtblPos.Rows.Count;
                }
                else
                {
                    x0 = row;
                    x1 = x0 + 1;
                }
                if (x0 < 0)
                {
                    return;
                }
                for (int x = x0; x < x1; x++)
                {
                    // Only in the all-rows mode does the grid selection filter the rows. A row
                    // given explicitly is changed even if it is not selected.
                    if (row == -1)
                    {
                        if (!GridView1.IsRowSelected(x))
                        {
                            continue;
                        }
                    }
                    int li = Convert.ToInt16(mdtblPos.Rows[x]["Indent"]);
                    if (direction == "-")
                    {
                        if (li > 1)
                        {
                            li -= 1;
                            mdtblPos.Rows[x]["Indent"] = li;
                            // The flag is set only when an indent really changed, so a step at a
                            // limit does not mark the document as modified.
                            mbEditFlag = true;
                        }
                    }
                    else
                    {
                        if (li < cMaxIndent)
                        {
                            li += 1;
                            mdtblPos.Rows[x]["Indent"] = li;
                            mbEditFlag = true;
                        }
                    }
                }
                // Position numbers are rebuilt after indenting, since the new levels can change
                // the numbering of the rows.
                PosReNumber();
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }
    }
}
