/*
 * Handles the chart and text-control menu commands and the insertion of text blocks into edit
 * controls. Also lists the database's base tables and decides at startup which edition and modules
 * are active. The menu handlers switch on the menu item's Name and send every exception to
 * mclsExHandler. SetupVersion first resets the module flags to a demo state. Then it grants
 * everything for a developer or current beta licence, stops with a message on an invalid one, or
 * enables modules one by one through InstallModule. CheckLicenseDates compares the licence file's
 * write date with the date read from the database.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.Utils.Menu;
using DevExpress.XtraLayout;
using System.Windows.Forms;
using DevExpress.XtraBars.Docking;
using ZallaFen;
using System.IO;
using System.Data;
using SDGlobalSettings;
using DevExpress.XtraEditors.Repository;
using System.Drawing;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList;
using ZallaFen.DBConnection;
using DevExpress.XtraEditors;
using ZallaFen.Controls.IO;
using DevExpress.XtraCharts;
using DevExpress.XtraNavBar;
using SDHelpers;
using System.ComponentModel;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using mclsInku = ZenlaVik.clsInkubator;
using System.Drawing.Imaging;
using BelmeTo;
using ZallaFen.Controls.IO;
using ZallaFen.IDSConnect;
using ZenlaVikWPF.Ctl;


namespace ZenlaVik
{
    /// <summary>
    /// Module zur Kontrolle der Rechte einer Systemlizenz
    /// </summary>
    /// <remarks></remarks>
    public partial class AppSettings
    {
        private void HandleChartToolStripMenuItem_Click(ChartControl cht, ToolStripMenuItem tsItem)
        {
            // The try covers the whole switch, so a failure in any case, including a file export,
            // goes to mclsExHandler and does not reach the menu.
            try
            {
                string sTitle, sFilter, FileName;

                // Names not listed here fall to the default branch, which reacts only to palette
                // items.
                switch(tsItem.Name)
                {
                    case "Legend":
                        // Each click flips the legend between shown and hidden.
                        cht.Legend.Visible = (cht.Legend.Visible == false ? true : false);
                        break;
                    case "Rotation":
                        // The pattern match tests and casts in one step. For a diagram that is not
                        // an XYDiagram, the item has no effect.
                        if (!(cht.Diagram is XYDiagram oDiagram))
                            break;
                        // Each click toggles Rotated, which swaps the positions of the two axes.
                        if (oDiagram.Rotated == true)
                            oDiagram.Rotated = false;
                        else
                            oDiagram.Rotated = true;
                        break;
                    case "Points":
                        // The first series decides the new state for all series, so mixed
                        // visibility is aligned to the opposite of series 0. With no series,
                        // reading series 0 throws, and the exception goes to mclsExHandler.
                        if (cht.Series[0].Label.Visible == true)
                        {
                            for (int iSeries = 0; iSeries < cht.Series.Count; iSeries++)
                            {
                                // PointView is set to Argument in both branches, so only the label
                                // visibility really toggles.
                                cht.Series[iSeries].PointOptions.PointView = PointView.Argument;

                                cht.Series[iSeries].Label.Visible = false;
                            }
                        }
                        else
                        {
                            for (int iSeries = 0; iSeries < cht.Series.Count; iSeries++)
                            {
                                cht.Series[iSeries].PointOptions.PointView = PointView.Argument;

                                cht.Series[iSeries].Label.Visible = true;
                            }
                        }
                        break;
                    case "XAxisLabel":
                    case "YAxisLabel":
                        if (!(cht.Diagram is XYDiagram oAxisDiagram)) 
                            break;
                        // && binds before ||. When rotated, the X item acts on AxisY; when not
                        // rotated, the Y item acts on AxisY. Every other combination acts on
                        // AxisX, so each item affects the axis drawn where its name says.
                        if (oAxisDiagram.Rotated == true && tsItem.Name == "XAxisLabel" || oAxisDiagram.Rotated == false && tsItem.Name == "YAxisLabel")
                        {
                            // The angle toggles between 0 and -30 degrees. Any other non-zero
                            // angle is reset to 0 on the first click.
                            if (oAxisDiagram.AxisY.Label.Angle == 0)
                            {
                                oAxisDiagram.AxisY.Label.Angle = -30;
                                oAxisDiagram.AxisY.Label.Antialiasing = true;
                            }
                            else
                            {
                                oAxisDiagram.AxisY.Label.Angle = 0;
                                oAxisDiagram.AxisY.Label.Antialiasing = true;
                            }
                        }
                        else
                        {
                            if (oAxisDiagram.AxisX.Label.Angle == 0)
                            {
                                oAxisDiagram.AxisX.Label.Angle = -30;
                                oAxisDiagram.AxisX.Label.Antialiasing = true;
                            }
                            else
                            {
                                oAxisDiagram.AxisX.Label.Angle = 0;
                                oAxisDiagram.AxisX.Label.Antialiasing = true;
                            }
                        }
                        break;
                    case "Export":
                        // The dialog starts with the file name Chart. The filter pairs a display
                        // text with a pattern, separated by '|', giving six choices.
                        sTitle = "Chart exportieren... ";
                        sFilter = "";
                        FileName = "Chart";

                        // using disposes the dialog after the branch, whether or not the user
                        // confirmed.
                        using (SaveFileDialog dlgSaveAs = new SaveFileDialog())
                        {
                            sFilter += "Bilddatei (JPG)|*.jpg|Bilddatei (BMP)|*.bmp|";
                            sFilter += "Bilddatei (TIF)|*.tif|Bilddatei (PNG)|*.png|";

                            sFilter += "PDF|*.pdf|Exceldatei (XLS)|*.xls";

                            dlgSaveAs.Title = sTitle;
                            dlgSaveAs.Filter = sFilter;
                            dlgSaveAs.FileName = FileName;
                            if (dlgSaveAs.ShowDialog() == DialogResult.OK)
                            {
                                // The format is chosen from the extension of the entered file
                                // name, not from the selected filter. The checks are independent
                                // ifs, so a name with any other extension writes nothing.
                                if (Routines.FileExtension(dlgSaveAs.FileName) == "jpg")
                                {
                                    cht.ExportToImage(dlgSaveAs.FileName, ImageFormat.Jpeg);
                                }

                                if (Routines.FileExtension(dlgSaveAs.FileName) == "bmp")
                                {
                                    cht.ExportToImage(dlgSaveAs.FileName, ImageFormat.Bmp);
                                }

                                if (Routines.FileExtension(dlgSaveAs.FileName) == "tif")
                                {
                                    cht.ExportToImage(dlgSaveAs.FileName, ImageFormat.Tiff);
                                }

                                if (Routines.FileExtension(dlgSaveAs.FileName) == "png")
                                {
                                    cht.ExportToImage(dlgSaveAs.FileName, ImageFormat.Png);
                                }

                                // PDF and XLS are written only when DemoLicenceHandler returns
                                // true for the matching module name.
                                if (Routines.FileExtension(dlgSaveAs.FileName) == "pdf" && DemoLicenceHandler("PDFExport"))
                                {
                                    cht.ExportToPdf(dlgSaveAs.FileName);
                                }

                                if (Routines.FileExtension(dlgSaveAs.FileName) == "xls" && DemoLicenceHandler("ExportMSOffice"))
                                {
                                    cht.ExportToXls(dlgSaveAs.FileName);
                                }
                            }
                        }

                        break;
                    default: // ColorPalettes and Tags
                        // The null check comes first. The tag is converted with
                        // DataHandler.CString before it is compared with the marker text.
                        if (tsItem.Tag != null && DataHandler.CString(tsItem.Tag) ==  "ChartColorPalette")
                        {
                            // The item's visible text becomes the palette name, so palette items
                            // carry the palette name as their caption.
                            cht.PaletteName = tsItem.Text;
                        }
                        break;
                }

            }
            catch (Exception oEx)
            {
                // Every chart command error is passed on with the handler's default handling.
                mclsExHandler.HandleException(oEx);
            }
        }

        private void HandleTextToolStripMenuItem_Click(SDTextControl txt, ToolStripMenuItem tsItem)
        {
            try
            {
                // Shared by both OpenAI branches. oParagraph stays null when a selection exists,
                // and that later decides whether a paragraph is reselected before the answer is
                // written.
                string sPrompt = "";
                TXTextControl.Paragraph oParagraph = null;
                string sText = "";

                switch (tsItem.Name)
                {
                    case "InsertImage":
                        TXTextControl.Image img = new TXTextControl.Image();
                        // The image is sizeable and is saved as data inside the document.
                        img.Sizeable = true;
                        img.SaveMode = TXTextControl.ImageSaveMode.SaveAsData;
                        // The return value of Add is discarded.
                        _ = txt.TextControl.Images.Add(img, -1);

                        // Marks the control as changed after the image is added.
                        txt.IsModified = true;
                        break;
                    case "Character":
                        txt.TextControl.FontDialog();
                        break;
                    case "InsertTable":
                        txt.DlgInsertTable();
                        break;
                    case "OpenAI_Expand":
                    case "OpenAI_Shorten":
                    case "OpenAI_Formal":
                    case "OpenAI_Informal":
                    case "OpenAI_Optimistic":
                    case "OpenAI_Encouraging":
                        // For the fixed OpenAI items, the tag is a List<object> whose second
                        // element is the key into OpenAIHelpers.Prompts. A tag of another type
                        // makes the cast throw, and the exception goes to mclsExHandler.
                        sPrompt = DataHandler.CString(((List<object>)tsItem.Tag)[1]);
                        // Without a selection, the whole paragraph at the input position is sent
                        // and later replaced. With a selection, only the selected text is sent and
                        // replaced.
                        if(txt.TextControl.Selection == null)
                        {
                            oParagraph = txt.TextControl.Paragraphs.GetItem(txt.TextControl.InputPosition.Location);
                            if (oParagraph != null)
                                sText = oParagraph.Text;
                        }
                        else
                        {
                            sText = txt.TextControl.Selection.Text;
                        }

                        // Nothing is sent for an empty paragraph, an empty selection or when no
                        // paragraph is found.
                        if (string.IsNullOrEmpty(sText))
                            break;

                        // The prompt text comes first, and the user's text is appended directly,
                        // with no separator.
                        string sCompletion = OpenAIHelpers.Prompts[sPrompt] + sText;

                        // Completion erstellen
                        string sResponse = GetOpenAICompletitionTask(sCompletion);

                        // An empty answer leaves the document unchanged.
                        if (string.IsNullOrEmpty(sResponse))
                            break;

                        // Removes one leading colon and then every leading newline. For example,
                        // ":\n\nHello" becomes "Hello".
                        if (sResponse.StartsWith(":"))
                            sResponse = sResponse.Substring(1);

                        while (sResponse.StartsWith("\n"))
                        {
                            sResponse = sResponse.Substring(1);
                        }

                        // Selecting the paragraph first makes the answer replace the whole
                        // paragraph rather than being inserted at the cursor.
                        if (oParagraph != null)
                        {
                            oParagraph.Select();
                            txt.TextControl.Selection.Text = sResponse;
                        }
                        else
                        {
                            txt.TextControl.Selection.Text = sResponse;
                        }
                        break;
                    default:
                        // The two prefix checks are separate, so after a text block has been
                        // handled the name is still tested for the OpenAI prompt prefix.
                        if (tsItem.Name.StartsWith(Constants.TypeTextBlock))
                            HandleTextBlockMenuItem_Click(txt, tsItem);

                        if (!tsItem.Name.StartsWith(Constants.TypeOpenAIPrompt))
                            break;

                        // For prompts stored in the database, the tag's second element is a
                        // DataRow. The Lettering value in its Details column serves as the prompt
                        // text.
                        DataRow oPromptRow = (DataRow)((List<object>)tsItem.Tag)[1];
                        // Same text source rule as for the fixed prompts: the selected text if
                        // there is any, otherwise the paragraph at the input position.
                        if (txt.TextControl.Selection == null)
                        {
                            oParagraph = txt.TextControl.Paragraphs.GetItem(txt.TextControl.InputPosition.Location);
                            if (oParagraph != null)
                                sText = oParagraph.Text;
                        }
                        else
                        {
                            sText = txt.TextControl.Selection.Text;
                        }

                        if (string.IsNullOrEmpty(sText))
                            break;

                        // If GetValue returns null, the null-conditional keeps sLettering null,
                        // and concatenation treats it as empty. Only " " followed by the text is
                        // then sent.
                        string sLettering = new ZallaFen.ParamString(DataHandler.CString(oPromptRow["Details"])).
                            GetValue("Lettering")?.ToString();
                        string sCompletitionMessage = sLettering + " " + sText;

                        // Completion erstellen
                        string sAnswer = GetOpenAICompletitionTask(sCompletitionMessage);

                        if (string.IsNullOrEmpty(sAnswer))
                            break;

                        // Same clean-up as for the fixed prompts: one leading colon, then all
                        // leading newlines.
                        if (sAnswer.StartsWith(":"))
                            sAnswer = sAnswer.Substring(1);

                        while (sAnswer.StartsWith("\n"))
                        {
                            sAnswer = sAnswer.Substring(1);
                        }

                        // As above, a paragraph found without a selection is selected so the
                        // answer replaces it.
                        if (oParagraph != null)
                        {
                            oParagraph.Select();
                            txt.TextControl.Selection.Text = sAnswer;
                        }
                        else
                        {
                            txt.TextControl.Selection.Text = sAnswer;
                        }

                        break;
                }

            }
            catch (Exception oEx)
            {
                // Every text command error goes to mclsExHandler with its default handling.
                mclsExHandler.HandleException(oEx);
            }
        }

        /// <summary>
        /// Überträgt einen Text in eine Textbox
        /// </summary>
        /// <param name="ctlX"></param>
        /// <param name="tsItem"></param>
        private void HandleTextBlockMenuItem_Click(Control ctlX, ToolStripMenuItem tsItem)
        {
            try
            {
                // Here the tag itself must be a DataRow with a Details column, not a List as in
                // the OpenAI items. Its Lettering value is the text that gets inserted. Any other
                // tag makes the cast throw, and the exception is handled below.
                ParamString oParams = new ParamString(((DataRow)tsItem.Tag)["Details"].ToString());

                // Controls are matched by their runtime type name, so subclasses with other names
                // fall through without effect.
                switch (ctlX.GetType().Name)
                {
                    case "SDTextBox":
                        {
                            SDTextBox oTextBox = ctlX as SDTextBox;
                            {
                                // The text is appended at the end of the box, not at the cursor,
                                // and only when the box is not read-only.
                                if (!oTextBox.Properties.ReadOnly)
                                    oTextBox.Text += oParams.GetValue("Lettering").ToString();
                            }
                            break;
                        }
                    // A TextBoxMaskBox is the inner editor of a DevExpress text edit, so its
                    // parent decides which wrapper receives the text.
                    case "TextBoxMaskBox":
                        {
                            if (ctlX.Parent.GetType().Name == "SDMultiLineTextBox")
                            {
                                SDMultiLineTextBox oMultiLineTextBox = ctlX.Parent as SDMultiLineTextBox;

                                if (!oMultiLineTextBox.Properties.ReadOnly)
                                    oMultiLineTextBox.Text += oParams.GetValue("Lettering").ToString();
                            }

                            // Both parent checks always run, but a parent has only one type name,
                            // so at most one of them applies.
                            if (ctlX.Parent.GetType().Name == "SDTextBox")
                            {
                                SDTextBox oTextBoxMaskBox = ctlX.Parent as SDTextBox;

                                if (!oTextBoxMaskBox.Properties.ReadOnly)
                                    oTextBoxMaskBox.Text += oParams.GetValue("Lettering").ToString();
                            }

                            break;
                        }
                    case "SDTextControl":
                        {
                            SDTextControl oDrucktext = ctlX as SDTextControl;
                            {
                                if (oDrucktext.Visible && oDrucktext != null)
                                {
                                    // Without a Selection object, nothing is inserted and no
                                    // message is shown.
                                    if (oDrucktext.TextControl.Selection != null)
                                    {
                                        // Text blocks are placed only when the cursor is on no
                                        // data field and in no detail table row or cell. This is
                                        // checked for the default table and for the arguments 2000
                                        // and 3000.
                                        if (oDrucktext.CursorPosIsDataField == false && oDrucktext.CursorPosIsDetailTableFieldRow() == false && oDrucktext.CursorPosIsDetailTableFieldRow(2000) == false && oDrucktext.CursorPosIsDetailTableFieldRow(3000) == false && oDrucktext.CursorPosIsDetailCell() == false && oDrucktext.CursorPosIsDetailCell(2000) == false && oDrucktext.CursorPosIsDetailCell(3000) == false)
                                        {
                                            // The Lettering value replaces the current selection,
                                            // and only while the control is in Edit mode.
                                            if (oDrucktext.TextControl.Selection.Text != null && (DataRow)tsItem.Tag != null && oDrucktext.TextControl.EditMode == TXTextControl.EditMode.Edit)
                                            {
                                                oDrucktext.TextControl.Selection.Text = oParams.GetValue("Lettering").ToString();
                                            }
                                        }
                                        else
                                        {
                                            // Explains to the user why nothing was inserted at
                                            // this cursor position.
                                            DisplayMessage("Textbausteine können nicht in der Positionstabelle oder auf einem Datenfeld platziert werden!");
                                        }
                                    }
                                    
                                }
                            }
                            break;
                        }
                        
                }
            }
            catch (Exception oEx)
            {
                mclsExHandler.HandleException(oEx);
            }
        }

        /// <summary>
        /// Objekt um alle Tabellen einer Datenbankverbindung zu erhalten
        /// </summary>
        /// <param name="OnEx">Art der Ausnahmebehandlung SDException-Klasse</param>
        /// <returns>DataTable</returns>
        public DataTable AllDataTables(ExHandler.enuExHandling OnEx)
        {
            try
            {
                DataTable dtTables, dtTablesTmp;
                // The schema rows from GetAllTables are read through their TABLE_TYPE and
                // TABLE_NAME columns.
                dtTablesTmp = SDDBConnection.GetAllTables(Connection);

                dtTables = new DataTable("AllDataTables");

                DataColumn dtCol;
                int dtIndex = 0;

                // The result always has the two columns Tablename (string) and Index (Int32), even
                // when no table qualifies.
                dtCol = new DataColumn();
                dtCol.DataType = Type.GetType("System.String");
                dtCol.ColumnName = "Tablename";
                dtTables.Columns.Add(dtCol);

                dtCol = new DataColumn();
                dtCol.DataType = Type.GetType("System.Int32");
                dtCol.ColumnName = "Index";
                dtTables.Columns.Add(dtCol);

                // A null schema result gives the empty two-column table, not null.
                if (dtTablesTmp != null)
                {
                    for (int i = 0; i < dtTablesTmp.Rows.Count; i++)
                    {
                        // Both "TABLE" and "BASE TABLE" are accepted, because schema sources
                        // report plain tables with either value. Views and other types are
                        // skipped.
                        if (dtTablesTmp.Rows[i]["TABLE_TYPE"].ToString() == "TABLE" || dtTablesTmp.Rows[i]["TABLE_TYPE"].ToString() == "BASE TABLE")
                        {
                            // The prefix test is case-sensitive: "tblAddress" passes, "TblAddress"
                            // does not. A name shorter than three characters makes Substring
                            // throw, and the method ends in the catch and returns null.
                            if (dtTablesTmp.Rows[i]["TABLE_NAME"].ToString().Substring(0, 3) == "tbl")
                            {
                                DataRow dtRow;
                                dtRow = dtTables.NewRow();
                                dtRow["Tablename"] = dtTablesTmp.Rows[i]["TABLE_NAME"].ToString();
                                // Index counts only the accepted rows. For tblA, xyz and tblB, the
                                // two accepted tables get 0 and 1.
                                dtRow["Index"] = dtIndex;
                                dtTables.Rows.Add(dtRow);
                                dtIndex += 1;
                            }
                        }
                    }
                }

                return dtTables;
            }
            catch (Exception oEx)
            {
                // After handling, null is returned, so callers must expect either a table or null.
                mclsExHandler.HandleException(oEx, OnEx);

                return null;
            }
        }

        /// <summary>
        /// Holt alle Views
        /// </summary>
        /// <returns></returns>
        public DataTable AllDataViews(ExHandler.enuExHandling OnEx)
        {
            // Has no try/catch, so exceptions from GetAllViews reach the caller directly.
            return SDDBConnection.GetAllViews(Connection);
        }

        /// <summary>
        /// Liest die vorhandenen Modulinstallationen aus
        /// </summary>
        public bool SetupVersion() 
        {
            // Defaults für Demo
            mbDemoVersion = true;
            // Every run starts from the demo state with these modules off. A later return without
            // further changes therefore leaves the program in demo mode.
            mbBETAVersion = false;
            mbEnterpriseVersion = false;

            mbCalculationModulInstalled = false;
            mbDatanormImportModulInstalled = false;
            mbDatanormExportModulInstalled = false;
            mbGaebModulInstalled = false;
            mbManufacturingModulInstalled = false;
            mbObjectModulInstalled = false;
            mbCreditAdviceModulInstalled = false;
            mbCashSaleModulInstalled = false;
            mbOfferModulInstalled = false;
            mbOrderModulInstalled = false;
            mbCollectDeliveryNotesModulInstalled = false;
            mbDeliveryNoteModulInstalled = false;
            mbLetterModulInstalled = false;
            mbSupplierOrderModulInstalled = false;
            mbExporttoOfficeModulInstalled = false;
            mbInventoryModulInstalled = false;
            mbPriceRequestModulInstalled = false;
            mbPocketPCModulInstalled = false;
            mbPDFExportModulInstalled = false;
            mbArticleAssembliesModulInstalled = false;
            mbIntrastatModulInstalled = false;
            mbPocketPCTimeModuleInstalled = false;
            mbInstrumentsModuleInstalled = false;
            mbRoomsModuleInstalled = false;
            mbCubeModuleInstalled = false;
            mbMSOutlookModuleInstalled = false;
            mbArticleMeasuresModuleInstalled = false;
            mbOENORMModuleInstalled = false;
            mbSpecificationsModuleInstalled = false;
            mbXmlInvoiceModulInstalled = false;
            mbZUGFerdModulInstalled = false;
            mbArticlesInfoCenterModulInstalled = false;
            mbAdressInfoCenterModulInstalled = false;
            mbActivitiesModulInstalled = false;
            mbWorkingTimesModulInstalled = false;
            mbCashBoxModulInstalled = false;
            mbRKSVCashBoxModulInstalled = false;
            mbDocsTemplatesModulInstalled = false;
            mbPrivacyInstalled = false;
            mbComplaintModulInstalled = false;
            mbBulkPricesInstalled = false;
            mbEDIExportInstalled = false;
            mbEDIImportInstalled = false;
            mbUGLImportInstalled = false;
            mbUGLExportInstalled = false;
            mbIDSInterfaceInstalled = false;
            mbDMSModulInstalled = false;
            mbCRMModulInstalled = false;
            mbGridExtendedModulInstalled = false;
            mbOpenAIModulInstalled = false;

            // One network licence and an end date of yesterday mean the licence counts as expired
            // until a valid licence sets a later date.
            miNoOfNetworkLicenses = 1;
            mdtLicenceDuration = DateTime.Today.AddDays(-1);

            try
            {
                // Tabelle tblApplication mit zugrigehöriger Klasse TAble.Application anlegen
                
                new Tables.Application(Connection);

                // Lizenzdatei liegt im Lizenzordner als System.liz
                string sLicenceFile = Routines.AddSlashToPath(this.IniValues.PathForLicences, true) + "System.liz";

                // A missing licence file does not stop the method here. The reads below still run,
                // and the branches after the verification decide the outcome.
                if (!File.Exists(sLicenceFile))
                {
                    mbDemoVersion = true;
                }

                // Each value is read by its line number, so the order of the five lines in the
                // file is fixed by this code.
                LizenzDatei oLicence = new LizenzDatei();

                // Programmcode
                string sProgInfo = oLicence.ReadLine(sLicenceFile, 1);
                // Typ der Einzellizenzen (BETA-User-XXX: 999. BETA-Hotline-XXXX: 666)
                string sCustomerLine = oLicence.ReadLine(sLicenceFile, 2);

                // Lizenzwechsel von BETA auf Standard
                if (string.IsNullOrEmpty(CustomerLineInLicense))
                {
                    // On the first run, the customer line is only remembered. Any later difference
                    // counts as a change of licence type.
                    CustomerLineInLicense = sCustomerLine;
                }
                else if (CustomerLineInLicense != sCustomerLine)
                {
                    // The user is told about the change. The check then goes on with the new file
                    // in the same run.
                    DisplayMessage("Änderung des Lizenztyps!" + Environment.NewLine + "Aktuelle Lizenzen werden gelöscht und müssen neu installiert werden." + Environment.NewLine + "Kopieren der Lizenzen in den Lizenzordner.");

                    // vorhandene Lizenzdateien löschen
                    DirectoryInfo oDir = new DirectoryInfo(IniValues.PathForLicences);
                    // Only files matching *.LZ in the licence folder are removed. System.liz has a
                    // different extension and is kept.
                    foreach (FileInfo mfile in oDir.GetFiles("*.LZ"))
                    {
                        mfile.Delete();
                    }
                }

                // Produktcode
                string sProdCode = oLicence.ReadLine(sLicenceFile, 3);
                // Anzahl der Netzwerklizenzen
                string sNetUsers = oLicence.ReadLine(sLicenceFile, 4);
                // Dauer der Lizenz
                string sDuration = oLicence.ReadLine(sLicenceFile, 5);

                // The developer check compares the raw, still encrypted first and third lines of
                // the file with these two fixed strings.
                string sPrgType = "<DEVELOPER_PROGRAM_CODE>";
                string sProdType = "<DEVELOPER_PRODUCT_CODE>";

                // es handelt sich um eine Entwicklerlizenz
                if (sProgInfo == sPrgType && sProdCode == sProdType)
                {
                    // A developer licence enables enterprise mode and every module flag, including
                    // some that the reset above does not touch.
                    mbDemoVersion       = false;
                    mbEnterpriseVersion = true;
                    mbBETAVersion = false;
                    mbCalculationModulInstalled = true;
                    mbDatanormImportModulInstalled = true;
                    mbDatanormExportModulInstalled = true;
                    mbGaebModulInstalled = true;
                    mbManufacturingModulInstalled = true;
                    mbObjectModulInstalled = true;
                    mbCashSaleModulInstalled = true;
                    mbOfferModulInstalled = true;
                    mbOrderModulInstalled = true;
                    mbCollectDeliveryNotesModulInstalled = true;
                    mbCreditAdviceModulInstalled = true;
                    mbDeliveryNoteModulInstalled = true;
                    mbLetterModulInstalled = true;
                    mbSupplierOrderModulInstalled = true;
                    mbExporttoOfficeModulInstalled = true;
                    mbInventoryModulInstalled = true;
                    mbCompaniesModulInstalled = true;
                    mbAccountingExportModulInstalled  = true;
                    mbAppointmentModulInstalled  = true;
                    mbeMailsModulInstalled = true;
                    mbPriceListModulInstalled = true;
                    mbSchedulerModulInstalled = true;
                    mbServiceOrderModulInstalled = true;
                    mbPriceRequestModulInstalled = true;
                    mbPocketPCModulInstalled = true;
                    mbArticleAssembliesModulInstalled = true;
                    mbPDFExportModulInstalled = true;
                    mbIntrastatModulInstalled = true;
                    mbPocketPCTimeModuleInstalled = true;
                    mbStoreModulInstalled = true;
                    mbInstrumentsModuleInstalled = true;
                    mbRoomsModuleInstalled = true;
                    mbCubeModuleInstalled = true;
                    mbMSOutlookModuleInstalled = true;
                    mbArticleMeasuresModuleInstalled = true;
                    mbOENORMModuleInstalled = true;
                    mbSpecificationsModuleInstalled = true;
                    mbXmlInvoiceModulInstalled = true;
                    mbZUGFerdModulInstalled = true;
                    mbArticlesInfoCenterModulInstalled = true;
                    mbAdressInfoCenterModulInstalled = true;
                    mbActivitiesModulInstalled = true;
                    mbWorkingTimesModulInstalled = true;
                    mbCashBoxModulInstalled = true;
                    mbRKSVCashBoxModulInstalled = true;
                    mbDocsTemplatesModulInstalled = true;
                    mbComplaintModulInstalled = true;
                    mbPrivacyInstalled = true;
                    mbBulkPricesInstalled = true;
                    mbEDIExportInstalled = true;
                    mbEDIImportInstalled = true;
                    mbUGLImportInstalled = true;
                    mbUGLExportInstalled = true;
                    mbIDSInterfaceInstalled = true;
                    mbDMSModulInstalled = true;
                    mbCRMModulInstalled = true;
                    mbGridExtendedModulInstalled = true;
                    mbOpenAIModulInstalled = true;

                    // Fixed values for the developer licence: 20 network licences and an end date
                    // one year from today.
                    miNoOfNetworkLicenses = 20;
                    mdtLicenceDuration = DateTime.Today.AddDays(365);

                    // Satz löschen -> sonst Demostellung gesetzt
                    DeleteModulesTblApplication();

                    // Returns before the date check, the database comparison and the per-module
                    // checks, so none of them apply to a developer licence.
                    return true;
                }

                // Systemdatum  
                DateTime dtTodayLicense = DataHandler.CDateOnly(File.GetLastWriteTime(sLicenceFile));
                // The licence date is the file's last-write date. The database date comes from
                // LIZ_TIME. Both are cut to the date part before CheckLicenseDates compares them.
                DateTime dtTodayDatabase = DataHandler.CDateOnly(ReadTblApplication("LIZ_TIME"));

                // Lizenz ist vorhanden 
                string sProdCodeEncrypted = "";
                // PROD_CODE and ANZ_LIZ from the database must equal the product code and
                // network-user values from the file, both still in encrypted form, for the licence
                // to count as valid.
                sProdCodeEncrypted = ReadTblApplication("PROD_CODE");
                string sCountLizend = "";
                sCountLizend = ReadTblApplication("ANZ_LIZ");
                // Entschlüsseln der Id für den Vergleich
                sProgInfo = clsCrypto.Decrypt(sProgInfo);
                // aus der Lizenz und aus der DB

                // Prüft ob eine Systemlizenz vorhanden ist
                if (mclsProdukcodes.VerifySystemLicence(sLicenceFile, this) == true)
                {
                    // geprüft um zu sehen, ob eine Änderung vorliegt (gefälschte Lizenz)
                    // Produktcode gültig und Datum gültig oder Lizenz Datum größer als Systemdatum
                    if (CheckLicenseDates(dtTodayLicense, dtTodayDatabase) == true && sProdCode == sProdCodeEncrypted && sCountLizend == sNetUsers) // Gültige Lizenz
                    {
                        // A valid licence switches to enterprise mode. The network licence count
                        // and the end date are decrypted from the file.
                        mbEnterpriseVersion = true;
                        mbDemoVersion = false;
                        // Anzahl der gültigen Lizenzen aus der 
                        // Datenbank lesen und verschlüsseln
                        miNoOfNetworkLicenses = DataHandler.CInt(clsCrypto.Decrypt(sNetUsers));
                        // CDate converts the decrypted duration. The beta check below compares
                        // this end date with today.
                        mdtLicenceDuration = DataHandler.CDate(clsCrypto.Decrypt(sDuration));
                    }
                    else
                    {
                        // On any mismatch, a message is shown and true is returned with the demo
                        // defaults still set.
                        DisplayMessage("Keine gültige Systemlizenz ! Bitte kontaktieren Sie Ihren Händler .");
                        return true;
                    }

                    // The beta flag needs "BETA -" somewhere after the first character of the
                    // customer line and a decrypted product code equal to a fixed value.
                    if (sCustomerLine.IndexOf("BETA -") > 0 && clsCrypto.Decrypt(sProdCode) == "666666")
                    {
                        mbBETAVersion = true;
                    }
                }
                else if (File.Exists(sLicenceFile))
                {
                    // An existing file that fails verification leads to a message and a return in
                    // the demo state. A missing file skips both branches and goes on to the
                    // per-module checks.
                    string sDisplay = "Ihre Lizenz ist abgelaufen oder für diese Version nicht gültig! " + Environment.NewLine + "Bitte kontaktieren Sie Ihren Händler .";
                    DisplayMessage(sDisplay);
                    return true;
                }


                #region "BETA Version"
                // A beta licence grants every module only while mdtLicenceDuration is today or
                // later. An expired beta falls through to the individual module checks.
                if (mbBETAVersion == true && mdtLicenceDuration >= DateTime.Today)
                {
                    mbDemoVersion = false;
                    mbEnterpriseVersion = true;
                    mbBETAVersion = true;
                    mbCalculationModulInstalled = true;
                    mbDatanormImportModulInstalled = true;
                    mbDatanormExportModulInstalled = true;
                    mbGaebModulInstalled = true;
                    mbCollectDeliveryNotesModulInstalled = true;
                    mbManufacturingModulInstalled = true;
                    mbObjectModulInstalled = true;
                    mbCashSaleModulInstalled = true;
                    mbOfferModulInstalled = true;
                    mbOrderModulInstalled = true;
                    mbCreditAdviceModulInstalled = true;
                    mbDeliveryNoteModulInstalled = true;
                    mbLetterModulInstalled = true;
                    mbSupplierOrderModulInstalled = true;
                    mbExporttoOfficeModulInstalled = true;
                    mbInventoryModulInstalled = true;
                    mbCompaniesModulInstalled = true;
                    mbAccountingExportModulInstalled = true;
                    mbAppointmentModulInstalled = true;
                    mbeMailsModulInstalled = true;
                    mbPriceListModulInstalled = true;
                    mbSchedulerModulInstalled = true;
                    mbServiceOrderModulInstalled = true;
                    mbPriceRequestModulInstalled = true;
                    mbPocketPCModulInstalled = true;
                    mbArticleAssembliesModulInstalled = true;
                    mbPDFExportModulInstalled = true;
                    mbIntrastatModulInstalled = true;
                    mbStoreModulInstalled = true;
                    mbPocketPCTimeModuleInstalled = true;
                    mbInstrumentsModuleInstalled = true;
                    mbRoomsModuleInstalled = true;
                    mbCubeModuleInstalled = true;
                    mbMSOutlookModuleInstalled = true;
                    mbArticleMeasuresModuleInstalled = true;
                    mbOENORMModuleInstalled = true;
                    mbSpecificationsModuleInstalled = true;
                    mbXmlInvoiceModulInstalled = true;
                    mbZUGFerdModulInstalled = true;
                    mbArticlesInfoCenterModulInstalled = true;
                    mbAdressInfoCenterModulInstalled = true;
                    mbActivitiesModulInstalled = true;
                    mbWorkingTimesModulInstalled = true;
                    mbCashBoxModulInstalled = true;
                    mbRKSVCashBoxModulInstalled= true;
                    mbComplaintModulInstalled = true;
                    mbDocsTemplatesModulInstalled = true;
                    mbPrivacyInstalled = true;
                    mbBulkPricesInstalled = true;
                    mbEDIExportInstalled = true;
                    mbEDIImportInstalled = true;
                    mbUGLImportInstalled = true;
                    mbUGLExportInstalled = true;
                    mbIDSInterfaceInstalled = true;
                    mbDMSModulInstalled = true;
                    mbCRMModulInstalled = true;
                    mbGridExtendedModulInstalled = true;
                    mbOpenAIModulInstalled = true;

                    DeleteModulesTblApplication(); //delete Modules tBlApplication
                    // Like the developer path, the beta path returns before the per-module checks.
                    return true;
                }
                #endregion

                #region Module einzeln auslesen

                // Each flag is passed by ref so that InstallModule can set it, using the module
                // name and the decrypted program info.
                InstallModule("Kalkulation", sProgInfo, ref mbCalculationModulInstalled);

                InstallModule("DatanormImport", sProgInfo, ref mbDatanormImportModulInstalled);

                InstallModule("GAEB", sProgInfo, ref mbGaebModulInstalled);

                InstallModule("Fertigung", sProgInfo, ref mbManufacturingModulInstalled);

                InstallModule("Lieferscheinabrechnung", sProgInfo, ref mbCollectDeliveryNotesModulInstalled);

                InstallModule("Fertigung", sProgInfo, ref mbManufacturingModulInstalled);
                
                InstallModule("Objekte", sProgInfo, ref mbObjectModulInstalled);

                InstallModule("DatanormExport", sProgInfo, ref mbDatanormExportModulInstalled);

                InstallModule("Barverkauf", sProgInfo, ref mbCashSaleModulInstalled);

                InstallModule("Angebot", sProgInfo, ref mbOfferModulInstalled);

                InstallModule("Auftrag", sProgInfo, ref mbOrderModulInstalled);

                InstallModule("Lieferschein", sProgInfo, ref mbDeliveryNoteModulInstalled);

                InstallModule("Briefe", sProgInfo, ref mbLetterModulInstalled);

                InstallModule("Bestellung", sProgInfo, ref mbSupplierOrderModulInstalled);

                InstallModule("ExportMSOffice", sProgInfo, ref mbExporttoOfficeModulInstalled);

                InstallModule("Inventur", sProgInfo, ref mbInventoryModulInstalled);
                
                InstallModule("Terminplaner", sProgInfo, ref mbAppointmentModulInstalled);

                InstallModule("Mandanten", sProgInfo, ref mbCompaniesModulInstalled);

                InstallModule("Serviceauftrag", sProgInfo, ref mbServiceOrderModulInstalled);

                InstallModule("Lager", sProgInfo, ref mbStoreModulInstalled);

                InstallModule("Scheduler", sProgInfo, ref mbSchedulerModulInstalled);

                InstallModule("FIBUExport", sProgInfo, ref mbAccountingExportModulInstalled);

                InstallModule("eMails", sProgInfo, ref mbeMailsModulInstalled);

                InstallModule("Preislisten", sProgInfo, ref mbPriceListModulInstalled);

                InstallModule("Preisanfrage", sProgInfo, ref mbPriceRequestModulInstalled);

                InstallModule("Gutschrift", sProgInfo, ref mbCreditAdviceModulInstalled);

                InstallModule("PocketPC", sProgInfo, ref mbPocketPCModulInstalled);

                InstallModule("Stueckliste", sProgInfo, ref mbArticleAssembliesModulInstalled);

                InstallModule("PDFExport", sProgInfo, ref mbPDFExportModulInstalled);

                InstallModule("Intrastat", sProgInfo, ref mbIntrastatModulInstalled);

                InstallModule("PocketZeiterfassung", sProgInfo, ref mbPocketPCTimeModuleInstalled);

                InstallModule("Geraeteverleih", sProgInfo, ref mbInstrumentsModuleInstalled);
                
                InstallModule("Raumverwaltung", sProgInfo, ref mbRoomsModuleInstalled);

                InstallModule("Datenanalyse", sProgInfo, ref mbCubeModuleInstalled);

                InstallModule("MSOutlook", sProgInfo, ref mbMSOutlookModuleInstalled);

                InstallModule("Gebinde", sProgInfo, ref mbArticleMeasuresModuleInstalled);

                InstallModule("Önorm", sProgInfo, ref mbOENORMModuleInstalled);

                InstallModule("Leistungsstamm", sProgInfo, ref mbSpecificationsModuleInstalled);

                InstallModule("XmlRechnung an den Bund", sProgInfo, ref mbXmlInvoiceModulInstalled);

                InstallModule("ZUGFerd XmlRechnung", sProgInfo, ref mbZUGFerdModulInstalled);

                InstallModule("Aktivitäten", sProgInfo, ref mbActivitiesModulInstalled);

                InstallModule("Arbeitszeiten", sProgInfo, ref mbWorkingTimesModulInstalled);

                InstallModule("Artikel Infocenter", sProgInfo, ref mbArticlesInfoCenterModulInstalled);

                InstallModule("Adressen Infocenter", sProgInfo, ref mbAdressInfoCenterModulInstalled);

                InstallModule("Kassa", sProgInfo, ref mbCashBoxModulInstalled);

                InstallModule("RKSVKassa", sProgInfo, ref mbRKSVCashBoxModulInstalled);

                InstallModule("Dokumentvorlagen", sProgInfo, ref mbDocsTemplatesModulInstalled);

                InstallModule("Verfahrensverzeichnis", sProgInfo, ref mbPrivacyInstalled);

                InstallModule("Staffelpreise", sProgInfo, ref mbBulkPricesInstalled);

                InstallModule("EDIImport", sProgInfo, ref mbEDIImportInstalled);

                InstallModule("EDIExport", sProgInfo, ref mbEDIExportInstalled);

                InstallModule("UGLImport", sProgInfo, ref mbUGLImportInstalled);

                InstallModule("UGLExport", sProgInfo, ref mbUGLExportInstalled);

                InstallModule("IDS Schnittstelle", sProgInfo, ref mbIDSInterfaceInstalled);

                InstallModule("Dokumentenmanagement", sProgInfo, ref mbDMSModulInstalled);
                
                InstallModule("CRM", sProgInfo, ref mbCRMModulInstalled);

                InstallModule("Reklamation", sProgInfo, ref mbComplaintModulInstalled);

                InstallModule("Grid Erweiterungen", sProgInfo, ref mbGridExtendedModulInstalled);

                InstallModule("OpenAI Schnittstelle", sProgInfo, ref mbOpenAIModulInstalled);

                #endregion

                // Reaching this point returns true whether or not any module was enabled.
                return true;
            }
            catch (Exception oEx)
            {
                // Any exception is handled with programend, and only this path returns false. All
                // message paths above return true.
                this.mclsExHandler.HandleException(oEx, ExHandler.enuExHandling.programend);

                return false;
            }
            
        }

        /// <summary>
        /// Prüft die Lizenzlaufzeit
        /// </summary>
        /// <param name="dtLicense"></param>
        /// <param name="dtDatabase"></param>
        private bool CheckLicenseDates(DateTime dtLicense, DateTime dtDatabase)
        {
            // Starts at false, so an exception while computing leaves the check failed.
            bool bCheck = false;

            try
            {
                // The whole-day difference between the database date and the licence date goes
                // through DataHandler.NegateValue and is multiplied by -1. The check passes only
                // when this value is below 3.
                float iDiff = DataHandler.NegateValue(dtDatabase.Subtract(dtLicense).Days) * -1;
                
                if (iDiff < 3)
                {
                    bCheck = true;
                }
            }
            catch (Exception oEx)
            {
                // After retry handling, the method returns the value bCheck has reached, which is
                // false if the computation threw.
                mclsExHandler.HandleException(oEx, ExHandler.enuExHandling.retry);
            }
            return bCheck;
        }
    }
}
