/*
 * Prepares WinForms and DevExpress forms and builds lists and context menus for them, handing most
 * per-control work to ScreenHandler. SetupForm reads on/off switches from the form's Tag as a
 * ParamString, restores stored form measures, attaches the spell checker, records the form as the
 * current AI context and then walks the control tree through SetupControl. The field
 * mbFirstBarDockControl is set before that walk, so only the first BarDockControl met gets the
 * 16-pixel image list. ContextMenue builds a fresh ContextMenuStrip whose Tag holds the requested
 * type, and wires most item clicks to the shared ToolStripMenuItem_Click. The filter text box is
 * wired to tstX_TextField_EnterPressed, which finds its grid through the strip's SourceControl or
 * through menuSource.
 */
using System;
using System.Collections.Generic;
using System.IO;
using DevExpress.XtraGrid.Columns;
using static ZallaFen.Controls.IO.SDTextControl;
using CalvoLia;
using DevExpress.XtraScheduler.Xml;
using DevExpress.XtraGrid;
using ZallaFen;
using ZallaFen.GAEB;
using SDXMLInvoice;

namespace ZenlaVik
{
    public partial class AppSettings
    {
        #region Methods

        /// <summary>
        /// Builds an in-memory table with an Int32 column Formula and a String column Lettering,
        /// holding one row per price formula, and passes it to ScreenHandler.ListControlFill
        /// together with both column names and emptyItem unchanged. Any exception goes to
        /// mclsExHandler with the ShowMessageBox option rather than to the caller, so the control
        /// may stay unfilled without the caller knowing.
        /// </summary>
        public void FillListPriceFormulas(System.Windows.Forms.Control ctlX, string emptyItem)
        {
            try
            {
                System.Data.DataTable dt = new System.Data.DataTable("Formulas");

                System.Data.DataColumn column = new System.Data.DataColumn();
                // Type.GetType with the full type name yields the Int32 type, so the column holds
                // the enum value cast to int rather than the enum itself.
                column.DataType = System.Type.GetType("System.Int32");
                column.ColumnName = "Formula";
                dt.Columns.Add(column);

                column = new System.Data.DataColumn();
                column.DataType = System.Type.GetType("System.String");
                column.ColumnName = "Lettering";
                dt.Columns.Add(column);

                System.Data.DataRow NewRow = dt.NewRow();
                // Rows are added in the order list price, purchase price, sales price, and
                // ListControlFill receives them in that order. Only the caption goes through
                // Translate; the numeric enum value stays the same in every language.
                NewRow["Formula"] = (int)AppSettings.enuPriceFormulas.Listenpreis;
                NewRow["Lettering"] = Translate("Listenpreis");
                dt.Rows.Add(NewRow);

                NewRow = dt.NewRow();
                NewRow["Formula"] = (int)AppSettings.enuPriceFormulas.Einkaufspreis_x_StandardMulti1;
                NewRow["Lettering"] = Translate("Einkaufspreis");
                dt.Rows.Add(NewRow);

                NewRow = dt.NewRow();
                NewRow["Formula"] = (int)AppSettings.enuPriceFormulas.Verkaufspreis;
                NewRow["Lettering"] = Translate("Verkaufspreis");
                dt.Rows.Add(NewRow);

                ScreenHandler.ListControlFill(ctlX, dt, "Lettering", "Formula", false, emptyItem);
            }
            catch (System.Exception ex)
            {
                mclsExHandler.HandleException(ex, ExHandler.enuExHandling.ShowMessageBox);
            }
        }

        /// <summary>
        /// Forwards straight to the static ExHandler.ShowException, unlike FillListPriceFormulas,
        /// which uses the mclsExHandler instance with an explicit handling option.
        /// </summary>
        public void HandleInternalException(Exception ex)
        {
            ExHandler.ShowException(ex);
        }

        /// <summary>
        /// Lets ScreenHandler apply the stored values using the ini file handler, the screen file
        /// handler and UserShortcut. After that, a saved mGlobalOpenAIObject_Previous becomes the
        /// current mGlobalOpenAIObject again. The previous value is not cleared here, so later
        /// calls restore the same object again.
        /// </summary>
        public void SetIniFormValues(DevExpress.XtraEditors.XtraForm frmX)
        {
            ScreenHandler.SetIniFormValues(frmX, mclsIniFileHandler, mclsScreenFileHandler, this.UserShortcut);

            if (mGlobalOpenAIObject_Previous != null)
            {
                mGlobalOpenAIObject = mGlobalOpenAIObject_Previous;
            }
        }
        /// <summary>
        /// Serializes the icon into a memory stream with Icon.Save and returns the bytes. SetupForm
        /// uses only the length of this array to decide whether to swap the form icon.
        /// </summary>
        private byte[] GetBytes(System.Drawing.Icon icon)
        {
            MemoryStream memoryStream = new MemoryStream();
            icon.Save(memoryStream);
            return memoryStream.ToArray();
        }

        /// <summary>
        /// Casts the XtraForm to a plain Form so both kinds of form share one loop.
        /// </summary>
        public void TranslateSDCombiBoxColumns(DevExpress.XtraEditors.XtraForm frmX)
        {
            TranslateSDCombiBoxColumns((System.Windows.Forms.Form)frmX);
        }

