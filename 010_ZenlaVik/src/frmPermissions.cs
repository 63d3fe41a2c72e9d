/*
 * Lets a user view and edit which menu entries and restriction flags a chosen employee holds, and
 * writes the result back to the permissions table. On load, a line-based parameter file named
 * after the product in the application path fills an in-memory table bound to a banded grid. The
 * combo supplies the employee, and a one-node tree selects the view. DetailsDisplay looks up each
 * row's category and its _A1 to _A3 variants in the employee's stored permissions and sets the
 * four check columns, while RowChanged on that table marks the form as modified. Edit mode unlocks
 * only the check columns. Saving deletes the employee's permissions in nine categories and
 * reinserts every checked row inside one transaction, and closing or cancelling with unsaved
 * changes asks whether to save first.
 */
using System;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.ComponentModel;
using DevExpress.XtraEditors;
using DevExpress.Skins;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Scrolling;
using DevExpress.XtraGrid.Columns;
using ZallaFen.Controls.IO;
using AlneZo;
using ZenlaVik.Tables;
using ZallaFen;

namespace ZenlaVik
{
	public class frmPermissions : DevExpress.XtraEditors.XtraForm
	{
		private System.Windows.Forms.Panel pnlDetails;
        private System.Windows.Forms.Panel pnlSelection;
        private ZallaFen.Controls.IO.SDTreeList tvwDetails;
		private DevExpress.XtraGrid.GridControl grdMenu;
		private DevExpress.XtraGrid.Views.BandedGrid.SDAdvBandedGridView GridView1;
        private DevExpress.XtraGrid.Views.BandedGrid.SDGridBand gridBand1;
		private DevExpress.XtraEditors.SplitterControl splitter1;

		/// <summary>
		/// Node type of the only tree node DisplayTreeview creates. Its tag text NodeType=1 is
		/// parsed back in DetailsDisplay and DetailsUpdate, and only this type loads or saves
		/// anything.
		/// </summary>
		private const short cNodeTypeShow = 1;

		/// <summary>
		/// Backing field of IsModified. Every row change in mdtMenu sets it, and displaying,
		/// switching edit mode and DetailsEdit clear it, so it reflects only user edits made since
		/// then.
		/// </summary>
		private bool mbEditFlag = false;
		/// <summary>
		/// Raised while DisplayTreeview rebuilds the tree, so tvwDetails_AfterFocusNode does not
		/// reload the grid for intermediate focus changes; it is reset in a finally block.
		/// </summary>
		private bool mbIgnoreAfterSelect = false;
		/// <summary>
		/// True while the check columns are editable. SelectDeselectAll does nothing and btnCancel
		/// closes the form when it is false.
		/// </summary>
		private bool mbEditmode = false;
		/// <summary>
		/// Value the next SelectDeselectAll writes into all four check columns. It starts false, so
		/// the first click clears every box and the second sets them all.
		/// </summary>
		private bool mbSelectedMode = false;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.SimpleButton btnCheck;
        private DevExpress.XtraEditors.SimpleButton btnDelete;
        private DevExpress.XtraEditors.SimpleButton btnEdit;
        private DevExpress.XtraEditors.SimpleButton btnNew;
        private Panel panel1;
        private SimpleButton btnSelectUnselect;
        private SimpleButton btnCopy;

        /// <summary>
        /// Control shown in the detail area for the selected node. DetailsDisplay resets it to null
        /// and sets it to grdMenu only for cNodeTypeShow, so DetailframeMaximize shows nothing when
        /// no node is selected.
        /// </summary>
        private System.Windows.Forms.Control mfraDetails = null;

        /// <summary>
        /// One row per data line of the permissions file. Category, Caption and Item identify the
        /// entry, the three RestrictionNText columns hold the labels A1 to A3, and four booleans
        /// hold the checks; the table is created in the constructor and gets its columns in Load.
        /// </summary>
        private System.Data.DataTable mdtMenu = null;

        /// <summary>
        /// Shared application context that supplies the connection, the employee tables, the
        /// exception handler, the image list and the form settings.
        /// </summary>
        private AppSettings mclsAppSettings = null;   // Instanz von clsAppSettings
        private SDComboBox cmbClerkShortcuts;
        private IContainer components;

		/// <summary>
		/// SetFormValues runs before InitializeComponent and SetupForm after it, mirrored by
		/// SetIniFormValues in Dispose. The menu table starts without columns, and its RowChanged
		/// hook drives IsModified.
		/// </summary>
		public frmPermissions(ZenlaVik.AppSettings clsX)
		{
			this.mclsAppSettings = clsX;

			mclsAppSettings.SetFormValues(this);   // Eventaulle Formularvariablen

			InitializeComponent();

			mclsAppSettings.SetupForm(this);    // Alle Objekte im Formular anpassen

			this.Icon = GraphicsHelper.GetIconFromImage(SDImages.ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, "0035", true));

            mdtMenu = new System.Data.DataTable("Menu");
            mdtMenu.RowChanged += new DataRowChangeEventHandler(DataTableMenu_Row_Changed);
 		}

        // ------------------------------------------------------------------------
        void DataTableMenu_Row_Changed(object sender, DataRowChangeEventArgs e)
        {
            // Fires for programmatic writes too, such as loading the file or DetailsDisplay
            // filling checks; those paths clear the flag afterwards.
            this.IsModified = true;
        }



        // ------------------------------------------------------------------------
        private bool IsModified
        {
            get { return mbEditFlag; }
            set { mbEditFlag = value; }
        }


        // ------------------------------------------------------------------------
        private string SelectedEmployee
        {
            // The combo's ValueMember is ID, so this is the employee ID used as IdEmployee for
            // queries, deletes and inserts.
            get { return cmbClerkShortcuts.SelectedValue.ToString(); }
        }


        // ------------------------------------------------------------------------
        protected override DevExpress.Skins.XtraForm.FormPainter CreateFormBorderPainter()
        {
            // Paints the form border with the application's own painter, using the default
            // WinForms font name.
            return new ZallaFen.XtraFormPainter(this, base.LookAndFeel, GlobalSettings.WinFormsDefaultFontName);
        }

        // ------------------------------------------------------------------------
        // ------------------------------------------------------------------------
        #region DETAIL definitions

