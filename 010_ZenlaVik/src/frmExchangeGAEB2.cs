/*
 * Shows the sections of a GAEB file reader as a tree with a field preview, and turns them into
 * position rows on confirm. The rows go into a DataTable or into a text control's detail rows.
 * Load builds the tree from each section's Indent, and focusing a node lists that section's fields
 * in the rich text box. Enter or the check button runs StartProcess, which walks the reader's
 * sections and calls AddRecord. AddRecord builds one row per area or position and consumes a
 * position's deeper child sections by moving the shared index forward. Escape or Cancel clears
 * mbIsRunning, which the loop checks after each Application.DoEvents call, and rtbContent also
 * serves as the converter from RTF to plain text.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using AlneZo;
using ZallaFen; 
using ZallaFen.GAEB; 
using static ZallaFen.ExHandler;
using ZallaFen.Controls.IO;
using SDImages;
using ZenlaVik.Tables;

namespace ZenlaVik
{
	public class frmExchangeGAEB2 : DevExpress.XtraEditors.XtraForm
	{
        /// <summary>
        /// Source of all sections for the tree, the preview and the import; only the reference
        /// passed by ref is stored.
        /// </summary>
        private ZallaFen.GAEB.Reader mclsGaebReader;
		private AppSettings         mclsAppSettings;
        /// <summary>
        /// Document type id: types 3 and 5 get salary defaults, and in type 15 alternative
        /// positions become PosType "L".
        /// </summary>
        private int miIdDocType;
        private DevExpress.XtraEditors.ProgressBarControl progressBar1;
        /// <summary>
        /// Target table for inserted rows; it also supplies the row schema when the rows go to
        /// mPsTextControl instead.
        /// </summary>
        private DataTable mdtPos;
        /// <summary>
        /// When not null, rows are inserted as detail rows of this control instead of into mdtPos.
        /// </summary>
        private SDTextControl           mPsTextControl;
		/// <summary>
		/// Set to true only when the import loop finished without a cancel or an exception.
		/// </summary>
		public  bool				    mbOkClicked = false;
        /// <summary>
        /// True while StartProcess runs its loop; CancelProcess clears it to stop the loop at the
        /// next section.
        /// </summary>
        private bool					mbIsRunning = false;
        /// <summary>
        /// Number of rows actually added; it also offsets the insert index so consecutive rows keep
        /// their order.
        /// </summary>
        public  int                     miRecordsProcessed = 0;
        /// <summary>
        /// Last line number assigned; it starts at the current row count of mdtPos and rises by one
        /// per built row.
        /// </summary>
        private int                     miLine;
        /// <summary>
        /// Indent of the first imported section, or -1 until one is seen; subtracting it makes that
        /// section's rows start at Indent 1.
        /// </summary>
        private int                     miIndentBase = -1;
        private DevExpress.XtraEditors.LabelControl lblStep;
        /// <summary>
        /// -1 appends rows; any other value is the index where the first imported row is inserted.
        /// </summary>
        public  int                     miInsertAt = -1;
        private SDTreeList              tvwSections;
        private RichTextBox rtbContent;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.SimpleButton btnCheck;
        private DevExpress.XtraEditors.SplitContainerControl splitContainerControl1;
        private System.ComponentModel.IContainer components = null;

		public frmExchangeGAEB2(AppSettings clsX, int idDocType, DataTable dtPos, SDTextControl txControl, ref Reader clsGaebReader)
		{
			mclsAppSettings = clsX;
			// Form values are applied before InitializeComponent and SetupForm runs after it, so
			// both the stored settings and the created controls are covered.
			mclsAppSettings.SetFormValues(this);

            InitializeComponent();
            mclsAppSettings.SetupForm(this);
            miIdDocType = idDocType;
            mdtPos = dtPos;
			mPsTextControl = txControl;
			this.Icon = GraphicsHelper.GetIconFromImage(ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, "0124", true));

            mclsGaebReader = clsGaebReader;
            ZenlaVik.Tables.DocsTypes clsDocsTypes = new DocsTypes(mclsAppSettings.Connection);
            string cText = "?";
            // If the document type record is not found, the label shows "?" in place of the
            // document text.
            if (clsDocsTypes.Read(idDocType.ToString()))
                cText = clsDocsTypes.FieldValGet("DocText").ToString();

            lblStep.Text = "2. " + cText + " anhand der GAEB Datei erstellen ...";

		} // frmExchangeGAEB2
        // --------------------------------------------------------------------------
        private void InitializeComponent()
        {
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem2 = new DevExpress.Utils.ToolTipTitleItem();
            this.lblStep = new DevExpress.XtraEditors.LabelControl();
            this.tvwSections = new ZallaFen.Controls.IO.SDTreeList();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnCheck = new DevExpress.XtraEditors.SimpleButton();
            this.rtbContent = new System.Windows.Forms.RichTextBox();
            this.progressBar1 = new DevExpress.XtraEditors.ProgressBarControl();
            this.splitContainerControl1 = new DevExpress.XtraEditors.SplitContainerControl();
            ((System.ComponentModel.ISupportInitialize)(this.tvwSections)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressBar1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).BeginInit();
            this.splitContainerControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblStep
            // 
            this.lblStep.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.lblStep.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblStep.Appearance.ForeColor = System.Drawing.SystemColors.WindowText;
            this.lblStep.Appearance.Options.UseBackColor = true;
            this.lblStep.Appearance.Options.UseFont = true;
            this.lblStep.Appearance.Options.UseForeColor = true;
            this.lblStep.Location = new System.Drawing.Point(12, 8);
            this.lblStep.Name = "lblStep";
            this.lblStep.Size = new System.Drawing.Size(144, 16);
            this.lblStep.TabIndex = 25;
            this.lblStep.Text = "2. GAEB Datei einlesen";
            // 
            // tvwSections
            // 
            this.tvwSections.Appearance.SelectedRow.BackColor = System.Drawing.Color.SteelBlue;
            this.tvwSections.Appearance.SelectedRow.ForeColor = System.Drawing.Color.White;
            this.tvwSections.DisplayColumnFieldName = "";
            this.tvwSections.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvwSections.HighlightSelectedNode = true;
            this.tvwSections.Location = new System.Drawing.Point(0, 0);
            this.tvwSections.Name = "tvwSections";
            this.tvwSections.OptionsBehavior.AllowIncrementalSearch = true;
            this.tvwSections.OptionsBehavior.EnableFiltering = true;
            this.tvwSections.SelectedNode = null;
            this.tvwSections.Size = new System.Drawing.Size(354, 130);
            this.tvwSections.TabIndex = 20;
            this.tvwSections.AfterFocusNode += new DevExpress.XtraTreeList.NodeEventHandler(this.tvwSections_AfterFocusNode);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.Location = new System.Drawing.Point(309, 309);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem1.Text = "Abbrechen";
            superToolTip1.Items.Add(toolTipTitleItem1);
            this.btnCancel.SuperTip = superToolTip1;
            this.btnCancel.TabIndex = 29;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnCheck
            // 
            this.btnCheck.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCheck.Location = new System.Drawing.Point(263, 309);
            this.btnCheck.Name = "btnCheck";
            this.btnCheck.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem2.Text = "Übernehmen";
            superToolTip2.Items.Add(toolTipTitleItem2);
            this.btnCheck.SuperTip = superToolTip2;
            this.btnCheck.TabIndex = 28;
            this.btnCheck.Click += new System.EventHandler(this.btnCheck_Click);
            // 
            // rtbContent
            // 
            this.rtbContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rtbContent.Location = new System.Drawing.Point(0, 0);
            this.rtbContent.Name = "rtbContent";
            this.rtbContent.Size = new System.Drawing.Size(354, 130);
            this.rtbContent.TabIndex = 21;
            this.rtbContent.Tag = "";
            this.rtbContent.Text = "";
            // 
            // progressBar1
            // 
            this.progressBar1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.progressBar1.Location = new System.Drawing.Point(0, 299);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(356, 8);
            this.progressBar1.TabIndex = 22;
            // 
            // splitContainerControl1
            // 
            this.splitContainerControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.splitContainerControl1.Horizontal = false;
            this.splitContainerControl1.Location = new System.Drawing.Point(2, 30);
            this.splitContainerControl1.Name = "splitContainerControl1";
            // 
            // splitContainerControl1.Panel1
            // 
            this.splitContainerControl1.Panel1.Controls.Add(this.tvwSections);
            this.splitContainerControl1.Panel1.Text = "Panel1";
            // 
            // splitContainerControl1.Panel2
            // 
            this.splitContainerControl1.Panel2.Controls.Add(this.rtbContent);
            this.splitContainerControl1.Panel2.Text = "Panel2";
            this.splitContainerControl1.Size = new System.Drawing.Size(354, 266);
            this.splitContainerControl1.SplitterPosition = 130;
            this.splitContainerControl1.TabIndex = 30;
            this.splitContainerControl1.Text = "splitContainerControl1";
            // 
            // frmExchangeGAEB2
            // 
            this.ClientSize = new System.Drawing.Size(356, 353);
            this.Controls.Add(this.splitContainerControl1);
            this.Controls.Add(this.lblStep);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.btnCheck);
            this.KeyPreview = true;
            this.Name = "frmExchangeGAEB2";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Tag = "LoadDevExSpellChecker=False";
            this.Text = "Datenimport GAEB";
            this.Load += new System.EventHandler(this.frmExchangeGAEB2_Load);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmExchangeGAEB2_HelpRequested);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmExchangeGAEB2_KeyDown);
            this.Resize += new System.EventHandler(this.frmExchangeGAEB2_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.tvwSections)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressBar1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).EndInit();
            this.splitContainerControl1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        
        // --------------------------------------------------------------------------
        protected override DevExpress.Skins.XtraForm.FormPainter CreateFormBorderPainter()
        {
            return new XtraFormPainter(this, this.LookAndFeel, GlobalSettings.WinFormsDefaultFontName);
        }
        // --------------------------------------------------------------------------
        private void CancelProcess()
		{
			// While importing, this only clears the flag after the user confirms, and the loop
			// stops at its next check; when idle it closes the form.
			if (mbIsRunning)
			{
				if (mclsAppSettings.ExHandler.DlgQuestion(enuMsgNoPs.frmESConnect_00012) == DialogResult.Yes)
				{
					mbIsRunning = false;
				} // if 
			}
			else
			{
				Close();
			} // if
		} // CancelProcess
		// --------------------------------------------------------------------------
		protected override void Dispose( bool disposing )
		{
			// Form values are saved back before the controls are disposed.
			mclsAppSettings.SetIniFormValues(this);

			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				} 
			} // if
			base.Dispose( disposing );
		} // Dispose
		// --------------------------------------------------------------------------
		private void StartProcess()
		{
            bool bErr = false;
            // Guard against re-entry, since pressing Enter again while the loop's DoEvents runs
            // would call this again.
            if (mbIsRunning)
                return;

            try
            {
                bool bAddPicConv = mclsAppSettings.IsGaebModulInstalled;
                
                // running
                mbIsRunning = true;
                miRecordsProcessed = 0;

                // initialize progressbar
                progressBar1.Position = 0;
                progressBar1.Properties.Step = 1;
                progressBar1.Properties.PercentView = true;
                progressBar1.Properties.Minimum = 0;
                // One step per loop pass, but AddRecord skips over consumed child sections, so the
                // bar can stop short of Maximum; it is set to full after the loop.
                progressBar1.Properties.Maximum = mclsGaebReader.Sections.Count;

                miLine = mdtPos.Rows.Count;
                miIndentBase = -1;
                for (int ix = 0;ix < mclsGaebReader.Sections.Count;ix++)
                {
                    // Lets button clicks and key presses run during the loop, so Cancel can clear
                    // mbIsRunning.
                    Application.DoEvents();
                    if (!mbIsRunning)
                        break; // cancel
                    progressBar1.PerformStep();
                    progressBar1.Update();

                    // ix is passed by ref: AddRecord leaves it on the last section it consumed,
                    // and the for loop's increment then moves to the next unread section.
                    AddRecord(ref ix, false);
                } // for

                if (!bErr && mbIsRunning)
                {
                    mbOkClicked = true;
                    Close();
                }

                // bar to full
                progressBar1.Position = mclsGaebReader.Sections.Count;
            }
            catch (Exception ex)
            {
                // After an exception mbIsRunning is still true, so the message below reports the
                // count without the cancel note.
                mclsAppSettings.ExHandler.ShowException(ex);
            }
            finally
            {
                // The summary is shown in every case, including after a cancel or an exception,
                // with the number of rows added so far.
                string cMsg = miRecordsProcessed.ToString() + " Zeile(n) wurden erstellt.\n";
                if (!mbIsRunning)
                    cMsg += "\n\n" + mclsAppSettings.Translate("Verarbeitung wurde abgebrochen !");
                // Reset so the import can be started again after a cancel or an error.
                mbIsRunning = false;
                SDMessageBox.Show(cMsg, mclsAppSettings.AppDisplayName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                
            } // try
		} // StartProcess
        // --------------------------------------------------------------------------
        private void AddRecord(ref int ix, bool test)
        {
            Section clsSection;
            // Start index and line number are kept so a Retry can rebuild this record from the
            // same place.
            int ixStart = ix;
            int iLineStart = miLine;
            try
            {

                    clsSection = mclsGaebReader.Sections[ix] as Section;

                    // Only area and position sections produce a row; any other section returns
                    // without using a line number.
                    if (!clsSection.IsLVBereich && !clsSection.IsPosition)
                        return;

                    string cTmp;
                    DataRow Row = mdtPos.NewRow();
                    // Column defaults are copied explicitly so every column holds its default
                    // before specific fields are set.
                    for (int ixR = 0; ixR < Row.Table.Columns.Count; ixR++)
                       Row[ixR] = Row.Table.Columns[ixR].DefaultValue;

                    Row["Pieces"] = 1;
                    Row["Quantity"] = 1;
                    Row["PriceUnit"] = 1;
                    if (miIdDocType == 5 || miIdDocType == 3)
                    {
                        Row["SalaryPerHour"] = mclsAppSettings.IniValues.SalaryCostingPerHour;
                        // Sales price per hour is the costing rate times the salary multiplier,
                        // e.g. 50 × 1.2 gives 60.
                        Row["SalesPriceSalary"] = mclsAppSettings.IniValues.SalaryCostingPerHour * mclsAppSettings.IniValues.MultiSalary;
                    }

                    miLine++;
                    Row["Line"] = miLine;
                    Row["IdArticle"] = "999999";
                    // Position number is the reader-formatted OZ value, cut to at most 15
                    // characters.
                    Row["PosNr"] = StringUtilities.Truncate(mclsGaebReader.FormatOz(clsSection.Fieldvalue("OZ")), 15); // "OZ=1.02.0030"

                    Row["DescriptionLine1"] = "";
                    Row["DescriptionLine2"] = "";
                    Row["DescriptionDetails"] = "";
                    if (miIndentBase == -1)
                        miIndentBase = clsSection.Indent;
                    // Example: first section Indent 2 sets the base to 2 and gives Indent 1; a
                    // later section at Indent 3 gets 2.
                    Row["Indent"] = clsSection.Indent - miIndentBase + 1;

                    // Areas become "T" rows whose title from "Bez" is split over two 40-character
                    // lines; a 95-character title fills characters 0–39 and 40–79, and the rest is
                    // not kept.
                    if (clsSection.IsLVBereich)
                    {
                        Row["PosType"] = "T";
                        Row["Quantity"] = 1;
                        cTmp = Rtf2PlainText(clsSection.Fieldvalue("Bez"));
                        Row["DescriptionLine1"] = StringUtilities.Truncate(cTmp, 40);
                        if (cTmp.Length > 40)
                            Row["DescriptionLine2"] = StringUtilities.Truncate(cTmp.Substring(40), 40);

                        cTmp = Rtf2PlainText(clsSection.Fieldvalue("BezTx"));
                        // If the area has no "Bez" text, "BezTx" fills the description lines
                        // instead; otherwise it goes to line 2 (or into the details when line 2
                        // already holds the title continuation) and the rest into the details.
                        if (DataHandler.CString(Row["DescriptionLine1"]) == "")
                        {
                            Row["DescriptionLine1"] = StringUtilities.Truncate(cTmp, 40);
                            if (cTmp.Length > 40)
                                Row["DescriptionLine2"] = StringUtilities.Truncate(cTmp.Substring(40), 40);
                        }
                        else if (DataHandler.CString(Row["DescriptionLine2"]) == "")
                        {
                            Row["DescriptionLine2"] = StringUtilities.Truncate(cTmp, 40);
                            if (cTmp.Length > 40)
                                Row["DescriptionDetails"] = cTmp.Substring(40);
                        }
                        else
                        {
                            Row["DescriptionDetails"] = cTmp;
                        } // if

                    }
                    else
                    {
                        // Positions become "A" rows with quantity from "Menge" and unit from "ME";
                        // their description comes from the following child sections.
                        Row["PosType"] = "A";
                        Row["Quantity"] = DataHandler.CSqlNum(clsSection.Fieldvalue("Menge"));
                        Row["Measure"] = clsSection.Fieldvalue("ME"); // "ME=m"

                        string cGroup = clsSection.Fieldvalue("ZZGruppeNr"); // "ZZGruppe=2, ZZLfdNr=0", ZZLfdNr=2 = Hilfsangebot
                        if (cGroup != "")
                        {
                            // ZZLfdNr 0 marks the base position of a group; any other number marks
                            // an alternative, e.g. group "2", number 1 adds "***
                            // Alternativposition ZZ 2.1".
                            int iLfdNr = DataHandler.CInt(clsSection.Fieldvalue("ZZLfdNr"));
                            if (iLfdNr == 0)
                                Row["DescriptionDetails"] += "*** Grundposition ZZ " + cGroup + "." + iLfdNr.ToString() + "\r\n";
                            else
                            {
                                Row["DescriptionDetails"] += "*** Alternativposition ZZ " + cGroup + "." + iLfdNr.ToString() + "\r\n";
                                
                                
                                if (miIdDocType == 15)
                                {
                                    Row["PosType"] = "L";
                                }
                            }
                        }


                        if (clsSection.FieldExists("Bedarf"))
                        {
                            cTmp = "*** Bedarf " + clsSection.Fieldvalue("Bedarf"); // "Bedarf", ab Ver=2.0 in StLB
                            Row["DescriptionDetails"] += cTmp + "\r\n";
                        }

                        
                        // Sections that follow with a greater Indent than the position count as
                        // its children and are merged into this one row.
                        int iIdent = System.Convert.ToInt32(clsSection.Indent);
                        bool bCont = true;
                        // Scanning starts at the section after the position and ends at the first
                        // section whose Indent is not greater.
                        ix++;
                        while (ix < mclsGaebReader.Sections.Count && bCont != false)
                        {
                            clsSection = mclsGaebReader.Sections[ix] as Section;
                            if (clsSection.Indent > iIdent)
                            {
                                if (clsSection.FieldExists("Kurztext")) // "Kurztext=Inkrustationen mit 1000 m³ und grössere Räume mit S..."
                                {
                                    cTmp = Rtf2PlainText(clsSection.Fieldvalue("Kurztext"));
                                    // The first short text fills the empty description lines;
                                    // later short texts are appended to the details.
                                    if (DataHandler.CString(Row["DescriptionLine1"]) == "")
                                    {
                                        Row["DescriptionLine1"] = StringUtilities.Truncate(cTmp.Trim(), 40);
                                        if (cTmp.Length > 40)
                                            Row["DescriptionLine2"] = StringUtilities.Truncate(cTmp.Substring(40), 40);
                                    }
                                    else
                                    {
                                        Row["DescriptionDetails"] += cTmp + "\r\n";
                                    }
                                } // if

                                if (clsSection.FieldExists("UbNr")) // "UbNr=01"
                                {
                                    cTmp = "*** Unterbeschreibung " + clsSection.Fieldvalue("UbNr");
                                    Row["DescriptionDetails"] += cTmp + "\r\n";
                                }

                                if (clsSection.FieldExists("StLNr"))
                                {
                                    cTmp = "St-LNr. " + clsSection.Fieldvalue("StLNr");
                                    Row["DescriptionDetails"] += cTmp + "\r\n";
                                }

                                if (clsSection.FieldExists("Langtext"))
                                { 
                                    cTmp = Rtf2PlainText(clsSection.Fieldvalue("Langtext"));
                                    Row["DescriptionDetails"] += cTmp + "\r\n";
                                }

                                ix++;
                            }
                            else
                            {
                                bCont = false;
                            }
                        } // while

                        // Steps back one so ix rests on the last consumed section. Example: a
                        // position at 10 with children 11 and 12 ends the scan at 13, and ix
                        // becomes 12, so the caller's increment reads 13.
                        ix--;
                    } // if

                    // With test set, the row is built and line numbers advance, but nothing is
                    // added or counted.
                    if (!test)
                    {
                        if (mPsTextControl == null)
                        {
                            if (miInsertAt == -1)
                            {
                                mdtPos.Rows.Add(Row);
                            }
                            else
                            {
                                // Example: miInsertAt 4 places successive rows at 4, 5, 6, because
                                // miRecordsProcessed grows after each insert.
                                mdtPos.Rows.InsertAt(Row, miInsertAt + miRecordsProcessed);
                            }
                        }
                        else
                        {
                            // Every column value is copied by name into a parameter string, which
                            // is converted to the text control's format.
                            ParamString clsPrs = new ParamString("");
                            foreach (DataColumn clsC in Row.Table.Columns)
                                clsPrs.SetValue(clsC.ColumnName, Row[clsC.ColumnName]);

                            if (miInsertAt == -1)
                            {
                                // With no insert position, the row goes in at index
                                // DetailRowsCount() - 1 of the text control.
                                mPsTextControl.DetailRowInsert(mPsTextControl.DetailRowsCount() - 1, AppRoutines.CParamString2TxParamString(clsPrs), SDTextControl.enuExHandling.Throw);
                            }
                            else
                            {
                                mPsTextControl.DetailRowInsert(miInsertAt + miRecordsProcessed, AppRoutines.CParamString2TxParamString(clsPrs), SDTextControl.enuExHandling.Throw);
                            }
                        }
                        // Counted only after a successful add, so it matches the rows really
                        // inserted.
                        miRecordsProcessed++;
                    }
            } // try
            catch (Exception ex)
            {
                DialogResult dla = new DialogResult();
                // Abort calls ThrowException, and an exception escaping here ends the import in
                // StartProcess's handler. Retry restores ix and miLine and rebuilds the record
                // recursively. Ignore keeps ix wherever the failure left it, and the loop goes on
                // from there.
                dla = mclsAppSettings.ExHandler.ShowException(ex, MessageBoxButtons.AbortRetryIgnore);
                if (dla == DialogResult.Abort)
                {
                    mclsAppSettings.ExHandler.ThrowException(enuMsgNoPs.frmExchangeVandW_00005);
                }
                else if (dla == DialogResult.Retry)
                {
                    ix = ixStart;
                    miLine = iLineStart;
                    AddRecord(ref ix,test);
                }

            } // try
        } // AddRecord
        // --------------------------------------------------------------------------
        private string Rtf2PlainText(string rtf)
        {
            try
            {
                // Empty input returns an empty string; any conversion exception returns the input
                // unchanged.
                if (rtf.Length == 0)
                    return "";

                // Conversion goes through the rich text box, so calling this replaces what the
                // preview pane shows.
                rtbContent.SelectedRtf = rtf;
                rtbContent.SelectAll();

                // Plain text uses "\n" breaks, which are widened to "\r\n" for the stored
                // description fields.
                return rtbContent.SelectedText.Trim().Replace("\n", "\r\n");
            }
            catch {
                return rtf;
            } // try
        } // Rtf2PlainText
		// --------------------------------------------------------------------------
		private void frmExchangeGAEB2_Load(object sender, EventArgs e)
		{
			try
			{
                tvwSections.GenerateDefaultColumns();
                tvwSections.HighlightSelectedNode = true;

                int iIX = -1;
                tvwSections.BeginUpdate();
                tvwSections.BeginUnboundLoad();
                tvwSections.Nodes.Clear();
                
                // Holds the most recent node at each indent level; a section at Indent n becomes a
                // child of the node at position n - 1.
                ArrayList aNodes = new ArrayList();
                foreach (Section clsSection in mclsGaebReader.Sections)
                {
                    string cInfo = "";
                    foreach (object clsF in clsSection.Fields)
                    {
                        if (cInfo == "")
                            cInfo += clsF;
                        else
                            cInfo += ", " + clsF.ToString();
                    }
                    iIX++;
                    string cNode = "[" + clsSection.Sectionname + "]";
                    if (clsSection.IsLVBereich || clsSection.IsPosition)
                        cNode += " " + mclsGaebReader.FormatOz(clsSection.Fieldvalue("OZ"));

                    DevExpress.XtraTreeList.Nodes.TreeListNode tln = null;
                    if (clsSection.Indent == 0)
                    {
                        // The tag "IX=n" records the section's index in the reader, which
                        // AfterFocusNode parses to find it again.
                        tln = tvwSections.AddNode(iIX.ToString(), cNode);
                        tln.Tag = "IX=" + iIX.ToString();
                    }
                    else
                    {
                        DevExpress.XtraTreeList.Nodes.TreeListNode tlnParent = aNodes[clsSection.Indent - 1] as DevExpress.XtraTreeList.Nodes.TreeListNode;
                        tln = tvwSections.AppendNode(new object[] { iIX.ToString(), cNode }, tlnParent);
                        tln.Tag = "IX=" + iIX.ToString();
                    }

                    // A deeper level seen for the first time is added; otherwise the node replaces
                    // the older one at that level, so later siblings attach to the new parent.
                    if (clsSection.Indent > aNodes.Count - 1)
                        aNodes.Add(tln);
                    else
                        aNodes[clsSection.Indent] = tln;

                } // foreach

                ((DevExpress.XtraTreeList.TreeList)(tvwSections)).Nodes[0].Expanded = true;
                ((DevExpress.XtraTreeList.TreeList)(tvwSections)).EndUnboundLoad();
                ((DevExpress.XtraTreeList.TreeList)(tvwSections)).EndUpdate();

				mclsAppSettings.IndivAfterOpen(this);
			} // try
			catch (Exception ex)
			{
				mclsAppSettings.ExHandler.ShowException(ex);
			}
		} // frmExchangeGAEB2_Load
		// --------------------------------------------------------------------------
		private void frmExchangeGAEB2_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
		{
			AppRoutines.DisplayHelp(this, "_exchange_docs.htm");
			hlpevent.Handled = true;
		} // frmExchangeGAEB2_HelpRequested

        private void tvwSections_AfterFocusNode(object sender, DevExpress.XtraTreeList.NodeEventArgs e)
        {
            try
            {
                // The section index is read back from the node tag written in Load.
                ParamString prs = new ParamString(tvwSections.SelectedNode.Tag.ToString());
                int iIX = System.Convert.ToInt32(prs.GetValue("IX"));
                Section clsSection = mclsGaebReader.Sections[iIX] as Section;
                rtbContent.Text = "";
                foreach (string cF in clsSection.Fields)
                {
                    rtbContent.Text += "[" + cF + "]\r\n";
                    if (clsSection.IsRtfString(cF))
                    {
                        
                        // RTF values are inserted by appending a "$$$" marker, selecting it with
                        // Find and replacing the selection with the RTF, so the text lands at the
                        // end.
                        rtbContent.AppendText("$$$");
                        rtbContent.Find("$$$");
                        rtbContent.SelectedRtf = clsSection.Fieldvalue(cF);
                        rtbContent.Text += "\r\n";
                        
                    }
                    else
                    {
                        // Values that are not RTF are appended as plain text on their own line.
                        rtbContent.Text += clsSection.Fieldvalue(cF) + "\r\n";
                    }
                } // foreach
            } // try
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }
        // --------------------------------------------------------------------------
        private void frmExchangeGAEB2_Resize(object sender, EventArgs e)
        {

        }
        // --------------------------------------------------------------------------
        private void frmExchangeGAEB2_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            try
            {
                // KeyPreview is on, so these keys reach the form even while a child control has
                // focus; exceptions here are swallowed.
                if (e.KeyCode == Keys.Escape)
                {
                    CancelProcess();
                }
                else if (e.KeyCode == Keys.Enter)
                {
                    StartProcess();
                }
                else if (e.Control && e.KeyCode == Keys.F)
                {
                    // Ctrl+F opens the search over the section tree and marks the key as handled.
                    ScreenHandler.SearchList(tvwSections);
                    e.Handled = true;

                }
            }
            catch { }
        } // frmExchangeGAEB2_KeyDown
        // --------------------------------------------------------------------------
        private void btnCheck_Click(object sender, EventArgs e)
		{
			try
			{ 
				// Same entry point as the Enter key; StartProcess's re-entry guard keeps a second
				// run from starting.
				StartProcess();
			} // try
			catch (Exception ex)
			{
				mclsAppSettings.ExHandler.ShowException(ex);
			} // try
		} // btnCheck_Click
		// --------------------------------------------------------------------------
		private void btnCancel_Click(object sender, EventArgs e)
		{
			try
			{
				// Same path as Escape: asks to cancel while running, otherwise closes the form.
				CancelProcess();
			} // try
			catch (Exception ex)
			{
				mclsAppSettings.ExHandler.ShowException(ex);
			} // try
		} // btnCancel_Click

    } // frmExchangeGAEB2
} // ZenlaVik
