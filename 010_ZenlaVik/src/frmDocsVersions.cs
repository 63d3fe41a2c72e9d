/*
 * Shows the logged versions of one document's detail lines and lets the user write a chosen
 * version back into the document. On load it reads the distinct EditDate values for the document's
 * company, type and id from a log table named in the ini file, lists them in the combo, and builds
 * the banded grid's columns. Picking a date loads that version's rows, each starting with an Icon
 * flag of 1, and shows the employee who made the edit. Double-clicking or ticking a row flips the
 * Icon of that row or of a block of rows below it. Confirming deletes all current details while
 * the delete trigger on tblDocs_Details is out of the way, re-adds every row whose Icon is 1, sets
 * mbOkClicked and closes.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using System.Collections.Generic;

using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

using ZallaFen;
using ZallaFen.Controls.IO;
using ZenlaVik.Tables;
using DevExpress.Skins;
using ZallaFen.DBConnection;
using ZenlaVikControls;
using DevExpress.XtraEditors.Controls;

namespace ZenlaVik
{
	/// <summary>
	/// Zusammenfassung für frmDocsVersions.
	/// </summary>
	public class frmDocsVersions : XtraForm
	{
		/// <summary>
		/// Document whose details are listed and, on confirmation, replaced; its IdCompany,
		/// IdDocType and IdDoc filter every query on the log table.
		/// </summary>
		private ZenlaVik.Tables.DocsMerchandise mclsDocs;
		private AppSettings mclsAppSettings;
		/// <summary>
		/// Name of the details log table, read from the ini key DocsDetailsLogTable in the
		/// constructor and put into the SQL text of both log queries.
		/// </summary>
		private string msTableName;
		/// <summary>
		/// Distinct edit dates of the current document as strings; filled on load and copied one
		/// for one into the version combo.
		/// </summary>
		private List<string> mlstVersionDates;
		/// <summary>
		/// Set to true only after a selected version has been written back, so the opener can tell
		/// after the form closes whether the document's details changed.
		/// </summary>
		public bool mbOkClicked;
		private DevExpress.XtraEditors.PanelControl panelControl1;
		private DevExpress.XtraGrid.GridControl grdRecords;
		private DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView GridView1;
		private SimpleButton btnCheck;
		private SimpleButton btnCancel;
		private DevExpress.XtraEditors.LabelControl lblUser;
		private SDTextBox txtUser;
		/// <summary>
		/// Body and name of the MySQL delete trigger, saved by DisableTrigger before it drops the
		/// trigger so that EnableTrigger can create it again.
		/// </summary>
		private string msMysqlTriggerCommand = "";
		private string msMysqlTriggerName = "";
		/// <summary>
		/// Name of the SQL Server delete trigger that DisableTrigger switched off and EnableTrigger
		/// switches back on; stays empty when no such trigger was found, and then both skip it.
		/// </summary>
		private string msMSsqlTriggerName = "";
		private LabelControl labelControl1;
		private SDComboBox pcmbDocVersions;
		/// <summary>
		/// Erforderliche Designervariable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Stores the shared settings first because SetFormValues and SetupForm, called on either
		/// side of InitializeComponent, both act on this form through them; the log table name is
		/// read with an empty default.
		/// </summary>
		public frmDocsVersions(AppSettings clsX, DocsMerchandise clsDocs)
		{
			//
			// Erforderlich für die Windows Form-Designerunterstützung
			//
			mclsAppSettings = clsX;
			mclsAppSettings.SetFormValues(this);
			InitializeComponent();
			mclsAppSettings.SetupForm(this);
			mclsDocs = clsDocs;
			msTableName = mclsAppSettings.IniFileHandler.GetValue("DocsDetailsLogTable", "").ToString();
		}

		/// <summary>
		/// Die verwendeten Ressourcen bereinigen.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
            // Form values are handed back to the settings before the components are disposed,
            // while the controls still exist.
            mclsAppSettings.SetIniFormValues(this);
            if(disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void frmDocsVersions_Load(object sender, System.EventArgs e)
		{
			// The list must exist before the count check and before FillComboVersions reads it; a
			// failing query is shown by the handler and leaves the list empty or partly filled.
			FillListVersionDates();
			if(mlstVersionDates.Count == 0)
			{
				mclsAppSettings.DisplayMessage("Keine Versionen zu dem aktuellen Dokument vorhanden!");
				Close();
			}
			FillComboVersions();
			// Columns are defined here, but no rows appear until a version is chosen in the combo.
			SetupGrid();
			SDGridHelper.SetFont(grdRecords, GlobalSettings.WinFormsDefaultFontName, -1f);
			// User label and box stay hidden until a displayed version names an employee that can
			// be read.
			SetUserVisible(false);
		}

		#region Private variables and methods
		#region Properties
		/// <summary>
		/// First selected row index from the grid helper, or -1 when that call throws; ToggleStatus
		/// treats -1 as no row and does nothing.
		/// </summary>
		private int CurrentRowIndex
		{
			get
			{
				try
				{
					return SDGridHelper.SelectedRowIndex(grdRecords)[0];
				}
				catch
				{
					return -1;
				}
			}
			set
			{
				SDGridHelper.SetSelectedRowIndex(grdRecords, value);
			}
		}
		#endregion

		#region Methods
		private void FillComboVersions()
		{
			try
			{
				// Items are cleared first so a repeated call does not list the same dates twice;
				// order follows the list, which follows the query.
				pcmbDocVersions.Properties.Items.Clear();
				for(int i = 0; i < mlstVersionDates.Count; i++)
				{
					pcmbDocVersions.Properties.Items.Add(mlstVersionDates[i]);
				}
			}
			catch(Exception exc)
			{
				mclsAppSettings.ExHandler.ShowException(exc);
			}
		}

		private void FillListVersionDates()
		{
			try
			{
				mlstVersionDates = new List< string >();
				// DISTINCT gives one entry per edit date, since one logged version is stored as
				// many detail lines sharing the same EditDate.
				string sSql = "SELECT DISTINCT EditDate FROM " + msTableName + 
									" WHERE IdCompany=" + mclsDocs.IdCompany +
									" AND IdDocType=" + mclsDocs.IdDocType + 
									" AND IdDoc=" + mclsDocs.IdDoc;
				IDbCommand dbSelectCommand = mclsAppSettings.Connection.CreateCommand();
				dbSelectCommand.CommandText = sSql;
				IDataReader reader = dbSelectCommand.ExecuteReader();
				if(reader == null)
				{
					reader = dbSelectCommand.ExecuteReader();
				}
				while(reader.Read())
				{
					// Dates are kept as ToString text; DisplayVersion converts this text back
					// through CSqlDateTime when it queries a version.
					mlstVersionDates.Add(reader.GetValue(0).ToString());
				}
				reader.Dispose();
				dbSelectCommand.Dispose();
			}
			catch(Exception exc)
			{
				mclsAppSettings.ExHandler.ShowException(exc);
			}
		}

		private void DisplayVersion(string sVersionDate)
		{
			try
			{
				// Hidden first so the editor of a previously shown version does not stay on screen
				// when the new version has none.
				SetUserVisible(false);
				// The constant 1 AS Icon makes every line of the version start out selected; ORDER
				// BY Line keeps the document order that ToggleStatus relies on when it walks down
				// to the end of a block.
				string sSql = "SELECT *, 1 AS Icon FROM " + msTableName +
					" WHERE IdCompany=" + mclsDocs.IdCompany +
					" AND IdDocType=" + mclsDocs.IdDocType + 
					" AND IdDoc=" + mclsDocs.IdDoc + 
					" AND EditDate=" + DataHandler.CSqlDateTime(sVersionDate, mclsAppSettings.mDatabaseType) +
					" ORDER BY Line ASC";
				DataSet dsX = new DataSet();
				IDbDataAdapter dbDataAdapter = (IDbDataAdapter)SDDBConnection.GetAdapter(mclsAppSettings.Connection, sSql);
				dbDataAdapter.Fill(dsX);
				// A copy of the table is bound so the data set can be disposed right away.
				DataTable dt = dsX.Tables[0].Copy();
				dsX.Dispose();
				// Grid is hidden while its data source is swapped and shown again afterwards.
				grdRecords.Visible = false;
				grdRecords.DataSource = dt;
				grdRecords.Visible = true;
				AppRoutines.CheckColumnDBType(grdRecords, "Icon");
				if(dt.Columns.Contains("EditUser"))
				{
					if(dt.Rows.Count > 0)
					{
						// The editor is taken from the first line only; if the employee cannot be
						// read, the user fields stay hidden.
						string sIdEmployee = DataHandler.CString(dt.Rows[0]["EditUser"]);
						if(((ZallaFen.TableHandlerDb)mclsAppSettings.Employees).Read(sIdEmployee, ExHandler.enuExHandling.ShowInMessageBox))
						{
							SetUserVisible(true);
							txtUser.Text = AppRoutines.GetSurForename(mclsAppSettings.Employees.Forename, mclsAppSettings.Employees.Surname);
						}
					}
				}

			}
			catch(Exception exc)
			{
				mclsAppSettings.ExHandler.ShowException(exc);
			}
		}

		private void SetUserVisible(bool bVisible)
		{
			txtUser.Visible = bVisible;
			lblUser.Visible = bVisible;
		}

		/// <summary>
		/// Flips the Icon of the current row between 1 and 0. Rows of type A, M, G, R, S, V or L
		/// change alone; any other type also passes the new value down the following rows until a
		/// row of type H, a T row when the current row is T, or an S row with Indent 0 unless the
		/// current row is H. Example: row 3 is T with Icon 1, row 4 is A, row 5 is S with Indent 1,
		/// row 6 is T; rows 3 to 5 become 0 and the walk stops at row 6.
		/// </summary>
		private void ToggleStatus()
		{
			try
			{
				int nRowIndex = CurrentRowIndex;
				if(nRowIndex >= 0)
				{
					string sCurrentVal = GridView1.GetRowCellValue(nRowIndex, "Icon").ToString();
					string sCurrentPosType = GridView1.GetRowCellValue(nRowIndex, "PosType").ToString();
					// The cell value is read as text and tested with CBoolean, and the new value
					// is kept as the text "0" or "1".
					if(DataHandler.CBoolean(sCurrentVal))
					{
						sCurrentVal = "0";
					}
					else
					{
						sCurrentVal = "1";
					}
					if(sCurrentPosType == "A" || sCurrentPosType == "M" || 
						sCurrentPosType == "G" || sCurrentPosType == "R" || 
						sCurrentPosType == "S"|| sCurrentPosType == "V" || sCurrentPosType == "L")
					{
						GridView1.SetRowCellValue(nRowIndex, "Icon", sCurrentVal);
					}
					else
					{
						// The walk reads PosType and Indent from the bound DataTable but writes
						// the Icon through the view.
						DataTable dt = (DataTable)grdRecords.DataSource;
						int nNbrRows = dt.Rows.Count;
						for(int i = nRowIndex; i < nNbrRows; i++)
						{
							if(i == nRowIndex)
							{
								GridView1.SetRowCellValue(i, "Icon", sCurrentVal);
							}
							else
							{
								string sPosType = DataHandler.CString(dt.Rows[i]["PosType"]);
								if(sPosType == "H" || (sPosType == "T" && sCurrentPosType == "T"))
								{
									break;
								}
								if(sPosType == "S")
								{
									if(DataHandler.CInt(dt.Rows[i]["Indent"]) == 0 && sCurrentPosType != "H")
									{
										break;
									}
									GridView1.SetRowCellValue(i, "Icon", sCurrentVal);
								}
								else
								{
									GridView1.SetRowCellValue(i, "Icon", sCurrentVal);
								}
							}
						}
					}
				}
			}
			catch(Exception exc)
			{
				mclsAppSettings.HandleInternalException(exc);
			}
		}

		/// <summary>
		/// Gives the check editor 1 and 0 as its checked and unchecked values, typed as long for
		/// MySQL and as int for the other databases; the type chosen here has to agree with the
		/// type the Icon column gets from the adapter for each database.
		/// </summary>
		private void ExtendCheckEdit(RepositoryItemCheckEdit edit)
		{
			if(mclsAppSettings.mDatabaseType == DataHandler.SupportedDatabases.MySql)
			{
				edit.ValueUnchecked = (long)0;
				edit.ValueChecked = (long)1;
			}
			else
			{
				edit.ValueUnchecked = 0;
				edit.ValueChecked = 1;
			}
		}


		/// <summary>
		/// Clears existing bands and columns so the view shows only the columns defined here, all
		/// in one band whose caption is hidden. The Icon column gets a check editor with pictures
		/// from the 16 pixel image list and is one image wide plus 2 pixels. Its CheckStateChanged
		/// event runs ToggleStatus, so ticking the box updates the whole block just as a double
		/// click does.
		/// </summary>
		private void SetupGrid()
		{
			try
			{
				// Define the bands.
				SDGridBand band1 = new SDGridBand();
				band1.Caption = "Positionen";
				band1.Name = "gridBand1";
				band1.OptionsBand.ShowCaption = false;
				band1.Columns.Clear();
				GridView1.Bands.Clear();
				GridView1.Columns.Clear();
				BandedGridColumn colName = AppRoutines.GetDefaultColumn("Icon", "", true, 40, false);
				colName.OptionsColumn.ShowCaption = false;
				RepositoryItemCheckEdit edit = grdRecords.RepositoryItems.Add("CheckEdit") as RepositoryItemCheckEdit;
				edit.Name = "rep_Icon";
				edit.PictureChecked = SDImages.ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, 40);
				edit.PictureUnchecked = SDImages.ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, 15);
				edit.CheckStyle = CheckStyles.Style14;
				edit.CheckStateChanged += new System.EventHandler(this.checkEdit_CheckedChanged);
				ExtendCheckEdit(edit);
				colName.ColumnEdit = edit;
				colName.Width = mclsAppSettings.ImageList16.ImageSize.Width + 2;
				SDGridHelper.AddGridColumn(GridView1, band1, colName);
				SDGridHelper.AddGridColumn(GridView1, band1, AppRoutines.GetDefaultColumn("Line", "Zeile", true, 40, false));
				SDGridHelper.AddGridColumn(GridView1, band1, AppRoutines.GetDefaultColumn("PosType", "Art", true, 20, false));
				SDGridHelper.AddGridColumn(GridView1, band1, AppRoutines.GetDefaultColumn("PosNr", "Pos Nr.", true, 40, false));
				SDGridHelper.AddGridColumn(GridView1, band1, AppRoutines.GetDefaultColumn("IdArticle", "Artikel Nr.", true, 40, false));
				SDGridHelper.AddGridColumn(GridView1, band1, AppRoutines.GetDefaultColumn("DescriptionLine1", "Kurztext 1", true, mclsAppSettings.IniValues.DocsDefaultWithDescriptionLine1, false));
				SDGridHelper.AddGridColumn(GridView1, band1, AppRoutines.GetDefaultColumn("Quantity", "Menge", true, 40, false));
				SDGridHelper.AddGridColumn(GridView1, band1, AppRoutines.GetDefaultColumn("Measure", "Einheit", true, 50, false));
				colName = AppRoutines.GetDefaultColumn("PiecePrice", "E-Preis", true, 60, false);
				colName.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
				// c2 shows the price as currency of the current culture with two decimals;
				// LinePrice below uses the same format.
				colName.DisplayFormat.FormatString = "c2";
				SDGridHelper.AddGridColumn(GridView1, band1, colName);
				SDGridHelper.AddGridColumn(GridView1, band1, AppRoutines.GetDefaultColumn("PlusMinusPercent", "Rabatt %", true, 50, false));
				SDGridHelper.AddGridColumn(GridView1, band1, AppRoutines.GetDefaultColumn("Surcharge", "Aufschlag", true, 50, false));
				SDGridHelper.AddGridColumn(GridView1, band1, AppRoutines.GetDefaultColumn("SurchargePercent", "AufschlagP", false, 50, false));
				SDGridHelper.AddGridColumn(GridView1, band1, AppRoutines.GetDefaultColumn("Minutes", "Minuten", false, 50, false));
				SDGridHelper.AddGridColumn(GridView1, band1, AppRoutines.GetDefaultColumn("SalaryPerHour", "Lohnsumme", false, 50, false));
				SDGridHelper.AddGridColumn(GridView1, band1, AppRoutines.GetDefaultColumn("AdditionalCosts", "Mehrkosten", false, 50, false));
				SDGridHelper.AddGridColumn(GridView1, band1, AppRoutines.GetDefaultColumn("CalcNetPlusSurcharge", "Kalkulationsart", false, 50, false));
				SDGridHelper.AddGridColumn(GridView1, band1, AppRoutines.GetDefaultColumn("IdVAT", "Steuer ID", false, 50, false));
				SDGridHelper.AddGridColumn(GridView1, band1, AppRoutines.GetDefaultColumn("IdEmployee", "Mitarbeiter", false, 50, false));
				SDGridHelper.AddGridColumn(GridView1, band1, AppRoutines.GetDefaultColumn("IdSurcharge", "ID Aufschlag", false, 50, false));
				SDGridHelper.AddGridColumn(GridView1, band1, AppRoutines.GetDefaultColumn("IdWageType", "ID Lohnart", false, 50, false));
				SDGridHelper.AddGridColumn(GridView1, band1, AppRoutines.GetDefaultColumn("Workday", "Arbeitstag", false, 50, false));
				SDGridHelper.AddGridColumn(GridView1, band1, AppRoutines.GetDefaultColumn("IdStockRoom", "LagerID", false, 50, false));
				SDGridHelper.AddGridColumn(GridView1, band1, AppRoutines.GetDefaultColumn("PurchasePriceMisc", "EK Preis", false, 50, false));
				SDGridHelper.AddGridColumn(GridView1, band1, AppRoutines.GetDefaultColumn("PurchaseRebatMisc", "EK Rabatt", false, 50, false));
				SDGridHelper.AddGridColumn(GridView1, band1, AppRoutines.GetDefaultColumn("AssemblyVersion", "Setnr", false, 50, false));
				SDGridHelper.AddGridColumn(GridView1, band1, AppRoutines.GetDefaultColumn("PriceUnit", "Einheit", false, 50, false));
				colName = AppRoutines.GetDefaultColumn("LinePrice", "Gesamtpreis", false, 60, false);
				colName.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
				colName.DisplayFormat.FormatString = "c2";
				SDGridHelper.AddGridColumn(GridView1, band1, colName);
				// The band is added to the view only after all its columns have been attached.
				GridView1.Bands.Add(band1);
			}
			catch(Exception exc)
			{
				mclsAppSettings.ExHandler.ShowException(exc);
			}
		}

		/// <summary>
		/// After a yes in the confirmation dialog, removes all current details and re-adds the rows
		/// whose Icon is 1, in grid order. EnableTrigger sits in the finally block so the trigger
		/// is restored even when DisableTrigger or DeleteAll throws; such an exception then reaches
		/// the outer handler, no rows are added and the form stays open. Each chosen log row is
		/// attached as the detail's data row after Add and saved with Update. mbOkClicked is set
		/// and the form closed only after the loop has finished.
		/// </summary>
		private void StartProcess()
		{
			try
			{
				string sMsg = "Wollen Sie die ausgewählte Version in das Dokument übernehmen ?";
				if(mclsAppSettings.DisplayDialog(sMsg) == DialogResult.Yes)
				{
					// Alle Details entfernen
					// Das Details-Trigger muß hier unbedingt gelöscht werden, sonst werden alle Details-Log-Einträge gelöscht
					try
					{
						DisableTrigger();
						mclsDocs.Details.DeleteAll();
					}
					finally
					{
						EnableTrigger();
					}
					// Ausgewählte Positionen neu anlegen.
					for(int i = 0; i < GridView1.RowCount; i++)
					{
						DataRow dr = ((DataTable)grdRecords.DataSource).Rows[i];
						if(DataHandler.CInt(dr["Icon"]) == 1)
						{
							((ZallaFen.TableHandler)mclsDocs.Details).Add();
							((ZallaFen.TableHandlerDb)mclsDocs.Details).dataRow = dr;
							((ZallaFen.TableHandlerDb)mclsDocs.Details).Update();
						}
					}
					mbOkClicked = true;
					Close();
				}
			}
			catch(Exception exc)
			{
				mclsAppSettings.ExHandler.ShowException(exc);
			}
		}

		/// <summary>
		/// Get the information on used triggers
		/// </summary>
		private void DisableTrigger()
		{
			// For SQL Server, finds the DELETE trigger on tblDocs_Details through sys.triggers and
			// sys.trigger_events, keeps the name from the first row and disables it. For MySQL,
			// which has no statement to disable a trigger, reads the body and name of the first
			// DELETE trigger of the current database from Information_Schema.Triggers and drops
			// it. Nothing happens when no trigger is found. Errors are logged and rethrown so
			// StartProcess does not go on to DeleteAll.
			try
			{
				string sSql = "";

				if(mclsAppSettings.mDatabaseType == DataHandler.SupportedDatabases.MSSql)
				{
					sSql = "SELECT T.name FROM sys.triggers AS T INNER JOIN sys.trigger_events AS E ON T.object_id = E.object_id " +
							"WHERE ((SELECT name FROM sys.objects AS o WHERE (object_id = T.parent_id)) = 'tblDocs_Details') AND (E.type_desc = 'DELETE')";
					IDbCommand dbSelectCommand = mclsAppSettings.Connection.CreateCommand();
					dbSelectCommand.CommandText = sSql;
					IDataReader reader = dbSelectCommand.ExecuteReader();
					if(reader == null)
					{
						reader = dbSelectCommand.ExecuteReader();
					}
					if(reader.Read())
					{
						msMSsqlTriggerName = DataHandler.CString(reader.GetValue(0));
					}
					reader.Dispose();
					if(!string.IsNullOrEmpty(msMSsqlTriggerName))
					{
						sSql = string.Format("DISABLE TRIGGER {0} ON tblDocs_Details", msMSsqlTriggerName);
						dbSelectCommand = mclsAppSettings.Connection.CreateCommand();
						dbSelectCommand.CommandText = sSql;
						dbSelectCommand.ExecuteNonQuery();
					}
					dbSelectCommand.Dispose();
				}
				if(mclsAppSettings.mDatabaseType == DataHandler.SupportedDatabases.MySql)
				{
					sSql = "SELECT Action_Statement, Trigger_Name FROM Information_Schema.Triggers WHERE " +
							"Trigger_schema = DATABASE() AND Event_object_table = 'tblDocs_Details' AND Event_Manipulation = 'DELETE'";
					IDbCommand dbSelectCommand = mclsAppSettings.Connection.CreateCommand();
					dbSelectCommand.CommandText = sSql;
					IDataReader reader = dbSelectCommand.ExecuteReader();
					if(reader == null)
					{
						reader = dbSelectCommand.ExecuteReader();
					}
					if(reader.Read())
					{
						msMysqlTriggerCommand = DataHandler.CString(reader.GetValue(0));
						msMysqlTriggerName = DataHandler.CString(reader.GetValue(1));
					}
					reader.Dispose();
					if(!string.IsNullOrEmpty(msMysqlTriggerName) && !string.IsNullOrEmpty(msMysqlTriggerCommand))
					{
						sSql = string.Format("DROP TRIGGER {0}", msMysqlTriggerName);
						dbSelectCommand.CommandText = sSql;
						dbSelectCommand.ExecuteNonQuery();
					}
					dbSelectCommand.Dispose();
				}
			}
			catch(Exception exc)
			{
				mclsAppSettings.ExHandler.HandleException(exc, ExHandler.enuExHandling.LogOnly);
				throw;
			}
		}

		/// <summary>
		/// Bring back the used triggers
		/// </summary>
		private void EnableTrigger()
		{
			// Undoes DisableTrigger using the saved names: enables the SQL Server trigger again,
			// or creates the MySQL trigger anew as AFTER DELETE FOR EACH ROW with the saved body.
			// Errors are only logged, not rethrown, so a failed restore does not stop StartProcess
			// from re-adding the selected rows.
			try
			{
				string sSql = "";
				if(mclsAppSettings.mDatabaseType == DataHandler.SupportedDatabases.MSSql && !string.IsNullOrEmpty(msMSsqlTriggerName))
				{
					sSql = string.Format("ENABLE TRIGGER {0} ON tblDocs_Details", msMSsqlTriggerName);
					IDbCommand dbSelectCommand = mclsAppSettings.Connection.CreateCommand();
					dbSelectCommand.CommandText = sSql;
					dbSelectCommand.ExecuteNonQuery();
					dbSelectCommand.Dispose();
				}
				if(mclsAppSettings.mDatabaseType == DataHandler.SupportedDatabases.MySql && !string.IsNullOrEmpty(msMysqlTriggerName) && !string.IsNullOrEmpty(msMysqlTriggerCommand))
				{
					sSql = "CREATE TRIGGER " + msMysqlTriggerName + " AFTER DELETE ON tblDocs_Details FOR EACH ROW " + msMysqlTriggerCommand;
					IDbCommand dbSelectCommand = mclsAppSettings.Connection.CreateCommand();
					dbSelectCommand.CommandText = sSql;
					dbSelectCommand.ExecuteNonQuery();
					dbSelectCommand.Dispose();
				}
			}
			catch(Exception exc)
			{
				mclsAppSettings.ExHandler.HandleException(exc, ExHandler.enuExHandling.LogOnly);
			}
		}
		#endregion
		#region Events
		#region GridEvents
		/// <summary>
		/// Any exception is dropped here; ToggleStatus already reports its own errors.
		/// </summary>
		private void grdRecords_DoubleClick(object sender, System.EventArgs e)
		{
			try
			{
				ToggleStatus();
			}
			catch{}
		}

		private void checkEdit_CheckedChanged(object sender, System.EventArgs e)
		{
			try
			{
				ToggleStatus();
			}
			catch{};
		}
		#endregion
		#region Buttonevents
		/// <summary>
		/// Starts the restore; the form stays open unless the user confirms and the write-back
		/// succeeds.
		/// </summary>
		private void btnCheck_Click(object sender, System.EventArgs e) 
		{
			StartProcess();
		}

		/// <summary>
		/// Closing here leaves mbOkClicked false, so the document counts as unchanged.
		/// </summary>
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			Close();
		}
		#endregion
		#region ComboEvents
		private void pcmbDocVersions_SelectedValueChanged(object sender, System.EventArgs e)
		{
			// A null selection is ignored, so the grid keeps the last displayed version.
			if(pcmbDocVersions.SelectedValue != null)
			{
				DisplayVersion(pcmbDocVersions.SelectedValue.ToString());
			}
		}
		#endregion
		#endregion
		#endregion
		#region Overrides
        /// <summary>
        /// Border painter that draws the form frame with the application's default font name.
        /// </summary>
        protected override DevExpress.Skins.XtraForm.FormPainter CreateFormBorderPainter()
        {
            return new ZallaFen.XtraFormPainter(this, this.LookAndFeel, GlobalSettings.WinFormsDefaultFontName);
        }
		#endregion

		#region Vom Windows Form-Designer generierter Code
		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung.
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
			DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem2 = new DevExpress.Utils.ToolTipTitleItem();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.txtUser = new ZallaFen.Controls.IO.SDTextBox();
            this.lblUser = new DevExpress.XtraEditors.LabelControl();
            this.btnCheck = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.grdRecords = new DevExpress.XtraGrid.GridControl();
            this.GridView1 = new DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.pcmbDocVersions = new ZallaFen.Controls.IO.SDComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtUser.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdRecords)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pcmbDocVersions.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.txtUser);
            this.panelControl1.Controls.Add(this.lblUser);
            this.panelControl1.Controls.Add(this.btnCheck);
            this.panelControl1.Controls.Add(this.btnCancel);
            this.panelControl1.Controls.Add(this.grdRecords);
            this.panelControl1.Controls.Add(this.labelControl1);
            this.panelControl1.Controls.Add(this.pcmbDocVersions);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl1.Location = new System.Drawing.Point(0, 0);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(448, 314);
            this.panelControl1.TabIndex = 0;
            // 
            // txtUser
            // 
            this.txtUser.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.txtUser.DataField = "";
            this.txtUser.Location = new System.Drawing.Point(71, 274);
            this.txtUser.MaxLength = 15;
            this.txtUser.Name = "txtUser";
            this.txtUser.Properties.Appearance.Options.UseFont = true;
            this.txtUser.Properties.MaxLength = 15;
            this.txtUser.Properties.NullValuePromptAlwaysVisible = false;
            this.txtUser.Properties.ReadOnly = true;
            this.txtUser.Size = new System.Drawing.Size(189, 21);
            this.txtUser.TabIndex = 2815;
            this.txtUser.TypeCode = 0;
            // 
            // lblUser
            // 
            this.lblUser.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblUser.Appearance.Options.UseFont = true;
            this.lblUser.Location = new System.Drawing.Point(12, 277);
            this.lblUser.Name = "lblUser";
            this.lblUser.Size = new System.Drawing.Size(53, 14);
            this.lblUser.TabIndex = 2814;
            this.lblUser.Text = "Benutzer:";
            // 
            // btnCheck
            // 
            this.btnCheck.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
            this.btnCheck.Location = new System.Drawing.Point(403, 268);
            this.btnCheck.Name = "btnCheck";
            this.btnCheck.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem1.Text = "Übernehmen";
            superToolTip1.Items.Add(toolTipTitleItem1);
            this.btnCheck.SuperTip = superToolTip1;
            this.btnCheck.TabIndex = 2813;
            this.btnCheck.Click += new System.EventHandler(this.btnCheck_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
            this.btnCancel.Location = new System.Drawing.Point(357, 268);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem2.Text = "Abbrechen";
            superToolTip2.Items.Add(toolTipTitleItem2);
            this.btnCancel.SuperTip = superToolTip2;
            this.btnCancel.TabIndex = 2812;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // grdRecords
            // 
            this.grdRecords.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grdRecords.Location = new System.Drawing.Point(5, 47);
            this.grdRecords.MainView = this.GridView1;
            this.grdRecords.Name = "grdRecords";
            this.grdRecords.Size = new System.Drawing.Size(438, 215);
            this.grdRecords.TabIndex = 9;
            this.grdRecords.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.GridView1});
            this.grdRecords.DoubleClick += new System.EventHandler(this.grdRecords_DoubleClick);
            // 
            // GridView1
            // 
            this.GridView1.GridControl = this.grdRecords;
            this.GridView1.Name = "GridView1";
            this.GridView1.OptionsFilter.UseNewCustomFilterDialog = true;
            this.GridView1.OptionsMenu.ShowGroupSummaryEditorItem = true;
            this.GridView1.OptionsView.ShowBands = false;
            this.GridView1.OptionsView.ShowGroupPanel = false;
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Options.UseFont = true;
            this.labelControl1.Location = new System.Drawing.Point(12, 15);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(119, 14);
            this.labelControl1.TabIndex = 5;
            this.labelControl1.Text = "Dokument Versionen:";
            // 
            // pcmbDocVersions
            // 
            this.pcmbDocVersions.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.pcmbDocVersions.DataField = "";
            this.pcmbDocVersions.DataSource = null;
            this.pcmbDocVersions.DisplayMember = "";
            this.pcmbDocVersions.EditValueAsSelected = true;
            this.pcmbDocVersions.Location = new System.Drawing.Point(137, 12);
            this.pcmbDocVersions.MaxLength = 40;
            this.pcmbDocVersions.Name = "pcmbDocVersions";
            this.pcmbDocVersions.Properties.Appearance.Options.UseFont = true;
            this.pcmbDocVersions.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.pcmbDocVersions.Properties.MaxLength = 40;
            this.pcmbDocVersions.ReadOnly = false;
            this.pcmbDocVersions.Size = new System.Drawing.Size(166, 21);
            this.pcmbDocVersions.TabIndex = 4;
            this.pcmbDocVersions.TypeCode = 0;
            this.pcmbDocVersions.ValueMember = "";
            this.pcmbDocVersions.SelectedValueChanged += new System.EventHandler(this.pcmbDocVersions_SelectedValueChanged);
            // 
            // frmDocsVersions
            // 
            this.ClientSize = new System.Drawing.Size(448, 314);
            this.Controls.Add(this.panelControl1);
            this.Name = "frmDocsVersions";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Dokument Versionen";
            this.Load += new System.EventHandler(this.frmDocsVersions_Load);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtUser.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdRecords)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pcmbDocVersions.Properties)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion

	}
}