        // ------------------------------------------------------------------------
        // Bearbeitung abbrechen
        // ------------------------------------------------------------------------
        private bool CancelEdit()
		{
            // Starts true, so an unmodified form lets the caller go ahead without a prompt and
            // without touching edit mode.
            bool bResult = true;

			try
			{
				if (this.IsModified == true)
				{
					// Yes saves and succeeds only if DetailsUpdate commits. No reports success
					// without saving. Any other answer returns false, so the caller keeps the form
					// and edit mode open.
					switch (mclsAppSettings.ExHandler.DlgSaveChanges())
					{
						case DialogResult.Yes :
							bResult = this.DetailsUpdate();
							break;
						case DialogResult.No :
                            bResult = true;
							break;
						default :
                            bResult = false;
							break;
					}

					// Edit mode is left only after a Yes that saved or after a No; after a save,
					// DetailsUpdate has already done this itself.
					if (bResult == true)
					{
						this.DetailsSwitchEditMode(false);
					}
				}

				return bResult;
			}
			catch (System.Exception ex)
			{
				// On an exception, the value reached so far is returned, which is true if the
				// prompt itself failed.
				mclsAppSettings.ExHandler.ShowException(ex);
                return bResult;
			}
		}

		// ------------------------------------------------------------------------
		// Details editieren
		// ------------------------------------------------------------------------
		private void DetailsEdit()
		{
			try
			{
				// Unlocks the check columns. The flag is cleared afterwards so that only the
				// user's edits from here on count as changes.
				this.DetailsSwitchEditMode(true);
				this.IsModified = false;
			}
			catch (System.Exception ex)
			{
				mclsAppSettings.ExHandler.ShowException(ex);
			}
		}

		// ------------------------------------------------------------------------
		// Details anzeigen
		// ------------------------------------------------------------------------
		private void DetailsDisplay()
		{
            ZallaFen.ProgressForm frmProgressForm = null;

			try
			{
				// The grid is hidden first and shown again by DetailframeMaximize only for the
				// show node type, so a missing node leaves the detail area empty.
				this.grdMenu.Visible = false;
                mfraDetails = null;

				TreeListNode NodeCurrent = this.tvwDetails.SelectedNode;

                if (NodeCurrent != null)
                {
				    // The node tag is a key=value string, and its NodeType value picks which
				    // detail view to fill.
				    Int16 iNodeType = Convert.ToInt16((new ParamString(NodeCurrent.Tag.ToString())).GetValue("NodeType"));


                    Int32 iPos = 0;
                    // The stored count only sizes the progress bar; LoadUsersFile set it to the
                    // number of rows it read.
                    Int32 iPermissionCount = mclsAppSettings.mPermissionsCount;

                    frmProgressForm = new ProgressForm("Lese Berechtigungen...", "", iPermissionCount, 9);
                    frmProgressForm.Show();

                    string idEmployee = this.SelectedEmployee;
                    // All stored permissions of the employee are read once here and then filtered
                    // in memory for each grid row, rather than queried four times per row.
                    DataTable dtPermissions = mclsAppSettings.Employees.Permissions.Query(idEmployee, "", "", ExHandler.enuExHandling.ThrowException);

   
					// MENÜ
					if (iNodeType == cNodeTypeShow)
					{
                        mfraDetails = grdMenu;
                        mfraDetails.BackColor = Color.Transparent;


                        foreach (DataRow drCurrent in mdtMenu.Rows)
                        {
                            string sCategory = drCurrent["Category"].ToString();

                            // Each row is checked four times against the same Item: the plain
                            // category for Allowed, and the category with suffix _A1, _A2 or _A3
                            // for the restrictions. For category MENU and item 12, the lookups are
                            // MENU, MENU_A1, MENU_A2 and MENU_A3, each with ID 12.
                            drCurrent["Allowed"] = GetPermissionCheckValue(dtPermissions, idEmployee, sCategory, (drCurrent["Item"].ToString()));
                            drCurrent["Restriction1"] = GetPermissionCheckValue(dtPermissions, idEmployee, sCategory + "_A1", (drCurrent["Item"].ToString()));
                            drCurrent["Restriction2"] = GetPermissionCheckValue(dtPermissions, idEmployee, sCategory + "_A2", (drCurrent["Item"].ToString()));
                            drCurrent["Restriction3"] = GetPermissionCheckValue(dtPermissions, idEmployee, sCategory + "_A3", (drCurrent["Item"].ToString()));
                            iPos++;

                            frmProgressForm.StepAndStatus("Zeile " + (iPos + 1).ToString() + " von " + iPermissionCount.ToString());
                        }
					}
				}


				// Writing the check columns fired RowChanged for every row, so the flag is cleared
				// once the grid is placed.
				this.DetailframeMaximize();
				this.IsModified = false;
			}
			catch (System.Exception ex)
			{
				mclsAppSettings.ExHandler.ShowException(ex);
			}
            finally
            {
                if (frmProgressForm != null)
                {
                    // The progress form is closed even when the query or a row lookup throws.
                    frmProgressForm.CloseAndDispose();
                }
            }
		}

        // ------------------------------------------------------------------------
        // Die Berechtigung wurde in der Tabelle bereits gefunden.
        // Erst mal ist NICHT berechtig angezeigt zu werden ...
        // ------------------------------------------------------------------------
        private bool GetPermissionCheckValue(DataTable dtPermissions, string idEmployee, string category, string id)
        {
            // No matching row means not allowed. A matching row alone is not enough: its Check
            // value goes to IsAllowed together with the key to decide.
            bool bResult = false;

            // Filters the in-memory permissions by employee, category and ID with a DataTable
            // expression; if several rows match, only the first row's Check value counts.
            DataRow[] drsPermission = dtPermissions.Select("IdEmployee='" + idEmployee + "' AND Category='" + category + "' AND ID='" + id + "'", "");
            if (drsPermission.Length > 0)
            {
                bResult = ZenlaVik.Tables.Employees_Permissions.IsAllowed(idEmployee, category, id, DataHandler.CInt(drsPermission[0]["Check"]));
            }

            return bResult;
        }


