/*
 * Provides the edit dialog for one driver logbook record. The record holds date, employee, trip
 * type, car, odometer start and end, private kilometres, remark and an optional link to a
 * document, plus a grid of file attachments. Load fills the pick lists, shows the record passed in
 * by the caller and builds the attachment grid and its context menu. Editing the odometer or
 * private fields recomputes the distance and business sums. Saving always runs through
 * RecordUpdate, from the OK button or from the close prompt, and mbRecordUpdated records that a
 * save succeeded. Attachments are stored against the record's IdAuto, so adding one first saves a
 * new record, and each attachment change reloads the grid through FillGrid.
 */
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.FilterEditor;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTab;
using ZallaFen;
using ZallaFen.Controls.IO;
using ZallaFen.DBConnection;
using static ZallaFen.ExHandler;
using ZenlaVik.Tables;
using System;
using System.Collections.Generic;
using System.Drawing;
using DevExpress.XtraGrid.Columns;
using FENTEVO;

namespace ZenlaVik
{
   public partial class frmLogBook_DriverDatas : XtraForm
   {
      /// <summary>
      /// Set to true only after RecordUpdate has stored the record. CancelEdit then skips the save
      /// prompt, and the caller can read it after the dialog closes.
      /// </summary>
      public bool mbRecordUpdated;
      /// <summary>
      /// Record being edited, supplied by the caller. The form reads it into the controls and
      /// writes them back into it; it is not created here.
      /// </summary>
      private ZenlaVik.Tables.LogBook_Driver mclsLogs;
      /// <summary>
      /// Document table bound to the record's company. RecordUpdate uses it for the reference
      /// check, and the context menu handlers reuse its FileAttachments object.
      /// </summary>
      private ZenlaVik.Tables.DocsMerchandise mclsDocs;

      private AppSettings mclsAppSettings;
      private Label lblDateOfVoucher;
      private SimpleButton btnCancel;
      private SimpleButton btnOk;
      private Label lblStartValue;
      private SDCalcEdit ptxtStartValue;
      private SDCombiBox pcbiEmployees;
      private Label lblIdEmployee;
      private SimpleButton btnSearchDoc;
      private SDTextBox ptxtReferToIdDoc;
      private Label lblIdDoc;
      private SDTextBox ptxtReferToIdCompany;
      private ZallaFen.Controls.IO.SDMultiLineTextBox ptxtRemark;
      private ZallaFen.Controls.SDDateTimePicker pDateOfBooking;
      private RadioGroup radioGroupVerweis;
      private GroupControl groupControlDatas;
      private PanelControl panelControl1;
      private ZallaFen.Controls.IO.SDTextBox ptxtDistance;
      private Label label2;
      private Label label1;
      private ZallaFen.Controls.IO.SDCalcEdit ptxtEndValue;
      private ZallaFen.Controls.IO.SDCombiBox pcbiTypes;
      private Label label3;
      private ZallaFen.Controls.IO.SDTextBox ptxtSumBusiness;
      private Label label5;
      private SDCalcEdit ptxtPartPrivate;
      private Label label4;
      private ZallaFen.Controls.IO.SDCombiBox pcbiCars;
      private Label label6;
      private SimpleButton btnShowDoc;
      private XtraTabControl xtraTabControl;
      private XtraTabPage xtraTabPageRemark;
      private PanelControl panelControl2;
      private XtraTabPage xtraTabPageExternal;
      private PanelControl panelControl3;
      private DevExpress.XtraGrid.GridControl grdExternalDocuments;
      private AdvBandedGridView GridViewExternal;
      private SDGridBand gridBandExternal;
      private SimpleButton btnScanner;
      private SimpleButton btnDelete1;
      private SimpleButton btnEdit1;
      private SimpleButton btnNew1;
      private OpenFileDialog openFileDialog1;
      private GroupControl groupControl1;

      #region "Constructor/Destructor"

      /// <summary>
      /// SetFormValues runs before InitializeComponent and SetupForm runs after it. mclsDocs is
      /// built from the company id already on clsLogs, so that value must be set before the form is
      /// constructed.
      /// </summary>
      public frmLogBook_DriverDatas(AppSettings clsX, ZenlaVik.Tables.LogBook_Driver clsLogs)
      {
         mclsAppSettings = clsX;
         mclsAppSettings.SetFormValues(this);

         InitializeComponent();
         mclsAppSettings.SetupForm(this);
         mclsLogs = clsLogs;

         mclsDocs = new ZenlaVik.Tables.DocsMerchandise(mclsAppSettings.Connection, (int)mclsLogs.ReferToIdCompany, 0, clsX.IniValues.Docs_CalculateDistinctSums);
      }

      protected override DevExpress.Skins.XtraForm.FormPainter CreateFormBorderPainter()
      {
         return new XtraFormPainter(this, LookAndFeel, GlobalSettings.WinFormsDefaultFontName);
      }

      /// <summary>
      /// Stores the form values through SetIniFormValues before the designer components are
      /// released.
      /// </summary>
      protected override void Dispose(bool disposing)
      {
         mclsAppSettings.SetIniFormValues(this);
         if (disposing && (components != null))
         {
            components.Dispose();
         }

         base.Dispose(disposing);
      }

      #endregion

      #region Lokale Properties
      /// <summary>
      /// Returns the first selected grid row index. If the lookup throws, for example because
      /// nothing is selected, it returns -1, which every caller treats as "no attachment chosen".
      /// </summary>
      private int CurrentRowExternal
      {
         get
         {
            try
            {
               return ZallaFen.SDGridHelper.SelectedRowIndex(grdExternalDocuments)[0];
            }
            catch
            {
               return -1;
            }
         }

         set
         {
            ZallaFen.SDGridHelper.SetSelectedRowIndex(grdExternalDocuments, value);
         }
      }

      /// <summary>
      /// Converts between the radio index and the stored document type code: 1 gives 15, 2 gives
      /// 30, 3 gives 20, and anything else gives 0. The setter works the other way, so an unknown
      /// code such as 7 selects index 0. Index 0 means no reference.
      /// </summary>
      private int ReferToIdDocType
      {
         get
         {
            if (radioGroupVerweis.SelectedIndex == 1)
            {
               return 15;
            }
            if (radioGroupVerweis.SelectedIndex == 2)
            {
               return 30;
            }
            if (radioGroupVerweis.SelectedIndex == 3)
            {
               return 20;
            }
            return 0;
         }

         set
         {
            if (value == 15)
            {
               radioGroupVerweis.SelectedIndex = 1;
               return;
            }
            if (value == 30)
            {
               radioGroupVerweis.SelectedIndex = 2;
               return;
            }
            if (value == 20)
            {
               radioGroupVerweis.SelectedIndex = 3;
               return;
            }
            radioGroupVerweis.SelectedIndex = 0;
         }
      }
      #endregion

      #region Local Methods

      /// <summary>
      /// Returns true when the form may close. A record that is already saved, or one that is not
      /// updateable, closes without a prompt. Otherwise the save dialog decides: Yes saves and
      /// closes only if the save works, No discards, and any other answer keeps the form open.
      /// </summary>
      private bool CancelEdit()
      {
         bool bValue = true;

         try
         {
            if (!mbRecordUpdated && mclsLogs.IsUpdateable)
            {
               switch (mclsAppSettings.ExHandler.DlgSaveChanges())
               {
                  case DialogResult.Yes:
                     // bValue is true only when the save succeeds, so a failed save keeps the form
                     // open.
                     bValue = false;
                     if (RecordUpdate())
                     {
                        bValue = true;
                     }
                     break;
                  case DialogResult.No:
                     bValue = true;
                     break;
                  default:
                     bValue = false;
                     break;
               }
            }

            return bValue;
         }
         catch (Exception ex)
         {
            mclsAppSettings.ExHandler.ShowException(ex);
            return bValue;
         }
      }

      /// <summary>
      /// Loads the focused attachment by its IdAuto and opens it, for editing when bEdit is true.
      /// With the DMS module installed, the grid is reloaded afterwards because the attachment's
      /// state may have changed.
      /// </summary>
      private void DisplayExternalFile(bool bEdit)
      {
         try
         {
            if (CurrentRowExternal != -1)
            {
               FileAttachments clsDoc = new FileAttachments(mclsAppSettings.Connection);
               string sIdAuto = GridViewExternal.GetFocusedRowCellValue("IdAuto").ToString();

               clsDoc.Read(sIdAuto, enuExHandling.ShowException);

               AppRoutines.EditExternalFile(mclsAppSettings, clsDoc, mclsAppSettings.IsDMSModulInstalled, bEdit);
               if (mclsAppSettings.IsDMSModulInstalled)
               {
                  FillGrid(mclsLogs.ParamString);
               }
            }
         }
         catch (Exception ex)
         {
            mclsAppSettings.ExHandler.ShowException(ex);
         }
      }


