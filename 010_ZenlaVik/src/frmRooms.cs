/*
 * Lets the user browse, search, create, edit, copy and delete room records, and manage each room's
 * pictures and linked external files. A Rooms object holds the current room and its edit state,
 * and sRoomID remembers which room is shown so that navigation and re-reads start from it. The
 * picture buttons and the external-document grid share a FileAttachments object. Before a record
 * switch, CancelEdit or ChangesUpdated offers to save pending changes. RecordUpdate writes the
 * room, then any picture still waiting to be saved. RecordDisplay refills every tab, and
 * SwitchEditMode sets which buttons work in view mode and which in edit mode.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

using ZallaFen;
using ZallaFen.Controls;
using ZallaFen.Controls.IO;
using ZallaFen.DBConnection;
using static ZallaFen.ExHandler;
using ZallaFen.XML;
using ZenlaVik.Tables;
using SDImages;
using FENTEVO;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraEditors.Repository;

namespace ZenlaVik
{
	/// <summary>
	/// Zusammenfassung für frmRooms.
	/// </summary>
	public partial class frmRooms : XtraForm
	{       
        /// <summary>
        /// Shared application settings. They supply the database connection, user data, ini
        /// switches and the exception handler, and are passed on to every child dialog this form
        /// opens.
        /// </summary>
        private AppSettings mclsAppSettings;
        /// <summary>
        /// Id of the room currently shown. MoveNext and MovePrevious start from it, and the
        /// parameterless ReadAndDisplayRecord reads it. RecordDisplay sets it to "" while a new
        /// record is shown. FormClear does not reset it, so after a delete it still holds the
        /// deleted id.
        /// </summary>
        private string sRoomID = "";
        /// <summary>
        /// Public start id. If a caller sets it to a non-empty value before the form loads,
        /// frmRooms_Load reads and shows that room straight away.
        /// </summary>
        public string mbDefaultIdRoom = "";

        /// <summary>
        /// Explicit "modified" flag. IsModified ORs it with the control scan from ScreenHandler.
        /// RecordAdd and RecordEdit set it to false right after they enter edit mode.
        /// </summary>
        private bool mbEditFlag;
        /// <summary>
        /// Set to true by RecordDisplay and to false by MoveToFirstPicture. Nothing else in this
        /// form writes it.
        /// </summary>
        private bool mbRefreshPictureTab;
        /// <summary>
        /// Set when cmdAddPicture_Click loads a new image. While it is true, RecordUpdate calls
        /// PictureSave, and PictureSave clears it after a successful Update.
        /// </summary>
        private bool mbHasUnsavedPicture;

        /// <summary>
        /// The current room record together with its edit mode (emNone, emEdit, emNew) and its
        /// IsNothing state. All record actions on this form work on this one instance.
        /// </summary>
        private Rooms mclsRooms;
        /// <summary>
        /// A single attachment record shared by the picture navigation and by the grid actions
        /// DisplayExternalFile, mnu_FreeAttachment_Click and strip_Opening, each of which reads a
        /// grid row into it.
        /// </summary>
        private FileAttachments mclsFileAttachments;

        /// <summary>
        /// The settings are applied before InitializeComponent and the form setup after it. Both
        /// table objects are then created on the shared connection, and the Rooms object is tagged
        /// with the current user id.
        /// </summary>
        public frmRooms(AppSettings clsX)
        {
            mclsAppSettings = clsX;
            mclsAppSettings.SetFormValues(this);
            InitializeComponent();
            mclsAppSettings.SetupForm(this);

            mclsRooms = new Rooms(mclsAppSettings.Connection);
            mclsRooms.UserId = mclsAppSettings.UserId;
            mclsFileAttachments = new FileAttachments(mclsAppSettings.Connection);
        }

        // ***************************************************************
		/// <summary>
		/// aktueller Raum-Datensatz
		/// </summary>
        // ***************************************************************
        public Rooms Room
        {
            // Returns the form's own Rooms instance, so callers see the same record and edit state
            // the form uses.
            get
            {
                return mclsRooms;
            }
        }
        
        // ***************************************************************
		/// <summary>
		/// Property IsModified
		/// </summary>
        // ***************************************************************
        private bool IsModified
        {
            // Reads true when either the explicit flag or ScreenHandler reports a change. The
            // setter touches only mbEditFlag, so setting false does not clear whatever state the
            // controls themselves report.
            get { return ( mbEditFlag || ScreenHandler.IsModified(this) ); }
            set { mbEditFlag = value; }
        }

        // ***************************************************************
		/// <summary>
		/// Property CurrentRowExternal
		/// </summary>
        // ***************************************************************
        private int CurrentRowExternal
        {
            // Index of the first selected grid row. If the selection is empty, indexing [0] throws
            // and the catch turns that into -1. Callers test for -1 before they read the focused
            // row's IdAuto.
            get
            {
                try
                {
                    return SDGridHelper.SelectedRowIndex(grdExternalDocuments)[0];
                }
                catch
                {
                    return -1;
                }
            }
            // Forwards the row index to SDGridHelper, which selects that row in the grid.
            set
            {
                SDGridHelper.SetSelectedRowIndex(grdExternalDocuments, value);
            }
        }

        /// <summary>
        /// Draws the form border with the application's default WinForms font name.
        /// </summary>
        protected override DevExpress.Skins.XtraForm.FormPainter CreateFormBorderPainter()
        {
            return new XtraFormPainter(this, this.LookAndFeel, GlobalSettings.WinFormsDefaultFontName);
        }

        /// <summary>
        /// Opens the report selection with the "rooms" key as a non-modal window, so the room form
        /// stays usable. Failures go to HandleInternalException rather than to the dialog-based
        /// exception handler.
        /// </summary>
        private void PrintRooms()
        {
            try
            {
                Form frm = new frmReportsSelection(mclsAppSettings, "rooms");
                frm.Text = "Räume";
                frm.Show();
            }
            catch (Exception exc)
            {
                mclsAppSettings.HandleInternalException(exc);
            }
        }

        // ***************************************************************
		/// <summary>
        /// Neuen Datensatz anlegen
		/// </summary>
		// ***************************************************************
		private void RecordAdd()
		{
			// First calls CancelEdit. If the user picks Cancel there, or saving fails, the method
			// stops and the current record stays as it was. Next it creates the empty record and
			// picks its id. The form is then shown in edit mode with the modified flag cleared, so
			// an untouched new record does not count as changed.
			try 
			{
                // bei Einfügen erst prüfen, ob noch ein Update-Data vorhanden ist
                if (!CancelEdit())
                {
                    return;
                }
                SwitchEditMode(false);
                // Felder initialisieren
                mclsRooms.Add();
                // ohne Regel
                if (mclsRooms.CheckId(sRoomID, enuExHandling.NoHandling) && !mclsRooms.Exists(sRoomID, enuExHandling.NoHandling))
                {
                    mclsRooms.ID = sRoomID;
                }
                else
                {
                    // Otherwise the Rooms object picks the id through NextFreeId, called with
                    // 9999.
                    mclsRooms.ID = mclsRooms.NextFreeId(9999);
                }
                // Formular-Inhalte anzeigen
                RecordDisplay();
                // Wechsel in Bearbeiten-Modus
                SwitchEditMode(true);
                // Form modified Flag is reset because of new-record
                IsModified = false;
			}
            catch (Exception exc)
			{
                mclsAppSettings.ExHandler.ShowException(exc);
			}
		}

        /// <summary>
        /// Relabels the free-field panel from an XML file. For each child of a DataSheet node, the
        /// label whose Name equals the child's name gets that child's Description attribute as its
        /// text and becomes visible. Example: a child named lblFreeTextField2 whose Description is
        /// "Farbe" shows "Farbe" on that label. Labels with no matching child keep their current
        /// text and visibility.
        /// </summary>
        private void ImportFieldNames(string sFilePath)
        {
            try
            {
                // A missing file shows a message with the path and leaves the panel unchanged.
                if (!File.Exists(sFilePath))
                {
                    mclsAppSettings.DisplayMessage("Zugeordnete Datei wurde nicht gefunden!\r\n" + sFilePath);
                    return;
                }
                // XML - Struktur entspricht Vorgaben der ZenlaVik-Produkte
                SDXML xml = new SDXML(sFilePath);
                // Files not recognised as ZenlaVik XML documents are skipped silently, and no
                // control changes.
                if (xml.IsZenlaVikXmlDocument)
                {
                    xml.GetDocument();
                    System.Xml.XmlNodeList nl = xml.NodeList("DataSheet");
                    if (nl != null)
                    {
                        for (int i = 0; i < nl.Count; i++)
                        {
                            if (nl[i].Name == "DataSheet")
                            {
                                for (int j = 0; j < nl[i].ChildNodes.Count; j++)
                                {
                                    // Only the direct children of pnlFreeFields are visited. The
                                    // text boxes inside grpInfo and pnlChanges are therefore never
                                    // shown, hidden or relabelled here.
                                    foreach (Control ctrl in pnlFreeFields.Controls)
                                    {
                                        // The match is on the exact simple type name, so a control
                                        // of a class derived from Label would not be treated as a
                                        // label.
                                        if (ctrl.GetType().Name == "Label")
                                        {
                                            // The attributes are fetched for every label before
                                            // the name check, so each child node is parsed once
                                            // per label in the panel.
                                            ParamString attr = xml.GetAttributes(nl[i].ChildNodes[j]);
                                            if (nl[i].ChildNodes[j].Name == ctrl.Name)
                                            {
                                                ctrl.Text = attr.GetValue("Description").ToString();
                                                ctrl.Visible = true;
                                            }
                                        }
                                        // Every SDTextBox in the panel is made visible, whether or
                                        // not the file names its label. This undoes the hiding
                                        // done in DisplayXMLValues when a room type has no file.
                                        if (ctrl.GetType().Name == "SDTextBox")
                                        {
                                            ctrl.Visible = true;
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
        
		// ***************************************************************
		/// <summary>
		/// Formular-Änderungen verwerfen
		/// </summary>
        /// <returns>TRUE - wenn noch keine Änderungen gemacht wurden oder OK gedrückt wird</returns>
		/// <remarks>
        /// ggf. Rückfrage, ob die vorgenommenen Änderungen verworfen werden sollen.
        /// </remarks>
        // ***************************************************************
		private bool CancelEdit()
		{
			// blContinue starts as true, so a record that is not in edit or new mode passes
			// straight through. It is the gate used by RecordAdd, the Closing event, Escape and
			// btnCancel.
			bool blContinue = true;
			try 
			{
                // Nothing to cancel unless the room is being edited or created.
                if (mclsRooms.IsUpdateable)
				{
                    if (IsModified)
                    {
                        // Three-way answer. Yes saves and continues only if RecordUpdate succeeds.
                        // No discards the changes. Any other answer (Cancel) returns false and the
                        // record stays in edit mode.
                        switch (mclsAppSettings.ExHandler.DlgSaveChanges())
                        {
                            case DialogResult.Yes:
                                blContinue = RecordUpdate();
                                break;
                            case DialogResult.No:
                                blContinue = true;
                                break;
                            default:
                                blContinue = false;
                                break;
                        }
                    }
                    if (blContinue)
                    {
                        // bei Neuaufnahme muss Formularinhalt gelöscht werden
                        if (mclsRooms.EditMode == TableHandler.enuEditModes.emNew)
                        {
                            FormClear();
                        }
                        // abschliessender Cancel
                        mclsRooms.CancelUpdate();
                        SwitchEditMode(false);
                    }
				}
                // Example: the form is closing with unsaved changes. No gives true and the form
                // closes; Cancel gives false and frmRooms_Closing keeps the form open.
                return blContinue;
			}
            catch (Exception exc)
			{
                mclsAppSettings.ExHandler.ShowException(exc);
                // Returns whatever blContinue held when the exception occurred. An exception
                // raised after the No branch, or in FormClear, still reports true.
                return blContinue;
			}
		}
        /// <summary>
        /// Builds the external-documents grid from scratch. Clearing the band and view columns
        /// first means a second call does not duplicate them.
        /// </summary>
        private void SetupGrid()
        {
            try
            {
                gridBandExternal.Columns.Clear();
                GridViewExternal.Columns.Clear();

                #region Initialize columns

                // The base columns are attachment id, path and file name, in that order. Their
                // header texts are the German captions.
                SDGridHelper.AddGridColumn(GridViewExternal, gridBandExternal, AppRoutines.GetDefaultColumn("IdAuto", "ID",
                    true, 40, false));
                SDGridHelper.AddGridColumn(GridViewExternal, gridBandExternal, AppRoutines.GetDefaultColumn("FilePath", "Pfad",
                    true, 240, false));
                SDGridHelper.AddGridColumn(GridViewExternal, gridBandExternal, AppRoutines.GetDefaultColumn("FileName", "Dateiname",
                    true, 160, false));
                // The status columns and colouring exist only when the DMS module is installed, so
                // later code must not assume the IdState column is present.
                if (mclsAppSettings.IsDMSModulInstalled)
                {
                    DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colStatus = AppRoutines.GetDefaultColumn("IdState", "IdStatus",
                        false, 30, false);
                    SDGridHelper.AddGridColumn(GridViewExternal, gridBandExternal, colStatus);
                    // The format condition pairs IdState = 1 with DMSEditColor. The next one pairs
                    // IdState = 2 with DMSLockedColor.
                    DevExpress.XtraGrid.StyleFormatCondition formatCondition =
                        SDGridHelper.GetStyleFormatCondition(System.Drawing.Color.Empty, DMSFunctions.DMSEditColor);
                    formatCondition.Column = colStatus;
                    formatCondition.Condition = DevExpress.XtraGrid.FormatConditionEnum.Equal;
                    formatCondition.Value1 = 1;
                    GridViewExternal.FormatConditions.Add(formatCondition);
                    formatCondition =
                        SDGridHelper.GetStyleFormatCondition(System.Drawing.Color.Empty, DMSFunctions.DMSLockedColor);
                    formatCondition.Column = colStatus;
                    formatCondition.Condition = DevExpress.XtraGrid.FormatConditionEnum.Equal;
                    formatCondition.Value1 = 2;
                    GridViewExternal.FormatConditions.Add(formatCondition);
                    SDGridHelper.AddGridColumn(GridViewExternal, gridBandExternal, AppRoutines.GetDefaultColumn("StateDescription",
                        "Status", true, 70, false));
                    // Format conditions do not cover the selected or focused row. This handler
                    // colours those rows too; see GridViewExternal_RowCellStyle.
                    GridViewExternal.RowCellStyle += new DevExpress.XtraGrid.Views.Grid.RowCellStyleEventHandler(
                        GridViewExternal_RowCellStyle);
                }

                #endregion

                // The band is attached only after all of its columns are in place.
                GridViewExternal.Bands.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.GridBand[] { this.gridBandExternal });
            }
            catch (Exception exc)
            {
                mclsAppSettings.ExHandler.ShowException(exc);
            }
        }

        /// <summary>
        /// Opens the attachment of the focused grid row. bEdit is true from the edit button and
        /// false from a double-click. The row is read into the shared mclsFileAttachments before
        /// AppRoutines.EditExternalFile is called.
        /// </summary>
        private void DisplayExternalFile(bool bEdit)
        {
            try
            {
                if (CurrentRowExternal != -1)
                {
                    string sId = GridViewExternal.GetFocusedRowCellValue("IdAuto").ToString();
                    mclsFileAttachments.Read(sId, enuExHandling.Break);
                    AppRoutines.EditExternalFile(mclsAppSettings, mclsFileAttachments, mclsAppSettings.IsDMSModulInstalled, bEdit);
                    // With DMS installed, the grid is reloaded after the edit so the status
                    // columns show the file's current state.
                    if (mclsAppSettings.IsDMSModulInstalled)
                    {
                        FillGrid(mclsRooms.ParamString);
                    }
                }
            }
            catch (Exception exc)
            {
                mclsAppSettings.ExHandler.ShowException(exc);
            }
        }

        /// <summary>
        /// Does nothing when no room is loaded, since links need a room id. Several files can be
        /// chosen at once; each is linked to this room's table, the "ID" field and the current id
        /// under the "Rooms" category, and the grid is reloaded once after all of them.
        /// </summary>
        private void LinkExternalFiles()
        {
            try
            {
                if (!mclsRooms.IsNothing)
                {
                    openFileDialog1.Title = "Externe Datei";
                    openFileDialog1.Filter = "Alle Dateien (*.*)|*.*";
                    openFileDialog1.CheckFileExists = true;
                    openFileDialog1.Multiselect = true;
                    openFileDialog1.FileName = "";
                    // Cancelling the dialog leaves the links and the grid untouched.
                    if (openFileDialog1.ShowDialog() == DialogResult.OK)
                    {
                        for (int i = 0; i < openFileDialog1.FileNames.Length; i++)
                        {
                            AppRoutines.LinkExternalFile(mclsAppSettings, mclsFileAttachments, openFileDialog1.FileNames[i], 
                                mclsRooms.Tablename, "ID", mclsRooms.ID.ToString(), "Rooms");
                        }
                        FillGrid(mclsRooms.ParamString);
                    }
                }
            }
            catch (Exception exc)
            {
                mclsAppSettings.ExHandler.ShowException(exc);
            }
        }

        /// <summary>
        /// Same linking as LinkExternalFiles, but the files come from the scanner and the licence
        /// for the "Dokumentenmanagement" module must pass first.
        /// </summary>
        private void LinkFromScanner()
        {
            try
            {
                if (mclsRooms.IsNothing)
                {
                    return;
                }
                if (!mclsAppSettings.DemoLicenceHandler("Dokumentenmanagement"))
                {
                    return;
                }
                List<SDScanner.ScanFile> files = AppRoutines.GetScanFiles(mclsAppSettings.OpticalStyle);
                // An empty scan result links nothing and skips the grid reload.
                if (files.Count > 0)
                {
                    for (int i = 0; i < files.Count; i++)
                    {
                        AppRoutines.LinkExternalFile(mclsAppSettings, mclsFileAttachments, files[i],
                            mclsRooms.Tablename, "ID", mclsRooms.ID.ToString(), "Rooms");
                    }
                    FillGrid(mclsRooms.ParamString);
                }
            }
            catch (Exception exc)
            {
                mclsAppSettings.ExHandler.ShowException(exc);
            }
        }

        /// <summary>
        /// Loads the attachment rows for the room given in ps into the grid. An empty ID returns
        /// early and leaves the previous grid content in place.
        /// </summary>
        private void FillGrid(ParamString ps)
        {
            try
            {
                if (ps.GetValue("ID").ToString() == "")
                {
                    return;
                }
                DataSet ds = new DataSet();
                // Selects rows with SourceTable 'tblRooms', SourceField 'ID' and the room's id.
                // Single quotes in the id are doubled, so the id A'1 becomes 'A''1' in the
                // statement.
                string sSQL = FileAttachments.GetSqlSelect(false, mclsAppSettings.mDatabaseType) +
                     " WHERE SourceTable='tblRooms' AND SourceField='ID' AND SourceId='" + ps.GetValue("ID").ToString().Replace("'", "''") + "'";
                SDDBConnection.GetAdapter(mclsAppSettings.Connection, sSQL).Fill(ds);
                // The grid is hidden while its DataSource is replaced and shown again afterwards.
                grdExternalDocuments.Visible = false;
                grdExternalDocuments.DataSource = ds.Tables[0];
                grdExternalDocuments.Visible = true;
            }
            catch (Exception exc)
            {
                mclsAppSettings.ExHandler.ShowException(exc);
            }
        }

        /// <summary>
        /// Returns true when it is fine to move on. That holds with no record, with a record not
        /// being edited, or with an unmodified record in emEdit. In every other case the user is
        /// asked to save first: Yes returns RecordUpdate's result, any other answer returns false.
        /// An unsaved new record (emNew) therefore always triggers the question.
        /// </summary>
        private bool ChangesUpdated()
        {
            try
            {
                if (mclsRooms.IsNothing || !mclsRooms.IsUpdateable)
                {
                    return true;
                }
                // not modified and not edit mode
                if (!mclsRooms.IsModified && mclsRooms.EditMode == TableHandler.enuEditModes.emEdit)
                {
                    return true;
                }
                if (mclsAppSettings.ExHandler.DlgFirstSaveChanges() == DialogResult.Yes)
                {
                    return RecordUpdate();
                }
                return false;
            }
            catch (Exception exc)
            {
                mclsAppSettings.ExHandler.ShowException(exc);
                return false;
            }
        }

        /// <summary>
        /// Resets the form to "no record". It cancels the pending update, marks the room empty,
        /// clears the controls and the two address labels, sets the title to the bare caption and
        /// enters view mode. Any exception is swallowed.
        /// </summary>
        private void FormClear()
		{
			try 
            {
                mclsRooms.CancelUpdate();
                mclsRooms.IsNothing = true;
                ScreenHandler.ControlClear(this);
                lblAdress1.Text = "";
                lblAdress2.Text = "";
                FormDisplayTitle();
                SwitchEditMode(false);
            } 
            catch 
			{
			}
		}

        /// <summary>
        /// Builds the window title from the translated caption "Raum", plus the record in brackets
        /// when one is loaded. Example: DescriptionLine1 "Saal A" gives "Raum [Saal A]" if the
        /// translation is unchanged. A new record gives "Raum []", and no record gives just "Raum".
        /// </summary>
        private void FormDisplayTitle()
        {
            string sTitle = mclsAppSettings.Translate("Raum");
            if (!mclsRooms.IsNothing)
            {
                sTitle += " [";
                if (mclsRooms.EditMode != TableHandler.enuEditModes.emNew)
                {
                    sTitle += mclsRooms.DescriptionLine1.ToString();
                }
                sTitle += "]";
            }
            this.Text  = sTitle;
        }

        /// <summary>
        /// Shows the DMS detail dialog for the focused attachment. A fresh FileAttachments object
        /// is used, so the shared mclsFileAttachments is not changed. The grid reloads only if the
        /// dialog reports that OK was clicked, and the flag is read before the dialog is disposed.
        /// </summary>
        private void DisplayExternalFileDetails()
        {
            try
            {
                if (CurrentRowExternal != -1)
                {
                    FileAttachments clsFile = new FileAttachments(mclsAppSettings.Connection);
                    string sId = GridViewExternal.GetFocusedRowCellValue("IdAuto").ToString();
                    clsFile.Read(sId, enuExHandling.Break);
                    bool blRefreshList = false;
                    FENTEVO.frmFileAttachments_Details form = new FENTEVO.frmFileAttachments_Details(AppRoutines.GetDMSSettings(mclsAppSettings), clsFile);
                    form.ShowDialog();
                    blRefreshList = form.mbOkClicked;
                    form.Dispose();
                    if (blRefreshList)
                    {
                        FillGrid(mclsRooms.ParamString);
                    }
                }
            }
            catch (Exception exc)
            {
                mclsAppSettings.ExHandler.ShowException(exc);
            }
        }
		/// <summary>
		/// Extends the standard grid context menu, and only when DMS is installed. The "DMS -
		/// Dateianhang" item goes to position 0, "Datei freigeben" to position 1 and a separator to
		/// position 2, ahead of the standard items. The Opening handler then decides whether the
		/// second item is shown.
		/// </summary>
		private void CorrectContextMenue()
		{
			try 
			{
                ContextMenuStrip strip = grdExternalDocuments.ContextMenuStrip;

                if (mclsAppSettings.IsDMSModulInstalled)
                {
                    strip.Opening += new System.ComponentModel.CancelEventHandler(strip_Opening);
                    ToolStripMenuItem mnuT = new ToolStripMenuItem();
                    mnuT.Name = "mnu_ShowAttachment_Details";
                    mnuT.Text = "DMS - Dateianhang";
                    mnuT.Font = strip.Font;
                    mnuT.Image = ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, 128);
                    mnuT.Click += new EventHandler(mnu_ShowAttachment_Details_Click);
                    strip.Items.Insert(0, mnuT);
                    mnuT = new ToolStripMenuItem();
                    mnuT.Name = "mnu_FreeAttachment";
                    mnuT.Text = "Datei freigeben";
                    mnuT.Font = strip.Font;
                    mnuT.Image = ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, 36);
                    mnuT.Click += new EventHandler(mnu_FreeAttachment_Click);
                    strip.Items.Insert(1, mnuT);
                    ToolStripSeparator St = new ToolStripSeparator();
                    St.Name = "Seperator2";
                    strip.Items.Insert(2, St);
                }
            }
            catch (Exception exc)
            {
                mclsAppSettings.ExHandler.ShowException(exc);
            }
        }

		// ***************************************************************
        /// <summary>
        /// aktuelle Daten löschen
        /// </summary>
        // ***************************************************************
        private void RecordDelete()
		{
            // If no room is loaded, reads sRoomID first so there is a record to delete.
            // ChangesUpdated may save or abort pending edits. On a successful Delete(true),
            // FormClear empties the form; sRoomID keeps the deleted id.
            try
            {
                if (mclsRooms.IsNothing)
                {
                    ReadAndDisplayRecord(enuExHandling.Break);
                }
                // bei Löschen erst prüfen, ob noch ein Update-Data vorhanden ist
                if (!ChangesUpdated())
                {
                    return;
                }
                if (mclsRooms.Delete(true))
                {
                    FormClear();
                }
            }
            catch (Exception exc)
            {
                mclsAppSettings.ExHandler.ShowException(exc);
            }
        }

		// ***************************************************************
        /// <summary>
        /// aktuellen Datensatz im Bearbeitungsmodus anzeigen
        /// </summary>
        // ***************************************************************
        private void RecordEdit()
        {
            // Loads the record if needed, then lets ChangesUpdated settle pending edits. It then
            // switches the Rooms object to edit, enables the edit buttons and clears the modified
            // flag, so an unchanged record can be cancelled without a save question.
            try
            {
                if (mclsRooms.IsNothing)
                {
                    ReadAndDisplayRecord(enuExHandling.Break);
                }
                // bei Bearbeiten erst prüfen, ob noch ein Update-Data vorhanden ist
                if (!ChangesUpdated())
                {
                    return;
                }
                SwitchEditMode(false);
                mclsRooms.Edit();
                // Wechsel in Bearbeiten-Modus
                SwitchEditMode(true);
                // Form modified Flag is reset because of new-record
                IsModified = false;
            }
            catch (Exception exc)
            {
                mclsAppSettings.ExHandler.ShowException(exc);
            }
        }

		// ***************************************************************
        /// <summary>
        /// aktuellen Datensatz kopieren
        /// </summary>
        // ***************************************************************
        private void RecordCopy()
		{
            // After the pending-change check, the user enters the target id. The copy is made by
            // the Rooms object and then read back with that id, so the form ends up showing the
            // new copy in view mode. A cancelled input box leaves the current record shown.
            try
            {
                if (mclsRooms.IsNothing)
                {
                    ReadAndDisplayRecord(enuExHandling.Break);
                }
                // bei Kopieren erst prüfen, ob noch ein Update-Data vorhanden ist
                if (!ChangesUpdated())
                {
                    return;
                }
                SwitchEditMode(false);
                InputBoxResult res = AppSettings.DialogCopyRecord();
                if (res.OK)
                {
                    mclsRooms.Copy(res.Text);
                    ReadAndDisplayRecord(res.Text, enuExHandling.Break);
                }
            }
            catch (Exception exc)
            {
                mclsAppSettings.ExHandler.ShowException(exc);
            }
        }

        /// <summary>
        /// Reads the room whose id is in sRoomID and refreshes every tab. Exceptions from Read are
        /// passed to HandleException with the caller's iOnEx, and false is returned.
        /// </summary>
        private bool ReadAndDisplayRecord(enuExHandling iOnEx)
		{
            try
            {
                mclsRooms.Read(sRoomID, enuExHandling.Break);
                RecordDisplay();
                // RecordDisplay catches its own errors and shows them, so this method still
                // returns true, with IsNothing false, when only the display step failed.
                mclsRooms.IsNothing = false;
				return true;
            }
            catch (Exception exc)
            {
                mclsAppSettings.ExHandler.HandleException(exc, iOnEx);
                return false;
            }
        }
        
        /// <summary>
        /// Same as the other overload, but with an explicit id. Used by Load for mbDefaultIdRoom
        /// and by RecordCopy. sRoomID changes only through RecordDisplay.
        /// </summary>
        private bool ReadAndDisplayRecord(string id, enuExHandling iOnEx)
        {
            try
            {
                mclsRooms.Read(id, enuExHandling.Break);
                RecordDisplay();
                mclsRooms.IsNothing = false;
                return true;
            }
            catch (Exception exc)
            {
                mclsAppSettings.ExHandler.HandleException(exc, iOnEx);
                return false;
            }
        }

		// ***************************************************************
        /// <summary>
        /// aktuellen Datensatz im Formular anzeigen
        /// </summary>
        // ***************************************************************
        private bool RecordDisplay()
		{
			// The order matters. sRoomID and the title come first. DisplayAtForm then fills the
			// bound controls, and DisplayXMLValues and AdressReadAndDisplay depend on that, since
			// they read the room type combo and the address id text. Statistics, the free/booked
			// status, pictures and attachments follow.
			try 
			{
                this.ptxtId.Focus();
                // A new record has no stored id yet, so navigation must not start from it.
                if (mclsRooms.EditMode == TableHandler.enuEditModes.emNew)
                {
                    sRoomID = "";
                }
                else
                {
                    sRoomID = mclsRooms.ID.ToString();
                }
                FormDisplayTitle();
                mclsRooms.DisplayAtForm(this);
                // ptxtId has an empty DataField in the designer, so DisplayAtForm does not fill it
                // and it is set here by hand.
                ptxtId.Text = mclsRooms.ID.ToString();

				// read and display XML configuration
				DisplayXMLValues();

                // NoHandling: a failed address read only leaves the two address labels blank.
                AdressReadAndDisplay(enuExHandling.NoHandling);

                txtBookingsFromMovementsCount.Text = mclsRooms.BookingsCount(mclsRooms.ID.ToString()).ToString();
                // Formatted with group separators and two decimals. For example, 1234.5 hours is
                // shown as 1,234.50 or 1.234,50, depending on the current culture.
                txtTotalTimeFromMovementsInHours.Text = mclsRooms.TotalTimeFromMovement_h(mclsRooms.ID.ToString()).ToString("#,##0.00");

                // The status box is green with "frei" when IsRoomFree reports true, otherwise red
                // with "gebucht".
                if (mclsRooms.IsRoomFree())
                {
                    txtFreeStatus.Text = "frei";
                    txtFreeStatus.Properties.Appearance.BackColor = Color.Green;
                }
                else
                {
                    txtFreeStatus.Text = "gebucht";
                    txtFreeStatus.Properties.Appearance.BackColor = Color.Red;
                }
                // Load only when displayed
                mclsFileAttachments.IsNothing = true;
                // The attachment record was just marked empty above, so the picture tab has to be
                // reloaded for this room.
                mbRefreshPictureTab = true;
                // Pictures are loaded only if their tab is showing. Otherwise
                // TabControlMain_SelectedPageChanged loads them when the tab is opened.
                if (xtraTabControl1.SelectedTabPage == TabPagePictures)
                {
                    MoveToFirstPicture();
                }
                // The external-document grid is reloaded on every display, whatever tab is active.
                FillGrid(mclsRooms.ParamString);
                mclsRooms.IsNothing = false;
				return true;
			}
            catch (Exception exc)
            {
                mclsAppSettings.ExHandler.ShowException(exc);
                return false;
            }
        }

		// ***************************************************************
        /// <summary>
        /// Buttons und Steuerelemente aktivieren/deaktivieren
        /// </summary>
        // ***************************************************************
        private void SwitchEditMode(bool bAllowEdit)
        {
            // View mode (false) enables navigation, search, new, edit, copy and delete, and
            // disables saving and the picture and attachment buttons; edit mode (true) does the
            // reverse. Cancel stays enabled in both modes. The picture navigation buttons are not
            // touched here, so they keep the state the designer gave them.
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
				btnScanner.Enabled = bAllowEdit;
                btnEdit1.Enabled = bAllowEdit;

                // The data panel and the whole tab control follow the mode. The ini switch decides
                // whether copying text out of disabled fields is allowed.
                ScreenHandler.SetEditMode(pnlDatas, bAllowEdit, mclsAppSettings.IniValues.AllowCopyInDisabledMode);
                ScreenHandler.SetEditMode(xtraTabControl1, bAllowEdit, mclsAppSettings.IniValues.AllowCopyInDisabledMode);
                // pnlChanges sits inside the free-fields tab page, so it is set after the tab
                // control, and to false in both modes. This keeps the last-user and last-changed
                // fields read-only.
                ScreenHandler.SetEditMode(pnlChanges, false);
                   
                if (bAllowEdit)
				{
                    this.ptxtId.Focus();
                }
            }
            catch (Exception exc)
            {
                mclsAppSettings.ExHandler.ShowException(exc);
            }
        }

        // ***************************************************************
		/// <summary>
		/// XML-Konfiguration lesen und anzeigen
		/// </summary>
		// ***************************************************************
		private void DisplayXMLValues()
		{
			// Looks up the "ROOM" constant whose number is the combo text converted to an int.
			// Example: a combo text of "3" reads ROOM constant 3. A non-empty Details path
			// relabels the free fields from that file. An empty path hides them. If no constant is
			// found, nothing changes.
			try
            {
                string sPath = "";
                if (mclsRooms.Constants.Read("ROOM", DataHandler.CInt(pcbiRoomTypes.Text), enuExHandling.NoHandling))
                {
                    sPath = mclsRooms.Constants.Details.ToString();
                    if (!string.IsNullOrEmpty(sPath))
                    {
                        ImportFieldNames(sPath);
                    }
                    else
                    {
                        // Hides every label in the panel and each SDTextBox bound to a field whose
                        // name contains "FreeText", which covers sdFreeField1 to sdFreeField5. The
                        // grpInfo and pnlChanges group boxes are not labels or text boxes, so they
                        // stay visible.
                        foreach (Control ctrl in pnlFreeFields.Controls)
                        {
                            if (ctrl.GetType().Name == "Label")
                            {
                                ctrl.Visible = false;
                            }
                            if (ctrl.GetType().Name == "SDTextBox" && ((SDTextBox)ctrl).DataField.Contains("FreeText"))
                            {
                                ctrl.Visible = false;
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

        // ***************************************************************
		/// <summary>
		/// Datensatz suchen
		/// </summary>
        // ***************************************************************
        private void RecordSearch()
		{
			// Opens the room search modally. An empty SelectedID, for example after the search was
			// cancelled, leaves the current record in place. btnSearch is disabled in edit mode,
			// so this runs only while viewing.
			try 
			{
                frmRoomsSearching frmSearch = new frmRoomsSearching(mclsAppSettings, false);
                frmSearch.ShowDialog();
                string sCode = frmSearch.SelectedID;
                frmSearch.Dispose();
				if (!string.IsNullOrEmpty(sCode))
				{
					sRoomID = sCode;
                    ReadAndDisplayRecord(enuExHandling.Break);
				}
			}
            catch (Exception exc)
			{
                mclsAppSettings.ExHandler.ShowException(exc);
			}
		}

		// ***************************************************************
		/// <summary>
        /// Aktuelle Änderung OK, Daten werden in die DB geschrieben und daraufhin im Formular aktualisiert
		/// </summary>
        /// <returns>TRUE - wenn Update erfolgreich war</returns>
        // ***************************************************************
        private bool RecordUpdate()
		{
			// Saves the room, then shows it in view mode. If any step throws, the exception is
			// shown and false is returned before CancelUpdate and SwitchEditMode run. The record
			// stays in edit mode, and CancelEdit and ChangesUpdated report the failure to their
			// callers.
			try 
			{
				// bei Insert muss Primärschlüssel beim InsertStatement berücksichtigt werden
                if (mclsRooms.EditMode == TableHandler.enuEditModes.emNew)
                {
                    // ptxtId is not bound to a data field, so the key a new record was given on
                    // the form has to be copied across before the insert.
                    mclsRooms.ID = this.ptxtId.Text;
                }

                // Input checks run before the values are copied into the record.
                ScreenHandler.CheckInput(this);
                if (mclsAppSettings.IniValues.Program_UseSpellChecking)
                {
                    // Spell checking covers only the notes field, and only when the ini switch is
                    // on.
                    AppRoutines.DoSpellChecking(ptxtDescriptionDetails, mclsAppSettings.SDSpellChecker);
                }

                mclsRooms.AcceptFromForm(this);
              
                // Administrators are stamped as "ADMIN", other users with their shortcut. The date
                // is written as a short date string in the current culture.
                if (mclsAppSettings.UserIsAdmin)
                {
                    mclsRooms.LastUser = "ADMIN";
                }
                else
                {
                    mclsRooms.LastUser = mclsAppSettings.UserShortcut;
                }
                mclsRooms.LastUpdated = DateTime.Now.ToShortDateString();
                mclsRooms.Update();
                // The picture is written after the room's Update, so PictureSave finds the room as
                // its reference record.
                if (mbHasUnsavedPicture)
                {
                    PictureSave();
                }


                FormDisplayTitle();
                sRoomID = mclsRooms.ID.ToString();
                // CancelUpdate ends edit mode on the Rooms object now that the data is stored.
                mclsRooms.CancelUpdate();
                // With database triggers, stored values may differ from what was sent, so the
                // record is read again to show them.
                if (mclsRooms.HasInsertTrigger || mclsRooms.HasUpdateTrigger)
                {
                    ReadAndDisplayRecord(enuExHandling.Break);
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

        // ***************************************************************
		/// <summary>
		/// aktuelles Bild im Formular anzeigen
		/// </summary>
		// ***************************************************************
		private void DisplayPicture()
		{
			// Clears image, path and description first, so a failed or missing load never leaves
			// the previous picture visible. The finally block refreshes the "x von y" label on
			// every exit, early returns included.
			try 
			{
                this.psPictureBox1.Image = null;
                this.lblPicturePath.Text = "";
                this.ptxtPictureDescription.Text = "";
                if (mclsFileAttachments.IsNothing)
                {
                    return;
                }
                this.ptxtPictureDescription.Text = DataHandler.CString(mclsFileAttachments.Details);
                this.lblPicturePath.Text = Routines.AddSlashToPath(mclsFileAttachments.FilePath.ToString(), true) + mclsFileAttachments.FileName.ToString();
                // If the file no longer exists, the stored path is still shown but the image stays
                // empty.
                if (!new System.IO.FileInfo(lblPicturePath.Text).Exists)
                {
                    return;
                }
                this.psPictureBox1.Image = Routines.LoadImageFromFile(this.lblPicturePath.Text);
			}
            catch (Exception exc)
			{
                mclsAppSettings.ExHandler.ShowException(exc);
				return;
			}
            finally
            {
                DisplayPictureIndex();
            }
		}

        // ***************************************************************
		/// <summary>
        /// Bildindex detailiert einstellen
		/// </summary>
        // ***************************************************************
        private void DisplayPictureIndex()
        {
            // Works out "x von y" for the picture label. y counts the picture rows for this room.
            // In new mode x is y + 1. Otherwise x counts the rows whose IdAuto is less than or
            // equal to the current one. Example: rows with IdAuto 5, 9 and 14, current 9, gives "2
            // von 3". A picture being added gives "4 von 3".
            int iNo = 0;
            int iTot = 0;
            // Anzahl ermitteln
            try
            {
                // Filters by the room table name and the "Picture" field, the same values
                // PictureSave writes. The room id has its single quotes doubled.
                string sSQL =
                    "SELECT COUNT(*) FROM " + mclsFileAttachments.Tablename +
                    " WHERE SourceTable='" + mclsRooms.Tablename + "' AND SourceField='Picture' AND SourceId='" +
                    mclsRooms.ID.ToString().Replace("'", "''") + "'";

                IDbCommand icmd = mclsAppSettings.Connection.CreateCommand();
                icmd.CommandText = sSQL;
                iTot = DataHandler.CInt(icmd.ExecuteScalar());
                if (mclsFileAttachments.EditMode == TableHandler.enuEditModes.emNew)
                {
                    // im NewMode die Anzahl als aktueller Datensatz nehmen
                    iNo = iTot + 1;
                }
                else if(!mclsFileAttachments.IsNothing)
                {
                    // Aktuellen ermitteln
                    sSQL += " AND IdAuto <= " + mclsFileAttachments.IdAuto; 
                    icmd.CommandText = sSQL;
                    iNo = DataHandler.CInt(icmd.ExecuteScalar());
                }
                icmd.Cancel();
            }
            catch (Exception exc)
            {
                // After an error the label is still written with the values reached so far, for
                // example "0 von 0".
                mclsAppSettings.ExHandler.ShowException(exc);
            }
            // Anzeige im Format "x von y"
            lblPictureIndex.Text = iNo.ToString() + " von " + iTot.ToString();
        }


        // ***************************************************************
		/// <summary>
        /// setzt den Datenbank-Server auf letzten Datensatz
		/// </summary>
        // ***************************************************************
        private void MoveToLastPicture()
        {
            // Shows the last picture of the current room. Called after a new picture is saved.
            // Errors are swallowed without any message.
            try
            {
                if (mclsRooms.IsNothing)
                {
                    return;
                }
                mclsFileAttachments.Locate(0, mclsRooms.Tablename, "Picture", 
                    mclsRooms.ID.ToString(), TableHandler.enuMoveDirections.Last, enuExHandling.Break);
                DisplayPicture();
            }
            catch (Exception)
            {
            }
        }

        // ***************************************************************
		/// <summary>
        /// setzt den Datenbank-Server auf ersten Datensatz
		/// </summary>
        // ***************************************************************
        private void MoveToFirstPicture()
        {
            // Shows the first picture of the current room and clears mbRefreshPictureTab. With
            // NoHandling, a room without pictures simply leaves the display unchanged.
            try
            {
                if (mclsRooms.IsNothing)
                {
                    return;
                }
                mbRefreshPictureTab = false;
                if (mclsFileAttachments.Locate(0, mclsRooms.Tablename, "Picture", 
                    mclsRooms.ID.ToString(), TableHandler.enuMoveDirections.First, enuExHandling.NoHandling))
                {
                    DisplayPicture();
                }
            }
            catch (Exception exc)
            {
                mclsAppSettings.ExHandler.ShowException(exc);
            }
        }

        // ***************************************************************
		/// <summary>
		/// aktuelles Bild speichern (Update)
		/// </summary>
		// ***************************************************************
		private bool PictureSave()
		{
			// Returns false without saving when no room is loaded, no picture path is set or no
			// image is shown. For a room that has never been saved, ChangesUpdated asks to save it
			// first, because the picture row needs the room's id; declining aborts the save.
			try 
			{
                if (mclsRooms.IsNothing)
                {
                    return false;
                }
                if (string.IsNullOrEmpty(lblPicturePath.Text) || this.psPictureBox1.Image == null)
                {
                    return false;
                }
                // bei Insert muss Hauptdatensatz als Referenz vorhanden sein
                if (mclsRooms.EditMode == TableHandler.enuEditModes.emNew && !ChangesUpdated())
                {
                    return false;
                }

                // Bild initial wegspeichern oder bei vorhandenen Datensatz bearbeiten
                TableHandler.enuEditModes iEditMode = mclsFileAttachments.EditMode;
                // A stored picture that is only being viewed is switched to edit here, so that
                // changing its description updates the existing row.
                if (iEditMode == TableHandler.enuEditModes.emNone && !mclsFileAttachments.IsNothing)
                {
                    mclsFileAttachments.Edit();
                }
                FileInfo file = new FileInfo(this.lblPicturePath.Text);
                mclsFileAttachments.SourceTable = mclsRooms.Tablename;
                mclsFileAttachments.SourceField = "Picture";
                mclsFileAttachments.SourceId = mclsRooms.ID;
                // The file is either referenced where it lies, or copied into the document folder
                // "Rooms" with a subfolder named after the room. Example: room 12 uses "12_pics".
                // If the copy returns null, FilePath and FileName keep their previous values.
                if (!mclsAppSettings.IniValues.Program_StoreFilesInAppDirectory)
                {
                    mclsFileAttachments.FilePath = file.DirectoryName;
                    mclsFileAttachments.FileName = file.Name;
                }
                else
                {
                    FileInfo f = mclsAppSettings.CreateDocFolderAndCopyFile("Rooms", mclsRooms.ID.ToString()
                        + "_pics", file.FullName);
                    if (f != null)
                    {
                        mclsFileAttachments.FilePath = f.DirectoryName;
                        mclsFileAttachments.FileName = f.Name;
                    }
                }
                mclsFileAttachments.Details = this.ptxtPictureDescription.Text;
                mclsFileAttachments.Update();
                mbHasUnsavedPicture = false;
                // bei Neu, Hauptdatensatz aktualisieren
                if (iEditMode == TableHandler.enuEditModes.emNew)
                {
                    MoveToLastPicture();
                }
				return true;
			}
            catch (Exception exc)
			{
                mclsAppSettings.ExHandler.ShowException(exc);
				return false;
			}
        }

        // ***************************************************************
        /// <summary>
        /// Bezeichnung des Lieferanten anzeigen
        /// </summary>
        // ***************************************************************
		public bool AdressReadAndDisplay(enuExHandling iOnEx)
		{
            try
            {
                lblAdress1.Text = "";
                lblAdress2.Text = "";
                Adress clsAdress = new Adress(mclsRooms.Connection);
                clsAdress.Read(this.ptxtIdAdress.Text, enuExHandling.Break);
                lblAdress1.Text = clsAdress.CompanyName1.ToString() + " " + clsAdress.CompanyName2.ToString();
                lblAdress2.Text = clsAdress.Street.ToString() + ", " + clsAdress.Zip.ToString() + " " + clsAdress.City.ToString();
                return true;
            }
            catch (Exception exc)
            {
                mclsAppSettings.ExHandler.HandleException(exc, iOnEx);
                return false;
              }
        }

		// ***************************************************************
		/// <summary>
        /// Clean up all resources being used
        /// </summary>
        // ***************************************************************
        protected override void Dispose(bool disposing)
		{
            // The form's values are written back through SetIniFormValues before base disposal,
            // while the controls still exist. This runs whatever the value of disposing.
            mclsAppSettings.SetIniFormValues(this);
            if (disposing && components != null)  components.Dispose();
            base.Dispose(disposing);
        }

        // ***************************************************************
		/// <summary>
		/// Events - Load
        /// </summary>
        // ***************************************************************
        private void frmRooms_Load(object sender, System.EventArgs e)
        {
            // The grid columns, form setup and room type list are prepared before any record is
            // shown, so DisplayAtForm has a filled combo. The context menu is assigned before
            // CorrectContextMenue, which edits it. The form starts in view mode, and
            // IndivAfterOpen runs last.
            try
            {
                SetupGrid();
                this.mclsRooms.SetupForm(this);

                mclsRooms.Constants.FillListControl(mclsRooms.Constants.TypeRoom, this.pcbiRoomTypes, "");

                // The multi-line fields and the free fields get the application's extended
                // right-click menu.
                this.ptxtDescriptionDetails.Properties.BeforeShowMenu += new BeforeShowMenuEventHandler(mclsAppSettings.ExtendDefaultDevExpressPopup);
                this.ptxtDescriptionLine2.Properties.BeforeShowMenu += new BeforeShowMenuEventHandler(mclsAppSettings.ExtendDefaultDevExpressPopup);
                this.sdFreeField1.Properties.BeforeShowMenu += new BeforeShowMenuEventHandler(mclsAppSettings.ExtendDefaultDevExpressPopup);
                this.sdFreeField2.Properties.BeforeShowMenu += new BeforeShowMenuEventHandler(mclsAppSettings.ExtendDefaultDevExpressPopup);
                this.sdFreeField3.Properties.BeforeShowMenu += new BeforeShowMenuEventHandler(mclsAppSettings.ExtendDefaultDevExpressPopup);
                this.sdFreeField4.Properties.BeforeShowMenu += new BeforeShowMenuEventHandler(mclsAppSettings.ExtendDefaultDevExpressPopup);
                this.sdFreeField5.Properties.BeforeShowMenu += new BeforeShowMenuEventHandler(mclsAppSettings.ExtendDefaultDevExpressPopup);


                grdExternalDocuments.ContextMenuStrip = mclsAppSettings.ContextMenue("GridStandard");
                CorrectContextMenue();

                SDGridHelper.SetFont(grdExternalDocuments, GlobalSettings.WinFormsDefaultFontName, -1f);
                mclsAppSettings.TranslateSDCombiBoxColumns(this);
                SwitchEditMode(false);
                // Loads the preset room only when a caller set mbDefaultIdRoom before showing the
                // form.
                if (mbDefaultIdRoom != "")
                {
                    ReadAndDisplayRecord(mbDefaultIdRoom, enuExHandling.Break);
                }
                mclsAppSettings.IndivAfterOpen(this, true);
            }
            catch (Exception exc)
            {
                mclsAppSettings.ExHandler.ShowException(exc);
            }
        }

		private void frmRooms_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Closing is cancelled when CancelEdit returns false, that is when the user picked
            // Cancel or the save failed.
            e.Cancel = !(CancelEdit());
        }

		#region Events - Anlage und Bearbeitung Externe Dateien

		private void btnNew1_Click(object sender, System.EventArgs e)
		{
            // Links files chosen in the file dialog to the current room.
            LinkExternalFiles();
		}

        private void btnScanner_Click(object sender, EventArgs e)
        {
            // Links scanned files to the current room.
            LinkFromScanner();
        }

        private void btnEdit1_Click(object sender, System.EventArgs e)
		{
            // Opens the selected attachment for editing.
            DisplayExternalFile(true);
		}

        private void grdExternalDocuments_DoubleClick(object sender, EventArgs e)
        {
            // Opens the selected attachment read-only.
            DisplayExternalFile(false);
        }

		/// <summary>
		/// Deletes the link to the selected attachment through a fresh FileAttachments object. The
		/// full path is built before the delete, because the record is gone afterwards. The file on
		/// disk is removed only if it still exists and the user confirms. The grid is refreshed
		/// before that question.
		/// </summary>
		private void btnDelete1_Click(object sender, System.EventArgs e)
		{
            try
            {
                if(!(mclsRooms.IsNothing) && CurrentRowExternal != -1)
                {
                    FileAttachments clsFile = new FileAttachments(mclsAppSettings.Connection);
                    string sId = GridViewExternal.GetFocusedRowCellValue("IdAuto").ToString();
                    clsFile.Read(sId, enuExHandling.Break);
                    string sPath = Routines.AddSlashToPath(clsFile.FilePath.ToString(), true) + clsFile.FileName.ToString();
                    if (clsFile.Delete(true))
                    {
                        FillGrid(mclsRooms.ParamString);
                        if (File.Exists(sPath))
                        {
                            if (mclsAppSettings.DisplayDialog("Wollen Sie die Datei im Dateisystem ebenfalls löschen ?") == DialogResult.Yes)
                            {
                                File.Delete(sPath);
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
		#endregion

		#region Events - Buttons

		// ***************************************************************
		/// <summary>
		/// Events -  HelpRequested
        /// </summary>
        /// <remarks>
        /// Aufruf der kontext-sensitiven Hilfe
        /// </remarks>
        // ***************************************************************
        private void frmRooms_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            // Shows the rooms help page and marks the request handled, so no default help runs.
            AppRoutines.DisplayHelp(this, "Stammdaten_Raeume.htm");
            hlpevent.Handled = true;
        }

		// ***************************************************************
        /// <summary>
        /// Events - KeyDown
        /// </summary>
        // ***************************************************************
        private void frmRooms_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// KeyPreview is set in the designer, so the form sees keys before the focused control
			// does. The checks are separate ifs, not else-ifs, so AppRoutines.WindowHandler still
			// runs for keys handled above it, unless the calculator case returned early.
			// Exceptions are swallowed.
			try 
			{
                #region Sonderbehandung f. SDCalcEdit-Tasten
                // The focused text part of an SDCalcEdit is a TextBoxMaskBox whose parent is the
                // SDCalcEdit. While its popup is open, Tab, Return and Escape are handed to the
                // calculator to confirm the input, and nothing else runs.
                if (this.ActiveControl != null && this.ActiveControl.GetType().Name == "TextBoxMaskBox")
                {
                    if (this.ActiveControl.Parent.GetType().Name == "SDCalcEdit")
                    {
                        SDCalcEdit clcEdit = (SDCalcEdit)this.ActiveControl.Parent;
                        if (clcEdit.IsPopupOpen)
                        {
                            switch (e.KeyCode)
                            {
                                case System.Windows.Forms.Keys.Tab:
                                case System.Windows.Forms.Keys.Return:
                                case System.Windows.Forms.Keys.Escape:
                                    e.Handled = true;
                                    // Eingabe bestätigen
                                    clcEdit.SendKey(e);
                                    break;
                            }
                        }
                        if (e.Handled)
                        {
                            return;
                        }
                    }
                }
                #endregion
              
                // Escape cancels editing when a record is being edited; otherwise it closes the
                // form.
                if (e.KeyCode == System.Windows.Forms.Keys.Escape)
				{
                    e.Handled = true;
                    if (mclsRooms.IsUpdateable)
                    {
                        CancelEdit();
                    }
                    else
                    {
                        this.Close();
                    }
				}
                // Return saves while editing, except in the two multi-line text fields, where it
                // must still insert a line break.
                if (e.KeyCode == System.Windows.Forms.Keys.Return && !ptxtDescriptionDetails.Focused &&
                    !ptxtDescriptionLine2.Focused)
                {
                    e.Handled = true;
                    // OK-Button, wenn im Bearbeiten-Modus
                    if (mclsRooms.IsUpdateable)
                    {
                        RecordUpdate();
                    }
                }
                // Arrow keys move between records only in view mode (emNone). There they are
                // consumed even when a text box has focus.
                if ((e.KeyCode == System.Windows.Forms.Keys.Left || e.KeyCode == System.Windows.Forms.Keys.Up))
                {
                    // vorhergehender Datensatz (nur im Ansichtsmodus!)
                    if (mclsRooms.EditMode == TableHandler.enuEditModes.emNone)
                    {
                        e.Handled = true;
                        if (mclsRooms.MovePrevious(sRoomID, enuExHandling.ShowEmpty))
                        {
                            RecordDisplay();
                        }
                    }
                }

                if (e.KeyCode == System.Windows.Forms.Keys.Right || (e.KeyCode == System.Windows.Forms.Keys.Down))
                {
                    // nächster Datensatz (nur im Ansichtsmodus!)
                    if (mclsRooms.EditMode == TableHandler.enuEditModes.emNone)
                    {
                        e.Handled = true;
                        if (mclsRooms.MoveNext(sRoomID, enuExHandling.ShowEmpty))
                        {
                            RecordDisplay();
                        }
                    }
                }
                // save/update
                if (e.KeyCode == System.Windows.Forms.Keys.S && e.Control)
                {
                    btnCheck.PerformClick();
                    e.Handled = true;
                }
                if (e.KeyCode == System.Windows.Forms.Keys.Next)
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

		// ***************************************************************
        /// <summary>
        /// Events - KeyUp
        /// </summary>
        // ***************************************************************
        private void frmRooms_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Print and PrintScreen open the room report selection on key release.
            if (e.KeyCode == Keys.Snapshot || e.KeyCode == Keys.Print)
            {
                e.Handled = true;
                PrintRooms();
            }
        }

        #endregion

        #region Events - GridView


		// ***************************************************************
		/// <summary>
		/// Anpassen Zeilenfarbe an FileStatus
		/// </summary>
		// ***************************************************************
		private void GridViewExternal_RowCellStyle(object sender, DevExpress.XtraGrid.Views.Grid.RowCellStyleEventArgs e)
		{
			// Colours a selected or focused row by its IdState: 1 gets the DMS edit colour, 2 the
			// locked colour. Rows without the IdState column, which exists only with DMS, are left
			// alone.
			DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView view = sender as DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView;
			if (view.GetDataRow(e.RowHandle) != null)
			{
				DataRow r = view.GetDataRow(e.RowHandle);
				if (r.Table.Columns.Contains("IdState"))
				{
					switch (DataHandler.CInt(r["IdState"]))
					{
						case 1: // Edit
							if ((view.IsRowSelected(e.RowHandle) || view.FocusedRowHandle == e.RowHandle))
							{
								e.Appearance.BackColor = FENTEVO.DMSFunctions.DMSEditColor;
							}
							break;
						case 2: // Locked
							if ((view.IsRowSelected(e.RowHandle) || view.FocusedRowHandle == e.RowHandle))
							{
								e.Appearance.BackColor = FENTEVO.DMSFunctions.DMSLockedColor;
							}
							break;
					}
				}
			}
		}

		#endregion

		#region Events - Tabbed Page

        // ***************************************************************
        /// <summary>
        /// Page-Event - welcher TabReiter ist aktiviert?
        /// </summary>
        // ***************************************************************
        private void TabControlMain_SelectedPageChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e)
        {
            // Each time the picture tab is opened, the view jumps back to the first picture.
            // Errors are swallowed.
            try
            {
                if (xtraTabControl1.SelectedTabPage == TabPagePictures)
                {
                    MoveToFirstPicture(); 
                }
            }
            catch
            {
            }
        }
        #endregion

		#region Events - ContextMenu-Items

		/// <summary>
		/// Reads the focused row into the shared attachment object, releases it through
		/// DMSFunctions.FreeExternalFile and reloads the grid so the status changes show.
		/// </summary>
		private void mnu_FreeAttachment_Click(object sender, EventArgs e)
		{
			if(CurrentRowExternal != -1)
			{
				string sId = GridViewExternal.GetFocusedRowCellValue("IdAuto").ToString();
				mclsFileAttachments.Read(sId, enuExHandling.Break);
				DMSFunctions.FreeExternalFile(AppRoutines.GetDMSSettings(mclsAppSettings), mclsFileAttachments, mclsAppSettings.IsDMSModulInstalled);
				FillGrid(mclsRooms.ParamString);
			}
		}

		/// <summary>
		/// The release item is hidden first, then shown only if the selected row's attachment has a
		/// non-empty LockID. A menu without that item, which happens when DMS is not installed, is
		/// left as it is.
		/// </summary>
		private void strip_Opening(object sender, CancelEventArgs e)
		{
			try 
			{
				ContextMenuStrip strip = (ContextMenuStrip)sender;
				if(strip.Items.ContainsKey("mnu_FreeAttachment"))
				{
					strip.Items["mnu_FreeAttachment"].Visible = false;
					if(CurrentRowExternal != -1)
					{
						string sId = GridViewExternal.GetFocusedRowCellValue("IdAuto").ToString();
						mclsFileAttachments.Read(sId, enuExHandling.Break);
						if(!string.IsNullOrEmpty(DataHandler.CString(mclsFileAttachments.LockID)))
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

		/// <summary>
		/// Opens the DMS detail dialog for the focused attachment.
		/// </summary>
		private void mnu_ShowAttachment_Details_Click(object sender, EventArgs e)
		{
           DisplayExternalFileDetails();
		}
		#endregion
		#region Event Handlers

		private void btnNext_Click(object sender, EventArgs e)
		{
            // Moves from sRoomID with ShowEmpty handling and redisplays only when the move
            // succeeds. The button is disabled in edit mode.
            if (mclsRooms.MoveNext(sRoomID, enuExHandling.ShowEmpty))
            {
                RecordDisplay();
            }
        }

		private void btnPrevious_Click(object sender, EventArgs e)
		{
            // Previous-record counterpart of btnNext_Click.
            if (mclsRooms.MovePrevious(sRoomID, enuExHandling.ShowEmpty))
            {
                RecordDisplay();
            }
        }

		private void btnDelete_Click(object sender, EventArgs e)
		{
			// Deletes the current room after the pending-change check.
			RecordDelete();
		}

		private void btnEdit_Click(object sender, EventArgs e)
		{
			// Switches the current room to edit mode.
			RecordEdit();
		}

        private void btnNew_Click(object sender, EventArgs e)
        {
            // Starts a new room record.
            RecordAdd();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Same split as the Escape key: cancel editing, or close the form in view mode.
            if (mclsRooms.IsUpdateable)
            {
                CancelEdit();
            }
            else
            {
                this.Close();
            }
        }

        private void btnCheck_Click(object sender, EventArgs e)
        {
            // Saves the room being edited.
            RecordUpdate();
        }

		private void btnCopy_Click(object sender, EventArgs e)
		{
			// Copies the current room under a new id.
			RecordCopy();
		}

		/// <summary>
		/// Loads the chosen gif, bmp or jpg into the picture box and starts a new attachment record
		/// (emNew), so the index shows one past the stored count. mbHasUnsavedPicture makes the
		/// next room save, or the save button, store it. The button is enabled only in edit mode.
		/// </summary>
		private void cmdAddPicture_Click(object sender, EventArgs e)
		{
			try 
			{

                openFileDialog1.Title = "Bild hinzufügen";
				openFileDialog1.Filter = "Grafikdateien (*.gif;*.bmp;*.jpg)|*.gif;*.bmp;*.jpg";
                openFileDialog1.AddExtension = true;
                openFileDialog1.CheckFileExists = true;
                openFileDialog1.FileName = "";
                if (openFileDialog1.ShowDialog() != System.Windows.Forms.DialogResult.OK)
				{
                    return;
                }
                string sPath = openFileDialog1.FileName;
                psPictureBox1.Image = System.Drawing.Image.FromFile(sPath);
                ptxtPictureDescription.Text = "";
                lblPicturePath.Text = sPath;
			    mclsFileAttachments.Add();
                DisplayPictureIndex();
                mbHasUnsavedPicture = true;  
            }
            catch (Exception exc)
			{
                mclsAppSettings.ExHandler.HandleException(exc, enuExHandling.Break);
 			}
		}

		/// <summary>
		/// Works only on a stored picture. A picture that is still new, or no picture at all,
		/// returns at once. After the user confirms, the attachment row is deleted with
		/// Delete(false) and the view moves to the picture before it. The image file on disk is not
		/// deleted here.
		/// </summary>
		private void cmdRemovePicture_Click(object sender, EventArgs e)
		{
			try 
			{
                if (mclsRooms.IsNothing)
                {
                    return;
                }
                // bei Insert soll es nichts zu löschen geben
                if (mclsFileAttachments.IsNothing || mclsFileAttachments.EditMode == TableHandler.enuEditModes.emNew)
                {
                    return;
                }
                // Lt. Kundenwunsch wird das Bild nur aus Anzeige entfernt, aber nicht gelöscht !
                if (mclsAppSettings.ExHandler.DlgQuestion(enuMsgNoPs.DeleteRecordNoQuestion, lblPicturePath.Text, "", false) == DialogResult.No)
                {
                    return;
                }
                mclsFileAttachments.Delete(false);
                mclsFileAttachments.Locate(Convert.ToInt32(mclsFileAttachments.IdAuto), mclsRooms.Tablename, 
                    "Picture", mclsRooms.ID.ToString(), TableHandler.enuMoveDirections.Prior, enuExHandling.NoHandling);
                DisplayPicture();
            }
            catch (Exception exc)
			{
                mclsAppSettings.ExHandler.HandleException(exc, enuExHandling.Break);
 			}
		}

		private void cmdSavePicture_Click(object sender, EventArgs e)
		{
            PictureSave();
		}

		/// <summary>
		/// Checked stretches the image to the frame; unchecked shows it at its original size. The
		/// designer starts with the box checked and StretchImage.
		/// </summary>
		private void chkFitToPicture_CheckedChanged(object sender, EventArgs e)
		{
            if (chkFitToPicture.Checked)
            {
                psPictureBox1.ImageSizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            }
            else
            {
                psPictureBox1.ImageSizeMode = System.Windows.Forms.PictureBoxSizeMode.Normal;
            }
        }

		/// <summary>
		/// With no loaded picture, or a new one still pending, this jumps to the first picture.
		/// Otherwise it moves on from the current IdAuto.
		/// </summary>
		private void cmdNextPicture_Click(object sender, EventArgs e)
		{
			try 
			{
                if (mclsRooms.IsNothing)
                {
                    return;
                }
                // im NewMode, den ersten Datensatz verlangen
                if (mclsFileAttachments.IsNothing || mclsFileAttachments.EditMode == TableHandler.enuEditModes.emNew)
                {
                    mclsFileAttachments.Locate(0, mclsRooms.Tablename, "Picture", 
                        mclsRooms.ID.ToString(), TableHandler.enuMoveDirections.First, enuExHandling.Break);
                }
                else
                {
                    mclsFileAttachments.Locate(Convert.ToInt32(mclsFileAttachments.IdAuto), mclsRooms.Tablename, 
                        "Picture", mclsRooms.ID.ToString(), TableHandler.enuMoveDirections.Next, enuExHandling.Break);
                }
                DisplayPicture();
            }
            catch (Exception exc)
            {
                mclsAppSettings.ExHandler.ShowException(exc);
            }

		}

		/// <summary>
		/// Mirrors cmdNextPicture_Click: with nothing loaded it jumps to the last picture,
		/// otherwise it moves back from the current IdAuto.
		/// </summary>
		private void cmdPreviousPicture_Click(object sender, EventArgs e)
		{
			try 
			{
                if (mclsRooms.IsNothing)
                {
                    return;
                }
                if (mclsFileAttachments.IsNothing || mclsFileAttachments.EditMode == TableHandler.enuEditModes.emNew)
                {
                    mclsFileAttachments.Locate(0, mclsRooms.Tablename, "Picture", 
                        mclsRooms.ID.ToString(), TableHandler.enuMoveDirections.Last, enuExHandling.Break);
                }
                else
                {
                    mclsFileAttachments.Locate(Convert.ToInt32(mclsFileAttachments.IdAuto), mclsRooms.Tablename, 
                        "Picture", mclsRooms.ID.ToString(), TableHandler.enuMoveDirections.Prior, enuExHandling.Break);
                }
                DisplayPicture();
            }
            catch (Exception exc)
            {
                mclsAppSettings.ExHandler.ShowException(exc);
            }

		}


        /// <summary>
        /// Works only while the room is being edited. The search starts with the current address
        /// id. A chosen id is written to the text box, and the address labels are refreshed from
        /// it.
        /// </summary>
        private void btnSearchAdress_Click(object sender, EventArgs e)
        {
            try
            {
                if (!mclsRooms.IsUpdateable)
                {
                    return;
                }
                frmAdressSearching frmSearch = new frmAdressSearching(mclsAppSettings, true);
                // Suche vorbelegen
                frmSearch.msSearchValue = this.ptxtIdAdress.Text;
                frmSearch.ShowDialog();
                string sCode = frmSearch.SelectedID;
                frmSearch.Dispose();
                if (!string.IsNullOrEmpty(sCode))
                {
                    this.ptxtIdAdress.Text = sCode;
                    AdressReadAndDisplay(enuExHandling.Break);
                }
            }
            catch (Exception exc)
            {
                mclsAppSettings.ExHandler.ShowException(exc);
            }
        }
		#endregion

		private void btnSearch_Click(object sender, EventArgs e)
		{
			// Opens the room search.
			RecordSearch();
		}

        /// <summary>
        /// When the room type changes during editing, the free-field labels are rebuilt straight
        /// away. In view mode RecordDisplay does this instead.
        /// </summary>
        private void pcbiInstrumentTypes_Text_Changed(object sender, EventArgs e)
        {
            if (mclsRooms.IsNothing || !mclsRooms.IsUpdateable)
            {
                return;
            }
            DisplayXMLValues();
        }
	}
}
