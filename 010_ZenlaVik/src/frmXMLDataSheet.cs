/*
 * Lets the user build an XML template of named fields for one of five sheet kinds, fill in each
 * field's label, and save it, or load labels back from an existing file. The constructor fixes the
 * sheet kind. On Load, SetupGrid builds the banded grid columns, FillGrid binds a DataTable of
 * fixed rows for that kind, and the title and file box are set. Saving runs CreateDataSheet, which
 * walks the grid rows and writes one element per row, named by its RealName cell. SearchDataSheet
 * picks a file, and ImportDataSheet copies descriptions (and, for status sheets, icons) back into
 * rows whose RealName matches. Closing goes through CancelEdit, which offers to save while
 * IsModified is set.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.IO;
using System.Xml;

namespace ZenlaVik
{
    public partial class frmXMLDataSheet : DevExpress.XtraEditors.XtraForm
    {
        // Application Params
        private AppSettings mclsAppSettings = null;

        /// <summary>
        /// Sheet kind passed to the constructor. It decides which columns SetupGrid adds, which
        /// rows FillGrid creates, the window and save-dialog titles, and the sheet element and Type
        /// attribute that CreateDataSheet writes.
        /// </summary>
        private enuXMLSheetTypes m_SheetType;
        /// <summary>
        /// Holds the last value given to DetailsSwitchEditMode. Load and a CancelEdit that allows
        /// closing both set it to false.
        /// </summary>
        private bool mbEditmode = false;
        /// <summary>
        /// Backing field of IsModified. CancelEdit only offers to save while it is true, and Load
        /// sets it to false after the grid is filled.
        /// </summary>
        private bool mbEditFlag = false;

        /// <summary>
        /// Chooses which element ImportDataSheet looks for: true reads DataSheet nodes, false reads
        /// StatusSheet nodes. Load sets it to false only for Statusvorlage, so every other kind
        /// imports from DataSheet.
        /// </summary>
        private bool mbDataSheetMode = true;


        /// <summary>
        /// Order matters here. SetFormValues is given the form before InitializeComponent creates
        /// its controls, and SetupForm runs after they exist. The settings object is dereferenced
        /// at once and again in Dispose, so it cannot be null. The sheet kind is stored last, but
        /// it is first read in Load, after construction has finished.
        /// </summary>
        public frmXMLDataSheet(AppSettings clsX, enuXMLSheetTypes SheetType)
        {
            this.mclsAppSettings = clsX;
            mclsAppSettings.SetFormValues(this);
            InitializeComponent();
            mclsAppSettings.SetupForm(this);
            m_SheetType = SheetType;
        }
        /// <summary>
        /// Private wrapper over mbEditFlag. CancelEdit reads it to decide whether to prompt before
        /// closing.
        /// </summary>
        private bool IsModified
        {
            get { return mbEditFlag; }
            set { mbEditFlag = value; }
        }

        /// <summary>
        /// The five sheet kinds. Instrumentvorlage, Raumvorlage and Objektblatt get the same five
        /// rows in FillGrid and differ only in titles and the Type attribute they write. Datenblatt
        /// and Statusvorlage each have their own row set, and Statusvorlage alone gets the icon
        /// column and the StatusSheet element.
        /// </summary>
        public enum enuXMLSheetTypes
        {
            Statusvorlage,
            Datenblatt,
            Instrumentvorlage,
            Raumvorlage,
            Objektblatt
        }

        #region " -  F O R M   -  E V E N T S  - "
        /// <summary>
        /// Columns are built before data is bound. This way the DataTable's ID, Name, Description,
        /// RealName and Icon fields meet existing columns with matching FieldName values. Any
        /// exception is shown through the shared handler, and the form stays open in whatever state
        /// was reached.
        /// </summary>
        private void frmXMLDataSheet_Load(object sender, EventArgs e)
        {
            try
            {
                SetupGrid();
                FillGrid();
                // The font is applied after the data source is set, so it covers the columns
                // SetupGrid created. The same default font name is used by the border painter.
                ZallaFen.SDGridHelper.SetFont(this.grdDatas, ZallaFen.GlobalSettings.WinFormsDefaultFontName, -1f);


                // Datenblatt has no case here and keeps the designer title. Statusvorlage is the
                // only kind that clears mbDataSheetMode, which switches ImportDataSheet to
                // StatusSheet nodes.
                switch (m_SheetType)
                {
                    case enuXMLSheetTypes.Statusvorlage:
                        this.Text = "Statusvorlage erstellen";
                        mbDataSheetMode = false;
                        break;
                    case enuXMLSheetTypes.Instrumentvorlage:
                        this.Text = "Gerätevorlage erstellen";
                        break;
                    case enuXMLSheetTypes.Raumvorlage:
                        this.Text = "Raumvorlage erstellen";
                        break;
                    case enuXMLSheetTypes.Objektblatt:
                        this.Text = "Objektvorlage erstellen";
                        break;
                }


                // The default path is the application path as returned by AddSlashToPath, followed
                // by Layout\Vorlage.xml. It prefills the save dialog in CreateDataSheet and is the
                // path the open and check buttons use until a save or search changes it.
                txtFileName.Text = ZallaFen.Routines.AddSlashToPath(AppSettings.AppPath, true) + @"Layout\Vorlage.xml";

                // The form starts in non-edit state and unmodified, so closing right after opening
                // passes CancelEdit without a save prompt.
                this.DetailsSwitchEditMode(false);
                this.IsModified = false;
            }
            catch (Exception ex)
            {
                // A failure in any step above is only displayed. Later steps, such as setting the
                // file path, are skipped.
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }
        #endregion


        #region " -  F O R M   -  C O M M A N D S  - "

        /// <summary>
        /// Save button: runs the full save dialog and export. Its return value is ignored here,
        /// whereas CancelEdit uses it.
        /// </summary>
        private void btnCheck_Click(object sender, EventArgs e)
        {
            this.CreateDataSheet();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Close raises Closing, so the same CancelEdit prompt applies as when the window is
            // closed any other way.
            this.Close();
        }
        /// <summary>
        /// Hands the path in the file box to ExecProgram only when the file exists; otherwise it
        /// shows a message. Nothing is read into the grid here.
        /// </summary>
        private void btnOpenFile_Click(object sender, EventArgs e)
        {
            try
            {
                if (File.Exists(txtFileName.Text))
                {
                    ZallaFen.RoutinesWin32.ExecProgram(txtFileName.Text, "", false);
                }
                else
                {
                    // Also shown when the box is empty, since File.Exists returns false for an
                    // empty path.
                    mclsAppSettings.DisplayMessage("Die gewählte Datei existiert nicht!");
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }
        /// <summary>
        /// Checks the file named in the box and shows its details. The grid is never changed.
        /// </summary>
        private void btnCheckFile_Click(object sender, EventArgs e)
        {
            this.CheckFile();
        }
        /// <summary>
        /// Lets the user pick a file, then imports its descriptions into the grid.
        /// </summary>
        private void btnSearchFile_Click(object sender, EventArgs e)
        {
            this.SearchDataSheet();
        }
        #endregion

        /// <summary>
        /// CancelEdit returns true when closing may continue, so its negation becomes Cancel.
        /// Answering Cancel in the save prompt, or a save that throws, keeps the form open.
        /// </summary>
        private void frmXMLDataSheet_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            e.Cancel = !CancelEdit();
        }


        protected override DevExpress.Skins.XtraForm.FormPainter CreateFormBorderPainter()
        {
            // Supplies a border painter built with the application's default WinForms font name,
            // the same name Load applies to the grid.
            return new ZallaFen.XtraFormPainter(this, base.LookAndFeel, ZallaFen.GlobalSettings.WinFormsDefaultFontName);
        }

        /// <summary>
        /// SetIniFormValues receives the form before any components are disposed, so it still sees
        /// live controls. mclsAppSettings must still be set at this point.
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
        /// Returns whether the form may close. With IsModified false it returns true without
        /// prompting. Otherwise, Yes returns whatever CreateDataSheet returns: true even when its
        /// dialog is dismissed, false only when the export throws. No returns true, and any other
        /// answer returns false.
        /// </summary>
        private bool CancelEdit()
        {
            bool ret = true;
            try
            {
                if (IsModified)
                {
                    switch (mclsAppSettings.ExHandler.DlgSaveChanges())
                    {
                        case DialogResult.Yes:
                            ret = CreateDataSheet();
                            break;
                        case DialogResult.No:
                            ret = true;
                            break;
                        default:
                            ret = false;
                            break;
                    }
                    // Edit mode is reset only when closing can proceed, so a declined close leaves
                    // it as it was.
                    if (ret == true)
                    {
                        this.DetailsSwitchEditMode(false);
                    }
                }
                return ret;
            }
            catch (Exception ex)
            {
                // An exception here returns the value held so far. That value is true unless a
                // branch had already set it to false.
                mclsAppSettings.ExHandler.ShowException(ex);
                return ret;
            }
        }

        #region " -   G R I D - "

        /// <summary>
        /// Builds the whole column layout in code. One band with a hidden caption holds every
        /// column, and each column is added both to the band and to the view's Columns so the
        /// banded view can place and bind it. Bands and Columns are cleared first, so a second call
        /// rebuilds the layout instead of appending to it.
        /// </summary>
        private void SetupGrid()
        {
            try
            {

                DevExpress.XtraGrid.Views.BandedGrid.SDGridBand BDFields = new DevExpress.XtraGrid.Views.BandedGrid.SDGridBand();

                BDFields.Caption = "Felder";
                BDFields.Name = "gridBand1";
                BDFields.OptionsBand.ShowCaption = false;

                // Content
                BDFields.Columns.Clear();

                gridView1.Bands.Clear();
                gridView1.Columns.Clear();
                DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colBDFields = null;

                // ID column: centered, read-only and not editable. It shows the running number
                // FillGrid assigns.
                colBDFields = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
                colBDFields.AppearanceCell.Options.UseTextOptions = true;
                colBDFields.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
                colBDFields.Caption = "Feld Nr.";
                colBDFields.FieldName = "ID";
                colBDFields.Name = "GridColumnId";
                colBDFields.OptionsColumn.AllowEdit = false;
                colBDFields.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
                colBDFields.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
                colBDFields.OptionsColumn.ReadOnly = true;
                colBDFields.Visible = true;
                colBDFields.Width = 55;
                BDFields.Columns.Add(colBDFields);

                gridView1.Columns.Add(colBDFields);


                // Name column: read-only display name. Names repeat in Datenblatt (TextField1
                // appears twice), so this column is not a key.
                colBDFields = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
                colBDFields.Caption = "Name des Feldes";
                colBDFields.FieldName = "Name";
                colBDFields.Name = "GridColumnName";
                colBDFields.OptionsColumn.AllowEdit = false;
                colBDFields.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
                colBDFields.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
                colBDFields.OptionsColumn.ReadOnly = true;
                colBDFields.Visible = true;
                colBDFields.Width = 150;
                BDFields.Columns.Add(colBDFields);

                gridView1.Columns.Add(colBDFields);


                // Description is the only column the user edits in every sheet kind.
                // CreateDataSheet writes it, and ImportDataSheet fills it.
                colBDFields = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
                colBDFields.Caption = "Bezeichnung";
                colBDFields.FieldName = "Description";
                colBDFields.Name = "GridColumnDescription";
                colBDFields.OptionsColumn.AllowEdit = true;
                colBDFields.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
                colBDFields.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
                colBDFields.OptionsColumn.ReadOnly = false;
                colBDFields.Visible = true;
                colBDFields.Width = 150;
                BDFields.Columns.Add(colBDFields);

                gridView1.Columns.Add(colBDFields);


                // RealName is hidden but still bound. CreateDataSheet and ImportDataSheet read it
                // by field name as the element name and match key.
                colBDFields = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
                colBDFields.Caption = "RealName";
                colBDFields.FieldName = "RealName";
                colBDFields.Name = "GridColumnRealName";
                colBDFields.OptionsColumn.AllowEdit = true;
                colBDFields.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
                colBDFields.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
                colBDFields.OptionsColumn.ReadOnly = false;
                colBDFields.Visible = false;
                colBDFields.Width = 150;
                BDFields.Columns.Add(colBDFields);

                gridView1.Columns.Add(colBDFields);

                // Only status templates get an icon column. For other kinds the Icon field still
                // exists in the DataTable but has no grid column.
                if (m_SheetType == enuXMLSheetTypes.Statusvorlage)
                {
                    colBDFields = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
                    colBDFields.Caption = "Icon Index";
                    colBDFields.FieldName = "Icon";
                    colBDFields.Name = "GridColumnIcon";
                    colBDFields.OptionsColumn.AllowEdit = true;
                    colBDFields.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
                    colBDFields.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
                    colBDFields.OptionsColumn.ReadOnly = false;

                    DevExpress.XtraEditors.Controls.ImageComboBoxItem imageComboBoxItem = null;
                    // The image combo is registered in the grid's RepositoryItems before it is
                    // used as the column editor. Its items carry values 1 up to the image count;
                    // with 16 images the values are 1 to 16. Each item's image is looked up by
                    // GetImageIndexFromList from the number's text. The cell stores the item
                    // value, not the image index.
                    DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox itemSelect = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();

                    this.grdDatas.RepositoryItems.Add(itemSelect);

                    for (int i = 0; i < mclsAppSettings.ImageList16.Images.Count; i++)
                    {
                        imageComboBoxItem = new DevExpress.XtraEditors.Controls.ImageComboBoxItem((i + 1), SDImages.ImageLoader.GetImageIndexFromList(mclsAppSettings.ImageList16, (i + 1).ToString(), true));
                        itemSelect.Items.Add(imageComboBoxItem);
                    }

                    // SmallImages points at the same shared list the lookup used, so item image
                    // indexes refer into it.
                    itemSelect.SmallImages = this.mclsAppSettings.ImageList16;

                    colBDFields.ColumnEdit = itemSelect;

                    colBDFields.Visible = true;
                    colBDFields.Width = 60;

                    BDFields.Columns.Add(colBDFields);

                    gridView1.Columns.Add(colBDFields);

                }



                // The band is added to the view only after all its columns are in place.
                gridView1.Bands.Add(BDFields);
            }
            catch (Exception ex)
            {
                // On failure the grid may be left with only some of its columns. The error is only
                // displayed.
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }
        /// <summary>
        /// Creates a new DataTable with the same five fields for every sheet kind, adds the fixed
        /// rows for the current kind, and binds the table to the grid. Each row gets an ID from
        /// lngID, which starts at 1 and rises by one per row, plus Name and RealName. Description
        /// and Icon stay null until the user or ImportDataSheet fills them.
        /// </summary>
        private void FillGrid()
        {
            try
            {
                DataTable dtDatas = new DataTable("dat");
                DataColumn col = null;
                DataRow rowData = null;
                int lngID = 1;

                // ID
                col = new DataColumn();
                col.ColumnName = "ID";
                // Types are resolved by name through Type.GetType: ID and Icon are Int32, and the
                // other fields are String.
                col.DataType = System.Type.GetType("System.Int32");
                dtDatas.Columns.Add(col);

                // Name
                col = new DataColumn();
                col.ColumnName = "Name";
                col.DataType = System.Type.GetType("System.String");
                dtDatas.Columns.Add(col);

                // Description
                col = new DataColumn();
                col.ColumnName = "Description";
                col.DataType = System.Type.GetType("System.String");
                dtDatas.Columns.Add(col);

                // RealName
                col = new DataColumn();
                col.ColumnName = "RealName";
                col.DataType = System.Type.GetType("System.String");
                dtDatas.Columns.Add(col);

                // Icon
                col = new DataColumn();
                // Icon is added for every kind so the table's fields stay the same, though only
                // Statusvorlage shows and writes it.
                col.ColumnName = "Icon";
                col.DataType = System.Type.GetType("System.Int32");
                dtDatas.Columns.Add(col);

                // A kind not listed here falls to default and binds an empty table.
                switch (m_SheetType)
                {
                    // These three kinds share one list of five rows, IDs 1 to 5, with RealName
                    // lblFreeTextField1 to lblFreeTextField5.
                    case enuXMLSheetTypes.Instrumentvorlage:
                    case enuXMLSheetTypes.Raumvorlage:
                    case enuXMLSheetTypes.Objektblatt:
                        // Vorlageinhalt Instrument
                        rowData = dtDatas.NewRow();
                        rowData["ID"] = lngID;
                        rowData["Name"] = "TextField1";
                        rowData["RealName"] = "lblFreeTextField1";
                        dtDatas.Rows.Add(rowData);
                        lngID += 1;

                        rowData = dtDatas.NewRow();
                        rowData["ID"] = lngID;
                        rowData["Name"] = "TextField2";
                        rowData["RealName"] = "lblFreeTextField2";
                        dtDatas.Rows.Add(rowData);
                        lngID += 1;

                        rowData = dtDatas.NewRow();
                        rowData["ID"] = lngID;
                        rowData["Name"] = "TextField3";
                        rowData["RealName"] = "lblFreeTextField3";
                        dtDatas.Rows.Add(rowData);
                        lngID += 1;

                        rowData = dtDatas.NewRow();
                        rowData["ID"] = lngID;
                        rowData["Name"] = "TextField4";
                        rowData["RealName"] = "lblFreeTextField4";
                        dtDatas.Rows.Add(rowData);
                        lngID += 1;

                        rowData = dtDatas.NewRow();
                        rowData["ID"] = lngID;
                        rowData["Name"] = "TextField5";
                        rowData["RealName"] = "lblFreeTextField5";
                        dtDatas.Rows.Add(rowData);
                        lngID += 1;

                        break;

                    // Datenblatt gets 22 rows in this order: 7 text fields, 5 single fields, 5
                    // security fields, 3 service text fields and 2 service single fields, so IDs
                    // run 1 to 22. Later groups reuse Name values such as TextField1, but every
                    // RealName differs, which keeps element names in the saved file distinct.
                    case enuXMLSheetTypes.Datenblatt:
                        // Vorlageinhalt Datenblatt
                        rowData = dtDatas.NewRow();
                        rowData["ID"] = lngID;
                        rowData["Name"] = "TextField1";
                        rowData["RealName"] = "lblTextField1";
                        dtDatas.Rows.Add(rowData);
                        lngID += 1;

                        rowData = dtDatas.NewRow();
                        rowData["ID"] = lngID;
                        rowData["Name"] = "TextField2";
                        rowData["RealName"] = "lblTextField2";
                        dtDatas.Rows.Add(rowData);
                        lngID += 1;

                        rowData = dtDatas.NewRow();
                        rowData["ID"] = lngID;
                        rowData["Name"] = "TextField3";
                        rowData["RealName"] = "lblTextField3";
                        dtDatas.Rows.Add(rowData);
                        lngID += 1;

                        rowData = dtDatas.NewRow();
                        rowData["ID"] = lngID;
                        rowData["Name"] = "TextField4";
                        rowData["RealName"] = "lblTextField4";
                        dtDatas.Rows.Add(rowData);
                        lngID += 1;

                        rowData = dtDatas.NewRow();
                        rowData["ID"] = lngID;
                        rowData["Name"] = "TextField5";
                        rowData["RealName"] = "lblTextField5";
                        dtDatas.Rows.Add(rowData);
                        lngID += 1;

                        rowData = dtDatas.NewRow();
                        rowData["ID"] = lngID;
                        rowData["Name"] = "TextField6";
                        rowData["RealName"] = "lblTextField6";
                        dtDatas.Rows.Add(rowData);
                        lngID += 1;

                        rowData = dtDatas.NewRow();
                        rowData["ID"] = lngID;
                        rowData["Name"] = "TextField7";
                        rowData["RealName"] = "lblTextField7";
                        dtDatas.Rows.Add(rowData);
                        lngID += 1;

                        // Textfeld
                        rowData = dtDatas.NewRow();
                        rowData["ID"] = lngID;
                        rowData["Name"] = "SingleField1";
                        rowData["RealName"] = "lblSingleField1";
                        dtDatas.Rows.Add(rowData);
                        lngID += 1;

                        rowData = dtDatas.NewRow();
                        rowData["ID"] = lngID;
                        rowData["Name"] = "SingleField2";
                        rowData["RealName"] = "lblSingleField2";
                        dtDatas.Rows.Add(rowData);
                        lngID += 1;

                        rowData = dtDatas.NewRow();
                        rowData["ID"] = lngID;
                        rowData["Name"] = "SingleField3";
                        rowData["RealName"] = "lblSingleField3";
                        dtDatas.Rows.Add(rowData);
                        lngID += 1;

                        rowData = dtDatas.NewRow();
                        rowData["ID"] = lngID;
                        rowData["Name"] = "SingleField4";
                        rowData["RealName"] = "lblSingleField4";
                        dtDatas.Rows.Add(rowData);
                        lngID += 1;

                        rowData = dtDatas.NewRow();
                        rowData["ID"] = lngID;
                        rowData["Name"] = "SingleField5";
                        rowData["RealName"] = "lblSingleField5";
                        dtDatas.Rows.Add(rowData);
                        lngID += 1;


                        // Security Fields
                        rowData = dtDatas.NewRow();
                        rowData["ID"] = lngID;
                        rowData["Name"] = "Security1";
                        rowData["RealName"] = "lblSecurity1";
                        dtDatas.Rows.Add(rowData);
                        lngID += 1;

                        rowData = dtDatas.NewRow();
                        rowData["ID"] = lngID;
                        rowData["Name"] = "Security2";
                        rowData["RealName"] = "lblSecurity2";
                        dtDatas.Rows.Add(rowData);
                        lngID += 1;

                        rowData = dtDatas.NewRow();
                        rowData["ID"] = lngID;
                        rowData["Name"] = "Security3";
                        rowData["RealName"] = "lblSecurity3";
                        dtDatas.Rows.Add(rowData);
                        lngID += 1;

                        rowData = dtDatas.NewRow();
                        rowData["ID"] = lngID;
                        rowData["Name"] = "Security4";
                        rowData["RealName"] = "lblSecurity4";
                        dtDatas.Rows.Add(rowData);
                        lngID += 1;

                        rowData = dtDatas.NewRow();
                        rowData["ID"] = lngID;
                        rowData["Name"] = "Security5";
                        rowData["RealName"] = "lblSecurity5";
                        dtDatas.Rows.Add(rowData);
                        lngID += 1;


                        // Textfeld
                        rowData = dtDatas.NewRow();
                        // These service rows reuse Name values from the first group; only the
                        // lblService prefix in RealName tells them apart. For example, ID 18 is
                        // TextField1 with RealName lblServiceTextField1.
                        rowData["ID"] = lngID;
                        rowData["Name"] = "TextField1";
                        rowData["RealName"] = "lblServiceTextField1";
                        dtDatas.Rows.Add(rowData);
                        lngID += 1;

                        rowData = dtDatas.NewRow();
                        rowData["ID"] = lngID;
                        rowData["Name"] = "TextField2";
                        rowData["RealName"] = "lblServiceTextField2";
                        dtDatas.Rows.Add(rowData);
                        lngID += 1;

                        rowData = dtDatas.NewRow();
                        rowData["ID"] = lngID;
                        rowData["Name"] = "TextField3";
                        rowData["RealName"] = "lblServiceTextField3";
                        dtDatas.Rows.Add(rowData);
                        lngID += 1;


                        // Textfeld
                        rowData = dtDatas.NewRow();
                        rowData["ID"] = lngID;
                        rowData["Name"] = "SingleField1";
                        rowData["RealName"] = "lblServiceSingleField1";
                        dtDatas.Rows.Add(rowData);
                        lngID += 1;

                        rowData = dtDatas.NewRow();
                        rowData["ID"] = lngID;
                        rowData["Name"] = "SingleField2";
                        rowData["RealName"] = "lblServiceSingleField2";
                        dtDatas.Rows.Add(rowData);
                        lngID += 1;

                        break;

                    // Status templates get three rows for each of 11 document kinds: 33 rows with
                    // IDs 1 to 33. Name holds a German caption with the slot number, and RealName
                    // holds the element name. For example, ID 4 is Auftrag Status 1 with RealName
                    // OrderFreeStatus1.
                    case enuXMLSheetTypes.Statusvorlage:
                        // Vorlageinhalt Statusvorlage
                        rowData = dtDatas.NewRow();
                        rowData["ID"] = lngID;
                        rowData["Name"] = "Angebot Status 1";
                        rowData["RealName"] = "OfferFreeStatus1";
                        dtDatas.Rows.Add(rowData);
                        lngID += 1;

                        rowData = dtDatas.NewRow();
                        rowData["ID"] = lngID;
                        rowData["Name"] = "Angebot Status 2";
                        rowData["RealName"] = "OfferFreeStatus2";
                        dtDatas.Rows.Add(rowData);
                        lngID += 1;

                        rowData = dtDatas.NewRow();
                        rowData["ID"] = lngID;
                        rowData["Name"] = "Angebot Status 3";
                        rowData["RealName"] = "OfferFreeStatus3";
                        dtDatas.Rows.Add(rowData);
                        lngID += 1;


                        rowData = dtDatas.NewRow();
                        rowData["ID"] = lngID;
                        rowData["Name"] = "Auftrag Status 1";
                        rowData["RealName"] = "OrderFreeStatus1";
                        dtDatas.Rows.Add(rowData);
                        lngID += 1;

                        rowData = dtDatas.NewRow();
                        rowData["ID"] = lngID;
                        rowData["Name"] = "Auftrag Status 2";
                        rowData["RealName"] = "OrderFreeStatus2";
                        dtDatas.Rows.Add(rowData);
                        lngID += 1;

                        rowData = dtDatas.NewRow();
                        rowData["ID"] = lngID;
                        rowData["Name"] = "Auftrag Status 3";
                        rowData["RealName"] = "OrderFreeStatus3";
                        dtDatas.Rows.Add(rowData);
                        lngID += 1;


                        rowData = dtDatas.NewRow();
                        rowData["ID"] = lngID;
                        rowData["Name"] = "Lieferschein Status 1";
                        rowData["RealName"] = "DeliveryFreeStatus1";
                        dtDatas.Rows.Add(rowData);
                        lngID += 1;

                        rowData = dtDatas.NewRow();
                        rowData["ID"] = lngID;
                        rowData["Name"] = "Lieferschein Status 2";
                        rowData["RealName"] = "DeliveryFreeStatus2";
                        dtDatas.Rows.Add(rowData);
                        lngID += 1;

                        rowData = dtDatas.NewRow();
                        rowData["ID"] = lngID;
                        rowData["Name"] = "Lieferschein Status 3";
                        rowData["RealName"] = "DeliveryFreeStatus3";
                        dtDatas.Rows.Add(rowData);
                        lngID += 1;


                        rowData = dtDatas.NewRow();
                        rowData["ID"] = lngID;
                        rowData["Name"] = "Rechnung Status 1";
                        rowData["RealName"] = "InvoiceFreeStatus1";
                        dtDatas.Rows.Add(rowData);
                        lngID += 1;

                        rowData = dtDatas.NewRow();
                        rowData["ID"] = lngID;
                        rowData["Name"] = "Rechnung Status 2";
                        rowData["RealName"] = "InvoiceFreeStatus2";
                        dtDatas.Rows.Add(rowData);
                        lngID += 1;

                        rowData = dtDatas.NewRow();
                        rowData["ID"] = lngID;
                        rowData["Name"] = "Rechnung Status 3";
                        rowData["RealName"] = "InvoiceFreeStatus3";
                        dtDatas.Rows.Add(rowData);
                        lngID += 1;


                        rowData = dtDatas.NewRow();
                        rowData["ID"] = lngID;
                        rowData["Name"] = "Kundendienstauftrag Status 1";
                        rowData["RealName"] = "ServiceOrderFreeStatus1";
                        dtDatas.Rows.Add(rowData);
                        lngID += 1;

                        rowData = dtDatas.NewRow();
                        rowData["ID"] = lngID;
                        rowData["Name"] = "Kundendienstauftrag Status 2";
                        rowData["RealName"] = "ServiceOrderFreeStatus2";
                        dtDatas.Rows.Add(rowData);
                        lngID += 1;

                        rowData = dtDatas.NewRow();
                        rowData["ID"] = lngID;
                        rowData["Name"] = "Kundendienstauftrag Status 3";
                        rowData["RealName"] = "ServiceOrderFreeStatus3";
                        dtDatas.Rows.Add(rowData);
                        lngID += 1;


                        rowData = dtDatas.NewRow();
                        rowData["ID"] = lngID;
                        rowData["Name"] = "Gutschrift Status 1";
                        rowData["RealName"] = "CreditAdviceFreeStatus1";
                        dtDatas.Rows.Add(rowData);
                        lngID += 1;

                        rowData = dtDatas.NewRow();
                        rowData["ID"] = lngID;
                        rowData["Name"] = "Gutschrift Status 2";
                        rowData["RealName"] = "CreditAdviceFreeStatus2";
                        dtDatas.Rows.Add(rowData);
                        lngID += 1;

                        rowData = dtDatas.NewRow();
                        rowData["ID"] = lngID;
                        rowData["Name"] = "Gutschrift Status 3";
                        rowData["RealName"] = "CreditAdviceFreeStatus3";
                        dtDatas.Rows.Add(rowData);
                        lngID += 1;


                        rowData = dtDatas.NewRow();
                        rowData["ID"] = lngID;
                        rowData["Name"] = "Barverkauf Status 1";
                        rowData["RealName"] = "CashSaleFreeStatus1";
                        dtDatas.Rows.Add(rowData);
                        lngID += 1;

                        rowData = dtDatas.NewRow();
                        rowData["ID"] = lngID;
                        rowData["Name"] = "Barverkauf Status 2";
                        rowData["RealName"] = "CashSaleFreeStatus2";
                        dtDatas.Rows.Add(rowData);
                        lngID += 1;

                        rowData = dtDatas.NewRow();
                        rowData["ID"] = lngID;
                        rowData["Name"] = "Barverkauf Status 3";
                        rowData["RealName"] = "CashSaleFreeStatus3";
                        dtDatas.Rows.Add(rowData);
                        lngID += 1;


                        rowData = dtDatas.NewRow();
                        rowData["ID"] = lngID;
                        rowData["Name"] = "Preisanfrage Status 1";
                        rowData["RealName"] = "PriceRequestFreeStatus1";
                        dtDatas.Rows.Add(rowData);
                        lngID += 1;

                        rowData = dtDatas.NewRow();
                        rowData["ID"] = lngID;
                        rowData["Name"] = "Preisanfrage Status 2";
                        rowData["RealName"] = "PriceRequestFreeStatus2";
                        dtDatas.Rows.Add(rowData);
                        lngID += 1;

                        rowData = dtDatas.NewRow();
                        rowData["ID"] = lngID;
                        rowData["Name"] = "Preisanfrage Status 3";
                        rowData["RealName"] = "PriceRequestFreeStatus3";
                        dtDatas.Rows.Add(rowData);
                        lngID += 1;


                        rowData = dtDatas.NewRow();
                        rowData["ID"] = lngID;
                        rowData["Name"] = "Bestellung Status 1";
                        rowData["RealName"] = "SupplierOrderFreeStatus1";
                        dtDatas.Rows.Add(rowData);
                        lngID += 1;

                        rowData = dtDatas.NewRow();
                        rowData["ID"] = lngID;
                        rowData["Name"] = "Bestellung Status 2";
                        rowData["RealName"] = "SupplierOrderFreeStatus2";
                        dtDatas.Rows.Add(rowData);
                        lngID += 1;

                        rowData = dtDatas.NewRow();
                        rowData["ID"] = lngID;
                        rowData["Name"] = "Bestellung Status 3";
                        rowData["RealName"] = "SupplierOrderFreeStatus3";
                        dtDatas.Rows.Add(rowData);
                        lngID += 1;


                        rowData = dtDatas.NewRow();
                        rowData["ID"] = lngID;
                        rowData["Name"] = "EK-Lieferschein Status 1";
                        rowData["RealName"] = "SupplierDeliveryFreeStatus1";
                        dtDatas.Rows.Add(rowData);
                        lngID += 1;

                        rowData = dtDatas.NewRow();
                        rowData["ID"] = lngID;
                        rowData["Name"] = "EK-Lieferschein Status 2";
                        rowData["RealName"] = "SupplierDeliveryFreeStatus2";
                        dtDatas.Rows.Add(rowData);
                        lngID += 1;

                        rowData = dtDatas.NewRow();
                        rowData["ID"] = lngID;
                        rowData["Name"] = "EK-Lieferschein Status 3";
                        rowData["RealName"] = "SupplierDeliveryFreeStatus3";
                        dtDatas.Rows.Add(rowData);
                        lngID += 1;


                        rowData = dtDatas.NewRow();
                        rowData["ID"] = lngID;
                        rowData["Name"] = "EK-Rechnung Status 1";
                        rowData["RealName"] = "SupplierInvoiceFreeStatus1";
                        dtDatas.Rows.Add(rowData);
                        lngID += 1;

                        rowData = dtDatas.NewRow();
                        rowData["ID"] = lngID;
                        rowData["Name"] = "EK-Rechnung Status 2";
                        rowData["RealName"] = "SupplierInvoiceFreeStatus2";
                        dtDatas.Rows.Add(rowData);
                        lngID += 1;

                        rowData = dtDatas.NewRow();
                        rowData["ID"] = lngID;
                        rowData["Name"] = "EK-Rechnung Status 3";
                        rowData["RealName"] = "SupplierInvoiceFreeStatus3";
                        dtDatas.Rows.Add(rowData);
                        lngID += 1;

                        break;
                    default:
                        break;
                }

                // The grid is hidden while the data source is swapped and shown again afterwards.
                // Binding matches the table's field names to the FieldName of the columns
                // SetupGrid created.
                this.grdDatas.Visible = false;
                this.grdDatas.DataSource = dtDatas;
                this.grdDatas.Visible = true;

            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }
        #endregion

        #region " -   O T H E R  S U B S "
        /// <summary>
        /// Asks for a target path, then builds a new document from sdXML.NewDocument and appends
        /// one sheet element under its root, with one child per grid row. Returns true after a save
        /// and also when the dialog is dismissed. Returns false only when something throws, which
        /// CancelEdit relies on to decide whether to close.
        /// </summary>
        private bool CreateDataSheet()
        {
            try
            {
                System.Windows.Forms.SaveFileDialog SaveFileDialog = new SaveFileDialog();

                // The title is the only per-kind setting of the dialog; the filter and starting
                // name are the same for all kinds.
                switch (m_SheetType)
                {
                    case enuXMLSheetTypes.Datenblatt:
                        SaveFileDialog.Title = "XML Datenblatt speichern";
                        break;
                    case enuXMLSheetTypes.Statusvorlage:
                        SaveFileDialog.Title = "XML Statusvorlage speichern";
                        break;
                    case enuXMLSheetTypes.Instrumentvorlage:
                        SaveFileDialog.Title = "XML Gerätevorlage speichern";
                        break;
                    case enuXMLSheetTypes.Raumvorlage:
                        SaveFileDialog.Title = "XML Raumvorlage speichern";
                        break;
                    case enuXMLSheetTypes.Objektblatt:
                        SaveFileDialog.Title = "XML Objektvorlage speichern";
                        break;
                    default:
                        SaveFileDialog.Title = "";
                        break;
                }

                SaveFileDialog.Filter = "XML (*.xml)|*.xml";
                SaveFileDialog.AddExtension = true;
                // Starts from the path in the file box, which is the default layout path from Load
                // unless a save or search changed it.
                SaveFileDialog.FileName = txtFileName.Text;
                if (SaveFileDialog.ShowDialog() == DialogResult.OK)
                {
                    if (!String.IsNullOrEmpty(SaveFileDialog.FileName))
                    {
                        // The chosen path is written back to the file box before SDXML is built
                        // from it. So the file box, sdXML.XMLPath and the success message all
                        // refer to the new file.
                        txtFileName.Text = SaveFileDialog.FileName;


                        ZallaFen.XML.SDXML sdXML = new ZallaFen.XML.SDXML(txtFileName.Text);

                        ZallaFen.ParamString prams;

                        // NewDocument supplies the document and its root element; the code below
                        // only appends one child to that root.
                        XmlDocument doc = sdXML.NewDocument();

                        XmlNode nodRoot = doc.DocumentElement;


                        // Four branches write a DataSheet element that differs only in the Type
                        // attribute (ObjectDetails, Instruments, Rooms or Object). Statusvorlage
                        // writes StatusSheet with Type Documents and adds an Icon attribute to
                        // each field.
                        switch (m_SheetType)
                        {
                            case enuXMLSheetTypes.Datenblatt:
                                XmlNode nodDS = doc.CreateNode(XmlNodeType.Element, "DataSheet", "");

                                prams = new ZallaFen.ParamString("");
                                prams.SetValue("Type", "ObjectDetails");
                                sdXML.SetAttributes(nodDS, prams);

                                nodRoot.AppendChild(nodDS);

                                // Rows are read by handle from 0 to RowCount - 1. Each becomes an
                                // element named by RealName, with Name, ID and Description
                                // attributes. A Description never typed in is DBNull, whose
                                // ToString gives an empty string, so the attribute is written
                                // empty.
                                for (int lngLoop = 0; lngLoop < gridView1.RowCount; lngLoop++)
                                {
                                    XmlNode nodField = doc.CreateNode(XmlNodeType.Element, gridView1.GetRowCellValue(lngLoop, "RealName").ToString(), "");
                                    prams = new ZallaFen.ParamString("");
                                    prams.SetValue("Name", gridView1.GetRowCellValue(lngLoop, "Name").ToString());
                                    prams.SetValue("ID", gridView1.GetRowCellValue(lngLoop, "ID").ToString());
                                    prams.SetValue("Description", gridView1.GetRowCellValue(lngLoop, "Description").ToString());
                                    sdXML.SetAttributes(nodField, prams);

                                    nodDS.AppendChild(nodField);
                                }
                                break;

                            case enuXMLSheetTypes.Statusvorlage:
                                XmlNode nodStat = doc.CreateNode(XmlNodeType.Element, "StatusSheet", "");

                                prams = new ZallaFen.ParamString("");
                                prams.SetValue("Type", "Documents");
                                sdXML.SetAttributes(nodStat, prams);

                                nodRoot.AppendChild(nodStat);

                                for (int lngLoop = 0; lngLoop < gridView1.RowCount; lngLoop++)
                                {
                                    DataRowView rw = (DataRowView)gridView1.GetRow(lngLoop);

                                    // RealName values set in FillGrid contain no spaces, which XML
                                    // element names require. The display Name, which has spaces
                                    // here, goes into an attribute instead.
                                    XmlNode nodField = doc.CreateNode(XmlNodeType.Element, gridView1.GetRowCellValue(lngLoop, "RealName").ToString(), "");
                                    prams = new ZallaFen.ParamString("");
                                    prams.SetValue("Name", gridView1.GetRowCellValue(lngLoop, "Name").ToString());
                                    prams.SetValue("ID", gridView1.GetRowCellValue(lngLoop, "ID").ToString());
                                    prams.SetValue("Description", gridView1.GetRowCellValue(lngLoop, "Description").ToString());
                                    // An empty Icon cell is written as the literal "93". A chosen
                                    // value is stored one lower than the combo value, so combo
                                    // value 5 is saved as 4, and ImportDataSheet adds the 1 back.
                                    if (gridView1.GetRowCellValue(lngLoop, "Icon").ToString() == "")
                                    {
                                        prams.SetValue("Icon", "93");
                                    }
                                    else
                                    {
                                        prams.SetValue("Icon", ZallaFen.DataHandler.CInt(gridView1.GetRowCellValue(lngLoop, "Icon")) - 1);
                                    }
                                    sdXML.SetAttributes(nodField, prams);

                                    nodStat.AppendChild(nodField);
                                }

                                break;

                            case enuXMLSheetTypes.Instrumentvorlage:
                                XmlNode nodInv = doc.CreateNode(XmlNodeType.Element, "DataSheet", "");

                                prams = new ZallaFen.ParamString("");
                                prams.SetValue("Type", "Instruments");
                                sdXML.SetAttributes(nodInv, prams);

                                nodRoot.AppendChild(nodInv);

                                for (int lngLoop = 0; lngLoop < gridView1.RowCount; lngLoop++)
                                {
                                    XmlNode nodField = doc.CreateNode(XmlNodeType.Element, gridView1.GetRowCellValue(lngLoop, "RealName").ToString(), "");
                                    prams = new ZallaFen.ParamString("");
                                    prams.SetValue("Name", gridView1.GetRowCellValue(lngLoop, "Name").ToString());
                                    prams.SetValue("ID", gridView1.GetRowCellValue(lngLoop, "ID").ToString());
                                    prams.SetValue("Description", gridView1.GetRowCellValue(lngLoop, "Description").ToString());
                                    sdXML.SetAttributes(nodField, prams);

                                    nodInv.AppendChild(nodField);
                                }

                                break;

                            case enuXMLSheetTypes.Raumvorlage:
                                XmlNode nodRoom = doc.CreateNode(XmlNodeType.Element, "DataSheet", "");

                                prams = new ZallaFen.ParamString("");
                                prams.SetValue("Type", "Rooms");
                                sdXML.SetAttributes(nodRoom, prams);

                                nodRoot.AppendChild(nodRoom);

                                for (int lngLoop = 0; lngLoop < gridView1.RowCount; lngLoop++)
                                {
                                    XmlNode nodField = doc.CreateNode(XmlNodeType.Element, gridView1.GetRowCellValue(lngLoop, "RealName").ToString(), "");
                                    prams = new ZallaFen.ParamString("");
                                    prams.SetValue("Name", gridView1.GetRowCellValue(lngLoop, "Name").ToString());
                                    prams.SetValue("ID", gridView1.GetRowCellValue(lngLoop, "ID").ToString());
                                    prams.SetValue("Description", gridView1.GetRowCellValue(lngLoop, "Description").ToString());
                                    sdXML.SetAttributes(nodField, prams);

                                    nodRoom.AppendChild(nodField);
                                }

                                break;

                            case enuXMLSheetTypes.Objektblatt:
                                XmlNode nodObj = doc.CreateNode(XmlNodeType.Element, "DataSheet", "");

                                prams = new ZallaFen.ParamString("");
                                prams.SetValue("Type", "Object");
                                sdXML.SetAttributes(nodObj, prams);

                                nodRoot.AppendChild(nodObj);

                                for (int lngLoop = 0; lngLoop < gridView1.RowCount; lngLoop++)
                                {
                                    XmlNode nodField = doc.CreateNode(XmlNodeType.Element, gridView1.GetRowCellValue(lngLoop, "RealName").ToString(), "");
                                    prams = new ZallaFen.ParamString("");
                                    prams.SetValue("Name", gridView1.GetRowCellValue(lngLoop, "Name").ToString());
                                    prams.SetValue("ID", gridView1.GetRowCellValue(lngLoop, "ID").ToString());
                                    prams.SetValue("Description", gridView1.GetRowCellValue(lngLoop, "Description").ToString());
                                    sdXML.SetAttributes(nodField, prams);

                                    nodObj.AppendChild(nodField);
                                }

                                break;
                        }

                        // The document is written to sdXML.XMLPath, the path the SDXML object was
                        // built with, and the chosen path is then shown in a confirmation message.
                        doc.Save(sdXML.XMLPath);
                        mclsAppSettings.DisplayMessage("Vorlage erstellt!\r\n" + (txtFileName.Text));
                    }
                }
                // The dialog is disposed on the normal path after both OK and cancel. An exception
                // skips this and returns false.
                SaveFileDialog.Dispose();
                return true;
            }
            catch (Exception ex)
            {
                // Any failure in the dialog, in building or in saving is shown and reported as
                // false. Reached through CancelEdit, this keeps the form open.
                mclsAppSettings.ExHandler.ShowException(ex);
                return false;
            }
        }

        /// <summary>
        /// Reports on the file in the box without touching the grid. A missing file and an
        /// unreadable one each get a message, and only a readable file goes on to DisplayInfos.
        /// Existence is tested on sdXML.XMLPath, the path SDXML derived from the file box text.
        /// </summary>
        private void CheckFile()
        {
            try
            {
                ZallaFen.XML.SDXML sdXML = new ZallaFen.XML.SDXML(txtFileName.Text);

                if (File.Exists(sdXML.XMLPath))
                {
                    if (!sdXML.IsReadableXmlDocument)
                    {
                        mclsAppSettings.DisplayMessage("Das XMLDokument kann nicht gelesen werden! \r\n" + "Möglicherweise ist es beschädigt, oder fehlerhaft erstellt worden.");
                        return;
                    }

                    // DisplayInfos builds its own SDXML from the same file box text instead of
                    // reusing this one.
                    this.DisplayInfos();
                }
                else
                {
                    mclsAppSettings.DisplayMessage("Die gewählte Datei existiert nicht!");
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Copies labels from an existing file into the current grid rows. The file must exist, be
        /// readable and pass IsZenlaVikXmlDocument. Only existing rows are updated, matched by
        /// element name against RealName. Nothing is added or removed, and rows with no matching
        /// element keep their values.
        /// </summary>
        private void ImportDataSheet()
        {
            try
            {
                ZallaFen.XML.SDXML sdXML = new ZallaFen.XML.SDXML(txtFileName.Text);

                if (File.Exists(sdXML.XMLPath))
                {
                    if (!sdXML.IsReadableXmlDocument)
                    {
                        mclsAppSettings.DisplayMessage("Das XMLDokument kann nicht gelesen werden! \r\n" + "Möglicherweise ist es beschädigt, oder fehlerhaft erstellt worden.");
                        return;
                    }
                    else
                    {
                        // A readable file that is not an ZenlaVik document is skipped with no
                        // message.
                        if (sdXML.IsZenlaVikXmlDocument)
                        {
                            // GetDocument loads the document before NodeList is queried.
                            sdXML.GetDocument();

                            ZallaFen.ParamString prams;
                            XmlNodeList nodList;

                            // The element name to look up comes from the mode set on Load, not
                            // from the file. A status template form only reads StatusSheet nodes,
                            // and every other kind reads DataSheet nodes.
                            if (this.mbDataSheetMode)
                            {
                                nodList = sdXML.NodeList("DataSheet");
                            }
                            else
                            {
                                nodList = sdXML.NodeList("StatusSheet");
                            }

                            // A null list leads to the wrong-type message below; an empty list
                            // changes nothing.
                            if (nodList != null)
                            {
                                for (int lngLoopN = 0; lngLoopN < nodList.Count; lngLoopN++)
                                {
                                    // Matching uses the element name alone and ignores the sheet's
                                    // Type attribute. Because the three template kinds share
                                    // RealName values lblFreeTextField1 to 5, a file saved for one
                                    // of them fills the rows of another.
                                    if (nodList[lngLoopN].Name == "DataSheet")
                                    {
                                        for (int lngLoop = 0; lngLoop < nodList[lngLoopN].ChildNodes.Count; lngLoop++)
                                        {
                                            // Every grid row is scanned for each child, so all
                                            // rows with that RealName are updated. A Datenblatt
                                            // file written by this form means 22 children times 22
                                            // rows.
                                            for (int intLoop = 0; intLoop < gridView1.RowCount; intLoop++)
                                            {
                                                if (nodList[lngLoopN].ChildNodes[lngLoop].Name == gridView1.GetRowCellValue(intLoop, "RealName").ToString())
                                                {
                                                    prams = sdXML.GetAttributes(nodList[lngLoopN].ChildNodes[lngLoop]);
                                                    // An empty Description in the file leaves the grid
                                                    // cell unchanged, so importing cannot blank out text
                                                    // already entered.
                                                    if (prams.GetValue("Description").ToString() != "")
                                                    {
                                                        gridView1.SetRowCellValue(intLoop, "Description", prams.GetValue("Description").ToString());
                                                    }
                                                }
                                            }
                                        }
                                    }

                                    // Reached only when mbDataSheetMode is false, since only then
                                    // does the list hold StatusSheet nodes. Description and Icon
                                    // are set only when the Description attribute is non-empty.
                                    if (nodList[lngLoopN].Name == "StatusSheet")
                                    {
                                        for (int lngLoop = 0; lngLoop < nodList[lngLoopN].ChildNodes.Count; lngLoop++)
                                        {
                                            for (int intLoop = 0; intLoop < gridView1.RowCount; intLoop++)
                                            {
                                                if (nodList[lngLoopN].ChildNodes[lngLoop].Name == gridView1.GetRowCellValue(intLoop, "RealName").ToString())
                                                {
                                                    prams = sdXML.GetAttributes(nodList[lngLoopN].ChildNodes[lngLoop]);
                                                    if (prams.GetValue("Description").ToString() != "")
                                                    {
                                                        gridView1.SetRowCellValue(intLoop, "Description", prams.GetValue("Description").ToString());
                                                        if (prams.GetValue("Icon").ToString() == "")
                                                        {
                                                            // An empty Icon attribute sets the cell to whatever
                                                            // GetImageIndexFromList returns for 93 from the
                                                            // shared image list.
                                                            gridView1.SetRowCellValue(intLoop, "Icon", SDImages.ImageLoader.GetImageIndexFromList(mclsAppSettings.ImageList16, 93));
                                                        }
                                                        else
                                                        {

                                                            // Reverses the minus one in CreateDataSheet: a saved
                                                            // Icon of 4 becomes combo value 5.
                                                            gridView1.SetRowCellValue(intLoop, "Icon", ZallaFen.DataHandler.CInt(prams.GetValue("Icon")) + 1);
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // Falscher Dokumenttyp
                                mclsAppSettings.DisplayMessage("Falscher Dokumenttyp!");
                            }
                        }
                    }
                }
                else
                {
                    // Reached only when the picked path does not exist at sdXML.XMLPath.
                    mclsAppSettings.DisplayMessage("Die gewählte Datei existiert nicht!");
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// The open dialog starts with no file name and requires an existing file. On OK with a
        /// non-empty name, the path replaces the file box text before ImportDataSheet runs, because
        /// ImportDataSheet reads the path from the box. Dismissing the dialog leaves both the box
        /// and the grid as they were.
        /// </summary>
        private void SearchDataSheet()
        {
            try
            {
                System.Windows.Forms.OpenFileDialog OpenFileDialog = new OpenFileDialog();
                OpenFileDialog.Title = "XML Datenblatt suchen";
                OpenFileDialog.Filter = "XML (*.xml)|*.xml";
                OpenFileDialog.AddExtension = true;
                OpenFileDialog.CheckFileExists = true;
                OpenFileDialog.FileName = "";
                if (OpenFileDialog.ShowDialog() == DialogResult.OK)
                {
                    if (!String.IsNullOrEmpty(OpenFileDialog.FileName))
                    {
                        txtFileName.Text = OpenFileDialog.FileName;
                        ImportDataSheet();
                    }
                }
                OpenFileDialog.Dispose();
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Collects the result of CheckXMLFile and three document flags from SDXML and hands them
        /// to a modal frmXMLExchange_Info, which is disposed after it closes. In this form it is
        /// called only from CheckFile, after the file was found readable.
        /// </summary>
        private void DisplayInfos()
        {
            try
            {

                ZallaFen.XML.SDXML sdXML = new ZallaFen.XML.SDXML(txtFileName.Text);

                ZallaFen.ParamString prams = sdXML.CheckXMLFile();
                frmXMLExchange_Info tmpForm = new frmXMLExchange_Info(mclsAppSettings, prams);
                tmpForm.IsCorruptXMLFile = sdXML.IsCorruptXmlDocument;
                tmpForm.IsXMLDoc = sdXML.IsXmlDocument;
                tmpForm.IsZenlaVikXMLDoc = sdXML.IsZenlaVikXmlDocument;

                tmpForm.ShowDialog();
                tmpForm.Dispose();
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }


        /// <summary>
        /// Only records the flag in mbEditmode. It is called with false on Load and after
        /// CancelEdit allows closing.
        /// </summary>
        private void DetailsSwitchEditMode(bool bAllowEdit)
        {
            try
            {
                this.mbEditmode = bAllowEdit;
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        #endregion

    }
}
