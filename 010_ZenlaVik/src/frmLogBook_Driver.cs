/*
 * Shows driver logbook entries in a banded grid, filtered by an employee range, a booking-date
 * range and optionally a linked document number, and lets the user add, edit, delete, preview or
 * print them. SqlSelect builds the query text for the current database type. SqlWhere turns the
 * filter controls into a WHERE clause, and SqlSort adds a fixed order. FillGridRecords runs the
 * combined text into mdtblRecords and binds it to the grid. Add and edit both load or reset the
 * shared clsLogs record and pass it to a modal dialog, and the grid reloads only when the dialog
 * reports a change. Print sends the same filter and sort strings into a report template and then
 * inserts one detail row per result row, followed by totals.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Container;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using ZallaFen;
using ZallaFen.Controls.IO;
using ZallaFen.DBConnection;
using TXTextControl;
using static ZallaFen.DataHandler;

namespace ZenlaVik
{
    /// <summary>
    /// All working state lives in the filter controls, the bound table and the single reused
    /// clsLogs record object.
    /// </summary>
    public class frmLogBook_Driver : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Data source of the grid, replaced on every reload. It must exist before the first
        /// FillGridRecords call, because that method clears it first.
        /// </summary>
        private DataTable mdtblRecords;
        /// <summary>
        /// Supplies the connection, database type, exception handler, user id, company id and ini
        /// values used throughout the form.
        /// </summary>
        private AppSettings mclsAppSettings;
        /// <summary>
        /// One record object shared by add, edit and delete. After the dialog closes, its IdAuto is
        /// used to find the row again.
        /// </summary>
        private ZenlaVik.Tables.LogBook_Driver clsLogs  ;

        private DevExpress.XtraGrid.GridControl grdRecords;
        private DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView GridView1;
        private DevExpress.XtraGrid.Views.BandedGrid.SDGridBand gridBand1;
        private DevExpress.XtraEditors.SimpleButton btnNew;
        private DevExpress.XtraEditors.SimpleButton btnEdit;
        private DevExpress.XtraEditors.SimpleButton btnDelete;
        private DevExpress.XtraEditors.SimpleButton btnFilter;
        private DevExpress.XtraEditors.SimpleButton btnPreview;
        private DevExpress.XtraEditors.SimpleButton btnPrint;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private ZallaFen.Controls.IO.SDTextBox ptxtEmployeefrom;
        private ZallaFen.Controls.IO.SDTextBox ptxtEmployeeto;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.RadioGroup radioGroupSelection;
        private ZallaFen.Controls.IO.SDTextBox ptxtDocNr;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private ZallaFen.Controls.SDDateTimePicker datEndsDate;
        private ZallaFen.Controls.SDDateTimePicker datBeginsDate;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The record object is built on the same connection that the grid queries and report
        /// queries use.
        /// </summary>
        public frmLogBook_Driver(AppSettings clsX)
        {
            mclsAppSettings = clsX ;
            mclsAppSettings.SetFormValues(this);
            InitializeComponent();
            mclsAppSettings.SetupForm(this);
            clsLogs = new ZenlaVik.Tables.LogBook_Driver(mclsAppSettings.Connection);

        }

        /// <summary>
        /// Builds the SELECT text. The RIGHT JOIN keeps logbook rows that have no matching
        /// employee, with the employee columns null. Scalar subqueries add the document type text,
        /// the drive type lettering from constants grouped as DRIVER, and the car name.
        /// </summary>
        private string SqlSelect
        {
            get
            {
                string sCast = "";
                string subSel ="";

                // AttachmentCount is a 0/1 flag telling whether any attachment row exists for the
                // entry. IdAuto is turned into text before it is compared with SourceId, using the
                // syntax each database accepts: CStr/IIF for Access, CAST/CASE for MySQL and
                // MariaDB, CONVERT/CASE for any other type.
                switch (mclsAppSettings.mDatabaseType)
                {
                    case SupportedDatabases.Access:
                        sCast = "CStr(L.IdAuto)";
                        subSel = ",IIF((SELECT COUNT(IdAuto) FROM tblFileAttachments WHERE SourceTable='tblLogBook_Driver' AND SourceField='IdAuto' AND SourceId=" + sCast + ")=0,0,1) AS AttachmentCount";
                        break;
                    case SupportedDatabases.MySQL:
                    case SupportedDatabases.MariaDB:
                        sCast = "CAST(L.IdAuto AS char)";
                        subSel = ",CAST(CASE WHEN (SELECT COUNT(IdAuto) FROM tblFileAttachments WHERE SourceTable='tblLogBook_Driver' AND SourceField='IdAuto' AND SourceId=" + sCast + ")=0 THEN 0 ELSE 1 END AS signed integer) AS AttachmentCount";
                        break;
                    default:
                        sCast = "CONVERT(varchar,L.IdAuto)";
                        subSel = ",CASE WHEN (SELECT COUNT(IdAuto) FROM tblFileAttachments WHERE SourceTable='tblLogBook_Driver' AND SourceField='IdAuto' AND SourceId=" + sCast + ")=0 THEN 0 ELSE 1 END AS AttachmentCount";
                        break;
                }
                // The Employee column joins surname and forename with one space, so surname X and
                // forename Y give "X Y". MySQL and MariaDB need CONCAT for this; the other types
                // use the + operator.
                if (mclsAppSettings.mDatabaseType == SupportedDatabases.MySQL || mclsAppSettings.mDatabaseType == SupportedDatabases.MariaDB)
                {
                    return "SELECT L.*, E.Shortcut, E.Forename, E.Surname,CONCAT(E.Surname, ' ', E.Forename) AS Employee,(SELECT tblDocs_Types.DocText FROM tblDocs_Types WHERE tblDocs_Types.ID=L.ReferToIdDocType) AS ReferToIdDocText, (SELECT tblConstants.Lettering FROM  tblConstants WHERE tblConstants.Grouping='DRIVER' AND tblConstants.Nr=L.IdType) AS DriveType, (SELECT tblCars.CarName1 FROM tblCars WHERE tblCars.ID=L.IdCar) AS Car" + subSel + " FROM tblEmployees E RIGHT JOIN tblLogBook_Driver L ON E.ID = L.IdEmployee";
                }
                else
                {
                    return "SELECT L.*, E.Shortcut, E.Forename, E.Surname,(E.Surname + ' ' + E.Forename) AS Employee,(SELECT tblDocs_Types.DocText FROM tblDocs_Types WHERE tblDocs_Types.ID=L.ReferToIdDocType) AS ReferToIdDocText, (SELECT tblConstants.Lettering FROM  tblConstants WHERE tblConstants.Grouping='DRIVER' AND tblConstants.Nr=L.IdType) AS DriveType, (SELECT tblCars.CarName1 FROM tblCars WHERE tblCars.ID=L.IdCar) AS Car" + subSel + " FROM tblEmployees E RIGHT JOIN tblLogBook_Driver L ON E.ID = L.IdEmployee";
                }
                
            }

        }

        /// <summary>
        /// The same sort text is also written into the print template in Print.
        /// </summary>
        private static string SqlSort
        {
            get { return " ORDER BY DateOfBooking ASC, IdEmployee ASC"; }
        }

        /// <summary>
        /// Maskiert einen Text für die Verwendung als SQL-Zeichenkette.
        /// </summary>
        private string SqlText(string value)
        {
            // A null input is returned unchanged rather than escaped.
            if (value == null)
            {
                return value;
            }
            // Doubles each single quote so it stays inside a quoted literal, for example a'b
            // becomes a''b.
            var escaped = value.Replace("'", "''");
            if (mclsAppSettings.mDatabaseType == SupportedDatabases.MySQL || mclsAppSettings.mDatabaseType == SupportedDatabases.MariaDB)
            {
                // MySQL and MariaDB treat the backslash as an escape character in string literals
                // by default, so it is doubled as well.
                escaped = escaped.Replace("\\", "\\\\");
            }
            return escaped;
        }
        
        /// <summary>
        /// Konstruiert den WHERE-Clause Teil zur Datenbankabfrage anhand der Eingabedaten im Suchmaske (unterer Bildschirmteil).
        /// </summary>
        /// <returns>String mit dem WHERE-Clause Teil zur Datenbankabfrage</returns> 
        /// <remarks></remarks>
        private string SqlWhere
        {
            get
            {
                var sbWhere= new StringBuilder("");

                // Convert.ToDateTime throws if the editor text cannot be parsed. Callers catch
                // this and show it through ExHandler.
                var beginsDate = Convert.ToDateTime(datBeginsDate.Text);
                var endsDate = Convert.ToDateTime(datEndsDate.Text);
                // The employee bounds are quoted, so the range is compared as text in the
                // database. BETWEEN includes both ends.
                sbWhere.Append( string.Format(" WHERE (IdEmployee BETWEEN '{0}",SqlText(ptxtEmployeefrom.Text)));
                sbWhere.Append(string.Format("' AND '{0}')", SqlText(ptxtEmployeeto.Text)));
                // Dates are formatted per database type by CSqlDate. For example, inputs A, ZZZ
                // and two dates give " WHERE (IdEmployee BETWEEN 'A' AND 'ZZZ') AND (DateOfBooking
                // BETWEEN d1 AND d2)".
                sbWhere.Append(string.Format(" AND (DateOfBooking BETWEEN {0}", CSqlDate(beginsDate,mclsAppSettings.DatabaseType)));
                sbWhere.Append(string.Format(" AND {0})", CSqlDate(endsDate,mclsAppSettings.DatabaseType)));
                var strSql="";
                // Radio index 0 adds no condition. Index 1 restricts to document type 15 and index
                // 2 to type 30, both matched against whatever CSqlNum makes of the document number
                // text.
                switch (radioGroupSelection.SelectedIndex)
                {
                    case 0:
                        strSql = "";
                        break;
                    case 1:
                        strSql = " AND ReferToIdDocType=15 AND ReferToIdDoc=" + CSqlNum(ptxtDocNr.Text);
                        break;
                    case 2:
                        strSql = " AND ReferToIdDocType=30 AND ReferToIdDoc=" + CSqlNum(ptxtDocNr.Text);
                        break;
                }
                if(!string.IsNullOrEmpty(strSql))
                {
                    sbWhere.Append(strSql);
                }

                return sbWhere.ToString();
            }
        }


        /// <summary>
        /// Liefert den Wert der aktuellen ID
        /// </summary>
        /// <returns>Typ: String</returns>
        /// <remarks></remarks>
        private string SelectedId
        {
            get
            {
                try
                {

                    // Any empty id, missing data source or exception while reading the focused
                    // cell yields an empty string. Callers treat an empty string as nothing
                    // selected.
                    if (grdRecords.DataSource != null && GridView1.GetFocusedRowCellValue("IdAuto").ToString() != "")
                    {
                        return (CString(GridView1.GetFocusedRowCellValue("IdAuto")));
                    }
                    else
                    {
                        return "";
                    }
                }
                catch
                {
                    return "";
                }
            }
        }

        /// <summary>
        /// Ermöglicht den automatischen Aufruf von <see cref="ZallaFen.XtraFormPainter"/>, um die Schriftart für den Formtitel zu ändern.
        /// </summary>
        /// <remarks></remarks>
        protected override DevExpress.Skins.XtraForm.FormPainter CreateFormBorderPainter()
        {
            // Draws the title bar with the global default WinForms font.
            return new XtraFormPainter(this, LookAndFeel, GlobalSettings.WinFormsDefaultFontName);
        }


        /// <summary>
        /// Wird beim Schließen des Forms aufgerufen.
        /// </summary>
        /// <remarks></remarks>
        protected override void Dispose(bool disposing)
        {
            // Form values are written back through SetIniFormValues before the components are
            // released.
            mclsAppSettings.SetIniFormValues(this);
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            var superToolTip1 = new DevExpress.Utils.SuperToolTip();
            var toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
            var superToolTip2 = new DevExpress.Utils.SuperToolTip();
            var toolTipTitleItem2 = new DevExpress.Utils.ToolTipTitleItem();
            var superToolTip3 = new DevExpress.Utils.SuperToolTip();
            var toolTipTitleItem3 = new DevExpress.Utils.ToolTipTitleItem();
            var superToolTip4 = new DevExpress.Utils.SuperToolTip();
            var toolTipTitleItem4 = new DevExpress.Utils.ToolTipTitleItem();
            var superToolTip5 = new DevExpress.Utils.SuperToolTip();
            var toolTipTitleItem5 = new DevExpress.Utils.ToolTipTitleItem();
            var superToolTip6 = new DevExpress.Utils.SuperToolTip();
            var toolTipTitleItem6 = new DevExpress.Utils.ToolTipTitleItem();
            var superToolTip7 = new DevExpress.Utils.SuperToolTip();
            var toolTipTitleItem7 = new DevExpress.Utils.ToolTipTitleItem();
            this.grdRecords = new DevExpress.XtraGrid.GridControl();
            this.GridView1 = new DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView();
            this.gridBand1 = new DevExpress.XtraGrid.Views.BandedGrid.SDGridBand();
            this.btnNew = new DevExpress.XtraEditors.SimpleButton();
            this.btnEdit = new DevExpress.XtraEditors.SimpleButton();
            this.btnDelete = new DevExpress.XtraEditors.SimpleButton();
            this.btnFilter = new DevExpress.XtraEditors.SimpleButton();
            this.btnPreview = new DevExpress.XtraEditors.SimpleButton();
            this.btnPrint = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.ptxtEmployeefrom = new ZallaFen.Controls.IO.SDTextBox();
            this.ptxtEmployeeto = new ZallaFen.Controls.IO.SDTextBox();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.radioGroupSelection = new DevExpress.XtraEditors.RadioGroup();
            this.ptxtDocNr = new ZallaFen.Controls.IO.SDTextBox();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.datEndsDate = new ZallaFen.Controls.SDDateTimePicker();
            this.datBeginsDate = new ZallaFen.Controls.SDDateTimePicker();
            ((System.ComponentModel.ISupportInitialize)(this.grdRecords)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtEmployeefrom.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtEmployeeto.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupSelection.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtDocNr.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(((DevExpress.XtraEditors.DateEdit)this.datEndsDate).Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(((DevExpress.XtraEditors.DateEdit)this.datEndsDate).Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(((DevExpress.XtraEditors.DateEdit)this.datBeginsDate).Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(((DevExpress.XtraEditors.DateEdit)this.datBeginsDate).Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // grdRecords
            // 
            this.grdRecords.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.grdRecords.Location = new System.Drawing.Point(0, 0);
            this.grdRecords.MainView = this.GridView1;
            this.grdRecords.Name = "grdRecords";
            this.grdRecords.Size = new System.Drawing.Size(587, 208);
            this.grdRecords.TabIndex = 22;
            this.grdRecords.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.GridView1});
            this.grdRecords.DoubleClick += new System.EventHandler(this.grdRecords_DoubleClick);
            this.grdRecords.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmLogBook_Driver_KeyDown);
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
            // gridBand1
            // 
            this.gridBand1.Caption = "Fahrtenbuch";
            this.gridBand1.Name = "gridBand1";
            this.gridBand1.OptionsBand.ShowCaption = false;
            this.gridBand1.Width = 548;
            // 
            // btnNew
            // 
            this.btnNew.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnNew.Location = new System.Drawing.Point(12, 286);
            this.btnNew.Name = "btnNew";
            this.btnNew.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem1.Text = "Neu";
            superToolTip1.Items.Add(toolTipTitleItem1);
            this.btnNew.SuperTip = superToolTip1;
            this.btnNew.TabIndex = 23;
            this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
            // 
            // btnEdit
            // 
            this.btnEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnEdit.Location = new System.Drawing.Point(58, 286);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem2.Text = "Bearbeiten";
            superToolTip2.Items.Add(toolTipTitleItem2);
            this.btnEdit.SuperTip = superToolTip2;
            this.btnEdit.TabIndex = 24;
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnDelete.Location = new System.Drawing.Point(104, 286);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem3.Text = "Löschen";
            superToolTip3.Items.Add(toolTipTitleItem3);
            this.btnDelete.SuperTip = superToolTip3;
            this.btnDelete.TabIndex = 25;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnFilter
            // 
            this.btnFilter.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnFilter.Location = new System.Drawing.Point(360, 286);
            this.btnFilter.Name = "btnFilter";
            this.btnFilter.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem4.Text = "Suchen";
            superToolTip4.Items.Add(toolTipTitleItem4);
            this.btnFilter.SuperTip = superToolTip4;
            this.btnFilter.TabIndex = 26;
            this.btnFilter.Click += new System.EventHandler(this.btnFilter_Click);
            // 
            // btnPreview
            // 
            this.btnPreview.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPreview.Location = new System.Drawing.Point(406, 286);
            this.btnPreview.Name = "btnPreview";
            this.btnPreview.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem5.Text = "Seitenvorschau";
            superToolTip5.Items.Add(toolTipTitleItem5);
            this.btnPreview.SuperTip = superToolTip5;
            this.btnPreview.TabIndex = 27;
            this.btnPreview.Click += new System.EventHandler(this.btnPreview_Click);
            // 
            // btnPrint
            // 
            this.btnPrint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPrint.Location = new System.Drawing.Point(456, 286);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem6.Text = "Drucken";
            superToolTip6.Items.Add(toolTipTitleItem6);
            this.btnPrint.SuperTip = superToolTip6;
            this.btnPrint.TabIndex = 28;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.Location = new System.Drawing.Point(531, 286);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem7.Text = "Abbrechen";
            superToolTip7.Items.Add(toolTipTitleItem7);
            this.btnCancel.SuperTip = superToolTip7;
            this.btnCancel.TabIndex = 29;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // ptxtEmployeefrom
            // 
            this.ptxtEmployeefrom.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ptxtEmployeefrom.DataField = "LedgerSheet";
            this.ptxtEmployeefrom.Location = new System.Drawing.Point(270, 15);
            this.ptxtEmployeefrom.MaxLength = 0;
            this.ptxtEmployeefrom.Name = "ptxtEmployeefrom";
            this.ptxtEmployeefrom.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtEmployeefrom.Size = new System.Drawing.Size(80, 20);
            this.ptxtEmployeefrom.TabIndex = 30;
            this.ptxtEmployeefrom.TypeCode = 0;
            this.ptxtEmployeefrom.UseParentFont = true;
            // 
            // ptxtEmployeeto
            // 
            this.ptxtEmployeeto.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ptxtEmployeeto.DataField = "LedgerSheet";
            this.ptxtEmployeeto.Location = new System.Drawing.Point(270, 40);
            this.ptxtEmployeeto.MaxLength = 0;
            this.ptxtEmployeeto.Name = "ptxtEmployeeto";
            this.ptxtEmployeeto.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtEmployeeto.Size = new System.Drawing.Size(80, 20);
            this.ptxtEmployeeto.TabIndex = 31;
            this.ptxtEmployeeto.TypeCode = 0;
            this.ptxtEmployeeto.UseParentFont = true;
            // 
            // labelControl1
            // 
            this.labelControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelControl1.Appearance.Options.UseFont = true;
            this.labelControl1.Location = new System.Drawing.Point(178, 19);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(73, 13);
            this.labelControl1.TabIndex = 32;
            this.labelControl1.Text = "Von Mitarbeiter";
            // 
            // labelControl2
            // 
            this.labelControl2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelControl2.Appearance.Options.UseFont = true;
            this.labelControl2.Location = new System.Drawing.Point(178, 43);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(68, 13);
            this.labelControl2.TabIndex = 33;
            this.labelControl2.Text = "Bis Mitarbeiter";
            // 
            // labelControl3
            // 
            this.labelControl3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelControl3.Appearance.Options.UseFont = true;
            this.labelControl3.Location = new System.Drawing.Point(10, 19);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(55, 13);
            this.labelControl3.TabIndex = 36;
            this.labelControl3.Text = "Von Datum ";
            // 
            // labelControl4
            // 
            this.labelControl4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelControl4.Appearance.Options.UseFont = true;
            this.labelControl4.Location = new System.Drawing.Point(10, 44);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(47, 13);
            this.labelControl4.TabIndex = 37;
            this.labelControl4.Text = "Bis Datum";
            // 
            // radioGroupSelection
            // 
            this.radioGroupSelection.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.radioGroupSelection.EditValue = 0;
            this.radioGroupSelection.Location = new System.Drawing.Point(360, 7);
            this.radioGroupSelection.Name = "radioGroupSelection";
            this.radioGroupSelection.Properties.Appearance.Options.UseFont = true;
            this.radioGroupSelection.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(0, "  Alle"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(1, "  Auftrag Nr."),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(2, "  Rechnung Nr.")});
            this.radioGroupSelection.Size = new System.Drawing.Size(121, 58);
            this.radioGroupSelection.TabIndex = 38;
            this.radioGroupSelection.SelectedIndexChanged += new System.EventHandler(this.radioGroupSelection_SelectedIndexChanged);
            // 
            // ptxtDocNr
            // 
            this.ptxtDocNr.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ptxtDocNr.DataField = "LedgerSheet";
            this.ptxtDocNr.Location = new System.Drawing.Point(495, 27);
            this.ptxtDocNr.MaxLength = 0;
            this.ptxtDocNr.Name = "ptxtDocNr";
            this.ptxtDocNr.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtDocNr.Size = new System.Drawing.Size(80, 20);
            this.ptxtDocNr.TabIndex = 39;
            this.ptxtDocNr.TypeCode = 0;
            this.ptxtDocNr.UseParentFont = true;
            // 
            // panelControl1
            // 
            this.panelControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.panelControl1.Controls.Add(this.datEndsDate);
            this.panelControl1.Controls.Add(this.datBeginsDate);
            this.panelControl1.Controls.Add(this.labelControl3);
            this.panelControl1.Controls.Add(this.ptxtDocNr);
            this.panelControl1.Controls.Add(this.radioGroupSelection);
            this.panelControl1.Controls.Add(this.labelControl2);
            this.panelControl1.Controls.Add(this.labelControl4);
            this.panelControl1.Controls.Add(this.labelControl1);
            this.panelControl1.Controls.Add(this.ptxtEmployeeto);
            this.panelControl1.Controls.Add(this.ptxtEmployeefrom);
            this.panelControl1.Location = new System.Drawing.Point(0, 209);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(587, 72);
            this.panelControl1.TabIndex = 40;
            // 
            // datEndsDate
            // 
            this.datEndsDate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.datEndsDate.DataField = "";
            this.datEndsDate.EditValue = null;
            this.datEndsDate.Location = new System.Drawing.Point(81, 40);
            this.datEndsDate.Modified = true;
            this.datEndsDate.Name = "datEndsDate";
            ((DevExpress.XtraEditors.DateEdit)this.datEndsDate).Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            ((DevExpress.XtraEditors.DateEdit)this.datEndsDate).Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            ((DevExpress.XtraEditors.DateEdit)this.datEndsDate).Properties.ShowToday = false;
            ((DevExpress.XtraEditors.DateEdit)this.datEndsDate).Properties.VistaDisplayMode = DevExpress.Utils.DefaultBoolean.True;
            ((DevExpress.XtraEditors.DateEdit)this.datEndsDate).Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.datEndsDate.ReadOnly = false;
            this.datEndsDate.Size = new System.Drawing.Size(82, 20);
            this.datEndsDate.TabIndex = 78;
            this.datEndsDate.UseParentFont = true;
            // 
            // datBeginsDate
            // 
            this.datBeginsDate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.datBeginsDate.DataField = "";
            this.datBeginsDate.EditValue = null;
            this.datBeginsDate.Location = new System.Drawing.Point(81, 15);
            this.datBeginsDate.Modified = true;
            this.datBeginsDate.Name = "datBeginsDate";
            ((DevExpress.XtraEditors.DateEdit)this.datBeginsDate).Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            ((DevExpress.XtraEditors.DateEdit)this.datBeginsDate).Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            ((DevExpress.XtraEditors.DateEdit)this.datBeginsDate).Properties.ShowToday = false;
            ((DevExpress.XtraEditors.DateEdit)this.datBeginsDate).Properties.VistaDisplayMode = DevExpress.Utils.DefaultBoolean.True;
            ((DevExpress.XtraEditors.DateEdit)this.datBeginsDate).Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.datBeginsDate.ReadOnly = false;
            this.datBeginsDate.Size = new System.Drawing.Size(82, 20);
            this.datBeginsDate.TabIndex = 77;
            this.datBeginsDate.UseParentFont = true;
            // 
            // frmLogBook_Driver
            // 
            this.ClientSize = new System.Drawing.Size(587, 332);
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnPrint);
            this.Controls.Add(this.btnPreview);
            this.Controls.Add(this.btnFilter);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.btnEdit);
            this.Controls.Add(this.btnNew);
            this.Controls.Add(this.grdRecords);
            this.KeyPreview = true;
            this.Name = "frmLogBook_Driver";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Tag = "LoadDevExSpellChecker=False";
            this.Text = "Fahrtenbuch";
            this.Load += new System.EventHandler(this.frmLogBook_Driver_Load);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmLogBook_Driver_HelpRequested);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmLogBook_Driver_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.grdRecords)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtEmployeefrom.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtEmployeeto.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupSelection.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtDocNr.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(((DevExpress.XtraEditors.DateEdit)this.datEndsDate).Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(((DevExpress.XtraEditors.DateEdit)this.datEndsDate).Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(((DevExpress.XtraEditors.DateEdit)this.datBeginsDate).Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(((DevExpress.XtraEditors.DateEdit)this.datBeginsDate).Properties)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Reloads the grid with the current filter. selectId is searched in grid column 0, and the
        /// matching row is focused afterward. Callers pass null or "" when no particular row is
        /// wanted.
        /// </summary>
        private void FillGridRecords(object selectId)
        {
            try
            {
                // Empties the old table before it is replaced by the freshly filled one.
                mdtblRecords.Clear();
                var dsDataset = new DataSet();
                // Query text is select, where and sort joined by spaces. A bad date text in the
                // filter throws here and ends in the catch below.
                SDDBConnection.GetAdapter(mclsAppSettings.Connection, SqlSelect + " " + SqlWhere + " " + SqlSort).Fill(dsDataset);
                mdtblRecords = dsDataset.Tables[0];
                // Tables read over a MySQL connection are passed through Transform_MySqlTable
                // before binding.
                if(mclsAppSettings.ConnectionType==SDDBConnection.DBConnectionType.MySqlConnection)
                {
                    mdtblRecords = SDTableHelper.Transform_MySqlTable(mdtblRecords);
                }
                grdRecords.Visible = false;
                grdRecords.DataSource = mdtblRecords;
                grdRecords.Visible = true;
                
                AppRoutines.CheckAttachmentDBType(grdRecords);
                // After an edit, selectId is the record's IdAuto, so the edited row stays focused.
                SDGridHelper.SelectRow(grdRecords, SDGridHelper.SearchRow(grdRecords, 0, selectId));
                grdRecords.Focus();
            }

            catch (Exception ex)
            {
                // Errors are shown and not rethrown.
                mclsAppSettings.ExHandler.ShowException(ex);
            }
         }

         private void frmLogBook_Driver_Load(object sender, EventArgs e)
         {
             try
             {
                 // The demo marker is added to the title only for the demo version.
                 if (mclsAppSettings.IsDemoversion)
                 {
                     AppRoutines.AddDemo2FormText(this);
                 }
                 // The default range runs from the first day of the current month to today. On the
                 // 17th, for example, it covers days 1 through 17.
                 var firstOfMonth = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
                 datBeginsDate.EditValue = firstOfMonth;
                 datEndsDate.EditValue = DateTime.Today;
                 // A long run of Z is set as the default upper employee bound, paired with the
                 // empty lower bound.
                 ptxtEmployeeto.Text = "ZZZZZZZZZZZZZZZZZZ";
                 // The radio group starts at index 0, which needs no document number, so the box
                 // starts hidden.
                 ptxtDocNr.Visible = false;
                 SetupGrid();
                 // Created after SetupGrid and before FillGridRecords, which calls Clear on it.
                 mdtblRecords = new DataTable(clsLogs.Tablename);
                 SDGridHelper.SetFont(grdRecords,GlobalSettings.WinFormsDefaultFontName,-1);
                 FillGridRecords(null);
                 // Localizer.Active is a static DevExpress setting, so this affects editors beyond
                 // this form.
                 DevExpress.XtraEditors.Controls.Localizer.Active =new SDLocalizer();
                 mclsAppSettings.IndivAfterOpen(this, true);
             }
             catch (Exception ex)
             {
                 mclsAppSettings.ExHandler.ShowException(ex);
             }
        }

        /// <summary>
        /// Rebuilds all grid columns from scratch. Afterward it restores a saved layout if the ini
        /// setting asks for it.
        /// </summary>
        private void SetupGrid()
        {
            try
            {
                //Alle vorhandenen Spalten löschen
                gridBand1.Columns.Clear();
                GridView1.Columns.Clear();

                // The IdAuto column is added first, so it is grid column 0, the column
                // FillGridRecords searches when reselecting a row.
                SDGridHelper.AddGridColumn(GridView1, gridBand1, AppRoutines.GetDefaultColumn("IdAuto", "ID", "GridColumnID", false, 20, false));

                var colDateOfBooking = AppRoutines.GetDefaultColumn("DateOfBooking", "Datum", true, 70);
                // Shows booking dates as two-digit day, two-digit month and four-digit year,
                // separated by dots.
                colDateOfBooking.DisplayFormat.FormatString = "dd.MM.yyyy";
                colDateOfBooking.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
                SDGridHelper.AddGridColumn(GridView1, gridBand1, colDateOfBooking);

                SDGridHelper.AddGridColumn(GridView1, gridBand1, AppRoutines.GetDefaultColumn("IdEmployee", "Mitarbeiter Nr.", true, 40,true));
                SDGridHelper.AddGridColumn(GridView1, gridBand1, AppRoutines.GetDefaultColumn("Employee", "Name", true, 70, true));
                SDGridHelper.AddGridColumn(GridView1, gridBand1, AppRoutines.GetDefaultColumn("Distance", "gefahrene KM", true, 50));
                SDGridHelper.AddGridColumn(GridView1, gridBand1, AppRoutines.GetDefaultColumn("StartValue", "Anfang", true, 50));
                SDGridHelper.AddGridColumn(GridView1, gridBand1, AppRoutines.GetDefaultColumn("EndValue", "Ende", true, 50));
                SDGridHelper.AddGridColumn(GridView1, gridBand1, AppRoutines.GetDefaultColumn("Remark", "Bemerkung", true, 70));
                SDGridHelper.AddGridColumn(GridView1, gridBand1, AppRoutines.GetDefaultColumn("ReferToIdDocText", "Verweis", true, 50,true));
                SDGridHelper.AddGridColumn(GridView1, gridBand1, AppRoutines.GetDefaultColumn("ReferToIdDoc", "Beleg Nr", true, 50));
                SDGridHelper.AddGridColumn(GridView1, gridBand1, AppRoutines.GetDefaultColumn("DriveType", "Art", true, 70,true));
                SDGridHelper.AddGridColumn(GridView1, gridBand1, AppRoutines.GetDefaultColumn("Car", "Fahrzeug", true, 70, true));

                // RowIndex 1 places the attachment column in the second row of the banded layout.
                var colAttachCount = AppRoutines.GetDefaultColumn("AttachmentCount", "Anhänge", false, 20);
                colAttachCount.RowIndex = 1;

                // A check editor maps the 0/1 AttachmentCount to two pictures from ImageList16.
                // Because graying is off, only those two states exist.
                var editorAttachCheckbox = (RepositoryItemCheckEdit)grdRecords.RepositoryItems.Add("CheckEdit");
                editorAttachCheckbox.Name = "rep_AttachmentCount";
                editorAttachCheckbox.ValueUnchecked = 0;
                editorAttachCheckbox.ValueChecked = 1;
                editorAttachCheckbox.PictureChecked = SDImages.ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, 118);
                editorAttachCheckbox.PictureUnchecked = SDImages.ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, 93);
                editorAttachCheckbox.AllowGrayed = false;
                editorAttachCheckbox.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Style15;

                colAttachCount.ColumnEdit = editorAttachCheckbox;
                // The column is two pixels wider than one 16-pixel image list icon so the picture
                // fits.
                colAttachCount.Width = mclsAppSettings.ImageList16.ImageSize.Width + 2;

                //Anhänge-Spalte im Band einfügen
                gridBand1.Columns.Add(colAttachCount);
                GridView1.Columns.Add(colAttachCount);
                

                // Sums Distance per group and shows the sum in the group footer under the Distance
                // column.
                var gridGroupSummaryItem1 = new DevExpress.XtraGrid.GridGroupSummaryItem();
                gridGroupSummaryItem1.FieldName = "Distance" ;
                gridGroupSummaryItem1.SummaryType = DevExpress.Data.SummaryItemType.Sum;
                gridGroupSummaryItem1.DisplayFormat = "Summe: {0:c2}";
                gridGroupSummaryItem1.ShowInGroupColumnFooter = GridView1.Columns["Distance"];
                GridView1.GroupSummary.Add(gridGroupSummaryItem1);


                //Band hinzufügen
                GridView1.Bands.AddRange(new GridBand[] { gridBand1 });

                if (mclsAppSettings.IniValues.ReloadGridLayoutAutomatically)
                {

                    // The layout file lives under AppPath\Layout and is named from grid name, form
                    // name and user id, for example grdRecords_frmLogBook_Driver_<UserId>.xml, so
                    // each user keeps a separate layout.
                    var strAppSetLayFilename = AppSettings.AppPath + "\\Layout\\" + grdRecords.Name + "_" + grdRecords.FindForm().Name.ToString()+ "_" + mclsAppSettings.UserId + ".xml";
                    AppRoutines.RestoreGridLayout(grdRecords, strAppSetLayFilename, false);
                }
            }

            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        private void grdRecords_DoubleClick(object sender, EventArgs e)
        {
            RecordEdit();
        }

        private void frmLogBook_Driver_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            // Marking the event handled stops the request from being processed further.
            AppRoutines.DisplayHelp(this, "Verkauf_Fahrtenbuch.htm");
            hlpevent.Handled = true;
        }

        /// <summary>
        /// Schließt den Dialog wenn Escape gedrückt wird
        /// </summary>
        /// <remarks></remarks>
        private void frmLogBook_Driver_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Escape clears the bound rows and closes the form.
                if (e.KeyCode == Keys.Escape)
                {
                    mdtblRecords.Rows.Clear();
                    this.Close();
                    return;
                }

                // Ctrl+F works wherever focus is. The shortcuts below it apply only while the grid
                // is focused.
                if (e.Control && e.KeyCode == Keys.F)
                {
                    SDGridHelper.FilterSearch(grdRecords);
                    e.Handled = true;
                }

                // Tastenkombis nur dann, wenn die Tabellensicht den Focus hat



                if ( !grdRecords.Focused)
                    return;
            
                if (e.Control && e.KeyCode == Keys.N)
                {
                    RecordAdd();
                    e.Handled = true;
                }
               // && binds tighter than ||, so plain Return edits as well as Ctrl+E. Likewise,
               // plain Delete deletes as well as Ctrl+D.
               if (e.Control && e.KeyCode == Keys.E || e.KeyCode == Keys.Return)
               {
                    RecordEdit();
                    e.Handled = true;
               }
               if (e.Control && e.KeyCode == Keys.D || e.KeyCode == Keys.Delete)
               {
                   RecordDelete();
                   e.Handled = true;
               }

            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Moves the document number box down 17 pixels per radio item so it lines up with the
        /// chosen entry: index 1 puts it at Top+17, index 2 at Top+34.
        /// </summary>
        private void radioGroupSelection_SelectedIndexChanged(object sender, EventArgs e)
        {
            switch (radioGroupSelection.SelectedIndex)
            {
                case 0: //Alle
                    ptxtDocNr.Visible = false;
                    break;
                case 1: //Bestellnummer
                    ptxtDocNr.Top = radioGroupSelection.Top + 17;
                    ptxtDocNr.Visible = true;
                    break;
                case 2: //Rechnungsnummer
                    ptxtDocNr.Top = radioGroupSelection.Top + 34;
                    ptxtDocNr.Visible = true;
                    break;
            }
        }

        /// <summary>
        /// Resets the shared record with Add, then fills in defaults before the dialog opens. The
        /// defaults are the current company, today's short date string, the current user as
        /// employee, and StartValue taken from LastEndValue.
        /// </summary>
        public void RecordAdd()
        {
            try
            {
                clsLogs.Add();
                clsLogs.FieldValSet("IdCompany", mclsAppSettings.IdCompany);
                clsLogs.DateOfBooking = DateTime.Now.ToShortDateString();
                clsLogs.ReferToIdCompany = mclsAppSettings.IdCompany;
                clsLogs.StartValue = clsLogs.LastEndValue;
                clsLogs.IdEmployee = mclsAppSettings.UserId;
                RecordDisplay();

            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }

        }

        /// <summary>
        /// Shows the shared record modally. Only when the dialog sets mbRecordUpdated does the grid
        /// reload and refocus that record by IdAuto. A cancelled dialog leaves the grid as it was.
        /// </summary>
        private void RecordDisplay()
        {
            try
            {
               
                using (var frmDialog = new frmLogBook_DriverDatas(mclsAppSettings, clsLogs))
                {
                    frmDialog.ShowDialog();
                    if (frmDialog.mbRecordUpdated)
                    {
                        FillGridRecords(clsLogs.IdAuto);
                    }
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Does nothing without a selection. Otherwise it reads the record, switches it to edit
        /// mode and opens the same dialog that adding uses.
        /// </summary>
        private void RecordEdit()
        {
            try
            {
                var id = SelectedId;
                if (!string.IsNullOrEmpty(id))
                {
                    clsLogs.Read(id, ZallaFen.ExHandler.enuExHandling.ShowErrAndResume);
                    clsLogs.Edit();
                    RecordDisplay();
                }
            }

            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);

            }
        }

        /// <summary>
        /// Reads the selected record into the shared object, deletes it, then reloads with no row
        /// to reselect.
        /// </summary>
        private void RecordDelete()
        {
            try
            {
                var id = SelectedId;
                if (!string.IsNullOrEmpty(id))
                {
                    clsLogs.Read(id, ZallaFen.ExHandler.enuExHandling.ShowErrAndResume);
                    clsLogs.Delete(true); //Datensatz löschen 
                    FillGridRecords(null);
                }
            }

            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);

            }
        }


        private void btnNew_Click(object sender, EventArgs e)
        {
            RecordAdd();
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            RecordEdit();
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            RecordDelete();
        }

        private void btnFilter_Click(object sender, EventArgs e)
        {
            // Applies the current filter controls without reselecting any row.
            FillGridRecords("");
        }


        private void btnPreview_Click(object sender, EventArgs e)
        {
            Print(true);
        }

        private void btnPrint_Click(object sender, EventArgs e)
        {
            Print(false);
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Builds the report in a hidden template editor. For printing it prints and disposes the
        /// editor; for preview it shows the editor with its earlier window state.
        /// </summary>
        private void Print(bool bPreview)
        {
            frmReportsEditor frmEditor = null;
            var state = FormWindowState.Normal;
            try
            {
                frmEditor = new frmReportsEditor(mclsAppSettings, "driver_log", "?");
                // The editor can come back already disposed from its constructor; in that case
                // nothing is printed.
                if (frmEditor.IsDisposed)
                {
                    return;
                }
                // Stores the editor's own window state so the preview can restore it after the
                // hidden load.
                state = frmEditor.WindowState;
                frmEditor.Text = this.Text;
                //versteckt öffnen, bis die Vorlage geladen ist
                frmEditor.WindowState = FormWindowState.Minimized;
                frmEditor.Show();
                frmEditor.Visible = false;
                frmEditor.TemplateLoad();
                var sdtxControl = frmEditor.SDTextControl.ServerControl;
                Cursor.Current = Cursors.WaitCursor;
                var headerTop = sdtxControl.HeadersAndFooters.GetItem(TXTextControl.HeaderFooterType.Header);
                var now = DateTime.Now;

                var headernotnull = true;
                // The loop runs twice when a header exists and can be activated. The first pass
                // fills the fields inside the header, then deactivates it and clears headerTop.
                // The second pass fills the same fields in the body and ends the loop. Without a
                // header, it runs once on the body.
                while (headernotnull)
                {

                    if ((headerTop != null))
                    {
                        if (headerTop.Activate() == false)
                        {
                            headerTop = null;
                        }
                    }

                    // Field ids 100, 101, 102 and 110 receive the current time, the WHERE text,
                    // the ORDER BY text and the template name.
                    frmEditor.SDTextControl.FieldTextSetF(sdtxControl, 100, now);
                    frmEditor.SDTextControl.FieldTextSet(sdtxControl, 101, SqlWhere);
                    frmEditor.SDTextControl.FieldTextSet(sdtxControl, 102, SqlSort);
                    frmEditor.SDTextControl.FieldTextSet(sdtxControl, 110, frmEditor.TemplateName);

                    if ((headerTop != null))
                    {
                        headerTop.Deactivate();
                        headerTop = null;
                    }
                    else
                    {
                        headernotnull = false;
                    }
                }
           

                // Runs a second query with the same SQL as the grid, so the report contains the
                // same rows in the same order.
                var cmdL = mclsAppSettings.Connection.CreateCommand();
                var strSql = SqlSelect + " " + SqlWhere + " " + SqlSort;
                cmdL.CommandText = strSql;

                var rdr = cmdL.ExecuteReader();

                int rowIndex = 0;
                var sum1 = 0f;
                var sum2 = 0f;
                var sum3 = 0f;

                while (rdr.Read())
                {
                    var pstrLine = ParamString.FromDataReader(rdr);
                    // Distance, SumBusiness and PartPrivate must exist as columns in the result,
                    // or the indexer throws and the editor is disposed in the catch.
                    sum1 = sum1 + CFloat(rdr["Distance"]);
                    sum2 = sum2 + CFloat(rdr["SumBusiness"]);
                    sum3 = sum3 + CFloat(rdr["PartPrivate"]);
                    // Each result row becomes a parameter string and is inserted as detail row
                    // rowIndex.
                    frmEditor.SDTextControl.DetailRowInsert(sdtxControl, rowIndex, AppRoutines.CParamString2TxParamString(pstrLine), false, SDTextControl.enuExHandling.ShowErrAndResume);
                    rowIndex++;
                }
                rdr.Close();

                // Totals go into fields 200 to 203. For example, three rows with distances 10, 20
                // and 5 give 35 in field 200 and 3 in field 201.
                frmEditor.SDTextControl.FieldTextSetF(sdtxControl, 200, sum1);
                frmEditor.SDTextControl.FieldTextSetF(sdtxControl, 201, rowIndex);
                frmEditor.SDTextControl.FieldTextSetF(sdtxControl, 202, sum2);
                frmEditor.SDTextControl.FieldTextSetF(sdtxControl, 203, sum3);




                // Copies the content built in the server control into the visible editor, then
                // marks the document as unmodified.
                frmEditor.SDTextControl.AcceptFromServerControl();
                frmEditor.IsModified = false;
                if (!bPreview)
                {
                    frmEditor.DocumentPrint(false);
                    frmEditor.Dispose();
                }
                else
                {
                    // Preview moves the cursor to the start of the document, makes the editor
                    // visible and restores its saved window state.
                    frmEditor.SDTextControl.CursorHome();
                    frmEditor.Visible = true;
                    frmEditor.WindowState = state;
                }

                return;

            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
                // After a failure, the half-built editor is disposed.
                if (frmEditor != null) frmEditor.Dispose();
            }
            finally
            {
                // Resets the wait cursor on every exit path, including errors.
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// The group row shows the column caption, the group value and the child row count, for
        /// example "Name: X (Anzahl = 4)".
        /// </summary>
        private void GridView1_CustomDrawGroupRow(object sender, RowObjectCustomDrawEventArgs e)
        {
            GridView view = sender as GridView;
            GridGroupRowInfo info = e.Info as GridGroupRowInfo;
            string caption = info.Column.Caption;
            // Falls back to the column's ToString when it has no caption.
            if (string.IsNullOrEmpty(caption)) caption = info.Column.ToString();
            info.GroupText = caption + ": " + CString(info.EditValue) + " (Anzahl = " + view.GetChildRowCount(e.RowHandle) + ")";
        }

        private void GridView1_ShowGridMenu(object sender, GridMenuEventArgs e)
        {
            try
            {
                // The custom menu is used only for row and column menus.
                if (e.MenuType == GridMenuType.Row  || e.MenuType == GridMenuType.Column )
                {
                    // SetMenuSource is called before the menu is built so the menu acts on this
                    // grid.
                    mclsAppSettings.SetMenuSource(grdRecords);
                    mclsAppSettings.ContextMenue("GridStandard", false, true, true, true).Show(grdRecords, e.HitInfo.HitPoint);
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }
    }
}