        /// <summary>
        /// Visits only the form's direct children. This loop does not recurse, so controls inside
        /// panels are reached only if ScreenHandler.TranslateSDCombiBox descends into them itself.
        /// </summary>
        public void TranslateSDCombiBoxColumns(System.Windows.Forms.Form frmX)
        {
            foreach (System.Windows.Forms.Control ctlX in frmX.Controls)
            {
                TranslateSDCombiBox(ctlX);
            }
        }
        /// <summary>
        /// Passes the control and this.Dictionary to ScreenHandler for translation.
        /// </summary>
        public void TranslateSDCombiBox(System.Windows.Forms.Control ctlX)
        {
            ScreenHandler.TranslateSDCombiBox(ctlX, this.Dictionary);
        }

        /// <summary>
        /// Decides whether the form uses DPI auto-scaling. Scaling is applied only when
        /// HighDPISettings is on and the Tag does not switch SetAutoScaleMode off. Example: an
        /// empty Tag with HighDPISettings true gives scaling. With HighDPISettings false the mode
        /// is None whatever the Tag says.
        /// </summary>
        public void SetFormValues(DevExpress.XtraEditors.XtraForm frmX)
        {
            string sTag = DataHandler.CString(frmX.Tag);

            bool boSetAutoScaleMode = true;
            // An empty Tag string skips parsing, so boSetAutoScaleMode keeps its default of true.
            if (sTag != "")
            {
                ZallaFen.ParamString Param = new ZallaFen.ParamString(sTag);
                System.Collections.ArrayList Keys = Param.Fieldnames;

                if (Keys.Contains("SetAutoScaleMode"))
                {
                    // Only a key that is present overrides the default, and its value goes through
                    // DataHandler.CBoolean.
                    boSetAutoScaleMode = DataHandler.CBoolean(Param.GetValue("SetAutoScaleMode"));
                }
            }




            if (boSetAutoScaleMode == true && HighDPISettings)
            {
                // AutoScaleDimensions is the reference size WinForms compares against the current
                // font metrics when scaling. It is set here before the mode and the font.
                frmX.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
                
                // UserAutoScaleMode is cast directly to the WinForms enum, so its stored number
                // must be a valid AutoScaleMode value.
                frmX.AutoScaleMode = (System.Windows.Forms.AutoScaleMode)UserAutoScaleMode;
                frmX.Font = GlobalSettings.WinFormsDefaultFont;
            }
            else
                frmX.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;

        }

        /// <summary>
        /// Runs the per-form setup in this order: icon, font, Tag switches, stored measures, spell
        /// checker, AI context, then the recursive control setup. An exception at any step is
        /// swallowed by the outer catch and silently skips every later step. For example, an error
        /// while restoring measures leaves the controls without their setup.
        /// </summary>
        public void SetupForm(DevExpress.XtraEditors.XtraForm frmX)
        {
            try
            {
                // The icon is replaced only when AppIconSmall is set and the form's current icon
                // saves to exactly 10134 bytes. A form whose designer assigned any other icon
                // keeps it.
                if (AppIconSmall != null)
                {
                    if (GetBytes(frmX.Icon).Length == 10134)
                    {
                        // Das ist die SetryplusCE Standard 
                        frmX.Icon = AppIconSmall;
                    }
                }

                // The default font is set before measures are restored and before the controls are
                // walked.
                frmX.Font = GlobalSettings.WinFormsDefaultFont;

                bool boRestoreFormMeasures = true;
                bool boLoadDevExSpellChecker = true;

                // The Tag is parsed the same way as in SetFormValues. Two keys are read here, and
                // both default to true when they are absent.
                string sTag = DataHandler.CString(frmX.Tag);

                if (sTag != "")
                {
                    ZallaFen.ParamString Param = new ZallaFen.ParamString(sTag);
                    System.Collections.ArrayList Keys = Param.Fieldnames;

                    if (Keys.Contains("RestoreFormMeasures"))
                    {
                        boRestoreFormMeasures = DataHandler.CBoolean(Param.GetValue("RestoreFormMeasures"));
                    }

                    if (Keys.Contains("LoadDevExSpellChecker"))
                    {
                        boLoadDevExSpellChecker = DataHandler.CBoolean(Param.GetValue("LoadDevExSpellChecker"));
                    }
                }

                if (boRestoreFormMeasures == true)
                {
                    // Arming the flag here lets SetupControl equip the first BarDockControl of
                    // this form. When the Tag turns off restoring measures, the flag keeps its old
                    // value. If an earlier form already cleared it to false, this form's bars get
                    // no image list.
                    mbFirstBarDockControl = true;
                    ScreenHandler.RestoreFormMeasures(frmX, mclsIniFileHandler, mclsScreenFileHandler, this.UserShortcut);
                }

                // The spell checker is attached only if three things hold: the ini enables spell
                // checking, the Tag does not switch LoadDevExSpellChecker off, and SDSpellChecker
                // exists. ParentContainer is reassigned for every form set up, so the single
                // checker follows the most recent form.
                if (this.IniValues.Program_UseSpellChecking == true)
                {
                    if (boLoadDevExSpellChecker == true && SDSpellChecker != null)
                    {
                        SDSpellChecker.ParentContainer = frmX;
                        SDSpellChecker.CheckAsYouTypeOptions.CheckControlsInParentContainer = true;
                    }
                    
                }


                // Each SetupForm call overwrites CurrentOpenAIContext, so it always points at the
                // last form that was set up.
                CurrentOpenAIContext = frmX;

                // The currency symbols and the disabled-font flag are read once and passed down
                // the recursion, not read again for each control. The flag is read with false as
                // the second argument of GetValue.
                string CurrencySymbol1 = this.IniValues.CurrencySymbol1;
                string CurrencySymbol2 = this.IniValues.CurrencySymbol2;
                bool UseBlackColorAsDefaultDisabledFont = DataHandler.CBoolean(mclsIniFileHandler.GetValue("UseBlackColorAsDefaultDisabledFont", false));

                foreach (System.Windows.Forms.Control ctlX in frmX.Controls)
                {
                    // Only top-level controls are visited here; SetupControl descends into
                    // containers itself.
                    SetupControl(ctlX, CurrencySymbol1,CurrencySymbol2, UseBlackColorAsDefaultDisabledFont, GlobalSettings.WinFormsDefaultFontName);
                }
            }
            catch { }
        }

