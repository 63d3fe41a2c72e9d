/*
 * Lets the user pick database tables and write each one to a file in a chosen folder, as a
 * delimited text file, an Excel workbook or a CSV file. On load, the format list and the table
 * list are filled, and tblApplication is left out of the table list. The check button runs
 * StartProcess, which asks for a folder and then calls CreateFile once per selected table.
 * CreateFile reads the whole table with SELECT * and writes it in the chosen format. progressBar1
 * counts finished tables, while progressBar2 tracks progress inside the current file.
 */
using System;
using System.IO;
using System.Data;
using System.Text;
using System.Data.OleDb;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ZallaFen;
using ZallaFen.Drawing;
using ZallaFen.Controls;
using ZallaFen.Controls.IO;
using ZallaFen.DBConnection;

namespace ZenlaVik
{
public class frmExportTables : XtraForm
{
  /// <summary>
  /// Shared settings object used for the database connection, translations, messages, licence
  /// checks, exception handling and saving form values.
  /// </summary>
  private AppSettings mclsAppSettings;
  private LabelControl lblTable;
  private SimpleButton btnCancel;
  private SimpleButton btnCheck;
  private LabelControl labelControl1;
  /// <summary>
  /// Its dataTable holds every offered table, and its dataTableSelectedItems holds the rows the
  /// user chose, which StartProcess reads.
  /// </summary>
  private ZallaFen.Controls.IO.SDDoubleListBox lstCombos;
  private PanelControl panelControl1;
  private System.Windows.Forms.Label lblInfo;
  /// <summary>
  /// Advances once per exported table; its Maximum is set to the number of selected tables.
  /// </summary>
  private ProgressBarControl progressBar1;
  private LabelControl labelControl2;
  private ZallaFen.Controls.IO.SDComboBox pcmbDelimiter;
  private System.Windows.Forms.Label lblDelimiter;
  /// <summary>
  /// Reset for each file: one step per row for text files, or two fixed steps for Excel and CSV.
  /// </summary>
  private ProgressBarControl progressBar2;
  /// <summary>
  /// Read in both StartProcess and CreateFile, so it controls the file name, the table name and the
  /// column headers together.
  /// </summary>
  private CheckEdit chkTranslation;
  private SDComboBox cmbSource;
  private System.ComponentModel.IContainer components = null;


  /// <summary>
  /// SetFormValues runs before the controls are built, and SetupForm runs only after
  /// InitializeComponent, once all controls exist.
  /// </summary>
  public frmExportTables(AppSettings clsX)
  {
    mclsAppSettings = clsX;
    mclsAppSettings.SetFormValues(this);
    InitializeComponent();
    mclsAppSettings.SetupForm(this);
  }