      /// <summary>
      /// Returns the record id that attachments are linked to, saving the record first if it has
      /// none yet. It returns "0" when that save fails, and callers use "0" to abort.
      /// </summary>
      private string GetCurrentIdAuto()
      {
         string sIdAuto = "0";

         try
         {
            sIdAuto = ZallaFen.DataHandler.CString(mclsLogs.IdAuto);
            if (sIdAuto == "" || sIdAuto == "0")
            {
               if (!RecordUpdate())
               {
                  return "0";
               }

               // If the saved record still reports no id, the newest row (MaxId) is read back and
               // put into edit mode. Later saves then update that row instead of inserting a
               // second one.
               sIdAuto = ZallaFen.DataHandler.CString(mclsLogs.IdAuto);
               if (sIdAuto == "" || sIdAuto == "0")
               {
                  sIdAuto = ZallaFen.DataHandler.CString(mclsLogs.MaxId);
                  mclsLogs.Read(sIdAuto, enuExHandling.ShowException);
                  mclsLogs.Edit();
               }
            }
         }
         catch (Exception ex)
         {
            mclsAppSettings.ExHandler.ShowException(ex);
         }

         return sIdAuto;
      }

      /// <summary>
      /// Lets the user pick one or more existing files and links each one to this record: source
      /// table from mclsLogs.Tablename, source field IdAuto, source id the record id. The grid is
      /// reloaded once after all files are linked.
      /// </summary>
      private void LinkExternalFiles()
      {
         try
         {
            if (GetCurrentIdAuto() != "0")
            {
               openFileDialog1.Title = "Externe Datei";
               openFileDialog1.Filter = "Alle Dateien (*.*)|*.*";
               openFileDialog1.CheckFileExists = true;
               openFileDialog1.Multiselect = true;
               openFileDialog1.FileName = "";
               if (openFileDialog1.ShowDialog() == DialogResult.OK)
               {
                  FileAttachments clsDoc = new FileAttachments(mclsAppSettings.Connection);

                  // One LinkExternalFile call is made per selected file, all sharing the same
                  // FileAttachments instance.
                  for (int i = 0; i < openFileDialog1.FileNames.Length; i++)
                  {
                     AppRoutines.LinkExternalFile(mclsAppSettings, clsDoc, openFileDialog1.FileNames[i], mclsLogs.Tablename, "IdAuto", mclsLogs.IdAuto.ToString(), "LogBook_Driver");
                  }

                  FillGrid(mclsLogs.ParamString);
               }
            }

         }
         catch (Exception ex)
         {
            mclsAppSettings.ExHandler.ShowException(ex);
         }
      }

      /// <summary>
      /// Same linking flow as LinkExternalFiles, but the files come from the scanner. The licence
      /// check for the document management feature runs first and ends the method if it fails,
      /// before the record is saved.
      /// </summary>
      private void LinkFromScanner()
      {
         try
         {
            if (!mclsAppSettings.DemoLicenceHandler("Dokumentenmanagement"))
            {
               return;
            }

            if (GetCurrentIdAuto() != "0")
            {
               List<SDScanner.ScanFile> fileList = AppRoutines.GetScanFiles(mclsAppSettings.OpticalStyle);

               // An empty scan list leaves the grid untouched.
               if (fileList.Count > 0)
               {
                  FileAttachments clsDoc = new FileAttachments(mclsAppSettings.Connection);

                  for (int i = 0; i < fileList.Count; i++)
                  {
                     AppRoutines.LinkExternalFile(mclsAppSettings, clsDoc, fileList[i], mclsLogs.Tablename, "IdAuto", mclsLogs.IdAuto.ToString(), "LogBook_Driver");
                  }

                  FillGrid(mclsLogs.ParamString);
               }

            }

         }
         catch (Exception ex)
         {
            mclsAppSettings.ExHandler.ShowException(ex);
         }
      }

      /// <summary>
      /// Rebuilds the attachment grid columns from scratch. Clearing the band and view columns
      /// first keeps repeated calls from adding duplicate columns.
      /// </summary>
      private void SetupGrid()
      {
         try
         {
            gridBandExternal.Columns.Clear();
            GridViewExternal.Columns.Clear();

            ZallaFen.SDGridHelper.AddGridColumn(GridViewExternal, gridBandExternal, AppRoutines.GetDefaultColumn("IdAuto", "ID", true, 40, false));
            ZallaFen.SDGridHelper.AddGridColumn(GridViewExternal, gridBandExternal, AppRoutines.GetDefaultColumn("FilePath", "Pfad", true, 240, false));
            ZallaFen.SDGridHelper.AddGridColumn(GridViewExternal, gridBandExternal, AppRoutines.GetDefaultColumn("FileName", "Dateiname", true, 160, false));

            // With DMS installed, a hidden IdState column drives two format conditions: state 1
            // uses the edit colour and state 2 uses the locked colour. A visible status text
            // column is added, and GridViewExternal_RowCellStyle is wired for selected rows.
            if (mclsAppSettings.IsDMSModulInstalled)
            {
               BandedGridColumn grdIdState = AppRoutines.GetDefaultColumn("IdState", "IdStatus", false, 30, false);
               ZallaFen.SDGridHelper.AddGridColumn(GridViewExternal, gridBandExternal, grdIdState);
               StyleFormatCondition fc1 = ZallaFen.SDGridHelper.GetStyleFormatCondition(Color.Empty, DMSFunctions.DMSEditColor);
               fc1.Column = grdIdState;
               fc1.Condition = FormatConditionEnum.Equal;
               fc1.Value1 = 1;
               GridViewExternal.FormatConditions.Add(fc1);
               StyleFormatCondition fc2 = ZallaFen.SDGridHelper.GetStyleFormatCondition(Color.Empty, DMSFunctions.DMSLockedColor);
               fc2.Column = grdIdState;
               fc2.Condition = FormatConditionEnum.Equal;
               fc2.Value1 = 2;
               GridViewExternal.FormatConditions.Add(fc2);
               ZallaFen.SDGridHelper.AddGridColumn(GridViewExternal, gridBandExternal, AppRoutines.GetDefaultColumn("StateDescription", "Status", true, 70, false));
               GridViewExternal.RowCellStyle += GridViewExternal_RowCellStyle;
            }

            GridViewExternal.Bands.AddRange(new GridBand[] {
            gridBandExternal});

            // Restores a saved layout per grid, form and user. For example, user 5 loads
            // Layout\grdExternalDocuments_frmLogBook_DriverDatas_5.xml under the application path.
            if (mclsAppSettings.IniValues.ReloadGridLayoutAutomatically)
            {
               string sXmlLayout = AppSettings.AppPath + "\\Layout\\" + grdExternalDocuments.Name + "_" +
                                   grdExternalDocuments.FindForm().Name + "_" + mclsAppSettings.UserId + ".xml";

               AppRoutines.RestoreGridLayout(grdExternalDocuments, sXmlLayout, false);
            }
         }
         catch (Exception ex)
         {
            mclsAppSettings.ExHandler.ShowException(ex);
         }
      }

      /// <summary>
      /// Loads the attachments whose SourceTable is this record's table, SourceField is IdAuto and
      /// SourceId is the record id. An empty or "0" id returns at once, so a new, unsaved record
      /// leaves the grid as it was.
      /// </summary>
      private void FillGrid(ZallaFen.ParamString ps)
      {
         try
         {
            string s = ps.GetValue("IdAuto").ToString();
            if (s == "" || s == "0")
            {
               return;
            }

            DataSet ds = new DataSet();
            // Single quotes in the table name and id are doubled, so each value stays inside its
            // SQL string literal.
            string strSQL = FileAttachments.GetSqlSelect(false, mclsAppSettings.mDatabaseType) + " WHERE SourceTable='" + mclsLogs.Tablename.Replace("'", "''") + "' AND SourceField='IdAuto' AND SourceId='" + s.Replace("'", "''") + "'";

            SDDBConnection.GetAdapter(mclsAppSettings.Connection, strSQL).Fill(ds);
            // The grid is hidden while the new table is bound and shown again afterwards.
            grdExternalDocuments.Visible = false;
            grdExternalDocuments.DataSource = ds.Tables[0];
            grdExternalDocuments.Visible = true;
         }
         catch (Exception ex)
         {
            mclsAppSettings.ExHandler.ShowException(ex);
         }
      }

