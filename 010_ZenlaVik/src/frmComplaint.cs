/*
 * Declares the controls and state of a DevExpress editing form for one complaint record and
 * connects it to the application's data tables. The constructor takes a shared AppSettings object
 * and applies its form settings before and after InitializeComponent. It then creates complaint,
 * Adress, article and merchandise-document table objects that all use the settings' Connection.
 * The ReferToIdDocType property converts between the selected option of radioGroupVerweis and an
 * integer document type code. CurrentRowExternal reads or sets the selected row of the external
 * documents grid through ZallaFen.SDGridHelper, and the Complaint property hands the complaint
 * table object to callers.
 */
using System.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Menu;
using DevExpress.XtraGrid.Scrolling;
using DevExpress.XtraGrid.Views.Layout;
namespace ZenlaVik
{
    public partial class frmComplaint : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Settings object passed to the constructor; its Connection, IdCompany and IniValues feed
        /// every table object created there, so it must be assigned before those lines run.
        /// </summary>
        private AppSettings mclsAppSettings;
        private bool mbEditmode;
        /// <summary>
        /// Backing field of IsModified; the property reads and writes it directly with no other
        /// effect.
        /// </summary>
        private bool mbEditFlag;
        private bool mbHasUnsavedPicture;
        private bool mbRefreshPictureTab;
        private bool mbIsInitialized;
        private DataTable mdtEmployees;
        /// <summary>
        /// Created once in the constructor and returned as is by the public Complaint property.
        /// </summary>
        private ZenlaVik.Tables.Complaint mclsComplaint;
        private ZenlaVik.Tables.Adress mclsAdress;
        private ZenlaVik.Tables.Articles mclsArticles;
        /// <summary>
        /// Built with the company id from the settings, a fixed 0 argument and the
        /// Docs_CalculateDistinctSums ini value, unlike the other table objects, which take only
        /// the connection.
        /// </summary>
        private ZenlaVik.Tables.DocsMerchandise mclsDocs;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private DevExpress.XtraEditors.GroupControl groupControlBase;
        private DevExpress.XtraEditors.LabelControl lblComplaintNumber;
        private ZallaFen.Controls.IO.SDTextBox ptxtComplaintNumber;
        private DevExpress.XtraEditors.LabelControl lblId;
        private ZallaFen.Controls.IO.SDTextBox ptxtIdComplaint;
        private DevExpress.XtraEditors.SimpleButton btnCopy;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.SimpleButton btnDelete;
        private ZallaFen.Controls.IO.SDTextBox txtSuchfeld;
        private DevExpress.XtraEditors.SimpleButton btnCheck;
        private DevExpress.XtraEditors.SimpleButton btnNext;
        private DevExpress.XtraEditors.SimpleButton btnPrevious;
        private DevExpress.XtraEditors.SimpleButton btnSearch;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.SimpleButton btnNew;
        private DevExpress.XtraEditors.SimpleButton btnEdit;
        private DevExpress.XtraEditors.GroupControl groupControl1;
        private System.Windows.Forms.Label lblAdress;
        /// <summary>
        /// Its SelectedIndex is the only source of ReferToIdDocType: indexes 1 to 4 carry a
        /// document type code, and index 0 maps to code 0.
        /// </summary>
        private DevExpress.XtraEditors.RadioGroup radioGroupVerweis;
        private System.Windows.Forms.Label ptxtAdressName1;
        private DevExpress.XtraEditors.SimpleButton btnShowAdress;
        private System.Windows.Forms.Label lblIdDoc;
        private ZallaFen.Controls.IO.SDTextBox ptxtIdAdress;
        private DevExpress.XtraEditors.SimpleButton btnSearchAdress;
        private DevExpress.XtraEditors.SimpleButton btnSearchDoc;
        private System.Windows.Forms.Label ptxtAdressName2;
        private DevExpress.XtraEditors.SimpleButton btnShowDoc;
        private ZallaFen.Controls.IO.SDTextBox ptxtReferToIdCompany;
        private ZallaFen.Controls.IO.SDTextBox ptxtReferToIdDoc;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private ZallaFen.Controls.IO.SDTextBox ptxtInspectionNumber;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private ZallaFen.Controls.SDDateTimePicker pdatInspectionDate;
        private DevExpress.XtraTab.XtraTabControl TabControlFailure;
        private DevExpress.XtraTab.XtraTabPage TabPageGeneral;
        private DevExpress.XtraEditors.PanelControl panelControl2;
        private DevExpress.XtraTab.XtraTabPage TabPageImages;
        private DevExpress.XtraTab.XtraTabPage TabPageExternal;
        private DevExpress.XtraEditors.PanelControl panelControl3;
        private DevExpress.XtraEditors.SimpleButton btnScanner;
        private DevExpress.XtraEditors.SimpleButton btnDelete1;
        private DevExpress.XtraEditors.SimpleButton btnEdit1;
        private DevExpress.XtraEditors.SimpleButton btnNew1;
        /// <summary>
        /// CurrentRowExternal reads and sets the selection of this grid through SDGridHelper.
        /// </summary>
        private DevExpress.XtraGrid.GridControl grdExternalDocuments;
        private DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView GridViewExternal;
        private DevExpress.XtraGrid.Views.BandedGrid.SDGridBand gridBandExternal;
        private DevExpress.XtraEditors.SimpleButton cmdNextPicture;
        private DevExpress.XtraEditors.CheckEdit chkFitToPicture;
        private DevExpress.XtraEditors.SimpleButton cmdPreviousPicture;
        private System.Windows.Forms.Label lblPicturePath;
        private System.Windows.Forms.Label lblPictureIndex;
        private ZallaFen.Controls.SDPictureBox psPictureBox1;
        private System.Windows.Forms.Label lblPictureDescription;
        private DevExpress.XtraEditors.SimpleButton cmdRemovePicture;
        private DevExpress.XtraEditors.SimpleButton cmdAddPicture;
        private DevExpress.XtraEditors.SimpleButton cmdSavePicture;
        private ZallaFen.Controls.IO.SDMultiLineTextBox ptxtPictureDescription;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label ptxtArticleDescriptionLine1;
        private DevExpress.XtraEditors.SimpleButton btnShowArticle;
        private ZallaFen.Controls.IO.SDTextBox ptxtIdArticle;
        private DevExpress.XtraEditors.SimpleButton btnSearchArticle;
        private DevExpress.XtraTab.XtraTabControl TabControlReport;
        private DevExpress.XtraTab.XtraTabPage TabPageProblem;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private ZallaFen.Controls.IO.SDMultiLineTextBox ptxtCauseOfFailure;
        private ZallaFen.Controls.IO.SDCombiBox pcmbComplaintState;
        private System.Windows.Forms.Label lblArticleType;
        private DevExpress.XtraEditors.SplitContainerControl splitContainerControl1;
        private DevExpress.XtraTab.XtraTabPage TabPageTeam;
        private DevExpress.XtraTab.XtraTabPage TabPageImmediate;
        private DevExpress.XtraTab.XtraTabPage TabPageError;
        private DevExpress.XtraTab.XtraTabPage TabPagePlaned;
        private DevExpress.XtraTab.XtraTabPage TabPageIntroduced;
        private DevExpress.XtraTab.XtraTabPage TabPagePrevention;
        private DevExpress.XtraTab.XtraTabPage TabPageSuccess;
        private DevExpress.XtraEditors.PanelControl panelControl4;
        private ZallaFen.Controls.IO.SDMultiLineTextBox ptxtErrorDescription;
        private DevExpress.XtraEditors.PanelControl panelControl5;
        private ZallaFen.Controls.IO.SDMultiLineTextBox ptxtTeamSuccess;
        private ZallaFen.Controls.SDDateTimePicker pdatEndDate;
        private ZallaFen.Controls.SDDateTimePicker pdatStartDate;
        private DevExpress.XtraEditors.PanelControl panelControl6;
        private DevExpress.XtraGrid.GridControl grdTeam;
        private DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView gridViewTeam;
        private DevExpress.XtraGrid.Views.BandedGrid.SDGridBand gridBandTeam;
        private DevExpress.XtraEditors.PanelControl panelControl7;
        private DevExpress.XtraGrid.GridControl grdActionImmediate;
        private DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView gridViewActionImmediate;
        private DevExpress.XtraGrid.Views.BandedGrid.SDGridBand gridBandActionImmediate;
        private DevExpress.XtraEditors.PanelControl panelControl8;
        private DevExpress.XtraGrid.GridControl grdActionPlaned;
        private DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView gridViewActionPlaned;
        private DevExpress.XtraGrid.Views.BandedGrid.SDGridBand gridBandActionPlaned;
        private DevExpress.XtraEditors.PanelControl panelControl9;
        private DevExpress.XtraGrid.GridControl grdActionIntroduced;
        private DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView gridViewActionIntroduced;
        private DevExpress.XtraGrid.Views.BandedGrid.SDGridBand gridBandActionIntroduced;
        private DevExpress.XtraEditors.PanelControl panelControl10;
        private DevExpress.XtraGrid.GridControl grdActionPrevention;
        private DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView gridViewActionPrevention;
        private DevExpress.XtraGrid.Views.BandedGrid.SDGridBand gridBandActionPrevention;
        private DevExpress.XtraEditors.SimpleButton btnPrint;
        private DevExpress.XtraTab.XtraTabPage TabPageCosts;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private ZallaFen.Controls.IO.SDCalcEdit ptxtCostsTotal;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private ZallaFen.Controls.IO.SDCalcEdit ptxtCostsExternal;
        private DevExpress.XtraEditors.LabelControl lblPaymentDiscount;
        private ZallaFen.Controls.IO.SDCalcEdit ptxtCostsInternal;
        private System.Windows.Forms.Panel line2;
        private DevExpress.XtraCharts.ChartControl chartCosts;
        private DevExpress.XtraTab.XtraTabPage TabPageLink;
        private ZallaFen.Controls.IO.SDCombiBox pcmbComplaintType;
        private System.Windows.Forms.Label label2;
        private ZallaFen.Controls.IO.SDCombiBox pcmbComplaintResult;
        private System.Windows.Forms.Label label3;
        #region Windows Form Designer generated code
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// SetFormValues is called before the control fields are assigned, and SetupForm only after
        /// InitializeComponent has built them, so moving SetupForm above InitializeComponent would
        /// run it while every control field is still null.
        /// </summary>
        public frmComplaint(AppSettings clsX)
        {
            mclsAppSettings = clsX;
            mclsAppSettings.SetFormValues(this);
            InitializeComponent();
            mclsAppSettings.SetupForm(this);
            // All four table objects receive the same Connection object held by the settings.
            mclsComplaint = new ZenlaVik.Tables.Complaint(mclsAppSettings.Connection);
            mclsAdress = new ZenlaVik.Tables.Adress(mclsAppSettings.Connection);
            mclsArticles = new ZenlaVik.Tables.Articles(mclsAppSettings.Connection);
            mclsDocs = new ZenlaVik.Tables.DocsMerchandise(mclsAppSettings.Connection, mclsAppSettings.IdCompany, 0, 
                mclsAppSettings.IniValues.Docs_CalculateDistinctSums);
        }