        // ------------------------------------------------------------------------
        private void DetailframeMaximize()
		{
            if (mfraDetails != null)
            {
                mfraDetails.Visible = true;
                mfraDetails.Left = 0;
                mfraDetails.Top = 0;
                mfraDetails.Width = this.pnlDetails.Width;
                // Height leaves room for the button bar plus 5 pixels. With the designer sizes,
                // 286 minus (0 + 49 + 5) gives 232, while the width takes the full 427 of
                // pnlDetails.
                mfraDetails.Height = this.pnlDetails.Height - (mfraDetails.Top + this.panel1.Height + 5);
                mfraDetails.Refresh();
            }
		}

		// ------------------------------------------------------------------------
		private void DetailsSwitchEditMode(bool bAllowEdit)
		{
			try
			{
                // Editing and navigation exclude each other. The employee choice, the tree and the
                // edit button are off while the save button is on, and the reverse holds outside
                // edit mode.
                this.cmbClerkShortcuts.Enabled = !bAllowEdit;
				this.btnEdit.Enabled = !bAllowEdit;
				this.btnCheck.Enabled = bAllowEdit;
				this.tvwDetails.Enabled = !bAllowEdit;

                // The helper toggles editing for the whole grid, so the text columns are locked
                // again afterwards. By SetupGrid's order, indexes 0, 2, 4 and 6 are Caption and
                // the three RestrictionNText labels, leaving only check columns 1, 3, 5 and 7
                // editable; reordering SetupGrid must keep these indexes in step.
                ZallaFen.SDGridHelper.SetEditModeOfDataGrids(this.grdMenu, bAllowEdit);
                this.GridView1.Columns[0].OptionsColumn.ReadOnly = true;
                this.GridView1.Columns[0].OptionsColumn.AllowEdit = false;
                this.GridView1.Columns[2].OptionsColumn.ReadOnly = true;
                this.GridView1.Columns[2].OptionsColumn.AllowEdit = false;
                this.GridView1.Columns[4].OptionsColumn.ReadOnly = true;
                this.GridView1.Columns[4].OptionsColumn.AllowEdit = false;
                this.GridView1.Columns[6].OptionsColumn.ReadOnly = true;
                this.GridView1.Columns[6].OptionsColumn.AllowEdit = false;

                // Entering or leaving edit mode never counts as a change.
                this.IsModified = false;
                if (bAllowEdit)
                {
                    // Focus goes to the grid for editing and back to the tree otherwise.
                    mfraDetails.Focus();
                }
                else
                {
                    this.tvwDetails.Focus();
                }

				// Set last, so an exception above leaves the previous mode recorded.
				mbEditmode = bAllowEdit;
			}
			catch (System.Exception ex)
			{
				mclsAppSettings.ExHandler.ShowException(ex);
			}
		}

		// ------------------------------------------------------------------------
		private void SelectDeselectAll()
		{
			try
			{
				// Outside edit mode the button has no effect, since the grid is read-only then.
				if (mbEditmode == true)
				{
                    foreach (DataRow drCurrent in this.mdtMenu.Rows)
                    {
                        // All four checks are written whether or not the row has a restriction
                        // label; DetailsUpdate skips restriction checks whose label is empty.
                        drCurrent["Allowed"] = mbSelectedMode;
                        drCurrent["Restriction1"] = mbSelectedMode;
                        drCurrent["Restriction2"] = mbSelectedMode;
                        drCurrent["Restriction3"] = mbSelectedMode;
                    }

                    mbSelectedMode = !mbSelectedMode;
				}
			}
			catch (System.Exception ex)
			{
				mclsAppSettings.ExHandler.ShowException(ex);
			}
		}

