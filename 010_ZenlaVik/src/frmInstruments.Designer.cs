using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using ZallaFen;
using ZallaFen.Controls;
using ZallaFen.Controls.IO;
using ZenlaVik;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;

namespace ZenlaVik
{
    public class frmInstruments : DevExpress.XtraEditors.XtraForm
    {
        #region Members

        private IContainer components;
        private AppSettings mclsAppSettings = null;
        private bool mbEditFlag = false;
        private bool mbRefreshPictureTab = false;
        private bool mbHasUnsavedPicture = false;
        private string sInstrumentID = "";
        private ZenlaVik.Tables.Instruments mclsInstruments = null;
        private ZenlaVik.Tables.FileAttachments mclsFileAttachments = null;
        private Panel pnlDatas;
        private SDMultiLineTextBox ptxtDescriptionLine2;
        private Label lblDescriptionLine2;
        private SDTextBox ptxtDescriptionLine1;
        private Label lblDescriptionLine1;
        private SDTextBox ptxtId;
        private Label lblId;
        private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
        private DevExpress.XtraTab.XtraTabPage TabPageDatas;
        private PanelControl panelControl2;
        private DevExpress.XtraTab.XtraTabPage TabPageNotices;
        private PanelControl panelControl1;
        private SDMultiLineTextBox ptxtDescriptionDetails;
        private SimpleButton btnDelete;
        private SimpleButton btnCheck;
        private SimpleButton btnNext;
        private SimpleButton btnPrevious;
        private SimpleButton btnNew;
        private SimpleButton btnEdit;
        private SimpleButton btnCancel;
        private SimpleButton btnCopy;
        private DevExpress.XtraTab.XtraTabPage TabPagePictures;
        private ZallaFen.Controls.SDPictureBox psPictureBox1;
        private Label lblPicturePath;
        private SimpleButton cmdRemovePicture;
        private SimpleButton cmdAddPicture;
        private SimpleButton cmdSavePicture;
        private OpenFileDialog openFileDialog1;
        private SimpleButton cmdNextPicture;
        private SimpleButton cmdPreviousPicture;
        private Label lblPictureIndex;
        private Label lblPictureDescription;
        private SDMultiLineTextBox ptxtPictureDescription;
        private CheckEdit chkFitToPicture;
        private GroupControl groupControlPersonal;
        private GroupControl groupControlCommunication;
        private PanelControl panelControl5;
        private Label label5;
        private SDCombiBox pcbiInstrumentTypes;
        private SDTextBox ptxtSerialnumber;
        private Label lblSerialNumber;
        private Label lblSupplierID2;
        private SDTextBox ptxtIdSupplier;
        private SimpleButton btnSearchAdress;
        private SDTextBox ptxtSupplier;
        private SDTextBox ptxtType;
        private Label lblType;
        private SDTextBox ptxtProducer;
        private Label lblProducer;
        private ZallaFen.Controls.SDDateTimePicker datGuaranteeUntil;
        private ZallaFen.Controls.SDDateTimePicker datDateOfBuying;
        private LabelControl lblDateOfBuying;
        private LabelControl lblGaranteeUntil;
        private SimpleButton btnSearch;
        private DevExpress.XtraTab.XtraTabPage TabPageFreeFields;
        private PanelControl pnlFreeFields;
        private PanelControl pnlChanges;
        private SDTextBox ptxtLastUpdated;
        private SDTextBox ptxtLastUser;
        private Label label2;
        private Label lblFreeTextField5;
        private SDTextBox sdFreeField5;
        private Label lblFreeTextField4;
        private SDTextBox sdFreeField4;
        private Label lblFreeTextField3;
        private SDTextBox sdFreeField3;
        private Label lblFreeTextField2;
        private SDTextBox sdFreeField2;
        private Label lblFreeTextField1;
        private SDTextBox sdFreeField1;
        private GroupControl grpInfo;  
        private SDTextBox txtTotalTimeFromMovementsInHours;
        private Label label13;
        private SDTextBox txtBookingsFromMovementsCount;
        private Label label7;
        private DevExpress.XtraTab.XtraTabPage TabPageExternalDocuments;
        private PanelControl panelControl6;
        private SimpleButton btnDelete1;
        private SimpleButton btnEdit1;
        private SimpleButton btnNew1;
        private DevExpress.XtraGrid.GridControl grdExternalDocuments;
        private AdvBandedGridView GridViewExternal;
        private SDGridBand gridBandExternal;
        private Label label1;
        private SDTextBox txtFreeStatus;
        private SimpleButton btnScanner;
        private ImageList imageList1;

        #endregion

        #region Properties
        
        public ZenlaVik.Tables.Instruments Instrument
        {
            get { return mclsInstruments; }
        }
        
        private bool IsModified
        {
            get { return (mbEditFlag || ZallaFen.ScreenHandler.IsModified(this)); }
            set { mbEditFlag = value; }
        }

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

        #endregion

         #region Constructor

        public frmInstruments(AppSettings clsX)
        {
            mclsAppSettings = clsX;
            mclsAppSettings.SetFormValues(this);
            InitializeComponent();
            mclsAppSettings.SetupForm(this);
            SetupGrid();
            ZallaFen.SDGridHelper.SetFont(grdExternalDocuments, ZallaFen.GlobalSettings.WinFormsDefaultFontName, -1);
            mclsInstruments = new ZenlaVik.Tables.Instruments(mclsAppSettings.Connection);
            mclsFileAttachments = new ZenlaVik.Tables.FileAttachments(mclsAppSettings.Connection);
        }

        #endregion

        #region Overrides and Events

        protected override DevExpress.Skins.XtraForm.FormPainter CreateFormBorderPainter()
        {
            return new ZallaFen.XtraFormPainter(this, this.LookAndFeel, ZallaFen.GlobalSettings.WinFormsDefaultFontName);
        }

        private void frmInstruments_Load(object sender, System.EventArgs e)
        {
            try
            {
                mclsInstruments.SetupForm(this);
                mclsInstruments.Constants.FillListControl(mclsInstruments.Constants.TypeInstrument, pcbiInstrumentTypes, "");
                mclsAppSettings.TranslateSDCombiBoxColumns(this);
                SwitchEditMode(false);

                grdExternalDocuments.ContextMenuStrip = mclsAppSettings.ContextMenue("GridStandard");
                CorrectContextMenue();

                ptxtDescriptionDetails.Properties.BeforeShowMenu += new BeforeShowMenuEventHandler(mclsAppSettings.ExtendDefaultDevExpressPopup);
                sdFreeField1.Properties.BeforeShowMenu += new BeforeShowMenuEventHandler(mclsAppSettings.ExtendDefaultDevExpressPopup);
                sdFreeField2.Properties.BeforeShowMenu += new BeforeShowMenuEventHandler(mclsAppSettings.ExtendDefaultDevExpressPopup);
                sdFreeField3.Properties.BeforeShowMenu += new BeforeShowMenuEventHandler(mclsAppSettings.ExtendDefaultDevExpressPopup);
                sdFreeField4.Properties.BeforeShowMenu += new BeforeShowMenuEventHandler(mclsAppSettings.ExtendDefaultDevExpressPopup);
                sdFreeField5.Properties.BeforeShowMenu += new BeforeShowMenuEventHandler(mclsAppSettings.ExtendDefaultDevExpressPopup);

                mclsAppSettings.IndivAfterOpen(this, true);
            }
            catch (Exception exc)
            {
                mclsAppSettings.ExHandler.ShowException(exc);
            }
        }

        protected override void Dispose(bool disposing)
        {
            mclsAppSettings.SetIniFormValues(this);
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void mnuRecord_New_Click(object sender, System.EventArgs e)
        {
            RecordAdd();
        }

        private void mnuRecord_Search_Click(object sender, System.EventArgs e)
        {
            RecordSearch();
        }

        private void mnuRecord_Save_Click(object sender, System.EventArgs e)
        {
            RecordUpdate();
        }

        private void mnuRecord_Show_Click(object sender, System.EventArgs e)
        {
            this.ReadAndDisplayRecord(ExHandler.enuExHandling.ShowMessage);
        }

        private void mnuRecord_Edit_Click(object sender, System.EventArgs e)
        {
            RecordEdit();
        }

        private void mnuRecord_Close_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        private void mnuRecord_Delete_Click(object sender, System.EventArgs e)
        {
            RecordDelete();
        }

        private void frmInstruments_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            e.Cancel = !CancelEdit();
        }

        private void frmInstruments_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            AppRoutines.DisplayHelp(this, "Stammdaten_Geraete.htm");
            hlpevent.Handled = true;
        }

        private void frmInstruments_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (this.ActiveControl != null && this.ActiveControl.GetType().Name == "TextBoxMaskBox" && this.ActiveControl.Parent.GetType().Name == "SDCalcEdit")
                {
                    SDCalcEdit calcEdit = this.ActiveControl.Parent as SDCalcEdit;
                    if (calcEdit.IsPopupOpen)
                    {
                        if (e.KeyCode == Keys.Tab || e.KeyCode == Keys.Return || e.KeyCode == Keys.Escape)
                        {
                            e.Handled = true;
                            calcEdit.SendKey(e);
                        }
                    }

                    if (e.Handled)
                        return;
                }

                if (e.KeyCode == Keys.Escape)
                {
                    e.Handled = true;
                    if (mclsInstruments.IsUpdateable)
                    {
                        CancelEdit();
                    }
                    else
                    {
                        this.Close();
                    }
                }

                if (e.KeyCode == Keys.Return && !ptxtDescriptionDetails.Focused && !ptxtDescriptionLine2.Focused)
                {
                    e.Handled = true;
                    if (mclsInstruments.IsUpdateable)
                    {
                        RecordUpdate();
                    }
                }

                if (e.KeyCode == Keys.Left || e.KeyCode == Keys.Up)
                {
                    if (mclsInstruments.EditMode == ZenlaVik.Tables.Instruments.enuEditModes.IsNothing)
                    {
                        e.Handled = true;
                        if (mclsInstruments.MovePrevious(sInstrumentID, ExHandler.enuExHandling.ShowMessage))
                        {
                            RecordDisplay();
                        }
                    }
                }

                if (e.KeyCode == Keys.Right || e.KeyCode == Keys.Down)
                {
                    if (mclsInstruments.EditMode == ZenlaVik.Tables.Instruments.enuEditModes.IsNothing)
                    {
                        e.Handled = true;
                        if (mclsInstruments.MoveNext(sInstrumentID, ExHandler.enuExHandling.ShowMessage))
                        {
                            RecordDisplay();
                        }
                    }
                }

                if (e.KeyCode == Keys.S && e.Control)
                {
                    btnCheck.PerformClick();
                    e.Handled = true;
                }

                if (e.KeyCode == Keys.Next)
                {
                    btnCheck.PerformClick();
                    e.Handled = true;
                }