      /// <summary>
      /// Opens the DMS detail dialog for the focused attachment, which is read and switched to edit
      /// mode first. The grid is reloaded only when that dialog reports that OK was clicked.
      /// </summary>
      private void DisplayExternalFileDetails()
      {
         try
         {
            if (CurrentRowExternal != -1)
            {
               FileAttachments clsDoc = new FileAttachments(mclsAppSettings.Connection);
               string sIdAuto = GridViewExternal.GetFocusedRowCellValue("IdAuto").ToString();

               clsDoc.Read(sIdAuto, enuExHandling.ShowException);
               clsDoc.Edit();
               bool bRefresh = false;

               FENTEVO.frmFileAttachments_Details frmX = new FENTEVO.frmFileAttachments_Details(AppRoutines.GetDMSSettings(mclsAppSettings), clsDoc);

               frmX.ShowDialog();
               bRefresh = frmX.mbOkClicked;
               frmX.Dispose();

               if (bRefresh)
               {
                  FillGrid(mclsLogs.ParamString);
               }
            }
         }
         catch (Exception ex)
         {
            mclsAppSettings.ExHandler.ShowException(ex);
         }
      }

      /// <summary>
      /// Adds two DMS items and a separator at positions 0 to 2 of the grid's context menu. It must
      /// run after Load has assigned ContextMenuStrip, because it reads that property. It also
      /// hooks strip_Opening, which decides whether the release item is shown.
      /// </summary>
      private void CorrectContextMenue()
      {
         try
         {
            ContextMenuStrip cm = grdExternalDocuments.ContextMenuStrip;
            if (mclsAppSettings.IsDMSModulInstalled)
            {
               cm.Opening += strip_Opening;

               ToolStripMenuItem mnu1 = new ToolStripMenuItem();
               mnu1.Name = "mnu_ShowAttachment_Details";
               mnu1.Text = "DMS - Dateianhang";
               mnu1.Font = cm.Font;
               mnu1.Image = SDImages.ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, 128);
               mnu1.Click += mnu_ShowAttachment_Details_Click;
               cm.Items.Insert(0, mnu1);

               mnu1 = new ToolStripMenuItem();
               mnu1.Name = "mnu_FreeAttachment";
               mnu1.Text = "Datei freigeben";
               mnu1.Font = cm.Font;
               mnu1.Image = SDImages.ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, 36);
               mnu1.Click += mnu_FreeAttachment_Click;
               cm.Items.Insert(1, mnu1);

               ToolStripSeparator mnu0 = new ToolStripSeparator();
               mnu0.Name = "Seperator2";
               cm.Items.Insert(2, mnu0);

            }
         }
         catch (Exception ex)
         {
            mclsAppSettings.ExHandler.ShowException(ex);
         }
      }


      /// <summary>
      /// Recomputes the derived fields, but only when the end value is not zero. For example, start
      /// 12000, end 12150 and private 30 give a distance of 150.00 and a business sum of 120.00.
      /// The business sum is taken from the distance text just written, so the two always agree.
      /// </summary>
      private void DisplayDistance()
      {
         if (ZallaFen.DataHandler.CDouble(ptxtEndValue.Text) != 0)
         {
            ptxtDistance.Text = ZallaFen.DataHandler.FormatValue(ZallaFen.DataHandler.CDouble(ptxtEndValue.Text) - ZallaFen.DataHandler.CDouble(ptxtStartValue.Text), "0.00");
            ptxtSumBusiness.Text = ZallaFen.DataHandler.FormatValue(ZallaFen.DataHandler.CDouble(ptxtDistance.Text) - ZallaFen.DataHandler.CDouble(ptxtPartPrivate.Text), "0.00");
         }
      }

      /// <summary>
      /// Saves the form into mclsLogs. Any exception from input checking, the employee lookup, the
      /// document check or the update is shown to the user and returns false, and no partial
      /// success is reported.
      /// </summary>
      private bool RecordUpdate()
      {
         try
         {
            ZallaFen.ScreenHandler.CheckInput(this);
            mclsAppSettings.Employees.Read(pcbiEmployees.Text, enuExHandling.ShowException);

            // The referenced document is checked only when a reference type is chosen, using the
            // company and document number typed in.
            if (ReferToIdDocType != 0)
            {
               mclsDocs.Exists2(ZallaFen.DataHandler.CInt(ptxtReferToIdCompany.Text), ReferToIdDocType, ptxtReferToIdDoc.Text, enuExHandling.ShowException);
            }

            if (mclsAppSettings.IniValues.Program_UseSpellChecking)
            {
               AppRoutines.DoSpellChecking(ptxtRemark, mclsAppSettings.SDSpellChecker);
            }

            // The radio group has no DataField, so after AcceptFromForm its mapped code is copied
            // in explicitly. With no reference type, ReferToIdDoc is forced to 0 so that no stale
            // document number is stored.
            mclsLogs.AcceptFromForm(this);
            mclsLogs.ReferToIdDocType = ReferToIdDocType;
            if (ZallaFen.DataHandler.CInt(mclsLogs.ReferToIdDocType) == 0)
            {
               mclsLogs.ReferToIdDoc = 0;
            }

            mclsLogs.Update();
            // Set only after Update returns, so CancelEdit does not prompt again when the form
            // closes.
            mbRecordUpdated = true;
            return true;
         }
         catch (Exception ex)
         {
            mclsAppSettings.ExHandler.ShowException(ex);
            return false;
         }
      }


      #endregion

      #region Windows Form Designer

      private IContainer components = null;

      /// <summary>
      /// Creates and lays out the controls. Each edit control's DataField names the record column
      /// that mclsLogs reads and writes. The TextChanged, Enter/Leave and Click handlers below are
      /// wired here.
      /// </summary>
      private void InitializeComponent()
      {
         components = new Container();
         DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
         DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
         DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
         DevExpress.Utils.ToolTipTitleItem toolTipTitleItem2 = new DevExpress.Utils.ToolTipTitleItem();
         DevExpress.Utils.SuperToolTip superToolTip3 = new DevExpress.Utils.SuperToolTip();
         DevExpress.Utils.ToolTipTitleItem toolTipTitleItem3 = new DevExpress.Utils.ToolTipTitleItem();
         DevExpress.Utils.SuperToolTip superToolTip4 = new DevExpress.Utils.SuperToolTip();
         DevExpress.Utils.ToolTipTitleItem toolTipTitleItem4 = new DevExpress.Utils.ToolTipTitleItem();
         DevExpress.Utils.SuperToolTip superToolTip5 = new DevExpress.Utils.SuperToolTip();
         DevExpress.Utils.ToolTipTitleItem toolTipTitleItem5 = new DevExpress.Utils.ToolTipTitleItem();
         DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
         DevExpress.Utils.SuperToolTip superToolTip6 = new DevExpress.Utils.SuperToolTip();
         DevExpress.Utils.ToolTipTitleItem toolTipTitleItem6 = new DevExpress.Utils.ToolTipTitleItem();
         DevExpress.Utils.SuperToolTip superToolTip7 = new DevExpress.Utils.SuperToolTip();
         DevExpress.Utils.ToolTipTitleItem toolTipTitleItem7 = new DevExpress.Utils.ToolTipTitleItem();
         DevExpress.Utils.SuperToolTip superToolTip8 = new DevExpress.Utils.SuperToolTip();
         DevExpress.Utils.ToolTipTitleItem toolTipTitleItem8 = new DevExpress.Utils.ToolTipTitleItem();
         this.lblDateOfVoucher = new System.Windows.Forms.Label();
         this.lblStartValue = new System.Windows.Forms.Label();
         this.ptxtStartValue = new ZallaFen.Controls.IO.SDCalcEdit();
         this.pcbiEmployees = new ZallaFen.Controls.IO.SDCombiBox();
         this.lblIdEmployee = new System.Windows.Forms.Label();
         this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
         this.btnOk = new DevExpress.XtraEditors.SimpleButton();
         this.btnShowDoc = new DevExpress.XtraEditors.SimpleButton();
         this.radioGroupVerweis = new DevExpress.XtraEditors.RadioGroup();
         this.ptxtReferToIdCompany = new ZallaFen.Controls.IO.SDTextBox();
         this.btnSearchDoc = new DevExpress.XtraEditors.SimpleButton();
         this.ptxtReferToIdDoc = new ZallaFen.Controls.IO.SDTextBox();
         this.lblIdDoc = new System.Windows.Forms.Label();
         this.ptxtRemark = new ZallaFen.Controls.IO.SDMultiLineTextBox(this.components);
         this.pDateOfBooking = new ZallaFen.Controls.SDDateTimePicker();
         this.groupControlDatas = new DevExpress.XtraEditors.GroupControl();
         this.pcbiCars = new ZallaFen.Controls.IO.SDCombiBox();
         this.label6 = new System.Windows.Forms.Label();
         this.ptxtSumBusiness = new ZallaFen.Controls.IO.SDTextBox();
         this.label5 = new System.Windows.Forms.Label();
         this.ptxtPartPrivate = new ZallaFen.Controls.IO.SDCalcEdit();
         this.label4 = new System.Windows.Forms.Label();
         this.pcbiTypes = new ZallaFen.Controls.IO.SDCombiBox();
         this.label3 = new System.Windows.Forms.Label();
         this.ptxtDistance = new ZallaFen.Controls.IO.SDTextBox();
         this.ptxtEndValue = new ZallaFen.Controls.IO.SDCalcEdit();
         this.label2 = new System.Windows.Forms.Label();
         this.label1 = new System.Windows.Forms.Label();
         this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
         this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
         this.xtraTabControl = new DevExpress.XtraTab.XtraTabControl();
         this.xtraTabPageRemark = new DevExpress.XtraTab.XtraTabPage();
         this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
         this.xtraTabPageExternal = new DevExpress.XtraTab.XtraTabPage();
         this.panelControl3 = new DevExpress.XtraEditors.PanelControl();
         this.btnScanner = new DevExpress.XtraEditors.SimpleButton();
         this.btnDelete1 = new DevExpress.XtraEditors.SimpleButton();
         this.btnEdit1 = new DevExpress.XtraEditors.SimpleButton();
         this.btnNew1 = new DevExpress.XtraEditors.SimpleButton();
         this.grdExternalDocuments = new DevExpress.XtraGrid.GridControl();
         this.GridViewExternal = new DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView();
         this.gridBandExternal = new DevExpress.XtraGrid.Views.BandedGrid.SDGridBand();
         this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
         ((System.ComponentModel.ISupportInitialize)(this.ptxtStartValue.Properties)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.radioGroupVerweis.Properties)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.ptxtReferToIdCompany.Properties)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.ptxtReferToIdDoc.Properties)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.ptxtRemark.Properties)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.pDateOfBooking.Properties.VistaTimeProperties)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.pDateOfBooking.Properties)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.groupControlDatas)).BeginInit();
         this.groupControlDatas.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.ptxtSumBusiness.Properties)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.ptxtPartPrivate.Properties)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.ptxtDistance.Properties)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.ptxtEndValue.Properties)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
         this.panelControl1.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
         this.groupControl1.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl)).BeginInit();
         this.xtraTabControl.SuspendLayout();
         this.xtraTabPageRemark.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
         this.panelControl2.SuspendLayout();
         this.xtraTabPageExternal.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).BeginInit();
         this.panelControl3.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.grdExternalDocuments)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.GridViewExternal)).BeginInit();
         this.SuspendLayout();
         // 
         // lblDateOfVoucher
         // 
         this.lblDateOfVoucher.Location = new System.Drawing.Point(10, 27);
         this.lblDateOfVoucher.Name = "lblDateOfVoucher";
         this.lblDateOfVoucher.Size = new System.Drawing.Size(107, 17);
         this.lblDateOfVoucher.TabIndex = 0;
         this.lblDateOfVoucher.Text = "Datum";
         this.lblDateOfVoucher.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
         // 
         // lblStartValue
         // 
         this.lblStartValue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
         this.lblStartValue.Location = new System.Drawing.Point(177, 76);
         this.lblStartValue.Name = "lblStartValue";
         this.lblStartValue.Size = new System.Drawing.Size(107, 19);
         this.lblStartValue.TabIndex = 4;
         this.lblStartValue.Text = "KM Start";
         this.lblStartValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
         // 
         // ptxtStartValue
         // 
         this.ptxtStartValue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
         this.ptxtStartValue.DataField = "StartValue";
         this.ptxtStartValue.Location = new System.Drawing.Point(175, 97);
         this.ptxtStartValue.MaxLength = 0;
         this.ptxtStartValue.Name = "ptxtStartValue";
         this.ptxtStartValue.Properties.Appearance.Options.UseTextOptions = true;
         this.ptxtStartValue.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
         this.ptxtStartValue.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F11);
         this.ptxtStartValue.Size = new System.Drawing.Size(68, 20);
         this.ptxtStartValue.TabIndex = 5;
         this.ptxtStartValue.TypeCode = 0;
         this.ptxtStartValue.UseParentFont = true;
         this.ptxtStartValue.TextChanged += new System.EventHandler(this.ptxtStartValue_TextChanged);
         // 
         // pcbiEmployees
         // 
         this.pcbiEmployees.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
         this.pcbiEmployees.Appearance.BackColor = System.Drawing.Color.Transparent;
         this.pcbiEmployees.Appearance.Options.UseBackColor = true;
         this.pcbiEmployees.DataField = "IdEmployee";
         this.pcbiEmployees.DataSource = null;
         this.pcbiEmployees.DisplayMember = "";
         this.pcbiEmployees.Location = new System.Drawing.Point(175, 46);
         this.pcbiEmployees.Margin = new System.Windows.Forms.Padding(1);
         this.pcbiEmployees.Modified = false;
         this.pcbiEmployees.Name = "pcbiEmployees";
         this.pcbiEmployees.ReadOnly = false;
         this.pcbiEmployees.Size = new System.Drawing.Size(238, 24);
         this.pcbiEmployees.SizeCombo = ((ushort)(80));
         this.pcbiEmployees.TabIndex = 2;
         this.pcbiEmployees.UseParentFont = true;
         this.pcbiEmployees.ValueMember = "";
         // 
         // lblIdEmployee
         // 
         this.lblIdEmployee.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
         this.lblIdEmployee.Location = new System.Drawing.Point(177, 27);
         this.lblIdEmployee.Name = "lblIdEmployee";
         this.lblIdEmployee.Size = new System.Drawing.Size(120, 18);
         this.lblIdEmployee.TabIndex = 1002;
         this.lblIdEmployee.Text = "Mitarbeiter";
         this.lblIdEmployee.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
         // 
         // btnCancel
         // 
         this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
         this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
         this.btnCancel.Location = new System.Drawing.Point(382, 451);
         this.btnCancel.Name = "btnCancel";
         this.btnCancel.Size = new System.Drawing.Size(40, 40);
         toolTipTitleItem1.Text = "Abbrechen";
         superToolTip1.Items.Add(toolTipTitleItem1);
         this.btnCancel.SuperTip = superToolTip1;
         this.btnCancel.TabIndex = 999;
         this.btnCancel.TabStop = false;
         // 
         // btnOk
         // 
         this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
         this.btnOk.Location = new System.Drawing.Point(336, 451);
         this.btnOk.Name = "btnOk";
         this.btnOk.Size = new System.Drawing.Size(40, 40);
         toolTipTitleItem2.Text = "Übernehmen";
         superToolTip2.Items.Add(toolTipTitleItem2);
         this.btnOk.SuperTip = superToolTip2;
         this.btnOk.TabIndex = 998;
         this.btnOk.TabStop = false;
         this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
         // 
         // btnShowDoc
         // 
         this.btnShowDoc.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
         this.btnShowDoc.Location = new System.Drawing.Point(384, 51);
         this.btnShowDoc.Name = "btnShowDoc";
         this.btnShowDoc.Size = new System.Drawing.Size(20, 20);
         toolTipTitleItem3.Text = "Dokument anzeigen";
         superToolTip3.Items.Add(toolTipTitleItem3);
         this.btnShowDoc.SuperTip = superToolTip3;
         this.btnShowDoc.TabIndex = 1046;
         this.btnShowDoc.TabStop = false;
         this.btnShowDoc.Click += new System.EventHandler(this.btnShowDoc_Click);
         // 
         // radioGroupVerweis
         // 
         this.radioGroupVerweis.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                     | System.Windows.Forms.AnchorStyles.Right)));
         this.radioGroupVerweis.Location = new System.Drawing.Point(8, 30);
         this.radioGroupVerweis.Name = "radioGroupVerweis";
         this.radioGroupVerweis.Properties.Appearance.Options.UseFont = true;
         this.radioGroupVerweis.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(0, "  Kein"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(1, "  Auftrag"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(2, "  Rechnung"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(3, "  Kundendienst")});
         this.radioGroupVerweis.Size = new System.Drawing.Size(203, 55);
         this.radioGroupVerweis.TabIndex = 27;
         this.radioGroupVerweis.SelectedIndexChanged += new System.EventHandler(this.radioGroupVerweis_SelectedIndexChanged);
         // 
         // ptxtReferToIdCompany
         // 
         this.ptxtReferToIdCompany.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
         this.ptxtReferToIdCompany.DataField = "ReferToIdCompany";
         this.ptxtReferToIdCompany.Location = new System.Drawing.Point(240, 51);
         this.ptxtReferToIdCompany.MaxLength = 0;
         this.ptxtReferToIdCompany.Name = "ptxtReferToIdCompany";
         this.ptxtReferToIdCompany.Properties.NullValuePromptAlwaysVisible = false;
         this.ptxtReferToIdCompany.Size = new System.Drawing.Size(24, 20);
         this.ptxtReferToIdCompany.TabIndex = 16;
         this.ptxtReferToIdCompany.TypeCode = 0;
         this.ptxtReferToIdCompany.UseParentFont = true;
         // 
         // btnSearchDoc
         // 
         this.btnSearchDoc.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
         this.btnSearchDoc.Location = new System.Drawing.Point(358, 51);
         this.btnSearchDoc.Name = "btnSearchDoc";
         this.btnSearchDoc.Size = new System.Drawing.Size(20, 20);
         toolTipTitleItem4.Text = "Dokument suchen";
         superToolTip4.Items.Add(toolTipTitleItem4);
         this.btnSearchDoc.SuperTip = superToolTip4;
         this.btnSearchDoc.TabIndex = 26;
         this.btnSearchDoc.TabStop = false;
         this.btnSearchDoc.Text = "...";
         this.btnSearchDoc.Click += new System.EventHandler(this.btnSearchDoc_Click);
         // 
         // ptxtReferToIdDoc
         // 
         this.ptxtReferToIdDoc.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
         this.ptxtReferToIdDoc.DataField = "ReferToIdDoc";
         this.ptxtReferToIdDoc.Location = new System.Drawing.Point(269, 51);
         this.ptxtReferToIdDoc.MaxLength = 0;
         this.ptxtReferToIdDoc.Name = "ptxtReferToIdDoc";
         this.ptxtReferToIdDoc.Properties.NullValuePromptAlwaysVisible = false;
         this.ptxtReferToIdDoc.Size = new System.Drawing.Size(83, 20);
         this.ptxtReferToIdDoc.TabIndex = 17;
         this.ptxtReferToIdDoc.TypeCode = 0;
         this.ptxtReferToIdDoc.UseParentFont = true;
         // 
         // lblIdDoc
         // 
         this.lblIdDoc.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
         this.lblIdDoc.Location = new System.Drawing.Point(240, 31);
         this.lblIdDoc.Name = "lblIdDoc";
         this.lblIdDoc.Size = new System.Drawing.Size(164, 17);
         this.lblIdDoc.TabIndex = 8;
         this.lblIdDoc.Text = "Mandant/Beleg-Nr.";
         this.lblIdDoc.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
         // 
         // ptxtRemark
         // 
         this.ptxtRemark.AutoScrollBar = true;
         this.ptxtRemark.DataField = "Remark";
         this.ptxtRemark.Dock = System.Windows.Forms.DockStyle.Fill;
         this.ptxtRemark.Location = new System.Drawing.Point(2, 2);
         this.ptxtRemark.MaxLength = 0;
         this.ptxtRemark.Name = "ptxtRemark";
         this.ptxtRemark.Properties.NullValuePromptAlwaysVisible = false;
         this.ptxtRemark.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
         this.ptxtRemark.Properties.WordWrap = false;
         this.ptxtRemark.Size = new System.Drawing.Size(414, 129);
         this.ptxtRemark.TabIndex = 13;
         this.ptxtRemark.TypeCode = 0;
         this.ptxtRemark.UseParentFont = true;
         this.ptxtRemark.Enter += new System.EventHandler(this.ptxtWorkingDescription_Enter);
         this.ptxtRemark.Leave += new System.EventHandler(this.ptxtWorkingDescription_Leave);
         // 
         // pDateOfBooking
         // 
         this.pDateOfBooking.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                     | System.Windows.Forms.AnchorStyles.Right)));
         this.pDateOfBooking.DataField = "DateOfBooking";
         this.pDateOfBooking.EditValue = new System.DateTime(2013, 12, 6, 0, 0, 0, 0);
         this.pDateOfBooking.Location = new System.Drawing.Point(8, 47);
         this.pDateOfBooking.Modified = false;
         this.pDateOfBooking.Name = "pDateOfBooking";
         this.pDateOfBooking.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
         this.pDateOfBooking.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
         this.pDateOfBooking.ReadOnly = false;
         this.pDateOfBooking.Size = new System.Drawing.Size(157, 20);
         this.pDateOfBooking.TabIndex = 0;
         this.pDateOfBooking.UseParentFont = true;
         // 
         // groupControlDatas
         // 
         this.groupControlDatas.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                     | System.Windows.Forms.AnchorStyles.Right)));
         this.groupControlDatas.Appearance.BackColor = System.Drawing.Color.Transparent;
         this.groupControlDatas.Appearance.Options.UseBackColor = true;
         this.groupControlDatas.AppearanceCaption.Options.UseFont = true;
         this.groupControlDatas.AppearanceCaption.Options.UseTextOptions = true;
         this.groupControlDatas.AppearanceCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
         this.groupControlDatas.Controls.Add(this.pcbiCars);
         this.groupControlDatas.Controls.Add(this.label6);
         this.groupControlDatas.Controls.Add(this.ptxtSumBusiness);
         this.groupControlDatas.Controls.Add(this.label5);
         this.groupControlDatas.Controls.Add(this.ptxtPartPrivate);
         this.groupControlDatas.Controls.Add(this.label4);
         this.groupControlDatas.Controls.Add(this.pcbiTypes);
         this.groupControlDatas.Controls.Add(this.label3);
         this.groupControlDatas.Controls.Add(this.ptxtStartValue);
         this.groupControlDatas.Controls.Add(this.ptxtDistance);
         this.groupControlDatas.Controls.Add(this.ptxtEndValue);
         this.groupControlDatas.Controls.Add(this.label2);
         this.groupControlDatas.Controls.Add(this.label1);
         this.groupControlDatas.Controls.Add(this.pDateOfBooking);
         this.groupControlDatas.Controls.Add(this.lblDateOfVoucher);
         this.groupControlDatas.Controls.Add(this.lblIdEmployee);
         this.groupControlDatas.Controls.Add(this.pcbiEmployees);
         this.groupControlDatas.Controls.Add(this.lblStartValue);
         this.groupControlDatas.Location = new System.Drawing.Point(5, 6);
         this.groupControlDatas.Name = "groupControlDatas";
         this.groupControlDatas.Size = new System.Drawing.Size(425, 175);
         this.groupControlDatas.TabIndex = 100;
         this.groupControlDatas.Text = "Daten";
         // 
         // pcbiCars
         // 
         this.pcbiCars.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                     | System.Windows.Forms.AnchorStyles.Right)));
         this.pcbiCars.Appearance.BackColor = System.Drawing.Color.Transparent;
         this.pcbiCars.Appearance.Options.UseBackColor = true;
         this.pcbiCars.DataField = "IdCar";
         this.pcbiCars.DataSource = null;
         this.pcbiCars.DisplayMember = "";
         this.pcbiCars.Location = new System.Drawing.Point(8, 139);
         this.pcbiCars.Margin = new System.Windows.Forms.Padding(1);
         this.pcbiCars.Modified = false;
         this.pcbiCars.Name = "pcbiCars";
         this.pcbiCars.ReadOnly = false;
         this.pcbiCars.Size = new System.Drawing.Size(157, 24);
         this.pcbiCars.SizeCombo = ((ushort)(80));
         this.pcbiCars.TabIndex = 4;
         this.pcbiCars.UseParentFont = true;
         this.pcbiCars.ValueMember = "";
         this.pcbiCars.Text_Changed += new System.EventHandler(this.pcbiCars_Text_Changed);
         // 
         // label6
         // 
         this.label6.Location = new System.Drawing.Point(12, 119);
         this.label6.Name = "label6";
         this.label6.Size = new System.Drawing.Size(107, 19);
         this.label6.TabIndex = 1031;
         this.label6.Text = "Fahrzeug";
         this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
         // 
         // ptxtSumBusiness
         // 
         this.ptxtSumBusiness.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
         this.ptxtSumBusiness.DataField = "SumBusiness";
         this.ptxtSumBusiness.Location = new System.Drawing.Point(345, 141);
         this.ptxtSumBusiness.MaxLength = 0;
         this.ptxtSumBusiness.Name = "ptxtSumBusiness";
         this.ptxtSumBusiness.Properties.Appearance.Options.UseTextOptions = true;
         this.ptxtSumBusiness.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
         this.ptxtSumBusiness.Properties.NullValuePromptAlwaysVisible = false;
         this.ptxtSumBusiness.Size = new System.Drawing.Size(68, 20);
         this.ptxtSumBusiness.TabIndex = 10;
         this.ptxtSumBusiness.TabStop = false;
         this.ptxtSumBusiness.TypeCode = 0;
         this.ptxtSumBusiness.UseParentFont = true;
         // 
         // label5
         // 
         this.label5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
         this.label5.Location = new System.Drawing.Point(308, 121);
         this.label5.Name = "label5";
         this.label5.Size = new System.Drawing.Size(105, 19);
         this.label5.TabIndex = 1030;
         this.label5.Text = "Summe geschäftlich";
         this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
         // 
         // ptxtPartPrivate
         // 
         this.ptxtPartPrivate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
         this.ptxtPartPrivate.DataField = "PartPrivate";
         this.ptxtPartPrivate.Location = new System.Drawing.Point(175, 141);
         this.ptxtPartPrivate.MaxLength = 0;
         this.ptxtPartPrivate.Name = "ptxtPartPrivate";
         this.ptxtPartPrivate.Properties.Appearance.Options.UseTextOptions = true;
         this.ptxtPartPrivate.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
         this.ptxtPartPrivate.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F11);
         this.ptxtPartPrivate.Size = new System.Drawing.Size(68, 20);
         this.ptxtPartPrivate.TabIndex = 9;
         this.ptxtPartPrivate.TypeCode = 0;
         this.ptxtPartPrivate.UseParentFont = true;
         this.ptxtPartPrivate.TextChanged += new System.EventHandler(this.ptxtPartPrivate_TextChanged);
         // 
         // label4
         // 
         this.label4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
         this.label4.Location = new System.Drawing.Point(177, 121);
         this.label4.Name = "label4";
         this.label4.Size = new System.Drawing.Size(107, 19);
         this.label4.TabIndex = 1028;
         this.label4.Text = "Privatanteil in KM";
         this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
         // 
         // pcbiTypes
         // 
         this.pcbiTypes.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                     | System.Windows.Forms.AnchorStyles.Right)));
         this.pcbiTypes.Appearance.BackColor = System.Drawing.Color.Transparent;
         this.pcbiTypes.Appearance.Options.UseBackColor = true;
         this.pcbiTypes.DataField = "IdType";
         this.pcbiTypes.DataSource = null;
         this.pcbiTypes.DisplayMember = "";
         this.pcbiTypes.Location = new System.Drawing.Point(8, 95);
         this.pcbiTypes.Margin = new System.Windows.Forms.Padding(1);
         this.pcbiTypes.Modified = false;
         this.pcbiTypes.Name = "pcbiTypes";
         this.pcbiTypes.ReadOnly = false;
         this.pcbiTypes.Size = new System.Drawing.Size(157, 24);
         this.pcbiTypes.SizeCombo = ((ushort)(80));
         this.pcbiTypes.TabIndex = 3;
         this.pcbiTypes.UseParentFont = true;
         this.pcbiTypes.ValueMember = "";
         // 
         // label3
         // 
         this.label3.Location = new System.Drawing.Point(10, 75);
         this.label3.Name = "label3";
         this.label3.Size = new System.Drawing.Size(107, 19);
         this.label3.TabIndex = 1027;
         this.label3.Text = "Art der Fahrt";
         this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
         // 
         // ptxtDistance
         // 
         this.ptxtDistance.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
         this.ptxtDistance.DataField = "Distance";
         this.ptxtDistance.Location = new System.Drawing.Point(345, 97);
         this.ptxtDistance.MaxLength = 0;
         this.ptxtDistance.Name = "ptxtDistance";
         this.ptxtDistance.Properties.Appearance.Options.UseTextOptions = true;
         this.ptxtDistance.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
         this.ptxtDistance.Properties.NullValuePromptAlwaysVisible = false;
         this.ptxtDistance.Size = new System.Drawing.Size(68, 20);
         this.ptxtDistance.TabIndex = 8;
         this.ptxtDistance.TabStop = false;
         this.ptxtDistance.TypeCode = 0;
         this.ptxtDistance.UseParentFont = true;
         // 
         // ptxtEndValue
         // 
         this.ptxtEndValue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
         this.ptxtEndValue.DataField = "EndValue";
         this.ptxtEndValue.Location = new System.Drawing.Point(260, 97);
         this.ptxtEndValue.MaxLength = 0;
         this.ptxtEndValue.Name = "ptxtEndValue";
         this.ptxtEndValue.Properties.Appearance.Options.UseTextOptions = true;
         this.ptxtEndValue.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
         this.ptxtEndValue.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F11);
         this.ptxtEndValue.Size = new System.Drawing.Size(68, 20);
         this.ptxtEndValue.TabIndex = 6;
         this.ptxtEndValue.TypeCode = 0;
         this.ptxtEndValue.UseParentFont = true;
         this.ptxtEndValue.TextChanged += new System.EventHandler(this.ptxtEndValue_TextChanged);
         // 
         // label2
         // 
         this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
         this.label2.Location = new System.Drawing.Point(346, 76);
         this.label2.Name = "label2";
         this.label2.Size = new System.Drawing.Size(67, 19);
         this.label2.TabIndex = 1026;
         this.label2.Text = "Distanz";
         this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
         // 
         // label1
         // 
         this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
         this.label1.Location = new System.Drawing.Point(261, 76);
         this.label1.Name = "label1";
         this.label1.Size = new System.Drawing.Size(82, 19);
         this.label1.TabIndex = 1025;
         this.label1.Text = "KM Ende";
         this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
         // 
         // panelControl1
         // 
         this.panelControl1.Controls.Add(this.groupControl1);
         this.panelControl1.Controls.Add(this.xtraTabControl);
         this.panelControl1.Controls.Add(this.btnCancel);
         this.panelControl1.Controls.Add(this.groupControlDatas);
         this.panelControl1.Controls.Add(this.btnOk);
         this.panelControl1.Dock = System.Windows.Forms.DockStyle.Fill;
         this.panelControl1.Location = new System.Drawing.Point(0, 0);
         this.panelControl1.Name = "panelControl1";
         this.panelControl1.Size = new System.Drawing.Size(435, 497);
         this.panelControl1.TabIndex = 1028;
         // 
         // groupControl1
         // 
         this.groupControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
         this.groupControl1.AppearanceCaption.Options.UseFont = true;
         this.groupControl1.Controls.Add(this.radioGroupVerweis);
         this.groupControl1.Controls.Add(this.btnShowDoc);
         this.groupControl1.Controls.Add(this.lblIdDoc);
         this.groupControl1.Controls.Add(this.btnSearchDoc);
         this.groupControl1.Controls.Add(this.ptxtReferToIdCompany);
         this.groupControl1.Controls.Add(this.ptxtReferToIdDoc);
         this.groupControl1.Location = new System.Drawing.Point(5, 355);
         this.groupControl1.Name = "groupControl1";
         this.groupControl1.Size = new System.Drawing.Size(425, 90);
         this.groupControl1.TabIndex = 1047;
         this.groupControl1.Text = "Verweis";
         // 
         // xtraTabControl
         // 
         this.xtraTabControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
         this.xtraTabControl.AppearancePage.Header.Options.UseFont = true;
         this.xtraTabControl.Location = new System.Drawing.Point(5, 187);
         this.xtraTabControl.Name = "xtraTabControl";
         this.xtraTabControl.SelectedTabPage = this.xtraTabPageRemark;
         this.xtraTabControl.Size = new System.Drawing.Size(425, 162);
         this.xtraTabControl.TabIndex = 1000;
         this.xtraTabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPageRemark,
            this.xtraTabPageExternal});
         // 
         // xtraTabPageRemark
         // 
         this.xtraTabPageRemark.Controls.Add(this.panelControl2);
         this.xtraTabPageRemark.Name = "xtraTabPageRemark";
         this.xtraTabPageRemark.Size = new System.Drawing.Size(418, 133);
         this.xtraTabPageRemark.Text = "Bemerkung";
         // 
         // panelControl2
         // 
         this.panelControl2.Controls.Add(this.ptxtRemark);
         this.panelControl2.Dock = System.Windows.Forms.DockStyle.Fill;
         this.panelControl2.Location = new System.Drawing.Point(0, 0);
         this.panelControl2.Name = "panelControl2";
         this.panelControl2.Size = new System.Drawing.Size(418, 133);
         this.panelControl2.TabIndex = 0;
         // 
         // xtraTabPageExternal
         // 
         this.xtraTabPageExternal.Controls.Add(this.panelControl3);
         this.xtraTabPageExternal.Name = "xtraTabPageExternal";
         this.xtraTabPageExternal.Size = new System.Drawing.Size(425, 147);
         this.xtraTabPageExternal.Text = "ext. Dokumente";
         // 
         // panelControl3
         // 
         this.panelControl3.Controls.Add(this.btnScanner);
         this.panelControl3.Controls.Add(this.btnDelete1);
         this.panelControl3.Controls.Add(this.btnEdit1);
         this.panelControl3.Controls.Add(this.btnNew1);
         this.panelControl3.Controls.Add(this.grdExternalDocuments);
         this.panelControl3.Dock = System.Windows.Forms.DockStyle.Fill;
         this.panelControl3.Location = new System.Drawing.Point(0, 0);
         this.panelControl3.Name = "panelControl3";
         this.panelControl3.Size = new System.Drawing.Size(425, 147);
         this.panelControl3.TabIndex = 0;
         // 
         // btnScanner
         // 
         this.btnScanner.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
         this.btnScanner.Location = new System.Drawing.Point(339, 120);
         this.btnScanner.Name = "btnScanner";
         this.btnScanner.Size = new System.Drawing.Size(22, 22);
         toolTipTitleItem5.Text = "Neue Datei von Scanner";
         toolTipItem1.LeftIndent = 6;
         toolTipItem1.Text = "wahlweise mit Texterkennung (OCR)";
         superToolTip5.Items.Add(toolTipTitleItem5);
         superToolTip5.Items.Add(toolTipItem1);
         this.btnScanner.SuperTip = superToolTip5;
         this.btnScanner.TabIndex = 128;
         this.btnScanner.TabStop = false;
         this.btnScanner.Click += new System.EventHandler(this.btnScanner_Click);
         // 
         // btnDelete1
         // 
         this.btnDelete1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
         this.btnDelete1.Location = new System.Drawing.Point(395, 120);
         this.btnDelete1.Name = "btnDelete1";
         this.btnDelete1.Size = new System.Drawing.Size(22, 22);
         toolTipTitleItem6.Text = "Löschen";
         superToolTip6.Items.Add(toolTipTitleItem6);
         this.btnDelete1.SuperTip = superToolTip6;
         this.btnDelete1.TabIndex = 127;
         this.btnDelete1.TabStop = false;
         this.btnDelete1.Click += new System.EventHandler(this.btnDelete1_Click);
         // 
         // btnEdit1
         // 
         this.btnEdit1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
         this.btnEdit1.Location = new System.Drawing.Point(367, 120);
         this.btnEdit1.Name = "btnEdit1";
         this.btnEdit1.Size = new System.Drawing.Size(22, 22);
         toolTipTitleItem7.Text = "Bearbeiten";
         superToolTip7.Items.Add(toolTipTitleItem7);
         this.btnEdit1.SuperTip = superToolTip7;
         this.btnEdit1.TabIndex = 126;
         this.btnEdit1.TabStop = false;
         this.btnEdit1.Click += new System.EventHandler(this.btnEdit1_Click);
         // 
         // btnNew1
         // 
         this.btnNew1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
         this.btnNew1.Location = new System.Drawing.Point(311, 120);
         this.btnNew1.Name = "btnNew1";
         this.btnNew1.Size = new System.Drawing.Size(22, 22);
         toolTipTitleItem8.Text = "Neu";
         superToolTip8.Items.Add(toolTipTitleItem8);
         this.btnNew1.SuperTip = superToolTip8;
         this.btnNew1.TabIndex = 125;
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
         this.grdExternalDocuments.Size = new System.Drawing.Size(413, 111);
         this.grdExternalDocuments.TabIndex = 14;
         this.grdExternalDocuments.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.GridViewExternal});
         this.grdExternalDocuments.DoubleClick += new System.EventHandler(this.grdExternalDocuments_DoubleClick);
         // 
         // GridViewExternal
         // 
         this.GridViewExternal.GridControl = this.grdExternalDocuments;
         this.GridViewExternal.Name = "GridViewExternal";
         this.GridViewExternal.OptionsFilter.UseNewCustomFilterDialog = true;
         this.GridViewExternal.OptionsMenu.ShowGroupSummaryEditorItem = true;
         this.GridViewExternal.OptionsView.ShowBands = false;
         this.GridViewExternal.OptionsView.ShowGroupPanel = false;
         // 
         // gridBandExternal
         // 
         this.gridBandExternal.Name = "gridBandExternal";
         // 
         // openFileDialog1
         // 
         this.openFileDialog1.FileName = "openFileDialog1";
         // 
         // frmLogBook_DriverDatas
         // 
         this.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(245)))), ((int)(((byte)(241)))));
         this.Appearance.Options.UseBackColor = true;
         this.ClientSize = new System.Drawing.Size(435, 497);
         this.Controls.Add(this.panelControl1);
         this.Name = "frmLogBook_DriverDatas";
         this.StartPosition = FormStartPosition.Manual;
         this.Text = "Datensatz";
         this.Closing += new System.ComponentModel.CancelEventHandler(this.frmLogBook_DriverDatas_Closing);
         this.Load += new System.EventHandler(this.frmLogBook_DriverDatas_Load);
         this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmLogBook_DriverDatas_HelpRequested);
         ((System.ComponentModel.ISupportInitialize)(this.ptxtStartValue.Properties)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.radioGroupVerweis.Properties)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.ptxtReferToIdCompany.Properties)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.ptxtReferToIdDoc.Properties)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.ptxtRemark.Properties)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.pDateOfBooking.Properties.VistaTimeProperties)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.pDateOfBooking.Properties)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.groupControlDatas)).EndInit();
         this.groupControlDatas.ResumeLayout(false);
         ((System.ComponentModel.ISupportInitialize)(this.ptxtSumBusiness.Properties)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.ptxtPartPrivate.Properties)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.ptxtDistance.Properties)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.ptxtEndValue.Properties)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
         this.panelControl1.ResumeLayout(false);
         ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
         this.groupControl1.ResumeLayout(false);
         ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl)).EndInit();
         this.xtraTabControl.ResumeLayout(false);
         this.xtraTabPageRemark.ResumeLayout(false);
         ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
         this.panelControl2.ResumeLayout(false);
         this.xtraTabPageExternal.ResumeLayout(false);
         ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).EndInit();
         this.panelControl3.ResumeLayout(false);
         ((System.ComponentModel.ISupportInitialize)(this.grdExternalDocuments)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.GridViewExternal)).EndInit();
         this.ResumeLayout(false);

      }
      #endregion

      #region "Form-Events"
      /// <summary>
      /// Order matters here: the employee, trip type and car lists are filled before DisplayAtForm
      /// so the combos can show the stored values. The radio group is set from the stored type
      /// after the display, and the grid is built before it is filled.
      /// </summary>
      private void frmLogBook_DriverDatas_Load(object sender, System.EventArgs e)
      {
         try
         {
            mclsAppSettings.Employees.FillListControl(pcbiEmployees, "Employee", "");
            mclsLogs.Constants.FillListControl("DRIVER", pcbiTypes, "");
            mclsLogs.Cars.FillListControl(pcbiCars, "");
            mclsLogs.SetupForm(this);
            mclsLogs.DisplayAtForm(this);

            ReferToIdDocType = ZallaFen.DataHandler.CInt(mclsLogs.ReferToIdDocType);
            mclsAppSettings.TranslateSDCombiBoxColumns(this);

            ptxtRemark.Properties.BeforeShowMenu += this.mclsAppSettings.ExtendDefaultDevExpressPopup;

            SetupGrid();
            // The standard grid menu is assigned first because CorrectContextMenue extends
            // whatever menu the grid already has.
            grdExternalDocuments.ContextMenuStrip = mclsAppSettings.ContextMenue("GridStandard");
            CorrectContextMenue();

            ZallaFen.SDGridHelper.SetFont(grdExternalDocuments, ZallaFen.GlobalSettings.WinFormsDefaultFontName, -1f);
            FillGrid(mclsLogs.ParamString);

            // Distance and business sum are derived by DisplayDistance, so they are made
            // read-only.
            ZallaFen.ScreenHandler.SetEditMode(ptxtDistance, false);
            ZallaFen.ScreenHandler.SetEditMode(ptxtSumBusiness, false);
            mclsAppSettings.IndivAfterOpen(this, true);
         }
         catch (Exception ex)
         {
            mclsAppSettings.ExHandler.ShowException(ex);
         }
      }

      /// <summary>
      /// Every way of closing, including the Cancel button through its DialogResult, passes through
      /// CancelEdit. The close is blocked when it returns false.
      /// </summary>
      private void frmLogBook_DriverDatas_Closing(object sender, System.ComponentModel.CancelEventArgs e)
      {
         e.Cancel = !CancelEdit();
      }
      #endregion

      #region "Control-Events"
      /// <summary>
      /// Closes only after a successful save. mbRecordUpdated is then true, so Closing does not
      /// prompt again.
      /// </summary>
      private void btnOk_Click(object sender, System.EventArgs e)
      {
         if (RecordUpdate())
         {
            Close();
         }
      }

      /// <summary>
      /// Releases the lock on the focused attachment through the shared mclsDocs.FileAttachments
      /// object, then reloads the grid to show the new state.
      /// </summary>
      private void mnu_FreeAttachment_Click(object sender, System.EventArgs e)
      {
         if (CurrentRowExternal != -1)
         {
            string sIdAuto = GridViewExternal.GetFocusedRowCellValue("IdAuto").ToString();

            mclsDocs.FileAttachments.Read(sIdAuto, enuExHandling.ShowException);
            FENTEVO.DMSFunctions.FreeExternalFile(AppRoutines.GetDMSSettings(mclsAppSettings), mclsDocs.FileAttachments, mclsAppSettings.IsDMSModulInstalled);
            FillGrid(mclsLogs.ParamString);
         }
      }

      /// <summary>
      /// Hides the release item by default and shows it only when the focused attachment has a
      /// non-empty LockID. Menus without that item are left unchanged.
      /// </summary>
      private void strip_Opening(object sender, CancelEventArgs e)
      {
         try
         {
            ContextMenuStrip cm = (ContextMenuStrip)sender;
            if (cm.Items.ContainsKey("mnu_FreeAttachment"))
            {
               cm.Items["mnu_FreeAttachment"].Visible = false;

               if (CurrentRowExternal != -1)
               {
                  string sIdAuto = GridViewExternal.GetFocusedRowCellValue("IdAuto").ToString();

                  mclsDocs.FileAttachments.Read(sIdAuto, enuExHandling.ShowException);
                  if (!String.IsNullOrEmpty(ZallaFen.DataHandler.CString(mclsDocs.FileAttachments.LockID)))
                  {
                     cm.Items["mnu_FreeAttachment"].Visible = true;
                  }
               }
            }
         }
         catch (Exception ex)
         {
            mclsAppSettings.ExHandler.ShowException(ex);
         }

      }

      private void mnu_ShowAttachment_Details_Click(object sender, System.EventArgs e)
      {
         DisplayExternalFileDetails();
      }

      /// <summary>
      /// Works only when a reference type is chosen. It opens the document search filtered by the
      /// entered company and type, limited to open documents. If nothing is selected, the current
      /// document number is kept.
      /// </summary>
      private void btnSearchDoc_Click(object sender, System.EventArgs e)
      {
         try
         {
            if (ReferToIdDocType != 0)
            {
               using (frmDocsSearching frm = new frmDocsSearching(mclsAppSettings, false))
               {
                  frm.miParamIdCompany = ZallaFen.DataHandler.CInt(ptxtReferToIdCompany.Text);
                  frm.miParamDocType = ReferToIdDocType;
                  frm.Text = mclsDocs.DocText(ReferToIdDocType);
                  frm.mbOnlyOpenDocs = true;
                  frm.ShowDialog();

                  var sID = frm.SelectedID;
                  if (!string.IsNullOrEmpty(sID))
                  {
                     ptxtReferToIdDoc.Text = sID;
                  }
               }
            }
         }
         catch (Exception ex)
         {
            mclsAppSettings.ExHandler.ShowException(ex);
         }
      }

      /// <summary>
      /// Colours only selected or focused rows, using the same colours as the format conditions:
      /// state 1 gets the edit colour and state 2 the locked colour. Rows without a DataRow,
      /// without an IdState column or with any other state keep their appearance.
      /// </summary>
      private void GridViewExternal_RowCellStyle(object sender, RowCellStyleEventArgs e)
      {
         var view = sender as AdvBandedGridView;
         if (view.GetDataRow(e.RowHandle) != null)
         {
            DataRow row = view.GetDataRow(e.RowHandle);
            if (row.Table.Columns.Contains("IdState"))
            {
               switch (ZallaFen.DataHandler.CInt(row["IdState"]))
               {
                  case 1:
                     if (view.IsRowSelected(e.RowHandle) || view.FocusedRowHandle == e.RowHandle)
                     {
                        e.Appearance.BackColor = FENTEVO.DMSFunctions.DMSEditColor;
                     }
                     break;

                  case 2:
                     if (view.IsRowSelected(e.RowHandle) || view.FocusedRowHandle == e.RowHandle)
                     {
                        e.Appearance.BackColor = FENTEVO.DMSFunctions.DMSLockedColor;
                     }
                     break;
               }
            }
         }
      }

      /// <summary>
      /// Company and document number can be edited only while a reference type other than index 0
      /// is chosen.
      /// </summary>
      private void radioGroupVerweis_SelectedIndexChanged(object sender, EventArgs e)
      {
         ptxtReferToIdCompany.Enabled = radioGroupVerweis.SelectedIndex != 0;
         ptxtReferToIdDoc.Enabled = radioGroupVerweis.SelectedIndex != 0;
      }

      #endregion

      /// <summary>
      /// Recalculates only while the control has focus, so values set in code do not trigger it.
      /// This includes DisplayAtForm and the start value written by pcbiCars_Text_Changed.
      /// </summary>
      private void ptxtStartValue_TextChanged(object sender, EventArgs e)
      {
         if (ptxtStartValue.Focused)
         {
            DisplayDistance();
         }
      }

      /// <summary>
      /// Removes the accept button while the remark box has focus, so pressing Enter there is not
      /// taken as OK.
      /// </summary>
      private void ptxtWorkingDescription_Enter(object sender, EventArgs e)
      {
         AcceptButton = null;
      }

      /// <summary>
      /// Makes btnOk the accept button again once the remark box loses focus.
      /// </summary>
      private void ptxtWorkingDescription_Leave(object sender, EventArgs e)
      {
         AcceptButton = btnOk;
      }

      private void ptxtEndValue_TextChanged(object sender, EventArgs e)
      {
         if (ptxtEndValue.Focused)
         {
            DisplayDistance();
         }
      }

      private void ptxtPartPrivate_TextChanged(object sender, EventArgs e)
      {
         if (ptxtPartPrivate.Focused)
         {
            DisplayDistance();
         }
      }

      /// <summary>
      /// Only a change the user makes in the car combo counts. A non-empty car sets the start value
      /// to that car's highest recorded kilometre reading. The distance is not recomputed, because
      /// the start box does not have focus.
      /// </summary>
      private void pcbiCars_Text_Changed(object sender, EventArgs e)
      {
         try
         {
            if (!pcbiCars.ComboBox_Focused && !pcbiCars.TextBox_Focused)
            {
               return;
            }

            if (!string.IsNullOrEmpty(pcbiCars.Text))
            {
               this.ptxtStartValue.Text = this.mclsLogs.Cars.MaxKMFromMovements(this.pcbiCars.Text).ToString();
            }
         }
         catch (Exception ex)
         {
            mclsAppSettings.ExHandler.ShowException(ex);
         }
      }

      /// <summary>
      /// Only numeric document numbers are opened. A DocsMerchandise object is built for the
      /// entered company and the chosen type, and the document is passed to PrintDocument. Any
      /// other value shows a message instead.
      /// </summary>
      private void btnShowDoc_Click(object sender, EventArgs e)
      {
         try
         {
            var iDocType = this.ReferToIdDocType;
            var sDocId = this.ptxtReferToIdDoc.Text;
            var sIdCompany = this.ptxtReferToIdCompany.Text;

            if (ZallaFen.DataHandler.IsNumeric(sDocId))
            {
               var clsDoc = new ZenlaVik.Tables.DocsMerchandise(mclsAppSettings.Connection, ZallaFen.DataHandler.CInt(sIdCompany), iDocType, mclsAppSettings.IniValues.Docs_CalculateDistinctSums){AppPath = AppSettings.AppPath};
               clsDoc.Read(sDocId, enuExHandling.ShowException);

               AppRoutines.PrintDocument(clsDoc, true, "", mclsAppSettings);
            }
            else
            {
               mclsAppSettings.DisplayMessage("Es können nur interne Dokumente angezeigt werden !");
            }
         }
         catch (Exception ex)
         {
            mclsAppSettings.ExHandler.ShowException(ex);
         }
      }

      private void frmLogBook_DriverDatas_HelpRequested(object sender, HelpEventArgs hlpevent)
      {
         AppRoutines.DisplayHelp(this, "Verkauf_Fahrtenbuch.htm");
         hlpevent.Handled = true;
      }

      /// <summary>
      /// A double-click opens the focused attachment read-only. btnEdit1 opens it with bEdit set to
      /// true.
      /// </summary>
      private void grdExternalDocuments_DoubleClick(object sender, EventArgs e)
      {
         DisplayExternalFile(false);
      }

      #region Events für Tools

      private void btnNew1_Click(object sender, System.EventArgs e)
      {
         LinkExternalFiles();
      }

      private void btnScanner_Click(object sender, System.EventArgs e)
      {
         LinkFromScanner();
      }

      private void btnEdit1_Click(object sender, System.EventArgs e)
      {
         DisplayExternalFile(true);
      }

      /// <summary>
      /// The file path is built before the database row is deleted because it comes from that row.
      /// Removing the file from disk is offered only after a successful delete, only if the file
      /// exists, and only when the user answers Yes.
      /// </summary>
      private void btnDelete1_Click(object sender, System.EventArgs e)
      {
         try
         {
            if (!mclsLogs.IsNothing && CurrentRowExternal != -1)
            {
               FileAttachments clsDoc = new FileAttachments(mclsAppSettings.Connection);
               string sIdAuto = GridViewExternal.GetFocusedRowCellValue("IdAuto").ToString();

               clsDoc.Read(sIdAuto, enuExHandling.ShowException);
               string path = ZallaFen.Routines.AddSlashToPath(clsDoc.FilePath.ToString(), true) + clsDoc.FileName;

               if (clsDoc.Delete(true))
               {
                  FillGrid(mclsLogs.ParamString);
                  if (File.Exists(path) && mclsAppSettings.DisplayDialog("Wollen Sie die Datei im Dateisystem ebenfalls löschen ?") == DialogResult.Yes)
                  {
                     File.Delete(path);
                  }
               }

            }
         }
         catch (Exception ex)
         {
            mclsAppSettings.ExHandler.ShowException(ex);
         }
      }
      #endregion
   }
}
