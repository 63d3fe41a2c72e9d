/*
 * Maintains a price history per material in a two-pane editor. On load, the materials from the
 * constants table fill the left tree, and each node's Tag carries a parameter string such as
 * "NodeType=1|Nr=5". DetailsDisplay parses that string, loads the material's rows into the grid
 * and copies the focused row into the date and three price editors. New and Edit switch into edit
 * mode, and sIdAuto decides whether DetailsUpdate adds or modifies a record through the shared
 * MetalPricing table object. The price fields keep each other in step by factors of 100 and 1000.
 * A save or an online import sets bIsUpdated, which makes CancelEdit offer to open the article
 * price update form.
 */
namespace ZenlaVik
{
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;
    using DevExpress.Utils;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.BandedGrid;
    using ZallaFen;
    using ZallaFen.Controls.IO;
    using static ZallaFen.DataHandler;
    using static ZallaFen.DataTypes;
    using static ZallaFen.ExHandler;

    /// <summary>Formular</summary>
    public class frmMetalPricing : XtraForm
    {
        /// <summary>Container Steuerelement</summary>
        private IContainer components;
        /// <summary>
        /// Tree of materials; DetailsDisplay and DetailsUpdate read the selected node's Tag to
        /// decide which material the grid and a save refer to.
        /// </summary>
        private SDTreeList tvwMenu;
        /// <summary>
        /// Written as NodeType into every node Tag at load; only nodes with this type load rows or
        /// save prices.
        /// </summary>
        private const int cNodeTypeMaterials = 1;


        // Standardvariablen

        /// <summary>Bearbeitungsmode des Screens</summary>
        private bool mbEditmode;

        /// <summary>Zuletzt angezeigter Block im Detailbereich</summary>
        private Control mfraDetails;
        /// <summary>
        /// Backing field of IsModified. Every call of DetailsSwitchEditMode clears it, and the
        /// price TextChanged handlers set it only while mbEditmode is true.
        /// </summary>
        private bool mbEditFlag;
        /// <summary>
        /// Set to true after a successful save or an import and never set back to false, so every
        /// later successful CancelEdit asks about the article update for the rest of the form's
        /// life.
        /// </summary>
        private bool bIsUpdated;

        /// <summary>
        /// Supplies the connection, dialogs, message boxes and exception display used throughout
        /// the form.
        /// </summary>
        private AppSettings mclsAppSettings;
        /// <summary>
        /// A single table object is reused for every read, add, edit and delete, so each operation
        /// first positions it with Read or Add.
        /// </summary>
        private ZenlaVik.Tables.MetalPricing mclsMetalPricing;
        /// <summary>
        /// Grid data source. It starts as an empty four-column table in Load and is replaced by
        /// each material's data in DetailsDisplay.
        /// </summary>
        private System.Data.DataTable mdtPricing;
        /// <summary>
        /// IdAuto of the record being edited; an empty value makes DetailsUpdate add a new record
        /// instead of modifying one.
        /// </summary>
        private string sIdAuto = "";

        /// <summary>Standardkonstuktor der Klasse</summary>
        public frmMetalPricing(AppSettings clsX)
        {
            this.mclsAppSettings = clsX;
            this.mclsAppSettings.SetFormValues(this);
            this.InitializeComponent();
            this.mclsAppSettings.SetupForm(this);
            // Created from the same application connection that GetMaterialnumberFromName also
            // uses for its own query.
            mclsMetalPricing = new ZenlaVik.Tables.MetalPricing(mclsAppSettings.Connection);
        }

        /// <summary>Flag for updating contents.</summary>
        private bool IsModified
        {
            get
            {
                return this.mbEditFlag;
            }
            set
            {
                this.mbEditFlag = value;
            }
        }

        /// <summary>Selektierte Zeile in der Tabelle.</summary>
        private int CurrentRowIndex
        {
            get
            {
                // Takes the first selected row handle. If the helper throws, for example when the
                // selection array is empty and index 0 is out of range, this returns -1, which
                // DetailsEdit and DetailsDelete treat as no row.
                try { return ZallaFen.SDGridHelper.SelectedRowIndex(pgrdEntrys)[0]; }
                catch { return -1; }
            }
        }

        /// <summary>Painter für den Formularrahmen.</summary>
        protected override DevExpress.Skins.XtraForm.FormPainter CreateFormBorderPainter()
        {
            //ZallaFen.XtraFormPainter - custom painters to change the form borderstyle.
            return new ZallaFen.XtraFormPainter(
                this,                                           //XtraForm required to paint
                base.LookAndFeel,                               // Skinprovider = Needed to use Skins
                ZallaFen.GlobalSettings.WinFormsDefaultFontName
                );
        }

        /// <summary>Bearbeitung abbrechen</summary>
        private bool CancelEdit()
        {
            // Starts true so that leaving edit mode without unsaved changes always succeeds.
            bool bResult = true;
            try
            {
                // Both operands read the same field, so a save prompt appears only after a price
                // field changed while in edit mode.
                if ((this.mbEditFlag) && (this.IsModified))
                {
                    // Yes saves and keeps edit mode if the save fails; No discards the changes;
                    // Cancel or any other answer returns false, so the caller stays in edit mode
                    // or the form stays open.
                    switch (this.mclsAppSettings.ExHandler.DlgSaveChanges())
                    {
                        case DialogResult.Yes:
                            bResult = this.DetailsUpdate();
                            break;

                        case DialogResult.No:
                            bResult = true;
                            break;

                        default:
                            bResult = false;
                            break;
                    }
                }

                if (bResult)
                {
                    // Leaving edit mode here re-enables the tree and the New button.
                    this.DetailsSwitchEditMode(false);

                    // Reached whenever leaving succeeds, including on form close, once any save or
                    // import happened in this form.
                    if (this.bIsUpdated)
                    {
                        string strMessage = "Wollen Sie ein Update des Artikelstamms durchführen ?";
                        if (this.mclsAppSettings.DisplayDialog(strMessage) == System.Windows.Forms.DialogResult.Yes)
                        {
                            frmArticlePriceUpdate frmX = new frmArticlePriceUpdate(this.mclsAppSettings);
                            frmX.mbStartSearch = true;
                            frmX.mbOnlyMetals = true;
                            frmX.miSelectedIndexSearch = 2;
                            frmX.Show();
                        }
                    }
                }
                return bResult;
            }
            catch (System.Exception excep)
            {
                this.mclsAppSettings.ExHandler.ShowException(excep);
                // Returns whatever bResult held when the exception occurred, which can still be
                // true.
                return bResult;
            }
        }

