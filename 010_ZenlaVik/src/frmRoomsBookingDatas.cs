/*
 * Provides the dialog for editing one room booking: the record passed to the constructor fills the
 * controls on Load and is written back by RecordUpdate, which saves through the record object. The
 * start and end moments are split into separate date and time editors on Load and joined again on
 * save. The booking can point to an order document and an address, and a grid lists file
 * attachments stored against the booking's IdAuto. Adding files first forces a save so an IdAuto
 * exists, and each change to the attachments reloads the grid through FillGrid. Closing asks
 * whether to save unless a save has already succeeded, which is tracked in mbRecordUpdated.
 */
using System;
using System.Windows.Forms;
using System.Data;

using DevExpress.Utils;
using ZallaFen;
using SDScanner;

using FENTEVO;
using SDImages;
using ZallaFen.DBConnection;

namespace ZenlaVik
{
	public class frmRoomsBookingDatas : DevExpress.XtraEditors.XtraForm
	{
		/// <summary>
		/// Bound to the IdStatus column; its choices come from the TypeRoomStatus constants, which
		/// are loaded in the Load handler before the record is displayed.
		/// </summary>
		private ZallaFen.Controls.IO.SDCombiBox pcbiStatusTypes;

		private ZallaFen.Controls.IO.SDCheckBox pchkCompletelyProcessed;
		private ZallaFen.Controls.IO.SDCheckBox pchkIsPlanned;
		private ZallaFen.Controls.IO.SDMultiLineTextBox ptxtRemark;

		/// <summary>
		/// The booking record being edited: it fills the form on Load, takes the form values in
		/// RecordUpdate, and supplies the table name and IdAuto that attachments are linked to.
		/// </summary>
		private ZenlaVik.Tables.Rooms_Booking mclsMovements;
        /// <summary>
        /// Starts with doc type 0 and the booking's company; btnSearchDoc replaces it with an
        /// instance for the chosen company and type, and its FileAttachments member serves the DMS
        /// release menu.
        /// </summary>
        private ZenlaVik.Tables.DocsMerchandise mclsDocs;
        private ZenlaVik.Tables.Adress mclsAdress;
		private AppSettings mclsAppSettings;

		/// <summary>
		/// Set to true only after RecordUpdate has saved successfully; CancelEdit then lets the
		/// form close without asking to save.
		/// </summary>
		public bool mbRecordUpdated;

        private System.Windows.Forms.Label lblDateBegin;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.SimpleButton btnOk;
		private DevExpress.XtraEditors.SimpleButton btnSearchDoc;
        private ZallaFen.Controls.IO.SDTextBox ptxtReferToIdDoc;
        private System.Windows.Forms.Label lblIdDoc;
        private ZallaFen.Controls.IO.SDTextBox ptxtReferToIdCompany;
		private System.Windows.Forms.Label lblWageType;
		private DevExpress.XtraEditors.RadioGroup radioGroupVerweis;
		private DevExpress.XtraEditors.GroupControl groupControlDatas;
		private DevExpress.XtraEditors.PanelControl panelControl1;
		/// <summary>
		/// This and pteDatEnd have an empty DataField, so Load and RecordUpdate move their dates to
		/// and from the record by hand.
		/// </summary>
		private ZallaFen.Controls.SDDateTimePicker pteDatBegin;
		private ZallaFen.Controls.SDDateTimePicker pteDatEnd;
		private System.Windows.Forms.Label label1;
		private DevExpress.XtraEditors.SimpleButton btnSearchRoom;
		private ZallaFen.Controls.IO.SDTextBox ptxtIdRoom;
		private System.Windows.Forms.Label lblRoom;
		private System.Windows.Forms.Label ptxtRoomName1;
		private System.Windows.Forms.Label ptxtRoomName2;
        private System.Windows.Forms.Label ptxtAdressName2;
        private System.Windows.Forms.Label ptxtAdressName1;
		private DevExpress.XtraEditors.SimpleButton btnSearchAdress;
		private ZallaFen.Controls.IO.SDTextBox ptxtIdAdress;
		private System.Windows.Forms.Label lblAdress;
        private DevExpress.XtraEditors.SimpleButton btnShowAdress;
        private DevExpress.XtraEditors.SimpleButton btnShowDoc;
		private DevExpress.XtraTab.XtraTabControl xtraTabControl;
		private DevExpress.XtraTab.XtraTabPage xtraTabPageExt;
		private DevExpress.XtraEditors.PanelControl panelControl2;
		private DevExpress.XtraTab.XtraTabPage xtraTabPageRemark;
		private DevExpress.XtraEditors.PanelControl panelControl3;
		private DevExpress.XtraGrid.GridControl grdExternalDocuments;
		private DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView GridViewExternal;
		private DevExpress.XtraGrid.Views.BandedGrid.SDGridBand gridBandExternal;
		private DevExpress.XtraEditors.SimpleButton btnScanner;
		private DevExpress.XtraEditors.SimpleButton btnDelete1;
		private DevExpress.XtraEditors.SimpleButton btnEdit1;
		private DevExpress.XtraEditors.SimpleButton btnNew1;
		private System.Windows.Forms.OpenFileDialog openFileDialog1;

        /// <summary>
        /// Holds only the time part of the start; RecordUpdate appends its text with ":00" to the
        /// date from pteDatBegin.
        /// </summary>
        private DevExpress.XtraEditors.TimeEdit pteBeginningTime;
        private DevExpress.XtraEditors.TimeEdit pteEndingTime;
        private DevExpress.XtraEditors.GroupControl groupControl1;

		private System.ComponentModel.IContainer components;

		#region User methods

            /// <summary>
            /// SetFormValues runs before InitializeComponent and SetupForm after it; Dispose calls
            /// SetIniFormValues as the counterpart.
            /// </summary>
            public frmRoomsBookingDatas(AppSettings clsX, Tables.Rooms_Booking clsMovements)
            {
                mclsAppSettings = clsX;
                mclsAppSettings.SetFormValues(this);
                InitializeComponent();
                mclsAppSettings.SetupForm(this);

                mclsMovements = clsMovements;
                mclsAdress = new ZenlaVik.Tables.Adress(mclsAppSettings.Connection);
                // The cast reads ReferToIdCompany as an int, so the record must already hold a
                // company number when the dialog is built.
                mclsDocs = new ZenlaVik.Tables.DocsMerchandise(mclsAppSettings.Connection, (int)mclsMovements.ReferToIdCompany, 0, mclsAppSettings.IniValues.Docs_CalculateDistinctSums);
           }

            /// <summary>
            /// Index of the first selected grid row, or -1 when the helper throws, for example when
            /// no row is selected; callers compare against -1 before reading the focused row.
            /// </summary>
            private int CurrentRowExternal
            {
                get
                {
                    try
                    {
                        return ZallaFen.SDGridHelper.SelectedRowIndex(grdExternalDocuments)[0];
                    }
                    catch { return -1; }
                }
                set
                {
                    ZallaFen.SDGridHelper.SetSelectedRowIndex(grdExternalDocuments, value);
                }
            }

		    /// <summary>
		    /// Maps the three radio buttons to stored document type codes: index 0 gives 0 (no
		    /// reference), 1 gives 15, 2 gives 20, and any other index gives 0.
		    /// </summary>
		    private int ReferToIdDocType
			{
				get
				{
					switch (radioGroupVerweis.SelectedIndex)
					{
						case 0 : return  0;
						case 1 : return 15;
						case 2 : return 20;
						default :
							return  0;
					}
				}
				// Reverse mapping: 15 selects index 1, 20 selects index 2, and every other value,
				// 0 included, selects index 0.
				set
				{
                    switch (value)
                    {
                        case 15 : radioGroupVerweis.SelectedIndex = 1; break;
                        case 20 : radioGroupVerweis.SelectedIndex = 2; break;
                        default : radioGroupVerweis.SelectedIndex = 0; break;
                    }
                }
            }

            /// <summary>
            /// Supplies a custom border painter that uses the application's default WinForms font.
            /// </summary>
            protected override DevExpress.Skins.XtraForm.FormPainter CreateFormBorderPainter()
            {
                return new ZallaFen.XtraFormPainter(this, LookAndFeel, ZallaFen.GlobalSettings.WinFormsDefaultFontName);
            }

            /// <summary>
            /// Close only runs when the save succeeded; the Closing handler then finds
            /// mbRecordUpdated set and does not ask again.
            /// </summary>
            private void SaveAndClose()
            {
                if (RecordUpdate()) Close();
            }