                AppRoutines.WindowHandler(e, mclsAppSettings);
            }
            catch
            {
            }
        }

        private void frmInstruments_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Snapshot || e.KeyCode == Keys.Print)
            {
                e.Handled = true;
                PrintInstruments();
            }
        }

        private void mnu_ShowAttachment_Details_Click(object sender, System.EventArgs e)
        {
            DisplayExternalFileDetails();
        }

        private void mnu_FreeAttachment_Click(object sender, System.EventArgs e)
        {
            if (CurrentRowExternal != -1)
            {
                string sFileID = GridViewExternal.GetFocusedRowCellValue("IdAuto").ToString();
                ZenlaVik.Tables.FileAttachments clsFileAttachments = new ZenlaVik.Tables.FileAttachments(mclsAppSettings.Connection);
                clsFileAttachments.Read(sFileID, ExHandler.enuExHandling.DatabaseException);
                FENTEVO.DMSFunctions.FreeExternalFile(AppRoutines.GetDMSSettings(mclsAppSettings), clsFileAttachments, mclsAppSettings.IsDMSModulInstalled);
                FillGrid(mclsInstruments.ParamString);
            }
        }

        private void strip_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                ContextMenuStrip strip = (ContextMenuStrip)sender;

                if (strip.Items.ContainsKey("mnu_FreeAttachment"))
                {
                    strip.Items["mnu_FreeAttachment"].Visible = false;

                    if (CurrentRowExternal != -1)
                    {
                        ZenlaVik.Tables.FileAttachments clsFileAttachments = new ZenlaVik.Tables.FileAttachments(mclsAppSettings.Connection);
                        string sFileID = GridViewExternal.GetFocusedRowCellValue("IdAuto").ToString();
                        clsFileAttachments.Read(sFileID, ExHandler.enuExHandling.DatabaseException);

                        if (!string.IsNullOrEmpty(ZallaFen.DataHandler.CString(clsFileAttachments.LockID)))
                        {
                            strip.Items["mnu_FreeAttachment"].Visible = true;
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                mclsAppSettings.ExHandler.ShowException(exc);
            }
        }

        private void GridViewExternal_RowCellStyle(object sender, DevExpress.XtraGrid.Views.Grid.RowCellStyleEventArgs e)
        {
            AdvBandedGridView view = sender as AdvBandedGridView;

            if (view.GetDataRow(e.RowHandle) == null)
                return;

            System.Data.DataRow row = view.GetDataRow(e.RowHandle);
            if (!row.Table.Columns.Contains("IdState"))
                return;

            bool bSelected = view.IsRowSelected(e.RowHandle) || view.FocusedRowHandle == e.RowHandle;

            switch (ZallaFen.DataHandler.CInt(row["IdState"]))
            {
                case 1:
                    if (bSelected)
                    {
                        e.Appearance.BackColor = FENTEVO.DMSFunctions.DMSEditColor;
                    }
                    break;
                case 2:
                    if (bSelected)
                    {
                        e.Appearance.BackColor = FENTEVO.DMSFunctions.DMSLockedColor;
                    }
                    break;
            }
        }

        private void TabControlMain_SelectedPageChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e)
        {
            try
            {
                if (this.xtraTabControl1.SelectedTabPage == this.TabPagePictures && this.mbRefreshPictureTab)
                {
                    this.MoveToFirstPicture();
                }
            }
            catch
            {
            }
        }

        private void btnExit_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        private void btnNext_Click(object sender, System.EventArgs e)
        {
            if (mclsInstruments.MoveNext(sInstrumentID, ExHandler.enuExHandling.ShowMessage))
            {
                RecordDisplay();
            }
        }

        private void btnPrevious_Click(object sender, System.EventArgs e)
        {
            if (mclsInstruments.MovePrevious(sInstrumentID, ExHandler.enuExHandling.ShowMessage))
            {
                RecordDisplay();
            }
        }

        private void btnDelete_Click(object sender, System.EventArgs e)
        {
            RecordDelete();
        }

        private void btnEdit_Click(object sender, System.EventArgs e)
        {
            RecordEdit();
        }

        private void btnNew_Click(object sender, System.EventArgs e)
        {
            RecordAdd();
        }

        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            if (mclsInstruments.IsUpdateable)
            {
                CancelEdit();
                return;
            }
            this.Close();
        }

        private void btnCheck_Click(object sender, System.EventArgs e)
        {
            RecordUpdate();
        }

        private void btnCopy_Click(object sender, System.EventArgs e)
        {
            RecordCopy();
        }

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

        private void grdExternalDocuments_DoubleClick(object sender, System.EventArgs e)
        {
            DisplayExternalFile(false);
        }

        private void btnDelete1_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (!mclsInstruments.IsNothing && CurrentRowExternal != -1)
                {
                    ZenlaVik.Tables.FileAttachments clsFileAttachments = new ZenlaVik.Tables.FileAttachments(mclsAppSettings.Connection);

                    string sFileID = GridViewExternal.GetFocusedRowCellValue("IdAuto").ToString();
                    clsFileAttachments.Read(sFileID, ExHandler.enuExHandling.DatabaseException);

                    string sFile = ZallaFen.Routines.AddSlashToPath(clsFileAttachments.FilePath.ToString(), true) + clsFileAttachments.FileName.ToString();

                    if (clsFileAttachments.Delete(true))
                    {
                        FillGrid(mclsInstruments.ParamString);

                        if (System.IO.File.Exists(sFile) && mclsAppSettings.DisplayDialog("Wollen Sie die Datei im Dateisystem ebenfalls löschen ?") == DialogResult.Yes)
                        {
                            System.IO.File.Delete(sFile);
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                mclsAppSettings.ExHandler.ShowException(exc);
            }
        }

        private void cmdAddPicture_Click(object sender, System.EventArgs e)
        {
            try
            {
                openFileDialog1.Title = "Bild hinzufügen";
                openFileDialog1.Filter = "Grafikdateien (*.gif;*.bmp;*.jpg)|*.gif;*.bmp;*.jpg";
                openFileDialog1.AddExtension = true;
                openFileDialog1.CheckFileExists = true;
                openFileDialog1.FileName = "";

                if (openFileDialog1.ShowDialog() != DialogResult.OK)
                    return;

                string sFileName = openFileDialog1.FileName;
                psPictureBox1.Image = System.Drawing.Image.FromFile(sFileName);
                ptxtPictureDescription.Text = "";
                lblPicturePath.Text = sFileName;

                mclsFileAttachments.Add();
                DisplayPictureIndex();
                mbHasUnsavedPicture = true;
            }
            catch (Exception exc)
            {
                mclsAppSettings.ExHandler.HandleException(exc, ExHandler.enuExHandling.DatabaseException);
            }
        }

        private void cmdRemovePicture_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (mclsInstruments.IsNothing)
                    return;

                if (mclsFileAttachments.IsNothing || mclsFileAttachments.EditMode == ZenlaVik.Tables.FileAttachments.enuEditModes.IsNew)
                    return;

                if (mclsAppSettings.ExHandler.DlgQuestion(ExHandler.enuMsgNoPs.MsgDeletePicture, lblPicturePath.Text, "", false) == DialogResult.No)
                    return;

                mclsFileAttachments.Delete(false);
                mclsFileAttachments.Locate(Convert.ToInt32(mclsFileAttachments.IdAuto),
                                           mclsInstruments.Tablename,
                                           "Picture",
                                           mclsInstruments.ID.ToString(),
                                           ZallaFen.TableHandler.enuMoveDirections.Next,
                                           ExHandler.enuExHandling.NoException);
                DisplayPicture();
            }
            catch (Exception exc)
            {
                mclsAppSettings.ExHandler.HandleException(exc, ExHandler.enuExHandling.DatabaseException);
            }
        }

        private void cmdSavePicture_Click(object sender, System.EventArgs e)
        {
            PictureSave();
        }

        private void chkFitToPicture_CheckedChanged(object sender, System.EventArgs e)
        {
            if (chkFitToPicture.Checked)
            {
                psPictureBox1.ImageSizeMode = 1;
            }
            else
            {
                psPictureBox1.ImageSizeMode = 0;
            }
        }

        private void cmdNextPicture_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (mclsInstruments.IsNothing)
                    return;

                if (mclsFileAttachments.IsNothing || mclsFileAttachments.EditMode == ZenlaVik.Tables.FileAttachments.enuEditModes.IsNew)
                {
                    mclsFileAttachments.Locate(0, mclsInstruments.Tablename, "Picture", mclsInstruments.ID.ToString(), ZallaFen.TableHandler.enuMoveDirections.First, ExHandler.enuExHandling.DatabaseException);
                }
                else
                {
                    mclsFileAttachments.Locate(Convert.ToInt32(mclsFileAttachments.IdAuto), mclsInstruments.Tablename, "Picture", mclsInstruments.ID.ToString(), ZallaFen.TableHandler.enuMoveDirections.Next, ExHandler.enuExHandling.DatabaseException);
                }

                DisplayPicture();
            }
            catch (Exception exc)
            {
                mclsAppSettings.ExHandler.ShowException(exc);
            }
        }

        private void cmdPreviousPicture_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (mclsInstruments.IsNothing)
                    return;

                if (mclsFileAttachments.IsNothing || mclsFileAttachments.EditMode == ZenlaVik.Tables.FileAttachments.enuEditModes.IsNew)
                {
                    mclsFileAttachments.Locate(0, mclsInstruments.Tablename, "Picture", mclsInstruments.ID.ToString(), ZallaFen.TableHandler.enuMoveDirections.Last, ExHandler.enuExHandling.DatabaseException);
                }
                else
                {
                    mclsFileAttachments.Locate(Convert.ToInt32(mclsFileAttachments.IdAuto), mclsInstruments.Tablename, "Picture", mclsInstruments.ID.ToString(), ZallaFen.TableHandler.enuMoveDirections.Previous, ExHandler.enuExHandling.DatabaseException);
                }

                DisplayPicture();
            }
            catch (Exception exc)
            {
                mclsAppSettings.ExHandler.ShowException(exc);
            }
        }

        private void btnSearchAdress_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (!mclsInstruments.IsUpdateable)
                    return;

                frmAdressSearching frmSearching = new frmAdressSearching(mclsAppSettings, true);
                frmSearching.msParamDefaultItem2 = "IsSupplier";
                frmSearching.msSearchValue = ptxtIdSupplier.Text;
                frmSearching.ShowDialog();
                string id = frmSearching.SelectedID;
                frmSearching.Dispose();

                if (id != "")
                {
                    ptxtIdSupplier.Text = id;
                    AdressReadAndDisplay(ExHandler.enuExHandling.DatabaseException);
                }
            }
            catch (Exception exc)
            {
                mclsAppSettings.ExHandler.ShowException(exc);
            }
        }

        private void btnSearch_Click(object sender, System.EventArgs e)
        {
            RecordSearch();
        }

        #endregion

        #region Common Methods

        private void RecordAdd()
        {
            try
            {
                if (!CancelEdit()) return;
                SwitchEditMode(false);

                mclsInstruments.Add();
                if (mclsInstruments.CheckId(sInstrumentID, ExHandler.enuExHandling.NoException) && !mclsInstruments.Exists(sInstrumentID, ExHandler.enuExHandling.NoException))
                {
                    mclsInstruments.ID = sInstrumentID;
                }
                else
                {
                    mclsInstruments.ID = mclsInstruments.NextFreeId(9999);
                }

                RecordDisplay();
                SwitchEditMode(true);
                IsModified = false;
            }
            catch (Exception exc)
            {
                mclsAppSettings.ExHandler.ShowException(exc);
            }
        }

        private void ImportFieldNames(string sFilePath)
        {
            ZallaFen.ParamString pms;

            try
            {                
                if (!System.IO.File.Exists(sFilePath))
                {
                    mclsAppSettings.DisplayMessage("Zugeordnete Datei wurde nicht gefunden!\r\n" + sFilePath);
                    return;
                }

                ZallaFen.XML.SDXML clsXML = new ZallaFen.XML.SDXML(sFilePath);
                if (clsXML.IsZenlaVikXmlDocument)
                {
                    clsXML.GetDocument();
                    System.Xml.XmlNodeList clsNodes = clsXML.NodeList("DataSheet");

                    if (clsNodes != null)
                    {
                        for (int i = 0; i < clsNodes.Count; i++)
                        {
                            if (clsNodes[i].Name == "DataSheet")
                            {
                                for (int nod = 0; nod < clsNodes[i].ChildNodes.Count; nod++)
                                {
                                    foreach (Control ctl in pnlFreeFields.Controls)
                                    {
                                        if (ctl.GetType().Name == "Label")
                                        {
                                            pms = clsXML.GetAttributes(clsNodes[i].ChildNodes[nod]);

                                            if (clsNodes[i].ChildNodes[nod].Name == ctl.Name)
                                            {
                                                ctl.Text = pms.GetValue("Description").ToString();
                                                ctl.Visible = true;
                                            }
                                        }

                                        if (ctl.GetType().Name == "SDTextBox")
                                        {
                                            ctl.Visible = true;
                                        }
                                    }

                                }

                            }
                        }
                    }
                    
                }
            }
            catch (Exception exc)
            {
                mclsAppSettings.ExHandler.ShowException(exc);
            }
        }

        private bool CancelEdit()
        {
            bool bOK = true;
            try
            {
                if (mclsInstruments.IsUpdateable)
                {
                    if (IsModified)
                    {
                        switch (mclsAppSettings.ExHandler.DlgSaveChanges())
                        {
                            case DialogResult.Yes: bOK = RecordUpdate(); break;
                            case DialogResult.No: bOK = true; break;
                            default: bOK = false; break;
                        }
                    }

                    if (bOK)
                    {
                        if (mclsInstruments.EditMode == ZenlaVik.Tables.Instruments.enuEditModes.IsNew)
                        {
                            FormClear();
                        }
                        mclsInstruments.CancelUpdate();
                        SwitchEditMode(false);                       
                    }
                }
                
                return bOK;
            }
            catch (Exception exc)
            {
                mclsAppSettings.ExHandler.ShowException(exc);
                return bOK;
            }
        }

        private bool ChangesUpdated()
        {
            try
            {
                if ((mclsInstruments.IsNothing) || (!mclsInstruments.IsUpdateable)) return true;
                if (!mclsInstruments.IsModified && mclsInstruments.EditMode == ZenlaVik.Tables.Instruments.enuEditModes.IsEdit) return true;

                if (mclsAppSettings.ExHandler.DlgFirstSaveChanges() == DialogResult.Yes)
                {
                    return RecordUpdate();
                }
                else
                {
                    return false;
                }
            }
            catch (Exception exc)
            {
                mclsAppSettings.ExHandler.ShowException(exc);
                return false;
            }
        }

        private void SetupGrid()
        {
            try
            {
                gridBandExternal.Columns.Clear();
                GridViewExternal.Columns.Clear();

                ZallaFen.SDGridHelper.AddGridColumn(GridViewExternal, gridBandExternal, AppRoutines.GetDefaultColumn("IdAuto", "ID", true, 40, false));
                ZallaFen.SDGridHelper.AddGridColumn(GridViewExternal, gridBandExternal, AppRoutines.GetDefaultColumn("FilePath", "Pfad", true, 240, false));
                ZallaFen.SDGridHelper.AddGridColumn(GridViewExternal, gridBandExternal, AppRoutines.GetDefaultColumn("FileName", "Dateiname", true, 160, false));

                if(mclsAppSettings.IsDMSModulInstalled)
                {
                    BandedGridColumn clsState = AppRoutines.GetDefaultColumn("IdState", "IdStatus", false, 30, false);
                    ZallaFen.SDGridHelper.AddGridColumn(this.GridViewExternal, this.gridBandExternal, clsState);

                    DevExpress.XtraGrid.StyleFormatCondition clsEditCondition1 = ZallaFen.SDGridHelper.GetStyleFormatCondition(Color.Empty, FENTEVO.DMSFunctions.DMSEditColor);
                    clsEditCondition1.Column = clsState;
                    clsEditCondition1.Condition = DevExpress.XtraGrid.FormatConditionEnum.Equal;
                    clsEditCondition1.Value1 = (object)1;
                    GridViewExternal.FormatConditions.Add(clsEditCondition1);

                    DevExpress.XtraGrid.StyleFormatCondition clsEditCondition2 = ZallaFen.SDGridHelper.GetStyleFormatCondition(Color.Empty, FENTEVO.DMSFunctions.DMSLockedColor);
                    clsEditCondition2.Column = clsState;
                    clsEditCondition2.Condition = DevExpress.XtraGrid.FormatConditionEnum.Equal;
                    clsEditCondition2.Value1 = (object)2;
                    GridViewExternal.FormatConditions.Add(clsEditCondition2);

                    ZallaFen.SDGridHelper.AddGridColumn(this.GridViewExternal, this.gridBandExternal, AppRoutines.GetDefaultColumn("StateDescription", "Status", true, 70, false));

                    this.GridViewExternal.RowCellStyle += new DevExpress.XtraGrid.Views.Grid.RowCellStyleEventHandler(GridViewExternal_RowCellStyle);
                }

                GridViewExternal.Bands.AddRange(new SDGridBand[] { this.gridBandExternal });
            }
            catch (Exception exc)
            {
                mclsAppSettings.ExHandler.ShowException(exc);
            }
        }   
              
        private void DisplayExternalFile(bool bEdit)
        {
            try
            {                
                if ((CurrentRowExternal != -1))
                {
                    ZenlaVik.Tables.FileAttachments clsFileAttachments = new ZenlaVik.Tables.FileAttachments(mclsAppSettings.Connection);

                    string sFileID = GridViewExternal.GetFocusedRowCellValue("IdAuto").ToString();

                    clsFileAttachments.Read(sFileID, ExHandler.enuExHandling.DatabaseException);

                    AppRoutines.EditExternalFile(mclsAppSettings, clsFileAttachments, this.mclsAppSettings.IsDMSModulInstalled,  bEdit);

                    if (mclsAppSettings.IsDMSModulInstalled)
                    {
                        FillGrid(mclsInstruments.ParamString);
                    }
                    
                }
            }
            catch (Exception exc)
            {
                mclsAppSettings.ExHandler.ShowException(exc);
            }
        }

        private void LinkExternalFiles()
        {
            try
            {
                if (!mclsInstruments.IsNothing)
                {
                    openFileDialog1.Title = "Externe Datei";
                    openFileDialog1.Filter = "Alle Dateien (*.*)|*.*";
                    openFileDialog1.CheckFileExists = true;
                    openFileDialog1.Multiselect = true;
                    openFileDialog1.FileName = "";

                    if (openFileDialog1.ShowDialog() == DialogResult.OK)
                    {
                        // Attachment erfassen
                        ZenlaVik.Tables.FileAttachments clsFileAttachments = new ZenlaVik.Tables.FileAttachments(mclsAppSettings.Connection);

                        for (int i = 0; i < openFileDialog1.FileNames.Length; i++)
                        {
                            AppRoutines.LinkExternalFile(this.mclsAppSettings, clsFileAttachments, openFileDialog1.FileNames[i], mclsInstruments.Tablename, "ID", mclsInstruments.ID.ToString(), "Instruments");
                        }

                        // Grid neu laden
                        FillGrid(mclsInstruments.ParamString);
                    }


                }

            }
            catch (Exception exc)
            {
                mclsAppSettings.ExHandler.ShowException(exc);
            }
        }

        private void LinkFromScanner()
        {
            try
            {
                if (mclsInstruments.IsNothing)
                    return;

                if (!mclsAppSettings.DemoLicenceHandler("Dokumentenmanagement"))
                    return;

                System.Collections.Generic.List<SDScanner.ScanFile> clsScanFiles = AppRoutines.GetScanFiles(mclsAppSettings.OpticalStyle);

                if (clsScanFiles.Count > 0)
                {
                    ZenlaVik.Tables.FileAttachments fileAttachments = new ZenlaVik.Tables.FileAttachments(mclsAppSettings.Connection);

                    for(int i = 0; i<clsScanFiles.Count; i++)
                    {
                        AppRoutines.LinkExternalFile(this.mclsAppSettings, fileAttachments,  clsScanFiles[i] , this.mclsInstruments.Tablename, "ID", mclsInstruments.ID.ToString(), "Instruments");
                    }

                    this.FillGrid(mclsInstruments.ParamString);
                }
               
            }
            catch (Exception exc)
            {
                mclsAppSettings.ExHandler.ShowException(exc);
            }
        }

        private void FillGrid(ZallaFen.ParamString ps)
        {
            try
            {
                if (string.IsNullOrEmpty(ps.GetValue("ID").ToString()))
                    return;

                string SqlStatementDataTable = ZenlaVik.Tables.FileAttachments.GetSqlSelect(false, mclsAppSettings.mDatabaseType) + "\tWHERE SourceTable='tblInstruments' AND SourceField='ID' AND SourceId='" + ps.GetValue("ID").ToString().Replace("'", "''") + "'";

                using (System.Data.DataSet objdataset = new System.Data.DataSet())
                {
                    ZallaFen.DBConnection.SDDBConnection.GetAdapter(mclsAppSettings.Connection, SqlStatementDataTable).Fill(objdataset);
                    grdExternalDocuments.Visible = false;
                    grdExternalDocuments.DataSource = objdataset.Tables[0];
                    grdExternalDocuments.Visible = true;
                }
            }
            catch (Exception exc)
            {
                mclsAppSettings.ExHandler.ShowException(exc);
            }
        }

        private void FormClear()
        {
            try
            {
                mclsInstruments.CancelUpdate();
                mclsInstruments.IsNothing = true;
                ZallaFen.ScreenHandler.ControlClear(this);
                FormDisplayTitle();
                SwitchEditMode(false);
            }
            catch
            {
                ;
            }
        }

        private void FormDisplayTitle()
        {
            string sTitle = mclsAppSettings.Translate("Gerät");
            if (!mclsInstruments.IsNothing)
            {
                sTitle = sTitle + " [";

                if (mclsInstruments.EditMode != ZenlaVik.Tables.Instruments.enuEditModes.IsNew)
                {
                    sTitle = sTitle + mclsInstruments.DescriptionLine1;
                }
                sTitle = sTitle + "]";
            }
            this.Text = sTitle;
        }

        private void RecordDelete()
        {
            try
            {
                if (mclsInstruments.IsNothing)
                {
                    this.ReadAndDisplayRecord(ExHandler.enuExHandling.DatabaseException);
                }

                if (!ChangesUpdated()) return;
                if(mclsInstruments.Delete(true))
                {
                    FormClear();
                }
                
            }
            catch (Exception exc)
            {
                mclsAppSettings.ExHandler.ShowException(exc);
            }
        }

        private void RecordEdit()
        {
            try
            {
                if (mclsInstruments.IsNothing)
                {
                    this.ReadAndDisplayRecord(ExHandler.enuExHandling.DatabaseException);
                }

                if (!ChangesUpdated()) return;
                SwitchEditMode(false);

                mclsInstruments.Edit();
                SwitchEditMode(true);
                IsModified = false;
            }
            catch (Exception exc)
            {
                mclsAppSettings.ExHandler.ShowException(exc);
            }
        }

        private void RecordCopy()
        {
            try
            {

                if (mclsInstruments.IsNothing)
                {
                    this.ReadAndDisplayRecord(ExHandler.enuExHandling.DatabaseException);
                }

                if (!ChangesUpdated()) return;
                SwitchEditMode(false);

                ZallaFen.InputBoxResult Result = AppSettings.DialogCopyRecord();
                if (Result.OK)
                {
                    mclsInstruments.Copy(Result.Text);
                    this.ReadAndDisplayRecord(Result.Text, ExHandler.enuExHandling.DatabaseException);
                }
            }
            catch (Exception exc)
            {
                mclsAppSettings.ExHandler.ShowException(exc);
            }
        }

        private bool ReadAndDisplayRecord(ZallaFen.ExHandler.enuExHandling iOnEx)
        {
            try
            {
                mclsInstruments.Read(sInstrumentID, ExHandler.enuExHandling.DatabaseException);
                this.RecordDisplay();
                mclsInstruments.IsNothing = false;
                return true;
            }
            catch (Exception exc)
            {
                mclsAppSettings.ExHandler.HandleException(exc, iOnEx);
                return false;
            }
        }

        private bool ReadAndDisplayRecord(string id, ZallaFen.ExHandler.enuExHandling iOnEx)
        {
            try
            {
                mclsInstruments.Read(id, ExHandler.enuExHandling.DatabaseException);
                this.RecordDisplay();
                mclsInstruments.IsNothing = false;
                return true;
            }
            catch (Exception exc)
            {
                mclsAppSettings.ExHandler.HandleException(exc, iOnEx);
                return false;
            }
        }

        private bool RecordDisplay()
        {
            try
            {
                ptxtId.Focus();

                if (mclsInstruments.EditMode == Tables.Instruments.enuEditModes.IsNew)
                {
                    sInstrumentID = "";
                }
                else
                {
                    sInstrumentID = mclsInstruments.ID.ToString();
                }

                FormDisplayTitle();

                mclsInstruments.DisplayAtForm(this);

                ptxtId.Text = mclsInstruments.ID.ToString();
                datDateOfBuying.EditValue = ZallaFen.DataHandler.CDate(mclsInstruments.DateOfBuying).ToShortDateString();
                datGuaranteeUntil.EditValue = ZallaFen.DataHandler.CDate(mclsInstruments.GuaranteeUntil).ToShortDateString();

                DisplayXMLValues();

                // Infos
                txtBookingsFromMovementsCount.Text = mclsInstruments.BookingsCount(mclsInstruments.ID.ToString()).ToString();
                txtTotalTimeFromMovementsInHours.Text = mclsInstruments.TotalTimeFromMovement_h(mclsInstruments.ID.ToString()).ToString("#,##0.00");

                if (mclsInstruments.IsInstrumentFree())
                {
                    txtFreeStatus.Text = "frei";
                    txtFreeStatus.Properties.Appearance.BackColor = System.Drawing.Color.Green;
                }
                else
                {
                    txtFreeStatus.Text = "gebucht";
                    txtFreeStatus.Properties.Appearance.BackColor = System.Drawing.Color.Red;
                }

                mclsFileAttachments.IsNothing = true;
                this.mbRefreshPictureTab = true;

                if (this.xtraTabControl1.SelectedTabPage == this.TabPagePictures)
                {
                    this.MoveToFirstPicture();
                }

                FillGrid(mclsInstruments.ParamString);

                this.mclsInstruments.IsNothing = false;
                return true;
            }
            catch (Exception exc)
            {
                mclsAppSettings.ExHandler.ShowException(exc);
                return false;
            }
        }

        private void DisplayExternalFileDetails()
        {
            try
            {
                if ((CurrentRowExternal != -1))
                {
                    // Attachment auswählen
                    ZenlaVik.Tables.FileAttachments clsFileAttachments = new ZenlaVik.Tables.FileAttachments(mclsAppSettings.Connection);

                    string sFileID = GridViewExternal.GetFocusedRowCellValue("IdAuto").ToString();

                    clsFileAttachments.Read(sFileID, ExHandler.enuExHandling.DatabaseException);


                    bool bDataChanged = false;

                    FENTEVO.frmFileAttachments_Details d = new FENTEVO.frmFileAttachments_Details(AppRoutines.GetDMSSettings(mclsAppSettings), clsFileAttachments);

                    d.ShowDialog();

                    bDataChanged = d.mbOkClicked;

                    d.Dispose();

                    // Grid neu laden
                    if (bDataChanged)
                    {
                        FillGrid(mclsInstruments.ParamString);
                        
                    }
                }
            }
            catch (Exception exc)
            {
                mclsAppSettings.ExHandler.ShowException(exc);
            }
        }

        private void CorrectContextMenue()
        {

            try
            {
                ContextMenuStrip strip = grdExternalDocuments.ContextMenuStrip;

                if (this.mclsAppSettings.IsDMSModulInstalled)
                {
                    strip.Opening += strip_Opening;

                    ToolStripMenuItem ok = new ToolStripMenuItem();
                    ok.Name = "mnu_ShowAttachment_Details";
                    ok.Text = "DMS - Dateianhang";
                    ok.Font = strip.Font;
                    ok.Image = SDImages.ImageLoader.GetImageFromList(this.mclsAppSettings.ImageList16, 128);
                    ok.Click += mnu_ShowAttachment_Details_Click;
                    strip.Items.Insert(0, ok);

                    ToolStripMenuItem fr = new ToolStripMenuItem();
                    fr.Name = "mnu_FreeAttachment";
                    fr.Text = "Datei freigeben";
                    fr.Font = strip.Font;
                    fr.Image = SDImages.ImageLoader.GetImageFromList(this.mclsAppSettings.ImageList16, 36);
                    fr.Click += mnu_FreeAttachment_Click;
                    strip.Items.Insert(1, fr);

                    System.Windows.Forms.ToolStripSeparator sep2 = new ToolStripSeparator();
                    sep2.Name = "Seperator2";
                    strip.Items.Insert(2, sep2);
                }
            }
            catch (Exception exc)
            {
                mclsAppSettings.ExHandler.ShowException(exc);
            }
        }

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
                btnDelete.Enabled = !bAllowEdit;
                btnSearch.Enabled = !bAllowEdit;
                btnCopy.Enabled = !bAllowEdit;


                cmdAddPicture.Enabled = bAllowEdit;
                cmdRemovePicture.Enabled = bAllowEdit;
                cmdSavePicture.Enabled = bAllowEdit;

                btnDelete1.Enabled = bAllowEdit;
                btnNew1.Enabled = bAllowEdit;
                btnEdit1.Enabled = bAllowEdit;
                btnScanner.Enabled = bAllowEdit;

                ZallaFen.ScreenHandler.SetEditMode(this.pnlDatas, bAllowEdit, this.mclsAppSettings.IniValues.AllowCopyInDisabledMode);
                ZallaFen.ScreenHandler.SetEditMode(this.xtraTabControl1, bAllowEdit, this.mclsAppSettings.IniValues.AllowCopyInDisabledMode);
                ZallaFen.ScreenHandler.SetEditMode(this.pnlChanges, false);

                if (bAllowEdit)
                {
                    ptxtId.Focus();
                }

            }
            catch (Exception exc)
            {
                mclsAppSettings.ExHandler.ShowException(exc);
            }
        }

        private void pcbiInstrumentTypes_Text_Changed(object sender, System.EventArgs e)
        {
            if (this.mclsInstruments.IsNothing || !this.mclsInstruments.IsUpdateable)
                return;

            DisplayXMLValues();
        }

        private void DisplayXMLValues()
        {
            string sXMLPath = "";

            try
            {
                if (mclsInstruments.Constants.Read("INSTRUMENT", ZallaFen.DataHandler.CInt(pcbiInstrumentTypes.Text), ZallaFen.ExHandler.enuExHandling.NoException))
                {
                    sXMLPath = mclsInstruments.Constants.Details.ToString();

                    if (!string.IsNullOrEmpty(sXMLPath))
                    {
                        ImportFieldNames(sXMLPath);
                    }
                    else
                    {
                        foreach(Control ctl in pnlFreeFields.Controls)
                        {
                            if (ctl.GetType().Name == "Label")
                            {
                                ctl.Visible = false;
                            }

                            if ((ctl.GetType().Name == "SDTextBox") && (((SDTextBox)ctl).DataField.Contains("FreeText")) )
                            {
                                ctl.Visible = false;
                            }
                        }
                    }
                }

            }
            catch (Exception exc)
            {
                mclsAppSettings.ExHandler.ShowException(exc);
            }
        }

        private void RecordSearch()
        {
            try
            {
                frmInstrumentsSearching frmSearching = new frmInstrumentsSearching(this.mclsAppSettings, false);
                frmSearching.ShowDialog();
                string id = frmSearching.SelectedID;
                frmSearching.Dispose();

                if (!string.IsNullOrEmpty(id))
                {
                    sInstrumentID = id;
                    ReadAndDisplayRecord(ExHandler.enuExHandling.DatabaseException);
                }
            }
            catch (Exception exc)
            {
                mclsAppSettings.ExHandler.ShowException(exc);
            }
        }

        private bool RecordUpdate()
        {
            try
            {
                if (mclsInstruments.EditMode == ZenlaVik.Tables.Instruments.enuEditModes.IsNew)
                {
                    mclsInstruments.ID = ptxtId.Text;
                }

                // Eingaben überprüfen
                ZallaFen.ScreenHandler.CheckInput(this);

                if (mclsAppSettings.IniValues.Program_UseSpellChecking)
                {
                    AppRoutines.DoSpellChecking(this.ptxtDescriptionDetails, this.mclsAppSettings.SDSpellChecker);
                }

                // Screen in den CLS ablegen 
                mclsInstruments.AcceptFromForm(this);
                mclsInstruments.DateOfBuying = datDateOfBuying.EditValue.ToString();
                mclsInstruments.GuaranteeUntil = datGuaranteeUntil.EditValue.ToString();


                if (this.mclsAppSettings.UserIsAdmin)
                {
                    mclsInstruments.LastUser = "ADMIN";
                }
                else
                {
                    mclsInstruments.LastUser = mclsAppSettings.UserShortcut;
                }

                mclsInstruments.LastUpdated = System.DateTime.Now.ToShortDateString();

                // In die Datenbank schreiben     
                mclsInstruments.Update();

                // Falls Bild geändert wurde speichern
                if (this.mbHasUnsavedPicture)
                {
                    this.PictureSave();
                }

                FormDisplayTitle();
                sInstrumentID = mclsInstruments.ID.ToString();
                mclsInstruments.CancelUpdate();

                if (mclsInstruments.HasInsertTrigger || mclsInstruments.HasUpdateTrigger)
                {
                    this.ReadAndDisplayRecord(ExHandler.enuExHandling.DatabaseException);
                }


                SwitchEditMode(false);
                return true;
            }
            catch (Exception exc)
            {
                mclsAppSettings.ExHandler.ShowException(exc);
                return false;
            }
        }

        #endregion

        #region Picture tab

        private void DisplayPicture()
        {
            try
            {
                this.psPictureBox1.Image = null;
                this.lblPicturePath.Text = "";
                this.ptxtPictureDescription.Text = "";

                // falls nicht gelesen werden konnte anzeigen wir gar nichts an
                if (this.mclsFileAttachments.IsNothing)
                    return;

                // Details anzeigen 
                this.ptxtPictureDescription.Text = ZallaFen.DataHandler.CString(this.mclsFileAttachments.Details);
                this.lblPicturePath.Text = ZallaFen.Routines.AddSlashToPath(this.mclsFileAttachments.FilePath.ToString(), true) + this.mclsFileAttachments.FileName.ToString();


                // Datei vorhanden?
                System.IO.FileInfo fInfo = new System.IO.FileInfo(this.lblPicturePath.Text);
                if (!fInfo.Exists)
                    return;

                // Bild anzeigen
                this.psPictureBox1.Image = ZallaFen.Routines.LoadImageFromFile(lblPicturePath.Text);

            }
            catch (Exception exc)
            {
                mclsAppSettings.ExHandler.ShowException(exc);
            }
            finally
            {
                DisplayPictureIndex();
            }
        }

        private void DisplayPictureIndex()
        {
            int iCurrentBild = 0;
            int iBilderAnzahl = 0;

            try
            {
                System.Data.IDbCommand cmdSelect = this.mclsAppSettings.Connection.CreateCommand();
                string commandText = "SELECT COUNT(*) FROM " + this.mclsFileAttachments.Tablename + " WHERE SourceTable='" + this.mclsInstruments.Tablename + "' AND SourceField='Picture' AND SourceId='" + this.mclsInstruments.ID.ToString().Replace("'", "''") + "'";
                cmdSelect.CommandText = commandText;
                iBilderAnzahl = ZallaFen.DataHandler.CInt(cmdSelect.ExecuteScalar());

                if (this.mclsFileAttachments.EditMode == ZenlaVik.Tables.FileAttachments.enuEditModes.IsNew)
                {
                    iCurrentBild = iBilderAnzahl + 1;
                }
                else if (!this.mclsFileAttachments.IsNothing)
                {
                    commandText += " AND IdAuto <= " + Convert.ToString(this.mclsFileAttachments.IdAuto);
                    cmdSelect.CommandText = commandText;
                    iCurrentBild = ZallaFen.DataHandler.CInt(cmdSelect.ExecuteScalar());
                }

                cmdSelect.Cancel();
            }
            catch (Exception exc)
            {
                mclsAppSettings.ExHandler.ShowException(exc);
            }
            finally
            {
                lblPictureIndex.Text = iCurrentBild.ToString() + " von " + iBilderAnzahl.ToString();
            }
        }

        private void MoveToLastPicture()
        {
            try
            {
                if (this.mclsInstruments.IsNothing)
                    return;

                // letztes Bild lesen
                this.mclsFileAttachments.Locate(0, this.mclsInstruments.Tablename, "Picture", this.mclsInstruments.ID.ToString(), ZallaFen.TableHandler.enuMoveDirections.Last, ExHandler.enuExHandling.DatabaseException);
                this.DisplayPicture();

            }
            catch (Exception)
            {
            }
        }

        private void MoveToFirstPicture()
        {
            try
            {
                if (this.mclsInstruments.IsNothing)
                    return;

                mbRefreshPictureTab = false;

                // erstes Bild lesen
                this.mclsFileAttachments.Locate(0, 
                                                this.mclsInstruments.Tablename,
                                                "Picture",
                                                this.mclsInstruments.ID.ToString(), 
                                                ZallaFen.TableHandler.enuMoveDirections.First,
                                                ExHandler.enuExHandling.NoException);
                this.DisplayPicture();
            }
            catch (Exception exc)
            {
                mclsAppSettings.ExHandler.ShowException(exc);
            }
        }

        private bool PictureSave()
        {

            try
            {
                if (this.mclsInstruments.IsNothing)
                    return false;

                if (string.IsNullOrEmpty(this.lblPicturePath.Text) || this.psPictureBox1.Image == null)
                    return false;

                if (this.mclsInstruments.EditMode == ZenlaVik.Tables.Instruments.enuEditModes.IsNew)
                {
                    if (!this.ChangesUpdated())
                        return false;
                }

                ZenlaVik.Tables.FileAttachments.enuEditModes editModus = this.mclsFileAttachments.EditMode;

                // wir behalten den bearbeitungsmodus des document bei
                if (editModus == ZenlaVik.Tables.FileAttachments.enuEditModes.IsNothing && this.mclsFileAttachments.IsNothing == false)
                {
                    this.mclsFileAttachments.Edit();
                }

                // Dateinamen und Pfad extrahieren
                System.IO.FileInfo file = new System.IO.FileInfo(this.lblPicturePath.Text);

                this.mclsFileAttachments.SourceTable = this.mclsInstruments.Tablename;
                this.mclsFileAttachments.SourceField = "Picture";
                this.mclsFileAttachments.SourceId = this.mclsInstruments.ID;

                if (!this.mclsAppSettings.IniValues.Program_StoreFilesInAppDirectory)
                {
                    this.mclsFileAttachments.FilePath = file.DirectoryName;
                    this.mclsFileAttachments.FileName = file.Name;
                }
                else
                {
                    System.IO.FileInfo fInfo = this.mclsAppSettings.CreateDocFolderAndCopyFile("Instruments",
                                    this.mclsInstruments.ID.ToString() + "_pics",
                                    file.FullName);

                    if (fInfo != null)
                    {
                        this.mclsFileAttachments.FilePath = fInfo.DirectoryName;
                        this.mclsFileAttachments.FileName = fInfo.Name;
                    }




                }

                this.mclsFileAttachments.Details = this.ptxtPictureDescription.Text;

                this.mclsFileAttachments.Update();

                this.mbHasUnsavedPicture = false;


                if (editModus == Tables.FileAttachments.enuEditModes.IsNew)
                {
                    this.MoveToLastPicture();
                }

                return true;
            }
            catch (Exception exc)
            {
                mclsAppSettings.ExHandler.ShowException(exc);
                return false;
            }
        }

        #endregion

        #region Adress
        public bool AdressReadAndDisplay(ZallaFen.ExHandler.enuExHandling iOnEx)
        {
            try
            {
                // Read the record
                Tables.Adress clsAdress = new Tables.Adress(mclsInstruments.Connection);
                clsAdress.Read(ptxtIdSupplier.Text, ZallaFen.ExHandler.enuExHandling.DatabaseException);

                ptxtSupplier.Text = clsAdress.CompanyName1.ToString();
                return true;
            }
            catch (Exception exc)
            {
                mclsAppSettings.ExHandler.HandleException(exc, iOnEx);
                return false;
            }
        }
        #endregion     

        #region print

        private void PrintInstruments()
        {
            try
            {
                frmReportsSelection frm = new frmReportsSelection(mclsAppSettings, "instruments");
                frm.Text = "Geräte";
                frm.Show();
            }
            catch (Exception exc)
            {
                mclsAppSettings.HandleInternalException(exc);
            }
        }

        
        #endregion

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem2 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip3 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem3 = new DevExpress.Utils.ToolTipTitleItem();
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
            DevExpress.Utils.SuperToolTip superToolTip11 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem11 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip12 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem12 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip13 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem13 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip14 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem14 = new DevExpress.Utils.ToolTipTitleItem();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.pnlDatas = new System.Windows.Forms.Panel();
            this.ptxtSupplier = new ZallaFen.Controls.IO.SDTextBox();
            this.ptxtDescriptionLine2 = new ZallaFen.Controls.IO.SDMultiLineTextBox(this.components);
            this.lblSupplierID2 = new System.Windows.Forms.Label();
            this.ptxtIdSupplier = new ZallaFen.Controls.IO.SDTextBox();
            this.ptxtId = new ZallaFen.Controls.IO.SDTextBox();
            this.btnSearchAdress = new DevExpress.XtraEditors.SimpleButton();
            this.lblId = new System.Windows.Forms.Label();
            this.lblDescriptionLine2 = new System.Windows.Forms.Label();
            this.ptxtDescriptionLine1 = new ZallaFen.Controls.IO.SDTextBox();
            this.lblDescriptionLine1 = new System.Windows.Forms.Label();
            this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.TabPageDatas = new DevExpress.XtraTab.XtraTabPage();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.groupControlCommunication = new DevExpress.XtraEditors.GroupControl();
            this.pcbiInstrumentTypes = new ZallaFen.Controls.IO.SDCombiBox();
            this.datGuaranteeUntil = new ZallaFen.Controls.SDDateTimePicker();
            this.datDateOfBuying = new ZallaFen.Controls.SDDateTimePicker();
            this.lblDateOfBuying = new DevExpress.XtraEditors.LabelControl();
            this.lblGaranteeUntil = new DevExpress.XtraEditors.LabelControl();
            this.ptxtProducer = new ZallaFen.Controls.IO.SDTextBox();
            this.lblProducer = new System.Windows.Forms.Label();
            this.ptxtType = new ZallaFen.Controls.IO.SDTextBox();
            this.lblType = new System.Windows.Forms.Label();
            this.ptxtSerialnumber = new ZallaFen.Controls.IO.SDTextBox();
            this.lblSerialNumber = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.groupControlPersonal = new DevExpress.XtraEditors.GroupControl();
            this.TabPageNotices = new DevExpress.XtraTab.XtraTabPage();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.ptxtDescriptionDetails = new ZallaFen.Controls.IO.SDMultiLineTextBox(this.components);
            this.TabPagePictures = new DevExpress.XtraTab.XtraTabPage();
            this.panelControl5 = new DevExpress.XtraEditors.PanelControl();
            this.psPictureBox1 = new ZallaFen.Controls.SDPictureBox();
            this.lblPicturePath = new System.Windows.Forms.Label();
            this.chkFitToPicture = new DevExpress.XtraEditors.CheckEdit();
            this.cmdPreviousPicture = new DevExpress.XtraEditors.SimpleButton();
            this.lblPictureIndex = new System.Windows.Forms.Label();
            this.lblPictureDescription = new System.Windows.Forms.Label();
            this.cmdRemovePicture = new DevExpress.XtraEditors.SimpleButton();
            this.ptxtPictureDescription = new ZallaFen.Controls.IO.SDMultiLineTextBox(this.components);
            this.cmdAddPicture = new DevExpress.XtraEditors.SimpleButton();
            this.cmdSavePicture = new DevExpress.XtraEditors.SimpleButton();
            this.cmdNextPicture = new DevExpress.XtraEditors.SimpleButton();
            this.TabPageExternalDocuments = new DevExpress.XtraTab.XtraTabPage();
            this.panelControl6 = new DevExpress.XtraEditors.PanelControl();
            this.btnScanner = new DevExpress.XtraEditors.SimpleButton();
            this.btnDelete1 = new DevExpress.XtraEditors.SimpleButton();
            this.btnEdit1 = new DevExpress.XtraEditors.SimpleButton();
            this.btnNew1 = new DevExpress.XtraEditors.SimpleButton();
            this.grdExternalDocuments = new DevExpress.XtraGrid.GridControl();
            this.GridViewExternal = new DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView();
            this.TabPageFreeFields = new DevExpress.XtraTab.XtraTabPage();
            this.pnlFreeFields = new DevExpress.XtraEditors.PanelControl();
            this.grpInfo = new DevExpress.XtraEditors.GroupControl();
            this.txtFreeStatus = new ZallaFen.Controls.IO.SDTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtTotalTimeFromMovementsInHours = new ZallaFen.Controls.IO.SDTextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.txtBookingsFromMovementsCount = new ZallaFen.Controls.IO.SDTextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.pnlChanges = new DevExpress.XtraEditors.PanelControl();
            this.ptxtLastUpdated = new ZallaFen.Controls.IO.SDTextBox();
            this.ptxtLastUser = new ZallaFen.Controls.IO.SDTextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.lblFreeTextField5 = new System.Windows.Forms.Label();
            this.sdFreeField5 = new ZallaFen.Controls.IO.SDTextBox();
            this.lblFreeTextField4 = new System.Windows.Forms.Label();
            this.sdFreeField4 = new ZallaFen.Controls.IO.SDTextBox();
            this.lblFreeTextField3 = new System.Windows.Forms.Label();
            this.sdFreeField3 = new ZallaFen.Controls.IO.SDTextBox();
            this.lblFreeTextField2 = new System.Windows.Forms.Label();
            this.sdFreeField2 = new ZallaFen.Controls.IO.SDTextBox();
            this.lblFreeTextField1 = new System.Windows.Forms.Label();
            this.sdFreeField1 = new ZallaFen.Controls.IO.SDTextBox();
            this.btnDelete = new DevExpress.XtraEditors.SimpleButton();
            this.btnCheck = new DevExpress.XtraEditors.SimpleButton();
            this.btnNext = new DevExpress.XtraEditors.SimpleButton();
            this.btnPrevious = new DevExpress.XtraEditors.SimpleButton();
            this.btnNew = new DevExpress.XtraEditors.SimpleButton();
            this.btnEdit = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnCopy = new DevExpress.XtraEditors.SimpleButton();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.btnSearch = new DevExpress.XtraEditors.SimpleButton();
            this.gridBandExternal = new DevExpress.XtraGrid.Views.BandedGrid.SDGridBand();
            this.pnlDatas.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtSupplier.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtDescriptionLine2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtIdSupplier.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtId.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtDescriptionLine1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
            this.xtraTabControl1.SuspendLayout();
            this.TabPageDatas.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlCommunication)).BeginInit();
            this.groupControlCommunication.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.datGuaranteeUntil.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.datGuaranteeUntil.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.datDateOfBuying.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.datDateOfBuying.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtProducer.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtSerialnumber.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlPersonal)).BeginInit();
            this.groupControlPersonal.SuspendLayout();
            this.TabPageNotices.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtDescriptionDetails.Properties)).BeginInit();
            this.TabPagePictures.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl5)).BeginInit();
            this.panelControl5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkFitToPicture.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtPictureDescription.Properties)).BeginInit();
            this.TabPageExternalDocuments.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl6)).BeginInit();
            this.panelControl6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdExternalDocuments)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridViewExternal)).BeginInit();
            this.TabPageFreeFields.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlFreeFields)).BeginInit();
            this.pnlFreeFields.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpInfo)).BeginInit();
            this.grpInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtFreeStatus.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTotalTimeFromMovementsInHours.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBookingsFromMovementsCount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlChanges)).BeginInit();
            this.pnlChanges.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtLastUpdated.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtLastUser.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sdFreeField5.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sdFreeField4.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sdFreeField3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sdFreeField2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sdFreeField1.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // imageList1
            // 
            this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // pnlDatas
            // 
            this.pnlDatas.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlDatas.Controls.Add(this.ptxtSupplier);
            this.pnlDatas.Controls.Add(this.ptxtDescriptionLine2);
            this.pnlDatas.Controls.Add(this.lblSupplierID2);
            this.pnlDatas.Controls.Add(this.ptxtIdSupplier);
            this.pnlDatas.Controls.Add(this.ptxtId);
            this.pnlDatas.Controls.Add(this.btnSearchAdress);
            this.pnlDatas.Controls.Add(this.lblId);
            this.pnlDatas.Controls.Add(this.lblDescriptionLine2);
            this.pnlDatas.Controls.Add(this.ptxtDescriptionLine1);
            this.pnlDatas.Controls.Add(this.lblDescriptionLine1);
            this.pnlDatas.Location = new System.Drawing.Point(15, 25);
            this.pnlDatas.Name = "pnlDatas";
            this.pnlDatas.Size = new System.Drawing.Size(253, 253);
            this.pnlDatas.TabIndex = 800;
            // 
            // ptxtSupplier
            // 
            this.ptxtSupplier.DataField = "Supplier";
            this.ptxtSupplier.Location = new System.Drawing.Point(14, 228);
            this.ptxtSupplier.MaxLength = 0;
            this.ptxtSupplier.Name = "ptxtSupplier";
            this.ptxtSupplier.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtSupplier.Size = new System.Drawing.Size(209, 20);
            this.ptxtSupplier.TabIndex = 1027;
            this.ptxtSupplier.TypeCode = 0;
            this.ptxtSupplier.UseParentFont = true;
            // 
            // ptxtDescriptionLine2
            // 
            this.ptxtDescriptionLine2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.ptxtDescriptionLine2.AutoScrollBar = true;
            this.ptxtDescriptionLine2.DataField = "DescriptionLine2";
            this.ptxtDescriptionLine2.Location = new System.Drawing.Point(4, 114);
            this.ptxtDescriptionLine2.MaxLength = 0;
            this.ptxtDescriptionLine2.Name = "ptxtDescriptionLine2";
            this.ptxtDescriptionLine2.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtDescriptionLine2.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.ptxtDescriptionLine2.Size = new System.Drawing.Size(219, 62);
            this.ptxtDescriptionLine2.TabIndex = 6;
            this.ptxtDescriptionLine2.TypeCode = 0;
            this.ptxtDescriptionLine2.UseParentFont = true;
            // 
            // lblSupplierID2
            // 
            this.lblSupplierID2.BackColor = System.Drawing.Color.Transparent;
            this.lblSupplierID2.Location = new System.Drawing.Point(11, 181);
            this.lblSupplierID2.Name = "lblSupplierID2";
            this.lblSupplierID2.Size = new System.Drawing.Size(134, 18);
            this.lblSupplierID2.TabIndex = 1026;
            this.lblSupplierID2.Text = "Lieferant";
            // 
            // ptxtIdSupplier
            // 
            this.ptxtIdSupplier.DataField = "IdSupplier";
            this.ptxtIdSupplier.Location = new System.Drawing.Point(14, 203);
            this.ptxtIdSupplier.MaxLength = 0;
            this.ptxtIdSupplier.Name = "ptxtIdSupplier";
            this.ptxtIdSupplier.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtIdSupplier.Size = new System.Drawing.Size(80, 20);
            this.ptxtIdSupplier.TabIndex = 1025;
            this.ptxtIdSupplier.TypeCode = 0;
            this.ptxtIdSupplier.UseParentFont = true;
            // 
            // ptxtId
            // 
            this.ptxtId.DataField = "";
            this.ptxtId.Location = new System.Drawing.Point(4, 23);
            this.ptxtId.MaxLength = 15;
            this.ptxtId.Name = "ptxtId";
            this.ptxtId.Properties.MaxLength = 15;
            this.ptxtId.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtId.Size = new System.Drawing.Size(90, 20);
            this.ptxtId.TabIndex = 2;
            this.ptxtId.TypeCode = 0;
            this.ptxtId.UseParentFont = true;
            // 
            // btnSearchAdress
            // 
            this.btnSearchAdress.Appearance.Options.UseFont = true;
            this.btnSearchAdress.Location = new System.Drawing.Point(100, 203);
            this.btnSearchAdress.Name = "btnSearchAdress";
            this.btnSearchAdress.Size = new System.Drawing.Size(20, 20);
            toolTipTitleItem1.Text = "Lieferant suchen";
            superToolTip1.Items.Add(toolTipTitleItem1);
            this.btnSearchAdress.SuperTip = superToolTip1;
            this.btnSearchAdress.TabIndex = 1024;
            this.btnSearchAdress.TabStop = false;
            this.btnSearchAdress.Text = "...";
            this.btnSearchAdress.Click += new System.EventHandler(this.btnSearchAdress_Click);
            // 
            // lblId
            // 
            this.lblId.Location = new System.Drawing.Point(5, 6);
            this.lblId.Name = "lblId";
            this.lblId.Size = new System.Drawing.Size(65, 17);
            this.lblId.TabIndex = 27;
            this.lblId.Text = "ID";
            // 
            // lblDescriptionLine2
            // 
            this.lblDescriptionLine2.Location = new System.Drawing.Point(5, 94);
            this.lblDescriptionLine2.Name = "lblDescriptionLine2";
            this.lblDescriptionLine2.Size = new System.Drawing.Size(117, 18);
            this.lblDescriptionLine2.TabIndex = 12;
            this.lblDescriptionLine2.Text = "Kurztext 2";
            // 
            // ptxtDescriptionLine1
            // 
            this.ptxtDescriptionLine1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.ptxtDescriptionLine1.DataField = "DescriptionLine1";
            this.ptxtDescriptionLine1.Location = new System.Drawing.Point(4, 68);
            this.ptxtDescriptionLine1.MaxLength = 0;
            this.ptxtDescriptionLine1.Name = "ptxtDescriptionLine1";
            this.ptxtDescriptionLine1.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtDescriptionLine1.Size = new System.Drawing.Size(219, 20);
            this.ptxtDescriptionLine1.TabIndex = 4;
            this.ptxtDescriptionLine1.TypeCode = 0;
            this.ptxtDescriptionLine1.UseParentFont = true;
            // 
            // lblDescriptionLine1
            // 
            this.lblDescriptionLine1.Location = new System.Drawing.Point(5, 49);
            this.lblDescriptionLine1.Name = "lblDescriptionLine1";
            this.lblDescriptionLine1.Size = new System.Drawing.Size(113, 16);
            this.lblDescriptionLine1.TabIndex = 122;
            this.lblDescriptionLine1.Text = "Kurztext 1";
            // 
            // xtraTabControl1
            // 
            this.xtraTabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.xtraTabControl1.AppearancePage.Header.Options.UseFont = true;
            this.xtraTabControl1.Location = new System.Drawing.Point(0, 3);
            this.xtraTabControl1.Name = "xtraTabControl1";
            this.xtraTabControl1.SelectedTabPage = this.TabPageDatas;
            this.xtraTabControl1.Size = new System.Drawing.Size(505, 329);
            this.xtraTabControl1.TabIndex = 2;
            this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.TabPageDatas,
            this.TabPageNotices,
            this.TabPagePictures,
            this.TabPageExternalDocuments,
            this.TabPageFreeFields});
            this.xtraTabControl1.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.TabControlMain_SelectedPageChanged);
            // 
            // TabPageDatas
            // 
            this.TabPageDatas.Controls.Add(this.panelControl2);
            this.TabPageDatas.Name = "TabPageDatas";
            this.TabPageDatas.Size = new System.Drawing.Size(498, 300);
            this.TabPageDatas.Text = "Stammdaten";
            // 
            // panelControl2
            // 
            this.panelControl2.Controls.Add(this.groupControlCommunication);
            this.panelControl2.Controls.Add(this.groupControlPersonal);
            this.panelControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl2.Location = new System.Drawing.Point(0, 0);
            this.panelControl2.Name = "panelControl2";
            this.panelControl2.Size = new System.Drawing.Size(498, 300);
            this.panelControl2.TabIndex = 80;
            // 
            // groupControlCommunication
            // 
            this.groupControlCommunication.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Right)));
            this.groupControlCommunication.AppearanceCaption.Options.UseFont = true;
            this.groupControlCommunication.AppearanceCaption.Options.UseTextOptions = true;
            this.groupControlCommunication.AppearanceCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.groupControlCommunication.Controls.Add(this.pcbiInstrumentTypes);
            this.groupControlCommunication.Controls.Add(this.datGuaranteeUntil);
            this.groupControlCommunication.Controls.Add(this.datDateOfBuying);
            this.groupControlCommunication.Controls.Add(this.lblDateOfBuying);
            this.groupControlCommunication.Controls.Add(this.lblGaranteeUntil);
            this.groupControlCommunication.Controls.Add(this.ptxtProducer);
            this.groupControlCommunication.Controls.Add(this.lblProducer);
            this.groupControlCommunication.Controls.Add(this.ptxtType);
            this.groupControlCommunication.Controls.Add(this.lblType);
            this.groupControlCommunication.Controls.Add(this.ptxtSerialnumber);
            this.groupControlCommunication.Controls.Add(this.lblSerialNumber);
            this.groupControlCommunication.Controls.Add(this.label5);
            this.groupControlCommunication.Location = new System.Drawing.Point(292, 3);
            this.groupControlCommunication.Name = "groupControlCommunication";
            this.groupControlCommunication.Size = new System.Drawing.Size(191, 282);
            this.groupControlCommunication.TabIndex = 80;
            this.groupControlCommunication.Text = "Spezifikationen";
            // 
            // pcbiInstrumentTypes
            // 
            this.pcbiInstrumentTypes.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.pcbiInstrumentTypes.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pcbiInstrumentTypes.Appearance.Options.UseBackColor = true;
            this.pcbiInstrumentTypes.DataField = "IdInstrumentType";
            this.pcbiInstrumentTypes.DataSource = null;
            this.pcbiInstrumentTypes.DisplayMember = "";
            this.pcbiInstrumentTypes.Location = new System.Drawing.Point(19, 47);
            this.pcbiInstrumentTypes.Margin = new System.Windows.Forms.Padding(1);
            this.pcbiInstrumentTypes.Modified = false;
            this.pcbiInstrumentTypes.Name = "pcbiInstrumentTypes";
            this.pcbiInstrumentTypes.ReadOnly = false;
            this.pcbiInstrumentTypes.Size = new System.Drawing.Size(154, 24);
            this.pcbiInstrumentTypes.SizeCombo = ((ushort)(85));
            this.pcbiInstrumentTypes.TabIndex = 100;
            this.pcbiInstrumentTypes.UseParentFont = true;
            this.pcbiInstrumentTypes.ValueMember = "";
            this.pcbiInstrumentTypes.Text_Changed += new System.EventHandler(this.pcbiInstrumentTypes_Text_Changed);
            // 
            // datGuaranteeUntil
            // 
            this.datGuaranteeUntil.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.datGuaranteeUntil.DataField = "";
            this.datGuaranteeUntil.EditValue = null;
            this.datGuaranteeUntil.Location = new System.Drawing.Point(93, 240);
            this.datGuaranteeUntil.Modified = true;
            this.datGuaranteeUntil.Name = "datGuaranteeUntil";
            this.datGuaranteeUntil.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.datGuaranteeUntil.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.datGuaranteeUntil.Properties.DisplayFormat.FormatString = "dd.MM.yyyy";
            this.datGuaranteeUntil.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.datGuaranteeUntil.Properties.EditFormat.FormatString = "dd.MM.yyyy";
            this.datGuaranteeUntil.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.datGuaranteeUntil.Properties.Mask.EditMask = "dd.MM.yyyy";
            this.datGuaranteeUntil.Properties.ShowToday = false;
            this.datGuaranteeUntil.Properties.VistaDisplayMode = DevExpress.Utils.DefaultBoolean.True;
            this.datGuaranteeUntil.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.datGuaranteeUntil.ReadOnly = false;
            this.datGuaranteeUntil.Size = new System.Drawing.Size(79, 20);
            this.datGuaranteeUntil.TabIndex = 136;
            this.datGuaranteeUntil.UseParentFont = true;
            // 
            // datDateOfBuying
            // 
            this.datDateOfBuying.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.datDateOfBuying.DataField = "";
            this.datDateOfBuying.EditValue = null;
            this.datDateOfBuying.Location = new System.Drawing.Point(93, 210);
            this.datDateOfBuying.Modified = true;
            this.datDateOfBuying.Name = "datDateOfBuying";
            this.datDateOfBuying.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.datDateOfBuying.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.datDateOfBuying.Properties.DisplayFormat.FormatString = "dd.MM.yyyy";
            this.datDateOfBuying.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.datDateOfBuying.Properties.EditFormat.FormatString = "dd.MM.yyyy";
            this.datDateOfBuying.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.datDateOfBuying.Properties.Mask.EditMask = "dd.MM.yyyy";
            this.datDateOfBuying.Properties.ShowToday = false;
            this.datDateOfBuying.Properties.VistaDisplayMode = DevExpress.Utils.DefaultBoolean.True;
            this.datDateOfBuying.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.datDateOfBuying.ReadOnly = false;
            this.datDateOfBuying.Size = new System.Drawing.Size(79, 20);
            this.datDateOfBuying.TabIndex = 135;
            this.datDateOfBuying.UseParentFont = true;
            // 
            // lblDateOfBuying
            // 
            this.lblDateOfBuying.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblDateOfBuying.Appearance.Options.UseFont = true;
            this.lblDateOfBuying.Location = new System.Drawing.Point(20, 213);
            this.lblDateOfBuying.Name = "lblDateOfBuying";
            this.lblDateOfBuying.Size = new System.Drawing.Size(52, 13);
            this.lblDateOfBuying.TabIndex = 133;
            this.lblDateOfBuying.Text = "Kaufdatum";
            // 
            // lblGaranteeUntil
            // 
            this.lblGaranteeUntil.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblGaranteeUntil.Appearance.Options.UseFont = true;
            this.lblGaranteeUntil.Location = new System.Drawing.Point(20, 243);
            this.lblGaranteeUntil.Name = "lblGaranteeUntil";
            this.lblGaranteeUntil.Size = new System.Drawing.Size(57, 13);
            this.lblGaranteeUntil.TabIndex = 134;
            this.lblGaranteeUntil.Text = "Garantie bis";
            // 
            // ptxtProducer
            // 
            this.ptxtProducer.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.ptxtProducer.DataField = "Producer";
            this.ptxtProducer.Location = new System.Drawing.Point(18, 181);
            this.ptxtProducer.MaxLength = 0;
            this.ptxtProducer.Name = "ptxtProducer";
            this.ptxtProducer.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtProducer.Size = new System.Drawing.Size(154, 20);
            this.ptxtProducer.TabIndex = 131;
            this.ptxtProducer.TypeCode = 0;
            this.ptxtProducer.UseParentFont = true;
            // 
            // lblProducer
            // 
            this.lblProducer.Location = new System.Drawing.Point(17, 163);
            this.lblProducer.Name = "lblProducer";
            this.lblProducer.Size = new System.Drawing.Size(115, 15);
            this.lblProducer.TabIndex = 132;
            this.lblProducer.Text = "Produzent";
            // 
            // ptxtType
            // 
            this.ptxtType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.ptxtType.DataField = "Type";
            this.ptxtType.Location = new System.Drawing.Point(18, 138);
            this.ptxtType.MaxLength = 0;
            this.ptxtType.Name = "ptxtType";
            this.ptxtType.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtType.Size = new System.Drawing.Size(154, 20);
            this.ptxtType.TabIndex = 129;
            this.ptxtType.TypeCode = 0;
            this.ptxtType.UseParentFont = true;
            // 
            // lblType
            // 
            this.lblType.Location = new System.Drawing.Point(18, 120);
            this.lblType.Name = "lblType";
            this.lblType.Size = new System.Drawing.Size(118, 15);
            this.lblType.TabIndex = 130;
            this.lblType.Text = "Type";
            // 
            // ptxtSerialnumber
            // 
            this.ptxtSerialnumber.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.ptxtSerialnumber.DataField = "SerialNumber";
            this.ptxtSerialnumber.Location = new System.Drawing.Point(19, 93);
            this.ptxtSerialnumber.MaxLength = 0;
            this.ptxtSerialnumber.Name = "ptxtSerialnumber";
            this.ptxtSerialnumber.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtSerialnumber.Size = new System.Drawing.Size(154, 20);
            this.ptxtSerialnumber.TabIndex = 127;
            this.ptxtSerialnumber.TypeCode = 0;
            this.ptxtSerialnumber.UseParentFont = true;
            // 
            // lblSerialNumber
            // 
            this.lblSerialNumber.Location = new System.Drawing.Point(18, 75);
            this.lblSerialNumber.Name = "lblSerialNumber";
            this.lblSerialNumber.Size = new System.Drawing.Size(120, 15);
            this.lblSerialNumber.TabIndex = 128;
            this.lblSerialNumber.Text = "Seriennummer";
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(18, 27);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(104, 17);
            this.label5.TabIndex = 126;
            this.label5.Text = "Gerätetyp";
            // 
            // groupControlPersonal
            // 
            this.groupControlPersonal.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.groupControlPersonal.AppearanceCaption.Options.UseFont = true;
            this.groupControlPersonal.AppearanceCaption.Options.UseTextOptions = true;
            this.groupControlPersonal.AppearanceCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.groupControlPersonal.Controls.Add(this.pnlDatas);
            this.groupControlPersonal.Location = new System.Drawing.Point(13, 3);
            this.groupControlPersonal.Name = "groupControlPersonal";
            this.groupControlPersonal.Size = new System.Drawing.Size(273, 282);
            this.groupControlPersonal.TabIndex = 79;
            this.groupControlPersonal.Text = "Allgemeines";
            // 
            // TabPageNotices
            // 
            this.TabPageNotices.Controls.Add(this.panelControl1);
            this.TabPageNotices.Name = "TabPageNotices";
            this.TabPageNotices.Size = new System.Drawing.Size(498, 300);
            this.TabPageNotices.Text = "Notizen";
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.ptxtDescriptionDetails);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl1.Location = new System.Drawing.Point(0, 0);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(498, 300);
            this.panelControl1.TabIndex = 0;
            // 
            // ptxtDescriptionDetails
            // 
            this.ptxtDescriptionDetails.AutoScrollBar = true;
            this.ptxtDescriptionDetails.DataField = "DescriptionDetails";
            this.ptxtDescriptionDetails.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ptxtDescriptionDetails.Location = new System.Drawing.Point(2, 2);
            this.ptxtDescriptionDetails.MaxLength = 0;
            this.ptxtDescriptionDetails.Name = "ptxtDescriptionDetails";
            this.ptxtDescriptionDetails.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtDescriptionDetails.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.ptxtDescriptionDetails.Size = new System.Drawing.Size(494, 296);
            this.ptxtDescriptionDetails.TabIndex = 100;
            this.ptxtDescriptionDetails.TypeCode = 0;
            this.ptxtDescriptionDetails.UseParentFont = true;
            // 
            // TabPagePictures
            // 
            this.TabPagePictures.Controls.Add(this.panelControl5);
            this.TabPagePictures.Name = "TabPagePictures";
            this.TabPagePictures.Size = new System.Drawing.Size(498, 300);
            this.TabPagePictures.Text = "Bilder";
            // 
            // panelControl5
            // 
            this.panelControl5.Controls.Add(this.psPictureBox1);
            this.panelControl5.Controls.Add(this.lblPicturePath);
            this.panelControl5.Controls.Add(this.chkFitToPicture);
            this.panelControl5.Controls.Add(this.cmdPreviousPicture);
            this.panelControl5.Controls.Add(this.lblPictureIndex);
            this.panelControl5.Controls.Add(this.lblPictureDescription);
            this.panelControl5.Controls.Add(this.cmdRemovePicture);
            this.panelControl5.Controls.Add(this.ptxtPictureDescription);
            this.panelControl5.Controls.Add(this.cmdAddPicture);
            this.panelControl5.Controls.Add(this.cmdSavePicture);
            this.panelControl5.Controls.Add(this.cmdNextPicture);
            this.panelControl5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl5.Location = new System.Drawing.Point(0, 0);
            this.panelControl5.Name = "panelControl5";
            this.panelControl5.Size = new System.Drawing.Size(498, 300);
            this.panelControl5.TabIndex = 922;
            // 
            // psPictureBox1
            // 
            this.psPictureBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.psPictureBox1.BackColor = System.Drawing.Color.White;
            this.psPictureBox1.Image = null;
            this.psPictureBox1.ImageSizeMode = 1;
            this.psPictureBox1.Location = new System.Drawing.Point(26, 21);
            this.psPictureBox1.Name = "psPictureBox1";
            this.psPictureBox1.Size = new System.Drawing.Size(231, 224);
            this.psPictureBox1.TabIndex = 910;
            this.psPictureBox1.Transparent = false;
            // 
            // lblPicturePath
            // 
            this.lblPicturePath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lblPicturePath.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblPicturePath.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblPicturePath.Location = new System.Drawing.Point(26, 251);
            this.lblPicturePath.Name = "lblPicturePath";
            this.lblPicturePath.Size = new System.Drawing.Size(231, 16);
            this.lblPicturePath.TabIndex = 914;
            // 
            // chkFitToPicture
            // 
            this.chkFitToPicture.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.chkFitToPicture.EditValue = true;
            this.chkFitToPicture.Location = new System.Drawing.Point(26, 268);
            this.chkFitToPicture.Name = "chkFitToPicture";
            this.chkFitToPicture.Properties.Appearance.Options.UseFont = true;
            this.chkFitToPicture.Properties.Caption = "  Größe an Bildrahmen anpassen";
            this.chkFitToPicture.Size = new System.Drawing.Size(262, 19);
            this.chkFitToPicture.TabIndex = 920;
            this.chkFitToPicture.TabStop = false;
            this.chkFitToPicture.CheckedChanged += new System.EventHandler(this.chkFitToPicture_CheckedChanged);
            // 
            // cmdPreviousPicture
            // 
            this.cmdPreviousPicture.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdPreviousPicture.Appearance.Options.UseFont = true;
            this.cmdPreviousPicture.Location = new System.Drawing.Point(303, 24);
            this.cmdPreviousPicture.Name = "cmdPreviousPicture";
            this.cmdPreviousPicture.Size = new System.Drawing.Size(24, 25);
            this.cmdPreviousPicture.TabIndex = 918;
            this.cmdPreviousPicture.TabStop = false;
            this.cmdPreviousPicture.Text = "<";
            this.cmdPreviousPicture.Click += new System.EventHandler(this.cmdPreviousPicture_Click);
            // 
            // lblPictureIndex
            // 
            this.lblPictureIndex.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblPictureIndex.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblPictureIndex.Location = new System.Drawing.Point(333, 24);
            this.lblPictureIndex.Name = "lblPictureIndex";
            this.lblPictureIndex.Size = new System.Drawing.Size(114, 25);
            this.lblPictureIndex.TabIndex = 915;
            this.lblPictureIndex.Text = "Bild 0 von 0";
            this.lblPictureIndex.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblPictureDescription
            // 
            this.lblPictureDescription.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblPictureDescription.Location = new System.Drawing.Point(306, 63);
            this.lblPictureDescription.Name = "lblPictureDescription";
            this.lblPictureDescription.Size = new System.Drawing.Size(171, 17);
            this.lblPictureDescription.TabIndex = 916;
            this.lblPictureDescription.Text = "Bildbeschreibung :";
            // 
            // cmdRemovePicture
            // 
            this.cmdRemovePicture.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdRemovePicture.Appearance.Options.UseFont = true;
            this.cmdRemovePicture.Location = new System.Drawing.Point(303, 254);
            this.cmdRemovePicture.Name = "cmdRemovePicture";
            this.cmdRemovePicture.Size = new System.Drawing.Size(174, 25);
            this.cmdRemovePicture.TabIndex = 911;
            this.cmdRemovePicture.TabStop = false;
            this.cmdRemovePicture.Text = "Bild entfernen";
            this.cmdRemovePicture.Click += new System.EventHandler(this.cmdRemovePicture_Click);
            // 
            // ptxtPictureDescription
            // 
            this.ptxtPictureDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Right)));
            this.ptxtPictureDescription.AutoScrollBar = false;
            this.ptxtPictureDescription.DataField = "";
            this.ptxtPictureDescription.Location = new System.Drawing.Point(303, 83);
            this.ptxtPictureDescription.MaxLength = 0;
            this.ptxtPictureDescription.Name = "ptxtPictureDescription";
            this.ptxtPictureDescription.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtPictureDescription.Size = new System.Drawing.Size(174, 103);
            this.ptxtPictureDescription.TabIndex = 917;
            this.ptxtPictureDescription.TypeCode = 0;
            this.ptxtPictureDescription.UseParentFont = true;
            // 
            // cmdAddPicture
            // 
            this.cmdAddPicture.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdAddPicture.Appearance.Options.UseFont = true;
            this.cmdAddPicture.Location = new System.Drawing.Point(303, 192);
            this.cmdAddPicture.Name = "cmdAddPicture";
            this.cmdAddPicture.Size = new System.Drawing.Size(174, 25);
            this.cmdAddPicture.TabIndex = 912;
            this.cmdAddPicture.Text = "Bild hinzufügen";
            this.cmdAddPicture.Click += new System.EventHandler(this.cmdAddPicture_Click);
            // 
            // cmdSavePicture
            // 
            this.cmdSavePicture.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdSavePicture.Appearance.Options.UseFont = true;
            this.cmdSavePicture.Location = new System.Drawing.Point(303, 223);
            this.cmdSavePicture.Name = "cmdSavePicture";
            this.cmdSavePicture.Size = new System.Drawing.Size(174, 25);
            this.cmdSavePicture.TabIndex = 913;
            this.cmdSavePicture.Text = "Bild Speichern";
            this.cmdSavePicture.Click += new System.EventHandler(this.cmdSavePicture_Click);
            // 
            // cmdNextPicture
            // 
            this.cmdNextPicture.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdNextPicture.Appearance.Options.UseFont = true;
            this.cmdNextPicture.Location = new System.Drawing.Point(453, 24);
            this.cmdNextPicture.Name = "cmdNextPicture";
            this.cmdNextPicture.Size = new System.Drawing.Size(24, 25);
            this.cmdNextPicture.TabIndex = 919;
            this.cmdNextPicture.TabStop = false;
            this.cmdNextPicture.Text = ">";
            this.cmdNextPicture.Click += new System.EventHandler(this.cmdNextPicture_Click);
            // 
            // TabPageExternalDocuments
            // 
            this.TabPageExternalDocuments.Controls.Add(this.panelControl6);
            this.TabPageExternalDocuments.Name = "TabPageExternalDocuments";
            this.TabPageExternalDocuments.Size = new System.Drawing.Size(498, 300);
            this.TabPageExternalDocuments.Text = "Ext. Dokumente";
            // 
            // panelControl6
            // 
            this.panelControl6.Controls.Add(this.btnScanner);
            this.panelControl6.Controls.Add(this.btnDelete1);
            this.panelControl6.Controls.Add(this.btnEdit1);
            this.panelControl6.Controls.Add(this.btnNew1);
            this.panelControl6.Controls.Add(this.grdExternalDocuments);
            this.panelControl6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl6.Location = new System.Drawing.Point(0, 0);
            this.panelControl6.Name = "panelControl6";
            this.panelControl6.Size = new System.Drawing.Size(498, 300);
            this.panelControl6.TabIndex = 1;
            // 
            // btnScanner
            // 
            this.btnScanner.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnScanner.Location = new System.Drawing.Point(408, 273);
            this.btnScanner.Name = "btnScanner";
            this.btnScanner.Size = new System.Drawing.Size(22, 22);
            toolTipTitleItem2.Text = "Neue Datei von Scanner";
            toolTipItem1.LeftIndent = 6;
            toolTipItem1.Text = "wahlweise mit Texterkennung (OCR)";
            superToolTip2.Items.Add(toolTipTitleItem2);
            superToolTip2.Items.Add(toolTipItem1);
            this.btnScanner.SuperTip = superToolTip2;
            this.btnScanner.TabIndex = 116;
            this.btnScanner.TabStop = false;
            this.btnScanner.Click += new System.EventHandler(this.btnScanner_Click);
            // 
            // btnDelete1
            // 
            this.btnDelete1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDelete1.Location = new System.Drawing.Point(464, 273);
            this.btnDelete1.Name = "btnDelete1";
            this.btnDelete1.Size = new System.Drawing.Size(22, 22);
            toolTipTitleItem3.Text = "Löschen";
            superToolTip3.Items.Add(toolTipTitleItem3);
            this.btnDelete1.SuperTip = superToolTip3;
            this.btnDelete1.TabIndex = 115;
            this.btnDelete1.TabStop = false;
            this.btnDelete1.Click += new System.EventHandler(this.btnDelete1_Click);
            // 
            // btnEdit1
            // 
            this.btnEdit1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnEdit1.Location = new System.Drawing.Point(436, 273);
            this.btnEdit1.Name = "btnEdit1";
            this.btnEdit1.Size = new System.Drawing.Size(22, 22);
            toolTipTitleItem4.Text = "Bearbeiten";
            superToolTip4.Items.Add(toolTipTitleItem4);
            this.btnEdit1.SuperTip = superToolTip4;
            this.btnEdit1.TabIndex = 114;
            this.btnEdit1.TabStop = false;
            this.btnEdit1.Click += new System.EventHandler(this.btnEdit1_Click);
            // 
            // btnNew1
            // 
            this.btnNew1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnNew1.Location = new System.Drawing.Point(380, 273);
            this.btnNew1.Name = "btnNew1";
            this.btnNew1.Size = new System.Drawing.Size(22, 22);
            toolTipTitleItem5.Text = "Neu";
            superToolTip5.Items.Add(toolTipTitleItem5);
            this.btnNew1.SuperTip = superToolTip5;
            this.btnNew1.TabIndex = 113;
            this.btnNew1.TabStop = false;
            this.btnNew1.Click += new System.EventHandler(this.btnNew1_Click);
            // 
            // grdExternalDocuments
            // 
            this.grdExternalDocuments.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.grdExternalDocuments.Location = new System.Drawing.Point(7, 7);
            this.grdExternalDocuments.MainView = this.GridViewExternal;
            this.grdExternalDocuments.Name = "grdExternalDocuments";
            this.grdExternalDocuments.Size = new System.Drawing.Size(483, 262);
            this.grdExternalDocuments.TabIndex = 11;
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
            // TabPageFreeFields
            // 
            this.TabPageFreeFields.Controls.Add(this.pnlFreeFields);
            this.TabPageFreeFields.Name = "TabPageFreeFields";
            this.TabPageFreeFields.Size = new System.Drawing.Size(498, 300);
            this.TabPageFreeFields.Text = "freie Felder";
            // 
            // pnlFreeFields
            // 
            this.pnlFreeFields.Controls.Add(this.grpInfo);
            this.pnlFreeFields.Controls.Add(this.pnlChanges);
            this.pnlFreeFields.Controls.Add(this.lblFreeTextField5);
            this.pnlFreeFields.Controls.Add(this.sdFreeField5);
            this.pnlFreeFields.Controls.Add(this.lblFreeTextField4);
            this.pnlFreeFields.Controls.Add(this.sdFreeField4);
            this.pnlFreeFields.Controls.Add(this.lblFreeTextField3);
            this.pnlFreeFields.Controls.Add(this.sdFreeField3);
            this.pnlFreeFields.Controls.Add(this.lblFreeTextField2);
            this.pnlFreeFields.Controls.Add(this.sdFreeField2);
            this.pnlFreeFields.Controls.Add(this.lblFreeTextField1);
            this.pnlFreeFields.Controls.Add(this.sdFreeField1);
            this.pnlFreeFields.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlFreeFields.Location = new System.Drawing.Point(0, 0);
            this.pnlFreeFields.Name = "pnlFreeFields";
            this.pnlFreeFields.Size = new System.Drawing.Size(498, 300);
            this.pnlFreeFields.TabIndex = 0;
            // 
            // grpInfo
            // 
            this.grpInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.grpInfo.AppearanceCaption.Options.UseFont = true;
            this.grpInfo.AppearanceCaption.Options.UseTextOptions = true;
            this.grpInfo.AppearanceCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.grpInfo.Controls.Add(this.txtFreeStatus);
            this.grpInfo.Controls.Add(this.label1);
            this.grpInfo.Controls.Add(this.txtTotalTimeFromMovementsInHours);
            this.grpInfo.Controls.Add(this.label13);
            this.grpInfo.Controls.Add(this.txtBookingsFromMovementsCount);
            this.grpInfo.Controls.Add(this.label7);
            this.grpInfo.Location = new System.Drawing.Point(324, 83);
            this.grpInfo.Name = "grpInfo";
            this.grpInfo.Size = new System.Drawing.Size(147, 176);
            this.grpInfo.TabIndex = 1083;
            this.grpInfo.Text = "Informationen";
            // 
            // txtFreeStatus
            // 
            this.txtFreeStatus.DataField = "";
            this.txtFreeStatus.Location = new System.Drawing.Point(10, 131);
            this.txtFreeStatus.MaxLength = 0;
            this.txtFreeStatus.Name = "txtFreeStatus";
            this.txtFreeStatus.Properties.Appearance.Options.UseTextOptions = true;
            this.txtFreeStatus.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.txtFreeStatus.Properties.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.txtFreeStatus.Properties.NullValuePromptAlwaysVisible = false;
            this.txtFreeStatus.Properties.ReadOnly = true;
            this.txtFreeStatus.Size = new System.Drawing.Size(99, 20);
            this.txtFreeStatus.TabIndex = 154;
            this.txtFreeStatus.TypeCode = 0;
            this.txtFreeStatus.UseParentFont = true;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(7, 114);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(135, 17);
            this.label1.TabIndex = 153;
            this.label1.Text = "derzeit";
            // 
            // txtTotalTimeFromMovementsInHours
            // 
            this.txtTotalTimeFromMovementsInHours.DataField = "";
            this.txtTotalTimeFromMovementsInHours.Location = new System.Drawing.Point(10, 89);
            this.txtTotalTimeFromMovementsInHours.MaxLength = 0;
            this.txtTotalTimeFromMovementsInHours.Name = "txtTotalTimeFromMovementsInHours";
            this.txtTotalTimeFromMovementsInHours.Properties.NullValuePromptAlwaysVisible = false;
            this.txtTotalTimeFromMovementsInHours.Properties.ReadOnly = true;
            this.txtTotalTimeFromMovementsInHours.Size = new System.Drawing.Size(99, 20);
            this.txtTotalTimeFromMovementsInHours.TabIndex = 152;
            this.txtTotalTimeFromMovementsInHours.TypeCode = 0;
            this.txtTotalTimeFromMovementsInHours.UseParentFont = true;
            // 
            // label13
            // 
            this.label13.Location = new System.Drawing.Point(6, 72);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(135, 17);
            this.label13.TabIndex = 151;
            this.label13.Text = "Gesamtstunden gebucht";
            // 
            // txtBookingsFromMovementsCount
            // 
            this.txtBookingsFromMovementsCount.DataField = "";
            this.txtBookingsFromMovementsCount.Location = new System.Drawing.Point(10, 45);
            this.txtBookingsFromMovementsCount.MaxLength = 0;
            this.txtBookingsFromMovementsCount.Name = "txtBookingsFromMovementsCount";
            this.txtBookingsFromMovementsCount.Properties.NullValuePromptAlwaysVisible = false;
            this.txtBookingsFromMovementsCount.Properties.ReadOnly = true;
            this.txtBookingsFromMovementsCount.Size = new System.Drawing.Size(99, 20);
            this.txtBookingsFromMovementsCount.TabIndex = 150;
            this.txtBookingsFromMovementsCount.TypeCode = 0;
            this.txtBookingsFromMovementsCount.UseParentFont = true;
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(7, 28);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(135, 17);
            this.label7.TabIndex = 149;
            this.label7.Text = "Anzahl Buchungen";
            // 
            // pnlChanges
            // 
            this.pnlChanges.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlChanges.Controls.Add(this.ptxtLastUpdated);
            this.pnlChanges.Controls.Add(this.ptxtLastUser);
            this.pnlChanges.Controls.Add(this.label2);
            this.pnlChanges.Location = new System.Drawing.Point(324, 18);
            this.pnlChanges.Name = "pnlChanges";
            this.pnlChanges.Size = new System.Drawing.Size(147, 59);
            this.pnlChanges.TabIndex = 1081;
            // 
            // ptxtLastUpdated
            // 
            this.ptxtLastUpdated.DataField = "LastUpdated";
            this.ptxtLastUpdated.Location = new System.Drawing.Point(65, 29);
            this.ptxtLastUpdated.MaxLength = 0;
            this.ptxtLastUpdated.Name = "ptxtLastUpdated";
            this.ptxtLastUpdated.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.ptxtLastUpdated.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtLastUpdated.Properties.ReadOnly = true;
            this.ptxtLastUpdated.Size = new System.Drawing.Size(76, 20);
            this.ptxtLastUpdated.TabIndex = 1024;
            this.ptxtLastUpdated.TypeCode = 0;
            this.ptxtLastUpdated.UseParentFont = true;
            // 
            // ptxtLastUser
            // 
            this.ptxtLastUser.DataField = "LastUser";
            this.ptxtLastUser.Location = new System.Drawing.Point(8, 29);
            this.ptxtLastUser.MaxLength = 0;
            this.ptxtLastUser.Name = "ptxtLastUser";
            this.ptxtLastUser.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.ptxtLastUser.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtLastUser.Properties.ReadOnly = true;
            this.ptxtLastUser.Size = new System.Drawing.Size(51, 20);
            this.ptxtLastUser.TabIndex = 71;
            this.ptxtLastUser.TypeCode = 0;
            this.ptxtLastUser.UseParentFont = true;
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Location = new System.Drawing.Point(5, 6);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(136, 14);
            this.label2.TabIndex = 1023;
            this.label2.Text = "Letzte Änderung";
            // 
            // lblFreeTextField5
            // 
            this.lblFreeTextField5.Location = new System.Drawing.Point(10, 131);
            this.lblFreeTextField5.Name = "lblFreeTextField5";
            this.lblFreeTextField5.Size = new System.Drawing.Size(127, 18);
            this.lblFreeTextField5.TabIndex = 1080;
            this.lblFreeTextField5.Text = "Freies Feld 5";
            this.lblFreeTextField5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // sdFreeField5
            // 
            this.sdFreeField5.DataField = "FreeTextField5";
            this.sdFreeField5.Location = new System.Drawing.Point(143, 131);
            this.sdFreeField5.MaxLength = 0;
            this.sdFreeField5.Name = "sdFreeField5";
            this.sdFreeField5.Properties.Appearance.Options.UseTextOptions = true;
            this.sdFreeField5.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.sdFreeField5.Properties.NullValuePromptAlwaysVisible = false;
            this.sdFreeField5.Size = new System.Drawing.Size(164, 20);
            this.sdFreeField5.TabIndex = 1079;
            this.sdFreeField5.TypeCode = 0;
            this.sdFreeField5.UseParentFont = true;
            // 
            // lblFreeTextField4
            // 
            this.lblFreeTextField4.Location = new System.Drawing.Point(10, 103);
            this.lblFreeTextField4.Name = "lblFreeTextField4";
            this.lblFreeTextField4.Size = new System.Drawing.Size(127, 18);
            this.lblFreeTextField4.TabIndex = 1078;
            this.lblFreeTextField4.Text = "Freies Feld 4";
            this.lblFreeTextField4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // sdFreeField4
            // 
            this.sdFreeField4.DataField = "FreeTextField4";
            this.sdFreeField4.Location = new System.Drawing.Point(143, 103);
            this.sdFreeField4.MaxLength = 0;
            this.sdFreeField4.Name = "sdFreeField4";
            this.sdFreeField4.Properties.Appearance.Options.UseTextOptions = true;
            this.sdFreeField4.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.sdFreeField4.Properties.NullValuePromptAlwaysVisible = false;
            this.sdFreeField4.Size = new System.Drawing.Size(164, 20);
            this.sdFreeField4.TabIndex = 1077;
            this.sdFreeField4.TypeCode = 0;
            this.sdFreeField4.UseParentFont = true;
            // 
            // lblFreeTextField3
            // 
            this.lblFreeTextField3.Location = new System.Drawing.Point(10, 75);
            this.lblFreeTextField3.Name = "lblFreeTextField3";
            this.lblFreeTextField3.Size = new System.Drawing.Size(127, 18);
            this.lblFreeTextField3.TabIndex = 1076;
            this.lblFreeTextField3.Text = "Freies Feld 3";
            this.lblFreeTextField3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // sdFreeField3
            // 
            this.sdFreeField3.DataField = "FreeTextField3";
            this.sdFreeField3.Location = new System.Drawing.Point(143, 75);
            this.sdFreeField3.MaxLength = 0;
            this.sdFreeField3.Name = "sdFreeField3";
            this.sdFreeField3.Properties.Appearance.Options.UseTextOptions = true;
            this.sdFreeField3.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.sdFreeField3.Properties.NullValuePromptAlwaysVisible = false;
            this.sdFreeField3.Size = new System.Drawing.Size(164, 20);
            this.sdFreeField3.TabIndex = 1075;
            this.sdFreeField3.TypeCode = 0;
            this.sdFreeField3.UseParentFont = true;
            // 
            // lblFreeTextField2
            // 
            this.lblFreeTextField2.Location = new System.Drawing.Point(10, 47);
            this.lblFreeTextField2.Name = "lblFreeTextField2";
            this.lblFreeTextField2.Size = new System.Drawing.Size(127, 18);
            this.lblFreeTextField2.TabIndex = 1074;
            this.lblFreeTextField2.Text = "Freies Feld 2";
            this.lblFreeTextField2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // sdFreeField2
            // 
            this.sdFreeField2.DataField = "FreeTextField2";
            this.sdFreeField2.Location = new System.Drawing.Point(143, 47);
            this.sdFreeField2.MaxLength = 0;
            this.sdFreeField2.Name = "sdFreeField2";
            this.sdFreeField2.Properties.Appearance.Options.UseTextOptions = true;
            this.sdFreeField2.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.sdFreeField2.Properties.NullValuePromptAlwaysVisible = false;
            this.sdFreeField2.Size = new System.Drawing.Size(164, 20);
            this.sdFreeField2.TabIndex = 1073;
            this.sdFreeField2.TypeCode = 0;
            this.sdFreeField2.UseParentFont = true;
            // 
            // lblFreeTextField1
            // 
            this.lblFreeTextField1.Location = new System.Drawing.Point(10, 19);
            this.lblFreeTextField1.Name = "lblFreeTextField1";
            this.lblFreeTextField1.Size = new System.Drawing.Size(127, 18);
            this.lblFreeTextField1.TabIndex = 1072;
            this.lblFreeTextField1.Text = "Freies Feld 1";
            this.lblFreeTextField1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // sdFreeField1
            // 
            this.sdFreeField1.DataField = "FreeTextField1";
            this.sdFreeField1.Location = new System.Drawing.Point(143, 19);
            this.sdFreeField1.MaxLength = 0;
            this.sdFreeField1.Name = "sdFreeField1";
            this.sdFreeField1.Properties.Appearance.Options.UseTextOptions = true;
            this.sdFreeField1.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.sdFreeField1.Properties.NullValuePromptAlwaysVisible = false;
            this.sdFreeField1.Size = new System.Drawing.Size(164, 20);
            this.sdFreeField1.TabIndex = 1071;
            this.sdFreeField1.TypeCode = 0;
            this.sdFreeField1.UseParentFont = true;
            // 
            // btnDelete
            // 
            this.btnDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDelete.Location = new System.Drawing.Point(327, 337);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem6.Text = "Löschen";
            superToolTip6.Items.Add(toolTipTitleItem6);
            this.btnDelete.SuperTip = superToolTip6;
            this.btnDelete.TabIndex = 867;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnCheck
            // 
            this.btnCheck.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCheck.Location = new System.Drawing.Point(407, 337);
            this.btnCheck.Name = "btnCheck";
            this.btnCheck.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem7.Text = "Übernehmen";
            superToolTip7.Items.Add(toolTipTitleItem7);
            this.btnCheck.SuperTip = superToolTip7;
            this.btnCheck.TabIndex = 864;
            this.btnCheck.Click += new System.EventHandler(this.btnCheck_Click);
            // 
            // btnNext
            // 
            this.btnNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnNext.Location = new System.Drawing.Point(109, 337);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem8.Text = "nächster Datensatz";
            superToolTip8.Items.Add(toolTipTitleItem8);
            this.btnNext.SuperTip = superToolTip8;
            this.btnNext.TabIndex = 863;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // btnPrevious
            // 
            this.btnPrevious.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnPrevious.Location = new System.Drawing.Point(11, 337);
            this.btnPrevious.Name = "btnPrevious";
            this.btnPrevious.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem9.Text = "vorheriger Datensatz";
            superToolTip9.Items.Add(toolTipTitleItem9);
            this.btnPrevious.SuperTip = superToolTip9;
            this.btnPrevious.TabIndex = 862;
            this.btnPrevious.Click += new System.EventHandler(this.btnPrevious_Click);
            // 
            // btnNew
            // 
            this.btnNew.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnNew.Location = new System.Drawing.Point(190, 337);
            this.btnNew.Name = "btnNew";
            this.btnNew.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem10.Text = "Neu";
            superToolTip10.Items.Add(toolTipTitleItem10);
            this.btnNew.SuperTip = superToolTip10;
            this.btnNew.TabIndex = 861;
            this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
            // 
            // btnEdit
            // 
            this.btnEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnEdit.Location = new System.Drawing.Point(236, 337);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem11.Text = "Bearbeiten";
            superToolTip11.Items.Add(toolTipTitleItem11);
            this.btnEdit.SuperTip = superToolTip11;
            this.btnEdit.TabIndex = 860;
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.Location = new System.Drawing.Point(453, 337);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem12.Text = "Abbrechen";
            superToolTip12.Items.Add(toolTipTitleItem12);
            this.btnCancel.SuperTip = superToolTip12;
            this.btnCancel.TabIndex = 858;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnCopy
            // 
            this.btnCopy.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCopy.Location = new System.Drawing.Point(281, 337);
            this.btnCopy.Name = "btnCopy";
            this.btnCopy.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem13.Text = "Kopieren";
            superToolTip13.Items.Add(toolTipTitleItem13);
            this.btnCopy.SuperTip = superToolTip13;
            this.btnCopy.TabIndex = 868;
            this.btnCopy.Click += new System.EventHandler(this.btnCopy_Click);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // btnSearch
            // 
            this.btnSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnSearch.Location = new System.Drawing.Point(60, 337);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem14.Text = "Suchen";
            superToolTip14.Items.Add(toolTipTitleItem14);
            this.btnSearch.SuperTip = superToolTip14;
            this.btnSearch.TabIndex = 2021;
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // gridBandExternal
            // 
            this.gridBandExternal.Name = "gridBandExternal";
            // 
            // frmInstruments
            // 
            this.ClientSize = new System.Drawing.Size(505, 382);
            this.Controls.Add(this.btnSearch);
            this.Controls.Add(this.btnCopy);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.btnCheck);
            this.Controls.Add(this.btnNext);
            this.Controls.Add(this.btnPrevious);
            this.Controls.Add(this.btnNew);
            this.Controls.Add(this.btnEdit);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.xtraTabControl1);
            this.KeyPreview = true;
            this.Name = "frmInstruments";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Geräte";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.frmInstruments_Closing);
            this.Load += new System.EventHandler(this.frmInstruments_Load);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmInstruments_HelpRequested);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmInstruments_KeyDown);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.frmInstruments_KeyUp);
            this.pnlDatas.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ptxtSupplier.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtDescriptionLine2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtIdSupplier.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtId.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtDescriptionLine1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
            this.xtraTabControl1.ResumeLayout(false);
            this.TabPageDatas.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupControlCommunication)).EndInit();
            this.groupControlCommunication.ResumeLayout(false);
            this.groupControlCommunication.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.datGuaranteeUntil.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.datGuaranteeUntil.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.datDateOfBuying.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.datDateOfBuying.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtProducer.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtSerialnumber.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlPersonal)).EndInit();
            this.groupControlPersonal.ResumeLayout(false);
            this.TabPageNotices.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ptxtDescriptionDetails.Properties)).EndInit();
            this.TabPagePictures.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl5)).EndInit();
            this.panelControl5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkFitToPicture.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtPictureDescription.Properties)).EndInit();
            this.TabPageExternalDocuments.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl6)).EndInit();
            this.panelControl6.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdExternalDocuments)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridViewExternal)).EndInit();
            this.TabPageFreeFields.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlFreeFields)).EndInit();
            this.pnlFreeFields.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grpInfo)).EndInit();
            this.grpInfo.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtFreeStatus.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTotalTimeFromMovementsInHours.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBookingsFromMovementsCount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlChanges)).EndInit();
            this.pnlChanges.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ptxtLastUpdated.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtLastUser.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sdFreeField5.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sdFreeField4.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sdFreeField3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sdFreeField2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sdFreeField1.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
