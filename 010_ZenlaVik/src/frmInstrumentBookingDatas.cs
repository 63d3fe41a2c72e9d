/*
 * Shows and edits one booking of an instrument or an object, held in the Instruments_Movements
 * record passed to the constructor. On Load the record's values go into the controls. Search
 * dialogs fill in the instrument or object, an optional referenced document and an address.
 * RecordUpdate writes the controls back and saves when the user clicks OK, presses Ctrl+S or Page
 * Down, or answers Yes on closing. A second tab lists the file attachments stored for the record's
 * table and IdAuto; files can be linked from disk or a scanner, opened, edited, freed or deleted.
 * Linking needs a stored IdAuto, so GetCurrentIdAuto saves a new record first.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using ZallaFen;
using ZallaFen.Controls;
using ZallaFen.Controls.IO;
using ZenlaVik.Tables;
using SDGridHelper = ZallaFen.SDGridHelper;
using ZallaFen.Tables;
using System.IO;
using ZenlaVik.Invoice;
using DevExpress.XtraScheduler.Drawing;
using FENTEVO;
using SDScanner;
using SDImages;
using ZallaFen.IDSConnect;
using ZallaFen.DBConnection;

namespace ZenlaVik
{
	/// <summary>
	/// Zusammenfassung für frmInstrumentBookingDatas.
	/// </summary>
	public class frmInstrumentBookingDatas : XtraForm
	{
		#region Declarations

        /// <summary>
        /// Set to true only after RecordUpdate has called Update without an exception. While it is
        /// false and the record is updateable, CancelEdit asks whether to save on closing. It is
        /// public, so the caller can read it after the dialog closes.
        /// </summary>
        public bool mbRecordUpdated;

		/// <summary>
		/// Used only by ReadAndDisplayInstrument to fill the two name labels; RecordUpdate checks
		/// the instrument with its own new Instruments object.
		/// </summary>
		private Instruments mclsInstruments;
		/// <summary>
		/// The booking being edited, kept as passed to the constructor. DisplayAtForm fills the
		/// controls from it, and AcceptFromForm, the explicit assignments in RecordUpdate and
		/// Update write back into it.
		/// </summary>
		private Instruments_Movements mclsMovements;
		/// <summary>
		/// Created in the constructor for the movement's ReferToIdCompany with document type 0.
		/// btnSearchDoc_Click replaces it with one for the chosen company and type. Its
		/// FileAttachments member is also the object the context menu handlers read lock state
		/// from.
		/// </summary>
		private DocsMerchandise mclsDocs;
        /// <summary>
        /// Used only by ShowAdress to check that the entered address id exists before the address
        /// form opens.
        /// </summary>
        private Adress mclsAdress;

		/// <summary>
		/// Supplies the connection, user data, ini switches, the exception handler and the message
		/// dialogs that every routine here relies on.
		/// </summary>
		private AppSettings mclsAppSettings;

		private System.Windows.Forms.Label lblDateBegin;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.SimpleButton btnOk;
        private DevExpress.XtraEditors.GroupControl fraRelation;
        private DevExpress.XtraEditors.SimpleButton btnSearchDoc;
        private SDTextBox ptxtReferToIdDoc;
		private System.Windows.Forms.Label lblIdDoc;
		private SDTextBox ptxtReferToIdCompany;
        private SDCombiBox pcbiStatusTypes;
        private System.Windows.Forms.Label lblWageType;
        private DevExpress.XtraEditors.RadioGroup radioGroupVerweis;
        private DevExpress.XtraEditors.GroupControl groupControlDatas;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private SDDateTimePicker pteDatBegin;
        private SDDateTimePicker pteDatEnd;
        private System.Windows.Forms.Label label1;
        private DevExpress.XtraEditors.SimpleButton btnSearchInstrument;
        private SDTextBox ptxtIdInstrument;
        private System.Windows.Forms.Label ptxtInstrumentName1;
        private System.Windows.Forms.Label ptxtInstrumentName2;
        private SDCheckBox pchkCompletelyProcessed;
		private System.Windows.Forms.Label ptxtAdressName2;
		private System.Windows.Forms.Label ptxtAdressName1;
		private DevExpress.XtraEditors.SimpleButton btnSearchAdress;
        private SDTextBox ptxtIdAdress;
		private System.Windows.Forms.Label lblAdress;
        private SDCheckBox pchkIsPlanned;
        private DevExpress.XtraEditors.SimpleButton btnShowAdress;
        private SDComboBox pcmbInObType;
        private SDTextBox ptxtIdDoc;
        private DevExpress.XtraEditors.SimpleButton btnShowDoc;
        private DevExpress.XtraTab.XtraTabControl xtraTabControl;
        private DevExpress.XtraTab.XtraTabPage xtraTabPageRemark;
        private DevExpress.XtraEditors.PanelControl panelControl3;
        private SDMultiLineTextBox ptxtRemark;
        private DevExpress.XtraTab.XtraTabPage xtraTabPageExt;
        private DevExpress.XtraEditors.PanelControl panelControl2;
        private DevExpress.XtraEditors.SimpleButton btnScanner;
        private DevExpress.XtraEditors.SimpleButton btnDelete1;
        private DevExpress.XtraEditors.SimpleButton btnEdit1;
        private DevExpress.XtraEditors.SimpleButton btnNew1;
        private DevExpress.XtraGrid.GridControl grdExternalDocuments;
        private DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView GridViewExternal;
        private DevExpress.XtraGrid.Views.BandedGrid.SDGridBand gridBandExternal;
        private DevExpress.XtraEditors.TimeEdit pteBeginningTime;
        private DevExpress.XtraEditors.TimeEdit pteEndingTime;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.Label label2;

		#endregion



		#region "Constructors and Destructor"
        public frmInstrumentBookingDatas(AppSettings clsX, Instruments_Movements clsMovements)
		{
			mclsAppSettings = clsX;
			// Settings are applied to the form before InitializeComponent creates the controls,
			// and SetupForm runs again once they exist. Dispose calls SetIniFormValues on the same
			// settings object.
			mclsAppSettings.SetFormValues(this);
			InitializeComponent();
			mclsAppSettings.SetupForm(this);

            mclsMovements = clsMovements;

			mclsInstruments = new Instruments(mclsAppSettings.Connection);
			mclsAdress = new Adress(mclsAppSettings.Connection);
            // Must follow the assignment of mclsMovements, because it reads ReferToIdCompany from
            // the record; the document type starts at 0 until a document is searched.
            mclsDocs = new DocsMerchandise(mclsAppSettings.Connection, (int)mclsMovements.ReferToIdCompany, 0, clsX.IniValues.Docs_CalculateDistinctSums);
		}
        #endregion

        #region Properties

        /// <summary>
        /// Index of the first selected grid row, or -1 when the helper call or the [0] access
        /// throws, for instance because there is no first entry. Each attachment action tests for
        /// -1 before it reads the focused row's IdAuto.
        /// </summary>
        private int CurrentRowExternal
        {
            get 
            { 
                try
                {
                    return SDGridHelper.SelectedRowIndex(this.grdExternalDocuments)[0];
                }
                catch
                {
                    return -1;
                }
            }
            set
            {
                SDGridHelper.SetSelectedRowIndex(this.grdExternalDocuments, value);
            }
        }

        /// <summary>
        /// Translates between the radio group position and a document type number: index 1 gives
        /// 15, index 2 gives 20, anything else gives 0. The setter maps back, and unknown values
        /// select index 0. Example: a stored 20 selects index 2 and reads back as 20. A stored 7
        /// selects index 0 and reads back as 0, so RecordUpdate then resets ReferToIdDoc to 0. The
        /// items' own values (0, 1, 3) are not used here, only their positions.
        /// </summary>
        private int ReferToIdDocType
        {
            get
            {
                switch (this.radioGroupVerweis.SelectedIndex)
                {
                    case 1:
                        return 15;
                    case 2:
                        return 20;
                    default:
                        return 0;
                }
            }
            set
            {
                switch (value)
                {
                    case 15:
                        this.radioGroupVerweis.SelectedIndex = 1;
                        break;
                    case 20:
                        this.radioGroupVerweis.SelectedIndex = 2;
                        break;
                    default:
                        this.radioGroupVerweis.SelectedIndex = 0;
                        break;
                }
            }
        }
        #endregion

	
		#region Form
		protected override DevExpress.Skins.XtraForm.FormPainter CreateFormBorderPainter()
		{
			// Draws the form border and caption with the global default font name instead of the
			// skin's font.
			return new XtraFormPainter(this, this.LookAndFeel, GlobalSettings.WinFormsDefaultFontName);
		}

		/// <summary>
		/// Verwendete Ressourcen bereinigen.
		/// </summary>
		protected override void Dispose(bool disposing )
		{
            // Runs on every Dispose call, also when disposing is false, and before the base class
            // tears the controls down.
            mclsAppSettings.SetIniFormValues(this);
			if(disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}
		#region IDisposable Member
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		#endregion
        #endregion

		#region " Routinen "

        #region Display

        /// <summary>
        /// Anzeigen des Gerätes anhand der ID für Gerätbez. 1 und 2
        /// </summary>
        private void ReadAndDisplayInstrument()
        {
            try
            {
                // A quiet read: if no instrument matches the entered id, nothing is shown and both
                // labels keep whatever text they had before.
                if (mclsInstruments.Read(ptxtIdInstrument.Text, ExHandler.enuExHandling.StayQuiet))
                {
                    ptxtInstrumentName1.Text = mclsInstruments.DescriptionLine1.ToString();
                    ptxtInstrumentName2.Text = mclsInstruments.DescriptionLine2.ToString();
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Anzeigen des Objektes anhand der ID für Gerätbez. 1 und 2
        /// </summary>
        private void ReadAndDisplayObject()
        {
            try
            {
                // The object table is opened for the current company with type 70. RecordUpdate
                // and the object search pass the same values, so all three look in the same place.
                // Object number and name go into the labels that otherwise show the instrument
                // description.
                ZenlaVik.Tables.Objects clsObjects = new ZenlaVik.Tables.Objects(mclsAppSettings.Connection, mclsAppSettings.IdCompany, 70);

                if (clsObjects.Read(ptxtIdDoc.Text, ExHandler.enuExHandling.StayQuiet))
                {
                    ptxtInstrumentName1.Text = clsObjects.ObjectNumber.ToString();
                    ptxtInstrumentName2.Text = clsObjects.ObjectName.ToString();
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        #endregion

        #region External Files 

        /// <summary>
        /// Externe angehängte Datei editieren / anzeigen.
        /// </summary>
        private void DisplayExternalFile(bool bEdit)
        {
            try
            {
                // Nothing happens without a selected row; the attachment id is then taken from the
                // focused row.
                if (this.CurrentRowExternal != -1)
                {
                    Tables.FileAttachments clsFile = new Tables.FileAttachments(mclsAppSettings.Connection);
                    string sID = this.GridViewExternal.GetFocusedRowCellValue("IdAuto").ToString();
                    clsFile.Read(sID, ExHandler.enuExHandling.Ignore);

                    // bEdit is false when the grid is double-clicked and true from the edit
                    // button; EditExternalFile receives it together with the DMS switch.
                    AppRoutines.EditExternalFile(mclsAppSettings, clsFile, mclsAppSettings.IsDMSModulInstalled, bEdit);

                    // The grid is reloaded only when the DMS module is installed; otherwise the
                    // rows shown stay as they were.
                    if (mclsAppSettings.IsDMSModulInstalled)
                        FillGrid(mclsMovements.ParamString);
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Gibt die aktuella Vorgang-Id zurück. Bei 0 wird der Vorgang zunächst gespeichert.
        /// </summary>
        private string GetCurrentIdAuto()
        {
            // Returns the booking's IdAuto as text. A new record has an empty or "0" id and is
            // saved first through RecordUpdate. Returning "0" tells the callers to stop, which
            // happens when saving fails. If an exception is caught, the value reached so far is
            // returned.
            string sReturn = "0";

            try
            {
                sReturn = mclsMovements.IdAuto.CString();
                if (sReturn == "" || sReturn == "0")
                {
                    if (this.RecordUpdate())
                    {
                        sReturn = mclsMovements.IdAuto.CString();
                        // If Update left IdAuto empty, the highest id (MaxId) is taken as the
                        // record just written. It is read back into the movement and put into edit
                        // mode, so later saves go to the same row. Example: IdAuto "0", save
                        // succeeds, MaxId 512, so "512" is read and returned.
                        if (sReturn == "" || sReturn == "0")
                        {
                            sReturn = mclsMovements.MaxId.CString();
                            mclsMovements.Read(sReturn, ExHandler.enuExHandling.Ignore); 
                            mclsMovements.Edit();
                        }
                    }
                    else
                    {
                        sReturn = "0";
                    }
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }

            return sReturn;
        }

        /// <summary>
        /// Verknüpft ein Dokument mit dem aktuell aufgerufenen Vorgang.
        /// Bei mehreren Dateien werden diese als Massendatensatz angehängt.
        /// </summary>
        private void LinkExternalFiles()
        {
            try
            {
                // Files can only be linked to a stored booking; a failed save ends the routine
                // before the dialog opens.
                if (GetCurrentIdAuto() != "0")
                {
                    openFileDialog1.Title = "Externe Datei";
                    openFileDialog1.Filter = "Alle Dateien (*.*)|*.*";
                    openFileDialog1.CheckFileExists = true;
                    openFileDialog1.Multiselect = true;
                    openFileDialog1.FileName = "";

                    if (openFileDialog1.ShowDialog() == DialogResult.OK)
                    {
                        Tables.FileAttachments clsFile = new Tables.FileAttachments(mclsAppSettings.Connection);

                        // One FileAttachments object is reused for every selected file. Each link
                        // records the movement's table, the field name "IdAuto", the booking id
                        // and the category "InstrumentBooking", the same keys FillGrid filters on.
                        for (int i = 0; i <= openFileDialog1.FileNames.Length - 1; i++)
                            AppRoutines.LinkExternalFile(mclsAppSettings, clsFile, openFileDialog1.FileNames[i], mclsMovements.Tablename, "IdAuto", mclsMovements.IdAuto.ToString(), "InstrumentBooking");

                        // Reloads the grid once, after all files are linked.
                        FillGrid(mclsMovements.ParamString);
                    }
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Verknüpft neue Dateien aus einen Scanner mit Vorgang.
        /// </summary>
        private void LinkFromScanner()
        {
            try
            {
                // The licence check runs before GetCurrentIdAuto, so a refused licence never
                // causes a new booking to be saved.
                if (!mclsAppSettings.DemoLicenceHandler("Dokumentenmanagement"))
                    return;

                if (GetCurrentIdAuto() != "0")
                {
                    List<ScanFile> aScanFiles = AppRoutines.GetScanFiles(mclsAppSettings.OpticalStyle);

                    // An empty scan list links nothing and leaves the grid untouched.
                    if (aScanFiles.Count > 0)
                    {
                        Tables.FileAttachments clsFile = new Tables.FileAttachments(mclsAppSettings.Connection);
                        for (int i = 0; i <= aScanFiles.Count - 1; i++)
                            AppRoutines.LinkExternalFile(mclsAppSettings, clsFile, aScanFiles[i], mclsMovements.Tablename, "IdAuto", mclsMovements.IdAuto.ToString(), "InstrumentBooking");

                        FillGrid(mclsMovements.ParamString);
                    }
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }
        #endregion

        #region Grids
        /// <summary>
        /// Setup Grid
        /// </summary>
        private void SetupGrid()
        {
            try
            {
                // Band and view columns are cleared first, so the column set is rebuilt from
                // scratch before the saved layout is applied.
                this.gridBandExternal.Columns.Clear();
                this.GridViewExternal.Columns.Clear();

                SDGridHelper.AddGridColumn(this.GridViewExternal, gridBandExternal, AppRoutines.GetDefaultColumn("IdAuto", "ID", true, 40, false));
                SDGridHelper.AddGridColumn(this.GridViewExternal, gridBandExternal, AppRoutines.GetDefaultColumn("FilePath", "Pfad", true, 240, false));
                SDGridHelper.AddGridColumn(this.GridViewExternal, gridBandExternal, AppRoutines.GetDefaultColumn("FileName", "Dateiname", true, 160, false));

                // With the DMS module, an IdState column and two format conditions are added:
                // state 1 gets the edit colour and state 2 the locked colour. A status text column
                // and the RowCellStyle handler are also added; the handler colours rows that are
                // selected or focused.
                if (mclsAppSettings.IsDMSModulInstalled)
                {
                    DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn clmStatus = AppRoutines.GetDefaultColumn("IdState", "IdStatus", false, 30, false);
                    SDGridHelper.AddGridColumn(this.GridViewExternal, gridBandExternal, clmStatus);

                    DevExpress.XtraGrid.StyleFormatCondition frmEdit = SDGridHelper.GetStyleFormatCondition(Color.Empty, DMSFunctions.DMSEditColor);
                    frmEdit.Column = clmStatus;
                    frmEdit.Condition = FormatConditionEnum.Equal;
                    frmEdit.Value1 = 1;
                    this.GridViewExternal.FormatConditions.Add(frmEdit);

                    DevExpress.XtraGrid.StyleFormatCondition frmLocked = SDGridHelper.GetStyleFormatCondition(Color.Empty, DMSFunctions.DMSLockedColor);
                    frmLocked.Column = clmStatus;
                    frmLocked.Condition = FormatConditionEnum.Equal;
                    frmLocked.Value1 = 2;
                    this.GridViewExternal.FormatConditions.Add(frmLocked);

                    SDGridHelper.AddGridColumn(this.GridViewExternal, gridBandExternal, AppRoutines.GetDefaultColumn("StateDescription", "Status", true, 70, false));
                    this.GridViewExternal.RowCellStyle += new DevExpress.XtraGrid.Views.Grid.RowCellStyleEventHandler(GridViewExternal_RowCellStyle);
                }

                // The band is attached to the view only after all columns have been placed in it.
                this.GridViewExternal.Bands.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.GridBand[] { this.gridBandExternal });

                if (mclsAppSettings.IniValues.ReloadGridLayoutAutomatically)
                {
                    // The layout file name is built from the grid name, the form name and the user
                    // id. Example: UserId 7 gives
                    // Layout\grdExternalDocuments_frmInstrumentBookingDatas_7.xml under AppPath.
                    string sPath = AppSettings.AppPath + "\\Layout\\" + this.grdExternalDocuments.Name + "_" + this.grdExternalDocuments.FindForm().Name.ToString() + "_" + mclsAppSettings.UserId + ".xml";
                    AppRoutines.RestoreGridLayout(this.grdExternalDocuments, sPath, false);
                }

            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        private void FillGrid(ParamString ps)
        {
            try
            {
                // An empty id or "0" means an unsaved booking: the method returns and the grid
                // keeps its current data source.
                string sID = ps.GetValue("IdAuto").ToString();

                if (sID == "" || sID == "0")
                    return;

                DataSet objDs = new DataSet();

                // Selects the attachments whose SourceTable is the movement's table, whose
                // SourceField is 'IdAuto' and whose SourceId is the booking id; quotes in the id
                // are doubled. Example: id 12 gives ... AND SourceId='12'.
                string sSQL = FileAttachments.GetSqlSelect(false, mclsAppSettings.mDatabaseType) + " WHERE SourceTable='" + mclsMovements.Tablename + "' " +
                              "AND SourceField='IdAuto' " +
                              "AND SourceId='" + sID.Replace("'", "''") + "'";

                SDDBConnection.GetAdapter(mclsAppSettings.Connection, sSQL).Fill(objDs);
                // The grid is hidden while the new table is bound and shown again afterwards; only
                // the first table of the filled DataSet is used.
                this.grdExternalDocuments.Visible = false;
                this.grdExternalDocuments.DataSource = objDs.Tables[0];
                this.grdExternalDocuments.Visible = true;
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Zeigt zum angehängte Dokument die Zusatzeigenschaften (sofern vorhanden).
        /// </summary>
        private void DisplayExternalFileDetails()
        {
            try
            {
                if (this.CurrentRowExternal != -1)
                {
                    Tables.FileAttachments clsFile = new Tables.FileAttachments(mclsAppSettings.Connection);
                    string sID = this.GridViewExternal.GetFocusedRowCellValue("IdAuto").ToString();
                    clsFile.Read(sID, ExHandler.enuExHandling.Ignore);
                    // The attachment is put into edit mode before the details dialog gets it.
                    clsFile.Edit();

                    bool bUpdated = false;

                    frmFileAttachments_Details frm = new frmFileAttachments_Details(AppRoutines.GetDMSSettings(mclsAppSettings), clsFile);
                    frm.ShowDialog();
                    bUpdated = frm.mbOkClicked;
                    frm.Dispose();

                    // The grid is reloaded only when the dialog reports mbOkClicked; a cancelled
                    // dialog leaves it as it was.
                    if (bUpdated)
                        FillGrid(mclsMovements.ParamString);
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        private void CorrectContextMenue()
        {
            try
            {
                // Works on the strip already set on the grid, so Load assigns the standard grid
                // menu before calling this.
                ContextMenuStrip strip = this.grdExternalDocuments.ContextMenuStrip;

                if (mclsAppSettings.IsDMSModulInstalled)
                {
                    // Without the DMS module the menu stays unchanged and no Opening handler is
                    // attached.
                    strip.Opening += new CancelEventHandler(strip_Opening);

                    ToolStripMenuItem cmdDetails = new ToolStripMenuItem();
                    cmdDetails.Name = "mnu_ShowAttachment_Details";
                    cmdDetails.Text = "DMS - Dateianhang";
                    cmdDetails.Font = strip.Font;
                    cmdDetails.Image = ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, 128);
                    cmdDetails.Click += new System.EventHandler(this.mnu_ShowAttachment_Details_Click);
                    // The two DMS entries and the separator go in at positions 0, 1 and 2, above
                    // the standard items. The entry names are the keys strip_Opening looks up.
                    strip.Items.Insert(0, cmdDetails);

                    ToolStripMenuItem cmdFree = new ToolStripMenuItem();
                    cmdFree.Name = "mnu_FreeAttachment";
                    cmdFree.Text = "Datei freigeben";
                    cmdFree.Font = strip.Font;
                    cmdFree.Image = ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, 36);
                    cmdFree.Click += new System.EventHandler(this.mnu_FreeAttachment_Click);
                    strip.Items.Insert(1, cmdFree);

                    ToolStripSeparator sep = new ToolStripSeparator();
                    sep.Name = "Seperator2";
                    strip.Items.Insert(2, sep);
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }


        private void ShowAdress()
        {
            try
            {
                // The address form opens only when the entered id can be read; an unknown id does
                // nothing, with no message.
                if (this.mclsAdress.Read(this.ptxtIdAdress.Text, ExHandler.enuExHandling.StayQuiet))
                {
                    frmAdress frm = new frmAdress(mclsAppSettings);
                    frm.mbDefaultIdAdress = this.ptxtIdAdress.Text;
                    frm.ShowInTaskbar = false;
                    frm.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }
        #endregion
        #endregion



		#region " Record Handling "

        /// <summary>
        /// Anzeigen der Adresse
        /// </summary>
        private void ReadAndDisplayAdress()
        {
            try
            {
                // Uses a fresh Adress object rather than mclsAdress. If the read finds nothing,
                // the two name labels keep their previous text.
                Adress clsAddress = new Adress(mclsAppSettings.Connection);
                if (clsAddress.Read(this.ptxtIdAdress.Text, ExHandler.enuExHandling.StayQuiet))
                {
                    this.ptxtAdressName1.Text = clsAddress.CompanyName1.ToString();
                    this.ptxtAdressName2.Text = clsAddress.CompanyName2.ToString();
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Abfragen, ob die Änderungen gespeichert werden sollen.
        /// Vorausgesetzt wird, dass eine Änderung stattgefunden hat.
        /// </summary>
        private bool CancelEdit()
        {
            // Returns true when the form may close. It does not look at what changed: any unsaved,
            // updateable booking causes the prompt. If an exception is caught before the user
            // answers, closing is allowed.
            bool bReturn = true;

            try
            {
                if (!mbRecordUpdated && mclsMovements.IsUpdateable)
                {
                    switch (mclsAppSettings.ExHandler.DlgSaveChanges())
                    {
                        // Yes allows closing only if the save succeeds. No closes without saving.
                        // Any other answer, such as Cancel, keeps the form open.
                        case DialogResult.Yes:
                            bReturn = this.RecordUpdate();
                            break;
                        case DialogResult.No:
                            bReturn = true;
                            break;
                        default:
                            bReturn = false;
                            break;
                    }

                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }

            return bReturn;
        }

        /// <summary>
        /// Informationen speichern.
        /// </summary>
        private bool RecordUpdate()
        {
            try
            {
                // CheckInput runs first, on the form's controls, before anything is copied into
                // the record.
                ScreenHandler.CheckInput(this);

                // Only when a document type is selected is Exists2 called for the entered company,
                // type and document number.
                if (this.ReferToIdDocType != 0)
                    mclsDocs.Exists2(ptxtReferToIdCompany.Text.CInt(), this.ReferToIdDocType, ptxtReferToIdDoc.Text, ExHandler.enuExHandling.Ignore);

                // Spell checking runs before AcceptFromForm, so corrections to the remark reach
                // the record.
                if (mclsAppSettings.IniValues.Program_UseSpellChecking)
                    AppRoutines.DoSpellChecking(ptxtRemark, mclsAppSettings.SDSpellChecker);

                // Copies the data-bound controls into the record. IdInstrument comes from here;
                // the dates, the document type and the object fields are set below.
                mclsMovements.AcceptFromForm(this);

                mclsMovements.ReferToIdDocType = this.ReferToIdDocType;
                // With no document type selected, the referenced document number is reset to 0.
                // The company field is left as entered.
                if (mclsMovements.ReferToIdDocType.CInt() == 0)
                    mclsMovements.ReferToIdDoc = 0;

                // Date and time come from separate editors and are joined as text before parsing.
                // Example: 13.05.2009 and "08:30" become "13.05.2009 08:30:00". Text that does not
                // parse throws; the catch reports it and the save returns false.
                mclsMovements.DateOfBookingStart = Convert.ToDateTime(this.pteDatBegin.DateTime.ToShortDateString() + " " + this.pteBeginningTime.Text + ":00");
                mclsMovements.DateOfBookingEnd = Convert.ToDateTime(this.pteDatEnd.DateTime.ToShortDateString() + " " + this.pteEndingTime.Text + ":00");

                SDComboBoxItem hlpItem = (SDComboBoxItem)this.pcmbInObType.SelectedItem;
                // The combo item's Value (true for object, false for instrument) is stored as
                // IsObject and chooses the branch below.
                mclsMovements.IsObject = hlpItem.Value;
                if (hlpItem.Value.CBoolean())
                {
                    // Objekt
                    mclsMovements.IdCompany = mclsAppSettings.IdCompany;
                    // Object bookings use document type 70 with the object number in IdDoc, and
                    // the instrument id is cleared. A missing object stops the save, but the
                    // fields already assigned stay changed in the in-memory record.
                    mclsMovements.IdDocType = 70;
                    mclsMovements.IdInstrument = "";
                    mclsMovements.IdDoc = this.ptxtIdDoc.Text;
                    ZenlaVik.Tables.Objects clsObject = new ZenlaVik.Tables.Objects(mclsAppSettings.Connection, mclsAppSettings.IdCompany, 70);
                    if (!clsObject.Read(mclsMovements.IdDoc.ToString(), ExHandler.enuExHandling.StayQuiet))
                    {
                        mclsAppSettings.DisplayMessage("Das Objekt existiert nicht! Bitte korrekt ausfüllen.");
                        return false;
                    }
                }
                else
                {
                    // Instrument
                    mclsMovements.IdCompany = mclsAppSettings.IdCompany;
                    // Instrument bookings clear the document type and IdDoc and check the
                    // instrument id that AcceptFromForm copied. A missing instrument stops the
                    // save in the same way.
                    mclsMovements.IdDocType = 0;
                    mclsMovements.IdDoc = "";
                    Instruments clsInstrument = new Instruments(mclsAppSettings.Connection);
                    if (!clsInstrument.Read(mclsMovements.IdInstrument.ToString(), ExHandler.enuExHandling.StayQuiet))
                    {
                        mclsAppSettings.DisplayMessage("Das Gerät existiert nicht! Bitte korrekt ausfüllen.");
                        return false;
                    }
                }

                // Admins are recorded as "ADMIN", other users by their shortcut. LastUpdated holds
                // only the date, as a short date string.
                if (mclsAppSettings.UserIsAdmin)
                    mclsMovements.LastUser = "ADMIN";
                else
                    mclsMovements.LastUser = mclsAppSettings.UserShortcut;
                mclsMovements.LastUpdated = DateTime.Now.ToShortDateString();
                mclsMovements.Update();

                // Set only after Update returns; any exception above skips it and returns false.
                this.mbRecordUpdated = true;

                return true;
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
                return false;
            }
        }
		#endregion

		#region " Component Designer generated code "
		/// <summary>
		/// Builds the controls and wires their events. Several SD controls carry DataField names
		/// (IdInstrument, IdDoc, IdAdress, IdStatus, ReferToIdCompany, ReferToIdDoc, IsPlanned,
		/// IsCompletelyProcessed, Remark). The date pickers and the type combo have none, so Load
		/// and RecordUpdate move their values by hand. ptxtIdDoc and ptxtIdInstrument sit at the
		/// same position, and SetItemVisibility shows one of them. KeyPreview is on, so the form's
		/// KeyDown handler sees keys first.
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
            DevExpress.Utils.SuperToolTip superToolTip4 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem4 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip5 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem5 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip6 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem6 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject2 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SuperToolTip superToolTip7 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem7 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip8 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem8 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip9 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem9 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip10 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem10 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip11 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem11 = new DevExpress.Utils.ToolTipTitleItem();
            this.lblDateBegin = new System.Windows.Forms.Label();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnOk = new DevExpress.XtraEditors.SimpleButton();
            this.fraRelation = new DevExpress.XtraEditors.GroupControl();
            this.btnShowDoc = new DevExpress.XtraEditors.SimpleButton();
            this.btnShowAdress = new DevExpress.XtraEditors.SimpleButton();
            this.radioGroupVerweis = new DevExpress.XtraEditors.RadioGroup();
            this.ptxtReferToIdCompany = new SDTextBox();
            this.btnSearchDoc = new DevExpress.XtraEditors.SimpleButton();
            this.ptxtAdressName2 = new System.Windows.Forms.Label();
            this.ptxtReferToIdDoc = new SDTextBox();
            this.ptxtAdressName1 = new System.Windows.Forms.Label();
            this.lblIdDoc = new System.Windows.Forms.Label();
            this.btnSearchAdress = new DevExpress.XtraEditors.SimpleButton();
            this.lblAdress = new System.Windows.Forms.Label();
            this.ptxtIdAdress = new SDTextBox();
            this.pcbiStatusTypes = new SDCombiBox();
            this.lblWageType = new System.Windows.Forms.Label();
            this.groupControlDatas = new DevExpress.XtraEditors.GroupControl();
            this.label2 = new System.Windows.Forms.Label();
            this.pteBeginningTime = new DevExpress.XtraEditors.TimeEdit();
            this.pteEndingTime = new DevExpress.XtraEditors.TimeEdit();
            this.ptxtIdDoc = new SDTextBox();
            this.pcmbInObType = new SDComboBox();
            this.pchkIsPlanned = new SDCheckBox();
            this.pchkCompletelyProcessed = new SDCheckBox();
            this.ptxtInstrumentName2 = new System.Windows.Forms.Label();
            this.ptxtInstrumentName1 = new System.Windows.Forms.Label();
            this.btnSearchInstrument = new DevExpress.XtraEditors.SimpleButton();
            this.ptxtIdInstrument = new SDTextBox();
            this.pteDatEnd = new SDDateTimePicker();
            this.label1 = new System.Windows.Forms.Label();
            this.pteDatBegin = new SDDateTimePicker();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.xtraTabControl = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPageRemark = new DevExpress.XtraTab.XtraTabPage();
            this.panelControl3 = new DevExpress.XtraEditors.PanelControl();
            this.ptxtRemark = new SDMultiLineTextBox(this.components);
            this.xtraTabPageExt = new DevExpress.XtraTab.XtraTabPage();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.btnScanner = new DevExpress.XtraEditors.SimpleButton();
            this.btnDelete1 = new DevExpress.XtraEditors.SimpleButton();
            this.btnEdit1 = new DevExpress.XtraEditors.SimpleButton();
            this.btnNew1 = new DevExpress.XtraEditors.SimpleButton();
            this.grdExternalDocuments = new DevExpress.XtraGrid.GridControl();
            this.GridViewExternal = new DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView();
            this.gridBandExternal = new DevExpress.XtraGrid.Views.BandedGrid.SDGridBand();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            ((System.ComponentModel.ISupportInitialize)(this.fraRelation)).BeginInit();
            this.fraRelation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupVerweis.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtReferToIdCompany.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtReferToIdDoc.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtIdAdress.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlDatas)).BeginInit();
            this.groupControlDatas.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pteBeginningTime.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pteEndingTime.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtIdDoc.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pcmbInObType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pchkIsPlanned.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pchkCompletelyProcessed.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtIdInstrument.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pteDatEnd.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pteDatEnd.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pteDatBegin.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pteDatBegin.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl)).BeginInit();
            this.xtraTabControl.SuspendLayout();
            this.xtraTabPageRemark.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).BeginInit();
            this.panelControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtRemark.Properties)).BeginInit();
            this.xtraTabPageExt.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdExternalDocuments)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridViewExternal)).BeginInit();
            this.SuspendLayout();
            // 
            // lblDateBegin
            // 
            this.lblDateBegin.Location = new System.Drawing.Point(216, 26);
            this.lblDateBegin.Name = "lblDateBegin";
            this.lblDateBegin.Size = new System.Drawing.Size(118, 17);
            this.lblDateBegin.TabIndex = 0;
            this.lblDateBegin.Text = "Beginn";
            this.lblDateBegin.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(362, 506);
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
            this.btnOk.Location = new System.Drawing.Point(316, 506);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem2.Text = "Übernehmen";
            superToolTip2.Items.Add(toolTipTitleItem2);
            this.btnOk.SuperTip = superToolTip2;
            this.btnOk.TabIndex = 998;
            this.btnOk.TabStop = false;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // fraRelation
            // 
            this.fraRelation.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.fraRelation.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.fraRelation.Appearance.ForeColor = System.Drawing.Color.Black;
            this.fraRelation.Appearance.Options.UseBackColor = true;
            this.fraRelation.Appearance.Options.UseForeColor = true;
            this.fraRelation.AppearanceCaption.Options.UseFont = true;
            this.fraRelation.AppearanceCaption.Options.UseTextOptions = true;
            this.fraRelation.AppearanceCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.fraRelation.Controls.Add(this.btnShowDoc);
            this.fraRelation.Controls.Add(this.btnShowAdress);
            this.fraRelation.Controls.Add(this.radioGroupVerweis);
            this.fraRelation.Controls.Add(this.ptxtReferToIdCompany);
            this.fraRelation.Controls.Add(this.btnSearchDoc);
            this.fraRelation.Controls.Add(this.ptxtAdressName2);
            this.fraRelation.Controls.Add(this.ptxtReferToIdDoc);
            this.fraRelation.Controls.Add(this.ptxtAdressName1);
            this.fraRelation.Controls.Add(this.lblIdDoc);
            this.fraRelation.Controls.Add(this.btnSearchAdress);
            this.fraRelation.Controls.Add(this.lblAdress);
            this.fraRelation.Controls.Add(this.ptxtIdAdress);
            this.fraRelation.Location = new System.Drawing.Point(5, 350);
            this.fraRelation.Name = "fraRelation";
            this.fraRelation.Size = new System.Drawing.Size(402, 148);
            this.fraRelation.TabIndex = 300;
            this.fraRelation.Text = "Verweis";
            // 
            // btnShowDoc
            // 
            this.btnShowDoc.Location = new System.Drawing.Point(152, 109);
            this.btnShowDoc.Name = "btnShowDoc";
            this.btnShowDoc.Size = new System.Drawing.Size(20, 20);
            toolTipTitleItem3.Text = "Dokument anzeigen";
            superToolTip3.Items.Add(toolTipTitleItem3);
            this.btnShowDoc.SuperTip = superToolTip3;
            this.btnShowDoc.TabIndex = 1046;
            this.btnShowDoc.TabStop = false;
            this.btnShowDoc.Click += new System.EventHandler(this.btnShowDoc_Click);
            // 
            // btnShowAdress
            // 
            this.btnShowAdress.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnShowAdress.Location = new System.Drawing.Point(340, 55);
            this.btnShowAdress.Name = "btnShowAdress";
            this.btnShowAdress.Size = new System.Drawing.Size(20, 20);
            toolTipTitleItem4.Text = "Adresse anzeigen";
            superToolTip4.Items.Add(toolTipTitleItem4);
            this.btnShowAdress.SuperTip = superToolTip4;
            this.btnShowAdress.TabIndex = 1038;
            this.btnShowAdress.TabStop = false;
            this.btnShowAdress.Click += new System.EventHandler(this.btnShowAdress_Click);
            // 
            // radioGroupVerweis
            // 
            this.radioGroupVerweis.Location = new System.Drawing.Point(12, 28);
            this.radioGroupVerweis.Name = "radioGroupVerweis";
            this.radioGroupVerweis.Properties.Appearance.Options.UseFont = true;
            this.radioGroupVerweis.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(0, "  Kein"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(1, "  Auftrag"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(3, "  Kundendienstauftrag")});
            this.radioGroupVerweis.Size = new System.Drawing.Size(160, 56);
            this.radioGroupVerweis.TabIndex = 27;
            this.radioGroupVerweis.SelectedIndexChanged += new System.EventHandler(this.radioGroupVerweis_SelectedIndexChanged);
            // 
            // ptxtReferToIdCompany
            // 
            this.ptxtReferToIdCompany.DataField = "ReferToIdCompany";
            this.ptxtReferToIdCompany.Location = new System.Drawing.Point(14, 109);
            this.ptxtReferToIdCompany.MaxLength = 0;
            this.ptxtReferToIdCompany.Name = "ptxtReferToIdCompany";
            this.ptxtReferToIdCompany.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtReferToIdCompany.Size = new System.Drawing.Size(24, 20);
            this.ptxtReferToIdCompany.TabIndex = 28;
            this.ptxtReferToIdCompany.TypeCode = 0;
            this.ptxtReferToIdCompany.UseParentFont = true;
            // 
            // btnSearchDoc
            // 
            this.btnSearchDoc.Location = new System.Drawing.Point(126, 109);
            this.btnSearchDoc.Name = "btnSearchDoc";
            this.btnSearchDoc.Size = new System.Drawing.Size(20, 20);
            toolTipTitleItem5.Text = "Dokument suchen";
            superToolTip5.Items.Add(toolTipTitleItem5);
            this.btnSearchDoc.SuperTip = superToolTip5;
            this.btnSearchDoc.TabIndex = 30;
            this.btnSearchDoc.Text = "...";
            this.btnSearchDoc.Click += new System.EventHandler(this.btnSearchDoc_Click);
            // 
            // ptxtAdressName2
            // 
            this.ptxtAdressName2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.ptxtAdressName2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.ptxtAdressName2.Location = new System.Drawing.Point(216, 111);
            this.ptxtAdressName2.Name = "ptxtAdressName2";
            this.ptxtAdressName2.Size = new System.Drawing.Size(160, 20);
            this.ptxtAdressName2.TabIndex = 1037;
            // 
            // ptxtReferToIdDoc
            // 
            this.ptxtReferToIdDoc.DataField = "ReferToIdDoc";
            this.ptxtReferToIdDoc.Location = new System.Drawing.Point(44, 109);
            this.ptxtReferToIdDoc.MaxLength = 0;
            this.ptxtReferToIdDoc.Name = "ptxtReferToIdDoc";
            this.ptxtReferToIdDoc.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtReferToIdDoc.Size = new System.Drawing.Size(76, 20);
            this.ptxtReferToIdDoc.TabIndex = 29;
            this.ptxtReferToIdDoc.TypeCode = 0;
            this.ptxtReferToIdDoc.UseParentFont = true;
            this.ptxtReferToIdDoc.Enter += new System.EventHandler(this.ptxtReferToIdDoc_Enter);
            this.ptxtReferToIdDoc.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ptxtReferToIdDoc_KeyDown);
            this.ptxtReferToIdDoc.Leave += new System.EventHandler(this.ptxtReferToIdDoc_Leave);
            // 
            // ptxtAdressName1
            // 
            this.ptxtAdressName1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.ptxtAdressName1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.ptxtAdressName1.Location = new System.Drawing.Point(216, 86);
            this.ptxtAdressName1.Name = "ptxtAdressName1";
            this.ptxtAdressName1.Size = new System.Drawing.Size(160, 20);
            this.ptxtAdressName1.TabIndex = 1036;
            // 
            // lblIdDoc
            // 
            this.lblIdDoc.Location = new System.Drawing.Point(15, 89);
            this.lblIdDoc.Name = "lblIdDoc";
            this.lblIdDoc.Size = new System.Drawing.Size(157, 17);
            this.lblIdDoc.TabIndex = 8;
            this.lblIdDoc.Text = "Mandant/Beleg-Nr.";
            this.lblIdDoc.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnSearchAdress
            // 
            this.btnSearchAdress.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSearchAdress.Location = new System.Drawing.Point(314, 55);
            this.btnSearchAdress.Name = "btnSearchAdress";
            this.btnSearchAdress.Size = new System.Drawing.Size(20, 20);
            toolTipTitleItem6.Text = "Adresse suchen";
            superToolTip6.Items.Add(toolTipTitleItem6);
            this.btnSearchAdress.SuperTip = superToolTip6;
            this.btnSearchAdress.TabIndex = 1035;
            this.btnSearchAdress.Text = "...";
            this.btnSearchAdress.Click += new System.EventHandler(this.btnSearchAdress_Click);
            // 
            // lblAdress
            // 
            this.lblAdress.Location = new System.Drawing.Point(217, 34);
            this.lblAdress.Name = "lblAdress";
            this.lblAdress.Size = new System.Drawing.Size(117, 16);
            this.lblAdress.TabIndex = 1033;
            this.lblAdress.Text = "Adresse";
            this.lblAdress.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ptxtIdAdress
            // 
            this.ptxtIdAdress.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.ptxtIdAdress.DataField = "IdAdress";
            this.ptxtIdAdress.Location = new System.Drawing.Point(216, 54);
            this.ptxtIdAdress.MaxLength = 0;
            this.ptxtIdAdress.Name = "ptxtIdAdress";
            this.ptxtIdAdress.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtIdAdress.Size = new System.Drawing.Size(92, 20);
            this.ptxtIdAdress.TabIndex = 52;
            this.ptxtIdAdress.TypeCode = 0;
            this.ptxtIdAdress.UseParentFont = true;
            // 
            // pcbiStatusTypes
            // 
            this.pcbiStatusTypes.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.pcbiStatusTypes.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pcbiStatusTypes.Appearance.Options.UseBackColor = true;
            this.pcbiStatusTypes.DataField = "IdStatus";
            this.pcbiStatusTypes.DataSource = null;
            this.pcbiStatusTypes.DisplayMember = "";
            this.pcbiStatusTypes.Location = new System.Drawing.Point(14, 171);
            this.pcbiStatusTypes.Margin = new System.Windows.Forms.Padding(1);
            this.pcbiStatusTypes.Modified = false;
            this.pcbiStatusTypes.Name = "pcbiStatusTypes";
            this.pcbiStatusTypes.ReadOnly = false;
            this.pcbiStatusTypes.Size = new System.Drawing.Size(144, 24);
            this.pcbiStatusTypes.SizeCombo = 85;
            this.pcbiStatusTypes.TabIndex = 20;
            this.pcbiStatusTypes.UseParentFont = true;
            this.pcbiStatusTypes.ValueMember = "";
            // 
            // lblWageType
            // 
            this.lblWageType.Location = new System.Drawing.Point(11, 154);
            this.lblWageType.Name = "lblWageType";
            this.lblWageType.Size = new System.Drawing.Size(135, 15);
            this.lblWageType.TabIndex = 1022;
            this.lblWageType.Text = "Verleihart";
            this.lblWageType.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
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
            this.groupControlDatas.Controls.Add(this.label2);
            this.groupControlDatas.Controls.Add(this.pteBeginningTime);
            this.groupControlDatas.Controls.Add(this.pteEndingTime);
            this.groupControlDatas.Controls.Add(this.ptxtIdDoc);
            this.groupControlDatas.Controls.Add(this.pcmbInObType);
            this.groupControlDatas.Controls.Add(this.pchkIsPlanned);
            this.groupControlDatas.Controls.Add(this.pchkCompletelyProcessed);
            this.groupControlDatas.Controls.Add(this.ptxtInstrumentName2);
            this.groupControlDatas.Controls.Add(this.ptxtInstrumentName1);
            this.groupControlDatas.Controls.Add(this.btnSearchInstrument);
            this.groupControlDatas.Controls.Add(this.ptxtIdInstrument);
            this.groupControlDatas.Controls.Add(this.pteDatEnd);
            this.groupControlDatas.Controls.Add(this.label1);
            this.groupControlDatas.Controls.Add(this.pteDatBegin);
            this.groupControlDatas.Controls.Add(this.pcbiStatusTypes);
            this.groupControlDatas.Controls.Add(this.lblDateBegin);
            this.groupControlDatas.Controls.Add(this.lblWageType);
            this.groupControlDatas.Location = new System.Drawing.Point(5, 3);
            this.groupControlDatas.Name = "groupControlDatas";
            this.groupControlDatas.Size = new System.Drawing.Size(402, 204);
            this.groupControlDatas.TabIndex = 100;
            this.groupControlDatas.Text = "Daten";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(15, 28);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(131, 14);
            this.label2.TabIndex = 1032;
            this.label2.Text = "Auswahl";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pteBeginningTime
            // 
            this.pteBeginningTime.EditValue = new System.DateTime(2009, 5, 13, 0, 0, 0, 0);
            this.pteBeginningTime.Location = new System.Drawing.Point(337, 46);
            this.pteBeginningTime.Name = "pteBeginningTime";
            this.pteBeginningTime.Properties.Appearance.Options.UseFont = true;
            this.pteBeginningTime.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.pteBeginningTime.Properties.DisplayFormat.FormatString = "HH:mm";
            this.pteBeginningTime.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.pteBeginningTime.Properties.EditFormat.FormatString = "HH:mm";
            this.pteBeginningTime.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.pteBeginningTime.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Default;
            this.pteBeginningTime.Properties.Mask.EditMask = "HH:mm tt";
            this.pteBeginningTime.Size = new System.Drawing.Size(55, 20);
            this.pteBeginningTime.TabIndex = 12;
            // 
            // pteEndingTime
            // 
            this.pteEndingTime.EditValue = new System.DateTime(2009, 5, 13, 0, 0, 0, 0);
            this.pteEndingTime.Location = new System.Drawing.Point(337, 95);
            this.pteEndingTime.Name = "pteEndingTime";
            this.pteEndingTime.Properties.Appearance.Options.UseFont = true;
            this.pteEndingTime.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.pteEndingTime.Properties.DisplayFormat.FormatString = "HH:mm";
            this.pteEndingTime.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.pteEndingTime.Properties.EditFormat.FormatString = "HH:mm";
            this.pteEndingTime.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.pteEndingTime.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Default;
            this.pteEndingTime.Properties.Mask.EditMask = "HH:mm tt";
            this.pteEndingTime.Size = new System.Drawing.Size(56, 20);
            this.pteEndingTime.TabIndex = 19;
            // 
            // ptxtIdDoc
            // 
            this.ptxtIdDoc.DataField = "IdDoc";
            this.ptxtIdDoc.Location = new System.Drawing.Point(14, 72);
            this.ptxtIdDoc.MaxLength = 0;
            this.ptxtIdDoc.Name = "ptxtIdDoc";
            this.ptxtIdDoc.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtIdDoc.Size = new System.Drawing.Size(113, 20);
            this.ptxtIdDoc.TabIndex = 6;
            this.ptxtIdDoc.TypeCode = 0;
            this.ptxtIdDoc.UseParentFont = true;
            this.ptxtIdDoc.Visible = false;
            // 
            // pcmbInObType
            // 
            this.pcmbInObType.DataField = "";
            this.pcmbInObType.DataSource = null;
            this.pcmbInObType.DisplayMember = "";
            this.pcmbInObType.EditValueAsSelected = true;
            this.pcmbInObType.Location = new System.Drawing.Point(14, 46);
            this.pcmbInObType.MaxLength = 40;
            this.pcmbInObType.Name = "pcmbInObType";
            this.pcmbInObType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.pcmbInObType.Properties.MaxLength = 40;
            this.pcmbInObType.ReadOnly = false;
            this.pcmbInObType.Size = new System.Drawing.Size(139, 20);
            this.pcmbInObType.TabIndex = 1;
            this.pcmbInObType.TypeCode = 0;
            this.pcmbInObType.UseParentFont = true;
            this.pcmbInObType.ValueMember = "";
            this.pcmbInObType.SelectedValueChanged += new System.EventHandler(this.pcmbInObType_SelectedValueChanged);
            // 
            // pchkIsPlanned
            // 
            this.pchkIsPlanned.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pchkIsPlanned.DataField = "IsPlanned";
            this.pchkIsPlanned.Location = new System.Drawing.Point(203, 152);
            this.pchkIsPlanned.Name = "pchkIsPlanned";
            this.pchkIsPlanned.Properties.Caption = "  geplant";
            this.pchkIsPlanned.Size = new System.Drawing.Size(161, 19);
            this.pchkIsPlanned.TabIndex = 22;
            this.pchkIsPlanned.UseParentFont = true;
            // 
            // pchkCompletelyProcessed
            // 
            this.pchkCompletelyProcessed.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pchkCompletelyProcessed.DataField = "IsCompletelyProcessed";
            this.pchkCompletelyProcessed.Location = new System.Drawing.Point(203, 172);
            this.pchkCompletelyProcessed.Name = "pchkCompletelyProcessed";
            this.pchkCompletelyProcessed.Properties.Caption = "  komplett erledigt";
            this.pchkCompletelyProcessed.Size = new System.Drawing.Size(161, 19);
            this.pchkCompletelyProcessed.TabIndex = 24;
            this.pchkCompletelyProcessed.UseParentFont = true;
            // 
            // ptxtInstrumentName2
            // 
            this.ptxtInstrumentName2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.ptxtInstrumentName2.Location = new System.Drawing.Point(14, 124);
            this.ptxtInstrumentName2.Name = "ptxtInstrumentName2";
            this.ptxtInstrumentName2.Size = new System.Drawing.Size(159, 20);
            this.ptxtInstrumentName2.TabIndex = 1031;
            // 
            // ptxtInstrumentName1
            // 
            this.ptxtInstrumentName1.BackColor = System.Drawing.Color.Transparent;
            this.ptxtInstrumentName1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.ptxtInstrumentName1.Location = new System.Drawing.Point(14, 98);
            this.ptxtInstrumentName1.Name = "ptxtInstrumentName1";
            this.ptxtInstrumentName1.Size = new System.Drawing.Size(159, 20);
            this.ptxtInstrumentName1.TabIndex = 1030;
            // 
            // btnSearchInstrument
            // 
            this.btnSearchInstrument.Appearance.Options.UseFont = true;
            this.btnSearchInstrument.Location = new System.Drawing.Point(133, 73);
            this.btnSearchInstrument.Name = "btnSearchInstrument";
            this.btnSearchInstrument.Size = new System.Drawing.Size(20, 20);
            toolTipTitleItem7.Text = "Gerät / Objekt suchen";
            superToolTip7.Items.Add(toolTipTitleItem7);
            this.btnSearchInstrument.SuperTip = superToolTip7;
            this.btnSearchInstrument.TabIndex = 8;
            this.btnSearchInstrument.Text = "...";
            this.btnSearchInstrument.Click += new System.EventHandler(this.btnSearchInstrument_Click);
            // 
            // ptxtIdInstrument
            // 
            this.ptxtIdInstrument.DataField = "IdInstrument";
            this.ptxtIdInstrument.Location = new System.Drawing.Point(14, 72);
            this.ptxtIdInstrument.MaxLength = 0;
            this.ptxtIdInstrument.Name = "ptxtIdInstrument";
            this.ptxtIdInstrument.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtIdInstrument.Size = new System.Drawing.Size(113, 20);
            this.ptxtIdInstrument.TabIndex = 5;
            this.ptxtIdInstrument.TypeCode = 0;
            this.ptxtIdInstrument.UseParentFont = true;
            // 
            // pteDatEnd
            // 
            this.pteDatEnd.DataField = "";
            this.pteDatEnd.EditValue = null;
            this.pteDatEnd.Location = new System.Drawing.Point(216, 95);
            this.pteDatEnd.Modified = true;
            this.pteDatEnd.Name = "pteDatEnd";
            this.pteDatEnd.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.pteDatEnd.Properties.DisplayFormat.FormatString = "dd.MM.yyyy";
            this.pteDatEnd.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.pteDatEnd.Properties.EditFormat.FormatString = "dd.MM.yyyy";
            this.pteDatEnd.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.pteDatEnd.Properties.Mask.EditMask = "dd.MM.yyyy";
            this.pteDatEnd.Properties.ShowToday = false;
            this.pteDatEnd.Properties.VistaDisplayMode = DevExpress.Utils.DefaultBoolean.False;
            this.pteDatEnd.Properties.VistaEditTime = DevExpress.Utils.DefaultBoolean.False;
            this.pteDatEnd.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Plus, "", -1, true, false, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, "", null, null, false)});
            this.pteDatEnd.Properties.VistaTimeProperties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Default;
            this.pteDatEnd.Properties.VistaTimeProperties.ValidateOnEnterKey = true;
            this.pteDatEnd.ReadOnly = false;
            this.pteDatEnd.Size = new System.Drawing.Size(108, 20);
            this.pteDatEnd.TabIndex = 15;
            this.pteDatEnd.UseParentFont = true;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(216, 73);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(118, 17);
            this.label1.TabIndex = 1023;
            this.label1.Text = "Ende";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pteDatBegin
            // 
            this.pteDatBegin.DataField = "";
            this.pteDatBegin.EditValue = null;
            this.pteDatBegin.Location = new System.Drawing.Point(216, 46);
            this.pteDatBegin.Modified = true;
            this.pteDatBegin.Name = "pteDatBegin";
            this.pteDatBegin.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.pteDatBegin.Properties.DisplayFormat.FormatString = "dd.MM.yyyy";
            this.pteDatBegin.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.pteDatBegin.Properties.EditFormat.FormatString = "dd.MM.yyyy";
            this.pteDatBegin.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.pteDatBegin.Properties.Mask.EditMask = "dd.MM.yyyy";
            this.pteDatBegin.Properties.ShowToday = false;
            this.pteDatBegin.Properties.VistaDisplayMode = DevExpress.Utils.DefaultBoolean.False;
            this.pteDatBegin.Properties.VistaEditTime = DevExpress.Utils.DefaultBoolean.False;
            this.pteDatBegin.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Plus, "", -1, true, false, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject2, "", null, null, false)});
            this.pteDatBegin.Properties.VistaTimeProperties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Default;
            this.pteDatBegin.Properties.VistaTimeProperties.ValidateOnEnterKey = true;
            this.pteDatBegin.ReadOnly = false;
            this.pteDatBegin.Size = new System.Drawing.Size(108, 20);
            this.pteDatBegin.TabIndex = 10;
            this.pteDatBegin.UseParentFont = true;
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.xtraTabControl);
            this.panelControl1.Controls.Add(this.fraRelation);
            this.panelControl1.Controls.Add(this.btnCancel);
            this.panelControl1.Controls.Add(this.groupControlDatas);
            this.panelControl1.Controls.Add(this.btnOk);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl1.Location = new System.Drawing.Point(0, 0);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(412, 549);
            this.panelControl1.TabIndex = 1028;
            // 
            // xtraTabControl
            // 
            this.xtraTabControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.xtraTabControl.AppearancePage.Header.Options.UseFont = true;
            this.xtraTabControl.Location = new System.Drawing.Point(5, 213);
            this.xtraTabControl.Name = "xtraTabControl";
            this.xtraTabControl.SelectedTabPage = this.xtraTabPageRemark;
            this.xtraTabControl.Size = new System.Drawing.Size(403, 132);
            this.xtraTabControl.TabIndex = 200;
            this.xtraTabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPageRemark,
            this.xtraTabPageExt});
            this.xtraTabControl.TabStop = false;
            // 
            // xtraTabPageRemark
            // 
            this.xtraTabPageRemark.Controls.Add(this.panelControl3);
            this.xtraTabPageRemark.Name = "xtraTabPageRemark";
            this.xtraTabPageRemark.Size = new System.Drawing.Size(396, 103);
            this.xtraTabPageRemark.Text = "Bemerkung";
            // 
            // panelControl3
            // 
            this.panelControl3.Controls.Add(this.ptxtRemark);
            this.panelControl3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl3.Location = new System.Drawing.Point(0, 0);
            this.panelControl3.Name = "panelControl3";
            this.panelControl3.Size = new System.Drawing.Size(396, 103);
            this.panelControl3.TabIndex = 0;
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
            this.ptxtRemark.Size = new System.Drawing.Size(392, 99);
            this.ptxtRemark.TabIndex = 30;
            this.ptxtRemark.TypeCode = 0;
            this.ptxtRemark.UseParentFont = true;
            this.ptxtRemark.Enter += new System.EventHandler(this.ptxtRemark_Enter);
            this.ptxtRemark.Leave += new System.EventHandler(this.ptxtRemark_Leave);
            // 
            // xtraTabPageExt
            // 
            this.xtraTabPageExt.Controls.Add(this.panelControl2);
            this.xtraTabPageExt.Name = "xtraTabPageExt";
            this.xtraTabPageExt.Size = new System.Drawing.Size(396, 107);
            this.xtraTabPageExt.Text = "ext. Dokumente";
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
            this.panelControl2.Size = new System.Drawing.Size(396, 107);
            this.panelControl2.TabIndex = 0;
            // 
            // btnScanner
            // 
            this.btnScanner.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnScanner.Location = new System.Drawing.Point(312, 80);
            this.btnScanner.Name = "btnScanner";
            this.btnScanner.Size = new System.Drawing.Size(22, 22);
            toolTipTitleItem8.Text = "Neue Datei von Scanner";
            toolTipItem1.LeftIndent = 6;
            toolTipItem1.Text = "wahlweise mit Texterkennung (OCR)";
            superToolTip8.Items.Add(toolTipTitleItem8);
            superToolTip8.Items.Add(toolTipItem1);
            this.btnScanner.SuperTip = superToolTip8;
            this.btnScanner.TabIndex = 124;
            this.btnScanner.TabStop = false;
            this.btnScanner.Click += new System.EventHandler(this.btnScanner_Click);
            // 
            // btnDelete1
            // 
            this.btnDelete1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDelete1.Location = new System.Drawing.Point(368, 80);
            this.btnDelete1.Name = "btnDelete1";
            this.btnDelete1.Size = new System.Drawing.Size(22, 22);
            toolTipTitleItem9.Text = "Löschen";
            superToolTip9.Items.Add(toolTipTitleItem9);
            this.btnDelete1.SuperTip = superToolTip9;
            this.btnDelete1.TabIndex = 123;
            this.btnDelete1.TabStop = false;
            this.btnDelete1.Click += new System.EventHandler(this.btnDelete1_Click);
            // 
            // btnEdit1
            // 
            this.btnEdit1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnEdit1.Location = new System.Drawing.Point(340, 80);
            this.btnEdit1.Name = "btnEdit1";
            this.btnEdit1.Size = new System.Drawing.Size(22, 22);
            toolTipTitleItem10.Text = "Bearbeiten";
            superToolTip10.Items.Add(toolTipTitleItem10);
            this.btnEdit1.SuperTip = superToolTip10;
            this.btnEdit1.TabIndex = 122;
            this.btnEdit1.TabStop = false;
            this.btnEdit1.Click += new System.EventHandler(this.btnEdit1_Click);
            // 
            // btnNew1
            // 
            this.btnNew1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnNew1.Location = new System.Drawing.Point(284, 80);
            this.btnNew1.Name = "btnNew1";
            this.btnNew1.Size = new System.Drawing.Size(22, 22);
            toolTipTitleItem11.Text = "Neu";
            superToolTip11.Items.Add(toolTipTitleItem11);
            this.btnNew1.SuperTip = superToolTip11;
            this.btnNew1.TabIndex = 121;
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
            this.grdExternalDocuments.Size = new System.Drawing.Size(386, 70);
            this.grdExternalDocuments.TabIndex = 13;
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
            // gridBandExternal
            // 
            this.gridBandExternal.Name = "gridBandExternal";
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // frmInstrumentBookingDatas
            // 
            this.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(245)))), ((int)(((byte)(241)))));
            this.Appearance.Options.UseBackColor = true;
            this.ClientSize = new System.Drawing.Size(412, 549);
            this.Controls.Add(this.panelControl1);
            this.KeyPreview = true;
            this.MinimumSize = new System.Drawing.Size(428, 540);
            this.Name = "frmInstrumentBookingDatas";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Datensatz";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.frmInstrumentBookingDatas_Closing);
            this.Load += new System.EventHandler(this.frmInstrumentBookingDatas_Load);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmInstrumentBookingDatas_HelpRequested);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmInstrumentBookingDatas_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.fraRelation)).EndInit();
            this.fraRelation.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupVerweis.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtReferToIdCompany.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtReferToIdDoc.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtIdAdress.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlDatas)).EndInit();
            this.groupControlDatas.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pteBeginningTime.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pteEndingTime.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtIdDoc.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pcmbInObType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pchkIsPlanned.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pchkCompletelyProcessed.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtIdInstrument.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pteDatEnd.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pteDatEnd.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pteDatBegin.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pteDatBegin.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl)).EndInit();
            this.xtraTabControl.ResumeLayout(false);
            this.xtraTabPageRemark.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).EndInit();
            this.panelControl3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ptxtRemark.Properties)).EndInit();
            this.xtraTabPageExt.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdExternalDocuments)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridViewExternal)).EndInit();
            this.ResumeLayout(false);

		}

		#endregion

        #region Control Events

        /// <summary>
        /// Formular laden, initialisieren, füllen und anzeigen.
        /// </summary>
        private void frmInstrumentBookingDatas_Load(object sender, System.EventArgs e)
        {
            try
            {
                // The status list and the two type entries are filled before DisplayAtForm and
                // ComboLocate work on these controls.
                mclsAppSettings.Constants.FillListControl(mclsAppSettings.Constants.TypeInstrumentStatus, this.pcbiStatusTypes, "");
                // "Gerät" carries false and "Objekt" true; this Value is what IsObject stores and
                // what every instrument/object branch tests.
                this.pcmbInObType.Properties.Items.Add(new SDComboBoxItem("Gerät", false));
                this.pcmbInObType.Properties.Items.Add(new SDComboBoxItem("Objekt", true));

                mclsMovements.SetupForm(this);
                mclsMovements.DisplayAtForm(this);

                // Selects the combo entry whose value matches the stored IsObject flag.
                if (mclsMovements.IsObject.CBoolean())
                    ScreenHandler.ComboLocate(this.pcmbInObType, true );
                else
                    ScreenHandler.ComboLocate(this.pcmbInObType, false );

                // SetItemVisibility casts SelectedItem, so it must run after an entry has been
                // selected.
                this.SetItemVisibility();

                // In the demo version the begin date cannot be changed.
                this.pteDatBegin.Enabled = !mclsAppSettings.IsDemoversion;

                // Dates are shown only if the stored values parse as dates. Otherwise the date
                // pickers stay empty and the time editors keep their designer value of midnight.
                if (mclsMovements.DateOfBookingStart.IsDate())
                {
                    this.pteDatBegin.EditValue = Convert.ToDateTime(mclsMovements.DateOfBookingStart);
                    this.pteBeginningTime.EditValue = Convert.ToDateTime(mclsMovements.DateOfBookingStart).ToShortTimeString();
                }
                if (mclsMovements.DateOfBookingEnd.IsDate())
                {
                    this.pteDatEnd.EditValue = Convert.ToDateTime(mclsMovements.DateOfBookingEnd);
                    this.pteEndingTime.EditValue = Convert.ToDateTime(mclsMovements.DateOfBookingEnd).ToShortTimeString();
                }

                mclsAppSettings.TranslateSDCombiBoxColumns(this);

                // Setting the radio index raises SelectedIndexChanged when the index changes,
                // which enables or disables the reference fields.
                this.ReferToIdDocType = mclsMovements.ReferToIdDocType.CInt();

                // Fills the name labels from the object or the instrument, depending on the
                // selected type.
                if (((SDComboBoxItem)this.pcmbInObType.SelectedItem).Value.CBoolean())
                    this.ReadAndDisplayObject();
                else
                    this.ReadAndDisplayInstrument();

                
                this.ReadAndDisplayAdress();

                // SetupGrid must run before FillGrid so the columns exist when the table is bound.
                this.SetupGrid();

                // The standard grid menu is assigned before CorrectContextMenue adds the DMS
                // entries to it.
                this.grdExternalDocuments.ContextMenuStrip = mclsAppSettings.ContextMenue("GridStandard");
                this.CorrectContextMenue();
                this.FillGrid(mclsMovements.ParamString);

                SDGridHelper.SetFont(this.grdExternalDocuments, GlobalSettings.WinFormsDefaultFontName, -1.0F);
                this.ptxtRemark.Properties.BeforeShowMenu += new BeforeShowMenuEventHandler(mclsAppSettings.ExtendDefaultDevExpressPopup);

                mclsAppSettings.IndivAfterOpen(this, true);
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Abfangen, ob geschlossen wird, bevor Aktion bestätigt ist.
        /// </summary>
        private void frmInstrumentBookingDatas_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Closing is cancelled when CancelEdit returns false. After SaveAndClose,
            // mbRecordUpdated is already true, so no second prompt appears. The Cancel button
            // closes through this same path.
            e.Cancel = !this.CancelEdit();
        }

        /// <summary>
        /// Daten übernehmen.
        /// </summary>
        private void btnOk_Click(object sender, System.EventArgs e)
        {
            // Unlike btnCancel, OK has no DialogResult; it closes only through SaveAndClose.
            SaveAndClose();
        }

        /// <summary>
        /// Beim Schließen des Fensters werden auch die Änderungen gespeichert.
        /// </summary>
        private void SaveAndClose()
        {
            // The form stays open when the save fails; RecordUpdate has already shown the message
            // or the exception.
            if (this.RecordUpdate())
                this.Close();
        }

        /// <summary>
        /// FormHotkeys
        /// </summary>
        private void frmInstrumentBookingDatas_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Ctrl+S and Page Down both save and close; marking the key handled keeps it from
            // reaching the focused control.
            if (e.KeyCode == Keys.S && e.Control)
            {
                this.SaveAndClose();
                e.Handled = true;
            }
            if (e.KeyCode == Keys.Next)
            {
                this.SaveAndClose();
                e.Handled = true;
            }
        }

        /// <summary>
        /// Dokument suchen.
        /// </summary>
        private void btnSearchDoc_Click(object sender, System.EventArgs e)
        {
            try
            {
                // With "Kein" selected the button does nothing.
                if (this.ReferToIdDocType != 0)
                {
                    frmDocsSearching frm = new frmDocsSearching(mclsAppSettings, true);
                    frm.miParamIdCompany = this.ptxtReferToIdCompany.Text.CInt();
                    frm.miParamDocType = this.ReferToIdDocType;
                    frm.msDefaultValue = this.ptxtReferToIdDoc.Text;
                    frm.Text = mclsDocs.DocText(this.ReferToIdDocType);
                    frm.ShowDialog();
                    string sID = frm.SelectedID;
                    frm.Dispose();
                    if (!string.IsNullOrEmpty(sID))
                    {
                        this.ptxtReferToIdDoc.Text = sID;
                        // mclsDocs is replaced by one for the chosen company and type. If the
                        // document is found, its recipient's address is copied into the address
                        // field and the names are refreshed.
                        this.mclsDocs = new DocsMerchandise(mclsAppSettings.Connection, this.ptxtReferToIdCompany.Text.CInt(), this.ReferToIdDocType, mclsAppSettings.IniValues.Docs_CalculateDistinctSums);
                        if (this.mclsDocs.Read(sID, ExHandler.enuExHandling.Ignore))
                        {
                            this.ptxtIdAdress.Text = this.mclsDocs.Recipient.IdAdress.ToString();
                            this.ReadAndDisplayAdress();
                        }
                        this.pteDatBegin.Focus();
                    }
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Adresse suchen.
        /// </summary>
        private void btnSearchAdress_Click(object sender, System.EventArgs e)
        {
            try
            {
                frmAdressSearching frm = new frmAdressSearching(mclsAppSettings, true);
                frm.ShowDialog();
                string sID = frm.SelectedID;
                frm.Dispose();
                // A closed search with no selection leaves the address unchanged.
                if (!string.IsNullOrEmpty(sID))
                {
                    this.ptxtIdAdress.Text = sID;
                    this.ReadAndDisplayAdress();
                    this.pcbiStatusTypes.Focus();
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Gerät bzw. Objekt suchen.
        /// </summary>
        private void btnSearchInstrument_Click(object sender, System.EventArgs e)
        {
            try
            {
                string sID = "";

                // The object search is limited to type 70 and the current company; the instrument
                // search only gets the current id as its default value.
                if (((SDComboBoxItem)this.pcmbInObType.SelectedItem).Value.CBoolean())
                {
                    // Objekt
                    frmObjectsSearching frm = new frmObjectsSearching(mclsAppSettings, true);
                    frm.msDefaultValue = this.ptxtIdDoc.Text;
                    frm.miParamDocType=70;
                    frm.miParamIdCompany = mclsAppSettings.IdCompany;
                    frm.ShowDialog();
                    sID = frm.SelectedID;
                    frm.Dispose();
                    if (!string.IsNullOrEmpty(sID))	
                    {
                        this.ptxtIdDoc.Text = sID;
                        this.ReadAndDisplayObject();
                        this.ptxtIdAdress.Focus();
                    }

                }
                else
                {
                    // Instrument
                    frmInstrumentsSearching frm = new frmInstrumentsSearching(mclsAppSettings, true);
                    frm.msDefaultValue = this.ptxtIdInstrument.Text;
                    frm.ShowDialog();
                    sID= frm.SelectedID;
                    frm.Dispose();
                    if (!string.IsNullOrEmpty(sID))					
                    {
                        this.ptxtIdInstrument.Text = sID;
                        this.ReadAndDisplayInstrument();
                        this.ptxtIdAdress.Focus();
                    }
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Reaktion auf Radiogruppe.
        /// </summary>
        private void radioGroupVerweis_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // The fields are enabled or disabled, not cleared. RecordUpdate resets ReferToIdDoc
            // when no type is selected.
            this.ptxtReferToIdCompany.Enabled = (radioGroupVerweis.SelectedIndex != 0);
            this.ptxtReferToIdDoc.Enabled = (radioGroupVerweis.SelectedIndex != 0);
        }

        /// <summary>
        /// Zeigt die Zusatzeigenschaften zum aktuell ausgewpählten Dokument an.
        /// </summary>
        private void mnu_ShowAttachment_Details_Click(object sender, System.EventArgs e)
        {
            this.DisplayExternalFileDetails();
        }

        /// <summary>
        ///  Gibt die aktuelle Dokumentfreigabe wieder frei.
        /// </summary>
        private void mnu_FreeAttachment_Click(object sender, System.EventArgs e)
        {
            // The focused attachment is loaded into mclsDocs.FileAttachments, freed through the
            // DMS routine, and then the grid is reloaded.
            if (this.CurrentRowExternal != -1)
            {
                string sID = this.GridViewExternal.GetFocusedRowCellValue("IdAuto").ToString();
                mclsDocs.FileAttachments.Read(sID, ExHandler.enuExHandling.Ignore);

                DMSFunctions.FreeExternalFile(AppRoutines.GetDMSSettings(mclsAppSettings), mclsDocs.FileAttachments, mclsAppSettings.IsDMSModulInstalled);
                FillGrid(mclsMovements.ParamString);
            }
        }

        /// <summary>
        /// Farbe der Zeilen, abhängig vom Dokumentstatus, anzeigen.
        /// </summary>
        private void GridViewExternal_RowCellStyle(object sender, DevExpress.XtraGrid.Views.Grid.RowCellStyleEventArgs e)
        {
            // This handler colours only rows that are selected or focused; the format conditions
            // from SetupGrid colour the other rows. Example: a focused row with IdState 2 gets the
            // locked colour as its background.
            DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView View = sender as DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView;

            if (View.GetDataRow(e.RowHandle) != null)
            {
                DataRow aktRow = View.GetDataRow(e.RowHandle);

                // Rows from a table without an IdState column are left unstyled.
                if (aktRow.Table.Columns.Contains("IdState"))
                {
                    switch (aktRow["IdState"].CInt())
                    {
                        case 1:
                            if (View.IsRowSelected(e.RowHandle) || View.FocusedRowHandle == e.RowHandle)
                                e.Appearance.BackColor = DMSFunctions.DMSEditColor;
                            break;
                        case 2:
                            if (View.IsRowSelected(e.RowHandle) || View.FocusedRowHandle == e.RowHandle)
                                e.Appearance.BackColor = DMSFunctions.DMSLockedColor;
                            break;
                    }
                }
            }

        }

        /// <summary>
        /// Kontextmenü zeigen.
        /// </summary>
        private void strip_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                ContextMenuStrip strip = (ContextMenuStrip)sender;

                // The free entry exists only when CorrectContextMenue added it. It is hidden first
                // and shown again only if the focused attachment has a non-empty LockID.
                if (strip.Items.ContainsKey("mnu_FreeAttachment"))
                {
                    strip.Items["mnu_FreeAttachment"].Visible = false;

                    if (this.CurrentRowExternal != -1)
                    {
                        string sID = this.GridViewExternal.GetFocusedRowCellValue("IdAuto").ToString();
                        mclsDocs.FileAttachments.Read(sID, ExHandler.enuExHandling.Ignore);

                        if (! string.IsNullOrEmpty (mclsDocs.FileAttachments.LockID.CString()))
                            strip.Items["mnu_FreeAttachment"].Visible = true;
                    }
                }

            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        private void ptxtRemark_Enter(object sender, System.EventArgs e)
        {
            // While the remark has focus, AcceptButton is cleared, so Enter does not click OK;
            // Leave restores it.
            this.AcceptButton = null;
        }

        private void ptxtRemark_Leave(object sender, System.EventArgs e)
        {
            this.AcceptButton = btnOk;
        }

        private void ptxtReferToIdDoc_Enter(object sender, System.EventArgs e)
        {
            // Clearing AcceptButton here lets the KeyDown handler below use Enter to start the
            // document search.
            this.AcceptButton = null;
        }

        private void ptxtReferToIdDoc_Leave(object sender, System.EventArgs e)
        {
            this.AcceptButton = btnOk;
        }

        private void ptxtReferToIdDoc_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // A booking that cannot be updated ignores the key.
            if (!mclsMovements.IsUpdateable)
                return;

            if (e.KeyCode == Keys.Return && this.ptxtReferToIdDoc.Focused)
            {
                // Marking Enter handled keeps it from doing anything else before the search button
                // is clicked.
                e.Handled = true;
                btnSearchDoc.PerformClick();
            }	
        }

        private void btnShowAdress_Click(object sender, System.EventArgs e)
        {
            this.ShowAdress();
        }

        private void pcmbInObType_SelectedValueChanged(object sender, System.EventArgs e)
        {
            this.SetItemVisibility();
        }

        private void SetItemVisibility()
        {
            // The two id boxes share one position; only the one matching the selected type is
            // shown. The hidden box keeps its text, and RecordUpdate clears the other id.
            if (((SDComboBoxItem)this.pcmbInObType.SelectedItem).Value.CBoolean())
            {
                this.ptxtIdDoc.Visible = true;
                this.ptxtIdInstrument.Visible = false;
            }
            else
            {
                this.ptxtIdDoc.Visible = false;
                this.ptxtIdInstrument.Visible = true;
            }
        }

        private void btnShowDoc_Click(object sender, System.EventArgs e)
        {
            try
            {
                int iType = this.ReferToIdDocType;
                string sID = this.ptxtReferToIdDoc.Text;
                string sCompany = this.ptxtReferToIdCompany.Text;
                // Only numeric document numbers are opened. Example: "10045" builds a
                // DocsMerchandise for the entered company and type and hands it to PrintDocument.
                // "A-17" shows the message instead.
                if (sID.IsNumeric() ) {
                    ZenlaVik.Tables.DocsMerchandise clsDocs = new ZenlaVik.Tables.DocsMerchandise(mclsAppSettings.Connection, sCompany.CInt(), iType, mclsAppSettings.IniValues.Docs_CalculateDistinctSums);
                    clsDocs.AppPath = AppSettings.AppPath;
                    clsDocs.Read(sID, ExHandler.enuExHandling.Ignore);
                    AppRoutines.PrintDocument(clsDocs, true, "", mclsAppSettings);
                } else {
                    mclsAppSettings.DisplayMessage("Es können nur interne Dokumente angezeigt werden !");
                }
            }
            catch (Exception ex )
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        private void frmInstrumentBookingDatas_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            // Opens the help topic for this form and marks the request handled.
            AppRoutines.DisplayHelp(this, "Geraete_Objektverleih.htm");
            hlpevent.Handled = true;
        }

        private void grdExternalDocuments_DoubleClick(object sender, System.EventArgs e)
        {
            // A double-click opens the attachment with bEdit false; the edit button passes true.
            this.DisplayExternalFile(false);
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
            this.DisplayExternalFile(true);
        }

        private void btnDelete1_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Needs a loaded booking and a selected row. The file path is put together from
                // the record before Delete is called.
                if (! this.mclsMovements.IsNothing && this.CurrentRowExternal != -1 )
                {
                    Tables.FileAttachments clsFile = new Tables.FileAttachments(mclsAppSettings.Connection);

                    string sID = this.GridViewExternal.GetFocusedRowCellValue("IdAuto").ToString();
                    clsFile.Read(sID, ExHandler.enuExHandling.Ignore);

                    string sFile = Routines.AddSlashToPath(clsFile.FilePath.ToString(), true) + clsFile.FileName.ToString();

                    // The grid is reloaded only if the record deletion succeeds. The file on disk
                    // is removed only if it still exists and the user answers Yes.
                    if (clsFile.Delete(true))
                    {
                        FillGrid( mclsMovements.ParamString);
                        if (File.Exists(sFile))
                        {
                            if (mclsAppSettings.DisplayDialog("Wollen Sie die Datei im Dateisystem ebenfalls löschen ?") == DialogResult.Yes)
                                File.Delete(sFile);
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