            /// <summary>
            /// Opens the attachment of the focused row, editable when bEdit is true; a failed read
            /// raises and is shown by the catch.
            /// </summary>
            private void DisplayExternalFile(bool bEdit)
            {
                try
                {
                    if (CurrentRowExternal != -1)
                    {
                        ZenlaVik.Tables.FileAttachments clsFile = new ZenlaVik.Tables.FileAttachments(mclsAppSettings.Connection);
                        string idAuto = GridViewExternal.GetFocusedRowCellValue("IdAuto").ToString();
                        clsFile.Read(idAuto, ZallaFen.ExHandler.enuExHandling.RaiseExceptionUI_On);
                        AppRoutines.EditExternalFile(mclsAppSettings, clsFile, mclsAppSettings.IsDMSModulInstalled, bEdit);

                        // With DMS installed the grid is reloaded after the file was opened, so
                        // the state columns show what the DMS call changed.
                        if (mclsAppSettings.IsDMSModulInstalled)
                        {
                            FillGrid(mclsMovements.ParamString);
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    mclsAppSettings.ExHandler.ShowException(ex);
                }
            }

            /// <summary>
            /// Returns the booking's IdAuto as text, saving the booking first when it has none yet,
            /// because attachments must point at a stored record.
            /// </summary>
            private string GetCurrentIdAuto()
            {
                string idAuto = "0";

                try
                {
                    #region save current IdAuto

                    idAuto = DataHandler.CString(mclsMovements.IdAuto);

                    // An empty or "0" IdAuto means the booking was never saved.
                    if (idAuto == "" || idAuto == "0")
                    {
                        if (RecordUpdate())
                        {
                            idAuto = DataHandler.CString(mclsMovements.IdAuto);

                            // If the save did not put an IdAuto into the record, the newest row
                            // (MaxId) is read back and put into edit mode so later saves update it
                            // instead of inserting again.
                            if (idAuto == "" || idAuto == "0")
                            {
                                idAuto = DataHandler.CString(mclsMovements.MaxId);
                                mclsMovements.Read(idAuto, ZallaFen.ExHandler.enuExHandling.RaiseExceptionUI_On);
                                mclsMovements.Edit();
                            }
                        }
                        else 
                        {
                            // A failed save returns "0", which callers treat as "do not link
                            // anything".
                            return "0";
                        }
                    }
                    #endregion
                }
                catch (System.Exception ex)
                {
                    mclsAppSettings.ExHandler.ShowException(ex);
                }

                return idAuto;
            }

            /// <summary>
            /// Lets the user pick one or more files and links each one to this booking, then
            /// reloads the grid.
            /// </summary>
            private void LinkExternalFiles()
            {
                try
                {
                    #region External Files

                    string idAuto;
                    int i;
                    ZenlaVik.Tables.FileAttachments cls;

	        		#region save current IdAuto

                    idAuto = GetCurrentIdAuto();

					#endregion

					if (idAuto != "0")
					{
						#region show open dialog and read file
						openFileDialog1.Title            = "Externe Datei";
						openFileDialog1.Filter           = "Alle Dateien (*.*)|*.*";
						openFileDialog1.CheckFileExists  = true;
						openFileDialog1.Multiselect      = true;
						openFileDialog1.FileName         = "";

						if (openFileDialog1.ShowDialog() == DialogResult.OK)
						{
							cls   = new ZenlaVik.Tables.FileAttachments(mclsAppSettings.Connection);

							for (i = 0; i <= openFileDialog1.FileNames.Length - 1; i++)
							{
								// Each file is stored with the booking's table name, key field
								// "IdAuto", its IdAuto value and the fixed category
								// "RoomsBooking"; FillGrid filters on the same table and field.
								AppRoutines.LinkExternalFile(mclsAppSettings, cls, openFileDialog1.FileNames[i], mclsMovements.Tablename, "IdAuto", mclsMovements.IdAuto.ToString(), "RoomsBooking");
							}

							FillGrid(mclsMovements.ParamString);
						}
						#endregion
					}

                    #endregion
                }
                catch (System.Exception ex)
                {
                    mclsAppSettings.ExHandler.ShowException(ex);
                }
            }

            /// <summary>
            /// Same linking as LinkExternalFiles, but the files come from the scanner and the
            /// feature is gated by the document management licence check.
            /// </summary>
            private void LinkFromScanner()
            {
                try
                {
                    // When the licence check fails nothing is saved or scanned.
                    if (!mclsAppSettings.DemoLicenceHandler("Dokumentenmanagement"))
                    {
                        return;
                    }

                    string idAuto = GetCurrentIdAuto();

                    if (idAuto != "0")
                    {
                        var scanFiles = AppRoutines.GetScanFiles(mclsAppSettings.OpticalStyle);

                        // An empty scan result leaves the attachments and the grid as they are.
                        if (scanFiles.Count > 0)
                        {
                            var fileAttachments = new ZenlaVik.Tables.FileAttachments(mclsAppSettings.Connection);

                            for (int i = 0; i < scanFiles.Count; i++)
                            {
                                AppRoutines.LinkExternalFile(mclsAppSettings, 
                                    fileAttachments, 
                                    scanFiles[i], 
                                    mclsMovements.Tablename, 
                                    "IdAuto", 
                                    mclsMovements.IdAuto.ToString(), 
                                    "RoomsBooking"
                                );
                            }

                            FillGrid(mclsMovements.ParamString);
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    mclsAppSettings.ExHandler.ShowException(ex);
                }
            }

            /// <summary>
            /// Rebuilds the attachment grid columns from scratch: ID, path and file name always,
            /// plus the DMS state columns when that module is installed.
            /// </summary>
            private void SetupGrid()
            {
                try
                {
                    #region setup GridView

                    gridBandExternal.Columns.Clear();
                    GridViewExternal.Columns.Clear();

                    ZallaFen.SDGridHelper.AddGridColumn(
                        GridViewExternal,
                        gridBandExternal,
                        AppRoutines.GetDefaultColumn("IdAuto", "ID", true, 40, false));

                    ZallaFen.SDGridHelper.AddGridColumn(
                        GridViewExternal,
                        gridBandExternal,
                        AppRoutines.GetDefaultColumn("FilePath", "Pfad", true, 240, false));

                    ZallaFen.SDGridHelper.AddGridColumn(
                        GridViewExternal,
                        gridBandExternal,
                        AppRoutines.GetDefaultColumn("FileName", "Dateiname", true, 160, false));

                    #region DMS

                    // IdState is added without display and drives two format conditions: value 1
                    // paints with the edit color, value 2 with the locked color.
                    if (mclsAppSettings.IsDMSModulInstalled)
                    {
                        var column = AppRoutines.GetDefaultColumn("IdState", "IdStatus", false, 30, false);
                        ZallaFen.SDGridHelper.AddGridColumn(GridViewExternal, gridBandExternal, column);

                        var cond = ZallaFen.SDGridHelper.GetStyleFormatCondition(System.Drawing.Color.Empty, DMSFunctions.DMSEditColor);
                        cond.Column = column;
                        cond.Condition = DevExpress.XtraGrid.FormatConditionEnum.Equal;
                        cond.Value1 = 1;
                        GridViewExternal.FormatConditions.Add(cond);

                        var condlock = ZallaFen.SDGridHelper.GetStyleFormatCondition(System.Drawing.Color.Empty, DMSFunctions.DMSLockedColor);
                        condlock.Column = column;
                        condlock.Condition = DevExpress.XtraGrid.FormatConditionEnum.Equal;
                        condlock.Value1 = 2;
                        GridViewExternal.FormatConditions.Add(condlock);

                        ZallaFen.SDGridHelper.AddGridColumn(
                            GridViewExternal,
                            gridBandExternal,
                            AppRoutines.GetDefaultColumn("StateDescription", "Status", true, 70, false));

                        // The RowCellStyle handler repeats those colors for selected or focused
                        // rows; it is attached once per SetupGrid call, and Load calls SetupGrid
                        // once.
                        GridViewExternal.RowCellStyle += new DevExpress.XtraGrid.Views.Grid.RowCellStyleEventHandler(GridViewExternal_RowCellStyle);
                    }
                    #endregion

                    #region Add bands to gridview

                    // The band is added after the columns were placed into it.
                    GridViewExternal.Bands.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.GridBand[] {
			            gridBandExternal});

                    #endregion

                    if (mclsAppSettings.IniValues.ReloadGridLayoutAutomatically)
                    {
						// Per-user layout file, for example
						// Layout\grdExternalDocuments_frmRoomsBookingDatas_7.xml under the
						// application path for user id 7.
						string GridLayoutPath = AppSettings.AppPath + @"\Layout\" + grdExternalDocuments.Name + "_" + grdExternalDocuments.FindForm().Name.ToString() + "_" + mclsAppSettings.UserId + ".xml";
						AppRoutines.RestoreGridLayout(grdExternalDocuments, GridLayoutPath, false);
                    }

                    #endregion
                }
                catch (System.Exception ex)
                {
                    mclsAppSettings.ExHandler.ShowException(ex);
                }
            }

            /// <summary>
            /// Loads the attachments whose SourceTable is the booking table, SourceField is
            /// "IdAuto" and SourceId is the booking's IdAuto into the grid.
            /// </summary>
            private void FillGrid(ParamString ps)
			{
				try
				{
					string idAuto;
					DataSet ds;

					//
					// get idauto
					//
					idAuto = ps.GetValue("IdAuto").ToString();

					// A booking without IdAuto (new, unsaved) cannot have attachments, so the grid
					// keeps its previous content.
					if (idAuto == "" || idAuto == "0")
					{
						return;
					}

					//
					// fill dataset and grid
					//
					ds = new DataSet();

					// Single quotes in the id are doubled so the value stays inside the SQL
					// literal, e.g. id 12 gives SourceId='12'.
					string sqlStr = ZenlaVik.Tables.FileAttachments.GetSqlSelect(false, mclsAppSettings.mDatabaseType) + 
						" WHERE SourceTable='" + mclsMovements.Tablename +
						"' AND SourceField='IdAuto" +
						"' AND SourceId='" + idAuto.Replace("'", "''") + "'";

					ZallaFen.DBConnection.SDDBConnection.GetAdapter(mclsAppSettings.Connection, sqlStr).Fill(ds);
					// The grid is hidden while the DataSource is swapped and shown again
					// afterwards.
					grdExternalDocuments.Visible = false;
					grdExternalDocuments.DataSource = ds.Tables[0];
					grdExternalDocuments.Visible = true;
				}
				catch (System.Exception ex)
				{
					mclsAppSettings.ExHandler.ShowException(ex);
				}
			}

            /// <summary>
            /// Opens the DMS detail dialog for the focused attachment and reloads the grid only
            /// when that dialog reports OK.
            /// </summary>
            private void DisplayExternalFileDetails()
            {
                try
                {
                    #region

                    if (CurrentRowExternal != -1)
                    {
                        ZenlaVik.Tables.FileAttachments clsFile = new ZenlaVik.Tables.FileAttachments(mclsAppSettings.Connection);
                        string idAuto = GridViewExternal.GetFocusedRowCellValue("IdAuto").ToString();
                        clsFile.Read(idAuto, ZallaFen.ExHandler.enuExHandling.RaiseExceptionUI_On);
                        // Puts the attachment into edit mode before it is handed to the detail
                        // dialog.
                        clsFile.Edit();

                        bool mbOkClicked = false;

                        frmFileAttachments_Details frm = new frmFileAttachments_Details(AppRoutines.GetDMSSettings(mclsAppSettings), clsFile); 

                        frm.ShowDialog();

                        mbOkClicked = frm.mbOkClicked;

                        frm.Dispose();

                        if (mbOkClicked)
                        {
                            FillGrid(mclsMovements.ParamString);
                        }
                    }

                    #endregion
                }
                catch (System.Exception ex)
                {
                    mclsAppSettings.ExHandler.ShowException(ex);
                }
            }

            /// <summary>
            /// With DMS installed, adds the details and release entries plus a separator at the top
            /// of the grid's context menu and hooks the Opening event that shows or hides the
            /// release entry.
            /// </summary>
            private void CorrectContextMenue()
            {
                try
                {
                    // Works on the menu Load assigns to the grid just before this call, so it must
                    // run after that assignment.
                    ContextMenuStrip mnu = grdExternalDocuments.ContextMenuStrip;

                    if (mclsAppSettings.IsDMSModulInstalled)
                    {
                        mnu.Opening += new System.ComponentModel.CancelEventHandler(strip_Opening);

                        ToolStripMenuItem mnuItem;
						ToolStripSeparator mnuSeparator;

                        mnuItem = new ToolStripMenuItem();
						mnuItem.Name = "mnu_ShowAttachment_Details";
                        mnuItem.Text = "DMS - Dateianhang";
                        mnuItem.Font = mnu.Font;
                        mnuItem.Image = ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, 128);
                        mnuItem.Click += new System.EventHandler(mnu_ShowAttachment_Details_Click);
                        mnu.Items.Insert(0, mnuItem);

                        mnuItem = new ToolStripMenuItem();
                        mnuItem.Name = "mnu_FreeAttachment";
                        mnuItem.Text = "Datei freigeben";
                        mnuItem.Font = mnu.Font;
                        mnuItem.Image = ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, 36);
                        mnuItem.Click += new System.EventHandler(mnu_FreeAttachment_Click);
                        mnu.Items.Insert(1, mnuItem);

						mnuSeparator = new ToolStripSeparator();
						mnuSeparator.Name = "Seperator2";
						mnu.Items.Insert(2, mnuSeparator);
					}

                }
                catch (System.Exception ex)
                {
                    mclsAppSettings.ExHandler.ShowException(ex);
                }
            }

            /// <summary>
            /// Opens the address form for the typed address id, but only when that id can be read;
            /// a failed read shows a message box instead.
            /// </summary>
            private void ShowAdress()
            {
                try
                {
                    #region

                    if (mclsAdress.Read(ptxtIdAdress.Text, ZallaFen.ExHandler.enuExHandling.ShowExceptionMessageBox))
                    {
                        ZenlaVik.frmAdress frm = new frmAdress(mclsAppSettings);
                        frm.mbDefaultIdAdress = ptxtIdAdress.Text;
                        frm.ShowInTaskbar = false;
                        frm.ShowDialog();
                    }

                    #endregion
                }
                catch (System.Exception ex)
                {
                    mclsAppSettings.ExHandler.ShowException(ex);
                }
            }

            /// <summary>
            /// Shows the two description lines of the typed room; when the read fails the labels
            /// keep their old text.
            /// </summary>
            private void ReadAndDisplayRoom()
            {
                try
                {
                    #region

                    ZenlaVik.Tables.Rooms cls = new ZenlaVik.Tables.Rooms(mclsAppSettings.Connection);

                    if (cls.Read(ptxtIdRoom.Text, ZallaFen.ExHandler.enuExHandling.ShowExceptionMessageBox))
                    {
						ptxtRoomName1.Text = cls.DescriptionLine1.ToString();
						ptxtRoomName2.Text = cls.DescriptionLine2.ToString();
                    }

                    #endregion
                }
                catch (System.Exception ex)
                {
                    mclsAppSettings.ExHandler.ShowException(ex);
                }
            }

            /// <summary>
            /// Shows the two company names of the typed address; when the read fails the labels
            /// keep their old text.
            /// </summary>
            private void ReadAndDisplayAdress()
            {
                try
                {
                    #region

                    ZenlaVik.Tables.Adress cls = new ZenlaVik.Tables.Adress(mclsAppSettings.Connection);

                    if (cls.Read(ptxtIdAdress.Text, ZallaFen.ExHandler.enuExHandling.ShowExceptionMessageBox))
                    {
                        ptxtAdressName1.Text = cls.CompanyName1.ToString();
                        ptxtAdressName2.Text = cls.CompanyName2.ToString();
                    }

                    #endregion
                }
                catch (System.Exception ex)
                {
                    mclsAppSettings.ExHandler.ShowException(ex);
                }
            }

            /// <summary>
            /// Returns true when the form may close. It asks only while nothing was saved and the
            /// record is updateable: Yes saves and keeps the form open if the save fails, No closes
            /// without saving, any other answer keeps the form open.
            /// </summary>
            private bool CancelEdit()
			{
				bool CancelEdit = true;

				try
				{
					if (!mbRecordUpdated && mclsMovements.IsUpdateable)
					{
						System.Windows.Forms.DialogResult res;
						res = mclsAppSettings.ExHandler.DlgSaveChanges();

						if (res == DialogResult.Yes)
						{
							if (!RecordUpdate())
							{
								CancelEdit = false;
							}
						}
                        else if (res != DialogResult.No)
						{
							CancelEdit = false;
						}
					}
				}
				catch (System.Exception ex)
				{
					mclsAppSettings.ExHandler.ShowException(ex);
				}

				// An exception while asking leaves the default true, so the form closes.
				return CancelEdit;
			}

            /// <summary>
            /// Validates the input, copies the form into the booking, fills the fields the bindings
            /// do not cover and saves; any exception, including a failed reference check, is shown
            /// and returns false.
            /// </summary>
            private bool RecordUpdate()
            {
                try
                {
                    #region

                    ZallaFen.ScreenHandler.CheckInput(this);

                    // A document reference is checked only when a document type is chosen; Exists2
                    // runs with RaiseExceptionUI_On, so a failure lands in the catch below.
                    if (ReferToIdDocType != 0)
                    {
                        mclsDocs.Exists2(DataHandler.CInt(ptxtReferToIdCompany.Text), ReferToIdDocType, ptxtReferToIdDoc.Text, ZallaFen.ExHandler.enuExHandling.RaiseExceptionUI_On);
                    }

                    if (mclsAppSettings.IniValues.Program_UseSpellChecking)
                    {
                        AppRoutines.DoSpellChecking(ptxtRemark, mclsAppSettings.SDSpellChecker);
                    }

                    // AcceptFromForm copies the DataField-bound controls; the lines after it set
                    // the values those bindings do not handle.
                    mclsMovements.AcceptFromForm(this);

                    mclsMovements.ReferToIdDocType = ReferToIdDocType;

                    // With no reference type the document number is reset to 0, so a number left
                    // in the text box is not stored.
                    if (DataHandler.CInt(mclsMovements.ReferToIdDocType) == 0)
                    {
                        mclsMovements.ReferToIdDoc = 0;
                    }

                    // Joins the short date and the time text, e.g. "13.05.2009" plus "08:30" gives
                    // "13.05.2009 08:30:00", which Convert.ToDateTime parses with the current
                    // culture.
                    mclsMovements.DateOfBookingStart = Convert.ToDateTime(pteDatBegin.DateTime.ToShortDateString()+" "+pteBeginningTime.Text+":00");
                    mclsMovements.DateOfBookingEnd = Convert.ToDateTime(pteDatEnd.DateTime.ToShortDateString()+" "+pteEndingTime.Text+":00");

					ZenlaVik.Tables.Rooms cls = new ZenlaVik.Tables.Rooms(mclsAppSettings.Connection);
					// The room must exist; on this early return the record already holds the form
					// values but nothing has been written.
					if (!cls.Read(mclsMovements.IdRoom.ToString(), ZallaFen.ExHandler.enuExHandling.ShowExceptionMessageBox))
					{
						mclsAppSettings.DisplayMessage("Der Raum existiert nicht! Bitte korrekt ausfüllen.");
						return false;
					}

                    if (mclsAppSettings.UserIsAdmin)
                    {
                        mclsMovements.LastUser = "ADMIN";
                    }
                    else
                    {
                        mclsMovements.LastUser = mclsAppSettings.UserShortcut;
                    }

                    // LastUpdated receives only the date part, as text.
                    mclsMovements.LastUpdated = System.DateTime.Now.ToShortDateString();

                    mclsMovements.Update();

                    mbRecordUpdated = true;

                    #endregion

                    return true;
                }
                catch (System.Exception ex)
                {
                    mclsAppSettings.ExHandler.ShowException(ex);
                    return false;
                }
            }
		#endregion

		#region Auto generated code

			#region Constructor, Destructor

			/// <summary>
			/// Stores the form values through SetIniFormValues before the designer components are
			/// disposed.
			/// </summary>
			protected override void Dispose(bool disposing)
			{
				mclsAppSettings.SetIniFormValues(this);

				if (disposing && components != null)
				{
					components.Dispose();
				}

				base.Dispose(disposing);
			}

			/// <summary>
			/// Designer-built layout; besides the controls it wires the form's Load, Closing,
			/// KeyDown and HelpRequested handlers and gives the reference radio group the items 0
			/// to 2.
			/// </summary>
			private void InitializeComponent()
			{
                				this.components = new System.ComponentModel.Container();
				SuperToolTip superToolTip17 = new SuperToolTip();
				ToolTipTitleItem toolTipTitleItem17 = new ToolTipTitleItem();
				SuperToolTip superToolTip18 = new SuperToolTip();
				ToolTipTitleItem toolTipTitleItem18 = new ToolTipTitleItem();
				SuperToolTip superToolTip19 = new SuperToolTip();
				ToolTipTitleItem toolTipTitleItem19 = new ToolTipTitleItem();
				SuperToolTip superToolTip23 = new SuperToolTip();
				ToolTipTitleItem toolTipTitleItem23 = new ToolTipTitleItem();
				SuperToolTip superToolTip25 = new SuperToolTip();
				ToolTipTitleItem toolTipTitleItem28 = new ToolTipTitleItem();
				SuperToolTip superToolTip27 = new SuperToolTip();
				ToolTipTitleItem toolTipTitleItem30 = new ToolTipTitleItem();
				DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
				DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject2 = new DevExpress.Utils.SerializableAppearanceObject();
				SuperToolTip superToolTip28 = new SuperToolTip();
				ToolTipTitleItem toolTipTitleItem36 = new ToolTipTitleItem();
				ToolTipItem toolTipItem2 = new ToolTipItem();
				SuperToolTip superToolTip30 = new SuperToolTip();
				ToolTipTitleItem toolTipTitleItem40 = new ToolTipTitleItem();
				SuperToolTip superToolTip31 = new SuperToolTip();
				ToolTipTitleItem toolTipTitleItem42 = new ToolTipTitleItem();
				SuperToolTip superToolTip32 = new SuperToolTip();
				ToolTipTitleItem toolTipTitleItem44 = new ToolTipTitleItem();
				SuperToolTip superToolTip34 = new SuperToolTip();
				ToolTipTitleItem toolTipTitleItem48 = new ToolTipTitleItem();
				this.lblDateBegin = new System.Windows.Forms.Label();
				this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
				this.btnOk = new DevExpress.XtraEditors.SimpleButton();
				this.btnShowDoc = new DevExpress.XtraEditors.SimpleButton();
				this.btnShowAdress = new DevExpress.XtraEditors.SimpleButton();
				this.radioGroupVerweis = new DevExpress.XtraEditors.RadioGroup();
				this.ptxtReferToIdCompany = new ZallaFen.Controls.IO.SDTextBox();
				this.btnSearchDoc = new DevExpress.XtraEditors.SimpleButton();
				this.ptxtAdressName2 = new System.Windows.Forms.Label();
				this.ptxtReferToIdDoc = new ZallaFen.Controls.IO.SDTextBox();
				this.ptxtAdressName1 = new System.Windows.Forms.Label();
				this.lblIdDoc = new System.Windows.Forms.Label();
				this.btnSearchAdress = new DevExpress.XtraEditors.SimpleButton();
				this.lblAdress = new System.Windows.Forms.Label();
				this.ptxtIdAdress = new ZallaFen.Controls.IO.SDTextBox();
				this.pcbiStatusTypes = new ZallaFen.Controls.IO.SDCombiBox();
				this.lblWageType = new System.Windows.Forms.Label();
				this.groupControlDatas = new DevExpress.XtraEditors.GroupControl();
				this.pteBeginningTime = new DevExpress.XtraEditors.TimeEdit();
				this.pteEndingTime = new DevExpress.XtraEditors.TimeEdit();
				this.pchkIsPlanned = new ZallaFen.Controls.IO.SDCheckBox();
				this.pchkCompletelyProcessed = new ZallaFen.Controls.IO.SDCheckBox();
				this.ptxtRoomName2 = new System.Windows.Forms.Label();
				this.ptxtRoomName1 = new System.Windows.Forms.Label();
				this.btnSearchRoom = new DevExpress.XtraEditors.SimpleButton();
				this.ptxtIdRoom = new ZallaFen.Controls.IO.SDTextBox();
				this.lblRoom = new System.Windows.Forms.Label();
				this.pteDatEnd = new ZallaFen.Controls.SDDateTimePicker();
				this.label1 = new System.Windows.Forms.Label();
				this.pteDatBegin = new ZallaFen.Controls.SDDateTimePicker();
				this.ptxtRemark = new ZallaFen.Controls.IO.SDMultiLineTextBox(this.components);
				this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
				this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
				this.xtraTabControl = new DevExpress.XtraTab.XtraTabControl();
				this.xtraTabPageRemark = new DevExpress.XtraTab.XtraTabPage();
				this.panelControl3 = new DevExpress.XtraEditors.PanelControl();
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
				((System.ComponentModel.ISupportInitialize)(this.radioGroupVerweis.Properties)).BeginInit();
				((System.ComponentModel.ISupportInitialize)(this.ptxtReferToIdCompany.Properties)).BeginInit();
				((System.ComponentModel.ISupportInitialize)(this.ptxtReferToIdDoc.Properties)).BeginInit();
				((System.ComponentModel.ISupportInitialize)(this.ptxtIdAdress.Properties)).BeginInit();
				((System.ComponentModel.ISupportInitialize)(this.groupControlDatas)).BeginInit();
				this.groupControlDatas.SuspendLayout();
				((System.ComponentModel.ISupportInitialize)(this.pteBeginningTime.Properties)).BeginInit();
				((System.ComponentModel.ISupportInitialize)(this.pteEndingTime.Properties)).BeginInit();
				((System.ComponentModel.ISupportInitialize)(this.pchkIsPlanned.Properties)).BeginInit();
				((System.ComponentModel.ISupportInitialize)(this.pchkCompletelyProcessed.Properties)).BeginInit();
				((System.ComponentModel.ISupportInitialize)(this.ptxtIdRoom.Properties)).BeginInit();
				((System.ComponentModel.ISupportInitialize)(this.pteDatEnd.Properties.VistaTimeProperties)).BeginInit();
				((System.ComponentModel.ISupportInitialize)(this.pteDatEnd.Properties)).BeginInit();
				((System.ComponentModel.ISupportInitialize)(this.pteDatBegin.Properties.VistaTimeProperties)).BeginInit();
				((System.ComponentModel.ISupportInitialize)(this.pteDatBegin.Properties)).BeginInit();
				((System.ComponentModel.ISupportInitialize)(this.ptxtRemark.Properties)).BeginInit();
				((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
				this.panelControl1.SuspendLayout();
				((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
				this.groupControl1.SuspendLayout();
				((System.ComponentModel.ISupportInitialize)(this.xtraTabControl)).BeginInit();
				this.xtraTabControl.SuspendLayout();
				this.xtraTabPageRemark.SuspendLayout();
				((System.ComponentModel.ISupportInitialize)(this.panelControl3)).BeginInit();
				this.panelControl3.SuspendLayout();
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
				this.lblDateBegin.Size = new System.Drawing.Size(62, 17);
				this.lblDateBegin.TabIndex = 0;
				this.lblDateBegin.Text = "Beginn";
				this.lblDateBegin.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
				// 
				// btnCancel
				// 
				this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
				this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
				this.btnCancel.Location = new System.Drawing.Point(375, 478);
				this.btnCancel.Name = "btnCancel";
				this.btnCancel.Size = new System.Drawing.Size(40, 40);
				toolTipTitleItem17.Text = "Abbrechen";
				superToolTip17.Items.Add(toolTipTitleItem17);
				this.btnCancel.SuperTip = superToolTip17;
				this.btnCancel.TabIndex = 999;
				this.btnCancel.TabStop = false;
				// 
				// btnOk
				// 
				this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
				this.btnOk.Location = new System.Drawing.Point(329, 478);
				this.btnOk.Name = "btnOk";
				this.btnOk.Size = new System.Drawing.Size(40, 40);
				toolTipTitleItem18.Text = "Übernehmen";
				superToolTip18.Items.Add(toolTipTitleItem18);
				this.btnOk.SuperTip = superToolTip18;
				this.btnOk.TabIndex = 998;
				this.btnOk.TabStop = false;
				this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
				// 
				// btnShowDoc
				// 
				this.btnShowDoc.Appearance.Options.UseFont = true;
				this.btnShowDoc.Location = new System.Drawing.Point(151, 108);
				this.btnShowDoc.Name = "btnShowDoc";
				this.btnShowDoc.Size = new System.Drawing.Size(20, 20);
				toolTipTitleItem19.Text = "Dokument anzeigen";
				superToolTip19.Items.Add(toolTipTitleItem19);
				this.btnShowDoc.SuperTip = superToolTip19;
				this.btnShowDoc.TabIndex = 1045;
				this.btnShowDoc.TabStop = false;
				this.btnShowDoc.Click += new System.EventHandler(this.btnShowDoc_Click);
				// 
				// btnShowAdress
				// 
				this.btnShowAdress.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
				this.btnShowAdress.Appearance.Options.UseFont = true;
				this.btnShowAdress.Location = new System.Drawing.Point(349, 46);
				this.btnShowAdress.Name = "btnShowAdress";
				this.btnShowAdress.Size = new System.Drawing.Size(20, 20);
				toolTipTitleItem28.Text = "Adresse anzeigen";
				superToolTip23.Items.Add(toolTipTitleItem28);
				this.btnShowAdress.SuperTip = superToolTip23;
				this.btnShowAdress.TabIndex = 1039;
				this.btnShowAdress.TabStop = false;
				this.btnShowAdress.Click += new System.EventHandler(this.btnShowAdress_Click);
				// 
				// radioGroupVerweis
				// 
				this.radioGroupVerweis.Location = new System.Drawing.Point(11, 25);
				this.radioGroupVerweis.Name = "radioGroupVerweis";
				this.radioGroupVerweis.Properties.Appearance.Options.UseFont = true;
				this.radioGroupVerweis.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(0, "  Kein"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(1, "  Auftrag"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(2, "  Kundendienstauftrag")});
				this.radioGroupVerweis.Size = new System.Drawing.Size(160, 60);
				this.radioGroupVerweis.TabIndex = 27;
				this.radioGroupVerweis.SelectedIndexChanged += new System.EventHandler(this.radioGroupVerweis_SelectedIndexChanged);
				// 
				// ptxtReferToIdCompany
				// 
				this.ptxtReferToIdCompany.DataField = "ReferToIdCompany";
				this.ptxtReferToIdCompany.Location = new System.Drawing.Point(14, 108);
				this.ptxtReferToIdCompany.MaxLength = 0;
				this.ptxtReferToIdCompany.Name = "ptxtReferToIdCompany";
				this.ptxtReferToIdCompany.Properties.Appearance.Options.UseFont = true;
				this.ptxtReferToIdCompany.Properties.NullValuePromptAlwaysVisible = false;
				this.ptxtReferToIdCompany.Size = new System.Drawing.Size(24, 21);
				this.ptxtReferToIdCompany.TabIndex = 28;
				this.ptxtReferToIdCompany.TypeCode = 0;
				// 
				// btnSearchDoc
				// 
				this.btnSearchDoc.Appearance.Options.UseFont = true;
				this.btnSearchDoc.Location = new System.Drawing.Point(125, 108);
				this.btnSearchDoc.Name = "btnSearchDoc";
				this.btnSearchDoc.Size = new System.Drawing.Size(20, 20);
				toolTipTitleItem23.Text = "Dokument suchen";
				superToolTip25.Items.Add(toolTipTitleItem23);
				this.btnSearchDoc.SuperTip = superToolTip25;
				this.btnSearchDoc.TabIndex = 32;
				this.btnSearchDoc.Text = "...";
				this.btnSearchDoc.Click += new System.EventHandler(this.btnSearchDoc_Click);
				// 
				// ptxtAdressName2
				// 
				this.ptxtAdressName2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
				this.ptxtAdressName2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
				this.ptxtAdressName2.Location = new System.Drawing.Point(215, 97);
				this.ptxtAdressName2.Name = "ptxtAdressName2";
				this.ptxtAdressName2.Size = new System.Drawing.Size(182, 20);
				this.ptxtAdressName2.TabIndex = 1037;
				// 
				// ptxtReferToIdDoc
				// 
				this.ptxtReferToIdDoc.DataField = "ReferToIdDoc";
				this.ptxtReferToIdDoc.Location = new System.Drawing.Point(43, 108);
				this.ptxtReferToIdDoc.MaxLength = 0;
				this.ptxtReferToIdDoc.Name = "ptxtReferToIdDoc";
				this.ptxtReferToIdDoc.Properties.Appearance.Options.UseFont = true;
				this.ptxtReferToIdDoc.Properties.NullValuePromptAlwaysVisible = false;
				this.ptxtReferToIdDoc.Size = new System.Drawing.Size(80, 21);
				this.ptxtReferToIdDoc.TabIndex = 29;
				this.ptxtReferToIdDoc.TypeCode = 0;
				this.ptxtReferToIdDoc.Enter += new System.EventHandler(this.ptxtReferToIdDoc_Enter);
				this.ptxtReferToIdDoc.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ptxtReferToIdDoc_KeyDown);
				this.ptxtReferToIdDoc.Leave += new System.EventHandler(this.ptxtReferToIdDoc_Leave);
				// 
				// ptxtAdressName1
				// 
				this.ptxtAdressName1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
				this.ptxtAdressName1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
				this.ptxtAdressName1.Location = new System.Drawing.Point(215, 72);
				this.ptxtAdressName1.Name = "ptxtAdressName1";
				this.ptxtAdressName1.Size = new System.Drawing.Size(182, 20);
				this.ptxtAdressName1.TabIndex = 1036;
				// 
				// lblIdDoc
				// 
				this.lblIdDoc.Location = new System.Drawing.Point(14, 88);
				this.lblIdDoc.Name = "lblIdDoc";
				this.lblIdDoc.Size = new System.Drawing.Size(109, 17);
				this.lblIdDoc.TabIndex = 8;
				this.lblIdDoc.Text = "Mandant/Beleg-Nr.";
				this.lblIdDoc.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
				// 
				// btnSearchAdress
				// 
				this.btnSearchAdress.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
				this.btnSearchAdress.Appearance.Options.UseFont = true;
				this.btnSearchAdress.Location = new System.Drawing.Point(323, 46);
				this.btnSearchAdress.Name = "btnSearchAdress";
				this.btnSearchAdress.Size = new System.Drawing.Size(20, 20);
				toolTipTitleItem36.Text = "Adresse suchen";
				superToolTip28.Items.Add(toolTipTitleItem36);
				this.btnSearchAdress.SuperTip = superToolTip28;
				this.btnSearchAdress.TabIndex = 31;
				this.btnSearchAdress.Text = "...";
				this.btnSearchAdress.Click += new System.EventHandler(this.btnSearchAdress_Click);
				// 
				// lblAdress
				// 
				this.lblAdress.Location = new System.Drawing.Point(213, 25);
				this.lblAdress.Name = "lblAdress";
				this.lblAdress.Size = new System.Drawing.Size(61, 14);
				this.lblAdress.TabIndex = 1033;
				this.lblAdress.Text = "Adresse";
				this.lblAdress.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
				// 
				// ptxtIdAdress
				// 
				this.ptxtIdAdress.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
				this.ptxtIdAdress.DataField = "IdAdress";
				this.ptxtIdAdress.Location = new System.Drawing.Point(215, 46);
				this.ptxtIdAdress.MaxLength = 0;
				this.ptxtIdAdress.Name = "ptxtIdAdress";
				this.ptxtIdAdress.Properties.Appearance.Options.UseFont = true;
				this.ptxtIdAdress.Properties.NullValuePromptAlwaysVisible = false;
				this.ptxtIdAdress.Size = new System.Drawing.Size(90, 21);
				this.ptxtIdAdress.TabIndex = 30;
				this.ptxtIdAdress.TypeCode = 0;
				// 
				// pcbiStatusTypes
				// 
				this.pcbiStatusTypes.Appearance.BackColor = System.Drawing.Color.Transparent;
				this.pcbiStatusTypes.Appearance.Options.UseBackColor = true;
				this.pcbiStatusTypes.Appearance.Options.UseFont = true;
				this.pcbiStatusTypes.DataField = "IdStatus";
				this.pcbiStatusTypes.DataSource = null;
				this.pcbiStatusTypes.DisplayMember = "";
				this.pcbiStatusTypes.Location = new System.Drawing.Point(16, 147);
				this.pcbiStatusTypes.Margin = new System.Windows.Forms.Padding(1);
				this.pcbiStatusTypes.Modified = false;
				this.pcbiStatusTypes.Name = "pcbiStatusTypes";
				this.pcbiStatusTypes.ReadOnly = false;
				this.pcbiStatusTypes.Size = new System.Drawing.Size(159, 25);
				this.pcbiStatusTypes.SizeCombo = 80;
				this.pcbiStatusTypes.TabIndex = 20;
				this.pcbiStatusTypes.ValueMember = "";
				// 
				// lblWageType
				// 
				this.lblWageType.Location = new System.Drawing.Point(13, 131);
				this.lblWageType.Name = "lblWageType";
				this.lblWageType.Size = new System.Drawing.Size(100, 14);
				this.lblWageType.TabIndex = 1022;
				this.lblWageType.Text = "Buchungsart";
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
				this.groupControlDatas.Controls.Add(this.pteBeginningTime);
				this.groupControlDatas.Controls.Add(this.pteEndingTime);
				this.groupControlDatas.Controls.Add(this.pchkIsPlanned);
				this.groupControlDatas.Controls.Add(this.pchkCompletelyProcessed);
				this.groupControlDatas.Controls.Add(this.ptxtRoomName2);
				this.groupControlDatas.Controls.Add(this.ptxtRoomName1);
				this.groupControlDatas.Controls.Add(this.btnSearchRoom);
				this.groupControlDatas.Controls.Add(this.ptxtIdRoom);
				this.groupControlDatas.Controls.Add(this.lblRoom);
				this.groupControlDatas.Controls.Add(this.pteDatEnd);
				this.groupControlDatas.Controls.Add(this.label1);
				this.groupControlDatas.Controls.Add(this.pteDatBegin);
				this.groupControlDatas.Controls.Add(this.pcbiStatusTypes);
				this.groupControlDatas.Controls.Add(this.lblDateBegin);
				this.groupControlDatas.Controls.Add(this.lblWageType);
				this.groupControlDatas.Location = new System.Drawing.Point(4, 5);
				this.groupControlDatas.Name = "groupControlDatas";
				this.groupControlDatas.Size = new System.Drawing.Size(418, 182);
				this.groupControlDatas.TabIndex = 100;
				this.groupControlDatas.Text = "Daten";
				// 
				// pteBeginningTime
				// 
				this.pteBeginningTime.EditValue = new System.DateTime(2009, 5, 13, 0, 0, 0, 0);
				this.pteBeginningTime.Location = new System.Drawing.Point(337, 47);
				this.pteBeginningTime.Name = "pteBeginningTime";
				this.pteBeginningTime.Properties.Appearance.Options.UseFont = true;
				this.pteBeginningTime.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
				this.pteBeginningTime.Properties.DisplayFormat.FormatString = "HH:mm";
				this.pteBeginningTime.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
				this.pteBeginningTime.Properties.EditFormat.FormatString = "HH:mm";
				this.pteBeginningTime.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
				this.pteBeginningTime.Properties.Mask.EditMask = "HH:mm tt";
				this.pteBeginningTime.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Default;
				this.pteBeginningTime.Size = new System.Drawing.Size(55, 21);
				this.pteBeginningTime.TabIndex = 12;
				// 
				// pteEndingTime
				// 
				this.pteEndingTime.EditValue = new System.DateTime(2009, 5, 13, 0, 0, 0, 0);
				this.pteEndingTime.Location = new System.Drawing.Point(337, 89);
				this.pteEndingTime.Name = "pteEndingTime";
				this.pteEndingTime.Properties.Appearance.Options.UseFont = true;
				this.pteEndingTime.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
				this.pteEndingTime.Properties.DisplayFormat.FormatString = "HH:mm";
				this.pteEndingTime.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
				this.pteEndingTime.Properties.EditFormat.FormatString = "HH:mm";
				this.pteEndingTime.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
				this.pteEndingTime.Properties.Mask.EditMask = "HH:mm tt";
				this.pteEndingTime.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Default;
				this.pteEndingTime.Size = new System.Drawing.Size(56, 21);
				this.pteEndingTime.TabIndex = 17;
				// 
				// pchkIsPlanned
				// 
				this.pchkIsPlanned.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
				this.pchkIsPlanned.DataField = "IsPlanned";
				this.pchkIsPlanned.Location = new System.Drawing.Point(219, 135);
				this.pchkIsPlanned.Name = "pchkIsPlanned";
				this.pchkIsPlanned.Properties.Appearance.Options.UseFont = true;
				this.pchkIsPlanned.Properties.Caption = "  geplant";
				this.pchkIsPlanned.Size = new System.Drawing.Size(161, 19);
				this.pchkIsPlanned.TabIndex = 22;
				// 
				// pchkCompletelyProcessed
				// 
				this.pchkCompletelyProcessed.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
				this.pchkCompletelyProcessed.DataField = "IsCompletelyProcessed";
				this.pchkCompletelyProcessed.Location = new System.Drawing.Point(219, 155);
				this.pchkCompletelyProcessed.Name = "pchkCompletelyProcessed";
				this.pchkCompletelyProcessed.Properties.Appearance.Options.UseFont = true;
				this.pchkCompletelyProcessed.Properties.Caption = "  komplett erledigt";
				this.pchkCompletelyProcessed.Size = new System.Drawing.Size(161, 19);
				this.pchkCompletelyProcessed.TabIndex = 24;
				// 
				// ptxtRoomName2
				// 
				this.ptxtRoomName2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
				this.ptxtRoomName2.Location = new System.Drawing.Point(14, 98);
				this.ptxtRoomName2.Name = "ptxtRoomName2";
				this.ptxtRoomName2.Size = new System.Drawing.Size(159, 20);
				this.ptxtRoomName2.TabIndex = 1031;
				// 
				// ptxtRoomName1
				// 
				this.ptxtRoomName1.BackColor = System.Drawing.Color.Transparent;
				this.ptxtRoomName1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
				this.ptxtRoomName1.Location = new System.Drawing.Point(14, 72);
				this.ptxtRoomName1.Name = "ptxtRoomName1";
				this.ptxtRoomName1.Size = new System.Drawing.Size(159, 20);
				this.ptxtRoomName1.TabIndex = 1030;
				// 
				// btnSearchRoom
				// 
				this.btnSearchRoom.Appearance.Options.UseFont = true;
				this.btnSearchRoom.Location = new System.Drawing.Point(133, 47);
				this.btnSearchRoom.Name = "btnSearchRoom";
				this.btnSearchRoom.Size = new System.Drawing.Size(20, 20);
				toolTipTitleItem40.Text = "Gerät suchen";
				superToolTip30.Items.Add(toolTipTitleItem40);
				this.btnSearchRoom.SuperTip = superToolTip30;
				this.btnSearchRoom.TabIndex = 2;
				this.btnSearchRoom.Text = "...";
				this.btnSearchRoom.Click += new System.EventHandler(this.btnSearchRoom_Click);
				// 
				// ptxtIdRoom
				// 
				this.ptxtIdRoom.DataField = "IdRoom";
				this.ptxtIdRoom.Location = new System.Drawing.Point(14, 46);
				this.ptxtIdRoom.MaxLength = 0;
				this.ptxtIdRoom.Name = "ptxtIdRoom";
				this.ptxtIdRoom.Properties.Appearance.Options.UseFont = true;
				this.ptxtIdRoom.Properties.NullValuePromptAlwaysVisible = false;
				this.ptxtIdRoom.Size = new System.Drawing.Size(113, 21);
				this.ptxtIdRoom.TabIndex = 1;
				this.ptxtIdRoom.TypeCode = 0;
				// 
				// lblRoom
				// 
				this.lblRoom.Location = new System.Drawing.Point(15, 30);
				this.lblRoom.Name = "lblRoom";
				this.lblRoom.Size = new System.Drawing.Size(61, 14);
				this.lblRoom.TabIndex = 1025;
				this.lblRoom.Text = "Raum";
				this.lblRoom.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
				// 
				// pteDatEnd
				// 
				this.pteDatEnd.DataField = "";
				this.pteDatEnd.EditValue = null;
				this.pteDatEnd.Location = new System.Drawing.Point(219, 89);
				this.pteDatEnd.Modified = true;
				this.pteDatEnd.Name = "pteDatEnd";
				this.pteDatEnd.Properties.Appearance.Options.UseFont = true;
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
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Close, "", -1, true, false, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, "", null, null, false)});
				this.pteDatEnd.Properties.VistaTimeProperties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Default;
				this.pteDatEnd.Properties.VistaTimeProperties.ValidateOnEnterKey = true;
				this.pteDatEnd.ReadOnly = false;
				this.pteDatEnd.Size = new System.Drawing.Size(105, 21);
				this.pteDatEnd.TabIndex = 15;
				// 
				// label1
				// 
				this.label1.Location = new System.Drawing.Point(215, 69);
				this.label1.Name = "label1";
				this.label1.Size = new System.Drawing.Size(62, 17);
				this.label1.TabIndex = 1023;
				this.label1.Text = "Ende";
				this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
				// 
				// pteDatBegin
				// 
				this.pteDatBegin.DataField = "";
				this.pteDatBegin.EditValue = null;
				this.pteDatBegin.Location = new System.Drawing.Point(220, 46);
				this.pteDatBegin.Modified = true;
				this.pteDatBegin.Name = "pteDatBegin";
				this.pteDatBegin.Properties.Appearance.Options.UseFont = true;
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
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Close, "", -1, true, false, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject2, "", null, null, false)});
				this.pteDatBegin.Properties.VistaTimeProperties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Default;
				this.pteDatBegin.Properties.VistaTimeProperties.ValidateOnEnterKey = true;
				this.pteDatBegin.ReadOnly = false;
				this.pteDatBegin.Size = new System.Drawing.Size(104, 21);
				this.pteDatBegin.TabIndex = 10;
				// 
				// ptxtRemark
				// 
				this.ptxtRemark.AutoScrollBar = true;
				this.ptxtRemark.DataField = "Remark";
				this.ptxtRemark.Dock = System.Windows.Forms.DockStyle.Fill;
				this.ptxtRemark.Location = new System.Drawing.Point(2, 2);
				this.ptxtRemark.MaxLength = 0;
				this.ptxtRemark.Name = "ptxtRemark";
				this.ptxtRemark.Properties.Appearance.Options.UseFont = true;
				this.ptxtRemark.Properties.NullValuePromptAlwaysVisible = false;
				this.ptxtRemark.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
				this.ptxtRemark.Properties.WordWrap = false;
				this.ptxtRemark.Size = new System.Drawing.Size(407, 101);
				this.ptxtRemark.TabIndex = 30;
				this.ptxtRemark.TypeCode = 0;
				this.ptxtRemark.Enter += new System.EventHandler(this.ptxtRemark_Enter);
				this.ptxtRemark.Leave += new System.EventHandler(this.ptxtRemark_Leave);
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
				this.panelControl1.Size = new System.Drawing.Size(430, 527);
				this.panelControl1.TabIndex = 1028;
				// 
				// groupControl1
				// 
				this.groupControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
				this.groupControl1.AppearanceCaption.Options.UseFont = true;
				this.groupControl1.AppearanceCaption.Options.UseTextOptions = true;
				this.groupControl1.AppearanceCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
				this.groupControl1.Controls.Add(this.btnShowDoc);
				this.groupControl1.Controls.Add(this.radioGroupVerweis);
				this.groupControl1.Controls.Add(this.ptxtReferToIdDoc);
				this.groupControl1.Controls.Add(this.btnShowAdress);
				this.groupControl1.Controls.Add(this.ptxtAdressName1);
				this.groupControl1.Controls.Add(this.ptxtIdAdress);
				this.groupControl1.Controls.Add(this.ptxtAdressName2);
				this.groupControl1.Controls.Add(this.lblAdress);
				this.groupControl1.Controls.Add(this.lblIdDoc);
				this.groupControl1.Controls.Add(this.ptxtReferToIdCompany);
				this.groupControl1.Controls.Add(this.btnSearchDoc);
				this.groupControl1.Controls.Add(this.btnSearchAdress);
				this.groupControl1.Location = new System.Drawing.Point(4, 334);
				this.groupControl1.Name = "groupControl1";
				this.groupControl1.Size = new System.Drawing.Size(418, 137);
				this.groupControl1.TabIndex = 300;
				this.groupControl1.Text = "Verweis";
				// 
				// xtraTabControl
				// 
				this.xtraTabControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
				this.xtraTabControl.AppearancePage.Header.Options.UseFont = true;
				this.xtraTabControl.Location = new System.Drawing.Point(4, 193);
				this.xtraTabControl.Name = "xtraTabControl";
				this.xtraTabControl.SelectedTabPage = this.xtraTabPageRemark;
				this.xtraTabControl.Size = new System.Drawing.Size(418, 135);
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
				this.xtraTabPageRemark.Size = new System.Drawing.Size(411, 105);
				this.xtraTabPageRemark.Text = "Bemerkung";
				// 
				// panelControl3
				// 
				this.panelControl3.Controls.Add(this.ptxtRemark);
				this.panelControl3.Dock = System.Windows.Forms.DockStyle.Fill;
				this.panelControl3.Location = new System.Drawing.Point(0, 0);
				this.panelControl3.Name = "panelControl3";
				this.panelControl3.Size = new System.Drawing.Size(411, 105);
				this.panelControl3.TabIndex = 0;
				// 
				// xtraTabPageExt
				// 
				this.xtraTabPageExt.Controls.Add(this.panelControl2);
				this.xtraTabPageExt.Name = "xtraTabPageExt";
				this.xtraTabPageExt.Size = new System.Drawing.Size(411, 105);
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
				this.panelControl2.Size = new System.Drawing.Size(411, 105);
				this.panelControl2.TabIndex = 0;
				// 
				// btnScanner
				// 
				this.btnScanner.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
				this.btnScanner.Location = new System.Drawing.Point(327, 78);
				this.btnScanner.Name = "btnScanner";
				this.btnScanner.Size = new System.Drawing.Size(22, 22);
				toolTipTitleItem30.Text = "Neue Datei von Scanner";
				toolTipItem2.LeftIndent = 6;
				toolTipItem2.Text = "wahlweise mit Texterkennung (OCR)";
				superToolTip27.Items.Add(toolTipTitleItem30);
				superToolTip27.Items.Add(toolTipItem2);
				this.btnScanner.SuperTip = superToolTip27;
				this.btnScanner.TabIndex = 124;
				this.btnScanner.TabStop = false;
				this.btnScanner.Click += new System.EventHandler(this.btnScanner_Click);
				// 
				// btnDelete1
				// 
				this.btnDelete1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
				this.btnDelete1.Location = new System.Drawing.Point(383, 78);
				this.btnDelete1.Name = "btnDelete1";
				this.btnDelete1.Size = new System.Drawing.Size(22, 22);
				toolTipTitleItem42.Text = "Löschen";
				superToolTip31.Items.Add(toolTipTitleItem42);
				this.btnDelete1.SuperTip = superToolTip31;
				this.btnDelete1.TabIndex = 123;
				this.btnDelete1.TabStop = false;
				this.btnDelete1.Click += new System.EventHandler(this.btnDelete1_Click);
				// 
				// btnEdit1
				// 
				this.btnEdit1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
				this.btnEdit1.Location = new System.Drawing.Point(355, 78);
				this.btnEdit1.Name = "btnEdit1";
				this.btnEdit1.Size = new System.Drawing.Size(22, 22);
				toolTipTitleItem44.Text = "Bearbeiten";
				superToolTip32.Items.Add(toolTipTitleItem44);
				this.btnEdit1.SuperTip = superToolTip32;
				this.btnEdit1.TabIndex = 122;
				this.btnEdit1.TabStop = false;
				this.btnEdit1.Click += new System.EventHandler(this.btnEdit1_Click);
				// 
				// btnNew1
				// 
				this.btnNew1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
				this.btnNew1.Location = new System.Drawing.Point(299, 78);
				this.btnNew1.Name = "btnNew1";
				this.btnNew1.Size = new System.Drawing.Size(22, 22);
				toolTipTitleItem48.Text = "Neu";
				superToolTip34.Items.Add(toolTipTitleItem48);
				this.btnNew1.SuperTip = superToolTip34;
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
				this.grdExternalDocuments.Size = new System.Drawing.Size(401, 68);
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
				// frmRoomsBookingDatas
				// 
				this.ClientSize = new System.Drawing.Size(430, 527);
				this.Controls.Add(this.panelControl1);
				this.KeyPreview = true;
				this.MinimumSize = new System.Drawing.Size(437, 485);
				this.Name = "frmRoomsBookingDatas";
				this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
				this.Text = "Datensatz";
				this.Closing += new System.ComponentModel.CancelEventHandler(this.frmInstrumentBookingDatas_Closing);
				this.Load += new System.EventHandler(this.frmInstrumentBookingDatas_Load);
				this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmRoomsBookingDatas_HelpRequested);
				this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmRoomsBookingDatas_KeyDown);
				((System.ComponentModel.ISupportInitialize)(this.radioGroupVerweis.Properties)).EndInit();
				((System.ComponentModel.ISupportInitialize)(this.ptxtReferToIdCompany.Properties)).EndInit();
				((System.ComponentModel.ISupportInitialize)(this.ptxtReferToIdDoc.Properties)).EndInit();
				((System.ComponentModel.ISupportInitialize)(this.ptxtIdAdress.Properties)).EndInit();
				((System.ComponentModel.ISupportInitialize)(this.groupControlDatas)).EndInit();
				this.groupControlDatas.ResumeLayout(false);
				((System.ComponentModel.ISupportInitialize)(this.pteBeginningTime.Properties)).EndInit();
				((System.ComponentModel.ISupportInitialize)(this.pteEndingTime.Properties)).EndInit();
				((System.ComponentModel.ISupportInitialize)(this.pchkIsPlanned.Properties)).EndInit();
				((System.ComponentModel.ISupportInitialize)(this.pchkCompletelyProcessed.Properties)).EndInit();
				((System.ComponentModel.ISupportInitialize)(this.ptxtIdRoom.Properties)).EndInit();
				((System.ComponentModel.ISupportInitialize)(this.pteDatEnd.Properties.VistaTimeProperties)).EndInit();
				((System.ComponentModel.ISupportInitialize)(this.pteDatEnd.Properties)).EndInit();
				((System.ComponentModel.ISupportInitialize)(this.pteDatBegin.Properties.VistaTimeProperties)).EndInit();
				((System.ComponentModel.ISupportInitialize)(this.pteDatBegin.Properties)).EndInit();
				((System.ComponentModel.ISupportInitialize)(this.ptxtRemark.Properties)).EndInit();
				((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
				this.panelControl1.ResumeLayout(false);
				((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
				this.groupControl1.ResumeLayout(false);
				((System.ComponentModel.ISupportInitialize)(this.xtraTabControl)).EndInit();
				this.xtraTabControl.ResumeLayout(false);
				this.xtraTabPageRemark.ResumeLayout(false);
				((System.ComponentModel.ISupportInitialize)(this.panelControl3)).EndInit();
				this.panelControl3.ResumeLayout(false);
				this.xtraTabPageExt.ResumeLayout(false);
				((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
				this.panelControl2.ResumeLayout(false);
				((System.ComponentModel.ISupportInitialize)(this.grdExternalDocuments)).EndInit();
				((System.ComponentModel.ISupportInitialize)(this.GridViewExternal)).EndInit();
				this.ResumeLayout(false);

			}
			#endregion

		#endregion

        /// <summary>
        /// Load order matters: the status list is filled before DisplayAtForm so the stored status
        /// can be shown, and the grid menu is assigned before CorrectContextMenue changes it.
        /// </summary>
        private void frmInstrumentBookingDatas_Load(object sender, EventArgs e)
        {
            try
            {
               #region

				mclsAppSettings.Constants.FillListControl(mclsAppSettings.Constants.TypeRoomStatus, pcbiStatusTypes, "", false);

				this.mclsMovements.SetupForm(this);
				this.mclsMovements.DisplayAtForm(this);

				// In the demo version the start date cannot be changed.
				pteDatBegin.Enabled = !mclsAppSettings.IsDemoversion;

				#region
				// Date and time are shown in separate editors; a start that is not a valid date
				// leaves both editors as the designer set them.
				if (DataHandler.IsDate(mclsMovements.DateOfBookingStart))
				{
					pteDatBegin.EditValue = Convert.ToDateTime(mclsMovements.DateOfBookingStart);
					pteBeginningTime.EditValue = Convert.ToDateTime(mclsMovements.DateOfBookingStart).ToShortTimeString();
				}
				#endregion
				#region
				if (DataHandler.IsDate(mclsMovements.DateOfBookingEnd))
				{
					pteDatEnd.EditValue = Convert.ToDateTime(mclsMovements.DateOfBookingEnd);
					pteEndingTime.EditValue = Convert.ToDateTime(mclsMovements.DateOfBookingEnd).ToShortTimeString();
				}
				#endregion
                mclsAppSettings.TranslateSDCombiBoxColumns(this);

				// Selecting the radio button through the setter fires SelectedIndexChanged when
				// the index changes, which enables or disables the reference fields.
				ReferToIdDocType = DataHandler.CInt(mclsMovements.ReferToIdDocType);
				
				ReadAndDisplayRoom();
				ReadAndDisplayAdress();

				ptxtRemark.Properties.BeforeShowMenu += new DevExpress.XtraEditors.Controls.BeforeShowMenuEventHandler(mclsAppSettings.ExtendDefaultDevExpressPopup);

				SetupGrid();
				grdExternalDocuments.ContextMenuStrip = mclsAppSettings.ContextMenue("GridStandard");
				CorrectContextMenue();

				ZallaFen.SDGridHelper.SetFont(grdExternalDocuments, ZallaFen.GlobalSettings.WinFormsDefaultFontName, -1f);

				// FillGrid runs after SetupGrid so the loaded rows meet the prepared columns.
				FillGrid(mclsMovements.ParamString);
            	
				mclsAppSettings.IndivAfterOpen(this, true);

               #endregion
            }

            catch (System.Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Cancels the close whenever CancelEdit says the form must stay open.
        /// </summary>
        private void frmInstrumentBookingDatas_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            e.Cancel = !CancelEdit();
        }

        private void mnu_ShowAttachment_Details_Click(object sender, EventArgs e)
        {
            DisplayExternalFileDetails();
        }

        /// <summary>
        /// Releases the lock on the focused attachment through the DMS functions and reloads the
        /// grid.
        /// </summary>
        private void mnu_FreeAttachment_Click(object sender, EventArgs e)
        {
		    if (CurrentRowExternal != -1)
			{
                string idAuto = GridViewExternal.GetFocusedRowCellValue("IdAuto").ToString();
                mclsDocs.FileAttachments.Read(idAuto, ZallaFen.ExHandler.enuExHandling.RaiseExceptionUI_On);
                DMSFunctions.FreeExternalFile(AppRoutines.GetDMSSettings(mclsAppSettings), mclsDocs.FileAttachments, mclsAppSettings.IsDMSModulInstalled);
				FillGrid(mclsMovements.ParamString);
			}
        }

        /// <summary>
        /// The release entry stays hidden unless a row is focused and its attachment has a
        /// non-empty LockID.
        /// </summary>
        private void strip_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                var strip = (ContextMenuStrip)sender;

                if (strip.Items.ContainsKey("mnu_FreeAttachment"))
                {
                    strip.Items["mnu_FreeAttachment"].Visible = false;

                    if (CurrentRowExternal != -1)
                    {
                        string idAuto = GridViewExternal.GetFocusedRowCellValue("IdAuto").ToString();
                        mclsDocs.FileAttachments.Read(idAuto, ZallaFen.ExHandler.enuExHandling.RaiseExceptionUI_On);

                        if (!string.IsNullOrEmpty(DataHandler.CString(mclsDocs.FileAttachments.LockID)))
                        {
                            strip.Items["mnu_FreeAttachment"].Visible = true;
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

		private void btnOk_Click(object sender, System.EventArgs e)
		{
			SaveAndClose();
		}

		/// <summary>
		/// Opens the document search only when a reference type is chosen, limited to open
		/// documents of the typed company and type, starting from the typed number.
		/// </summary>
		private void btnSearchDoc_Click(object sender, System.EventArgs e)
		{
			try
			{
				#region

				if (ReferToIdDocType != 0)
				{
					frmDocsSearching frm = new frmDocsSearching(mclsAppSettings, true);

					frm.miParamIdCompany			= DataHandler.CInt(ptxtReferToIdCompany.Text);
					frm.miParamDocType				= ReferToIdDocType;
					frm.msDefaultValue				= ptxtReferToIdDoc.Text;
					frm.Text						= mclsDocs.DocText(ReferToIdDocType);
					frm.mbOnlyOpenDocs				= true;
                
					frm.ShowDialog();

					string id = frm.SelectedID;
					frm.Dispose();

					if (id != "")
					{
						ptxtReferToIdDoc.Text = id;

						// mclsDocs is replaced by an instance for the chosen company and type, and
						// the document's recipient address is copied into the address field.
						mclsDocs = new ZenlaVik.Tables.DocsMerchandise(mclsAppSettings.Connection, DataHandler.CInt(ptxtReferToIdCompany.Text), ReferToIdDocType, mclsAppSettings.IniValues.Docs_CalculateDistinctSums);
						if (mclsDocs.Read(id, ZallaFen.ExHandler.enuExHandling.RaiseExceptionUI_On))
						{
							ptxtIdAdress.Text = mclsDocs.Recipient.IdAdress.ToString();
							ReadAndDisplayAdress();
						}

						pteDatBegin.Focus();
					}
				}

				#endregion
			}

			catch (System.Exception ex)
			{
				mclsAppSettings.ExHandler.ShowException(ex);
			}
		}

		/// <summary>
		/// Copies the chosen address id into the field, shows its names and moves focus on; an
		/// empty selection changes nothing.
		/// </summary>
		private void btnSearchAdress_Click(object sender, System.EventArgs e)
		{
			try
			{
				#region

				frmAdressSearching frm = new frmAdressSearching(mclsAppSettings, true);
				
				frm.ShowDialog();

				string id = frm.SelectedID;
				frm.Dispose();

				if (id != "")
				{
					ptxtIdAdress.Text = id;
					ReadAndDisplayAdress();
					pcbiStatusTypes.Focus();
				}

				#endregion
			}

			catch (System.Exception ex)
			{
				mclsAppSettings.ExHandler.ShowException(ex);
			}
		}

        /// <summary>
        /// KeyPreview lets the form see keys first: Ctrl+S and PageDown both save and close.
        /// </summary>
        private void frmRoomsBookingDatas_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode.ToString() == "S" && e.Control)
            {
                #region

                SaveAndClose();
                e.Handled = true;

                #endregion
            }
            if (e.KeyCode == System.Windows.Forms.Keys.Next)
            {
                #region

                SaveAndClose();
                e.Handled = true;

                #endregion
            }
        }

        /// <summary>
        /// Copies the chosen room id into the field and shows its description; an empty selection
        /// changes nothing.
        /// </summary>
        private void btnSearchRoom_Click(object sender, System.EventArgs e)
        {
            try
            {
                #region

                frmRoomsSearching frm = new frmRoomsSearching(mclsAppSettings, true);

                frm.ShowDialog();

                string id = frm.SelectedID;
                frm.Dispose();

                if (id != "")
                {
                    ptxtIdRoom.Text = id;
                    ReadAndDisplayRoom();
                    ptxtIdAdress.Focus();
                }

                #endregion
            }

            catch (System.Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Applies the DMS state colors to selected or focused rows: IdState 1 uses the edit color,
        /// 2 the locked color, other values leave the appearance unchanged.
        /// </summary>
        private void GridViewExternal_RowCellStyle(object sender, DevExpress.XtraGrid.Views.Grid.RowCellStyleEventArgs e)
        {
            DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView view = sender as DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView;

            // Rows without a DataRow and tables without an IdState column are skipped.
            if (view.GetDataRow(e.RowHandle) != null)
            {
                System.Data.DataRow dr = view.GetDataRow(e.RowHandle);

                if (dr.Table.Columns.Contains("IdState"))
                {
                    switch (DataHandler.CInt(dr["IdState"]))
                    {
                        case 1:
                            {
                                if (view.IsRowSelected(e.RowHandle) || view.FocusedRowHandle == e.RowHandle)
                                {
                                    e.Appearance.BackColor = DMSFunctions.DMSEditColor;
                                }
                                break;
                            }
                        case 2:
                            {
                                if (view.IsRowSelected(e.RowHandle) || view.FocusedRowHandle == e.RowHandle)
                                {
                                    e.Appearance.BackColor = DMSFunctions.DMSLockedColor;
                                }
                                break;
                            }
                    }
                }
            }
        }

        /// <summary>
        /// The company and document number fields are editable only while a reference type other
        /// than "none" is chosen.
        /// </summary>
        private void radioGroupVerweis_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            ptxtReferToIdCompany.Enabled = radioGroupVerweis.SelectedIndex != 0;
			ptxtReferToIdDoc.Enabled = radioGroupVerweis.SelectedIndex != 0;
        }

        /// <summary>
        /// Removing the accept button lets Enter make new lines in the remark instead of pressing
        /// OK; leaving the field restores it.
        /// </summary>
        private void ptxtRemark_Enter(object sender, System.EventArgs e)
        {
            AcceptButton = null;
        }

        private void ptxtRemark_Leave(object sender, System.EventArgs e)
        {
            AcceptButton = btnOk;
        }

        /// <summary>
        /// Enter in the document number opens the search (see the KeyDown handler below), so OK
        /// must not react to it while the field has focus.
        /// </summary>
        private void ptxtReferToIdDoc_Enter(object sender, System.EventArgs e)
        {
            AcceptButton = null;
        }

        private void ptxtReferToIdDoc_Leave(object sender, System.EventArgs e)
        {
            AcceptButton = btnOk;
        }

        /// <summary>
        /// Only while the booking can be changed, Return in the document number field opens the
        /// document search instead of being passed on.
        /// </summary>
        private void ptxtReferToIdDoc_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (!mclsMovements.IsUpdateable)
            {
                return;
            }

            if (e.KeyCode == System.Windows.Forms.Keys.Return)
            {
                if (ptxtReferToIdDoc.Focused)
                {
                    e.Handled = true;
                    btnSearchDoc.PerformClick();
                }
            }
        }

        private void btnShowAdress_Click(object sender, System.EventArgs e)
        {
            ShowAdress();
        }

        /// <summary>
        /// A numeric document number is read as an internal document of the chosen company and type
        /// and handed to PrintDocument; anything else only shows a message.
        /// </summary>
        private void btnShowDoc_Click(object sender, System.EventArgs e)
		{
			try
			{
				int theDocType = ReferToIdDocType;
				string theIdDoc = ptxtReferToIdDoc.Text;
				string theIdCompany = ptxtReferToIdCompany.Text;

				if (DataHandler.IsNumeric(theIdDoc))
				{
					// internes Dokument
					
					ZenlaVik.Tables.DocsMerchandise cls = new ZenlaVik.Tables.DocsMerchandise(mclsAppSettings.Connection, DataHandler.CInt(theIdCompany), 
						theDocType, mclsAppSettings.IniValues.Docs_CalculateDistinctSums);
					cls.AppPath = AppSettings.AppPath;

					cls.Read(theIdDoc, ZallaFen.ExHandler.enuExHandling.RaiseExceptionUI_On);
					
					AppRoutines.PrintDocument(cls, true, "", mclsAppSettings);
				}

				else
				{
					// externes Dokument
                    mclsAppSettings.DisplayMessage("Es können nur interne Dokumente angezeigt werden !");
				}
			}

			catch (System.Exception ex)
			{
				mclsAppSettings.ExHandler.ShowException(ex);
			}
		}

        /// <summary>
        /// Opens the room management help topic and marks the request handled.
        /// </summary>
        private void frmRoomsBookingDatas_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
        {
            AppRoutines.DisplayHelp(this, "Verkauf_Raumverwaltung.htm");
            hlpevent.Handled = true;
        }

        private void btnNew1_Click(object sender, EventArgs e)
        {
            LinkExternalFiles();
        }

        private void btnScanner_Click(object sender, EventArgs e)
        {
            LinkFromScanner();
        }

        private void btnEdit1_Click(object sender, EventArgs e)
        {
            DisplayExternalFile(true);
        }

        /// <summary>
        /// Deletes the focused attachment row and then offers to delete the file on disk as well.
        /// </summary>
        private void btnDelete1_Click(object sender, EventArgs e)
        {
			try
			{
                if (!mclsMovements.IsNothing && CurrentRowExternal != -1)
				{
					#region

					string fileN;

					ZenlaVik.Tables.FileAttachments cls = new ZenlaVik.Tables.FileAttachments(mclsAppSettings.Connection);

                    string idAuto = GridViewExternal.GetFocusedRowCellValue("IdAuto").ToString();
					cls.Read(idAuto, ZallaFen.ExHandler.enuExHandling.RaiseExceptionUI_On);

					// The full path is built before the delete, while the attachment's path and
					// file name are still loaded.
					fileN = ZallaFen.Routines.AddSlashToPath(cls.FilePath.ToString(), true) + cls.FileName.ToString();

					#region

					if (cls.Delete(true))
					{
						FillGrid(mclsMovements.ParamString);

						// The disk file is offered for deletion only after the record was deleted
						// and only when the file exists.
						if (System.IO.File.Exists(fileN) && mclsAppSettings.DisplayDialog("Wollen Sie die Datei im Dateisystem ebenfalls löschen ?") == DialogResult.Yes)
						{
							System.IO.File.Delete(fileN);
						}
					}

					#endregion

					#endregion
				}
			}
			
			catch (System.Exception ex)
			{
				mclsAppSettings.ExHandler.ShowException(ex);
			}
        }

		/// <summary>
		/// A double-click opens the focused attachment without edit mode.
		/// </summary>
		private void grdExternalDocuments_DoubleClick(object sender, EventArgs e)
		{
			DisplayExternalFile(false);
		}
	}
}