		// ------------------------------------------------------------------------
		private bool DetailsUpdate()
		{
            System.Data.IDbTransaction myTransaction = null;
			bool bRetVal = false;

            try
            {
                // Throws when no node is selected; the catch then shows the error and the method
                // returns false.
                ParamString mtdString = new ParamString(tvwDetails.SelectedNode.Tag.ToString());
                Int16 iNodeType = Convert.ToInt16(mtdString.GetValue("NodeType"));

                // MENÜ
                if (iNodeType == cNodeTypeShow)
                {
                    // BEGIN TRANSACTION --- BEGIN TRANSACTION --- BEGIN TRANSACTION --- BEGIN TRANSACTION 
                    myTransaction = mclsAppSettings.Connection.BeginTransaction();

                    // Both table objects get the same transaction, so the deletes and inserts
                    // commit or roll back together.
                    mclsAppSettings.Employees.Transaction = myTransaction;
                    mclsAppSettings.Employees.Permissions.Transaction = myTransaction;

                    // Alle Berechtigungen in der Tabelle Employees_rights löschen.
                    // 'MENU' -> Menübaum
                    // 'SHOW' -> Sichtbarkeit von Einträgen / Felder
                    // 'SEARCH' -> Recherche 
                    // 'POSITIONS' -> Verknüpfung Mitarbeiter/Angebote
                    // 'SCHEDULER' -> Terminplanung
                    // 'APPOINTMENTS' -> Verknüpfung Mitarbeiter/Terminplanung
					// 'WORKINGTIMES' -> Zeiterfassung
					// 'LAYOUT' -> Layout
                    mclsAppSettings.Employees.Permissions.DeleteX(this.SelectedEmployee, "MENU");
                    mclsAppSettings.Employees.Permissions.DeleteX(this.SelectedEmployee, "SHOW");
                    mclsAppSettings.Employees.Permissions.DeleteX(this.SelectedEmployee, "SEARCH");
                    mclsAppSettings.Employees.Permissions.DeleteX(this.SelectedEmployee, "POSITIONS");
                    mclsAppSettings.Employees.Permissions.DeleteX(this.SelectedEmployee, "SCHEDULER");
                    mclsAppSettings.Employees.Permissions.DeleteX(this.SelectedEmployee, "APPOINTMENTS");
					mclsAppSettings.Employees.Permissions.DeleteX(this.SelectedEmployee, "WORKINGTIMES");
					mclsAppSettings.Employees.Permissions.DeleteX(this.SelectedEmployee, "LAYOUT");
                    // DOCS is cleared as well, so nine categories are emptied before the grid rows
                    // are written back.
                    mclsAppSettings.Employees.Permissions.DeleteX(this.SelectedEmployee, "DOCS");

                    // Each row can produce up to four records. For a row with category C and item
                    // 7, Allowed checked, label A1 filled and Restriction1 checked, the records
                    // written are (C, 7) and (C_A1, 7).
                    foreach (DataRow drCurrent in mdtMenu.Rows)
                    {
                        string sCategory = drCurrent["Category"].ToString();

                        // Add starts a new record and Update writes it under the open transaction;
                        // the same four steps repeat for each restriction.
                        if (DataHandler.CBoolean(drCurrent["Allowed"]) == true)
                        {
                            mclsAppSettings.Employees.Permissions.Add();
                            mclsAppSettings.Employees.Permissions.IdEmployee = this.SelectedEmployee;
                            mclsAppSettings.Employees.Permissions.Category = sCategory;
                            mclsAppSettings.Employees.Permissions.ID = drCurrent["Item"].ToString();
                            mclsAppSettings.Employees.Permissions.Update();
                        }

                        // A restriction without a label in the file is skipped even if its box is
                        // checked, for example after SelectDeselectAll.
                        if (DataHandler.CString(drCurrent["Restriction1Text"]) != "")
                        {
                            if (DataHandler.CBoolean(drCurrent["Restriction1"]) == true)
                            {
                                mclsAppSettings.Employees.Permissions.Add();
                                mclsAppSettings.Employees.Permissions.IdEmployee = this.SelectedEmployee;
                                mclsAppSettings.Employees.Permissions.Category = sCategory + "_A1";
                                mclsAppSettings.Employees.Permissions.ID = drCurrent["Item"].ToString();
                                mclsAppSettings.Employees.Permissions.Update();
                            }
                        }

                        if (DataHandler.CString(drCurrent["Restriction2Text"]) != "")
                        {
                            if (DataHandler.CBoolean(drCurrent["Restriction2"]) == true)
                            {
                                mclsAppSettings.Employees.Permissions.Add();
                                mclsAppSettings.Employees.Permissions.IdEmployee = this.SelectedEmployee;
                                mclsAppSettings.Employees.Permissions.Category = sCategory + "_A2";
                                mclsAppSettings.Employees.Permissions.ID = drCurrent["Item"].ToString();
                                mclsAppSettings.Employees.Permissions.Update();
                            }
                        }

                        if (DataHandler.CString(drCurrent["Restriction3Text"]) != "")
                        {
                            if (DataHandler.CBoolean(drCurrent["Restriction3"]) == true)
                            {
                                mclsAppSettings.Employees.Permissions.Add();
                                mclsAppSettings.Employees.Permissions.IdEmployee = this.SelectedEmployee;
                                mclsAppSettings.Employees.Permissions.Category = sCategory + "_A3";
                                mclsAppSettings.Employees.Permissions.ID = drCurrent["Item"].ToString();
                                mclsAppSettings.Employees.Permissions.Update();
                            }
                        }
                    }

                    // Edit mode is left and true is returned only after the commit succeeds; any
                    // failure before that rolls back and keeps the grid editable.
                    myTransaction.Commit();
                    // END TRANSACTION --- END TRANSACTION --- END TRANSACTION --- END TRANSACTION 

                    DetailsSwitchEditMode(false);
                    bRetVal = true;
                }
            }
            catch (System.Exception ex)
            {
                if (myTransaction != null)
                {
                    // Rollback also undoes the deletes, so the employee keeps the permissions
                    // stored before the save.
                    myTransaction.Rollback();
                }

                mclsAppSettings.ExHandler.ShowException(ex);
            }
			finally
			{
				// Both table objects are detached from the committed or rolled-back transaction.
				mclsAppSettings.Employees.Transaction = null;
				mclsAppSettings.Employees.Permissions.Transaction = null;
			}

			// False when the node is not the show type, when nothing is selected, or when any step
			// failed.
			return bRetVal;
		}
        #endregion DETAIL definitions