        /// <summary>
        /// Plain wrapper over mbEditFlag; setting it does not touch any control or the table
        /// objects.
        /// </summary>
        private bool IsModified
        {
            get { return mbEditFlag; }
            set { mbEditFlag = value; }
        }

        /// <summary>
        /// Translates between the radio group selection and a document type code; for example,
        /// SelectedIndex 3 reads as 21, and assigning 21 selects index 3.
        /// </summary>
        private int ReferToIdDocType
        {
            get
            {
                // Starts at 0 so that index 0 or any index outside 1 to 4, such as -1, reads as 0.
                int intRetVal = 0;
                // SelectedIndex is read on every get, so the result follows the current radio
                // selection rather than a stored code.
                switch (radioGroupVerweis.SelectedIndex)
                {
                    case 1: intRetVal = 15; break;
                    case 2: intRetVal = 20; break;
                    case 3: intRetVal = 21; break;
                    case 4: intRetVal = 50; break;
                }
                return intRetVal;
            }
            set
            {
                // Any code other than 15, 20, 21 or 50, including 0, selects index 0, so an
                // unknown code does not survive a round trip: setting 7 and reading it back yields
                // 0.
                switch (value)
                {
                    case 15: radioGroupVerweis.SelectedIndex = 1; break;
                    case 20: radioGroupVerweis.SelectedIndex = 2; break;
                    case 21: radioGroupVerweis.SelectedIndex = 3; break;
                    case 50: radioGroupVerweis.SelectedIndex = 4; break;
                    default: radioGroupVerweis.SelectedIndex = 0; break;
                }
            }
        }

        /// <summary>
        /// Index of the selected row in grdExternalDocuments, or -1 when it cannot be read.
        /// </summary>
        private int CurrentRowExternal
        {
            get
            {
                try
                {
                    // Only the first entry of the helper's result is used, so when several rows
                    // are selected the others are ignored.
                    return ZallaFen.SDGridHelper.SelectedRowIndex(grdExternalDocuments)[0];
                }
                catch
                {
                    // The bare catch turns any exception from the helper, or from indexing its
                    // result when it has no entries, into -1. Callers should therefore check for
                    // -1 before using the value as a row index.
                    return -1;
                }
            }
            set
            {
                // The value goes to the helper unchanged; no range test against the grid's row
                // count happens here.
                ZallaFen.SDGridHelper.SetSelectedRowIndex(grdExternalDocuments, value);
            }
        }

        /// <summary>
        /// Exposes the complaint table object created in the constructor; the expression-bodied
        /// getter has no setter, so callers cannot replace it.
        /// </summary>
        public ZenlaVik.Tables.Complaint Complaint => mclsComplaint;
        #endregion
    }
}