        /// <summary>
        /// Walks the control tree. Containers are only descended into, and only non-containers are
        /// passed to ScreenHandler.SetupControl with both image lists. Each call has its own try,
        /// so a failure in one child is swallowed there and its siblings still get set up. A
        /// failure in a container's own step, however, skips all of that container's children.
        /// </summary>
        private void SetupControl(System.Windows.Forms.Control ctlX, string CurrencySymbol1, string CurrencySymbol2, bool UseBlackColorAsDefaultDisabledFont, string Fontname)
        {
            try
            {
                if (ScreenHandler.IsContainerControl(ctlX))
                {
                    // The control type is matched by its type name string. Clearing the flag after
                    // the first match means that on a form with, say, top and bottom dock
                    // controls, only the one met first in Controls order gets ImageList16.
                    if (ctlX.GetType().Name == "BarDockControl" && mbFirstBarDockControl == true)
                    {
                        // The BarManager is shared by the bars, so both its Images and the images
                        // assigned by ScreenHandler come from ImageList16.
                        DevExpress.XtraBars.BarManager bm = (ctlX as DevExpress.XtraBars.BarDockControl).Manager;
                        bm.Images = ImageList16;
                        ScreenHandler.AssignImageToBar(bm, ImageList16);

                        mbFirstBarDockControl = false;
                    }

                    foreach (System.Windows.Forms.Control ctlChild in ctlX.Controls)
                    {
                        SetupControl(ctlChild, CurrencySymbol1, CurrencySymbol2, UseBlackColorAsDefaultDisabledFont, Fontname);
                    }
                }
                else
                {
                    ScreenHandler.SetupControl(ctlX, CurrencySymbol1, CurrencySymbol2, UseBlackColorAsDefaultDisabledFont, Fontname, this.ImageList16,  this.ImageList32,false);
                }

            }
            catch
            {
            }
        }
        /// <summary>
        /// Lets ScreenHandler set images on the strip's items from ImageList16.
        /// </summary>
        public void AssigneImageToContextMenuStrip(System.Windows.Forms.ContextMenuStrip mnuStrip)
        {
            ScreenHandler.AssignImageToContextMenuStrip(mnuStrip, this.ImageList16);
        }

        /// <summary>
        /// Each shorter overload fills the missing flags with false and boFilter with true, so the
        /// filter section is included unless it is asked away. Example:
        /// ContextMenue("GridStandard") ends as ContextMenue("GridStandard", false, false, false,
        /// false, false, true).
        /// </summary>
        public System.Windows.Forms.ContextMenuStrip ContextMenue(string sType)
        {
            return ContextMenue(sType, false);
        }
        public System.Windows.Forms.ContextMenuStrip ContextMenue(string sType, bool boGridOneRow)
        {
            return ContextMenue(sType, boGridOneRow, false, false, false, false, true);
        }
        public System.Windows.Forms.ContextMenuStrip ContextMenue(string sType, bool boGridOneRow, bool boExpressionEditor, bool boLayout)
        {
            return ContextMenue(sType, boGridOneRow, boExpressionEditor, boLayout, false, false, true);
        }
        public System.Windows.Forms.ContextMenuStrip ContextMenue(string sType, bool boGridOneRow, bool boExpressionEditor, bool boLayout, bool boGroup)
        {
            return ContextMenue(sType, boGridOneRow, boExpressionEditor, boLayout, boGroup, false, true);
        }
        public System.Windows.Forms.ContextMenuStrip ContextMenue(string sType, bool boGridOneRow, bool boExpressionEditor, bool boLayout, bool boGroup, bool boChangeView)
        {
            return ContextMenue(sType, boGridOneRow, boExpressionEditor, boLayout, boGroup, boChangeView, true);
        }

