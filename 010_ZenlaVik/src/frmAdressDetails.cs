/*
 * Holds a DevExpress form that shows one address with its contacts and related records. The
 * constructor wires the form to the shared AppSettings, which supplies the database connection,
 * ini values and exception handler used by every other member, and it fills the lookup combos. The
 * content combo decides what the tree and grid show. The selected tree node's Tag, parsed as a
 * ParamString, supplies the NodeType and ID that the vCard and QR-code exports use. Other members
 * import a contact from a vCard, print appointments or activities from the data grid, open report
 * selection and place phone calls. Most actions catch their own exceptions and report them through
 * ExHandler.
 */
namespace ZenlaVik
{
using System;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraPrinting;
using ZenlaVik.Tables;
using ZallaFen;
using ZenlaVik.Enums;
using ZallaFen.Controls.IO;

using DevExpress.XtraBars;
public partial class frmAdressDetails : DevExpress.XtraEditors.XtraForm
{
    #region Variablen

    /// <summary>
    /// The flag fields here keep their state between event handlers of the form instance.
    /// </summary>
    private bool mbIgnoreAfterSelect;
    public int SelectedComboValue;
    private bool mbIsRunning;
    private bool mbHasUnsavedPicture;
    private bool mbRefreshPictureTab;
    private ZallaFen.SDCustomFormatter SDFormatter;

    // Knotentypen der Baumansicht
    private const short cNodeTypeRoot = 0;
    private const short cNodeTypeContact = 1;
    private const short cNodeTypeMovementsSales = 2;
    private const short cNodeTypeMovementsPurchases = 3;
    private const short cNodeTypeSales = 4;
    private const short cNodeTypeSalesReal = 5;
    private const short cNodeTypeSalesPurchase = 6;
    private const short cNodeTypeSalesPurchaseReal = 7;
    private const short cNodeTypeSalesInvoices = 12;
    private const short cNodeTypeSalesCashSale = 24;
    private const short cNodeTypeSalesCreditAdvice = 25;
    private const short cNodeTypeSalesPurchaseSupplierOrder = 13;
    private const short cNodeTypeSalesPurchaseSupplierInvoice = 26;
    private const short cNodeTypeSalesInvoiceCashSaleCreditAdvice = 27;
    private const short cNodeTypeSalesOrder = 14;
    private const short cNodeTypeObject = 15;
    private const short cNodeTypeAppointment = 8;
    private const short cNodeTypeHistory = 19;
    private const short cNodeTypeLinksAll = 9;
    private const short cNodeTypeAll = 10;
    private const short cNodeTypeOnlyUndischarged = 11;
    private const short cNodeTypeOnlyPlanned = 16;
    private const short cNodeTypeCompletelyProcessed = 17;
    private const short cNodeTypeOnlyApproved = 18;
    private const short cNodeTypeNotAllowed = 99;
    private const short cNodeTypeMainNode = 20;
    private const short cNodeTypeSubNode = 21;
    private const string mcNewItem = "<>";

    /// <summary>
    /// State the form keeps while it is shown; these objects live for the lifetime of the form.
    /// </summary>
    private bool mbEditmode;
    private System.Windows.Forms.Control mfraDetails;
    private frmAppointment mfrmAppointment;
    private AppSettings mclsAppSettings;
    /// <summary>
    /// The address is supplied by the caller, while the contact and attachment tables are created
    /// in the constructor on the connection from mclsAppSettings.
    /// </summary>
    private ZenlaVik.Tables.Adress mclsAdress;
    private ZenlaVik.Tables.Adress_Contacts mclsContacts;
    private ZenlaVik.Tables.FileAttachments mclsFileAttachments;

    #endregion Variablen

    #region Steuerelemente