        // ------------------------------------------------------------------------
        protected override void Dispose( bool disposing )
		{
			// Eventuelle Formularvariablen speichern (INI)
			mclsAppSettings.SetIniFormValues(this);

			// The form values are stored above for both values of disposing; only the owned
			// components depend on it.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}




        // ------------------------------------------------------------------------
        // ------------------------------------------------------------------------
        #region Menutabelle laden
        // ------------------------------------------------------------------------
        private void LoadUsersFile()
		{
            System.IO.StreamReader objFile = null;

            ZallaFen.ProgressForm frmProgressForm=null;

			try
			{
				// A missing file raises an exception before Clear runs, so the handler shows it
				// and the table keeps its previous rows.
				objFile = System.IO.File.OpenText(AppSettings.AppPath + System.Windows.Forms.Application.ProductName + ".mnu");

                mdtMenu.Clear();
                Int32 iPos = 0;
                Int32 iPermissionCount = mclsAppSettings.mPermissionsCount;

                // The first line is read and discarded before the loop, so it never becomes a row.
                string s = objFile.ReadLine();
                ParamString objParam = new ParamString("");

                // The progress maximum uses the count from the previous load, since the file's
                // length is not known yet.
                frmProgressForm = new ProgressForm("Lade Berechtigungsdatei...", "", iPermissionCount, 9);
                frmProgressForm.Show();

				while ((s = objFile.ReadLine())  != null)
				{
					// Lines starting with a semicolon are comments. Every other line is parsed as
					// key=value pairs for Category, Text, Item and the optional A1 to A3.
					if (s.StartsWith(";") == false)
					{
                        objParam.String = s;

                        DataRow drCurrent = mdtMenu.NewRow();
                        drCurrent["Category"] = objParam.GetValue("Category").ToString();
                        drCurrent["Caption"] = objParam.GetValue("Text").ToString();
                        drCurrent["Item"] = objParam.GetValue("Item").ToString();
                        drCurrent["Allowed"] = false;
                        // A missing A1 to A3 defaults to an empty label, which later excludes that
                        // restriction from saving.
                        drCurrent["Restriction1Text"] = objParam.GetValue("A1", "").ToString();
                        drCurrent["Restriction1"] = false;
                        drCurrent["Restriction2Text"] = objParam.GetValue("A2", "").ToString();
                        drCurrent["Restriction2"] = false;
                        drCurrent["Restriction3Text"] = objParam.GetValue("A3", "").ToString();
                        drCurrent["Restriction3"] = false;
                        // Adding the row fires RowChanged; in Load, DetailsDisplay and
                        // DetailsSwitchEditMode clear the flag afterwards.
                        mdtMenu.Rows.Add(drCurrent);

                        iPos++;
                        frmProgressForm.StepAndStatus("Zeile " + (iPos + 1).ToString() + " von " + iPermissionCount.ToString());
					}
				}
                // Stops the grid from offering a new-row line, so the list stays exactly what the
                // file defines.
                mdtMenu.DefaultView.AllowNew = false;
                // The stored count becomes the number of rows read and serves as the progress
                // maximum on the next load or display.
                mclsAppSettings.mPermissionsCount = iPos;
			}
			catch (System.Exception ex)
			{
				mclsAppSettings.ExHandler.ShowException(ex);
			}
			finally
			{
				// The reader and the progress form are released even when parsing fails.
				if (objFile != null) {objFile.Close();}
                if (frmProgressForm != null) { frmProgressForm.CloseAndDispose(); }
			}
        }
        #endregion




        // ------------------------------------------------------------------------
        // ------------------------------------------------------------------------
        #region Grid
        // ------------------------------------------------------------------------
        // Aufbau des Gitters.
        // ------------------------------------------------------------------------
        private void SetupGrid()
		{
			try
			{
                // Both collections are cleared so that repeated calls do not duplicate columns;
                // each column is then added to the band and to the view.
                this.gridBand1.Columns.Clear();
				this.GridView1.Columns.Clear();

                ZallaFen.SDCustomFormatter sdFormatter = new ZallaFen.SDCustomFormatter();

                // The order in which columns are added here sets the indexes that
                // DetailsSwitchEditMode locks.
                DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn column = ZenlaVik.AppRoutines.GetDefaultColumn("Caption", "Anzeige", true, 400, false);
                column.DisplayFormat.Format = sdFormatter;
                // Caption, Restriction2Text and Restriction3Text are shown through the custom
                // formatter with the format string Umlaute.
                column.DisplayFormat.FormatString = "Umlaute";
                column.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
                this.gridBand1.Columns.Add(column);
				this.GridView1.Columns.Add(column);

                column = ZenlaVik.AppRoutines.GetDefaultColumn("Allowed", "darf sehen", true, 30, false);
                this.gridBand1.Columns.Add(column);
                this.GridView1.Columns.Add(column);

                column = ZenlaVik.AppRoutines.GetDefaultColumn("Restriction1Text", "Berechtigung ", true, 80, false);
 
                column.AppearanceCell.Options.UseTextOptions = true;
                // Labels are right-aligned so each one sits against its checkbox in the next
                // column.
                column.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
                this.gridBand1.Columns.Add(column);
                this.GridView1.Columns.Add(column);
         
                column = ZenlaVik.AppRoutines.GetDefaultColumn("Restriction1", "1", true, 30, false); 
                // Check columns have no header; the label column before each one names it.
                column.OptionsColumn.ShowCaption = false;
                this.gridBand1.Columns.Add(column);
                this.GridView1.Columns.Add(column);

                column = ZenlaVik.AppRoutines.GetDefaultColumn("Restriction2Text", "Berechtigung ", true, 80, false);
                column.AppearanceCell.Options.UseTextOptions = true;
                column.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
                column.DisplayFormat.Format = sdFormatter;
                column.DisplayFormat.FormatString = "Umlaute";
                column.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
                this.gridBand1.Columns.Add(column);
                this.GridView1.Columns.Add(column);

                column = ZenlaVik.AppRoutines.GetDefaultColumn("Restriction2", "2", true, 30, false);
                column.OptionsColumn.ShowCaption = false;
                this.gridBand1.Columns.Add(column);
                this.GridView1.Columns.Add(column);

                column = ZenlaVik.AppRoutines.GetDefaultColumn("Restriction3Text", "Berechtigung ", true, 80, false);
                column.AppearanceCell.Options.UseTextOptions = true;
                column.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
                column.DisplayFormat.Format = sdFormatter;
                column.DisplayFormat.FormatString = "Umlaute";
                column.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
                this.gridBand1.Columns.Add(column);
                this.GridView1.Columns.Add(column);

                column = ZenlaVik.AppRoutines.GetDefaultColumn("Restriction3", "3", true, 30, false);
                column.OptionsColumn.ShowCaption = false;
                this.gridBand1.Columns.Add(column);
                this.GridView1.Columns.Add(column);

                // The band is attached to the view after its columns are filled, and ShowBands
                // false keeps its header hidden.
                this.GridView1.Bands.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.GridBand[] { this.gridBand1 });

            }
			catch (System.Exception ex)
			{
				mclsAppSettings.ExHandler.ShowException(ex);
			}
		}
        #endregion




        // ------------------------------------------------------------------------
        // ------------------------------------------------------------------------
        #region Treeview
        // ------------------------------------------------------------------------
        // View auffüllen
        // ------------------------------------------------------------------------
        private void DisplayTreeview()
		{
			try
			{
				// Set before clearing, so removing and adding nodes does not trigger
				// DetailsDisplay through the focus event.
				mbIgnoreAfterSelect = true;

				this.tvwDetails.BeginUpdate();
				this.tvwDetails.BeginUnboundLoad();

				this.tvwDetails.Nodes.Clear();

				// A single node with key 1 and caption Anzeigen; its Tag is the parameter string
				// that DetailsDisplay and DetailsUpdate read back.
				TreeListNode node = this.tvwDetails.AddNode(cNodeTypeShow.ToString(), "Anzeigen");
				node.Tag = "NodeType=" + cNodeTypeShow.ToString();


				this.tvwDetails.EndUnboundLoad();
				this.tvwDetails.EndUpdate();

			}
			catch (System.Exception ex)
			{
				mclsAppSettings.ExHandler.ShowException(ex);
			}
			finally
			{
				mbIgnoreAfterSelect = false;
			}
		}

