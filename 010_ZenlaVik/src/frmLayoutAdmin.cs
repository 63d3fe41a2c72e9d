/*
 * Lists the forms of the running assembly on the left. For the selected form, it shows that form's
 * layout files from the application's Layout folder in a grid, with their owner (an employee or
 * ADMIN) and, for three detail forms, the area each file applies to. The load handler reads the
 * employee, address-tree, article-tree and document-type tables once into fields, and
 * RecordDisplay uses them to resolve names each time it rebuilds the grid. Delete,
 * copy-to-one-employee and copy-to-all-employees all work on the files on disk and then call
 * RecordDisplay, so the grid always shows the folder again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

using DevExpress.Utils;
using DevExpress.XtraEditors;

using ZallaFen;

namespace ZenlaVik
{
	public class frmLayoutAdmin : XtraForm
    {
		#region members

		/// <summary>
		/// Settings object passed to the constructor; it supplies the user id, employees, messages,
		/// context menus and form persistence used throughout.
		/// </summary>
		private AppSettings mclsAppSettings;

		/// <summary>
		/// Forms of the executing assembly, with an added Description column that holds each
		/// FormName translated; the list binds to a sorted selection of it.
		/// </summary>
		private DataTable mdtForms;
		/// <summary>
		/// Employee table loaded in the load handler; RecordDisplay looks up a layout owner's name
		/// in it by ID.
		/// </summary>
		private DataTable mdtEmployes;
		/// <summary>
		/// Lookup tables loaded in the load handler and searched by ID to name the area of a layout
		/// file for frmAdressDetails, frmArticlesDetails and frmDocsSearching.
		/// </summary>
		private DataTable mdtAdressTreeTable;
		private DataTable mdtArticleTreeTable;
		private DataTable mdtDocTypes;

		private Panel pnlList;
        private Splitter splitter1;
        private Panel pnlDatas;

        private DevExpress.XtraEditors.SimpleButton btnCancel;

		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Text of the last Ctrl+F search in the list; SearchList receives the previous value and
		/// returns the new one, so it carries over between searches.
		/// </summary>
		private string msLastListSearch = "";

		#endregion

		#region exception Handling

		private ZallaFen.ExHandler mclsExHandler = new ZallaFen.ExHandler();

		#endregion

		#region Controls

        private ZallaFen.Controls.IO.SDListBox lstItems;
        private DevExpress.XtraGrid.GridControl grdRecords;
        private DevExpress.XtraGrid.Views.BandedGrid.SDAdvBandedGridView GridView1;
        private DevExpress.XtraGrid.Views.BandedGrid.SDGridBand gridBand1;
        private SimpleButton btnDelete;
        private SimpleButton btnCopy;
        private SimpleButton btnContacts;

		#endregion

		/// <summary>
		/// SetFormValues runs before InitializeComponent creates the controls, and SetupForm runs
		/// after they exist.
		/// </summary>
		public frmLayoutAdmin(AppSettings clsX)
		{
			mclsAppSettings = clsX;

			mclsAppSettings.SetFormValues(this);

            InitializeComponent();

			mclsAppSettings.SetupForm(this);
		}

        #region Form painter

        protected override DevExpress.Skins.XtraForm.FormPainter CreateFormBorderPainter()
        {
            return new XtraFormPainter(this, this.LookAndFeel, GlobalSettings.WinFormsDefaultFontName);
        }
        #endregion

        #region Form properties

        private bool IsModified
        {
            get
            {
                return ScreenHandler.IsModified(this);
            }
        }

        #endregion

        /// <summary>
        /// Form values are written back through SetIniFormValues before the components are
        /// disposed, whatever the disposing flag is.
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

		private void FillListItems()
		{
			try
			{
				mdtForms = ZallaFen.Reflection.ReflectionHelper.GetAllFormsAsTable(Assembly.GetExecutingAssembly());
				// The Description column is added after the table is read, so each row is filled
				// here with the translation of its FormName.
				mdtForms.Columns.Add(new System.Data.DataColumn("Description", typeof(string)));

                for (int i = 0; i < mdtForms.Rows.Count; i++)
				{
					mdtForms.Rows[i]["Description"] = 
						mclsAppSettings.Translate(ZallaFen.DataHandler.CString(mdtForms.Rows[i]["FormName"]));
				}


                lstItems.ValueMember = "FormName";
                lstItems.DisplayMember = "Description";
                // The list shows Description, returns FormName as its value, and is sorted by
                // Description ascending; the empty filter keeps every row.
                lstItems.DataSource = SDTableHelper.Select(mdtForms, "", "Description ASC");
            }
			catch(System.Exception ex)
			{
				this.mclsExHandler.ShowException(ex);
			}
		}

		private void RecordDisplay()
		{
			try
			{
				// With nothing selected, the grid keeps whatever it showed before.
				if(lstItems.SelectedItem == null) return;

				string sFormName = ZallaFen.DataHandler.CString(((DataRowView) lstItems.SelectedItem)["FormName"]);

				List<string> fls = ZallaFen.SDLayoutFileHelpers.GetAllFilesForForm(ZallaFen.Routines.AddSlashToPath(AppSettings.AppPath, true) + "Layout\\", sFormName);

				// A new table is built on every call, and all its columns are strings, so the grid
				// always reflects the current files.
				DataTable dt = new DataTable("Records");
				
				// FilePath
				dt.Columns.Add(new System.Data.DataColumn("FilePath", typeof(string)));
				
				// FileName
				dt.Columns.Add(new System.Data.DataColumn("FileName", typeof(string)));
				
				// IdEmployee
				dt.Columns.Add(new System.Data.DataColumn("IdEmployee", typeof(string)));

				// Employee
				dt.Columns.Add(new System.Data.DataColumn("Employee", typeof(string)));
				
				// LayoutType
				dt.Columns.Add(new System.Data.DataColumn("LayoutType", typeof(string)));

				// DetailsId
				dt.Columns.Add(new System.Data.DataColumn("DetailsId", typeof(string)));

				// DetailsName
				dt.Columns.Add(new System.Data.DataColumn("DetailsName", typeof(string)));
				
				foreach (string sFile in fls)
				{
					SDXmlLayoutFile fl = new SDXmlLayoutFile(sFile);
					
					DataRow row = dt.NewRow();
					
					row["FileName"] = Routines.FileName(sFile, true);
					row["FilePath"] = sFile;
					row["LayoutType"] = fl.LayoutType.ToString();

					// A non-empty UserId marks a user layout; an empty one marks the admin layout.
					if (fl.UserId != "")
					{
						// Benutzer Vorlage
						row["IdEmployee"] = fl.UserId;

						// Single quotes are doubled for the filter literal, so a UserId of O'Neil
						// becomes ID='O''Neil'. When no employee matches, Employee stays empty.
						DataRow[] rows = mdtEmployes.Select("ID='" + fl.UserId.Replace("'", "''") + "'");

						if (rows.Length > 0)
						{
							row["Employee"] = rows[0]["Forename"]?.ToString() + " " + rows[0]["Surname"]?.ToString();

						}
					}
					else
					{
						// Admin Vorlage
						row["Employee"] = "ADMIN";
					}

					// Only the three forms below resolve an area name; for any other form,
					// DetailsId and DetailsName stay empty even when ControlIndex is set.
					if (!String.IsNullOrEmpty(fl.ControlIndex))
					{
						// Bereich gefüllt
						switch (fl.FormName)
						{
							case "frmAdressDetails" :
								row["DetailsId"] = fl.ControlIndex;
								// ControlIndex goes into the filter without quotes, so it has to
								// be a value the ID column can compare as a number. When no tree
								// entry matches, DetailsName stays empty and the row is still listed.
								DataRow[] adrRows = mdtAdressTreeTable.Select("ID=" + fl.ControlIndex);
								if (adrRows.Length > 0)
									row["DetailsName"] = adrRows[0]["Description"];
								break;
							case "frmArticlesDetails" :
								row["DetailsId"] = fl.ControlIndex;
								DataRow[] artRows = mdtArticleTreeTable.Select("ID=" + fl.ControlIndex);
								if (artRows.Length > 0)
									row["DetailsName"] = artRows[0]["Description"];
								break;
							case "frmDocsSearching" :
								row["DetailsId"] = fl.ControlIndex;
								DataRow[] docRows = mdtDocTypes.Select("ID=" + fl.ControlIndex);
								if (docRows.Length > 0)
									row["DetailsName"] = docRows[0]["DocText"];
								break;
						}
					}

					dt.Rows.Add(row);
				}
				
				grdRecords.DataSource = dt;

			}
			catch(System.Exception ex)
			{
				this.mclsExHandler.ShowException(ex);
			}
		}

		/// <summary>
		/// Returns true unless RecordDisplay throws. Because RecordDisplay already shows its own
		/// exceptions, iOnEx only governs exceptions that escape it.
		/// </summary>
		private bool RecordReadAndDisplay(ZallaFen.ExHandler.enuExHandling iOnEx)
		{
			bool bReturn = false;

			try
			{
				RecordDisplay();

				bReturn = true;
			}
			catch(System.Exception ex)
			{
				this.mclsExHandler.HandleException(ex, iOnEx);
			}

			return bReturn;
		}

		/// <summary>
		/// Copies every selected layout to one employee chosen in an input box that defaults to the
		/// current user. Each copy keeps the folder, form, control, index and grid type and changes
		/// only the user id; source files that no longer exist are skipped.
		/// </summary>
		private void CopySingle()
		{
			try
            {
                if (grdRecords.SelectedRowsCount() > 0)
                {
					DataTable dt = grdRecords.SelectedRowsFromGrid();

					int iRows = dt.Rows.Count;
					
					if(iRows == 0) return;

					InputBoxResult result = frmInputBox.Show("Wählen Sie einen Mitarbeiter aus:", "Layout kopieren",
						mclsAppSettings.UserId, null,  mclsAppSettings.Employees.GarreVikTable(), "ID", "Employee");

					if (result.OK)
					{
						for (int i = 0; i < iRows; i++)
						{
							string sFile = ZallaFen.DataHandler.CString(dt.Rows[i]["FilePath"]);

							if(File.Exists(sFile))
							{
								SDXmlLayoutFile fl = new SDXmlLayoutFile(sFile);
								
								SDXmlLayoutFile flNew = new SDXmlLayoutFile(
									Routines.FilePath(fl.FilePath), 
									fl.FormName,
									fl.ControlName,
									result.Text,
									fl.ControlIndex,
									fl.GridType
									);

								// If the target path equals the source, the delete below would
								// remove the source, so that file is skipped.
								if (String.Equals(Path.GetFullPath(flNew.FilePath), Path.GetFullPath(fl.FilePath), StringComparison.OrdinalIgnoreCase))
									continue;

								// File.Copy without an overwrite flag throws when the target
								// exists, so any existing layout for that employee is deleted
								// first and replaced.
								if (File.Exists(flNew.FilePath)) 
								{
									File.Delete(flNew.FilePath);
								}

								File.Copy(fl.FilePath, flNew.FilePath);
							}
						}

						RecordDisplay();
					}
				}
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
		}

		/// <summary>
		/// Copies the single focused layout to every active employee other than its owner, after a
		/// confirmation. An admin layout, whose UserId is empty, is copied to all active employees.
		/// </summary>
		private void CopyMultiple()
		{

			ProgressForm progress = null;

			try
			{
				int iRows = grdRecords.SelectedRowsCount();

				if (iRows > 0)
				{
					if (iRows > 1)
					{
						mclsAppSettings.DisplayMessage("Es kann nur immer jeweils ein Layout für " +
							"alle Mitarbeiter generiert werden .");

						return;
					}
					// file
					string sFile = grdRecords.GetFocusedRowCellValue("FilePath");

					if(File.Exists(sFile) &&
						mclsAppSettings.DisplayDialog("Wollen Sie das ausgewählte Layout wirklich für alle Mitarbeiter übernehmen ?", 
						"Layout übernehmen", MessageBoxButtons.YesNo) == DialogResult.Yes)
					{
						SDXmlLayoutFile fl = new SDXmlLayoutFile(sFile);

						DataTable dt = mclsAppSettings.Employees.DataTable();

						int iCount = dt.Rows.Count;

						int iRow = 0;

						progress = new ProgressForm("Generiere Layout ...", "", iCount, 9f);
						
						progress.Show();

						for (int i = 0; i < iCount; i++)
						{
							// With 5 employees, of whom one owns the file and one is inactive, 3
							// copies are written, yet the progress still steps 5 times because
							// iRow counts every row.
							if( DataHandler.CString(dt.Rows[i]["ID"]) != fl.UserId &&
								! DataHandler.CBoolean(dt.Rows[i]["Inactive"]))
							{
								// Layout für Benutzer kopieren
								SDXmlLayoutFile flEmp = new SDXmlLayoutFile(Routines.FilePath(fl.FilePath), 
									fl.FormName,
									fl.ControlName,
									DataHandler.CString(dt.Rows[i]["ID"]),
									fl.ControlIndex,
									fl.GridType
									);

								if (File.Exists(flEmp.FilePath)) 
								{
									File.Delete(flEmp.FilePath);
								}

								File.Copy(fl.FilePath, flEmp.FilePath);
							}

                            iRow++;

							if(progress != null)
								progress.StepAndStatus("Zeile " + iRow.ToString() + " von " + iCount.ToString());
						}

						if(progress != null)
							progress.CloseAndDispose();

						RecordDisplay();
					}
				}
			}
			catch (Exception ex)
			{
				// The progress form is closed here too, so a failed copy does not leave it open.
				if(progress != null)
					progress.CloseAndDispose();

				mclsAppSettings.ExHandler.ShowException(ex);
			}
		}


		/// <summary>
		/// Deletes each selected layout file that still exists after a Yes confirmation, then
		/// reloads the grid; files already gone are ignored.
		/// </summary>
		private void DeleteLayout()
		{
			try
            {
                if (grdRecords.SelectedRowsCount() > 0)
                {
					DataTable dt = grdRecords.SelectedRowsFromGrid();

					int iRows = dt.Rows.Count;
					
					if(iRows == 0) return;

					if( mclsAppSettings.DisplayDialog("Wollen Sie die ausgewählten Layouts wirklich löschen ?", 
						"Layout löschen", MessageBoxButtons.YesNo) == DialogResult.Yes)
					{
						for (int i = 0; i < iRows; i++)
						{
							string sFile = ZallaFen.DataHandler.CString(dt.Rows[i]["FilePath"]);

							if(File.Exists(sFile))
							{
								File.Delete(sFile);
							}
						}

						RecordDisplay();
					}
				}
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
		}


		#region GridSearch

		/// <summary>
		/// Clears the band and its columns before adding them, so calling it again does not
		/// duplicate columns.
		/// </summary>
		private void SetupGrid()
		{
			try
			{
				gridBand1.Columns.Clear();
				GridView1.Columns.Clear();

				GridView1.AddGridColumn(gridBand1, AppRoutines.GetDefaultColumn("FilePath", "Pfad", false, 50, false, false));
				GridView1.AddGridColumn(gridBand1, AppRoutines.GetDefaultColumn("FileName", "Dateiname", true, 350, false, false));
				GridView1.AddGridColumn(gridBand1, AppRoutines.GetDefaultColumn("LayoutType", "Art", true, 100, true));
				GridView1.AddGridColumn(gridBand1, AppRoutines.GetDefaultColumn("DetailsName", "Bereich", true, 130, true));
				GridView1.AddGridColumn(gridBand1, AppRoutines.GetDefaultColumn("IdEmployee", "Mitarbeiter ID", true, 50, false, false));
				GridView1.AddGridColumn(gridBand1, AppRoutines.GetDefaultColumn("Employee", "Name", true, 120, true));

				
				GridView1.Bands.Add(gridBand1);

				// When the setting is on, the user's saved grid layout is applied after the
				// default columns are added.
				if (mclsAppSettings.IniValues.ReloadGridLayoutAutomatically)
				{
					string path = grdRecords.GetDefaultGridLayoutPath(AppSettings.AppPath, mclsAppSettings.UserId);
					AppRoutines.ReloadGridLayout(grdRecords, mclsAppSettings.UserId, path);
				}
			}
			catch(Exception ex)
			{
				mclsAppSettings.ExHandler.ShowException(ex);
			}
		}

		/// <summary>
		/// Designer layout: the list docked left, a splitter, and a filling panel with a
		/// multi-select grid and four buttons. btnContacts carries the copy-for-all-users tooltip
		/// and triggers CopyMultiple.
		/// </summary>
		private void InitializeComponent()
		{
            DevExpress.Utils.SuperToolTip superToolTip5 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem5 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip6 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem6 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip7 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem7 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip8 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem8 = new DevExpress.Utils.ToolTipTitleItem();
            this.pnlList = new System.Windows.Forms.Panel();
            this.lstItems = new ZallaFen.Controls.IO.SDListBox();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.pnlDatas = new System.Windows.Forms.Panel();
            this.btnContacts = new DevExpress.XtraEditors.SimpleButton();
            this.btnCopy = new DevExpress.XtraEditors.SimpleButton();
            this.btnDelete = new DevExpress.XtraEditors.SimpleButton();
            this.grdRecords = new DevExpress.XtraGrid.GridControl();
            this.GridView1 = new DevExpress.XtraGrid.Views.BandedGrid.SDAdvBandedGridView();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.gridBand1 = new DevExpress.XtraGrid.Views.BandedGrid.SDGridBand();
            this.pnlList.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lstItems)).BeginInit();
            this.pnlDatas.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdRecords)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlList
            // 
            this.pnlList.BackColor = System.Drawing.Color.Transparent;
            this.pnlList.Controls.Add(this.lstItems);
            this.pnlList.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlList.Location = new System.Drawing.Point(0, 0);
            this.pnlList.Name = "pnlList";
            this.pnlList.Size = new System.Drawing.Size(155, 230);
            this.pnlList.TabIndex = 0;
            // 
            // lstItems
            // 
            this.lstItems.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lstItems.Appearance.Options.UseFont = true;
            this.lstItems.AutoItemSize = false;
            this.lstItems.HighlightedItemStyle = DevExpress.XtraEditors.HighlightStyle.Standard;
            this.lstItems.HotTrackSelectMode = DevExpress.XtraEditors.HotTrackSelectMode.SelectItemOnHotTrackEx;
            this.lstItems.IncrementalSearch = true;
            this.lstItems.Location = new System.Drawing.Point(2, 3);
            this.lstItems.Name = "lstItems";
            this.lstItems.Size = new System.Drawing.Size(150, 221);
            this.lstItems.TabIndex = 0;
            this.lstItems.SelectedValueChanged += new System.EventHandler(this.lstItems_SelectedValueChanged);
            // 
            // splitter1
            // 
            this.splitter1.Location = new System.Drawing.Point(155, 0);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(3, 230);
            this.splitter1.TabIndex = 1;
            this.splitter1.TabStop = false;
            // 
            // pnlDatas
            // 
            this.pnlDatas.BackColor = System.Drawing.Color.Transparent;
            this.pnlDatas.Controls.Add(this.btnContacts);
            this.pnlDatas.Controls.Add(this.btnCopy);
            this.pnlDatas.Controls.Add(this.btnDelete);
            this.pnlDatas.Controls.Add(this.grdRecords);
            this.pnlDatas.Controls.Add(this.btnCancel);
            this.pnlDatas.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlDatas.Location = new System.Drawing.Point(158, 0);
            this.pnlDatas.Name = "pnlDatas";
            this.pnlDatas.Size = new System.Drawing.Size(635, 230);
            this.pnlDatas.TabIndex = 2;
            // 
            // btnContacts
            // 
            this.btnContacts.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnContacts.Location = new System.Drawing.Point(124, 183);
            this.btnContacts.Name = "btnContacts";
            this.btnContacts.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem5.Text = "für alle Benutzer kopieren";
            superToolTip5.Items.Add(toolTipTitleItem5);
            this.btnContacts.SuperTip = superToolTip5;
            this.btnContacts.TabIndex = 26;
            this.btnContacts.Click += new System.EventHandler(this.btnContacts_Click);
            // 
            // btnCopy
            // 
            this.btnCopy.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnCopy.Location = new System.Drawing.Point(65, 183);
            this.btnCopy.Name = "btnCopy";
            this.btnCopy.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem6.Text = "für Benutzer kopieren";
            superToolTip6.Items.Add(toolTipTitleItem6);
            this.btnCopy.SuperTip = superToolTip6;
            this.btnCopy.TabIndex = 25;
            this.btnCopy.Click += new System.EventHandler(this.btnCopySingle_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnDelete.Location = new System.Drawing.Point(6, 183);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem7.Text = "Löschen";
            superToolTip7.Items.Add(toolTipTitleItem7);
            this.btnDelete.SuperTip = superToolTip7;
            this.btnDelete.TabIndex = 24;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // grdRecords
            // 
            this.grdRecords.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grdRecords.Location = new System.Drawing.Point(6, 6);
            this.grdRecords.MainView = this.GridView1;
            this.grdRecords.Name = "grdRecords";
            this.grdRecords.Size = new System.Drawing.Size(621, 169);
            this.grdRecords.TabIndex = 23;
            this.grdRecords.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.GridView1});
            // 
            // GridView1
            // 
            this.GridView1.GridControl = this.grdRecords;
            this.GridView1.Name = "GridView1";
            this.GridView1.OptionsFilter.UseNewCustomFilterDialog = true;
            this.GridView1.OptionsMenu.ShowGroupSummaryEditorItem = true;
            this.GridView1.OptionsSelection.MultiSelect = true;
            this.GridView1.OptionsView.ShowBands = false;
            this.GridView1.OptionsView.ShowGroupPanel = false;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.Location = new System.Drawing.Point(587, 183);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem8.Text = "Abbrechen";
            superToolTip8.Items.Add(toolTipTitleItem8);
            this.btnCancel.SuperTip = superToolTip8;
            this.btnCancel.TabIndex = 13;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // gridBand1
            // 
            this.gridBand1.Caption = "Vorlagen";
            this.gridBand1.Name = "gridBand1";
            this.gridBand1.OptionsBand.ShowCaption = false;
            this.gridBand1.Width = 248;
            // 
            // frmLayoutAdmin
            // 
            this.ClientSize = new System.Drawing.Size(793, 230);
            this.Controls.Add(this.pnlDatas);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.pnlList);
            this.KeyPreview = true;
            this.MinimumSize = new System.Drawing.Size(416, 173);
            this.Name = "frmLayoutAdmin";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Layout Vorlagen";
            this.Load += new System.EventHandler(this.frmLayoutAdmin_Load);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmLayoutAdmin_HelpRequested);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmLayoutAdmin_KeyDown);
            this.pnlList.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lstItems)).EndInit();
            this.pnlDatas.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdRecords)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridView1)).EndInit();
            this.ResumeLayout(false);

        }

		/// <summary>
		/// The lookup tables must be loaded before FillListItems and the first
		/// RecordReadAndDisplay, because RecordDisplay reads them for every file.
		/// </summary>
		private void frmLayoutAdmin_Load(object sender, EventArgs e)
		{
			try
            {
				grdRecords.ContextMenuStrip = mclsAppSettings.ContextMenue("GridStandard", false, true, true, true);
				
				mdtEmployes = mclsAppSettings.Employees.DataTable();

				mdtAdressTreeTable = AppRoutines.AdressDetailTreeTable(mclsAppSettings, true);
				mdtArticleTreeTable = AppRoutines.ArticleDetailTreeTable(mclsAppSettings, true);

				Tables.DocsTypes tbl = new Tables.DocsTypes(mclsAppSettings.Connection);
				mdtDocTypes = tbl.DataTable();
				
				SetupGrid();
				grdRecords.SetFont(ZallaFen.GlobalSettings.WinFormsDefaultFontName, -1f);

                FillListItems();
                // Fills the grid for whatever item the list has selected after binding; if none,
                // RecordDisplay returns at once.
                this.RecordReadAndDisplay(0);

				mclsAppSettings.IndivAfterOpen(this, true);
            }
            catch (Exception ex)
            {
				this.mclsExHandler.ShowException(ex);
			}
		}

		private void lstItems_SelectedValueChanged(object sender, EventArgs e)
		{
			// Selection changes made while the list is not focused do not rebuild the grid.
			if(lstItems.Focused)
				RecordReadAndDisplay(ZallaFen.ExHandler.enuExHandling.NoMessage);
		}

		private void frmLayoutAdmin_HelpRequested(object sender, HelpEventArgs hlpevent)
		{
			AppRoutines.DisplayHelp(this, "layoutverwalten.htm");
			hlpevent.Handled = true;
		}

		/// <summary>
		/// KeyPreview is on, so the form sees keys first. Escape closes the form. Ctrl+F searches
		/// the list when it has focus and otherwise filters the grid. Keys not handled here go to
		/// WindowHandler, and any exception in this handler is swallowed.
		/// </summary>
		private void frmLayoutAdmin_KeyDown(object sender, KeyEventArgs e)
		{
			try
			{
				if(e.KeyCode == Keys.Escape) 
				{
					e.Handled = true;
					this.Close();
				}

				if(e.Control && e.KeyCode == Keys.F)
				{
					if(lstItems.Focused)
					{
						int iIndex = -1;
						ScreenHandler.SearchList(lstItems, out iIndex, out msLastListSearch, msLastListSearch);
					}
					else
						SDGridHelper.FilterSearch(grdRecords);

					e.Handled = true;
				}

				if(!e.Handled)
				{
					AppRoutines.WindowHandler(e, mclsAppSettings);
				}
				
			}
			catch{}
		}
		
		private void btnCancel_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		private void btnDelete_Click(object sender, EventArgs e)
		{
			DeleteLayout();
		}

		private void btnCopySingle_Click(object sender, EventArgs e)
		{
			CopySingle();
		}

		/// <summary>
		/// btnContacts is the copy-to-all-users button.
		/// </summary>
		private void btnContacts_Click(object sender, EventArgs e)
		{
			CopyMultiple();
		}

		#endregion

    }
}
