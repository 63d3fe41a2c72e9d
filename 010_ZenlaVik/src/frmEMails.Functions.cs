/*
 * Shows, edits, saves, prints and sends e-mail records held in mclsDocs, for both outgoing and
 * received mail. RecordDisplay fills the form from the current record. For received mail it reads
 * the stored message file, splits off a header block, decodes the body by its transfer encoding
 * and charset, and loads it into the text control as HTML, RTF or plain text. For outgoing mail it
 * loads the saved document, or a template whose fields are then filled. RecordUpdate writes the
 * form back; for outgoing mail it saves the document and rewrites the attachment rows inside one
 * database transaction. ChangesUpdated lets printing and sending go ahead only once pending edits
 * are saved or the user declines, and FormSetup and SwitchEditMode set which controls are usable
 * per document type and edit state.
 */
using System;
using System.IO;
using System.Text;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections.Generic;
using ZallaFen;
 
namespace ZenlaVik
{
    public partial class frmEMails : DevExpress.XtraEditors.XtraForm
    {
        #region "Functions"

        /// <summary>
        /// Returns true when the whole display succeeds. On any exception it shows the error and
        /// returns false, and the text control then stays hidden. The finally block moves focus to
        /// the search field in both cases.
        /// </summary>
        private Boolean RecordDisplay()
        {
            try
            {
                this.SDTextControl1.Visible = true;
                this.SDTextControl1.Focus();

                this.txtControlID.Text = DataHandler.Zero2Space(mclsDocs.IdDoc);
                this.Text = mclsDocs.DisplayText(true);
                pnlDatas.Visible = true;

                this.ptxtIdAdress.Text = mclsDocs.IdAdress.ToString();
                this.ptxtCC.Text = DataHandler.CString(mclsDocs.Recipient.EmailCC);
                this.ptxtBCC.Text = DataHandler.CString(mclsDocs.Recipient.EmailBC);
                this.ptxtSubject.Text = mclsDocs.Subject.ToString();
                // The text control is hidden while its content is reset and loaded, and is shown
                // again only at the end of the success path.
                this.SDTextControl1.Visible = false;

                // Full path of the message or document file; DocPath and Filename are concatenated
                // with no separator inserted between them.
                string p = mclsDocs.DocPath.CString() + mclsDocs.Filename;

                List<ParamString> attachments = new List<ParamString>();
                ParamString ps = null;

                // Prefix for received-mail attachment files: DocPath and AttachmentPath, then the
                // company id formatted with "00", the document type and the document id formatted
                // with "00000000", joined and closed by underscores. The file name from each
                // attachment row is appended to it.
                string sPath2Attachments = mclsDocs.DocPath + mclsAppSettings.AttachmentPath + DataHandler.FormatValue(mclsDocs.IdCompany, "00") + "_" + mclsDocs.IdDocType + "_"
                                           + DataHandler.FormatValue(mclsDocs.IdDoc, "00000000") + "_";
                // Attachment rows are keyed by "company|doctype|docid" in the ID source field, the
                // same key RecordUpdate deletes and writes under.
                DataTable attTab = mclsFileAttachments.Query(mclsDocs.Tablename, "ID", mclsDocs.IdCompany + "|" + mclsDocs.IdDocType + "|" + mclsDocs.IdDoc, ExHandler.enuExHandling.Suppress, "", true);
                foreach (DataRow row in attTab.Rows)
                {
                    // Only received mail with a non-empty Details column contributes. Each entry
                    // carries the file name, the expected path under the prefix and a content id
                    // from Details, and the list is passed with the body to
                    // Routines.PrepareEmailForTXTextcontrol.
                    if (mclsDocs.IdDocType.CInt() == (int)DocTypes.EmailRecieved && row["Details"].ToString() != "")
                    {
                        ps = new ParamString("");
                        ps.SetValue("FileName", row["FileName"].ToString());
                        ps.SetValue("Path", sPath2Attachments + row["FileName"].ToString());
                        ps.SetValue("ContentId", Tables.FileAttachments.GetContentId(row["Details"].ToString(), row["FileName"].ToString()));
                        attachments.Add(ps);
                    }
                }

                if (mclsDocs.IdDocType.CInt() == (int)DocTypes.EmailRecieved)
                {
                    this.pcmbRecipient.Text = mclsDocs.Recipient.EmailFrom.ToString();
                    this.lblFrom.Text = mclsDocs.Recipient.Email.ToString();

                    // The control is emptied first because the body is loaded through
                    // Selection.Load, which inserts at the selection.
                    SDTextControl1.TextControl.ResetContents();
                    StringEncoding se = new StringEncoding();

                    // The stored file is split at the "</Mailheader> -->" marker, which is 17
                    // characters long, so s2 keeps the marker and s3 is the body after it. Without
                    // the marker s2 stays empty and s3 is the whole file.
                    string s1 = LoadMail(p);
                    string s2 = "";
                    int n1 = s1.IndexOf("</Mailheader> -->");
                    if (n1 != -1) s2 = s1.Substring(0, n1 + 17);
                    string s3 = s1.Substring(s2.Length);

                    // Decoding runs only when the header's content-type contains "multipart". An
                    // empty header makes ParseContent return "", so the body is then loaded
                    // undecoded.
                    if (ParseContent("content-type", s2, ":").IndexOf("multipart") != -1)
                    {
                        // Both values are read from the lowered body, so the first
                        // content-transfer-encoding line and the first charset= parameter inside
                        // the body parts decide the decoding of the whole body.
                        string s = ParseContent("content-transfer-encoding", s3.ToLower(), ":");
                        string charset = ParseContent("charset", s3.ToLower(), "=");

                        // Part header blocks are stripped before decoding, so only content text is
                        // left for the decoders.
                        s3 = RemoveContentDescriptions(s3); // remove Content-Description .....
                        int i;
                        // Maps the charset to a code page number. Any other charset gives 0, which
                        // Encoding.GetEncoding treats as the default encoding.
                        switch (charset.ToUpper())
                        {
                            case "UTF-7": i = 65000; break;
                            case "UTF-8": i = 65001;break;
                            case "WINDOWS-1252": i = 1252; break;
                            case "ISO-8859-1": i = 28591; break;
                            default: i = 0; break;
                        }
                        // With any other transfer encoding, or when a decoder returns null, s3
                        // stays as it was.
                        switch (s.ToLower())
                        {
                            case "base64":
                                byte[] buf = se.DecodeFromBase64String(s3);
                                if (buf != null)
                                {
                                    s3 = System.Text.Encoding.GetEncoding(i).GetString(buf, 0, buf.Length);
                                }
                                break;
                            case "quoted-printable":
                                byte[] buf2 = se.DecodeFromQuotedPrintableString(s3);
                                if (buf2 != null)
                                {
                                    s3 = System.Text.Encoding.GetEncoding(i).GetString(buf2, 0, buf2.Length);
                                }
                                break;
                        }
                    }
                    s3 = Routines.PrepareEmailForTXTextcontrol(s3, attachments);

                    // HTML display is used only when the HTML view menu is checked and the body is
                    // detected as HTML, and even then RTF detection wins. With the view off, an
                    // HTML body that is not RTF is loaded as plain text.
                    if (this.mnuView_Html.Checked && Routines.IsHtmlMail(s3))
                    {
                        if (Routines.IsRTFMail(s3))
                            SDTextControl1.TextControl.Selection.Load(s3, TXTextControl.StringStreamType.RichTextFormat);
                        else
                            SDTextControl1.TextControl.Selection.Load(s3, TXTextControl.StringStreamType.HTMLFormat);
                    }
                    else if (Routines.IsRTFMail(s3))
                    {
                        SDTextControl1.TextControl.Selection.Load(s3, TXTextControl.StringStreamType.RichTextFormat);
                    }
                    else
                    {
                        SDTextControl1.TextControl.Selection.Load(s3, TXTextControl.StringStreamType.PlainText);
                    }
                    // The first display of a received mail marks the record as completely
                    // processed.
                    if (!mclsDocs.CompletelyProcessed.CBoolean())
                        mclsDocs.UpdateStatus("CompletelyProcessed", true);
                }
                else
                {
                    this.pcmbRecipient.Text = mclsDocs.Recipients.Email.ToString();
                    // In update mode the current editor content is kept. Otherwise the saved
                    // document is loaded, and only if that load returns false is the template
                    // loaded; DatasDisplay must follow TemplateLoad because it writes into the
                    // template's fields.
                    if (mclsDocs.EditMode != TableHandler.enuEditModes.emUpdate && !SDTextControl1.DocumentLoad(p, mclsDocs.TemplateType.CString()))
                    {
                        TemplateLoad();
                        DatasDisplay();
                    }
                }

                // The list is rebuilt between BeginUpdate and EndUpdate so it is not redrawn for
                // each added item.
                lvwAttachments.BeginUpdate();
                lvwAttachments.Items.Clear();
                foreach (DataRow row in attTab.Rows)
                {
                    string fn;
                    // For received mail the lookup tries the prefixed path, then the attachment
                    // folder without the prefix, and then the stored FilePath. The last candidate
                    // is used even if that file does not exist, and the content id goes along with
                    // it.
                    if (mclsDocs.IdDocType.CInt() == (int)DocTypes.EmailRecieved)
                    {
                        fn = sPath2Attachments + row["FileName"].ToString();
                        if (!File.Exists(fn))
                        {
                            fn = mclsDocs.DocPath + mclsAppSettings.AttachmentPath + row["FileName"].ToString();
                            if (!File.Exists(fn))
                            {
                                fn = Routines.AddSlashToPath(row["FilePath"].ToString(), true) + row["FileName"].ToString();
                            }
                        }
                        ListViewAttachmentsAddItem(fn, row["FileName"].ToString(), Tables.FileAttachments.GetContentId(row["Details"].ToString(), row["FileName"].ToString()));
                    }
                    else
                    {
                        // Outgoing mail uses the reverse order, starting from the stored FilePath,
                        // and passes no content id.
                        fn = Routines.AddSlashToPath(row["FilePath"].ToString(), true) + row["FileName"].ToString();
                        if (!File.Exists(fn))
                        {
                            fn = mclsDocs.DocPath + mclsAppSettings.AttachmentPath + row["FileName"].ToString();
                            if (!File.Exists(fn))
                            {
                                fn = sPath2Attachments + row["FileName"].ToString();
                            }
                        }
                        ListViewAttachmentsAddItem(fn, "");
                    }
                }
                lvwAttachments.EndUpdate();

                // Received mail reports its document date as the receipt date; outgoing mail
                // reports the recipients' last shipment date.
                if (mclsDocs.IdDocType.CInt() == (int)DocTypes.EmailRecieved)
                {
                    DisplayShipmentMessage(mclsDocs.DocDate);
                }
                else
                {
                    DisplayShipmentMessage(mclsDocs.Recipients.LastDateOfShipment);
                }

                mnuOptions_Processed.Checked = mclsDocs.CompletelyProcessed.CBoolean();

                SDTextControl1.CursorHome();
                this.SDTextControl1.Visible = true;
                this.lvwAttachments.Visible = true;

                // The freshly displayed record counts as unchanged, so ChangesUpdated will not
                // prompt until the user edits.
                IsModified = false;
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
        /// Reads the whole file with the StreamReader default encoding. On error it passes the
        /// exception to the handler with Stop and returns "" if that call returns; the reader is
        /// closed in finally on both paths.
        /// </summary>
        private string LoadMail(string path)
        {
            StreamReader rdr = null;
            try 
	        {	        
		        rdr = new StreamReader(path);
                return rdr.ReadToEnd();
	        }
	        catch (Exception ex)
	        {
                mclsAppSettings.ExHandler.HandleException(ex, ExHandler.enuExHandling.Stop); 
                return "";
	        }
            finally
            {
                if(rdr != null) rdr.Close();
            }
        }

        /// <summary>
        /// Repeatedly removes each block from a CRLF followed by "--" up to and including the next
        /// blank line, or to the end of the text if no blank line follows. Example:
        /// "text\r\n--b\r\nContent-Type: x\r\n\r\nbody" becomes "textbody".
        /// </summary>
        private string RemoveContentDescriptions(string body)
        {
            string s = body;
            int i;
            try
            {
                // Every pass removes at least the four-character "\r\n--", so the loop ends. The
                // search restarts from 0 because a removal shifts all later positions.
                i = s.IndexOf("\r\n--", 0);
                while (i != -1)
                {
                    // The search for the blank line begins after the four characters of "\r\n--",
                    // so it only finds a blank line that comes after the boundary.
                    int i2 = s.IndexOf("\r\n\r\n", i + 4);
                    if (i2 == -1)
                    {
                        // Content-Description ist letzter Abschnitt
                        i2 = s.Length;
                    }
                    else
                    {
                        i2 += 4; // soll \r\n am Ende mit einschließen
                    }
                    int n = i2 - i;
                    s = s.Remove(i, n);
                    i = s.IndexOf("\r\n--", 0);
                }
                return s;
            }
            catch (Exception ex)
            {
                // On an exception the partly cleaned text is returned instead of the original.
                mclsAppSettings.ExHandler.HandleException(ex, ExHandler.enuExHandling.Suppress);
                return s;
            }
        }

        /// <summary>
        /// Finds a header or parameter value without regard to case and returns the rest of its
        /// line, trimmed and with quotes removed. It returns "" when the name is not found or on
        /// any exception.
        /// </summary>
        private string ParseContent(string ParamName, string Content, string ParamDelimiter)
        {
            try
            {
                string s;
                // A name passed with its delimiter already attached is stripped, so "charset=" and
                // "charset" behave the same.
                if (ParamName.EndsWith(ParamDelimiter))
                    s = ParamName.Substring(0, ParamName.Length - ParamDelimiter.Length);
                else s = ParamName;

                string s2 = s.ToLower() + ParamDelimiter;
                int i = Content.ToLower().IndexOf(s2);
                if (i == -1)
                {
                    // A second attempt allows one space before the delimiter, as in "Content-Type
                    // :".
                    s2 = s.ToLower() + " " + ParamDelimiter;
                    i = Content.ToLower().IndexOf(s2);
                }

                if (i == -1)
                    return "";

                // The value runs from just after the matched text up to the next CRLF, or to the
                // end. Example: for charset and "=", the line "text/plain; charset=\"utf-8\"\r\n"
                // gives "utf-8".
                i = i + s2.Length;
                int i2 = Content.IndexOf("\r\n", i);
                if (i2 == -1)
                    i2 = Content.Length;

                return RemoveQuotes(Content.Substring(i, i2 - i).Trim());
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// Each double quote becomes a space before trimming, so only outer quotes vanish
        /// completely; "a\"b" becomes "a b".
        /// </summary>
        protected static string RemoveQuotes(string sOrg)
        {
            try
            {
                return sOrg.Replace('\"', ' ').Trim();
            }
            catch
            {
                return sOrg;
            }
        }

        /// <summary>
        /// Returns true when the caller may go on. That is the case when there is no record, the
        /// record cannot be updated, or it is unchanged in read mode; otherwise the user is asked,
        /// and Yes returns the result of RecordUpdate.
        /// </summary>
        private bool ChangesUpdated()
        {
            try
            {
                if (mclsDocs.IsNothing || !mclsDocs.IsUpdateable) return true;
                
                if (!IsModified && mclsDocs.EditMode == TableHandler.enuEditModes.emRead) return true;


                if (mclsAppSettings.ExHandler.DlgFirstSaveChanges() == DialogResult.Yes)
                    return RecordUpdate(ExHandler.enuExHandling.Stop);
                
                return false;   // no save desired
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
                return false;
            }

        }

        /// <summary>
        /// When no record is loaded, the record named in the id field is read first. Printing stops
        /// if the user declines or the save of pending changes fails.
        /// </summary>
        public Boolean DocumentPrint(Boolean preview)
        {
            Boolean result = false;
            try
            {
                if (mclsDocs.IsNothing)
                {   
                    ReadAndDisplayRecord(txtControlID.Text, ExHandler.enuExHandling.Stop);
                }
                if(!ChangesUpdated()) return false;

                // The background is set to white only for the print call and restored afterwards.
                Color col = this.SDTextControl1.TextControl.BackColor;
                this.SDTextControl1.TextControl.BackColor = Color.White;
                result = this.SDTextControl1.DocumentPrint(mclsDocs.DocText() + " " + mclsDocs.IdDocFormatted(), preview, mclsAppSettings.IniValues.Program_PrintingUsePageSize);
                this.SDTextControl1.TextControl.BackColor = col;

                // Only a real print that succeeds sets the PrintoutOk status and clears
                // IsModified; a preview changes nothing.
                if (!preview)
                {
                    if (result)
                    {
                        mclsDocs.UpdateStatus("PrintoutOk", true);
                        IsModified = false;
                    }
                }

            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
            return result;
        }

        /// <summary>
        /// Opens the search dialog for the form's document type. The selected id is read before the
        /// dialog is disposed.
        /// </summary>
        private void RecordSearch()
        {
            try
            {
                frmDocsSearching frm = new frmDocsSearching(mclsAppSettings, false);
                frm.miParamDocType = miIdDocType;
                frm.Text = mclsDocs.DocText(miIdDocType);
                frm.ShowDialog();
                string sSelectedID = frm.SelectedID;
                frm.Dispose();


                // An empty selection does nothing. If CancelEdit returns false the current record
                // is kept; otherwise the chosen record is loaded and edit mode is switched off.
                if (!String.IsNullOrEmpty(sSelectedID))
                {
                    if (!CancelEdit()) return;

                    ReadAndDisplayRecord(sSelectedID, ExHandler.enuExHandling.Stop);
                    SwitchEditMode(false);
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }


        }

        /// <summary>
        /// Works only on a form for outgoing mail. It makes sure a record is loaded and saved and
        /// leaves edit mode before the address selection dialog opens.
        /// </summary>
        private void RecordSendCircular()
        {
            try
            {
                if (miIdDocType != (int)DocTypes.EmailOut) return;
                if (mclsDocs.IsNothing) ReadAndDisplayRecord(txtControlID.Text, ExHandler.enuExHandling.Stop);
                if (!ChangesUpdated()) return;
                SwitchEditMode(false);

                // When Outlook is configured, DemoLicenceHandler must return true for "MSOutlook"
                // or the circular is not sent.
                if (mclsAppSettings.IniValues.Email_UseOutlook
                    && !mclsAppSettings.DemoLicenceHandler("MSOutlook"))
                        return;


                // The dialog gets the settings, the current document and the text control by
                // reference, plus whether HTML view is on.
                frmSelectAdress frm = new frmSelectAdress(mclsAppSettings, mclsDocs, ref SDTextControl1);
                frm.bUseHtml = mnuView_Html.Checked;
                frm.ShowDialog();
                frm.Dispose();

            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }


        }

        /// <summary>
        /// Returns true on success. On failure it rolls back any open transaction, restores the
        /// edit mode saved at the start, hands the exception to the handler with OnEx and returns
        /// false.
        /// </summary>
        public Boolean RecordUpdate(ExHandler.enuExHandling OnEx)
        {
            IDbTransaction trans = null;
            bool bResult = false;
            TableHandler.enuEditModes iEditMode = mclsDocs.EditMode;
            try
            {
                ((TableHandlerDb)mclsAdress).Read(ptxtIdAdress.Text, ExHandler.enuExHandling.Stop);
                // The address record is read by the entered id before the id is stored on the
                // document.
                mclsDocs.IdAdress = ptxtIdAdress.Text;

                // Received mail updates only the document record, without a transaction, and none
                // of the mail fields are copied from the form.
                if (mclsDocs.IdDocType.CInt() == (int)DocTypes.EmailRecieved)
                {
                    mclsDocs.Update();
                }
                else
                {
                    // A single transaction covers the document and the attachment table so the
                    // record and its attachment rows are committed or rolled back together.
                    trans = mclsAppSettings.Connection.BeginTransaction();
                    mclsDocs.Transaction = trans;
                    this.mclsFileAttachments.Transaction = trans;
                    mclsDocs.IdClerk = mclsAppSettings.UserId;
                    mclsDocs.Recipient.Email = pcmbRecipient.Text;
                    mclsDocs.Recipient.EmailFrom = mclsAppSettings.UserEmail;
                    mclsDocs.Recipient.EmailCC = ptxtCC.Text;
                    mclsDocs.Recipient.EmailBC = ptxtBCC.Text;
                    mclsDocs.Subject = this.ptxtSubject.Text;
                    mclsDocs.Update();

                    DocumentDisplayID(false);

                    DoSpellCheck();
                    SDTextControl1.DocumentSave(mclsDocs.DocPath.CString() + mclsDocs.Filename);

                    string sId = mclsDocs.IdCompany + "|" + mclsDocs.IdDocType + "|" + mclsDocs.IdDoc;
                    // Attachment rows are replaced, not merged: all rows under the document key
                    // are deleted and one row is added per list item.
                    mclsDocs.FileAttachments.DeleteX(mclsDocs.Tablename, "ID", sId);

                    for (int j = 0; j < lvwAttachments.Items.Count; j++)
                    {
                        mclsFileAttachments.Add();
                        mclsFileAttachments.SourceTable = mclsDocs.Tablename;
                        mclsFileAttachments.SourceField = "ID";
                        mclsFileAttachments.SourceId = sId;
                        // Each list item's Tag must be a ParamString with a Path value. FileInfo
                        // splits that path, so "C:\docs\att\a.pdf" is stored as FilePath
                        // "C:\docs\att" and FileName "a.pdf".
                        FileInfo fi = new FileInfo(((ParamString)lvwAttachments.Items[j].Tag).GetValue("Path").ToString());
                        mclsFileAttachments.FilePath = fi.DirectoryName;
                        mclsFileAttachments.FileName = fi.Name;
                        mclsFileAttachments.Update();
                    }

                    trans.Commit();
                    this.Text = mclsDocs.DisplayText(true);
                    this.txtControlID.Text = mclsDocs.IdDoc.ToString();
                }
                IsModified = false;
                bResult = true;

            }
            catch (Exception ex)
            {
                if(trans != null) trans.Rollback();
                mclsDocs.EditMode = iEditMode;
                mclsAppSettings.ExHandler.HandleException(ex, OnEx);
            }
            finally
            {
                // Runs on both success and failure, so later document updates run without this
                // transaction.
                mclsDocs.Transaction = null;
            }

            return bResult;
        }

        /// <summary>
        /// Runs only when spell checking is enabled in the ini values and a spell checker is
        /// attached. The dialog opens only when the check finds incorrect words, and errors are
        /// shown rather than rethrown, so a save continues after a failed check.
        /// </summary>
        private void DoSpellCheck()
        {
            try
            {
                if (mclsAppSettings.IniValues.Program_UseSpellChecking && SDTextControl.TextControl.SpellChecker != null)
                {
                    TXTextControl.Proofing.TXSpellChecker spellchecker = (TXTextControl.Proofing.TXSpellChecker)SDTextControl.TextControl.SpellChecker;
                    SDTextControl.TextControl.IsSpellCheckingEnabled = true;
                    spellchecker.Check(SDTextControl.TextControl.Text);
                    if (spellchecker.IncorrectWords.Count > 0)
                    {
                        // open spell check dialog
                        spellchecker.SpellCheckDialog.Show(SDTextControl.TextControl);
                    }
                }
            }
            catch(Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }


        /// <summary>
        /// Fills numbered fields of the loaded template from the document.
        /// </summary>
        private void DatasDisplay()
        {
            try
            {
                // Daten abhängig von Doc
                SDTextControl1.FieldTextSet(127, mclsDocs.AttentionTo);
                SDTextControl1.FieldTextSet(128, mclsDocs.Salutation);
                // Clerk fields come from the logged-in user when Email_UseLoginClerk is set or
                // when Zero2Space of the record's clerk id is empty; otherwise they come from the
                // clerk stored on the record.
                bool bLoginClerk = mclsAppSettings.IniValues.Email_UseLoginClerk;
                if(!bLoginClerk) bLoginClerk = DataHandler.Zero2Space(mclsDocs.IdClerk) == "";
                if (bLoginClerk)
                {
                    SDTextControl1.FieldTextSet(130, mclsAppSettings.UserShortcut);
                    SDTextControl1.FieldTextSet(135, mclsAppSettings.UserSender);
                    SDTextControl1.FieldTextSet(136, mclsAppSettings.UserPhoneBusiness);
                    SDTextControl1.FieldTextSet(137, mclsAppSettings.UserFullName);
                    SDTextControl1.FieldTextSet(138, mclsAppSettings.UserEmail);
                }
                else
                {
                    SDTextControl1.FieldTextSet(130, mclsDocs.ClerkShortcut);
                    SDTextControl1.FieldTextSet(135, mclsDocs.ClerkSender);
                    SDTextControl1.FieldTextSet(136, mclsDocs.ClerkPhoneBusiness);
                    SDTextControl1.FieldTextSet(137, mclsDocs.ClerkFullName);
                    SDTextControl1.FieldTextSet(138, mclsDocs.ClerkEmail);
                }

            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Shows a status line in the text control. A null value shows nothing, and any exception
        /// is swallowed.
        /// </summary>
        private void DisplayShipmentMessage(object dt)
        {
            try
            {
                if (dt != null)
                {
                    // The branch depends on the form's document type, not the record's. Received
                    // mail shows "received on" with the date. Outgoing mail shows "sent on" when
                    // the value is a date and "not yet sent" otherwise.
                    if (this.miIdDocType == (int)DocTypes.EmailRecieved)
                    {
                       this.SDTextControl1.DisplayInfo("Sie haben diese Nachricht am " + dt.ToString() + " erhalten ...");
                    }
                    else if (DataHandler.IsDate(dt))
                    {
                       this.SDTextControl1.DisplayInfo("Diese Nachricht wurde am " + dt.ToString() + " gesendet ...");
                    }
                    else
                    {
                       this.SDTextControl1.DisplayInfo("Diese Nachricht wurde noch NICHT gesendet ...");
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Form settings are written to the ini values on every call, whether or not disposing
            // is true.
            mclsAppSettings.SetIniFormValues(this);

            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void FieldInsert(bool DataFields, bool DetailFields)
        {
            try
            {
                // The dialog returns a field number; only a value above 0 is inserted, so
                // cancelling adds nothing.
                int j = SDTextControl1.DlgSelectField(DataFields, DetailFields, false);
                if (j > 0) SDTextControl1.FieldInsert(j);
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.HandleException(ex, ExHandler.enuExHandling.Information);
            }
        }

        /// <summary>
        /// Discards pending changes, marks that no record is loaded and hides the data areas.
        /// SwitchEditMode then leaves edit mode, which calls CancelUpdate again.
        /// </summary>
        private void FormClear()
        {
            mclsDocs.CancelUpdate();
            mclsDocs.IsNothing = true;
            Text = mclsDocs.DisplayText(true);
            pnlDatas.Visible = false;
            this.SDTextControl1.Visible = false;
            this.lvwAttachments.Visible = false;
            SwitchEditMode(false);
        }

        /// <summary>
        /// Adapts the menus and labels to the form's document type; any other type keeps the
        /// designer state.
        /// </summary>
        private void FormSetup()
        {
            switch (miIdDocType)
            {

                case (int)DocTypes.EmailOut:
                    // Deaktiviert senden, für rundschreiben ist button normal aktiv.
                    this.btnSend.Enabled = false;
                    SetBarItemVisible(this.mnuDoc, this.mnuDoc_New.Caption, true);
                    SetBarItemVisible(this.mnuDoc, this.mnuDoc_Edit.Caption, true);
                    SetBarItemVisible(this.mnuDoc, this.mnuDoc_Response.Caption, true);
                    SetBarItemVisible(this.mnuDoc, this.mnuDoc_Copy.Caption, true);
                    this.mnuDoc_Send.Caption = mclsAppSettings.Translate("Senden");
                    SetBarItemVisible(this.mnuDoc, this.mnuDoc_SendCircular.Caption, true);
                    SetBarItemVisible(this.mnuDoc, this.mnuDoc_Export.Caption, true);
                    SetBarItemVisible(this.mnuDoc, this.mnuDoc_Save.Caption, true);

                    SetBarMainItemVisible(this.mnuView.Caption, true); 

                    SetBarMainItemVisible(this.mnuInsert.Caption, true); 

                    this.mnuAttachment_Save.Visible = false;
                    this.mnuAttachment_Remove.Visible = true;
                    this.mnuAttachment_Add.Visible = true;

                    this.lblIdAdress.Text = mclsAppSettings.Translate("Empfänger");
                    this.lblFromText.Text = mclsAppSettings.Translate("Absender");
                    break;

                // Received mail cannot be created, edited, copied, exported or saved as a
                // document. Send is relabelled for receiving, the address labels are swapped
                // because the address is the sender, and attachments can only be saved.
                case (int)DocTypes.EmailRecieved:
                    // Deaktiviert senden, für email von Empfängern
                    this.btnSend.Enabled = false;
                    this.btnNew.Enabled = false;
                    SetBarItemVisible(this.mnuDoc, this.mnuDoc_New.Caption, false);
                    SetBarItemVisible(this.mnuDoc, this.mnuDoc_Edit.Caption, false);
                    SetBarItemVisible(this.mnuDoc, this.mnuDoc_Response.Caption, true);
                    SetBarItemVisible(this.mnuDoc, this.mnuDoc_Copy.Caption, false);
                    this.mnuDoc_Send.Caption = mclsAppSettings.Translate("Empfangen");
                    SetBarItemVisible(this.mnuDoc, this.mnuDoc_SendCircular.Caption, false);
                    SetBarItemVisible(this.mnuDoc, this.mnuDoc_Export.Caption, false);
                    SetBarItemVisible(this.mnuDoc, this.mnuDoc_Save.Caption, false);

                    SetBarMainItemVisible(this.mnuView.Caption, true); 

                    SetBarMainItemVisible(this.mnuInsert.Caption, false);

                    this.lblIdAdress.Text = mclsAppSettings.Translate("Absender");
                    this.lblFromText.Text = mclsAppSettings.Translate("Empfänger");

                    this.mnuAttachment_Save.Visible = true;
                    this.mnuAttachment_Remove.Visible = false;
                    this.mnuAttachment_Add.Visible = false;

                    this.lvwAttachments.MultiSelect = false;
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Enables save, cancel and editing when bAllowEdit is true, and navigation, search, new,
        /// delete and send when it is false. This re-enables btnSend whatever FormSetup set.
        /// </summary>
        private void SwitchEditMode(Boolean bAllowEdit)
        {
            btnCancel.Enabled = bAllowEdit;
            btnCheck.Enabled = bAllowEdit;
            btnEdit.Enabled = !bAllowEdit;
            btnNew.Enabled = !bAllowEdit;
            btnNext.Enabled = !bAllowEdit;
            btnPrevious.Enabled = !bAllowEdit;
            btnSearch.Enabled = !bAllowEdit;
            btnDelete.Enabled = !bAllowEdit;
            btnSend.Enabled = !bAllowEdit;

            this.mnuDoc_Edit.Enabled = !bAllowEdit;
            this.mnuDoc_Save.Enabled = bAllowEdit;

            this.mnuEdit.Enabled = bAllowEdit;
            this.mnuInsert.Enabled = bAllowEdit;
            this.mnuTable.Enabled = bAllowEdit;

            this.mnuOptions_Processed.Enabled = bAllowEdit;

            SearchVisibility();

            // For received mail the data panel stays read-only and only the address field and its
            // search button follow the flag. The text stays read-only and btnNew stays off.
            if (miIdDocType == (int)DocTypes.EmailRecieved)
            {
                // Mail von Empfängern read only
                ZallaFen.ScreenHandler.SetEditMode(pnlDatas, false);
                ZallaFen.ScreenHandler.SetEditMode(ptxtIdAdress, bAllowEdit);
                ZallaFen.ScreenHandler.SetEditMode(btnSearchAdress, bAllowEdit);
                this.btnSearchAdress.Enabled = bAllowEdit;
                this.btnNew.Enabled = false;
                SDTextControl1.SwitchEditMode(false);
            }
            else
            {
                ZallaFen.ScreenHandler.SetEditMode(pnlDatas, bAllowEdit);
                this.btnSearchAdress.Enabled = bAllowEdit;
                SDTextControl1.SwitchEditMode(bAllowEdit);
                lvwAttachments.Enabled = bAllowEdit;
            }

            if (bAllowEdit)
            {
                ptxtIdAdress.Focus();
            }
            else
            {
                // Leaving edit mode calls CancelUpdate, so callers must save before switching, as
                // RecordSendCircular does through ChangesUpdated.
                mclsDocs.CancelUpdate();
                this.txtSuchfeld.Focus();
            }
        }

        private void TemplateLoad()
        {
            try
            {
                string sPath = "";
                // A template name of "?" makes the user pick a template. An empty choice throws
                // the aborted-selection message, which the catch passes to the handler with Stop.
                if (mclsDocs.TemplateName == "?")
                {
                    sPath = SDTextControl1.DlgSelectTemplate(openFileDialog1, mclsDocs.TemplateType.CString(), "Default");
                    if (String.IsNullOrEmpty(sPath))
                    {
                        mclsAppSettings.ExHandler.ThrowException(ExHandler.enuMsgNoPs.MsgNoSelectTemplateAborted);
                    }
                }
                else
                {
                    // The path is built from the name and type, so TemplateName "Standard" with
                    // TemplateType "tx" gives TemplatesPath + "Standard.tx".
                    sPath = AppSettings.TemplatesPath + mclsDocs.TemplateName + "." + mclsDocs.TemplateType;
                }
                SDTextControl1.DocumentLoad(sPath, mclsDocs.TemplateType.CString(), ZallaFen.Controls.IO.SDTextControl.enuExHandling.Prompt);
                // After loading, the detail table field rows are cleared.
                SDTextControl1.DetailTableFieldRowClear();
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.HandleException(ex, ExHandler.enuExHandling.Stop);
            }
        }
        #endregion
    }
}