		// ------------------------------------------------------------------------
		// bestimmten tag node auswählen, wird für refresh nach speichern der
		// laufenden information verwendet.
		// ------------------------------------------------------------------------
		private void TreeviewSelectNode(string sSelectNodeTag)
		{
			// Compares the full tag text of top-level nodes only and selects the first exact
			// match; null or empty input, or no match, leaves the selection unchanged.
			if (!string.IsNullOrEmpty(sSelectNodeTag))
			{
			    foreach (TreeListNode node in this.tvwDetails.Nodes)
                {
                    if (Convert.ToString(node.Tag) == sSelectNodeTag)
                    {
                        this.tvwDetails.SelectedNode = node;
                        break;
                    }
                }
            }
		}
        #endregion




        // ------------------------------------------------------------------------
        // ------------------------------------------------------------------------
        #region Events und event handler
        // ------------------------------------------------------------------------
        // Form event: LOAD
        // ------------------------------------------------------------------------
        private void frmPermissions_Load(object sender, System.EventArgs e)
        {
            // Vorbereiten
            try
            {
                // Grid columns are built before the table gets its columns and is bound, so
                // binding meets the prepared field names.
                SetupGrid();
                grdMenu.ContextMenuStrip = this.mclsAppSettings.ContextMenue("GridStandard", false, false, false, false, false, true);

                ZallaFen.SDGridHelper.SetFont(this.grdMenu, GlobalSettings.WinFormsDefaultFontName, -1);

                // Tabelle für MENÜ
                mdtMenu.Columns.Add("Category", Type.GetType("System.String"));
                mdtMenu.Columns.Add("Caption", Type.GetType("System.String"));
                mdtMenu.Columns.Add("Item", Type.GetType("System.String"));
                mdtMenu.Columns.Add("Allowed", Type.GetType("System.Boolean"));
                mdtMenu.Columns.Add("Restriction1Text", Type.GetType("System.String"));
                mdtMenu.Columns.Add("Restriction1", Type.GetType("System.Boolean"));
                mdtMenu.Columns.Add("Restriction2Text", Type.GetType("System.String"));
                mdtMenu.Columns.Add("Restriction2", Type.GetType("System.Boolean"));
                mdtMenu.Columns.Add("Restriction3Text", Type.GetType("System.String"));
                mdtMenu.Columns.Add("Restriction3", Type.GetType("System.Boolean"));

                // The table is bound before it is filled; the grid stays hidden until
                // DetailsDisplay shows it.
                this.grdMenu.DataSource = mdtMenu;

                // Root-Knoten einlesen
                LoadUsersFile();

                // Fills the combo with the employees, showing Employee and keeping ID as the
                // value.
                new Employees(mclsAppSettings.Connection).FillListControl(this.cmbClerkShortcuts, "Employee", null, false);
                
                // Without employees there is nothing to edit, so the form is closed after a
                // message.
                if(cmbClerkShortcuts.ItemCount==0)
                {
					mclsAppSettings.DisplayMessage("Es wurden noch keine Mitarbeiter angelegt !");
					this.Close();
				}
				tvwDetails.HighlightSelectedNode=true;

                tvwDetails.GenerateDefaultColumns();

                DisplayTreeview();  // Ansicht aufbauen

				// Anzeigen
                if (this.cmbClerkShortcuts.Properties.Items.Count > 0) { this.cmbClerkShortcuts.SelectedIndex = 0; }
                // Employee and node are selected before DetailsDisplay because it reads both. The
                // combo's change handler acts only when the combo has focus, so this selection
                // does not reload a second time.
                if (this.tvwDetails.Nodes.Count > 0) { this.tvwDetails.SelectedNode = this.tvwDetails.Nodes[0]; }
                DetailsDisplay();
				// Starts read-only and clears the flag set by loading rows.
				DetailsSwitchEditMode(false);

				mclsAppSettings.IndivAfterOpen(this, true);
				
            }
            catch (System.Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }

        }

        // ------------------------------------------------------------------------
        // Auswahl im Baum (Treeview)
        // ------------------------------------------------------------------------
        private void tvwDetails_AfterFocusNode(object sender, DevExpress.XtraTreeList.NodeEventArgs e)
        {
            // Ignored while DisplayTreeview rebuilds the nodes.
            if (mbIgnoreAfterSelect == false)
            {
                DetailsDisplay();
            }
        }

        // ------------------------------------------------------------------------
        private void splitter1_SplitterMoved(object sender, System.Windows.Forms.SplitterEventArgs e)
        {
            try
            {
                // Keeps the detail panel to the right of the splitter. A splitter at 173 with
                // width 6 puts its left edge at 179, and a form width of 620 leaves 620 minus 187,
                // which is 433 pixels; exceptions here are ignored.
                pnlDetails.Left = this.splitter1.Left + this.splitter1.Width;
                this.pnlDetails.Width = this.Width - (this.splitter1.Right + 8);
            }
            catch { }
        }


		// ------------------------------------------------------------------------
		private void frmPermissions_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Key value 27 is Escape. KeyPreview lets the form see keys before its child controls,
			// and Close still runs the Closing handler, so unsaved edits trigger the save prompt.
			if (e.KeyValue == 27)
			{
				// ESC-Taste -> Formular schließen
				this.Close();
				e.Handled = true;
			}