    private System.Windows.Forms.GroupBox fraContacts;
    private System.Windows.Forms.Panel pnlDetails;
    private DevExpress.XtraEditors.LabelControl lblFirstName;
    private DevExpress.XtraEditors.LabelControl lblIdCountry;
    private ZallaFen.Controls.IO.SDTextBox ptxtCity;
    private ZallaFen.Controls.IO.SDTextBox ptxtZip;
    private DevExpress.XtraEditors.LabelControl lblZipCity;
    private ZallaFen.Controls.IO.SDTextBox ptxtStreet;
    private DevExpress.XtraEditors.LabelControl lblStreet;
    private ZallaFen.Controls.IO.SDTextBox ptxtCompanyName2;
    private ZallaFen.Controls.IO.SDTextBox ptxtCompanyName1;
    private ZallaFen.Controls.IO.SDCombiBox pcbiIdCountry;
    private DevExpress.XtraEditors.LabelControl lblCompanyName2;
    private DevExpress.XtraEditors.LabelControl lblCompanyName1;
    private ZallaFen.Controls.IO.SDCheckBox pchkUseCompanyAdress;
    private DevExpress.XtraEditors.LabelControl lblLastname;
    private ZallaFen.Controls.IO.SDTextBox ptxtTitle;
    private DevExpress.XtraEditors.LabelControl lblTitle;
    private ZallaFen.Controls.IO.SDCombiBox pcbiIdAttentionTo;
    private DevExpress.XtraEditors.LabelControl lblIdAttentionTo;
    private DevExpress.XtraEditors.LabelControl lblIdSalutation;
    private ZallaFen.Controls.IO.SDCombiBox pcbiIdSalutation;
    private DevExpress.XtraEditors.LabelControl lblIdDepartment;
    private ZallaFen.Controls.IO.SDCombiBox pcbiIdDepartment;
    private ZallaFen.Controls.IO.SDTextBox ptxtRole;
    private DevExpress.XtraEditors.LabelControl lblRole;
    private ZallaFen.Controls.IO.SDTextBox ptxtPhoneBusiness;
    private DevExpress.XtraEditors.LabelControl lblPhoneBusiness;
    private ZallaFen.Controls.IO.SDTextBox ptxtPhonePrivat;
    private DevExpress.XtraEditors.LabelControl lblPhonePrivat;
    private ZallaFen.Controls.IO.SDTextBox ptxtFaxPrivat;
    private DevExpress.XtraEditors.LabelControl lblFaxPrivat;
    private ZallaFen.Controls.IO.SDTextBox ptxtFaxBusiness;
    private DevExpress.XtraEditors.LabelControl lblFaxBusiness;
    private ZallaFen.Controls.IO.SDTextBox ptxtCellPhonePrivat;
    private DevExpress.XtraEditors.LabelControl lblCellPhonePrivat;
    private ZallaFen.Controls.IO.SDTextBox ptxtCellPhoneBusiness;
    private DevExpress.XtraEditors.LabelControl lblCellPhoneBusiness;
    private ZallaFen.Controls.IO.SDTextBox ptxtlEMailBusiness;
    private DevExpress.XtraEditors.LabelControl lblEMailBusiness;
    private ZallaFen.Controls.IO.SDTextBox ptxtEMailPrivat;
    private DevExpress.XtraEditors.LabelControl lblEMailPrivat;
    private DevExpress.XtraEditors.LabelControl lblBirthday;
    private ZallaFen.Controls.IO.SDTextBox ptxtSurname;
    private ZallaFen.Controls.IO.SDTextBox ptxtForename;
    private ZallaFen.Controls.IO.SDCheckBox pchInfoEmail;
    private ZallaFen.Controls.IO.SDCheckBox pchkInfoLetter;
    private System.Windows.Forms.Panel pnlSelection;
    private DevExpress.XtraEditors.SplitterControl splitter1;
    /// <summary>
    /// Each node's Tag is a ParamString text with at least NodeType and ID entries; the export
    /// methods parse it to find the selected contact.
    /// </summary>
    private ZallaFen.Controls.IO.SDTreeList tvwDetails;
    private DevExpress.XtraGrid.GridControl grdSales;
    private DevExpress.XtraGrid.Views.BandedGrid.SDAdvBandedGridView GridViewSales;
    private System.Windows.Forms.OpenFileDialog openFileDialog1;
    /// <summary>
    /// The grid whose selection CurrentRowIndex reads and whose data source PrintRecords passes to
    /// the print routines.
    /// </summary>
    private DevExpress.XtraGrid.GridControl grdDatas;
    private DevExpress.XtraGrid.Views.BandedGrid.SDGridBand gridBand1;
    private DevExpress.XtraGrid.Views.BandedGrid.SDAdvBandedGridView GridView1;
    private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
    private DevExpress.XtraTab.XtraTabPage xtraTabPage1;
    private DevExpress.XtraTab.XtraTabPage xtraTabPage2;
    private DevExpress.XtraEditors.PanelControl panelControl1;
    private DevExpress.XtraTab.XtraTabPage xtraTabPage3;
    private DevExpress.XtraEditors.PanelControl panelControl2;
    private DevExpress.XtraEditors.PanelControl panelControl3;
    private DevExpress.XtraEditors.SimpleButton btnNew;
    private DevExpress.XtraEditors.SimpleButton btnDelete;
    private DevExpress.XtraEditors.SimpleButton btnEdit;
    private DevExpress.XtraEditors.SimpleButton btnCancel;
    private DevExpress.XtraEditors.SimpleButton btnCheck;
    private DevExpress.XtraEditors.PanelControl panelControl4;
    private DevExpress.XtraEditors.GroupControl groupControlDetails;
    private DevExpress.XtraEditors.GroupControl groupControlContact;
    private DevExpress.XtraEditors.GroupControl groupControlCommunicationBusiness;
    private DevExpress.XtraEditors.GroupControl groupControlCommunicationPrivate;
    private DevExpress.XtraEditors.GroupControl groupControlInternal;
    private DevExpress.XtraEditors.GroupControl groupControlOthers;
    /// <summary>
    /// Bound by SetupComboSelection to a table with ID and Description columns; its SelectedValue
    /// is compared against AdressDetailsSelections members to choose what to export or print.
    /// </summary>
    private ZallaFen.Controls.IO.SDComboBox cmbSelection;
    private DevExpress.XtraEditors.LabelControl labelControl1;
    private ZallaFen.Controls.IO.SDMultiLineTextBox ptxtNotice;
    private ZallaFen.Controls.SDDateTimePicker pdatBirthday;
    private DevExpress.XtraEditors.LabelControl labelControl2;
    private DevExpress.XtraEditors.CheckedListBoxControl lvwCategoriesContacts;
    private ZallaFen.Controls.IO.SDCheckBox pchkIsOutlookSynchron;
    private DevExpress.XtraTab.XtraTabPage TabPagePrivacy;
    private DevExpress.XtraEditors.PanelControl panelControl6;
    private DevExpress.XtraEditors.GroupControl grpPrivacyPermission;
    private ZallaFen.Controls.IO.SDCheckedListBoxControl lvwPrivacyPermission;
    private DevExpress.XtraEditors.SimpleButton btnRecurrenceDetails;
    private DevExpress.XtraEditors.SimpleButton btnScanner;
    private DevExpress.XtraTab.XtraTabPage TabPageImages;
    private ZallaFen.Controls.SDPictureBox psPictureBox1;
    private System.Windows.Forms.Label lblPicturePath;
    private DevExpress.XtraEditors.CheckEdit chkFitToPicture;
    private DevExpress.XtraEditors.SimpleButton cmdPreviousPicture;
    private System.Windows.Forms.Label lblPictureIndex;
    private System.Windows.Forms.Label lblPictureDescription;
    private DevExpress.XtraEditors.SimpleButton cmdRemovePicture;
    private ZallaFen.Controls.IO.SDMultiLineTextBox ptxtPictureDescription;
    private DevExpress.XtraEditors.SimpleButton cmdAddPicture;
    private DevExpress.XtraEditors.SimpleButton cmdSavePicture;
    private DevExpress.XtraEditors.SimpleButton cmdNextPicture;
    private DevExpress.XtraEditors.DropDownButton btnInfo;
    private DevExpress.XtraBars.BarManager barManagerAdditionalFunctions;
    private DevExpress.XtraBars.BarDockControl barDockControlTop;
    private DevExpress.XtraBars.BarDockControl barDockControlBottom;
    private DevExpress.XtraBars.BarDockControl barDockControlLeft;
    private DevExpress.XtraBars.BarDockControl barDockControlRight;
    private DevExpress.XtraBars.PopupMenu popupMenuAdditionalFunctions;
    private DevExpress.XtraBars.BarLargeButtonItem barItemPrint;
    private DevExpress.XtraBars.BarLargeButtonItem barItemCharts;
    private DevExpress.XtraBars.BarLargeButtonItem barItemAnalyse;
    private DevExpress.XtraBars.BarSubItem barItemImport;
    private DevExpress.XtraBars.BarSubItem barItemExport;
    private DevExpress.XtraBars.BarLargeButtonItem barItemImportVCard;
    private DevExpress.XtraBars.BarLargeButtonItem barItemVCardExport;
    private DevExpress.XtraBars.BarLargeButtonItem barItemQRCodeExport;
    private System.ComponentModel.IContainer components;

