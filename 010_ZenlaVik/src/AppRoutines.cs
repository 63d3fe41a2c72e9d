/*
 * Builds, prints, previews and exports the application's text-control documents, and supplies
 * helpers for the data they need. PrintLabels lays out a grid of text frames per page and fills
 * one frame per data row from a five-line layout with placeholders. PrintDocument and
 * ExportDocument both rely on LoadDocument, which returns a hidden editor form holding either a
 * saved document file or a document assembled from the detail rows, part invoices, sums, barcodes
 * and images. Callers then print, show or save that form and dispose of it, and they treat a null
 * form as failure. The remaining methods find article ids, keep image-size entries keyed by row
 * and image name, and forward PosReNumber overloads with default arguments.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Collections;
using System.IO;
using System.Collections.Generic;
using System.Drawing;
using DevExpress.XtraEditors;

using TXTextControl;

using AlneZo;
using ZallaFen;
using ZenlaVik.Tables;
using ZallaFen.Reports;
using ZallaFen.Controls.IO;
using FendeTro.RKSV;

namespace ZenlaVik
{
    public partial class AppRoutines
    {
        /// <summary>
        /// Expression for the net piece price: both percentages are applied one after the other,
        /// and the result is rounded to 4 decimals. For example, PiecePrice 100, PlusMinusPercent
        /// -10 and PlusMinusPercent2 5 give 100*90/100 = 90, then 90*105/100 = 94.5.
        /// </summary>
        public const string cPiecePriceFormula = "Round(((PiecePrice * (100 + PlusMinusPercent)/100) * (100 + PlusMinusPercent2)/100),4)";
        /// <summary>
        /// Position total from the same piece-price expression, scaled by Quantity and divided by
        /// PriceUnit. With the numbers above, Quantity 2 and PriceUnit 1, this gives 2 * 94.5 / 1 =
        /// 189.
        /// </summary>
        public const string cPosPriceFormula = "Quantity * Round(((PiecePrice * (100 + PlusMinusPercent)/100) * (100 + PlusMinusPercent2)/100),4) / PriceUnit";
        /// <summary>
        /// Variant that ignores both percentages, for prices that already include the rebate.
        /// Quantity 2, PiecePrice 100 and PriceUnit 1 give 200.
        /// </summary>
        public const string cPosPriceFormulaRebatIncluded = "Quantity * PiecePrice / PriceUnit";
        /// <summary>
        /// File dialog filters in the WinForms "description|pattern" form, with one extension for
        /// each kind of label data.
        /// </summary>
        public const string cLabelFilterAdress = "XML Adressen (*.xmlad)|*.xmlad";
        public const string cLabelFilterArticle = "XML Artikel (*.xmlar)|*.xmlar";
        public const string cLabelFilterRooms = "XML Räume (*.xmlro)|*.xmlro";
        public const string cLabelFilterInstruments = "XML Geräte (*.xmlin)|*.xmlin";
        public const string cLabelFilterCars = "XML Fahrzeuge (*.xmlca)|*.xmlca";

        #region Labels ...

        /// <summary>
        /// Draws a grid of borderless frames on the form's server control. The grid has NoOfRows by
        /// NoOfColumns frames on each page, with as many pages as the rows need. Each frame is then
        /// filled with the five layout lines, placeholders are replaced from one data row, and each
        /// line gets its configured font. All geometry values are in millimetres and are converted
        /// to twips only when frames are created. The method either prints and disposes frmY, or
        /// restores it for preview.
        /// </summary>
        public static bool PrintLabels(
            frmReportsEditor frmY, DataTable dtRecords,
            ParamString psLabelLayout, ParamString psLabelProperties,
            bool bPreview,
            string sPrintername,
            AppSettings mclsAppSettings)
        {
            bool boResult = false;
            try
            {
                int iLabelsPerX; // Breite in Anzahl Labels
                int iLabelsPerY; // Höhe in Anzahl Labels

                int intMarginLeft; // Maran links
                int intMarginTop; // Marin oben

                int intLabelWidth; // Breite eines Labels in mm
                int intLabelHeight; // Höhe eines Labels in mm

                int intSpaceHorizontal; // Horizontaler Abstand zwischen den Labels
                int intSpaceVertical; // Vertikaler Abstand zwischen zwischen den Labels
                int intWidth;
                int intHeight;


                int x;
                int y;
                int intFrameID = 1;

                // The state is remembered so that a preview can restore it after the form has been
                // hidden and minimized while the frames are built.
                FormWindowState windowState = frmY.WindowState;
                frmY.Visible = false;
                frmY.WindowState = FormWindowState.Minimized;

                int iRowsCount = dtRecords.Rows.Count;

                iLabelsPerY = DataHandler.CInt(psLabelProperties.GetValue("NoOfRows"));
                iLabelsPerX = DataHandler.CInt(psLabelProperties.GetValue("NoOfColumns"));
                intMarginLeft = DataHandler.CInt(psLabelProperties.GetValue("PageMarginLeft"));
                intMarginTop = DataHandler.CInt(psLabelProperties.GetValue("PageMarginTop"));

                intLabelWidth = DataHandler.CInt(psLabelProperties.GetValue("LabelWidth"));
                intLabelHeight = DataHandler.CInt(psLabelProperties.GetValue("LabelHeight"));
                intSpaceHorizontal = DataHandler.CInt(psLabelProperties.GetValue("SpaceHorizontal"));
                intSpaceVertical = DataHandler.CInt(psLabelProperties.GetValue("SpaceVertical"));

                int iPageWidth = DataHandler.CInt(psLabelProperties.GetValue("PageWidth"));
                int iPageHeight = DataHandler.CInt(psLabelProperties.GetValue("PageHeight"));

                ServerTextControl txserverY = frmY.SDTextControl.ServerControl;

                TextFrame txFrameY;

                // First page: frames are numbered from 1 row by row, so frame ID and TextFrames
                // index match the reading order. For example, with a left margin of 10 mm, label
                // width 70 mm and a horizontal space of 5 mm, the third column starts at 10 + 2*75
                // = 160 mm.
                for (y = 1; y <= iLabelsPerY; y++)
                {
                    for (x = 1; x <= iLabelsPerX; x++)
                    {
                        intWidth = intMarginLeft + ((x - 1) * (intLabelWidth + intSpaceHorizontal));
                        intHeight = intMarginTop + ((y - 1) * (intLabelHeight + intSpaceVertical));

                        txFrameY = new TextFrame(new Size(Convert.ToInt32(intLabelWidth * GraphicsHelper.TwipsInMm), Convert.ToInt32(intLabelHeight * GraphicsHelper.TwipsInMm)));
                        txFrameY.BorderWidth = 0;
                        txFrameY.ID = intFrameID;

                        txserverY.TextFrames.Add(txFrameY, 1, new Point(Convert.ToInt32(intWidth * GraphicsHelper.TwipsInMm), Convert.ToInt32(intHeight * GraphicsHelper.TwipsInMm)), TextFrameInsertionMode.AboveTheText);
                        intFrameID++;
                    }
                }

                int iFramesOnPage = txserverY.TextFrames.Count;
                // Pages needed = ceiling((rows - framesPerPage) / framesPerPage + 1). For example,
                // 25 rows with 10 frames per page give (15/10)+1 = 2.5, which rounds up to 3. For
                // 10 rows the result is exactly 1, and for 0 rows it is 0. In both cases only the
                // first page is used.
                int iPages = DataHandler.CInt(Math.Ceiling(DataHandler.CDouble(DataHandler.CDouble(iRowsCount - iFramesOnPage) / iFramesOnPage) + 1));

                if (iPages > 1)
                {
                    // A form feed adds the next page, so the frames for page iPage + 1 have a page
                    // to anchor to.
                    ZallaFen.Controls.IO.SDTextControlFunctions.InsertFormFeed(txserverY);
                    for (int iPage = 1; iPage < iPages; iPage++)
                    {
                        for (y = 1; y <= iLabelsPerY; y++)
                        {
                            for (x = 1; x <= iLabelsPerX; x++)
                            {
                                intWidth = intMarginLeft + ((x - 1) * (intLabelWidth + intSpaceHorizontal));
                                intHeight = intMarginTop + ((y - 1) * (intLabelHeight + intSpaceVertical));

                                txFrameY = new TextFrame(new Size(Convert.ToInt32(intLabelWidth * GraphicsHelper.TwipsInMm), Convert.ToInt32(intLabelHeight * GraphicsHelper.TwipsInMm)));
                                txFrameY.BorderWidth = 0;
                                txFrameY.ID = intFrameID;

                                txserverY.TextFrames.Add(txFrameY, iPage + 1, new Point(Convert.ToInt32(intWidth * GraphicsHelper.TwipsInMm), Convert.ToInt32(intHeight * GraphicsHelper.TwipsInMm)), TextFrameInsertionMode.AboveTheText);
                                intFrameID++;
                            }
                        }
                        // A further page break is inserted only while the control still has fewer
                        // pages than needed, so no blank page is left after the last grid.
                        if (txserverY.Pages < iPages)
                        {
                            ZallaFen.Controls.IO.SDTextControlFunctions.InsertFormFeed(txserverY);
                        }
                    }
                }

                // The count now covers the frames on every page, so it limits how many rows get a
                // label. Rows beyond it are skipped.
                iFramesOnPage = txserverY.TextFrames.Count;

                int iCurrentTextframe = 1;
                ZallaFen.ProgressForm frmProgress = null;
                int iRowsCountY = dtRecords.Rows.Count;
                for (int iRow = 0; iRow < iRowsCountY; iRow++)
                {
                    // The progress form is shown only when there are more than five rows, and it
                    // is created when the first frame is about to be filled.
                    if (iCurrentTextframe == 1 && iRowsCountY > 5)
                    {
                        frmProgress = new ZallaFen.ProgressForm("Drucke Daten...", "", iRowsCountY, 9f);
                        frmProgress.Show();
                    }

                    if (iCurrentTextframe <= iFramesOnPage)
                    {
                        txFrameY = txserverY.TextFrames.GetItem(iCurrentTextframe);

                        // The five layout lines are joined with line breaks. Line positions later
                        // found in this text line up with the text inserted into the frame.
                        string s = psLabelLayout.GetValue("Line1Text").ToString() + Environment.NewLine;
                        s = s + psLabelLayout.GetValue("Line2Text").ToString() + Environment.NewLine;
                        s = s + psLabelLayout.GetValue("Line3Text").ToString() + Environment.NewLine;
                        s = s + psLabelLayout.GetValue("Line4Text").ToString() + Environment.NewLine;
                        s = s + psLabelLayout.GetValue("Line5Text").ToString();

                        foreach (DataColumn col in dtRecords.Columns)
                        {
                            // The placeholder test ignores case, so "{Name}" in the layout matches
                            // a column called "name". Only columns that appear in the text are
                            // replaced.
                            if (s.ToLower().Contains("{" + col.ColumnName.ToLower() + "}"))
                            {
                                // Numeric columns whose name contains "price" are written as
                                // formatted prices with 2 decimals. All other values use their
                                // plain string form.
                                if (col.ColumnName.ToLower().Contains("price") && DataHandler.IsNumericType(col.DataType))
                                {
                                    s = s.Replace("{" + col.ColumnName + "}", DataHandler.FormatPrice(DataHandler.CDouble(dtRecords.Rows[iRow][col.ColumnName]), 2));
                                }
                                else
                                {
                                    s = StringUtilities.CaseInsenstiveReplace(s, "{" + col.ColumnName + "}", dtRecords.Rows[iRow][col.ColumnName].ToString());
                                }
                            }
                        }

                        // The positions are taken after all placeholders have been replaced. Each
                        // row of the array is read as start and length of one layout line, for the
                        // five lines.
                        int[,] iCTPositions = GetValueArrayFromLines(s);

                        txFrameY.Selection.Text = s;

                        int iCTstart = 0;
                        int iCTlength = 0;
                        for (int iLine = 1; iLine <= 5; iLine++)
                        {
                            iCTstart = iCTPositions[iLine - 1, 0];
                            iCTlength = iCTPositions[iLine - 1, 1];

                            string sFontName = psLabelLayout.GetValue("Line" + iLine.ToString() + "FontName").ToString();
                            int iFontSize = DataHandler.CInt(psLabelLayout.GetValue("Line" + iLine.ToString() + "FontSize"));

                            bool bFontBold = DataHandler.CBoolean(psLabelLayout.GetValue("Line" + iLine.ToString() + "FontBold"));
                            bool bFontItalic = DataHandler.CBoolean(psLabelLayout.GetValue("Line" + iLine.ToString() + "FontItalic"));

                            // A line without a font name keeps the frame's default formatting.
                            // Size, bold and italic are then ignored for that line.
                            if (!string.IsNullOrEmpty(sFontName))
                            {
                                txFrameY.Selection.Start = iCTstart;
                                txFrameY.Selection.Length = iCTlength;

                                txFrameY.Selection.FontName = sFontName;
                                txFrameY.Selection.FontSize = iFontSize;
                                txFrameY.Selection.Bold = bFontBold;
                                txFrameY.Selection.Italic = bFontItalic;
                            }
                        }

                        iCurrentTextframe++;
                        if (frmProgress != null)
                        {
                            frmProgress.StepAndStatus("Zeile " + (iCurrentTextframe + 1).ToString() + " von " + iRowsCountY.ToString());
                        }
                        // The message pump is run after each label so the progress form can
                        // repaint during long runs.
                        Application.DoEvents();
                    }
                }

                if (frmProgress != null)
                {
                    frmProgress.CloseAndDispose();
                }

                // The frames were built on the server control, so the visible control must take
                // over its content before printing or preview.
                frmY.SDTextControl.AcceptFromServerControl();

                frmY.Loading = false;
                if (!bPreview)
                {
                    // With no printer name, the form's own print routine is used. Otherwise the
                    // document is printed in the background to the named printer.
                    if (string.IsNullOrEmpty(sPrintername))
                    {
                        frmY.DocumentPrint(false);
                    }
                    else
                    {
                        frmY.SDTextControl.DocumentPrintInBackground(sPrintername);
                    }
                    frmY.Dispose();
                }
                else
                {
                    frmY.WindowState = windowState;
                    frmY.Visible = true;
                    frmY.SDTextControl.CursorHome();
                }
            }
            catch (Exception ex)
            {
                // Errors are handed to the application's exception handler and not rethrown. The
                // cursor reset and return below still run.
                mclsAppSettings.ExHandler.HandleException(ex);
            }

            Cursor.Current = Cursors.Default;

            return boResult;
        }

        #endregion

        #region Document ...

        /// <summary>
        /// Uses the template named on the document itself and no document name for the print job.
        /// </summary>
        public static bool PrintDocument(DocsMerchandise mclsDocs, bool bPreview, string sPrintername, AppSettings mclsAppSettings)
        {
            return PrintDocument(mclsDocs, bPreview, mclsDocs.TemplateName.CString(), sPrintername, "", mclsAppSettings);
        }

        /// <summary>
        /// Same as the full overload, with an empty document name for the print job.
        /// </summary>
        public static bool PrintDocument(DocsMerchandise mclsDocs, bool bPreview, string sTemplatename, string sPrintername, AppSettings mclsAppSettings)
        {
            return PrintDocument(mclsDocs, bPreview, sTemplatename, sPrintername, "", mclsAppSettings);
        }

        /// <summary>
        /// Loads the document into a hidden editor form and then shows it for preview or prints it.
        /// After a successful load, the status "PrintoutOk" is set both for preview and for
        /// printing. Returns false when the document is empty, the load fails or an exception
        /// occurs.
        /// </summary>
        public static bool PrintDocument(DocsMerchandise mclsDocs, bool bPreview, string sTemplatename, string sPrintername, string sDocumentName, AppSettings mclsAppSettings)
        {
            bool boResult = false;
            try
            {
                if (mclsDocs.IsNothing)
                {
                    return false;
                }

                FormWindowState showState = FormWindowState.Normal;

                frmReportsEditor fRest = LoadDocument(mclsDocs, sTemplatename, mclsAppSettings);
                if (fRest != null)
                {
                    if (bPreview)
                    {
                        fRest.SDTextControl.CursorHome();
                        fRest.Visible = true;
                        // The form was left hidden and minimized by LoadDocument, so preview makes
                        // it visible and restores it to Normal.
                        fRest.WindowState = showState;
                    }
                    else
                    {
                        if (string.IsNullOrEmpty(sPrintername))
                        {
                            fRest.DocumentPrint(false);
                            // The printer actually chosen is stored in the settings, so later
                            // print calls can refer to it.
                            mclsAppSettings.CurrentPrinter = fRest.SDTextControl.UsedPrinter;
                        }
                        else
                        {
                            fRest.SDTextControl.DocumentPrintInBackground(sPrintername, sDocumentName);
                            mclsAppSettings.CurrentPrinter = sPrintername;
                        }

                        // A PDF copy is saved only when a default PDF path is configured and the
                        // document type is in ExportableDocuments. The PDF is named after the
                        // document's file base name. If the folder does not exist, the export is
                        // skipped silently.
                        if (!string.IsNullOrEmpty(mclsAppSettings.IniValues.CashSale_DefaultPDFPath) && ExportableDocuments.Contains(DataHandler.CInt(mclsDocs.IdDocType)))
                        {
                            string sExportPath = Routines.AddSlashToPath(mclsAppSettings.IniValues.CashSale_DefaultPDFPath, true);
                            if (Directory.Exists(sExportPath))
                            {
                                sExportPath = sExportPath + mclsDocs.FileBaseName + ".pdf";
                                fRest.SDTextControl.DocumentSaveAs(sExportPath, StreamType.AdobePDF);
                            }
                        }

                        fRest.Close();
                        fRest.Dispose();
                    }

                    mclsDocs.UpdateStatus("PrintoutOk", true);
                    boResult = true;
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.HandleException(ex);
            }

            Cursor.Current = Cursors.Default;

            return boResult;
        }

        /// <summary>
        /// Loads the document like PrintDocument and saves it to sFileName. The format is chosen
        /// from the file extension, compared in lower case. Extensions not listed fall back to
        /// StreamType.All. On success the status "XMLExported" is set and true is returned.
        /// </summary>
        public static bool ExportDocument(DocsMerchandise mclsDocs, string sTemplatename, string sFileName, AppSettings mclsAppSettings)
        {
            bool boResult = false;
            try
            {
                if (mclsDocs.IsNothing)
                {
                    return false;
                }
                frmReportsEditor fRest = LoadDocument(mclsDocs, sTemplatename, mclsAppSettings);
                if (fRest != null)
                {
                    StreamType sType;
                    switch (Routines.FileExtension(sFileName.ToLower()))
                    {

                        case "pdf":
                            sType = StreamType.AdobePDF;
                            break;

                        case "html":
                            sType = StreamType.HTMLFormat;
                            break;

                        case "doc":
                            sType = StreamType.MSWord;
                            break;

                        case "docx":
                            sType = StreamType.WordprocessingML;
                            break;

                        case "xml":
                            sType = StreamType.XMLFormat;
                            break;

                        case "rtf":
                            sType = StreamType.RichTextFormat;
                            break;

                        case "txt":
                            sType = StreamType.PlainText;
                            break;

                        default:
                            sType = StreamType.All;
                            break;
                    }

                    fRest.SDTextControl.DocumentSaveAs(sFileName, sType);

                    fRest.Close();
                    fRest.Dispose();
                    mclsDocs.UpdateStatus("XMLExported", true);
                    boResult = true;
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.HandleException(ex);
            }

            Cursor.Current = Cursors.Default;

            return boResult;
        }

        /// <summary>
        /// Creates a hidden editor form for the document and fills it. If a saved file exists, it
        /// is loaded as it is. Otherwise the template is filled with details, part invoices, sums,
        /// barcodes and the RKSV and payment images. Returns null when the document is empty, the
        /// form cannot be created or any step throws. On a throw, a half-built form is closed and
        /// disposed first.
        /// </summary>
        private static frmReportsEditor LoadDocument(DocsMerchandise mclsDocs, string sTemplatename, AppSettings mclsAppSettings)
        {
            frmReportsEditor fRest = null;

            try
            {
                if (mclsDocs.IsNothing)
                {
                    return null;
                }

                // The file is looked for first under the document's own path, then under the
                // "Docs" folder in the application path.
                string sFile = mclsDocs.DocPath + (mclsDocs.Filename)?.ToString();
                string sTemplateType = mclsDocs.TemplateType.CString();
                bool boFile = File.Exists(sFile);
                if (!boFile)
                {
                    sFile = Routines.AddSlashToPath(AppSettings.AppPath, true) + "Docs\\" + (mclsDocs.Filename)?.ToString();
                    boFile = File.Exists(sFile);
                }

                // The template name "?" becomes "default", but only when a saved file exists.
                // Without a file, "?" is passed on to the form unchanged.
                if (boFile && sTemplatename == "?")
                {
                    fRest = new frmReportsEditor(mclsAppSettings, sTemplateType, "default");
                }
                else
                {
                    fRest = new frmReportsEditor(mclsAppSettings, sTemplateType, sTemplatename);
                }

                if (fRest == null || fRest.IsDisposed)
                {
                    return null;
                }

                // The current printer is cleared, so a printer name from an earlier job is not
                // carried over.
                mclsAppSettings.CurrentPrinter = "";

                fRest.Text = mclsDocs.DisplayText(true);

                FormWindowState windowState = fRest.WindowState;

                // The form is shown while minimized and then hidden at once. It is open, but does
                // not appear until a caller makes it visible.
                fRest.WindowState = FormWindowState.Minimized;
                fRest.Show();
                fRest.Visible = false;

                fRest.SDTextControl.TemplatesName = sTemplatename + "." + sTemplateType;

                Cursor.Current = Cursors.WaitCursor;

                // Constant rows of the groupings DOCSDETFLD and ARTSURCHARGE are read once here.
                // Each detail row is enriched with them before it is inserted.
                DataTable dtblArticleValues = SDTableHelper.Select(mclsAppSettings.CheckConstantsTable(false), "Grouping IN ('DOCSDETFLD', 'ARTSURCHARGE')");

                if (boFile)
                {
                    fRest.SDTextControl.DocumentLoad(sFile, sTemplateType, SDTextControl.enuExHandling.MessageBox);
                }
                else
                {
                    fRest.TemplateLoad();
                    ServerTextControl txServer = fRest.SDTextControl.ServerControl;
                    int iPos = 0;
                    int iline = 0;

                    // Detail rows are walked by line number: MoveNext takes the current line and
                    // reports when there is no next row. The value -1 ends the loop, and iPos
                    // gives each inserted row the next slot.
                    if (mclsDocs.Details.MoveFirst())
                    {
                        iline = DataHandler.CInt(mclsDocs.Details.Line);
                        while (iline != -1)
                        {
                            ParamString psDatas = mclsDocs.Details.ParamString;
                            AddSpecialFields2ParamString(ref psDatas, dtblArticleValues);

                            fRest.SDTextControl.DetailRowInsert(txServer, iPos, CParamString2TxParamString(psDatas));
                            if (!mclsDocs.Details.MoveNext(iline.ToString()))
                            {
                                iline = -1;
                            }
                            else
                            {
                                iline = DataHandler.CInt(mclsDocs.Details.Line);
                            }
                            iPos++;
                        }
                    }

                    IList lstValues = new ArrayList();
                    DataTable dtPartInvoices = mclsDocs.PartInvoicesTable(mclsDocs.UseDistinctSums);
                    // Part-invoice rows are added only for invoices that have part invoices. Their
                    // raw strings are collected in lstValues for the summary displayed later.
                    if (DataHandler.CInt(mclsDocs.IdDocType) == (int)AppSettings.enuDocType.Invoice
                            && dtPartInvoices.Rows.Count > 0)
                    {
                        IList lstPrinted = new ArrayList();

                        Dictionary<string, TxControlDataField> clsExtendedFields = null;
                        Dictionary<int, List<TxControlDataField>> clsPartInvoiceFields = null;
                        // The template is scanned once for recurring and part-invoice fields. The
                        // same dictionaries and the shared lstPrinted list are then reused for
                        // every part-invoice row.
                        PartInvoiceLoadTemplate(fRest.SDTextControl, txServer, ref clsExtendedFields, ref clsPartInvoiceFields, mclsAppSettings);

                        iPos = 0;
                        foreach (DataRow drow in dtPartInvoices.Rows)
                        {
                            ParamString psDatas = ParamString.FromDataRow(drow);
                            lstValues.Add(psDatas.String);
                            ZallaFen.Controls.IO.SDTextControlFunctions.DetailRowInsert(txServer, iPos, CParamString2TxParamString(psDatas), lstRecurringFields: clsExtendedFields,
                                lstPrinted: ref lstPrinted,
                                clsPartInvoiceFields: clsPartInvoiceFields);
                            iPos++;
                        }
                    }
                    // Rows were inserted on the server control, so the visible control takes over
                    // before header data and sums are written into it.
                    fRest.SDTextControl.AcceptFromServerControl();

                    DatasDisplay(fRest.SDTextControl, mclsDocs, true, mclsAppSettings);

                    ParamString psSums = new ParamString("");
                    DataTable dtblPos = mclsDocs.Details.Query("", "");

                    List<ParamString> lstImgSizes = null;
                    List<ParamString> lstGroups = new List<ParamString>();
                    // Returns the net sum and fills psSums, including the VAT values. These feed
                    // the part-invoice total below.
                    double dNettoSum = AppRoutines.PosReNumber(fRest.SDTextControl, mclsDocs, ref dtblPos, false, ref lstImgSizes, ref lstGroups, mclsAppSettings, ref psSums, dtblArticleValues);
                    if (dtPartInvoices.Rows.Count > 0)
                    {
                        float sngRebat = System.Convert.ToSingle(mclsDocs.AdditionalRebat);
                        double dblRebat;
                        double dblRebatVAT;

                        // Total for the part-invoice summary = net + rebate on net + VAT + rebate
                        // on VAT. The VAT is the sum of the three VATValue entries, and the same
                        // additional rebate percentage is applied to net and VAT.
                        dblRebat = Routines.CalcRebat(dNettoSum, sngRebat);
                        double dSubvention = dNettoSum + dblRebat;
                        double dVAT = DataHandler.CDouble(psSums.GetValue("VATValue1")) + DataHandler.CDouble(psSums.GetValue("VATValue2")) + DataHandler.CDouble(psSums.GetValue("VATValue3"));
                        dblRebatVAT = Routines.CalcRebat(dVAT, sngRebat);
                        DisplayPartInvoiceDatas(fRest.SDTextControl, mclsDocs, lstValues, dSubvention + dVAT + dblRebatVAT, psSums, mclsAppSettings);
                    }

                    // The template rows carrying the field IDs 1000, 2000 and 3000 are removed
                    // once all data has been written.
                    fRest.SDTextControl.DetailTableFieldRowDelete(1000);
                    fRest.SDTextControl.DetailTableFieldRowDelete(2000);
                    fRest.SDTextControl.DetailTableFieldRowDelete(3000);

                    DisplayBarcodes(fRest.SDTextControl, GetExtendedParamString(mclsDocs, mclsAppSettings));

                    RefreshRKSVImage(fRest.SDTextControl, mclsDocs, mclsAppSettings.IniValues.CashSale_RKSVSizeRatio);
                    // The payment image is sized from the sum that is currently in the text
                    // control, so it is drawn after all sums are filled.
                    RefreshPaymentImage(fRest.SDTextControl, mclsDocs, GetSumFromTextControl(fRest.SDTextControl, mclsDocs, false), mclsAppSettings.IniValues.Docs_PaymentSizeRatio);

                    // The assembled document is marked as unchanged, so its generated content does
                    // not count as a user edit.
                    fRest.SDTextControl.IsModified = false;

                }


                Cursor.Current = Cursors.Default;
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.HandleException(ex);
                if (fRest != null && !fRest.IsDisposed)
                {
                    fRest.Close();
                    fRest.Dispose();
                }
                fRest = null;
            }

            return fRest;
        }

        /// <summary>
        /// Prints one receipt for each unit of every position, and only for cash-sale documents.
        /// The same template fields are overwritten for each receipt before it is printed. Returns
        /// false for an empty document, another document type or an unusable form.
        /// </summary>
        public static bool PrintCashSaleReceipts(DocsMerchandise mclsDocs, string sPrintername, AppSettings mclsAppSettings)
        {
            bool boResult = false;
            try
            {
                if (mclsDocs.IsNothing)
                {
                    return false;
                }
                if (DataHandler.CInt(mclsDocs.IdDocType) != (int)AppSettings.enuDocType.CashSale)
                {
                    return false;
                }
                frmReportsEditor fRest = new frmReportsEditor(mclsAppSettings, "cashsale_receipt", "Default");

                if (fRest == null || fRest.IsDisposed)
                {
                    return false;
                }

                fRest.Text = "Druck Einzelbon";

                FormWindowState windowState = fRest.WindowState;

                fRest.WindowState = FormWindowState.Minimized;
                fRest.Show();
                fRest.Visible = false;

                Cursor.Current = Cursors.WaitCursor;

                fRest.TemplateLoad();
                ServerTextControl txServer = fRest.SDTextControl.ServerControl;
                // The VAT country is the recipient's country by default. When a delivery address
                // is set, the delivery country is used instead, unless the company can be read and
                // its country equals the document's country. In that case the recipient's country
                // is used again.
                string sCountry = mclsDocs.Recipients.IdCountry.ToString();
                if (mclsDocs.IdDeliveryAdress.ToString() != "")
                {
                    sCountry = mclsDocs.IdDeliveryCountry.ToString();
                    if (mclsDocs.Companies.Read(mclsDocs.IdCompany.ToString()) && (DataHandler.CInt(mclsDocs.Companies.IdCountry) == DataHandler.CInt(mclsDocs.IdCountry)))
                    {
                        sCountry = mclsDocs.Recipients.IdCountry.ToString();
                    }
                }

                // Only positions of the types 'A' and 'M' get receipts.
                char[] caTypes = { 'A', 'M' };
                DataTable dtblPos = mclsDocs.Details.Query("", caTypes);

                int iq = 0;
                for (int i = 0; i < dtblPos.Rows.Count; i++)
                {
                    iq = DataHandler.CInt(dtblPos.Rows[i]["Quantity"]);
                    // A quantity of 3 prints three receipts, each with quantity 1 in field 104. A
                    // quantity of 0 or less prints none for that row.
                    for (int j = 0; j < iq; j++)
                    {
                        fRest.SDTextControl.FieldTextSet(txServer, 100, DataHandler.CString(dtblPos.Rows[i]["IdArticle"]));
                        fRest.SDTextControl.FieldTextSet(txServer, 101, DataHandler.CString(dtblPos.Rows[i]["DescriptionLine1"]));
                        fRest.SDTextControl.FieldTextSet(txServer, 102, DataHandler.CString(dtblPos.Rows[i]["DescriptionLine2"]));
                        fRest.SDTextControl.FieldTextSet(txServer, 129, DataHandler.CString(dtblPos.Rows[i]["DescriptionDetails"]));
                        fRest.SDTextControl.FieldTextSet(txServer, 104, 1);
                        fRest.SDTextControl.FieldTextSet(txServer, 105, DataHandler.CString(dtblPos.Rows[i]["Measure"]));
                        fRest.SDTextControl.FieldTextSetF(txServer, 106, DataHandler.CDouble(dtblPos.Rows[i]["PiecePrice"]));
                        double dVat = DataHandler.CDouble(mclsAppSettings.GetVATfromIDs(DataHandler.CInt(dtblPos.Rows[i]["IdVAT"]), sCountry, mclsDocs.VATSettings.ToString()));
                        // Gross is the piece price plus VAT percent. For example, 10.00 at 20 %
                        // gives 10 * 1.2 = 12.00.
                        double dGross = (DataHandler.CDouble(dtblPos.Rows[i]["PiecePrice"])) * (1 + (dVat / 100));
                        fRest.SDTextControl.FieldTextSetF(txServer, 168, dGross);
                        fRest.SDTextControl.FieldTextSetF(txServer, 180, mclsDocs.DocDate);
                        // Each receipt is taken over from the server control before it is printed,
                        // so every print shows only the current unit's values.
                        fRest.SDTextControl.AcceptFromServerControl();

                        if (string.IsNullOrEmpty(sPrintername))
                        {
                            fRest.DocumentPrint(false);
                        }
                        else
                        {
                            fRest.SDTextControl.DocumentPrintInBackground(sPrintername);
                        }
                    }
                }

                // The form is marked unmodified before it is closed, so the overwritten fields do
                // not count as unsaved edits.
                fRest.IsModified = false;
                fRest.Close();
                fRest.Dispose();

                Cursor.Current = Cursors.Default;
                boResult = true;
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.HandleException(ex);
            }

            Cursor.Current = Cursors.Default;

            return boResult;
        }
        #endregion

        /// <summary>
        /// Returns the article's data as a ParamString, or null when the id cannot be read.
        /// </summary>
        public static ParamString GetArticleValues(string IdArticle, AppSettings mclsAppSettings)
        {
            Articles clsArticle = new Articles(mclsAppSettings.Connection);
            if (clsArticle.Read(IdArticle))
            {
                return clsArticle.ParamString;
            }

            return null;
        }

        /// <summary>
        /// Finds the first entry whose Row and ImageName both match. Returns null when the list is
        /// null, nothing matches or reading an entry throws.
        /// </summary>
        public static ParamString GetImageParamString(List<ParamString> lstImageSizes, int iRow, string sImageName)
        {
            ParamString psResult = null;
            if (lstImageSizes != null)
            {
                try
                {
                    int iCount = lstImageSizes.Count;
                    for (int i = 0; i < iCount; i++)
                    {
                        if (iRow == DataHandler.CInt(lstImageSizes[i].GetValue("Row")) && sImageName == DataHandler.CString(lstImageSizes[i].GetValue("ImageName")))
                        {
                            psResult = lstImageSizes[i];
                            break;
                        }
                    }
                }
                catch (Exception)
                {
                }
            }
            return psResult;
        }

        /// <summary>
        /// Collects the article ids from the position strings. The data table is used only when the
        /// positions give no id at all. Empty ids are skipped, duplicates are kept, and the order
        /// of the source is preserved.
        /// </summary>
        public static List<string> GetArticlesFromDoc(IList PosDatas, DataTable dtRecords)
        {
            List<string> lstResult = new List<string>();

            string sArticle = "";
            if (PosDatas != null && PosDatas.Count > 0)
            {
                for (int i = 0; i < PosDatas.Count; i++)
                {
                    sArticle = new ParamString(PosDatas[i].ToString()).GetValue("IdArticle", "").ToString();
                    if (!string.IsNullOrEmpty(sArticle))
                    {
                        lstResult.Add(sArticle);
                    }
                }
            }

            if (lstResult.Count == 0 && dtRecords != null && dtRecords.Columns.Contains("IdArticle"))
            {
                for (int i = 0; i < dtRecords.Rows.Count; i++)
                {
                    sArticle = DataHandler.CString(dtRecords.Rows[i]["IdArticle"]);
                    if (!string.IsNullOrEmpty(sArticle))
                    {
                        lstResult.Add(sArticle);
                    }
                }
            }

            return lstResult;
        }

        /// <summary>
        /// Builds an SQL IN clause from the article ids, with each id in single quotes and inner
        /// quotes doubled. For example, the ids A1 and O'B give " IN ('A1','O''B')". When no id is
        /// found the result is an empty string, so callers can test for that.
        /// </summary>
        public static string GetArticlesInStringFromDoc(IList PosDatas, DataTable dtRecords)
        {
            string sResult = "";

            string sArticle = "";
            if (PosDatas != null && PosDatas.Count > 0)
            {
                for (int i = 0; i < PosDatas.Count; i++)
                {
                    sArticle = new ParamString(PosDatas[i].ToString()).GetValue("IdArticle", "").ToString();
                    if (!string.IsNullOrEmpty(sArticle))
                    {
                        if (!string.IsNullOrEmpty(sResult))
                        {
                            sResult = sResult + ",";
                        }
                        sResult = sResult + "'" + sArticle.Replace("'", "''") + "'";
                    }
                }
            }

            // In the table fallback, every row adds an entry, and an empty id becomes ''.
            if (string.IsNullOrEmpty(sResult) && dtRecords != null && dtRecords.Columns.Contains("IdArticle"))
            {
                for (int i = 0; i < dtRecords.Rows.Count; i++)
                {
                    sArticle = DataHandler.CString(dtRecords.Rows[i]["IdArticle"]);
                    if (!string.IsNullOrEmpty(sResult))
                    {
                        sResult = sResult + ",";
                    }
                    sResult = sResult + "'" + sArticle.Replace("'", "''") + "'";
                }
            }

            if (!string.IsNullOrEmpty(sResult))
            {
                sResult = " IN (" + sResult + ")";
            }

            return sResult;
        }

        /// <summary>
        /// Replaces the entry with the same Row and ImageName, or appends ps when there is none.
        /// Because the list is passed by ref, a null list is created here and holds ps afterwards.
        /// Exceptions are swallowed, so the list may stay unchanged.
        /// </summary>
        public static void SetImageParamString(ref List<ParamString> lstImageSizes, ParamString ps)
        {
            try
            {
                if (lstImageSizes == null)
                {
                    lstImageSizes = new List<ParamString>();
                    lstImageSizes.Add(ps);
                }
                else
                {
                    bool bFound = false;
                    int iCount = lstImageSizes.Count;
                    for (int i = 0; i < iCount; i++)
                    {
                        if (DataHandler.CInt(ps.GetValue("Row")) == DataHandler.CInt(lstImageSizes[i].GetValue("Row")) && DataHandler.CString(ps.GetValue("ImageName")) == DataHandler.CString(lstImageSizes[i].GetValue("ImageName")))
                        {
                            lstImageSizes[i] = ps;
                            bFound = true;
                            break;
                        }
                    }
                    if (!bFound)
                    {
                        lstImageSizes.Add(ps);
                    }
                }
            }
            catch
            {
            }
        }

        #region PosReNumber

        /// <summary>
        /// Renumbers without VAT recalculation, using a new empty position table and null image and
        /// group lists. Those outputs are discarded and only the returned sum is kept.
        /// </summary>
        public static double PosReNumber(SDTextControl ctlX, DocsMerchandise mclsDocs, AppSettings mclsAppSettings, DataTable dtConstants)
        {
            DataTable dtPos = new DataTable();

            List<ParamString> lstImages = null;
            List<ParamString> lstGroups = null;

            return PosReNumber(ctlX, mclsDocs, ref dtPos, false, ref lstImages, ref lstGroups, mclsAppSettings, dtConstants);
        }

        /// <summary>
        /// Forwards to the full overload with no part-invoice values. The position table and both
        /// lists are passed on by ref, so the caller receives whatever that overload sets.
        /// </summary>
        public static double PosReNumber(SDTextControl ctlX, DocsMerchandise mclsDocs, ref DataTable mdtblPos, bool boRecalcVat, ref List<ParamString> lstImageSizes, ref List<ParamString> lstGroupsValues, AppSettings mclsAppSettings, DataTable dtConstants)
        {
            ParamString psPartInvoiceValues = null;
            return PosReNumber(ctlX, mclsDocs, ref mdtblPos, boRecalcVat, ref lstImageSizes, ref lstGroupsValues, mclsAppSettings, ref psPartInvoiceValues, dtConstants);
        }

        #endregion
    }
}
