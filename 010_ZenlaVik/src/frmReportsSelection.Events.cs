/*
 * Runs the report selection form. The load handler hides the optional controls, fills the template
 * list from the templates folder, sets cash-box and parameter defaults, sizes the splitter, and
 * can start a preview on a timer. The menu handlers save the current selection to an XML template
 * and read it back, using the same element names and attribute keys on both sides, so a saved file
 * restores the template, sort order, active criteria and combo values. The buttons call Print with
 * different flag sets, or call the AEG export when that template is chosen, or hand off to ID
 * selection, record display, document printing and the map. The load, menu and list handlers pass
 * exceptions to the shared exception handler, the key and help handlers swallow them, and the
 * plain button handlers catch nothing.
 */
using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;
using System.Data;


using ZallaFen;
using XML = ZallaFen.XML;
using ZallaFen.Controls;
using ZallaFen.Controls.IO;

using ZenlaVik.Addons;

using DevExpress.XtraCharts;
using DevExpress.XtraPivotGrid;
using DevExpress.XtraPrinting;
using ZallaFen.DataSets;
using System.Xml;
using System.Linq;

namespace ZenlaVik
{
    public partial class frmReportsSelection: DevExpress.XtraEditors.XtraForm
    {

        #region Load Events


        /// <summary>
        /// Runs once when the form loads, and the order of its steps matters. Optional controls are
        /// hidden first, so later branches re-show only what the template type needs. The template
        /// list is filled before it gets a selection. Cash-box defaults for psel2 are set before
        /// the parameter defaults, so the parameter ones win. The preview timer and the customer
        /// hook come last.
        /// </summary>
        private void frmReportsSelection_Load(object sender, System.EventArgs e)
        {
            try
            {
                // Price formula, document type, the label and document print buttons, the person
                // options, the map button and the categories all start hidden. In this handler
                // only the doc_printing and map branches below turn any of them back on.
                lblPriceFormula.Visible = false;
                cmbPriceFormulas.Visible = false;

                lblDocType.Visible = false;
                cmbDocTypes.Visible = false;

                btnLabelsPrint.Visible = false;
                btnPrintDocs.Visible = false;

                pchkDoPersons.Visible = false;
                cmbContactTypes.Visible = false;
                lblPrivacy.Visible = false;
                cmbPrivacy.Visible = false;

                btnSDMap.Visible = false;

                groupControlCategories.Visible = false;

                // Fills the print-type combo from GetPrintTypeSource, showing Description and
                // keeping ID as the value, then positions it with ComboLocate.
                ScreenHandler.ListControlFill(pcmbPrintType, GetPrintTypeSource(), "Description", "ID", false, null);
                ScreenHandler.ComboLocate(pcmbPrintType, 30);

                GetXMLFileNames();

                // The template type doubles as the file extension searched for, so the type
                // analysis lists the files matching *.analysis in the templates folder.
                System.IO.DirectoryInfo di = new System.IO.DirectoryInfo(AppSettings.TemplatesPath);
                foreach (System.IO.FileInfo fi in di.GetFiles("*." + msTemplateType))
                {
                    lstTemplates.Items.Add(fi.Name.FileName(false));
                }
                // This type gets one extra fixed entry after the file-based ones, and its export
                // and document print buttons are shown while the pivot button is hidden.
                if (msTemplateType == "doc_printing")
                {
                    lstTemplates.Items.Add("Seriendruck");
                    btnExport.Visible = true;
                    btnPivotGrid.Visible = false;
                    btnPrintDocs.Visible = true;
                }
                // Selecting index 0 throws when the list is empty, which can happen for any type
                // other than doc_printing if no matching file exists. The catch below then shows
                // the exception, and the select combos, splitter, preview timer and customer hook
                // are skipped.
                lstTemplates.SelectedIndex = 0;

                SetupSelectCombos();
                lstSort.SelectedIndex = 0;

                // The map button appears only for address and object lists, and only when the
                // configured map path points at an existing file.
                if (msTemplateType == "adress" || msTemplateType == "objects")
                {
                    if (!string.IsNullOrEmpty(mclsAppSettings.IniValues.SDMapPath) && ( File.Exists(mclsAppSettings.IniValues.SDMapPath) ) )
                    {
                        btnSDMap.Visible = true;
                    }
                }

                // CashBox standard values
                if (mbCashBoxReports)
                {
                    // For the cash-box analysis the document type is fixed to one entry and its
                    // combo stays hidden. psel2 defaults to the document date, running from the
                    // start to the end of today.
                    if (msTemplateType == "analysis")
                    {
                        ScreenHandler.ComboLocate(cmbDocTypes, "Barverkauf und Gutschrift (Bar)");
                        lblDocType.Visible = false;
                        cmbDocTypes.Visible = false;
                        psel2.DefaultItem = "D.DocDate";
                        psel2.DefaultComparator = ZallaFen.Controls.SDSelect.enuComparators.cpMaior;
                        psel2.DefaultValue = DateTimeUtilities.StartOfDay(DateTime.Today).ToString();
                        psel2.DefaultValueTo = DateTimeUtilities.EndOfDay(DateTime.Today).ToString();
                    }

                    // For cash-box article sales the price formula is fixed and hidden, and psel1
                    // gets today's range on the movement date. psel2's defaults and text are
                    // cleared, so only the date criterion is preset.
                    if (msTemplateType == "sales_articles")
                    {
                        ScreenHandler.ComboLocate(cmbPriceFormulas, "nach Barverkäufen und Gutschriften (Bar)");
                        lblPriceFormula.Visible = false;
                        cmbPriceFormulas.Visible = false;
                        psel1.DefaultItem = "DateOfMovement";
                        psel1.DefaultComparator = ZallaFen.Controls.SDSelect.enuComparators.cpMaior;
                        psel1.DefaultValue = DateTimeUtilities.StartOfDay(DateTime.Today).ToString();
                        psel1.DefaultValueTo = DateTimeUtilities.EndOfDay(DateTime.Today).ToString();

                        psel2.DefaultItem = "";
                        psel2.DefaultValue = "";
                        psel2.DefaultValueTo = "";
                        psel2.ResetText();
                    }

                }   // CashBoxReports

                // Defaults passed in through msParamDefaultItem2 are applied after the cash-box
                // branch, so a field, comparator and from/to dates given by the caller override
                // psel2. The dates pass through CDate and are turned back into text.
                if (!string.IsNullOrEmpty(msParamDefaultItem2.String))
                {
                    psel2.DefaultItem = msParamDefaultItem2.GetValue("FieldName").ToString();
                    psel2.DefaultComparator = (ZallaFen.Controls.SDSelect.enuComparators)DataHandler.CInt(msParamDefaultItem2.GetValue("Comparator"));
                    psel2.DefaultValue = DataHandler.CDate(msParamDefaultItem2.GetValue("FromValue")).ToString();
                    psel2.DefaultValueTo = DataHandler.CDate(msParamDefaultItem2.GetValue("ToValue")).ToString();
                }

                //-- Breite der Selectboxen anpassen
                int iGap = lstTemplates.Right - lstTemplates.Left;
                int iRight = lstSort.Left;
                // Places the splitter halfway between the template list's width and the sort
                // list's left edge. Example: with lstTemplates 200 wide and lstSort.Left at 600,
                // integer division gives (600 - 200) / 2 = 200, so iPos = 400 and the splitter
                // sits at 392.
                int iPos = iRight - DataHandler.CInt((iRight - iGap) / 2);      //Center
                splitContainerControl1.SplitterPosition = iPos - 8;

                // The preview is started by a timer rather than called here, so it runs from the
                // message loop after this handler has returned.
                if (mbStartPreview)
                {
                    timerStartPreview.Start();
                }


                // Customer specific action
                mclsAppSettings.IndivAfterOpen(this, true);

            }
            catch (System.Exception Exception)
            {
                mclsAppSettings.ExHandler.ShowException(Exception);
            }
        }
        #endregion

