/*
 * Lets the user edit a single privacy request record, its address and contact, and the external
 * files linked to it, in a modal window. The constructor receives the shared AppSettings and the
 * request object. Load fills the controls from the request, reads the address and builds and fills
 * the attachment grid. OK saves through RecordUpdate; Closing goes through CancelEdit, which
 * offers to save when the form closes any other way. Linking a file or a scan first calls
 * GetCurrentIdAuto, which saves a new request so it gets an id; every change to the attachments
 * then calls FillGrid.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.IO;

using ZenlaVik.Tables;
using ZallaFen.DBConnection;
using ZallaFen.Controls.IO;
using FENTEVO;
using SDScanner;
using ZallaFen;
using ZallaFen.Controls;
using SDImages;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Grid;

namespace ZenlaVik
{
  /// <summary>
  /// summary for frmPrivacy_RequestsDatas.
  /// </summary>
  public class frmPrivacy_RequestsDatas : DevExpress.XtraEditors.XtraForm
  {
    private DevExpress.XtraEditors.SimpleButton btnCancel;
    /// <summary>
    /// This button has no DialogResult of its own. btnOk_Click sets DialogResult.OK only after
    /// RecordUpdate succeeds, which closes the modal form and makes CancelEdit skip the save
    /// prompt.
    /// </summary>
    private DevExpress.XtraEditors.SimpleButton btnOk;
    #region Variablen

    /// <summary>
    /// Set to true by every successful RecordUpdate and never reset. That includes saves started by
    /// linking files, by sending mail and by the save prompt on close, not only by OK. It is public
    /// so the code that opened the form can read it.
    /// </summary>
    public bool mbRecordUpdated;
    /// <summary>
    /// Bound to IdEmployee through DataField. Load fills it, and RecordUpdate passes its Text to
    /// Employees.Read.
    /// </summary>
    private SDCombiBox pcbiEmployees;
    /// <summary>
    /// Provides the connection, exception handler, ini values and form helpers. The constructor
    /// stores it before InitializeComponent because SetFormValues runs first.
    /// </summary>
    private AppSettings mclsAppSettings;
    private System.ComponentModel.IContainer components;
    #endregion // Variablen
    #region Klasse

    #region frmRetailer_PrivacyRequestsDatas 
    private Label lblDateOfVoucher;
    private Label lblIdEmployee;
    private SDMultiLineTextBox ptxtRemark;
    private Label lblWorkingDescription;
    private ZallaFen.Controls.SDDateTimePicker pRequestDate;
    /// <summary>
    /// The request given to the constructor. The form displays it, writes the form values back into
    /// it, and GetCurrentIdAuto may re-read it from the database.
    /// </summary>
    private ZenlaVik.Tables.Privacy_Request mclsRequest;
    private GroupControl groupControlDatas;
    private PanelControl panelControl1;
    /// <summary>
    /// Reused by ReadAndDisplayAdress and ShowAdress; each call reads it again from ptxtIdAdress.
    /// </summary>
    private ZenlaVik.Tables.Adress mclsAdress;
    private SplitContainerControl splitContainerControl1;
    private SDMultiLineTextBox ptxtRemarkInternal;
    private Label label1;
    /// <summary>
    /// Shared by the details dialog, the free-file menu item and the menu Opening handler. Each of
    /// them reads the focused row into it first, so it holds whatever row was read last.
    /// </summary>
    private ZenlaVik.Tables.FileAttachments mclsFileAttachments;
    private SDCheckBox pchkIsValidRequest;
    private SDCheckBox pchkIsCompletlyProcessed;
    private SimpleButton btnShowAdress;
    private Label ptxtAdressName2;
    private Label ptxtAdressName1;
    private SimpleButton btnSearchAdress;
    private SDTextBox ptxtIdAdress;
    private Label lblAdress;
    private Label label2;
    private SDCombiBox pcbiIdContact;
    private SDMultiLineTextBox ptxtContactDescription;
    private SDTextBox ptxtDescriptionLine1;
    private ZallaFen.Controls.SDDateTimePicker pEndDate;
    private Label label3;
    private ZallaFen.Controls.SDDateTimePicker pRequestAnsweredDate;
    private Label label4;
    private SimpleButton btnSend;
    private DevExpress.XtraTab.XtraTabControl xtraTabControlExternal;
    private DevExpress.XtraTab.XtraTabPage xtraTabPageRemark;
    private PanelControl panelControl3;
    private DevExpress.XtraTab.XtraTabPage xtraTabPageExternal;
    private PanelControl panelControl2;
    private SimpleButton btnScanner;
    private SimpleButton btnDelete1;
    private SimpleButton btnEdit1;
    private SimpleButton btnNew1;
    private DevExpress.XtraGrid.GridControl grdExternalDocuments;
    private AdvBandedGridView GridViewExternal;
    private SDGridBand gridBandExternal;
    private OpenFileDialog openFileDialog1;
    /// <summary>
    /// Index of the first selected grid row, or -1 when the lookup throws. Callers treat -1 as no
    /// row. With a row present they read the focused row's IdAuto, not this index.
    /// </summary>
    private int CurrentRowExternal
    {
      get
      {
        try
        {
          return grdExternalDocuments.SelectedRowIndex()[0];
        }
        catch
        {
          return -1;
        }
      }
      set
      {
        grdExternalDocuments.SetSelectedRowIndex(value);
      }
    }

    /// <summary>
    /// Applies the stored form values before the controls exist, then sets up the built form. It
    /// then keeps the request and creates the address and attachment table objects on the shared
    /// connection.
    /// </summary>
    public frmPrivacy_RequestsDatas(AppSettings clsX, Privacy_Request clsRequest)
    {
      this.mclsAppSettings = clsX;
      this.mclsAppSettings.SetFormValues(this);

      InitializeComponent();
      this.mclsAppSettings.SetupForm(this);

      this.mclsRequest = clsRequest;

      mclsAdress = new Adress(this.mclsAppSettings.Connection);
      mclsFileAttachments = new FileAttachments(this.mclsAppSettings.Connection);
    }
    /// <summary>
    /// Paints the form border with the global default WinForms font.
    /// </summary>
    protected override DevExpress.Skins.XtraForm.FormPainter CreateFormBorderPainter()
    {
      return new XtraFormPainter(this, base.LookAndFeel, GlobalSettings.WinFormsDefaultFontName);
    }
    protected override void Dispose(bool disposing)
    {
      // Writes the form values back to the ini only on a real dispose, before the components are
      // released.
      if (disposing) this.mclsAppSettings.SetIniFormValues(this);

      if (disposing && components != null) components.Dispose();

      base.Dispose(disposing);
    }
    /// <summary>
    /// Decides whether the form may close and returns true to allow it. If OK has just saved the
    /// record, or it cannot be updated, it closes without asking. On Yes the form closes only when
    /// saving succeeds. Cancel or another answer keeps the form open.
    /// </summary>
    private bool CancelEdit()
    {
      // Starts as true, so the form closes without a prompt when DialogResult is already OK or the
      // request is not updateable. It also stays true if DlgSaveChanges throws before the switch
      // assigns a value.
      bool bCancel = true;

      try
      {
        if (this.DialogResult != DialogResult.OK)
        {
          if (this.mclsRequest.IsUpdateable)
          {
            switch (this.mclsAppSettings.ExHandler.DlgSaveChanges())
            {
              case DialogResult.Yes:
                // RecordUpdate shows its own error and returns false. The form then stays open so
                // the user can correct the input.
                if (this.RecordUpdate())
                {
                  bCancel = true;
                }
                else
                {
                  bCancel = false;
                }
                break;
              case DialogResult.No:
                bCancel = true;
                break;
              // Cancel, or any other dialog answer, keeps the form open.
              default:
                bCancel = false;
                break;
            }
          }
        }
      }
      catch (Exception exc)
      {
        this.mclsAppSettings.ExHandler.ShowException(exc);
      }

      return bCancel;
    }
    /// <summary>
    /// The edit button passes bEdit true and a double-click passes false. A fresh FileAttachments
    /// object is read from the focused row and passed to EditExternalFile. The grid is refreshed
    /// afterwards only when the DMS module is installed.
    /// </summary>
    private void DisplayExternalFile(bool bEdit)
    {
      try
      {
        if (this.CurrentRowExternal != -1)
        {
          FileAttachments clsFileAttachments = new FileAttachments(this.mclsAppSettings.Connection);
          string sIdAuto = GridViewExternal.GetFocusedRowCellValue("IdAuto").ToString();
          clsFileAttachments.Read(sIdAuto, ExHandler.enuExHandling.Hide);
          AppRoutines.EditExternalFile(this.mclsAppSettings, clsFileAttachments, this.mclsAppSettings.IsDMSModulInstalled, bEdit);

          if (this.mclsAppSettings.IsDMSModulInstalled)
          {
            this.FillGrid(this.mclsRequest.ParamString);
          }

        }
      }
      catch (Exception exc)
      {
        this.mclsAppSettings.ExHandler.ShowException(exc);
      }
    }
    /// <summary>
    /// Returns the request id as a string and saves a new request first. Example: the id is "0",
    /// RecordUpdate succeeds and the id is still "0", MaxId gives 57, so record 57 is read and put
    /// into Edit mode, and "57" is returned. A failed save returns "0". If an exception is caught,
    /// the string held at that moment is returned.
    /// </summary>
    private string GetCurrentIdAuto()
    {
      string sIdAuto = "0";
      try
      {
        sIdAuto = DataHandler.CString(this.mclsRequest.IdAuto);
        if ((sIdAuto == "") || (sIdAuto == "0"))
        {
          if (!this.RecordUpdate()) return "0";

          sIdAuto = DataHandler.CString(this.mclsRequest.IdAuto);
          if ((sIdAuto == "") || (sIdAuto == "0"))
          {
            // After an insert the object may still hold no id, so the record with the highest id
            // is reloaded. This lets the following link calls use mclsRequest.IdAuto.
            sIdAuto = DataHandler.CString(this.mclsRequest.MaxId);
            this.mclsRequest.Read(sIdAuto, ExHandler.enuExHandling.Hide);
            this.mclsRequest.Edit();
          }
        }
      }
      catch (Exception exc)
      {
        this.mclsAppSettings.ExHandler.ShowException(exc);
      }

      return sIdAuto;
    }
    /// <summary>
    /// Does nothing unless the request has or gets an id. Each chosen file is linked with the
    /// request's table name, field "IdAuto", the request id and "PrivacyRequest". These are the
    /// same values FillGrid filters on. The grid is refreshed once after the loop.
    /// </summary>
    private void LinkExternalFiles()
    {
      try
      {
        if (this.GetCurrentIdAuto() != "0")
        {
          openFileDialog1.Title = "Externe Datei";
          openFileDialog1.Filter = "Alle Dateien (*.*)|*.*";
          openFileDialog1.CheckFileExists = true;
          openFileDialog1.Multiselect = true;
          // Clears the "openFileDialog1" default set in InitializeComponent so the dialog opens
          // with no file name filled in.
          openFileDialog1.FileName = "";

          if (openFileDialog1.ShowDialog() == DialogResult.OK)
          {
            FileAttachments clsFileAttachments = new FileAttachments(this.mclsAppSettings.Connection);
            for (int i = 0; i < openFileDialog1.FileNames.Length; i++)
            {
              AppRoutines.LinkExternalFile(this.mclsAppSettings, clsFileAttachments, openFileDialog1.FileNames[i],
                    this.mclsRequest.Tablename, "IdAuto", this.mclsRequest.IdAuto.ToString(), "PrivacyRequest");
            }
            this.FillGrid(this.mclsRequest.ParamString);
          }
        }
      }
      catch (Exception exc)
      {
        this.mclsAppSettings.ExHandler.ShowException(exc);
      }
    }
    private void LinkFromScanner()
    {
      try
      {
        // The licence check runs before GetCurrentIdAuto, so a refused licence leaves the record
        // unsaved.
        if (!this.mclsAppSettings.DemoLicenceHandler("Dokumentenmanagement"))
          return;

        if (this.GetCurrentIdAuto() != "0")
        {
          List<ScanFile> vhtScanFiles = AppRoutines.GetScanFiles(this.mclsAppSettings.OpticalStyle);

          // An empty scan list links nothing and skips the grid refresh.
          if (vhtScanFiles.Count > 0)
          {
            FileAttachments clsFileAttachments = new FileAttachments(this.mclsAppSettings.Connection);
            for (int i = 0; i < vhtScanFiles.Count; i++)
            {
              AppRoutines.LinkExternalFile(this.mclsAppSettings, clsFileAttachments, vhtScanFiles[i],
                    this.mclsRequest.Tablename, "IdAuto", this.mclsRequest.IdAuto.ToString(), "PrivacyRequest");
            }

            this.FillGrid(this.mclsRequest.ParamString);
          }
        }
      }
      catch (Exception exc)
      {
        this.mclsAppSettings.ExHandler.ShowException(exc);
      }
    }
    /// <summary>
    /// Builds the grid columns and layout. The band and view columns are cleared first so that a
    /// repeated call does not add duplicates. Columns IdAuto, FilePath and FileName always appear;
    /// the state columns are added only with the DMS module.
    /// </summary>
    private void SetupGrid()
    {
      try
      {
        // ****** Externe Dokumente ******
        this.gridBandExternal.Columns.Clear();
        this.GridViewExternal.Columns.Clear();

        GridViewExternal.AddGridColumn(gridBandExternal, AppRoutines.GetDefaultColumn("IdAuto", "ID", true, 40));
        GridViewExternal.AddGridColumn(gridBandExternal, AppRoutines.GetDefaultColumn("FilePath", "Pfad", true, 240));
        GridViewExternal.AddGridColumn(gridBandExternal, AppRoutines.GetDefaultColumn("FileName", "Dateiname", true, 160));

        #region Sofortlock Spalten 
        if (this.mclsAppSettings.IsDMSModulInstalled)
        {
          // With the DMS module, IdState drives colouring: state 1 gets the edit colour and state
          // 2 the locked colour. Each rule is added as a format condition, and the RowCellStyle
          // handler repeats it for selected and focused rows.
          DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn clm = AppRoutines.GetDefaultColumn("IdState", "IdStatus", false, 30);
          GridViewExternal.AddGridColumn(gridBandExternal, clm);
          DevExpress.XtraGrid.StyleFormatCondition cond = SDGridHelper.GetStyleFormatCondition(Color.Empty, DMSFunctions.DMSEditColor);
          cond.Column = clm;
          cond.Condition = DevExpress.XtraGrid.FormatConditionEnum.Equal;
          cond.Value1 = 1;
          GridViewExternal.FormatConditions.Add(cond);
          DevExpress.XtraGrid.StyleFormatCondition cond2 = SDGridHelper.GetStyleFormatCondition(Color.Empty, DMSFunctions.DMSLockedColor);
          cond2.Column = clm;
          cond2.Condition = DevExpress.XtraGrid.FormatConditionEnum.Equal;
          cond2.Value1 = 2;
          GridViewExternal.FormatConditions.Add(cond2);

          GridViewExternal.AddGridColumn(gridBandExternal, AppRoutines.GetDefaultColumn("StateDescription", "Status", true, 70));
          GridViewExternal.RowCellStyle += new DevExpress.XtraGrid.Views.Grid.RowCellStyleEventHandler(GridViewExternal_RowCellStyle);
        }
        #endregion // Sofortlock Spalten

        // The band is added to the view only after its columns are attached.
        GridViewExternal.Bands.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.GridBand[] { this.gridBandExternal });

        if (this.mclsAppSettings.IniValues.ReloadGridLayoutAutomatically)
        {
          // The layout file is per grid, form and user. Example: user 7 gives
          // AppPath\Layout\grdExternalDocuments_frmPrivacy_RequestsDatas_7.xml.
          string sPath = AppSettings.AppPath + "\\Layout\\" + this.grdExternalDocuments.Name + "_" + this.grdExternalDocuments.FindForm().Name.ToString() + "_" + this.mclsAppSettings.UserId + ".xml";
          AppRoutines.RestoreGridLayout(grdExternalDocuments, sPath);
        }
      }
      catch (Exception exc)
      {
        this.mclsAppSettings.ExHandler.ShowException(exc);
      }
    }
    private void FillGrid(ParamString ps)
    {
      try
      {
        // An empty or "0" id, meaning an unsaved request, returns early and leaves the grid's
        // current data in place.
        string sIdAuto = (ps.GetValue("IdAuto")).ToString();
        if ((sIdAuto == "") || (sIdAuto == "0")) return;

        DataSet dsT = new DataSet();
        // Example: id "12" adds WHERE SourceTable='<request table>' AND SourceField='IdAuto' AND
        // SourceId='12'. Single quotes in the id are doubled.
        string Sql = FileAttachments.GetSqlSelect(false, this.mclsAppSettings.mDatabaseType)
                   + " WHERE SourceTable='" + mclsRequest.Tablename + "' AND SourceField='IdAuto' AND SourceId='" + sIdAuto.Replace("'", "''") + "'";
        SDDBConnection.GetAdapter(this.mclsAppSettings.Connection, Sql).Fill(dsT);

        // The grid is hidden while its DataSource is replaced by the newly filled table, then
        // shown again.
        grdExternalDocuments.Visible = false;
        this.grdExternalDocuments.DataSource = dsT.Tables[0];
        grdExternalDocuments.Visible = true;
      }
      catch (Exception exc)
      {
        this.mclsAppSettings.ExHandler.ShowException(exc);
      }
    }
    /// <summary>
    /// Reads the focused attachment into the shared object, puts it into Edit mode and opens the
    /// details dialog with the DMS settings. The OK flag is read before Dispose, and the grid is
    /// refreshed only when the dialog was confirmed.
    /// </summary>
    private void DisplayExternalFileDetails()
    {
      try
      {
        if (this.CurrentRowExternal != -1)
        {
          //****** Datensatz an DMS-Form übergeben *******
          string sIdAuto = GridViewExternal.GetFocusedRowCellValue("IdAuto").ToString();
          this.mclsFileAttachments.Read(sIdAuto, ExHandler.enuExHandling.Hide);
          this.mclsFileAttachments.Edit();

          //***** Form aufrufen *****
          bool bFlag = false;
          frmFileAttachments_Details frm = new frmFileAttachments_Details(AppRoutines.GetDMSSettings(this.mclsAppSettings), this.mclsFileAttachments);
          frm.ShowDialog();
          bFlag = frm.mbOkClicked;
          frm.Dispose();

          if (bFlag)
          {
            this.FillGrid(this.mclsRequest.ParamString);
          }
        }
      }
      catch (Exception exc)
      {
        this.mclsAppSettings.ExHandler.ShowException(exc);
      }
    }
    /// <summary>
    /// Must run after Load assigns the grid's ContextMenuStrip; a missing strip ends in the catch.
    /// Without the DMS module the strip is left unchanged. With it, the details item goes in at
    /// index 0, the free item at 1 and a separator at 2, above the standard entries.
    /// </summary>
    private void CorrectContextMenue()
    {
      try
      {
        ContextMenuStrip strip = grdExternalDocuments.ContextMenuStrip;

        if (this.mclsAppSettings.IsDMSModulInstalled)
        {
          // Hooked here so the Opening handler can show or hide the free item for the row under
          // focus.
          strip.Opening += new CancelEventHandler(this.strip_Opening);

          ToolStripMenuItem mnu = new ToolStripMenuItem();
          mnu.Name = "mnu_ShowAttachment_Details";
          mnu.Text = "DMS - Dateianhang";
          mnu.Font = strip.Font;
          mnu.Image = ImageLoader.GetImageFromList(this.mclsAppSettings.ImageList16, 128);
          mnu.Click += new EventHandler(this.mnu_ShowAttachment_Details_Click);
          strip.Items.Insert(0, mnu);

          mnu = new ToolStripMenuItem();
          mnu.Name = "mnu_FreeAttachment";
          mnu.Text = "Datei freigeben";
          mnu.Font = strip.Font;
          mnu.Image = ImageLoader.GetImageFromList(this.mclsAppSettings.ImageList16, 36);
          mnu.Click += new EventHandler(this.mnu_FreeAttachment_Click);
          strip.Items.Insert(1, mnu);

          ToolStripSeparator sep = new ToolStripSeparator();
          sep.Name = "Seperator2";
          strip.Items.Insert(2, sep);
        }
      }
      catch (Exception exc)
      {
        this.mclsAppSettings.ExHandler.ShowException(exc);
      }
    }
    /// <summary>
    /// Checks the input, reads the chosen employee, optionally spell-checks the public remark, then
    /// copies the form values into the request and saves it. Sets mbRecordUpdated so that the
    /// caller reloads its list. Any exception is shown to the user and turns into false.
    /// </summary>
    private bool RecordUpdate()
    {
      try
      {
        // If the input check throws, the catch shows the error and returns false before anything
        // is written.
        ScreenHandler.CheckInput(this);

        // Loads the chosen employee into the shared Employees object before the request takes over
        // the form values.
        this.mclsAppSettings.Employees.Read(this.pcbiEmployees.Text, ExHandler.enuExHandling.Hide);

        if (this.mclsAppSettings.IniValues.Program_UseSpellChecking)
        {
          // The spell check covers only the public remark, not the internal remark or the contact
          // description.
          AppRoutines.DoSpellChecking(this.ptxtRemark, this.mclsAppSettings.SDSpellChecker);
        }

        // The values are copied from the controls into the request first, and only then written by
        // Update.
        this.mclsRequest.AcceptFromForm(this);
        this.mclsRequest.Update();
        this.mbRecordUpdated = true;

        return true;
      }
      catch (Exception exc)
      {
        this.mclsAppSettings.ExHandler.ShowException(exc);
        return false;
      }
    }
    private void SendAsEmail()
    {
      try
      {
        // Saves first and aborts if the save fails, so mail is only sent for stored data.
        if (!this.RecordUpdate()) return;

        Adress clsAdress = new Adress(this.mclsAppSettings.Connection);
        string sEmail = "";
        string sIdAdress = "99999";
        string sSalutation = "";
        // If the address cannot be read, the recipient email and salutation stay empty and
        // sIdAdress keeps its initial value.
        if (clsAdress.Read(this.ptxtIdAdress.Text, ExHandler.enuExHandling.Show))
        {
          sEmail = (DataHandler.CString(clsAdress.Email));
          sSalutation = (DataHandler.CString(clsAdress.Salutation));
          sIdAdress = DataHandler.CString(clsAdress.ID);
        }

        // Direct sending applies when any client is enabled together with its own direct-send
        // flag; && binds tighter than ||.
        string sTextFile = this.GetEmailText();

        //***** Direktversand aktiv ? *****
        if (this.mclsAppSettings.IniValues.Email_UseThunderbird && this.mclsAppSettings.IniValues.Email_ThunderbirdDirectSend ||
            this.mclsAppSettings.IniValues.Email_UseSimpleMapi && this.mclsAppSettings.IniValues.Email_MapiDirectSend ||
            this.mclsAppSettings.IniValues.Email_UseConsolidate && this.mclsAppSettings.IniValues.Email_ConsolidateDirectSend)
        {
          string[] vhtAttachments = new string[0];

          // Thunderbird is tested first, then Consolidate, then MAPI. Example: UseThunderbird is
          // on without direct send, and MAPI direct send is on. The condition above holds through
          // the MAPI pair, yet Thunderbird is the client used.
          if (this.mclsAppSettings.IniValues.Email_UseThunderbird)
          {
            ZallaFen.Thunderbird.SendMail(sEmail, "", "", "Auskunftsanfrage", sTextFile, vhtAttachments, true, true);
          }
          else if (this.mclsAppSettings.IniValues.Email_UseConsolidate)
          {
            ZallaFen.Consolidate.SendMail(sEmail, "", "", "Auskunftsanfrage", sTextFile, vhtAttachments);
          }
          else
          {
            AppRoutines.SendMailSimpleMapi(sEmail, "Auskunftsanfrage", sTextFile, vhtAttachments, true);
          }
        }
        else
        {
          // Otherwise a non-modal email form opens with a new document that carries the address
          // id, salutation, recipient, subject and text. RecordAdd is called only after these are
          // filled.
          frmEMails i_frm = new frmEMails(this.mclsAppSettings, 95);
          i_frm.Show();
          ScreenHandler.BringOpenFormToFront(i_frm);
          i_frm.Doc.Add();
          i_frm.Doc.IdAdress = sIdAdress;
          i_frm.Doc.Salutation = sSalutation;
          i_frm.Doc.Recipient.Email = sEmail;
          i_frm.Doc.Subject = "Auskunftsanfrage";
          i_frm.msEmailText = sTextFile;
          i_frm.RecordAdd();
        }
      }
      catch (Exception exc)
      {
        this.mclsAppSettings.ExHandler.ShowException(exc);
      }
    }
    /// <summary>
    /// Joins the description line, a newline and the public remark, and always ends with a newline.
    /// Example: "A" and "B" give "A" NewLine "B" NewLine. Both empty give a single NewLine. An
    /// exception returns "".
    /// </summary>
    private string GetEmailText()
    {
      try
      {
        string sText = "";
        if (this.ptxtDescriptionLine1.Text != "")
        {
          sText = this.ptxtDescriptionLine1.Text + Environment.NewLine;
        }

        if (this.ptxtRemark.Text != "")
        {
          sText = sText + this.ptxtRemark.Text;
        }

        sText = sText + Environment.NewLine;

        return sText;
      }
      catch (Exception)
      {
        return "";
      }
    }
    private void ReadAndDisplayAdress()
    {
      try
      {
        // On success the name labels and the contact list are filled for the address ID. On
        // failure the labels are cleared and the contact list loses its data source.
        if (this.mclsAdress.Read(this.ptxtIdAdress.Text, ExHandler.enuExHandling.Show))
        {
          this.ptxtAdressName1.Text = (this.mclsAdress.CompanyName1).ToString();
          this.ptxtAdressName2.Text = (this.mclsAdress.CompanyName2).ToString();

          this.mclsAdress.Contacts.FillListControlForeAndSurename((this.mclsAdress.ID).ToString(), pcbiIdContact, "");
          this.mclsAppSettings.TranslateSDCombiBox(this.pcbiIdContact);
          // Only a positive stored contact id is put back. The combo text is cleared before the
          // stored id is assigned.
          if (DataHandler.CInt(this.mclsRequest.IdContact) > 0)
          {
            this.pcbiIdContact.Text = "";
            this.pcbiIdContact.Text = DataHandler.CString(this.mclsRequest.IdContact);
          }
        }
        else
        {
          this.ptxtAdressName1.Text = "";
          this.ptxtAdressName2.Text = "";
          this.pcbiIdContact.DataSource = null;
        }
      }
      catch (Exception exc)
      {
        this.mclsAppSettings.ExHandler.ShowException(exc);
      }
    }
    /// <summary>
    /// Opens the address form modally for the typed id, but only when that id reads successfully.
    /// </summary>
    private void ShowAdress()
    {
      try
      {
        if (this.mclsAdress.Read(this.ptxtIdAdress.Text, ExHandler.enuExHandling.Show))
        {
          frmAdress frm = new frmAdress(this.mclsAppSettings);
          frm.mbDefaultIdAdress = this.ptxtIdAdress.Text;

          frm.ShowInTaskbar = false;
          frm.ShowDialog();
        }
      }
      catch (Exception exc)
      {
        this.mclsAppSettings.ExHandler.ShowException(exc);
      }
    }
    /// <summary>
    /// Opens a modal search preset with the current address text. The result is taken before
    /// Dispose. An empty selection leaves the field and contacts unchanged. A selection sets the
    /// id, reloads the address and moves focus to OK.
    /// </summary>
    private void SearchAdress()
    {
      try
      {
        const bool blnModal = true;

        frmAdressSearching sfad = new frmAdressSearching(this.mclsAppSettings, blnModal);
        sfad.msSearchValue = this.ptxtIdAdress.Text;
        sfad.ShowDialog();

        string sID = sfad.SelectedID;
        sfad.Dispose();
        if (!string.IsNullOrEmpty(sID))
        {
          this.ptxtIdAdress.Text = sID;
          this.ReadAndDisplayAdress();
          this.btnOk.Focus();
        }
      }
      catch (Exception exc)
      {
        this.mclsAppSettings.ExHandler.ShowException(exc);
      }
    }
    #endregion // Methoden

    /// <summary>
    /// Initialisiert den Screen.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
      DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
      DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
      DevExpress.Utils.ToolTipTitleItem toolTipTitleItem2 = new DevExpress.Utils.ToolTipTitleItem();
      DevExpress.Utils.SuperToolTip superToolTip3 = new DevExpress.Utils.SuperToolTip();
      DevExpress.Utils.ToolTipTitleItem toolTipTitleItem3 = new DevExpress.Utils.ToolTipTitleItem();
      DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
      DevExpress.Utils.SuperToolTip superToolTip4 = new DevExpress.Utils.SuperToolTip();
      DevExpress.Utils.ToolTipTitleItem toolTipTitleItem4 = new DevExpress.Utils.ToolTipTitleItem();
      DevExpress.Utils.SuperToolTip superToolTip5 = new DevExpress.Utils.SuperToolTip();
      DevExpress.Utils.ToolTipTitleItem toolTipTitleItem5 = new DevExpress.Utils.ToolTipTitleItem();
      DevExpress.Utils.SuperToolTip superToolTip6 = new DevExpress.Utils.SuperToolTip();
      DevExpress.Utils.ToolTipTitleItem toolTipTitleItem6 = new DevExpress.Utils.ToolTipTitleItem();
      DevExpress.Utils.SuperToolTip superToolTip7 = new DevExpress.Utils.SuperToolTip();
      DevExpress.Utils.ToolTipTitleItem toolTipTitleItem7 = new DevExpress.Utils.ToolTipTitleItem();
      DevExpress.Utils.SuperToolTip superToolTip8 = new DevExpress.Utils.SuperToolTip();
      DevExpress.Utils.ToolTipTitleItem toolTipTitleItem8 = new DevExpress.Utils.ToolTipTitleItem();
      DevExpress.Utils.SuperToolTip superToolTip9 = new DevExpress.Utils.SuperToolTip();
      DevExpress.Utils.ToolTipTitleItem toolTipTitleItem9 = new DevExpress.Utils.ToolTipTitleItem();
      DevExpress.Utils.SuperToolTip superToolTip10 = new DevExpress.Utils.SuperToolTip();
      DevExpress.Utils.ToolTipTitleItem toolTipTitleItem10 = new DevExpress.Utils.ToolTipTitleItem();
      DevExpress.Utils.ToolTipItem toolTipItem2 = new DevExpress.Utils.ToolTipItem();
      this.lblDateOfVoucher = new System.Windows.Forms.Label();
      this.pcbiEmployees = new SDCombiBox();
      this.lblIdEmployee = new System.Windows.Forms.Label();
      this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
      this.btnOk = new DevExpress.XtraEditors.SimpleButton();
      this.ptxtRemark = new SDMultiLineTextBox(this.components);
      this.lblWorkingDescription = new System.Windows.Forms.Label();
      this.pRequestDate = new ZallaFen.Controls.SDDateTimePicker();
      this.groupControlDatas = new DevExpress.XtraEditors.GroupControl();
      this.ptxtContactDescription = new SDMultiLineTextBox(this.components);
      this.xtraTabControlExternal = new DevExpress.XtraTab.XtraTabControl();
      this.xtraTabPageRemark = new DevExpress.XtraTab.XtraTabPage();
      this.panelControl3 = new DevExpress.XtraEditors.PanelControl();
      this.splitContainerControl1 = new DevExpress.XtraEditors.SplitContainerControl();
      this.ptxtRemarkInternal = new SDMultiLineTextBox(this.components);
      this.label1 = new System.Windows.Forms.Label();
      this.xtraTabPageExternal = new DevExpress.XtraTab.XtraTabPage();
      this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
      this.btnScanner = new DevExpress.XtraEditors.SimpleButton();
      this.btnDelete1 = new DevExpress.XtraEditors.SimpleButton();
      this.btnEdit1 = new DevExpress.XtraEditors.SimpleButton();
      this.btnNew1 = new DevExpress.XtraEditors.SimpleButton();
      this.grdExternalDocuments = new DevExpress.XtraGrid.GridControl();
      this.GridViewExternal = new DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView();
      this.pEndDate = new ZallaFen.Controls.SDDateTimePicker();
      this.label3 = new System.Windows.Forms.Label();
      this.ptxtDescriptionLine1 = new SDTextBox();
      this.label2 = new System.Windows.Forms.Label();
      this.pcbiIdContact = new SDCombiBox();
      this.btnShowAdress = new DevExpress.XtraEditors.SimpleButton();
      this.ptxtAdressName2 = new System.Windows.Forms.Label();
      this.ptxtAdressName1 = new System.Windows.Forms.Label();
      this.btnSearchAdress = new DevExpress.XtraEditors.SimpleButton();
      this.ptxtIdAdress = new SDTextBox();
      this.lblAdress = new System.Windows.Forms.Label();
      this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
      this.btnSend = new DevExpress.XtraEditors.SimpleButton();
      this.pRequestAnsweredDate = new ZallaFen.Controls.SDDateTimePicker();
      this.label4 = new System.Windows.Forms.Label();
      this.pchkIsValidRequest = new SDCheckBox();
      this.pchkIsCompletlyProcessed = new SDCheckBox();
      this.gridBandExternal = new DevExpress.XtraGrid.Views.BandedGrid.SDGridBand();
      this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
      ((System.ComponentModel.ISupportInitialize)(this.ptxtRemark.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.pRequestDate.Properties.VistaTimeProperties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.pRequestDate.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.groupControlDatas)).BeginInit();
      this.groupControlDatas.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.ptxtContactDescription.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.xtraTabControlExternal)).BeginInit();
      this.xtraTabControlExternal.SuspendLayout();
      this.xtraTabPageRemark.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).BeginInit();
      this.panelControl3.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).BeginInit();
      this.splitContainerControl1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.ptxtRemarkInternal.Properties)).BeginInit();
      this.xtraTabPageExternal.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
      this.panelControl2.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.grdExternalDocuments)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.GridViewExternal)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.pEndDate.Properties.VistaTimeProperties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.pEndDate.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.ptxtDescriptionLine1.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.ptxtIdAdress.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
      this.panelControl1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.pRequestAnsweredDate.Properties.VistaTimeProperties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.pRequestAnsweredDate.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.pchkIsValidRequest.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.pchkIsCompletlyProcessed.Properties)).BeginInit();
      this.SuspendLayout();
      // 
      // lblDateOfVoucher
      // 
      this.lblDateOfVoucher.Location = new System.Drawing.Point(10, 27);
      this.lblDateOfVoucher.Name = "lblDateOfVoucher";
      this.lblDateOfVoucher.Size = new System.Drawing.Size(73, 17);
      this.lblDateOfVoucher.TabIndex = 0;
      this.lblDateOfVoucher.Text = "Anfrage";
      this.lblDateOfVoucher.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // pcbiEmployees
      // 
      this.pcbiEmployees.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
      this.pcbiEmployees.Appearance.BackColor = System.Drawing.Color.Transparent;
      this.pcbiEmployees.Appearance.Options.UseBackColor = true;
      this.pcbiEmployees.DataField = "IdEmployee";
      this.pcbiEmployees.DataSource = null;
      this.pcbiEmployees.DisplayMember = "";
      this.pcbiEmployees.Location = new System.Drawing.Point(222, 44);
      this.pcbiEmployees.Margin = new System.Windows.Forms.Padding(1);
      this.pcbiEmployees.Modified = false;
      this.pcbiEmployees.Name = "pcbiEmployees";
      this.pcbiEmployees.ReadOnly = false;
      this.pcbiEmployees.Size = new System.Drawing.Size(263, 24);
      this.pcbiEmployees.SizeCombo = ((ushort)(80));
      this.pcbiEmployees.TabIndex = 5;
      this.pcbiEmployees.UseParentFont = true;
      this.pcbiEmployees.ValueMember = "";
      // 
      // lblIdEmployee
      // 
      this.lblIdEmployee.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
      this.lblIdEmployee.Location = new System.Drawing.Point(219, 27);
      this.lblIdEmployee.Name = "lblIdEmployee";
      this.lblIdEmployee.Size = new System.Drawing.Size(266, 18);
      this.lblIdEmployee.TabIndex = 2;
      this.lblIdEmployee.Text = "Mitarbeiter";
      this.lblIdEmployee.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // btnCancel
      // 
      this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.btnCancel.Location = new System.Drawing.Point(453, 457);
      this.btnCancel.Name = "btnCancel";
      this.btnCancel.Size = new System.Drawing.Size(40, 40);
      toolTipTitleItem1.Text = "Abbrechen";
      superToolTip1.Items.Add(toolTipTitleItem1);
      this.btnCancel.SuperTip = superToolTip1;
      this.btnCancel.TabIndex = 7;
      this.btnCancel.TabStop = false;
      // 
      // btnOk
      // 
      this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.btnOk.Location = new System.Drawing.Point(407, 457);
      this.btnOk.Name = "btnOk";
      this.btnOk.Size = new System.Drawing.Size(40, 40);
      toolTipTitleItem2.Text = "Übernehmen";
      superToolTip2.Items.Add(toolTipTitleItem2);
      this.btnOk.SuperTip = superToolTip2;
      this.btnOk.TabIndex = 6;
      this.btnOk.TabStop = false;
      this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
      // 
      // ptxtRemark
      // 
      this.ptxtRemark.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
      this.ptxtRemark.AutoScrollBar = true;
      this.ptxtRemark.DataField = "Notice";
      this.ptxtRemark.Location = new System.Drawing.Point(3, 21);
      this.ptxtRemark.MaxLength = 0;
      this.ptxtRemark.Name = "ptxtRemark";
      this.ptxtRemark.Properties.NullValuePromptAlwaysVisible = false;
      this.ptxtRemark.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
      this.ptxtRemark.Properties.WordWrap = false;
      this.ptxtRemark.Size = new System.Drawing.Size(209, 186);
      this.ptxtRemark.TabIndex = 1;
      this.ptxtRemark.TypeCode = 0;
      this.ptxtRemark.UseParentFont = true;
      this.ptxtRemark.Enter += new System.EventHandler(this.ptxtWorkingDescription_Enter);
      this.ptxtRemark.Leave += new System.EventHandler(this.ptxtWorkingDescription_Leave);
      // 
      // lblWorkingDescription
      // 
      this.lblWorkingDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
      this.lblWorkingDescription.Location = new System.Drawing.Point(3, 0);
      this.lblWorkingDescription.Name = "lblWorkingDescription";
      this.lblWorkingDescription.Size = new System.Drawing.Size(209, 18);
      this.lblWorkingDescription.TabIndex = 0;
      this.lblWorkingDescription.Text = "Bemerkung";
      this.lblWorkingDescription.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // pRequestDate
      // 
      this.pRequestDate.DataField = "RequestDate";
      this.pRequestDate.EditValue = new System.DateTime(2013, 12, 6, 0, 0, 0, 0);
      this.pRequestDate.Location = new System.Drawing.Point(8, 46);
      this.pRequestDate.Modified = false;
      this.pRequestDate.Name = "pRequestDate";
      this.pRequestDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph)});
      this.pRequestDate.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
      this.pRequestDate.ReadOnly = false;
      this.pRequestDate.Size = new System.Drawing.Size(82, 20);
      this.pRequestDate.TabIndex = 3;
      this.pRequestDate.UseParentFont = true;
      // 
      // groupControlDatas
      // 
      this.groupControlDatas.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
      this.groupControlDatas.Appearance.BackColor = System.Drawing.Color.Transparent;
      this.groupControlDatas.Appearance.Options.UseBackColor = true;
      this.groupControlDatas.AppearanceCaption.Options.UseFont = true;
      this.groupControlDatas.AppearanceCaption.Options.UseTextOptions = true;
      this.groupControlDatas.AppearanceCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
      this.groupControlDatas.Controls.Add(this.ptxtContactDescription);
      this.groupControlDatas.Controls.Add(this.xtraTabControlExternal);
      this.groupControlDatas.Controls.Add(this.pEndDate);
      this.groupControlDatas.Controls.Add(this.label3);
      this.groupControlDatas.Controls.Add(this.ptxtDescriptionLine1);
      this.groupControlDatas.Controls.Add(this.label2);
      this.groupControlDatas.Controls.Add(this.pcbiIdContact);
      this.groupControlDatas.Controls.Add(this.btnShowAdress);
      this.groupControlDatas.Controls.Add(this.ptxtAdressName2);
      this.groupControlDatas.Controls.Add(this.ptxtAdressName1);
      this.groupControlDatas.Controls.Add(this.btnSearchAdress);
      this.groupControlDatas.Controls.Add(this.ptxtIdAdress);
      this.groupControlDatas.Controls.Add(this.lblAdress);
      this.groupControlDatas.Controls.Add(this.pRequestDate);
      this.groupControlDatas.Controls.Add(this.lblDateOfVoucher);
      this.groupControlDatas.Controls.Add(this.lblIdEmployee);
      this.groupControlDatas.Controls.Add(this.pcbiEmployees);
      this.groupControlDatas.Location = new System.Drawing.Point(4, 5);
      this.groupControlDatas.Name = "groupControlDatas";
      this.groupControlDatas.Size = new System.Drawing.Size(497, 446);
      this.groupControlDatas.TabIndex = 0;
      this.groupControlDatas.Text = "Daten";
      // 
      // ptxtContactDescription
      // 
      this.ptxtContactDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
      this.ptxtContactDescription.AutoScrollBar = true;
      this.ptxtContactDescription.DataField = "ContactDescription";
      this.ptxtContactDescription.Location = new System.Drawing.Point(222, 145);
      this.ptxtContactDescription.MaxLength = 0;
      this.ptxtContactDescription.Name = "ptxtContactDescription";
      this.ptxtContactDescription.Properties.NullValuePromptAlwaysVisible = false;
      this.ptxtContactDescription.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
      this.ptxtContactDescription.Properties.WordWrap = false;
      this.ptxtContactDescription.Size = new System.Drawing.Size(263, 44);
      this.ptxtContactDescription.TabIndex = 15;
      this.ptxtContactDescription.TypeCode = 0;
      this.ptxtContactDescription.UseParentFont = true;
      this.ptxtContactDescription.Enter += new System.EventHandler(this.ptxtContactDescription_Enter);
      this.ptxtContactDescription.Leave += new System.EventHandler(this.ptxtContactDescription_Leave);
      // 
      // xtraTabControlExternal
      // 
      this.xtraTabControlExternal.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
      this.xtraTabControlExternal.AppearancePage.Header.Options.UseFont = true;
      this.xtraTabControlExternal.Location = new System.Drawing.Point(11, 195);
      this.xtraTabControlExternal.Name = "xtraTabControlExternal";
      this.xtraTabControlExternal.SelectedTabPage = this.xtraTabPageRemark;
      this.xtraTabControlExternal.Size = new System.Drawing.Size(478, 243);
      this.xtraTabControlExternal.TabIndex = 16;
      this.xtraTabControlExternal.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPageRemark,
            this.xtraTabPageExternal});
      this.xtraTabControlExternal.TabStop = false;
      // 
      // xtraTabPageRemark
      // 
      this.xtraTabPageRemark.Controls.Add(this.panelControl3);
      this.xtraTabPageRemark.Name = "xtraTabPageRemark";
      this.xtraTabPageRemark.Size = new System.Drawing.Size(471, 214);
      this.xtraTabPageRemark.Text = "Langtexte";
      // 
      // panelControl3
      // 
      this.panelControl3.Controls.Add(this.splitContainerControl1);
      this.panelControl3.Dock = System.Windows.Forms.DockStyle.Fill;
      this.panelControl3.Location = new System.Drawing.Point(0, 0);
      this.panelControl3.Name = "panelControl3";
      this.panelControl3.Size = new System.Drawing.Size(471, 214);
      this.panelControl3.TabIndex = 0;
      // 
      // splitContainerControl1
      // 
      this.splitContainerControl1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.splitContainerControl1.Location = new System.Drawing.Point(2, 2);
      this.splitContainerControl1.Name = "splitContainerControl1";
      // 
      // splitContainerControl1.Panel1
      // 
      this.splitContainerControl1.Panel1.Controls.Add(this.lblWorkingDescription);
      this.splitContainerControl1.Panel1.Controls.Add(this.ptxtRemark);
      this.splitContainerControl1.Panel1.Text = "Panel1";
      // 
      // splitContainerControl1.Panel2
      // 
      this.splitContainerControl1.Panel2.Controls.Add(this.ptxtRemarkInternal);
      this.splitContainerControl1.Panel2.Controls.Add(this.label1);
      this.splitContainerControl1.Panel2.Text = "Panel2";
      this.splitContainerControl1.Size = new System.Drawing.Size(467, 210);
      this.splitContainerControl1.SplitterPosition = 215;
      this.splitContainerControl1.TabIndex = 0;
      this.splitContainerControl1.Text = "splitContainerControl1";
      // 
      // ptxtRemarkInternal
      // 
      this.ptxtRemarkInternal.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
      this.ptxtRemarkInternal.AutoScrollBar = true;
      this.ptxtRemarkInternal.DataField = "NoticeInternal";
      this.ptxtRemarkInternal.Location = new System.Drawing.Point(4, 21);
      this.ptxtRemarkInternal.MaxLength = 0;
      this.ptxtRemarkInternal.Name = "ptxtRemarkInternal";
      this.ptxtRemarkInternal.Properties.NullValuePromptAlwaysVisible = false;
      this.ptxtRemarkInternal.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
      this.ptxtRemarkInternal.Properties.WordWrap = false;
      this.ptxtRemarkInternal.Size = new System.Drawing.Size(239, 186);
      this.ptxtRemarkInternal.TabIndex = 1;
      this.ptxtRemarkInternal.TypeCode = 0;
      this.ptxtRemarkInternal.UseParentFont = true;
      this.ptxtRemarkInternal.Enter += new System.EventHandler(this.ptxtRemarkInternal_Enter);
      this.ptxtRemarkInternal.Leave += new System.EventHandler(this.ptxtRemarkInternal_Leave);
      // 
      // label1
      // 
      this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
      this.label1.Location = new System.Drawing.Point(6, 0);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(233, 18);
      this.label1.TabIndex = 0;
      this.label1.Text = "Bemerkung intern";
      this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // xtraTabPageExternal
      // 
      this.xtraTabPageExternal.Controls.Add(this.panelControl2);
      this.xtraTabPageExternal.Name = "xtraTabPageExternal";
      this.xtraTabPageExternal.Size = new System.Drawing.Size(471, 214);
      this.xtraTabPageExternal.Text = "ext. Dokumente";
      // 
      // panelControl2
      // 
      this.panelControl2.Controls.Add(this.btnScanner);
      this.panelControl2.Controls.Add(this.btnDelete1);
      this.panelControl2.Controls.Add(this.btnEdit1);
      this.panelControl2.Controls.Add(this.btnNew1);
      this.panelControl2.Controls.Add(this.grdExternalDocuments);
      this.panelControl2.Dock = System.Windows.Forms.DockStyle.Fill;
      this.panelControl2.Location = new System.Drawing.Point(0, 0);
      this.panelControl2.Name = "panelControl2";
      this.panelControl2.Size = new System.Drawing.Size(471, 214);
      this.panelControl2.TabIndex = 0;
      // 
      // btnScanner
      // 
      this.btnScanner.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.btnScanner.Location = new System.Drawing.Point(388, 187);
      this.btnScanner.Name = "btnScanner";
      this.btnScanner.Size = new System.Drawing.Size(22, 22);
      toolTipTitleItem3.Text = "Neue Datei von Scanner";
      toolTipItem1.LeftIndent = 6;
      toolTipItem1.Text = "wahlweise mit Texterkennung (OCR)";
      superToolTip3.Items.Add(toolTipTitleItem3);
      superToolTip3.Items.Add(toolTipItem1);
      this.btnScanner.SuperTip = superToolTip3;
      this.btnScanner.TabIndex = 2;
      this.btnScanner.TabStop = false;
      this.btnScanner.Click += new System.EventHandler(this.btnScanner_Click);
      // 
      // btnDelete1
      // 
      this.btnDelete1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.btnDelete1.Location = new System.Drawing.Point(444, 187);
      this.btnDelete1.Name = "btnDelete1";
      this.btnDelete1.Size = new System.Drawing.Size(22, 22);
      toolTipTitleItem4.Text = "Löschen";
      superToolTip4.Items.Add(toolTipTitleItem4);
      this.btnDelete1.SuperTip = superToolTip4;
      this.btnDelete1.TabIndex = 4;
      this.btnDelete1.TabStop = false;
      this.btnDelete1.Click += new System.EventHandler(this.btnDelete1_Click);
      // 
      // btnEdit1
      // 
      this.btnEdit1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.btnEdit1.Location = new System.Drawing.Point(416, 187);
      this.btnEdit1.Name = "btnEdit1";
      this.btnEdit1.Size = new System.Drawing.Size(22, 22);
      toolTipTitleItem5.Text = "Bearbeiten";
      superToolTip5.Items.Add(toolTipTitleItem5);
      this.btnEdit1.SuperTip = superToolTip5;
      this.btnEdit1.TabIndex = 3;
      this.btnEdit1.TabStop = false;
      this.btnEdit1.Click += new System.EventHandler(this.btnEdit1_Click);
      // 
      // btnNew1
      // 
      this.btnNew1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.btnNew1.Location = new System.Drawing.Point(360, 187);
      this.btnNew1.Name = "btnNew1";
      this.btnNew1.Size = new System.Drawing.Size(22, 22);
      toolTipTitleItem6.Text = "Neu";
      superToolTip6.Items.Add(toolTipTitleItem6);
      this.btnNew1.SuperTip = superToolTip6;
      this.btnNew1.TabIndex = 1;
      this.btnNew1.TabStop = false;
      this.btnNew1.Click += new System.EventHandler(this.btnNew1_Click);
      // 
      // grdExternalDocuments
      // 
      this.grdExternalDocuments.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
      this.grdExternalDocuments.Location = new System.Drawing.Point(5, 5);
      this.grdExternalDocuments.MainView = this.GridViewExternal;
      this.grdExternalDocuments.Name = "grdExternalDocuments";
      this.grdExternalDocuments.Size = new System.Drawing.Size(461, 176);
      this.grdExternalDocuments.TabIndex = 0;
      this.grdExternalDocuments.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.GridViewExternal});
      this.grdExternalDocuments.DoubleClick += new System.EventHandler(this.grdExternalDocuments_DoubleClick);
      // 
      // GridViewExternal
      // 
      this.GridViewExternal.GridControl = this.grdExternalDocuments;
      this.GridViewExternal.Name = "GridViewExternal";
      this.GridViewExternal.OptionsFilter.UseNewCustomFilterDialog = true;
      this.GridViewExternal.OptionsView.ShowBands = false;
      this.GridViewExternal.OptionsView.ShowGroupPanel = false;
      // 
      // pEndDate
      // 
      this.pEndDate.DataField = "EndDate";
      this.pEndDate.EditValue = new System.DateTime(2013, 12, 6, 0, 0, 0, 0);
      this.pEndDate.Location = new System.Drawing.Point(106, 46);
      this.pEndDate.Modified = false;
      this.pEndDate.Name = "pEndDate";
      this.pEndDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph)});
      this.pEndDate.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
      this.pEndDate.ReadOnly = false;
      this.pEndDate.Size = new System.Drawing.Size(82, 20);
      this.pEndDate.TabIndex = 4;
      this.pEndDate.UseParentFont = true;
      // 
      // label3
      // 
      this.label3.Location = new System.Drawing.Point(108, 27);
      this.label3.Name = "label3";
      this.label3.Size = new System.Drawing.Size(73, 17);
      this.label3.TabIndex = 1;
      this.label3.Text = "Ablauf";
      this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // ptxtDescriptionLine1
      // 
      this.ptxtDescriptionLine1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
      this.ptxtDescriptionLine1.DataField = "DescriptionLine1";
      this.ptxtDescriptionLine1.Location = new System.Drawing.Point(8, 73);
      this.ptxtDescriptionLine1.MaxLength = 0;
      this.ptxtDescriptionLine1.Name = "ptxtDescriptionLine1";
      this.ptxtDescriptionLine1.Properties.NullValuePromptAlwaysVisible = false;
      this.ptxtDescriptionLine1.Size = new System.Drawing.Size(477, 20);
      this.ptxtDescriptionLine1.TabIndex = 6;
      this.ptxtDescriptionLine1.TypeCode = 0;
      this.ptxtDescriptionLine1.UseParentFont = true;
      // 
      // label2
      // 
      this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
      this.label2.Location = new System.Drawing.Point(219, 99);
      this.label2.Name = "label2";
      this.label2.Size = new System.Drawing.Size(266, 18);
      this.label2.TabIndex = 8;
      this.label2.Text = "Ansprechpartner";
      this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // pcbiIdContact
      // 
      this.pcbiIdContact.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
      this.pcbiIdContact.Appearance.BackColor = System.Drawing.Color.Transparent;
      this.pcbiIdContact.Appearance.Options.UseBackColor = true;
      this.pcbiIdContact.DataField = "IdContact";
      this.pcbiIdContact.DataSource = null;
      this.pcbiIdContact.DisplayMember = "";
      this.pcbiIdContact.Location = new System.Drawing.Point(222, 118);
      this.pcbiIdContact.Margin = new System.Windows.Forms.Padding(1);
      this.pcbiIdContact.Modified = false;
      this.pcbiIdContact.Name = "pcbiIdContact";
      this.pcbiIdContact.ReadOnly = false;
      this.pcbiIdContact.Size = new System.Drawing.Size(263, 24);
      this.pcbiIdContact.SizeCombo = ((ushort)(80));
      this.pcbiIdContact.TabIndex = 12;
      this.pcbiIdContact.UseParentFont = true;
      this.pcbiIdContact.ValueMember = "";
      // 
      // btnShowAdress
      // 
      this.btnShowAdress.Location = new System.Drawing.Point(164, 119);
      this.btnShowAdress.Name = "btnShowAdress";
      this.btnShowAdress.Size = new System.Drawing.Size(20, 20);
      toolTipTitleItem7.Text = "Adresse anzeigen";
      superToolTip7.Items.Add(toolTipTitleItem7);
      this.btnShowAdress.SuperTip = superToolTip7;
      this.btnShowAdress.TabIndex = 11;
      this.btnShowAdress.TabStop = false;
      this.btnShowAdress.Click += new System.EventHandler(this.btnShowAdress_Click);
      // 
      // ptxtAdressName2
      // 
      this.ptxtAdressName2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.ptxtAdressName2.Location = new System.Drawing.Point(11, 168);
      this.ptxtAdressName2.Name = "ptxtAdressName2";
      this.ptxtAdressName2.Size = new System.Drawing.Size(195, 20);
      this.ptxtAdressName2.TabIndex = 14;
      // 
      // ptxtAdressName1
      // 
      this.ptxtAdressName1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.ptxtAdressName1.Location = new System.Drawing.Point(11, 144);
      this.ptxtAdressName1.Name = "ptxtAdressName1";
      this.ptxtAdressName1.Size = new System.Drawing.Size(195, 20);
      this.ptxtAdressName1.TabIndex = 13;
      // 
      // btnSearchAdress
      // 
      this.btnSearchAdress.Location = new System.Drawing.Point(138, 119);
      this.btnSearchAdress.Name = "btnSearchAdress";
      this.btnSearchAdress.Size = new System.Drawing.Size(20, 20);
      toolTipTitleItem8.Text = "Adresse suchen";
      superToolTip8.Items.Add(toolTipTitleItem8);
      this.btnSearchAdress.SuperTip = superToolTip8;
      this.btnSearchAdress.TabIndex = 10;
      this.btnSearchAdress.Text = "...";
      this.btnSearchAdress.Click += new System.EventHandler(this.btnSearchAdress_Click);
      // 
      // ptxtIdAdress
      // 
      this.ptxtIdAdress.DataField = "IdAdress";
      this.ptxtIdAdress.Location = new System.Drawing.Point(11, 118);
      this.ptxtIdAdress.MaxLength = 0;
      this.ptxtIdAdress.Name = "ptxtIdAdress";
      this.ptxtIdAdress.Properties.NullValuePromptAlwaysVisible = false;
      this.ptxtIdAdress.Size = new System.Drawing.Size(121, 20);
      this.ptxtIdAdress.TabIndex = 9;
      this.ptxtIdAdress.TypeCode = 0;
      this.ptxtIdAdress.UseParentFont = true;
      this.ptxtIdAdress.Enter += new System.EventHandler(this.ptxtIdAdress_Enter);
      this.ptxtIdAdress.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ptxtIdAdress_KeyDown);
      this.ptxtIdAdress.Leave += new System.EventHandler(this.ptxtIdAdress_Leave);
      // 
      // lblAdress
      // 
      this.lblAdress.Location = new System.Drawing.Point(10, 102);
      this.lblAdress.Name = "lblAdress";
      this.lblAdress.Size = new System.Drawing.Size(138, 14);
      this.lblAdress.TabIndex = 7;
      this.lblAdress.Text = "Adresse";
      this.lblAdress.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // panelControl1
      // 
      this.panelControl1.Controls.Add(this.btnSend);
      this.panelControl1.Controls.Add(this.pRequestAnsweredDate);
      this.panelControl1.Controls.Add(this.label4);
      this.panelControl1.Controls.Add(this.pchkIsValidRequest);
      this.panelControl1.Controls.Add(this.btnCancel);
      this.panelControl1.Controls.Add(this.pchkIsCompletlyProcessed);
      this.panelControl1.Controls.Add(this.groupControlDatas);
      this.panelControl1.Controls.Add(this.btnOk);
      this.panelControl1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.panelControl1.Location = new System.Drawing.Point(0, 0);
      this.panelControl1.Name = "panelControl1";
      this.panelControl1.Size = new System.Drawing.Size(505, 502);
      this.panelControl1.TabIndex = 0;
      // 
      // btnSend
      // 
      this.btnSend.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.btnSend.Location = new System.Drawing.Point(334, 457);
      this.btnSend.Name = "btnSend";
      this.btnSend.Size = new System.Drawing.Size(40, 40);
      toolTipTitleItem10.Text = "als Email senden";
      superToolTip10.Items.Add(toolTipTitleItem10);
      this.btnSend.SuperTip = superToolTip10;
      this.btnSend.TabIndex = 5;
      this.btnSend.TabStop = false;
      this.btnSend.Click += new System.EventHandler(this.btnSend_Click);
      // 
      // pRequestAnsweredDate
      // 
      this.pRequestAnsweredDate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.pRequestAnsweredDate.DataField = "RequestAnsweredDate";
      this.pRequestAnsweredDate.EditValue = new System.DateTime(2013, 12, 6, 0, 0, 0, 0);
      this.pRequestAnsweredDate.Location = new System.Drawing.Point(192, 477);
      this.pRequestAnsweredDate.Modified = false;
      this.pRequestAnsweredDate.Name = "pRequestAnsweredDate";
      this.pRequestAnsweredDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph)});
      this.pRequestAnsweredDate.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
      this.pRequestAnsweredDate.ReadOnly = false;
      this.pRequestAnsweredDate.Size = new System.Drawing.Size(82, 20);
      this.pRequestAnsweredDate.TabIndex = 4;
      this.pRequestAnsweredDate.UseParentFont = true;
      // 
      // label4
      // 
      this.label4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.label4.Location = new System.Drawing.Point(194, 458);
      this.label4.Name = "label4";
      this.label4.Size = new System.Drawing.Size(99, 17);
      this.label4.TabIndex = 2;
      this.label4.Text = "beantwortet am:";
      this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // pchkIsValidRequest
      // 
      this.pchkIsValidRequest.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.pchkIsValidRequest.DataField = "IsValidRequest";
      this.pchkIsValidRequest.Location = new System.Drawing.Point(7, 457);
      this.pchkIsValidRequest.Name = "pchkIsValidRequest";
      this.pchkIsValidRequest.Properties.Caption = "  berechtigte Anfrage";
      this.pchkIsValidRequest.Size = new System.Drawing.Size(181, 19);
      this.pchkIsValidRequest.TabIndex = 1;
      this.pchkIsValidRequest.UseParentFont = true;
      // 
      // pchkIsCompletlyProcessed
      // 
      this.pchkIsCompletlyProcessed.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.pchkIsCompletlyProcessed.DataField = "IsCompletelyProcessed";
      this.pchkIsCompletlyProcessed.Location = new System.Drawing.Point(7, 478);
      this.pchkIsCompletlyProcessed.Name = "pchkIsCompletlyProcessed";
      this.pchkIsCompletlyProcessed.Properties.Caption = "  erledigt";
      this.pchkIsCompletlyProcessed.Size = new System.Drawing.Size(87, 19);
      this.pchkIsCompletlyProcessed.TabIndex = 3;
      this.pchkIsCompletlyProcessed.UseParentFont = true;
      this.pchkIsCompletlyProcessed.CheckedChanged += new System.EventHandler(this.pchkIsCompletlyProcessed_CheckedChanged);
      // 
      // gridBandExternal
      // 
      this.gridBandExternal.Name = "gridBandExternal";
      // 
      // openFileDialog1
      // 
      this.openFileDialog1.FileName = "openFileDialog1";
      // 
      // frmPrivacy_RequestsDatas
      // 
      this.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(245)))), ((int)(((byte)(241)))));
      this.Appearance.Options.UseBackColor = true;
      this.ClientSize = new System.Drawing.Size(505, 502);
      this.Controls.Add(this.panelControl1);
      this.Name = "frmPrivacy_RequestsDatas";
      this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
      this.Text = "Datensatz";
      this.Closing += new System.ComponentModel.CancelEventHandler(this.frmPrivacy_RequestsDatas_Closing);
      this.Load += new System.EventHandler(this.frmPrivacy_RequestsDatas_Load);
      this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmPrivacy_RequestsDatas_HelpRequested);
      ((System.ComponentModel.ISupportInitialize)(this.ptxtRemark.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.pRequestDate.Properties.VistaTimeProperties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.pRequestDate.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.groupControlDatas)).EndInit();
      this.groupControlDatas.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.ptxtContactDescription.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.xtraTabControlExternal)).EndInit();
      this.xtraTabControlExternal.ResumeLayout(false);
      this.xtraTabPageRemark.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).EndInit();
      this.panelControl3.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).EndInit();
      this.splitContainerControl1.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.ptxtRemarkInternal.Properties)).EndInit();
      this.xtraTabPageExternal.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
      this.panelControl2.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.grdExternalDocuments)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.GridViewExternal)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.pEndDate.Properties.VistaTimeProperties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.pEndDate.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.ptxtDescriptionLine1.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.ptxtIdAdress.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
      this.panelControl1.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.pRequestAnsweredDate.Properties.VistaTimeProperties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.pRequestAnsweredDate.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.pchkIsValidRequest.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.pchkIsCompletlyProcessed.Properties)).EndInit();
      this.ResumeLayout(false);

    }
    #region Event handling (Form)

    /// <summary>
    /// The employee list is filled before DisplayAtForm so the stored employee can be shown.
    /// ReadAndDisplayAdress runs after the display because it reads the address id that
    /// DisplayAtForm put into the text box. The grid is built, given its menu and filled last.
    /// </summary>
    private void frmPrivacy_RequestsDatas_Load(object sender, System.EventArgs e)
		{
      try
      {
        // Mitarbeiter
        this.mclsAppSettings.Employees.FillListControl(this.pcbiEmployees, "Employee", "");

        this.mclsRequest.SetupForm(this);
        this.mclsRequest.DisplayAtForm(this);
        this.mclsAppSettings.TranslateSDCombiBoxColumns(this);

        this.ptxtRemark.Properties.BeforeShowMenu += new DevExpress.XtraEditors.Controls.BeforeShowMenuEventHandler(this.mclsAppSettings.ExtendDefaultDevExpressPopup);
        this.ptxtRemarkInternal.Properties.BeforeShowMenu += new DevExpress.XtraEditors.Controls.BeforeShowMenuEventHandler(this.mclsAppSettings.ExtendDefaultDevExpressPopup);
        this.ptxtContactDescription.Properties.BeforeShowMenu += new DevExpress.XtraEditors.Controls.BeforeShowMenuEventHandler(this.mclsAppSettings.ExtendDefaultDevExpressPopup);
        this.ptxtDescriptionLine1.Properties.BeforeShowMenu += new DevExpress.XtraEditors.Controls.BeforeShowMenuEventHandler(this.mclsAppSettings.ExtendDefaultDevExpressPopup);

        this.ReadAndDisplayAdress();

        #region Verhindern Neueintrag aus Combobox
        // When an existing record is edited, the request date is left out of the tab order.
        if (this.mclsRequest.EditMode == TableHandler.enuEditModes.Edit)
        {
          this.pRequestDate.TabStop = false;
        }
        #endregion // Verhindern Neueintrag aus Combobox

        // ****** Externe Dokumente
        this.SetupGrid();
        // CorrectContextMenue below depends on this strip being assigned first.
        this.grdExternalDocuments.ContextMenuStrip = this.mclsAppSettings.ContextMenue("GridStandard");
        this.grdExternalDocuments.SetFont(GlobalSettings.WinFormsDefaultFontName);
        CorrectContextMenue();
        this.FillGrid(this.mclsRequest.ParamString);

        this.mclsAppSettings.IndivAfterOpen(this, true);
      }
      catch (Exception exc)
      {
        this.mclsAppSettings.ExHandler.ShowException(exc);
      }
    }
		private void btnOk_Click(object sender, System.EventArgs e)
		{
      // On failure the error has already been shown and the form stays open.
      if (this.RecordUpdate()) this.DialogResult = DialogResult.OK;
    }
    private void frmPrivacy_RequestsDatas_Closing(object sender, System.ComponentModel.CancelEventArgs e)
    {
      // CancelEdit returns true to allow closing, so its negation cancels the close.
      e.Cancel = !this.CancelEdit();
    }
    #endregion // Event handling (Form)

    private void mnu_ShowAttachment_Details_Click(object sender, EventArgs e)
    {
      this.DisplayExternalFileDetails();
    }

    /// <summary>
    /// Reads the focused attachment into the shared object, releases it through DMSFunctions and
    /// reloads the grid.
    /// </summary>
    private void mnu_FreeAttachment_Click(object sender, EventArgs e)
    {
      if (this.CurrentRowExternal != -1)
      {
        string sIdAuto = GridViewExternal.GetFocusedRowCellValue("IdAuto").ToString();
        this.mclsFileAttachments.Read(sIdAuto, ExHandler.enuExHandling.Hide);
        DMSFunctions.FreeExternalFile(AppRoutines.GetDMSSettings(this.mclsAppSettings), this.mclsFileAttachments, this.mclsAppSettings.IsDMSModulInstalled);
        this.FillGrid(this.mclsRequest.ParamString);
      }
    }
    /// <summary>
    /// The free item is hidden by default. It is shown only when the focused attachment has a
    /// non-empty LockID. The key check avoids touching a strip that lacks the item.
    /// </summary>
    private void strip_Opening(object sender, CancelEventArgs e)
    {
      try
      {
        ContextMenuStrip strip = sender as ContextMenuStrip;

        if (strip.Items.ContainsKey("mnu_FreeAttachment"))
        {
          strip.Items["mnu_FreeAttachment"].Visible = false;

          if (this.CurrentRowExternal != -1)
          {
            string sIdAuto = GridViewExternal.GetFocusedRowCellValue("IdAuto").ToString();
            this.mclsFileAttachments.Read(sIdAuto, ExHandler.enuExHandling.Hide);
            if (!string.IsNullOrEmpty(DataHandler.CString(this.mclsFileAttachments.LockID)))
            {
              strip.Items["mnu_FreeAttachment"].Visible = true;
            }
          }
        }
      }
      catch (Exception exc)
      {
        this.mclsAppSettings.ExHandler.ShowException(exc);
      }
    }

    /// <summary>
    /// Only rows with data and an IdState column are styled. State 1 gets the edit colour and state
    /// 2 the locked colour, and only while the row is selected or focused. Other states keep the
    /// default look.
    /// </summary>
    private void GridViewExternal_RowCellStyle(object sender, RowCellStyleEventArgs e)
    {
      AdvBandedGridView view = sender as AdvBandedGridView;
      if (view.GetDataRow(e.RowHandle) != null)
      {
        DataRow row = view.GetDataRow(e.RowHandle);
        if (row.Table.Columns.Contains("IdState"))
        {
          switch (DataHandler.CInt(row["IdState"]))
          {
            case 1:
              if (view.IsRowSelected(e.RowHandle) || (view.FocusedRowHandle == e.RowHandle))
              {
                e.Appearance.BackColor = DMSFunctions.DMSEditColor;
              }
              break;
            case 2:
              if (view.IsRowSelected(e.RowHandle) || (view.FocusedRowHandle == e.RowHandle))
              {
                e.Appearance.BackColor = DMSFunctions.DMSLockedColor;
              }
              break;
          }
        }
      }
    }

    /// <summary>
    /// While a multi-line editor has focus, AcceptButton is removed so Enter stays in the editor
    /// instead of clicking OK.
    /// </summary>
    private void ptxtWorkingDescription_Enter(object sender, EventArgs e)
    {
      this.AcceptButton = null;
    }

    private void ptxtWorkingDescription_Leave(object sender, EventArgs e)
    {
      // Restores OK as AcceptButton. The form gets an AcceptButton only after one of these fields
      // has been left once.
      this.AcceptButton = this.btnOk;
    }

    private void btnSearchAdress_Click(object sender, EventArgs e)
    {
      this.SearchAdress();
    }

    private void btnShowAdress_Click(object sender, EventArgs e)
    {
      this.ShowAdress();
    }

    private void ptxtIdAdress_Enter(object sender, EventArgs e)
    {
      // Clearing AcceptButton lets Return reach ptxtIdAdress_KeyDown and start the address search.
      this.AcceptButton = null;
    }

    private void ptxtIdAdress_Leave(object sender, EventArgs e)
    {
      this.AcceptButton = this.btnOk;
    }

    private void ptxtIdAdress_KeyDown(object sender, KeyEventArgs e)
    {
      // Return starts the search only while the address field has focus.
      if (this.ptxtIdAdress.Focused && e.KeyData == Keys.Return)
      {
        this.SearchAdress();
      }
    }

    private void pchkIsCompletlyProcessed_CheckedChanged(object sender, EventArgs e)
    {
      // Reacts only to a change made by the user, because a focused box means user input. Checking
      // the box fills the answered date with today, but only when it is empty.
      if (this.pchkIsCompletlyProcessed.Focused && this.pchkIsCompletlyProcessed.Checked)
      {
        if (this.pRequestAnsweredDate.EditValue == null)
          this.pRequestAnsweredDate.EditValue = DateTime.Today;
      }
    }

    private void ptxtRemarkInternal_Enter(object sender, EventArgs e)
    {
      this.AcceptButton = null;
    }

    private void ptxtRemarkInternal_Leave(object sender, EventArgs e)
    {
      this.AcceptButton = this.btnOk;
    }

    private void ptxtContactDescription_Enter(object sender, EventArgs e)
    {
      this.AcceptButton = null;
    }

    private void ptxtContactDescription_Leave(object sender, EventArgs e)
    {
      this.AcceptButton = this.btnOk;
    }

    private void btnSend_Click(object sender, EventArgs e)
    {
      this.SendAsEmail();
    }
    #region Event handling (Help)

    private void frmPrivacy_RequestsDatas_HelpRequested(object sender, HelpEventArgs hlpevent)
    {
      // Opens the help page for this form and marks the request handled.
      AppRoutines.DisplayHelp(this, "Verkauf_Auskunftsanfrage.htm");
      hlpevent.Handled = true;
    }
    #endregion // Event handling (Help)

    private void grdExternalDocuments_DoubleClick(object sender, EventArgs e)
    {
      // A double-click opens the file read-only (bEdit false).
      this.DisplayExternalFile(false);
    }

    private void btnNew1_Click(object sender, EventArgs e)
    {
      this.LinkExternalFiles();
    }

    private void btnScanner_Click(object sender, EventArgs e)
    {
      this.LinkFromScanner();
    }

    private void btnEdit1_Click(object sender, EventArgs e)
    {
      // The edit button opens the same file with bEdit true.
      this.DisplayExternalFile(true);
    }

    /// <summary>
    /// Requires a loaded request and a row. The disk path is built before Delete because the record
    /// is gone afterwards. Only after the database delete succeeds is the grid refreshed. The user
    /// is then asked whether to remove the file from disk too, if the file exists.
    /// </summary>
    private void btnDelete1_Click(object sender, EventArgs e)
    {
      try
      {
        if ((!this.mclsRequest.IsNothing) && (this.CurrentRowExternal != -1))
        {
          FileAttachments clsFileAttachments = new FileAttachments(this.mclsAppSettings.Connection);
          string sIdAuto = GridViewExternal.GetFocusedRowCellValue("IdAuto").ToString();
          clsFileAttachments.Read(sIdAuto, ExHandler.enuExHandling.Hide);
          string sPath = Routines.AddSlashToPath(clsFileAttachments.FilePath.ToString(), true) + clsFileAttachments.FileName.ToString();

          if (clsFileAttachments.Delete(true))
          {
            this.FillGrid(this.mclsRequest.ParamString);
            if (File.Exists(sPath))
            {
              if (this.mclsAppSettings.DisplayDialog("Wollen Sie die Datei im Dateisystem ebenfalls löschen ?") == DialogResult.Yes)
              {
                File.Delete(sPath);
              }
            }
          }
        }
      }
      catch (Exception exc)
      {
        this.mclsAppSettings.ExHandler.ShowException(exc);
      }
    }
  }
  #endregion
}
