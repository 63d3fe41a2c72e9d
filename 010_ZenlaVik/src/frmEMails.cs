/*
 * Edits one email document of the document type passed to the constructor, with the body in an
 * SDTextControl, address, recipient, CC, BCC and subject fields, and a list of file attachments.
 * The record is held by a DocsMerchandise table object, and the address, contact, attachment,
 * appointment and activity tables share the connection taken from AppSettings. Most editing
 * actions only act while mclsDocs.IsUpdateable is true. The document actions first read the record
 * named in txtControlID when none is loaded, and then go on only if ChangesUpdated succeeds.
 * Attachments are linked to the document's key, so an unsaved document is saved first to get a
 * real IdDoc. Exceptions are caught in each method and passed to the settings' exception handler,
 * or ignored in a few places.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Skins;
using DevExpress.LookAndFeel;
using DevExpress.Utils.Drawing;
using ZenlaVik.DataSets;
using ZenlaVik.Tables;
using System.IO;
using System.Drawing.Imaging;
using System.Data;
using ZallaFen;
using ZallaFen.Controls.IO;

namespace ZenlaVik
{
    public partial class frmEMails : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Shared application settings: the source of the database connection, company id, user id,
        /// paths, ini flags and the exception handler used throughout the form.
        /// </summary>
        private AppSettings mclsAppSettings;
        private ZenlaVik.Tables.Adress mclsAdress;
        /// <summary>
        /// Set true by AdressClear and reset to false after AdressReadAndDisplay reads an address
        /// successfully.
        /// </summary>
        private bool mbReRead;
        private ImageList lstFileTypes;
        /// <summary>
        /// Document type given to the constructor; DocTypes.EmailOut and DocTypes.EmailRecieved
        /// switch on the recipient handling and on mail receiving.
        /// </summary>
        private int miIdDocType;
        /// <summary>
        /// Current document record; its IsUpdateable and IsNothing flags decide whether editing
        /// actions run and whether a record must be read first.
        /// </summary>
        private ZenlaVik.Tables.DocsMerchandise mclsDocs;
        private ZenlaVik.Tables.FileAttachments mclsFileAttachments;
        private SaveFileDialog saveFileDialog1;
        private SDTextControl SDTextControl1;
        private Panel pnlDatas;
        private DevExpress.XtraEditors.SimpleButton btnSearchAdress;
        private SDTextBox ptxtIdAdress;
        private Label lblIdAdress;
        private SDTextBox ptxtSubject;
        private Label lblSubject;
        private ListView lvwAttachments;
        private OpenFileDialog openFileDialog1;
        private ContextMenuStrip mnuAttachment;
        private ToolStripMenuItem mnuAttachment_Save;
        private ToolStripMenuItem mnuAttachment_Remove;
        private Label lblFromText;
        private Label lblFrom;
        private SDTextBox ptxtCC;
        private Label lblCC;
        private DevExpress.XtraEditors.SimpleButton btnSend;
        private DevExpress.XtraEditors.SimpleButton btnDelete;
        private SDTextBox txtControlID;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private SDTextBox txtSuchfeld;
        private DevExpress.XtraEditors.SimpleButton btnCheck;
        private DevExpress.XtraEditors.SimpleButton btnNext;
        private DevExpress.XtraEditors.SimpleButton btnPrevious;
        private DevExpress.XtraEditors.SimpleButton btnNew;
        private DevExpress.XtraEditors.SimpleButton btnSearch;
        private DevExpress.XtraEditors.SimpleButton btnEdit;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraBars.BarSubItem mnuDoc;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarLargeButtonItem mnuDoc_New;
        private DevExpress.XtraBars.BarLargeButtonItem mnuDoc_Search;
        private DevExpress.XtraBars.BarLargeButtonItem mnuDoc_Edit;
        private DevExpress.XtraBars.BarLargeButtonItem mnuDoc_Response;
        private DevExpress.XtraBars.BarLargeButtonItem mnuDoc_Copy;
        private DevExpress.XtraBars.BarLargeButtonItem mnuDoc_Delete;
        private DevExpress.XtraBars.BarLargeButtonItem mnuDoc_Send;
        private DevExpress.XtraBars.BarLargeButtonItem mnuDoc_SendCircular;
        private DevExpress.XtraBars.BarLargeButtonItem mnuDoc_PageSetup;
        private DevExpress.XtraBars.BarLargeButtonItem mnuDoc_Preview;
        private DevExpress.XtraBars.BarLargeButtonItem mnuDoc_Print;
        private DevExpress.XtraBars.BarLargeButtonItem mnuDoc_Save;
        private DevExpress.XtraBars.BarLargeButtonItem mnuDoc_Export;
        private DevExpress.XtraBars.BarLargeButtonItem mnuDoc_Close;
        private DevExpress.XtraBars.BarSubItem mnuView;
        private DevExpress.XtraBars.BarCheckItem mnuView_Normal;
        private DevExpress.XtraBars.BarCheckItem mnuView_PageLayout;
        private DevExpress.XtraBars.BarCheckItem mnuView_Html;
        private DevExpress.XtraBars.BarSubItem mnuEdit;
        private DevExpress.XtraBars.BarLargeButtonItem mnuEdit_DocDatas;
        private DevExpress.XtraBars.BarLargeButtonItem mnuEdit_PosDatas;
        private DevExpress.XtraBars.BarLargeButtonItem mnuEdit_Appointment;
        private DevExpress.XtraBars.BarLargeButtonItem mnuEdit_Cut;
        private DevExpress.XtraBars.BarLargeButtonItem mnuEdit_Copy;
        private DevExpress.XtraBars.BarLargeButtonItem mnuEdit_Paste;
        private DevExpress.XtraBars.BarLargeButtonItem mnuEdit_DataFieldDelete;
        private DevExpress.XtraBars.BarLargeButtonItem mnuEdit_DeleteLine;
        private DevExpress.XtraBars.BarCheckItem mnuEdit_Headers;
        private DevExpress.XtraBars.BarCheckItem mnuEdit_Footers;
        private DevExpress.XtraBars.BarSubItem mnuInsert;
        private DevExpress.XtraBars.BarLargeButtonItem mnuInsert_ImageAsCharacter;
        private DevExpress.XtraBars.BarLargeButtonItem mnuInsert_DataField;
        private DevExpress.XtraBars.BarLargeButtonItem mnuInsert_DetailTable;
        private DevExpress.XtraBars.BarLargeButtonItem mnuInsert_Attachment;
        private DevExpress.XtraBars.BarSubItem mnuFormat;
        private DevExpress.XtraBars.BarLargeButtonItem mnuFormat_Character;
        private DevExpress.XtraBars.BarLargeButtonItem mnuFormat_HTML;
        private DevExpress.XtraBars.BarSubItem mnuTable;
        private DevExpress.XtraBars.BarSubItem mnuTable_Insert;
        private DevExpress.XtraBars.BarSubItem mnuTable_Delete;
        private DevExpress.XtraBars.BarSubItem mnuTable_Split;
        private DevExpress.XtraBars.BarSubItem mnuTable_Select;
        private DevExpress.XtraBars.BarLargeButtonItem mnuTable_Properties;
        private DevExpress.XtraBars.BarLargeButtonItem mnuTable_Insert_Table;
        private DevExpress.XtraBars.BarLargeButtonItem mnuTable_Insert_ColToTheLeft;
        private DevExpress.XtraBars.BarLargeButtonItem mnuTable_insert_ColToTheRight;
        private DevExpress.XtraBars.BarLargeButtonItem mnuTable_Insert_RowAbove;
        private DevExpress.XtraBars.BarLargeButtonItem mnuTable_Insert_RowBelow;
        private DevExpress.XtraBars.BarLargeButtonItem mnuTable_Delete_Table;
        private DevExpress.XtraBars.BarLargeButtonItem mnuTable_Delete_Column;
        private DevExpress.XtraBars.BarLargeButtonItem mnuTable_Delete_Rows;
        private DevExpress.XtraBars.BarLargeButtonItem mnuTable_Split_Above;
        private DevExpress.XtraBars.BarLargeButtonItem mnuTable_Split_Below;
        private DevExpress.XtraBars.BarLargeButtonItem mnuTable_Select_Table;
        private DevExpress.XtraBars.BarLargeButtonItem mnuTable_Select_Row;
        private DevExpress.XtraBars.BarLargeButtonItem mnuTable_Select_Cell;
        private DevExpress.XtraBars.BarSubItem mnuOptions;
        private ToolStripMenuItem mnuAttachment_Add;
        private DevExpress.XtraBars.BarLargeButtonItem mnuEdit_CompletelyProcessed;
        private DevExpress.XtraBars.BarCheckItem mnuOptions_Processed;
        private DevExpress.XtraBars.BarLargeButtonItem mnuEdit_Activity;
        private DevExpress.XtraBars.BarLargeButtonItem mnuDoc_Forward;
        private SDComboBox pcmbRecipient;
        private SDTextBox ptxtBCC;
        private Label label1;
        private ToolStripMenuItem mnuAttachment_Explorer;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Created with the form; its StatusChanged event is subscribed in the constructor.
        /// </summary>
        private CalreZa.SMTP mclsSMTP = new CalreZa.SMTP();
        public string msDefaultValue = "";
        public string msEmailText = "";

        /// <summary>
        /// SetFormValues runs before InitializeComponent, and SetupForm and the context menu image
        /// setup run after it, when the controls exist. The table objects are built here, so every
        /// method can assume mclsDocs, mclsAdress and mclsFileAttachments are set.
        /// </summary>
        public frmEMails(AppSettings clsX, int IdDocType)
        {
            mclsAppSettings = clsX;
            mclsAppSettings.SetFormValues(this);

            // This call is required by the Windows Form Designer.
            InitializeComponent();

            mclsAppSettings.SetupForm(this);

            mclsSMTP.StatusChanged += new CalreZa.SMTP.StatusChangedEvent(PsMailerCE_StatusChanged);

            mclsAppSettings.AssigneImageToContextMenuStrip(mnuAttachment);

            miIdDocType = IdDocType;
            // Binds the document table to the settings' company and to this form's document type,
            // so reads and moves stay within that company and type.
            mclsDocs = new ZenlaVik.Tables.DocsMerchandise(mclsAppSettings.Connection, mclsAppSettings.IdCompany, IdDocType, mclsAppSettings.IniValues.Docs_CalculateDistinctSums);
            mclsDocs.UserId = mclsAppSettings.UserId;
            mclsDocs.AppPath = AppSettings.AppPath;
            mclsDocs.AttachmentPath = mclsAppSettings.AttachmentPath;
            mclsAdress = new ZenlaVik.Tables.Adress(mclsAppSettings.Connection);
            mclsFileAttachments = new ZenlaVik.Tables.FileAttachments(mclsAppSettings.Connection);

            // ButtonBar and RulerBar are null-checked because the text control may have neither
            // attached; the button bar is shown and the ruler hidden.
            if (SDTextControl1.TextControl.ButtonBar != null) SDTextControl1.TextControl.ButtonBar.Visible = true;
            if (SDTextControl1.TextControl.RulerBar != null) SDTextControl1.TextControl.RulerBar.Visible = false;
            // Undo is turned off and the draft view is used; template and field paths come from
            // the static AppSettings paths.
            SDTextControl1.TextControl.AllowUndo = false;
            SDTextControl1.TextControl.ViewMode = TXTextControl.ViewMode.Draft;
            SDTextControl1.TemplatesPath = AppSettings.TemplatesPath;
            SDTextControl1.FieldsPath = AppSettings.FieldsPath;
            // Icon list used by ListViewAttachmentsAddItem to pick an image index; it must be
            // loaded before any attachment is listed.
            lstFileTypes = SDImages.ImageLoader.GetFileTypes32;
        }

        /// <summary>
        /// The getter is true if either the text control or ScreenHandler reports a change on this
        /// form. The setter writes the same flag only to the text control and seven named fields,
        /// so other controls that ScreenHandler checks keep their own flags.
        /// </summary>
        bool IsModified
        {
            get
            {
                return SDTextControl1.IsModified || ScreenHandler.IsModified(this);
            }
            set
            {
                SDTextControl1.IsModified = value;
                ptxtIdAdress.IsModified = value;
                pcmbRecipient.IsModified = value;
                ptxtCC.IsModified = value;
                ptxtBCC.IsModified = value;
                ptxtSubject.IsModified = value;
                txtControlID.IsModified = value;
                txtSuchfeld.IsModified = value;
            }
        }

        public SDTextControl SDTextControl
        {
            get
            {
                return SDTextControl1;
            }
        }

        /// <summary>
        /// Returns the live document object the form reads and writes, so callers see the record
        /// currently on screen.
        /// </summary>
        public ZenlaVik.Tables.DocsMerchandise Doc
        {
            get
            {
                return mclsDocs;
            }
        }

        /// <summary>
        /// Draws the form border with the application's painter and the global default WinForms
        /// font.
        /// </summary>
        protected override DevExpress.Skins.XtraForm.FormPainter CreateFormBorderPainter()
        {
            return new ZallaFen.XtraFormPainter(this, this.LookAndFeel, GlobalSettings.WinFormsDefaultFontName);
        }

        /// <summary>
        /// Turns on spell checking, language detection and hyphenation and attaches the shared
        /// spell checker, but only when the ini setting asks for it; otherwise nothing changes. If
        /// this throws on the first call, it calls itself once more with bFirstTry false. A second
        /// failure is only written to the exception log, with no message shown.
        /// </summary>
        private void SetSpellChecker(bool bFirstTry)
        {
            try
            {
                if (mclsAppSettings.IniValues.Program_UseSpellChecking)
                {
                    SDTextControl1.TextControl.IsSpellCheckingEnabled = true;
                    SDTextControl1.TextControl.IsLanguageDetectionEnabled = true;
                    SDTextControl1.TextControl.IsHyphenationEnabled = true;
                    SDTextControl1.TextControl.SpellChecker = mclsAppSettings.SDTXSpellChecker;
                }
            }
            catch (Exception e)
            {
                if (bFirstTry)
                {
                    SetSpellChecker(false);
                }
                else
                {
                    mclsAppSettings.ExHandler.WriteException(e);
                }
            }
        }

        /// <summary>
        /// The search field and its label are hidden while the document is updateable and shown
        /// otherwise. Any exception here is ignored.
        /// </summary>
        private void SearchVisibility()
        {
            try
            {
                if (mclsDocs.IsUpdateable)
                {
                    txtSuchfeld.Visible = false;
                    labelControl1.Visible = false;
                }
                else
                {
                    txtSuchfeld.Visible = true;
                    labelControl1.Visible = true;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Walks the links of the given sub-menu and sets Always or Never visibility on the first
        /// item whose caption equals BarItemName exactly; the comparison is case-sensitive. If no
        /// caption matches, nothing changes. For example, ("Drucken", false) hides only an item
        /// captioned exactly "Drucken".
        /// </summary>
        private void SetBarItemVisible(DevExpress.XtraBars.BarSubItem BarItemGroup, string BarItemName, bool bvisible)
        {
            try
            {
                DevExpress.XtraBars.BarItemVisibility en;
                if (bvisible)
                {
                    en = DevExpress.XtraBars.BarItemVisibility.Always;
                }
                else
                {
                    en = DevExpress.XtraBars.BarItemVisibility.Never;
                }
                foreach (DevExpress.XtraBars.LinkPersistInfo s in BarItemGroup.LinksPersistInfo)
                {
                    if (s.Item.Caption == BarItemName)
                    {
                        s.Item.Visibility = en;
                        break;
                    }
                }
            }
            catch (Exception e)
            {
                mclsAppSettings.ExHandler.ShowException(e);
            }
        }

        /// <summary>
        /// Same caption match as SetBarItemVisible, but over the top-level links of bar1 instead of
        /// a sub-menu.
        /// </summary>
        private void SetBarMainItemVisible(string BarItemName, bool bvisible)
        {
            try
            {
                DevExpress.XtraBars.BarItemVisibility en;
                if (bvisible)
                {
                    en = DevExpress.XtraBars.BarItemVisibility.Always;
                }
                else
                {
                    en = DevExpress.XtraBars.BarItemVisibility.Never;
                }
                foreach (DevExpress.XtraBars.LinkPersistInfo s in bar1.LinksPersistInfo)
                {
                    if (s.Item.Caption == BarItemName)
                    {
                        s.Item.Visibility = en;
                        break;
                    }
                }
            }
            catch (Exception e)
            {
                mclsAppSettings.ExHandler.ShowException(e);
            }
        }

        /// <summary>
        /// Only runs while the document is updateable. AttentionTo and Salutation are cleared
        /// first, so an empty combo, a null selection or a contact read that fails leaves them
        /// blank instead of keeping the old recipient's values. The contact is read by the combo's
        /// selected value with exceptions suppressed; then the document fields are redisplayed and
        /// focus returns to the combo.
        /// </summary>
        private void UpdateContactDatas()
        {
            try
            {
                if (!mclsDocs.IsUpdateable)
                {
                }
                else
                {
                    mclsDocs.AttentionTo = "";
                    mclsDocs.Salutation = "";
                    if (pcmbRecipient.DataSource != null && pcmbRecipient.SelectedValue != null)
                    {
                        string sId = ZallaFen.DataHandler.CString(pcmbRecipient.SelectedValue);
                        if (mclsAdress.Contacts.Read(sId, ExHandler.enuExHandling.Suppress))
                        {
                            mclsDocs.AttentionTo = mclsAdress.Contacts.AttentionTo;
                            mclsDocs.Salutation = mclsAdress.Contacts.Salutation;
                        }
                    }
                    DatasDisplay();
                    pcmbRecipient.Focus();
                }
            }
            catch (Exception e)
            {
                mclsAppSettings.ExHandler.ShowException(e);
            }
        }

        /// <summary>
        /// Only the EmailOut type empties the recipient combo and the contact fields. Any
        /// updateable type marks mbReRead, so the address is read again later. DataSource is set to
        /// null before the text is cleared so that the combo no longer holds the previous address's
        /// list.
        /// </summary>
        private void AdressClear()
        {
            try
            {
                if (!mclsDocs.IsUpdateable)
                {
                }
                else
                {
                    if (miIdDocType == (int)DocTypes.EmailOut)
                    {
                        pcmbRecipient.DataSource = null;
                        pcmbRecipient.SelectedText = "";
                        pcmbRecipient.Text = "";
                        mclsDocs.AttentionTo = "";
                        mclsDocs.Salutation = "";
                        DatasDisplay();
                    }
                    mbReRead = true;
                }
            }
            catch (Exception e)
            {
                mclsAppSettings.ExHandler.ShowException(e);
            }
        }

        /// <summary>
        /// Returns false without reading when the document is not updateable. Otherwise it reads
        /// the address whose id is in ptxtIdAdress and, for outgoing mail, fills the recipient
        /// combo with that address's contact email entries. Any exception clears the address fields
        /// through AdressClear, is handled according to the caller's iOnEx, and yields false.
        /// </summary>
        private bool AdressReadAndDisplay(ExHandler.enuExHandling iOnEx)
        {
            try
            {
                if (!mclsDocs.IsUpdateable)
                {
                    return false;
                }
                else
                {
                    mclsAdress.Read(ptxtIdAdress.Text, ExHandler.enuExHandling.Ok);
                    mbReRead = false;
                    if (miIdDocType == (int)DocTypes.EmailOut)
                    {
                        mclsAdress.Contacts.FillListControlEMails(mclsAdress.ID.ToString(), pcmbRecipient);
                    }
                    return true;
                }
            }
            catch (Exception e)
            {
                AdressClear();
                mclsAppSettings.ExHandler.HandleException(e, iOnEx);
                return false;
            }
        }

        /// <summary>
        /// Opens the follow-up appointment for this document in a modal dialog. A clerk id is
        /// passed only in the enterprise version, and an empty string otherwise. An existing
        /// appointment is found by company, document type and document id. If none exists, a new
        /// one is prefilled with a fixed subject, a start eight days after the document date, a
        /// reminder five minutes before the start and an end five minutes after it, so the slot
        /// lasts ten minutes.
        /// </summary>
        private void AppointmentEdit()
        {
            try
            {
                if (mclsDocs.IsNothing)
                {
                    ReadAndDisplayRecord(txtControlID.Text, ExHandler.enuExHandling.Ok);
                }
                if (!ChangesUpdated())
                {
                    return;
                }
                string clerkID;
                if (mclsAppSettings.IsEnterpriseVersion)
                {
                    clerkID = ZallaFen.DataHandler.Zero2Space(mclsDocs.IdClerk);
                }
                else
                {
                    clerkID = "";
                }
                frmAppointment clsFrm = new frmAppointment(mclsAppSettings, clerkID);
                clsFrm.mbAllowChangeIdEmployee = mclsAppSettings.IsEnterpriseVersion;
                ZenlaVik.Tables.Appointments clsAppointments = new ZenlaVik.Tables.Appointments(mclsAppSettings.Connection);
                if (!clsAppointments.Read2(mclsDocs.IdCompany, mclsDocs.IdDocType, mclsDocs.IdDoc, ExHandler.enuExHandling.Suppress))
                {
                    clsAppointments.Add();
                    clsAppointments.IdEmployee = clerkID;
                    clsAppointments.ReferToIdCompany = mclsDocs.IdCompany;
                    clsAppointments.ReferToIdDocType = mclsDocs.IdDocType;
                    clsAppointments.ReferToIdDoc = mclsDocs.IdDoc;
                    clsAppointments.Subject = "Nachfassen";
                    clsAppointments.Begins = ZallaFen.DataHandler.CDate(mclsDocs.DocDate).AddDays(8);
                    clsAppointments.Remind = ZallaFen.DataHandler.CDate(clsAppointments.Begins).AddMinutes(-5);
                    clsAppointments.Ends = ZallaFen.DataHandler.CDate(clsAppointments.Begins).AddMinutes(5);
                    clsAppointments.Export = false;
                    // A new appointment is linked to the document's address and, through
                    // Zero2Space, to the recipient's contact id.
                    clsFrm.RecordAdd(clsAppointments, mclsDocs.IdAdress.ToString(), ZallaFen.DataHandler.Zero2Space(mclsDocs.Recipients.IdContact));
                }
                else
                {
                    clsFrm.RecordReadAndDisplay(clsAppointments.ID.ToString(), ExHandler.enuExHandling.Ok);
                    clsFrm.RecordEdit();
                }
                // The dialog is modal, so the form can be disposed right after it closes.
                clsFrm.ShowDialog();
                clsFrm.Dispose();
            }
            catch (Exception e)
            {
                mclsAppSettings.ExHandler.ShowException(e);
            }
        }

        /// <summary>
        /// Opens the address-history activity linked to this document, using the same lookup key
        /// and clerk rule as AppointmentEdit. A new entry gets the document's IdAdress, a fixed
        /// subject, and a report time of eight days after the document date at 08:00, ending five
        /// minutes later. The form is shown modeless, so this method returns while the user still
        /// edits.
        /// </summary>
        private void ActivityEdit()
        {
            try
            {
                if (mclsDocs.IsNothing)
                {
                    ReadAndDisplayRecord(txtControlID.Text, ExHandler.enuExHandling.Ok);
                }
                if (!ChangesUpdated())
                {
                    return;
                }
                string clerkID;
                if (mclsAppSettings.IsEnterpriseVersion)
                {
                    clerkID = ZallaFen.DataHandler.Zero2Space(mclsDocs.IdClerk);
                }
                else
                {
                    clerkID = "";
                }
                ZenlaVik.Tables.Adress_History clsActivity = new ZenlaVik.Tables.Adress_History(mclsAppSettings.Connection);
                if (!clsActivity.Read2(mclsDocs.IdCompany, mclsDocs.IdDocType, mclsDocs.IdDoc, ExHandler.enuExHandling.Suppress))
                {
                    clsActivity.Add();
                    clsActivity.IdEmployee1 = clerkID;
                    clsActivity.IdAdress = mclsDocs.FieldValGet("IdAdress");
                    clsActivity.ReferToIdCompany = mclsDocs.IdCompany;
                    clsActivity.ReferToIdDocType = mclsDocs.IdDocType;
                    clsActivity.ReferToIdDoc = mclsDocs.IdDoc;
                    DateTime AppDate = ZallaFen.DataHandler.CDate(mclsDocs.DocDate).AddDays(8);
                    // Only the time part of this value is used; its date part is dropped when the
                    // report time is built on the next lines.
                    DateTime AppTime = Convert.ToDateTime("08:00");
                    clsActivity.Subject = "Nachfassen";
                    // The date and time are joined as text and parsed again; both the formatting
                    // and the parsing use the current culture, so they match on one machine.
                    clsActivity.DateOfReport = Convert.ToDateTime(AppDate.ToShortDateString() + " " + AppTime.ToShortTimeString());
                    clsActivity.DateOfReportEnd = ZallaFen.DataHandler.CDate(clsActivity.DateOfReport).AddMinutes(5);
                }
                else
                {
                    // An existing entry is put into edit mode before it is handed to the form.
                    clsActivity.Edit();
                }
                frmAdressHistory frmEdit = new frmAdressHistory(mclsAppSettings, clsActivity);
                frmEdit.Show();
            }
            catch (Exception e)
            {
                mclsAppSettings.ExHandler.ShowException(e);
            }
        }

        /// <summary>
        /// Returns the current document id as a string, or "0" when it cannot be obtained. An empty
        /// or zero id means the record is unsaved, so it is saved here with exceptions suppressed.
        /// After a save the modified flags are cleared. If the document was in any edit mode before
        /// the save, RecordEdit puts it back into edit mode. The edit mode is captured before the
        /// save so that the earlier mode can be restored.
        /// </summary>
        private string GetCurrentIdDoc()
        {
            string sIdDoc = "0";
            try
            {
                ZallaFen.TableHandler.enuEditModes enEditMode = mclsDocs.EditMode;
                sIdDoc = ZallaFen.DataHandler.CString(mclsDocs.IdDoc);
                if (sIdDoc == "" || sIdDoc == "0")
                {
                    if (!RecordUpdate(ExHandler.enuExHandling.Suppress))
                    {
                        return "0";
                    }
                    else
                    {
                        IsModified = false;
                        if (enEditMode != TableHandler.enuEditModes.None)
                        {
                            RecordEdit();
                        }
                        sIdDoc = ZallaFen.DataHandler.CString(mclsDocs.IdDoc);
                    }
                }
            }
            catch (Exception e)
            {
                // After an exception, the id read before the failure is still returned, which may
                // be "0".
                mclsAppSettings.ExHandler.ShowException(e);
            }
            return sIdDoc;
        }

        /// <summary>
        /// For every selected attachment, passes Routines.FilePath of the path stored in the item's
        /// tag to ExecProgram. Nothing happens when the document is not updateable.
        /// </summary>
        private void AttachmentShowExplorer()
        {
            try
            {
                if (mclsDocs.IsUpdateable)
                {
                    for (int ix = 0; ix < lvwAttachments.Items.Count; ix++)
                    {
                        if (lvwAttachments.Items[ix].Selected)
                        {
                            ZallaFen.RoutinesWin32.ExecProgram(ZallaFen.Routines.FilePath(((ParamString)lvwAttachments.Items[ix].Tag).GetValue("Path").ToString()), "", false);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                mclsAppSettings.ExHandler.ShowException(e);
            }
        }

        private void AttachmentInsert()
        {
            try
            {
                if (!mclsDocs.IsUpdateable)
                {
                    return;
                }
                // A new document is saved first so that IdDoc below is a real key; if that save
                // fails, no file is linked.
                if (GetCurrentIdDoc() == "0")
                {
                    return;
                }
                // Lets the user choose several existing files at once, with no type filter.
                openFileDialog1.Title = "Dateianhang";
                openFileDialog1.Filter = "Alle Dateien (*.*)|*.*";
                openFileDialog1.CheckFileExists = true;
                openFileDialog1.Multiselect = true;
                if (openFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    for (int ix = 0; ix < openFileDialog1.FileNames.Length; ix++)
                    {
                        bool bFound = false;
                        // A chosen file is skipped when its path, compared in lower case, already
                        // equals the Path stored in any listed item; choosing the same file twice
                        // therefore adds it only once.
                        for (int c = 0; c < lvwAttachments.Items.Count; c++)
                        {
                            if (openFileDialog1.FileNames[ix].ToLower() == ((ParamString)lvwAttachments.Items[c].Tag).GetValue("Path").ToString().ToLower())
                            {
                                bFound = true;
                                break;
                            }
                        }
                        if (!bFound)
                        {
                            // Key field names and key values are joined with "|" in the same
                            // order, for example "IdDoc|IdDocType|IdCompany" with "42|3|1". The
                            // returned string becomes the stored Path of the new list item.
                            string returnValue = AppRoutines.LinkExternalFile(mclsAppSettings, mclsFileAttachments, openFileDialog1.FileNames[ix], mclsDocs.Tablename, "IdDoc|IdDocType|IdCompany", mclsDocs.IdDoc.ToString() + "|" + mclsDocs.IdDocType.ToString() + "|" + mclsDocs.IdCompany.ToString(), "Docs");

                            ListViewAttachmentsAddItem(returnValue, "");
                            IsModified = true;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                mclsAppSettings.ExHandler.ShowException(e);
            }
        }

        /// <summary>
        /// Copies the attachment to the path chosen in the save dialog and overwrites an existing
        /// file there. Cancelling the dialog copies nothing, and copy errors are shown to the user.
        /// </summary>
        private void AttachmentSave(string sourceFileName, string defaultFileName)
        {
            try
            {
                saveFileDialog1.Title = "Dateianhang speichern";
                saveFileDialog1.FileName = defaultFileName;
                saveFileDialog1.RestoreDirectory = true;
                if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    File.Copy(sourceFileName, saveFileDialog1.FileName, true);
                }
            }
            catch (Exception e)
            {
                mclsAppSettings.ExHandler.ShowException(e);
            }
        }

        /// <summary>
        /// Adds an item with an empty content id.
        /// </summary>
        public void ListViewAttachmentsAddItem(string path, string displayName)
        {
            ListViewAttachmentsAddItem(path, displayName, "");
        }

        /// <summary>
        /// Picks the icon from the lower-cased file extension, grouping related extensions onto one
        /// icon and using "unknown" for the rest. The size text uses integer division, so 3,500,000
        /// bytes shows "3 Mb", 2,048 bytes shows "2 Kb", and exactly 1,024 bytes stays "1024
        /// bytes". A missing file shows "?". An empty displayName falls back to the file name.
        /// </summary>
        public void ListViewAttachmentsAddItem(string path, string displayName, string contentId)
        {
            int imageIndex;
            switch (Routines.FileExtension(path).ToLower())
            {
                case "bat":
                case "exe":
                case "vbs":
                    imageIndex = SDImages.ImageLoader.GetImageIndexFromList(lstFileTypes, "exe", false);
                    break;
                case "html":
                case "htm":
                case "xml":
                case "css":
                    imageIndex = SDImages.ImageLoader.GetImageIndexFromList(lstFileTypes, "html", false);
                    break;
                case "bmp":
                case "gif":
                case "jpg":
                case "png":
                case "tiff":
                case "tif":
                    imageIndex = SDImages.ImageLoader.GetImageIndexFromList(lstFileTypes, "image", false);
                    break;
                case "txt":
                    imageIndex = SDImages.ImageLoader.GetImageIndexFromList(lstFileTypes, "text", false);
                    break;
                case "zip":
                    imageIndex = SDImages.ImageLoader.GetImageIndexFromList(lstFileTypes, "zip", false);
                    break;
                case "pdf":
                    imageIndex = SDImages.ImageLoader.GetImageIndexFromList(lstFileTypes, "pdf", false);
                    break;
                case "doc":
                case "docx":
                    imageIndex = SDImages.ImageLoader.GetImageIndexFromList(lstFileTypes, "word", false);
                    break;
                case "xls":
                case "xlsx":
                case "xlsm":
                case "csv":
                    imageIndex = SDImages.ImageLoader.GetImageIndexFromList(lstFileTypes, "excel", false);
                    break;
                default:
                    imageIndex = SDImages.ImageLoader.GetImageIndexFromList(lstFileTypes, "unknown", false);
                    break;
            }
            string fileSize;
            FileInfo f = new FileInfo(path);
            if (f.Exists)
            {
                if (f.Length > 1048576)
                {
                    fileSize = ZallaFen.DataHandler.FormatValue(f.Length / 1048576, "#,###") + " Mb";
                }
                else if (f.Length > 1024)
                {
                    fileSize = ZallaFen.DataHandler.FormatValue(f.Length / 1024, "#,###") + " Kb";
                }
                else
                {
                    fileSize = Convert.ToString(f.Length) + " bytes";
                }
            }
            else
            {
                fileSize = "?";
            }
            if (displayName == "")
            {
                displayName = f.Name;
            }
            ListViewItem item = lvwAttachments.Items.Add(displayName + " (" + fileSize + ")", imageIndex);

            // The tag keeps the full path and the content id, which the explorer, duplicate check
            // and other code read back through GetValue.
            ParamString s = new ParamString("");
            s.SetValue("Path", path);
            s.SetValue("ContentID", contentId);
            item.Tag = s;
        }

        /// <summary>
        /// Returns true when the edit may end, and false when the user chooses to keep editing. If
        /// there are changes, Yes saves them and the result of the save decides; No discards them;
        /// any other answer returns false. Only on true is the pending update cancelled and edit
        /// mode left. A document that is not updateable returns true with nothing done.
        /// </summary>
        private bool CancelEdit()
        {
            bool returnValue = true;
            try
            {
                if (mclsDocs.IsUpdateable)
                {
                    if (IsModified)
                    {
                        switch (mclsAppSettings.ExHandler.DlgSaveChanges())
                        {
                            case DialogResult.Yes:
                                returnValue = RecordUpdate(ExHandler.enuExHandling.Cancel);
                                break;
                            case DialogResult.No:
                                returnValue = true;
                                break;
                            default:
                                returnValue = false;
                                break;
                        }
                    }
                    if (returnValue)
                    {
                        mclsDocs.CancelUpdate();
                        SwitchEditMode(false);
                    }
                }
                return returnValue;
            }
            catch (Exception e)
            {
                // On an exception the value reached so far is returned, which is true unless the
                // dialog had already set it to false.
                mclsAppSettings.ExHandler.ShowException(e);
                return returnValue;
            }
        }

        /// <summary>
        /// Writes the company id into text field 101, and into field 102 either the application's
        /// display name or the document id. Errors are ignored.
        /// </summary>
        private void DocumentDisplayID(bool bDemotext)
        {
            try
            {
                SDTextControl1.FieldTextSetF(101, mclsDocs.IdCompany);
                if (bDemotext)
                {
                    SDTextControl1.FieldTextSetF(102, mclsAppSettings.AppDisplayName);
                }
                else
                {
                    SDTextControl1.FieldTextSetF(102, mclsDocs.IdDoc);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Reads the record first if none is loaded and goes on only after ChangesUpdated. In the
        /// demo version, field 102 shows the application name during the export dialog and the
        /// document id again after it returns.
        /// </summary>
        private void DocumentExport()
        {
            try
            {
                if (mclsDocs.IsNothing)
                {
                    ReadAndDisplayRecord(txtControlID.Text, ExHandler.enuExHandling.Ok);
                }
                if (!ChangesUpdated())
                {
                    return;
                }
                if (mclsAppSettings.IsDemoversion)
                {
                    DocumentDisplayID(true);
                }
                SDTextControl1.DlgDocumentExport(saveFileDialog1);
                if (mclsAppSettings.IsDemoversion)
                {
                    DocumentDisplayID(false);
                }
            }
            catch (Exception e)
            {
                mclsAppSettings.ExHandler.ShowException(e);
            }
        }

        public bool ReadAndDisplayRecord(string idDoc, ExHandler.enuExHandling OnEx)
        {
            return ReadAndDisplayRecord(mclsAppSettings.IdCompany, idDoc, OnEx);
        }

        /// <summary>
        /// IdCompany is set before Read, so the document id is looked up within that company. The
        /// read itself uses Ok handling, while the caller's OnEx decides how a failure is reported,
        /// and the method then returns false.
        /// </summary>
        public bool ReadAndDisplayRecord(int idCompany, string idDoc, ExHandler.enuExHandling OnEx)
        {
            try
            {
                mclsDocs.IdCompany = idCompany;
                mclsDocs.Read(idDoc, ExHandler.enuExHandling.Ok);
                RecordDisplay();
                return true;
            }
            catch (Exception e)
            {
                mclsAppSettings.ExHandler.HandleException(e, OnEx);
                return false;
            }
        }

        /// <summary>
        /// byRef chooses between saving the image as a file reference and embedding its data. The
        /// image is resizable, and adding it marks the text as modified.
        /// </summary>
        private void InsertImage(bool byRef)
        {
            try
            {
                TXTextControl.Image img = new TXTextControl.Image();
                ((TXTextControl.FrameBase)img).Sizeable = true;
                if (byRef)
                {
                    img.SaveMode = TXTextControl.ImageSaveMode.SaveAsFileReference;
                }
                else
                {
                    img.SaveMode = TXTextControl.ImageSaveMode.SaveAsData;
                }
                SDTextControl1.TextControl.Images.Add(img, -1);
                SDTextControl1.IsModified = true;
            }
            catch (Exception e)
            {
                mclsAppSettings.ExHandler.ShowException(e);
            }
        }

        /// <summary>
        /// Only the received-mail document type checks for mail. After the check dialog closes and
        /// new mails arrived, the document moves to the last record of the current company and
        /// displays it. If there is no such record, focus goes to the search field.
        /// </summary>
        private void ReceiveEmails()
        {
            try
            {
                if (miIdDocType != (int)DocTypes.EmailRecieved)
                {
                    return;
                }
                frmCheckForEMails frmMail = new frmCheckForEMails(mclsAppSettings);
                frmMail.ShowDialog();
                if (frmMail.miNewMails != 0)
                {
                    mclsDocs.IdCompany = mclsAppSettings.IdCompany;
                    if (mclsDocs.MoveLast(ExHandler.enuExHandling.Cancel))
                    {
                        RecordDisplay();
                    }
                    else
                    {
                        txtSuchfeld.Focus();
                    }
                }
                frmMail.Dispose();
            }
            catch (Exception e)
            {
                mclsAppSettings.ExHandler.ShowException(e);
            }
            finally
            {
                // The status display is cleared even after the early return for other document
                // types, since that return is inside the try block.
                mclsAppSettings.DisplayInfo("");
            }
        }
    }
}
