/*
 * Runs the first step of a data import wizard. The user picks a text, Excel or Access source, a
 * file, and either a delimiter or a sheet/table name, and can preview the contents in a banded
 * grid or fill these fields from an XML template. On continue, by button or Return, StartProcess
 * calls the Check method for the chosen source, which fills mSourceFields and miRows. It then
 * opens frmExchangeDocs2 modally with that state plus the constructor arguments, and closes this
 * form too if step 2 reports OK. The preview methods call the same Check methods before reading
 * the file, so the checks set miRows and mSourceFields for both paths.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Drawing;
using System.Xml;
using DevExpress.Utils;
using DevExpress.Skins;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraEditors;
using ZallaFen.Controls.IO;
using ZallaFen.XML;
using ZallaFen;
using static ZallaFen.ExHandler;
using static ZallaFen.DataTypes;

namespace ZenlaVik
{
    /// <summary>
	///    Datenimport: Schritt 1.
	/// </summary>
	/// <since>1.0.0</since>
    public class frmExchangeDocs1 : DevExpress.XtraEditors.XtraForm
    {
        #region Constants

        /// <summary>
        /// Value 0 matches the position of "Textdatei" in the cmbSource item list built in
        /// frmExchangeDocs1_Load and the index GetSourceIndex returns for text extensions.
        /// </summary>
        public const int cTextdatei = 0;

        #endregion

        #region Private Attrs

        /// <summary>
        /// Field names handed to step 2 as SourceFields. For text files they are the split first
        /// line; for Excel/Access they are the query's column names, joined with ";" and split
        /// again, so columns A and B give "A;B;" and the array {"A","B",""}.
        /// </summary>
        private string[] mSourceFields;
        /// <summary>
        /// Supplies window setup, messages, translation, licence checks and exception handling; it
        /// is also used in Dispose, so it must be set for the form's whole lifetime.
        /// </summary>
        private AppSettings mclsAppSettings;
        /// <summary>
        /// Not read by this form; it is only passed through to frmExchangeDocs2.
        /// </summary>
        private int miIdDocType;
        /// <summary>
        /// Positions table taken from the caller and passed unchanged to step 2.
        /// </summary>
        private System.Data.DataTable mdtPos;
        /// <summary>
        /// Optional text control, null when the three-argument constructor is used; passed to step
        /// 2.
        /// </summary>
        private SDTextControl mPsTextControl;
        /// <summary>
        /// Row count from the last Check call: for text files every line including the first
        /// (header plus 3 data lines gives 4), for Excel/Access the number of rows the query
        /// returned. It sets the progress maximum in PreviewTextfile and becomes iRows in step 2.
        /// </summary>
        private int miRows;
        private DevExpress.XtraEditors.SimpleButton btnSearchTextfile;
        private DevExpress.XtraEditors.PanelControl pnlStep;
        private System.Windows.Forms.Label lblStep;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private DevExpress.XtraEditors.SimpleButton btnCheckTextfile;
        private DevExpress.XtraGrid.GridControl grdPreview;
        private ZallaFen.Controls.IO.SDComboBox pcmbDelimiter;
        private System.Windows.Forms.Label lblDelimiter;
        private DevExpress.XtraEditors.CheckEdit chkFirstLine;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.SimpleButton btnCheck;
        private DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView GridView1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label lblInfo;
        private DevExpress.XtraEditors.ProgressBarControl progressBar1;
        private DevExpress.XtraEditors.SimpleButton btnOpenFile;
        private System.Windows.Forms.Label lblExcelVersion;
        private System.Windows.Forms.Label lblExcelSheet;
        private ZallaFen.Controls.IO.SDComboBox cmbSource;
        private ZallaFen.Controls.IO.SDTextBox txtTextfileId;
        private ZallaFen.Controls.IO.SDTextBox txtExcelSheet;
        private ZallaFen.Controls.IO.SDTextBox txtExcelVersion;
        private SimpleButton btnLoadInterface;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Path of the XML template loaded by ImportInterface; it stays empty until a template is
        /// loaded successfully, and is passed to step 2.
        /// </summary>
        private string mImportExportInterface = "";

		#endregion

        #region Public Attributes

        /// <summary>
        /// Insert position handed in by the caller and forwarded unchanged to step 2; -1 is the
        /// default when the caller sets nothing.
        /// </summary>
        public int miInsertAt = -1;
		/// <summary>
		/// Copied from step 2's form after its dialog closes, so the caller can read whether the
		/// whole import was confirmed.
		/// </summary>
		public bool mbOkClicked;

        #endregion

        #region Constructors

        /// <summary>
        /// Same as the four-argument constructor with no text control.
        /// </summary>
        public frmExchangeDocs1(AppSettings clsX, int idDocType, DataTable dtPos)
        {
            // Both constructors funnel into Init so the setup order is defined in one place.
            Init(clsX, idDocType, dtPos, null);
        }

        public frmExchangeDocs1(AppSettings clsX, int idDocType, DataTable dtPos, SDTextControl txControl)
        {
            Init(clsX, idDocType, dtPos, txControl);
        }

        #endregion

        #region Initializations

        /// <summary>
        /// Order matters here: SetFormValues is called before InitializeComponent creates the
        /// controls, and SetupForm after, so new steps must keep that sequence.
        /// </summary>
        private void Init(AppSettings clsX, int idDocType, DataTable dtPos, SDTextControl txControl)
        {
            mclsAppSettings = clsX;
            mclsAppSettings.SetFormValues(this);
            //
            // C#-Formular-Unterstützung: Aufruf für InitializeComponent
            //
            InitializeComponent();
            mclsAppSettings.SetupForm(this);
            // The remaining arguments are only stored; nothing reads them until StartProcess
            // builds the step 2 form.
            mPsTextControl = txControl;
            miIdDocType = idDocType;
            mdtPos = dtPos;
        }

        #endregion

        #region Overrides

        /// <summary>
        /// Supplies a custom border painter that uses the application-wide default font name.
        /// </summary>
        protected override DevExpress.Skins.XtraForm.FormPainter CreateFormBorderPainter()
        {
            return new ZallaFen.XtraFormPainter(this,
                LookAndFeel, ZallaFen.GlobalSettings.WinFormsDefaultFontName);
        }

        protected override void Dispose(bool disposing)
        {
            // Runs on every Dispose call, whatever the disposing flag, and before the components
            // are released; it pairs with SetFormValues in Init.
            mclsAppSettings.SetIniFormValues(this);
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        #endregion

        #region Private functions

        /// <summary>
        /// Context-Menu erzeugen, um Tabellen einer Excel- oder Access-Datei auszuwählen.
        /// </summary>
        /// <param name="lstNames">Liste der Tabellennamen</param>
        /// <returns>Kontext-Menu</returns>
        /// <remarks>
		/// Aufgerufen von: btnSearchTextfile_Click
		/// 
		/// Stand 25.11.04
        /// </remarks>
        private ContextMenuStrip CreateContextMenue(System.Collections.Generic.List<string> lstNames)
        {
            // Builds one menu item per name, with Name and Text both set to that name;
            // ToolStripMenuItem_Click later reads Name to fill the sheet/table box. Callers only
            // build the menu when the list is non-empty.
            ContextMenuStrip c = new ContextMenuStrip();
            c.Name = "TableNames";

            ToolStripMenuItem t;
            for (int i = 0; i < lstNames.Count; i++)
            {
                t = new ToolStripMenuItem();
                t.Name = lstNames[i];
                t.Text = lstNames[i];
                t.Click += new EventHandler(ToolStripMenuItem_Click);
                c.Items.Add(t);
            }
            return c;
        }

        /// <summary>
		/// Erstellung des Previews für Textdateien
        /// </summary>		
        private void PreviewTextfile()
        {
            // Reads the text file a second time after CheckTextfile has counted its lines,
            // building a string-only DataTable whose column 0 is a line label and whose later
            // columns hold the split fields.
            System.IO.StreamReader stFile = null;
            DataTable dtContent;
            DataColumn dcContent;
            string sLine = "";
            SDGridBand bndSource = new SDGridBand();

            // CheckTextfile runs first so miRows is current before it becomes the progress maximum
            // below.
            try
            {
                // Eingaben prüfen und Zeilenanzahl vor der Initialisierung der progressBar1 ermitteln
                CheckTextfile();

                int iFields;
                string sTrennzeichen = pcmbDelimiter.Text;

                iFields = 0;

                // Uses Encoding.Default, the same as CheckTextfile, so both readers see the same
                // lines.
                stFile = new System.IO.StreamReader(txtTextfileId.Text, System.Text.Encoding.Default);

                dtContent = new DataTable();

                progressBar1.Position = 0;
                progressBar1.Properties.Step = 1;
                progressBar1.Properties.PercentView = true;
                // One PerformStep per line read, so with miRows lines the bar ends exactly at its
                // maximum.
                progressBar1.Properties.Maximum = miRows;
                progressBar1.Properties.Minimum = 0;
                progressBar1.Update();

                // bndSource is a new band; clearing the view's bands and columns removes the
                // previous preview before new columns are attached.
                bndSource.Columns.Clear();
                GridView1.Bands.Clear();
                GridView1.Columns.Clear();
                bndSource.Caption = "Vorschau";
                bndSource.Name = "gridBand1";
                bndSource.OptionsBand.ShowCaption = false;

                // Steuerzeichen nach enum umsetzen
                if (sTrennzeichen == "TAB")
                {
                    // "TAB" is the combo's display text for the tab character; every other item is
                    // used as typed.
                    sTrennzeichen = "\t";
                }

                DataRow drNewRow;
                // iFields counts the lines read so far, so it is 0 only while the first line is
                // processed, and that case creates the columns.
                while ((sLine = stFile.ReadLine()) != null)
                {
                    if (sTrennzeichen == "\t")
                    {
                        sLine = sLine.Replace("\r\n", "\t");
                    }

                    string[] arrFieldNames;
                    // Each delimiter character splits, and empty fields are kept: "a;b;;c" with
                    // ";" gives four fields, the third empty.
                    arrFieldNames = sLine.Split(sTrennzeichen.ToCharArray());
                    drNewRow = dtContent.NewRow();

                    // erste Spalte erzeugen
                    if (iFields == 0)
                    {
                        dcContent = new DataColumn();
                        dcContent.DataType = System.Type.GetType("System.String");
                        dcContent.ColumnName = "Zeile";
                        dtContent.Columns.Add(dcContent);
                    }

                    DataColumn dcNewColumn;
                    for (int I = 0; I < arrFieldNames.Length; I++)
                    {
                        string sField;
                        sField = arrFieldNames[I];

                        if (iFields == 0)
                        {
                            // Data columns come from the first line, even when the checkbox is
                            // off. A later line with more fields than the first makes the indexer
                            // throw, and the catch below shows it; fewer fields leave the rest of
                            // the row DBNull. A repeated name in the first line makes Columns.Add
                            // throw a DuplicateNameException.
                            dcNewColumn = new DataColumn(sField, Type.GetType("System.String"));
                            dtContent.Columns.Add(dcNewColumn);

                            string sColCaption;
                            // The caption is "Feld 0", "Feld 1", and so on, unless the first line
                            // holds field names, in which case the field text itself is the
                            // caption.
                            sColCaption = "Feld " + I.ToString();
                            if (chkFirstLine.Checked)
                            {
                                sColCaption = sField;
                            }

                            ZallaFen.SDGridHelper.AddGridColumn(GridView1, bndSource, AppRoutines.GetDefaultColumn(sField, sColCaption, true, 50, false));
                        }

                        // Written for every line, but the row is only added to the table by the
                        // check below.
                        drNewRow[I + 1] = sField;
                    }

                    // The header line is dropped only when the checkbox says it holds field names;
                    // otherwise the first line is also shown as data.
                    if (iFields != 0 || chkFirstLine.Checked == false)
                    {
                        // The label is the zero-padded line index, so with a header the first data
                        // row reads "0001"; without one it reads "0000".
                        drNewRow[0] = iFields.ToString("0000");
                        dtContent.Rows.Add(drNewRow);
                    }

                    iFields++;
                    progressBar1.PerformStep();
                    progressBar1.Update();
                }

                // Pins the bar to full after the loop, whatever the step count reached.
                progressBar1.Position = miRows;

                // The band is added after its columns are filled, then the table is bound and the
                // data row count (header excluded) is shown.
                GridView1.Bands.Add(bndSource);
                grdPreview.DataSource = dtContent;
                lblInfo.Text = dtContent.Rows.Count.ToString() + " " + mclsAppSettings.Translate("Zeile(n)");
            }
            catch (System.Exception exc)
            {
                // Any failure, such as an unreadable file or a column overflow, ends the preview
                // here; the finally block still closes the reader.
                mclsAppSettings.ExHandler.ShowException(exc);
            }
            finally
            {
                if (stFile != null)
                {
                    stFile.Close();
                }
            }
        }

        /// <summary>
        /// Erstellung des Previews für Excel-Dateien
        /// </summary>		
        private void PreviewExcelfile()
        {
            // Previews an Excel sheet by querying it through SDExcel and binding the result;
            // unlike CheckExcelfile it passes the header checkbox as HDR.
            DataTable dt = null;
            SDExcel clsDynData = null;
            SDGridBand bndSource = new SDGridBand();

            try
            {
                dt = new DataTable();

                clsDynData = new SDExcel();

                // CheckExcelfile already reads the whole sheet once to fill mSourceFields and
                // miRows; if it fails, nothing here changes and the old preview stays.
                if (CheckExcelfile() == false)
                {
                    return;
                }

                progressBar1.Position = 0;
                progressBar1.Properties.Step = 1;
                progressBar1.Properties.PercentView = true;
                // Seven ProgressBarStep calls happen on the success path, and the bar is then set
                // to this maximum at the end.
                progressBar1.Properties.Maximum = 8;
                progressBar1.Properties.Minimum = 0;
                progressBar1.Update();

                // The view is cleared before the checks below, so an early return leaves the grid
                // without columns.
                bndSource.Columns.Clear();
                GridView1.Bands.Clear();
                GridView1.Columns.Clear();
                bndSource.Caption = "Vorschau";
                bndSource.Name = "gridBand1";
                bndSource.OptionsBand.ShowCaption = false;

                ProgressBarStep();
                //  Test ob Datei existiert
                if (System.IO.File.Exists(txtTextfileId.Text) == false)
                {
                    // Repeats the file and sheet checks from CheckExcelfile; each early return
                    // leaves the bar partly filled.
                    mclsAppSettings.DisplayMessage("Die angegebene Datei existiert nicht !");
                    return;
                }

                ProgressBarStep();
                // Überprüfung der Tabellennamens
                if (txtExcelSheet.Text == "")
                {
                    mclsAppSettings.DisplayMessage("Bitte geben Sie die zu importierende Seite an !");
                    return;
                }

                ProgressBarStep();
                // Verbindung zur Exceldatei öffnen
                clsDynData.ExcelPath = txtTextfileId.Text;
                clsDynData.ExcelSheet = txtExcelSheet.Text;
                // The version text is "8" by default and "12" after browsing to an .xlsx file;
                // CInt converts it for SDExcel.
                clsDynData.VersionExcel = ZallaFen.DataHandler.CInt(txtExcelVersion.Text);
                // HDR follows the checkbox, so "Yes" treats the sheet's first row as column names
                // and "No" keeps it as data.
                if (chkFirstLine.Checked)
                {
                    clsDynData.HDR = "Yes";
                }
                else
                {
                    clsDynData.HDR = "No";
                }

                ProgressBarStep();
                // Stops with a message if the named sheet is not in the workbook.
                if (clsDynData.SheetExists == false)
                {
                    mclsAppSettings.DisplayMessage("Die angegeben Seite existiert nicht !");
                    return;
                }

                // The query result replaces the empty table created above.
                ProgressBarStep();
                // Daten abfragen
                dt = clsDynData.Query();

                ProgressBarStep();
                // Verbindung zur Exceldatei schließen
                clsDynData.CloseConnection();
                ProgressBarStep();

                // Columns hinzufügen
                for (int ii = 0; ii < dt.Columns.Count; ii++)
                {
                    // Each result column becomes a grid column, with the source column name used
                    // as both field and caption.
                    ZallaFen.SDGridHelper.AddGridColumn(GridView1, bndSource, AppRoutines.GetDefaultColumn(dt.Columns[ii].ColumnName, dt.Columns[ii].ColumnName, true, 50, false));
                }

                // Fills the bar completely once all steps have run.
                progressBar1.Position = progressBar1.Properties.Maximum;

                GridView1.Bands.Add(bndSource);
                grdPreview.DataSource = dt;
                lblInfo.Text = dt.Rows.Count.ToString() + " " + mclsAppSettings.Translate("Zeile(n)");
            }
            catch (System.Exception exc)
            {
                // Query or connection failures are shown here; the grid then stays cleared.
                mclsAppSettings.ExHandler.ShowException(exc);
            }
        }

        /// <summary>
        /// Erstellung des Previews für Access-Dateien
        /// </summary>		
        private void PreviewAccessfile()
        {
            // Access version of the Excel preview: same flow, but a table name instead of a sheet,
            // and no HDR or version setting.
            DataTable dt = null;
            SDAccess clsDynData = null;
            SDGridBand bndSource = new SDGridBand();

            try
            {
                dt = new DataTable();

                clsDynData = new SDAccess();

                if (CheckAccessfile() == false)
                {
                    return;
                }

                progressBar1.Position = 0;
                progressBar1.Properties.Step = 1;
                progressBar1.Properties.PercentView = true;
                // Five ProgressBarStep calls happen on the success path before the bar is set to
                // this maximum.
                progressBar1.Properties.Maximum = 6;
                progressBar1.Properties.Minimum = 0;
                progressBar1.Update();

                bndSource.Columns.Clear();
                GridView1.Bands.Clear();
                GridView1.Columns.Clear();
                bndSource.Caption = "Vorschau";
                bndSource.Name = "gridBand1";
                bndSource.OptionsBand.ShowCaption = false;

                ProgressBarStep();
                //  Test ob Datei existiert
                if (System.IO.File.Exists(txtTextfileId.Text) == false)
                {
                    mclsAppSettings.DisplayMessage("Die angegebene Datei existiert nicht !");
                    return;
                }

                ProgressBarStep();
                // Überprüfung der Tabellennamens
                if (txtExcelSheet.Text == "")
                {
                    mclsAppSettings.DisplayMessage("Bitte geben Sie die zu importierende Tabelle an !");
                    return;
                }

                ProgressBarStep();
                // Verbindung zur Accessdatei öffnen
                clsDynData.AccessPath = txtTextfileId.Text;
                // txtExcelSheet holds the Access table name, because the same box is relabelled
                // for Access in cmbSource_SelectedIndexChanged.
                clsDynData.AccessTable = txtExcelSheet.Text;
                // Stops with a message if the table is not in the database.
                if (clsDynData.TableExists == false)
                {
                    mclsAppSettings.DisplayMessage("Die angegeben Tabelle existiert nicht !");
                    return;
                }

                // Daten abfragen
                dt = clsDynData.Query();
                ProgressBarStep();
                // Verbindung zur Accessdatei schließen
                clsDynData.CloseConnection();
                ProgressBarStep();

                // Columns hinzufügen
                for (int ii = 0; ii < dt.Columns.Count; ii++)
                {
                    // Grid columns mirror the query's column names, as in the Excel preview.
                    ZallaFen.SDGridHelper.AddGridColumn(GridView1, bndSource, AppRoutines.GetDefaultColumn(dt.Columns[ii].ColumnName, dt.Columns[ii].ColumnName, true, 50, false));
                }

                progressBar1.Position = progressBar1.Properties.Maximum;

                GridView1.Bands.Add(bndSource);
                grdPreview.DataSource = dt;
                lblInfo.Text = dt.Rows.Count.ToString() + " " + mclsAppSettings.Translate("Zeile(n)");
            }
            catch (System.Exception exc)
            {
                mclsAppSettings.ExHandler.ShowException(exc);
            }
        }

        /// <summary>
        /// Ermittlung des Parameters für die Sichervorauswahl
        /// </summary>		
        /// <remarks>
        /// Aufgerufen von: ImportInterface
        /// </remarks>
        private int GetSourceIndex(string sExtension)
        {
            // Maps a file extension to a cmbSource index: 0 text, 1 Excel, 2 Access, 3 for xml;
            // unknown extensions give -1, which callers treat as "keep the current selection". The
            // match is case-sensitive, so "xlsx" gives 1 but "XLSX" gives -1.
            int iSource = -1;

            try
            {
                switch (sExtension)
                {
                    case "xls":
                    case "xlsx":
                        iSource = 1;
                        break;
                    case "mdb":
                    case "accdb":
                        iSource = 2;
                        break;
                    case "pst":
                    case "txt":
                    case "csv":
                        iSource = 0;
                        break;
                    case "xml":
                        iSource = 3;
                        break;

                }
                return iSource;
            }
            catch (System.Exception)
            {
                return iSource;
            }
        }

        /// <summary>
        /// Ermittlung des Index für das Trennzeichen
        /// </summary>		
        /// <remarks>
        /// Aufgerufen von: ImportInterface
        /// </remarks>
        private int GetDelimiterIndex(string sDelimiter)
        {
            // Maps a delimiter to its position in the pcmbDelimiter item list (";", ",", "TAB",
            // "/", "%"); a real tab and the text "TAB" both give 2, and anything else gives -1.
            int iDelimiter = -1;

            try
            {
                switch (sDelimiter)
                {
                    case ";":
                        iDelimiter = 0;
                        break;
                    case ",":
                        iDelimiter = 1;
                        break;
                    case "\t":
                    case "TAB":
                        iDelimiter = 2;
                        break;
                    case "/":
                        iDelimiter = 3;
                        break;
                    case "%":
                        iDelimiter = 4;
                        break;
                }
                return iDelimiter;
            }
            catch (System.Exception)
            {
                return iDelimiter;
            }
        }

        /// <summary>
        /// Weiterleitung Schritt 2
        /// </summary>		
        private void StartProcess()
        {
            // Validates the chosen source, then hands all step-1 state to frmExchangeDocs2 and
            // shows it modally.
            try
            {
                // Passed to step 2 as Delimiter; with "TAB" it holds the single tab character.
                char[] cDelimiter;
                string sDelimiter;

                // Übernehme Trennzeichen aus Dropdown
                sDelimiter = pcmbDelimiter.Text;

                // Steuerzeichen nach enum umsetzen
                if (sDelimiter == "TAB")
                {
                    sDelimiter = "\t";
                }

                // Split kann nur Char verarbeiten
                cDelimiter = sDelimiter.ToCharArray();

                // Überprüfung der Datenquelle abfragen
                switch (cmbSource.SelectedItem.ToString())
                {
                    // CheckTextfile returns nothing, so this branch has no early return; it
                    // refreshes mSourceFields and miRows from the file before step 2 opens.
                    case "Textdatei":
                        CheckTextfile();
                        break;
                    case "Excel":
                        // For Excel and Access a failed check keeps the user on step 1.
                        if (CheckExcelfile() == false)
                        {
                            return;
                        }
                        break;
                    case "Access":
                        if (CheckAccessfile() == false)
                        {
                            return;
                        }
                        break;
                }

                // mSourceFields and miRows come from the Check call just above, so step 2 always
                // sees the current file.
                frmExchangeDocs2 frm = new frmExchangeDocs2(mclsAppSettings, miIdDocType, mdtPos, mPsTextControl)
                {
                    // Übernehme Eingaben aus Step 1
                	Text = this.Text,
                	miInsertAt = miInsertAt,
                	SourceFields = mSourceFields,
                	Delimiter = cDelimiter,
                	TextfileId = txtTextfileId.Text,
                	iRows = miRows,
                	FirstLineContainsFieldnames = chkFirstLine.Checked,
                	mImportExportInterface = mImportExportInterface
                };
                // Only Excel needs the sheet name and numeric version.
                if (cmbSource.SelectedItem.ToString() == "Excel")
                {
                    frm.ExcelSheet = txtExcelSheet.Text;
                    frm.ExcelVersion = ZallaFen.DataHandler.CInt(txtExcelVersion.Text);
                }

                if (cmbSource.SelectedItem.ToString() == "Access")
                {
                    // Access reuses the ExcelSheet property to carry its table name.
                    frm.ExcelSheet = txtExcelSheet.Text;
                }

                // Blocks until step 2 closes; its mbOkClicked is read before it is disposed.
                frm.ShowDialog();

                mbOkClicked = frm.mbOkClicked;
                frm.Dispose();

                // Only a confirmed step 2 closes this form; otherwise the user stays here to
                // change inputs.
                if (mbOkClicked)
                {
                    Close();
                }
            }
            catch (System.Exception exc)
            {
                // Any exception from the checks or from step 2 is shown, and the form stays open.
                mclsAppSettings.ExHandler.ShowException(exc);
            }
        }

        /// <summary>
        /// Prüfung der Eingaben
        /// </summary>		
        /// <remarks>
        /// 	<para>Aufgerufen von: StartProcess / PreviewTextfile</para>
        /// 	<para>Stand 18.11.04</para>
        /// </remarks>
        private void CheckTextfile()
        {

            // Validates the delimiter, reads the first line into mSourceFields and counts all
            // lines into miRows.
            System.IO.StreamReader stFile = null;
            string sLine;

            try
            {
                // Clears the row count label so a stale value from a previous preview is not
                // shown.
                lblInfo.Text = "";

                // Übernehme Trennzeichen aus Dropdown
                string tTrennzeichen;
                tTrennzeichen = pcmbDelimiter.Text;

                // Steuerzeichen nach enum umsetzen
                if (tTrennzeichen == "TAB")
                {
                    // After this conversion the delimiter is passed to DataHandler.CheckValue with
                    // the bounds 1 and 1 and the delimiter label's text.
                    tTrennzeichen = "\t";
                }

                // Trennzeichen immer prüfen!
                DataHandler.CheckValue(tTrennzeichen, enuSDTypeCodes.NonUnicodeString, 1, 1, mclsAppSettings.ExHandler.cRTExcept, lblDelimiter.Text);

                // Opened separately from PreviewTextfile's reader and closed in the finally block.
                stFile = new System.IO.StreamReader(txtTextfileId.Text, System.Text.Encoding.Default);

                sLine = "";
                if (tTrennzeichen == "\t")
                {
                    sLine = stFile.ReadLine().Replace("\r\n", "\t");
                }
                else
                {
                    sLine = stFile.ReadLine();
                }

                // An empty first line is reported as a wrong format through ThrowException.
                if (DataHandler.CString(sLine) == "")
                {
                    mclsAppSettings.ExHandler.ThrowException(enuMsgNoPs.IUAppWrongFormat);
                }

                // The first line's fields become mSourceFields whether or not the checkbox marks
                // it as a header: "Name;Ort;PLZ" with ";" gives three entries.
                mSourceFields = sLine.Split(tTrennzeichen.ToCharArray());

                // Ermittlung der Zeilenanzahl
                int iLine = 1;
                // iLine starts at 1 for the first line already read and adds one per further line
                // until ReadLine returns null.
                while ((sLine = stFile.ReadLine()) != null)
                    iLine += 1;

                miRows = iLine;
            }
            catch (System.Exception exc)
            {
                // Exceptions go to HandleException with the runtime flag; the finally block still
                // closes the reader.
                mclsAppSettings.ExHandler.HandleException(exc, mclsAppSettings.ExHandler.cRTExcept);
            }
            finally
            {
                // Datei schliessen
                if ((stFile != null))
                {
                    stFile.Close();
                }
            }
        }

        /// <summary>
        /// Prüfung der Eingaben für Excelimport
        /// </summary>		
        private bool CheckExcelfile()
        {
            // Opens the sheet, reads it fully, and derives mSourceFields and miRows; it returns
            // false after showing a message on any failed check.
            DataTable dt = null;
            SDExcel clsDynData = null;

            // Separator used both to join and to split the column names below.
            string sLitSource = ";";
            string sLitCol = "";

            try
            {
                dt = new DataTable();

                clsDynData = new SDExcel();

                lblInfo.Text = "";

                // The licence check runs before any file access; a false result ends the check
                // with no further message here.
                if (mclsAppSettings.DemoLicenceHandler("ExportMSOffice") == false)
                {
                    return false;
                }

                //  Test ob Datei existiert
                if (System.IO.File.Exists(txtTextfileId.Text) == false)
                {
                    mclsAppSettings.DisplayMessage("Die angegebene Datei existiert nicht !");
                    return false;
                }

                // Überprüfung der Tabellennamens
                if (txtExcelSheet.Text == "")
                {
                    mclsAppSettings.DisplayMessage("Bitte geben Sie die zu importierende Seite an !");
                    return false;
                }

                // HDR is not set here, so the column names depend on SDExcel's own default.
                clsDynData.ExcelPath = txtTextfileId.Text;
                clsDynData.ExcelSheet = txtExcelSheet.Text;
                clsDynData.VersionExcel = ZallaFen.DataHandler.CInt(txtExcelVersion.Text);

                if (clsDynData.SheetExists == false)
                {
                    mclsAppSettings.DisplayMessage("Die angegeben Seite existiert nicht !");
                    return false;
                }
                // Daten abfragen
                dt = clsDynData.Query();

                // The connection is closed right after the query; only the returned table is used
                // afterwards.
                clsDynData.CloseConnection();

                // Feldnamen an Funktion uebergeden
                for (int i = 0; i < dt.Columns.Count; i++)
                {
                    // A column name that itself contains ";" would be split into extra entries by
                    // the Split below.
                    sLitCol = sLitCol + dt.Columns[i].ColumnName + ";";
                }

                mSourceFields = sLitCol.Split(sLitSource.ToCharArray());

                // Counts data rows only, unlike the text-file count, which includes the first
                // line.
                miRows = dt.Rows.Count;

                return true;
            }
            catch (System.Exception exc)
            {
                // Exceptions are passed to HandleException and the check reports false.
                mclsAppSettings.ExHandler.HandleException(exc, mclsAppSettings.ExHandler.cRTExcept);
                return false;
            }
        }

        /// <summary>
        /// Prüfung der Eingaben für Accessimport
        /// </summary>		
        private bool CheckAccessfile()
        {
            // Access counterpart of CheckExcelfile, with the same licence key, messages and result
            // handling.
            DataTable dt = null;
            SDAccess clsDynData = null;

            string sLitSource = ";";
            string sLitCol = "";

            try
            {
                dt = new DataTable();

                clsDynData = new SDAccess();

                lblInfo.Text = "";

                if (mclsAppSettings.DemoLicenceHandler("ExportMSOffice") == false)
                {
                    return false;
                }

                //  Test ob Datei existiert
                if (System.IO.File.Exists(txtTextfileId.Text) == false)
                {
                    mclsAppSettings.DisplayMessage("Die angegebene Datei existiert nicht !");
                    return false;
                }

                // Überprüfung der Tabellennamens
                if (txtExcelSheet.Text == "")
                {
                    mclsAppSettings.DisplayMessage("Bitte geben Sie die zu importierende Tabelle an !");
                    return false;
                }

                clsDynData.AccessPath = txtTextfileId.Text;
                clsDynData.AccessTable = txtExcelSheet.Text;

                if (clsDynData.TableExists == false)
                {
                    mclsAppSettings.DisplayMessage("Die angegeben Tabelle existiert nicht !");
                    // The connection is closed before returning when the table is missing.
                    clsDynData.CloseConnection();
                    return false;
                }

                // Daten abfragen
                dt = clsDynData.Query();

                clsDynData.CloseConnection();

                // Feldnamen an Funktion uebergeden
                for (int i = 0; i < dt.Columns.Count; i++)
                {
                    sLitCol = sLitCol + dt.Columns[i].ColumnName + ";";
                }

                // Same join-then-split as the Excel check, with the same trailing empty entry.
                mSourceFields = sLitCol.Split(sLitSource.ToCharArray());

                // Data rows returned by the query, used as iRows in step 2.
                miRows = dt.Rows.Count;

                return true;
            }
            catch (System.Exception exc)
            {
                mclsAppSettings.ExHandler.HandleException(exc, mclsAppSettings.ExHandler.cRTExcept);
                return false;
            }
        }

        /// <summary>
        /// Fortschrittsanzeige steppen
        /// </summary>		
        /// <remarks>
        /// Aufgerufen von: PreviewExcelfile / PreviewAccessfile
		/// 
		/// Stand: 08.07.2008
        /// </remarks>
        private void ProgressBarStep()
        {
            // Advances by the configured Step of 1; Update repaints the bar at once, since the
            // preview work runs on the UI thread.
            progressBar1.PerformStep();
            progressBar1.Update();
        }

        /// <summary>
        /// Lädt ein ZenlaVik-Importinterface
        /// </summary>
        /// <returns>True wenn alle Daten gültig waren</returns>
        private bool ImportInterface()
        {
            // Becomes true once a Datas element has been processed; the template path is stored
            // only then.
            bool bResult = false;

            try
            {
                // A separate dialog, so openFileDialog1's title and filter for source files stay
                // as they were.
                System.Windows.Forms.OpenFileDialog clsOpenFile = new System.Windows.Forms.OpenFileDialog();
                // Dialog-Objekt erstellen
                clsOpenFile.Title = "XML Vorlage suchen";
                clsOpenFile.Filter = "XML (*.xml)|*.xml";
                clsOpenFile.AddExtension = true;
                clsOpenFile.CheckFileExists = true;
                clsOpenFile.FileName = "";
                DialogResult dr;
                //Überprüfung der Dialogergebnisse
                dr = clsOpenFile.ShowDialog();
                // Continues only when the user confirms a file.
                if (dr == System.Windows.Forms.DialogResult.OK && clsOpenFile.FileName != "")
                {
                    SDXML clsXML = new SDXML(clsOpenFile.FileName);
                    // Files that fail the ZenlaVik document check get "Falsches Format!" and no
                    // field is changed.
                    if (clsXML.IsZenlaVikXmlDocument == true)
                    {
                        clsXML.GetDocument();

                        // The document must contain at least one ImportExportInterface node;
                        // otherwise the same format message is shown.
                        XmlNodeList clsNodeListImportExportInterface;

                        // Auslesen ImportExportInterface
                        clsNodeListImportExportInterface = clsXML.NodeList("ImportExportInterface");
                        //  Check ob Knoten vorhanden
                        if (clsNodeListImportExportInterface.Count != 0)
                        {
                            XmlNodeList clsNodeListDatas;

                            // Auslesen Datas
                            clsNodeListDatas = clsXML.NodeList("Datas");

                            //  Check ob Knoten vorhanden
                            if ((clsNodeListDatas != null))
                            {
                                int i;
                                ZallaFen.ParamString clsParam;

                                // Only nodes named Datas are processed; each child is matched by
                                // name and read through its attributes.
                                for (i = 0; i < clsNodeListDatas.Count; i++)
                                {
                                    if (clsNodeListDatas[i].Name == "Datas")
                                    {
                                        int j;

                                        for (j = 0; j < clsNodeListDatas[i].ChildNodes.Count; j++)
                                        {
                                            // The attributes are read into a ParamString before
                                            // the name tests, so each child below reads its values
                                            // from clsParam.
                                            clsParam = clsXML.GetAttributes(clsNodeListDatas[i].ChildNodes[j]);
                                            // The source is selected before the path is written,
                                            // because changing cmbSource clears txtTextfileId. For
                                            // example, Extension "csv" selects index 0
                                            // (Textdatei), then Value fills the path.
                                            if (clsNodeListDatas[i].ChildNodes[j].Name == "Path")
                                            {
                                                if (GetSourceIndex((clsParam.GetValue("Extension")).ToString()) != -1)
                                                {
                                                    cmbSource.SelectedIndex = GetSourceIndex((clsParam.GetValue("Extension")).ToString());
                                                }

                                                txtTextfileId.Text = (clsParam.GetValue("Value")).ToString();
                                            }
                                            if (clsNodeListDatas[i].ChildNodes[j].Name == "Delimiter")
                                            {
                                                // An unknown delimiter leaves the current selection
                                                // in place.
                                                if (GetDelimiterIndex((clsParam.GetValue("Value")).ToString()) != -1)
                                                {
                                                    pcmbDelimiter.SelectedIndex = GetDelimiterIndex((clsParam.GetValue("Value")).ToString());
                                                }
                                            }
                                            if (clsNodeListDatas[i].ChildNodes[j].Name == "FirstLineContainsFieldnames")
                                            {
                                                // DataHandler.CBoolean converts the attribute text
                                                // to the checkbox state.
                                                chkFirstLine.Checked = DataHandler.CBoolean((clsParam.GetValue("Value")).ToString());
                                            }
                                            if (clsNodeListDatas[i].ChildNodes[j].Name == "ExcelSheet")
                                            {
                                                // Used as the sheet name for Excel or the table name
                                                // for Access.
                                                txtExcelSheet.Text = (clsParam.GetValue("Value")).ToString();
                                            }
                                            if (clsNodeListDatas[i].ChildNodes[j].Name == "ExcelVersion")
                                            {
                                                txtExcelVersion.Text = (clsParam.GetValue("Value")).ToString();
                                            }
                                        }

                                        // Set even when the Datas element has no children, so an
                                        // empty template still counts as loaded.
                                        bResult = true;
                                    }
                                }

                                if (bResult == true)
                                {
                                    // Step 2 receives this path through mImportExportInterface.
                                    mImportExportInterface = clsOpenFile.FileName;
                                }
                            }
                        }
                        else
                        {
                            mclsAppSettings.DisplayMessage("Falsches Format!");
                        }
                    }
                    else
                    {
                        mclsAppSettings.DisplayMessage("Falsches Format!");
                    }
                }

                // The preview is not refreshed here; the user must run it again for the loaded
                // settings.
                return bResult;
            }
            catch (System.Exception exc)
            {
                // XML read errors are shown, and the result reflects whatever was loaded before
                // the failure.
                mclsAppSettings.ExHandler.ShowException(exc);
                return bResult;
            }
        }

        #endregion

        /// <summary>
        /// Builds the layout. The field-names checkbox starts checked, the delimiter items are in
        /// the order GetDelimiterIndex expects, and the sheet and version controls start hidden.
        /// KeyPreview is on, so frmExchangeDocs1_KeyDown sees keys before the focused control.
        /// </summary>
        private void InitializeComponent()
        {
            SuperToolTip superToolTip1 = new SuperToolTip();
            ToolTipTitleItem toolTipTitleItem1 = new ToolTipTitleItem();
            SuperToolTip superToolTip2 = new SuperToolTip();
            ToolTipTitleItem toolTipTitleItem3 = new ToolTipTitleItem();
            SuperToolTip superToolTip3 = new SuperToolTip();
            ToolTipTitleItem toolTipTitleItem4 = new ToolTipTitleItem();
            SuperToolTip superToolTip4 = new SuperToolTip();
            ToolTipTitleItem toolTipTitleItem5 = new ToolTipTitleItem();
            chkFirstLine = new DevExpress.XtraEditors.CheckEdit();
            lblDelimiter = new System.Windows.Forms.Label();
            pcmbDelimiter = new ZallaFen.Controls.IO.SDComboBox();
            grdPreview = new DevExpress.XtraGrid.GridControl();
            GridView1 = new DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView();
            btnCheckTextfile = new DevExpress.XtraEditors.SimpleButton();
            btnSearchTextfile = new DevExpress.XtraEditors.SimpleButton();
            pnlStep = new DevExpress.XtraEditors.PanelControl();
            cmbSource = new ZallaFen.Controls.IO.SDComboBox();
            lblStep = new System.Windows.Forms.Label();
            btnCancel = new DevExpress.XtraEditors.SimpleButton();
            btnCheck = new DevExpress.XtraEditors.SimpleButton();
            openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            panelControl1 = new DevExpress.XtraEditors.PanelControl();
            txtTextfileId = new ZallaFen.Controls.IO.SDTextBox();
            txtExcelSheet = new ZallaFen.Controls.IO.SDTextBox();
            txtExcelVersion = new ZallaFen.Controls.IO.SDTextBox();
            lblExcelVersion = new System.Windows.Forms.Label();
            lblExcelSheet = new System.Windows.Forms.Label();
            btnOpenFile = new DevExpress.XtraEditors.SimpleButton();
            progressBar1 = new DevExpress.XtraEditors.ProgressBarControl();
            panel1 = new System.Windows.Forms.Panel();
            btnLoadInterface = new DevExpress.XtraEditors.SimpleButton();
            lblInfo = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)chkFirstLine.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)pcmbDelimiter.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)grdPreview).BeginInit();
            ((System.ComponentModel.ISupportInitialize)GridView1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)pnlStep).BeginInit();
            pnlStep.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)cmbSource.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)panelControl1).BeginInit();
            panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)txtTextfileId.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtExcelSheet.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtExcelVersion.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)progressBar1.Properties).BeginInit();
            panel1.SuspendLayout();
            SuspendLayout();
            // 
            // chkFirstLine
            // 
            chkFirstLine.EditValue = true;
            chkFirstLine.Location = new System.Drawing.Point(12, 86);
            chkFirstLine.Name = "chkFirstLine";
            chkFirstLine.Properties.Appearance.Options.UseFont = true;
            chkFirstLine.Properties.Caption = "  Erste Zeile enthält Feldnamen";
            chkFirstLine.Size = new System.Drawing.Size(262, 19);
            chkFirstLine.TabIndex = 3;
            // 
            // lblDelimiter
            // 
            lblDelimiter.Location = new System.Drawing.Point(12, 35);
            lblDelimiter.Name = "lblDelimiter";
            lblDelimiter.Size = new System.Drawing.Size(93, 17);
            lblDelimiter.TabIndex = 11;
            lblDelimiter.Text = "Feldtrennzeichen";
            // 
            // pcmbDelimiter
            // 
            pcmbDelimiter.DataField = "";
            pcmbDelimiter.DataSource = null;
            pcmbDelimiter.DisplayMember = "";
            pcmbDelimiter.EditValueAsSelected = false;
            pcmbDelimiter.Location = new System.Drawing.Point(15, 56);
            pcmbDelimiter.MaxLength = 0;
            pcmbDelimiter.Name = "pcmbDelimiter";
            pcmbDelimiter.Properties.Items.AddRange(new object[] { ";", ",", "TAB", "/", "%" });
            pcmbDelimiter.ReadOnly = false;
            pcmbDelimiter.Size = new System.Drawing.Size(90, 20);
            pcmbDelimiter.TabIndex = 27;
            pcmbDelimiter.TypeCode = 0;
            pcmbDelimiter.UseParentFont = true;
            pcmbDelimiter.ValueMember = "";
            // 
            // grdPreview
            // 
            grdPreview.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            grdPreview.Location = new System.Drawing.Point(9, 115);
            grdPreview.MainView = GridView1;
            grdPreview.Name = "grdPreview";
            grdPreview.Size = new System.Drawing.Size(478, 156);
            grdPreview.TabIndex = 9;
            grdPreview.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { GridView1 });
            // 
            // GridView1
            // 
            GridView1.GridControl = grdPreview;
            GridView1.Name = "GridView1";
            GridView1.OptionsMenu.ShowGroupSummaryEditorItem = true;
            GridView1.OptionsView.ShowBands = false;
            GridView1.OptionsView.ShowGroupPanel = false;
            // 
            // btnCheckTextfile
            // 
            btnCheckTextfile.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            btnCheckTextfile.Appearance.Options.UseFont = true;
            btnCheckTextfile.Location = new System.Drawing.Point(407, 82);
            btnCheckTextfile.Name = "btnCheckTextfile";
            btnCheckTextfile.Size = new System.Drawing.Size(80, 24);
            btnCheckTextfile.TabIndex = 8;
            btnCheckTextfile.Text = "Vorschau";
            btnCheckTextfile.Click += new EventHandler(btnCheckTextfile_Click);
            // 
            // btnSearchTextfile
            // 
            btnSearchTextfile.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            btnSearchTextfile.Location = new System.Drawing.Point(436, 6);
            btnSearchTextfile.Name = "btnSearchTextfile";
            btnSearchTextfile.Size = new System.Drawing.Size(22, 22);
            toolTipTitleItem1.Text = "Datei suchen";
            superToolTip1.Items.Add(toolTipTitleItem1);
            btnSearchTextfile.SuperTip = superToolTip1;
            btnSearchTextfile.TabIndex = 7;
            btnSearchTextfile.Text = "...";
            btnSearchTextfile.Click += new EventHandler(btnSearchTextfile_Click);
            // 
            // pnlStep
            // 
            pnlStep.Appearance.BackColor = System.Drawing.SystemColors.Control;
            pnlStep.Appearance.Options.UseBackColor = true;
            pnlStep.Controls.Add(cmbSource);
            pnlStep.Controls.Add(lblStep);
            pnlStep.Dock = System.Windows.Forms.DockStyle.Top;
            pnlStep.Location = new System.Drawing.Point(0, 0);
            pnlStep.Name = "pnlStep";
            pnlStep.Size = new System.Drawing.Size(495, 37);
            pnlStep.TabIndex = 23;
            // 
            // cmbSource
            // 
            cmbSource.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            cmbSource.DataField = "";
            cmbSource.DataSource = null;
            cmbSource.DisplayMember = "";
            cmbSource.EditValueAsSelected = false;
            cmbSource.Location = new System.Drawing.Point(207, 8);
            cmbSource.MaxLength = 0;
            cmbSource.Name = "cmbSource";
            cmbSource.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            cmbSource.ReadOnly = false;
            cmbSource.Size = new System.Drawing.Size(280, 20);
            cmbSource.TabIndex = 1;
            cmbSource.TypeCode = 0;
            cmbSource.UseParentFont = true;
            cmbSource.ValueMember = "";
            cmbSource.SelectedIndexChanged += new EventHandler(cmbSource_SelectedIndexChanged);
            // 
            // lblStep
            // 
            lblStep.BackColor = System.Drawing.Color.Transparent;
            lblStep.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lblStep.ForeColor = System.Drawing.SystemColors.WindowText;
            lblStep.Location = new System.Drawing.Point(4, 9);
            lblStep.Name = "lblStep";
            lblStep.Size = new System.Drawing.Size(226, 17);
            lblStep.TabIndex = 21;
            lblStep.Text = "1. Datenquelle wählen";
            lblStep.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnCancel
            // 
            btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            btnCancel.Location = new System.Drawing.Point(440, 28);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem3.Text = "Abbrechen";
            superToolTip2.Items.Add(toolTipTitleItem3);
            btnCancel.SuperTip = superToolTip2;
            btnCancel.TabIndex = 13;
            btnCancel.Click += new EventHandler(btnCancel_Click);
            // 
            // btnCheck
            // 
            btnCheck.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            btnCheck.Location = new System.Drawing.Point(394, 28);
            btnCheck.Name = "btnCheck";
            btnCheck.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem4.Text = "Weiter";
            superToolTip3.Items.Add(toolTipTitleItem4);
            btnCheck.SuperTip = superToolTip3;
            btnCheck.TabIndex = 12;
            btnCheck.Click += new EventHandler(btnCheck_Click);
            // 
            // panelControl1
            // 
            panelControl1.Appearance.ForeColor = System.Drawing.Color.Black;
            panelControl1.Appearance.Options.UseForeColor = true;
            panelControl1.Controls.Add(txtTextfileId);
            panelControl1.Controls.Add(txtExcelSheet);
            panelControl1.Controls.Add(txtExcelVersion);
            panelControl1.Controls.Add(lblExcelVersion);
            panelControl1.Controls.Add(lblExcelSheet);
            panelControl1.Controls.Add(pcmbDelimiter);
            panelControl1.Controls.Add(btnOpenFile);
            panelControl1.Controls.Add(progressBar1);
            panelControl1.Controls.Add(panel1);
            panelControl1.Controls.Add(btnSearchTextfile);
            panelControl1.Controls.Add(chkFirstLine);
            panelControl1.Controls.Add(grdPreview);
            panelControl1.Controls.Add(lblDelimiter);
            panelControl1.Controls.Add(btnCheckTextfile);
            panelControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            panelControl1.Location = new System.Drawing.Point(0, 37);
            panelControl1.Name = "panelControl1";
            panelControl1.Size = new System.Drawing.Size(495, 365);
            panelControl1.TabIndex = 25;
            // 
            // txtTextfileId
            // 
            txtTextfileId.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            txtTextfileId.DataField = "";
            txtTextfileId.Location = new System.Drawing.Point(14, 7);
            txtTextfileId.MaxLength = 0;
            txtTextfileId.Name = "txtTextfileId";
            txtTextfileId.Properties.NullValuePromptAlwaysVisible = false;
            txtTextfileId.Size = new System.Drawing.Size(413, 20);
            txtTextfileId.TabIndex = 26;
            txtTextfileId.TypeCode = 0;
            txtTextfileId.UseParentFont = true;
            // 
            // txtExcelSheet
            // 
            txtExcelSheet.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            txtExcelSheet.DataField = "";
            txtExcelSheet.Location = new System.Drawing.Point(235, 35);
            txtExcelSheet.MaxLength = 0;
            txtExcelSheet.Name = "txtExcelSheet";
            txtExcelSheet.Properties.NullValuePromptAlwaysVisible = false;
            txtExcelSheet.Size = new System.Drawing.Size(132, 20);
            txtExcelSheet.TabIndex = 28;
            txtExcelSheet.TypeCode = 0;
            txtExcelSheet.UseParentFont = true;
            txtExcelSheet.Visible = false;
            // 
            // txtExcelVersion
            // 
            txtExcelVersion.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            txtExcelVersion.DataField = "";
            txtExcelVersion.Location = new System.Drawing.Point(235, 60);
            txtExcelVersion.MaxLength = 0;
            txtExcelVersion.Name = "txtExcelVersion";
            txtExcelVersion.Properties.NullValuePromptAlwaysVisible = false;
            txtExcelVersion.Size = new System.Drawing.Size(39, 20);
            txtExcelVersion.TabIndex = 29;
            txtExcelVersion.TypeCode = 0;
            txtExcelVersion.UseParentFont = true;
            txtExcelVersion.Visible = false;
            // 
            // lblExcelVersion
            // 
            lblExcelVersion.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            lblExcelVersion.Location = new System.Drawing.Point(148, 61);
            lblExcelVersion.Name = "lblExcelVersion";
            lblExcelVersion.Size = new System.Drawing.Size(47, 17);
            lblExcelVersion.TabIndex = 26;
            lblExcelVersion.Text = "Version";
            lblExcelVersion.Visible = false;
            // 
            // lblExcelSheet
            // 
            lblExcelSheet.Location = new System.Drawing.Point(148, 38);
            lblExcelSheet.Name = "lblExcelSheet";
            lblExcelSheet.Size = new System.Drawing.Size(81, 17);
            lblExcelSheet.TabIndex = 24;
            lblExcelSheet.Text = "Sheet / Blatt";
            lblExcelSheet.Visible = false;
            // 
            // btnOpenFile
            // 
            btnOpenFile.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            btnOpenFile.Location = new System.Drawing.Point(465, 6);
            btnOpenFile.Name = "btnOpenFile";
            btnOpenFile.Size = new System.Drawing.Size(22, 22);
            toolTipTitleItem5.Text = "Datei öffnen";
            superToolTip4.Items.Add(toolTipTitleItem5);
            btnOpenFile.SuperTip = superToolTip4;
            btnOpenFile.TabIndex = 21;
            btnOpenFile.Click += new EventHandler(btnOpenFile_Click);
            // 
            // progressBar1
            // 
            progressBar1.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            progressBar1.Location = new System.Drawing.Point(9, 275);
            progressBar1.Name = "progressBar1";
            progressBar1.Size = new System.Drawing.Size(478, 9);
            progressBar1.TabIndex = 20;
            // 
            // panel1
            // 
            panel1.Controls.Add(btnLoadInterface);
            panel1.Controls.Add(btnCancel);
            panel1.Controls.Add(lblInfo);
            panel1.Controls.Add(btnCheck);
            panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            panel1.Location = new System.Drawing.Point(2, 287);
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size(491, 76);
            panel1.TabIndex = 12;
            // 
            // btnLoadInterface
            // 
            btnLoadInterface.Appearance.Options.UseFont = true;
            btnLoadInterface.Location = new System.Drawing.Point(10, 36);
            btnLoadInterface.Name = "btnLoadInterface";
            btnLoadInterface.Size = new System.Drawing.Size(103, 32);
            btnLoadInterface.TabIndex = 27;
            btnLoadInterface.Text = "Vorlage laden";
            btnLoadInterface.Click += new EventHandler(btnLoadInterface_Click);
            // 
            // lblInfo
            // 
            lblInfo.Dock = System.Windows.Forms.DockStyle.Top;
            lblInfo.Location = new System.Drawing.Point(0, 0);
            lblInfo.Name = "lblInfo";
            lblInfo.Size = new System.Drawing.Size(491, 25);
            lblInfo.TabIndex = 25;
            // 
            // frmExchangeDocs1
            // 
            ClientSize = new System.Drawing.Size(495, 402);
            Controls.Add(panelControl1);
            Controls.Add(pnlStep);
            KeyPreview = true;
            Name = "frmExchangeDocs1";
            StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            Tag = "LoadDevExSpellChecker=False";
            Text = "Datenimport";
            Load += new EventHandler(frmExchangeDocs1_Load);
            HelpRequested += new System.Windows.Forms.HelpEventHandler(frmExchangeDocs1_HelpRequested);
            KeyDown += new System.Windows.Forms.KeyEventHandler(frmExchangeDocs1_KeyDown);
            ((System.ComponentModel.ISupportInitialize)chkFirstLine.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)pcmbDelimiter.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)grdPreview).EndInit();
            ((System.ComponentModel.ISupportInitialize)GridView1).EndInit();
            ((System.ComponentModel.ISupportInitialize)pnlStep).EndInit();
            pnlStep.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)cmbSource.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)panelControl1).EndInit();
            panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)txtTextfileId.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtExcelSheet.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtExcelVersion.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)progressBar1.Properties).EndInit();
            panel1.ResumeLayout(false);
            ResumeLayout(false);
        }

        #region Events

        /// <summary>
        /// Form wird geladen
        /// </summary>		
        /// <remarks>
        ///		Aufgerufen von: Konstruktor
        /// </remarks>
        private void frmExchangeDocs1_Load(object sender, System.EventArgs e)
        {
            // Controls definieren
            try
            {
                // The order of these items defines the indices used by GetSourceIndex and
                // cTextdatei.
                cmbSource.Properties.Items.Add("Textdatei");
                cmbSource.Properties.Items.Add("Excel");
                cmbSource.Properties.Items.Add("Access");
                // Selecting Textdatei lets the change handler show the delimiter controls and hide
                // the sheet box.
                cmbSource.SelectedIndex = 0;
                // Index 0 is ";".
                pcmbDelimiter.SelectedIndex = 0;
                // Default version when no .xlsx file has been chosen.
                txtExcelVersion.Text = "8";

                // Runs after the defaults so later adjustments are not overwritten by them.
                mclsAppSettings.IndivAfterOpen(this);
            }
            catch (System.Exception exc)
            {
                mclsAppSettings.ExHandler.ShowException(exc);
            }
        }

        private void cmbSource_SelectedIndexChanged(System.Object sender, System.EventArgs e)
        {
            // Excel and Access share txtExcelSheet and differ only in its label text; the text
            // source shows the delimiter instead.
            switch (cmbSource.SelectedItem.ToString())
            {
                case "Excel":
                    lblExcelSheet.Visible = true;
                    lblExcelSheet.Text = "Sheet / Blatt";
                    txtExcelSheet.Visible = true;
                    lblDelimiter.Visible = false;
                    pcmbDelimiter.Visible = false;
                    break;
                case "Textdatei":
                    lblExcelSheet.Visible = false;
                    txtExcelSheet.Visible = false;
                    lblDelimiter.Visible = true;
                    pcmbDelimiter.Visible = true;
                    break;
                case "Access":
                    lblExcelSheet.Visible = true;
                    lblExcelSheet.Text = "externe Tabelle";
                    txtExcelSheet.Visible = true;
                    lblDelimiter.Visible = false;
                    pcmbDelimiter.Visible = false;
                    break;
            }
            // The path is cleared on every source change, so a file picked for one source type
            // never carries over to another.
            txtTextfileId.Text = "";
        }

        /// <summary>
        /// Suchen nach der zu öffnenden Textdatei
        /// </summary>		
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks>
        /// Aufgerufen von: btnSearchTextfile.Click
        /// </remarks>
        private void btnSearchTextfile_Click(System.Object sender, System.EventArgs e)
        {
            try
            {
                // The dialog filter follows the selected source type.
                switch (cmbSource.SelectedItem.ToString())
                {
                    case "Textdatei":
                        openFileDialog1.Title = "Textdatei öffnen";
                        openFileDialog1.Filter = "Textdateien (*.txt;*.csv)|*.txt;*.csv";
                        break;
                    case "Excel":
                        openFileDialog1.Title = "Exceldatei öffnen";
                        openFileDialog1.Filter = "Exceldateien (*.xls;*.xlsx)|*.xls;*.xlsx";
                        break;
                    case "Access":
                        openFileDialog1.Title = "Accessdatei öffnen";
                        openFileDialog1.Filter = "Accessdateien (*.mdb;*.accdb)|*.mdb;*.accdb";
                        break;
                }
                openFileDialog1.AddExtension = true;
                openFileDialog1.CheckFileExists = true;
                openFileDialog1.FileName = "";

                System.Collections.Generic.List<string> lstNames;
                if (openFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    // The version follows the chosen file, whatever the source: "12" when
                    // FileExtension gives "xlsx", otherwise "8".
                    txtTextfileId.Text = openFileDialog1.FileName;
                    if (Routines.FileExtension(txtTextfileId.Text) == "xlsx")
                    {
                        txtExcelVersion.Text = "12";
                    }
                    else
                    {
                        txtExcelVersion.Text = "8";
                    }
                    // For Excel and Access, the sheet or table names are read right away and
                    // offered on txtExcelSheet's context menu; if no names are found, any earlier
                    // menu stays attached.
                    switch (cmbSource.SelectedItem.ToString())
                    {
                        case "Excel":
                            SDExcel clsExcel;
                            clsExcel = new SDExcel();
                            clsExcel.ExcelPath = txtTextfileId.Text;
                            clsExcel.VersionExcel = ZallaFen.DataHandler.CInt(txtExcelVersion.Text);
                            // The version set just above decides how SDExcel opens the workbook
                            // before the names are read.
                            lstNames = clsExcel.SheetNames;
                            clsExcel.CloseConnection();
                            if (lstNames.Count > 0)
                            {
                                txtExcelSheet.ContextMenuStrip = null;
                                txtExcelSheet.ContextMenuStrip = CreateContextMenue(lstNames);
                            }
                            break;
                        case "Access":
                            SDAccess clsAccess;
                            clsAccess = new SDAccess();
                            clsAccess.AccessPath = txtTextfileId.Text;
                            lstNames = clsAccess.TableNames;
                            clsAccess.CloseConnection();
                            if (lstNames.Count > 0)
                            {
                                txtExcelSheet.ContextMenuStrip = null;
                                txtExcelSheet.ContextMenuStrip = CreateContextMenue(lstNames);
                            }
                            break;
                    }
                }
            }
            catch (System.Exception exc)
            {
                // Dialog and name-reading errors go to HandleException with the runtime flag.
                mclsAppSettings.ExHandler.HandleException(exc, mclsAppSettings.ExHandler.cRTExcept);
            }
        }

        /// <summary>
        /// ToolStripMenuItem_Click wird aufgerufen, wenn der Contextmenu angeklickt wird
        /// </summary>
        /// <remarks>
		/// Aufgerufen von: ContextMenu.Click
		/// 
		/// Stand 25.11.04
        /// </remarks>
        private void ToolStripMenuItem_Click(System.Object sender, System.EventArgs e)
        {
            // Only menu items are handled; the item's Name, set in CreateContextMenue to the sheet
            // or table name, is copied into the sheet box.
            if (sender.GetType().Name == "ToolStripMenuItem")
            {
                ToolStripMenuItem obj;
                obj = sender as ToolStripMenuItem;
                txtExcelSheet.Text = obj.Name;
            }
        }

        /// <summary>
        /// Prüfung der Importdaten
        /// </summary>
        /// <remarks>
		/// Aufgerufen von: Button.Click
		/// 
		/// Stand 23.02.05
        /// </remarks>
        private void btnCheckTextfile_Click(System.Object sender, System.EventArgs e)
        {

            // Dispatches to the preview for the selected source; each preview runs its own check
            // first.
            switch (cmbSource.SelectedItem.ToString())
            {
                case "Textdatei":
                    PreviewTextfile();
                    break;
                case "Excel":
                    PreviewExcelfile();
                    break;
                case "Access":
                    PreviewAccessfile();
                    break;
            }

            // The font is applied even if the preview failed and left the grid empty.
            ZallaFen.SDGridHelper.SetFont(grdPreview, ZallaFen.GlobalSettings.WinFormsDefaultFontName);
        }

        /// <summary>
        /// Keydown abhandeln
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks>
        /// 	<para>Aufgerufen von: Form.KeyDown</para>
        /// 	<para>Stand 18.11.04</para>
        /// </remarks>
        private void frmExchangeDocs1_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            try
            {
                // Because KeyPreview is on, Escape closes the form from any control.
                if (e.KeyCode == System.Windows.Forms.Keys.Escape)
                {
                    e.Handled = true;
                    Close();
                }

                // Return starts StartProcess from any control, including the text boxes, just as
                // the continue button does.
                if (e.KeyCode == System.Windows.Forms.Keys.Return)
                {
                    e.Handled = true;
                    StartProcess();
                }

                // Ctrl+F opens the grid's filter search on the preview.
                if (e.Control && e.KeyCode == System.Windows.Forms.Keys.F)
                {
                    ZallaFen.SDGridHelper.FilterSearch(grdPreview);
                    e.Handled = true;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Anzeige der Hilfe
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="hlpevent"></param>
        /// <remarks>
		///		Aufgerufen von: Systemsteuerung
		///		Übergabeparameter: Sender- Objekt
		///		Rückgabe- Wert: Keine
        /// </remarks>
        private void frmExchangeDocs1_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
        {
            // Shows the help topic for this dialog and marks the request handled so it is not
            // passed on.
            AppRoutines.DisplayHelp(this, "_exchange_docs.htm");
            hlpevent.Handled = true;
        }

        private void btnCheck_Click(object sender, System.EventArgs e)
        {
            // Same path as pressing Return.
            StartProcess();
        }

        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            // Closes without setting mbOkClicked, so it stays false unless a step 2 run already
            // set it.
            Close();
        }

        private void btnOpenFile_Click(object sender, EventArgs e)
        {
            // Passes the file to RoutinesWin32.ExecProgram only if it exists; otherwise nothing
            // happens and no message is shown.
            if (System.IO.File.Exists(txtTextfileId.Text))
            {
                RoutinesWin32.ExecProgram(txtTextfileId.Text, "", false);
            }
        }

        private void btnLoadInterface_Click(object sender, EventArgs e)
        {
            // The bool result is not used; success shows only in the filled fields.
            ImportInterface();
        }

        #endregion
    }
}
