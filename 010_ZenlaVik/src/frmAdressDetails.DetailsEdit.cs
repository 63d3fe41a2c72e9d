/*
 * Handles the add, edit and delete actions of the address form's detail area, choosing what to do
 * by the numeric value of the cmbSelection combo box. DetailsEdit either edits contacts inline on
 * the contacts frame or opens a separate form for the chosen detail kind. New records get the
 * current address ID (mclsAdress.ID), and existing ones get IDs read from the focused GridView1
 * row. After a modal form reports a saved change, the list is redrawn through DetailsDisplay.
 * DetailsDelete removes the focused record, and contact deletion runs with its relation rows in
 * one transaction. DisplayContactCat and DisplayPrivacy fill the two check lists shown with a
 * contact, and the attachment helpers open the focused file or its details.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using ZenlaVik;
using ZallaFen;
using ZallaFen.Controls.IO;
using static ZenlaVik.AppRoutines;

namespace ZenlaVik
{
	public partial class frmAdressDetails : DevExpress.XtraEditors.XtraForm
	{

        /// <summary>
        /// Runs the add or edit path for the detail kind chosen in cmbSelection. bAdd chooses
        /// between creating a record for the current address and opening the record at the focused
        /// grid row. bFromScan is only read when adding attachments, and bEditAttachment only when
        /// opening one. Every exception raised in any branch is caught at the end and shown through
        /// the ExHandler, so no error leaves this method.
        /// </summary>
        private void DetailsEdit(bool bAdd, bool bFromScan, bool bEditAttachment)
        {
            try
            {
                // The selected tree node's Tag carries a parameter string; in this method only the
                // History add branch reads it.
                DevExpress.XtraTreeList.Nodes.TreeListNode oNode = tvwDetails.SelectedNode;

                ParamString oParam;
                // With no node selected an empty ParamString is built, so oParam is never null in
                // the branches below.
                if (oNode == null)
                {
                    oParam = new ZallaFen.ParamString("");
                }
                else
                {
                    // Appending an empty string turns a null Tag into "" instead of throwing.
                    oParam = new ZallaFen.ParamString(oNode.Tag + "");
                }

                // CInt turns the combo's SelectedValue into the enuDetailsSelection number. A
                // value matching no case falls through the switch, and nothing happens.
                switch (ZallaFen.DataHandler.CInt(cmbSelection.SelectedValue))
                {
                    case (int)ZallaFen.AppSettingsPs.enuDetailsSelection.Contacts:
                        if (bAdd)
                        {
                            // The contacts frame becomes the active detail frame and is maximized
                            // only when no detail frame is set yet; later adds keep the current
                            // frame.
                            if (mfraDetails == null)
                            {
                                mfraDetails = fraContacts;
                                DetailframeMaximize();
                            }

                            // Add prepares a new contact in mclsContacts. It is then tied to the
                            // current address and set to use the company address before anything
                            // is displayed.
                            mclsContacts.Add();
                            mclsContacts.IdAdress = mclsAdress.ID;
                            mclsContacts.UseCompanyAdress = true;

                            mclsContacts.DisplayAtControl(fraContacts);
                            mclsAdress.DisplayAtControl(fraContacts);
                            // Notes and birthday are cleared, and business phone, fax and e-mail
                            // are prefilled from the address; + "" turns null values into empty
                            // text.
                            ptxtNotice.Text = "";
                            pdatBirthday.EditValue = "";

                            ptxtPhoneBusiness.Text = mclsAdress.Phone + "";
                            ptxtFaxBusiness.Text = mclsAdress.Fax + "";
                            ptxtlEMailBusiness.Text = mclsAdress.Email + "";

                            // A new contact has no IdAuto yet, so "-1" is passed as its ID. In
                            // DisplayContactCat a category is only checked when a relation row
                            // with that SourceId exists.
                            DisplayContactCat("-1");
                            DisplayPrivacy("-1");

                            // Edit mode is switched on last, after the record and all lists are
                            // prepared.
                            DetailsSwitchEditMode(true);
                        }
                        else
                        {
                            // Editing only starts when a contact is loaded; with none loaded, this
                            // branch does nothing.
                            if (!mclsContacts.IsNothing)
                            {
                                mclsContacts.Edit();
                                // The lists are reloaded with the contact's real IdAuto, so its
                                // stored categories show as checked.
                                DisplayContactCat(mclsContacts.IdAuto + "");
                                DisplayPrivacy(mclsContacts.IdAuto + "");

                                DetailsSwitchEditMode(true);
                            }
                        }
                        break;

                    // All these document-like selections share one path. The form that opens is
                    // chosen by the document type ID below, not by the selection itself.
                    case (int)ZallaFen.AppSettingsPs.enuDetailsSelection.Orders:
                    case (int)ZallaFen.AppSettingsPs.enuDetailsSelection.Invoices:
                    case (int)ZallaFen.AppSettingsPs.enuDetailsSelection.DeliveryNotes:
                    case (int)ZallaFen.AppSettingsPs.enuDetailsSelection.Credits:
                    case (int)ZallaFen.AppSettingsPs.enuDetailsSelection.Calc:
                    case (int)ZallaFen.AppSettingsPs.enuDetailsSelection.Offers:
                    case (int)ZallaFen.AppSettingsPs.enuDetailsSelection.NotesOffer:
                    case (int)ZallaFen.AppSettingsPs.enuDetailsSelection.NotesInvoice:
                    case (int)ZallaFen.AppSettingsPs.enuDetailsSelection.Remainder:
                    case (int)ZallaFen.AppSettingsPs.enuDetailsSelection.Contract:
                    case (int)ZallaFen.AppSettingsPs.enuDetailsSelection.Pickup:
                    case (int)ZallaFen.AppSettingsPs.enuDetailsSelection.Proforma:
                    case (int)ZallaFen.AppSettingsPs.enuDetailsSelection.AvoirTemporaire:
                    case (int)ZallaFen.AppSettingsPs.enuDetailsSelection.AvoirTemporaireStorno:
                    case (int)ZallaFen.AppSettingsPs.enuDetailsSelection.Subcontractor:
                    case (int)ZallaFen.AppSettingsPs.enuDetailsSelection.MSOffice:
                    case (int)ZallaFen.AppSettingsPs.enuDetailsSelection.NonSpecified:
                    case (int)ZallaFen.AppSettingsPs.enuDetailsSelection.Hermes:

                        // iObjectTypeId starts at 0 and is set in both branches below before the
                        // inner switch reads it.
                        int iCompanyId;
                        int iObjectTypeId = 0;
                        string sId;
                        // For a new document the company comes from the settings and the type from
                        // the current selection through CSelectedIndex2DocType; sId stays empty.
                        if (bAdd)
                        {
                            iCompanyId = mclsAppSettings.IdCompany;
                            iObjectTypeId = CSelectedIndex2DocType();

                            sId = "";
                        }
                        else
                        {
                            // A CurrentRowIndex of -1 means no grid row is focused, so there is
                            // nothing to open and the method returns at once.
                            if (CurrentRowIndex == -1)
                            {
                                return;
                            }
                            // Type, company and document ID come from the focused row. The ID goes
                            // through CInt before being turned back into text, so any value is
                            // passed on in its integer text form.
                            iObjectTypeId = DataHandler.CInt(GridView1.GetFocusedRowCellValue("IdDocType"));
                            iCompanyId = DataHandler.CInt(GridView1.GetFocusedRowCellValue("IdCompany"));
                            sId = DataHandler.CInt(GridView1.GetFocusedRowCellValue("IdDoc")) + "";
                        }

                        switch (iObjectTypeId)
                        {
                            // A DefinedPrintType row opens nothing.
                            case (int)DataHandler.ObjectTypes.DefinedPrintType:
                                // do nothing
                                break;

                            // Letters, e-mails and calculations each get their own non-modal form.
                            // The form is shown first, then either starts a record for the address
                            // or loads the record by company and ID, with read errors shown to the
                            // user.
                            case (int)DataHandler.ObjectTypes.Letters:
                                frmLetters oForm = new frmLetters(mclsAppSettings, iObjectTypeId);
                                oForm.Show();

                                if (bAdd)
                                {
                                    oForm.RecordAdd(mclsAdress.ID + "");
                                }
                                else
                                {
                                    oForm.ReadAndDisplayRecord(iCompanyId, sId, ZallaFen.ExHandler.enuExHandling.Show);
                                }
                                break;

                            // Both e-mail types use the same form, and the type ID is passed into
                            // its constructor.
                            case (int)DataHandler.ObjectTypes.EmailPopImap:
                            case (int)DataHandler.ObjectTypes.EmailMapi:

                                frmEMails oEMailForm = new frmEMails(mclsAppSettings, iObjectTypeId);
                                oEMailForm.Show();

                                if (bAdd)
                                {
                                    oEMailForm.RecordAdd(mclsAdress.ID + "");
                                }
                                else
                                {
                                    oEMailForm.ReadAndDisplayRecord(iCompanyId, sId, ZallaFen.ExHandler.enuExHandling.Show);
                                }
                                break;

                            // Both calculation types share frmCalc, handled like letters.
                            case (int)DataHandler.ObjectTypes.Calcs:
                            case (int)DataHandler.ObjectTypes.Calcs_Tool:

                                frmCalc oFormCalc = new frmCalc(mclsAppSettings, iObjectTypeId);
                                oFormCalc.Show();

                                if (bAdd)
                                {
                                    oFormCalc.RecordAdd(mclsAdress.ID + "");
                                }
                                else
                                {
                                    oFormCalc.ReadAndDisplayRecord(iCompanyId, sId, ZallaFen.ExHandler.enuExHandling.Show);
                                }
                                break;


                            default:
                                /// This is the default route for the invoices, offers, etc.
                                if (bAdd)
                                {
                                    // A new document opens non-modally, and RecordAdd starts it
                                    // for the current address, so this method returns while the
                                    // form stays open.
                                    frmDocsMerchandise invoice = new frmDocsMerchandise(mclsAppSettings, iObjectTypeId);
                                    invoice.Show();
                                    invoice.RecordAdd(mclsAdress.ID + "");
                                }
                                else
                                {
                                    // An existing document is not loaded here. Its company and ID
                                    // are handed over as defaults, the form is shown modally, and
                                    // the using block disposes it once the dialog closes.
                                    using (var XtraForm = new frmDocsMerchandise(mclsAppSettings, iObjectTypeId))
                                    {
                                        XtraForm.DefaultIdCompany = iCompanyId;
                                        XtraForm.DefaultIdDoc = sId;
                                        XtraForm.ShowDialog();
                                    }
                                }
                                break;
                        }
                        break;

                    case (int)ZallaFen.AppSettingsPs.enuDetailsSelection.Complaints:

                        // A complaint opens only for a new record or when a grid row is focused;
                        // otherwise this case does nothing.
                        if (bAdd || CurrentRowIndex != -1)
                        {
                            frmComplaint oComplaint = new frmComplaint(mclsAppSettings);

                            if (bAdd)
                            {
                                // The second RecordAdd argument is passed empty.
                                oComplaint.RecordAdd(mclsAdress.ID + "", "");
                            }
                            else
                            {
                                // If the complaint with the row's IdComplaint cannot be read, the
                                // form, not yet shown, is closed and the method returns. Otherwise
                                // the record enters edit mode.
                                string sIdAuto = GridView1.GetFocusedRowCellValue("IdComplaint") + ""; // INT
                                if (!oComplaint.ReadAndDisplayRecord(sIdAuto))
                                {
                                    oComplaint.Close();
                                    return;
                                }
                                else
                                {
                                    oComplaint.RecordEdit();
                                }
                            }

                            // The complaint form is non-modal and switched to edit mode after it
                            // is shown. The details list is not refreshed from here.
                            oComplaint.Show();
                            oComplaint.SwitchEditMode(true);
                        }

                        break; // Complaints

                    case (int)ZallaFen.AppSettingsPs.enuDetailsSelection.Appointments:
                        if (bAdd || CurrentRowIndex != -1)
                        {
                            // The appointment form is created for the logged-in user's ID from the
                            // settings.
                            frmAppointment calendar = new frmAppointment(mclsAppSettings, mclsAppSettings.UserId);

                            if (bAdd)
                            {
                                calendar.RecordAdd(mclsAdress.ID + "");
                            }
                            else
                            {
                                string sValue = GridView1.GetFocusedRowCellValue("ID") + ""; // INT
                                // If the appointment can't be read the form is closed and the
                                // method returns before ShowDialog.
                                if (!calendar.RecordReadAndDisplay(sValue))
                                {
                                    calendar.Close();
                                    return;
                                }
                                else
                                {
                                    // A successful read puts the appointment into edit mode before
                                    // the dialog opens.
                                    calendar.RecordEdit();
                                }
                            }

                            // ShowDialog blocks until the appointment form closes. msIdReturn is
                            // read afterwards, which is why the form is disposed only at the end
                            // of this block.
                            calendar.ShowDialog();

                            // hole zuletzt editierte ID
                            if (DataHandler.CString(calendar.msIdReturn) != "")
                            {
                                // When the form returned a non-empty ID, the details list is
                                // redisplayed with that ID as selectId. An empty return leaves the
                                // list as it was.
                                DetailsDisplay(calendar.msIdReturn);
                            }

                            calendar.Dispose();
                        }
                        break; // Appointments

                    case (int)ZallaFen.AppSettingsPs.enuDetailsSelection.Attachments:
                        // Adding links files either from the file system or from a scanner,
                        // depending on bFromScan. Opening an existing row goes through
                        // DisplayExternalFile with bEditAttachment.
                        if (bAdd)
                        {
                            if (!bFromScan)
                            {
                                LinkExternalFiles();
                            }
                            else
                            {
                                LinkFromScanner();
                            }
                        }
                        else
                        {
                            DisplayExternalFile(bEditAttachment);
                        }
                        break;  // Attachments

                    case (int)ZallaFen.AppSettingsPs.enuDetailsSelection.Objects:
                        if (bAdd)
                        {
                            // The objects add path does not always create a record. With rows in
                            // the grid it reads the focused object, and only an empty grid gets a
                            // new object. That object is named by the INI default and saved at
                            // once with Update, before the form opens.
                            ZenlaVik.Tables.Objects objects = new ZenlaVik.Tables.Objects(mclsAppSettings.Connection, mclsAppSettings.IdCompany, (int)DataHandler.ObjectTypes.Objects);
                            objects.UserId = mclsAppSettings.UserId;

                            if (GridView1.RowCount > 0)
                            {
                                string sIdAuto;
                                // On SQL Server the grid columns carry the O. prefix, so the
                                // column name read depends on the database type.
                                if (mclsAppSettings.mDatabaseType == ZallaFen.DataHandler.SupportedDatabases.SQLServer)
                                {
                                    sIdAuto = GridView1.GetFocusedRowCellValue("O.IdDoc").ToString();
                                }
                                else
                                {
                                    sIdAuto = GridView1.GetFocusedRowCellValue("IdDoc").ToString();
                                }
                                objects.Read(sIdAuto);
                            }
                            else
                            {
                                // add a new object
                                objects.Add();
                                objects.IdAdress = mclsAdress.ID;
                                objects.ObjectName = mclsAppSettings.IniValues.ObjectsDefaultName;
                                objects.Update();
                            }

                            ZenlaVik.frmObjectsDetails objectAdd = new frmObjectsDetails(mclsAppSettings, objects);
                            objectAdd.mbDefaultAdd = true; ///  this will allow to select a new object, regardless if there is already one or not.

                            // The details form is modal and disposed right after it closes; the
                            // list is not refreshed in this branch.
                            objectAdd.ShowDialog();
                            objectAdd.Dispose();
                        }
                        else if (CurrentRowIndex != -1)
                        {
                            // For an existing object, company, type, ID and Line come from the
                            // focused row, with the same per-database column names as above.
                            int iObjectCompanyId = 0;
                            int iObjectId = 0;
                            string ObjLine = "";

                            string sIdAuto = "";
                            if (mclsAppSettings.mDatabaseType == ZallaFen.DataHandler.SupportedDatabases.SQLServer)
                            {
                                iObjectCompanyId = DataHandler.CInt(GridView1.GetFocusedRowCellValue("O.IdCompany"));
                                iObjectId = DataHandler.CInt(GridView1.GetFocusedRowCellValue("O.IdDocType"));
                                sIdAuto = GridView1.GetFocusedRowCellValue("O.IdDoc").ToString();
                                ObjLine = GridView1.GetFocusedRowCellValue("Line").ToString();
                            }
                            else
                            {
                                iObjectCompanyId = DataHandler.CInt(GridView1.GetFocusedRowCellValue("IdCompany"));
                                iObjectId = DataHandler.CInt(GridView1.GetFocusedRowCellValue("IdDocType"));
                                sIdAuto = GridView1.GetFocusedRowCellValue("IdDoc").ToString();
                                ObjLine = GridView1.GetFocusedRowCellValue("Line").ToString();
                            }

                            ZenlaVik.Tables.Objects objects = new ZenlaVik.Tables.Objects(mclsAppSettings.Connection, iObjectCompanyId, iObjectId);

                            // The form opens only if the read succeeds; a failed read ends this
                            // branch with nothing shown.
                            if (objects.Read(sIdAuto))
                            {
                                objects.UserId = mclsAppSettings.UserId;
                                ZenlaVik.frmObjectsDetails oForm = new frmObjectsDetails(mclsAppSettings, objects);

                                oForm.sLine = ObjLine;  // set the current object's line

                                oForm.ShowDialog();
                                oForm.Dispose();
                            }
                        }

                        break;

                    case (int)ZallaFen.AppSettingsPs.enuDetailsSelection.Bookings:
                        // Bookings, privacy permissions and instrument movements do nothing unless
                        // their module is installed.
                        if (mclsAppSettings.IsRoomsModuleInstalled)
                        {
                            if (bAdd || CurrentRowIndex != -1)
                            {
                                // Bookings, working times, vouchers, instrument movements and
                                // history follow one pattern. Each creates the table object, then
                                // either runs Add and prefills it for the address, or reads the
                                // focused row's ID and calls Edit. The object goes to a modal
                                // form, and DetailsDisplay("") is called only when that form sets
                                // mbRecordUpdated.
                                ZenlaVik.Tables.Rooms_Booking book = new ZenlaVik.Tables.Rooms_Booking(mclsAppSettings.Connection);

                                ZenlaVik.frmRoomsBookingDatas XtraForm;
                                if (bAdd)
                                {
                                    book.Add();
                                    // The start date is stored as today's short date string, which
                                    // follows the current culture's format.
                                    book.DateOfBookingStart = DateTime.Now.ToShortDateString();
                                    book.ReferToIdCompany = mclsAppSettings.IdCompany;
                                    book.IdAdress = mclsAdress.ID;

                                    XtraForm = new frmRoomsBookingDatas(mclsAppSettings, book);
                                }
                                else
                                {
                                    string sIdAuto = GridView1.GetFocusedRowCellValue("IdAuto") + ""; // INT

                                    book.Read(sIdAuto, ZallaFen.ExHandler.enuExHandling.Show);
                                    book.Edit();

                                    XtraForm = new frmRoomsBookingDatas(mclsAppSettings, book);
                                }

                                XtraForm.ShowDialog();
                                // The list is redrawn only when the dialog reports a saved change,
                                // then the form is disposed.
                                if (XtraForm.mbRecordUpdated)
                                {
                                    DetailsDisplay("");
                                }

                                XtraForm.Dispose();
                            }
                        }
                        break; // Bookings

                    case (int)ZallaFen.AppSettingsPs.enuDetailsSelection.Privacy_Permission:
                        if (mclsAppSettings.IsPrivacyModulInstalled)
                        {
                            if (bAdd || CurrentRowIndex != -1)
                            {
                                frmPrivacy_Relations oForm;
                                if (bAdd)
                                {
                                    // The privacy form gets no table object. A new record is asked
                                    // for through mbAddNewRecord, and an existing one by putting
                                    // the row's IdAuto into mbDefaultIdPrivacy.
                                    oForm = new frmPrivacy_Relations(mclsAppSettings);
                                    oForm.mbAddNewRecord = true;
                                }
                                else
                                {
                                    oForm = new frmPrivacy_Relations(mclsAppSettings);

                                    string sIdAuto = GridView1.GetFocusedRowCellValue("IdAuto") + "";
                                    oForm.mbDefaultIdPrivacy = sIdAuto;
                                }

                                oForm.ShowDialog();
                                if (oForm.mbRecordUpdated)
                                {
                                    DetailsDisplay("");
                                }

                                oForm.Dispose();
                            }
                        }
                        break; // Privacy_Permission

                    case (int)ZallaFen.AppSettingsPs.enuDetailsSelection.WorkingTimes:
                        if (bAdd || CurrentRowIndex != -1)
                        {
                            ZenlaVik.Tables.Employees_WorkingTimes worktime = new ZenlaVik.Tables.Employees_WorkingTimes(mclsAppSettings.Connection);

                            ZenlaVik.frmWorkingTimesDatas XtraForm;
                            if (bAdd)
                            {
                                worktime.Add();
                                // The settings' company is written both through
                                // FieldValSet("IdCompany") and into ReferToIdCompany.
                                worktime.FieldValSet("IdCompany", mclsAppSettings.IdCompany);
                                // The workday is today's date as text, while BeginningTime holds
                                // the full current DateTime. The employee is set to the logged-in
                                // user.
                                worktime.Workday = System.DateTime.Now.ToShortDateString();
                                worktime.ReferToIdCompany = mclsAppSettings.IdCompany;
                                worktime.BeginningTime = System.DateTime.Now;

                                worktime.IdAdress = mclsAdress.ID;
                                worktime.IdEmployee = mclsAppSettings.UserId;
                                XtraForm = new frmWorkingTimesDatas(mclsAppSettings, worktime);
                            }
                            else
                            {
                                string sIdAuto = GridView1.GetFocusedRowCellValue("IdAuto") + ""; // INT

                                worktime.Read(sIdAuto, ZallaFen.ExHandler.enuExHandling.Show);
                                worktime.Edit();

                                XtraForm = new frmWorkingTimesDatas(mclsAppSettings, worktime);
                            }

                            XtraForm.ShowDialog();
                            if (XtraForm.mbRecordUpdated)
                            {
                                DetailsDisplay("");
                            }

                            XtraForm.Dispose();
                        }
                        break; // Working times

                    case (int)ZallaFen.AppSettingsPs.enuDetailsSelection.Vouchers:
                        if (bAdd || CurrentRowIndex != -1)
                        {
                            ZenlaVik.Tables.Vouchers voucher = new ZenlaVik.Tables.Vouchers(mclsAppSettings.Connection);

                            ZenlaVik.frmVouchersDatas XtraForm;
                            if (bAdd)
                            {
                                voucher.Add();
                                voucher.FieldValSet("IdCompany", mclsAppSettings.IdCompany);

                                voucher.IdAdress = mclsAdress.ID;
                                // Payment days, discount and discount days are copied from the
                                // address, so a new voucher starts with its terms.
                                voucher.PaymentDays = mclsAdress.PaymentDays;
                                voucher.PaymentDiscount = mclsAdress.PaymentDiscount;
                                voucher.PaymentDiscountDays = mclsAdress.PaymentDiscountDays;

                                // DateTime.Today gives today's date at midnight, with no time
                                // part.
                                voucher.DateOfVoucher = System.DateTime.Today;

                                XtraForm = new frmVouchersDatas(mclsAppSettings, voucher);
                            }
                            else
                            {
                                string sIdAuto = GridView1.GetFocusedRowCellValue("IdAuto") + ""; // INT

                                voucher.Read(sIdAuto, ZallaFen.ExHandler.enuExHandling.Show);
                                voucher.Edit();

                                XtraForm = new frmVouchersDatas(mclsAppSettings, voucher);
                            }

                            XtraForm.ShowDialog();
                            if (XtraForm.mbRecordUpdated)
                            {
                                DetailsDisplay("");
                            }

                            XtraForm.Dispose();
                        }
                        break; // Vouchers

                    case (int)ZallaFen.AppSettingsPs.enuDetailsSelection.InstrumentsMovement:
                        if (mclsAppSettings.IsInstrumentsModuleInstalled)
                        {
                            if (bAdd || CurrentRowIndex != -1)
                            {
                                ZenlaVik.Tables.Instruments_Movements movement = new ZenlaVik.Tables.Instruments_Movements(mclsAppSettings.Connection);

                                frmInstrumentBookingDatas XtraForm;
                                if (bAdd)
                                {
                                    movement.Add();
                                    // The instrument movement starts today as a short date string
                                    // and belongs to the settings' company and the current
                                    // address.
                                    movement.DateOfBookingStart = System.DateTime.Now.ToShortDateString();
                                    movement.ReferToIdCompany = mclsAppSettings.IdCompany;

                                    movement.IdAdress = mclsAdress.ID;

                                    XtraForm = new frmInstrumentBookingDatas(mclsAppSettings, movement);
                                }
                                else
                                {
                                    string sIdAuto = GridView1.GetFocusedRowCellValue("IdAuto") + ""; // INT

                                    movement.Read(sIdAuto, ZallaFen.ExHandler.enuExHandling.Show);
                                    movement.Edit();

                                    XtraForm = new frmInstrumentBookingDatas(mclsAppSettings, movement);
                                }

                                XtraForm.ShowDialog();
                                if (XtraForm.mbRecordUpdated)
                                {
                                    DetailsDisplay("");
                                }

                                XtraForm.Dispose();
                            }
                        }
                        break; // Instruments movements

                    case (int)ZallaFen.AppSettingsPs.enuDetailsSelection.History:
                        if (bAdd || CurrentRowIndex != -1)
                        {
                            ZenlaVik.Tables.Adress_History history = new ZenlaVik.Tables.Adress_History(mclsAppSettings.Connection);

                            frmAdressHistory XtraForm;
                            if (bAdd)
                            {
                                history.Add();
                                // The new entry's ID is set from history.FreeId right after Add.
                                history.ID = history.FreeId;

                                // The report spans one hour from now, for example 10:15 to 11:15.
                                history.DateOfReport = System.DateTime.Now;
                                history.DateOfReportEnd = System.DateTime.Now.AddHours(1);
                                history.IdAdress = mclsAdress.ID;
                                // The history type comes from the ID value in the selected tree
                                // node's parameter string. With no node selected, oParam was built
                                // from "".
                                history.IdHistoryType = oParam.GetValue("ID");
                                history.ReferToIdCompany = mclsAppSettings.IdCompany;
                                // Non-admin users are entered as the first employee, while for
                                // admins IdEmployee1 is left as Add set it.
                                if (!mclsAppSettings.UserIsAdmin)
                                {
                                    history.IdEmployee1 = mclsAppSettings.UserId;
                                }

                                XtraForm = new frmAdressHistory(mclsAppSettings, history);
                            }
                            else
                            {
                                string sIdAuto = GridView1.GetFocusedRowCellValue("ID") + ""; // INT

                                history.Read(sIdAuto, ZallaFen.ExHandler.enuExHandling.Show);
                                history.Edit();

                                XtraForm = new frmAdressHistory(mclsAppSettings, history);
                            }

                            XtraForm.ShowDialog();
                            if (XtraForm.mbRecordUpdated)
                            {
                                DetailsDisplay("");
                            }

                            XtraForm.Dispose();
                        }
                        break; // History
                } // Select Case DataHandler.CInt(cmbSelection.SelectedValue)

            }
            catch (System.Exception ex)
            {
                // Any exception from the selection switch or an opened form's setup is shown here,
                // and the method then ends normally.
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Reads the focused attachment row into the form-wide mclsFileAttachments and hands it to
        /// AppRoutines.EditExternalFile, together with the DMS flag and bEdit. The list is
        /// refreshed afterwards only when the DMS module is installed. With no focused row nothing
        /// happens, and exceptions are shown, not rethrown.
        /// </summary>
        private void DisplayExternalFile(bool bEdit)
        {
            try
            {
                if (CurrentRowIndex != -1)
                {
                    string sIdAuto = GridView1.GetFocusedRowCellValue("IdAuto") + ""; // INT

                    mclsFileAttachments.Read(sIdAuto, ZallaFen.ExHandler.enuExHandling.Show);

                    AppRoutines.EditExternalFile(mclsAppSettings, mclsFileAttachments, mclsAppSettings.IsDMSModulInstalled, bEdit);
                    if (mclsAppSettings.IsDMSModulInstalled)
                    {
                        DetailsDisplay("");
                    }
                }
            }
            catch (System.Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Shows the attachment detail dialog for the focused row using its own FileAttachments
        /// object, so mclsFileAttachments is left untouched. The list is refreshed only when the
        /// dialog was closed with OK.
        /// </summary>
        private void DisplayExternalFileDetails()
        {
            try
            {
                if (CurrentRowIndex != -1)
                {
                    string sIdAuto = GridView1.GetFocusedRowCellValue("IdAuto") + ""; // INT

                    Tables.FileAttachments oFileAttachments = new Tables.FileAttachments(mclsAppSettings.Connection);
                    oFileAttachments.Read(sIdAuto, ZallaFen.ExHandler.enuExHandling.Show);

                    bool bOkClicked = false;
                    // The dialog gets the DMS settings that GetDMSSettings builds from the app
                    // settings, plus the loaded attachment.
                    FENTEVO.frmFileAttachments_Details frmDetails = new FENTEVO.frmFileAttachments_Details(GetDMSSettings(mclsAppSettings), oFileAttachments);
                    frmDetails.ShowDialog();
                    // The OK flag is copied before Dispose, so the refresh below never reads from
                    // the disposed form.
                    bOkClicked = frmDetails.mbOkClicked;
                    frmDetails.Dispose();

                    if (bOkClicked)
                    {
                        DetailsDisplay("");
                    }
                }
            }
            catch (System.Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Deletes the focused record for the selected detail kind; selections with no case here do
        /// nothing. Only the contacts path asks for confirmation in this method and uses a
        /// transaction. The appointment, attachment, voucher and history paths read the row's
        /// record and call Delete(true), then redisplay the list with a null ID.
        /// </summary>
        private void DetailsDelete()
        {
            // The transaction is declared outside try so the catch block can roll it back. It is
            // set to null after commit or rollback so the catch never touches a finished
            // transaction.
            System.Data.IDbTransaction tmpTransaction = null;

            try
            {
                switch (DataHandler.CInt(cmbSelection.SelectedValue))
                {
                    case (int)AppSettingsPs.enuDetailsSelection.Contacts:

                        if (!mclsContacts.IsNothing)
                        {
                            // Any answer but Yes cancels before a transaction is opened, so
                            // nothing is changed.
                            if (mclsAppSettings.ExHandler.DlgQuestion(ZallaFen.ExHandler.enuMsgNoPs.SCONFIRM_CONTACTDELETE, mclsContacts.IdAuto + "") != System.Windows.Forms.DialogResult.Yes)
                            {
                                return;
                            }

                            // Contacts and address share one transaction, so the relation delete
                            // and the contact delete succeed or fail together.
                            tmpTransaction = mclsAppSettings.Connection.BeginTransaction();
                            mclsContacts.Transaction = tmpTransaction;
                            mclsAdress.Transaction = tmpTransaction;

                            // Relation rows are removed first, keyed by this contact's IdAuto and
                            // the field "class". That is the SourceField DisplayContactCat reads
                            // the contact categories from.
                            mclsAdress.Relations.DeleteX(mclsContacts.Tablename, "class", mclsContacts.IdAuto + "");

                            // A false result from Delete rolls back the relation delete as well,
                            // leaving tree and details unchanged.
                            if (mclsContacts.Delete())
                            {
                                tmpTransaction.Commit();
                                tmpTransaction = null;

                                // After commit the tree is rebuilt, the tree selection cleared and
                                // the details redisplayed with a null ID.
                                DisplayTreeview();

                                tvwDetails.SelectedNode = null;
                                DetailsDisplay(null);
                            }
                            else
                            {
                                tmpTransaction.Rollback();
                                tmpTransaction = null;
                            }
                        }

                        break; // Address Contacts

                    case (int)AppSettingsPs.enuDetailsSelection.Appointments:
                        if (CurrentRowIndex != -1)
                        {
                            // Appointments and history use the "ID" column of the grid, while
                            // attachments and vouchers use "IdAuto".
                            string sIdAuto = GridView1.GetFocusedRowCellValue("ID") + ""; // INT
                            var record = new Tables.Appointments(mclsAppSettings.Connection);
                            record.Read(sIdAuto, ZallaFen.ExHandler.enuExHandling.Show);
                            record.Delete(true);

                            DetailsDisplay(null);
                        }
                        break; // Appointments

                    case (int)AppSettingsPs.enuDetailsSelection.Attachments:
                        if (CurrentRowIndex != -1)
                        {
                            Tables.FileAttachments oFileAttachments = new Tables.FileAttachments(mclsAppSettings.Connection);

                            string sIdAuto = GridView1.GetFocusedRowCellValue("IdAuto") + ""; // INT
                            oFileAttachments.Read(sIdAuto, ZallaFen.ExHandler.enuExHandling.Show);

                            // The full file path is built before Delete, because FilePath and
                            // FileName are still needed afterwards to remove the file on disk.
                            string sTotalName = ZallaFen.Routines.AddSlashToPath(oFileAttachments.FilePath + "", true) + oFileAttachments.FileName;

                            if (oFileAttachments.Delete(true))
                            {
                                DetailsDisplay(null);
                                // The database entry goes first. The file itself is deleted only
                                // if it still exists and the user answers Yes, so declining keeps
                                // the file on disk.
                                if (System.IO.File.Exists(sTotalName))
                                {
                                    if (mclsAppSettings.DisplayDialog("Wollen Sie die Datei im Dateisystem ebenfalls löschen ?") == System.Windows.Forms.DialogResult.Yes)
                                    {
                                        System.IO.File.Delete(sTotalName);
                                    }
                                }
                            }
                        }

                        break; // Attachments

                    case (int)AppSettingsPs.enuDetailsSelection.Vouchers:
                        if (CurrentRowIndex != -1)
                        {
                            var record = new Tables.Vouchers(mclsAppSettings.Connection);

                            string sIdAuto = GridView1.GetFocusedRowCellValue("IdAuto") + ""; // INT
                            record.Read(sIdAuto, ZallaFen.ExHandler.enuExHandling.Show);
                            record.Delete(true);

                            DetailsDisplay(null);
                        }
                        break; // Vouchers


                    case (int)AppSettingsPs.enuDetailsSelection.History:
                        if (CurrentRowIndex != -1)
                        {
                            string sIdAuto = GridView1.GetFocusedRowCellValue("ID") + ""; // INT
                            var record = new Tables.Adress_History(mclsAppSettings.Connection);
                            record.Read(sIdAuto, ZallaFen.ExHandler.enuExHandling.Show);
                            record.Delete(true);

                            DetailsDisplay(null);
                        }
                        break; // History

                } // Select DataHandler.CInt(cmbSelection.SelectedValue)
            }
            catch (System.Exception ex)
            {
                // Only the contacts path ever sets tmpTransaction, so this rollback only applies
                // when a contact delete fails with an exception.
                if (tmpTransaction != null)
                {
                    tmpTransaction.Rollback();
                }
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Fills the contact category check list with every constant of group ADRCONTACTCLASS,
        /// ordered by Nr. A category is checked when a relation row links the given contact ID to
        /// that constant's ID. The subquery yields that relation's IdAuto or NULL, and NULL means
        /// unchecked. Example: with constants 1 and 2 and one relation for contact "15" targeting
        /// 2, passing "15" lists 1 unchecked and 2 checked.
        /// </summary>
        private void DisplayContactCat(string sIdAuto)
        {
            try
            {
                // BeginUpdate and Clear empty the list before refilling, so repeated calls never
                // add duplicates.
                lvwCategoriesContacts.BeginUpdate();
                lvwCategoriesContacts.Items.Clear();

                // Single quotes in the ID are doubled so the value stays inside its SQL string
                // literal, and a null sIdAuto becomes "".
                string sSql = "SELECT C.*, (SELECT R.IdAuto FROM  tblRelations R " + "WHERE R.SourceTable='tblAdress_Contacts' " + "AND R.SourceField='class' " + "AND R.SourceId='" + (sIdAuto + "").Replace("'", "''") + "' " + "AND R.TargetId=C.ID) AS IdAuto FROM tblConstants C " + "WHERE C.Grouping='ADRCONTACTCLASS' " + "ORDER BY C.Nr ASC";


                var cmd = mclsAppSettings.Connection.CreateCommand();
                cmd.CommandText = sSql;
                System.Data.IDataReader rsToolTmp = cmd.ExecuteReader();
                while (rsToolTmp.Read())
                {
                    if (!Convert.IsDBNull(rsToolTmp["IdAuto"]))
                    {
                        // Each item uses the constant's ID as key and its Lettering as display
                        // text; only the check state differs between the two branches.
                        lvwCategoriesContacts.Items.Add(rsToolTmp["ID"].ToString(), rsToolTmp["Lettering"].ToString(), System.Windows.Forms.CheckState.Checked, true);
                    }
                    else
                    {
                        lvwCategoriesContacts.Items.Add(rsToolTmp["ID"].ToString(), rsToolTmp["Lettering"].ToString(), System.Windows.Forms.CheckState.Unchecked, true);
                    }
                }
                // The reader is closed and disposed before EndUpdate lets the list redraw.
                rsToolTmp.Close();
                rsToolTmp.Dispose();

                lvwCategoriesContacts.EndUpdate();
            }
            catch (System.Exception ex)
            {
                // Errors here go to HandleException, while the other methods of this class use
                // ShowException.
                mclsAppSettings.ExHandler.HandleException(ex);
            }
        }

        /// <summary>
        /// Fills the privacy permission list for the given contact ID through the address's
        /// Privacy_Permission object, as address-contact entries, only when the privacy module is
        /// installed. Its fore colors are then set by whether mclsContacts has a non-zero EditMode.
        /// Without the module the list is left as it was.
        /// </summary>
        private void DisplayPrivacy(string sIdAuto)
        {
            try
            {
                if (mclsAppSettings.IsPrivacyModulInstalled)
                {
                    mclsAdress.Privacy_Permission.FillListPrivacy(lvwPrivacyPermission, sIdAuto, Tables.Privacy_Permissions.enuTypeOfContact.AddressContacts);
                    ZallaFen.ScreenHandler.SetForeColors(lvwPrivacyPermission, (uint)mclsContacts.EditMode != 0);
                }
            }
            catch (System.Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Calls the two-argument overload with true as the second argument. Callers in this class
        /// pass "" after a saved change, null after deletes, or a returned ID after the appointment
        /// form.
        /// </summary>
        private void DetailsDisplay(object selectId)
        {
            DetailsDisplay(selectId, true);
        }
    }
}