            // Ctrl+F searches the tree when it has focus and otherwise opens the grid's filter
            // search.
            if (e.Control == true && e.KeyCode == System.Windows.Forms.Keys.F)
            {
                if (this.tvwDetails.Focused == true)
                {
                    ZallaFen.ScreenHandler.SearchList(this.tvwDetails, "");
                }
                else
                {
                    ZallaFen.SDGridHelper.FilterSearch(this.grdMenu);
                }
                e.Handled = true;
				return;
			}
        }


		// ------------------------------------------------------------------------
		private void frmPermissions_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Closing is cancelled when the user cancels the save prompt or the save fails.
			e.Cancel = !CancelEdit();
		}

        // ------------------------------------------------------------------------
        private void cmbClerkShortcuts_SelectedValueChanged(object sender, System.EventArgs e)
        {
            try
            {
                // Reacting only when the combo has focus ignores the programmatic selection made
                // in Load. A user change reloads the tree and the checks for the new employee and
                // leaves edit mode, and exceptions are swallowed.
                if (this.cmbClerkShortcuts.Focused == true)
                {
                    DisplayTreeview();  // Ansicht aufbauen
                    if (this.tvwDetails.Nodes.Count > 0) { this.tvwDetails.SelectedNode = this.tvwDetails.Nodes[0]; }
                    DetailsDisplay();
                    DetailsSwitchEditMode(false);
                    this.tvwDetails.Focus();
                }
            }
            catch { }
        }

        // ------------------------------------------------------------------------
        private void frmPermissions_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
        {
            // Handled stops the default help handling after the help page opens.
            AppRoutines.DisplayHelp(this, @"berechtigungen.htm");
            hlpevent.Handled = true;
        }
        #endregion 


        // ------------------------------------------------------------------------
        // Buttons
        // ------------------------------------------------------------------------
        private void btnEdit_Click(object sender, System.EventArgs e)
        {
            DetailsEdit();
        }

        // ------------------------------------------------------------------------
        private void btnCheck_Click(object sender, System.EventArgs e)
        {
            // The result is not used; on failure DetailsUpdate has already shown the error, and
            // edit mode stays on.
            DetailsUpdate();
        }

        // ------------------------------------------------------------------------
        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            // In edit mode, cancelling keeps editing only when the user cancelled the save prompt
            // or the save failed; outside edit mode, the button closes the form.
            if (mbEditmode == true)
            {
                DetailsSwitchEditMode(!CancelEdit());
            }
            else
            {
                this.Close();
            }
        }

        // ------------------------------------------------------------------------
        private void btnSelectUnselect_Click(object sender, EventArgs e)
        {
            SelectDeselectAll();
        }

        // ------------------------------------------------------------------------
        private void btnCopy_Click(object sender, EventArgs e)
        {
            Employees dbEmployees = new Employees(mclsAppSettings.Connection);
            // The employee record is read first so the copy dialog can receive it; a failed read
            // shows a message and nothing opens.
            if (dbEmployees.Read(this.cmbClerkShortcuts.SelectedValue.ToString(), ZallaFen.ExHandler.enuExHandling.DisplayMessage) == true)
            {
                frmPermissions_Copy frm = new frmPermissions_Copy(mclsAppSettings, dbEmployees);
                frm.ShowDialog();

                // After the modal dialog closes, the checks are reloaded from the database and the
                // form returns to read-only.
                DetailsDisplay();
                DetailsSwitchEditMode(false);
                this.tvwDetails.Focus();
            }
        }

        // ------------------------------------------------------------------------
        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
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
            DevExpress.Utils.SuperToolTip superToolTip7 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem7 = new DevExpress.Utils.ToolTipTitleItem();
            this.pnlDetails = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnCopy = new DevExpress.XtraEditors.SimpleButton();
            this.btnSelectUnselect = new DevExpress.XtraEditors.SimpleButton();
            this.btnEdit = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnCheck = new DevExpress.XtraEditors.SimpleButton();
            this.btnNew = new DevExpress.XtraEditors.SimpleButton();
            this.btnDelete = new DevExpress.XtraEditors.SimpleButton();
            this.grdMenu = new DevExpress.XtraGrid.GridControl();
            this.GridView1 = new DevExpress.XtraGrid.Views.BandedGrid.SDAdvBandedGridView();
            this.gridBand1 = new DevExpress.XtraGrid.Views.BandedGrid.SDGridBand();
            this.pnlSelection = new System.Windows.Forms.Panel();
            this.cmbClerkShortcuts = new ZallaFen.Controls.IO.SDComboBox();
            this.tvwDetails = new ZallaFen.Controls.IO.SDTreeList();
            this.splitter1 = new DevExpress.XtraEditors.SplitterControl();
            this.pnlDetails.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridView1)).BeginInit();
            this.pnlSelection.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbClerkShortcuts.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tvwDetails)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlDetails
            // 
            this.pnlDetails.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlDetails.BackColor = System.Drawing.Color.Transparent;
            this.pnlDetails.Controls.Add(this.panel1);
            this.pnlDetails.Controls.Add(this.grdMenu);
            this.pnlDetails.Location = new System.Drawing.Point(177, 0);
            this.pnlDetails.Name = "pnlDetails";
            this.pnlDetails.Size = new System.Drawing.Size(427, 286);
            this.pnlDetails.TabIndex = 4;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Transparent;
            this.panel1.Controls.Add(this.btnCopy);
            this.panel1.Controls.Add(this.btnSelectUnselect);
            this.panel1.Controls.Add(this.btnEdit);
            this.panel1.Controls.Add(this.btnCancel);
            this.panel1.Controls.Add(this.btnCheck);
            this.panel1.Controls.Add(this.btnNew);
            this.panel1.Controls.Add(this.btnDelete);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 237);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(427, 49);
            this.panel1.TabIndex = 12;
            // 
            // btnCopy
            // 
            this.btnCopy.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnCopy.Location = new System.Drawing.Point(193, 4);
            this.btnCopy.Name = "btnCopy";
            this.btnCopy.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem1.Text = "Berechtigungen kopieren";
            superToolTip1.Items.Add(toolTipTitleItem1);
            this.btnCopy.SuperTip = superToolTip1;
            this.btnCopy.TabIndex = 13;
            this.btnCopy.Click += new System.EventHandler(this.btnCopy_Click);
            // 
            // btnSelectUnselect
            // 
            this.btnSelectUnselect.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnSelectUnselect.Location = new System.Drawing.Point(239, 4);
            this.btnSelectUnselect.Name = "btnSelectUnselect";
            this.btnSelectUnselect.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem2.Text = "Alle Zeilen markieren / löschen";
            superToolTip2.Items.Add(toolTipTitleItem2);
            this.btnSelectUnselect.SuperTip = superToolTip2;
            this.btnSelectUnselect.TabIndex = 12;
            this.btnSelectUnselect.Click += new System.EventHandler(this.btnSelectUnselect_Click);
            // 
            // btnEdit
            // 
            this.btnEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnEdit.Location = new System.Drawing.Point(14, 4);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem3.Text = "Bearbeiten";
            superToolTip3.Items.Add(toolTipTitleItem3);
            this.btnEdit.SuperTip = superToolTip3;
            this.btnEdit.TabIndex = 8;
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.Location = new System.Drawing.Point(380, 4);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem4.Text = "Abbrechen";
            superToolTip4.Items.Add(toolTipTitleItem4);
            this.btnCancel.SuperTip = superToolTip4;
            this.btnCancel.TabIndex = 11;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnCheck
            // 
            this.btnCheck.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCheck.Location = new System.Drawing.Point(334, 4);
            this.btnCheck.Name = "btnCheck";
            this.btnCheck.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem5.Text = "Übernehmen";
            superToolTip5.Items.Add(toolTipTitleItem5);
            this.btnCheck.SuperTip = superToolTip5;
            this.btnCheck.TabIndex = 10;
            this.btnCheck.Click += new System.EventHandler(this.btnCheck_Click);
            // 
            // btnNew
            // 
            this.btnNew.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnNew.Location = new System.Drawing.Point(60, 4);
            this.btnNew.Name = "btnNew";
            this.btnNew.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem6.Text = "Neu";
            superToolTip6.Items.Add(toolTipTitleItem6);
            this.btnNew.SuperTip = superToolTip6;
            this.btnNew.TabIndex = 7;
            this.btnNew.Visible = false;
            // 
            // btnDelete
            // 
            this.btnDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnDelete.Location = new System.Drawing.Point(106, 4);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem7.Text = "Löschen";
            superToolTip7.Items.Add(toolTipTitleItem7);
            this.btnDelete.SuperTip = superToolTip7;
            this.btnDelete.TabIndex = 9;
            this.btnDelete.Visible = false;
            // 
            // grdMenu
            // 
            this.grdMenu.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.grdMenu.Location = new System.Drawing.Point(3, 2);
            this.grdMenu.MainView = this.GridView1;
            this.grdMenu.Name = "grdMenu";
            this.grdMenu.Size = new System.Drawing.Size(421, 186);
            this.grdMenu.TabIndex = 5;
            this.grdMenu.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.GridView1});
            this.grdMenu.Visible = false;
            // 
            // GridView1
            // 
            this.GridView1.ActiveFilterEnabled = false;
            this.GridView1.GridControl = this.grdMenu;
            this.GridView1.Name = "GridView1";
            this.GridView1.OptionsFilter.UseNewCustomFilterDialog = true;
            this.GridView1.OptionsView.ShowBands = false;
            this.GridView1.OptionsView.ShowGroupPanel = false;
            // 
            // gridBand1
            // 
            this.gridBand1.Caption = "Berechtigungen";
            this.gridBand1.Name = "gridBand1";
            this.gridBand1.OptionsBand.ShowCaption = false;
            this.gridBand1.Width = 548;
            // 
            // pnlSelection
            // 
            this.pnlSelection.BackColor = System.Drawing.Color.Transparent;
            this.pnlSelection.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlSelection.Controls.Add(this.cmbClerkShortcuts);
            this.pnlSelection.Controls.Add(this.tvwDetails);
            this.pnlSelection.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlSelection.Location = new System.Drawing.Point(0, 0);
            this.pnlSelection.Name = "pnlSelection";
            this.pnlSelection.Size = new System.Drawing.Size(173, 286);
            this.pnlSelection.TabIndex = 5;
            // 
            // cmbClerkShortcuts
            // 
            this.cmbClerkShortcuts.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbClerkShortcuts.DataField = "";
            this.cmbClerkShortcuts.DataSource = null;
            this.cmbClerkShortcuts.DisplayMember = "Employee";
            this.cmbClerkShortcuts.EditValueAsSelected = false;
            this.cmbClerkShortcuts.Location = new System.Drawing.Point(3, 3);
            this.cmbClerkShortcuts.MaxLength = 0;
            this.cmbClerkShortcuts.Name = "cmbClerkShortcuts";
            this.cmbClerkShortcuts.Properties.Appearance.Options.UseFont = true;
            this.cmbClerkShortcuts.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbClerkShortcuts.ReadOnly = false;
            this.cmbClerkShortcuts.Size = new System.Drawing.Size(166, 21);
            this.cmbClerkShortcuts.TabIndex = 13;
            this.cmbClerkShortcuts.TypeCode = 0;
            this.cmbClerkShortcuts.ValueMember = "ID";
            this.cmbClerkShortcuts.SelectedValueChanged += new System.EventHandler(this.cmbClerkShortcuts_SelectedValueChanged);
            // 
            // tvwDetails
            // 
            this.tvwDetails.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tvwDetails.Appearance.Row.Options.UseFont = true;
            this.tvwDetails.Appearance.SelectedRow.BackColor = System.Drawing.Color.SteelBlue;
            this.tvwDetails.Appearance.SelectedRow.ForeColor = System.Drawing.Color.White;
            this.tvwDetails.DisplayColumnFieldName = "";
            this.tvwDetails.HighlightSelectedNode = true;
            this.tvwDetails.Location = new System.Drawing.Point(0, 26);
            this.tvwDetails.Name = "tvwDetails";
            this.tvwDetails.OptionsBehavior.AllowIncrementalSearch = true;
            this.tvwDetails.OptionsBehavior.EnableFiltering = true;
            this.tvwDetails.SelectedNode = null;
            this.tvwDetails.Size = new System.Drawing.Size(169, 254);
            this.tvwDetails.TabIndex = 2;
            // 
            // splitter1
            // 
            this.splitter1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.splitter1.Location = new System.Drawing.Point(173, 0);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(6, 286);
            this.splitter1.TabIndex = 6;
            this.splitter1.TabStop = false;
            this.splitter1.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.splitter1_SplitterMoved);
            // 
            // frmPermissions
            // 
            this.ClientSize = new System.Drawing.Size(604, 286);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.pnlSelection);
            this.Controls.Add(this.pnlDetails);
            this.KeyPreview = true;
            this.Name = "frmPermissions";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Tag = "LoadDevExSpellChecker=False";
            this.Text = "Berechtigungen";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.frmPermissions_Closing);
            this.Load += new System.EventHandler(this.frmPermissions_Load);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmPermissions_HelpRequested);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmPermissions_KeyDown);
            this.pnlDetails.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridView1)).EndInit();
            this.pnlSelection.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cmbClerkShortcuts.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tvwDetails)).EndInit();
            this.ResumeLayout(false);

		}
        #endregion

	}
}