    #endregion Steuerelemente

    #region Konstruktoren

    /// <summary>
    /// Initialisiert eine neue Instanz der frmAdressDetails-Klasse.
    /// </summary>
    /// <param name="clsAppSettings">Anwendungseinstellungen.</param>
    /// <param name="clsAdress">Adressobjekt.</param>
    public frmAdressDetails(ZenlaVik.AppSettings clsAppSettings,
                            ZenlaVik.Tables.Adress clsAdress)
    {
        // SetFormValues runs before InitializeComponent, so it acts before the designer controls
        // exist.
        this.mclsAppSettings = clsAppSettings;
        this.mclsAppSettings.SetFormValues(this);
        this.InitializeComponent();
        // SetupForm runs after InitializeComponent, so it sees all controls the designer created.
        this.mclsAppSettings.SetupForm(this);
        this.SDFormatter = new SDCustomFormatter();

        this.mclsAdress = clsAdress;
        // Both tables use the connection from the settings, so they share it with the address
        // object's own tables.
        this.mclsContacts = new ZenlaVik.Tables.Adress_Contacts(clsAppSettings.Connection);
        this.mclsFileAttachments = new FileAttachments(clsAppSettings.Connection);
        // The user id is set once here, so attachments written through this instance carry the
        // current user.
        this.mclsFileAttachments.UserId = this.mclsAppSettings.UserId;
        // This call needs pdatBirthday to exist, so it must stay after InitializeComponent.
        this.mclsContacts.SetupControl(this.pdatBirthday);
        // Comboboxen füllen
        {
            // One Constants instance fills three combos, each from a different constant type; the
            // country combo is filled from the Countries table instead.
            ZenlaVik.Tables.Constants tableConstant = new ZenlaVik.Tables.Constants(this.mclsAppSettings.Connection);
            tableConstant.FillListControl(tableConstant.TypeAttentionTo, this.pcbiIdAttentionTo);
            tableConstant.FillListControl(tableConstant.TypeSalutation, this.pcbiIdSalutation);
            tableConstant.FillListControl(tableConstant.TypeDepartment, this.pcbiIdDepartment);
            new ZenlaVik.Tables.Countries(this.mclsAppSettings.Connection).FillListControl(this.pcbiIdCountry);
        }
    }