        /// <summary>Grid aufsetzen</summary>
        private void SetupGrid()
        {
            try
            {
                //Delete previous if there
                gridBand1.Columns.Clear();
                // Clearing both the band and the view first keeps a repeated call from adding the
                // columns twice.
                GridView1.Columns.Clear();

                //Datum
                DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn clGridColumn;
                // The date column needs a database-specific format: MySQL uses the custom
                // formatter with the "MySqlDate" token, and all other databases use a plain
                // dd.MM.yyyy date.
                clGridColumn = AppRoutines.GetDefaultColumn("MetalDate", "Datum", true, 60, false);
                if (mclsAppSettings.mDatabaseType == ZallaFen.DataHandler.SupportedDatabases.MySQL)
                {
                    clGridColumn.DisplayFormat.Format = new ZallaFen.SDCustomFormatter();
                    clGridColumn.DisplayFormat.FormatString = "MySqlDate";
                    clGridColumn.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
                }
                else
                {
                    clGridColumn.DisplayFormat.FormatString = "dd.MM.yyyy";
                    clGridColumn.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
                }
                ZallaFen.SDGridHelper.AddGridColumn(GridView1, gridBand1, clGridColumn);

                //Preise
                ZallaFen.SDGridHelper.AddGridColumn(GridView1, gridBand1, AppRoutines.GetDefaultColumn("PricePer1", "Preis pro KG", true, 120, false));
                // The field names must match the columns of mdtPricing and of the table data
                // returned by GetDataTable.
                ZallaFen.SDGridHelper.AddGridColumn(GridView1, gridBand1, AppRoutines.GetDefaultColumn("PricePer100", "Preis pro 100 KG", true, 120, false));
                ZallaFen.SDGridHelper.AddGridColumn(GridView1, gridBand1, AppRoutines.GetDefaultColumn("PricePer1000", "Preis pro 1000 KG", true, 120, false));

                //Adding BodyBands
                GridView1.Bands.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.GridBand[] { this.gridBand1 });
            }
            catch (System.Exception excep)
            {
                this.mclsAppSettings.ExHandler.ShowException(excep);
            }
        }

        /// <summary>Werte in Anwahlfelder einsetzen.
        /// <param name="iRowHandle">Position des Eintrags im Datagrid</param></summary>
        private void DisplayRowValues(int iRowHandle)
        {
            try
            {
                // A negative handle means no data row, so the editors are emptied instead of read.
                if (iRowHandle >= 0)
                {
                    System.Data.DataRow clRow = GridView1.GetDataRow(iRowHandle);
                    dtBeginsDate.DateTime = ZallaFen.DataHandler.CDate(clRow["MetalDate"]);
                    ptxtPriceper1.Text = ZallaFen.DataHandler.FormatValue(clRow["PricePer1"],
                            ZallaFen.DataTypes.enuSDTypeCodes.typeG_Double);
                    ptxtPriceper100.Text = ZallaFen.DataHandler.FormatValue(clRow["PricePer100"],
                            ZallaFen.DataTypes.enuSDTypeCodes.typeG_Double);
                    ptxtPriceper1000.Text = ZallaFen.DataHandler.FormatValue(clRow["PricePer1000"],
                            ZallaFen.DataTypes.enuSDTypeCodes.typeG_Double);
                }
                else
                {
                    // Null is accepted because the date editor allows null input.
                    dtBeginsDate.EditValue = null;
                    ptxtPriceper1.Text = "";
                    ptxtPriceper100.Text = "";
                    ptxtPriceper1000.Text = "";
                }
            }
            catch (System.Exception excep)
            {
                this.mclsAppSettings.ExHandler.ShowException(excep);
            }
        }

        /// <summary>Details des selektierten Tabelleninhalts anzeigen.</summary>
        private void DetailsDisplay()
        {
            try
            {
                // The grid stays hidden while its data source is swapped and is shown again below.
                this.pgrdEntrys.Visible = false;

                // A null SelectedNode or Tag throws here; the catch shows the exception and leaves
                // the grid hidden.
                ZallaFen.ParamString clsParams = new ZallaFen.ParamString(this.tvwMenu.SelectedNode.Tag.ToString());
                int iNode = System.Convert.ToInt32(clsParams.GetValue("NodeType"));
                // Clears any id left from an earlier edit so that a later save cannot modify the
                // wrong record.
                sIdAuto = "";

                if (iNode == cNodeTypeMaterials)
                {
                    string strNr = ZallaFen.DataHandler.CString(clsParams.GetValue("Nr"));
                    // An empty Nr leaves the previous mdtPricing bound, so the grid keeps showing
                    // the earlier data.
                    if (!string.IsNullOrEmpty(strNr))
                    {
                        mdtPricing = mclsMetalPricing.GetDataTable(ZallaFen.DataHandler.CInt(strNr));
                        this.pgrdEntrys.DataSource = mdtPricing;
                    }
                }
                this.pgrdEntrys.Visible = true;
                // Also reached after every save, import and delete, so each of those ends outside
                // edit mode.
                this.DetailsSwitchEditMode(false);

                // Row 0 is focused and shown explicitly because focusing a handle that is already
                // focused may not raise FocusedRowChanged. With no rows, the editors keep their
                // previous values.
                if (mdtPricing.Rows.Count > 0)
                {
                    this.GridView1.FocusedRowHandle = 0;
                    DisplayRowValues(0);
                }
            }
            catch (System.Exception excep)
            {
                this.mclsAppSettings.ExHandler.ShowException(excep);
            }
        }