        /// <summary>
        /// Builds a new strip on every call. sType selects the item set and is also stored in Tag.
        /// An sType matching no case returns a strip with no items, but with the Opening handler
        /// and font already set. Any exception returns null instead of a strip, so callers must
        /// expect null.
        /// </summary>
        public System.Windows.Forms.ContextMenuStrip ContextMenue(string sType, bool boGridOneRow, bool boExpressionEditor, bool boLayout, bool boGroup, bool boChangeView, bool boFilter)
        {
            try
            {
                System.Windows.Forms.ContextMenuStrip cmTemp = new System.Windows.Forms.ContextMenuStrip();
                cmTemp.Tag = sType;

                System.Drawing.Font f = cmTemp.Font;
                // A new font is built only when the default font differs from Tahoma 8.25.
                // Otherwise the strip keeps its own font. Example: Segoe UI at 9 pt leads to
                // FontHelper creating a new font. The same f is then given to every item built
                // below.
                if (GlobalSettings.WinFormsDefaultFontName != "Tahoma" || GlobalSettings.WinFormsDefaultFontSize != 8.25F)
                {
                    f = FontHelper.GetFontFromFont(f, GlobalSettings.WinFormsDefaultFontName, GlobalSettings.WinFormsDefaultFontSize);
                    cmTemp.Font = f;
                }

                // The Opening handler is attached for every menu type, including an unknown sType.
                cmTemp.Opening += new System.ComponentModel.CancelEventHandler(cmTemp_Opening);

                switch (sType)
                {
                    case "GridStandard":
                        {
                            cmTemp.Name = "GridStandard";

                            System.Windows.Forms.ToolStripMenuItem tsBesteGroesse = GetNewToolStripMenuItem("BestSize", "Beste Größe", f);

                            tsBesteGroesse.Image = GridImages.Images[6];
                            tsBesteGroesse.Click += new System.EventHandler(ToolStripMenuItem_Click);
                            cmTemp.Items.Add(tsBesteGroesse);

                            // The one-row entry exists only when the caller asks for it with
                            // boGridOneRow.
                            if (boGridOneRow == true)
                            {
                                System.Windows.Forms.ToolStripMenuItem tsEineZeile = GetNewToolStripMenuItem("OneRow", "Eine Zeile", f);

                                tsEineZeile.Click += new System.EventHandler(ToolStripMenuItem_Click);
                                cmTemp.Items.Add(tsEineZeile);
                            }
                            System.Windows.Forms.ToolStripMenuItem tsExport = GetNewToolStripMenuItem("Export", "exportieren...", f);

                            tsExport.Image = SDImages.ImageLoader.GetImageFromList(ImageList16, 25);
                            tsExport.Click += new System.EventHandler(ToolStripMenuItem_Click);
                            cmTemp.Items.Add(tsExport);

                            // The clipboard entry gets no Click handler. It only opens a submenu
                            // with four copy variants, where a separator splits current-row from
                            // all-rows copying.
                            System.Windows.Forms.ToolStripMenuItem tsClipboard = GetNewToolStripMenuItem("Clipboard", "Zwischenablage...", f);

                            tsClipboard.Image = SDImages.ImageLoader.GetImageFromList(ImageList16, 25);
                            cmTemp.Items.Add(tsClipboard);

                            System.Windows.Forms.ToolStripMenuItem tsNoHeaderSelectedRow = GetNewToolStripMenuItem("ClipboardSelectedRowNoHeader", "aktuelle Zeile", f);

                            tsNoHeaderSelectedRow.Click += new System.EventHandler(ToolStripMenuItem_Click);
                            tsClipboard.DropDownItems.Add(tsNoHeaderSelectedRow);

                            System.Windows.Forms.ToolStripMenuItem tsHeaderSelectedRow = GetNewToolStripMenuItem("ClipboardSelectedRowHeader", "aktuelle Zeile mit Header", f);

                            tsHeaderSelectedRow.Click += new System.EventHandler(ToolStripMenuItem_Click);
                            tsClipboard.DropDownItems.Add(tsHeaderSelectedRow);

                            System.Windows.Forms.ToolStripSeparator tsSeperatorSub1 = new System.Windows.Forms.ToolStripSeparator();
                            tsSeperatorSub1.Name = "SeperatorSub1";

                            tsClipboard.DropDownItems.Add(tsSeperatorSub1);

                            System.Windows.Forms.ToolStripMenuItem tsNoHeaderAllRow = GetNewToolStripMenuItem("ClipboardAllRowNoHeader", "alle Zeilen", f);

                            tsNoHeaderAllRow.Click += new System.EventHandler(ToolStripMenuItem_Click);
                            tsClipboard.DropDownItems.Add(tsNoHeaderAllRow);

                            System.Windows.Forms.ToolStripMenuItem tsHeaderAllRow = GetNewToolStripMenuItem("ClipboardAllRowHeader", "alle Zeilen mit Header", f);

                            tsHeaderAllRow.Click += new System.EventHandler(ToolStripMenuItem_Click);
                            tsClipboard.DropDownItems.Add(tsHeaderAllRow);

                            System.Windows.Forms.ToolStripMenuItem tsDruck = GetNewToolStripMenuItem("Druck", "Liste drucken...", f);

                            tsDruck.Image = SDImages.ImageLoader.GetImageFromList(ImageList16, 45);
                            tsDruck.Click += new System.EventHandler(ToolStripMenuItem_Click);
                            cmTemp.Items.Add(tsDruck);

                            // The calculated-columns entry needs both the caller's flag and
                            // mbGridExtendedModulInstalled. The flag alone adds neither the
                            // separator nor the item.
                            if (boExpressionEditor == true && mbGridExtendedModulInstalled == true)
                            {
                                System.Windows.Forms.ToolStripSeparator tsSeperator1 = new System.Windows.Forms.ToolStripSeparator();
                                tsSeperator1.Name = "Seperator1";

                                cmTemp.Items.Add(tsSeperator1);
                                System.Windows.Forms.ToolStripMenuItem tsEditUnboundColumn = GetNewToolStripMenuItem("EditUnboundColumn", "Berechnete Spalten", f);

                                tsEditUnboundColumn.Click += new System.EventHandler(ToolStripMenuItem_Click);
                                cmTemp.Items.Add(tsEditUnboundColumn);
                            }

                            // The layout group adds save, restore, delete and column choice. The
                            // conditional formatting item, named StyleFormats, is added only when
                            // the extended grid module is also installed.
                            if (boLayout == true)
                            {
                                System.Windows.Forms.ToolStripSeparator tsSeperator2 = new System.Windows.Forms.ToolStripSeparator();
                                tsSeperator2.Name = "Seperator2";

                                cmTemp.Items.Add(tsSeperator2);
                                System.Windows.Forms.ToolStripMenuItem tsSaveLayout = GetNewToolStripMenuItem("SaveLayout", "Layout speichern", f);

                                tsSaveLayout.Image = SDImages.ImageLoader.GetImageFromList(ImageList16, 35);
                                tsSaveLayout.Click += new System.EventHandler(ToolStripMenuItem_Click);
                                cmTemp.Items.Add(tsSaveLayout);

                                System.Windows.Forms.ToolStripMenuItem tsRestoreLayout = GetNewToolStripMenuItem("RestoreLayout", "Layout wiederherstellen", f);

                                tsRestoreLayout.Image = SDImages.ImageLoader.GetImageFromList(ImageList16, 30);
                                tsRestoreLayout.Click += new System.EventHandler(ToolStripMenuItem_Click);
                                cmTemp.Items.Add(tsRestoreLayout);
                                System.Windows.Forms.ToolStripMenuItem tsDeleteLayout = GetNewToolStripMenuItem("DeleteLayout", "Layout löschen", f);

                                tsDeleteLayout.Image = SDImages.ImageLoader.GetImageFromList(ImageList16, 56);
                                tsDeleteLayout.Click += new System.EventHandler(ToolStripMenuItem_Click);
                                cmTemp.Items.Add(tsDeleteLayout);
                                System.Windows.Forms.ToolStripMenuItem tsFieldList = GetNewToolStripMenuItem("FieldList", "Spaltenauswahl", f);

                                tsFieldList.Image = GridImages.Images[5];
                                tsFieldList.Click += new System.EventHandler(ToolStripMenuItem_Click);
                                cmTemp.Items.Add(tsFieldList);

                                if (mbGridExtendedModulInstalled == true)
                                {
                                    System.Windows.Forms.ToolStripMenuItem tsFilterEditor = GetNewToolStripMenuItem("StyleFormats", "Bedingte Formatierung", f);

                                    tsFilterEditor.Click += new System.EventHandler(ToolStripMenuItem_Click);
                                    cmTemp.Items.Add(tsFilterEditor);
                                }
                            }

                            // Besides the filter editor and filter row entries, an
                            // SDToolStripTextBox named FilterValue is added. It gets no Click
                            // handler: pressing Enter in it applies the typed text through
                            // tstX_TextField_EnterPressed.
                            if (boFilter == true)
                            {
                                System.Windows.Forms.ToolStripSeparator tsSeperator3 = new System.Windows.Forms.ToolStripSeparator();
                                tsSeperator3.Name = "Seperator3";
                                cmTemp.Items.Add(tsSeperator3);
                                System.Windows.Forms.ToolStripMenuItem tsFilterEditor = GetNewToolStripMenuItem("FilterEditor", "Filter bearbeiten", f);

                                tsFilterEditor.Click += new System.EventHandler(ToolStripMenuItem_Click);
                                tsFilterEditor.Image = GridImages.Images[8];
                                cmTemp.Items.Add(tsFilterEditor);
                                System.Windows.Forms.ToolStripMenuItem tsFilterRow = GetNewToolStripMenuItem("FilterRow", "Filterzeile", f);

                                tsFilterRow.Click += new System.EventHandler(ToolStripMenuItem_Click);
                                cmTemp.Items.Add(tsFilterRow);

                                // The text box takes the same font f through SetFont, since it is
                                // not built through GetNewToolStripMenuItem.
                                ZallaFen.Controls.IO.SDToolStripTextBox tstX = new ZallaFen.Controls.IO.SDToolStripTextBox();
                                tstX.Name = "FilterValue";
                                tstX.Caption = "Suchbegriff:";
                                tstX.SetFont(f);
                                tstX.TextField_EnterPressed += new EventHandler(tstX_TextField_EnterPressed);
                                
                                cmTemp.Items.Add(tstX);
                            }

                            // The group panel entry is added only on request.
                            if (boGroup == true)
                            {
                                System.Windows.Forms.ToolStripMenuItem tsGridPanel = GetNewToolStripMenuItem("GroupPanel", "Gruppierungsfeld", f);

                                tsGridPanel.Image = GridImages.Images[4];
                                tsGridPanel.Click += new System.EventHandler(ToolStripMenuItem_Click);
                                cmTemp.Items.Add(tsGridPanel);
                            }

                            // Like the expression editor entry, switching views needs both the
                            // flag and the extended grid module.
                            if (boChangeView == true && mbGridExtendedModulInstalled == true)
                            {
                                System.Windows.Forms.ToolStripMenuItem tsChangeView = GetNewToolStripMenuItem("ChangeView", "Ansicht wechseln", f);

                                tsChangeView.Image = SDImages.ImageLoader.GetImageFromList(ImageList16, 96);
                                tsChangeView.Click += new System.EventHandler(ToolStripMenuItem_Click);
                                cmTemp.Items.Add(tsChangeView);
                            }


                            // The data analysis section depends only on mbCubeModuleInstalled, so
                            // every grid menu gets it when that module is installed, whatever
                            // flags the caller passed.
                            if (mbCubeModuleInstalled == true)
                            {
                                System.Windows.Forms.ToolStripSeparator tsSeperator4 = new System.Windows.Forms.ToolStripSeparator();
                                tsSeperator4.Name = "Seperator4";

                                cmTemp.Items.Add(tsSeperator4);
                                System.Windows.Forms.ToolStripMenuItem tsDataAnalyze = GetNewToolStripMenuItem("PivotGrid", "Datenanalyse", f);

                                tsDataAnalyze.Image = SDImages.ImageLoader.GetImageFromList(ImageList16, 113);
                                tsDataAnalyze.Click += new System.EventHandler(ToolStripMenuItem_Click);
                                cmTemp.Items.Add(tsDataAnalyze);
                            }

                            break;
                        }
                    // Both chart types share one case, and the strip's Name is ChartStandard for
                    // both. The Tag still holds the sType that was passed in, so ChartAdvanced can
                    // only be told apart through Tag.
                    case "ChartStandard":
                    case "ChartAdvanced":
                        {
                            cmTemp.Name = "ChartStandard";

                            System.Windows.Forms.ToolStripMenuItem tsLegend = GetNewToolStripMenuItem("Legend", "Legende anzeigen", f);

                            tsLegend.Click += new System.EventHandler(ToolStripMenuItem_Click);
                            cmTemp.Items.Add(tsLegend);
                            System.Windows.Forms.ToolStripMenuItem tsPoints = GetNewToolStripMenuItem("Points", "Punktwerte anzeigen", f);

                            tsPoints.Click += new System.EventHandler(ToolStripMenuItem_Click);
                            cmTemp.Items.Add(tsPoints);
                            System.Windows.Forms.ToolStripMenuItem tsRotation = GetNewToolStripMenuItem("Rotation", "Chart rotiert", f);

                            tsRotation.Click += new System.EventHandler(ToolStripMenuItem_Click);
                            cmTemp.Items.Add(tsRotation);
                            // The axis formatting parent has no Click handler and carries the Tag
                            // ChartControl. Its two children handle the clicks, and the parent is
                            // added to the strip only after the children are attached.
                            System.Windows.Forms.ToolStripMenuItem tsLabel = GetNewToolStripMenuItem("AxisLabelFormat", "Achsen Formatierung", f);

                            tsLabel.Tag = "ChartControl";
                            System.Windows.Forms.ToolStripMenuItem tsXAxisLabel = GetNewToolStripMenuItem("XAxisLabel", "X-Achse Formatierung", f);

                            tsXAxisLabel.Click += new System.EventHandler(ToolStripMenuItem_Click);
                            tsLabel.DropDownItems.Add(tsXAxisLabel);
                            System.Windows.Forms.ToolStripMenuItem tsYAxisLabel = GetNewToolStripMenuItem("YAxisLabel", "Y-Achse Formatierung", f);

                            tsYAxisLabel.Click += new System.EventHandler(ToolStripMenuItem_Click);
                            tsLabel.DropDownItems.Add(tsYAxisLabel);
                            cmTemp.Items.Add(tsLabel);
                            System.Windows.Forms.ToolStripSeparator tsSeperator1 = new System.Windows.Forms.ToolStripSeparator();
                            tsSeperator1.Name = "Seperator1";

                            cmTemp.Items.Add(tsSeperator1);
                            System.Windows.Forms.ToolStripMenuItem tsColorPalette = GetNewToolStripMenuItem("Palette", "Farbpalette", f);

                            tsColorPalette.Tag = "ChartControl";
                            tsColorPalette.Image = SDImages.ImageLoader.GetImageFromList(ImageList16, 128);

                            // The placeholder child gives the palette item a submenu to open, so
                            // its DropDownOpening event can fire.
                            // tsChartColorPalette_DropDownOpening runs each time before that
                            // submenu opens.
                            System.Windows.Forms.ToolStripMenuItem tsChild = new System.Windows.Forms.ToolStripMenuItem("dummy");
                            tsColorPalette.DropDownItems.Add(tsChild);

                            // This separator is created before the palette item is added, but it
                            // is placed after it, between the palette and the export item.
                            System.Windows.Forms.ToolStripSeparator tsSeperator2 = new System.Windows.Forms.ToolStripSeparator();
                            tsSeperator2.Name = "Seperator2";
                            tsColorPalette.DropDownOpening += new EventHandler(tsChartColorPalette_DropDownOpening);
                            cmTemp.Items.Add(tsColorPalette);

                            cmTemp.Items.Add(tsSeperator2);
                            System.Windows.Forms.ToolStripMenuItem tsExport = GetNewToolStripMenuItem("Export", "exportieren...", f);

                            tsExport.Image = SDImages.ImageLoader.GetImageFromList(ImageList16, 25);
                            tsExport.Click += new System.EventHandler(ToolStripMenuItem_Click);
                            cmTemp.Items.Add(tsExport);
                            break;
                        }
                    // The checked list box menu has a single edit entry.
                    case "SDCheckedListBoxStandard":
                        {
                            cmTemp.Name = "SDCheckedListBoxStandard";

                            System.Windows.Forms.ToolStripMenuItem tsEditItem = GetNewToolStripMenuItem("EditItem", "Eintrag bearbeiten", f);

                            tsEditItem.Click += new System.EventHandler(ToolStripMenuItem_Click);
                            cmTemp.Items.Add(tsEditItem);
                            break;
                        }
                    // The tree list menu repeats the grid's export, print and column choice
                    // entries. Here the column choice item has no image, unlike in the grid menu.
                    case "TreeListStandard":
                        {
                            cmTemp.Name = "TreeListStandard";
                            System.Windows.Forms.ToolStripMenuItem tsExport = GetNewToolStripMenuItem("Export", "exportieren...", f);

                            tsExport.Image = SDImages.ImageLoader.GetImageFromList(ImageList16, 25);
                            tsExport.Click += new System.EventHandler(ToolStripMenuItem_Click);
                            cmTemp.Items.Add(tsExport);
                            System.Windows.Forms.ToolStripMenuItem tsDruck = GetNewToolStripMenuItem("Druck", "Liste drucken...", f);

                            tsDruck.Image = SDImages.ImageLoader.GetImageFromList(ImageList16, 45);
                            tsDruck.Click += new System.EventHandler(ToolStripMenuItem_Click);
                            cmTemp.Items.Add(tsDruck);
                            System.Windows.Forms.ToolStripMenuItem tsFieldList = GetNewToolStripMenuItem("FieldList", "Spaltenauswahl", f);

                            tsFieldList.Click += new System.EventHandler(ToolStripMenuItem_Click);

                            cmTemp.Items.Add(tsFieldList);
                            break;
                        }
                    // Text control menu: table, image and character insertion, separated twice.
                    case "TextControl":
                        {
                            cmTemp.Name = "TextControl";
                            System.Windows.Forms.ToolStripMenuItem tsInsertTable = GetNewToolStripMenuItem("InsertTable", "Tabelle einfügen", f);

                            tsInsertTable.Image = SDImages.ImageLoader.GetImageFromList(ImageList16, 32);
                            tsInsertTable.Click += new System.EventHandler(ToolStripMenuItem_Click);
                            cmTemp.Items.Add(tsInsertTable);

                            System.Windows.Forms.ToolStripSeparator tsSeparator1 = new System.Windows.Forms.ToolStripSeparator();
                            tsSeparator1.Name = "Seperator1";

                            cmTemp.Items.Add(tsSeparator1);
                            System.Windows.Forms.ToolStripMenuItem tsInsertGraphic = GetNewToolStripMenuItem("InsertImage", "Grafik einfügen", f);

                            tsInsertGraphic.Image = SDImages.ImageLoader.GetImageFromList(ImageList16, 91);
                            tsInsertGraphic.Click += new System.EventHandler(ToolStripMenuItem_Click);
                            cmTemp.Items.Add(tsInsertGraphic);
                            
                            System.Windows.Forms.ToolStripSeparator tsSeparator2 = new System.Windows.Forms.ToolStripSeparator();
                            // Both separators carry the Name Seperator1, so looking up that key in
                            // Items finds the first one.
                            tsSeparator2.Name = "Seperator1";
                            cmTemp.Items.Add(tsSeparator2);

                            System.Windows.Forms.ToolStripMenuItem tsInsertCharacter = GetNewToolStripMenuItem("Character", "Zeichen", f);

                            tsInsertCharacter.Image = SDImages.ImageLoader.GetImageFromList(ImageList16, 87);
                            tsInsertCharacter.Click += new System.EventHandler(ToolStripMenuItem_Click);
                            cmTemp.Items.Add(tsInsertCharacter);

                            break;
                        }
                    // Builds a two-level menu from the text block table in mclsConstants. Each
                    // row's Details is read as a ParamString, and the distinct Grouping values
                    // become sorted parent items captioned "Gruppe <value>". Every row then goes
                    // under its group as a child whose Name is the row ID and whose Tag is the
                    // DataRow itself. The table is parsed once to collect groups and once more per
                    // group: 20 rows in 4 groups means 20 + 4×20 = 100 parsings.
                    case "TEXTBLOCK":
                        {
                            cmTemp.Name = mclsConstants.TypeTextBlock;

                            System.Data.DataTable dt = mclsConstants.GetDataTable(mclsConstants.TypeTextBlock);

                            List<string> lstGrouping = new List<string>();
                            foreach (System.Data.DataRow Mainrow in dt.Rows)
                            {
                                ZallaFen.ParamString Param = new ZallaFen.ParamString(Mainrow["Details"].ToString());

                                if (!lstGrouping.Contains(Param.GetValue("Grouping").ToString()))
                                {
                                    lstGrouping.Add(Param.GetValue("Grouping").ToString());
                                }
                            }
                            // List<string>.Sort compares strings, not numbers, so the groups "2"
                            // and "10" come out as "10", "2".
                            lstGrouping.Sort();

                            foreach (string sGrouping in lstGrouping)
                            {
                                System.Windows.Forms.ToolStripMenuItem tsCategory = new System.Windows.Forms.ToolStripMenuItem();
                                tsCategory.Font = f;

                                tsCategory.Name = "mainItem" + sGrouping;
                                tsCategory.Text = "Gruppe " + sGrouping;
                                cmTemp.Items.Add(tsCategory);

                                foreach (System.Data.DataRow row in dt.Rows)
                                {
                                    ZallaFen.ParamString Param = new ZallaFen.ParamString(row["Details"].ToString());

                                    // Rows are matched to their group by comparing the same
                                    // Grouping text that was collected above, so every row lands
                                    // under exactly one parent.
                                    if (Param.GetValue("Grouping").ToString() == sGrouping)
                                    {
                                        System.Windows.Forms.ToolStripMenuItem tsX = new System.Windows.Forms.ToolStripMenuItem();
                                        tsX.Font = f;

                                        tsX.Name = row["ID"].ToString();
                                        tsX.Text = row["Lettering"].ToString();
                                        tsX.Tag = row;

                                        tsX.Click += new System.EventHandler(ToolStripMenuItem_Click);
                                        tsCategory.DropDownItems.Add(tsX);
                                    }
                                }
                            }
                            break;
                        }
                }

                return (cmTemp);
            }
            catch
            {
                return null;
            }
        }