    #endregion Konstruktoren

    #region Funktionen

    /// <summary>
    /// Gibt <c>True</c> zurück, wenn das Formular verändert wurde.
    /// </summary>
    /// <value></value>
    private bool IsModified
    {
        get
        {
            // Delegates the whole check to ScreenHandler, which inspects the controls of this
            // form.
            return ScreenHandler.IsModified(this);
        }
    }
    #endregion Funktionen

    #region Properties

    private int CurrentRowIndex
    {
        get
        {
            // Takes the first entry of the selected row indexes, so with a multi-selection only
            // the first row counts.
            try
            {
                return
                    SDGridHelper.SelectedRowIndex(this.grdDatas)[0];
            }
            catch
            {
                // Any failure of the lookup, including an empty selection result, is reported as
                // -1 rather than thrown.
                return -1;
            }
        }
        set
        {
            // Setting a value hands the row index straight to SDGridHelper, which changes the
            // grid's selection.
            SDGridHelper.SetSelectedRowIndex(this.grdDatas, value);
        }
    }

    /// <summary>
    /// Adressobjekt.
    /// </summary>
    /// <value></value>
    public ZenlaVik.Tables.Adress Adress
    {
        get
        {
            // Returns the same instance passed to the constructor, so the caller sees changes made
            // by this form.
            return this.mclsAdress;
        }
    }

    /// <summary>
    /// Gets the Red Helper.
    /// </summary>
    /// <value>The red helper.</value>
    private RedemptionHelper RedHelper
    {
        get
        {
            // Creates the helper lazily on first access and reuses it afterwards; assigning a
            // value through the setter replaces the cached instance.
            if (this.m_helper == null)
            {
                this.m_helper = new RedemptionHelper();
            }
            return this.m_helper;
        }

        set
        {
            this.m_helper = value;
        }
    }

    #endregion Properties

    #region Eventhandler

    /// <summary>
    /// Erzeugt einen eigenen BorderPainter.
    /// </summary>
    /// <returns></returns>
    protected override DevExpress.Skins.XtraForm.FormPainter CreateFormBorderPainter()
    {
        // Uses the form's look-and-feel and the global default font name, so the border painter
        // matches the other forms.
        return new XtraFormPainter(this, this.LookAndFeel, GlobalSettings.WinFormsDefaultFontName);
    }

