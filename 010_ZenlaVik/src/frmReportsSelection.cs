/*
 * A report selection dialog that receives the shared application settings and a template type. The
 * constructor stores both and applies the settings to the form before and after designer
 * initialisation, then sets the window icon. A running flag shared with the cancel routine decides
 * whether cancelling clears that flag or closes the window. A read-only selected id is exposed,
 * and the remaining fields are the template, filter, sort, type and action controls the dialog
 * holds.
 */
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using AlneZo;
using SDControls;
using SDDataHandler;
using SDImages;
using CalreZa;
using BelmeTo;
using ZallaFen.Controls;

namespace ZenlaVik
{
  public partial class frmReportsSelection : DevExpress.XtraEditors.XtraForm
  {
    public ZallaFen.ParamString msParamDefaultItem2 = new ZallaFen.ParamString("");
    private string msTemplateType;
    ZallaFen.ParamString psXMLFieldNames;

    public bool mbCashBoxReports;

    public bool mbStartPreview;

    public string sCollectedIds = "";

    /// <summary>
    /// SetFormValues runs before InitializeComponent and SetupForm after it, so the settings object
    /// acts on the form both before and after its controls exist. clsX is used at once, so it must
    /// not be null.
    /// </summary>
    public frmReportsSelection(AppSettings clsX, string sTemplateType)
    {
      mclsAppSettings = clsX;
      mclsAppSettings.SetFormValues(this);
      InitializeComponent();

      mclsAppSettings.SetupForm(this);

      this.Icon = AlneZo.GraphicsHelper.GetIconFromImage(ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, "0046", true));

      // Starts as an empty parameter string; the template type is kept as given, without checks.
      psXMLFieldNames = new ZallaFen.ParamString("");
      msTemplateType = sTemplateType;
    }

    private AppSettings mclsAppSettings;
    string msSelectedID = "";
    /// <summary>
    /// Returns msSelectedID, which remains the empty string unless something in this class assigns
    /// it.
    /// </summary>
    public string SelectedID { get { return msSelectedID; } }

    /// <summary>
    /// Replaces the default skin border painter with one that uses the form, its look-and-feel and
    /// the global default WinForms font name.
    /// </summary>
    protected override DevExpress.Skins.XtraForm.FormPainter CreateFormBorderPainter()
    {
      return new ZallaFen.XtraFormPainter(this, // Form
        this.LookAndFeel, // Skin provider
        ZallaFen.GlobalSettings.WinFormsDefaultFontName);
    }

    const string sAEGItemName = "AEG Electrolux";

    /// <summary>
    /// Cancelling has two stages. While mbIsRunning is true, a call only sets it to false and
    /// returns, leaving the form open. For example, a first call during a run clears the flag, and
    /// a second call then closes the form.
    /// </summary>
    void CancelProcess()
    {
      if (mbIsRunning) {
        mbIsRunning = false;
        return;
      }

      this.Close();
    }

    /// <summary>
    /// Starts false, so CancelProcess closes the form on its first call unless this flag has been
    /// set.
    /// </summary>
    bool mbIsRunning = false;

    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.Timer timerStartPreview;
    private ZallaFen.Controls.SDSelect psel1;
    private System.Windows.Forms.Label lblTemplate;
    private System.Windows.Forms.Label lblFilter;
    private ZallaFen.Controls.IO.SDListBox lstTemplates;
    private ZallaFen.Controls.SDSelect psel2;
    private System.Windows.Forms.Label lblAnd;
    private System.Windows.Forms.Label label1;
    private ZallaFen.Controls.SDSelect psel3;
    private System.Windows.Forms.Label lblSort;
    private System.Windows.Forms.Label lblPriceFormula;
    private System.Windows.Forms.Label lblDocType;
    private DevExpress.XtraEditors.SimpleButton btnPreview;
    private DevExpress.XtraEditors.SimpleButton btnPrint;
    private DevExpress.XtraEditors.SimpleButton btnCancel;
    private DevExpress.XtraEditors.ProgressBarControl progressBar1;
    private DevExpress.XtraEditors.GroupControl groupControlCategories;
    private DevExpress.XtraEditors.SimpleButton btnExport;
    private ZallaFen.Controls.IO.SDCheckBox pchkDoPersons;
    private DevExpress.XtraEditors.SimpleButton btnLabelsPrint;
    private ZallaFen.Controls.IO.SDComboBox cmbPriceFormulas;
    private ZallaFen.Controls.IO.SDComboBox cmbDocTypes;
    private ZallaFen.Controls.IO.SDCheckedComboBox cmbFreeTypes;
    private ZallaFen.Controls.IO.SDCheckedComboBox cmbTypes;
    private ZallaFen.Controls.IO.SDCheckedComboBox cmbContactTypes;
    private System.Windows.Forms.ContextMenuStrip contextMenuReports;
    private System.Windows.Forms.ToolStripMenuItem MenuItemSave;
    private System.Windows.Forms.ToolStripMenuItem MenuItemOpen;
    private DevExpress.XtraEditors.SimpleButton btnPivotGrid;
    private DevExpress.XtraEditors.SimpleButton btnShowRecords;
    private DevExpress.XtraEditors.SimpleButton btnSelection;
    private ZallaFen.Controls.IO.SDCheckedComboBox cmbPrivacy;
    private System.Windows.Forms.Label lblPrivacy;
    private System.Windows.Forms.Label label2;
    private ZallaFen.Controls.SDSelect psel6;
    private System.Windows.Forms.Label label3;
    private ZallaFen.Controls.SDSelect psel5;
    private System.Windows.Forms.Label lblAnd1;
    private ZallaFen.Controls.SDSelect psel4;
    private DevExpress.XtraEditors.SplitContainerControl splitContainerControl1;
    private ZallaFen.Controls.IO.SDListBox lstSort;
        private DevExpress.XtraEditors.SimpleButton btnSDMap;
        private DevExpress.XtraEditors.SimpleButton btnPrintDocs;
        private ZallaFen.Controls.IO.SDComboBox pcmbPrintType;
    }
}