        #region Menu Events

        /// <summary>
        /// Restores a selection from an XML template written by MenuItemSave_Click. The file must
        /// pass the IsZenlaVikXmlDocument check, and the first element under its root must carry a
        /// Type equal to this form's template type; otherwise a message is shown and nothing
        /// changes. Each child element then restores one control. Element names with no matching
        /// case are ignored, and template or sort values that match no list entry leave those lists
        /// unchanged.
        /// </summary>
        private void MenuItemOpen_Click(object sender, System.EventArgs e)
        {
            try
            {
                string sPath = "";
                using (System.Windows.Forms.OpenFileDialog FileDialog = new System.Windows.Forms.OpenFileDialog())
                {
                    FileDialog.CheckFileExists = true;
                    FileDialog.Filter = "XML Vorlage (*.xml)|*.xml";
                    FileDialog.Title = "Listendruck Vorlage suchen ...";
                    FileDialog.Multiselect = false;
                    FileDialog.CheckFileExists = true;
                    // The single & evaluates both sides. The file name is taken only when the
                    // dialog returned OK and a name was chosen, so cancelling leaves sPath empty
                    // and the handler ends without doing anything.
                    if (FileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK & !string.IsNullOrEmpty(FileDialog.FileName))
                    {
                        sPath = FileDialog.FileName;
                    }
                }
                if(!string.IsNullOrEmpty(sPath))
                {
                    XML.SDXML clsXML=new XML.SDXML(sPath);
                    if(clsXML.IsZenlaVikXmlDocument==true)
                    {
                        XmlNode elRoot = clsXML.GetDocument().DocumentElement;
                        // Only the first child of the root is read, which matches the single
                        // ReportSelection element the save handler writes. Its Type attribute
                        // keeps a template made for another report type from being loaded.
                        XmlNode el = elRoot.FirstChild;
                        if (msTemplateType != clsXML.GetAttributes(el).GetValue("Type").ToString())
                        {
                            mclsAppSettings.DisplayMessage("Die Vorlage wurde für eine andere Auswertung erstellt !");
                            return;
                        }
                        // psElement is reused: each case reads the attribute set of its own
                        // element before using it.
                        ParamString psElement=null;
                        foreach(XmlNode nRoot in el.ChildNodes)
                        {
                            switch(nRoot.Name)
                            {
                                // The saved template name is selected only if an entry with
                                // exactly the same text exists.
                                case "Template":
                                    string sItem = clsXML.GetAttributes(nRoot).GetValue("Value").ToString();
                                    for(int i=0;i<lstTemplates.Items.Count;i++)
                                    {
                                        if(lstTemplates.Items[i].ToString()==sItem)
                                        {
                                            lstTemplates.SelectedItem = sItem;
                                            break;
                                        }
                                    }
                                    break;
                                // A sort entry must match both field name and caption. lstSort's
                                // data source is cast to an ArrayList of SelectItem, so any other
                                // type makes the cast throw into the catch below.
                                case "Sort":
                                    psElement = clsXML.GetAttributes(nRoot);
                                    string sFieldname = psElement.GetValue("Fieldname").ToString();
                                    string sCaption = psElement.GetValue("Caption").ToString();
                                    ArrayList al =(ArrayList)lstSort.DataSource;
                                    for(int  i=0;i<al.Count;i++)
                                    {
                                        SelectItem si = (SelectItem)al[i];
                                        if(si.Caption==sCaption && si.Fieldname==sFieldname)
                                        {
                                            lstSort.SelectedItem = si;
                                            break;
                                        }
                                    }
                                    break;
                                    
                                // The default case takes every element name not handled by another
                                // case, wherever it stands in the switch. Of those, only names
                                // containing psel are treated as criteria; the rest are ignored.
                                default:
                                    if (!nRoot.Name.Contains("psel"))
                                        break;
                                    string sName = nRoot.Name;
                                    // The criterion control is searched by element name through
                                    // the whole control tree. It is used only if exactly one match
                                    // exists, so a name that finds no control, or several, is
                                    // skipped.
                                    Control[] objs = this.Controls.Find(sName, true);
                                    if (objs.Length == 1)
                                    {
                                        psElement = clsXML.GetAttributes(nRoot);
                                        SDSelect psel = (SDSelect)objs[0];
                                        // Text and TextTo are restored before the item is matched,
                                        // so they are set even when no item with the saved caption
                                        // exists.
                                        psel.Text = psElement.GetValue("Text").ToString();
                                        psel.TextTo=psElement.GetValue("TextTo").ToString();
                                        ArrayList al1 =(ArrayList)psel.DataSource;
                                        for(int  i=0;i<al1.Count;i++)
                                        {
                                            SelectItem si = (SelectItem)al1[i];
                                            // A criterion is matched by caption only. If the list
                                            // has a different caption, the criterion's text is
                                            // restored but no item or comparator is selected.
                                            if(si.Caption==psElement.GetValue("Caption").ToString())
                                            {
                                                psel.SetSelectedItem(si);
                                                // The comparator is stored as its enum name, and the name
                                                // is parsed here ignoring case. It is set after the field,
                                                // whose selection refills the comparators.
                                                psel.DefaultComparator = (SDSelect.enuComparators)Enum.Parse(typeof(SDSelect.enuComparators), psElement.GetValue("SelectedComparator").ToString(), true);
                                                
                                                // Items without possible values stop here. For the
                                                // others, a non-empty saved EditValue is pushed into
                                                // the checked combo and refreshed. This mirrors the
                                                // save handler, which writes EditValue only for such
                                                // items.
                                                if (si.PossibleValues == null)
                                                    break;

                                                string str = psElement.GetValue("EditValue").ToString();
                                                if (str != "")
                                                {
                                                    psel.CheckedComboBox.EditValue = str;
                                                    psel.CheckedComboBox.RefreshEditValue();
                                                }
                                                break;
                                            }
                                        }
                                    }
                                    break;
                                // The remaining cases restore single controls. The check box and
                                // the two text combos take their saved values directly. cmbTypes,
                                // cmbFreeTypes and cmbContactTypes get their EditValue and then
                                // RefreshEditValue, as the psel combos do.
                                case "pchkDoPersons":
                                    psElement = clsXML.GetAttributes(nRoot);
                                    pchkDoPersons.Checked = psElement.GetValue("Checked").CBoolean();
                                    break;
                                case "cmbDocTypes":
                                    psElement = clsXML.GetAttributes(nRoot);
                                    cmbDocTypes.SelectedText = psElement.GetValue("SelectedText").CString();
                                    break;
                                case "cmbPriceFormulas":
                                    psElement = clsXML.GetAttributes(nRoot);
                                    cmbPriceFormulas.SelectedText = psElement.GetValue("SelectedText").CString();
                                    break;
                                // Puts the stored ID list back into the sCollectedIds field as
                                // text. The save handler writes it out again whenever it is
                                // non-empty.
                                case "CollectedIds":
                                    psElement = clsXML.GetAttributes(nRoot);
                                    sCollectedIds = psElement.GetValue("Value").CString();
                                    break;
                                case "cmbTypes":
                                    psElement = clsXML.GetAttributes(nRoot);
                                    cmbTypes.EditValue = psElement.GetValue("EditValue");
                                    cmbTypes.RefreshEditValue();
                                    break;
                                case "cmbFreeTypes":
                                    psElement = clsXML.GetAttributes(nRoot);
                                    cmbFreeTypes.EditValue = psElement.GetValue("EditValue");
                                    cmbFreeTypes.RefreshEditValue();
                                    break;
                                case "cmbContactTypes":
                                    psElement = clsXML.GetAttributes(nRoot);
                                    cmbContactTypes.EditValue = psElement.GetValue("EditValue");
                                    cmbContactTypes.RefreshEditValue();
                                    break;
                            }
                        }
                    }
                    else
                    {
                        // Shown when the chosen file fails the IsZenlaVikXmlDocument check.
                        mclsAppSettings.DisplayMessage("Dokument kann nicht gelesen werden !");
                    }
                }
            }
            catch(Exception Exception)
            {
                mclsAppSettings.ExHandler.ShowException(Exception);
            }
        }