    #endregion Eventhandler

    #region Combo-Auswahl

    /// <summary>
    /// Bereitet die Combobox für die Inhaltsauswahl vor.
    /// </summary>
    private void SetupComboSelection()
    {
        DataTable datSource;

        try
        {
            // Combo für die Inhaltsauswahl initialisieren
            this.cmbSelection.Properties.Items.Clear();

            // The source table comes from AppRoutines and lists the selectable content entries
            // with ID and Description columns.
            datSource = AppRoutines.AdressDetailTreeTable(this.mclsAppSettings);

            // The ini value is placed unchanged inside an IN expression, so it must be a
            // comma-separated ID list; for example "3,5" gives the filter "ID IN (3,5)". An empty
            // value skips filtering and every row stays.
            if (!string.IsNullOrEmpty(this.mclsAppSettings.IniValues.Adress_CategoriesInfoCenter))
            {
                //Filter 
                datSource = ZallaFen.SDTableHelper.Select(datSource, "ID IN (" + this.mclsAppSettings.IniValues.Adress_CategoriesInfoCenter + ")");
            }
            // Sorting by Description controls the order the user sees in the combo.
            datSource = ZallaFen.SDTableHelper.OrderBy(datSource, "Description ASC");
            // DisplayMember and ValueMember are set before DataSource, so the binding picks up
            // both columns when the table is attached.
            this.cmbSelection.DisplayMember = "Description";
            this.cmbSelection.ValueMember = "ID";
            this.cmbSelection.DataSource = datSource;
        }
        catch (Exception excException)
        {
            // A failure leaves the combo cleared or partly bound and only shows the exception.
            this.mclsAppSettings.ExHandler.ShowException(excException);
        }
    }

    #endregion Combo-Auswahl

    /// <summary>
    /// Exportiert die ausgewählten Adressen in *.vcf-Datei.
    /// </summary>
    private void ExportAdressDetail()
    {
        try
        {
            // Without a selected node the ParamString stays as constructed, and the ID lookup
            // below runs against it.
            TreeListNode objNode = this.tvwDetails.SelectedNode;
            ParamString paramNode = new ParamString("");

            if (objNode != null)
            {
                paramNode.String = objNode.Tag.ToString();
                Convert.ToInt32(paramNode.GetValue("NodeType"));
            }

            // Exports only while the content combo shows contacts; for any other selection nothing
            // happens.
            if (DataHandler.CInt(this.cmbSelection.SelectedValue) == (int)AdressDetailsSelections.Kontakte)
            {
                string contactID = DataHandler.CString(paramNode.GetValue("ID"));

                // Read runs with DoNotHandle and its result is checked, so an unknown ID simply
                // exports nothing. On success mclsContacts holds the record that Export2VCard
                // writes.
                if (!string.IsNullOrEmpty(contactID) && this.mclsContacts.Read(contactID, ExHandler.enuExHandling.DoNotHandle))
                {
                    AppRoutines.Export2VCard(this.mclsContacts);
                }
            }
        }
        catch (Exception excException)
        {
            this.mclsAppSettings.ExHandler.ShowException(excException);
        }
    }

    /// <summary>
    /// Exportiert die ausgewählten Kontaktenadressen in einen QR-Code.
    /// </summary>
    private void ExportAdressDetailQRCode()
    {
        try
        {
            // Follows the same path as ExportAdressDetail, but the contact is passed to
            // Export2QRCode.
            TreeListNode objNode = this.tvwDetails.SelectedNode;
            ParamString paramNode = new ParamString("");

            if (objNode != null)
            {
                paramNode.String = objNode.Tag.ToString();
                Convert.ToInt32(paramNode.GetValue("NodeType"));
            }

            if (DataHandler.CInt(this.cmbSelection.SelectedValue) == (int)AdressDetailsSelections.Kontakte)
            {
                string contactID = DataHandler.CString(paramNode.GetValue("ID"));

                // mclsContacts is reloaded here, so after the call it holds the exported contact.
                if (!string.IsNullOrEmpty(contactID) && this.mclsContacts.Read(contactID, ExHandler.enuExHandling.DoNotHandle))
                {
                    AppRoutines.Export2QRCode(this.mclsContacts);
                }
            }
        }
        catch (Exception excException)
        {
            this.mclsAppSettings.ExHandler.ShowException(excException);
        }
    }

