/*
 * Handles the events of the email document form, which serves both incoming and outgoing mail
 * depending on miIdDocType. Load wires up menus, the sender label, event handlers and spell
 * checking. Buttons and menu items then hand off to record methods of the same class, such as
 * RecordAdd, RecordDisplay, RecordUpdate and SwitchEditMode. The state these handlers share is
 * mclsDocs: IsNothing means no document is loaded, and IsUpdateable means edit mode, which gates
 * most edits. Separately, the mbReRead flag links the TextChanged and Leave handlers of the
 * address box so that an address is cleared once and read again when the user leaves the box.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Windows.Forms;
using ZallaFen;
using static ZallaFen.ExHandler;
using ZallaFen.Controls.Navigation;
using ZallaFen.Controls.IO;
using ZenlaVik.Tables;
using System.Diagnostics; // Process.Start

using TXTextControl;  // Rechtschreibprüfung der TextBox benötigt auch die TextControlServer-DLL
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraBars;
using DevExpress.XtraCharts;
using ZallaFen.DBConnection;
using System.Net.Mail;

using ZallaFen.Controls.Layout;
using CalreZa;
using ZallaFen.IDSConnect;
using ZallaFen.Controls.IO.Utilities;
using DevExpress.Utils;
using ZallaFen.Hardware;
using DevExpress.Utils.Menu;

namespace ZenlaVik
{
  public partial class frmEMails : DevExpress.XtraEditors.XtraForm
  {
    /// <summary>
    /// The steps run in order: licence check, menu visibility, event handlers, FormSetup, sender
    /// label, FormClear, read-only mode, and then the optional default address. The form therefore
    /// starts read-only unless msDefaultValue switches it straight into a new record.
    /// </summary>
    private void frmEMails_Load(object sender, EventArgs e)
    // Aufgaben beim Laden der Form (vgl. Sub New in Windows gen. Code!)
    {
      try
      {

        // Prüfen ob die Version des Programms für den Nutzer zugelassen ist
        if (!mclsAppSettings.DemoLicenceHandler("eMails")) { Close();}

        // Beim Emaileingang Format- und Tabellenmenü ausblenden
        if (miIdDocType == (int)DocTypes.EmailRecieved)
        {
          // Received mail is not formatted, so the Format and Table main menus are hidden for that
          // document type only.
          this.SetBarMainItemVisible(mnuFormat.Caption, false);
          this.SetBarMainItemVisible(mnuTable.Caption, false);
        }

        // Inserting an image as a character is offered only when Outlook is the configured mail
        // client; the detail table item is always hidden.
        this.SetBarItemVisible(mnuInsert, mnuInsert_ImageAsCharacter.Caption, mclsAppSettings.IniValues.Email_UseOutlook);
        this.SetBarItemVisible(mnuInsert, mnuInsert_DetailTable.Caption, false);

        this.SetBarItemVisible(mnuDoc, mnuDoc_Response.Caption, false);
        this.SetBarItemVisible(mnuEdit, mnuEdit_DocDatas.Caption, false);
        this.SetBarItemVisible(mnuEdit, mnuEdit_PosDatas.Caption, false);
        this.SetBarItemVisible(mnuEdit, mnuEdit_DeleteLine.Caption, false);
        this.SetBarItemVisible(mnuEdit, mnuEdit_Headers.Caption, false);
        this.SetBarItemVisible(mnuEdit, mnuEdit_Footers.Caption, false);

        // Popupmenüeintrag muß vor Anzeige erweitert werden wegen dynamischer Gestaltung
        this.ptxtSubject.Properties.BeforeShowMenu += new BeforeShowMenuEventHandler(mclsAppSettings.ExtendDefaultDevExpressPopup);
        this.SDTextControl1.TextControl.TextContextMenuOpening += new TXTextControl.TextContextMenuEventHandler(TextControl_TextContextMenuOpening);

        // colorize Control
        AppRoutines.ColorizeSDTextControl(new SkinHelper(mclsAppSettings.OpticalStyle), this.SDTextControl1);

        FormSetup();

        // MailServices verwaltbar machen
        this.lblFrom.Text = mclsAppSettings.UserEmail;
        // An empty user address is replaced by a hint, and its wording depends on whether the user
        // is an admin.
        if (String.IsNullOrEmpty(this.lblFrom.Text))
        {
          if (mclsAppSettings.UserIsAdmin) { this.lblFrom.Text = "ADMIN-Mailkonto bitte in den Programmeinstellungen eintragen !"; }
          else { this.lblFrom.Text = "Mitarbeiter hat kein Mailkonto !"; }
        }
        
        // These checks run one after another and each overwrites the label. If several client
        // flags are set, the last true one wins: with Outlook and Thunderbird both set, the label
        // reads "Emailversand über Thunderbird".
        if (mclsAppSettings.IniValues.Email_UseOutlook)
          this.lblFrom.Text = "Emailversand über Outlook";

        if (mclsAppSettings.IniValues.Email_UseSimpleMapi)
          this.lblFrom.Text = "Emailversand über Simple Mapi";

        if (mclsAppSettings.IniValues.Email_UseThunderbird)
          this.lblFrom.Text = "Emailversand über Thunderbird";

        if (mclsAppSettings.IniValues.Email_UseWebmailClient)
          this.lblFrom.Text = "Emailversand mittels Webclient: " + mclsAppSettings.IniValues.Email_WebmailProvider.ToString();

        this.SDTextControl1.TextControl.HypertextLinkClicked += new TXTextControl.HypertextLinkEventHandler(TextControl_HypertextLinkClicked);

        // This subscription is made on SDTextControl, not SDTextControl1;
        // TextControl_InputPositionChanged refreshes that control's info display.
        this.SDTextControl.TextControl.InputPositionChanged += new EventHandler(TextControl_InputPositionChanged);

        // Popupmenü Einträge der CC und BCC Felder während des Editierens erweitern
        this.ptxtCC.Properties.BeforeShowMenu += new BeforeShowMenuEventHandler(this.Properties_BeforeShowMenu);
        this.ptxtBCC.Properties.BeforeShowMenu += new BeforeShowMenuEventHandler(this.Properties_BeforeShowMenu);

        // The form is cleared and put into read-only mode before the default-value branch, so a
        // form opened without msDefaultValue always shows an empty, non-editable document.
        FormClear();
        SwitchEditMode(false);

        lvwAttachments.LargeImageList = lstFileTypes;

        // if default value is set, set this value as id of adress
        if (!String.IsNullOrEmpty(msDefaultValue))
        {
          // With a default value, a new record is created, edit mode is switched on, and the value
          // is used as the address id. IgnoreNoRecord keeps an unknown id from raising an error.
          // Focus then moves to the CC box.
          RecordAdd("");
          SwitchEditMode(true);
          this.ptxtIdAdress.Text = msDefaultValue;
          AdressReadAndDisplay(enuExHandling.IgnoreNoRecord);
          this.ptxtCC.Focus();
        }

        SetSpellChecker(true);

        // GERMAN INDIVIDUAL -> customerspecific events on open
        mclsAppSettings.IndivAfterOpen(this);
      }
      catch (Exception Ex)
      {
        // Any failure during loading is shown to the user, and the form stays open in whatever
        // state it reached.
        mclsAppSettings.ExHandler.ShowException(Ex);
      }
    }

    #region "Attachments"
    /// <summary>
    /// Opens the selected attachment with its associated program. The file path is the "Path" value
    /// stored in the item's ParamString Tag.
    /// </summary>
    private void lvwAttachments_MouseDoubleClick(object sender, EventArgs e)
    //richtigen Dateityp öffnen und nicht nur . _exe, .bat, .txt... um keine Sicherheitslücke aufzureissen siehe Heise
    {
      try
      {
        string sFullpath;
        int iIndex = -1;
        if (this.lvwAttachments.SelectedItems[0] != null) { iIndex = this.lvwAttachments.SelectedItems[0].Index; }
        if (iIndex != -1)
        {
          sFullpath = ((ParamString)this.lvwAttachments.Items[iIndex].Tag).GetValue("Path").ToString();
          // aus Sicherheitsgründen Execute für ausführbare Dateitypen ausschalten
          if (IsExecutableFile(sFullpath))
            mclsAppSettings.DisplayMessage("Aus Sicherheitsgründen dürfen keine Anwendungen ausgeführt werden!");
          // An executable path only produces the message above. The program is launched only when
          // the path is non-empty and IsExecutableFile returns false.
          if (!String.IsNullOrEmpty(sFullpath) && !IsExecutableFile(sFullpath))
            RoutinesWin32.ExecProgram(sFullpath, "", false);
        }
      }
      catch (Exception Ex)
      {
        mclsAppSettings.ExHandler.ShowException(Ex);
      }
    }

    /// <summary>
    /// Returns true when the file extension, compared in lower case without its dot, is in the
    /// fixed list of runnable types. For example, "Report.EXE. " becomes "Report.EXE", then "exe",
    /// so it returns true. A null path becomes "" and returns false, and "data.tar.gz" yields "gz"
    /// and returns false.
    /// </summary>
    private static bool IsExecutableFile(string sPath)
    {
      // Trailing dots and spaces are cut before the extension is taken. Otherwise a name such as
      // "a.exe." would give no extension and pass the check.
      string sExt = Path.GetExtension((sPath ?? "").TrimEnd('.', ' ')).TrimStart('.').ToLowerInvariant();
      string[] asExecutable = { "exe", "bat", "cmd", "com", "scr", "pif", "vbs", "vbe", "js", "jse", "wsf", "wsh", "msi", "msp", "hta", "cpl", "ps1", "lnk", "reg", "jar", "msc", "scf", "inf", "application", "gadget", "url" };
      return Array.IndexOf(asExecutable, sExt) >= 0;
    }
    #endregion

    #region Document Buttons
    private void btnExit_Click(object sender, EventArgs e)
    {
      this.Close();
    }

    /// <summary>
    /// The company id is set on mclsDocs before each move so that navigation stays within the
    /// current company. The move starts from the id in txtControlID, converted by CSqlNum. On
    /// success the record is shown read-only; on failure focus goes to the search box.
    /// </summary>
    private void btnNext_Click(object sender, EventArgs e)
    {
      mclsDocs.IdCompany = mclsAppSettings.IdCompany;
      if (mclsDocs.MoveNext(DataHandler.CSqlNum(this.txtControlID.Text)))
      {
        RecordDisplay();
        SwitchEditMode(false);
      }
      else { this.txtSuchfeld.Focus(); } // bei Fehler Fokus auf die Suchtextbox
    }

    private void btnSearch_Click(object sender, EventArgs e)
    {
      RecordSearch();
    }

    /// <summary>
    /// This mirrors btnNext_Click but moves backwards, with the same company scoping and the same
    /// fallback to the search box.
    /// </summary>
    private void btnPrevious_Click(object sender, EventArgs e)
    {
      mclsDocs.IdCompany = mclsAppSettings.IdCompany;
      if (mclsDocs.MovePrevious(DataHandler.CSqlNum(this.txtControlID.Text)))
      {
        RecordDisplay();
        SwitchEditMode(false);
      }
      else { this.txtSuchfeld.Focus(); }
    }

    private void btnDelete_Click(object sender, EventArgs e)
    {
      RecordDelete();
    }

    /// <summary>
    /// The same button receives mail on the incoming form and sends the current record on the
    /// outgoing form; mnuDoc_Send_Click uses the identical branch.
    /// </summary>
    private void btnSend_Click(object sender, EventArgs e)
    {
      if (miIdDocType == (int)DocTypes.EmailRecieved)
        ReceiveEmails();
      else
        RecordSend();
    }

    private void btnEdit_Click(object sender, EventArgs e)
    {
      RecordEdit();
    }

    private void btnNew_Click(object sender, EventArgs e)
    {
      RecordAdd();
    }

    private void btnCancel_Click(object sender, EventArgs e)
    {
      CancelEdit();
    }

    /// <summary>
    /// Saves with DisplayOnly error handling, clears the shipment message by passing null, and then
    /// leaves edit mode whatever the save result was.
    /// </summary>
    private void btnCheck_Click(object sender, EventArgs e)
    {
      RecordUpdate(enuExHandling.DisplayOnly);
      DisplayShipmentMessage(null);
      SwitchEditMode(false);
    }
    #endregion

    #region Menü
    #region mnuOptions_Processed
    private void mnuOptions_Processed_CheckedChanged(object sender, ItemClickEventArgs e)
    {
      // The CompletelyProcessed status is written only while a document is loaded and editable;
      // otherwise a change to the check mark is not stored.
      if (mclsDocs.IsNothing || !mclsDocs.IsUpdateable) { return; }
      if (mnuOptions_Processed.Checked)
        mclsDocs.UpdateStatus("CompletelyProcessed", true);
      else
        mclsDocs.UpdateStatus("CompletelyProcessed", false);
    }
    #endregion
    #region mnuDoc

    private void mnuDoc_Forward_ItemClick(object sender, ItemClickEventArgs e)
    {
      RecordForward();
    }
    #endregion mnuDoc
    #region mnuInsert
    private void mnuInsert_ImageAsCharacter_ItemClick(object sender, ItemClickEventArgs e)
    {
      InsertImage(true);
    }
    #endregion
    #endregion

    #region Textboxes
    /// <summary>
    /// Every key press first asks CancelEdit, so a pending edit that the user refuses to abandon
    /// stops the search. Only Enter (13) opens the search dialog, preset with the doc type, the
    /// typed text and the document title.
    /// </summary>
    private void txtSuchfeld_KeyPress(object sender, KeyPressEventArgs e)
    // Suchfeld für dieses Dokument
    {
      try
      {
        if (!CancelEdit()) { return; }

        if (e.KeyChar == 13)
        {
          frmDocsSearching frmSearch = new frmDocsSearching(mclsAppSettings, true);
          frmSearch.miParamDocType = miIdDocType;
          frmSearch.msDefaultValue = this.txtSuchfeld.Text;
          frmSearch.Text = mclsDocs.DocText(miIdDocType);
          frmSearch.ShowDialog();
          // SelectedID is read before Dispose. An empty result means the dialog was left without a
          // choice, and then nothing is loaded.
          String sSelectedID = frmSearch.SelectedID;
          frmSearch.Dispose();

          if (!String.IsNullOrEmpty(sSelectedID))
          {
            // CancelEdit is asked a second time before the chosen record replaces the current one.
            if (!CancelEdit()) { return; }

            ReadAndDisplayRecord(sSelectedID, enuExHandling.DisplayStopProgramm);
          }
          // Only Enter is marked handled, so other keys still reach the text box.
          e.Handled = true;
        }
      }
      catch (Exception Ex)
      {
        mclsAppSettings.ExHandler.ShowException(Ex);
      }
    }

    /// <summary>
    /// Adds an "Ansprechpartner" submenu to the CC and BCC popups, with one entry per contact of
    /// the current address. The submenu's Tag holds the address id it was built for.
    /// </summary>
    private void Properties_BeforeShowMenu(object sender, BeforeShowMenuEventArgs e)
    // Popupmenü Einträge während des Editierens erweitern
    {
      try
      {
        bool bElementReadOnly = ((SDTextBox)sender).Properties.ReadOnly;
        string sAdressID = this.ptxtIdAdress.Text;

        if (!String.IsNullOrEmpty(sAdressID))
        {
          for (int i = 0; i < e.Menu.Items.Count; i++)
          {
            // An existing submenu for another address is removed. One for the current address is
            // kept: it is enabled or disabled to match the box's read-only state, and the method
            // returns, so the contacts are not added again.
            if (e.Menu.Items[i].Caption == "Ansprechpartner" && e.Menu.Items[i].GetType().Name == "DXSubMenuItem")
            {
              // Ansprechpartner aus dem falschen Adress-Eintrag gelöscht werden
              if (sAdressID != e.Menu.Items[i].Tag.ToString())
              {
                e.Menu.Items.BeginUpdate();
                e.Menu.Items.Remove(e.Menu.Items[i]);
                e.Menu.Items.EndUpdate();
              }
              else // bei der richtigen Adresse ggfls. disablen
              {
                if (bElementReadOnly) { e.Menu.Items[i].Enabled = false; }
                else { e.Menu.Items[i].Enabled = true; }
                return;
              }
            }
          }
          // The submenu is built only when the address can be read and has at least one contact;
          // with no contacts the popup stays as it was.
          if (mclsAdress.Read(sAdressID))
          {
            DataTable dtAP = mclsAdress.Contacts.GetDataTable(sAdressID);
            if (dtAP.Rows.Count > 0)
            {
              DXSubMenuItem mnuApEMails = null;
              DXMenuItem mnuApEMail = null;

              e.Menu.Items.BeginUpdate();
              mnuApEMails = new DXSubMenuItem("Ansprechpartner");
              mnuApEMails.Tag = sAdressID;
              mnuApEMails.BeginGroup = true;
              e.Menu.Items.Add(mnuApEMails);

              for (int i = 0; i < dtAP.Rows.Count; i++)
              {
                // Each entry is captioned "Forename Surname" and carries its DataRow in Tag.
                // PopupMenuItem_Click reads the mail addresses from that row.
                mnuApEMail = new DXMenuItem(dtAP.Rows[i]["Forename"].ToString() + " " + dtAP.Rows[i]["Surname"].ToString());
                mnuApEMail.Tag = dtAP.Rows[i];
                mnuApEMail.Click += new EventHandler(this.PopupMenuItem_Click);
                mnuApEMails.Items.Add(mnuApEMail);
              }
              e.Menu.Items.EndUpdate();
            }
          }
        }
      }
      catch (Exception Ex)
      {
        mclsAppSettings.ExHandler.ShowException(Ex);
      }
    }

    /// <summary>
    /// Appends the chosen contact's address to ptxtCC, whichever box opened the menu. The exact
    /// type-name check lets clicks on the DXSubMenuItem parent fall through without action.
    /// </summary>
    private void PopupMenuItem_Click(object sender, EventArgs e)
    {
      try
      {
        if (string.Compare(sender.GetType().Name, "DXMenuItem", false) == 0)
        {
          DXMenuItem mnuItem = sender as DXMenuItem;
          if (mnuItem.Tag != null)
          {
            // The business address is preferred and the private one is the fallback. If both are
            // empty, nothing is added.
            string sMail = ((DataRow)mnuItem.Tag)["eMailBusiness"].ToString();
            if (String.IsNullOrEmpty(sMail)) { sMail = ((DataRow)mnuItem.Tag)["eMailPrivat"].ToString(); }
            if (!String.IsNullOrEmpty(sMail))
            {
              if (!String.IsNullOrEmpty(this.ptxtCC.Text))
                this.ptxtCC.Text += "; ";
              this.ptxtCC.Text += sMail;
            }
          }
        }
      }
      catch (Exception Ex)
      {
        // Errors are ignored here, so a contact row without the expected columns adds nothing and
        // shows no message.
        mclsAppSettings.ExHandler.HandleException(Ex, enuExHandling.IgnoreAll);
      }
    }
    #endregion

    #region SDTextControl
    // Popup-Menüpunkt hinzufügen
    private void TextControl_TextContextMenuOpening(object sender, TextContextMenuEventArgs e)
    {
      // The library's context menu is replaced by the extended one from mclsAppSettings. If
      // extending fails, the error is ignored and the menu opens as it was.
      try { e.TextContextMenu = mclsAppSettings.ExtendDefaultTXTextControlPopup(this.SDTextControl1, e.TextContextMenu); }
      catch (Exception Ex) { mclsAppSettings.ExHandler.HandleException(Ex, enuExHandling.IgnoreAll); }
    }

    private void TextControl_InputPositionChanged(object sender, EventArgs e)
    {
      this.SDTextControl.DisplayInfo();
    }

    /// <summary>
    /// Only absolute links with the http, https, mailto or ftp scheme are handed to Process.Start.
    /// Relative links and other schemes, such as file, are ignored on click.
    /// </summary>
    private void TextControl_HypertextLinkClicked(object sender, HypertextLinkEventArgs e)
    {
      Uri uriTarget;
      if (Uri.TryCreate(e.HypertextLink.Target, UriKind.Absolute, out uriTarget)
          && (uriTarget.Scheme == Uri.UriSchemeHttp || uriTarget.Scheme == Uri.UriSchemeHttps
              || uriTarget.Scheme == Uri.UriSchemeMailto || uriTarget.Scheme == Uri.UriSchemeFtp))
      {
        Process.Start(uriTarget.AbsoluteUri);
      }
    }
    #endregion

    #region Events
    /// <summary>
    /// Closing is cancelled when CancelEdit returns false, that is, when the user keeps a pending
    /// edit.
    /// </summary>
    private void frmEMails_Closing(object sender, CancelEventArgs e)
    // Dokument nicht ändern
    {
      if (CancelEdit())
        e.Cancel = false;
      else
        e.Cancel = true;
    }

    private void frmEMails_HelpRequested(object sender, HelpEventArgs hlpevent)
    {
      // The help page depends on whether the form shows incoming or outgoing mail, and Handled
      // stops the default help handling.
      if (miIdDocType == (int)DocTypes.EmailRecieved)
        AppRoutines.DisplayHelp(this, "emaileingang.htm");
      else
        AppRoutines.DisplayHelp(this, "emailausgang.htm#neuanlage");

      hlpevent.Handled = true;
    }

    /// <summary>
    /// Escape cancels the edit while editing and closes the form otherwise. Ctrl+F and F2 open the
    /// address search only in edit mode. Keys left unhandled go on to the shared window hotkeys,
    /// and errors here are swallowed.
    /// </summary>
    private void frmEMails_KeyDown(object sender, KeyEventArgs e)
    {
      try
      {
        //Sondertasten (hier Escape, F, F2)
        if (e.KeyCode == Keys.Escape)
        {
          e.Handled = true;
          if (this.mclsDocs.IsUpdateable) { CancelEdit(); }
          else { Close(); }
        }
        else
        {
          if (this.mclsDocs.IsUpdateable)
          {
            // && binds tighter than ||, so this reads as (F with Control) or F2; F2 works without
            // a modifier.
            if (e.KeyCode == Keys.F && e.Control || e.KeyCode == Keys.F2)
            {
              btnSearchAdress.PerformClick();
              e.Handled = true;
            }
          }
        }

        // Routine Hotkeys von Win-Routinen
        if (!e.Handled)
        {
          AppRoutines.WindowHandler(e, mclsAppSettings);
        }
      }
      catch { }
    }

    /// <summary>
    /// Reacts only to typing by the user (the box has focus) on an outgoing mail in edit mode. The
    /// first change clears the address data while mbReRead is false, then sets mbReRead so that
    /// later keystrokes do not clear it again.
    /// </summary>
    private void ptxtIdAdress_TextChanged(object sender, EventArgs e)
    {
      try
      {
        if (!this.ptxtIdAdress.Focused)
          return;
        if (!mclsDocs.IsUpdateable || miIdDocType != (int)DocTypes.EmailOut) { return; }
        if (!mbReRead) { AdressClear(); }
        this.ptxtIdAdress.Focus();
        mbReRead = true;
      }
      catch (Exception Ex)
      {
        mclsAppSettings.ExHandler.ShowException(Ex);
      }
    }

    /// <summary>
    /// When the box is left after a change (mbReRead set), the address is read again, tolerating an
    /// unknown id. The first recipient is then selected and its contact data applied.
    /// </summary>
    private void ptxtIdAdress_Leave(object sender, EventArgs e)
    {
      try
      {
        if (!mclsDocs.IsUpdateable || miIdDocType != (int)DocTypes.EmailOut) { return; }
        if (!mbReRead) { return; }
        AdressReadAndDisplay(enuExHandling.IgnoreNoRecord);
        if (this.pcmbRecipient.Properties.Items.Count > 0)
        {
          this.pcmbRecipient.SelectedIndex = 0;
          UpdateContactDatas();
        }
      }
      catch (Exception Ex)
      {
        mclsAppSettings.ExHandler.ShowException(Ex);
      }
    }
    #endregion

    #region Attachment-Context Menu

    /// <summary>
    /// Each selected attachment is saved from its stored path. The default file name is the item
    /// text after StringUtilities.RemovePartString has been applied for "(" and ")".
    /// </summary>
    private void mnuAttachment_Save_Click(object sender, EventArgs e)
    {
      try
      {
        for (int i = 0; i < lvwAttachments.Items.Count; i++)
        {
          if (lvwAttachments.Items[i].Selected)
          {
            string sFilename = lvwAttachments.Items[i].Text;
            sFilename = StringUtilities.RemovePartString(sFilename, "(", ")");
            AttachmentSave(((ParamString)lvwAttachments.Items[i].Tag).GetValue("Path").ToString(), sFilename);
          }
        }
      }
      catch (Exception Ex)
      {
        mclsAppSettings.ExHandler.ShowException(Ex);
      }
    }

    #endregion

    /// <summary>
    /// Forwards status text from the mailer to the text control's info display.
    /// </summary>
    private void PsMailerCE_StatusChanged(object sender, string msg)
    {
      SDTextControl1.DisplayInfo(msg);
    }

    /// <summary>
    /// After a pick in the address search dialog, the id is marked as modified so that saving sees
    /// the change. It is read with DisplayStopProgramm, so an unknown id is reported, unlike on
    /// Leave. The first recipient is preselected and the recipient combo gets focus.
    /// </summary>
    private void btnSearchAdress_Click(object sender, EventArgs e)
    {
      try
      {
        frmAdressSearching frmSearch = new frmAdressSearching(mclsAppSettings, false);
        frmSearch.ShowDialog();
        String sSelectedID = frmSearch.SelectedID;
        frmSearch.Dispose();

        if (!String.IsNullOrEmpty(sSelectedID))
        {
          ptxtIdAdress.Text = sSelectedID;
          ptxtIdAdress.IsModified = true;
          AdressReadAndDisplay(enuExHandling.DisplayStopProgramm);
          if (this.pcmbRecipient.Properties.Items.Count > 0)
          {
            this.pcmbRecipient.SelectedIndex = 0;
            UpdateContactDatas();
          }
          this.pcmbRecipient.Focus();
        }
      }
      catch (Exception Ex)
      {
        mclsAppSettings.ExHandler.ShowException(Ex);
      }
    }

    private void pcmbRecipient_SelectedValueChanged(object sender, EventArgs e)
    {
      // Selection changes made by code while the combo has no focus are ignored here. This is why
      // the address handlers call UpdateContactDatas themselves after setting SelectedIndex.
      if (!pcmbRecipient.Focused)
        return;
      UpdateContactDatas();
    }

    private void lvwAttachments_MouseDown(object sender, MouseEventArgs e)
    {
      if (e.Button == MouseButtons.Right)
      {
        // The popup items are addressed by position. Item 0 needs a selection, item 1 also needs
        // edit mode, and item 2 follows item 1, so the item order in mnuAttachment must match
        // these indices.
        mnuAttachment.Items[0].Enabled = lvwAttachments.SelectedIndices.Count > 0;
        mnuAttachment.Items[1].Enabled = lvwAttachments.SelectedIndices.Count > 0 && mclsDocs.IsUpdateable;
        mnuAttachment.Items[2].Enabled = mnuAttachment.Items[1].Enabled;
      }
    }

    private void mnuAttachment_Remove_Click(object sender, EventArgs e)
    {
      try
      {
        if (mclsDocs.IsUpdateable)
        {
          // The loop runs backwards so that removing an item does not shift the items still to be
          // visited. For example, with items 0 to 3 and items 1 and 2 selected, removing 2 and
          // then 1 leaves 0 and 3; a forward loop would skip one item.
          for (int i = lvwAttachments.Items.Count - 1; i >= 0; i--)
          {
            if (lvwAttachments.Items[i].Selected)
            {
              lvwAttachments.Items[i].Remove();
            }
          }
        }
      }
      catch (Exception Ex)
      {
        mclsAppSettings.ExHandler.ShowException(Ex);
      }
    }

    private void mnuAttachment_Add_Click(object sender, EventArgs e)
    {
      AttachmentInsert();
    }

    private void mnuAttachment_Explorer_Click(object sender, EventArgs e)
    {
      AttachmentShowExplorer();
    }

    #region Menu Handlers
    /// <summary>
    /// Empty popup handlers; enabling for this menu is not adjusted when it opens.
    /// </summary>
    private void mnuDoc_Popup(object sender, EventArgs e)
    {
    }

    private void mnuDoc_New_Click(object sender, EventArgs e)
    {
      RecordAdd();
    }

    private void mnuDoc_Search_Click(object sender, EventArgs e)
    {
      RecordSearch();
    }

    private void mnuDoc_Edit_Click(object sender, EventArgs e)
    {
      RecordEdit();
    }

    private void mnuDoc_Response_Click(object sender, EventArgs e)
    {
      RecordResponse();
    }

    private void mnuDoc_Copy_Click(object sender, EventArgs e)
    {
      RecordCopy();
    }

    private void mnuDoc_Delete_Click(object sender, EventArgs e)
    {
      RecordDelete();
    }

    private void mnuDoc_Send_Click(object sender, EventArgs e)
    {
      if (miIdDocType == (int)DocTypes.EmailRecieved)
        ReceiveEmails();
      else
        RecordSend();
    }

    private void mnuDoc_SendCircular_Click(object sender, EventArgs e)
    {
      RecordSendCircular();
    }

    private void mnuDoc_PageSetup_Click(object sender, EventArgs e)
    {
      SDTextControl1.DlgPageSetup();
    }

    private void mnuDoc_Preview_Click(object sender, EventArgs e)
    {
      DocumentPrint(true);
    }

    private void mnuDoc_Print_Click(object sender, EventArgs e)
    {
      DocumentPrint(false);
    }

    private void mnuDoc_Save_Click(object sender, EventArgs e)
    {
      RecordUpdate();
    }

    private void mnuDoc_Export_Click(object sender, EventArgs e)
    {
      DocumentExport();
    }

    private void mnuDoc_Close_Click(object sender, EventArgs e)
    {
      Close();
    }

    /// <summary>
    /// The HTML and Normal view entries are kept as opposites, and the loaded document is shown
    /// again in the new view. Errors are swallowed and the check marks stay changed.
    /// </summary>
    private void mnuView_Html_Click(object sender, EventArgs e)
    {
      try
      {
        mnuView_Normal.Checked = !mnuView_Html.Checked;
        if (!mclsDocs.IsNothing)
        { RecordDisplay(); }
      }
      catch (Exception) { }
    }

    private void mnuView_Normal_ItemClick(object sender, ItemClickEventArgs e)
    {
      try
      {
        mnuView_Html.Checked = !mnuView_Normal.Checked;
        if (!mclsDocs.IsNothing)
        { RecordDisplay(); }
      }
      catch (Exception) { }
    }

    /// <summary>
    /// Cut and Copy are offered only when text can be copied and the cursor is not on a data field;
    /// Delete Data Field needs the cursor on one. All entries need a loaded document, and failures
    /// leave the previous enabled states.
    /// </summary>
    private void mnuEdit_Popup(object sender, EventArgs e)
    {
      try
      {
        mnuEdit_Appointment.Enabled = !mclsDocs.IsNothing;
        mnuEdit_DataFieldDelete.Enabled = !mclsDocs.IsNothing && SDTextControl1.CursorPosIsDataField;
        mnuEdit_Cut.Enabled = !mclsDocs.IsNothing && SDTextControl.TextControl.CanCopy && !SDTextControl1.CursorPosIsDataField;
        mnuEdit_Copy.Enabled = mnuEdit_Cut.Enabled;
        mnuEdit_Paste.Enabled = !mclsDocs.IsNothing && SDTextControl.TextControl.CanPaste;
      }
      catch { }
    }

    private void mnuEdit_Appointment_Click(object sender, EventArgs e)
    {
      AppointmentEdit();
    }

    private void mnuEdit_Activity_ItemClick(object sender, ItemClickEventArgs e)
    {
      ActivityEdit();
    }

    private void mnuEdit_Cut_Click(object sender, EventArgs e)
    {
      try
      {
        SDTextControl.TextControl.Cut();
      }
      catch (Exception Ex)
      {
        mclsAppSettings.ExHandler.ShowException(Ex);
      }
    }

    private void mnuEdit_Copy_Click(object sender, EventArgs e)
    {
      try
      {
        SDTextControl.TextControl.Copy();
      }
      catch (Exception Ex)
      {
        mclsAppSettings.ExHandler.ShowException(Ex);
      }
    }

    private void mnuEdit_Paste_Click(object sender, EventArgs e)
    {
      try
      {
        SDTextControl.TextControl.Paste();
      }
      catch (Exception Ex)
      {
        mclsAppSettings.ExHandler.ShowException(Ex);
      }
    }

    private void mnuEdit_DataFieldDelete_Click(object sender, EventArgs e)
    {
      try
      {
        SDTextControl1.FieldRemove();
      }
      catch (Exception Ex)
      {
        mclsAppSettings.ExHandler.ShowException(Ex);
      }
    }

    private void mnuInsert_Popup(object sender, EventArgs e)
    {
    }

    private void mnuInsert_DataField_Click(object sender, EventArgs e)
    {
      FieldInsert();
    }

    private void mnuInsert_Attachment_Click(object sender, EventArgs e)
    {
      AttachmentInsert();
    }

    private void mnuFormat_Character_Click(object sender, EventArgs e)
    {
      SDTextControl1.TextControl.FontDialog();
    }

    private void mnuFormat_Popup(object sender, EventArgs e)
    {
      // Character formatting is enabled only for a loaded document in some edit mode other than
      // None.
      mnuFormat_Character.Enabled = !mclsDocs.IsNothing && mclsDocs.EditMode != DataAccess.enuEditMode.None;
    }

    private void mnuFormat_HeadersAndFooters_Click(object sender, EventArgs e)
    {
      SDTextControl1.DlgHeaderSettings();
    }

    private void mnuTable_Insert_Table_Click(object sender, EventArgs e)
    {
      SDTextControl1.DlgInsertTable();
    }

    private void mnuTable_Insert_ColToTheLeft_Click(object sender, EventArgs e)
    {
      SDTextControl1.TableColAddToTheLeft();
    }

    private void mnuTable_insert_ColToTheRight_Click(object sender, EventArgs e)
    {
      SDTextControl1.TableColAddToTheRight();
    }

    private void mnuTable_Insert_RowAbove_Click(object sender, EventArgs e)
    {
      SDTextControl1.TableRowAddAbove();
    }

    private void mnuTable_Insert_RowBelow_Click(object sender, EventArgs e)
    {
      SDTextControl1.TableRowAddBelow();
    }

    private void mnuTable_Delete_Popup(object sender, EventArgs e)
    {
    }

    private void mnuTable_Delete_Table_Click(object sender, EventArgs e)
    {
      try
      {
        SDTextControl1.TableDelete();
      }
      catch (Exception Ex)
      {
        mclsAppSettings.ExHandler.ShowException(Ex);
      }
    }

    private void mnuTable_Delete_Column_Click(object sender, EventArgs e)
    {
      SDTextControl1.TableDeleteCol();
    }

    private void mnuTable_Delete_Rows_Click(object sender, EventArgs e)
    {
      SDTextControl1.TableDeleteRows();
    }

    private void mnuTable_Split_Above_Click(object sender, EventArgs e)
    {
      SDTextControl1.TableSplitAbove();
    }

    private void mnuTable_Split_Below_Click(object sender, EventArgs e)
    {
      SDTextControl1.TableSplitBelow();
    }

    private void mnuTable_Select_Popup(object sender, EventArgs e)
    {
    }

    private void mnuTable_Select_Table_Click(object sender, EventArgs e)
    {
      SDTextControl1.TableSelect();
    }

    private void mnuTable_Properties_Click(object sender, EventArgs e)
    {
      SDTextControl1.TableFormatDialog();
    }

    /// <summary>
    /// If no header or footer is active yet, editing is activated. If the footer is active, the
    /// toggle switches to the header. If the header is already active, nothing changes.
    /// </summary>
    private void mnuEdit_Headers_Click(object sender, EventArgs e)
    {
      try
      {
        if (SDTextControl1.ActiveHeaderFooter == null)     // Haeder/Footer noch nicht gesetzt
          SDTextControl1.HeadersAndFootersActivate();
        else if (SDTextControl1.ActiveHeaderFooter.Type == HeaderFooterType.Footer) // bisher Footer gesetzt => auf Header wechseln
          SDTextControl1.HeadersAndFootersToggle();
      }
      catch (Exception Ex)
      {
        mclsAppSettings.ExHandler.ShowException(Ex);
      }
    }

    /// <summary>
    /// After activation the active part is checked again, so if activation makes a header active,
    /// the toggle moves on to the footer.
    /// </summary>
    private void mnuEdit_Footers_Click(object sender, EventArgs e)
    {
      try
      {
        if (SDTextControl1.ActiveHeaderFooter == null)     // Haeder/Footer noch nicht gesetzt
        {
          SDTextControl1.HeadersAndFootersActivate();
        }
        if (SDTextControl1.ActiveHeaderFooter.Type == HeaderFooterType.Header)
        {
          SDTextControl1.HeadersAndFootersToggle();
        }
      }
      catch (Exception Ex)
      {
        mclsAppSettings.ExHandler.ShowException(Ex);
      }
    }

    private void mnuTable_Select_Row_Click(object sender, EventArgs e)
    {
      SDTextControl1.TableSelectRow();
    }

    private void mnuTable_Select_Cell_Click(object sender, EventArgs e)
    {
      SDTextControl1.TableSelectCell();
    }
    #endregion

  }
}
