namespace ZenlaVik
{
    // Written from the code (no designer file came with it): creates the controls frmReportsSelection declares, plainly laid out, and wires its existing handlers.
    public partial class frmReportsSelection
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.timerStartPreview = new System.Windows.Forms.Timer();
            this.psel1 = new ZallaFen.Controls.SDSelect();
            this.lblTemplate = new System.Windows.Forms.Label();
            this.lblFilter = new System.Windows.Forms.Label();
            this.lstTemplates = new ZallaFen.Controls.IO.SDListBox();
            this.psel2 = new ZallaFen.Controls.SDSelect();
            this.lblAnd = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.psel3 = new ZallaFen.Controls.SDSelect();
            this.lblSort = new System.Windows.Forms.Label();
            this.lblPriceFormula = new System.Windows.Forms.Label();
            this.lblDocType = new System.Windows.Forms.Label();
            this.btnPreview = new DevExpress.XtraEditors.SimpleButton();
            this.btnPrint = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.progressBar1 = new DevExpress.XtraEditors.ProgressBarControl();
            this.groupControlCategories = new DevExpress.XtraEditors.GroupControl();
            this.btnExport = new DevExpress.XtraEditors.SimpleButton();
            this.pchkDoPersons = new ZallaFen.Controls.IO.SDCheckBox();
            this.btnLabelsPrint = new DevExpress.XtraEditors.SimpleButton();
            this.cmbPriceFormulas = new ZallaFen.Controls.IO.SDComboBox();
            this.cmbDocTypes = new ZallaFen.Controls.IO.SDComboBox();
            this.cmbFreeTypes = new ZallaFen.Controls.IO.SDCheckedComboBox();
            this.cmbTypes = new ZallaFen.Controls.IO.SDCheckedComboBox();
            this.cmbContactTypes = new ZallaFen.Controls.IO.SDCheckedComboBox();
            this.contextMenuReports = new System.Windows.Forms.ContextMenuStrip();
            this.MenuItemSave = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.btnPivotGrid = new DevExpress.XtraEditors.SimpleButton();
            this.btnShowRecords = new DevExpress.XtraEditors.SimpleButton();
            this.btnSelection = new DevExpress.XtraEditors.SimpleButton();
            this.cmbPrivacy = new ZallaFen.Controls.IO.SDCheckedComboBox();
            this.lblPrivacy = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.psel6 = new ZallaFen.Controls.SDSelect();
            this.label3 = new System.Windows.Forms.Label();
            this.psel5 = new ZallaFen.Controls.SDSelect();
            this.lblAnd1 = new System.Windows.Forms.Label();
            this.psel4 = new ZallaFen.Controls.SDSelect();
            this.splitContainerControl1 = new DevExpress.XtraEditors.SplitContainerControl();
            this.lstSort = new ZallaFen.Controls.IO.SDListBox();
            this.btnSDMap = new DevExpress.XtraEditors.SimpleButton();
            this.btnPrintDocs = new DevExpress.XtraEditors.SimpleButton();
            this.pcmbPrintType = new ZallaFen.Controls.IO.SDComboBox();
            this.SuspendLayout();
            this.MenuItemSave.Text = "Auswahl speichern";
            this.contextMenuReports.Items.Add(this.MenuItemSave);
            this.MenuItemOpen.Text = "Auswahl öffnen";
            this.contextMenuReports.Items.Add(this.MenuItemOpen);
            // Top: the split container; its left panel holds the templates and the first three filter rows, its
            // right panel the other three (GetSqlQuery reads the SDSelects from the panels; Load centres the
            // splitter between the templates and the sort list, and the categories line up with psel1);
            // right: the sort list; below: options, categories and buttons.
            this.splitContainerControl1.Name = "splitContainerControl1"; this.splitContainerControl1.SetBounds(0, 0, 822, 246);
            this.lblTemplate.Name = "lblTemplate"; this.lblTemplate.Text = "Vorlage"; this.lblTemplate.SetBounds(8, 8, 200, 18);
            this.lstTemplates.Name = "lstTemplates"; this.lstTemplates.SetBounds(8, 28, 200, 214);
            this.lblFilter.Name = "lblFilter"; this.lblFilter.Text = "Filter"; this.lblFilter.SetBounds(216, 8, 100, 18);
            this.psel1.Name = "psel1"; this.psel1.SetBounds(216, 28, 280, 48);
            this.lblAnd.Name = "lblAnd"; this.lblAnd.Text = "und"; this.lblAnd.SetBounds(216, 78, 40, 16);
            this.psel2.Name = "psel2"; this.psel2.SetBounds(216, 96, 280, 48);
            this.label1.Name = "label1"; this.label1.Text = "und"; this.label1.SetBounds(216, 146, 40, 16);
            this.psel3.Name = "psel3"; this.psel3.SetBounds(216, 164, 280, 48);
            this.splitContainerControl1.Panel1.Controls.AddRange(new System.Windows.Forms.Control[] { this.lblTemplate, this.lstTemplates, this.lblFilter, this.psel1, this.lblAnd, this.psel2, this.label1, this.psel3 });
            this.psel4.Name = "psel4"; this.psel4.SetBounds(4, 28, 280, 48);
            this.lblAnd1.Name = "lblAnd1"; this.lblAnd1.Text = "und"; this.lblAnd1.SetBounds(4, 78, 40, 16);
            this.psel5.Name = "psel5"; this.psel5.SetBounds(4, 96, 280, 48);
            this.label2.Name = "label2"; this.label2.Text = "und"; this.label2.SetBounds(4, 146, 40, 16);
            this.psel6.Name = "psel6"; this.psel6.SetBounds(4, 164, 280, 48);
            this.label3.Name = "label3"; this.label3.Text = ""; this.label3.SetBounds(4, 214, 40, 16);
            this.splitContainerControl1.Panel2.Controls.AddRange(new System.Windows.Forms.Control[] { this.psel4, this.lblAnd1, this.psel5, this.label2, this.psel6, this.label3 });
            this.splitContainerControl1.SplitterPosition = 507;
            this.lblSort.Name = "lblSort"; this.lblSort.Text = "Sortierung"; this.lblSort.SetBounds(830, 8, 170, 18);
            this.lstSort.Name = "lstSort"; this.lstSort.SetBounds(830, 28, 170, 214);
            this.pchkDoPersons.Name = "pchkDoPersons"; this.pchkDoPersons.Text = "Personen"; this.pchkDoPersons.SetBounds(8, 252, 200, 22);
            this.lblPriceFormula.Name = "lblPriceFormula"; this.lblPriceFormula.Text = "Preisformel"; this.lblPriceFormula.SetBounds(216, 252, 80, 18);
            this.cmbPriceFormulas.Name = "cmbPriceFormulas"; this.cmbPriceFormulas.SetBounds(300, 250, 240, 22);
            this.lblDocType.Name = "lblDocType"; this.lblDocType.Text = "Belegart"; this.lblDocType.SetBounds(556, 252, 80, 18);
            this.cmbDocTypes.Name = "cmbDocTypes"; this.cmbDocTypes.SetBounds(640, 250, 240, 22);
            this.groupControlCategories.Name = "groupControlCategories"; this.groupControlCategories.Text = "Kategorien"; this.groupControlCategories.SetBounds(216, 278, 560, 56);
            this.cmbTypes.Name = "cmbTypes"; this.cmbTypes.SetBounds(8, 24, 176, 22); this.cmbTypes.DisplayMember = "Description"; this.cmbTypes.ValueMember = "Nr"; this.cmbTypes.DataField = "R.TargetId";
            this.cmbFreeTypes.Name = "cmbFreeTypes"; this.cmbFreeTypes.SetBounds(192, 24, 176, 22); this.cmbFreeTypes.DisplayMember = "Description"; this.cmbFreeTypes.ValueMember = "Nr"; this.cmbFreeTypes.DataField = "R1.TargetId";
            this.cmbContactTypes.Name = "cmbContactTypes"; this.cmbContactTypes.SetBounds(376, 24, 176, 22); this.cmbContactTypes.DisplayMember = "Description"; this.cmbContactTypes.ValueMember = "Nr"; this.cmbContactTypes.DataField = "TargetId";
            this.groupControlCategories.Controls.AddRange(new System.Windows.Forms.Control[] { this.cmbTypes, this.cmbFreeTypes, this.cmbContactTypes });
            this.lblPrivacy.Name = "lblPrivacy"; this.lblPrivacy.Text = "Datenschutz"; this.lblPrivacy.SetBounds(216, 344, 80, 18);
            this.cmbPrivacy.Name = "cmbPrivacy"; this.cmbPrivacy.SetBounds(300, 342, 240, 22);
            this.btnSelection.Name = "btnSelection"; this.btnSelection.Text = "Auswahl"; this.btnSelection.SetBounds(8, 300, 200, 26); this.btnSelection.Visible = false;
            this.btnShowRecords.Name = "btnShowRecords"; this.btnShowRecords.Text = "Datensätze"; this.btnShowRecords.SetBounds(8, 330, 200, 26); this.btnShowRecords.Visible = false;
            this.pcmbPrintType.Name = "pcmbPrintType"; this.pcmbPrintType.SetBounds(8, 362, 200, 22);
            this.progressBar1.Name = "progressBar1"; this.progressBar1.SetBounds(8, 444, 992, 14);
            this.btnSDMap.Name = "btnSDMap"; this.btnSDMap.Text = "Karte"; this.btnSDMap.SetBounds(8, 464, 100, 32);
            this.btnPivotGrid.Name = "btnPivotGrid"; this.btnPivotGrid.Text = "Analyse"; this.btnPivotGrid.SetBounds(112, 464, 100, 32);
            this.btnLabelsPrint.Name = "btnLabelsPrint"; this.btnLabelsPrint.Text = "Etiketten"; this.btnLabelsPrint.SetBounds(216, 464, 100, 32);
            this.btnPrintDocs.Name = "btnPrintDocs"; this.btnPrintDocs.Text = "Belege"; this.btnPrintDocs.SetBounds(320, 464, 100, 32);
            this.btnExport.Name = "btnExport"; this.btnExport.Text = "Export"; this.btnExport.SetBounds(424, 464, 100, 32);
            this.btnPreview.Name = "btnPreview"; this.btnPreview.Text = "Vorschau"; this.btnPreview.SetBounds(692, 464, 100, 32);
            this.btnPrint.Name = "btnPrint"; this.btnPrint.Text = "Drucken"; this.btnPrint.SetBounds(796, 464, 100, 32);
            this.btnCancel.Name = "btnCancel"; this.btnCancel.Text = "Abbrechen"; this.btnCancel.SetBounds(900, 464, 100, 32);
            this.Controls.AddRange(new System.Windows.Forms.Control[] { this.splitContainerControl1, this.lblSort, this.lstSort, this.groupControlCategories, this.pchkDoPersons, this.lblPriceFormula, this.cmbPriceFormulas, this.lblDocType, this.cmbDocTypes, this.lblPrivacy, this.cmbPrivacy, this.pcmbPrintType, this.progressBar1, this.btnSelection, this.btnShowRecords, this.btnSDMap, this.btnPivotGrid, this.btnLabelsPrint, this.btnPrintDocs, this.btnExport, this.btnPreview, this.btnPrint, this.btnCancel });
            this.Load += new System.EventHandler(this.frmReportsSelection_Load);
            this.MenuItemOpen.Click += new System.EventHandler(this.MenuItemOpen_Click);
            this.MenuItemSave.Click += new System.EventHandler(this.MenuItemSave_Click);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmReportsSelection_KeyDown);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmReportsSelection_HelpRequested);
            this.btnPreview.Click += new System.EventHandler(this.btnPreview_Click);
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            this.cmbDocTypes.SelectedIndexChanged += new System.EventHandler(this.cmbDocTypes_SelectedIndexChanged);
            this.lstTemplates.SelectedIndexChanged += new System.EventHandler(this.lstTemplates_SelectedIndexChanged);
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            this.btnLabelsPrint.Click += new System.EventHandler(this.btnLabelsPrint_Click);
            this.btnPivotGrid.Click += new System.EventHandler(this.btnPivotGrid_Click);
            this.btnSelection.Click += new System.EventHandler(this.btnSelection_Click);
            this.btnPrintDocs.Click += new System.EventHandler(this.btnPrintDocs_Click);
            this.btnSDMap.Click += new System.EventHandler(this.btnSDMap_Click);
            this.pchkDoPersons.CheckStateChanged += new System.EventHandler(this.pchkDoPersons_CheckStateChanged);
            this.btnShowRecords.Click += new System.EventHandler(this.btnShowRecords_Click);
            this.timerStartPreview.Tick += new System.EventHandler(this.timerStartPreview_Tick);
            this.ContextMenuStrip = this.contextMenuReports;
            this.KeyPreview = true;
            this.ClientSize = new System.Drawing.Size(1008, 504);
            this.Name = "frmReportsSelection";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