    /// <summary>
    /// Importiert die Kontaktadresse von der *.vcf-Datei in die Datenbank.
    /// </summary>
    private void ImportAdressDetail()
    {
        try
        {
            // A new contact row is added to the address's own contact table before the vCard is
            // read into it.
            this.mclsAdress.Contacts.Add();

            // Only when the import reports success is the row tied to this address and written.
            if (AppRoutines.ImportFromVCard(this.mclsAdress.Contacts))
            {
                // The owning address id is set after the import, so it overrides anything the
                // vCard data set.
                this.mclsAdress.Contacts.IdAdress = this.mclsAdress.ID;
                this.mclsAdress.Contacts.Update();
                // The tree is rebuilt first, then the detail area is reset with null, so the new
                // contact shows up in the tree.
                this.DisplayTreeview();
                this.DetailsDisplay(null);
            }
        }
        catch (Exception excException)
        {
            this.mclsAppSettings.ExHandler.ShowException(excException);
        }
    }

    /// <summary>
    /// Pintet Report
    /// </summary>
    private void PrintAnalysis()
    {
        try
        {
            // The "adress" key tells the report dialog which group of reports to offer.
            frmReportsSelection frmDialog = new frmReportsSelection(this.mclsAppSettings, "adress");
            // With this form as Owner, the non-modal dialog stays above it and closes with it.
            frmDialog.Owner = this;

            frmDialog.Text = "Adressen";
            
            // Show returns at once, so this method does not wait for the user to pick a report.
            frmDialog.Show();
        }
        catch (Exception excException)
        {
            this.mclsAppSettings.ExHandler.ShowException(excException);
        }
    }

    #region Drucken

    #region Druckfunktionen

    /// <summary>
    /// Druckt die Daten des selektierten Tabs aus.
    /// </summary>
    /// <param name="bPreview">Gibt an ob die Vorschau verwendet werden soll.</param>
    /// <returns></returns>
    private bool PrintRecords(bool bPreview)
    {
        bool bOK = false;

        // Chooses the print routine from the content combo. Appointments and activities are
        // printed from the grid's data after SDGridHelper.FilterDataSource, and the third argument
        // is true in both calls.
        switch (DataHandler.CInt(this.cmbSelection.SelectedValue))
        {
            case (int)AdressDetailsSelections.Termine:
                bOK = AppRoutines.PrintAppointments(this.mclsAppSettings, 
                                                    ZallaFen.SDGridHelper.FilterDataSource(this.grdDatas),
                                                    true);
                break;

            case (int)AdressDetailsSelections.Aktivitäten:
                bOK = AppRoutines.PrintActivities(this.mclsAppSettings, 
                                                  ZallaFen.SDGridHelper.FilterDataSource(this.grdDatas), 
                                                  true);
                break;
        }
        // For any other selection no routine runs and false is returned. Exceptions are not caught
        // here, so they reach the caller.
        return bOK;
    }
    #endregion Druckfunktionen
    #endregion Drucken
    #region CallFunctions

    /// <summary>
    /// Nummer wählen.
    /// </summary>
    /// <param name="sTelephoneNumber">Nummer die gewählt werden soll.</param>
    private void MakeCall(string sTelephoneNumber)
    {
        try
        {
            // An empty number places no call.
            if (sTelephoneNumber != "")
            {
                // The ini flag chooses the dialling route: Consolidate when set, otherwise Windows
                // TAPI.
                if (this.mclsAppSettings.IniValues.Email_UseConsolidate)
                {
                    // The configured leading characters are joined in front of the number before
                    // CPhoneNumber formats it. For example, leading "0" and number "0301234" give
                    // "00301234" as its input.
                    Consolidate.MakeCall(DataHandler.CPhoneNumber(this.mclsAppSettings.IniValues.TelephoneTAPILeadingChars + sTelephoneNumber));
                }
                else
                {
                    RoutinesWin32.TAPI.MakeCall(DataHandler.CPhoneNumber(this.mclsAppSettings.IniValues.TelephoneTAPILeadingChars + sTelephoneNumber));
                }
            }
        }
        catch (Exception excException)
        {
            // A failed call only shows the exception, and the form stays usable.
            this.mclsAppSettings.ExHandler.ShowException(excException);
        }
    }
    #endregion CallFunctions
}
}
