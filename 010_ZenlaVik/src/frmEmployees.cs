/*
 * A DevExpress form for viewing and editing one employee record at a time. The record lives in the
 * shared `mclsAppSettings.Employees` object. The browse/edit cycle works like this: `RecordAdd`,
 * `RecordEdit`, `RecordCopy` and `RecordDelete` first save or discard pending changes through
 * `CancelEdit` or `ChangesUpdated`. They then change the table object's mode and call
 * `RecordDisplay`, which pushes the record into the controls and refreshes the privacy list and
 * the attachments grid. `SwitchEditMode` is called with false before a mode change and with true
 * afterwards, so the button states follow the table's edit mode. Other features are linking
 * external files or scans to the employee, importing and exporting vCard or QR code data, and
 * dialling phone numbers.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Collections.Generic;
using DevExpress.XtraVerticalGrid;
using DevExpress.XtraEditors.Controls;

using SD = ZallaFen;
using SDC = ZallaFen.Controls.IO;

namespace ZenlaVik
{
    public partial class frmEmployees : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Designer-managed component container; `Dispose` releases it only when disposing is true
        /// and it was created.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Shared application settings; its `Employees` property is the record object every method
        /// here reads and writes, so any other holder of the same `AppSettings` sees the same
        /// record state.
        /// </summary>
        private AppSettings mclsAppSettings;
        /// <summary>
        /// Manual change flag behind the `IsModified` setter; it is combined with the screen
        /// handler's own change detection and reset to false after entering edit mode.
        /// </summary>
        private bool mbEditFlag;
        private bool mbHasUnsavedPicture;
        private ZenlaVik.Tables.Cities mclsCities;
        /// <summary>
        /// Created once in the constructor; `RecordDisplay` marks it empty (`IsNothing = true`)
        /// each time a record is shown, so attachment state is not carried from one employee to the
        /// next.
        /// </summary>
        private ZenlaVik.Tables.FileAttachments mclsFileAttachments;

        private System.Windows.Forms.Panel pnlDatas;
        private SDC.SDTextBox ptxtSurname;
        private System.Windows.Forms.Label lblSurname;
        private SDC.SDTextBox ptxtForename;
        private System.Windows.Forms.Label lblForename;
        private SDC.SDTextBox ptxtShortcut;
        private System.Windows.Forms.Label lblShortcut;
        private System.Windows.Forms.Label lblIdCountry;
        private SDC.SDTextBox ptxtZip;
        private System.Windows.Forms.Label lblZipCity;
        private SDC.SDCombiBox pcbiIdCountry;
        private SDC.SDTextBox ptxtStreet;
        private System.Windows.Forms.Label lblStreeet;
        private SDC.SDTextBox ptxtId;
        private System.Windows.Forms.Label lblId;
        private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
        private DevExpress.XtraTab.XtraTabPage TabPageDatas;
        private DevExpress.XtraEditors.PanelControl panelControl2;
        private DevExpress.XtraTab.XtraTabPage TabPageNotices;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private SDC.SDMultiLineTextBox ptxtNotice;
        private SDC.SDTextBox ptxtSender;
        private System.Windows.Forms.Label label1;
        private SDC.SDTextBox ptxtPhonePrivate;
        private System.Windows.Forms.Label lblPhonePrivate;
        private SDC.SDTextBox ptxtPhoneBusiness;
        private System.Windows.Forms.Label lblPhoneBusiness;
        private SDC.SDTextBox ptxteMailPrivat;
        private SDC.SDTextBox ptxteMailBusiness;
        private SDC.SDTextBox ptxtCellPhonePrivat;
        private SDC.SDTextBox ptxtCellPhoneBusiness;
        private System.Windows.Forms.Label lbleMailPrivat;
        private System.Windows.Forms.Label lbleMailBusiness;
        private System.Windows.Forms.Label lblCellPhonePrivat;
        private System.Windows.Forms.Label lblCellPhoneBusiness;
        private SDC.SDTextBox ptxtPOP3Password;
        private System.Windows.Forms.Label lblPOP3Password;
        private SDC.SDTextBox ptxtPOP3ServerLogin;
        private System.Windows.Forms.Label lblPOP3ServerLogin;
        private SDC.SDTextBox ptxtPassword;
        private System.Windows.Forms.Label lblPassword;
        private DevExpress.XtraEditors.PanelControl panelControl3;
        private DevExpress.XtraEditors.PanelControl panelControl4;
        private SDC.SDCalcEdit ptxtCostingPerHour;
        private System.Windows.Forms.Label lblCostingPerHour;
        private SDC.SDTextBox ptxtBankname;
        private System.Windows.Forms.Label lblBankname;
        private System.Windows.Forms.Label lblDateOfDischarge;
        private System.Windows.Forms.Label lblDateOfEntrance;
        private DevExpress.XtraTab.XtraTabPage TabPageEmail;
        private DevExpress.XtraTab.XtraTabPage TabPageEntry;
        private DevExpress.XtraEditors.SimpleButton btnDelete;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private SDC.SDTextBox txtSuchfeld;
        private DevExpress.XtraEditors.SimpleButton btnCheck;
        private DevExpress.XtraEditors.SimpleButton btnNext;
        private DevExpress.XtraEditors.SimpleButton btnPrevious;
        private DevExpress.XtraEditors.SimpleButton btnNew;
        private DevExpress.XtraEditors.SimpleButton btnSearch;
        private DevExpress.XtraEditors.SimpleButton btnEdit;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.SimpleButton btnCopy;
        private DevExpress.XtraTab.XtraTabPage TabPagePictures;
        private SD.Controls.SDPictureBox psPictureBox1;
        private System.Windows.Forms.Label lblPicturePath;
        private DevExpress.XtraEditors.SimpleButton cmdRemovePicture;
        private DevExpress.XtraEditors.SimpleButton cmdAddPicture;
        private DevExpress.XtraEditors.SimpleButton cmdSavePicture;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private DevExpress.XtraEditors.SimpleButton cmdNextPicture;
        private DevExpress.XtraEditors.SimpleButton cmdPreviousPicture;
        private System.Windows.Forms.Label lblPictureIndex;
        private System.Windows.Forms.Label lblPictureDescription;
        private SDC.SDMultiLineTextBox ptxtPictureDescription;
        private DevExpress.XtraEditors.CheckEdit chkFitToPicture;
        private DevExpress.XtraEditors.GroupControl groupControlEmail;
        private DevExpress.XtraEditors.GroupControl groupControl1;
        private DevExpress.XtraEditors.GroupControl groupControlPersonal;
        private System.Windows.Forms.Label label3;
        private DevExpress.XtraEditors.GroupControl groupControlCommunication;
        private DevExpress.XtraEditors.PanelControl panelControl5;
        private DevExpress.XtraEditors.GroupControl groupControlInternal;
        private System.Windows.Forms.Label label5;
        private SDC.SDTextBox ptxtLocation;
        private System.Windows.Forms.Label label2;
        private DevExpress.XtraEditors.GroupControl groupControlBank;
        private SDC.SDCombiBox pcbiIdDepartment;
        private DevExpress.XtraEditors.LabelControl lblMustFill;
        private DevExpress.XtraTab.XtraTabPage TabPageExternalDocuments;
        private DevExpress.XtraEditors.PanelControl panelControl6;
        private DevExpress.XtraGrid.GridControl grdExternalDocuments;
        private DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView GridViewExternal;
        private DevExpress.XtraGrid.Views.BandedGrid.SDGridBand gridBandExternal;
        private DevExpress.XtraEditors.SimpleButton btnDelete1;
        private DevExpress.XtraEditors.SimpleButton btnEdit1;
        private DevExpress.XtraEditors.SimpleButton btnNew1;
        private DevExpress.XtraEditors.GroupControl groupOthers;
        private System.Windows.Forms.Label label6;
        private SDC.SDTextBox ptxtBanknumber;
        private System.Windows.Forms.Label lblBanknumber;
        private SDC.SDTextBox ptxtAccountingNumber;
        private System.Windows.Forms.Label lablAccountingNumber;
        private SDC.SDTextBox ptxtSocialInsuranceNumber;
        private System.Windows.Forms.Label lblSocialInsuranceNumber;
        private SDC.SDComboBox pcmbCity;
        private SDC.SDCheckBox pchkShowToday;
        private DevExpress.XtraEditors.SimpleButton btnCheckIban;
        private SDC.SDCheckBox pchkShowPrivacyRequest;
        private DevExpress.XtraTab.XtraTabPage TabPagePrivacy;
        private DevExpress.XtraEditors.PanelControl panelControl7;
        private DevExpress.XtraEditors.GroupControl grpPrivacyPermission;
        private SDC.SDCheckedListBoxControl lvwPrivacyPermission;
        private DevExpress.XtraEditors.SimpleButton btnScanner;
        private DevExpress.XtraBars.PopupMenu popupMenuAdditionalFunctions;
        private DevExpress.XtraBars.BarSubItem barItemImport;
        private DevExpress.XtraBars.BarLargeButtonItem barItemVCardImport;
        private DevExpress.XtraBars.BarSubItem barItemExport;
        private DevExpress.XtraBars.BarLargeButtonItem barItemVCardExport;
        private DevExpress.XtraBars.BarManager barManagerAdditionalFunctions;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraEditors.DropDownButton btnInfo;
        private DevExpress.XtraBars.BarLargeButtonItem barItemQRCodeExport;
        private SD.Controls.SDDateTimePicker pdatBirthday;
        private SD.Controls.SDDateTimePicker pdatDateOfDischarge;
        private SD.Controls.SDDateTimePicker pdatDateOfEntrance;
        private SDC.SDCheckBox pchkInActive;

        /// <summary>
        /// Current employee key as text. "0" makes `RecordAdd` take a free ID. `RecordDisplay`
        /// overwrites it with the shown record's ID, or "" while that record is new. The
        /// parameterless `ReadAndDisplayRecord` reads by this value.
        /// </summary>
        public string sEmployeeID = "0";

        /// <summary>
        /// The saved form dimensions are applied before `InitializeComponent` and `SetupForm` runs
        /// after it. The current user ID is copied onto the `Employees` table object before any
        /// record is loaded.
        /// </summary>
        public frmEmployees(AppSettings clsX)
        {
            

            mclsAppSettings = clsX;

            // Formatdimensionen aus den ApplicationSettings holen
            mclsAppSettings.SetFormValues(this);

            InitializeComponent();
            mclsAppSettings.SetupForm(this);

            mclsAppSettings.Employees.UserId = mclsAppSettings.UserId;
            mclsFileAttachments = new ZenlaVik.Tables.FileAttachments(mclsAppSettings.Connection);
        }

        /// <summary>
        /// Returns the same `Employees` object the form works on, so callers see and affect the
        /// record being edited here.
        /// </summary>
        public ZenlaVik.Tables.Employees Employee
        {
            get
            {
                return mclsAppSettings.Employees;
            }
        }

        /// <summary>
        /// True when either the manual flag is set or the screen handler reports changed controls;
        /// the setter writes only the flag, so setting false cannot hide changes the screen handler
        /// detects.
        /// </summary>
        private bool IsModified
        {
            // Ist das formular geändert wurden ?
            get
            {
                return mbEditFlag || SD.ScreenHandler.IsModified(this);
            }
            set
            {
                // Einstellung vom ButtonEdit - können auch von Code aufgerufen werden
                mbEditFlag = value;
            }
        }

        /// <summary>
        /// Index of the first selected row in the attachments grid, or -1 when the lookup throws,
        /// such as when nothing is selected; callers treat -1 as "no row".
        /// </summary>
        private int CurrentRowExternal
        {
            get
            {
                int currow;
                try
                {
                    currow = SD.SDGridHelper.SelectedRowIndex(grdExternalDocuments)[0];
                    return currow;
                }
                catch (Exception)
                {
                    return -1;
                }
            }
            set
            {
                SD.SDGridHelper.SetSelectedRowIndex(grdExternalDocuments, value);
            }
        }

        /// <summary>
        /// Supplies the custom border painter, built with the global default WinForms font name.
        /// </summary>
        protected override DevExpress.Skins.XtraForm.FormPainter CreateFormBorderPainter()
        {
            return new ZallaFen.XtraFormPainter(this, base.LookAndFeel, SD.GlobalSettings.WinFormsDefaultFontName);
        }

        #region "Methoden für die Anrufe"

        /// <summary>
        /// Does nothing when no record is loaded or the number is null or empty. Otherwise the
        /// configured leading characters are prepended before `CPhoneNumber` formats the number,
        /// e.g. leading "0" and number "123" give "0123". The `Email_UseConsolidate` setting then
        /// picks Consolidate or TAPI for the call; failures are shown, not thrown.
        /// </summary>
        private void MakeCall(string sTelephoneNumber)
        {
            try
            {
                if (mclsAppSettings.Employees.IsNothing)
                {
                    return;
                }
                if (!string.IsNullOrEmpty(sTelephoneNumber))
                {
                    if (mclsAppSettings.IniValues.Email_UseConsolidate)
                    {
                        SD.Consolidate.MakeCall(SD.DataHandler.CPhoneNumber(mclsAppSettings.IniValues.TelephoneTAPILeadingChars + sTelephoneNumber));
                    }
                    else
                    {
                        SD.RoutinesWin32.TAPI.MakeCall(SD.DataHandler.CPhoneNumber(mclsAppSettings.IniValues.TelephoneTAPILeadingChars + sTelephoneNumber));
                    }
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }
        #endregion
        #region "Privacy"

        /// <summary>
        /// Runs only when the privacy module is installed; fills the checked list for this
        /// employee's ID, then colours it as editable whenever the table is in any mode other than
        /// Browse.
        /// </summary>
        private void DisplayPrivacy()
        {
            try
            {
                if (mclsAppSettings.IsPrivacyModulInstalled)
                {
                    mclsAppSettings.Employees.Privacy_Permission.FillListPrivacy(lvwPrivacyPermission, mclsAppSettings.Employees.ID.ToString(), Tables.Privacy_Permissions.enuTypeOfContact.Employee);

                    // Kontrolle auf Editieren setzen 
                    SD.ScreenHandler.SetForeColors(lvwPrivacyPermission, mclsAppSettings.Employees.EditMode != SD.TableHandler.enuEditModes.Browse);
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        #endregion

        #region "External documents"

        /// <summary>
        /// Needs a selected grid row. The attachment is then read by the focused row's `IdAuto`
        /// into a fresh `FileAttachments` instance and opened for viewing or editing. The grid is
        /// reloaded only when the DMS module is installed, because that path changes the stored
        /// record.
        /// </summary>
        private void DisplayExternalFile(bool bEdit)
        {
            try
            {
                if (CurrentRowExternal != -1)
                {
                    Tables.FileAttachments mctbl = new Tables.FileAttachments(mclsAppSettings.Connection);
                    string strNr = GridViewExternal.GetFocusedRowCellValue("IdAuto").ToString();
                    mctbl.Read(strNr, SD.ExHandler.enuExHandling.Exception);
                    AppRoutines.EditExternalFile(mclsAppSettings, mctbl, mclsAppSettings.IsDMSModulInstalled, bEdit);
                    // If installed then record is copied to DMS
                    if (mclsAppSettings.IsDMSModulInstalled)
                    {
                        FillGrid(mclsAppSettings.Employees.ParamString);
                    }
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Requires a loaded record. The dialog allows several existing files; each chosen file is
        /// linked to this employee via its table name, key field "ID" and current ID. The grid is
        /// reloaded once after all links, and a cancelled dialog changes nothing.
        /// </summary>
        private void LinkExternalFiles()
        {
            try
            {
                if (!mclsAppSettings.Employees.IsNothing)
                {
                    openFileDialog1.Title = "Externe Datei";
                    openFileDialog1.Filter = "Alle Dateien (*.*)|*.*";
                    openFileDialog1.CheckFileExists = true;
                    openFileDialog1.Multiselect = true;
                    openFileDialog1.FileName = "";
                    if (openFileDialog1.ShowDialog() == DialogResult.OK)
                    {
                        Tables.FileAttachments mctbl = new Tables.FileAttachments(mclsAppSettings.Connection);
                        for (int i = 0; i <= openFileDialog1.FileNames.Length - 1; i++)
                        {
                            AppRoutines.LinkExternalFile(mclsAppSettings, mctbl, openFileDialog1.FileNames[i], mclsAppSettings.Employees.Tablename, "ID", mclsAppSettings.Employees.ID.ToString(), "Employees");
                        }
                        FillGrid(mclsAppSettings.Employees.ParamString);
                    }
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Stops when no record is loaded or the document-management licence check fails. Each
        /// returned scan is linked like a chosen file, and the grid is reloaded only when at least
        /// one scan came back.
        /// </summary>
        private void LinkFromScanner()
        {
            try
            {
                if (mclsAppSettings.Employees.IsNothing)
                {
                    return;
                }
                if (!mclsAppSettings.DemoLicenceHandler("Dokumentenmanagement"))
                {
                    return;
                }

                List<SDScanner.ScanFile> files = AppRoutines.GetScanFiles(mclsAppSettings.OpticalStyle);
                if (files.Count > 0)
                {
                    Tables.FileAttachments mctbl = new Tables.FileAttachments(mclsAppSettings.Connection);
                    for (int i = 0; i < files.Count; i++)
                    {
                        AppRoutines.LinkExternalFile(mclsAppSettings, mctbl, files[i], mclsAppSettings.Employees.Tablename, "ID", mclsAppSettings.Employees.ID.ToString(), "Employees");
                    }
                    FillGrid(mclsAppSettings.Employees.ParamString);
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        #endregion
        #region "Export Employee to VCard or QRCode"

        /// <summary>
        /// Exports only a loaded record whose ID converts to a non-empty string.
        /// </summary>
        private void ExportEmployee()
        {
            try
            {
                if (!mclsAppSettings.Employees.IsNothing &&  !String.IsNullOrEmpty(SD.DataHandler.CString(mclsAppSettings.Employees.ID)))
                {
                    AppRoutines.Export2VCard(mclsAppSettings.Employees);
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }
        /// <summary>
        /// Same guard as the vCard export: a loaded record with a non-empty ID string.
        /// </summary>
        private void ExportEmployeeQRCode()
        {
            try
            {
                if (!mclsAppSettings.Employees.IsNothing && !String.IsNullOrEmpty(SD.DataHandler.CString(mclsAppSettings.Employees.ID)))
                {
                    AppRoutines.Export2QRCode(mclsAppSettings.Employees);
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        #endregion
        #region "Import Employee from VCard"

        /// <summary>
        /// With no record or an empty ID, the vCard is imported straight into the current table
        /// object. Otherwise the user chooses: Yes overwrites the current record and No opens a new
        /// one. No first saves pending changes when the record is updateable and aborts if that
        /// save fails. Cancel ends with no change.
        /// </summary>
        private void ImportEmployee()
        {
            try
            {
                bool bOK = false;
                if (mclsAppSettings.Employees.IsNothing || String.IsNullOrEmpty(SD.DataHandler.CString(mclsAppSettings.Employees.ID)))
                {
                    bOK = AppRoutines.ImportFromVCard(mclsAppSettings.Employees);
                }
                else
                {
                    string sQuestion = "Wollen Sie die aktuelle Adresse überschreiben (Ja) oder eine neue Adresse anlegen (Nein) ?";
                    DialogResult iReply = mclsAppSettings.DisplayDialog(sQuestion, "Adresse überschreiben ?", MessageBoxButtons.YesNoCancel);
                    switch (iReply)
                    {
                        case DialogResult.Yes:
                            break;

                        case DialogResult.No:
                            if (mclsAppSettings.Employees.IsUpdateable)
                            {
                                if (!RecordUpdate())
                                    return;
                            }

                            mclsAppSettings.Employees.Add();
                            break;

                        case DialogResult.Cancel:
                            return;
                    }

                    bOK = AppRoutines.ImportFromVCard(mclsAppSettings.Employees);
                }

                // After a successful import an empty ID gets a free one, the record is saved if
                // updateable, and it is re-read by ID so the form shows the stored values.
                if (bOK)
                {
                    if (String.IsNullOrEmpty(mclsAppSettings.Employees.ID.ToString()))
                    {
                        mclsAppSettings.Employees.ID = mclsAppSettings.Employees.FreeId;
                    }

                    if (mclsAppSettings.Employees.IsUpdateable)
                    {
                        mclsAppSettings.Employees.Update();
                    }
                    ReadAndDisplayRecord(mclsAppSettings.Employees.ID.ToString(), SD.ExHandler.enuExHandling.Exception);
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }
        #endregion

        #region "Grid routines"

        /// <summary>
        /// Lists the attachments whose source is this employee. An empty "ID" parameter returns
        /// without touching the grid. The ID is quoted with single quotes doubled, e.g. O'B becomes
        /// 'O''B'. The grid is hidden while its data source is replaced and shown again afterwards.
        /// </summary>
        private void FillGrid(SD.ParamString ps)
        {
            try
            {
                if (ps.GetValue("ID").ToString()=="")
                    return;

                DataSet dst1 = new DataSet();
                string sSQL = ZenlaVik.Tables.FileAttachments.GetSqlSelect(false, mclsAppSettings.mDatabaseType);
                sSQL += "\tWHERE SourceTable='tblEmployees' AND SourceField='ID' AND SourceId='" + ps.GetValue("ID").ToString().Replace("'", "''") + "'"; 
                SD.DBConnection.SDDBConnection.GetAdapter(mclsAppSettings.Connection, sSQL).Fill(dst1);

                grdExternalDocuments.Visible = false;
                grdExternalDocuments.DataSource = dst1.Tables[0];
                grdExternalDocuments.Visible = true;
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        #endregion

        /// <summary>
        /// The form's values are written back to the settings before the components are disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Form-Werte in ApplicationSettings schreiben
            mclsAppSettings.SetIniFormValues(this);

            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region "Record handling"

        /// <summary>
        /// `CancelEdit` must succeed first, or a declined or failed save leaves the form as it is.
        /// The ID is chosen after `Add`: `sEmployeeID` is kept only if `CheckId` accepts it, no
        /// record with it exists, and it is not "0". "17", valid and unused, stays 17; "0", an
        /// existing 17 or an invalid value all get `FreeId`.
        /// </summary>
        private void RecordAdd()
        {
            try
            {
                if (!CancelEdit())
                {
                    return;
                }

                SwitchEditMode(false);
                mclsAppSettings.Employees.Add();
                if (mclsAppSettings.Employees.CheckId(sEmployeeID, SD.ExHandler.enuExHandling.None))
                {
                    if (!mclsAppSettings.Employees.Exists(sEmployeeID, SD.ExHandler.enuExHandling.None))
                    {
                        if (sEmployeeID == "0")
                        {
                            mclsAppSettings.Employees.ID = mclsAppSettings.Employees.FreeId;
                        }
                        else
                        {
                            mclsAppSettings.Employees.ID = sEmployeeID;
                        }
                    }
                    else
                    {
                        mclsAppSettings.Employees.ID = mclsAppSettings.Employees.FreeId;
                    }
                }
                else
                {
                    mclsAppSettings.Employees.ID = mclsAppSettings.Employees.FreeId;
                }

                // The record is displayed before edit mode is switched on, and the change flag is
                // cleared last so displaying the new values does not count as a user change.
                RecordDisplay();
                SwitchEditMode(true);
                IsModified = false;
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Returns true when the current record can be given up. Nothing is asked unless the record
        /// is updateable and modified; then Yes saves (the result depends on the save), No
        /// discards, and any other answer returns false. If an exception is shown, the value of
        /// `bOK` at that point is returned.
        /// </summary>
        private bool CancelEdit()
        {
            bool bOK = true;

            try
            {
                if (mclsAppSettings.Employees.IsUpdateable)
                {
                    if (IsModified)
                    {
                        switch (mclsAppSettings.ExHandler.DlgSaveChanges())
                        {
                            case DialogResult.Yes:
                                bOK = RecordUpdate();
                                break;

                            case DialogResult.No:
                                bOK = true;
                                break;

                            default:
                                bOK = false;
                                break;
                        }
                    }

                    // Only after a Yes whose save succeeded, or a No, is the pending update
                    // cancelled and the form returned to browse mode.
                    if (bOK)
                    {
                        // A new record given up leaves no values behind: the form is cleared
                        // completely rather than left showing stale values.
                        if (mclsAppSettings.Employees.EditMode == SD.TableHandler.enuEditModes.IsNew)
                        {
                            FormClear();
                        }
                        mclsAppSettings.Employees.CancelUpdate();
                        SwitchEditMode(false);
                    }
                }

                return bOK;
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
                return bOK;
            }
        }

        /// <summary>
        /// Returns true when nothing needs saving: no record, not updateable, or an unchanged
        /// record in Edit mode. A record in any other mode, such as a new one, always triggers the
        /// save prompt. Only a Yes with a successful save returns true; other answers and
        /// exceptions return false.
        /// </summary>
        private bool ChangesUpdated()
        {
            try
            {
                if (mclsAppSettings.Employees.IsNothing || !mclsAppSettings.Employees.IsUpdateable)
                {
                    return true;
                }
                if (!mclsAppSettings.Employees.IsModified && mclsAppSettings.Employees.EditMode == SD.TableHandler.enuEditModes.Edit)
                {
                    return true;
                }

                if (mclsAppSettings.ExHandler.DlgFirstSaveChanges() == DialogResult.Yes)
                {
                    return RecordUpdate();
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
                return false;
            }
        }

        /// <summary>
        /// Drops the pending update, marks the table empty, blanks all controls, resets the title
        /// and goes back to browse mode; any exception is swallowed so clearing cannot interrupt
        /// the caller.
        /// </summary>
        private void FormClear()
        {
            try
            {
                mclsAppSettings.Employees.CancelUpdate();
                mclsAppSettings.Employees.IsNothing = true;
                SD.ScreenHandler.ControlClear(this);
                FormDisplayTitle();
                SwitchEditMode(false);
            }
            catch (Exception)
            {
                // Nichts machen
            }
        }

        /// <summary>
        /// The title is the translated base text. When a record is loaded, brackets are added
        /// holding the surname and forename, and a new record shows empty brackets "[]".
        /// </summary>
        private void FormDisplayTitle()
        {
            // Forumla-Titel bestimmen
            string strTitle = mclsAppSettings.Translate("Mitarbeiter");
            if (!mclsAppSettings.Employees.IsNothing)
            {
                strTitle += " [";
                if (mclsAppSettings.Employees.EditMode != SD.TableHandler.enuEditModes.IsNew)
                {
                    strTitle += mclsAppSettings.Employees.SurnameForename;
                }
                strTitle += "]";
            }
            this.Text = strTitle;
        }

        /// <summary>
        /// The Shortcut field is checked as a login: an empty value passes. The lookup uses a
        /// separate `Employees` instance so the loaded record is untouched. A conflict exists only
        /// when another record with a different ID has this login; finding the current record
        /// itself is fine.
        /// </summary>
        private bool CheckLogin(bool bDoMessage)
        {
            bool bOK = true;

            try
            {
                if (mclsAppSettings.Employees.IsNothing)
                {
                    return false;
                }

                if (!string.IsNullOrEmpty(ptxtShortcut.Text))
                {
                    string strOldId = mclsAppSettings.Employees.ID.ToString();
                    var mct = new ZenlaVik.Tables.Employees(mclsAppSettings.Connection);
                    bool dbExists = mct.Read2(ptxtShortcut.Text, SD.ExHandler.enuExHandling.None);
                    if (dbExists == true && mct.ID.ToString() != strOldId)
                    {
                        bOK = false;
                        if (bDoMessage)
                        {
                            // Meldung, das Login bereits vorhanden ist
                            string strMsg = "Dieses Login ist bereits vorhanden !" + Environment.NewLine + "Bitte verwenden Sie ein anderes Login.";
                            mclsAppSettings.DisplayMessage(strMsg);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // On an internal exception `bOK` stays true, so a failed lookup does not block the
                // login.
                mclsAppSettings.HandleInternalException(ex);
            }

            return bOK;
        }

        /// <summary>
        /// With no record loaded, the record for `sEmployeeID` is read first. Pending changes must
        /// be saved or the delete stops; the form is cleared only when `Delete` reports success.
        /// </summary>
        private void RecordDelete()
        {
            try
            {
                if (mclsAppSettings.Employees.IsNothing)
                {
                    ReadAndDisplayRecord(SD.ExHandler.enuExHandling.Exception);
                }
                if (!ChangesUpdated())
                {
                    return;
                }

                if (mclsAppSettings.Employees.Delete(true))
                {
                    FormClear();
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Same preamble as delete. The table enters Edit between two `SwitchEditMode` calls, and
        /// the flag is reset so entering edit mode is not itself a change.
        /// </summary>
        private void RecordEdit()
        {
            try
            {
                if (mclsAppSettings.Employees.IsNothing)
                {
                    ReadAndDisplayRecord(SD.ExHandler.enuExHandling.Exception);
                }
                if (!ChangesUpdated())
                {
                    return;
                }

                SwitchEditMode(false);
                mclsAppSettings.Employees.Edit();
                SwitchEditMode(true);
                IsModified = false;
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// After the usual preamble the form is put in browse mode and the user is asked for the
        /// copy's ID. On OK the current record is copied under that ID and the copy is read and
        /// shown; otherwise nothing else happens.
        /// </summary>
        private void RecordCopy()
        {
            try
            {
                if (mclsAppSettings.Employees.IsNothing)
                {
                    ReadAndDisplayRecord(SD.ExHandler.enuExHandling.Exception);
                }
                if (!ChangesUpdated())
                {
                    return;
                }

                SwitchEditMode(false);
                var resultNr = AppSettings.DialogCopyRecord();
                if (resultNr.OK)
                {
                    mclsAppSettings.Employees.Copy(resultNr.Text);
                    // Read copied record for editing 
                    ReadAndDisplayRecord(resultNr.Text, SD.ExHandler.enuExHandling.Exception);
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Reads by `sEmployeeID`. The read always throws on failure so the catch runs; `iOnEx`
        /// then decides how the exception handler reports it, and the method returns false.
        /// </summary>
        private bool ReadAndDisplayRecord(SD.ExHandler.enuExHandling iOnEx)
        {
            try
            {
                mclsAppSettings.Employees.Read(sEmployeeID, SD.ExHandler.enuExHandling.Exception);
                RecordDisplay();
                mclsAppSettings.Employees.IsNothing = false;
                return true;
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.HandleException(ex, iOnEx);
                return false;
            }
        }

        /// <summary>
        /// Same as the other overload but reads the given ID instead of `sEmployeeID`.
        /// </summary>
        private bool ReadAndDisplayRecord(string id, SD.ExHandler.enuExHandling iOnEx)
        {
            try
            {
                mclsAppSettings.Employees.Read(id, SD.ExHandler.enuExHandling.Exception);
                RecordDisplay();
                mclsAppSettings.Employees.IsNothing = false;
                return true;
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.HandleException(ex, iOnEx);
                return false;
            }
        }

        /// <summary>
        /// Pushes the loaded record into the controls. `sEmployeeID` is synced first, then the
        /// title and the generic field display are set. The ID and decrypted password are then
        /// written over the generic display. Pictures are reloaded only when their tab is selected,
        /// then privacy and attachments. The finally block focuses the search box even when display
        /// fails.
        /// </summary>
        private bool RecordDisplay()
        {
            try
            {
                ptxtId.Focus();
                // A new record has no ID yet, so sEmployeeID is emptied.
                if (mclsAppSettings.Employees.EditMode == SD.TableHandler.enuEditModes.IsNew)
                {
                    sEmployeeID = "";
                }
                else
                {
                    sEmployeeID = mclsAppSettings.Employees.ID.ToString();
                }
                txtSuchfeld.Focus();
                FormDisplayTitle();
                mclsAppSettings.Employees.DisplayAtForm(this);
                // Screenhandler liefert keine größere zahlen als Integer, deshalb hier manuell
                ptxtId.Text = mclsAppSettings.Employees.ID.ToString();
                // Passwort aus DB lesen und entschlüsseln
                ptxtPassword.Text = mclsAppSettings.Employees.PasswordDecrypted;
                mclsFileAttachments.IsNothing = true;
                if (xtraTabControl1.SelectedTabPage == TabPagePictures)
                {
                    // Damit im Bildanzeigetab auch das erste Bild gezeigt wird
                    MoveToFirstPicture();
                }
                //  Work with Employee.Privacy_Permissions
                DisplayPrivacy();
                FillGrid(mclsAppSettings.Employees.ParamString);
                mclsAppSettings.Employees.IsNothing = false;
                return true;
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
                return false;
            }
            finally
            {
                txtSuchfeld.Focus();
            }
        }

        /// <summary>
        /// Cancel is always enabled. Check and the picture and attachment buttons work only in edit
        /// mode; navigation, search, new, edit and delete work only outside it. Panel and tab
        /// controls follow the same flag, with copying from disabled fields controlled by the ini
        /// setting.
        /// </summary>
        private void SwitchEditMode(bool bAllowEdit)
        {
            try
            {
                btnCancel.Enabled = true;
                btnCheck.Enabled = bAllowEdit;
                btnEdit.Enabled = !bAllowEdit;
                btnNew.Enabled = !bAllowEdit;
                btnNext.Enabled = !bAllowEdit;
                btnPrevious.Enabled = !bAllowEdit;
                btnSearch.Enabled = !bAllowEdit;
                btnDelete.Enabled = !bAllowEdit;
                cmdAddPicture.Enabled = bAllowEdit;
                cmdRemovePicture.Enabled = bAllowEdit;
                cmdSavePicture.Enabled = bAllowEdit;
                btnDelete1.Enabled = bAllowEdit;
                btnNew1.Enabled = bAllowEdit;
                btnScanner.Enabled = bAllowEdit;
                btnEdit1.Enabled = bAllowEdit;

                SearchVisibility();
                SD.ScreenHandler.SetEditMode(pnlDatas, bAllowEdit, mclsAppSettings.IniValues.AllowCopyInDisabledMode);
                SD.ScreenHandler.SetEditMode(xtraTabControl1, bAllowEdit, mclsAppSettings.IniValues.AllowCopyInDisabledMode);
                //  Work with Employee.Privacy_Permissions
                SD.ScreenHandler.SetEditModeCheckedListBox(lvwPrivacyPermission, bAllowEdit);

                // Focus goes to the ID field for editing and to the search box for browsing.
                if (bAllowEdit)
                {
                    ptxtId.Focus();
                }
                else
                {
                    txtSuchfeld.Focus();
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// The search box and its label are hidden while the record is updateable and shown
        /// otherwise; any exception is ignored.
        /// </summary>
        private void SearchVisibility()
        {
            try
            {
                if (mclsAppSettings.Employees.IsUpdateable)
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
            catch (Exception)
            {
            }
        }


        #endregion

    }
}
