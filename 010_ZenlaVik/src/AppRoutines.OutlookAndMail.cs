/*
 * Links address and contact-person records to items in a Redemption (MAPI) contacts folder, sends
 * mail through simple MAPI, and collects scanned files from an external scanner program. Both sync
 * methods follow the same path: get or create a RedemptionHelper, check that it has no error and
 * its session is logged on, optionally ask the user, pick the default or a shared contacts folder,
 * then create or update a contact item. The Outlook ID is written back into the record so the next
 * call updates the same item. When a stored ID no longer resolves, the ID is cleared and the
 * method calls itself to create a fresh item. The mail overloads all lead to one array-based
 * worker, and the scan routine passes results through a temporary text file.
 */
using SDScanner;
using ZallaFen;
using SDZugFerd;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Redemption;

namespace ZenlaVik
{
    public partial class AppRoutines
    {
        /// <summary>
        /// Creates or updates a contact item from a company address and stores the item's ID in the
        /// record; returns true once the sync branch has run through, and false when the user
        /// declines, the session is not logged on, the helper reports an error, or an exception
        /// occurs.
        /// </summary>
        public static bool SynchronizeAdress(RedemptionHelper helper, ZenlaVik.Tables.Adress clsAdress, bool boUseDialog, string accountname, string foldername)
        {
            // Stays false on every path that does not reach the end of the sync branch, so callers
            // can tell a declined or failed sync from a completed one.
            bool boResult = false;

            try
            {
                // A helper created here is the one passed into the recursive call below, so a
                // retry reuses the same session.
                if (helper == null)
                {
                    helper = new RedemptionHelper();
                }

                // An empty LastError is the only state in which the session is used; any other
                // text is shown to the user in the else branch.
                if (helper.LastError == "")
                {
                    // If the session is not logged on, nothing happens and no message is shown;
                    // the method just returns false.
                    if (helper.Session.LoggedOn)
                    {
                        string outlookID = "";
                        string outlookID2 = "";
                        bool boExcecute = false;

                        if (boUseDialog == false)
                        {
                            boExcecute = true;
                        }

                        // An empty stored ID means the address was never linked, so a new contact
                        // is created; any other value is treated as the ID of an existing item to
                        // update.
                        bool boCreateNew = string.IsNullOrEmpty(clsAdress.IdOutlook.ToString());
                        if (boUseDialog == true)
                        {
                            // Answering No leaves boExcecute false, so nothing is touched and
                            // false is returned.
                            if (SDMessageBox.Show("Wollen Sie diese Adresse mit Outlook abgleichen?", "ZenlaVik 2 Outlook", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                            {
                                boExcecute = true;
                            }
                        }

                        if (boExcecute == true)
                        {
                            // The default contacts folder is the target unless a shared folder is
                            // named and resolves.
                            RDOFolder _parentFolder = helper.Session.GetDefaultFolder(rdoDefaultFolders.olFolderContacts);
                            RDOFolder _parentFolder2 = null;
                            // With an account name, a shared folder is looked up, using the
                            // subfolder overload when a folder name is also given; a null lookup
                            // result keeps the default folder.
                            if (!string.IsNullOrEmpty(accountname))
                            {
                                if (!string.IsNullOrEmpty(foldername))
                                {
                                    _parentFolder2 = helper.GetSharedFolderFromString(accountname, foldername, RedemptionHelper.OlItemType.olContactItem);
                                }
                                else
                                {
                                    _parentFolder2 = helper.GetSharedFolderFromString(accountname, RedemptionHelper.OlItemType.olContactItem);
                                }
                                if (_parentFolder2 != null)
                                {
                                    _parentFolder = _parentFolder2;
                                }
                            }
                            RDOMail _rdoMail = null;
                            RDOContactItem _contact = null;
                            // A fresh GUID is made on every call, but it is used only as a
                            // temporary category marker when no ID can be read from the new item.
                            Guid guid = Guid.NewGuid();
                            if (boCreateNew == true)
                            {
                                // The new item has message class IPM.Contact; if the returned
                                // object is not an RDOContactItem, no fields are set, outlookID
                                // stays empty, and control falls through to the category search
                                // below.
                                _rdoMail = ((IRDOItems)_parentFolder.Items).Add("IPM.Contact");
                                if (_rdoMail is RDOContactItem)
                                {
                                    _contact = (RDOContactItem)_rdoMail;
                                    // Address, phone, homepage and mail fields go into the
                                    // business fields; CompanyName1 and CompanyName2 are stored as
                                    // first and last name, and the update branch below uses the
                                    // same mapping.
                                    _contact.BusinessAddressCity = clsAdress.City.ToString();
                                    _contact.BusinessAddressStreet = clsAdress.Street.ToString();
                                    _contact.BusinessAddressPostalCode = clsAdress.Zip.ToString();
                                    _contact.BusinessAddressCountry = clsAdress.Country.CString();
                                    _contact.BusinessHomePage = clsAdress.Homepage.ToString();
                                    _contact.BusinessFaxNumber = clsAdress.Fax.ToString();
                                    _contact.BusinessTelephoneNumber = clsAdress.Phone.ToString();
                                    _contact.CompanyMainTelephoneNumber = clsAdress.Phone2.ToString();
                                    _contact.MobileTelephoneNumber = clsAdress.CellPhone.ToString();
                                    _contact.FirstName = clsAdress.CompanyName1.ToString();
                                    _contact.LastName = clsAdress.CompanyName2.ToString();
                                    _contact.Email1Address = clsAdress.Email.ToString();
                                    // The item is saved before any identifier is read, so the IDs
                                    // come from the stored item.
                                    _contact.Save();

                                    // The long-term entry ID is preferred; the plain EntryID is
                                    // used only when that property comes back empty.
                                    outlookID2 = RedemptionHelper.GetOnePropertyFromEntryID(_contact.MAPIOBJECT, RedemptionHelper.PR_LONGTERM_ENTRYID_FROM_TABLE);
                                    if (!string.IsNullOrEmpty(outlookID2))
                                    {
                                        outlookID = outlookID2;
                                    }
                                    else
                                    {
                                        outlookID = DataHandler.CString(_contact.EntryID);
                                    }
                                    // When neither ID is available, the GUID is written into
                                    // Categories and saved again, so that the item can be found by
                                    // the category filter below.
                                    if (string.IsNullOrEmpty(outlookID))
                                    {
                                        _contact.Categories = guid.ToString();
                                        _contact.Save();
                                    }
                                }

                                // Edit, set, Update is the order the record needs for the new ID
                                // to be persisted.
                                if (!string.IsNullOrEmpty(outlookID))
                                {
                                    clsAdress.Edit();

                                    clsAdress.IdOutlook = outlookID;

                                    clsAdress.Update();
                                }
                                else
                                {
                                    // Looks for the item tagged with this call's GUID; if it is
                                    // found, the tag is cleared, the ID is read again and the
                                    // contact and record are both saved; if it is not found, the
                                    // record keeps an empty ID.
                                    _rdoMail = _parentFolder.Items.Find("[Categories] = '" + guid.ToString() + "'");
                                    if (_rdoMail != null)
                                    {
                                        if (_rdoMail is RDOContactItem)
                                        {
                                            _contact = (RDOContactItem)_rdoMail;
                                            _contact.Categories = "";

                                            clsAdress.Edit();
                                            // Edit is already open on the record here, before the
                                            // ID is read, so a failure reading the ID leaves the
                                            // record in edit mode without calling Update.
                                            outlookID2 = RedemptionHelper.GetOnePropertyFromEntryID(_contact.MAPIOBJECT, RedemptionHelper.PR_LONGTERM_ENTRYID_FROM_TABLE);
                                            if (!string.IsNullOrEmpty(outlookID2))
                                            {
                                                outlookID = outlookID2;
                                            }
                                            else
                                            {
                                                outlookID = DataHandler.CString(_contact.EntryID);
                                            }
                                            clsAdress.IdOutlook = outlookID;

                                            _contact.Save();

                                            clsAdress.Update();
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // An existing link is looked up by filtering the folder on EntryID
                                // with the stored ID string, and the contact is then overwritten
                                // with the current record values.
                                _rdoMail = _parentFolder.Items.Find("[EntryID] = '" + clsAdress.IdOutlook.ToString() + "'");
                                if (_rdoMail != null)
                                {
                                    if (_rdoMail is RDOContactItem)
                                    {
                                        _contact = (RDOContactItem)_rdoMail;
                                        _contact.BusinessAddressCity = clsAdress.City.ToString();
                                        _contact.BusinessAddressStreet = clsAdress.Street.ToString();
                                        _contact.BusinessAddressPostalCode = clsAdress.Zip.ToString();
                                        _contact.BusinessAddressCountry = clsAdress.Country.CString();
                                        _contact.BusinessHomePage = clsAdress.Homepage.ToString();
                                        _contact.BusinessFaxNumber = clsAdress.Fax.ToString();
                                        _contact.BusinessTelephoneNumber = clsAdress.Phone.ToString();
                                        _contact.CompanyMainTelephoneNumber = clsAdress.Phone2.ToString();
                                        _contact.MobileTelephoneNumber = clsAdress.CellPhone.ToString();
                                        _contact.FirstName = clsAdress.CompanyName1.ToString();
                                        _contact.LastName = clsAdress.CompanyName2.ToString();
                                        _contact.Email1Address = clsAdress.Email.ToString();
                                        _contact.Save();
                                    }
                                }
                                else
                                {
                                    // The stored ID did not resolve to an item, so it is cleared
                                    // and saved first; that makes the recursive call take the
                                    // create path instead of searching again.
                                    clsAdress.Edit();

                                    clsAdress.IdOutlook = "";

                                    clsAdress.Update();

                                    // boUseDialog is false so the user is not asked a second time;
                                    // the recursive call's return value is ignored, and this call
                                    // still returns true.
                                    AppRoutines.SynchronizeAdress(helper, clsAdress, false, accountname, foldername);
                                }
                            }
                            // Set as soon as the branch completes, even when Add returned a
                            // non-contact item or an update lookup found an item that was not a
                            // contact.
                            boResult = true;
                        }
                    }
                }
                else
                {
                    // Shows the helper's own error text, for example from session creation, and
                    // returns false.
                    SDMessageBox.Show(helper.LastError, "Outlook Synchronisation", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch (Exception ex)
            {
                // Any exception is shown as a message and false is returned; records or items
                // saved before the exception stay saved.
                SDMessageBox.Show(ex.Message, "Outlook Synchronisation", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return boResult;
        }

        /// <summary>
        /// Same flow as SynchronizeAdress for a contact person; it maps more fields and reads the
        /// address through the record's Get methods instead of its own columns.
        /// </summary>
        public static bool SynchronizeContact(RedemptionHelper helper, ZenlaVik.Tables.Adress_Contacts clsContact, bool boUseDialog, string accountname, string foldername)
        {
            bool boResult = false;

            try
            {
                if (helper == null)
                {
                    helper = new RedemptionHelper();
                }

                if (helper.LastError == "")
                {
                    if (helper.Session.LoggedOn)
                    {
                        string outlookID = "";
                        string outlookID2 = "";
                        bool boExcecute = false;

                        if (boUseDialog == false)
                        {
                            boExcecute = true;
                        }

                        // DataHandler.CString is used on IdOutlook before the empty test;
                        // SynchronizeAdress calls ToString directly.
                        bool boCreateNew = string.IsNullOrEmpty(DataHandler.CString(clsContact.IdOutlook));
                        if (boUseDialog == true)
                        {
                            if (SDMessageBox.Show("Wollen Sie diesen Kontakt mit Outlook abgleichen?", "ZenlaVik 2 Outlook", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                            {
                                boExcecute = true;
                            }
                        }

                        if (boExcecute == true)
                        {
                            RDOFolder _parentFolder = helper.Session.GetDefaultFolder(rdoDefaultFolders.olFolderContacts);
                            RDOFolder _parentFolder2 = null;
                            if (!string.IsNullOrEmpty(accountname))
                            {
                                if (!string.IsNullOrEmpty(foldername))
                                {
                                    _parentFolder2 = helper.GetSharedFolderFromString(accountname, foldername, RedemptionHelper.OlItemType.olContactItem);
                                }
                                else
                                {
                                    _parentFolder2 = helper.GetSharedFolderFromString(accountname, RedemptionHelper.OlItemType.olContactItem);
                                }
                                if (_parentFolder2 != null)
                                {
                                    _parentFolder = _parentFolder2;
                                }
                            }
                            RDOMail _rdoMail = null;
                            RDOContactItem _contact = null;
                            Guid guid = Guid.NewGuid();
                            if (boCreateNew == true)
                            {
                                _rdoMail = ((IRDOItems)_parentFolder.Items).Add("IPM.Contact");
                                if (_rdoMail is RDOContactItem)
                                {
                                    _contact = (RDOContactItem)_rdoMail;

                                    // Street, city, postal code and country come from the GetCity,
                                    // GetStreet, GetZip and GetCountry calls rather than from the
                                    // contact's own columns.
                                    _contact.BusinessAddressCity = clsContact.GetCity().CString();
                                    _contact.BusinessAddressStreet = clsContact.GetStreet().CString();
                                    _contact.BusinessAddressPostalCode = clsContact.GetZip().CString();
                                    _contact.BusinessAddressCountry = clsContact.GetCountry().CString();

                                    _contact.BusinessFaxNumber = DataHandler.CString(clsContact.FaxBusiness);
                                    _contact.BusinessTelephoneNumber = DataHandler.CString(clsContact.PhoneBusiness);
                                    _contact.HomeTelephoneNumber = DataHandler.CString(clsContact.PhonePrivat);
                                    // The private mobile number wins; the business mobile number
                                    // is used only when the private one converts to an empty
                                    // string.
                                    if (DataHandler.CString(clsContact.CellPhonePrivat) != "")
                                    {
                                        _contact.MobileTelephoneNumber = DataHandler.CString(clsContact.CellPhonePrivat);
                                    }
                                    else
                                    {
                                        _contact.MobileTelephoneNumber = DataHandler.CString(clsContact.CellPhoneBusiness);
                                    }
                                    _contact.FirstName = DataHandler.CString(clsContact.Forename);
                                    _contact.LastName = DataHandler.CString(clsContact.Surname);
                                    _contact.Title = DataHandler.CString(clsContact.Title);
                                    _contact.JobTitle = DataHandler.CString(clsContact.Role);
                                    // Birthday is set only when its string form is non-empty, so
                                    // an empty value leaves the item's birthday unchanged instead
                                    // of passing an empty value to CDate.
                                    if (DataHandler.CString(clsContact.Birthday) != "")
                                    {
                                        _contact.Birthday = DataHandler.CDate(clsContact.Birthday);
                                    }
                                    // Business mail goes to the first mail slot and private mail
                                    // to the second.
                                    _contact.Email1Address = DataHandler.CString(clsContact.EmailBusiness);
                                    _contact.Email2Address = DataHandler.CString(clsContact.EmailPrivat);
                                    _contact.Save();

                                    outlookID2 = RedemptionHelper.GetOnePropertyFromEntryID(_contact.MAPIOBJECT, RedemptionHelper.PR_LONGTERM_ENTRYID_FROM_TABLE);
                                    if (!string.IsNullOrEmpty(outlookID2))
                                    {
                                        outlookID = outlookID2;
                                    }
                                    else
                                    {
                                        outlookID = DataHandler.CString(_contact.EntryID);
                                    }
                                    // Same fallback as for addresses: the GUID in Categories lets
                                    // the category filter below find the item when no ID could be
                                    // read.
                                    if (string.IsNullOrEmpty(outlookID))
                                    {
                                        _contact.Categories = guid.ToString();
                                        _contact.Save();
                                    }
                                }

                                if (!string.IsNullOrEmpty(outlookID))
                                {
                                    // Edit is called only when the record is not already being
                                    // edited, so a caller that has the record open can pass it in;
                                    // the category-search and not-found paths below call Edit
                                    // without this check.
                                    if (clsContact.EditMode == TableHandler.enuEditModes.None)
                                    {
                                        clsContact.Edit();
                                    }
                                    clsContact.IdOutlook = outlookID;

                                    clsContact.Update();
                                }
                                else
                                {
                                    _rdoMail = _parentFolder.Items.Find("[Categories] = '" + guid.ToString() + "'");
                                    if (_rdoMail != null)
                                    {
                                        if (_rdoMail is RDOContactItem)
                                        {
                                            _contact = (RDOContactItem)_rdoMail;
                                            _contact.Categories = "";

                                            clsContact.Edit();
                                            outlookID2 = RedemptionHelper.GetOnePropertyFromEntryID(_contact.MAPIOBJECT, RedemptionHelper.PR_LONGTERM_ENTRYID_FROM_TABLE);
                                            if (!string.IsNullOrEmpty(outlookID2))
                                            {
                                                outlookID = outlookID2;
                                            }
                                            else
                                            {
                                                outlookID = DataHandler.CString(_contact.EntryID);
                                            }
                                            clsContact.IdOutlook = outlookID;

                                            _contact.Save();

                                            clsContact.Update();
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // The update path repeats the create-path field mapping, including
                                // the private-before-business mobile rule and the non-empty
                                // birthday check.
                                _rdoMail = _parentFolder.Items.Find("[EntryID] = '" + clsContact.IdOutlook.ToString() + "'");
                                if (_rdoMail != null)
                                {
                                    if (_rdoMail is RDOContactItem)
                                    {
                                        _contact = (RDOContactItem)_rdoMail;
                                        _contact.BusinessAddressCity = clsContact.GetCity().CString();
                                        _contact.BusinessAddressStreet = clsContact.GetStreet().CString();
                                        _contact.BusinessAddressPostalCode = clsContact.GetZip().CString();
                                        _contact.BusinessAddressCountry = clsContact.GetCountry().CString();

                                        _contact.BusinessFaxNumber = DataHandler.CString(clsContact.FaxBusiness);
                                        _contact.BusinessTelephoneNumber = DataHandler.CString(clsContact.PhoneBusiness);
                                        _contact.HomeTelephoneNumber = DataHandler.CString(clsContact.PhonePrivat);
                                        if (DataHandler.CString(clsContact.CellPhonePrivat) != "")
                                        {
                                            _contact.MobileTelephoneNumber = DataHandler.CString(clsContact.CellPhonePrivat);
                                        }
                                        else
                                        {
                                            _contact.MobileTelephoneNumber = DataHandler.CString(clsContact.CellPhoneBusiness);
                                        }
                                        _contact.FirstName = DataHandler.CString(clsContact.Forename);
                                        _contact.LastName = DataHandler.CString(clsContact.Surname);
                                        _contact.Title = DataHandler.CString(clsContact.Title);
                                        _contact.JobTitle = DataHandler.CString(clsContact.Role);
                                        if (DataHandler.CString(clsContact.Birthday) != "")
                                        {
                                            _contact.Birthday = DataHandler.CDate(clsContact.Birthday);
                                        }
                                        _contact.Email1Address = DataHandler.CString(clsContact.EmailBusiness);
                                        _contact.Email2Address = DataHandler.CString(clsContact.EmailPrivat);
                                        _contact.Save();
                                    }
                                }
                                else
                                {
                                    // Clearing the ID before the recursive call makes the retry
                                    // create a new item, as in SynchronizeAdress.
                                    clsContact.Edit();

                                    clsContact.IdOutlook = "";

                                    clsContact.Update();

                                    AppRoutines.SynchronizeContact(helper, clsContact, false, accountname, foldername);
                                }
                            }
                            // As with addresses, true means the branch ran through without an
                            // exception; it does not mean an item was found or created.
                            boResult = true;
                        }
                    }
                }
                else
                {
                    SDMessageBox.Show(helper.LastError, "Outlook Synchronisation", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch (Exception ex)
            {
                SDMessageBox.Show(ex.Message, "Outlook Synchronisation", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return boResult;
        }

        /// <summary>
        /// Wraps a single recipient in a one-element array and sends with OpenDialog false, so the
        /// mail goes out without showing a dialog.
        /// </summary>
        public static void SendMailSimpleMapi(string Recipient, string Subject, string body, string[] Attachments)
        {
            string[] arrRecipients = new string[1];
            arrRecipients.SetValue(Recipient, 0);
            AppRoutines.SendMailSimpleMapi(arrRecipients, Subject, body, Attachments, false);
        }

        /// <summary>
        /// Single-recipient form that lets the caller choose whether a send dialog is shown.
        /// </summary>
        public static void SendMailSimpleMapi(string Recipient, string Subject, string body, string[] Attachments, bool OpenDialog)
        {
            string[] arrRecipients = new string[1];
            arrRecipients.SetValue(Recipient, 0);
            AppRoutines.SendMailSimpleMapi(arrRecipients, Subject, body, Attachments, OpenDialog);
        }

        /// <summary>
        /// Converts the attachment list to an array for the worker; an empty list becomes null,
        /// which the worker treats as having no attachments.
        /// </summary>
        public static void SendMailSimpleMapi(string Recipient, string Subject, string body, List<string> Attachments, bool OpenDialog)
        {
            string[] arrRecipients = new string[1];
            arrRecipients.SetValue(Recipient, 0);

            string[] arrAttachments = null;
            if (Attachments.Count > 0)
            {
                arrAttachments = new string[Attachments.Count];
                // Copies the list element by element; for example a list of 3 paths becomes an
                // array with slots 0 to 2.
                for (int i = 0; i < Attachments.Count; i++)
                {
                    arrAttachments.SetValue(Attachments[i], i);
                }
            }

            AppRoutines.SendMailSimpleMapi(arrRecipients, Subject, body, arrAttachments, OpenDialog);
        }

        /// <summary>
        /// Sends a mail to every recipient with optional attachments; which MAPI route is used
        /// depends only on the result of Logon.
        /// </summary>
        public static void SendMailSimpleMapi(string[] Recipients, string Subject, string body, string[] Attachments, bool OpenDialog)
        {
            try
            {
                Win32Mapi.Mapi _mapi = new Win32Mapi.Mapi();

                // When Logon returns false, a MapiMailMessage is built and either shown or sent
                // directly; otherwise the logged-on session collects recipients and attachments
                // and sends.
                if (_mapi.Logon(IntPtr.Zero) == false)
                {
                    Win32Mapi.MapiMailMessage _mapiMessage = new Win32Mapi.MapiMailMessage(Subject, body);

                    foreach (string recipient in Recipients)
                    {
                        _mapiMessage.Recipients.Add(recipient);
                    }

                    // A null attachment array is skipped in both branches, so callers may pass
                    // null.
                    if (Attachments != null)
                    {
                        foreach (string attachment in Attachments)
                        {
                            _mapiMessage.AddAttachment(attachment);
                        }
                    }

                    if (OpenDialog == true)
                    {
                        _mapiMessage.ShowDialog();
                    }
                    else
                    {
                        _mapiMessage.SendMail();
                    }
                }
                else
                {
                    foreach (string recipient in Recipients)
                    {
                        // Each recipient is added with a null second argument and false as the
                        // third, one call per array entry.
                        _mapi.AddRecip(recipient, null, false);
                    }

                    if (Attachments != null)
                    {
                        foreach (string attachment in Attachments)
                        {
                            _mapi.Attach(attachment);
                        }
                    }

                    // Send receives the OpenDialog flag itself; a false result is reported with a
                    // message box, and the method returns nothing to the caller.
                    if (_mapi.Send(Subject, body, OpenDialog) == false)
                    {
                        SDMessageBox.Show("Emailversand fehlgeschlagen!");
                    }
                    // Logoff is called only in this branch, after Send, and is skipped if Send
                    // throws; the other branch never logs on.
                    _mapi.Logoff();
                }
            }
            catch (Exception ex)
            {
                // Every failure ends here as a message box; callers get no return value or
                // exception.
                SDMessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Same routing as the array worker, but with one recipient and no attachments.
        /// </summary>
        public static void SendMailSimpleMapi(string Recipient, string Subject, string body, bool OpenDialog)
        {
            try
            {
                // The one-element array is used only by the logged-on branch; the other branch
                // adds Recipient directly.
                string[] arrRecipients = new string[1];
                arrRecipients.SetValue(Recipient, 0);

                Win32Mapi.Mapi _mapi = new Win32Mapi.Mapi();

                if (_mapi.Logon(IntPtr.Zero) == false)
                {
                    Win32Mapi.MapiMailMessage _mapiMessage = new Win32Mapi.MapiMailMessage(Subject, body);

                    _mapiMessage.Recipients.Add(Recipient);

                    if (OpenDialog == true)
                    {
                        _mapiMessage.ShowDialog();
                    }
                    else
                    {
                        _mapiMessage.SendMail();
                    }
                }
                else
                {
                    foreach (string recipient in arrRecipients)
                    {
                        _mapi.AddRecip(recipient, null, false);
                    }

                    if (_mapi.Send(Subject, body, OpenDialog) == false)
                    {
                        SDMessageBox.Show("Emailversand fehlgeschlagen!");
                    }
                    _mapi.Logoff();
                }
            }
            catch (Exception ex)
            {
                SDMessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Runs the external scan program, reads the file it writes, and returns one ScanFile for
        /// each entry that has a path; returns an empty list when no output file exists or an
        /// exception occurs before any entry is added.
        /// </summary>
        public static List<ScanFile> GetScanFiles(string skinName)
        {
            List<ScanFile> result = new List<ScanFile>();

            try
            {
                // The scanner executable is looked for next to the running application first, then
                // under AppSettings.AppPath.
                string cmd = Routines.AddSlashToPath(Application.StartupPath, true) + "SDScanApp.exe";
                if (File.Exists(cmd) == false)
                {
                    cmd = AppSettings.AppPath + "SDScanApp.exe";
                }

                // A GUID without hyphens gives a unique output file name under AppPath\Docs, so
                // parallel or earlier runs do not overwrite each other's results.
                string fileguid = Guid.NewGuid().ToString().Replace("-", "");
                string outputFile = Routines.AddSlashToPath(AppSettings.AppPath, true) + "Docs\\" + fileguid + ".txt";

                List<string> arrStartArgs = new List<string>();
                // Each value is wrapped in double quotes, so paths containing spaces reach the
                // scanner as single arguments.
                arrStartArgs.Add("AppPath=" + StringUtilities.AddDoubleQuotes(AppSettings.AppPath));
                arrStartArgs.Add("SkinName=" + StringUtilities.AddDoubleQuotes(skinName));
                arrStartArgs.Add("FileName=" + StringUtilities.AddDoubleQuotes(outputFile));
                string args = RoutinesWin32.PrepareStartArgs(arrStartArgs);

                // The third argument is true, and the output file is checked right after this call
                // returns.
                RoutinesWin32.ExecProgram(cmd, args, true);

                // A missing output file is not an error; the empty list is returned.
                if (File.Exists(outputFile))
                {
                    string data = File.ReadAllText(outputFile, Encoding.UTF8);
                    ParamString ps = new ParamString(data);
                    // The delimiter is set after construction, and values are then read by name
                    // through GetValue.
                    ps.ParamDelimiter = "*||*||*";

                    // Each scanned entry contributes two keys, File{i} and InnerText{i}, so half
                    // the field count is the number of entries; for example 6 field names give 3
                    // entries read as File0 to File2.
                    int cnt = ps.Fieldnames.Count / 2;
                    for (int i = 0; i < cnt; i++)
                    {
                        ScanFile file = new ScanFile(ps.GetValue("File" + i.ToString()).ToString(), ps.GetValue("InnerText" + i.ToString()).ToString());
                        // Entries whose path is empty are dropped, so the result can hold fewer
                        // items than the count above.
                        if (!string.IsNullOrEmpty(file.FilePath))
                        {
                            result.Add(file);
                        }
                    }

                    // The temporary file is deleted only after parsing succeeds; if an exception
                    // occurs before this line, the file stays in the Docs folder and the entries
                    // added so far are returned.
                    File.Delete(outputFile);
                }
            }
            catch (Exception ex)
            {
                SDMessageBox.Show(ex.Message);
            }

            return result;
        }

        /// <summary>
        /// Converts between the two parameter-string types by passing the serialized String of one
        /// to the constructor of the other; the method below does the same in the opposite
        /// direction.
        /// </summary>
        public static ZallaFen.Controls.IO.TxControlParamString CParamString2TxParamString(ParamString ps)
        {
            return new ZallaFen.Controls.IO.TxControlParamString(ps.String);
        }

        public static ParamString CTxParamString2ParamString(ZallaFen.Controls.IO.TxControlParamString ps)
        {
            return new ParamString(ps.String);
        }
    }
}