        /// <summary>
        /// Writes the current selection to an XML file chosen by the user; the suggested name is
        /// the template type followed by _vorlage.xml. Under the root, a ReportSelection element
        /// carries the template type. Its children hold the template, the sort, each criterion in
        /// use and the option controls, under the element names and keys that MenuItemOpen_Click
        /// reads.
        /// </summary>
        private void MenuItemSave_Click(object sender, System.EventArgs e)
        {
            try
            {
                string sPath = "";
                using(System.Windows.Forms.SaveFileDialog FileDialog=new System.Windows.Forms.SaveFileDialog())
                {
                    FileDialog.Filter = "XML Vorlage (*.xml)|*.xml";
                    FileDialog.Title = "Listendruck Vorlage speichern ...";
                    FileDialog.FileName = msTemplateType + "_vorlage.xml";
                    if (FileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK & !string.IsNullOrEmpty(FileDialog.FileName))
                    {
                        sPath = FileDialog.FileName;
                    }
                }
                if(!string.IsNullOrEmpty(sPath))
                {
                    // xmlDoc.Save at the end is the only save call in this handler, so an
                    // exception before it, such as a missing selection, skips writing the file.
                    XML.SDXML clsXML=new XML.SDXML(sPath);
                    XmlDocument xmlDoc = clsXML.NewDocument();

                    XmlNode nRoot = xmlDoc.DocumentElement;
                    XmlNode nElement;
                    XmlNode nNode = xmlDoc.CreateNode(XmlNodeType.Element, "ReportSelection", "");
                    ParamString psElement = new ParamString("");
                    psElement.SetValue("Type", msTemplateType);
                    clsXML.SetAttributes(nNode, psElement);
                    nRoot.AppendChild(nNode);

                    nElement = xmlDoc.CreateElement("Template");
                    // SelectedItem is dereferenced directly, so saving with no template selected
                    // throws into the catch below.
                    psElement = new ParamString("Value=" + lstTemplates.SelectedItem.ToString());
                    clsXML.SetAttributes(nElement, psElement);
                    nNode.AppendChild(nElement);

                    nElement = xmlDoc.CreateElement("Sort");
                    // The sort entry is stored by field name and caption, and the open handler
                    // requires both to match.
                    SelectItem si = (SelectItem)lstSort.SelectedItem;
                    psElement = new ParamString("Fieldname=" + si.Fieldname);
                    psElement.SetValue("Caption", si.Caption);
                    clsXML.SetAttributes(nElement, psElement);
                    nNode.AppendChild(nElement);

                    // The criteria controls psel1 to psel6 are looked up by name. Only those whose
                    // SqlWhere is non-empty are saved, so unused criteria leave no element in the
                    // file.
                    for (int i = 1; i <= 6; i++)
                    {
                        string sName = "psel" + i.ToString();
                        Control[] objs = this.Controls.Find(sName, true);
                        if (objs.Length == 1)
                        {
                            SDSelect psel = (SDSelect)objs[0];
                            if (!string.IsNullOrEmpty(psel.SqlWhere))
                            {
                                nElement = xmlDoc.CreateElement(sName);
                                psElement = new ParamString("");
                                psElement.SetValue("Text", psel.Text);
                                psElement.SetValue("TextTo", psel.TextTo);
                                // The comparator is stored as its enum name, which the open
                                // handler parses back. ValueMember is written, but the open
                                // handler never reads it.
                                psElement.SetValue("SelectedComparator", psel.SelectedComparator.ToString());
                                psElement.SetValue("ValueMember", psel.ValueMember);
                                si = psel.SelectedItem;
                                psElement.SetValue("Caption", si.Caption);
                                // EditValue is written only for items with possible values, the
                                // same condition the open handler checks before restoring it.
                                if(si.PossibleValues!=null)
                                    psElement.SetValue("EditValue", psel.CheckedComboBox.EditValue.CString());
                                
                                clsXML.SetAttributes(nElement, psElement);
                                nNode.AppendChild(nElement);
                            }
                        }
                    }
                    // Option controls are saved under their own names. The check box and the price
                    // formula combo are saved only when visible, and the document type text when
                    // cmbTypes is visible. The collected IDs are saved when non-empty, and the
                    // three checked combos when their SQL string is non-empty.
                    if (pchkDoPersons.Visible)
                    {
                        nElement = xmlDoc.CreateElement("pchkDoPersons");
                        psElement = new ParamString("Checked=" + pchkDoPersons.Checked.ToString());
                        clsXML.SetAttributes(nElement, psElement);
                        nNode.AppendChild(nElement);
                    }
                    if (cmbTypes.Visible)
                    {
                        nElement = xmlDoc.CreateElement("cmbDocTypes");
                        psElement = new ParamString("SelectedText=" + this.cmbDocTypes.SelectedText);
                        clsXML.SetAttributes(nElement, psElement);
                        nNode.AppendChild(nElement);
                    }
                    if (cmbPriceFormulas.Visible)
                    {
                        nElement = xmlDoc.CreateElement("cmbPriceFormulas");
                        psElement = new ParamString("SelectedText=" + this.cmbPriceFormulas.SelectedText);
                        clsXML.SetAttributes(nElement, psElement);
                        nNode.AppendChild(nElement);
                    }
                    if(!string.IsNullOrEmpty(sCollectedIds))
                    {
                        nElement = xmlDoc.CreateElement("CollectedIds");
                        psElement = new ParamString("Value=" + sCollectedIds);
                        clsXML.SetAttributes(nElement, psElement);
                        nNode.AppendChild(nElement);
                    }
                    if (!string.IsNullOrEmpty(cmbTypes.GetSqlString))
                    {
                        nElement = xmlDoc.CreateElement("cmbTypes");
                        psElement = new ParamString("");
                        psElement.SetValue("EditValue", cmbTypes.EditValue.ToString());
                        clsXML.SetAttributes(nElement, psElement);
                        nNode.AppendChild(nElement);
                    }
                    if (!string.IsNullOrEmpty(cmbFreeTypes.GetSqlString))
                    {
                        nElement = xmlDoc.CreateElement("cmbFreeTypes");
                        psElement = new ParamString("");
                        psElement.SetValue("EditValue", cmbFreeTypes.EditValue.ToString());
                        clsXML.SetAttributes(nElement, psElement);
                        nNode.AppendChild(nElement);
                    }
                    if (!string.IsNullOrEmpty(cmbContactTypes.GetSqlString))
                    {
                        nElement = xmlDoc.CreateElement("cmbContactTypes");
                        psElement = new ParamString("");
                        psElement.SetValue("EditValue", cmbContactTypes.EditValue.ToString());
                        clsXML.SetAttributes(nElement, psElement);
                        nNode.AppendChild(nElement);
                    }
                    // Saves to the path held by clsXML, then shows the chosen path to the user.
                    xmlDoc.Save(clsXML.XMLPath);
                    mclsAppSettings.DisplayMessage("Vorlage erstellt!\r\n" + sPath);
                }
            }
            catch(Exception Exception)
            {
                mclsAppSettings.ExHandler.ShowException(Exception);
            }
        }

