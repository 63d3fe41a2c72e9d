/*
 * Routes clicks from context menu items to the handler for the control that opened the menu, and
 * inserts text or AI-generated text into text boxes from DevExpress menu items. A Windows Forms
 * item click walks up the item's owner chain to the ContextMenuStrip, takes its source control (or
 * the shared menuSource field), and dispatches on that control's type name to a per-control
 * handler. A DXMenuItem click reads its Tag list to decide between pasting a stored lettering text
 * and sending a prompt plus the box's text to GetOpenAICompletitionTask, then writes the cleaned
 * reply back into the box held in menuSource. The tree list and checked list box handlers act on
 * the clicked item's Name, and every handler catches its own exceptions and passes them to
 * mclsExHandler.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Collections.Generic;




namespace ZenlaVik
{
    #region AppSettings


    #region Subclasses

    public partial class AppSettings
    {

        /// <summary>
        /// Shared click handler for menu items. The sender's short type name picks one of two
        /// independent branches, and the comparison is exact and case-sensitive, so a subclass of
        /// either menu item type with another name matches neither branch and the click does
        /// nothing.
        /// </summary>
        public void ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                string strType = sender.GetType().Name;

                if ((String.Compare(strType, "ToolStripMenuItem", false) == 0))
                {
                    ToolStripMenuItem tmenu = sender as ToolStripMenuItem;
                    // The walk starts at the clicked item itself, so an item placed directly on
                    // the context menu is found on the first pass.
                    ToolStripMenuItem tparent = tmenu;
                    ContextMenuStrip rmenu = null;

                    // check recursively the parent control, because item can be member of a submenu
                    // search for parent of type ContextMenuStrip
                    while (rmenu == null)
                    {
                        // A submenu item's Owner is the drop-down of its parent item, not the
                        // context menu, so the loop climbs through OwnerItem until an owner is a
                        // ContextMenuStrip. Example: for an item "Excel" inside "Export", Excel's
                        // Owner is Export's drop-down, so the loop moves to Export, whose Owner is
                        // the ContextMenuStrip.
                        if (tparent.Owner is ContextMenuStrip)
                        {
                            rmenu = tparent.Owner as ContextMenuStrip;
                            break;
                        }
                        tparent = tparent.OwnerItem as ToolStripMenuItem;
                    }


                    if (rmenu != null)
                    {
                        // SourceControl is the control the strip was opened for; when the strip
                        // reports none, the menuSource field supplies the target instead.
                        Control cTemp = rmenu.SourceControl;

                        if (cTemp == null) cTemp = menuSource;

                        // Dispatch uses the runtime class name alone, so only these exact class
                        // names reach their handlers, and the matching cast is done right after.
                        switch (cTemp.GetType().Name)
                        {
                            // menu items of grids
                            case "GridControl":
                                DevExpress.XtraGrid.GridControl gTemp = cTemp as DevExpress.XtraGrid.GridControl;
                                HandleGridToolStripMenuItem_Click(gTemp, tmenu);
                                break;

                            // menu items of charts
                            case "ChartControl":
                                DevExpress.XtraCharts.ChartControl cobTemp = cTemp as DevExpress.XtraCharts.ChartControl;
                                HandleChartToolStripMenuItem_Click(cobTemp, tmenu);
                                break;

                            // menu items of text controls
                            case "SDTextControl":
                                ZallaFen.Controls.IO.SDTextControl txtTemp = cTemp as ZallaFen.Controls.IO.SDTextControl;
                                HandleTextToolStripMenuItem_Click(txtTemp, tmenu);
                                break;

                            // menu items of treelists
                            case "TreeList":
                                DevExpress.XtraTreeList.TreeList trTemp = cTemp as DevExpress.XtraTreeList.TreeList;
                                HandleTreeListToolStripMenuItem_Click(trTemp, tmenu);
                                break;

                            // menu items of checked listboxes
                            case "SDCheckedListBoxControl":
                                ZallaFen.Controls.IO.SDCheckedListBoxControl cklTemp = cTemp as ZallaFen.Controls.IO.SDCheckedListBoxControl;
                                HandleCheckedListboxToolStripMenuItem_Click(cklTemp, tmenu);
                                break;

                            // Any other control type is handled only when the strip's name equals
                            // the text block constant. Otherwise the click is ignored.
                            default:
                                // menu items of textblocks because menu strip has differnet types TextEditMenu und PictureMenu
                                // so we check here by name
                                if (rmenu.Name == mclsConstants.TypeTextBlock)
                                {
                                    HandleTextBlockMenuItem_Click(cTemp, tmenu);
                                }
                                break;
                        }
                    }
                }


                // The DevExpress menu items used here carry their data in Tag, and a Tag of null
                // makes the click do nothing.
                if ((String.Compare(strType, "DXMenuItem", false) == 0))
                {
                    DevExpress.Utils.Menu.DXMenuItem tmenu = sender as DevExpress.Utils.Menu.DXMenuItem;

                    // Tag is read as a List<object>: element 1 is either a prompt name string or a
                    // DataRow describing the item.
                    if (!(tmenu.Tag is null))
                    {
                        string strPromptName = "";
                        List<object> objTag = tmenu.Tag as List<object>;
                        Control cTemp = objTag[0] as Control;
                        DataRow dRow = null;
                        ZallaFen.ParamString strParam = null;

                        // Checks the runtime type name of element 1. A string is taken as a key
                        // into the prompt dictionary. Anything else is treated as a DataRow whose
                        // "Details" column is parsed into a ParamString.
                        if (objTag[1].GetType().Name == "String")
                        {
                            strPromptName = ZallaFen.DataHandler.CString(objTag[1]);
                        }
                        else
                        {
                            dRow = objTag[1] as DataRow;
                            strParam = new ZallaFen.ParamString(dRow["Details"].ToString());
                        }

                        // The control that is edited always comes from the menuSource field, not
                        // from the Tag list.
                        cTemp = menuSource;

                        switch (cTemp.GetType().Name)
                        {
                            // menu items of textboxes
                            case "SDTextBox":
                                ZallaFen.Controls.IO.SDTextBox stTemp = (cTemp as ZallaFen.Controls.IO.SDTextBox);

                                // Read-only boxes are left untouched and no AI request is made for
                                // them.
                                if (stTemp.Properties.ReadOnly) break;

                                string strtText = stTemp.Text;

                                // copy text from paramString
                                if (!(strParam is null) && ZallaFen.DataHandler.CString(dRow["Grouping"]) != "OPENAIPROMPT")
                                {
                                    // Rows whose Grouping is not OPENAIPROMPT paste their
                                    // "Lettering" value at the caret with no AI call. Inside the
                                    // text, the value is padded with a space on each side. At the
                                    // end, it is appended as is.
                                    string strInsertText = ZallaFen.DataHandler.CString(strParam.GetValue("Lettering"));
                                    int intCurPos = stTemp.SelectionStart;

                                    // Example: text "abcdef", caret 3, insert "XY" gives "abc XY
                                    // def" and moves the caret to 3 + 2 + 1 = 6, just after "XY".
                                    // With the caret at 6 in "abcdef" the result is "abcdefXY" and
                                    // the caret goes to the end.
                                    if (intCurPos < strtText.Length)
                                    {
                                        stTemp.Text = strtText.Substring(0, intCurPos) + " " + strInsertText + " " + strtText.Substring(intCurPos);
                                        intCurPos += strInsertText.Length + 1;
                                    }
                                    else
                                    {
                                        stTemp.Text += strInsertText;
                                        intCurPos = stTemp.Text.Length;
                                    }
                                    stTemp.SelectionStart = intCurPos;
                                    stTemp.SelectionLength = 0;

                                    // Leaving here keeps a plain lettering row off the AI path.
                                    break;
                                }

                                // copy text from prompt dictionary
                                if (String.IsNullOrEmpty(strPromptName) && strParam is null || OpenAIClient is null) break;

                                // Reaching this line means a prompt name or an OPENAIPROMPT row is
                                // present and OpenAIClient is set. Because && binds tighter than
                                // ||, a missing client alone is enough to leave.
                                string strQuery = "";
                                string strResult;

                                // with paramString no prompt dictionary
                                if (strParam is null)
                                {
                                    // The query is a prefix followed by the trimmed selection, or
                                    // by the whole trimmed text when nothing is selected. The
                                    // prefix is the prompt dictionary entry for a string tag, or
                                    // the row's Lettering plus a space for a row tag.
                                    if (stTemp.SelectionLength > 0)
                                        strQuery = BelmeTo.OpenAIHelpers.Prompts[strPromptName] + strtText.Substring(stTemp.SelectionStart, stTemp.SelectionLength).Trim();
                                    else
                                        strQuery = BelmeTo.OpenAIHelpers.Prompts[strPromptName] + strtText.Trim();
                                }
                                else
                                {
                                    if (stTemp.SelectionLength > 0)
                                        strQuery = strParam.GetValue("Lettering") + " " + strtText.Substring(stTemp.SelectionStart, stTemp.SelectionLength).Trim();
                                    else
                                        strQuery = strParam.GetValue("Lettering") + " " + strtText.Trim();
                                }
                                // A null or empty reply leaves the box unchanged.
                                strResult = GetOpenAICompletitionTask(strQuery);

                                if (String.IsNullOrEmpty(strResult))
                                    break;

                                // After Trim, a leading colon is dropped and then any leading
                                // newlines. Example: " :\nHello" becomes ":\nHello", then
                                // "\nHello", then "Hello". The newline loop matters only after the
                                // colon is removed, because Trim already strips leading
                                // whitespace.
                                strResult = strResult.Trim();
                                // remove preceeding colon
                                if (strResult.StartsWith(":"))
                                    strResult = strResult.Substring(1);

                                // remove preceeding newlines
                                while (strResult.StartsWith("\n"))
                                    strResult = strResult.Substring(1);

                                // Without a selection, the query used the whole text, so the reply
                                // replaces the whole content. With a selection, the reply is
                                // inserted at the selection start, padded with spaces, and the
                                // selected text stays in place.
                                if (stTemp.SelectionLength == 0)
                                {
                                    stTemp.Text = strResult;
                                }
                                else
                                {
                                    int intCurPos = stTemp.SelectionStart;

                                    if (intCurPos < strtText.Length)
                                    {
                                        stTemp.Text = strtText.Substring(0, intCurPos) + " " + strResult + " " + strtText.Substring(intCurPos);
                                        // The caret moves past the inserted reply and its leading
                                        // space. Example: start 2 and a reply of length 5 put the
                                        // caret at 8.
                                        intCurPos += strResult.Length + 1;
                                    }
                                    else
                                    {
                                        stTemp.Text += strResult;
                                        intCurPos = stTemp.Text.Length;
                                    }
                                    stTemp.SelectionStart = intCurPos;
                                    stTemp.SelectionLength = 0;
                                }

                                break;

                            // menu items of multiline textboxes
                            case "SDMultiLineTextBox":
                                // The multi-line box follows the same steps as the single-line
                                // case above, using its own locals with the M suffix and the same
                                // lettering and caret rules.
                                ZallaFen.Controls.IO.SDMultiLineTextBox smTemp = (cTemp as ZallaFen.Controls.IO.SDMultiLineTextBox);

                                if (smTemp.Properties.ReadOnly) break;

                                string strmText = smTemp.Text;

                                // copy text from paramString
                                if (!(strParam is null) && ZallaFen.DataHandler.CString(dRow["Grouping"]) != "OPENAIPROMPT")
                                {
                                    string strInsertText = ZallaFen.DataHandler.CString(strParam.GetValue("Lettering"));
                                    int intCurPos = smTemp.SelectionStart;

                                    if (intCurPos < strmText.Length)
                                    {
                                        smTemp.Text = strmText.Substring(0, intCurPos) + " " + strInsertText + " " + strmText.Substring(intCurPos);
                                        intCurPos += strInsertText.Length + 1;
                                    }
                                    else
                                    {
                                        smTemp.Text += strInsertText;
                                        intCurPos = smTemp.Text.Length;
                                    }
                                    smTemp.SelectionStart = intCurPos;
                                    smTemp.SelectionLength = 0;

                                    break;
                                }

                                // copy text from prompt dictionary
                                if (String.IsNullOrEmpty(strPromptName) && strParam is null || OpenAIClient is null) break;

                                string strQueryM = "";
                                string strResultM;

                                // with paramString no prompt dictionary
                                if (strParam is null)
                                {
                                    // The query is built the same way: a dictionary prompt or the
                                    // row's Lettering, followed by the trimmed selection or the
                                    // whole trimmed text.
                                    if (smTemp.SelectionLength > 0)
                                        strQueryM = BelmeTo.OpenAIHelpers.Prompts[strPromptName] + strmText.Substring(smTemp.SelectionStart, smTemp.SelectionLength).Trim();
                                    else
                                        strQueryM = BelmeTo.OpenAIHelpers.Prompts[strPromptName] + strmText.Trim();
                                }
                                else
                                {
                                    if (smTemp.SelectionLength > 0)
                                        strQueryM = strParam.GetValue("Lettering") + " " + strmText.Substring(smTemp.SelectionStart, smTemp.SelectionLength).Trim();
                                    else
                                        strQueryM = strParam.GetValue("Lettering") + " " + strmText.Trim();
                                }
                                strResultM = GetOpenAICompletitionTask(strQueryM);

                                if (String.IsNullOrEmpty(strResultM))
                                    break;

                                strResultM = strResultM.Trim();
                                // remove preceeding colon
                                if (strResultM.StartsWith(":"))
                                    strResultM = strResultM.Substring(1);

                                // remove preceeding newlines
                                while (strResultM.StartsWith("\n"))
                                    strResultM = strResultM.Substring(1);

                                // As above, no selection means the reply replaces the whole text.
                                if (smTemp.SelectionLength == 0)
                                {
                                    smTemp.Text = strResultM;
                                }
                                else
                                {
                                    int intCurPos = smTemp.SelectionStart;

                                    if (intCurPos < strmText.Length)
                                    {
                                        smTemp.Text = strmText.Substring(0, intCurPos) + " " + strResultM + " " + strmText.Substring(intCurPos);
                                        intCurPos += strResultM.Length + 1;
                                    }
                                    else
                                    {
                                        smTemp.Text += strResultM;
                                        intCurPos = smTemp.Text.Length;
                                    }
                                    smTemp.SelectionStart = intCurPos;
                                    smTemp.SelectionLength = 0;
                                }

                                break;
                        }

                    }
                }
            }

            catch (Exception ex)
            {
                // Any exception in either branch is passed on with the All handling mode and ends
                // the click. Text already written to a box before the failure stays as it is.
                mclsExHandler.HandleException(ex, ZallaFen.ExHandler.enuExHandling.All);
                return;
            }
        }

        /// <summary>
        /// Acts on the clicked item's Name. Names not listed below are ignored.
        /// </summary>
        private void HandleTreeListToolStripMenuItem_Click(DevExpress.XtraTreeList.TreeList trTemp, ToolStripMenuItem tsItem)
        {
            try
            {
                switch (tsItem.Name)
                {
                    case "BestSize":
                        trTemp.BestFitColumns();
                        break;

                    // grid export
                    case "Export":
                        // The export format is chosen only by the extension of the file name the
                        // user picks in the dialog, not by the filter index.
                        string strMeldung, strFileFilter, strFileName;

                        strMeldung = "Treelist exportieren... ";
                        strFileFilter = "";
                        strFileName = "Treelist";
                        using (SaveFileDialog saveFileDialog1 = new SaveFileDialog())
                        {
                            strFileFilter = strFileFilter + "Textdatei (TXT)|*.txt|PDF |*.pdf|Exceldatei (XLS)|*.xls|Exceldatei (XLSX)|*.xlsx|Xml-Datei (XML)|*.xml";
                            saveFileDialog1.Title = strMeldung;
                            saveFileDialog1.Filter = strFileFilter;
                            saveFileDialog1.AddExtension = true;
                            saveFileDialog1.FileName = strFileName;

                            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                            {
                                // Each format is tested by its own if, so at most one matches a
                                // given extension. PDF and Office formats also require
                                // DemoLicenceHandler to return true for their feature key. When it
                                // returns false, no file is written by this code.
                                if (ZallaFen.Routines.FileExtension(saveFileDialog1.FileName) == "txt")
                                {
                                    DevExpress.XtraPrinting.TextExportOptions txtExportOptions = new DevExpress.XtraPrinting.TextExportOptions();
                                    // The separator comes from the INI settings, and strings
                                    // containing it are quoted so the columns stay aligned on
                                    // re-import.
                                    txtExportOptions.Separator = IniValues.ExportGridSeperator;
                                    txtExportOptions.QuoteStringsWithSeparators = true;
                                    trTemp.ExportToText(saveFileDialog1.FileName, txtExportOptions);
                                }
                                if (ZallaFen.Routines.FileExtension(saveFileDialog1.FileName) == "pdf" && DemoLicenceHandler("PDFExport"))
                                    trTemp.ExportToPdf(saveFileDialog1.FileName);

                                if (ZallaFen.Routines.FileExtension(saveFileDialog1.FileName) == "xls" && DemoLicenceHandler("ExportMSOffice"))
                                {
                                    DevExpress.XtraPrinting.XlsExportOptions xlsExportOptions = new DevExpress.XtraPrinting.XlsExportOptions();
                                    // Suppresses the warnings for the legacy XLS limits of 256
                                    // columns and 65536 rows.
                                    xlsExportOptions.Suppress256ColumnsWarning = true;
                                    xlsExportOptions.Suppress65536RowsWarning = true;
                                    // Text mode writes the values as their displayed text rather
                                    // than as native typed values.
                                    xlsExportOptions.TextExportMode = DevExpress.XtraPrinting.TextExportMode.Text;
                                    trTemp.ExportToXls(saveFileDialog1.FileName, xlsExportOptions);
                                }

                                if (ZallaFen.Routines.FileExtension(saveFileDialog1.FileName) == "xlsx" && DemoLicenceHandler("ExportMSOffice"))
                                {
                                    DevExpress.XtraPrinting.XlsxExportOptions xlsxExportOptions = new DevExpress.XtraPrinting.XlsxExportOptions();
                                    xlsxExportOptions.TextExportMode = DevExpress.XtraPrinting.TextExportMode.Text;
                                    trTemp.ExportToXlsx(saveFileDialog1.FileName, xlsxExportOptions);
                                }

                                if (ZallaFen.Routines.FileExtension(saveFileDialog1.FileName) == "xml")
                                    trTemp.ExportToXml(saveFileDialog1.FileName);
                            }
                        }
                        break;

                    // grid preview
                    case "Druck":
                        trTemp.ShowPrintPreview();
                        break;

                    // column chooser
                    case "FieldList":
                        trTemp.ColumnsCustomization();
                        break;
                }
            }
            catch (Exception ex)
            {
                // Unlike the main click handler, failures here use the ShowMessage handling mode.
                mclsExHandler.HandleException(ex, ZallaFen.ExHandler.enuExHandling.ShowMessage);
                return;
            }
        }

        /// <summary>
        /// Handles only "EditItem", and only when the first selected entry is an
        /// SDCheckedListBoxItem. The note is kept in that item's Tag.
        /// </summary>
        private void HandleCheckedListboxToolStripMenuItem_Click(ZallaFen.Controls.IO.SDCheckedListBoxControl cklTemp, ToolStripMenuItem tsItem)
        {
            try
            {
                // edit note
                if (tsItem.Name == "EditItem"
                    && cklTemp.SelectedItems.Count > 0
                    && cklTemp.SelectedItems[0] is ZallaFen.Controls.IO.SDCheckedListBoxItem)
                {
                    ZallaFen.Controls.IO.SDCheckedListBoxItem cItem = cklTemp.SelectedItems[0] as ZallaFen.Controls.IO.SDCheckedListBoxItem;
                    // The input box is prefilled with the current note and validated by
                    // multiinputBox_Validating before it returns.
                    ZallaFen.InputBoxResult retVal = ZallaFen.frmInputBox.Show("Bemerkung eintragen", "Bemerkung", ZallaFen.DataHandler.CString(cItem.Tag), multiinputBox_Validating, -1, -1, true, true);
                    if (retVal.OK)
                    {
                        cItem.Tag = retVal.Text;
                        // Foreground colours are reapplied to the list after the note changes and
                        // only when the user confirmed.
                        ZallaFen.ScreenHandler.SetForeColors(cklTemp, true);
                    }
                }
            }
            catch (Exception ex)
            {
                mclsExHandler.HandleException(ex, ZallaFen.ExHandler.enuExHandling.ShowMessage);
                return;
            }
        }

        private static void multiinputBox_Validating(object sender, ZallaFen.InputBoxValidatingArgs e)
        {
            // The 250 limit is checked on the trimmed text, while the untrimmed text is what gets
            // stored. Example: 250 characters plus two trailing spaces passes and is saved as 252
            // characters.
            if (e.Text.Trim().Length > 250)
            {
                e.Cancel = true;
                e.Message = "maximale Textlänge 250 Zeichen";
            }
        }



    }

    #endregion

    #endregion
}