  private void InitializeComponent()
  {
      DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
      DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
      DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
      DevExpress.Utils.ToolTipTitleItem toolTipTitleItem2 = new DevExpress.Utils.ToolTipTitleItem();
      DevExpress.Utils.SuperToolTip superToolTip3 = new DevExpress.Utils.SuperToolTip();
      DevExpress.Utils.ToolTipTitleItem toolTipTitleItem3 = new DevExpress.Utils.ToolTipTitleItem();
      this.lblTable = new DevExpress.XtraEditors.LabelControl();
      this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
      this.btnCheck = new DevExpress.XtraEditors.SimpleButton();
      this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
      this.lstCombos = new ZallaFen.Controls.IO.SDDoubleListBox();
      this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
      this.progressBar2 = new DevExpress.XtraEditors.ProgressBarControl();
      this.progressBar1 = new DevExpress.XtraEditors.ProgressBarControl();
      this.lblInfo = new System.Windows.Forms.Label();
      this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
      this.pcmbDelimiter = new ZallaFen.Controls.IO.SDComboBox();
      this.lblDelimiter = new System.Windows.Forms.Label();
      this.chkTranslation = new DevExpress.XtraEditors.CheckEdit();
      this.cmbSource = new ZallaFen.Controls.IO.SDComboBox();
      ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
      this.panelControl1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.progressBar2.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.progressBar1.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.pcmbDelimiter.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkTranslation.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.cmbSource.Properties)).BeginInit();
      this.SuspendLayout();
      // 
      // lblTable
      // 
      this.lblTable.Appearance.Options.UseFont = true;
      this.lblTable.Location = new System.Drawing.Point(12, 44);
      this.lblTable.Name = "lblTable";
      this.lblTable.Size = new System.Drawing.Size(144, 14);
      this.lblTable.TabIndex = 8;
      this.lblTable.Text = "Tabellen in der Datenbank";
      // 
      // btnCancel
      // 
      this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.btnCancel.Location = new System.Drawing.Point(502, 52);
      this.btnCancel.Name = "btnCancel";
      this.btnCancel.Size = new System.Drawing.Size(40, 40);
      toolTipTitleItem1.Text = "Abbrechen";
      superToolTip1.Items.Add(toolTipTitleItem1);
      this.btnCancel.SuperTip = superToolTip1;
      this.btnCancel.TabIndex = 13;
      this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
      // 
      // btnCheck
      // 
      this.btnCheck.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.btnCheck.Location = new System.Drawing.Point(456, 52);
      this.btnCheck.Name = "btnCheck";
      this.btnCheck.Size = new System.Drawing.Size(40, 40);
      toolTipTitleItem2.Text = "Übernehmen";
      superToolTip2.Items.Add(toolTipTitleItem2);
      this.btnCheck.SuperTip = superToolTip2;
      this.btnCheck.TabIndex = 12;
      this.btnCheck.Click += new System.EventHandler(this.btnCheck_Click);
      // 
      // labelControl1
      // 
      this.labelControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.labelControl1.Appearance.Options.UseFont = true;
      this.labelControl1.Location = new System.Drawing.Point(300, 44);
      this.labelControl1.Name = "labelControl1";
      this.labelControl1.Size = new System.Drawing.Size(79, 14);
      this.labelControl1.TabIndex = 16;
      this.labelControl1.Text = "Exporttabellen";
      // 
      // lstCombos
      // 
      this.lstCombos.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.lstCombos.dataTableSelectedItems = null;
      this.lstCombos.Location = new System.Drawing.Point(10, 63);
      this.lstCombos.Name = "lstCombos";
      this.lstCombos.Size = new System.Drawing.Size(531, 286);
      this.lstCombos.TabIndex = 0;
      // 
      // panelControl1
      // 
      this.panelControl1.Controls.Add(this.progressBar2);
      this.panelControl1.Controls.Add(this.progressBar1);
      this.panelControl1.Controls.Add(this.lblInfo);
      this.panelControl1.Controls.Add(this.btnCheck);
      this.panelControl1.Controls.Add(this.btnCancel);
      this.panelControl1.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.panelControl1.Location = new System.Drawing.Point(0, 355);
      this.panelControl1.Name = "panelControl1";
      this.panelControl1.Size = new System.Drawing.Size(550, 98);
      this.panelControl1.TabIndex = 17;
      // 
      // progressBar2
      // 
      this.progressBar2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.progressBar2.Location = new System.Drawing.Point(2, 37);
      this.progressBar2.Name = "progressBar2";
      this.progressBar2.Size = new System.Drawing.Size(546, 9);
      this.progressBar2.TabIndex = 19;
      // 
      // progressBar1
      // 
      this.progressBar1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.progressBar1.Location = new System.Drawing.Point(2, 27);
      this.progressBar1.Name = "progressBar1";
      this.progressBar1.Size = new System.Drawing.Size(546, 9);
      this.progressBar1.TabIndex = 18;
      // 
      // lblInfo
      // 
      this.lblInfo.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.lblInfo.Dock = System.Windows.Forms.DockStyle.Top;
      this.lblInfo.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
      this.lblInfo.Location = new System.Drawing.Point(2, 2);
      this.lblInfo.Name = "lblInfo";
      this.lblInfo.Size = new System.Drawing.Size(546, 22);
      this.lblInfo.TabIndex = 14;
      // 
      // labelControl2
      // 
      this.labelControl2.Appearance.Options.UseFont = true;
      this.labelControl2.Location = new System.Drawing.Point(12, 15);
      this.labelControl2.Name = "labelControl2";
      this.labelControl2.Size = new System.Drawing.Size(54, 14);
      this.labelControl2.TabIndex = 19;
      this.labelControl2.Text = "Zielformat";
      // 
      // pcmbDelimiter
      // 
      this.pcmbDelimiter.DataField = "";
      this.pcmbDelimiter.DataSource = null;
      this.pcmbDelimiter.DisplayMember = "";
      this.pcmbDelimiter.EditValueAsSelected = false;
      this.pcmbDelimiter.Location = new System.Drawing.Point(354, 12);
      this.pcmbDelimiter.MaxLength = 0;
      this.pcmbDelimiter.Name = "pcmbDelimiter";
      this.pcmbDelimiter.Properties.Appearance.Options.UseFont = true;
      this.pcmbDelimiter.Properties.Items.AddRange(new object[] {
            ";",
            ",",
            "TAB",
            "/",
            "%"});
      this.pcmbDelimiter.ReadOnly = false;
      this.pcmbDelimiter.Size = new System.Drawing.Size(62, 21);
      this.pcmbDelimiter.TabIndex = 20;
      this.pcmbDelimiter.TypeCode = ZallaFen.Controls.IO.SDComboBox.enuTypeCode.NONE;
      this.pcmbDelimiter.ValueMember = "";
      // 
      // lblDelimiter
      // 
      this.lblDelimiter.ForeColor = System.Drawing.Color.Black;
      this.lblDelimiter.Location = new System.Drawing.Point(241, 15);
      this.lblDelimiter.Name = "lblDelimiter";
      this.lblDelimiter.Size = new System.Drawing.Size(107, 17);
      this.lblDelimiter.TabIndex = 21;
      this.lblDelimiter.Text = "Feldtrennzeichen";
      // 
      // chkTranslation
      // 
      this.chkTranslation.EditValue = ((object)(true));
      this.chkTranslation.Location = new System.Drawing.Point(427, 12);
      this.chkTranslation.Name = "chkTranslation";
      this.chkTranslation.Properties.Appearance.Options.UseFont = true;
      this.chkTranslation.Properties.Caption = "Übersetzung";
      this.chkTranslation.Size = new System.Drawing.Size(115, 19);
      toolTipTitleItem3.Text = "Wenn diese Option gewählt ist, \r\ndann werden nicht die \r\nOrginalbezeichnungen der" +
          " \r\nDatenbank, sondern die \r\nÜbersetzungen verwendet!";
      superToolTip3.Items.Add(toolTipTitleItem3);
      this.chkTranslation.SuperTip = superToolTip3;
      this.chkTranslation.TabIndex = 22;
      // 
      // cmbSource
      // 
      this.cmbSource.DataField = "";
      this.cmbSource.DataSource = null;
      this.cmbSource.DisplayMember = "";
      this.cmbSource.EditValueAsSelected = false;
      this.cmbSource.Location = new System.Drawing.Point(77, 12);
      this.cmbSource.MaxLength = 0;
      this.cmbSource.Name = "cmbSource";
      this.cmbSource.Properties.Appearance.Options.UseFont = true;
      this.cmbSource.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
      this.cmbSource.ReadOnly = false;
      this.cmbSource.Size = new System.Drawing.Size(158, 21);
      this.cmbSource.TabIndex = 20;
      this.cmbSource.TypeCode = ZallaFen.Controls.IO.SDComboBox.enuTypeCode.NONE;
      this.cmbSource.ValueMember = "";
      this.cmbSource.SelectedIndexChanged += new System.EventHandler(this.cmbSource_SelectedIndexChanged);
      // 
      // frmExportTables
      // 
      this.Appearance.ForeColor = System.Drawing.SystemColors.Control;
      this.Appearance.Options.UseForeColor = true;
      this.ClientSize = new System.Drawing.Size(550, 453);
      this.Controls.Add(this.cmbSource);
      this.Controls.Add(this.chkTranslation);
      this.Controls.Add(this.pcmbDelimiter);
      this.Controls.Add(this.lblDelimiter);
      this.Controls.Add(this.labelControl2);
      this.Controls.Add(this.panelControl1);
      this.Controls.Add(this.lstCombos);
      this.Controls.Add(this.labelControl1);
      this.Controls.Add(this.lblTable);
      this.KeyPreview = true;
      this.Name = "frmExportTables";
      this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
      this.Tag = "LoadDevExSpellChecker=False";
      this.Text = "Tabellen exportieren";
      this.Closing += new System.ComponentModel.CancelEventHandler(this.frmExportTables_Closing);
      this.Load += new System.EventHandler(this.frmExportTables_Load);
      this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmExportTables_KeyDown);
      ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
      this.panelControl1.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.progressBar2.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.progressBar1.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.pcmbDelimiter.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkTranslation.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.cmbSource.Properties)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();

  }

  /// <summary>
  /// Exceptions here are only logged, so a failure can leave the form open with partly filled
  /// lists.
  /// </summary>
  private void frmExportTables_Load(object sender, System.EventArgs e)
  {
    try {

      // "Textdatei" is added first, so index 0 below makes text export the default; setting
      // SelectedIndex also fires cmbSource_SelectedIndexChanged.
      this.cmbSource.Properties.Items.Add("Textdatei");
      if (ZallaFen.SDExcel.IsExcelInstalled()) {
        int mintOfficeVersion = ZallaFen.SDExcel.InstalledExcelVersion();
        // Excel versions 8 to 11 get the "Excel" (.xls) entry and 12 or 13 get "Excel 2007"
        // (.xlsx); any other installed version gets no Excel entry.
        if (mintOfficeVersion == 8 ||
           mintOfficeVersion == 9 ||
           mintOfficeVersion == 10 ||
           mintOfficeVersion == 11)
          this.cmbSource.Properties.Items.Add("Excel");
        if (mintOfficeVersion == 13 ||
           mintOfficeVersion == 12)
          this.cmbSource.Properties.Items.Add("Excel 2007");
      }
      this.cmbSource.Properties.Items.Add("CSV Datei");
      this.cmbSource.SelectedIndex = 0;
      this.pcmbDelimiter.SelectedIndex = 0;
      this.ListTablesFill();
      // Both inner list boxes share the handlers, so hovering either one shows the item text under
      // the mouse in lblInfo.
      this.lstCombos.ListBox1.MouseMove += new MouseEventHandler(this.lstCombos_MouseMove);
      this.lstCombos.ListBox2.MouseMove += new MouseEventHandler(this.lstCombos_MouseMove);
      this.lstCombos.ListBox1.MouseLeave += new EventHandler(this.lstCombos_MouseLeave);
      this.lstCombos.ListBox2.MouseLeave += new EventHandler(this.lstCombos_MouseLeave);
    }
    catch(Exception ex) {
      mclsAppSettings.ExHandler.HandleException(ex, ZallaFen.ExHandler.enuExHandling.Log);
    }
  }

  /// <summary>
  /// Receives keys from every child control because KeyPreview is set to true in
  /// InitializeComponent.
  /// </summary>
  private void frmExportTables_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
  {
    try {
      if(e.KeyCode == System.Windows.Forms.Keys.Escape) {
        e.Handled = true;
        // Closing this way still goes through frmExportTables_Closing.
        this.Close();
      }
      if (e.Control && e.KeyCode == System.Windows.Forms.Keys.F) {
        ScreenHandler.SearchList(lstCombos, "");
        e.Handled = true;
      }

    }
    catch(Exception ex) {
      mclsAppSettings.ExHandler.HandleException(ex, ZallaFen.ExHandler.enuExHandling.Log);
    }
  }

  private void cmbSource_SelectedIndexChanged(object sender, System.EventArgs e)
  {
    // The delimiter only affects text export, so its label and combo are hidden for Excel and CSV.
    if (this.cmbSource.SelectedItem.ToString() != "Textdatei") {
      this.lblDelimiter.Visible = false;
      this.pcmbDelimiter.Visible = false;
    }
    else {
      this.lblDelimiter.Visible = true;
      this.pcmbDelimiter.Visible = true;
    }
  }

  private void btnCheck_Click(object sender, System.EventArgs e)
  {
    this.StartProcess();
  }

  private void btnCancel_Click(object sender, System.EventArgs e)
  {
    this.Close();
  }

  private void lstCombos_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
  {	
    DisplaySelectedItem(sender, e);
  }

  private void lstCombos_MouseLeave(object sender, System.EventArgs e)
  {	
    this.lblInfo.Text = "";
  }

  private void frmExportTables_Closing(object sender, System.ComponentModel.CancelEventArgs e)
  {
    // Closing is cancelled only when CancelEdit returns false; CancelEdit always returns true, so
    // the form always closes.
    e.Cancel = this.CancelEdit() == false;
  }

  protected override DevExpress.Skins.XtraForm.FormPainter CreateFormBorderPainter()
  {
    return new ZallaFen.XtraFormPainter(this, this.LookAndFeel, ZallaFen.GlobalSettings.WinFormsDefaultFontName);
  }

  protected override void Dispose(bool disposing)
  {

    // Runs on every Dispose call, whatever the value of disposing.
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

  private void DisplaySelectedItem(object sender, System.Windows.Forms.MouseEventArgs e)
  {

    try {

      System.String thsItem = "";
      // Matches on the runtime type name, so only controls whose class is named exactly
      // ListBoxControl or SDListBox update the label.
      if(sender.GetType().Name == "ListBoxControl" ||
         sender.GetType().Name == "SDListBox") {
        DevExpress.XtraEditors.ListBoxControl thsLB = sender as DevExpress.XtraEditors.ListBoxControl;
        System.Drawing.Point prnPoint = new System.Drawing.Point(e.X, e.Y);
        // IndexFromPoint gives a negative index over empty space below the last item, and then
        // lblInfo keeps its previous text.
        int miSelectedItem = thsLB.IndexFromPoint(prnPoint);
        if (miSelectedItem >= 0) {
          thsItem = thsLB.GetItemText(miSelectedItem);
          this.lblInfo.Text = thsItem;
        }
      }
    }
    catch(Exception) {
      this.lblInfo.Text = "";
    }
  }

  private bool CancelEdit()
  {
    bool bResult = true;
    return bResult;
  }

  private void ListTablesFill()
  {
    try {

      DataTable mdatTable = mclsAppSettings.AllDataTables(ZallaFen.ExHandler.enuExHandling.Ignore);
      for (int i = 0; i < mdatTable.Rows.Count; i++) {
        // Calls Delete on every row named tblApplication, so that table is never offered for
        // export.
        if (mdatTable.Rows[i]["Tablename"].ToString() == "tblApplication") 
            mdatTable.Rows[i].Delete(); 
      }
      foreach (DataRow row in mdatTable.Rows) {
        // Replaces each name with its translated form; StartProcess later takes only the text
        // before the first space, so the real table name must stay the first word.
        row["Tablename"] = mclsAppSettings.AddTranslation(row["Tablename"].ToString());
      }
      this.lstCombos.dataTable = mdatTable;
      this.lstCombos.valueMember = "Index";
      this.lstCombos.displayMember = "Tablename";
    }
    catch(Exception ex) {
      mclsAppSettings.ExHandler.ShowException(ex);
    }
  }

  private void StartProcess()
  {

    try {

      string mstrSplit = " ";
      string mstrCombo = "";
      string mstrPath = "";
      string mstrToPath = "";

      // An empty selection shows a message and exits before the progress bar or folder dialog are
      // touched.
      if (this.lstCombos.dataTableSelectedItems.Rows.Count == 0) {
        mclsAppSettings.DisplayMessage("Es wurde keine Tablle gewählt !");
        return;
      }

      this.progressBar1.Position = 0;
      this.progressBar1.Properties.Step = 1;
      this.progressBar1.Properties.PercentView = true;
      this.progressBar1.Properties.Maximum = this.lstCombos.dataTableSelectedItems.Rows.Count;
      this.progressBar1.Properties.Minimum = 0; 
      this.progressBar1.Update();

      //Output Directory wählen...
      System.Windows.Forms .FolderBrowserDialog FolderBrowserDialog1;
      FolderBrowserDialog1 = new System.Windows.Forms .FolderBrowserDialog();
      FolderBrowserDialog1.Description = "Ausgabeverzeichnis wählen...";
      FolderBrowserDialog1.ShowNewFolderButton = true;
      FolderBrowserDialog1.ShowDialog();
      // An empty SelectedPath, as when the dialog is cancelled, ends the export without writing
      // anything.
      if (FolderBrowserDialog1.SelectedPath == "")
        return;
      mstrToPath = FolderBrowserDialog1.SelectedPath;
      FolderBrowserDialog1.Dispose();


      // The licence check runs only for the two Excel formats and happens after the folder is
      // chosen; text and CSV exports skip it.
      if (this.cmbSource.SelectedItem.ToString() == "Excel" && !mclsAppSettings.DemoLicenceHandler("ExportMSOffice"))
        return;
      if (this.cmbSource.SelectedItem.ToString() == "Excel 2007" && !mclsAppSettings.DemoLicenceHandler("ExportMSOffice"))
        return;
      for(int i = 0; i < this.lstCombos.dataTableSelectedItems.Rows.Count; i++) {

        // Splits the displayed name on spaces and keeps the first part, e.g. "tblOrders extra"
        // becomes "tblOrders", which is used both in the SQL and the file name.
        mstrCombo = this.lstCombos.dataTableSelectedItems.Rows[i]["Tablename"].ToString().Split(mstrSplit.ToCharArray()).GetValue(0).ToString();
        string mstrSql = "SELECT * FROM " + mstrCombo;
        // The path has no extension yet; CreateFile adds .txt, .xls, .xlsx or .csv according to
        // the chosen format.
        if (this.chkTranslation.Checked)
          mstrPath = mstrToPath + "\\" + mclsAppSettings.Translate(mstrCombo); 
        else
          mstrPath = mstrToPath + "\\" + mstrCombo;

        // CreateFile catches and shows its own exceptions, so a failing table does not stop the
        // loop and later tables are still exported.
        CreateFile(mstrPath, mstrSql, mstrCombo);
        this.progressBar1.PerformStep();
        this.progressBar1.Update();
      }
      this.lblInfo.Text = ""; 
      this.progressBar1.Position = this.progressBar1.Properties.Maximum;
      mclsAppSettings.DisplayMessage("Dateien wurden erstellt !");
    }
    catch(Exception ex) {
      mclsAppSettings.ExHandler.ShowException(ex);
    }
  }

  private void CreateFile(string sPath, string sSql, string sTablename)
  {

    try {

      DataTable datExport = new DataTable(sTablename);

      // The adapter fills a new DataSet, and the first result table holds the rows of the SELECT.
      IDataAdapter adaExport = SDDBConnection.GetAdapter(mclsAppSettings.Connection, sSql);
      DataSet setData = new DataSet();
      adaExport.Fill(setData);

      datExport = setData.Tables[0];

      this.progressBar2.Position = 0;
      this.progressBar2.Properties.Step = 1;
      this.progressBar2.Properties.PercentView = true;
      this.progressBar2.Properties.Minimum = 0; 
      this.progressBar2.Update();

      string file = sPath;
      string record = "";
      switch (this.cmbSource.SelectedItem.ToString()) {
        case "Textdatei":
          file = file + ".txt";
          progressBar2.Properties.Maximum = datExport.Rows.Count;
          string strSplit = this.pcmbDelimiter.SelectedItem.ToString();
          if(strSplit == "TAB")
            strSplit = "\t";
          this.lblInfo.Text = "Datei: " + file + " ... wird erstellt";
          // The writer below opens the file in append mode, so an existing file is deleted first
          // to avoid adding to old content.
          if (File.Exists(file))
            File.Delete(file);
          // Every column name is followed by the delimiter, so each line ends with one, e.g.
          // columns A and B with ";" give "A;B;".
          foreach (DataColumn colT in datExport.Columns) {
            if (this.chkTranslation.Checked)
              record = record + mclsAppSettings.Translate(colT.ColumnName) + strSplit;
            else
              record = record + colT.ColumnName + strSplit;
          }
          // Uses the system's default encoding rather than an explicit one.
          StreamWriter writer = new StreamWriter(file, true, Encoding.Default);
          writer.WriteLine(record); 
          
          for (int i = 0; i < datExport.Rows.Count; i++) {
            record = "";
            for (int j = 0; j < datExport.Columns.Count; j++)
              record = record + Convert.ToString(datExport.Rows[i][j]) + strSplit; // a MySqlDateTime in the program's culture, as the CSV export writes it
            // Line breaks inside values become spaces so each data row stays on one line of the
            // file.
            record = record.Replace("\n", " ");

            writer.WriteLine(record);
            this.progressBar2.PerformStep();
            this.progressBar2.Update();
          }
          writer.Close();
          this.progressBar2.Position = this.progressBar2.Properties.Maximum;
          break;
        case "Excel":
        case "Excel 2007":
          if(this.cmbSource.SelectedItem.ToString() == "Excel")
            file = file + ".xls";
          else
            file = file + ".xlsx";

          // Two steps: one before the workbook is written and one after the connection is closed.
          this.progressBar2.Properties.Maximum = 2;
          if(this.chkTranslation.Checked)
            datExport.TableName = mclsAppSettings.Translate(datExport.TableName);
          this.lblInfo.Text = "Datei: " + file + " ... wird erstellt";
          ZallaFen.SDExcel clsExcel = new ZallaFen.SDExcel(mclsAppSettings.Dictionary);
          clsExcel.ExcelPath = file;
          // The sheet is named with the untranslated table name, even when the table name itself
          // was translated.
          clsExcel.ExcelSheet = sTablename;
          clsExcel.Export = true;
          if (this.cmbSource.SelectedItem.ToString() == "Excel 2007")
            clsExcel.VersionExcel = 12;

          this.progressBar2.PerformStep();
          this.progressBar2.Update();
          clsExcel.CreateExcelDataTable(datExport, this.chkTranslation.Checked, ZallaFen.ExHandler.enuExHandling.Ignore);
          clsExcel.CloseConnection();
          this.progressBar2.PerformStep();
          this.progressBar2.Update();
          break;
        case "CSV Datei":
          file = file + ".csv";
          this.progressBar2.Properties.Maximum = 2;
          if(this.chkTranslation.Checked)
            datExport.TableName = mclsAppSettings.Translate(datExport.TableName);
          this.lblInfo.Text = "Datei: " + file + " ... wird erstellt";
          this.progressBar2.PerformStep();
          this.progressBar2.Update();
          // Writing the file is fully handed to ExportToCSV; the delimiter combo is not used for
          // this format.
          ZallaFen.Routines.ExportToCSV(file, datExport);

          this.progressBar2.PerformStep();
          this.progressBar2.Update();
          break;

      }
    }
    catch(Exception ex) {
      mclsAppSettings.ExHandler.ShowException(ex);
    }
  }


 
}
}