        /// <summary>Historien-Datensatz ändern.</summary>
        private void DetailsEdit()
        {
            try
            {
                // aktuellen Datensatz holen
                if (CurrentRowIndex != -1)
                {
                    // Storing the focused row's IdAuto makes the next save modify that record.
                    // With no selection the id stays empty, and saving then adds a new record.
                    sIdAuto = GridView1.GetDataRow(CurrentRowIndex)["IdAuto"].ToString();
                }
                else
                {
                    sIdAuto = "";
                }
                // The editors still show the focused row's values from DisplayRowValues, and these
                // become the starting values for the edit.
                this.DetailsSwitchEditMode(true);
            }
            catch (System.Exception excep)
            {
                this.mclsAppSettings.ExHandler.ShowException(excep);
            }
        }

        /// <summary>Historien-Datensatz löschen.</summary>
        private void DetailsDelete()
        {
            try
            {
                // aktuellen Datensatz holen
                if (CurrentRowIndex != -1)
                {
                    // Read positions the shared table object on this record before Delete acts on
                    // it. The list is reloaded only when Delete reports true.
                    sIdAuto = GridView1.GetDataRow(CurrentRowIndex)["IdAuto"].ToString();
                    // aktuellen Datensatz holen
                    mclsMetalPricing.Read(sIdAuto, enuExHandling.doWarn);
                    // Datensatz löschen
                    if (mclsMetalPricing.Delete(true))
                    {
                        //Update List
                        DetailsDisplay();
                    }
                    // Cleared whether or not the delete succeeded.
                    sIdAuto = "";
                }
            }
            catch (System.Exception excep)
            {
                this.mclsAppSettings.ExHandler.ShowException(excep);
            }
        }


        private void DetailsAdd()
        {
            try
            {
                sIdAuto = "";
                // A new entry defaults to the current date and time with blank prices. The fields
                // are filled before the switch, so the reset of IsModified there ignores these
                // assignments.
                dtBeginsDate.DateTime = DateTime.Now;
                ptxtPriceper1.Text = "";
                ptxtPriceper100.Text = "";
                ptxtPriceper1000.Text = "";
                this.DetailsSwitchEditMode(true);
                this.ptxtPriceper1.Focus();
            }
            catch (System.Exception excep)
            {
                this.mclsAppSettings.ExHandler.ShowException(excep);
            }
        }

        /// <summary>Historien-Datensatz speichern.</summary>
        private bool DetailsUpdate()
        {
            try
            {
                bool bResult = false;
                // Outside edit mode there is nothing to save; returning true lets CancelEdit
                // continue.
                if (!mbEditmode) return true;

                // Tag auslesen
                ZallaFen.ParamString clsParams = new ZallaFen.ParamString(this.tvwMenu.SelectedNode.Tag.ToString());
                int iNode = System.Convert.ToInt32(clsParams.GetValue("NodeType"));
                // An empty or non-numeric Nr makes Convert.ToInt32 throw, and the catch then
                // returns false.
                int iNr = System.Convert.ToInt32(clsParams.GetValue("Nr"));

                if (iNode == cNodeTypeMaterials)
                {
                    // An empty id means a new record; otherwise the stored record is read, put
                    // into edit state and overwritten.
                    if (string.IsNullOrEmpty(sIdAuto))
                    {
                        //New Type
                        mclsMetalPricing.Add();
                        // The material number is set before the field values are copied and the
                        // record is updated.
                        mclsMetalPricing.Materialnumber = iNr;
                        AcceptDatas(mclsMetalPricing);
                        mclsMetalPricing.Update();

                    }
                    else
                    {
                        //Modify Type
                        mclsMetalPricing.Read(sIdAuto, enuExHandling.doWarn);
                        mclsMetalPricing.Edit();
                        AcceptDatas(mclsMetalPricing);
                        mclsMetalPricing.Update();
                    }
                    //Reset Grid
                    DetailsDisplay();
                    bResult = true;
                    this.bIsUpdated = bResult;
                }
                // A node of another type saves nothing and returns false, so the caller stays in
                // edit mode.
                return bResult;
            }
            catch (System.Exception excep)
            {
                this.mclsAppSettings.ExHandler.ShowException(excep);
                // False keeps CancelEdit in edit mode and makes the Closing handler cancel the
                // close.
                return false;
            }
        }


        private void AcceptDatas(ZenlaVik.Tables.MetalPricing clsX)
        {
            try
            {
                // The raw EditValue objects are passed on unconverted, while the date comes from
                // the typed DateTime property.
                clsX.PricePer1 = ptxtPriceper1.EditValue;
                clsX.PricePer100 = ptxtPriceper100.EditValue;
                clsX.PricePer1000 = ptxtPriceper1000.EditValue;
                clsX.MetalDate = dtBeginsDate.DateTime;
            }
            catch (System.Exception excep)
            {
                this.mclsAppSettings.ExHandler.ShowException(excep);
            }
        }

        private void ImportDatas()
        {
            try
            {
                // The online list is requested with the current date, and each record later takes
                // clsMetal.UsedDate as its date.
                using (ZallaFen.MetalOnline clsMetal = new ZallaFen.MetalOnline(DateTime.Now))
                {
                    System.Data.DataTable dt = clsMetal.GetMetallliste();
                    foreach (System.Data.DataRow dr in dt.Rows)
                    {
                        // Matches the online name against the material captions. Names with no
                        // match give an empty string and are skipped.
                        string iNr = GetMaterialnumberFromName(dr["Name"].ToString());
                        if (!string.IsNullOrEmpty(iNr))
                        {
                            //New Type
                            mclsMetalPricing.Add();
                            mclsMetalPricing.Materialnumber = iNr;
                            mclsMetalPricing.PricePer1 = dr["PreisProKG"];
                            mclsMetalPricing.PricePer100 = dr["Preis"];
                            // PricePer1 and PricePer100 are taken from the feed as they are, and
                            // PricePer1000 is computed from the per-kg price: PreisProKG 2.5 gives
                            // 2500.
                            mclsMetalPricing.PricePer1000 = ZallaFen.DataHandler.CDouble(dr["PreisProKG"]) * 1000;
                            mclsMetalPricing.MetalDate = clsMetal.UsedDate;
                            // Each matched row is added as a new record; existing rows with the
                            // same date are not looked up here.
                            mclsMetalPricing.Update();
                        }
                    }
                }
                //Reset Grid
                DetailsDisplay();
                // Set to true even when no name matched and nothing was added.
                this.bIsUpdated = true;
                this.mclsAppSettings.DisplayMessage("Daten erfolgreich importiert !");
            }
            catch (System.Exception excep)
            {
                this.mclsAppSettings.ExHandler.ShowException(excep);
            }
        }