        /// <summary>
        /// Applies the text typed in FilterValue as the filter of the grid the menu was opened on,
        /// then closes the menu. The owner strip is taken from the text box's Owner.
        /// </summary>
        private void tstX_TextField_EnterPressed(object sender, EventArgs e)
        {
            ZallaFen.Controls.IO.SDToolStripTextBox tsX = sender as ZallaFen.Controls.IO.SDToolStripTextBox;
            System.Windows.Forms.ContextMenuStrip cmS=(System.Windows.Forms.ContextMenuStrip)  tsX.Owner;

            try
            {

                string sValue = tsX.ControlText;

                // SourceControl is null when the strip was not opened from a control, and
                // menuSource is used in that case.
                System.Windows.Forms.Control ctlX = cmS.SourceControl;

                if (ctlX == null)
                {
                    ctlX = menuSource;
                }

                // In DevExpress, BandedGridView derives from GridView and AdvBandedGridView from
                // BandedGridView, so the cast to GridView holds for all three checked types. Any
                // other main view leaves the filter unchanged, but the menu still closes.
                if (ctlX is GridControl)
                {
                    DevExpress.XtraGrid.GridControl gC = (DevExpress.XtraGrid.GridControl)ctlX;

                    if (gC.MainView is DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView ||
                        gC.MainView is DevExpress.XtraGrid.Views.BandedGrid.BandedGridView ||
                        gC.MainView is DevExpress.XtraGrid.Views.Grid.GridView)
                    {
                            ZallaFen.SDGridHelper.GridViewFilterHelper gridViewFilterHelper=new ZallaFen.SDGridHelper.GridViewFilterHelper((DevExpress.XtraGrid.Views.Grid.GridView)gC.MainView);
                            // The typed text is handed to GridViewFilterHelper as its
                            // ActiveFilter; an empty box passes an empty string.
                            gridViewFilterHelper.ActiveFilter = sValue;

                    }


                    cmS.Close();
                }
                else
                {
                    cmS.Close();

                }
            }
            catch (Exception)
            {
                // The menu closes on every path, including after an exception, so a failed filter
                // does not leave it open.
                cmS.Close();

            }
        }
        /// <summary>
        /// Creates an item with only a font, a Name and a caption. Callers add any image and Click
        /// handler themselves.
        /// </summary>
        public System.Windows.Forms.ToolStripMenuItem GetNewToolStripMenuItem(string name, string caption, System.Drawing.Font font)
        {
            System.Windows.Forms.ToolStripMenuItem tsNew = new System.Windows.Forms.ToolStripMenuItem();
            tsNew.Font = font;
            tsNew.Name = name;
            tsNew.Text = caption;

            return tsNew;
        }
        /// <summary>
        /// Sets both cached text block main item fields to null, so code that tests them sees them
        /// as not yet built.
        /// </summary>
        public void ResetTextContextMenue()
        {
            mContextTextblocksMainItem = null;
            mContextTextblocksMainItem2 = null;
        }
        /// <summary>
        /// Clears the two AI main item fields in the same way as the text block pair.
        /// </summary>
        public void ResetAIContextMenue()
        {
            mContextOpenAIMainItem= null;
            mContextOpenAIMainItem2 = null;
        }
        /// <summary>
        /// The AI menu and the text block menu both go through BuildTextContextMenue. They differ
        /// only in the caption string passed; the third argument is null and force is passed
        /// through unchanged.
        /// </summary>
        public void BuildAIContextMenue(object sender, bool force = false)
        {
            this.BuildTextContextMenue(sender, "KI Assistent", null, force);
        }
        public void BuildTextContextMenue(object sender, bool force = false)
        {
            this.BuildTextContextMenue(sender, "Textbausteine", null, force);
        }
        #endregion Methods
    }
}
