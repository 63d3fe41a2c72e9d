/*
 * Runs the first step of a data import: the user picks a source and a target table, previews the
 * source data in a banded grid, and then hands the settings to a second dialog. The code handles
 * text files, Excel, Access, XML files and Outlook as sources. cmbSource_SelectedIndexChanged
 * switches the input controls and SetupCombo refills the table list. btnCheckTextfile_Click sends
 * each preview to one Preview method, and StartProcess runs the matching Check method before
 * opening frmExchangeEmails for mail tables or frmExchangeAll2 for all others. The Check methods
 * fill the shared mSourceFields and miRows, and the Outlook paths keep loaded tables in
 * mdtOutlookRecords and mdtEmails, keyed by sLastOutlookImportType and sLastDirectory.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Xml;
using System.IO;
using System.Text;

using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.BandedGrid;

using ZallaFen.Controls.IO.SqlParser;

using ZallaFen;
using ZallaFen.Controls.IO;
using ZallaFen.XML;

namespace ZenlaVik
{

public partial class frmExchangeAll
: XtraForm
{

	//Datenimport - Formular

	// die Felder des Formulars Adressen
	public const int cTextdatei =	0;
    /// <summary>
    /// Names of the source columns, filled by CheckTextfile, CheckExcelfile, CheckAccessfile or
    /// CheckOutlook and handed to frmExchangeAll2 as SourceFields. For a text file without a header
    /// line they are generated as "Feld 0", "Feld 1" and so on.
    /// </summary>
    private string[] mSourceFields;
	/// <summary>
	/// Row count of the current source, set by the same Check methods. For text files it counts
	/// every line, a header line included. For Excel, Access and Outlook it is the row count of the
	/// queried table. PreviewTextfile uses it as the progress bar maximum.
	/// </summary>
	private int miRows;

    /// <summary>
    /// Settings object from the constructor; it supplies the connection, the company id,
    /// translations, messages, the exception handler and the grid's context menu.
    /// </summary>
    private AppSettings mclsAppSettings;
    /// <summary>
    /// Table object the import writes into. A constructor may preset it; otherwise StartProcess
    /// creates one from the selected table and clears it again after the dialog while the caption
    /// is still Universalimport.
    /// </summary>
    private object mclsTarget;
    /// <summary>
    /// True when mail rows count as incoming mail. The Outlook preview, CheckOutlook, StartProcess
    /// and a loaded template all set it, and GetTableIndex uses it to choose between Eingangsmails
    /// and Ausgangsmails.
    /// </summary>
    private bool boIsEmailsIn;
    /// <summary>
    /// Path of the template read by ImportInterface, passed on to frmExchangeAll2; it stays empty
    /// until a template with at least one Datas node has been read.
    /// </summary>
    private string mImportExportInterface = "";


    /// <summary>
    /// Read once by the Load handler: true offers only Outlook as source, false offers Textdatei,
    /// Excel and Access. It also chooses the help page, so a caller must set it before the form is
    /// shown.
    /// </summary>
    public bool boOutlookImport = false;
    /// <summary>
    /// Table name of the last Outlook load; PreviewOutlook reuses a cached table only while the
    /// current selection still equals this value.
    /// </summary>
    private string sLastOutlookImportType = "";
    /// <summary>
    /// Folder name of the last Outlook load, compared in the Ordner case so that a different folder
    /// forces a reload.
    /// </summary>
    private string sLastDirectory = "";
	//Temp.Tabelle in die, die Eingangsmaileinträge geschrieben wurden
    private DataTable mdtEmails;
    /// <summary>
    /// Cached Outlook calendar or contact table for Termine, Adressen and Mitarbeiter; StartProcess
    /// gives it to frmExchangeAll2 when the source is Outlook.
    /// </summary>
    private DataTable mdtOutlookRecords;
	
	#region "Constructors"

	/// <summary>
	/// Builds the form for a preset target: clsTarget is kept in mclsTarget, so StartProcess skips
	/// creating a table object from the selection. Form values are applied before
	/// InitializeComponent and the general form setup after it. The table label and combo, hidden
	/// by the designer, are shown here.
	/// </summary>
	public frmExchangeAll(AppSettings clsX, object clsTarget)
    {
        //für den Designer
        mclsAppSettings = clsX;
        mclsAppSettings.SetFormValues(this);
        InitializeComponent();

        mclsAppSettings.SetupForm(this);
        grdPreview.ContextMenuStrip = mclsAppSettings.ContextMenue("GridStandard");
        Text = "Universalimport";
        lblTable.Visible = true;
        pcmbTable.Visible = true;
        mclsTarget = clsTarget;

	} //frmExchange


    /// <summary>
    /// Same setup as the other constructor but without a target, so StartProcess creates the table
    /// object from the chosen table on each run.
    /// </summary>
    public frmExchangeAll(AppSettings clsX)
    {
        //für den Designer
        mclsAppSettings = clsX;
        mclsAppSettings.SetFormValues(this);
        InitializeComponent();

        mclsAppSettings.SetupForm(this);
        grdPreview.ContextMenuStrip = mclsAppSettings.ContextMenue("GridStandard");
        Text = "Universalimport";
        lblTable.Visible = true;
        pcmbTable.Visible = true;

    } //frmExchange

	#endregion

    /// <summary>
    /// Übernahm des Designs bei Änderung des Themes
    /// </summary>
    protected override DevExpress.Skins.XtraForm.FormPainter CreateFormBorderPainter()
    {
        // Passes the application's default WinForms font name to the painter, so the border
        // follows the current look and feel.
        return new ZallaFen.XtraFormPainter(this, this.LookAndFeel, GlobalSettings.WinFormsDefaultFontName);
    }
    

    /// <summary>
    /// Erhöht die Progressbar
    /// </summary>
    private void ProgressBarStep()
    {
        // PerformStep advances the bar by Properties.Step, which every preview sets to 1.
        progressBar1.PerformStep();
        // Update repaints the bar at once. The preview work runs on the UI thread, so without it
        // the bar would only redraw after the method returns.
        progressBar1.Update();
    }




    /// <summary>
    /// Zeigt eine Vorschau der XML-Datei an
    /// </summary>
    private void PreviewXML()
    {

        SDXML clsXML;
        XmlNodeList nl;

        System.Data.DataRow drNew;
        System.Data.DataTable dtPreview = new DataTable();

        BandedGridColumn grdColumn;
        DevExpress.XtraGrid.Views.BandedGrid.SDGridBand grdBandMaster = new DevExpress.XtraGrid.Views.BandedGrid.SDGridBand();

        System.Data.DataColumn dcNew;

        string Column = "";

        // Nothing is shown unless CheckXMLfile accepts the file, which means the root's first
        // child must match the selected table. A mismatch returns without any message.
        try
        {
            if (CheckXMLfile())
            {
                clsXML = new SDXML(txtTextfileId.Text);

                // Only files that SDXML recognises as application documents are previewed.
                if (clsXML.IsZenlaVikXmlDocument )
                {
                    clsXML.GetDocument();

                    // Only the first Datas node is read, so this preview shows at most one row.
                    nl = clsXML.NodeList("Datas");

                    //Vorschau
                    progressBar1.Position = 0;
                    progressBar1.Properties.Step = 1;
                    progressBar1.Properties.PercentView = true;
                    // Two units: one step after the columns are built, then a jump to the maximum
                    // when the grid is bound.
                    progressBar1.Properties.Maximum = 2;
                    progressBar1.Properties.Minimum = 0;
                    progressBar1.Update();


                    // Bands and columns are cleared before rebuilding, so columns from an earlier
                    // preview or source do not stay in the view.
                    grdBandMaster.Columns.Clear();
                    GridView1.Bands.Clear();
                    GridView1.Columns.Clear();

                    grdBandMaster.Caption = "Vorschau";
                    grdBandMaster.Name = "gridBand1";
                    grdBandMaster.OptionsBand.ShowCaption = false;

                    if (nl.Count != 0)
                    {
                        // Each child element of the first Datas node becomes a string column named
                        // after the element. It is added both to the band and to the view so that
                        // it shows under that band.
                        for (int i = 0; i < nl[0].ChildNodes.Count; i++)
                        {
                            Column = nl[0].ChildNodes[i].Name;

                            dcNew = new DataColumn();
                            dcNew.DataType = Type.GetType("System.String");
                            dcNew.ColumnName = Column;
                            dtPreview.Columns.Add(dcNew);

                            grdColumn = new BandedGridColumn();
                            grdColumn.FieldName = Column;
                            grdColumn.Name = "GridColumn" + Column;
                            grdColumn.OptionsColumn.AllowEdit = false;
                            grdColumn.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
                            grdColumn.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
                            grdColumn.OptionsColumn.ReadOnly = true;
                            grdColumn.Visible = true;
                            grdColumn.Width = 50;

                            grdBandMaster.Columns.Add(grdColumn);
                            GridView1.Columns.Add(grdColumn);
                        }


                        progressBar1.PerformStep();
                        drNew = dtPreview.NewRow();

                        for (int i = 0; i < nl[0].ChildNodes.Count; i++)
                        {
                            // The cell value is the child's first attribute, whatever its name.
                            // Example: a child element Name whose first attribute holds A gives
                            // column Name with the value A.
                            drNew[nl[0].ChildNodes[i].Name] = nl[0].ChildNodes[i].Attributes[0].Value;
                        }

                        dtPreview.Rows.Add(drNew);
                    }

                    // The bar is set to its maximum directly. With no Datas node, only this jump
                    // happens and an empty table is bound.
                    progressBar1.Position = 2;
                    GridView1.Bands.Add(grdBandMaster);
                    grdPreview.DataSource = dtPreview;
                    // Status line: the row count followed by the translated word for rows, e.g. "1
                    // Zeile(n)".
                    lblInfo.Text = dtPreview.Rows.Count + " " + mclsAppSettings.Translate("Zeile(n)");
                }

            }
        }
        catch (Exception ex)
        {
            mclsAppSettings.ExHandler.ShowException(ex.Message);

        }
    } //PreviewXML


    /// <summary>
    /// Zeigt eine Vorschau der Textdatei an
    /// </summary>
    private void PreviewTextfile()
    {
        string sSourceLine;
        StreamReader sr = null;
        System.Data.DataTable dtPreview = new DataTable();

        DevExpress.XtraGrid.Views.BandedGrid.SDGridBand grdBandMaster = new DevExpress.XtraGrid.Views.BandedGrid.SDGridBand();
        int i = 0;


        try
        {
            // CheckTextfile runs first because it fills miRows, used just below as the progress
            // maximum, and mSourceFields. It catches its own exceptions.
            CheckTextfile();
            // Reads with Encoding.Default, the same encoding CheckTextfile uses, so both see the
            // same first line.
            sr = new StreamReader(txtTextfileId.Text, Encoding.Default);

            string Delimiter;
            Delimiter = pcmbDelimiter.Text;
            // The combo shows TAB as a word; it is turned into the tab character before any split.
            if (Delimiter == "TAB") Delimiter = "\t";


            // Vorschau
            progressBar1.Position = 0;
            progressBar1.Properties.Step = 1;
            progressBar1.Properties.PercentView = true;
            progressBar1.Properties.Maximum = miRows;
            progressBar1.Properties.Minimum = 0;
            progressBar1.Update();


            grdBandMaster.Columns.Clear();
            GridView1.Bands.Clear();
            GridView1.Columns.Clear();


            grdBandMaster.Caption = "Vorschau";
            grdBandMaster.Name = "gridBand1";
            grdBandMaster.OptionsBand.ShowCaption = false;


            // Each line becomes one row. Example with ';' and the header box checked: "Name;Ort"
            // creates the columns Name and Ort and adds no row. Then "Meier;Bonn" becomes row
            // "0001" with Meier and Bonn.
            while ((sSourceLine = sr.ReadLine()) != null)
            {
                if (Delimiter == "\t")
                {
                    sSourceLine = sSourceLine.Replace("\r\n", "\t");
                }
                DataColumn dc;
                System.Data.DataRow drNew;
                // Split uses every character of the delimiter string as a separator; after the TAB
                // step it is a single character. Empty fields are kept, so "a;;c" yields three
                // values.
                string[] Values = sSourceLine.Split(Delimiter.ToCharArray());

                drNew = dtPreview.NewRow();

                // On the first line a Zeile column is created at index 0 for the line number,
                // which is why source values are written from index 1.
                if (i == 0)
                {
                    dc = new DataColumn();
                    dc.DataType = Type.GetType("System.String");
                    dc.ColumnName = "Zeile";
                    dtPreview.Columns.Add(dc);
                }

                for (int j = 0; j < Values.Length; j++)
                {
                    string sColumn = Values[j];
                    if (i == 0)
                    {
                        // With a header line the column names come from the first line's values,
                        // otherwise they are "Feld n". A repeated header value makes Columns.Add
                        // throw, and the catch reports it with the current line number.
                        string sColumnName = chkFirstLine.Checked ? sColumn : "Feld " + j.ToString();
                        dc = new DataColumn(sColumnName, Type.GetType("System.String"));
                        dtPreview.Columns.Add(dc);

                        // The grid caption follows the same rule as the column name: the header
                        // value, or "Feld n" when there is no header line.
                        string ColumnTitle = "Feld " + j.ToString();
                        if (chkFirstLine.Checked) ColumnTitle = sColumn.ToString();
                        var grdcol = AppRoutines.GetDefaultColumn(sColumnName, ColumnTitle, true, 50);
                        SDGridHelper.AddGridColumn(GridView1, grdBandMaster, grdcol);

                    }

                    // Columns exist only for as many values as the first line had. A shorter line
                    // leaves its last cells empty. A longer line has no column for its extra
                    // values, so the indexer throws and the catch reports that line's number.
                    drNew[j + 1] = sColumn;
                }


                // The header line is not added as data but still counts in i, so data rows start
                // at 0001. Without a header the first line becomes row 0000.
                if (!(i == 0 && chkFirstLine.Checked))
                {
                    // The number is padded to four digits, e.g. i = 12 gives "0012"; from 10000 on
                    // it simply gets more digits.
                    drNew[0] = i.ToString("0000");
                    dtPreview.Rows.Add(drNew);
                }

                i++;
                progressBar1.PerformStep();
                progressBar1.Update();
            }


            // Ends the bar at miRows, the line count found by CheckTextfile, which is also the
            // number of steps taken in the loop.
            progressBar1.Position = miRows;

            GridView1.Bands.Add(grdBandMaster);
            grdPreview.DataSource = dtPreview;
            lblInfo.Text = dtPreview.Rows.Count + " " + mclsAppSettings.Translate("Zeile(n)");

            return;
        }
        catch (Exception ex)
        {
            // i is the zero-based number of the line being processed, with a header line counted
            // as 0, so the message points at the line that failed.
            mclsAppSettings.ExHandler.ShowException(ex.Message + "\r\nFehler in Zeile: " + i);
        }
        finally
        {
            // The reader is closed on every path, including after an exception.
            if (sr != null)
                sr.Close();
        }
    } //PreviewTextfile


    /// <summary>
    /// Zeigt eine Vorschau der Excelfile an
    /// </summary>
    private void PreviewExcelfile()
    {
        DataTable dtPreview = new DataTable();
        SDExcel clsExcel = new SDExcel();
        BandedGridColumn grdColumn;
        DevExpress.XtraGrid.Views.BandedGrid.SDGridBand grdBandMaster = new DevExpress.XtraGrid.Views.BandedGrid.SDGridBand();

        try
        {
            // CheckExcelfile already checks the path, the sheet name and whether the sheet exists,
            // and it fills mSourceFields and miRows. When it fails, the preview stops before the
            // wait form opens.
            if (!CheckExcelfile()) return;

            // The wait form opened here is closed by the finally block on every later path,
            // including each early return below.
            WaitForm.ShowWaitForm(mclsAppSettings.OpticalStyle, "Excel Connection", "lade Daten", this.Handle);


            // Vorschau
            progressBar1.Position = 0;
            progressBar1.Properties.Step = 1;
            progressBar1.Properties.PercentView = true;
            // Eight units: seven ProgressBarStep calls on the full path, then the bar is set to
            // the maximum.
            progressBar1.Properties.Maximum = 8;
            progressBar1.Properties.Minimum = 0;
            progressBar1.Update();


            grdBandMaster.Columns.Clear();
            GridView1.Bands.Clear();
            GridView1.Columns.Clear();

            grdBandMaster.Caption = "Vorschau";
            grdBandMaster.Name = "gridBand1";
            grdBandMaster.OptionsBand.ShowCaption = false;


            ProgressBarStep();
            if (!System.IO.File.Exists(txtTextfileId.Text))
            {
                mclsAppSettings.DisplayMessage("Die angegebene Datei existiert nicht !");
                return;
            }


            ProgressBarStep();
            if (txtExcelSheet.Text == "")
            {
                mclsAppSettings.DisplayMessage("Bitte geben Sie die zu importierende Seite an !");
                return;
            }
            ProgressBarStep();
            clsExcel.ExcelPath = txtTextfileId.Text;
            clsExcel.ExcelSheet = txtExcelSheet.Text;
            clsExcel.VersionExcel = DataHandler.CInt(txtExcelVersion.Text);
            // The header box decides whether SDExcel is told Yes or No for HDR.
            if (chkFirstLine.Checked)
                clsExcel.HDR = "Yes";
            else clsExcel.HDR = "No";


            ProgressBarStep();
            if (!clsExcel.SheetExists)
            {
                mclsAppSettings.DisplayMessage("Die angegeben Seite existiert nicht !");
                return;
            }


            ProgressBarStep();
            // The query result is bound to the grid as it is, and its column names become the grid
            // columns below.
            dtPreview = clsExcel.Query();
            ProgressBarStep();
            // The connection is closed right after the query; the data stays in the DataTable.
            clsExcel.CloseConnection();
            ProgressBarStep();

            // Caption, field name and grid name all come from the DataTable column. Each grid
            // column is read-only, sortable, not groupable and 50 wide.
            for (int i = 0; i < dtPreview.Columns.Count; i++)
            {
                grdColumn = new BandedGridColumn();
                grdColumn.Caption = dtPreview.Columns[i].ColumnName;
                grdColumn.FieldName = dtPreview.Columns[i].ColumnName;
                grdColumn.Name = "GridColumn" + dtPreview.Columns[i].ColumnName;
                grdColumn.OptionsColumn.AllowEdit = false;
                grdColumn.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
                grdColumn.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
                grdColumn.OptionsColumn.ReadOnly = true;
                grdColumn.Visible = true;
                grdColumn.Width = 50;

                grdBandMaster.Columns.Add(grdColumn);
                GridView1.Columns.Add(grdColumn);
            }

            progressBar1.Position = progressBar1.Properties.Maximum;
            GridView1.Bands.Add(grdBandMaster);
            grdPreview.DataSource = dtPreview;
            lblInfo.Text = dtPreview.Rows.Count + " " + mclsAppSettings.Translate("Zeile(n)");
            return;
        }
        catch (Exception ex)
        {
            // Unlike the XML and text previews, the whole exception object is passed to the
            // handler.
            mclsAppSettings.ExHandler.ShowException(ex);
        }
        finally
        {
            WaitForm.CloseForm();
        }

    } //PreviewExcelfile


    /// <summary>
    /// Zeigt eine Vorschau der Accessfile an
    /// </summary>
    private void PreviewAccessfile()
    {
        DataTable dtPreview = new DataTable();
        ZallaFen.SDAccess clsAccess = new ZallaFen.SDAccess();
        DevExpress.XtraGrid.Views.BandedGrid.SDGridBand grdBandMaster = new DevExpress.XtraGrid.Views.BandedGrid.SDGridBand();

        try
        {
            // CheckAccessfile checks the file and the table and fills mSourceFields and miRows. A
            // failure stops here, before the wait form opens.
            if (!CheckAccessfile()) return;

            WaitForm.ShowWaitForm(mclsAppSettings.OpticalStyle, "Access Connection", "lade Daten", this.Handle);


            // Vorschau
            progressBar1.Position = 0;
            progressBar1.Properties.Step = 1;
            progressBar1.Properties.PercentView = true;
            // Six units: five steps on the full path, then the bar is set to the maximum.
            progressBar1.Properties.Maximum = 6;
            progressBar1.Properties.Minimum = 0;
            progressBar1.Update();


            grdBandMaster.Columns.Clear();
            GridView1.Bands.Clear();
            GridView1.Columns.Clear();

            grdBandMaster.Caption = "Vorschau";
            grdBandMaster.Name = "gridBand1";
            grdBandMaster.OptionsBand.ShowCaption = false;

            ProgressBarStep();
            if (!File.Exists(txtTextfileId.Text))
            {
                mclsAppSettings.DisplayMessage("Die angegebene Datei existiert nicht !");
                return;
            }


            ProgressBarStep();
            if (string.IsNullOrEmpty(txtExcelSheet.Text))
            {
                mclsAppSettings.DisplayMessage("Bitte geben Sie die zu importierende Tabelle an !");
                return;
            }


            ProgressBarStep();
            clsAccess.AccessPath = txtTextfileId.Text;
            // In Access mode txtExcelSheet holds the table name.
            clsAccess.AccessTable = txtExcelSheet.Text;

            // The table's existence is checked before Query, so a missing table gives a message
            // instead of a query error.
            if (!clsAccess.TableExists)
            {
                mclsAppSettings.DisplayMessage("Die angegeben Tabelle existiert nicht !");
                return;
            }
            dtPreview = clsAccess.Query();
            ProgressBarStep();
            clsAccess.CloseConnection();
            ProgressBarStep();

            for (int i = 0; i < dtPreview.Columns.Count; i++)
            {
                // The grid captions equal the column names of the queried table.
                var grdcol = AppRoutines.GetDefaultColumn(dtPreview.Columns[i].ColumnName, dtPreview.Columns[i].ColumnName, true,50);
                SDGridHelper.AddGridColumn(GridView1, grdBandMaster, grdcol);
            }

            progressBar1.Position = progressBar1.Properties.Maximum;
            GridView1.Bands.Add(grdBandMaster);
            grdPreview.DataSource = dtPreview;
            lblInfo.Text = dtPreview.Rows.Count + " " + mclsAppSettings.Translate("Zeile(n)");
            return;

        }
        catch (Exception ex)
        {
            mclsAppSettings.ExHandler.ShowException(ex);
        }
        finally
        {
            WaitForm.CloseForm();
        }

    } //PreviewAccessfile




    /// <summary>
    /// Zeigt eine Vorschau der Outlook-Datei an
    /// </summary>
    private void PreviewOutlook()
    {
        DataTable dtPreview = new DataTable();
        
        DevExpress.XtraGrid.Views.BandedGrid.SDGridBand grdBandMaster = new DevExpress.XtraGrid.Views.BandedGrid.SDGridBand();

        // The Outlook check runs before the try block, so no wait form opens when Outlook is
        // missing.
        if (!RedemptionHelper.IsOutlookInstalled())
        {
            mclsAppSettings.DisplayMessage("MS Outlook wurde nicht gefunden !");
            return;
        }

        try
        {
            WaitForm.ShowWaitForm(mclsAppSettings.OpticalStyle, "Outlook Synchronisierung", "lade Daten", this.Handle);

            // Vorschau
            progressBar1.Position = 0;
            progressBar1.Properties.Step = 1;
            progressBar1.Properties.PercentView = true;
            progressBar1.Properties.Minimum = 0;
            progressBar1.Update();

            grdBandMaster.Columns.Clear();
            GridView1.Bands.Clear();
            GridView1.Columns.Clear();

            grdBandMaster.Caption = "Vorschau";
            grdBandMaster.Name = "gridBand1";
            grdBandMaster.OptionsBand.ShowCaption = false;

            ProgressBarStep();
			
            // The helper is created on first use and kept for the life of the form. Dispose
            // releases it, and StartProcess hands the same instance to frmExchangeEmails.
            if (helper == null)
                helper = new RedemptionHelper();

			// A non-empty LastError skips the whole load and shows that error in a message box.
			if(helper.LastError == "") {

	            // Each case reuses the cached table when one exists and the selection equals the
	            // last loaded one; otherwise it loads the folder through the helper and caches it.
	            // Calendar and contact tables go to mdtOutlookRecords, all mail kinds to
	            // mdtEmails.
	            switch (pcmbTable.SelectedItem.ToString())
	            {
	                case "Termine":
	                    if (mdtOutlookRecords == null || pcmbTable.SelectedItem.ToString() != sLastOutlookImportType)
	                    {
	                        dtPreview = helper.GetTable(RedemptionHelper.OlDefaultFolders.olFolderCalendar);
	                        mdtOutlookRecords = dtPreview;
	                    }
	                    else
	                    {
	                        dtPreview = mdtOutlookRecords;
	                    }

	                    break;

	                case "Mitarbeiter":
	                // Adressen and Mitarbeiter both read the contacts folder and share one cache.
	                case "Adressen":
	                    if (mdtOutlookRecords == null || pcmbTable.SelectedItem.ToString() != sLastOutlookImportType)
	                    {
	                        dtPreview = helper.GetTable(RedemptionHelper.OlDefaultFolders.olFolderContacts);
	                        mdtOutlookRecords = dtPreview;
	                    }
	                    else
	                    {
	                        dtPreview = mdtOutlookRecords;
	                    }
	                    break;

	                // The outbox and sent mail are marked as outgoing and the inbox as incoming;
	                // the mark is later used by GetTableIndex and handed to frmExchangeEmails.
	                case "Ausgangsmails":
	                    if (mdtEmails == null || pcmbTable.SelectedItem.ToString() != sLastOutlookImportType)
	                    {
	                        dtPreview = helper.GetTable(RedemptionHelper.OlDefaultFolders.olFolderOutbox);
	                        mdtEmails = dtPreview;
	                    }
	                    else
	                    {
	                        dtPreview = mdtEmails;
	                    }

	                    //als Ausgangsmails
	                    boIsEmailsIn = false;
	                    break;

	                case "Eingangsmails":
	                    // Example: after Ausgangsmails, choosing Eingangsmails differs from
	                    // sLastOutlookImportType, so the inbox is loaded. A second preview of
	                    // Eingangsmails then reuses mdtEmails.
	                    if (mdtEmails == null || pcmbTable.SelectedItem.ToString() != sLastOutlookImportType)
	                    {
	                        dtPreview = helper.GetTable(RedemptionHelper.OlDefaultFolders.olFolderInbox);
	                        mdtEmails = dtPreview;
	                    }
	                    else
	                    {
	                        dtPreview = mdtEmails;
	                    }

	                    //als Eingangsmails
	                    boIsEmailsIn = true;
	                    break;

	                case "Gesendete Mails":
	                    if (mdtEmails == null || pcmbTable.SelectedItem.ToString() != sLastOutlookImportType)
	                    {
	                        dtPreview = helper.GetTable(RedemptionHelper.OlDefaultFolders.olFolderSentMail);
	                        mdtEmails = dtPreview;
	                    }
	                    else
	                    {
	                        dtPreview = mdtEmails;
	                    }

	                    //als Ausgangsmails
	                    boIsEmailsIn = false;
	                    break;

	                case "Ordner":
	                    // Ordner needs a folder name in txtExcelSheet. The method returns after
	                    // the message, before any cache key changes.
	                    if (txtExcelSheet.Text == "")
	                    {
	                        mclsAppSettings.DisplayMessage("Bitte Ordner angeben !");
	                        return;
	                    }

	                    // Here the folder name is part of the cache key, so a different folder
	                    // forces a reload.
	                    if (mdtEmails == null || pcmbTable.SelectedItem.ToString() != sLastOutlookImportType || txtExcelSheet.Text != sLastDirectory)
	                    {
	                        // The folder name is passed together with olFolderCount. A null result
	                        // is reported below as a folder that was not found.
	                        dtPreview = helper.GetTable(RedemptionHelper.OlDefaultFolders.olFolderCount, txtExcelSheet.Text);
	                        mdtEmails = dtPreview;
	                    }
	                    else
	                    {
	                        dtPreview = mdtEmails;
	                    }

	                    if (dtPreview == null)
	                    {
	                        mclsAppSettings.DisplayMessage("Ordner wurde nicht gefunden !");
	                        return;
	                    }

	                    //als Ausgangsmails
	                    boIsEmailsIn = false;
	                    break;

	                // Any other selection returns without changing the grid's data source; the
	                // finally block still closes the wait form.
	                default:
	                    return;
			}


            ProgressBarStep();
            // The cache keys are updated only after the switch succeeds, so an early return keeps
            // the previous keys.
            sLastOutlookImportType = pcmbTable.SelectedItem.ToString();
            sLastDirectory = txtExcelSheet.Text;

            // A missing or column-less table returns here, leaving the view's columns cleared but
            // the old data source bound.
            if (dtPreview == null || dtPreview.Columns.Count == 0) return;

            for (int i = 0; i < dtPreview.Columns.Count; i++)
            {
                // FolderID stays in the table but gets no grid column, so it is hidden in the
                // preview.
                if (dtPreview.Columns[i].ColumnName != "FolderID")
                {
                    var grdcol = AppRoutines.GetDefaultColumn(dtPreview.Columns[i].ColumnName, dtPreview.Columns[i].ColumnName, true, 50);
                    SDGridHelper.AddGridColumn(GridView1, grdBandMaster, grdcol);

                }
            }

            progressBar1.Position = progressBar1.Properties.Maximum;
            GridView1.Bands.Add(grdBandMaster);
            grdPreview.DataSource = dtPreview;
            lblInfo.Text = dtPreview.Rows.Count + " " + mclsAppSettings.Translate("Zeile(n)");
			} else {
				SDMessageBox.Show(helper.LastError, "Outlook Synchronisation", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			return;
		}
		catch (Exception ex)
		{
			mclsAppSettings.ExHandler.ShowException(ex);
		}
		finally
		{
			WaitForm.CloseForm();
		}
	} //PreviewOutlook

    /// <summary>
    /// Erstellt ein Kontextmenue mit allen Tabellennamen
    /// </summary>
    /// <param name="lstNames"></param>
    /// <returns></returns>
    private ContextMenuStrip CreateContextMenue(List<string> lstNames)
    {
        ContextMenuStrip cmNew = new ContextMenuStrip();
        cmNew.Name = "TableNames";

        // Each name becomes an item whose Name and Text are both that name.
        // ToolStripMenuItem_Click copies the Name into txtExcelSheet.
        for (int i = 0; i < lstNames.Count; i++)
        {
            ToolStripMenuItem nMenuItem = new ToolStripMenuItem();
            nMenuItem.Name = lstNames[i];
            nMenuItem.Text = lstNames[i];
            nMenuItem.Click += new System.EventHandler(ToolStripMenuItem_Click);
            cmNew.Items.Add(nMenuItem);
        }

        return cmNew;
    }

    /// <summary>
    /// Zeigt Outlook Ordnerliste
    /// </summary>
    /// <returns></returns>
    private ContextMenuStrip GetOutlookFolders()
    {

        // Creates the helper on demand, since this can run from the table selection before any
        // preview or check has made one.
        if (helper == null)
            helper = new RedemptionHelper();

        ContextMenuStrip cmNew = new ContextMenuStrip();
        cmNew.Name = "OutlookFolders";

        // Lists the folders the helper returns for mail items. Choosing one writes its name into
        // txtExcelSheet through ToolStripMenuItem_Click.
        foreach (string sFolderName in helper.GetAllFolders(RedemptionHelper.OlItemType.olMailItem))
        {
            ToolStripMenuItem nMenuItem = new ToolStripMenuItem();
            nMenuItem.Name = sFolderName;
            nMenuItem.Text = sFolderName;
            nMenuItem.Click += new System.EventHandler(ToolStripMenuItem_Click);
            cmNew.Items.Add(nMenuItem);
        }

        return cmNew;
    }


    /// <summary>
    /// Lädt eine Schnittstellenvorlage
    /// </summary>
    private bool ImportInterface()
    {
        // Stays false unless a Datas node is read. Callers also get false when the dialog is
        // cancelled, the format is rejected, or an exception occurs.
        bool boRet = false;
        ZallaFen.ParamString Params;

		try
		{
			// Datei suchen
			OpenFileDialog openFileOutput1 = new OpenFileDialog();
			openFileOutput1.Title = "XML Vorlage suchen";
			openFileOutput1.Filter = "XML (*.xml)|*.xml";
			openFileOutput1.AddExtension = true;
			openFileOutput1.CheckFileExists = true;
			openFileOutput1.FileName = "";

			if (openFileOutput1.ShowDialog() == DialogResult.OK)
			{
				if (openFileOutput1.FileName != "")
				{
					SDXML clsXML = new SDXML(openFileOutput1.FileName);

					// Only application XML documents that also contain an ImportExportInterface
					// node are accepted; anything else gets the "Falsches Format!" message.
					if(clsXML.IsZenlaVikXmlDocument ) {
						clsXML.GetDocument();

						XmlNodeList  nl;
						nl = clsXML.NodeList("ImportExportInterface");

						if (nl.Count != 0)
						{

							// Settings come from the child elements of every Datas node.
							// GetAttributes reads each child's attributes, and the setting's value
							// is taken from Value.
							nl = clsXML.NodeList("Datas");
							if (nl!=null)
							{
								for (int i = 0; i < nl.Count; i++)
								{
									if (nl[i].Name == "Datas")
									{
										for (int j = 0; j < nl[i].ChildNodes.Count; j++)
										{
											Params = clsXML.GetAttributes(nl[i].ChildNodes[j]);

											if (nl[i].ChildNodes[j].Name == "Path")
											{
												// Path selects the source from the Extension
												// attribute before writing the path. Changing
												// cmbSource runs cmbSource_SelectedIndexChanged,
												// which clears txtTextfileId and rebuilds the table
												// list. Example: Extension xlsx gives index 1,
												// Excel.
												if (GetSourceIndex(Params.GetValue("Extension").ToString()) != -1)
													cmbSource.SelectedIndex = GetSourceIndex(Params.GetValue("Extension").ToString());

												txtTextfileId.Text = Params.GetValue("Value").ToString();
											}
											if (nl[i].ChildNodes[j].Name == "IsEmailIn")
											{
												boIsEmailsIn = DataHandler.CBoolean(Params.GetValue("Value").ToString());
											}
											// Class maps a table class name to a list position
											// through GetTableIndex, which depends on the current
											// source and on boIsEmailsIn. Path and IsEmailIn must
											// therefore come before Class in the file, because a
											// later source change resets the list to its first
											// entry.
											if (nl[i].ChildNodes[j].Name == "Class")
											{
												if (GetTableIndex(Params.GetValue("Value").ToString()) != -1)
													pcmbTable.SelectedIndex = GetTableIndex(Params.GetValue("Value").ToString());
											}
											// Delimiter accepts either a real tab or the word TAB;
											// both select the TAB entry.
											if (nl[i].ChildNodes[j].Name == "Delimiter")
											{
												if (GetDelimiterIndex(Params.GetValue("Value").ToString()) != -1)
													pcmbDelimiter.SelectedIndex = GetDelimiterIndex(Params.GetValue("Value").ToString());
											}
											// This box means "first line holds field names" for
											// files. For Outlook the same box is the incoming-mail
											// switch.
											if (nl[i].ChildNodes[j].Name == "FirstLineContainsFieldnames")
											{
												chkFirstLine.Checked = DataHandler.CBoolean(Params.GetValue("Value").ToString());
											}
											if (nl[i].ChildNodes[j].Name == "ExcelSheet")
											{
												txtExcelSheet.Text = Params.GetValue("Value").ToString();
											}
											if (nl[i].ChildNodes[j].Name == "ExcelVersion")
											{
												// ExcelVersion is copied unchanged into the hidden
												// version field.
												txtExcelVersion.Text = Params.GetValue("Value").ToString();
											}
										}

										// Any Datas node counts as success, even if none of its
										// children had a known name.
										boRet = true;
									}
								}
								if (boRet)
								{
									// The template path is kept only on success and is later
									// passed to frmExchangeAll2.
									mImportExportInterface = openFileOutput1.FileName;
								}
							}
					    }
						else
						{
							//Falsches Format
							mclsAppSettings.DisplayMessage("Falsches Format!");
						}
					}
					else
					{
						//Falsches Format
						mclsAppSettings.DisplayMessage("Falsches Format!");
					}
				}
			}

			return boRet;
		}
		catch (Exception e)
		{
			mclsAppSettings.ExHandler.ShowException(e);
			// Returns whatever boRet held when the exception occurred.
			return boRet;
		}
	}
	

    /// <summary>
    /// Setzt die Eingabe-Combobox (pcmbEntry) zurück
    /// </summary>
    private void SetupCombo()
    {
        try
        {
            //Eingabe-Combobox
            pcmbTable.Properties.Items.Clear();
        	
            // The list depends on the source, and positions matter: GetTableIndex returns fixed
            // indices for them, while StartProcess and the previews compare the item text.
            switch (cmbSource.SelectedItem.ToString())
            {
                case "Outlook":

                	// This order gives Termine 0, Adressen 1, Mitarbeiter 2, Eingangsmails 3,
                	// Ausgangsmails 4, as the Outlook branch of GetTableIndex expects.
                	pcmbTable.Properties.Items.Add("Termine");
                	pcmbTable.Properties.Items.Add("Adressen");
                	pcmbTable.Properties.Items.Add("Mitarbeiter");
                	pcmbTable.Properties.Items.Add("Eingangsmails");
                    pcmbTable.Properties.Items.Add("Ausgangsmails");
                	pcmbTable.Properties.Items.Add("Gesendete Mails");
                	pcmbTable.Properties.Items.Add("Ordner");
                	break;
					
                case "Excel":
	                case "Textdatei":
	                case "Access":
                    // This order fixes the indices of the non-Outlook branch of GetTableIndex,
                    // e.g. Ansprechpartner 2, Mitarbeiter 5, Termine 7, Arbeitszeiten 13.
                    // Inserting an entry shifts every later index.
                    pcmbTable.Properties.Items.Add("Adressen");
                    pcmbTable.Properties.Items.Add("Artikel");
                	pcmbTable.Properties.Items.Add("Ansprechpartner");
                	pcmbTable.Properties.Items.Add("Objekte/Anlagen");
                	
                	pcmbTable.Properties.Items.Add("Artikelarten");
                	pcmbTable.Properties.Items.Add("Mitarbeiter");
                	pcmbTable.Properties.Items.Add("Warengruppen");
                	pcmbTable.Properties.Items.Add("Termine");
                	pcmbTable.Properties.Items.Add("Rabattgruppen");

                	pcmbTable.Properties.Items.Add("Konten");
                	pcmbTable.Properties.Items.Add("Stücklisten");
                	pcmbTable.Properties.Items.Add("Preislisten");
                	pcmbTable.Properties.Items.Add("Fahrtenbuch");
                	pcmbTable.Properties.Items.Add("Arbeitszeiten");
                	pcmbTable.Properties.Items.Add("Buchungen");
                    break;

                case "XML Dateien":
                    // XML sources offer only the five tables that CheckXMLfile can match against
                    // the file's root element.
                    pcmbTable.Properties.Items.Add("Adressen");
                    pcmbTable.Properties.Items.Add("Artikel");
                    pcmbTable.Properties.Items.Add("Mitarbeiter");
                    pcmbTable.Properties.Items.Add("Termine");
                    pcmbTable.Properties.Items.Add("Arbeitszeiten");

                    break;

            }


            // Selects the first table, so pcmbTable_SelectedIndexChanged can adjust the folder
            // controls in Outlook mode.
            pcmbTable.SelectedIndex = 0;
        }
        catch (Exception ex)
        {
            mclsAppSettings.ExHandler.HandleException(ex);
        }
    } //SetupCombo



    /// <summary>
    /// Gibt die Position der Tabelle anhand des Objektnamens zurück
    /// </summary>
    /// <param name="sObjectName"></param>
    /// <returns></returns>
    private int GetTableIndex(string sObjectName)
    {
        // -1 means no match; ImportInterface then leaves the current selection as it is.
        int iRet = -1;

        try
        {
            // The non-Outlook branch follows the list that SetupCombo builds for Excel, Textdatei
            // and Access.
            if (cmbSource.SelectedItem.ToString() != "Outlook")
            {
                switch (sObjectName)
                {
                    case "Adress":
                        iRet = 0;
                        break;

                    case "Articles":
                        iRet = 1;
                        break;

                    case "Employees":
                        iRet = 5;
                        break;

                    case "Appointments":
                        iRet = 7;
                        break;
                    case "RebatGroups":
                        iRet = 8;
                        break;

                    case "Articles_Groups":
                        iRet = 6;
                        break;

                    case "Articles_Types":
                        iRet = 4;
                        break;

                    case "Accounts":
                        iRet = 9;
                        break;

                    case "Adress_Contacts":
                        iRet = 2;
                        break;

                    case "Articles_Assemblies":
                        iRet = 10;
                        break;

                    case "PriceLists":
                        iRet = 11;
                        break;

                    case "LogBook_Driver":
                        iRet = 12;
                        break;

                    case "Objects":
                        iRet = 3;
                        break;

                    case "Employees_WorkingTimes":
                        iRet = 13;
                        break;
                }
            }
            else
            {
                switch (sObjectName)
                {
                    case "Adress":
                        iRet = 1;
                        break;

                    case "Employees":
                        iRet = 2;
                        break;

                    case "Appointments":
                        iRet = 0;
                        break;

                    // DocsMerchandise maps to Eingangsmails (3) when boIsEmailsIn is true and to
                    // Ausgangsmails (4) otherwise, so the incoming flag must be set before this
                    // call.
                    case "DocsMerchandise":
                        if (boIsEmailsIn)
                        {
                            iRet = 3;
                        }
                        else
                        {
                            iRet = 4;
                        }

                        break;
                }
            }
            return iRet;

        }
        catch (Exception)
        {
            // A null SelectedItem on cmbSource throws in the comparison above and ends here with
            // -1.
            return iRet;
        }
    } //GetTableIndex



    /// <summary>
    /// Gibt die ID der Datenquelle anhand der Dateiendung zurück
    /// </summary>
    /// <param name="sExtension"></param>
    /// <returns></returns>
    private static int GetSourceIndex(string sExtension)
    {
        int iRet = -1;

        try
        {
            // Indices follow the source list built by the Load handler: Textdatei 0, Excel 1,
            // Access 2. pst maps to 0 like text files. The match is case-sensitive, so "XLSX"
            // gives -1.
            switch (sExtension)
            {
                case "xls":
                case "xlsx":
                    iRet = 1;
                    break;

                case "mdb":
                case "accdb":
                    iRet = 2;
                    break;

                case "pst":
                case "txt":
                case "csv":
                    iRet = 0;
                    break;

                case "xml":
                    iRet = 3;
                    break;

                default:
                    break;
            }

            return iRet;

        }
        catch (Exception)
        {
            return iRet;
        }
    } //GetSourceIndex


    /// <summary>
    /// Gibt die Position des Trennzeichens zurück
    /// </summary>
    /// <param name="sDelimiter"></param>
    /// <returns></returns>
    private static int GetDelimiterIndex(string sDelimiter)
    {
        int iRet = -1;

        try
        {
            // Indices match the designer's delimiter items ;, ",", TAB, / and % in that order. A
            // real tab and the word TAB both give 2; any other string gives -1.
            switch (sDelimiter)
            {
                case ";":
                    iRet = 0;
                    break;
                case ",":
                    iRet = 1;
                    break;
                case "\t":
                case "TAB":
                    iRet = 2;
                    break;
                case "/":
                    iRet = 3;
                    break;
                case "%":
                    iRet = 4;
                    break;
            }

            return iRet;

        }
        catch (Exception)
        {
            return iRet;
        }
    }

    /// <summary>
    /// Aufräumen
    /// </summary>
    /// <param name="disposing"></param>
    protected override void Dispose(bool disposing)
    {
    	//Fenster speichern
    	mclsAppSettings.SetIniFormValues(this);

        // The helper is released whether or not disposing is true, after the form values have been
        // stored.
        if (helper != null)
            helper.Dispose();

		if (disposing) {
			if (components != null) {
				components.Dispose();
			}
		}
		// Base disposal comes last, after the form values are saved and the helper is released.
		base.Dispose (disposing);
    }

    /// <summary>
    /// übermittelt die Eingaben an die InputBox
    /// </summary>
    private void StartProcess()
    {
        try
        {
            string Delimiter;
            Delimiter = pcmbDelimiter.Text;
            // The delimiter is resolved again here because frmExchangeAll2 receives it as a char
            // array.
            if (Delimiter == "TAB") Delimiter = "\t";

            #region "Checks"

            // The Check method for the source runs right before the next dialog, so mSourceFields
            // and miRows describe the file as it is now.
            switch (cmbSource.SelectedItem.ToString())
            {
                case "Textdatei":
                    CheckTextfile();
                    break;

                case "Excel":
                    if (!CheckExcelfile()) return;
                    break;

                case "Access":
                    if (!CheckAccessfile()) return;
                    break;

                case "XML Dateien":
                    if (!CheckXMLfile()) return;
                    break;

                case "Outlook":

                    switch (pcmbTable.SelectedItem.ToString())
                    {
                        case "Termine":
                        case "Mitarbeiter":
                        case "Adressen":
                            // Outlook tables are checked only when nothing is cached yet; a table
                            // already loaded by the preview is used as it is.
                            if ((mdtOutlookRecords == null) && !CheckOutlook()) return;
                            break;

                        case "Ausgangsmails":
                        case "Eingangsmails":
                        case "Gesendete Mails":
                        case "Ordner":
                            if ((mdtEmails == null) && !CheckOutlook()) return;
                            break;
                    }

                    break;
            }
            #endregion

            // A target from the constructor, or one kept from an earlier run, is used as it is.
            // Otherwise the table object is created from the selected table with the application's
            // connection.
            if (mclsTarget == null)
            {
                switch (pcmbTable.SelectedItem.ToString())
                {
                    case "Adressen":
                        Tables.Adress clsAdress = new Tables.Adress(mclsAppSettings.Connection);
                        mclsTarget = clsAdress;
                        break;

                    case "Artikel":
                        Tables.Articles clsArticles = new Tables.Articles(mclsAppSettings.Connection);
                        mclsTarget = clsArticles;
                        break;

                    case "Artikelarten":
                        Tables.Articles_Types clsArticles_Types = new Tables.Articles_Types(mclsAppSettings.Connection);
                        mclsTarget = clsArticles_Types;
                        break;

                    case "Mitarbeiter":
                        Tables.Employees clsEmployees = new Tables.Employees(mclsAppSettings.Connection);
                        mclsTarget = clsEmployees;
                        break;

                    case "Termine":
                        Tables.Appointments clsTerm = new Tables.Appointments(mclsAppSettings.Connection);
                        mclsTarget = clsTerm;
                        break;

                    case "Warengruppen":
                        Tables.Articles_Groups clsArticles_Groups = new Tables.Articles_Groups(mclsAppSettings.Connection);
                        mclsTarget = clsArticles_Groups;
                        break;

                    case "Rabattgruppen":
                        Tables.RebatGroups clsRebatGroups = new Tables.RebatGroups(mclsAppSettings.Connection);
                        mclsTarget = clsRebatGroups;
                        break;

                    case "Konten":
                        Tables.Accounts clsAccounts = new Tables.Accounts(mclsAppSettings.Connection);
                        mclsTarget = clsAccounts;
                        break;

                    case "Stücklisten":
                        Tables.Articles_Assemblies clsAssemblies = new Tables.Articles_Assemblies(mclsAppSettings.Connection);
                        mclsTarget = clsAssemblies;
                        break;

                    case "Preislisten":
                        Tables.PriceLists clsPricelists = new Tables.PriceLists(mclsAppSettings.Connection);
                        mclsTarget = clsPricelists;
                        break;

                    case "Fahrtenbuch":
                        Tables.LogBook_Driver clsLog = new Tables.LogBook_Driver(mclsAppSettings.Connection);
                        mclsTarget = clsLog;
                        break;

                    case "Buchungen":
                        Tables.Vouchers clsVoucher = new Tables.Vouchers(mclsAppSettings.Connection);
                        mclsTarget = clsVoucher;
                        break;

                    case "Arbeitszeiten":
                        Tables.Employees_WorkingTimes clsWorkingTimes = new Tables.Employees_WorkingTimes(mclsAppSettings.Connection);
                        mclsTarget = clsWorkingTimes;
                        break;


                    case "Ansprechpartner":
                        Tables.Adress_Contacts clsAdress_Contact = new Tables.Adress_Contacts(mclsAppSettings.Connection);
                        mclsTarget = clsAdress_Contact;
                        break;

                    case "Objekte/Anlagen":
                        // Objects also receive the company id.
                        Tables.Objects clsObject = new Tables.Objects(mclsAppSettings.Connection, mclsAppSettings.IdCompany);
                        mclsTarget = clsObject;
                        break;

                    case "Ausgangsmails":
                    case "Gesendete Mails":
                        // Outgoing mail kinds become DocsMerchandise documents of type Email, with
                        // the distinct-sums setting from the ini values.
                        Tables.DocsMerchandise clsDocAll = new Tables.DocsMerchandise(mclsAppSettings.Connection, mclsAppSettings.IdCompany, (int)Tables.DocsMerchandise.DocType.Email, mclsAppSettings.IniValues.Docs_CalculateDistinctSums);
                        mclsTarget = clsDocAll;
                        boIsEmailsIn = false;
                        break;

                    case "Eingangsmails":
                    case "Ordner":

                        // For Eingangsmails and Ordner the header box, captioned as incoming mail
                        // in Outlook mode, chooses EmailIn or Email documents. boIsEmailsIn
                        // follows it and replaces the value the preview set.
                        if (chkFirstLine.Checked)
                        {
                            //Eingangsmail validieren
                            Tables.DocsMerchandise clsDocEmailIn = new Tables.DocsMerchandise(mclsAppSettings.Connection, mclsAppSettings.IdCompany, (int)Tables.DocsMerchandise.DocType.EmailIn, mclsAppSettings.IniValues.Docs_CalculateDistinctSums);
                            mclsTarget = clsDocEmailIn;
                            boIsEmailsIn = true;
                        }
                        else
                        {
                            //Ausgangsmail validieren
                            Tables.DocsMerchandise clsDocEmail = new Tables.DocsMerchandise(mclsAppSettings.Connection, mclsAppSettings.IdCompany, (int)Tables.DocsMerchandise.DocType.Email, mclsAppSettings.IniValues.Docs_CalculateDistinctSums);
                            mclsTarget = clsDocEmail;
                            boIsEmailsIn = false;
                        }

                        break;
                }

            }

            if (mclsTarget != null)
            {

                // Mail tables go to frmExchangeEmails with the cached mail table, the incoming
                // flag and the shared helper. The text of txtExcelSheet is passed as the folder
                // name.
                if (pcmbTable.SelectedItem.ToString() == "Eingangsmails"
                    || pcmbTable.SelectedItem.ToString() == "Ausgangsmails"
                    || pcmbTable.SelectedItem.ToString() == "Gesendete Mails"
                    || pcmbTable.SelectedItem.ToString() == "Ordner")
                {
                    frmExchangeEmails frmex = new frmExchangeEmails(mclsAppSettings, mclsTarget, mdtEmails, boIsEmailsIn, helper);
                    frmex.msOutlookFolderName = txtExcelSheet.Text;
                    frmex.ShowDialog();
                    frmex.Dispose();

                    // Both constructors set this caption, so the target is dropped after each run
                    // and the next run builds a new one from the current selection.
                    if (Text == "Universalimport") mclsTarget = null;
                    
                }
                else
                {
                    // All other tables go to frmExchangeAll2, which receives the file, delimiter,
                    // header flag, row count, source field names and template path collected here.
                    frmExchangeAll2 frmex = new frmExchangeAll2(mclsAppSettings, mclsTarget);
                    frmex.Text = Text + " " + pcmbTable.SelectedItem.ToString();
                    frmex.SourceFields = mSourceFields;
                    frmex.Delimiter = Delimiter.ToCharArray();
                    frmex.TextfileId = txtTextfileId.Text;
                    frmex.FirstLineContainsFieldnames = chkFirstLine.Checked;
                    frmex.miRows = miRows;
                    frmex.mImportExportInterface = mImportExportInterface;
                    // Excel and Access both pass txtExcelSheet as ExcelSheet, the sheet or the
                    // table name; only Excel also passes the version.
                    if (cmbSource.SelectedItem.ToString() == "Excel")
                    {
                        frmex.ExcelSheet = txtExcelSheet.Text;
                        frmex.ExcelVersion = DataHandler.CInt(txtExcelVersion.Text);
                    }

                    if (cmbSource.SelectedItem.ToString() == "Access")
                    {
                        frmex.ExcelSheet = txtExcelSheet.Text;
                    }


                    if (cmbSource.SelectedItem.ToString() == "Outlook")
                    {
                        // Outlook passes the fixed name Outlook.pst and the cached calendar or
                        // contact table in place of a file path.
                        frmex.TextfileId = "Outlook.pst";
                        frmex.mdtOutlookRecords = mdtOutlookRecords;
                    }

                    frmex.ShowDialog();
                    // A form shown with ShowDialog is not disposed when it closes, so it is
                    // disposed explicitly here.
                    frmex.Dispose();


                    if (Text == "Universalimport") mclsTarget = null;
                }
            }
        }
        catch (Exception ex)
        {
            mclsAppSettings.ExHandler.ShowException(ex);
        }
    } //StartProcess


    /// <summary>
    /// Prüft ob die XML-Datei Felder für den Import enthält
    /// </summary>
    private bool CheckXMLfile()
    {
        // True only when the file is an application XML document whose root's first child names
        // the selected table, e.g. tblArticles with Artikel. Every other pair gives false.
        bool boRet = false;

        XmlDocument objXMLDocument;
        XmlNode objNode;

        SDXML clsXML;

        try
        {
            clsXML = new SDXML(txtTextfileId.Text);

            if (clsXML.IsZenlaVikXmlDocument)
            {
                objXMLDocument = clsXML.GetDocument();
                // Only the first child of the root is inspected. If the root has no children,
                // reading its name throws and the catch returns false.
                objNode = objXMLDocument.DocumentElement.FirstChild;
                string Objectname = pcmbTable.Text;

                switch (objNode.Name)
                {
                    case "tblAdress":
                        if (Objectname == "Adressen") boRet = true;
                        break;
                    case "tblArticles":
                        if (Objectname == "Artikel") boRet = true;
                        break;
                    case "tblEmployees":
                        if (Objectname == "Mitarbeiter") boRet = true;
                        break;
                    case "tblEmployees_Workingtimes":
                        if (Objectname == "Arbeitszeiten") boRet = true;
                        break;
                    case "tblAppointments":
                        if (Objectname == "Termine") boRet = true;
                        break;
                }
            }

            return boRet;
        }
        catch (Exception ex)
        {
            mclsAppSettings.ExHandler.HandleException(ex);
            return boRet;
        }
    } //CheckXMLfile



    /// <summary>
    /// Prüft die Felder des Importformulars und ermittelt die Anzahl der Spalten
    /// </summary>
    private void CheckTextfile()
    {
        StreamReader sr = null;
        string sSourceLine;
        // i starts at 1 because the first line is read before the counting loop.
        int i = 1;

        try
        {
            //Infozeile löschen
            lblInfo.Text = "";


            string Delimiter;
            Delimiter = pcmbDelimiter.Text;
            if (Delimiter == "TAB") Delimiter = "\t";


            //Trennzeichen prüfen
            DataHandler.CheckValue(Delimiter, DataTypes.enuSDTypeCodes.Datatype_String, 1, 1, ExHandler.enuExHandling.ThrowException, lblDelimiter.Text);

            //Source aprsen und Anzahl Felder in Textdatei ermitteln
            sr = new StreamReader(txtTextfileId.Text, Encoding.Default);

            // Only the first line decides the field count and, with a header, the field names.
            if (Delimiter == "\t") sSourceLine = sr.ReadLine().Replace("\r\n", "\t");
            else sSourceLine = sr.ReadLine();
            // An empty first line is reported as ErrNoRecords through the exception handler.
            if (DataHandler.CString( sSourceLine) == "")
            {
                mclsAppSettings.ExHandler.ThrowException(ExHandler.enuMsgNoPs.ErrNoRecords);
            }

            // With a header, the names come from the first line. Without one, only the count is
            // used and the names become Feld 0, Feld 1 and so on, the same names PreviewTextfile
            // gives its columns.
            if (chkFirstLine.Checked)
            {
                mSourceFields = sSourceLine.Split(Delimiter.ToCharArray());
            }
            else
            {
                mSourceFields = sSourceLine.Split(Delimiter.ToCharArray());
                for (int j = 0; j < mSourceFields.Length; j++)
                {
                    mSourceFields[j] = "Feld " + j.ToString();
                }
            }


            // Example: a file of five lines gives miRows 5, header line included.
            while ((sSourceLine = sr.ReadLine()) != null)
            {
                i++;
            }

            miRows = i;
            return;

        }
        catch (Exception ex)
        {
            // Errors such as a missing file go to HandleException. Whatever was not reached keeps
            // its values from an earlier check.
            mclsAppSettings.ExHandler.HandleException(ex);
        }
        finally
        {
            if ((sr != null))
                sr.Close();
        }
    } //CheckTextfile


    /// <summary>
    /// Prüft die Felder des Importformulars und ermittelt die Anzahl der Spalten
    /// </summary>
    private bool CheckExcelfile()
    {
        DataTable dt = new DataTable();
        SDExcel clsExcel = new SDExcel();

        string DefaultString = ";";
        string Source = "";

        try
        {
            //Infozeile löschen
            lblInfo.Text = "";

            // The licence check for the Office exchange runs first; when it refuses, the method
            // returns false without a message of its own.
            if (!mclsAppSettings.DemoLicenceHandler("ExportMSOffice")) return false;

            if (!System.IO.File.Exists(txtTextfileId.Text))
            {
                mclsAppSettings.DisplayMessage("Die angegebene Datei existiert nicht !");
                return false;
            }

            if (string.IsNullOrEmpty(txtExcelSheet.Text))
            {
                mclsAppSettings.DisplayMessage("Bitte geben Sie die zu importierende Seite an !");
                return false;
            }

            clsExcel.ExcelPath = txtTextfileId.Text;
            clsExcel.ExcelSheet = txtExcelSheet.Text;
            clsExcel.VersionExcel = DataHandler.CInt(txtExcelVersion.Text);

            if (!clsExcel.SheetExists)
            {
                mclsAppSettings.DisplayMessage("Die angegeben Seite existiert nicht !");
                clsExcel.CloseConnection();
                return false;
            }

            dt = clsExcel.Query();
            clsExcel.CloseConnection();


            // mSourceFields is rebuilt from the column names by joining them with ';' and
            // splitting again on the same character.
            for (int j = 0; j < dt.Columns.Count; j++)
            {
                Source = Source + dt.Columns[j].ColumnName + ";";
            }

            mSourceFields = Source.Split(DefaultString.ToCharArray());
            // miRows is the row count of the queried sheet.
            miRows = dt.Rows.Count;
            return true;

        }
        catch (Exception ex)
        {
            mclsAppSettings.ExHandler.HandleException(ex);
            return false;
        }
    } //CheckExcelfile



    /// <summary>
    /// Prüft die Felder des Importformulars und ermittelt die Anzahl der Spalten
    /// </summary>
    private bool CheckAccessfile()
    {
        DataTable dt = new DataTable();
        SDAccess clsAccess = new SDAccess();

        string DefaultString = ";";
        string Source = "";


        try
        {
            //Infozeile löschen
            lblInfo.Text = "";

            // The same licence check as for Excel guards Access sources.
            if (!mclsAppSettings.DemoLicenceHandler("ExportMSOffice")) return false;

            if (!File.Exists(txtTextfileId.Text))
            {
                mclsAppSettings.DisplayMessage("Die angegebene Datei existiert nicht !");
                return false;
            }

            if (string.IsNullOrEmpty(txtExcelSheet.Text))
            {
                mclsAppSettings.DisplayMessage("Bitte geben Sie die zu importierende Tabelle an !");

                return false;
            }

            clsAccess.AccessPath = txtTextfileId.Text;
            // In Access mode txtExcelSheet holds the table name.
            clsAccess.AccessTable = txtExcelSheet.Text;


            if (!clsAccess.TableExists)
            {
                mclsAppSettings.DisplayMessage("Die angegeben Tabelle existiert nicht !");

                // The connection is closed before returning false.
                clsAccess.CloseConnection();
                return false;
            }

            dt = clsAccess.Query();
            clsAccess.CloseConnection();


            for (int j = 0; j < dt.Columns.Count; j++)
            {
                Source = Source + dt.Columns[j].ColumnName + ";";
            }

            // Field names are built from the column names the same way as for Excel, by joining
            // with ';' and splitting again.
            mSourceFields = Source.Split(DefaultString.ToCharArray());
            miRows = dt.Rows.Count;
            return true;

        }
        catch (Exception ex)
        {
            mclsAppSettings.ExHandler.HandleException(ex);
            return false;
        }
    } //CheckAccessfile



    /// <summary>
    /// Loads the Outlook folder for the selected table and stores it in mdtOutlookRecords or
    /// mdtEmails, setting boIsEmailsIn for mail kinds. mSourceFields and miRows are filled from its
    /// columns and rows. It returns false when the licence check, the Outlook check or the helper's
    /// LastError stops it, or when the table is null or has no columns.
    /// </summary>
    private bool CheckOutlook()
    {
        DataTable dt = new DataTable();

        string DefaultString = ";";
        string Source = "";

        try
        {
            //Infozeile löschen
            lblInfo.Text = "";

            if (helper == null)
                helper = new RedemptionHelper();

            if (!mclsAppSettings.DemoLicenceHandler("ExportMSOffice")) return false;

            if (!RedemptionHelper.IsOutlookInstalled())
            {
                mclsAppSettings.DisplayMessage("Outlook wurde nicht gefunden !");
                return false;
            }

            // A helper error returns false without a message here; PreviewOutlook is where
            // LastError is shown.
            if (helper.LastError != "") return false;

            lblInfo.Text = "Version von Outlook: " + RedemptionHelper.GetOutlookVersion().ToString();
            switch (pcmbTable.SelectedItem.ToString())
            {

                case "Termine":
                    dt = helper.GetTable(RedemptionHelper.OlDefaultFolders.olFolderCalendar);
                    mdtOutlookRecords = dt;
                    break;

                case "Mitarbeiter":
                case "Adressen":
                    dt = helper.GetTable(RedemptionHelper.OlDefaultFolders.olFolderContacts);
                    mdtOutlookRecords = dt;
                    break;

                case "Eingangsmails":
                    dt = helper.GetTable(RedemptionHelper.OlDefaultFolders.olFolderInbox);
                    boIsEmailsIn = true;
                    mdtEmails = dt;
                    break;

                case "Ausgangsmails":
                    dt = helper.GetTable(RedemptionHelper.OlDefaultFolders.olFolderOutbox);
                    boIsEmailsIn = false;
                    mdtEmails = dt;
                    break;

                case "Gesendete Mails":
                    dt = helper.GetTable(RedemptionHelper.OlDefaultFolders.olFolderSentMail);
                    boIsEmailsIn = false;
                    mdtEmails = dt;
                    break;

                case "Ordner":
                    dt = helper.GetTable(RedemptionHelper.OlDefaultFolders.olFolderCount, txtExcelSheet.Text);
                    // Ordner is treated as incoming mail here.
                    boIsEmailsIn = true;
                    mdtEmails = dt;
                    break;

            }

            if (dt == null || dt.Columns.Count == 0) return false;

            for (int j = 0; j < dt.Columns.Count; j++)
            {
                Source = Source + dt.Columns[j].ColumnName + ";";
            }
            mSourceFields = Source.Split(DefaultString.ToCharArray());
            miRows = dt.Rows.Count;

            return true;

        }
        catch (Exception ex)
        {
            // The exception is handed on with ThrowException handling; false is returned if
            // control comes back.
            mclsAppSettings.ExHandler.HandleException(ex, ExHandler.enuExHandling.ThrowException);
        return false;
    }
	} // CheckOutlook

#region "Designer"
	
	#region "Variablendefinition"
	
	private DevExpress.XtraEditors.PanelControl pnlTextfile;
	private DevExpress.XtraEditors.SimpleButton btnSearchTextfile;
	private DevExpress.XtraEditors.PanelControl pnlStep;
	private System.Windows.Forms.Label lblStep;
	private System.Windows.Forms.OpenFileDialog openFileDialog1;
	private DevExpress.XtraEditors.SimpleButton btnCheckTextfile;
	
	private DevExpress.XtraGrid.GridControl grdPreview;
	/// <summary>
	/// Banded view of grdPreview; every preview clears and rebuilds its bands and columns.
	/// </summary>
	private DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView GridView1;
	/// <summary>
	/// Offers ;, ",", TAB, / and %. Wherever it is read, the word TAB is turned into a tab
	/// character.
	/// </summary>
	private SDComboBox pcmbDelimiter;
	private System.Windows.Forms.Label lblDelimiter;
	/// <summary>
	/// Means "first line holds field names" for file sources. In Outlook mode it is captioned " als
	/// Eingangsmail", and StartProcess reads it as the incoming-mail switch for Eingangsmails and
	/// Ordner.
	/// </summary>
	private DevExpress.XtraEditors.CheckEdit chkFirstLine;
	private  DevExpress.XtraEditors.SimpleButton btnCancel;
	private  DevExpress.XtraEditors.SimpleButton btnCheck;
	private System.Windows.Forms.Panel panel1;
	private System.Windows.Forms.Label lblInfo;
	private System.Windows.Forms.Label lblTable;
	/// <summary>
	/// Target table list filled by SetupCombo; its text picks the table object in StartProcess.
	/// </summary>
	private SDComboBox pcmbTable;
	private System.Windows.Forms.Label lblExcelSheet;
	private System.Windows.Forms.Label lblExcelVersion;
	private DevExpress.XtraEditors.SimpleButton btnOpenFile;
	/// <summary>
	/// Each preview sets its own maximum and step before using the bar.
	/// </summary>
	private DevExpress.XtraEditors.ProgressBarControl progressBar1;
	private DevExpress.XtraEditors.SimpleButton btnLoadInterface;
    /// <summary>
    /// Path of the source file for text, Excel, Access and XML sources; it is cleared whenever the
    /// source changes.
    /// </summary>
    private SDTextBox txtTextfileId;
    /// <summary>
    /// Hidden field holding the Excel version: 8 by default, 12 when an .xlsx file is chosen
    /// through the file dialog.
    /// </summary>
    private SDTextBox txtExcelVersion;
    /// <summary>
    /// Shared input that holds the Excel sheet, the Access table or the Outlook folder name,
    /// depending on the source. Its context menu lists the names found.
    /// </summary>
    private SDTextBox txtExcelSheet;
    /// <summary>
    /// Source list filled by the Load handler; its text drives the switch in most methods of this
    /// form.
    /// </summary>
    private SDComboBox cmbSource;
	#endregion
	
	#region "Methodendefinition"
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
	
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void  InitializeComponent()
		{
			DevExpress.Utils.SuperToolTip superToolTip5 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem5 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.SuperToolTip superToolTip6 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem6 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.SuperToolTip superToolTip7 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem7 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.SuperToolTip superToolTip8 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem8 = new DevExpress.Utils.ToolTipTitleItem();
			this.pnlTextfile = new DevExpress.XtraEditors.PanelControl();
			this.txtExcelVersion = new SDTextBox();
			this.txtExcelSheet = new SDTextBox();
			this.txtTextfileId = new SDTextBox();
			this.progressBar1 = new DevExpress.XtraEditors.ProgressBarControl();
			this.btnOpenFile = new DevExpress.XtraEditors.SimpleButton();
			this.lblExcelVersion = new System.Windows.Forms.Label();
			this.lblExcelSheet = new System.Windows.Forms.Label();
			this.lblTable = new System.Windows.Forms.Label();
			this.pcmbTable = new SDComboBox();
			this.chkFirstLine = new DevExpress.XtraEditors.CheckEdit();
			this.lblDelimiter = new System.Windows.Forms.Label();
			this.pcmbDelimiter = new SDComboBox();
			this.grdPreview = new DevExpress.XtraGrid.GridControl();
			this.GridView1 = new DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView();
			this.btnCheckTextfile = new DevExpress.XtraEditors.SimpleButton();
			this.btnSearchTextfile = new DevExpress.XtraEditors.SimpleButton();
			this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
			this.btnCheck = new DevExpress.XtraEditors.SimpleButton();
			this.pnlStep = new DevExpress.XtraEditors.PanelControl();
			this.cmbSource = new SDComboBox();
			this.lblStep = new System.Windows.Forms.Label();
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			this.panel1 = new System.Windows.Forms.Panel();
			this.btnLoadInterface = new DevExpress.XtraEditors.SimpleButton();
			this.lblInfo = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.pnlTextfile)).BeginInit();
			this.pnlTextfile.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtExcelVersion.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtExcelSheet.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtTextfileId.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.progressBar1.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pcmbTable.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkFirstLine.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pcmbDelimiter.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.grdPreview)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.GridView1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pnlStep)).BeginInit();
			this.pnlStep.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.cmbSource.Properties)).BeginInit();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlTextfile
			// 
			this.pnlTextfile.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.pnlTextfile.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
			this.pnlTextfile.Controls.Add(this.txtExcelVersion);
			this.pnlTextfile.Controls.Add(this.txtExcelSheet);
			this.pnlTextfile.Controls.Add(this.txtTextfileId);
			this.pnlTextfile.Controls.Add(this.progressBar1);
			this.pnlTextfile.Controls.Add(this.btnOpenFile);
			this.pnlTextfile.Controls.Add(this.lblExcelVersion);
			this.pnlTextfile.Controls.Add(this.lblExcelSheet);
			this.pnlTextfile.Controls.Add(this.lblTable);
			this.pnlTextfile.Controls.Add(this.pcmbTable);
			this.pnlTextfile.Controls.Add(this.chkFirstLine);
			this.pnlTextfile.Controls.Add(this.lblDelimiter);
			this.pnlTextfile.Controls.Add(this.pcmbDelimiter);
			this.pnlTextfile.Controls.Add(this.grdPreview);
			this.pnlTextfile.Controls.Add(this.btnCheckTextfile);
			this.pnlTextfile.Controls.Add(this.btnSearchTextfile);
			this.pnlTextfile.Location = new System.Drawing.Point(0, 39);
			this.pnlTextfile.Name = "pnlTextfile";
			this.pnlTextfile.Size = new System.Drawing.Size(467, 295);
			this.pnlTextfile.TabIndex = 22;
			// 
			// txtExcelVersion
			// 
			this.txtExcelVersion.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.txtExcelVersion.DataField = "";
			this.txtExcelVersion.Location = new System.Drawing.Point(400, 61);
			this.txtExcelVersion.MaxLength = 0;
			this.txtExcelVersion.Name = "txtExcelVersion";
			this.txtExcelVersion.Properties.NullValuePromptAlwaysVisible = false;
			this.txtExcelVersion.Size = new System.Drawing.Size(31, 20);
			this.txtExcelVersion.TabIndex = 27;
			this.txtExcelVersion.TypeCode = 0;
			this.txtExcelVersion.UseParentFont = true;
			this.txtExcelVersion.Visible = false;
			// 
			// txtExcelSheet
			// 
			this.txtExcelSheet.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.txtExcelSheet.DataField = "";
			this.txtExcelSheet.Location = new System.Drawing.Point(233, 61);
			this.txtExcelSheet.MaxLength = 0;
			this.txtExcelSheet.Name = "txtExcelSheet";
			this.txtExcelSheet.Properties.NullValuePromptAlwaysVisible = false;
			this.txtExcelSheet.Size = new System.Drawing.Size(102, 20);
			this.txtExcelSheet.TabIndex = 27;
			this.txtExcelSheet.TypeCode = 0;
			this.txtExcelSheet.UseParentFont = true;
			this.txtExcelSheet.TextChanged += new System.EventHandler(this.txtExcelSheet_TextChanged);
			// 
			// txtTextfileId
			// 
			this.txtTextfileId.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.txtTextfileId.DataField = "";
			this.txtTextfileId.Location = new System.Drawing.Point(11, 8);
			this.txtTextfileId.MaxLength = 0;
			this.txtTextfileId.Name = "txtTextfileId";
			this.txtTextfileId.Properties.NullValuePromptAlwaysVisible = false;
			this.txtTextfileId.Size = new System.Drawing.Size(393, 20);
			this.txtTextfileId.TabIndex = 20;
			this.txtTextfileId.TypeCode = 0;
			this.txtTextfileId.UseParentFont = true;
			// 
			// progressBar1
			// 
			this.progressBar1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.progressBar1.Location = new System.Drawing.Point(9, 283);
			this.progressBar1.Name = "progressBar1";
			this.progressBar1.Size = new System.Drawing.Size(447, 9);
			this.progressBar1.TabIndex = 19;
			// 
			// btnOpenFile
			// 
			this.btnOpenFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnOpenFile.Location = new System.Drawing.Point(434, 6);
			this.btnOpenFile.Name = "btnOpenFile";
			this.btnOpenFile.Size = new System.Drawing.Size(22, 22);
			toolTipTitleItem5.Text = "Datei öffnen";
			superToolTip5.Items.Add(toolTipTitleItem5);
			this.btnOpenFile.SuperTip = superToolTip5;
			this.btnOpenFile.TabIndex = 18;
			this.btnOpenFile.Click += new System.EventHandler(this.btnOpenFile_Click);
			// 
			// lblExcelVersion
			// 
			this.lblExcelVersion.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.lblExcelVersion.Location = new System.Drawing.Point(341, 65);
			this.lblExcelVersion.Name = "lblExcelVersion";
			this.lblExcelVersion.Size = new System.Drawing.Size(61, 17);
			this.lblExcelVersion.TabIndex = 16;
			this.lblExcelVersion.Text = "Version";
			this.lblExcelVersion.Visible = false;
			// 
			// lblExcelSheet
			// 
			this.lblExcelSheet.Location = new System.Drawing.Point(134, 64);
			this.lblExcelSheet.Name = "lblExcelSheet";
			this.lblExcelSheet.Size = new System.Drawing.Size(93, 17);
			this.lblExcelSheet.TabIndex = 14;
			this.lblExcelSheet.Text = "Sheet / Blatt";
			this.lblExcelSheet.Visible = false;
			// 
			// lblTable
			// 
			this.lblTable.Location = new System.Drawing.Point(134, 38);
			this.lblTable.Name = "lblTable";
			this.lblTable.Size = new System.Drawing.Size(93, 17);
			this.lblTable.TabIndex = 13;
			this.lblTable.Text = "Tabelle wählen";
			this.lblTable.Visible = false;
			// 
			// pcmbTable
			// 
			this.pcmbTable.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.pcmbTable.DataField = "";
			this.pcmbTable.DataSource = null;
			this.pcmbTable.DisplayMember = "";
			this.pcmbTable.EditValueAsSelected = false;
			this.pcmbTable.Location = new System.Drawing.Point(233, 35);
			this.pcmbTable.MaxLength = 0;
			this.pcmbTable.Name = "pcmbTable";
			this.pcmbTable.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.pcmbTable.ReadOnly = false;
			this.pcmbTable.Size = new System.Drawing.Size(198, 20);
			this.pcmbTable.TabIndex = 12;
			this.pcmbTable.TypeCode = 0;
			this.pcmbTable.UseParentFont = true;
			this.pcmbTable.ValueMember = "";
			this.pcmbTable.Visible = false;
			this.pcmbTable.SelectedIndexChanged += new System.EventHandler(this.pcmbTable_SelectedIndexChanged);
			// 
			// chkFirstLine
			// 
			this.chkFirstLine.EditValue = true;
			this.chkFirstLine.Location = new System.Drawing.Point(12, 94);
			this.chkFirstLine.Name = "chkFirstLine";
			this.chkFirstLine.Properties.Appearance.Options.UseFont = true;
			this.chkFirstLine.Properties.Caption = "  Erste Zeile enthält Feldnamen";
			this.chkFirstLine.Size = new System.Drawing.Size(234, 19);
			this.chkFirstLine.TabIndex = 3;
			// 
			// lblDelimiter
			// 
			this.lblDelimiter.Location = new System.Drawing.Point(8, 38);
			this.lblDelimiter.Name = "lblDelimiter";
			this.lblDelimiter.Size = new System.Drawing.Size(120, 17);
			this.lblDelimiter.TabIndex = 11;
			this.lblDelimiter.Text = "Feldtrennzeichen";
			// 
			// pcmbDelimiter
			// 
			this.pcmbDelimiter.DataField = "";
			this.pcmbDelimiter.DataSource = null;
			this.pcmbDelimiter.DisplayMember = "";
			this.pcmbDelimiter.EditValueAsSelected = false;
			this.pcmbDelimiter.Location = new System.Drawing.Point(9, 61);
			this.pcmbDelimiter.MaxLength = 0;
			this.pcmbDelimiter.Name = "pcmbDelimiter";
			this.pcmbDelimiter.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.pcmbDelimiter.Properties.Items.AddRange(new object[] {
            ";",
            ",",
            "TAB",
            "/",
            "%"});
			this.pcmbDelimiter.ReadOnly = false;
			this.pcmbDelimiter.Size = new System.Drawing.Size(92, 20);
			this.pcmbDelimiter.TabIndex = 2;
			this.pcmbDelimiter.TypeCode = 0;
			this.pcmbDelimiter.UseParentFont = true;
			this.pcmbDelimiter.ValueMember = "";
			// 
			// grdPreview
			// 
			this.grdPreview.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.grdPreview.Location = new System.Drawing.Point(10, 121);
			this.grdPreview.MainView = this.GridView1;
			this.grdPreview.Name = "grdPreview";
			this.grdPreview.Size = new System.Drawing.Size(446, 160);
			this.grdPreview.TabIndex = 9;
			this.grdPreview.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.GridView1});
			// 
			// GridView1
			// 
			this.GridView1.GridControl = this.grdPreview;
			this.GridView1.Name = "GridView1";
			this.GridView1.OptionsFilter.UseNewCustomFilterDialog = true;
			this.GridView1.OptionsView.ShowBands = false;
			this.GridView1.OptionsView.ShowGroupPanel = false;
			// 
			// btnCheckTextfile
			// 
			this.btnCheckTextfile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCheckTextfile.Appearance.Options.UseFont = true;
			this.btnCheckTextfile.Location = new System.Drawing.Point(349, 88);
			this.btnCheckTextfile.Name = "btnCheckTextfile";
			this.btnCheckTextfile.Size = new System.Drawing.Size(107, 26);
			this.btnCheckTextfile.TabIndex = 8;
			this.btnCheckTextfile.Text = "Vorschau";
			this.btnCheckTextfile.Click += new System.EventHandler(this.btnCheckTextfile_Click);
			// 
			// btnSearchTextfile
			// 
			this.btnSearchTextfile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnSearchTextfile.Location = new System.Drawing.Point(408, 6);
			this.btnSearchTextfile.Name = "btnSearchTextfile";
			this.btnSearchTextfile.Size = new System.Drawing.Size(22, 22);
			toolTipTitleItem6.Text = "Datei suchen";
			superToolTip6.Items.Add(toolTipTitleItem6);
			this.btnSearchTextfile.SuperTip = superToolTip6;
			this.btnSearchTextfile.TabIndex = 7;
			this.btnSearchTextfile.Text = "...";
			this.btnSearchTextfile.Click += new System.EventHandler(this.btnSearchTextfile_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCancel.Location = new System.Drawing.Point(422, 19);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(40, 40);
			toolTipTitleItem7.Text = "Abbrechen";
			superToolTip7.Items.Add(toolTipTitleItem7);
			this.btnCancel.SuperTip = superToolTip7;
			this.btnCancel.TabIndex = 13;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnCheck
			// 
			this.btnCheck.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCheck.Location = new System.Drawing.Point(376, 19);
			this.btnCheck.Name = "btnCheck";
			this.btnCheck.Size = new System.Drawing.Size(40, 40);
			toolTipTitleItem8.Text = "Übernehmen";
			superToolTip8.Items.Add(toolTipTitleItem8);
			this.btnCheck.SuperTip = superToolTip8;
			this.btnCheck.TabIndex = 12;
			this.btnCheck.Click += new System.EventHandler(this.btnCheck_Click);
			// 
			// pnlStep
			// 
			this.pnlStep.Appearance.BackColor = System.Drawing.SystemColors.Control;
			this.pnlStep.Appearance.Options.UseBackColor = true;
			this.pnlStep.Controls.Add(this.cmbSource);
			this.pnlStep.Controls.Add(this.lblStep);
			this.pnlStep.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlStep.Location = new System.Drawing.Point(0, 0);
			this.pnlStep.Name = "pnlStep";
			this.pnlStep.Size = new System.Drawing.Size(469, 37);
			this.pnlStep.TabIndex = 23;
			// 
			// cmbSource
			// 
			this.cmbSource.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.cmbSource.DataField = "";
			this.cmbSource.DataSource = null;
			this.cmbSource.DisplayMember = "";
			this.cmbSource.EditValueAsSelected = false;
			this.cmbSource.Location = new System.Drawing.Point(176, 8);
			this.cmbSource.MaxLength = 0;
			this.cmbSource.Name = "cmbSource";
			this.cmbSource.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.cmbSource.ReadOnly = false;
			this.cmbSource.Size = new System.Drawing.Size(280, 20);
			this.cmbSource.TabIndex = 27;
			this.cmbSource.TypeCode = 0;
			this.cmbSource.UseParentFont = true;
			this.cmbSource.ValueMember = "";
			this.cmbSource.SelectedIndexChanged += new System.EventHandler(this.cmbSource_SelectedIndexChanged);
			// 
			// lblStep
			// 
			this.lblStep.BackColor = System.Drawing.Color.Transparent;
			this.lblStep.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblStep.ForeColor = System.Drawing.SystemColors.WindowText;
			this.lblStep.Location = new System.Drawing.Point(5, 11);
			this.lblStep.Name = "lblStep";
			this.lblStep.Size = new System.Drawing.Size(240, 17);
			this.lblStep.TabIndex = 21;
			this.lblStep.Text = "1. Datenquelle wählen";
			this.lblStep.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.btnLoadInterface);
			this.panel1.Controls.Add(this.btnCancel);
			this.panel1.Controls.Add(this.lblInfo);
			this.panel1.Controls.Add(this.btnCheck);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel1.Location = new System.Drawing.Point(0, 337);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(469, 63);
			this.panel1.TabIndex = 25;
			// 
			// btnLoadInterface
			// 
			this.btnLoadInterface.Appearance.Options.UseFont = true;
			this.btnLoadInterface.Location = new System.Drawing.Point(11, 27);
			this.btnLoadInterface.Name = "btnLoadInterface";
			this.btnLoadInterface.Size = new System.Drawing.Size(103, 32);
			this.btnLoadInterface.TabIndex = 26;
			this.btnLoadInterface.Text = "Vorlage laden";
			this.btnLoadInterface.Click += new System.EventHandler(this.btnLoadInterface_Click);
			// 
			// lblInfo
			// 
			this.lblInfo.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblInfo.Location = new System.Drawing.Point(0, 0);
			this.lblInfo.Name = "lblInfo";
			this.lblInfo.Size = new System.Drawing.Size(469, 17);
			this.lblInfo.TabIndex = 25;
			// 
			// frmExchangeAll
			// 
			this.ClientSize = new System.Drawing.Size(469, 400);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.pnlStep);
			this.Controls.Add(this.pnlTextfile);
			this.KeyPreview = true;
			this.Name = "frmExchangeAll";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Tag = "LoadDevExSpellChecker=False";
			this.Text = "Datenimport Adressen";
			this.Load += new System.EventHandler(this.frmExchangeAll_Load);
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmExchangeAll_HelpRequested);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmExchangeAll_KeyDown);
			((System.ComponentModel.ISupportInitialize)(this.pnlTextfile)).EndInit();
			this.pnlTextfile.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.txtExcelVersion.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtExcelSheet.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtTextfileId.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.progressBar1.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pcmbTable.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkFirstLine.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pcmbDelimiter.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.grdPreview)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.GridView1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pnlStep)).EndInit();
			this.pnlStep.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.cmbSource.Properties)).EndInit();
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	#endregion

    /// <summary>
    /// Setzt die Sucheingabe nach der Formularöffnung
    /// </summary>
    private void frmExchangeAll_Load(object sender, System.EventArgs e)
    {
        try
        {
        	// Outlook mode offers only Outlook. Otherwise the three file sources are offered, in
        	// the order GetSourceIndex expects.
        	if(!boOutlookImport) {
	        	cmbSource.Properties.Items.Add("Textdatei");
	        	cmbSource.Properties.Items.Add("Excel");
	        	cmbSource.Properties.Items.Add("Access");
        	} else {
	        	cmbSource.Properties.Items.Add("Outlook");
        	}
        	
            // Selecting the first source raises cmbSource_SelectedIndexChanged, which adapts the
            // controls to that source.
            cmbSource.SelectedIndex = 0;
            SetupCombo();

            // Version 8 stays the default until the file dialog picks an .xlsx file.
            txtExcelVersion.Text = "8";
            // Preselects ';' as the delimiter.
            pcmbDelimiter.SelectedIndex = 0;

            // Localizer.Active is static, so this localizer applies to all DevExpress editors, not
            // only this form.
            DevExpress.XtraEditors.Controls.Localizer.Active = new ZallaFen.SDLocalizer();
            mclsAppSettings.IndivAfterOpen(this, true);
        }
        catch (Exception ex)
        {
            mclsAppSettings.ExHandler.ShowException(ex);
        }

    } //frmExchangeAll_Load


    private void btnCheck_Click(object sender, System.EventArgs e)
    {
        // Same path as pressing Return in the form.
        StartProcess();
    } //btnCheck_Click


    private void btnCancel_Click(object sender, System.EventArgs e)
    {
        this.Close();
    } //btnCancel_Click


    private void btnOpenFile_Click(object sender, System.EventArgs e)
    {
        if (System.IO.File.Exists(txtTextfileId.Text))
        {
            // Passes the path to RoutinesWin32.ExecProgram, but only when the file exists.
            RoutinesWin32.ExecProgram(txtTextfileId.Text, "", false);
        }
    } //btnOpenFile_Click


    private void btnLoadInterface_Click(object sender, System.EventArgs e)
    {
        ImportInterface();
    } //btnLaden_Click





    /// <summary>
    /// Zeigt Excel Blätter und Outlook Ordner im Auswahlmenü
    /// </summary>
    private void pcmbTable_SelectedIndexChanged(object sender, System.EventArgs e)
    {
        // Acts only for the Outlook source; file sources keep the controls as
        // cmbSource_SelectedIndexChanged set them.
        if (cmbSource.SelectedItem != null && cmbSource.SelectedItem.ToString() == "Outlook"
            && pcmbTable.SelectedItem != null)
        {
            if (pcmbTable.SelectedItem.ToString() == "Ordner")
            {
                lblExcelSheet.Text = "Ordnername";
                lblExcelSheet.Visible = true;
                txtExcelSheet.Visible = true;
                chkFirstLine.Visible = true;

                // The folder menu is built only when Outlook is installed, since GetOutlookFolders
                // asks the helper for folders.
                if (RedemptionHelper.IsOutlookInstalled())
                {
                    txtExcelSheet.ContextMenuStrip = GetOutlookFolders();
                }
                else
                {
                    mclsAppSettings.DisplayMessage("MS Outlook ist auf diesem Computer nicht installiert !");
                }

            }
            else
            {
                lblExcelSheet.Visible = false;
                txtExcelSheet.Visible = false;
                chkFirstLine.Visible = false;
                // For every other Outlook table the box is hidden and forced to checked, so
                // StartProcess sees it checked.
                chkFirstLine.Checked = true;
                txtExcelSheet.ContextMenuStrip = null;
            }
        }
    } //pcmbTable_SelectedIndexChanged


    /// <summary>
    /// Koppiert die Auswahl vom Tabellen oder Ordnermenü und schreibt sie in die entsprechende TextBox
    /// </summary>
    private void ToolStripMenuItem_Click(object sender, System.EventArgs e)
    {
        // Compares the exact runtime type name, so only plain ToolStripMenuItem senders are
        // accepted. The item's Name equals its text, as CreateContextMenue and GetOutlookFolders
        // set them.
        if (sender.GetType().Name == "ToolStripMenuItem")
        {
            ToolStripMenuItem tsi = sender as ToolStripMenuItem;
            // Setting the text raises txtExcelSheet_TextChanged, which clears the mail cache in
            // Ordner mode.
            txtExcelSheet.Text = tsi.Name;
        }

    } //ToolStripMenuItem_Click


    /// <summary>
    /// Löscht die gespeicherte Outlook-Tabelle zur Sicherheit, wenn ominös aufgerufen wird
    /// </summary>
    private void txtExcelSheet_TextChanged(object sender, System.EventArgs e)
    {
        if (cmbSource.SelectedItem != null && cmbSource.SelectedItem.ToString() == "Outlook"
            && pcmbTable.SelectedItem != null && pcmbTable.SelectedItem.ToString() == "Ordner")
        {
            // Dropping the cached mail table makes the next preview or StartProcess load the newly
            // named folder.
            mdtEmails = null;
        }
    }

    /// <summary>
    /// Sucht nach der Datei und listet die TabellenNamen auf
    /// </summary>
    private void btnSearchTextfile_Click(object sender, System.EventArgs e)
    {
        try
        {
            SDExcel clsExcel;
            SDAccess clsAccess;
            List<string> lstNames;

            // The dialog title and filter follow the source; a source without a case keeps the
            // previous filter.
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

                case "XML Dateien":
                    openFileDialog1.Title = "XML Datei öffnen";
                    openFileDialog1.Filter = "XML Dateien (*.xml)|*.xml";
                    break;
            }

            openFileDialog1.AddExtension = true;
            openFileDialog1.CheckFileExists = true;
            openFileDialog1.FileName = "";

            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                txtTextfileId.Text = openFileDialog1.FileName;

                // Example: a.xlsx sets version 12 and a.xls sets 8.
                if (Routines.FileExtension(txtTextfileId.Text) == "xlsx")
                {
                    txtExcelVersion.Text = "12";
                }
                else
                {
                    txtExcelVersion.Text = "8";
                }

                switch (cmbSource.SelectedItem.ToString())
                {
                    case "Excel":
                        clsExcel = new SDExcel(mclsAppSettings.Dictionary);
                        clsExcel.ExcelPath = txtTextfileId.Text;
                        clsExcel.VersionExcel = DataHandler.CInt(txtExcelVersion.Text);
						
						 // TableNames Dataset
                        lstNames = clsExcel.SheetNames;
                        clsExcel.CloseConnection();
                        
                        // The menu is replaced only when names were found; an empty list keeps the
                        // previous menu.
                        if (lstNames.Count > 0)
                        {
                            txtExcelSheet.ContextMenuStrip = null;
                            txtExcelSheet.ContextMenuStrip = CreateContextMenue(lstNames);
                        }

                        break;

                    case "Access":
                        // Access table names are read the same way; no version is needed.
                        clsAccess = new SDAccess();
                        clsAccess.AccessPath = txtTextfileId.Text;

                        // TableNames Dataset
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
        catch (Exception ex)
        {
            // Errors are handed to HandleException with ThrowException handling.
            mclsAppSettings.ExHandler.HandleException(ex, ExHandler.enuExHandling.ThrowException);
        }
    } //btnSearchTextfile_Click

    private void cmbSource_SelectedIndexChanged(object sender, System.EventArgs e)
    {
        // Resets the box caption first, since only the Outlook case changes it.
        chkFirstLine.Text = "  Erste Zeile enthält Feldnamen";
        switch (cmbSource.SelectedItem.ToString())
        {
            case "Excel":
                lblExcelSheet.Visible = true;
                lblExcelSheet.Text = "Sheet / Blatt";
                txtExcelSheet.Visible = true;
                btnOpenFile.Visible = true;
                btnSearchTextfile.Visible = true;
                txtTextfileId.Visible = true;
                lblDelimiter.Visible = false;
                pcmbDelimiter.Visible = false;
                chkFirstLine.Visible = true;
                break;

            case "Textdatei":
                lblExcelSheet.Visible = false;
                txtExcelSheet.Visible = false;
                btnOpenFile.Visible = true;
                btnSearchTextfile.Visible = true;
                txtTextfileId.Visible = true;
                lblDelimiter.Visible = true;
                pcmbDelimiter.Visible = true;
                chkFirstLine.Visible = true;
                break;

            case "XML Dateien":
                lblExcelSheet.Visible = false;
                txtExcelSheet.Visible = false;
                btnOpenFile.Visible = true;
                btnSearchTextfile.Visible = true;
                txtTextfileId.Visible = true;
                chkFirstLine.Visible = false;
                lblDelimiter.Visible = false;
                pcmbDelimiter.Visible = false;
                break;

            case "Access":
                lblExcelSheet.Visible = true;
                lblExcelSheet.Text = "externe Tabelle";
                txtExcelSheet.Visible = true;
                btnOpenFile.Visible = true;
                btnSearchTextfile.Visible = true;
                txtTextfileId.Visible = true;
                chkFirstLine.Visible = false;
                lblDelimiter.Visible = false;
                pcmbDelimiter.Visible = false;
                break;

            // Outlook hides the file controls and turns the check box into the incoming-mail
            // switch; pcmbTable_SelectedIndexChanged shows it again for Ordner.
            case "Outlook":
                lblExcelSheet.Visible = false;
                lblExcelSheet.Text = "externe Tabelle";
                txtExcelSheet.Visible = false;
                btnOpenFile.Visible = false;
                btnSearchTextfile.Visible = false;
                txtTextfileId.Visible = false;
                chkFirstLine.Visible = false;
                chkFirstLine.Text = " als Eingangsmail";

                lblDelimiter.Visible = false;
                pcmbDelimiter.Visible = false;
                break;
        }

        // Rebuilding the table list and clearing the path keep a file picked for the old source
        // out of the new source's checks.
        SetupCombo();
        txtTextfileId.Text = "";

    }

	#region "Formevents"
    private void btnCheckTextfile_Click(object sender, System.EventArgs e)
    {
        // Sends the preview to the method for the current source; any other source text does
        // nothing.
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
            case "Outlook":
                PreviewOutlook();
                break;
            case "XML Dateien":
                PreviewXML();
                break;
        }

        // The grid font is applied after the preview has rebuilt the columns.
        ZallaFen.SDGridHelper.SetFont(grdPreview, GlobalSettings.WinFormsDefaultFontName, -1);

    }


    private void frmExchangeAll_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
    {
        // Any exception from these key actions is ignored by the empty catch.
        try
        {
            // KeyPreview is on, so these keys reach the form before the focused control.
            if (e.KeyCode == System.Windows.Forms.Keys.Escape)
            {
                e.Handled = true;
                this.Close();
            }
            else if (e.KeyCode == System.Windows.Forms.Keys.Return)
            {
                e.Handled = true;
                // Return starts the import just like the accept button.
                StartProcess();
            }
            else if (e.Control && e.KeyCode == Keys.F)
            {
                // Ctrl+F opens the filter search on the preview grid.
                SDGridHelper.FilterSearch(grdPreview);
                e.Handled = true;
            }
        }
        catch
        {
        }
    } //frmExchangeAll_KeyDown


    private void frmExchangeAll_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
    {
        // The help page depends on boOutlookImport; marking the event handled keeps it from going
        // on to parent controls.
        if (boOutlookImport)
        {
            AppRoutines.DisplayHelp(this, "OutlookAnbindung.htm");
        }
        else
        {
            AppRoutines.DisplayHelp(this, "Schnittstelle_Universal.htm");
        }
        
        hlpevent.Handled = true;
    }
	#endregion
	
#endregion
}
} //end of root namespace