        private string GetMaterialnumberFromName(string MaterialName)
        {
            string strResult = "";
            try
            {
                // Lettering is passed as a parameter, so the material name is not spliced into the
                // SQL text.
                string sSQL = "Select Nr From tblConstants AS C Where C.Grouping='MATERIALS' AND C.Lettering = @Lettering";
                System.Data.IDbCommand cmd = this.mclsAppSettings.Connection.CreateCommand();
                cmd.CommandText = sSQL;
                System.Data.IDbDataParameter prmLettering = cmd.CreateParameter();
                prmLettering.ParameterName = "@Lettering";
                // A null name is sent as DBNull.
                prmLettering.Value = (object)MaterialName ?? DBNull.Value;
                cmd.Parameters.Add(prmLettering);
                // With no matching row, ExecuteScalar returns null and ToString throws. The empty
                // catch swallows this, so the result stays "". A DBNull value gives "" as well.
                strResult = cmd.ExecuteScalar().ToString();
            }
            catch (System.Exception)
            { }
            return strResult;
        }

        /// <summary>Wechsel in den Modus zum Ändern der Daten.</summary>
        private void DetailsSwitchEditMode(bool bAllowEdit)
        {
            try
            {
                //Button Control
                this.btnNew.Enabled = !bAllowEdit;
                // Check is usable only in edit mode, New only outside it, and the tree is locked
                // while editing.
                this.btnCheck.Enabled = bAllowEdit;

                //Exclude Controls from edit Mode
                this.tvwMenu.Enabled = !bAllowEdit;

                //Sets all Edit-Elements to ReadOnly
                ZallaFen.ScreenHandler.SetEditMode(this.panelEntries, bAllowEdit);
                // mbEditmode gates both the IsModified updates in the TextChanged handlers and the
                // early return in DetailsUpdate.
                this.mbEditmode = bAllowEdit;
                // Resetting here means values filled in before the switch, by DisplayRowValues or
                // DetailsAdd, do not count as user changes.
                this.IsModified = false;

                //Focus
                if (bAllowEdit)
                {
                    // Focus goes to mfraDetails only when it is set; otherwise focus is left
                    // unchanged.
                    if (mfraDetails != null) { mfraDetails.Focus(); }
                }
                else
                {
                    // On leaving edit mode, focus returns to the re-enabled tree.
                    this.tvwMenu.Focus();
                }
            }
            catch (System.Exception excep)
            {
                this.mclsAppSettings.ExHandler.ShowException(excep);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Form values are stored before base.Dispose, while the controls still exist.
            mclsAppSettings.SetIniFormValues(this);
            if (disposing && (this.components != null)) this.components.Dispose();
            base.Dispose(disposing);
        }

        #region Vom Windows Form-Designer generierter Code

        private System.Windows.Forms.Panel pnlDetails;
        private DevExpress.XtraEditors.SplitterControl vsplitter;
        private DevExpress.XtraGrid.GridControl pgrdEntrys;
        private DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView GridView1;
        private SDGridBand gridBand1;
        private SimpleButton btnNew;
        private SimpleButton btnCancel;
        private SimpleButton btnCheck;
        private SimpleButton btnRecieve;
        private SimpleButton btnEdit;
        private ZallaFen.Controls.SDDateTimePicker dtBeginsDate;
        private System.Windows.Forms.Label lblDate;
        private System.Windows.Forms.Label lblPrice1;
        private ZallaFen.Controls.IO.SDCalcEdit ptxtPriceper1;
        private System.Windows.Forms.Panel panelEntries;
        private System.Windows.Forms.Label label2;
        private ZallaFen.Controls.IO.SDCalcEdit ptxtPriceper1000;
        private System.Windows.Forms.Label label1;
        private ZallaFen.Controls.IO.SDCalcEdit ptxtPriceper100;

        /// <summary>
        /// Layout: the tree is docked left, followed by the splitter and the filled details panel
        /// with the grid on top, the entry fields below and the buttons along the bottom. Both the
        /// form and the grid send KeyDown to frmMetalPricing_KeyDown, and KeyPreview is on.
        /// </summary>
        private void InitializeComponent()
        {
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem2 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem3 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip3 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem4 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip4 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem5 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip5 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem6 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip6 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem7 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip7 = new DevExpress.Utils.SuperToolTip();
            this.tvwMenu = new ZallaFen.Controls.IO.SDTreeList();
            this.pnlDetails = new System.Windows.Forms.Panel();
            this.btnRefresh = new DevExpress.XtraEditors.SimpleButton();
            this.btnDelete = new DevExpress.XtraEditors.SimpleButton();
            this.panelEntries = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.ptxtPriceper1000 = new ZallaFen.Controls.IO.SDCalcEdit();
            this.label1 = new System.Windows.Forms.Label();
            this.ptxtPriceper100 = new ZallaFen.Controls.IO.SDCalcEdit();
            this.lblDate = new System.Windows.Forms.Label();
            this.lblPrice1 = new System.Windows.Forms.Label();
            this.dtBeginsDate = new ZallaFen.Controls.SDDateTimePicker();
            this.ptxtPriceper1 = new ZallaFen.Controls.IO.SDCalcEdit();
            this.btnEdit = new DevExpress.XtraEditors.SimpleButton();
            this.btnRecieve = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnCheck = new DevExpress.XtraEditors.SimpleButton();
            this.btnNew = new DevExpress.XtraEditors.SimpleButton();
            this.pgrdEntrys = new DevExpress.XtraGrid.GridControl();
            this.GridView1 = new DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView();
            this.gridBand1 = new DevExpress.XtraGrid.Views.BandedGrid.SDGridBand();
            this.vsplitter = new DevExpress.XtraEditors.SplitterControl();
            ((System.ComponentModel.ISupportInitialize)(this.tvwMenu)).BeginInit();
            this.pnlDetails.SuspendLayout();
            this.panelEntries.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtPriceper1000.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtPriceper100.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtBeginsDate.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtBeginsDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtPriceper1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pgrdEntrys)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // tvwMenu
            // 
            this.tvwMenu.Appearance.Row.Options.UseFont = true;
            this.tvwMenu.Appearance.SelectedRow.BackColor = System.Drawing.Color.SteelBlue;
            this.tvwMenu.Appearance.SelectedRow.ForeColor = System.Drawing.Color.White;
            this.tvwMenu.DisplayColumnFieldName = "";
            this.tvwMenu.Dock = System.Windows.Forms.DockStyle.Left;
            this.tvwMenu.HighlightSelectedNode = true;
            this.tvwMenu.Location = new System.Drawing.Point(0, 0);
            this.tvwMenu.Name = "tvwMenu";
            this.tvwMenu.OptionsBehavior.AllowIncrementalSearch = true;
            this.tvwMenu.OptionsBehavior.EnableFiltering = true;
            this.tvwMenu.SelectedNode = null;
            this.tvwMenu.Size = new System.Drawing.Size(158, 281);
            this.tvwMenu.TabIndex = 0;
            this.tvwMenu.AfterFocusNode += new DevExpress.XtraTreeList.NodeEventHandler(this.tvwMenu_AfterFocusNode);
            this.tvwMenu.DoubleClick += new System.EventHandler(this.tvwMenu_DoubleClick);
            // 
            // pnlDetails
            // 
            this.pnlDetails.Controls.Add(this.btnRefresh);
            this.pnlDetails.Controls.Add(this.btnDelete);
            this.pnlDetails.Controls.Add(this.panelEntries);
            this.pnlDetails.Controls.Add(this.btnEdit);
            this.pnlDetails.Controls.Add(this.btnRecieve);
            this.pnlDetails.Controls.Add(this.btnCancel);
            this.pnlDetails.Controls.Add(this.btnCheck);
            this.pnlDetails.Controls.Add(this.btnNew);
            this.pnlDetails.Controls.Add(this.pgrdEntrys);
            this.pnlDetails.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlDetails.Location = new System.Drawing.Point(158, 0);
            this.pnlDetails.Name = "pnlDetails";
            this.pnlDetails.Size = new System.Drawing.Size(432, 281);
            this.pnlDetails.TabIndex = 11;
            // 
            // btnRefresh
            // 
            this.btnRefresh.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnRefresh.Location = new System.Drawing.Point(270, 237);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem1.Text = "Artikelstamm aktualisieren";
            superToolTip1.Items.Add(toolTipTitleItem1);
            this.btnRefresh.SuperTip = superToolTip1;
            this.btnRefresh.TabIndex = 1020;
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnDelete.Location = new System.Drawing.Point(107, 237);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem2.Text = "Löschen";
            superToolTip2.Items.Add(toolTipTitleItem2);
            this.btnDelete.SuperTip = superToolTip2;
            this.btnDelete.TabIndex = 1019;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // panelEntries
            // 
            this.panelEntries.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panelEntries.Controls.Add(this.label2);
            this.panelEntries.Controls.Add(this.ptxtPriceper1000);
            this.panelEntries.Controls.Add(this.label1);
            this.panelEntries.Controls.Add(this.ptxtPriceper100);
            this.panelEntries.Controls.Add(this.lblDate);
            this.panelEntries.Controls.Add(this.lblPrice1);
            this.panelEntries.Controls.Add(this.dtBeginsDate);
            this.panelEntries.Controls.Add(this.ptxtPriceper1);
            this.panelEntries.Location = new System.Drawing.Point(7, 183);
            this.panelEntries.Name = "panelEntries";
            this.panelEntries.Size = new System.Drawing.Size(422, 48);
            this.panelEntries.TabIndex = 1018;
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label2.Location = new System.Drawing.Point(286, 5);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(105, 15);
            this.label2.TabIndex = 1021;
            this.label2.Text = "Preis pro 1000";
            this.label2.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // ptxtPriceper1000
            // 
            this.ptxtPriceper1000.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ptxtPriceper1000.DataField = "Subject";
            this.ptxtPriceper1000.Location = new System.Drawing.Point(289, 23);
            this.ptxtPriceper1000.MaxLength = 0;
            this.ptxtPriceper1000.Name = "ptxtPriceper1000";
            this.ptxtPriceper1000.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F11);
            this.ptxtPriceper1000.Size = new System.Drawing.Size(80, 20);
            this.ptxtPriceper1000.TabIndex = 1020;
            this.ptxtPriceper1000.TypeCode = default(ZallaFen.DataTypes.enuSDTypeCodes);
            this.ptxtPriceper1000.UseParentFont = true;
            this.ptxtPriceper1000.TextChanged += new System.EventHandler(this.ptxtPriceper1000_TextChanged);
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label1.Location = new System.Drawing.Point(197, 5);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(83, 15);
            this.label1.TabIndex = 1019;
            this.label1.Text = "Preis pro 100";
            this.label1.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // ptxtPriceper100
            // 
            this.ptxtPriceper100.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ptxtPriceper100.DataField = "Subject";
            this.ptxtPriceper100.Location = new System.Drawing.Point(200, 23);
            this.ptxtPriceper100.MaxLength = 0;
            this.ptxtPriceper100.Name = "ptxtPriceper100";
            this.ptxtPriceper100.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F11);
            this.ptxtPriceper100.Size = new System.Drawing.Size(80, 20);
            this.ptxtPriceper100.TabIndex = 1018;
            this.ptxtPriceper100.TypeCode = default(ZallaFen.DataTypes.enuSDTypeCodes);
            this.ptxtPriceper100.UseParentFont = true;
            this.ptxtPriceper100.TextChanged += new System.EventHandler(this.ptxtPriceper100_TextChanged);
            // 
            // lblDate
            // 
            this.lblDate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblDate.Location = new System.Drawing.Point(3, 5);
            this.lblDate.Name = "lblDate";
            this.lblDate.Size = new System.Drawing.Size(91, 15);
            this.lblDate.TabIndex = 1015;
            this.lblDate.Text = "Datum";
            this.lblDate.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // lblPrice1
            // 
            this.lblPrice1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblPrice1.Location = new System.Drawing.Point(108, 5);
            this.lblPrice1.Name = "lblPrice1";
            this.lblPrice1.Size = new System.Drawing.Size(83, 15);
            this.lblPrice1.TabIndex = 1017;
            this.lblPrice1.Text = "Preis pro KG";
            this.lblPrice1.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // dtBeginsDate
            // 
            this.dtBeginsDate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.dtBeginsDate.DataField = "";
            this.dtBeginsDate.EditValue = null;
            this.dtBeginsDate.Location = new System.Drawing.Point(3, 23);
            this.dtBeginsDate.Modified = true;
            this.dtBeginsDate.Name = "dtBeginsDate";
            this.dtBeginsDate.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.dtBeginsDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph)});
            this.dtBeginsDate.Properties.DisplayFormat.FormatString = "dd.MM.yyyy HH:mm:ss";
            this.dtBeginsDate.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.dtBeginsDate.Properties.ShowToday = false;
            this.dtBeginsDate.Properties.VistaDisplayMode = DevExpress.Utils.DefaultBoolean.False;
            this.dtBeginsDate.Properties.VistaEditTime = DevExpress.Utils.DefaultBoolean.False;
            this.dtBeginsDate.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete, "", -1, true, false, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, "", null, null, false)});
            this.dtBeginsDate.Properties.VistaTimeProperties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Default;
            this.dtBeginsDate.Properties.VistaTimeProperties.ValidateOnEnterKey = true;
            this.dtBeginsDate.ReadOnly = false;
            this.dtBeginsDate.Size = new System.Drawing.Size(104, 20);
            this.dtBeginsDate.TabIndex = 1014;
            this.dtBeginsDate.UseParentFont = true;
            // 
            // ptxtPriceper1
            // 
            this.ptxtPriceper1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ptxtPriceper1.DataField = "Subject";
            this.ptxtPriceper1.Location = new System.Drawing.Point(111, 23);
            this.ptxtPriceper1.MaxLength = 0;
            this.ptxtPriceper1.Name = "ptxtPriceper1";
            this.ptxtPriceper1.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F11);
            this.ptxtPriceper1.Size = new System.Drawing.Size(80, 20);
            this.ptxtPriceper1.TabIndex = 1016;
            this.ptxtPriceper1.TypeCode = default(ZallaFen.DataTypes.enuSDTypeCodes);
            this.ptxtPriceper1.UseParentFont = true;
            this.ptxtPriceper1.TextChanged += new System.EventHandler(this.ptxtPriceper1_TextChanged);
            // 
            // btnEdit
            // 
            this.btnEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnEdit.Location = new System.Drawing.Point(61, 237);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem3.Text = "Bearbeiten";
            superToolTip3.Items.Add(toolTipTitleItem3);
            this.btnEdit.SuperTip = superToolTip3;
            this.btnEdit.TabIndex = 14;
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // btnRecieve
            // 
            this.btnRecieve.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnRecieve.Location = new System.Drawing.Point(207, 237);
            this.btnRecieve.Name = "btnRecieve";
            this.btnRecieve.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem4.Text = "Onlinedaten importieren";
            superToolTip4.Items.Add(toolTipTitleItem4);
            this.btnRecieve.SuperTip = superToolTip4;
            this.btnRecieve.TabIndex = 13;
            this.btnRecieve.Click += new System.EventHandler(this.btnImport_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.Location = new System.Drawing.Point(383, 237);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem5.Text = "Abbrechen";
            superToolTip5.Items.Add(toolTipTitleItem5);
            this.btnCancel.SuperTip = superToolTip5;
            this.btnCancel.TabIndex = 12;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnCheck
            // 
            this.btnCheck.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCheck.Location = new System.Drawing.Point(337, 237);
            this.btnCheck.Name = "btnCheck";
            this.btnCheck.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem6.Text = "Übernehmen";
            superToolTip6.Items.Add(toolTipTitleItem6);
            this.btnCheck.SuperTip = superToolTip6;
            this.btnCheck.TabIndex = 11;
            this.btnCheck.Click += new System.EventHandler(this.btnCheck_Click);
            // 
            // btnNew
            // 
            this.btnNew.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnNew.Location = new System.Drawing.Point(15, 237);
            this.btnNew.Name = "btnNew";
            this.btnNew.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem7.Text = "Neu";
            superToolTip7.Items.Add(toolTipTitleItem7);
            this.btnNew.SuperTip = superToolTip7;
            this.btnNew.TabIndex = 10;
            this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
            // 
            // pgrdEntrys
            // 
            this.pgrdEntrys.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.pgrdEntrys.Location = new System.Drawing.Point(7, 3);
            this.pgrdEntrys.MainView = this.GridView1;
            this.pgrdEntrys.Name = "pgrdEntrys";
            this.pgrdEntrys.Size = new System.Drawing.Size(422, 176);
            this.pgrdEntrys.TabIndex = 1;
            this.pgrdEntrys.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.GridView1});
            this.pgrdEntrys.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmMetalPricing_KeyDown);
            // 
            // GridView1
            // 
            this.GridView1.GridControl = this.pgrdEntrys;
            this.GridView1.Name = "GridView1";
            this.GridView1.OptionsFilter.UseNewCustomFilterDialog = true;
            this.GridView1.OptionsView.ShowBands = false;
            this.GridView1.OptionsView.ShowGroupPanel = false;
            this.GridView1.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.GridView1_FocusedRowChanged);
            // 
            // gridBand1
            // 
            this.gridBand1.Caption = "Mandanten/Dokumente";
            this.gridBand1.Name = "gridBand1";
            this.gridBand1.OptionsBand.ShowCaption = false;
            this.gridBand1.Width = 548;
            // 
            // vsplitter
            // 
            this.vsplitter.Location = new System.Drawing.Point(158, 0);
            this.vsplitter.Name = "vsplitter";
            this.vsplitter.Size = new System.Drawing.Size(6, 281);
            this.vsplitter.TabIndex = 12;
            this.vsplitter.TabStop = false;
            this.vsplitter.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.vsplitter_SplitterMoved);
            // 
            // frmMetalPricing
            // 
            this.ClientSize = new System.Drawing.Size(590, 281);
            this.Controls.Add(this.vsplitter);
            this.Controls.Add(this.pnlDetails);
            this.Controls.Add(this.tvwMenu);
            this.KeyPreview = true;
            this.Name = "frmMetalPricing";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Tag = "LoadDevExSpellChecker=False";
            this.Text = "Metallpreise";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.frmMetalPricing_Closing);
            this.Load += new System.EventHandler(this.frmMyetalPricing_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmMetalPricing_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.tvwMenu)).EndInit();
            this.pnlDetails.ResumeLayout(false);
            this.panelEntries.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ptxtPriceper1000.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtPriceper100.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtBeginsDate.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtBeginsDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtPriceper1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pgrdEntrys)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridView1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private void frmMyetalPricing_Load(object sender, System.EventArgs e)
        {
            try
            {
                this.tvwMenu.HighlightSelectedNode = true;
                // Columns are generated before the unbound node load below.
                tvwMenu.GenerateDefaultColumns();

                //Lade Stammdaten beim ersten öffnen
                tvwMenu.BeginUpdate();
                // Node additions are bracketed by BeginUnboundLoad and EndUnboundLoad inside a
                // single update.
                tvwMenu.BeginUnboundLoad();

                //Nodes
                ZenlaVik.Tables.Constants clsConstants = new ZenlaVik.Tables.Constants(mclsAppSettings.Connection);
                System.Data.DataTable dt = clsConstants.GetDataTable(clsConstants.TypeMaterials);
                foreach (System.Data.DataRow dr in dt.Rows)
                {
                    // Each node gets its key and caption from the constants row, and its Tag uses
                    // the parameter format that DetailsDisplay and DetailsUpdate parse.
                    tvwMenu.AddNode(dr["Nr"].ToString(), dr["Lettering"].ToString()).Tag = "NodeType=" + cNodeTypeMaterials + "|Nr=" + dr["Nr"];
                }
                tvwMenu.EndUnboundLoad();
                tvwMenu.EndUpdate();

                //Grid Werte
                mdtPricing = new System.Data.DataTable();
                // An empty table with the grid's column names gives the grid a data source before
                // any material is loaded.
                mdtPricing.Columns.Add("MetalDate", typeof(DateTime));
                mdtPricing.Columns.Add("PricePer1", typeof(Double));
                mdtPricing.Columns.Add("PricePer100", typeof(Double));
                mdtPricing.Columns.Add("PricePer1000", typeof(Double));

                //Liste aktualisieren
                SetupGrid();
                // The font is applied after SetupGrid so that it covers the newly created columns.
                ZallaFen.SDGridHelper.SetFont(this.pgrdEntrys, ZallaFen.GlobalSettings.WinFormsDefaultFontName, -1f);
                this.pgrdEntrys.DataSource = mdtPricing;

                //Anzeige aktualisieren
                tvwMenu.SelectedNode = tvwMenu.Nodes[0];
                // Loads the first material. With no materials, Nodes[0] throws and the catch shows
                // the exception.
                DetailsDisplay();

                //Versteckte Controls der Module
                mclsAppSettings.IndivAfterOpen(this, true);
            }
            catch (System.Exception excep)
            {
                this.mclsAppSettings.ExHandler.ShowException(excep);
            }
        }

        private void btnEdit_Click(object sender, System.EventArgs e)
        {
            this.DetailsEdit();
        }

        private void btnCheck_Click(object sender, System.EventArgs e)
        {
            this.DetailsUpdate();
        }

        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            // In edit mode, CancelEdit's result is inverted: true leaves edit mode, while false
            // re-enters it, which also clears IsModified. Outside edit mode the button closes the
            // form.
            if (this.mbEditmode) this.DetailsSwitchEditMode(!this.CancelEdit());                //Cancel-Botton wird zum Zurück-Button
            else this.Close();
        }

        private void btnImport_Click(object sender, System.EventArgs e)
        {
            this.ImportDatas();
        }

        private void btnNew_Click(object sender, System.EventArgs e)
        {
            this.DetailsAdd();
        }

        private void GridView1_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            // Group and other non-data rows do not overwrite the editors.
            if (GridView1.IsDataRow(e.FocusedRowHandle))
            {
                this.DisplayRowValues(e.FocusedRowHandle);
            }
        }

        private void ptxtPriceper1_TextChanged(object sender, System.EventArgs e)
        {
            try
            {
                // Changes count only in edit mode, so filling the editors from the grid does not
                // mark them as modified.
                if (this.mbEditmode) this.IsModified = true;
                // Entering 2.5 per kg sets 250 per 100 and 2500 per 1000. Zero or empty input
                // leaves the other two fields as they are.
                double dErgebn = ZallaFen.DataHandler.CDouble(this.ptxtPriceper1.EditValue);
                if (dErgebn != 0)
                {
                    // These assignments raise the other fields' TextChanged handlers, which
                    // compute the same related values back from the new figure.
                    this.ptxtPriceper100.EditValue = dErgebn * 100;
                    this.ptxtPriceper1000.EditValue = dErgebn * 1000;
                }

            }
            catch (System.Exception excep)
            {
                this.mclsAppSettings.ExHandler.ShowException(excep);
            }
        }

        private void ptxtPriceper100_TextChanged(object sender, System.EventArgs e)
        {
            try
            {
                if (this.mbEditmode) this.IsModified = true;
                double dErgebn = ZallaFen.DataHandler.CDouble(this.ptxtPriceper100.EditValue);
                if (dErgebn != 0)
                {
                    // 350 per 100 gives 3.5 per kg and 3500 per 1000.
                    this.ptxtPriceper1.EditValue = dErgebn / 100;
                    this.ptxtPriceper1000.EditValue = dErgebn * 10;
                }
            }
            catch (System.Exception excep)
            {
                this.mclsAppSettings.ExHandler.ShowException(excep);
            }
        }

        private void ptxtPriceper1000_TextChanged(object sender, System.EventArgs e)
        {
            try
            {
                if (this.mbEditmode) this.IsModified = true;
                double dErgebn = ZallaFen.DataHandler.CDouble(this.ptxtPriceper1000.EditValue);
                if (dErgebn != 0)
                {
                    // 4200 per 1000 gives 4.2 per kg and 420 per 100.
                    this.ptxtPriceper1.EditValue = dErgebn / 1000;
                    this.ptxtPriceper100.EditValue = dErgebn / 10;
                }
            }
            catch (System.Exception excep)
            {
                this.mclsAppSettings.ExHandler.ShowException(excep);
            }
        }

        private void btnDelete_Click(object sender, System.EventArgs e)
        {
            this.DetailsDelete();
        }

        private void btnRefresh_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Opens the same article update form that CancelEdit offers, with the same
                // settings but without asking first.
                frmArticlePriceUpdate frmX = new frmArticlePriceUpdate(this.mclsAppSettings);
                frmX.mbStartSearch = true;
                frmX.mbOnlyMetals = true;
                frmX.miSelectedIndexSearch = 2;
                frmX.Show();
            }
            catch (System.Exception excep)
            {
                this.mclsAppSettings.ExHandler.ShowException(excep);
            }
        }

        private void tvwMenu_AfterFocusNode(object sender, DevExpress.XtraTreeList.NodeEventArgs e)
        {
            try
            {
                // Any change of focused node reloads the grid for that material.
                this.DetailsDisplay();
            }
            catch (System.Exception excep)
            {
                this.mclsAppSettings.ExHandler.ShowException(excep);
            }
        }

        private void vsplitter_SplitterMoved(object sender, System.Windows.Forms.SplitterEventArgs e)
        {
            try
            {
                // Keeps the details panel starting just right of the splitter.
                this.pnlDetails.Left = this.vsplitter.Left + this.vsplitter.Width;
            }
            catch
            {
            }
        }

        private void frmMetalPricing_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                // The close is blocked when CancelEdit returns false, that is when the user
                // cancels the save prompt or the save fails.
                e.Cancel = !this.CancelEdit();
            }
            catch (System.Exception excep)
            {
                this.mclsAppSettings.ExHandler.ShowException(excep);
            }
        }

        private void frmMetalPricing_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            try
            {
                // Falls in ein Anwahlfeld auf diesem Screen geschrieben wird, werden die Standardkeys deaktiviert, wenn ein PopupFenster offen ist
                if ((this.ActiveControl != null) && (this.ActiveControl.GetType().Name == "TextBoxMaskBox") &&
                    (this.ActiveControl.Parent.GetType().Name == "SDCalcEdit"))
                {
                    // When a calculator popup is open, Tab, Enter and Escape are forwarded to it
                    // and marked handled, so they do not reach the form's own shortcuts below.
                    DevExpress.XtraEditors.CalcEdit clsSdControl = this.ActiveControl.Parent as ZallaFen.Controls.IO.SDCalcEdit;
                    if (clsSdControl.IsPopupOpen)
                    {
                        switch (e.KeyCode)
                        {
                            case System.Windows.Forms.Keys.Tab:
                            case System.Windows.Forms.Keys.Enter:
                            case System.Windows.Forms.Keys.Escape:
                                e.Handled = true;
                                clsSdControl.SendKey(e);
                                break;
                        }
                    }
                    if (e.Handled) return;
                }// Ende PopupWindows Handler

                //Controller behandeln
                if (e.KeyCode == System.Windows.Forms.Keys.Escape)
                {
                    e.Handled = true;
                    // Escape behaves like the Cancel button. Outside edit mode, the grid rows are
                    // cleared before the form closes.
                    if (this.mbEditmode) this.DetailsSwitchEditMode(!this.CancelEdit());                //Cancel-Botton wird zum Zurück-Button
                    else
                    {
                        this.mdtPricing.Rows.Clear();
                        this.Close();
                    }
                }
                //Search Handling
                if ((e.Control) && (e.KeyCode == Keys.F))
                {
                    //If Treelist is active
                    if (this.tvwMenu.Focused)
                    {
                        // Ctrl+F searches the tree when it has focus and otherwise opens the
                        // grid's filter search.
                        ZallaFen.ScreenHandler.SearchList(this.tvwMenu, "");
                    }
                    else
                    {
                        ZallaFen.SDGridHelper.FilterSearch(pgrdEntrys);
                    }
                    e.Handled = true;
                }
            }

            catch
            {
                //Suppress errors while processing shortcuts
            }
        }

        private void tvwMenu_DoubleClick(object sender, System.EventArgs e)
        {
            // Double-clicking a node enters edit mode for the grid row that currently has focus.
            this.DetailsEdit();
        }

        private SimpleButton btnDelete;
        private SimpleButton btnRefresh;
    }
}