        #endregion

        #region Form Events

        /// <summary>
        /// Escape is marked handled and cancels through CancelProcess. Any exception is swallowed,
        /// so a key press never shows an error.
        /// </summary>
        private void frmReportsSelection_KeyDown(System.Object sender, System.Windows.Forms.KeyEventArgs e)
        {
            try
            {
                switch (e.KeyCode)
                {
                    case Keys.Escape:
                        e.Handled = true;
                        CancelProcess();
                        break;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Opens the help page for the template type, compared in lower case; unknown types fall
        /// back to the general list-print page. For sales_articles, analysis and detail_analysis
        /// the window title decides: a title containing Kassa selects the cash-box page. The event
        /// is marked handled only if DisplayHelp returns without throwing, and exceptions are
        /// swallowed.
        /// </summary>
        private void frmReportsSelection_HelpRequested(System.Object sender, System.Windows.Forms.HelpEventArgs hlpevent)
        {
            try
            {
                string sHtmlFilename = "Listendruck.htm";
                switch (msTemplateType.ToLower())
                {
                    case "adress":
                        sHtmlFilename = "adressen_druck.htm";
                        break;
                    case "article":
                        sHtmlFilename = "Artikel_druck.htm";
                        break;
                    case "objects":
                        sHtmlFilename = "objekte_anlagen_druck.htm";
                        break;
                    case "sales":
                        sHtmlFilename = "Umsatz_Adressen.htm";
                        break;
                    case "sales_articles":
                        if (this.Text.Contains("Kassa"))
                        {
                            sHtmlFilename = "Listendruck_Kassa_Umsatz_Artikel.htm";
                        }
                        else
                        {
                            sHtmlFilename = "umsatz_artikel.htm";
                        }
                        break;
                    case "analysis":
                        if (this.Text.Contains("Kassa"))
                        {
                            sHtmlFilename = "Tagesabschluss_Kassa.htm";
                        }
                        else
                        {
                            sHtmlFilename = "Listendruck_Auswertungen.htm";
                        }
                        break;
                    case "detail_analysis":
                        if (this.Text.Contains("Kassa"))
                        {
                            sHtmlFilename = "Listendruck_Kassa_Umsatz_Artikel.htm";
                        }
                        else
                        {
                            sHtmlFilename = "Listendruck_Journale.htm";
                        }
                        break;
                    case "priv_type":
                        sHtmlFilename = "Listendruck_Verfahrensabfrage.htm";
                        break;
                    case "inventory":
                        sHtmlFilename = "Inventurbestand_drucken.htm";
                        break;
                    case "instruments":
                        sHtmlFilename = "Listendruck_Geraete.htm";
                        break;
                    case "rooms":
                        sHtmlFilename = "Listendruck_Raeume.htm";
                        break;
                    case "doc_printing":
                        sHtmlFilename = "Listendruck_Seriendruck.htm";
                        break;
                }
                AppRoutines.DisplayHelp(this, sHtmlFilename);
                hlpevent.Handled = true;
            }
            catch
            {
            }
        }

        #endregion

        #region Button Events


        /// <summary>
        /// If the chosen template is the AEG entry, the AEG export runs instead of printing;
        /// otherwise Print(true) runs, the same call the start-preview timer makes.
        /// </summary>
        private void btnPreview_Click(System.Object sender, System.EventArgs e)
        {
            if (lstTemplates.SelectedItem.ToString() == sAEGItemName)
            {
                AEGExport();
            }
            else
            {
                this.Print(true);
            }
        }

        /// <summary>
        /// Branches the same way as the preview button, but calls Print with false.
        /// </summary>
        private void btnPrint_Click(System.Object sender, System.EventArgs e)
        {
            if (lstTemplates.SelectedItem.ToString() == sAEGItemName)
            {
                AEGExport();
            }
            else
            {
                this.Print(false);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.CancelProcess();
        }

        /// <summary>
        /// Rebuilds psel3's field list for the chosen document type, but only once field names are
        /// loaded into psXMLFieldNames. Each list starts with an empty item and three fixed boolean
        /// status fields. Orders and service orders add FreeStatus1 to 3 only where a caption is
        /// configured under OrderFreeStatusN or ServiceOrderFreeStatusN, using that caption.
        /// Example: an order with only OrderFreeStatus2 set gets five items, the last being
        /// FreeStatus2. Any other type adds all three with generic captions.
        /// </summary>
        private void cmbDocTypes_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try
            {
                if (psXMLFieldNames.Fieldnames.Count > 0)
                {
                    switch (cmbDocTypes.Text)
                    {
                        case "Auftrag":
                            ArrayList al = new ArrayList();
                            al.Add(new SelectItem("", ""));
                            al.Add(new SelectItem("CompletelyProcessed", "Erledigt", DataHandler.CSDType2Int(DataTypes.enuSDTypeCodes.sdtBoolean)));
                            al.Add(new SelectItem("VoucherGenerated", "Rechnung erstellt", DataHandler.CSDType2Int(DataTypes.enuSDTypeCodes.sdtBoolean)));
                            al.Add(new SelectItem("XMLExported", "Exportiert", DataHandler.CSDType2Int(DataTypes.enuSDTypeCodes.sdtBoolean)));
                            // The open handler matches criteria by caption, so a saved psel3
                            // criterion on a free status is found again only while the configured
                            // caption stays the same.
                            if (psXMLFieldNames.GetValue("OrderFreeStatus1").ToString() != "")
                            {
                                al.Add(new SelectItem("FreeStatus1", psXMLFieldNames.GetValue("OrderFreeStatus1").ToString(), DataHandler.CSDType2Int(DataTypes.enuSDTypeCodes.sdtBoolean)));
                            }
                            if (psXMLFieldNames.GetValue("OrderFreeStatus2").ToString() != "")
                            {
                                al.Add(new SelectItem("FreeStatus2", psXMLFieldNames.GetValue("OrderFreeStatus2").ToString(), DataHandler.CSDType2Int(DataTypes.enuSDTypeCodes.sdtBoolean)));
                            }
                            if (psXMLFieldNames.GetValue("OrderFreeStatus3").ToString() != "")
                            {
                                al.Add(new SelectItem("FreeStatus3", psXMLFieldNames.GetValue("OrderFreeStatus3").ToString(), DataHandler.CSDType2Int(DataTypes.enuSDTypeCodes.sdtBoolean)));
                            }
                            psel3.DataSource = al;
                            psel3.DefaultItem = "";

                            break;
                        case "Kundendienstauftrag":
                            ArrayList al2 = new ArrayList();
                            al2.Add(new SelectItem("", ""));
                            al2.Add(new SelectItem("CompletelyProcessed", "Erledigt", DataHandler.CSDType2Int(DataTypes.enuSDTypeCodes.sdtBoolean)));
                            al2.Add(new SelectItem("VoucherGenerated", "Rechnung erstellt", DataHandler.CSDType2Int(DataTypes.enuSDTypeCodes.sdtBoolean)));
                            al2.Add(new SelectItem("XMLExported", "Exportiert", DataHandler.CSDType2Int(DataTypes.enuSDTypeCodes.sdtBoolean)));
                            if (psXMLFieldNames.GetValue("ServiceOrderFreeStatus1").ToString() != "")
                            {
                                al2.Add(new SelectItem("FreeStatus1", psXMLFieldNames.GetValue("ServiceOrderFreeStatus1").ToString(), DataHandler.CSDType2Int(DataTypes.enuSDTypeCodes.sdtBoolean)));
                            }
                            if (psXMLFieldNames.GetValue("ServiceOrderFreeStatus2").ToString() != "")
                            {
                                al2.Add(new SelectItem("FreeStatus2", psXMLFieldNames.GetValue("ServiceOrderFreeStatus2").ToString(), DataHandler.CSDType2Int(DataTypes.enuSDTypeCodes.sdtBoolean)));
                            }
                            if (psXMLFieldNames.GetValue("ServiceOrderFreeStatus3").ToString() != "")
                            {
                                al2.Add(new SelectItem("FreeStatus3", psXMLFieldNames.GetValue("ServiceOrderFreeStatus3").ToString(), DataHandler.CSDType2Int(DataTypes.enuSDTypeCodes.sdtBoolean)));
                            }
                            psel3.DataSource = al2;
                            psel3.DefaultItem = "";

                            break;
                        default:
                            ArrayList al3 = new ArrayList();
                            al3.Add(new SelectItem("", ""));
                            al3.Add(new SelectItem("CompletelyProcessed", "Erledigt", DataHandler.CSDType2Int(DataTypes.enuSDTypeCodes.sdtBoolean)));
                            al3.Add(new SelectItem("VoucherGenerated", "Rechnung erstellt", DataHandler.CSDType2Int(DataTypes.enuSDTypeCodes.sdtBoolean)));
                            al3.Add(new SelectItem("XMLExported", "Exportiert", DataHandler.CSDType2Int(DataTypes.enuSDTypeCodes.sdtBoolean)));
                            al3.Add(new SelectItem("FreeStatus1", "freier Status 1", DataHandler.CSDType2Int(DataTypes.enuSDTypeCodes.sdtBoolean)));
                            al3.Add(new SelectItem("FreeStatus2", "freier Status 2", DataHandler.CSDType2Int(DataTypes.enuSDTypeCodes.sdtBoolean)));
                            al3.Add(new SelectItem("FreeStatus3", "freier Status 3", DataHandler.CSDType2Int(DataTypes.enuSDTypeCodes.sdtBoolean)));
                            psel3.DataSource = al3;
                            psel3.DefaultItem = "";

                            break;
                    }
                }
            }
            catch(Exception Exception)
            {
                mclsAppSettings.ExHandler.ShowException(Exception);
            }
        }

        /// <summary>
        /// Reacts only while the list has focus, so selections made in code by the load and open
        /// handlers do not trigger it. Choosing the AEG entry preselects the document type at index
        /// 1.
        /// </summary>
        private void lstTemplates_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try
            {
                if(lstTemplates.Focused!=true)
                    return;

                if (lstTemplates.SelectedItem.ToString() == sAEGItemName)
                {
                    cmbDocTypes.SelectedIndex = 1;
                }
            }
            catch(Exception Exception)
            {
                mclsAppSettings.ExHandler.ShowException(Exception);
            }
        }

        /// <summary>
        /// The export, label and pivot buttons all pass true as the first argument, as the preview
        /// button does. Export also sets the second flag, labels the third and pivot the fourth.
        /// </summary>
        private void btnExport_Click(object sender, System.EventArgs e)
        {
            this.Print(true, true);
        }

        private void btnLabelsPrint_Click(object sender, System.EventArgs e)
        {
            this.Print(true, false, true, false);
        }

        private void btnPivotGrid_Click(object sender, System.EventArgs e)
        {
            this.Print(true, false, false, true);
        }

        private void btnSelection_Click(object sender, System.EventArgs e)
        {
            SelectIDs();
        }
        /// <summary>
        /// PrintDocs is called with false. The load handler shows this button only for the
        /// doc_printing type.
        /// </summary>
        private void btnPrintDocs_Click(object sender, System.EventArgs e)
        {
            PrintDocs(false);
        }

        /// <summary>
        /// The load handler shows this button only for address and object lists with an existing
        /// map path.
        /// </summary>
        private void btnSDMap_Click(object sender, System.EventArgs e)
        {
            ShowAdressinMap();
        }

        /// <summary>
        /// Applies only to address lists: the contact type combo is shown while the box is checked,
        /// and hidden when it is unchecked or indeterminate. The save handler still writes the
        /// combo's EditValue whenever its SQL string is non-empty, whether it is visible or not.
        /// </summary>
        private void pchkDoPersons_CheckStateChanged(object sender, EventArgs e)
        {
            if (msTemplateType.ToLower() == "adress")
            {
                if (pchkDoPersons.CheckState == CheckState.Checked)
                    cmbContactTypes.Visible = true;
                else
                    cmbContactTypes.Visible = false;
            }
        }

        private void btnShowRecords_Click(object sender, EventArgs e)
        {
            ShowSelectedIDs();
        }

        /// <summary>
        /// Stopping the timer first makes the tick one-shot, so the automatic preview runs once per
        /// Start with the same call as the preview button's non-AEG path.
        /// </summary>
        private void timerStartPreview_Tick(object sender, EventArgs e)
        {
            timerStartPreview.Stop();
            Print(true);
        }

        #endregion

    }
}
