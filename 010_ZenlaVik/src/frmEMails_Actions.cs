/*
 * Implements the record actions of an e-mail document form: starting a new outgoing mail,
 * replying, forwarding, sending, copying, deleting and editing. All of them share the document
 * object mclsDocs and the form's controls. Every action except the two RecordAdd overloads first
 * loads the record named in txtControlID when mclsDocs.IsNothing is set, then stops unless
 * ChangesUpdated returns true. Reply and forward read the current recipient, subject and HTML body
 * first, then replace mclsDocs with a fresh outgoing-mail document, so those values survive the
 * reset. Sending picks the internal SMTP client, Outlook through Redemption, Thunderbird, webmail,
 * Consolidate or Simple MAPI from the settings, then records the shipment and books the document
 * out. Exceptions are shown through mclsAppSettings.ExHandler and are not passed on to the caller.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Drawing;
using DevExpress.XtraGrid.Views.Layout;
using DevExpress.XtraLayout;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.API.Layout;
using DevExpress.XtraRichEdit.Model;
using DevExpress.XtraScheduler;
using DevExpress.XtraSpellChecker;
using DevExpress.XtraVerticalGrid;
using Microsoft.Win32;
using TXSpell;
using TXSpell.Windows.Forms;
using TXTextControl;
using S = global::ZallaFen;
using SC = global::ZallaFen.Controls.IO;
using SD = global::ZallaFen.DataHandler;
using ST = global::ZallaFen.TableHandler;

namespace ZenlaVik
{
    public partial class frmEMails : DevExpress.XtraEditors.XtraForm
    {
       #region Actions

            /// <summary>
            /// Starts a new record for the given address id. It stops when CancelEdit returns
            /// false. Otherwise it calls Add, stamps the address, the company and the current user
            /// as clerk, and then hands over to the parameterless overload. That overload repeats
            /// CancelEdit and Add only when EditMode is not newrecord, so these three values are
            /// kept whenever Add has put the record into that mode.
            /// </summary>
            public void RecordAdd(string idAdress)
            {
                try
                {
                    if (!CancelEdit()) return;

                    // The controls leave edit mode while the record is reset; the parameterless
                    // RecordAdd switches it back on at its end.
                    SwitchEditMode(false);

                    mclsDocs.Add();

                    mclsDocs.IdAdress = idAdress;
                    mclsDocs.IdCompany = mclsAppSettings.IdCompany;
                    mclsDocs.IdClerk = mclsAppSettings.UserId;

                    RecordAdd();
                }
                catch (Exception Exc)
                {
                    // The exception is only displayed, so the caller cannot tell that the new
                    // record was not set up.
                    mclsAppSettings.ExHandler.ShowException(Exc);
                }
            }

            /// <summary>
            /// Neuen Datensatz 
            /// </summary>
            public void RecordAdd()
            {
                try
                {
                    // The guard stops a second CancelEdit and Add when the record is already new,
                    // for example when the call comes from the overload above; repeating them
                    // would throw away the ids already set.
                    if (mclsDocs.EditMode != ST.enuEditModes.newrecord)
                    {
                        if (!CancelEdit()) return;

                        SwitchEditMode(false);

                        mclsDocs.Add();
                    }
                    // When the address id, converted by SD.CString, is empty, the fixed id 99999
                    // is written, so the record never goes on with an empty address id.
                    if (SD.CString(mclsDocs.IdAdress) == "")
                    {
                        mclsDocs.IdAdress = "99999";
                    }

                    // The template is loaded after the ids are set and before any of the display
                    // calls below.
                    TemplateLoad();

                    if (mclsAppSettings.IsDemoversion)
                    {
                        // In the demo version the document date is overwritten with a fixed
                        // constant date.
                        mclsDocs.DocDate = new DateTime(1980,12,31);
                    }

                    RecordDisplay();
                    DatasDisplay();
                    AdressReadAndDisplay();

                    // Without a stored recipient address, the first entry of the recipient list is
                    // picked and its contact data loaded, but only if the list has any entries.
                    // Otherwise the stored address is written as the combo text, even when it is
                    // not one of the list items.
                    if (SD.CString(mclsDocs.Recipients.Email) == "")
                    {
                        // Ersten Empfänger auswählen
                        if (pcmbRecipient.Properties.Items.Count > 0)
                        {
                            pcmbRecipient.SelectedIndex = 0;
                            UpdateContactDatas();
                        }
                    }
                    else
                    {
                        pcmbRecipient.Text = SD.CString(mclsDocs.Recipients.Email);
                    }
                    if (msEmailText != "")
                    {
                        // Start 0 and Length 0 give an empty selection at the very beginning, so
                        // assigning Selection.Text inserts msEmailText in front of the existing
                        // content instead of replacing anything.
                        SDTextControl.TextControl.Selection.Start = 0;
                        SDTextControl.TextControl.Selection.Length = 0;
                        SDTextControl.TextControl.Selection.Text = msEmailText;
                    }
                    // AdditionalFiles from the settings for this company and EmailOut type is a
                    // semicolon-separated path list. For example, "a.pdf;;b.pdf" splits into three
                    // entries, and the empty middle entry is skipped, so two attachments are
                    // added.
                    if (mclsDocs.DocsIds.Read(mclsDocs.IdCompany,(int)DocTypes.EmailOut))
                    {
                        string sPaths = SD.CString(mclsDocs.DocsIds.AdditionalFiles);
                        if (!string.IsNullOrEmpty(sPaths))
                        {
                            string[] arrPath = sPaths.Split(';');
                            for (int i = 0; i < arrPath.Length; i++)
                            {
                                if (!string.IsNullOrEmpty(arrPath[i]))
                                {
                                    ListViewAttachmentsAddItem(arrPath[i], "");
                                }
                            }
                        }
                    }

                    SwitchEditMode(true);

                    // The form is marked unmodified after all of this pre-filling, so the
                    // template, text and attachments alone do not count as user changes.
                    IsModified = false;

                    // Marks a record as present, so later actions do not reload one from
                    // txtControlID.
                    mclsDocs.IsNothing = false;
                }
                catch (Exception Exc)
                {
                    mclsAppSettings.ExHandler.ShowException(Exc);
                }
            }

            /// <summary>
            /// Builds a reply to the displayed mail. It keeps the address id, the recipient, the
            /// subject and the HTML body, replaces the document with a new outgoing mail and puts
            /// the old body under a separator line. It stops when ChangesUpdated returns false.
            /// </summary>
            private void RecordResponse()
            {
                try
                {
                    if (mclsDocs.IsNothing) ReadAndDisplayRecord(txtControlID.Text);

                    if (!ChangesUpdated()) return;

                    SwitchEditMode(false);

                    string sIdAdress = ptxtIdAdress.Text;
                    string sEmail = pcmbRecipient.Text;
                    string sSubject = ptxtSubject.Text;
                    string sText = SDTextControl1.TextControl.Text;
                    // Save replaces the plain text in sText with the body in HTML format, which is
                    // what gets quoted further down.
                    SDTextControl1.TextControl.Save(out sText, StringStreamType.HtmlFormat);

                    miIdDocType = (int)DocTypes.EmailOut;
                    // From here on, mclsDocs is a new document of type EmailOut; the mail being
                    // answered is no longer held by the form.
                    mclsDocs = null;
                    mclsDocs = new ZenlaVik.Tables.DocsMerchandise(mclsAppSettings.Connection,
                                                           mclsAppSettings.IdCompany,
                                                           miIdDocType,
                                                           mclsAppSettings.IniValues.Docs_CalculateDistinctSums);
                    mclsDocs.AppPath = AppSettings.AppPath;

                    // The form title and setup are refreshed for the new document type before the
                    // template is loaded.
                    Text = mclsDocs.DisplayText(true);
                    FormSetup();


                    // Here the template is loaded before Add, the reverse of the order in
                    // RecordAdd.
                    TemplateLoad();

                    mclsDocs.Add();

                    mclsDocs.IdClerk = mclsAppSettings.UserId;
                    mclsDocs.IdAdress = sIdAdress;
                    mclsDocs.Recipients.Email = sEmail;
                    // The subject gets a reply prefix, for example "Offer" becomes "RE: Offer".
                    mclsDocs.Subject = "RE: " + sSubject;

                    RecordDisplay();

                    lblFrom.Text = mclsAppSettings.UserEmail;

                    // Puts the input position on the last line, column 0, so the separator and the
                    // quoted text are added below whatever the template already put in the body.
                    SDTextControl1.TextControl.InputPosition = new InputPosition(SDTextControl1.TextControl.Pages, SDTextControl1.TextControl.Lines.Count, 0);
                    SDTextControl1.TextControl.Selection.Text = Environment.NewLine;
                    SDTextControl1.TextControl.Selection.Text = "____________________________________________________________________________";
                    SDTextControl1.TextControl.Selection.Text = Environment.NewLine + Environment.NewLine;
                    // The saved HTML of the original mail is loaded at the current selection,
                    // under the separator and the blank lines.
                    SDTextControl1.TextControl.Selection.Load(sText, StringStreamType.HtmlFormat);

                    DatasDisplay();
                    AdressReadAndDisplay();

                    // The captured recipient is written again after the display calls, so the
                    // combo shows the replied-to address whatever those calls put there.
                    pcmbRecipient.Text = sEmail;

                    SwitchEditMode(true);
                }
                catch (Exception Exc)
                {
                    mclsAppSettings.ExHandler.ShowException(Exc);
                }
                finally
                {
                    // The finally block also runs after the early return and after exceptions, so
                    // mclsSMTP must never be null here; the wait cursor and the info text are
                    // reset as well.
                    mclsSMTP.Disconnect();

                    Cursor.Current = Cursors.Default;

                    SDTextControl1.DisplayInfo("");
                }
            }

            /// <summary>
            /// Builds a forward of the displayed mail. It works like RecordResponse, but carries
            /// over the attachments instead of the address and recipient, and the subject gets the
            /// prefix "WG: ", so "Offer" becomes "WG: Offer".
            /// </summary>
            private void RecordForward()
            {
                try
                {
                    if (mclsDocs.IsNothing)
                        ReadAndDisplayRecord(txtControlID.Text);

                    if (!ChangesUpdated())
                        return;

                    SwitchEditMode(false);

                    List<string> listAttachments = new List<string>();

                    // Attachment paths are collected before the document is replaced, because the
                    // list view is rebuilt for the new record. Each item's Tag must be an
                    // S.ParamString holding a "Path" value; any other Tag makes the as-cast null,
                    // and the resulting exception ends in the catch block.
                    for (int i = 0; i < lvwAttachments.Items.Count; i++)
                    {
                        string sAttachmentPath = (lvwAttachments.Items[i].Tag as S.ParamString).GetValue("Path").ToString();
                        listAttachments.Add(sAttachmentPath);
                    }

                    string sIdAdress = ptxtIdAdress.Text;
                    string sEmail = pcmbRecipient.Text;
                    string sSubject = ptxtSubject.Text;
                    string sText = SDTextControl1.TextControl.Text;
                    // The body is taken as HTML so that it can be loaded under the separator
                    // further down.
                    SDTextControl1.TextControl.Save(out sText, StringStreamType.HtmlFormat);

                    miIdDocType = (int)DocTypes.EmailOut;
                    mclsDocs = null;
                    mclsDocs = new ZenlaVik.Tables.DocsMerchandise(mclsAppSettings.Connection,
                                                           mclsAppSettings.IdCompany,
                                                           miIdDocType,
                                                           mclsAppSettings.IniValues.Docs_CalculateDistinctSums);
                    mclsDocs.AppPath = AppSettings.AppPath;

                    Text = mclsDocs.DisplayText(true);
                    FormSetup();

                    TemplateLoad();

                    mclsDocs.Add();
                    mclsDocs.IdClerk = mclsAppSettings.UserId;
                    mclsDocs.Subject = "WG: " + sSubject;

                    RecordDisplay();

                    lblFrom.Text = mclsAppSettings.UserEmail;

                    // Moves to the last line of the new body, so the forwarded content comes after
                    // the template text.
                    SDTextControl1.TextControl.InputPosition = new InputPosition(SDTextControl1.TextControl.Pages, SDTextControl1.TextControl.Lines.Count, 0);
                    SDTextControl1.TextControl.Selection.Text = Environment.NewLine;
                    SDTextControl1.TextControl.Selection.Text = "____________________________________________________________________________";
                    SDTextControl1.TextControl.Selection.Text = Environment.NewLine + Environment.NewLine;
                    SDTextControl1.TextControl.Selection.Load(sText, StringStreamType.HtmlFormat);

                    DatasDisplay();

                    // The collected paths are added to the new record as attachments with an empty
                    // second argument, the same call RecordAdd uses.
                    foreach (string tmp in listAttachments)
                    {
                        ListViewAttachmentsAddItem(tmp, "");
                    }

                    lblFrom.Text = mclsAppSettings.UserEmail;

                    SwitchEditMode(true);

                    // Focus goes to the address field, because a forward starts without an address
                    // or recipient.
                    ptxtIdAdress.Focus();
                }
                catch (Exception Exc)
                {
                    mclsAppSettings.ExHandler.ShowException(Exc);
                }
                finally
                {
                    mclsSMTP.Disconnect();

                    Cursor.Current = Cursors.Default;

                    SDTextControl1.DisplayInfo("");
                }
            }

            /// <summary>
            /// Sends the displayed mail through the client chosen in the settings. After the user
            /// confirms, it records the shipment time, books the document out, marks a source
            /// document as sent and ends editing.
            /// </summary>
            private void RecordSend()
            {
                try
                {
                    // Only outgoing mails need a subject; for other document types an empty
                    // subject does not block sending.
                    if (miIdDocType == (int)DocTypes.EmailOut && string.IsNullOrEmpty(ptxtSubject.Text))
                    {
                        mclsAppSettings.DisplayMessage("Bitte zuerst Betreff eingeben !");
                        ptxtSubject.Focus();
                        return;
                    }

                    if (mclsDocs.IsNothing)
                        ReadAndDisplayRecord(txtControlID.Text);

                    if (!ChangesUpdated()) return;

                    bool bUseInternalClient = mclsAppSettings.UseInternalEmailClient;
                    // The internal client needs an SMTP server name. The else branch runs whenever
                    // that first test fails, including when the internal client is used with a
                    // server name set, so an enabled webmail client then still needs the user's
                    // SMTP login and password.
                    if (bUseInternalClient && string.IsNullOrEmpty(mclsAppSettings.IniValues.SMTP_ServerName))
                    {
                        mclsAppSettings.DisplayMessageBox("InfoSMTPDatasRequired");
                        return;
                    }
                    else if (mclsAppSettings.IniValues.Email_UseWebmailClient)
                    {
                        if (string.IsNullOrEmpty(mclsAppSettings.UserSMTPServerLogin) ||
                            string.IsNullOrEmpty(mclsAppSettings.UserSMTPPassword))
                        {
                            mclsAppSettings.DisplayMessageBox("InfoSMTPDatasRequired");
                            return;
                        }
                    }
                    // If the user does not answer Yes, nothing is sent and nothing below is
                    // booked.
                    if (mclsAppSettings.Question("QstSendMails") == DialogResult.Yes)
                    {
                        Cursor.Current = Cursors.WaitCursor;

                        if (bUseInternalClient)
                        {
                            // mclsSMTP is passed by ref, so SetupSMTPInstance may give it a new
                            // instance before the fields are filled in.
                            mclsAppSettings.SetupSMTPInstance(ref mclsSMTP);

                            mclsSMTP.From = lblFrom.Text;
                            mclsSMTP.SendTo = pcmbRecipient.Text;
                            mclsSMTP.CC = ptxtCC.Text;
                            mclsSMTP.BCC = ptxtBCC.Text;
                            mclsSMTP.Subject = ptxtSubject.Text;
                            mclsSMTP.MessageText = SDTextControl1.TextControl.Text;

                            // By default the body is sent as plain text. With the HTML view
                            // checked it is sent as HTML instead, with charset UTF-8 and content
                            // type HTML.
                            if (mnuView_Html.Checked)
                            {
                                string sContent = SDTextControl1.TextControl.Text;
                                SDTextControl1.TextControl.Save(out sContent, StringStreamType.HtmlFormat);
                                mclsSMTP.MessageText = sContent;
                                mclsSMTP.Charset = CalreZa.CalreZa.enuCharsets.UTF8;
                                mclsSMTP.ContentType = CalreZa.CalreZa.enuContentTypes.HTML;
                            }
                            // File attachments come from the mclsFileAttachments table, looked up
                            // by an id built from the document number, the document type and the
                            // company, and not from the list view. Each path is the FilePath,
                            // passed through AddSlashToPath, followed by the FileName.
                            DataTable tmp = mclsFileAttachments.Query(mclsDocs.Tablename, "ID", mclsFileAttachments.GenerateEmailID(SD.CInt(mclsDocs.IdDoc), SD.CInt(mclsDocs.IdDocType), SD.CInt(mclsDocs.IdCompany)));
                            foreach (DataRow row in tmp.Rows)
                            {
                                CalreZa.MailAttachment attachment =
                                    new CalreZa.MailAttachment();
                                attachment.Filename =
                                    S.Routines.AddSlashToPath(row["FilePath"].ToString(), true) + row["FileName"].ToString();
                                mclsSMTP.Attachments.Add(attachment);
                            }


                            // Every image in the body is attached by its file name, in plain-text
                            // mode as well.
                            foreach (TXTextControl.Image pictAttachment in SDTextControl1.TextControl.Images)
                            {
                                CalreZa.MailAttachment attachment =
                                    new CalreZa.MailAttachment();
                                attachment.Filename = pictAttachment.FileName;
                                mclsSMTP.Attachments.Add(attachment);
                            }


                            mclsSMTP.Connect();
                            // Connect comes before Send; the disconnect happens in the finally
                            // block.
                            mclsSMTP.Send();
                        }
                        else
                        {
                            if (mclsAppSettings.IniValues.Email_UseOutlook)
                            {
                                // Without a licence for the Outlook feature the method returns at
                                // once, so no shipment is recorded.
                                if (!mclsAppSettings.DemoLicenceHandler("MSOutlook"))
                                    return;

                                // Edit mode of the text control is switched on only while the HTML
                                // is saved, then switched off again.
                                SDTextControl1.SwitchEditMode(true);
                                string sContent = SDTextControl1.TextControl.Text;
                                SDTextControl1.TextControl.Save(out sContent, StringStreamType.HtmlFormat);
                                SDTextControl1.SwitchEditMode(false);
                                sContent = S.Routines.PrepareHTMLForEmail(sContent);
                                DataTable tmp = mclsFileAttachments.Query(mclsDocs.Tablename, "ID", mclsFileAttachments.GenerateEmailID(SD.CInt(mclsDocs.IdDoc), SD.CInt(mclsDocs.IdDocType), SD.CInt(mclsDocs.IdCompany)));
                                
                                List<S.RedemptionHelper.RedemptionListAttachmentItem> oAttachMents = new List<S.RedemptionHelper.RedemptionListAttachmentItem>();
                                S.RedemptionHelper.RedemptionListAttachmentItem newItem = null;

                                for (int i = 0; i < tmp.Rows.Count; i++)
                                {
                                    string sAttachmentFileName = S.Routines.AddSlashToPath(tmp.Rows[i]["FilePath"].ToString(), true) + tmp.Rows[i]["FileName"].ToString();
                                    newItem = new S.RedemptionHelper.RedemptionListAttachmentItem();
                                    newItem.AttachmentPath = sAttachmentFileName;
                                    // Files from the attachment table are attached by value.
                                    newItem.AttachmentType = Redemption.rdoAttachmentType.olByValue;
                                    oAttachMents.Add(newItem);
                                }

                                // iIndex counts only images that have a file name, so the display
                                // names have no gaps. For example, with three images where the
                                // second has no file name, the others become image1 and image2,
                                // each with its own file extension.
                                int iIndex = 1;
                                foreach (TXTextControl.Image pictAttachment in SDTextControl1.TextControl.Images)
                                {
                                    if (string.IsNullOrEmpty(pictAttachment.FileName))
                                        continue;

                                    newItem = new S.RedemptionHelper.RedemptionListAttachmentItem();
                                    newItem.AttachmentPath = pictAttachment.FileName;
                                    newItem.AttachmentDisplayName = "image" + iIndex + "." + S.Routines.FileExtension(newItem.AttachmentPath);
                                    newItem.AttachmentType = Redemption.rdoAttachmentType.olEmbeddedItem;
                                    oAttachMents.Add(newItem);
                                    iIndex++;
                                }

                                S.RedemptionHelper oMail = new S.RedemptionHelper();
                                // An empty LastError lets the mail go out; otherwise the error
                                // text is shown instead of sending.
                                if (oMail.LastError == "")
                                {
                                    oMail.SendMail(pcmbRecipient.Text, mclsAppSettings.UserEmail, ptxtCC.Text, ptxtBCC.Text, ptxtSubject.Text, sContent, oAttachMents, mclsAppSettings.IniValues.Email_UseOutlookReadRequest, mclsAppSettings.IniValues.Email_OutlookDisplayMail);
                                    oMail.Dispose();
                                }
                                else
                                {
                                    mclsAppSettings.DisplayMessage(oMail.LastError);
                                }
                            }
                            // This test is separate from the Outlook one, so when Outlook and one
                            // of these clients are both enabled, both paths run.
                            if (mclsAppSettings.IniValues.Email_UseThunderbird ||
                                mclsAppSettings.IniValues.Email_UseSimpleMapi ||
                                mclsAppSettings.IniValues.Email_UseWebmailClient ||
                                mclsAppSettings.IniValues.Email_UseConsolidate)
                            {
                                SDTextControl1.SwitchEditMode(true);
                                string sContent = SDTextControl1.TextControl.Text;

                                bool bHtml = mnuView_Html.Checked;
                                int iAnzahl = 0;

                                // Only in HTML mode are the images counted and attached and the
                                // body converted for Thunderbird; otherwise the plain text is sent
                                // and iAnzahl stays 0.
                                if (bHtml)
                                {
                                    iAnzahl = SDTextControl1.TextControl.Images.Count;
                                    SDTextControl1.TextControl.Save(out sContent, StringStreamType.HtmlFormat);
                                    sContent = S.Routines.PrepareHTMLForThunderbird(sContent);
                                }

                                SDTextControl1.SwitchEditMode(false);

                                DataTable tmp = mclsFileAttachments.Query(mclsDocs.Tablename, "ID", mclsFileAttachments.GenerateEmailID(SD.CInt(mclsDocs.IdDoc), SD.CInt(mclsDocs.IdDocType), SD.CInt(mclsDocs.IdCompany)));
                                int iCntAttachments = tmp.Rows.Count;
                                // The array holds the table attachments followed by the images.
                                // For example, 2 table rows and 3 images give 5 slots: the files
                                // fill indexes 0 and 1, and the images fill 2 to 4.
                                string[] sAttachments = new string[iCntAttachments + iAnzahl];

                                for (int i = 0; i < tmp.Rows.Count; i++)
                                {
                                    string sAttachmentFileName = S.Routines.AddSlashToPath(tmp.Rows[i]["FilePath"].ToString(), true) + tmp.Rows[i]["FileName"].ToString();
                                    sAttachments.SetValue(sAttachmentFileName, i);
                                }


                                if (bHtml)
                                {
                                    int iImage = 0;
                                    foreach (TXTextControl.Image pictAttachment in SDTextControl1.TextControl.Images)
                                    {
                                        sAttachments.SetValue(pictAttachment.FileName, iCntAttachments + iImage);
                                        iImage++;
                                    }

                                }
                                // Thunderbird is used only for HTML bodies. A plain-text mail with
                                // Thunderbird enabled falls through to webmail, then Consolidate,
                                // and otherwise Simple MAPI.
                                if (bHtml && mclsAppSettings.IniValues.Email_UseThunderbird)
                                {
                                    S.Thunderbird.SendMail(pcmbRecipient.Text, ptxtCC.Text, ptxtBCC.Text, ptxtSubject.Text, sContent, sAttachments, true, true);
                                }
                                else if (mclsAppSettings.IniValues.Email_UseWebmailClient)
                                {
                                    // The webmail path sends with the user's own SMTP login and
                                    // password and the provider set in the settings.
                                    S.SmtpMailMessage oMail = new S.SmtpMailMessage(mclsAppSettings.UserSMTPServerLogin,
                                                                                    mclsAppSettings.UserSMTPPassword,
                                                                                    mclsAppSettings.IniValues.Email_WebmailProvider);
                                    oMail.SendMail(pcmbRecipient.Text, ptxtCC.Text, ptxtBCC.Text, ptxtSubject.Text, sContent, sAttachments);
                                }
                                else if (mclsAppSettings.IniValues.Email_UseConsolidate)
                                {
                                    S.Consolidate.SendMail(pcmbRecipient.Text, ptxtCC.Text, ptxtBCC.Text, ptxtSubject.Text, sContent, sAttachments);
                                }
                                else
                                {
                                    AppRoutines.SendMailSimpleMapi(pcmbRecipient.Text, ptxtSubject.Text, sContent, sAttachments);
                                }
                            }
                        }

                        // A single timestamp is used for both the shipment data and the message
                        // shown, so the two always match.
                        DateTime dtmNow = DateTime.Now;
                        mclsDocs.Recipients.UpdateShipmentDatas("1", dtmNow);

                        mclsDocs.BookOut();

                        DisplayShipmentMessage(dtmNow);

                        // When the mail was made from another document (SourceIdDoc greater than
                        // 0), that source document gets the status "SentAsMail".
                        if (SD.CInt(mclsDocs.SourceIdDoc)>0)
                        {
                            mclsDocs.UpdateStatus(SD.CInt(mclsDocs.SourceIdCompany),
                                                  SD.CInt(mclsDocs.SourceIdDocType),
                                                  SD.CInt(mclsDocs.SourceIdDoc),
                                                  "SentAsMail",true);
                        }

                        // CancelEdit ends editing after sending; its return value is not checked
                        // here.
                        CancelEdit();
                    }
                }
                catch (Exception Exc)
                {
                    mclsAppSettings.ExHandler.ShowException(Exc);
                }
                finally
                {
                    // The SMTP connection is closed only when Outlook is not configured.
                    if (!mclsAppSettings.IniValues.Email_UseOutlook) {
                        mclsSMTP.Disconnect();
                    }

                    Cursor.Current = Cursors.Default;
                }
            }

            /// <summary>
            /// Copies the current document after the user confirms, then offers to open the copy
            /// for editing. A Copy result of 0 or less ends the action without the second question.
            /// </summary>
            private void RecordCopy()
            {
                try
                {
                    if (mclsDocs.IsNothing)
                        ReadAndDisplayRecord(txtControlID.Text);

                    if (!ChangesUpdated())
                        return;

                    if (mclsAppSettings.ExHandler.DlgQuestion(S.ExHandler.enuMsgNoPs.QstEditCopyOfDoc,
                                                mclsDocs.DocText() + " " + mclsDocs.IdDocFormatted(), "") != DialogResult.Yes)
                        return;

                    if (mclsDocs.Copy() <= 0)
                        return;

                    // The document text and formatted id are read again after Copy for the second
                    // question.
                    if (mclsAppSettings.Question("QstEditNewDoc",
                                                 mclsDocs.DocText() + " " + mclsDocs.IdDocFormatted()) ==
                        DialogResult.Yes)
                    {
                        // Editing is cancelled before RecordEdit, so RecordEdit starts from a
                        // state without pending changes.
                        CancelEdit();
                        RecordEdit();
                    }
                }
                catch (Exception Exc)
                {
                    mclsAppSettings.ExHandler.ShowException(Exc);
                }
            }

            /// <summary>
            /// Deletes the current document, passing true to Delete; only when Delete reports
            /// success is the form cleared.
            /// </summary>
            private void RecordDelete()
            {
                try
                {
                    if (mclsDocs.IsNothing)
                        ReadAndDisplayRecord(txtControlID.Text);

                    if (!ChangesUpdated()) return;

                    if (mclsDocs.Delete(true))
                    {
                        FormClear();
                    }
                }
                catch (Exception Exc)
                {
                    mclsAppSettings.ExHandler.ShowException(Exc);
                }
            }

            /// <summary>
            /// Opens the current record for editing. It loads the record first when none is
            /// present, and stops when ChangesUpdated returns false.
            /// </summary>
            public void RecordEdit()
            {
                try
                {
                    if (mclsDocs.IsNothing) ReadAndDisplayRecord(txtControlID.Text);

                    if (!ChangesUpdated()) return;

                    mclsDocs.Edit();

                    SwitchEditMode(true);

                    // After edit mode is on, the text control moves to data field 128, passing
                    // SC.SDTextControl.enuExHandling.Suppress.
                    SDTextControl1.GotoDataField(128, SC.SDTextControl.enuExHandling.Suppress);
                }
                catch (Exception Exc)
                {
                    mclsAppSettings.ExHandler.ShowException(Exc);
                }
            }

        #endregion
    }
}
